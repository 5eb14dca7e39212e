/*
 * Sizes and rates the third gas pass of a boiler. It picks tube diameter, wall thickness, tube
 * count and length from the boiler type, heat input and second-pass results, then iterates on the
 * gas exit temperature. Each round averages an assumed exit temperature with the second-pass exit
 * and fetches gas properties there. It then gets the overall coefficient and pressure drop from
 * HeatTransfer and computes a new exit temperature by NTU decay. The gas object is shared state
 * that every Properties call overwrites, so the call order inside HTC matters.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{
    public class ThirdPass
    {
        #region "Class variables"
            private HeatTransfer HT;
            private Gas gas;
            private SecondPass SecPass;
            private HeatLoad HL;
            private InputData Input;
            public int nooftubes;
            public double ExitGasTemp;
            /// <summary>
            /// Starting guess comes from Initialize (450 for non-steam boilers, 240 for steam
            /// boilers); Run replaces it with each computed exit temperature.
            /// </summary>
            public double AssumedExitGasTemp;
            public double AvgGasTemp;
            public double TubeConductivity;
            public double GasMassVelocity;
            public double TubeID;
            public double TubeCSArea;
            public double InsideFouling;
            public double OutsideFouling;
            private double tubeod;
            private double tubelength;
            private double tubethk;
            public double PressureDrop;
        #endregion

        #region "Constructor"
            /// <summary>
            /// Leaves all collaborators unset; only the other constructor wires them and performs
            /// the calculation.
            /// </summary>
            public ThirdPass()
            {
            }

            /// <summary>
            /// Initialize must run before Run, because Run needs the tube geometry and the starting
            /// exit-temperature guess that Initialize sets.
            /// </summary>
            public ThirdPass(Gas gas, HeatTransfer HT, SecondPass SecPass, HeatLoad HL, InputData Input)
            {
                this.gas = gas;
                this.HT = HT;
                this.SecPass = SecPass;
                this.HL = HL;
                this.Input = Input;
                Initialize();
                Run();
            }
        #endregion

        #region "Public methods"

            public void Run()
            {
                Console.WriteLine("******************************* III Pass *********************");
                // Reading Area here sets TubeID, which HTC needs for the Reynolds number; TubeID
                // is assigned nowhere else, so without this read it stays zero on the first round.
                Console.WriteLine("area=" + Area);
                GasProperties();
                HTC();
                OutletTemp();
                Console.WriteLine("ini Assumed,Actual exit temp end=" + AssumedExitGasTemp + "-" + ExitGasTemp);
                Console.WriteLine("Diff=" + Math.Abs(AssumedExitGasTemp - ExitGasTemp));

                // Fixed-point iteration with a 50-degree tolerance. For example, an assumed 450
                // against a computed 300 differs by 150, so the guess becomes 300 and Run
                // recurses; each round adds a stack frame and there is no iteration cap.
                if (Math.Abs(AssumedExitGasTemp - ExitGasTemp) > 50)
                {

                    AssumedExitGasTemp = ExitGasTemp;
                    Run();
                }

                Console.WriteLine("III Pass - ENDING");
            }

            public void Initialize()
            {
                //HEAT TRANSFER SURFAC. ASSUMPTIONS
                double TubularVelocity;

                // Non-steam boilers get 3.25 mm walls and larger tubes as NetHeatInput rises: 50.8
                // below 1.2e6, 63.5 below 2e6, 76.2 otherwise. Steam boilers reuse the second-pass
                // wall and pick the diameter from StmCapacity.
                if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 1.2e6)
                {
                    this.tubeod = 50.8;
                    this.tubethk = 3.25;
                    AssumedExitGasTemp = 450;
                    TubularVelocity = 12;
                }
                else if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 2000000)
                {
                    this.tubeod = 63.5;
                    this.tubethk = 3.25;
                    AssumedExitGasTemp = 450;
                    TubularVelocity = 12;
                }
                else if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput >= 2000000)
                {
                    this.tubeod = 76.2;
                    this.tubethk = 3.25;
                    AssumedExitGasTemp = 450;
                    TubularVelocity = 12;
                }
                else
                {
                    if (Input.StmCapacity < 4000)
                    {
                        this.tubeod = 50.8;

                    }
                    else
                    {
                        this.tubeod = 63.5;

                    }
                    this.tubethk = SecPass.TubeThk;
                    AssumedExitGasTemp = 240;
                    TubularVelocity = 11;
                }

                // The fouling choice that follows compares FuelType case-sensitively after
                // trimming, so any value other than LIQUID or GAS gets the heaviest fouling pair.
                TubeConductivity = 38;

                //Fouling resistances - m2-K/KW
                if (Input.FuelType.Trim().Equals("LIQUID")) {InsideFouling = 0.001; OutsideFouling = 0.0002;}
                else if (Input.FuelType.Trim().Equals("GAS")) {InsideFouling = 0.0002; OutsideFouling = 0.0002;}
                else {InsideFouling = 0.002; OutsideFouling = 0.0003;}

                TubeCSArea = Math.PI * Math.Pow((this.tubeod - 2 * this.tubethk),2) / 4 / 1e6;
                // Truncated to an int. For example, 50.8 OD and 3.25 wall give a 44.3 mm bore and
                // about 0.0015413 m²; a GasFlow of 36000 then gives 10 / 12 / 0.0015413 ≈ 540.7,
                // so 540 tubes.
                nooftubes = (int)(HL.GasFlow / 3600 / TubularVelocity / TubeCSArea);

                // BackEnd is compared exactly, without trimming or case folding. Non-dryback
                // lengths step up with NetHeatInput, and the top two bands both give 5900 mm.
                if (Input.BackEnd == "DRYBACK")
                    tubelength = SecPass.TubeLength;
                else
                {
                    if (HL.NetHeatInput < 650000)
                        tubelength = 3400;
                    else if (HL.NetHeatInput < 1250000)
                        tubelength = 3900;
                    else if (HL.NetHeatInput < 1.9e6)
                        tubelength = 4300;
                    else if (HL.NetHeatInput < 2.6e6)
                        tubelength = 4900;
                    else if (HL.NetHeatInput < 4.92e6)
                        tubelength = 5400;
                    else if (HL.NetHeatInput < 7.4e6)
                        tubelength = 5900;
                    else if (HL.NetHeatInput >= 7.4e6)
                        tubelength = 5900;
                }

                // Small non-steam units override the length table: dryback repeats the second-pass
                // length, otherwise 700 mm is added to it.
                if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 1200000)
                {
                    if (Input.BackEnd == "DRYBACK")
                    {
                        tubelength = SecPass.TubeLength;
                    }
                    else
                    {

                        tubelength = SecPass.TubeLength+700;
                        
                    }

                }
            }
        #endregion

        #region "Properties"
            public double TubeLength { get => tubelength; set => tubelength = value; }
            public double TubeOD { get => tubeod; set => tubeod = value; }
            public int NoOfTubes { get => nooftubes; set => nooftubes = value; }
            public double TubeThk { get => tubethk; set => tubethk = value; }
        #endregion

        /// <summary>
        /// Calculates Surface Area of a Pass
        /// </summary>

        public double Area
        {
            get
            {
                 // Recomputes bore and flow area from the current OD and thickness, so a change
                 // made through TubeOD or TubeThk takes effect here. The result is the outside
                 // surface in m²; for example, 540 tubes of 50.8 mm OD and 3400 mm length give
                 // about 293 m².
                 TubeID = TubeOD - 2 * TubeThk;
                TubeCSArea = Math.PI * Math.Pow(TubeID, 2) / 4 / 1e6;
                Console.WriteLine("no,len+" + NoOfTubes + "-" + TubeLength);
                return NoOfTubes * (Math.PI * TubeOD * TubeLength) / 1e6;
            }
        }


        /// <summary>
        /// Calculation of Flue Gas Properties at Average Flue Gas Temparature
        /// </summary>

        public void GasProperties()
            {
                // Mean of this pass's inlet (the second-pass exit) and its assumed outlet; gas is
                // left holding properties at this temperature for HTC.
                AvgGasTemp = (AssumedExitGasTemp + SecPass.ExitGasTemp) / 2;
                gas.Properties(AvgGasTemp);
            }

        
        /// <summary>
        /// Calculation of Heat Transfer Coefficient
        /// </summary>

        public void HTC()
        {
            double totalFlowArea, PrNo, RegNo;
            double Twall = 150;
            
            
                TubeCSArea = Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2) / 4 / 1e6;
                
                PrNo = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600;
                
                // The total flow area of all tubes, used to get the mass velocity.
                totalFlowArea = TubeCSArea * NoOfTubes;
                GasMassVelocity = HL.GasFlow / 3600 / totalFlowArea;
                // TubeID is in mm and comes from the last Area read; dividing by 1000 converts it
                // to metres.
                RegNo = GasMassVelocity * (TubeID / 1000) / gas.DynViscosity;
                Console.WriteLine("gmv,gasflow,tubeid,gas dmu=" + GasMassVelocity + "-" + HL.GasFlow + "-" + TubeID + "-" + gas.DynViscosity);
                Console.WriteLine("re,pr,cp,dmu,k," + RegNo + "-" + PrNo + "_" + gas.SpHeat + "_" + gas.DynViscosity + "_" + gas.Conductivity + "_" + totalFlowArea);
                // Wall temperature passed to HT.HTC is the mean water temperature plus 50 for
                // hot-water generators, the water outlet plus 50 for snow melters, and otherwise
                // saturation plus 25. The initial 150 is always replaced.
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                    Twall = (Input.WaterInletTemp + Input.WaterOutletTemp) / 2 + 50;
                else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                    Twall = Input.WaterOutletTemp + 50;
                else  Twall = HL.SatTemp + 25;

                HT.HTC(TubeOD, TubeThk, gas.Conductivity, TubeConductivity, RegNo, PrNo,
                     InsideFouling, OutsideFouling, Input.BoilerType, TubeLength, HL.Comb.CO2ByVol, HL.Comb.H2OByVol, AvgGasTemp, Twall);
                // Gas is re-evaluated at inlet and outlet to get both densities. The plain
                // gas.Density argument below is the outlet value, because that call ran last.
                gas.Properties(SecPass.ExitGasTemp);
                double inletDensity = gas.Density;
                gas.Properties(AssumedExitGasTemp);
                double outletDensity = gas.Density;
                PressureDrop = HT.PressureDrop(SecPass.ExitGasTemp, AssumedExitGasTemp, GasMassVelocity, TubeID, TubeLength, gas.Density, NoOfTubes, HL.GasFlow,inletDensity,outletDensity);
            // Restores properties at the average temperature so OutletTemp uses SpHeat there
            // rather than at the outlet.
            gas.Properties(AvgGasTemp);
                Console.WriteLine("**Pressure drop III pass=" + PressureDrop);
                Console.WriteLine("iii pass uo="+HT.Uo);
            }


        /// <summary>
        /// Calculation of Flue Gas Outlet Temperature
        /// </summary>

        public void OutletTemp()
        {
            double ntu;
            
            // Number of transfer units: Uo times surface area over gas flow times specific heat.
            // The exit temperature then decays exponentially toward the sink temperature by
            // exp(-ntu).
            ntu = HT.Uo * Area / (HL.GasFlow * gas.SpHeat);
            // Non-steam boilers decay toward the mean water temperature, with a floor of water
            // outlet plus 5; for example, water 70 to 90, inlet gas 600 and ntu 1 give 80 + 520 ×
            // 0.368 ≈ 271. Steam boilers decay toward saturation temperature from an inlet 6
            // degrees below the second-pass exit.
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
            {
                ExitGasTemp = (Input.WaterInletTemp + Input.WaterOutletTemp) / 2 +
                                (SecPass.ExitGasTemp - (Input.WaterInletTemp + Input.WaterOutletTemp) / 2) * Math.Exp(-ntu);
                if (ExitGasTemp < Input.WaterOutletTemp + 5) ExitGasTemp = Input.WaterOutletTemp + 5;
            }
            else ExitGasTemp = HL.SatTemp + (SecPass.ExitGasTemp - 6 - HL.SatTemp) * Math.Exp(-ntu);

            Console.WriteLine("Assumed,Actual exit temp end=" + AssumedExitGasTemp + "-" + ExitGasTemp);
            // Stores the result in the shared input object, overwriting any earlier value on each
            // round of Run.
            Input.GasOutletTemp = ExitGasTemp;
        }
    }
}
