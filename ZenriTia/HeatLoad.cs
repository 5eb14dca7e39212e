/*
 * Computes a boiler's heat load, gross and net heat input, fuel consumption and flue gas flow from
 * the input data, the steam and water property objects and the combustion results it is given. The
 * constructor stores its four collaborators and calls Run at once. Run picks one of three
 * calculation paths from the boiler type string, and each path fills the public result fields that
 * the read-only properties expose. Steam and Water are used by calling Properties and then reading
 * their enthalpy or temperature fields, so each read must follow its matching call.
 */
using System;
using PRINOTRA;
using ZenriTia;

namespace ZenriTia
{
    public class HeatLoad
    {
        public double Hsup = 0;
        public double Hsat = 0;
        public double Hsatwat = 0;
        private Steam Stm;
        private Water Wat;
        private InputData Input;
        public Combustion Comb;
        //################### OUTPUT ##################
        // enthalpies
        public double HSuperStm;
        public double HSatStm;
        public double HSatWater;
        public double HWater;
        public double HWaterInlet;
        public double HWaterOutlet;

        public double SatTemp;

        public double totalheatload = 0;
        public double grossheatinput = 0;
        public double netheatinput = 0;
        public double fuelconsumption = 0;
        public double gasflow = 0;
        public double WaterFlow = 0;
        public double airflow = 0;
        public double SteamFlow = 0;

        /// <summary>
        /// The results are ready as soon as the constructor returns, so C must already hold its
        /// efficiencies, GCV and unit gas values.
        /// </summary>
        public HeatLoad(Steam S, Water W, InputData I, Combustion C)
        {
            Stm = S;
            Wat = W;
            Input = I;
            Comb = C;
            Run();

        }

        public void Run()
        {
            Console.WriteLine("********* Heat Load ************");
            Console.WriteLine("Input.BoilerType" + Input.BoilerType);
            // Matching ignores case and surrounding spaces; any other value takes the steam boiler
            // path in Initialize.
            if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                InitializeHWG();
            else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                InitializeSnowMelter();
            else Initialize();
            Console.WriteLine("input steam -" + Input.StmCapacity);
            Console.WriteLine("fuelcons-" + FuelConsumption);
            Console.WriteLine("Gasflow -" + GasFlow);
            Console.WriteLine("Gross hi -" + GrossHeatInput);
            Console.WriteLine("Net HI -" + NetHeatInput);
            Console.WriteLine("stm entalpy -" + HSuperStm);


        }


        public void InitializeSnowMelter()
        {
            Console.WriteLine("ssssssssssssssss         Snow Melter");
            Wat.Properties(Input.WaterOutletTemp);
            HWaterOutlet = Wat.Enthalpy;

            // BlowDownLoss is a percentage added on top of the flow, so 1000 with 2 gives 1020.
            WaterFlow = Input.WaterFlow * (1 + Input.BlowDownLoss / 100.0);
            // The load per unit of flow is 0.5 times the rise from the inlet temperature to zero,
            // plus a fixed 80, plus the outlet enthalpy. For example, flow 1000, inlet -10 and
            // outlet enthalpy 5 give 5000 + 80000 + 5000 = 90000.
            totalheatload = WaterFlow * 0.5 * ( 0 - Input.WaterInletTemp) + WaterFlow * 80 + WaterFlow * (HWaterOutlet - 0);
            Console.WriteLine(Input.WaterFlow + "-" + HWaterOutlet + "-" + HWaterInlet + "-" + Input.BlowDownLoss);
            // Efficiencies are percentages, so a load of 90000 at 80 gives 112500.
            grossheatinput = totalheatload / Comb.EfficiencyGCV * 100.0;
            netheatinput = totalheatload / Comb.EfficiencyNCV * 100.0;
            fuelconsumption = grossheatinput / Comb.GCV;
            Console.WriteLine("Comb.EfficiencyBurnt=" + Comb.EfficiencyBurnt);
            // Gas flow is based on fuel burnt at EfficiencyBurnt, not on the gross efficiency used
            // for fuelconsumption.
            gasflow = totalheatload / Comb.EfficiencyBurnt * 100.0 / Comb.GCV * Comb.UnitWetGas;



            Console.WriteLine("totalheatload,grossheatinput,netheatinput,fuelconsumption=" + totalheatload + "-" + grossheatinput + "-" + netheatinput + "-" + fuelconsumption);


            // The saturation temperature still comes from the steam pressure, even on this
            // water-only path.
            Stm.Properties(Input.StmPressure);
            SatTemp = Stm.SatTemp;
        }

        public void InitializeHWG()
        {
            Wat.Properties(Input.WaterInletTemp);
            HWaterInlet = Wat.Enthalpy;

            // HWaterInlet must be read before this second call, because the call replaces
            // Wat.Enthalpy.
            Wat.Properties(Input.WaterOutletTemp);
            HWaterOutlet = Wat.Enthalpy;

            WaterFlow = Input.WaterFlow * (1 + Input.BlowDownLoss / 100.0);
            totalheatload = WaterFlow * (HWaterOutlet - HWaterInlet);
            Console.WriteLine(Input.WaterFlow + "-" + HWaterOutlet + "-" + HWaterInlet + "-" + Input.BlowDownLoss);
            grossheatinput = totalheatload / Comb.EfficiencyGCV * 100.0;
            netheatinput = totalheatload / Comb.EfficiencyNCV * 100.0;
            fuelconsumption = grossheatinput / Comb.GCV;
            Console.WriteLine("Comb.EfficiencyBurnt=" + Comb.EfficiencyBurnt);
            gasflow = totalheatload / Comb.EfficiencyBurnt * 100.0 / Comb.GCV * Comb.UnitWetGas;


            Console.WriteLine("totalheatload,grossheatinput,netheatinput,fuelconsumption=" + totalheatload + "-" + grossheatinput + "-" + netheatinput + "-" + fuelconsumption);


            Stm.Properties(Input.StmPressure);
            SatTemp = Stm.SatTemp;
        }

