/*
 * Sizes and rates a water-tube economiser bank. Flue gas comes in at Input.GasOutletTemp and is
 * meant to leave at Input.BET, and the feed water takes up the heat. The constructor fetches the
 * flows and calls Initialize, which picks pitches, tube size and tubes wide from a water mass
 * velocity, then derives duct width, free gas area, tube length and duct length. RunInitial then
 * finds U, the LMTD surface and the rows deep, and Run re-rates a bank whose tube and row counts
 * callers may have changed, using effectiveness-NTU. Every intermediate result lives in a public
 * field read by later steps, so the call order in RunInitial and Run matters. The gas and Wat
 * property objects change state on each Properties call.
 */
using System;
using ZenriTia;

namespace PRINOTRA
{
    /// <summary>
    /// Geometry, flows and results are public fields, so callers can read or override them between
    /// RunInitial and Run.
    /// </summary>
    public class EconomiserWG
    {
        private InputData Input;
        /// <summary>
        /// When this is not null, each Performance call writes this bank's heat load plus the HRFTB
        /// load into its TotalHeatLoad.
        /// </summary>
        private HRFTB prinotra;
        /// <summary>
        /// Null when built through the public constructor; when set, GetFlowParameters takes gas
        /// flow, water flow and saturation temperature from it.
        /// </summary>
        private HeatLoad HL;
        private Gas gas;
        private HeatTransferEcon HT;
        private Combustion Comb;
        private Water Wat;

        public int noofgaspasses = 1;
        /// <summary>
        /// Pitches and tube sizes are in mm. Mass velocities are per hour per square metre, since
        /// the Reynolds numbers divide them by 3600. FreeGasArea holds m2 after Initialize but mm2
        /// after FGA. HSARedesigned stays 0 until HSARedesign first runs.
        /// </summary>
        public double st, sl, tubeid, tubeod, tubethk, GasMassVelocity, GasMassVelocityActual, WaterMassVelocityDown, WaterMassVelocityUp, TubeCrossSection,
            TubeCrossSectionRequired, FreeGasArea, ductwidth, ductlength, tubelength, Height, HSARedesigned = 0.0,
            AvgGasTemp, FilmTemp;
        /// <summary>
        /// Water passes total equals counter-flow passes plus parallel-flow passes: 1 = 1 + 0 by
        /// default, or 3 = 2 + 1 for narrow banks.
        /// </summary>
        public int nooftubeswide, NoOfWaterPassesTotal, noofwaterpassescounter, noofwaterpassesparallel, nooftubeswideperpass, noofrowsdeep, NoOfGasPasses = 1;

        /// <summary>
        /// HeatLoad is first set from design temperatures in GetHeatLoadAndWOT, then overwritten
        /// with the rated value in Performance.
        /// </summary>
        public double InsideFouling, OutsideFouling, TubeConductivity, HeatLoad, HeatingSurfaceArea, heatingsurfaceareaprovided,
            WaterOutletTemp, WaterOutletTempActual, PressureDrop, DraftLoss, GasInletTemp,
               GasOutletTemp, GasOutletTempActual, De, Ree, HSAPerRow, U, WaterFlow;
        
        /// <summary>
        /// Only while this is true can GetHeatLoadAndWOT cap the water outlet at saturation; Run
        /// clears it.
        /// </summary>
        public bool runinitial = true;
        /// <summary>
        /// Estimated rows deep, passed to the finned-tube correlation before the real row count is
        /// known.
        /// </summary>
        public int NdApproximate;
        public string pitchtype;
        public bool IsSteaming;

        /// <summary>
        /// Passes a null HeatLoad, so flows come from Input and Performance updates prinotra's
        /// total.
        /// </summary>
        public EconomiserWG(InputData Input, HRFTB prinotra, Gas gas, HeatTransferEcon HT, Combustion Comb, Water Wat)
            : this(Input, prinotra, null, gas, HT, Comb, Wat)
        {
        }

        /// <summary>
        /// The fired boiler's Economiser passes its HeatLoad and no HRFTB: gas flow, feed-water flow
        /// and saturation temperature then come from HL, and Run leaves its gas outlet in
        /// Input.GasOutletTemp for the fired loop.
        /// </summary>
        protected EconomiserWG(InputData Input, HRFTB prinotra, HeatLoad HL, Gas gas, HeatTransferEcon HT, Combustion Comb, Water Wat)
        {
            #region Field initialization
            Console.WriteLine("**********  Economiser Start******************");
            this.Input = Input;
            this.prinotra = prinotra;
            this.gas = gas;
            this.HT = HT;
            this.Comb = Comb;
            this.Wat = Wat;
            this.HL = HL;
            #endregion

            // Initialize sizes the tubes from the flows, so they are fetched first.
            GetFlowParameters();
            Initialize();
            // The full design pass runs at construction, so a new object already holds rows, U,
            // outlet temperatures and losses.
            RunInitial();
        }

