/*
 * Sizes and rates the fourth gas pass of a boiler by iterating on its exit gas temperature.
 * Initialize picks the tube size, the starting exit temperature and the fouling from boiler type,
 * fuel and heat input, then sets the tube count for a mass velocity near 12. Run gets gas
 * properties at the mean pass temperature and has HT compute the heat transfer coefficient and
 * pressure drop. It then derives the exit temperature from an exponential NTU relation and repeats
 * until the assumed and computed values are within 50. The constructor calls Initialize before
 * Run, because Run reads the tube dimensions and count.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{
    public class FourthPass
    {
        /// <summary>
        /// Collaborators passed in by the constructor; gas is mutated by every Properties call, so
        /// its values depend on the last temperature set.
        /// </summary>
        private HeatTransfer HT;
        private Gas gas;
        private ThirdPass Third;
        private HeatLoad HL;
        private InputData Input;

        public int nooftubes;
        public double ExitGasTemp;
        public double AssumedExitGasTemp;
        public double AvgGasTemp;
        public double TubeConductivity;
        public double GasMassVelocity;
        public double TubeID;

        public double TubeCSArea;
        public double InsideFouling;
        public double OutsideFouling;

        public double GasNormalFlow;

        private double tubeod;
        private double tubelength;
        private double tubethk;
        public double PressureDrop;

        public FourthPass()
        {}

        public FourthPass(Gas gas,HeatTransfer HT, ThirdPass Third, HeatLoad HL, InputData Input)
        {
            this.gas = gas;
            this.HT = HT;
            this.Third = Third;
            this.HL = HL;
            this.Input = Input;
            Initialize();
            Run();
        }

        public void Run()
        {
            Console.WriteLine("******************************* IV Pass *********************");
            // Reading Area here also assigns TubeID before HTC uses it.
            Console.WriteLine("area=" + Area);
            GasProperties();
            HTC();
            OutletTemp();
            Console.WriteLine("ini Assumed,Actual exit temp end=" + AssumedExitGasTemp + "-" + ExitGasTemp);
            Console.WriteLine("Diff=" + Math.Abs(AssumedExitGasTemp - ExitGasTemp));
            // Recurses with the computed temperature as the new guess until the two differ by 50
            // or less.
            if (Math.Abs(AssumedExitGasTemp - ExitGasTemp) > 50)
            {
                AssumedExitGasTemp = ExitGasTemp;
                Run();
            }
        }


        public void Initialize()
        {
            double gmv;
            // Non-steam boilers pick tube OD by NetHeatInput bands below 1,200,000, below
            // 2,000,000, and above; steam boilers fall to the else branch.
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 1200 * 1000)
            {
                tubeod = 50.8;
                tubethk = 3.25;
                AssumedExitGasTemp = 450;
                gmv = 12;
            }
            else if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput < 2000 * 1000)
            {
                tubeod = 63.5;
                tubethk = 3.25;
                AssumedExitGasTemp = 450;
                gmv =12;
            }
            else if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && HL.NetHeatInput >= 2000 * 1000)
            {
                tubeod = 76.2;
                tubethk = 3.25;
                AssumedExitGasTemp = 450;
                gmv = 12;
            }
            else
            {
                if (Input.StmCapacity < 4000)
                    tubeod = 50.8;
                else
                    tubeod = 63.5;
                // Steam boilers reuse the third pass wall thickness and start from a lower assumed
                // exit temperature.
                tubethk = Third.TubeThk;
                AssumedExitGasTemp = 240;
                gmv = 12;
            }
            TubeConductivity = 38;

            // The comparison is case-sensitive after trimming; any fuel other than "GAS" gets the
            // 0.002 inside fouling.
            if (Input.FuelType.Trim().Equals("LIQUID"))
            {
                InsideFouling = 0.002;
                OutsideFouling = 0.0003;
            }
            else if (Input.FuelType.Trim().Equals("GAS"))
            {
                InsideFouling = 0.001;
                OutsideFouling = 0.0003;
            }
            else
            {
                InsideFouling = 0.002;
                OutsideFouling = 0.0003;
            }

            // Converts the bore from mm² to m²: OD 50.8, thickness 3.25 gives ID 44.3 and about
            // 0.0015413 m².
            TubeCSArea = Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2) / 4.0 / 1e6;
            // Hourly flow to per second, divided by target mass velocity and bore area; GasFlow
            // 10000 gives 2.778/12/0.0015413 ≈ 150.2, truncated to 150, so actual velocity ends
            // slightly above 12.
            nooftubes = (int)(HL.GasFlow / 3600 / gmv / TubeCSArea);

            tubelength = Third.TubeLength;
        }


        /// <summary>
        /// Outer tube surface in m² from mm dimensions; as a side effect it also sets TubeID, which
        /// HTC reads for the Reynolds number.
        /// </summary>
        public double Area
        {
            get
            {
                TubeID = TubeOD - 2 * TubeThk;
                TubeCSArea = Math.PI * Math.Pow(TubeID, 2) / 4.0 / 1e6;
                Console.WriteLine("no,len+" + NoOfTubes + "-" + TubeLength);
                return NoOfTubes * (Math.PI * TubeOD * TubeLength) / 1e6;
            }
        }

        public void GasProperties()
        {
            // Mean of this pass's inlet (third pass exit) and assumed outlet; gas properties are
            // set at this temperature for HTC.
            AvgGasTemp = (AssumedExitGasTemp + Third.ExitGasTemp) / 2.0;
            gas.Properties(AvgGasTemp);
        }


        public void HTC()
        {
            double pr, re, totalFlowArea;
            double outletDensity, inletDensity;

            double Twall = 150;
            TubeCSArea = Math.PI * Math.Pow(TubeOD - 2 * TubeThk, 2) / 4.0 / 1e6;

            pr = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600;
            // The total flow area of all tubes.
            totalFlowArea = TubeCSArea * NoOfTubes;

            GasMassVelocity = (HL.GasFlow / 3600) / totalFlowArea;
            GasNormalFlow = HL.GasFlow / gas.NormalDensity;

            // TubeID is divided by 1000 to turn mm into m.
            re = GasMassVelocity * (TubeID / 1000) / gas.DynViscosity;
            Console.WriteLine("gmv,gasflow,tubeid,gas dmu=" + GasMassVelocity + "-" + HL.GasFlow + "-" + TubeID + "-" + gas.DynViscosity);
            Console.WriteLine("re,pr,cp,dmu,k,"+re+"-"+pr+"_"+gas.SpHeat+"_"+gas.DynViscosity+"_"+gas.Conductivity+"_"+totalFlowArea);

            // Wall temperature estimate: hot water uses mean water plus 50, snow melter uses
            // outlet water plus 50, all others saturation plus 25.
            if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                Twall = ((Input.WaterInletTemp + Input.WaterOutletTemp) / 2.0) + 50;
            else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                Twall = Input.WaterOutletTemp+50;
            else
                Twall = HL.SatTemp + 25;

            HT.HTC(TubeOD, TubeThk, gas.Conductivity, TubeConductivity, re, pr, InsideFouling, OutsideFouling, Input.BoilerType,
                        TubeLength, HL.Comb.CO2ByVol, HL.Comb.H2OByVol, AvgGasTemp, Twall);

            // Temporarily sets gas to inlet, then outlet temperature to capture both densities;
            // gas.Density passed below is therefore the outlet value.
            gas.Properties(Third.ExitGasTemp);
            inletDensity = gas.Density;
            gas.Properties(AssumedExitGasTemp);
            outletDensity = gas.Density;

            PressureDrop = HT.PressureDrop(Third.ExitGasTemp, AssumedExitGasTemp, GasMassVelocity, TubeID, TubeLength, gas.Density, NoOfTubes, HL.GasFlow, inletDensity, outletDensity);

            // Restores average-temperature properties so OutletTemp uses the mean specific heat.
            gas.Properties(AvgGasTemp);
            Console.WriteLine("**Pressure drop III pass=" + PressureDrop);

            Console.WriteLine("iii pass uo=" + HT.Uo);
        }

        public void OutletTemp()
        {

            double ntu;

            // Number of transfer units: Uo times area over flow times specific heat. The exit
            // temperature decays exponentially toward the water-side temperature by exp(-ntu).
            ntu = HT.Uo * Area / (HL.GasFlow * gas.SpHeat);


            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
            {
                // E.g. water 70/90 (mean 80), inlet 300, ntu 1: 80 + 220 × 0.368 ≈ 160.9.
                ExitGasTemp = ((Input.WaterInletTemp + Input.WaterOutletTemp)/2.0) + (Third.ExitGasTemp - ((Input.WaterInletTemp+Input.WaterOutletTemp)/2.0))* Math.Exp(-ntu);
                // Clamps the result to at least 5 above the water outlet temperature.
                if(ExitGasTemp < Input.WaterOutletTemp+5)
                    ExitGasTemp = Input.WaterOutletTemp+5;

            }
            else
                ExitGasTemp = HL.SatTemp + (Third.ExitGasTemp - HL.SatTemp) * Math.Exp(-ntu);

            Console.WriteLine("Assumed,Actual exit temp end=" + AssumedExitGasTemp + "-" + ExitGasTemp);

            // Publishes the result on the shared Input object.
            Input.GasOutletTemp = ExitGasTemp;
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

        public int NoOfTubes
        {
            get { return nooftubes; }
            set { nooftubes = value; }
        }

        public double TubeThk
        {
            get { return tubethk; }
            set { tubethk = value; }
        }
    }
}
