/*
 * Sizes a bank of gas-carrying tubes for heat recovery from the input gas and water or steam
 * conditions. The constructor fixes the tube geometry and a tube count, then calls Run, which
 * works in a fixed order: gas properties at the mean gas temperature, then the overall
 * coefficient, then the heat loads and water or steam flow, and last the area, tube length and
 * pressure drop. The shared gas object keeps the properties of whichever temperature was last
 * requested, so steps re-set it before reading it. Results land in public fields and are also
 * written back into Input (SatTemp, WaterFlow, sometimes GasOutletTemp).
 */
using System;
using System.Windows.Forms;
namespace PRINOTRA
{
    public class HRFTB
    {
        /// <summary>
        /// Tube dimensions are in millimetres, as the /1000 and /1000000 conversions show;
        /// AllowedGMV is read only when Initialize picks the tube count.
        /// </summary>
        double tubeod, tubelength, tubethk, AllowedGMV;
        /// <summary>
        /// Starts at 1000 so the first HTC call has a length to pass; HSA overwrites it, so only a
        /// later HTC call sees the computed value.
        /// </summary>
        public double TubeLengthPerPass = 1000;
        public int nooftubes;
        public double PressureDrop;
        public double AvgGasTemp, TubeConductivity, TubeID, TubeCSArea, InsideFouling, OutsideFouling, Area, TotalHeatLoad, HeatLoadPRINOTRA, HeatLoadEcon, StmCapacity, GasMassVelocity, GasNormalFlow;

        InputData Input;
        ZenriTia.Gas gas;
        ZenriTia.HeatTransfer HT;
        ZenriTia.Steam Stm;

        public HRFTB(InputData Input, ZenriTia.Gas gas, ZenriTia.HeatTransfer HT, ZenriTia.Steam Stm)
        {
            this.gas = gas;
            this.Input = Input;
            this.HT = HT;
            this.Stm = Stm;
            Initialize();
            Run();
        }

