/*
 * Turns one boiler design case, already computed in metric engineering units, into public fields a
 * display can read in the unit system named by Input.Units. Each constructor stores the
 * calculation objects it is given and then calls a dispatcher: Run for a fired boiler or RunWG for
 * a waste-gas boiler. The dispatcher switches on Input.Units and calls exactly one of three
 * converters. Each converter reads the stored objects and writes the public fields, copying some
 * values and scaling others by fixed factors. Text flags on Input (BackEnd, GasPasses, BoilerType,
 * HeatRecovery) decide which field groups a converter fills. TotalDraftLoss is added to rather
 * than set, so conversion should happen once per instance.
 */
using ZenriTia;
using System;

namespace PRINOTRA
{
    /// <summary>
    /// Holds one design case converted for display. Base results arrive in metric engineering units
    /// (kcal, kg/cm2, mm, m, degC). Each Convert method copies or scales them into MKS, SI or FPS.
    /// The fired-boiler constructor fills one set of fields and the waste-gas constructor fills
    /// another. Fields the chosen path never assigns keep their default of zero, or null for
    /// strings.
    /// </summary>
    public class DataConversionOutput
    {
        /// <summary>
        /// Calculation objects captured by the constructors. The converters only read them and
        /// never write back. Input's Units, BackEnd, GasPasses, BoilerType and HeatRecovery strings
        /// decide which converter runs and which field groups get filled.
        /// </summary>
        InputData Input;
        Combustion Comb;
        HeatLoad HL;
        Furnace Furn;
        SecondPass Sec;
        ThirdPass Third;
        FourthPass Fourth;
        Economiser Econ;
        EconomiserWG EconWG;
        /// <summary>
        /// Set only by the waste-gas constructor and null on a fired instance. The WG converters
        /// are its only readers.
        /// </summary>
        HRFTB prinotra;
        /// <summary>
        /// Supplies the saturation temperature on the waste-gas path. The fired path takes
        /// saturation temperature from HL.SatTemp instead.
        /// </summary>
        Steam Stm;

        public double WaterInletTemp;
        public double StmCapacity;
        public double StmPressure;

        /// <summary>
        /// Counts are copied as integers in every unit system. No conversion factor ever applies to
        /// them.
        /// </summary>
        public int FurnQty;
        public int SecNoOfTubes;
        public int ThirdNoOfTubes;
        public int FourthNoOfTubes;
        public int FurnRCQty;

        public string InputFuelName;

        /// <summary>
        /// Assigned only by the waste-gas converters, as the raw GasPasses text. The fired
        /// converters read GasPasses only to choose branches and never store it here.
        /// </summary>
        public string InputGasPasses;
        public double InputStmCapacity;
        public double InputStmPressure;

        /// <summary>
        /// Diameters and thicknesses are mm in MKS and SI and inches in FPS. Furnace and tube
        /// lengths become feet in FPS.
        /// </summary>
        public double FurnID;
        public double FurnLength;
        public double SecTubeOD;
        public double InputAmbientTemp;
        public double InputBlowDownLoss;
        public double InputRelativeHumidity;
        public double SecTubeLength;
        public double SecTubeThk;
        public double ThirdTubeOD;
        public double ThirdTubeLength;
        public double ThirdTubeThk;
        public double SecGasMassVelocity;
        public double FourthTubeOD;
        public double FourthTubeLength;
        public double FourthTubeThk;

        public double FurnRCID;
        public double FurnRCLength;

        /// <summary>
        /// Efficiencies, and the loss percentages declared further down, are copied unchanged by
        /// all three fired converters.
        /// </summary>
        public double CombEfficiencyGCV;
        public double CombEfficiencyNCV;
        public double ThirdExitGasTemp;
        public double FourthExitGasTemp;
        public double HLFuelConsumption;
        public double ThirdGasMassVelocity;
        public double FourthGasMassVelocity;
        public double CombGCV;
        public double CombNCV;
        /// <summary>
        /// On the fired path this is the sum of the pass drops plus a fixed 20. On the waste-gas
        /// path it is prinotra.PressureDrop alone, with no allowance added.
        /// </summary>
        public double PressureDrop;
        public double HLTotalHeatLoad;
        public double HLGrossHeatInput;
        public double FurnVRR;
        public double HLNetHeatInput;
        public double FurnExitGasTemp;
        public double SecExitGasTemp;
        public double CombDryGasLoss;
        public double CombMoistLoss;
        public double CombMoistAirLoss;
        public double InputUnBurnt;
        public double InputUnAccounted;
        public double InputRadiationLoss;
        public double CombTotalLoss;
        public double CombMoistureInFuelLoss;
        public double CombMoistureProducedLoss;
        public double HLGasFlow;
        public double HLAirFlow;
        public double HLWaterFlow;
        public double HLSteamFlow;
        public double SecGasNormalFlow;
        public double InputExcessAir;
        public double CombUnitWetGas;
        public double CombUnitWetActAir;
        public double CombCO2ByVol;
        public double CombH2OByVol;
        public double CombSO2ByVol;
        public double CombN2ByVol;
        public double CombO2ByVol;
        public double CombCO2ByWt;
        public double CombH2OByWt;
        public double CombSO2ByWt;
        public double CombN2ByWt;
        public double CombO2ByWt;
        /// <summary>
        /// Square metres in MKS and SI, square feet in FPS. Fired builds sum the furnace and three
        /// pass areas, and waste-gas builds use prinotra.Area alone.
        /// </summary>
        public double TotalHSA;

        /// <summary>
        /// Tube-bank results for the waste-gas path. The fired converters never assign them, so
        /// they stay zero on a fired instance.
        /// </summary>
        public double prinotraNoOfTubes;
        public double prinotraTubeOD;
        public double prinotraTubeLength;
        public double prinotraTubeLengthPerPass;
        public double prinotraTubeThk;
        public double prinotraGasNormalFlow;
        public double InputGasInletTemp;
        public double InputFerruleThk;
        public double InputGasOutletTemp;
        public double InputGasFlow;
        public double InputInsideFoulingWG;
        public double InputOutsideFoulingWG;
        /// <summary>
        /// SO3, CO and H2 fractions are set only by the waste-gas converters. The fired converters
        /// copy only CO2, H2O, SO2, N2 and O2.
        /// </summary>
        public double CombSO3ByVol;
        public double CombCOByVol;
        public double CombH2ByVol;
        public double CombSO3ByWt;
        public double CombCOByWt;
        public double CombH2ByWt;
        /// <summary>
        /// Saturation temperature copied from Stm, on the waste-gas path only.
        /// </summary>
        public double StmStmSatTemp;
        public double InputWaterInletTemp;
        public double prinotraGasMassVelocity;
        /// <summary>
        /// Fired metal temperatures, estimated by each fired converter from the water outlet or
        /// saturation temperature plus a fixed margin.
        /// </summary>
        public double FurnaceMetalTemp;
        public double SecondPassMetalTemp;
        public double ThirdPassMetalTemp;
        /// <summary>
        /// Waste-gas tube metal temperature, set only by the WG converters from Stm.StmSatTemp.
        /// </summary>
        public double prinotraMetalTemp;
        public double InputWaterFlow;
        public double InputWaterOutletTemp;
        public double InputWaterPressure;
        /// <summary>
        /// The economiser fields below are filled only inside the ECONOMISER branch of whichever
        /// converter runs. The source is Econ on the fired path and EconWG on the waste-gas path.
        /// </summary>
        public int EconNoOfWaterPassesCounter;
        public int EconNoOfWaterPassesParallel;
        public int EconNoOfGasPasses;
        public int NoOfGasPasses;
        public double EconGasInletTemp;
        public double EconGasOutletTempActual;
        public double EconWaterOutletTempActual;
        public double EconPressureDrop;
        public double EconDraftLoss;
        public double EconHeatLoad;
        public double EconHSARedesigned;
        public double EconGasMassVelocityActual;
        /// <summary>
        /// Starts at zero with the object and is added to rather than assigned. After one
        /// conversion it equals the economiser draft loss in the output unit.
        /// </summary>
        public double TotalDraftLoss;
        public double EconWaterOutletTemp;
        public double EconTubeOD;
        public double EconTubeThk;
        public double EconTubeLength;
        public double EconSt;
        public double EconSl;
        public double EconU;
        public int EconNoOfTubesWide;
        public int EconNoOfRowsDeep;
        public int EconNoOfWaterPassesTotal;
        public double EconDuctWidth;
        public double EconDuctLength;
        public double EconHeight;
        public double EconHeatingSurfaceAreaProvided;
        public double EconTubesideOutletTempActual;
        public double EconTubeMassVelocityActual;
        public double EconShellsideOutletTempActual;
        public double EconShellMassVelocityActual;
        public string EconPitchType;
        /// <summary>
        /// Stays false when no economiser branch runs.
        /// </summary>
        public bool EconIsSteaming;
        public double InputFinHeight;
        public double InputFinThk;
        public double InputFinDensity;
        public double InputFinRootOD;
        public double InputFinTubeOD;
        public double InputFinUnitArea;
        public double InputFinSerrationWidth;
        /// <summary>
        /// Waste-gas heat loads. Only the WG converters set them, and SI scales all three by
        /// 1.16278.
        /// </summary>
        public double prinotraTotalHeatLoad;
        public double prinotraHeatLoadPRINOTRA;
        public double prinotraHeatLoadEcon;
        /// <summary>
        /// Scaled by 2.204 in the two FPS converters and copied as is in MKS and SI.
        /// </summary>
        public double EconWaterFlow;

