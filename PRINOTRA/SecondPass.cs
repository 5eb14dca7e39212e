/*
 * Sizes and rates the second gas pass of a boiler. Construction picks tube diameter, wall
 * thickness, fouling and a tube count from the boiler type, heat input or steam rating and fuel,
 * then iterates on the pass exit gas temperature. Each round evaluates the shared gas object at
 * the mean of the furnace exit and assumed exit temperatures, has the HeatTransfer object compute
 * an overall coefficient and a pressure drop, and applies an exponential NTU relation to get an
 * actual exit temperature. Rounds repeat with that result as the new assumption until the two
 * differ by 50 or less, and the result is written to the input data's gas outlet temperature. The
 * shared Gas, HeatTransfer and InputData objects change along the way, so call order matters.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{
    public class SecondPass
    {
        HeatTransfer HT;
        /// <summary>
        /// Every gas.Properties call overwrites this object's SpHeat, DynViscosity, Conductivity
        /// and Density, so a read must follow the call for the wanted temperature.
        /// </summary>
        Gas gas;
        Furnace Furn;
        HeatLoad HL;
        InputData Input;
        double tubeod;
        double tubelength;
        double tubethk;
        public int nooftubes;
        /// <summary>
        /// AssumedExitGasTemp drives property and pressure-drop evaluation; ExitGasTemp is what
        /// OutletTemp computes from it.
        /// </summary>
        public double ExitGasTemp, AssumedExitGasTemp;
        public double AvgGasTemp;
        public double TubeConductivity;
        public double GasMassVelocity;
        public double TubeID;
        public double TubeCSArea;
        public double InsideFouling;
        public double OutsideFouling;
        public double GasNormalFlow;
        public double PressureDrop;  

        /// <summary>
        /// Initialize must run before Run, because Run reads the tube count, length and assumed
        /// exit temperature it sets.
        /// </summary>
        public SecondPass(Gas gas, HeatTransfer HT, Furnace Furn, HeatLoad HL, InputData Input)
        {
            this.gas = gas;
            this.HT = HT;
            this.Furn = Furn;
            this.HL = HL;
            this.Input = Input;
            Initialize();
            Run();

        }

        public void Run()
        {
            Console.WriteLine("******************* II Pass ****************************");
            // Reading Area also sets TubeID, which HTC needs for the Reynolds number and pressure
            // drop on the first round.
            Console.WriteLine("area=" + Area);
            Console.WriteLine("secpass-furn id/len=" + Furn.ID + "-" + Furn.Length);

            GasProperties();

            HTC();

            OutletTemp();
            Console.WriteLine("ini Assumed,Actual exit temp end=" + AssumedExitGasTemp + "-" + ExitGasTemp);
            Console.WriteLine("Diff=" + Math.Abs(AssumedExitGasTemp - ExitGasTemp));
            // Recursion replaces a loop: assumed 450 and computed 420 ends, while 450 and 380 runs
            // again from 380.
            if (Math.Abs(AssumedExitGasTemp - ExitGasTemp) > 50)
            {
                AssumedExitGasTemp = ExitGasTemp; Run();
            }
        }
        public void Initialize()
        {
            double gasvelocity;

            // Type is compared trimmed and case-insensitively. Non-steam units are graded by net
            // heat input: below 1,200,000 gives 50.8, below 2,000,000 gives 63.5, otherwise 76.2,
            // all with 3.25 wall. The third test holds whenever the first two fail for a non-steam
            // type, so the else takes only steam boilers.
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 1200000)
            {
                tubeod = 50.8;
                tubethk = 3.25;
                AssumedExitGasTemp = 450;
                gasvelocity = 10.0;
            }
            else if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 2000000)
            {
                tubeod = 63.5;
                tubethk = 3.25;
                AssumedExitGasTemp = 450;
                gasvelocity = 10;
            }
            else if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput >= 2000000)
            {
                tubeod = 76.2;
                tubethk = 3.25;
                AssumedExitGasTemp = 450;
                gasvelocity = 10;
            }
            else //Steam boilers
            {
                // Steam capacity under 4000 gives 50.8, and wall thickness rises in steps with
                // pressure: 20 gives 4, and 40 or above gives 5.
                if (Input.StmCapacity < 4000) tubeod = 50.8; else tubeod = 63.5;
                if (Input.StmPressure < 18) tubethk = 3.66;
                else if (Input.StmPressure < 25) tubethk = 4;
                else if (Input.StmPressure < 40) tubethk = 4.5;
                else tubethk = 5;
                AssumedExitGasTemp = 380;
                gasvelocity = 10;
            }
            TubeConductivity = 38.0;
            // Fuel type is trimmed but not case-folded, so only exact LIQUID or GAS pick the
            // lighter fouling; any other value gets 0.002 inside and 0.0003 outside.
            if (Input.FuelType.Trim().Equals("LIQUID"))
            {
                InsideFouling = 0.001;
                OutsideFouling = 0.0002;
            }
            else if (Input.FuelType.Trim().Equals("GAS"))
            {
                InsideFouling = 0.0002;
                OutsideFouling = 0.0002;
            }
            else
            {
                InsideFouling = 0.002;
                OutsideFouling = 0.0003;
            }

            // Bore area in m² from millimetre sizes: OD 50.8 and wall 3.25 give a 44.3 bore,
            // π·44.3²/4 ≈ 1541.3 mm², so 0.0015413.
            TubeCSArea = ((Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2)) / 4) / 1000000;
            // Tube count makes gas flow per second over total bore area equal gasvelocity, the
            // ratio HTC later stores as GasMassVelocity. GasFlow 5000 gives 5000/3600/10/0.0015413
            // ≈ 90.1, truncated to 90, which leaves the ratio slightly above 10.
            nooftubes = (int)(HL.GasFlow / 3600 / gasvelocity / TubeCSArea);

            tubelength = Furn.Length;


        }
        /// <summary>
        /// Outside surface n·π·OD·L divided by 1000000. The getter also refreshes TubeID from
        /// current OD and thickness, so each read keeps TubeID in step with the setters.
        /// </summary>
        public double Area
        {
            get
            {
                TubeID = TubeOD - 2 * TubeThk;
                Console.WriteLine("no,len+" + NoOfTubes + "-" + TubeLength + "-" + NoOfTubes);
                return (NoOfTubes * (Math.PI * TubeOD * TubeLength) / 1000000);


            }
        }

        public void GasProperties()
        {
            // Arithmetic mean of furnace exit and assumed pass exit: 1000 and 450 give 725.
            AvgGasTemp = (AssumedExitGasTemp + Furn.ExitGasTemp) / 2.0;
            gas.Properties(AvgGasTemp);

        }

        public void HTC()
        {
            double RegNo, PrNo, totalFlowArea;
            double wallTemp = 150;
            double InletDensity, OutletDensity;

            // Recomputed so that TubeOD or TubeThk set after Initialize take effect here; the tube
            // count is not re-derived.
            TubeCSArea = ((Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2)) / 4) / 1000000;
            PrNo = (gas.SpHeat * gas.DynViscosity / gas.Conductivity) * 3600;

            totalFlowArea = TubeCSArea * (NoOfTubes);

            GasMassVelocity = HL.GasFlow / 3600 / totalFlowArea;
            GasNormalFlow = HL.GasFlow / gas.NormalDensity;
            // Reynolds number G·D/μ with the bore converted from millimetres to metres.
            RegNo = GasMassVelocity * (TubeID / 1000) / gas.DynViscosity;

            Console.WriteLine("gmv,gasflow,tubeid,gas dmu=" + GasMassVelocity + "-" + HL.GasFlow + "-" + TubeID + "-" + gas.DynViscosity);
            Console.WriteLine("re,pr,cp,dmu,k,rho" + RegNo + "-" + PrNo + "_" + gas.SpHeat + "_" + gas.DynViscosity + "_" + gas.Conductivity + "_" + totalFlowArea + "-" + gas.Density);
            Console.WriteLine("Sec Tube Thk=" + TubeThk + "-" + tubethk);

            // 19/May/06 - Calculating BM mean steam temp
            if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                wallTemp = (Input.WaterInletTemp + Input.WaterOutletTemp) / 2.0 + 50;
            else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                wallTemp = Input.WaterOutletTemp + 50;
            else
                wallTemp = HL.SatTemp + 25;

            // wallTemp is the water-side reference temperature. It is the mean water
            // temperature plus 50 for hot water generators, the outlet temperature plus 50 for
            // snowmelters, and saturation plus 25 otherwise.
            HT.HTC(TubeOD, TubeThk, gas.Conductivity,
                   TubeConductivity, RegNo, PrNo,
                   InsideFouling, OutsideFouling, Input.BoilerType,
                   TubeLength,
                   HL.Comb.CO2ByVol, HL.Comb.H2OByVol, AvgGasTemp, wallTemp);

            // The gas object is re-evaluated at inlet and then at the assumed outlet temperature
            // to capture both densities, so the gas.Density passed below is the outlet density.
            gas.Properties(Furn.ExitGasTemp);
            InletDensity = gas.Density;
            gas.Properties(AssumedExitGasTemp);
            OutletDensity = gas.Density;
            PressureDrop = HT.PressureDrop(Furn.ExitGasTemp, AssumedExitGasTemp,
                                           GasMassVelocity, TubeID,
                                           TubeLength, gas.Density, NoOfTubes, HL.GasFlow,
                                           InletDensity, OutletDensity);
            // Restores properties at the mean temperature; OutletTemp reads gas.SpHeat and would
            // otherwise get the outlet-temperature value.
            gas.Properties(AvgGasTemp);


            Console.WriteLine("**Pressure drop ii pass=" + PressureDrop);
            Console.WriteLine("sec pass uo=" + HT.Uo);


        }
        public void OutletTemp()
        {
            double ntu;

            // NTU = Uo·A/(m·cp), using the coefficient from HT.HTC, so HTC must run first.
            ntu = HT.Uo * Area / (HL.GasFlow * gas.SpHeat);

            //30/4/06 - Checking the above formula for Hot Water Generator and Snowmelter
            // Output gas temperature should not be less than water outlet temperature
                /*
                    Q = Uo * A * deltaTm
                    deltaTm = ((Tg1 - Tw2) - (Tg2 - Tw1)) / ln((Tg1-Tw2)/(Tg2-Tw1))
                        where 
                            Tg1 = Flue gas inlet temp
                            Tg2 = Flue gas outlet temp
                            Tw1 = Water inlet temp
                            Tw2 = Water outlet temp
                */
            
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
            {                
                // Gas cools exponentially toward the mean water temperature. Water 70 in and 90
                // out, furnace exit 1000, NTU 2: 80 + 920·e^-2 ≈ 204.5. Every type except
                // STEAMBOILER takes this branch; steam boilers use the saturation temperature as
                // the sink.
                ExitGasTemp = (Input.WaterInletTemp + Input.WaterOutletTemp) / 2.0 +
                              (Furn.ExitGasTemp - (Input.WaterInletTemp +
                              Input.WaterOutletTemp) / 2.0) * Math.Exp(-ntu);
                // Floor of 10 above water outlet: 95 with water out at 90 becomes 100.
                if (ExitGasTemp < Input.WaterOutletTemp + 10)
                    ExitGasTemp = Input.WaterOutletTemp + 10;
            }            
            else    // For steamboilers
                ExitGasTemp = HL.SatTemp + (Furn.ExitGasTemp - HL.SatTemp) * Math.Exp(-ntu);
           
            // Written on every round, so after the last round it holds the final exit temperature.
            Input.GasOutletTemp = ExitGasTemp;
            Console.WriteLine("Assumed,Actual exit temp end=" + AssumedExitGasTemp + "-" + ExitGasTemp);
        }


        /// <summary>
        /// Splits the pass duty into gas radiation and convection and only prints the results; its
        /// one lasting effect is leaving the shared gas object at convectionTemp.
        /// </summary>
        public void OutletTempNew()
        {
            double flameemmissivity = 1000;
            double emissivity = 0.9;
            double CO2HG_min, CO2HG, CO2HGP, H2OHG_min, FindConstant_p, H2OHG_max, H2OHG;
            double Qg, Qc, Qr, Qt;
            double CO2HG_max = 0;
            double H2OHG_min_2 = 0;
            double QrHn;
            double Hr = 1000;
            double frictionFactor = 0;
            double S = 0;
            double FreeGasArea;
            double ConvectiveHeatLoad, RadiationHeatLoad, TotalHeatLoad;
            double nFlueTemp = Furn.ExitGasTemp;
            // Mean radiating temperature between furnace exit and a fixed 450, worked in kelvin
            // (723 is 450 + 273), then returned to °C.
            double mrt = Math.Pow(0.2 * ((Math.Pow((nFlueTemp + 273), 5)) - (Math.Pow(723, 5))) / (nFlueTemp - 450), 0.25) - 273;
            double mrtK = mrt + 273;
            double beamLength;
            double deltaT2;
            // Mean beam length 3.6·V/A for a tube, where V/A reduces to D·L/(4L + 2D); divided by
            // 1000 from millimetres.
            beamLength = 3.6 * ((TubeID * TubeLength) / (4 * TubeLength + 2 * TubeID)) / 1000;
            double CoTubeTemp,CSteamBoilerWaterTemp,deltaT1,massVelocity,idOverLength,GasVelocity,RegNoNew,PrNoNew,Nu,Ho,convectiveArea;
            double convectionTemp,TotalHeatLoadNew,HeatDrop;

            Console.WriteLine("MRT,BeamLength=" + mrt + "-" + beamLength);
            if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
            {
                // Tube temperature follows the same rule as wallTemp in HTC; the bare water
                // temperature is kept for the log-mean.
                CoTubeTemp = ((Input.WaterInletTemp + Input.WaterOutletTemp) / 2.0 + 50);
                CSteamBoilerWaterTemp = ((Input.WaterInletTemp + Input.WaterOutletTemp) / 2.0);
            }
            else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
            {
                CoTubeTemp = (Input.WaterOutletTemp + 50);
                CSteamBoilerWaterTemp = (Input.WaterOutletTemp);
            }
            else
            {
                CoTubeTemp = (HL.SatTemp + 25);
                CSteamBoilerWaterTemp = (HL.SatTemp);
            }

            //Convection End Calc
           
            CO2HG_min = 8.9 * emissivity * 1.163 * (Math.Pow(((HL.Comb.CO2ByVol / 100) * beamLength), 0.4));
            // Each radiation coefficient is an emissivity and path-length factor times a
            // difference of powers of gas and tube kelvin temperatures over 100.
            CO2HGP = (Math.Pow((mrtK / 100), 3.2) - Math.Pow(((CoTubeTemp + 273) / 100), 3.2) * Math.Pow((mrtK / 100), 0.65));
            CO2HG = CO2HG_min * CO2HGP;

            H2OHG_min = emissivity * 1.163 * (40 - (73 * HL.Comb.H2OByVol / 100) * beamLength) * Math.Pow(((HL.Comb.H2OByVol / 100) * beamLength), 0.6);
            FindConstant_p = 2.32 + 1.37 * Math.Pow(((HL.Comb.H2OByVol / 100) * beamLength), 0.333);
            H2OHG_max = (Math.Pow((mrtK / 100), FindConstant_p) - Math.Pow(((CoTubeTemp + 273) / 100), FindConstant_p));
            H2OHG = H2OHG_min * H2OHG_max;

            Console.WriteLine("Qco21,Qco22,Qco2=" + CO2HG_min + "-" + CO2HGP + "-" + CO2HG);
            Console.WriteLine("Qh2o1,Qh2o2,Qh2o,a=" + H2OHG_min + "-" + H2OHG_max + "-" + H2OHG + "-" + FindConstant_p);

            deltaT1 = nFlueTemp - CSteamBoilerWaterTemp;
            deltaT2 = 450 - CSteamBoilerWaterTemp;
            // Log-mean over the water temperature: 1000 in, 450 out and water 180 give ΔT1 820,
            // ΔT2 270, so 180 + 550/ln(3.037) ≈ 675.1.
            convectionTemp = CSteamBoilerWaterTemp + (deltaT1 - deltaT2) / (Math.Log((deltaT1 / deltaT2)));
            gas.Properties(convectionTemp);
            FreeGasArea = (NoOfTubes * 0.7854 * TubeID * TubeID) / 1000000;
            massVelocity = (HL.GasFlow / 3600) / FreeGasArea;
            GasVelocity = (HL.GasFlow / (3600 * gas.Density * FreeGasArea));
            RegNoNew = ((massVelocity * (TubeID / 1000)) / gas.DynViscosity);
            PrNoNew = (gas.SpHeat * gas.DynViscosity / gas.Conductivity) * 3600;
            idOverLength = (TubeID / TubeLength);

            // Below Reynolds 2300 a developing-flow correlation is used, replaced when D/L exceeds
            // 0.1 by the larger of two entry-length expressions.
            if (RegNoNew < 2300)
            {
                Nu = 3.65 + (0.19 * Math.Pow((RegNoNew * PrNoNew * idOverLength), 0.8)) / (1 + 0.117 * Math.Pow((RegNoNew * PrNoNew * idOverLength), 0.467));
                if (idOverLength > 0.1)
                {
                    Nu = 0.664 * Math.Pow(PrNoNew, 0.3333) * Math.Pow(RegNoNew * idOverLength, 0.5);
                    S = Math.Pow(Math.Pow(3.66, 3) + Math.Pow(1.61, 3) * RegNoNew * PrNoNew * idOverLength, 0.3333);
                    Nu = Math.Max(Nu, S);
                }
            }
            else
            {
                // Turbulent Gnielinski form with f/8 and an entry factor 1 + (D/L)^(2/3); in the
                // band 2300 to 10000 with D/L between 0.1 and 1 the laminar entry-length pair is
                // used instead.
                frictionFactor = (Math.Pow(1.82 * Math.Log10(RegNoNew) - 1.64, -2) / 8);
                Nu = (frictionFactor * (RegNoNew - 1000) * PrNoNew) / (1 + 12.7 * Math.Pow(frictionFactor, 0.5) * (Math.Pow(PrNoNew, (2.0 / 3)) - 1)) * (1 + (Math.Pow(idOverLength, (2.0 / 3))));
                if (RegNoNew >= 2300 && RegNoNew < 10000 && idOverLength > 0.1 && idOverLength < 1)
                {
                    Nu = 0.664 * Math.Pow(PrNoNew, 0.3333) * Math.Pow(RegNoNew * idOverLength, 0.5);
                    S = Math.Pow(Math.Pow(3.66, 3) + Math.Pow(1.61, 3) * RegNoNew * PrNoNew * idOverLength, 0.3333);
                    Nu = Math.Max(Nu, S);
                }
            }
            Ho = Nu * gas.Conductivity / (TubeID / 1000);
            convectiveArea = (3.14 * TubeID * TubeLength * NoOfTubes) / 1000000;
            Qc = (Ho * convectiveArea * ((convectionTemp - CoTubeTemp)));
            Qr = ((H2OHG + CO2HG) * 0.86 * convectiveArea);
            TotalHeatLoadNew = Qr + Qc;
            // Gas temperature fall from the radiation share alone, Qr/(m·cp).
            HeatDrop = (Qr / HL.GasFlow /gas.SpHeat);
            
            Console.WriteLine("hc,Nu,Rei,Pri,k,GasMassVelocity,GasVel,FreeGasArea=" + Ho + "-" + Nu + "-" + RegNoNew + "-" + PrNoNew + "-" + idOverLength + "-" + massVelocity + "-" + GasVelocity + "-" + FreeGasArea);
            Console.WriteLine("ConvectiveArea,ConvectiveHeatLoad,RadiationHeatLoad,TotalHeatLoad,TempDrop=" + convectiveArea + "-" + Qc + "-" + Qr + "-" + TotalHeatLoadNew + "-" + HeatDrop);            

             // Calculate Qr/Hn
            double L = beamLength;
            double pCO2 = HL.Comb.CO2ByVol / 100;
            double pH2O = HL.Comb.H2OByVol / 100;
            double tg = mrt;
            double ts = CoTubeTemp;
            double k = (0.8 + 1.6 * pH2O) * (1 - (0.38 * (tg + 273) / 1000)) * (pCO2 + pH2O) / Math.Pow((pCO2 + pH2O) * L, 0.5);
            double Eg = emissivity * (1 - Math.Exp(-k * L));
            // Celsius to Rankine: 1000 °C gives 1832 + 460 = 2292.
            double TgR = (tg * 1.8 + 32 + 460);
            double TsR = (ts * 1.8 + 32 + 460);
            // Radiative coefficient of the form ε·(Tg⁴ − Ts⁴)/(Tg − Ts), with mrt as the gas
            // temperature.
            QrHn = 1.557E-9 * Eg * (Math.Pow(TgR, 4) - Math.Pow(TsR, 4)) / (TgR - TsR);
            QrHn = QrHn * 4.882;

            Console.WriteLine("L,K,Eg,TgR,TsR,Hn=" + L + "-" + k + "-" + Eg + "-" + TgR + "-" + TsR + "-" + QrHn);
        }

        #region Properties
        public double TubeLength
        {
            get
            {
                return tubelength;
            }
            set
            {
                tubelength = value;
            }
        }

        public double TubeOD
        {
            get
            {
                return tubeod;
            }
            set
            {
                tubeod = value;
            }
        }
        /// <summary>
        /// Setting TubeOD or TubeThk leaves this count at its Initialize value unless it is set
        /// too.
        /// </summary>
        public int NoOfTubes
        {
            get
            {
                return nooftubes;
            }
            set
            {
                nooftubes = value;
            }
        }

        public double TubeThk
        {
            get
            {
                return tubethk;
            }
            set
            {
                tubethk = value;
            }
        }
        #endregion
    }
}