        /// <summary>
        /// The order is required. Duct sizes come before FGA, which converts the free area to mm2
        /// for GetGMV. GasProperties must run before HTC, and HTC sets HT.Uo and the per-row losses
        /// used by HSACalculated, Performance, GetDraftLoss and GetTubeSidePressureDrop.
        /// </summary>
        public void RunInitial() //Initial Design: with known GasExitTemp, HSA, NoOfTubesWide, NoOfRowsDeep
        {
            runinitial = true;
            GetFlowParameters();
            GetDuctWidth();
            GetDuctLength();
            FGA();
            GetGMV();
            GasProperties();
            HTC();
            HSACalculated();
            HSARedesign();
            Performance();
            GetDraftLoss();
            GetTubeSidePressureDrop();
            CheckForSteaming();
        }

        /// <summary>
        /// Keeps the caller's NoOfTubesWide, NoOfRowsDeep and pass split, and only recomputes tubes
        /// per pass. It skips HSACalculated, so rows are not changed, and with runinitial false the
        /// saturation cap is off.
        /// </summary>
        public void Run() //After Redesign
        {
            Console.WriteLine("**********  Economiser Run******************");
            runinitial = false;
            GetFlowParameters();
            GetTubesPerPass();
            FGA();
            GetGMV();
            GasProperties();
            HTC();
            HSARedesign();
            Performance();
            GetDraftLoss();
            GetTubeSidePressureDrop();
            CheckForSteaming();
            if (HL != null) Input.GasOutletTemp = GasOutletTempActual;
        }

        /// <summary>
        /// Worked case with default tubes: ID 50.8 − 2×3.66 = 43.48 mm, so the area is
        /// 0.7854×43.48² ≈ 1484.8 mm2. For WaterFlow 20000, 20000/1600000 = 0.0125 m2 →
        /// 12500/1484.8 = 8.42 → 9 tubes wide, which triggers the three-pass layout.
        /// </summary>
        public void Initialize()
        {
            Console.WriteLine("++++++++++        Econ Initialize ++++++++++++++++++");
            Console.WriteLine("Input.EconomiserType.Trim().ToUpper()=" + Input.EconomiserType.Trim().ToUpper());
            // Only FINNED TUBE and GILLED TUBE, after trim and upper-case, pick those pitches; any
            // other text takes the bare-tube values.
            if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                st = 108.0; sl = 150.0; GasMassVelocity = 26000.0;
            }
            else if (Input.EconomiserType.Trim().ToUpper() == "GILLED TUBE")
            {
                st = 152.0; sl = 150.0; GasMassVelocity = 26000.0;
            }
            else //bare tube
            {
                st = 85.0; sl = 150.0; GasMassVelocity = 20500.0;   //2500<GasMassVelocityActual<29000
            }
            TubeConductivity = 38.0;
            pitchtype = "INLINE";
            // Default is a single counter-flow water pass.
            NoOfWaterPassesTotal = 1; noofwaterpassescounter = 1; noofwaterpassesparallel = 0;
            // The lower velocity is tried first and gives the larger flow area; the higher one is
            // used only when the bank would be narrow.
            WaterMassVelocityDown = 2500000.0; WaterMassVelocityUp = 1600000.0;

            // A zero FinTubeOD falls back to a 50.8 mm tube.
            if (Input.FinTubeOD.ToString() == "" || Input.FinTubeOD == 0) tubeod = 50.8; else tubeod = Input.FinTubeOD;
            tubethk = 3.66;
            tubeid = TubeOD - 2.0 * TubeThk;
            TubeCrossSection = 0.7854 * Math.Pow(tubeid, 2);      // in mm2

            Console.WriteLine("WaterFlow=" + WaterFlow);

            TubeCrossSectionRequired = WaterFlow / WaterMassVelocityUp;
            // Truncation plus one rounds up and always adds a tube, even when the quotient is
            // exact: 8.42 → 9, and 8.0 → 9.
            nooftubeswideperpass = nooftubeswide = (int)(TubeCrossSectionRequired * 1000000.0 / TubeCrossSection) + 1;
            Console.WriteLine("nooftubeswide=" + nooftubeswide);
            // At 15 tubes or fewer, tubes per pass are resized at the higher velocity and three
            // passes are used: two counter-flow and one parallel-flow. In the example,
            // 20000/2500000 = 0.008 m2 → 8000/1484.8 = 5.39 → 6 per pass, so 18 wide.
            if (nooftubeswide <= 15)  //check water side velocities
            {
                TubeCrossSectionRequired = WaterFlow / WaterMassVelocityDown;
                nooftubeswideperpass = (int)(TubeCrossSectionRequired * 1000000.0 / TubeCrossSection) + 1;
                NoOfWaterPassesTotal = 3; noofwaterpassescounter = 2; noofwaterpassesparallel = 1;
                nooftubeswide = NoOfTubesWidePerPass * NoOfWaterPassesTotal;
            }