        public void Run()
        {

            Console.WriteLine("******************************* Hrftb *********************");
            Console.WriteLine("gas flow= hrftb run " + Input.GasFlow);
            GasProperties();
            HTC();
            TotalHeat();
            HSA();
            Console.WriteLine("gmv=" + GasMassVelocity);
        }
        public void Initialize()
        {
            AllowedGMV = 12;
            tubeod = 50.8;
            tubethk = 3.66;
            TubeConductivity = 38;
            InsideFouling = Input.InsideFoulingWG;
            OutsideFouling = Input.OutsideFoulingWG;
            TubeCSArea = (Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2.0) / 4) / 1000000;
            // Example: ID 50.8 - 2*3.66 = 43.48 mm gives about 0.0014848 m²; GasFlow 36000 gives
            // 10 per second, /12 = 0.833, /0.0014848 ≈ 561.2, truncated to 561 tubes. Changing
            // TubeOD or TubeThk later does not redo this count.
            nooftubes = (int)(Input.GasFlow / 3600 / AllowedGMV / TubeCSArea);
            // HTC passes SatTemp + 25, so this copy must happen before Run.
            Input.SatTemp = Stm.StmSatTemp;

        }
        public void TotalHeat()
        {
            Console.WriteLine("gasflow,cp,t1,t2,rad=" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + Input.GasOutletTemp+"-"+Input.RadiationLoss);
            // Economiser case: the total load runs from inlet down to BET, this section's share
            // from inlet to outlet, each with specific heat at its own mean temperature.
            if (Input.HeatRecovery.ToUpper() == "ECONOMISER")
            {
                gas.Properties((Input.GasInletTemp + Input.BET) / 2);
                // The factor keeps the share not lost to radiation, e.g. RadiationLoss 2 keeps
                // 98%.
                TotalHeatLoad = Input.GasFlow * gas.SpHeat * (Input.GasInletTemp - Input.BET) * (100 - Input.RadiationLoss) / 100;
                Console.WriteLine(TotalHeatLoad + "-" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + Input.BET);
                gas.Properties((Input.GasInletTemp + Input.GasOutletTemp) / 2);
                HeatLoadPRINOTRA = Input.GasFlow * gas.SpHeat * (Input.GasInletTemp - Input.GasOutletTemp) * (100 - Input.RadiationLoss) / 100;
                Console.WriteLine(HeatLoadPRINOTRA + "-" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + Input.BET);
                // This difference is replaced below by a value using specific heat at the mean of
                // BET and the outlet temperature.
                HeatLoadEcon = TotalHeatLoad - HeatLoadPRINOTRA;
                Console.WriteLine(HeatLoadEcon);
                gas.Properties((Input.BET+Input.GasOutletTemp) / 2);
                HeatLoadEcon = Input.GasFlow * gas.SpHeat * (Input.GasOutletTemp - Input.BET) * (100 - Input.RadiationLoss) / 100;
                Console.WriteLine(HeatLoadEcon + "-" + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasInletTemp + "-" + Input.BET);

            }
            else
            {
                gas.Properties((Input.GasInletTemp + Input.GasOutletTemp) / 2);
                TotalHeatLoad = HeatLoadPRINOTRA = Input.GasFlow * gas.SpHeat * (Input.GasInletTemp - Input.GasOutletTemp) * (100 - Input.RadiationLoss) / 100;

            }
            if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
            {
                double ent = (Stm.WaterEnthalpy(Input.WaterOutletTemp) - Stm.WaterEnthalpy(Input.WaterInletTemp));
                Input.WaterFlow = TotalHeatLoad / ent;
                Console.WriteLine("Input.WaterFlow,wat ent1,ent2,temp1,temp2=" + Input.WaterFlow + "-" + Stm.WaterEnthalpy(Input.WaterOutletTemp) + "-" + Stm.WaterEnthalpy(Input.WaterInletTemp) + "-" + Input.WaterOutletTemp + "-" + Input.WaterInletTemp);
            }
            else
            {
                // Latent heat plus feed-water heating for steam and blowdown together;
                // BlowDownLoss 5 scales the sensible part by 1.05, and the same factor turns steam
                // capacity into water flow.
                double dh = (Stm.SatEnthalpy - Stm.SatWaterEnthalpy + (1 + Input.BlowDownLoss / 100) * (Stm.SatWaterEnthalpy - Stm.WaterEnthalpy(Input.WaterInletTemp)));
                StmCapacity = TotalHeatLoad / dh;
                Input.WaterFlow = StmCapacity * (1 + Input.BlowDownLoss / 100);
                Console.WriteLine("TotalHeatLoad,StmCapacity,dh" + TotalHeatLoad + "-" + StmCapacity + "-" + dh);
            }
        }
        public void HSA()
        {
            double dt1, dt2;
            if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
            {
                dt1 = Input.GasInletTemp - Input.WaterOutletTemp;
                dt2 = Input.GasOutletTemp - Input.WaterOutletTemp;
            }
            else
            {
                dt1 = Input.GasInletTemp - Stm.StmSatTemp;
                dt2 = Input.GasOutletTemp - Stm.StmSatTemp;
            }

            // A difference below 1 would make the log-mean difference tiny or undefined, so the
            // outlet is moved to 5 degrees above the water or saturation temperature.
            if (dt2 < 1)
            {
                MessageBox.Show("Gas Outlet temp less than or equal to Steam/Water saturation temp. Gas Outlet Temp reset to saturation temp+5.", "Warning : Temperature Cross", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                {
                    Input.GasOutletTemp = Input.WaterOutletTemp + 5;
                    dt2 = Input.GasOutletTemp - Input.WaterOutletTemp;
                }
                else
                {
                    Input.GasOutletTemp = Stm.StmSatTemp + 5;
                    dt2 = Input.GasOutletTemp - Stm.StmSatTemp;
                }
                // The new outlet temperature shifts the mean gas temperature, coefficient and heat
                // loads, so all three are redone before sizing.
                GasProperties();HTC();TotalHeat();
            }
            // Example: dt1 250, dt2 50 gives 200 / ln 5 ≈ 124.3.
            double lmtd = (dt1 - dt2) / (Math.Log(dt1 / dt2));
            // Uses HeatLoadPRINOTRA, not TotalHeatLoad, and the HT.Uo left by the last HTC call.
            Area = HeatLoadPRINOTRA / lmtd / HT.Uo;
            // Outside surface per metre is π·OD; e.g. 100 m² over 561 tubes of 0.0508 m OD gives
            // about 1.117 m, returned as 1117 mm.
            tubelength = Area / (Math.PI * (TubeOD / 1000) * NoOfTubes) * 1000;
            // Any value other than "ONE" is treated as two passes and halves the length.
            if (Input.GasPasses.ToUpper()=="ONE")
                TubeLengthPerPass = tubelength;
            else
                TubeLengthPerPass = tubelength / 2;
            Console.WriteLine("NoOfTubes,Input.GasFlow=" + NoOfTubes + "-" + Input.GasFlow);
            // The inlet and outlet densities are taken first; GasProperties then restores the
            // mean-temperature state, whose density the pressure drop call takes as well.
            gas.Properties(Input.GasInletTemp);
            double inletDensity = gas.Density;
            gas.Properties(Input.GasOutletTemp);
            double outletDensity = gas.Density;
            GasProperties();
            PressureDrop = HT.PressureDrop(Input.GasInletTemp, Input.GasOutletTemp, GasMassVelocity, TubeID, TubeLength,
                gas.Density, NoOfTubes, Input.GasFlow, Input.Ferrules, Input.GasPasses,inletDensity,outletDensity,Input.Ferrules,Input.FerruleThk);
            Console.WriteLine("dt1,dt2,lmtd,tsat" + dt1 + "-" + dt2 + "-" + lmtd +"-"+Stm.StmSatTemp);
            Console.WriteLine("TotalHeatLoad,HeatLoadPRINOTRA,area,length" + TotalHeatLoad + "-" + HeatLoadPRINOTRA + "-" + Area + "-" + tubelength);
            Console.WriteLine("PressureDrop" + PressureDrop);
        }
        public void GasProperties()
        {
            AvgGasTemp = (Input.GasInletTemp + Input.GasOutletTemp) / 2;
            gas.Properties(AvgGasTemp);
        }
        /// <summary>
        /// Setting this changes nothing else; the next HTC and HSA calls use it for flow area and
        /// length.
        /// </summary>
        public int NoOfTubes 
        {
            get { return nooftubes; } 
            set {nooftubes=value; }
        }
        public double TubeLength
        {
            get { return tubelength; }
            set { tubelength = value; }
        }
        public double TubeOD
        {
            get { return tubeod; }
            set { tubeod = value; }
        }
        public double TubeThk
        {
            get { return tubethk; }
            set { tubethk = value; }
        }
        public void HTC()
        {
            Console.WriteLine("od,thk=" + tubeod + "-" + tubethk + "-" + TubeOD+"-"+TubeThk);
            
            TubeID = TubeOD - 2 * TubeThk;
            // Prandtl number from the gas properties, with the 3600 factor reconciling their time
            // units.
            double pr = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600;
            // Recomputed here so TubeOD or TubeThk set after construction take effect, although
            // the tube count does not follow.
            TubeCSArea = (Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2.0) / 4) / 1000000;
            double totalFlowArea = TubeCSArea * NoOfTubes;
            GasMassVelocity = Input.GasFlow / 3600 / totalFlowArea;
            GasNormalFlow = Input.GasFlow / gas.NormalDensity;
            // TubeID is converted from millimetres to metres for the Reynolds number.
            double re = GasMassVelocity * (TubeID / 1000) / gas.DynViscosity;
            Console.WriteLine("re,pr,cp,dmu,k,"+re+"-"+pr+"_"+gas.SpHeat+"_"+gas.DynViscosity+"_"+gas.Conductivity+"_"+totalFlowArea);
            // Passes the properties at the current gas state and leaves the overall coefficient in
            // HT.Uo for HSA to read.
            HT.HTC(TubeOD, TubeThk, gas.Conductivity, TubeConductivity, re, pr, InsideFouling, OutsideFouling, Input.BoilerType, TubeLengthPerPass,
                Input.WGCO2ByVol / 100, Input.WGH2OByVol / 100,AvgGasTemp,Input.SatTemp+25);
            Console.WriteLine("Input.WGCO2ByVol/100,Input.WGH2OByVol/100=" + Input.WGCO2ByVol / 100 + "-" + Input.WGH2OByVol / 100);
            Console.WriteLine("sec pass uo=" + HT.Uo);
            // Re-sets the gas object to the mean temperature so later callers read mean-state
            // properties.
            gas.Properties(AvgGasTemp);
        }
    }
}