        public void Initialize()
        {
            // The comparison is exact and case-sensitive; any other text goes to double.Parse,
            // which throws if the text is not numeric.
            if (Input.StmTemp.Equals("SATURATED"))
                Stm.Properties(Input.StmPressure);
            else
                Stm.Properties(Input.StmPressure, double.Parse(Input.StmTemp));

            HSuperStm = Stm.SuperEnthalpy;
            HSatStm = Stm.SatEnthalpy;
            HSatWater = Stm.SatWaterEnthalpy;
            SatTemp = Stm.SatTemp;

            Wat.Properties(Input.WaterInletTemp);
            HWater = Wat.Enthalpy;
            Console.WriteLine("HSuperStm,HSatStm,HSatWater=" + HSuperStm + "-" + HSatStm + "-" + HSatWater);
            // With ACTUAL, the steam is raised from saturated water to its final state, and the
            // blowdown share is heated only to saturation. For example, capacity 1000, HSuperStm
            // 660, HSatWater 180, HWater 100 and blowdown 5 give 1000 × (480 + 1.05 × 80) =
            // 564000.
            if (Input.StmCapType.Equals("ACTUAL"))
            {
                WaterFlow = Input.StmCapacity * (1.0 + Input.BlowDownLoss / 100.0);
                totalheatload = Input.StmCapacity * (HSuperStm - HSatWater + (1 + Input.BlowDownLoss / 100.0) * (HSatWater - HWater));
            }
            else
            {
                // Otherwise the capacity is scaled by a fixed 540 per unit, and the water flow is
                // found by dividing by the per-unit load. With the same numbers, 1000 × 540 / 564
                // × 1.05 ≈ 1005.3.
                WaterFlow = Input.StmCapacity * 540.0 / (HSuperStm - HSatWater + (1 + Input.BlowDownLoss / 100.0) * (HSatWater - HWater)) * (1 + Input.BlowDownLoss / 100.0);
                totalheatload = Input.StmCapacity * (540.0);
            }
            Console.WriteLine("WaterFlow=(Input.StmCapacity*540)/((HSuperStm-HSatWater)+(1+Input.BlowDownLoss/100.0)*(HSatWater-HWater))*(1+Input.BlowDownLoss/100.0);");
            Console.WriteLine(WaterFlow + "-" + Input.StmCapacity + "-" + HSuperStm + "-" + HSatWater + "-" + Input.BlowDownLoss + "-" + HSatWater + "-" + HWater + "-" + Input.BlowDownLoss);
            // Removing blowdown gives back StmCapacity on the ACTUAL path.
            SteamFlow = WaterFlow / (1.0 + Input.BlowDownLoss / 100.0);
            grossheatinput = totalheatload / Comb.EfficiencyGCV * 100.0;
            netheatinput = totalheatload / Comb.EfficiencyNCV * 100.0;
            fuelconsumption = grossheatinput / Comb.GCV;

            // Fuel sensible heat is added to GCV here only, so burntFuel can differ from
            // fuelconsumption.
            double burntFuel = TotalHeatLoad / Comb.EfficiencyBurnt * 100 / (Comb.GCV + Input.FuelSensibleHeat);
            Console.WriteLine("	totalheatload,Input.StmCapacity,HSuperStm,HSatWater,HSatWater,HWater=" + totalheatload + "-" + Input.StmCapacity + "-" + HSuperStm + "-" + HSatWater + "-" + HSatWater + "-" + HWater);
            Console.WriteLine("SteamFlow,grossheatinput,netheatinput,EfficiencyGCV,EfficiencyNCV=" + SteamFlow + "-" + grossheatinput + "-" + netheatinput + "-" + Comb.EfficiencyGCV + "-" + Comb.EfficiencyNCV);
            Console.WriteLine("Comb.EfficiencyBurnt=" + Comb.EfficiencyBurnt);
            gasflow = burntFuel * Comb.UnitWetGas;


            Console.WriteLine("totalheatload,grossheatinput,netheatinput,fuelconsumption=" + totalheatload + "-" + grossheatinput + "-" + netheatinput + "-" + fuelconsumption);

            // FGR is written back into Input and is taken as a share of the gas flow before
            // recirculation is added.
            Input.FGR = GasFlow * (Input.FGRPercent / 100.0);
            // Air flow is computed before the next line adds FGR, so it scales with combustion gas
            // only.
            airflow = GasFlow * Comb.UnitWetActAir / Comb.UnitWetGas;
            gasflow = GasFlow + Input.FGR;
            // The recirculated gas is taken at a cp of 0.25 kCal/kg Deg Celsius.
            double HiFGR = Input.FGR * 0.25 * (Input.BET - Input.AmbientTemp);
            // The recirculation heat raises both heat inputs, but fuelconsumption was fixed
            // earlier and is not recomputed.
            grossheatinput = grossheatinput + HiFGR;
            netheatinput = netheatinput + HiFGR;

            Console.WriteLine("gasflow,Input.FGR,airflow=" + gasflow + "-" + Input.FGR + "-" + airflow);
        }
        /// <summary>
        /// These properties only read the fields, which stay publicly writable.
        /// </summary>
        public double TotalHeatLoad
        {
            get { return totalheatload; }
        }

        public double GrossHeatInput
        {
            get { return grossheatinput; }
        }

        public double NetHeatInput
        {
            get { return netheatinput; }
        }

        public double FuelConsumption
        {
            get { return fuelconsumption; }
        }

        public double GasFlow
        {
            get { return gasflow; }
        }
    }
}