            // Recomputes the pass total and tubes per pass from the fields above, then the duct
            // width that GetTubeLength divides by.
            GetDuctWidth();

            // The design mass velocity fixes the free area in m2; for example 26000 kg/h at 26000
            // gives 1 m2.
            FreeGasArea = Input.GasFlow / GasMassVelocity; //in m2
            // Tube length is solved so that the open area at this width matches FreeGasArea. Duct
            // length depends on it, so that is computed afterwards.
            GetTubeLength();
            GetDuctLength();

            Console.WriteLine("nw,nwperpass,fga,dw,dl,tl=" + nooftubeswide + "-" + NoOfTubesWidePerPass
                + "-" + FreeGasArea + "-" + DuctWidth + "-" + ductlength + "-" + TubeLength);
        }

        /// <summary>
        /// FilmTemp averages the mean gas temperature with water inlet + 25 (since (2·Tin + 50)/2 =
        /// Tin + 25): gas 250 and water 105 give (250 + 130)/2 = 190. Gas properties are left at
        /// AvgGasTemp.
        /// </summary>
        public void GasProperties()
        {
            AvgGasTemp = (GasOutletTemp + GasInletTemp) / 2.0;
            FilmTemp = (AvgGasTemp + (2 * Input.WaterInletTemp + 50.0) / 2) / 2.0;
            gas.Properties(AvgGasTemp);
        }

        /// <summary>
        /// Builds water Prandtl and Reynolds numbers at the mean water temperature and gas ones at
        /// the tube OD, then calls the HT correlation for the tube type and copies HT.Uo into U. It
        /// needs GasMassVelocityActual from GetGMV and the current TubeLength.
        /// </summary>
        public void HTC()
        {
            Console.WriteLine("++++++++++++++ HTC ECON +++++++++++++++++++");
            double Pro, Reo;
            double Ki = 0.0;
            double Rei = 0.0;
            double Pri = 0.0;

            // The water outlet temperature must be known before water properties are taken at the
            // mean water temperature.
            GetHeatLoadAndWOT();
            Wat.Properties((Input.WaterInletTemp + WaterOutletTemp) / 2.0);

            double avgWaterTemp = (Input.WaterInletTemp + WaterOutletTemp) / 2.0;
            Pri = Wat.SpHeat * Wat.DynViscosity / Wat.Conductivity * 3600.0;

            // Water in one pass flows only through that pass's tubes, so the area uses tubes per
            // pass, in mm2: for example 6 × 1484.8 = 8909.
            double waterFlowArea = 0.7854 * Math.Pow((TubeOD - 2.0 * TubeThk), 2) * NoOfTubesWidePerPass;
            double waterMassVelocity = WaterFlow / waterFlowArea * 1000000.0;

            // Reynolds number from mass velocity per second times inner diameter in metres over
            // dynamic viscosity.
            Rei = waterMassVelocity / 3600.0 * ((TubeOD - 2.0 * TubeThk) / 1000.0) / Wat.DynViscosity;

            Ki = Wat.Conductivity;
            Console.WriteLine("Pri,Rei,ki,dmu=" + Pri + "-" + Rei + "-" + Ki + "-" + Wat.DynViscosity);

            // Bare tubes take gas properties at the film temperature; these are restored to the
            // average further down.
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE") gas.Properties(FilmTemp);  //vis at film temp
            else gas.Properties(AvgGasTemp);        // vis at gas temp

            Pro = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600.0;      //J/kgC * kg/ms * 3600s/h *m-C/W --> J/Wh

            Reo = GasMassVelocityActual / 3600.0 * (TubeOD / 1000.0) / gas.DynViscosity;

            Console.WriteLine("re,pr,cp,dmu,k,rho" + Reo + "-" + Pro + "-" + gas.SpHeat + "-" + gas.DynViscosity + "-" + gas.Conductivity + "-" + FreeGasArea + "-" + gas.Density);

            double stod;
            double sltod;

            // Pitch-to-diameter ratios: for finned defaults, 108/50.8 ≈ 2.13 and 150/50.8 ≈ 2.95.
            stod = St / TubeOD;
            sltod = Sl / TubeOD;

            Console.WriteLine("std,sld=" + stod + "-" + sltod);

            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                HT.HTC(TubeOD, TubeThk, stod, sltod, Ki, Rei, Pri, InsideFouling, gas.Conductivity, Reo, Pro, OutsideFouling, TubeConductivity, Comb.CO2ByVol / 100.0, Comb.H2OByVol / 100.0, AvgGasTemp, avgWaterTemp, GasMassVelocityActual, gas.Density, Wat.Density, waterMassVelocity, PitchType, "ECONOMISER");
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
            {
                // The finned correlation needs a row estimate before HSACalculated has set the
                // rows.
                GetApproximateNd();
                HT.HTCFinTube(TubeOD, TubeThk, stod, sltod, Ki, Rei, Pri, InsideFouling, gas.Conductivity, Reo, Pro, OutsideFouling, TubeConductivity,
                   Comb.CO2ByVol / 100.0, Comb.H2OByVol / 100.0, AvgGasTemp, avgWaterTemp, PitchType, "ECONOMISER", gas.DynViscosity,
                   TubeLength, NoOfTubesWide, gas.SpHeat, gas.Density, NdApproximate,
                    Wat.Density, waterMassVelocity, GasInletTemp, GasOutletTemp, Input.GasFlow);
            }
            else //gill
            {
                // The gill correlation works from the equivalent diameter De set here.
                GetGillEquivalentValues();
                HT.HTCGillTube(TubeOD, TubeThk, stod, sltod, Ki, Rei, Pri, InsideFouling, gas.Conductivity, Reo, Pro, OutsideFouling, TubeConductivity,
                     Comb.CO2ByVol / 100.0, Comb.H2OByVol / 100.0, AvgGasTemp, avgWaterTemp, PitchType, "ECONOMISER", gas.DynViscosity,
                     TubeLength, NoOfTubesWide, gas.SpHeat, De, GasMassVelocityActual, gas.NormalDensity,
                     Wat.Density, waterMassVelocity);
            }

            Console.WriteLine(TubeOD + "-" + TubeThk + "-" + stod + "-" + sltod + "-" + Ki + "-" + Rei + "-" + Pri + "-" + InsideFouling + "-" + gas.Conductivity +
                "-" + Reo + "-" + Pro + "-" + Input.OutsideFouling + "-" + TubeConductivity + "-" + Comb.CO2ByVol / 100.0 + "-" + Comb.H2OByVol / 100.0 +
                                  "-" + AvgGasTemp + "--" + PitchType + "-BOILERBANK");

            // Restores gas properties at the mean gas temperature, because the bare branch left
            // them at film temperature and later steps read gas.SpHeat.
            gas.Properties(AvgGasTemp);

            Console.WriteLine("Uo=" + HT.Uo);

            U = HT.Uo;
        }