        /// <summary>
        /// Fired shell boiler path. The object is fully populated when construction returns,
        /// because Run is called here. Furn, Sec, Third and Fourth are dereferenced unconditionally
        /// by the converters, so they must be non-null even when the pass count is two or three.
        /// Econ is only read when HeatRecovery is "ECONOMISER".
        /// </summary>
        public DataConversionOutput(InputData Input, Combustion Comb, HeatLoad HL, Furnace Furn, SecondPass Sec, ThirdPass Third, FourthPass Fourth, Economiser Econ)
        {
            // All references are stored before Run, because the converters read these fields
            // rather than the constructor parameters.
            this.Input = Input;
            this.Comb = Comb;
            this.HL = HL;
            this.Furn = Furn;
            this.Sec = Sec;
            this.Third = Third;
            this.Fourth = Fourth;
            this.Econ = Econ;
            // Converting here lets callers read the public fields as soon as the object exists. A
            // second Run call would add the economiser draft loss to TotalDraftLoss again.
            Run();
        }
        /// <summary>
        /// Unfired waste-heat path. Comb, prinotra and Stm are always read by the converters. EconWG is
        /// only read when HeatRecovery is "ECONOMISER". The fired-only objects (HL, Furn, Sec and
        /// so on) stay null, so Run must not be called on an instance built this way.
        /// </summary>
        public DataConversionOutput(InputData Input, Combustion Comb, HRFTB prinotra, EconomiserWG EconWG, Steam Stm)
        {
            // Each reference is stored before RunWG, since the WG converters read the instance
            // fields.
            this.Input = Input;
            this.Comb = Comb;
            this.prinotra = prinotra;
            this.Stm = Stm;
            this.EconWG = EconWG;
            // RunWG reads Input.Units, then prinotra, Stm, Comb and, when HeatRecovery is
            // ECONOMISER, EconWG. Any of these being null throws while the constructor is still
            // running.
            RunWG();
        }

        /// <summary>
        /// Chooses the converter from Input.Units. The match is exact and case-sensitive, so "mks"
        /// or " SI" fall through to the default and leave every output field at zero.
        /// </summary>
        public void Run()
        {
            // Writes a banner to standard output on each call. It does not affect any field.
            System.Console.WriteLine("***************** dc op fired*******************");
        #region convert
            // A null Units string matches no case in a C# string switch, so it reaches default as
            // well and converts nothing instead of throwing.
            switch (Input.Units)
            {
                case "MKS":
                    ConvertMKStoMKS();
                    break;
                case "SI":
                    ConvertMKStoSI();
                    break;
                case "FPS":
                    ConvertMKStoFPS();
                    break;
                default: break;
            }
        #endregion
        }

        /// <summary>
        /// Identity conversion. Values are copied in the base units, with only the sums and metric
        /// offsets below applied.
        /// </summary>
        public void ConvertMKStoMKS()
        {
            // MKS keeps steam capacity and pressure in their base units, the same units the SI and
            // FPS factors start from.
            InputStmCapacity = Input.StmCapacity;
            InputStmPressure = Input.StmPressure;

            // MKS temperatures stay in degC, so no offset or factor applies to any temperature in
            // this method.
            InputWaterInletTemp = Input.WaterInletTemp;

            // Blowdown loss and relative humidity are copied unchanged in all three fired
            // converters.
            InputAmbientTemp = Input.AmbientTemp;
            InputBlowDownLoss = Input.BlowDownLoss;
            InputRelativeHumidity = Input.RelativeHumidity;

            #region Geometry            
            // Furnace quantity, diameter and length are copied as is. FPS is the only fired
            // converter that rescales them.
            FurnQty = Furn.Qty;
            FurnID = Furn.ID;
            FurnLength = Furn.Length;
            // Return-chamber values exist only for a wet-back design. For any other BackEnd the RC
            // fields stay zero. ToUpper without a null check means BackEnd must not be null.
            if (Input.BackEnd.ToUpper() == "WETBACK")
            {
                FurnRCQty = Furn.RCQty;
                FurnRCID = Furn.RCID;
                FurnRCLength = Furn.RCLength;
            }

            // Second-pass geometry is copied with no pass-count guard, so Sec must be set for
            // every fired design.
            SecNoOfTubes = Sec.NoOfTubes;
            SecTubeOD = Sec.TubeOD;
            SecTubeLength = Sec.TubeLength;
            SecTubeThk = Sec.TubeThk;
            // Third-pass geometry is skipped only for "TWO". Any other text, including an
            // unexpected value, is treated as having a third pass.
            if (Input.GasPasses.ToUpper().Trim() != "TWO")
            {
                ThirdNoOfTubes = Third.NoOfTubes;
                ThirdTubeOD = Third.TubeOD;
                ThirdTubeLength = Third.TubeLength;
                ThirdTubeThk = Third.TubeThk;
                ThirdExitGasTemp = Third.ExitGasTemp;
            }
            // Fourth-pass geometry is copied only when the pass count is neither "TWO" nor
            // "THREE".
            if (Input.GasPasses.ToUpper().Trim() != "TWO" && Input.GasPasses.ToUpper().Trim() != "THREE")
            {
                FourthNoOfTubes = Fourth.NoOfTubes;
                FourthTubeOD = Fourth.TubeOD;
                FourthTubeLength = Fourth.TubeLength;
                FourthTubeThk = Fourth.TubeThk;
                FourthExitGasTemp = Fourth.ExitGasTemp;
            }
            #endregion

            #region Combustion
            // Efficiencies are copied unchanged, and GCV and NCV stay in their base heat unit in
            // MKS.
            CombEfficiencyGCV = Comb.EfficiencyGCV;
            CombEfficiencyNCV = Comb.EfficiencyNCV;
            InputFuelName = Input.FuelName;
            // Fuel consumption keeps its base mass-flow unit here. FPS scales it by 2.204.
            HLFuelConsumption = HL.FuelConsumption;
            CombGCV = Comb.GCV;
            CombNCV = Comb.NCV;
            #endregion

            #region Heat Load
            // The total gas-side pressure drop is the sum of the three tube passes plus a fixed 20
            // in the same unit. Third and Fourth are summed even for fewer passes, so their
            // PressureDrop must be zero when unused. Example: 40 + 30 + 0 + 20 gives 90.
            PressureDrop = Sec.PressureDrop + Third.PressureDrop + Fourth.PressureDrop + 20;
            // Heat loads stay in the base heat-rate unit. SI multiplies by 1.16278 and FPS divides
            // by 0.252.
            HLTotalHeatLoad = HL.TotalHeatLoad;
            HLGrossHeatInput = HL.GrossHeatInput;
            HLNetHeatInput = HL.NetHeatInput;
            // The volumetric heat release rate is copied in MKS. SI scales it like a heat rate and
            // FPS divides it by 8.9.
            FurnVRR = Furn.VRR;
            FurnExitGasTemp = Furn.ExitGasTemp;
            // Exit gas temperatures stay in degC. Only the third-pass value is set twice in this
            // method.
            SecExitGasTemp = Sec.ExitGasTemp;
            // Unlike the guarded copy above, this assigns the third-pass exit temperature
            // regardless of pass count.
            ThirdExitGasTemp = Third.ExitGasTemp;
            // The total heating surface adds every pass's area, so unused passes must report zero
            // area.
            TotalHSA = (Furn.TotalArea + Sec.Area + Third.Area + Fourth.Area);
            #endregion

            #region Sec

            // All three mass velocities are copied whatever the pass count, so a two-pass design
            // shows whatever Third and Fourth hold.
            SecGasMassVelocity = Sec.GasMassVelocity;
            ThirdGasMassVelocity = Third.GasMassVelocity;
            FourthGasMassVelocity = Fourth.GasMassVelocity;

            // Loss terms are copied, not recomputed. Comb and Input stay the only sources, so
            // CombTotalLoss is whatever Comb computed, not a sum formed here.
            CombDryGasLoss = Comb.DryGasLoss;
            CombMoistLoss = Comb.MoistLoss;
            CombMoistureInFuelLoss=Comb.MoistureInFuelLoss;
            CombMoistureProducedLoss=Comb.MoistureProducedLoss;
            CombMoistAirLoss = Comb.MoistAirLoss;
            // Unburnt, unaccounted and radiation losses come from Input, not Comb, because they
            // are user inputs.
            InputUnBurnt = Input.UnBurnt;
            InputUnAccounted = Input.UnAccounted;
            InputRadiationLoss = Input.RadiationLoss;
            
            
            CombTotalLoss = Comb.TotalLoss;

            // Metal temperatures are estimated from the water-side temperature. The outlet water
            // temperature is used for hot-water units and the saturation temperature for steam
            // boilers. The furnace gets +79 (64 + 15) and the tube passes get +27.77. Example: 180
            // degC saturation gives 259 for the furnace and 207.77 for the passes.
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
            {
                FurnaceMetalTemp = Input.WaterOutletTemp + 64 + 15;
                SecondPassMetalTemp = Input.WaterOutletTemp + 27.77;
                ThirdPassMetalTemp = Input.WaterOutletTemp + 27.77;
            }
            else
            {
                FurnaceMetalTemp = HL.SatTemp + 64 + 15;
                SecondPassMetalTemp = HL.SatTemp + 27.77;
                ThirdPassMetalTemp = HL.SatTemp + 27.77;
            }

            // Debug output of the loss terms to standard output. The fields are unaffected.
            System.Console.WriteLine("+++++Check " + Comb.DryGasLoss + "-" + Comb.MoistLoss+"-"+Comb.MoistAirLoss);
            System.Console.WriteLine(Input.UnBurnt + "-" + Input.RadiationLoss + "-" + Comb.TotalLoss);
            
            // Gas, water and steam flows keep their base mass-flow unit in MKS.
            HLGasFlow = HL.GasFlow;
            HLWaterFlow = HL.WaterFlow;
            HLSteamFlow = HL.SteamFlow;
            // Normal gas flow is taken from the second pass only. FPS applies the 35.3 and 1.056
            // over 60 scaling.
            SecGasNormalFlow = Sec.GasNormalFlow;
            // Excess air is copied unchanged in every unit system.
            InputExcessAir = Input.ExcessAir;
            CombUnitWetGas = Comb.UnitWetGas;
            CombUnitWetActAir = Comb.UnitWetActAir;
            // Gas composition percentages by volume and by weight are dimensionless and are copied
            // unchanged by every converter.
            CombCO2ByVol = Comb.CO2ByVol;
            CombH2OByVol = Comb.H2OByVol;
            CombSO2ByVol = Comb.SO2ByVol;
            CombN2ByVol = Comb.N2ByVol;
            CombO2ByVol = Comb.O2ByVol;
            CombCO2ByWt = Comb.CO2ByWt;
            CombH2OByWt = Comb.H2OByWt;
            CombSO2ByWt = Comb.SO2ByWt;
            CombN2ByWt = Comb.N2ByWt;
            CombO2ByWt = Comb.O2ByWt;

            #endregion

            // These water-side and outlet values are copied whatever the boiler type. Only the
            // metal-temperature choice above depends on BoilerType.
            InputGasOutletTemp = Input.GasOutletTemp;
            InputWaterFlow = Input.WaterFlow;
            InputWaterPressure = Input.WaterPressure;
            InputWaterOutletTemp = Input.WaterOutletTemp;

            // Economiser and fin fields are filled only when heat recovery is an economiser.
            // Otherwise they stay zero and EconPitchType stays null.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                // Econ is read only in this branch, so a fired design without an economiser may
                // pass a null Econ.
                EconGasInletTemp = Econ.GasInletTemp;
                // Writes a fixed marker to standard output. It does not affect the conversion.
                System.Console.WriteLine("185");
                EconGasOutletTempActual = Econ.GasOutletTempActual;
                EconWaterOutletTempActual = Econ.WaterOutletTempActual;
                EconPressureDrop = Econ.PressureDrop;
                EconDraftLoss = Econ.DraftLoss;
                EconHeatLoad = Econ.HeatLoad;
                EconHSARedesigned = Econ.HSARedesigned;
                EconGasMassVelocityActual = Econ.GasMassVelocityActual;
                // Pitch type is a string copied through unchanged. It stays null when this branch
                // does not run.
                EconPitchType = Econ.PitchType;
                EconIsSteaming = Econ.IsSteaming;
                // Water and gas pass counts are integers copied in every unit system.
                EconNoOfWaterPassesCounter = Econ.NoOfWaterPassesCounter;
                EconNoOfWaterPassesParallel = Econ.NoOfWaterPassesParallel;
                EconNoOfGasPasses = Econ.NoOfGasPasses;
                EconWaterOutletTemp = Econ.WaterOutletTemp;
                // Economiser tube geometry stays in mm and m in MKS.
                EconTubeOD = Econ.TubeOD;
                EconTubeThk = Econ.TubeThk;
                EconTubeLength = Econ.TubeLength;
                EconSt = Econ.St;
                EconSl = Econ.Sl;
                EconNoOfTubesWide = Econ.NoOfTubesWide;
                EconNoOfRowsDeep = Econ.NoOfRowsDeep;
                EconNoOfWaterPassesTotal = Econ.NoOfWaterPassesTotal;
                EconDuctWidth = Econ.DuctWidth;
                EconDuctLength = Econ.DuctLength;
                // Economiser water flow keeps the base mass-flow unit in MKS.
                EconWaterFlow = Econ.WaterFlow;
                EconHeight = Econ.Height;

                // Economiser area stays in m2 here. FPS multiplies it by 10.765.
                EconHeatingSurfaceAreaProvided = Econ.HeatingSurfaceAreaProvided;
                // TotalDraftLoss is accumulated onto its current value, not assigned. A second
                // conversion on the same instance would add the economiser draft loss again.
                TotalDraftLoss = TotalDraftLoss + Econ.DraftLoss;
                // The overall coefficient is copied unscaled in MKS. SI multiplies by 1.1627 and
                // FPS divides by 4.883.
                EconU = Econ.U;

                // Fin inputs are filled only alongside the economiser, because only this branch
                // copies them.
                InputFinHeight = Input.FinHeight;
                InputFinThk = Input.FinThk;
                InputFinDensity = Input.FinDensity;
                InputFinRootOD = Input.FinRootOD;
                InputFinTubeOD = Input.FinTubeOD;
                InputFinUnitArea = Input.FinUnitArea;
                InputFinSerrationWidth = Input.FinSerrationWidth;
            }
        }