        /// <summary>
        /// The heat load comes from the gas side between design inlet and target outlet. The water
        /// outlet enthalpy is the inlet enthalpy plus load per unit water flow.
        /// </summary>
        private void GetHeatLoadAndWOT()
        {
            HeatLoad = Input.GasFlow * gas.SpHeat * (GasInletTemp - GasOutletTemp);
            Console.WriteLine("	HeatLoad,GasFlow,gas.SpHeat,Input.Input.GasOutletTemp,Input.RadiationLoss" + HeatLoad + "-"
                + Input.GasFlow + "-" + gas.SpHeat + "-" + Input.GasOutletTemp + "-" + Input.RadiationLoss);
            Wat.Properties(Input.WaterInletTemp);            // at water inlet temp   kJ/kg
            double WaterOutletEnthalpy = HeatLoad / WaterFlow + Wat.Enthalpy;
            Console.WriteLine("WaterOutletEnthalpy=" + WaterOutletEnthalpy);
            Wat.Properties((Input.WaterInletTemp + WaterOutletEnthalpy) / 2.0);

            WaterOutletTemp = WaterOutletEnthalpy / Wat.SpHeat;   // at avg waterside temp
            Console.WriteLine("WaterOutletTemp,Input.SatTemp=" + WaterOutletTemp + "-" + Input.SatTemp);

            // Only in the design pass, and not for a hot water generator: when the water would
            // reach saturation, it is held at SatTemp, the load is recomputed from the water side,
            // and the gas outlet target is raised to match. GasOutletTemp can then end above
            // Input.BET.
            if (Input.StmPressure.ToString() != "" || Input.StmPressure != 0)
                if (Input.BoilerType.ToUpper().Trim() != "HOTWATERGENERATOR" && runinitial && WaterOutletTemp >= Input.SatTemp)
                {
                    WaterOutletTemp = Input.SatTemp;
                    Wat.Properties((WaterOutletTemp + Input.WaterInletTemp) / 2.0);
                    HeatLoad = WaterFlow * Wat.SpHeat * (WaterOutletTemp - Input.WaterInletTemp);
                    GasOutletTemp = GasInletTemp - HeatLoad / (Input.GasFlow * gas.SpHeat);
                    Console.WriteLine("1-WaterOutletTemp,Input.SatTemp=" + WaterOutletTemp + "-" + Input.SatTemp);
                }
        }

        /// <summary>
        /// De is the square root of root OD² plus (FinDensity/1000)·FinThk·(tip OD² − root OD²).
        /// For root 50 and height 10, r = 70² − 50² = 2400; with (FinDensity/1000)·FinThk = 0.2, De
        /// = √(480 + 2500) ≈ 54.6. Ree uses this De.
        /// </summary>
        private void GetGillEquivalentValues()
        {
            double r = Math.Pow((Input.FinRootOD + 2.0 * Input.FinHeight), 2) - Math.Pow(Input.FinRootOD, 2);
            double a = Math.Pow(Input.FinRootOD, 2);
            De = Math.Pow(((Input.FinDensity / 1000.0) * Input.FinThk * r + a), 0.5);
            Ree = GasMassVelocityActual / 3600.0 * (De / 1000.0) / gas.DynViscosity; //gas.DynViscosity at gas temp

            Console.WriteLine("De,Ree=" + De + "-" + Ree);
        }

        /// <summary>
        /// Row estimate from an LMTD surface, divided by a fixed 40 rather than by HT.Uo, over the
        /// finned area of one row; truncation plus one rounds up.
        /// </summary>
        private void GetApproximateNd()
        {
            //to be used by Finned Tube HT Correlation
            double t1 = GasInletTemp - WaterOutletTemp;
            double t2 = GasOutletTemp - Input.WaterInletTemp;

            //guard-code to avoid exceptions
            if (t1 == 0) t1 = 0.01;
            if (t2 == 0) t2 = 0.01;
            if (t1 == t2) t1 = 1.0001 * t2;

            // Example: t1 = 300 − 150 = 150 and t2 = 180 − 105 = 75 give (150 − 75)/ln 2 ≈ 108.2.
            double lmtd = (t1 - t2) / Math.Log(t1 / t2);
            double hsaRequired = HeatLoad / 40.0 / lmtd;
            double surfaceareaperrow = Input.FinUnitArea * (TubeLength / 1000.0) * NoOfTubesWide;

            NdApproximate = (int)(hsaRequired / surfaceareaperrow) + 1;

            Console.WriteLine("hsa,hsaperrow,NdApproximate=" + hsaRequired + "-" + surfaceareaperrow + "-" + NdApproximate);
        }

        /// <summary>
        /// Design sizing: area = load / HT.Uo / LMTD, with rows rounded up over the per-row area,
        /// then height and provided area. For economiser heat recovery with subcooled water, rows
        /// are then stepped so that the rated gas outlet comes within 2 degrees of BET.
        /// </summary>
        public void HSACalculated()
        {
            int e = 0, flag = 0, flag1 = 0;

            gas.Properties(AvgGasTemp);

            double t1 = GasInletTemp - WaterOutletTemp;
            double t2 = GasOutletTemp - Input.WaterInletTemp;

            if (t1 == 0.0) t1 = 0.01;       //to handle TTD
            if (t2 == 0.0) t2 = 0.01;
            if (t1 == t2) t1 = 1.0001 * t2;

            double LMTD = (t1 - t2) / Math.Log(t1 / t2);

            HeatingSurfaceArea = HeatLoad / HT.Uo / LMTD;

            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                HSAPerRow = 3.1416 * TubeOD * (TubeLength + 3.1416 * Sl / 2.0) * NoOfTubesWide / 1000000.0;        //ttake extrude effect
            else
                HSAPerRow = Input.FinUnitArea * (TubeLength / 1000.0) * NoOfTubesWide;

            // Rounds up, always adding a row: 7.2 → 8, and 7.0 → 8.
            noofrowsdeep = (int)(HeatingSurfaceArea / HSAPerRow) + 1;
            // Bank height in mm is rows × longitudinal pitch.
            Height = noofrowsdeep * Sl;
            heatingsurfaceareaprovided = HSAPerRow * noofrowsdeep;

            Console.WriteLine("HeatLoad/HT.Uo/LMTD=" + HeatLoad + "-" + HT.Uo + "-" + LMTD);
            Console.WriteLine("LMTD,HeatingSurfaceArea,HSAPerRow=" + LMTD + "-" + HeatingSurfaceArea + "-" + HSAPerRow);
            Console.WriteLine("hsa,nd,wot,woenthalpy=" + HeatingSurfaceArea + "-" + noofrowsdeep + "-" + WaterOutletTemp);


            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" && WaterOutletTemp < Input.SatTemp)
            {
                Console.WriteLine("****************  Inside Economiser loop  *******************");
                Console.WriteLine("+++GasOutletTempActual,Input.BET,noofrowsdeep=" + GasOutletTempActual + "-" + Input.BET + "-" + noofrowsdeep);
                Console.WriteLine("WaterOutletTemp<Input.SatTemp=" + WaterOutletTemp + "-" + Input.SatTemp);


                // Rates the rounded-up row count, then adds one row at a time while the actual gas
                // outlet is more than 2 degrees above BET, or, when none was added, takes rows off
                // while it is more than 2 degrees below. The flag stops adding after 100 rows.
                HSARedesign(); Performance();
                while (GasOutletTempActual > Input.BET + 2.0 && flag < 100)
                { noofrowsdeep++; HSARedesign(); Performance(); e = 1; flag++;
                    Console.WriteLine("++GasOutletTempActual,Input.BET,noofrowsdeep=" + GasOutletTempActual + "-" + Input.BET + "-" + noofrowsdeep);
                }

                // e is 1 only when rows were added, so removal is tried only when none were.
                if (e != 1)
                {
                    while (GasOutletTempActual < Input.BET - 2.0 && flag1 < 100)
                    { noofrowsdeep--; HSARedesign(); Performance(); e = 2; flag1--;
                        Console.WriteLine("+++GasOutletTempActual,Input.BET,noofrowsdeep=" + GasOutletTempActual + "-" + Input.BET + "-" + noofrowsdeep);
                    }
                }

            }
        }