        /// <summary>
        /// SI output. Temperatures stay in degC and lengths stay in mm and m. Pressures, heat
        /// values and heat rates are scaled, and most other fields are copied unchanged.
        /// </summary>
        public void ConvertMKStoSI()
        {
            // SI keeps steam capacity in its base mass-flow unit. Only pressures, heat values and
            // heat rates get factors here.
            InputStmCapacity = Input.StmCapacity;
            // kg/cm2 to N/mm2 via 0.0981. Example: 10 kg/cm2 gives 0.981.
            InputStmPressure = Input.StmPressure * 0.0981;

            // SI temperatures stay in degC, so ambient, water and gas temperatures are copied
            // unchanged.
            InputWaterInletTemp = Input.WaterInletTemp;

            InputAmbientTemp = Input.AmbientTemp;
            InputBlowDownLoss = Input.BlowDownLoss;
            InputRelativeHumidity = Input.RelativeHumidity;

            #region Geometry            
            // SI keeps furnace geometry in mm and m, so the values match MKS exactly.
            FurnQty = Furn.Qty;
            FurnID = Furn.ID;
            FurnLength = Furn.Length;
            // Same wet-back rule as in MKS. A BackEnd of any other text leaves the return-chamber
            // fields at zero.
            if (Input.BackEnd.ToUpper() == "WETBACK")
            {
                FurnRCQty = Furn.RCQty;
                FurnRCID = Furn.RCID;
                FurnRCLength = Furn.RCLength;
            }

            // Second-pass geometry is copied unconditionally, as in MKS.
            SecNoOfTubes = Sec.NoOfTubes;
            SecTubeOD = Sec.TubeOD;
            SecTubeLength = Sec.TubeLength;
            SecTubeThk = Sec.TubeThk;
            // Same pass-count guards as in MKS. Only "TWO" skips the third pass, and "TWO" or
            // "THREE" skips the fourth.
            if (Input.GasPasses.ToUpper().Trim() != "TWO")
            {
                ThirdNoOfTubes = Third.NoOfTubes;
                ThirdTubeOD = Third.TubeOD;
                ThirdTubeLength = Third.TubeLength;
                ThirdTubeThk = Third.TubeThk;
            }
            if (Input.GasPasses.ToUpper().Trim() != "TWO" && Input.GasPasses.ToUpper().Trim() != "THREE")
            {
                FourthNoOfTubes = Fourth.NoOfTubes;
                FourthTubeOD = Fourth.TubeOD;
                FourthTubeLength = Fourth.TubeLength;
                FourthTubeThk = Fourth.TubeThk;
            }
            #endregion

            #region Combustion
            // Efficiencies stay dimensionless in SI.
            CombEfficiencyGCV = Comb.EfficiencyGCV;
            CombEfficiencyNCV = Comb.EfficiencyNCV;
            // The third-pass exit temperature is set here and set again to the same value in the
            // heat-load block.
            ThirdExitGasTemp = Third.ExitGasTemp;
            // SI keeps the summed heating surface in m2, with no factor.
            TotalHSA = Furn.TotalArea + Sec.Area + Third.Area + Fourth.Area;
            InputFuelName = Input.FuelName;
            // SI keeps fuel consumption in the base mass-flow unit.
            HLFuelConsumption = HL.FuelConsumption;
            // kcal/kg to kJ/kg via 4.186. Example: 10000 gives 41860.
            CombGCV = Comb.GCV * 4.186;
            // NCV uses the same 4.186 factor as GCV, so their ratio is kept.
            CombNCV = Comb.NCV * 4.186;
            // SI keeps the summed drop, including the fixed 20, in its base unit, with no
            // division.
            PressureDrop = Sec.PressureDrop + Third.PressureDrop + Fourth.PressureDrop + 20;
            #endregion

            #region Heat Load
            // kcal/h to W via 1.16278. Example: 1,000,000 kcal/h gives about 1,162,780 W.
            HLTotalHeatLoad = HL.TotalHeatLoad * 1.16278;
            // Gross and net heat inputs use the same 1.16278 factor as the total heat load, so the
            // efficiency ratios they imply are kept.
            HLGrossHeatInput = HL.GrossHeatInput * 1.16278;
            HLNetHeatInput = HL.NetHeatInput * 1.16278;
            // The heat release rate gets the heat-rate factor too. Example: 100,000 gives 116,278.
            FurnVRR = Furn.VRR * 1.16278;
            // Exit gas temperatures stay in degC in SI.
            FurnExitGasTemp = Furn.ExitGasTemp;
            SecExitGasTemp = Sec.ExitGasTemp;
            ThirdExitGasTemp = Third.ExitGasTemp;
            // Unlike MKS, SI sets the fourth-pass exit temperature with no pass-count guard.
            FourthExitGasTemp = Fourth.ExitGasTemp;
            // Mass velocities are copied unchanged in SI.
            SecGasMassVelocity = Sec.GasMassVelocity;
            ThirdGasMassVelocity = Third.GasMassVelocity;
            FourthGasMassVelocity = Fourth.GasMassVelocity;
            // Loss percentages are copied unchanged, as in every fired converter.
            CombDryGasLoss = Comb.DryGasLoss;
            CombMoistLoss = Comb.MoistLoss;
            CombMoistureInFuelLoss = Comb.MoistureInFuelLoss;
            CombMoistureProducedLoss = Comb.MoistureProducedLoss;
            CombMoistAirLoss = Comb.MoistAirLoss;
            InputUnBurnt = Input.UnBurnt;
            InputUnAccounted = Input.UnAccounted;
            InputRadiationLoss = Input.RadiationLoss;


            CombTotalLoss = Comb.TotalLoss;

            // SI keeps degC, so the metal-temperature margins are applied exactly as in MKS.
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
            {
                FurnaceMetalTemp = Input.WaterOutletTemp + 64 + 15;
                SecondPassMetalTemp = Input.WaterOutletTemp + 27.77;
                ThirdPassMetalTemp = Input.WaterOutletTemp + 27.77;
            }
            else
            {
                FurnaceMetalTemp = HL.SatTemp + 64 + 15;
                SecondPassMetalTemp = HL.SatTemp + 27.77;
                ThirdPassMetalTemp = HL.SatTemp + 27.77;
            }

            // Debug output of the loss terms to standard output, as in MKS.
            System.Console.WriteLine("+++++Check " + Comb.DryGasLoss + "-" + Comb.MoistLoss + "-" + Comb.MoistAirLoss);
            System.Console.WriteLine(Input.UnBurnt + "-" + Input.RadiationLoss + "-" + Comb.TotalLoss);

            


            #endregion
            // SI keeps gas, water and steam flows in the base mass-flow unit.
            HLGasFlow = HL.GasFlow;
            HLWaterFlow = HL.WaterFlow;
            HLSteamFlow = HL.SteamFlow;
            InputWaterFlow = Input.WaterFlow;
            SecGasNormalFlow = Sec.GasNormalFlow;
            InputExcessAir = Input.ExcessAir;

            // Per-unit wet gas and wet actual air are copied unscaled in every fired converter.
            CombUnitWetGas = Comb.UnitWetGas;
            CombUnitWetActAir = Comb.UnitWetActAir;

            // Composition fractions are copied unchanged.
            CombCO2ByVol = Comb.CO2ByVol;
            CombH2OByVol = Comb.H2OByVol;
            CombSO2ByVol = Comb.SO2ByVol;
            CombN2ByVol = Comb.N2ByVol;
            CombO2ByVol = Comb.O2ByVol;
            CombCO2ByWt = Comb.CO2ByWt;
            CombH2OByWt = Comb.H2OByWt;
            CombSO2ByWt = Comb.SO2ByWt;
            CombN2ByWt = Comb.N2ByWt;
            CombO2ByWt = Comb.O2ByWt;

            // The gas outlet temperature stays in degC in SI.
            InputGasOutletTemp = Input.GasOutletTemp;
            InputWaterFlow = Input.WaterFlow;
            // Water pressure uses the same kg/cm2 to N/mm2 factor as steam pressure. Example: 8
            // gives 0.7848.
            InputWaterPressure = Input.WaterPressure * 0.0981;
            InputWaterOutletTemp = Input.WaterOutletTemp;

            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                // Economiser temperatures stay in degC in SI.
                EconGasInletTemp = Econ.GasInletTemp;
                EconGasOutletTempActual = Econ.GasOutletTempActual;
                EconWaterOutletTempActual = Econ.WaterOutletTempActual;
                // The economiser pressure drop is treated as a pressure and scaled by 0.0981.
                // Example: 5 gives 0.4905.
                EconPressureDrop = Econ.PressureDrop * 0.0981;
                // The draft loss is copied unscaled in SI, so TotalDraftLoss also stays in the
                // base unit.
                EconDraftLoss = Econ.DraftLoss;
                // The economiser heat load uses 1.1628 and U uses 1.1627, while the main heat
                // loads above use 1.16278. The small mismatch shows up in the last digits of
                // reported values.
                EconHeatLoad = Econ.HeatLoad * 1.1628;
                // Economiser areas and mass velocity are copied unscaled in SI.
                EconHSARedesigned = Econ.HSARedesigned;
                EconGasMassVelocityActual = Econ.GasMassVelocityActual;
                EconPitchType = Econ.PitchType;
                EconIsSteaming = Econ.IsSteaming;
                EconNoOfWaterPassesCounter = Econ.NoOfWaterPassesCounter;
                EconNoOfWaterPassesParallel = Econ.NoOfWaterPassesParallel;
                EconNoOfGasPasses = Econ.NoOfGasPasses;
                EconWaterOutletTemp = Econ.WaterOutletTemp;
                // Economiser tube and duct geometry stays in mm and m in SI.
                EconTubeOD = Econ.TubeOD;
                EconTubeThk = Econ.TubeThk;
                EconTubeLength = Econ.TubeLength;
                EconSt = Econ.St;
                EconSl = Econ.Sl;
                EconNoOfTubesWide = Econ.NoOfTubesWide;
                EconNoOfRowsDeep = Econ.NoOfRowsDeep;
                EconNoOfWaterPassesTotal = Econ.NoOfWaterPassesTotal;
                EconDuctWidth = Econ.DuctWidth;
                EconDuctLength = Econ.DuctLength;
                EconWaterFlow = Econ.WaterFlow;
                EconHeight = Econ.Height;

                // Economiser heating surface stays in m2 in SI.
                EconHeatingSurfaceAreaProvided = Econ.HeatingSurfaceAreaProvided;
                // Accumulates the unscaled draft loss, matching EconDraftLoss above.
                TotalDraftLoss = TotalDraftLoss + Econ.DraftLoss;
                // Example: a U of 50 becomes 58.135 with the 1.1627 factor.
                EconU = Econ.U * 1.1627;

                // Fin dimensions stay in mm in SI and are filled only with an economiser.
                InputFinHeight = Input.FinHeight;
                InputFinThk = Input.FinThk;
                InputFinDensity = Input.FinDensity;
                InputFinRootOD = Input.FinRootOD;
                InputFinTubeOD = Input.FinTubeOD;
                InputFinUnitArea = Input.FinUnitArea;
                InputFinSerrationWidth = Input.FinSerrationWidth;
            }

                    

        }

        /// <summary>
        /// FPS output. Temperatures go degC to degF, masses kg to lb, lengths mm to in and m to ft,
        /// and areas m2 to ft2.
        /// </summary>
        public void ConvertMKStoFPS()
        {
            // kg/h to lb/h via 2.204. Example: 5000 gives 11020.
            InputStmCapacity = Input.StmCapacity * 2.204;
            // kg/cm2 to psi via 14.223. Example: 10 gives 142.23.
            InputStmPressure = Input.StmPressure * 14.223;

            // degC to degF as C * 1.8 + 32. Example: 105 gives 221.
            InputWaterInletTemp = Input.WaterInletTemp * 1.8 + 32;

            // Ambient temperature uses the same degF formula. Example: 30 gives 86.
            InputAmbientTemp = Input.AmbientTemp * 1.8 + 32;
            // Blowdown loss and relative humidity are percentages and stay unscaled in FPS.
            InputBlowDownLoss = Input.BlowDownLoss;
            InputRelativeHumidity = Input.RelativeHumidity;

            #region Geometry            
            // Quantities stay integers. Only the dimensions get factors.
            FurnQty = Furn.Qty;
            // mm to inches via 25.4. Example: 1000 mm ID gives about 39.37 in.
            FurnID = Furn.ID / 25.4;
            // Lengths are held in mm and divided by 304.8 to give feet. Example: 3048 mm gives 10
            // ft.
            FurnLength = Furn.Length / 304.8;
            if (Input.BackEnd.ToUpper() == "WETBACK")
            {
                // Return-chamber dimensions follow the same mm-to-inch and length-to-feet factors
                // as the furnace.
                FurnRCQty = Furn.RCQty;
                FurnRCID = Furn.RCID / 25.4;
                FurnRCLength = Furn.RCLength / 304.8;
            }

            SecNoOfTubes = Sec.NoOfTubes;
            // Tube OD and thickness go to inches. Example: 63.5 mm OD gives 2.5 in.
            SecTubeOD = Sec.TubeOD / 25.4;
            // Tube lengths go to feet. Example: 6096 gives 20.
            SecTubeLength = Sec.TubeLength / 304.8;
            SecTubeThk = Sec.TubeThk / 25.4;
            // The same pass-count guards as MKS and SI decide which pass geometry is converted.
            if (Input.GasPasses.ToUpper().Trim() != "TWO")
            {
                ThirdNoOfTubes = Third.NoOfTubes;
                ThirdTubeOD = Third.TubeOD / 25.4;
                ThirdTubeLength = Third.TubeLength / 304.8;
                ThirdTubeThk = Third.TubeThk / 25.4;
            }

            if (Input.GasPasses.ToUpper().Trim() != "TWO" && Input.GasPasses.ToUpper().Trim() != "THREE")
            {
                FourthNoOfTubes = Fourth.NoOfTubes;
                FourthTubeOD = Fourth.TubeOD / 25.4;
                FourthTubeLength = Fourth.TubeLength / 304.8;
                FourthTubeThk = Fourth.TubeThk / 25.4;
            }
            #endregion

            #region Combustion
            // Efficiencies stay dimensionless in FPS.
            CombEfficiencyGCV = Comb.EfficiencyGCV;
            CombEfficiencyNCV = Comb.EfficiencyNCV;
            // m2 to ft2 via 10.765. Example: 100 m2 gives 1076.5.
            TotalHSA = (Furn.TotalArea + Sec.Area + Third.Area + Fourth.Area) * 10.765;
            InputFuelName = Input.FuelName;
            // Fuel consumption uses the kg-to-lb factor. Example: 500 gives 1102.
            HLFuelConsumption = HL.FuelConsumption * 2.204;
            // kcal/kg to Btu/lb via 1.8. Example: 10000 gives 18000.
            CombGCV = Comb.GCV * 1.8;
            // NCV uses the same 1.8 factor as GCV, keeping their ratio.
            CombNCV = Comb.NCV * 1.8;
            // The summed drop, including the fixed 20, is converted as mmWC to inWC by dividing by
            // 25.4. Example: 90 gives about 3.54.
            PressureDrop = (Sec.PressureDrop + Third.PressureDrop + Fourth.PressureDrop + 20) / 25.4;
            #endregion

            #region Heat Load
            // kcal/h to Btu/h by dividing by 0.252. Example: 252,000 kcal/h gives 1,000,000 Btu/h.
            HLTotalHeatLoad = HL.TotalHeatLoad / 0.252;
            // Gross and net heat inputs share the 0.252 divisor with the total heat load.
            HLGrossHeatInput = HL.GrossHeatInput / 0.252;
            HLNetHeatInput = HL.NetHeatInput / 0.252;
            // The heat release rate is divided by 8.9. Example: 89,000 gives 10,000.
            FurnVRR = Furn.VRR / 8.9;
            // Every gas exit temperature uses C * 1.8 + 32. Example: 250 gives 482.
            FurnExitGasTemp = Furn.ExitGasTemp * 1.8 + 32;
            SecExitGasTemp = Sec.ExitGasTemp * 1.8 + 32;
            ThirdExitGasTemp = Third.ExitGasTemp * 1.8 + 32;
            FourthExitGasTemp = Fourth.ExitGasTemp * 1.8 + 32;
            // The gas mass velocity is divided by 4.884 for FPS. The waste-gas path multiplies by
            // 0.20473 instead.
            SecGasMassVelocity = Sec.GasMassVelocity / 4.884;
            ThirdGasMassVelocity = Third.GasMassVelocity / 4.884;
            FourthGasMassVelocity = Fourth.GasMassVelocity / 4.884;
            // Loss percentages stay unscaled in FPS.
            CombDryGasLoss = Comb.DryGasLoss;
            CombMoistLoss = Comb.MoistLoss;
            CombMoistureInFuelLoss = Comb.MoistureInFuelLoss;
            CombMoistureProducedLoss = Comb.MoistureProducedLoss;
            CombMoistAirLoss = Comb.MoistAirLoss;
            InputUnBurnt = Input.UnBurnt;
            InputUnAccounted = Input.UnAccounted;
            InputRadiationLoss = Input.RadiationLoss;


            CombTotalLoss = Comb.TotalLoss;
            // Gas, water and steam flows use the same 2.204 factor as steam capacity. Example:
            // 10,000 gives 22,040.
            HLGasFlow = HL.GasFlow * 2.204;
            HLWaterFlow = HL.WaterFlow * 2.204;
            HLSteamFlow = HL.SteamFlow * 2.204;
            InputWaterFlow = Input.WaterFlow * 2.204;

            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
            {
                // The metric offsets are added before the degF conversion, so the 79 and 27.77
                // offsets scale with the 1.8 factor. Example: (180 + 79) * 1.8 + 32 gives 498.2.
                FurnaceMetalTemp = (Input.WaterOutletTemp + 64 + 15) * 1.8 + 32;
                SecondPassMetalTemp = (Input.WaterOutletTemp + 27.77) * 1.8 + 32;
                ThirdPassMetalTemp = (Input.WaterOutletTemp + 27.77) * 1.8 + 32;
            }
            else
            {
                // Steam boilers use HL.SatTemp with the same offset-then-convert order.
                FurnaceMetalTemp = (HL.SatTemp + 64 + 15) * 1.8 + 32;
                SecondPassMetalTemp = (HL.SatTemp + 27.77) * 1.8 + 32;
                ThirdPassMetalTemp = (HL.SatTemp + 27.77) * 1.8 + 32;
            }
            #endregion

            // The normal gas flow is scaled by 35.3 and 1.056 and divided by 60. Example: 1000
            // gives about 621.3.
            SecGasNormalFlow = Sec.GasNormalFlow *35.3 * 1.056/60;
            // Excess air and the per-unit gas and air values are copied unscaled in FPS.
            InputExcessAir = Input.ExcessAir;
            CombUnitWetGas = Comb.UnitWetGas;
            CombUnitWetActAir = Comb.UnitWetActAir;
            // Composition fractions are copied unchanged in FPS.
            CombCO2ByVol = Comb.CO2ByVol;
            CombH2OByVol = Comb.H2OByVol;
            CombSO2ByVol = Comb.SO2ByVol;
            CombN2ByVol = Comb.N2ByVol;
            CombO2ByVol = Comb.O2ByVol;
            CombCO2ByWt = Comb.CO2ByWt;
            CombH2OByWt = Comb.H2OByWt;
            CombSO2ByWt = Comb.SO2ByWt;
            CombN2ByWt = Comb.N2ByWt;
            CombO2ByWt = Comb.O2ByWt;

            // The gas outlet temperature uses the degF formula. Example: 200 gives 392.
            InputGasOutletTemp = Input.GasOutletTemp * 1.8 + 32;
            InputWaterFlow = (Input.WaterFlow) * 2.204;
            // Water pressure uses the same 14.223 factor as steam pressure. Example: 8 gives
            // 113.784.
            InputWaterPressure = Input.WaterPressure * 14.223;
            InputWaterOutletTemp = Input.WaterOutletTemp * 1.8 + 32;

            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                // Economiser temperatures each use C * 1.8 + 32.
                EconGasInletTemp = Econ.GasInletTemp * 1.8 + 32;
                EconGasOutletTempActual = Econ.GasOutletTempActual * 1.8 + 32;
                EconWaterOutletTempActual = Econ.WaterOutletTempActual * 1.8 + 32;
                // The economiser pressure drop is scaled as a pressure by 14.223. Example: 0.5
                // gives 7.1115.
                EconPressureDrop = Econ.PressureDrop * 14.223;
                // Draft loss is divided by 25.4, the same divisor as the fired pressure drop.
                // Example: 50 gives about 1.97.
                EconDraftLoss = Econ.DraftLoss / 25.4;
                EconHeatLoad = Econ.HeatLoad / 0.252;
                // Economiser areas use 10.765. Example: 20 m2 gives 215.3.
                EconHSARedesigned = Econ.HSARedesigned * 10.765;
                // Uses the same 4.884 divisor as the fired pass mass velocities.
                EconGasMassVelocityActual = Econ.GasMassVelocityActual / 4.884;
                EconPitchType = Econ.PitchType;
                EconIsSteaming = Econ.IsSteaming;
                EconNoOfWaterPassesCounter = Econ.NoOfWaterPassesCounter;
                EconNoOfWaterPassesParallel = Econ.NoOfWaterPassesParallel;
                EconNoOfGasPasses = Econ.NoOfGasPasses;
                EconWaterOutletTemp = Econ.WaterOutletTemp * 1.8 + 32;
                // Economiser tube OD and thickness go from mm to inches.
                EconTubeOD = Econ.TubeOD / 25.4;
                EconTubeThk = Econ.TubeThk / 25.4;
                EconTubeLength = Econ.TubeLength / 304.8;
                // Transverse and longitudinal pitches St and Sl are divided by 25.4. Example:
                // 101.6 gives 4.
                EconSt = Econ.St / 25.4;
                EconSl = Econ.Sl / 25.4;
                EconNoOfTubesWide = Econ.NoOfTubesWide;
                EconNoOfRowsDeep = Econ.NoOfRowsDeep;
                EconNoOfWaterPassesTotal = Econ.NoOfWaterPassesTotal;
                // Duct sizes and height are divided by 304.8, treating them as mm. Example: 1524
                // gives 5.
                EconDuctWidth = Econ.DuctWidth / 304.8;
                EconDuctLength = Econ.DuctLength / 304.8;
                EconWaterFlow = Econ.WaterFlow*2.204;
                EconHeight = Econ.Height / 304.8;
 
                // Economiser heating surface uses the same m2-to-ft2 factor as TotalHSA.
                EconHeatingSurfaceAreaProvided = Econ.HeatingSurfaceAreaProvided * 10.765;
                // This adds the FPS-scaled economiser draft to the running total, matching
                // EconDraftLoss above.
                TotalDraftLoss = TotalDraftLoss + Econ.DraftLoss / 25.4;
                EconWaterOutletTemp = Econ.WaterOutletTemp * 1.8 + 32;
                // The coefficient is divided by 4.883. Example: 48.83 gives 10.
                EconU = Econ.U  / 4.883 ;

                // Fin height and thickness go from mm to inches.
                InputFinHeight = Input.FinHeight / 25.4;
                InputFinThk = Input.FinThk / 25.4;
                // Fin density is per metre in the base units, and multiplying by 0.0254 gives per
                // inch. Example: 200 per m gives 5.08 per in.
                InputFinDensity = Input.FinDensity * 0.0254;
                // Fin root and tube ODs go from mm to inches.
                InputFinRootOD = Input.FinRootOD / 25.4;
                InputFinTubeOD = Input.FinTubeOD / 25.4;
                // Fin unit area is multiplied by 3.281. Example: 2 gives 6.562.
                InputFinUnitArea = Input.FinUnitArea * 3.281;
                InputFinSerrationWidth = Input.FinSerrationWidth / 25.4;
            }


        }

        #region RUN FOR WASTE GAS (UNFIRED)

        /// <summary>
        /// Waste-gas counterpart of Run. It uses the same exact-case Units match, so an unmatched
        /// value leaves every field at zero. The console lines afterwards print the composition
        /// fields whatever the outcome.
        /// </summary>
        public void RunWG()
        {
            #region ConversionWG
            // Writes a banner to standard output on each call.
            System.Console.WriteLine("***************** DCO - Unfired *******************");
            // A null Units string also falls to default, as in Run.
            switch (Input.Units)
            {
                case "MKS":
                    ConvertMKStoMKSWG();
                    break;
                case "SI":
                    ConvertMKStoSIWG();
                    break;
                case "FPS":
                    ConvertMKStoFPSWG();
                    break;
                default: break;
            }
            #endregion

            #region Values_WG
            // Prints weight fractions, then volume fractions, to standard output. They read zero
            // when no converter ran.
            System.Console.WriteLine(CombCO2ByWt + "-" + CombH2OByWt +
                "-"+ CombSO2ByWt + "-" + CombN2ByWt + "-" + CombO2ByWt+
                "-" + CombSO3ByWt + "-" + CombH2ByWt + "-" + CombCOByWt);
            System.Console.WriteLine(CombCO2ByVol + "-" + CombH2OByVol +
                "-" + CombSO2ByVol + "-" + CombN2ByVol + "-" + CombO2ByVol+
                "-" + CombSO3ByVol + "-" + CombH2ByVol + "-" + CombCOByVol);

            #endregion

        }

        /// <summary>
        /// MKS copy for the unfired boiler. Steam capacity comes from prinotra, not Input.
        /// </summary>
        public void ConvertMKStoMKSWG()
        {
            // The rest of the steam and water inputs come from Input, so capacity is the only
            // steam value taken from prinotra here.
            InputStmCapacity = prinotra.StmCapacity;
            // MKS keeps water and steam pressures, temperature and flow in base units.
            InputStmPressure = Input.StmPressure;
            InputWaterPressure = Input.WaterPressure;
            InputWaterOutletTemp = Input.WaterOutletTemp;
            InputWaterFlow = Input.WaterFlow;
            InputBlowDownLoss = Input.BlowDownLoss;

            #region Geometry            
            // Tube count is copied as a double, the type prinotraNoOfTubes is declared with.
            prinotraNoOfTubes = prinotra.NoOfTubes;
            prinotraTubeOD = prinotra.TubeOD;
            prinotraTubeLength = prinotra.TubeLength;
            prinotraTubeLengthPerPass = prinotra.TubeLengthPerPass;
            // The gas passes text is stored as is, not parsed or trimmed.
            InputGasPasses = Input.GasPasses;
            prinotraTubeThk = prinotra.TubeThk;
            #endregion

            // Ferrule thickness stays in mm in MKS.
            InputFerruleThk= Input.FerruleThk;
            InputGasInletTemp = Input.GasInletTemp;
            InputGasOutletTemp = Input.GasOutletTemp;
            // Taken straight from prinotra with no fixed allowance, unlike the fired sum.
            PressureDrop = prinotra.PressureDrop;

            #region Heat Load
            // Heat loads stay in the base heat-rate unit in MKS.
            prinotraTotalHeatLoad = prinotra.TotalHeatLoad;
            prinotraHeatLoadPRINOTRA = prinotra.HeatLoadPRINOTRA;
            prinotraHeatLoadEcon = prinotra.HeatLoadEcon;
            // prinotra.Area alone forms the total heating surface. Any economiser area is reported
            // separately in EconHeatingSurfaceAreaProvided.
            TotalHSA = (prinotra.Area);
            InputRadiationLoss = Input.RadiationLoss;
            #endregion

            // Gas flow, normal flow and saturation temperature are copied unscaled in MKS.
            InputGasFlow = Input.GasFlow;
            prinotraGasNormalFlow = prinotra.GasNormalFlow;
            StmStmSatTemp = Stm.StmSatTemp;
            InputWaterInletTemp = Input.WaterInletTemp;
            prinotraGasMassVelocity = prinotra.GasMassVelocity;
            // Tube metal temperature is saturation plus 27.77, the same margin used for the fired
            // tube passes.
            prinotraMetalTemp = Stm.StmSatTemp + 27.77;

            // Debug output to standard output. It does not change any field.
            System.Console.WriteLine("gmv dco,waterin=" + prinotraGasMassVelocity + "-" + Input.WaterInletTemp);


            #region Combustion
            // The waste-gas path copies eight species, adding SO3, CO and H2 to the fired set.
            CombCO2ByVol = Comb.CO2ByVol;
            CombH2OByVol = Comb.H2OByVol;
            CombSO2ByVol = Comb.SO2ByVol;
            CombN2ByVol = Comb.N2ByVol;
            CombO2ByVol = Comb.O2ByVol;
            CombSO3ByVol = Comb.SO3ByVol;
            CombCOByVol = Comb.COByVol;
            CombH2ByVol = Comb.H2ByVol;
            CombCO2ByWt = Comb.CO2ByWt;
            CombH2OByWt = Comb.H2OByWt;
            CombSO2ByWt = Comb.SO2ByWt;
            CombN2ByWt = Comb.N2ByWt;
            CombO2ByWt = Comb.O2ByWt;
            CombSO3ByWt = Comb.SO3ByWt;
            CombCOByWt = Comb.COByWt;
            CombH2ByWt = Comb.H2ByWt;
            #endregion

            // Fouling factors are copied unscaled in MKS. SI multiplies by 0.86 and FPS by 4.882.
            InputInsideFoulingWG = Input.InsideFoulingWG;
            InputOutsideFoulingWG = Input.OutsideFoulingWG;
            // Fixed markers written to standard output before and inside the branch. They do not
            // affect the fields.
            System.Console.WriteLine("544");
            // EconWG is read only inside this branch, so it may be null when there is no
            // economiser.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                System.Console.WriteLine("546");
                // Economiser gas and water temperatures stay in degC in MKS.
                EconGasInletTemp = EconWG.GasInletTemp;
                System.Console.WriteLine("185");
                EconGasOutletTempActual = EconWG.GasOutletTempActual;              
                EconWaterOutletTempActual = EconWG.WaterOutletTempActual;
                // Debug output that prints the same value twice, once from the field and once from
                // EconWG.
                System.Console.WriteLine ("EconWaterOutletTempActual,EconWG.WaterOutletTempActual=" + 
                    EconWaterOutletTempActual + "-"+ EconWG.WaterOutletTempActual);
                // Pressure drop, draft loss and heat load stay in base units in MKS.
                EconPressureDrop = EconWG.PressureDrop;
                EconDraftLoss = EconWG.DraftLoss;
                EconHeatLoad = EconWG.HeatLoad;
                EconHSARedesigned = EconWG.HSARedesigned;
                EconGasMassVelocityActual = EconWG.GasMassVelocityActual;
                // Pitch type text and the steaming flag are copied as is.
                EconPitchType = EconWG.PitchType;
                EconIsSteaming = EconWG.IsSteaming;
                EconNoOfWaterPassesCounter = EconWG.NoOfWaterPassesCounter;
                EconNoOfWaterPassesParallel = EconWG.NoOfWaterPassesParallel;
                EconNoOfGasPasses = EconWG.NoOfGasPasses;
                EconWaterOutletTemp = EconWG.WaterOutletTemp;
                // Economiser geometry stays in mm and m in MKS.
                EconTubeOD = EconWG.TubeOD;
                EconTubeThk = EconWG.TubeThk;
                EconTubeLength = EconWG.TubeLength;
                EconSt = EconWG.St;
                EconSl = EconWG.Sl;
                EconNoOfTubesWide = EconWG.NoOfTubesWide;
                EconNoOfRowsDeep = EconWG.NoOfRowsDeep;
                EconNoOfWaterPassesTotal = EconWG.NoOfWaterPassesTotal;
                EconDuctWidth = EconWG.DuctWidth;
                EconDuctLength = EconWG.DuctLength;
                EconHeight = EconWG.Height;

                // Economiser heating surface stays in m2 in MKS.
                EconHeatingSurfaceAreaProvided = EconWG.HeatingSurfaceAreaProvided;
                // Accumulates onto the current total, as on the fired path.
                TotalDraftLoss = TotalDraftLoss + EconWG.DraftLoss;
                EconU = EconWG.U;

                // Fin inputs come from Input and are filled only with an economiser.
                InputFinHeight = Input.FinHeight;
                InputFinThk = Input.FinThk;
                InputFinDensity = Input.FinDensity;
                InputFinRootOD = Input.FinRootOD;
                InputFinTubeOD = Input.FinTubeOD;
                InputFinUnitArea = Input.FinUnitArea;
                InputFinSerrationWidth = Input.FinSerrationWidth;
                // Economiser water flow keeps its base unit in MKS.
                EconWaterFlow = EconWG.WaterFlow;
            }
        }

        /// <summary>
        /// SI conversion for the unfired boiler. Gas and water temperatures, flows and geometry are
        /// copied without scaling.
        /// </summary>
        public void ConvertMKStoSIWG()
        {
            // As in MKS, steam capacity comes from prinotra, and SI leaves it unscaled.
            InputStmCapacity = prinotra.StmCapacity;
            // Steam and water pressures use 0.0981. Example: 10 gives 0.981.
            InputStmPressure = Input.StmPressure * 0.0981;
            InputWaterPressure = Input.WaterPressure * 0.0981;
            // SI keeps water temperature and flow in their base units.
            InputWaterOutletTemp = Input.WaterOutletTemp;
            InputWaterFlow = Input.WaterFlow;
            InputBlowDownLoss = Input.BlowDownLoss;

            #region Geometry            
            // SI keeps waste-gas tube geometry in mm and m.
            prinotraNoOfTubes = prinotra.NoOfTubes;
            prinotraTubeOD = prinotra.TubeOD;
            prinotraTubeLength = prinotra.TubeLength;
            prinotraTubeLengthPerPass = prinotra.TubeLengthPerPass;
            InputGasPasses = Input.GasPasses;
            prinotraTubeThk = prinotra.TubeThk;
            #endregion

            // Ferrule thickness stays in mm in SI.
            InputFerruleThk = Input.FerruleThk;


            #region Heat Load
            // Waste-gas heat loads use the same 1.16278 factor as the fired SI heat loads.
            prinotraTotalHeatLoad = prinotra.TotalHeatLoad * 1.16278;
            prinotraHeatLoadPRINOTRA = prinotra.HeatLoadPRINOTRA * 1.16278;
            prinotraHeatLoadEcon = prinotra.HeatLoadEcon * 1.16278;
            #endregion

            // Gas temperatures stay in degC in SI.
            InputGasInletTemp = Input.GasInletTemp;
            InputGasOutletTemp = Input.GasOutletTemp;
            // The pressure drop stays unscaled in SI, with no allowance.
            PressureDrop = prinotra.PressureDrop;

            // Heating surface stays in m2 in SI.
            TotalHSA = prinotra.Area;
            InputRadiationLoss = Input.RadiationLoss;
            InputGasFlow = Input.GasFlow;
            prinotraGasNormalFlow = prinotra.GasNormalFlow;
            // Saturation temperature stays in degC, so the metal margin below is applied directly.
            StmStmSatTemp = Stm.StmSatTemp;
            InputWaterInletTemp = Input.WaterInletTemp;
            // Mass velocity is copied unscaled in SI.
            prinotraGasMassVelocity = prinotra.GasMassVelocity;
            // Example: 180 degC saturation gives 207.77.
            prinotraMetalTemp = Stm.StmSatTemp + 27.77;

            #region Combustion
            // Composition fractions are copied unchanged in SI.
            CombCO2ByVol = Comb.CO2ByVol;
            CombH2OByVol = Comb.H2OByVol;
            CombSO2ByVol = Comb.SO2ByVol;
            CombN2ByVol = Comb.N2ByVol;
            CombO2ByVol = Comb.O2ByVol;
            CombSO3ByVol = Comb.SO3ByVol;
            CombCOByVol = Comb.COByVol;
            CombH2ByVol = Comb.H2ByVol;
            CombCO2ByWt = Comb.CO2ByWt;
            CombH2OByWt = Comb.H2OByWt;
            CombSO2ByWt = Comb.SO2ByWt;
            CombN2ByWt = Comb.N2ByWt;
            CombO2ByWt = Comb.O2ByWt;
            CombSO3ByWt = Comb.SO3ByWt;
            CombCOByWt = Comb.COByWt;
            CombH2ByWt = Comb.H2ByWt;
 #endregion

            // The fouling factors are scaled by 0.86. Example: 0.001 gives 0.00086.
            InputInsideFoulingWG = Input.InsideFoulingWG * 0.86;
            InputOutsideFoulingWG = Input.OutsideFoulingWG * 0.86;
            // EconWG is read only when this branch runs.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                // Economiser temperatures stay in degC in SI.
                EconGasInletTemp = EconWG.GasInletTemp;
                EconGasOutletTempActual = EconWG.GasOutletTempActual;
                EconWaterOutletTempActual = EconWG.WaterOutletTempActual;
                // The economiser pressure drop is scaled like a pressure. Example: 5 gives 0.4905.
                EconPressureDrop = EconWG.PressureDrop * 0.0981;
                // Draft loss stays unscaled, so TotalDraftLoss stays in the base unit in SI.
                EconDraftLoss = EconWG.DraftLoss;
                // Uses 1.1628, matching the fired SI economiser heat load rather than the 1.16278
                // used for the waste-gas heat loads above.
                EconHeatLoad = EconWG.HeatLoad * 1.1628;
                // Economiser area and mass velocity are copied unscaled in SI.
                EconHSARedesigned = EconWG.HSARedesigned;
                EconGasMassVelocityActual = EconWG.GasMassVelocityActual;
                EconPitchType = EconWG.PitchType;
                EconIsSteaming = EconWG.IsSteaming;
                EconNoOfWaterPassesCounter = EconWG.NoOfWaterPassesCounter;
                EconNoOfWaterPassesParallel = EconWG.NoOfWaterPassesParallel;
                EconNoOfGasPasses = EconWG.NoOfGasPasses;
                EconWaterOutletTemp = EconWG.WaterOutletTemp;
                // Economiser geometry stays in mm and m in SI.
                EconTubeOD = EconWG.TubeOD;
                EconTubeThk = EconWG.TubeThk;
                EconTubeLength = EconWG.TubeLength;
                EconSt = EconWG.St;
                EconSl = EconWG.Sl;
                EconNoOfTubesWide = EconWG.NoOfTubesWide;
                EconNoOfRowsDeep = EconWG.NoOfRowsDeep;
                EconNoOfWaterPassesTotal = EconWG.NoOfWaterPassesTotal;
                EconDuctWidth = EconWG.DuctWidth;
                EconDuctLength = EconWG.DuctLength;
                EconHeight = EconWG.Height;

                EconHeatingSurfaceAreaProvided = EconWG.HeatingSurfaceAreaProvided;
                // Accumulates the unscaled draft loss.
                TotalDraftLoss = TotalDraftLoss + EconWG.DraftLoss;
                // The same 1.1627 factor as the fired SI path. Example: 50 gives 58.135.
                EconU = EconWG.U * 1.1627;

                // Fin inputs stay in their base units in SI.
                InputFinHeight = Input.FinHeight;
                InputFinThk = Input.FinThk;
                InputFinDensity = Input.FinDensity;
                InputFinRootOD = Input.FinRootOD;
                InputFinTubeOD = Input.FinTubeOD;
                InputFinUnitArea = Input.FinUnitArea;
                InputFinSerrationWidth = Input.FinSerrationWidth;
                // Economiser water flow is copied unscaled in SI.
                EconWaterFlow = EconWG.WaterFlow;
            }



        }

        /// <summary>
        /// FPS conversion for the unfired boiler. It follows the same factors as the fired FPS
        /// method, except where noted.
        /// </summary>
        public void ConvertMKStoFPSWG()
        {
            // Capacity is taken from prinotra and scaled by 2.204 to lb/h.
            InputStmCapacity = prinotra.StmCapacity * 2.204;
            // Steam and water pressures use 14.223. Example: 10 gives 142.23.
            InputStmPressure = Input.StmPressure * 14.223;
            InputWaterPressure = Input.WaterPressure * 14.223;
            // Water outlet temperature uses C * 1.8 + 32. Example: 90 gives 194.
            InputWaterOutletTemp = Input.WaterOutletTemp * 1.8 + 32;
            InputWaterFlow = Input.WaterFlow * 2.204;
            InputBlowDownLoss = Input.BlowDownLoss;

            #region Geometry            
            prinotraNoOfTubes = prinotra.NoOfTubes;
            // OD and thickness go to inches with 25.4.
            prinotraTubeOD = prinotra.TubeOD / 25.4;
            // Total and per-pass tube lengths use 304.8. Example: 6096 gives 20.
            prinotraTubeLength = prinotra.TubeLength / 304.8;
            prinotraTubeLengthPerPass = prinotra.TubeLengthPerPass / 304.8;
            // The gas passes text is copied as is, with no unit involved.
            InputGasPasses = Input.GasPasses;
            prinotraTubeThk = prinotra.TubeThk / 25.4;
            #endregion

            // Ferrule thickness goes from mm to inches. Example: 12.7 gives 0.5.
            InputFerruleThk = Input.FerruleThk / 25.4;
            // The unfired pressure drop has no fixed 20 allowance. It is the prinotra value divided by
            // 25.4.
            PressureDrop = prinotra.PressureDrop / 25.4;

            #region Heat Load
            // Waste-gas heat loads use the same 0.252 divisor as the fired FPS heat loads.
            prinotraTotalHeatLoad = prinotra.TotalHeatLoad / 0.252;
            prinotraHeatLoadPRINOTRA = prinotra.HeatLoadPRINOTRA / 0.252;
            prinotraHeatLoadEcon = prinotra.HeatLoadEcon / 0.252;
            #endregion


            // Gas inlet and outlet temperatures use the degF formula. Example: 500 gives 932.
            InputGasInletTemp = Input.GasInletTemp * 1.8 + 32;
            InputGasOutletTemp = Input.GasOutletTemp * 1.8 + 32;
            // prinotra.Area alone, scaled to ft2 by 10.765.
            TotalHSA = prinotra.Area * 10.765;
            // Radiation loss is a percentage and stays unscaled.
            InputRadiationLoss = Input.RadiationLoss;
            // Gas flow uses the kg-to-lb factor. Example: 20,000 gives 44,080.
            InputGasFlow = Input.GasFlow * 2.204;
            // Same normal-flow scaling as the fired FPS second pass. Example: 1000 gives about
            // 621.3.
            prinotraGasNormalFlow = prinotra.GasNormalFlow *35.3 * 1.056/60;
            // Saturation temperature goes to degF. Example: 180 gives 356.
            StmStmSatTemp = Stm.StmSatTemp * 1.8 + 32;
            InputWaterInletTemp = Input.WaterInletTemp * 1.8 + 32;
            // The gas mass velocity is multiplied by 0.20473 here, where the fired path divides by
            // 4.884. Example: 10 gives 2.0473.
            prinotraGasMassVelocity = prinotra.GasMassVelocity * 0.20473;
            // The 27.77 margin is added in degC before converting. Example: 180 gives 405.986.
            prinotraMetalTemp =  (Stm.StmSatTemp  +27.77)*1.8+32;

            #region Combustion
            // Composition fractions, including SO3, CO and H2, are copied unchanged in FPS.
            CombCO2ByVol = Comb.CO2ByVol;
            CombH2OByVol = Comb.H2OByVol;
            CombSO2ByVol = Comb.SO2ByVol;
            CombN2ByVol = Comb.N2ByVol;
            CombO2ByVol = Comb.O2ByVol;
            CombSO3ByVol= Comb.SO3ByVol;
            CombCOByVol= Comb.COByVol;
            CombH2ByVol= Comb.H2ByVol;
            CombCO2ByWt = Comb.CO2ByWt;
            CombH2OByWt = Comb.H2OByWt;
            CombSO2ByWt = Comb.SO2ByWt;
            CombN2ByWt = Comb.N2ByWt;
            CombO2ByWt = Comb.O2ByWt;
            CombSO3ByWt = Comb.SO3ByWt;
            CombCOByWt = Comb.COByWt;
            CombH2ByWt = Comb.H2ByWt;
            #endregion

            // The FPS fouling factors are multiplied by 4.882. Example: 0.001 gives 0.004882.
            InputInsideFoulingWG = Input.InsideFoulingWG * 4.882;
            InputOutsideFoulingWG = Input.OutsideFoulingWG * 4.882;
            // EconWG is read only in this branch.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                // Economiser temperatures use C * 1.8 + 32.
                EconGasInletTemp = EconWG.GasInletTemp * 1.8 + 32;
                EconGasOutletTempActual = EconWG.GasOutletTempActual * 1.8 + 32;
                EconWaterOutletTempActual = EconWG.WaterOutletTempActual * 1.8 + 32;
                // The economiser pressure drop uses 14.223, as on the fired FPS path.
                EconPressureDrop = EconWG.PressureDrop * 14.223;
                // Draft loss is divided by 25.4. Example: 50 gives about 1.97.
                EconDraftLoss = EconWG.DraftLoss / 25.4;
                EconHeatLoad = EconWG.HeatLoad / 0.252;
                // Economiser areas use 10.765.
                EconHSARedesigned = EconWG.HSARedesigned * 10.765;
                // The economiser keeps the fired 4.884 divisor, while prinotraGasMassVelocity
                // above uses the 0.20473 multiplier.
                EconGasMassVelocityActual = EconWG.GasMassVelocityActual / 4.884;
                EconPitchType = EconWG.PitchType;
                EconIsSteaming = EconWG.IsSteaming;
                EconNoOfWaterPassesCounter = EconWG.NoOfWaterPassesCounter;
                EconNoOfWaterPassesParallel = EconWG.NoOfWaterPassesParallel;
                EconNoOfGasPasses = EconWG.NoOfGasPasses;
                EconWaterOutletTemp = EconWG.WaterOutletTemp * 1.8 + 32;
                // Economiser tube OD and thickness go to inches.
                EconTubeOD = EconWG.TubeOD / 25.4;
                EconTubeThk = EconWG.TubeThk / 25.4;
                EconTubeLength = EconWG.TubeLength / 304.8;
                // Pitches St and Sl go from mm to inches.
                EconSt = EconWG.St / 25.4;
                EconSl = EconWG.Sl / 25.4;
                EconNoOfTubesWide = EconWG.NoOfTubesWide;
                EconNoOfRowsDeep = EconWG.NoOfRowsDeep;
                EconNoOfWaterPassesTotal = EconWG.NoOfWaterPassesTotal;
                // Duct sizes and height are divided by 304.8.
                EconDuctWidth = EconWG.DuctWidth / 304.8;
                EconDuctLength = EconWG.DuctLength / 304.8;
                EconHeight = EconWG.Height / 304.8;

                // Economiser heating surface uses the m2-to-ft2 factor.
                EconHeatingSurfaceAreaProvided = EconWG.HeatingSurfaceAreaProvided * 10.765;
                // Adds the FPS-scaled draft loss, matching EconDraftLoss.
                TotalDraftLoss = TotalDraftLoss + EconWG.DraftLoss / 25.4;
                EconWaterOutletTemp = EconWG.WaterOutletTemp * 1.8 + 32;
                // Example: a U of 48.83 gives 10.
                EconU = EconWG.U / 4.883;

                // Fin dimensions go from mm to inches.
                InputFinHeight = Input.FinHeight / 25.4;
                InputFinThk = Input.FinThk / 25.4;
                // Fin density uses 0.0254. Example: 200 gives 5.08.
                InputFinDensity = Input.FinDensity * 0.0254;
                InputFinRootOD = Input.FinRootOD / 25.4;
                InputFinTubeOD = Input.FinTubeOD / 25.4;
                // Fin unit area is multiplied by 3.281. Example: 2 gives 6.562.
                InputFinUnitArea = Input.FinUnitArea * 3.281;
                InputFinSerrationWidth = Input.FinSerrationWidth / 25.4;
                // kg/h to lb/h via 2.204. In the other units the economiser water flow is copied
                // unchanged.
                EconWaterFlow = EconWG.WaterFlow*2.204;
            }

        }
    #endregion
    }
}