        /// <summary>
        /// Uses the same per-row area as HSACalculated, but multiplies it by the current
        /// NoOfRowsDeep, which the redesign loop or a caller may have changed. Once this is
        /// nonzero, Performance uses it.
        /// </summary>
        public void HSARedesign()   // this HSARedesign=provided not required
        {
            double hsaperrowredined;
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                hsaperrowredined = 3.1416 * TubeOD * (TubeLength + 3.1416 * Sl / 2.0) * NoOfTubesWide / 1000000.0;    //extra hsa due to extrude + connector
            else
                hsaperrowredined = Input.FinUnitArea * (TubeLength / 1000.0) * NoOfTubesWide;
            HSARedesigned = hsaperrowredined * NoOfRowsDeep;
            Console.WriteLine("TubeOD,TubeLength,NoOfTubesWide,HSAPerRowRedesigned,NoOfRowsDeep=" + TubeOD + "-" + TubeLength +
                "-" + NoOfTubesWide + "-" + hsaperrowredined + "-" + NoOfRowsDeep);
            Console.WriteLine("HSARedesigned,heatingsurfaceareaprovided=" + HSARedesigned + "-" + heatingsurfaceareaprovided);
        }

        private void GetFlowParameters()
        { 
            // The design inlet is the upstream gas outlet, and the target outlet is BET.
            GasInletTemp = Input.GasOutletTemp;
            Console.WriteLine("Input.HeatRecovery=" + Input.HeatRecovery);
            
            GasOutletTemp = Input.BET;
            Console.WriteLine("GasInletTemp,GasOutletTemp=" + GasInletTemp + "-" + GasOutletTemp);
            // Feed flow: HRFTB's Input.WaterFlow already includes the blowdown.
            WaterFlow = Input.WaterFlow;// Input.WaterFlow already multiplied by NoOfBoilers
            // HL.WaterFlow already includes the blowdown.
            if (HL != null) { Input.GasFlow = HL.GasFlow; Input.SatTemp = HL.SatTemp; WaterFlow = HL.WaterFlow; }
        }

        /// <summary>
        /// Effectiveness-NTU rating with gas as the side whose capacity is in rm's numerator.
        /// Example: ntu 2 and rm 0.5 give counter ef = (e − 1)/(e − 0.5) ≈ 0.775 and parallel efp =
        /// (1 − e^−3)/1.5 ≈ 0.634. With 2 counter and 1 parallel pass, ewa ≈ 0.728; gas 300 and
        /// water 105 then give a gas outlet ≈ 158.1.
        /// </summary>
        public void Performance() //used in both design and rating
        {
            double ntuArea;
            // The provided area from HSACalculated is used only until HSARedesign has set its
            // value.
            if (HSARedesigned == 0.0) ntuArea = heatingsurfaceareaprovided; else ntuArea = HSARedesigned;
            double ntu = HT.Uo * ntuArea / (Input.GasFlow * gas.SpHeat);
            double rm = Input.GasFlow * gas.SpHeat / (WaterFlow * Wat.SpHeat);
            double apa = ntu * (1 - rm);
            double apap = ntu * (1 + rm);
            double ef = (Math.Exp(apa) - 1) / (Math.Exp(apa) - rm);
            double efp = (1 - Math.Exp(-apap)) / (1 + rm);

            double ewa = (ef * NoOfWaterPassesCounter + efp * NoOfWaterPassesParallel) / NoOfWaterPassesTotal;

            GasOutletTempActual = GasInletTemp - (GasInletTemp - Input.WaterInletTemp) * ewa;
            // Energy balance: the water rise is the gas drop times the capacity ratio; in the
            // example, 105 + 0.5×141.9 ≈ 175.9.
            WaterOutletTempActual = Input.WaterInletTemp + rm * (GasInletTemp - GasOutletTempActual);


            // Takes RadiationLoss percent off the gas-side duty; 1 gives a factor of 0.99.
            HeatLoad = Input.GasFlow * gas.SpHeat * (GasInletTemp - GasOutletTempActual) * (100.0 - Input.RadiationLoss) / 100.0;

            if (prinotra != null) prinotra.TotalHeatLoad = prinotra.HeatLoadPRINOTRA + HeatLoad;
            Console.WriteLine("ntu,ap,EfficiencyCounter,EfficiencyParallel,EfficiencyWighted" + ntu + "-" + ntuArea + "-" + ef + "-" + efp + "-" + ewa);
            Console.WriteLine("GasOutletTempActual,WaterOutletTempActual=" + GasOutletTempActual + "-" + WaterOutletTempActual);
        }

        private void GetDraftLoss()
        {
            Console.WriteLine("DraftLoassPerRow=" + HT.DraftLossPerRow);

            // Per-row loss from the last HTC call × rows deep × 25.4, so rows must be final before
            // this runs.
            DraftLoss = HT.DraftLossPerRow * NoOfRowsDeep * 25.4;

            Console.WriteLine("DraftLoss=" + DraftLoss);
        }

        private void GetTubeSidePressureDrop()
        {
            Console.WriteLine("TubeSidePressureDroppermt=" + HT.PressureDropPerMt);

            // Water path per row in mm is tube length + 1.57·Sl (a half circle of diameter Sl) +
            // 5·(OD − thickness), then converted to metres and scaled by rows and passes. Example:
            // 3000 + 235.5 + 235.7 ≈ 3471 mm.
            PressureDrop = HT.PressureDropPerMt * (TubeLength + 1.57 * Sl + 5 * (TubeOD - TubeThk)) / 1000 * NoOfRowsDeep * NoOfWaterPassesTotal;
            Console.WriteLine("PressureDrop,NoOfWaterPassesTotal,NoOfRowsDeep=" + PressureDrop + "-" + NoOfWaterPassesTotal + "-" + NoOfRowsDeep);
        }

        /// <summary>
        /// Free area in mm2 is the duct section minus the projected tubes and, for finned or gilled
        /// tubes, fin faces. GetGMV depends on this mm2 value.
        /// </summary>
        public void FGA()
        {
            Console.WriteLine("FreeGasArea=" + FreeGasArea);
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                FreeGasArea = DuctWidth * DuctLength - TubeOD * TubeLength * NoOfTubesWide; //in mm2
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
                FreeGasArea = DuctWidth * DuctLength - TubeOD * TubeLength * NoOfTubesWide -
                    2.0 * (Input.FinDensity / 1000.0) * Input.FinThk * Input.FinHeight * TubeLength * NoOfTubesWide;  //in mm2
            else  //gill
                FreeGasArea = DuctWidth * DuctLength - Input.FinRootOD * TubeLength * NoOfTubesWide -
                    2.0 * (Input.FinDensity / 1000.0) * Input.FinThk * Input.FinHeight * TubeLength * NoOfTubesWide;  //in mm2

            Console.WriteLine("DuctWidth,DuctLength,TubeOD,TubeLength,Sl,NoOfTubesWide,Input.FinDensity,Input.FinThk,Input.FinHeight,NoOfTubesWide=" + DuctWidth + "-" + DuctLength + "-" +
                  TubeOD + "-" + TubeLength + "-" + Sl + "-" + NoOfTubesWide + "-" + Input.FinDensity + "-" + Input.FinThk + "-" + Input.FinHeight + "-" + NoOfTubesWide);
            Console.WriteLine("FreeGasArea cal=" + FreeGasArea);
        }

        private void GetTubesPerPass()// NoOfTubesWidePerPass to be calculated from total NoOfTubesWide after RunInitial()
        {
            NoOfWaterPassesTotal = NoOfWaterPassesCounter + NoOfWaterPassesParallel;
            // Integer division drops any remainder: 19 wide over 3 passes gives 6 per pass.
            NoOfTubesWidePerPass = NoOfTubesWide / NoOfWaterPassesTotal;
        }

        public void GetDuctWidth()
        {
            NoOfWaterPassesTotal = NoOfWaterPassesCounter + NoOfWaterPassesParallel;
            NoOfTubesWidePerPass = NoOfTubesWide / NoOfWaterPassesTotal;
            // Each pass spans St × (tubes − 1); adjacent passes are set St + 20 apart, and half a
            // pitch is added at each wall. For example, St 108, 6 per pass and 3 passes give 1620
            // + 256 + 108 = 1984 mm.
            ductwidth = st * (NoOfTubesWidePerPass - 1) * NoOfWaterPassesTotal + (NoOfWaterPassesTotal - 1) * (St + 20.0) + 2 * (St / 2.0); //all tubes having equal surface area
            Console.WriteLine("ductwidth=" + ductwidth);
        }

        /// <summary>
        /// Inverts FGA for the tube length L. For bare tubes the duct length is L + 2·Sl, so W·(L +
        /// 2·Sl) − OD·L·N = area gives the subtracted 2·Sl·W term.
        /// </summary>
        private void GetTubeLength() 
        {
            Console.WriteLine("++GetTubeLength++");
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE")
                tubelength = (FreeGasArea * 1000000.0 - DuctWidth * 2.0 * Sl) / (DuctWidth - TubeOD * NoOfTubesWide);
            else if (Input.EconomiserType.Trim().ToUpper() == "FINNED TUBE")
                tubelength = FreeGasArea * 1000000.0 / (DuctWidth - TubeOD * NoOfTubesWide
                    - 2.0 * (Input.FinDensity / 1000.0) * Input.FinThk * Input.FinHeight * NoOfTubesWide);
            else //gill
                tubelength = FreeGasArea * 1000000.0 / (DuctWidth - Input.FinRootOD * NoOfTubesWide
                    - 2.0 * (Input.FinDensity / 1000.0) * Input.FinThk * Input.FinHeight * NoOfTubesWide);
            Console.WriteLine("tubelength,FreeGasArea,DuctWidth,Sl,TubeOD,NoOfTubesWide,NoOfTubesWide,Input.FinDensity,Input.FinThk,Input.FinHeight" + tubelength + "-" + FreeGasArea + "-" + DuctWidth +
                "-" + Sl + "-" + TubeOD + "-" + NoOfTubesWide + "-" + NoOfTubesWide + "-" + Input.FinDensity + "-" + Input.FinThk + "-" + Input.FinHeight);
        }

        public void GetDuctLength()
        {
            // Bare tubes add Sl + 2·(Sl/2) = 2·Sl, which is 300 mm for Sl 150.
            if (Input.EconomiserType.Trim().ToUpper() == "BARE TUBE") ductlength = TubeLength + Sl + 2.0 * (Sl / 2.0);
            else ductlength = TubeLength;
        }

        public void GetGMV()
        {
            // FreeGasArea is in mm2 here, so ×1,000,000 gives a per-m2 value: 26000 kg/h over
            // 1,000,000 mm2 gives 26000.
            GasMassVelocityActual = Input.GasFlow / FreeGasArea * 1000000;
            Console.WriteLine("GasMassVelocityActual,GasMassVelocity=" + GasMassVelocityActual + "-" + GasMassVelocity);
        }

        // PROPERTIES
        public double TubeOD { get { return tubeod; } set { tubeod = value; } }
        public double TubeThk { get { return tubethk; } set { tubethk = value; } }
        public double TubeLength { get { return tubelength; } set { tubelength = value; } }
        public double Sl { get { return sl; } set { sl = value; } }
        public double St { get { return st; } set { st = value; } }
        public double DuctWidth { get { return ductwidth; } set { ductwidth = value; } }
        public double DuctLength { get { return ductlength; } set { ductlength = value; } }
        public int NoOfTubesWide { get { return nooftubeswide; } set { nooftubeswide = value; } }
        public int NoOfRowsDeep { get { return noofrowsdeep; } set { noofrowsdeep = value; } }
        public int NoOfWaterPassesCounter { get { return noofwaterpassescounter; } set { noofwaterpassescounter = value; } }
        public int NoOfWaterPassesParallel { get { return noofwaterpassesparallel; } set { noofwaterpassesparallel = value; } }
        /// <summary>
        /// Overwritten by GetDuctWidth and GetTubesPerPass from tubes wide over total passes.
        /// </summary>
        public int NoOfTubesWidePerPass { get { return nooftubeswideperpass; } set { nooftubeswideperpass = value; } }
        public string PitchType { get { return pitchtype; } set { pitchtype = value; } }
        public double HeatingSurfaceAreaProvided { get { return heatingsurfaceareaprovided; } set { heatingsurfaceareaprovided = value; } }

        /// <summary>
        /// Flags steaming when the rated water outlet exceeds saturation, which can happen in Run
        /// because the design cap is then off.
        /// </summary>
        private void CheckForSteaming()
        {
            IsSteaming = false;
            if (Input.StmPressure.ToString() != "" || Input.StmPressure != 0)
                if (WaterOutletTempActual > Input.SatTemp) IsSteaming = true;
        }
    }
}
