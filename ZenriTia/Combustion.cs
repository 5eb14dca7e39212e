using System;
using PRINOTRA;

/*
 * Combustion of a fired fuel: stoichiometry, wet flue gas, losses and efficiency by the
 * indirect method (% of GCV); or the composition of a heat-recovery boiler's waste gas
 * masses per kg of fuel, heat in kcal/kg, temperatures in degC
 */

namespace ZenriTia
{
    public class Combustion
    {
        private InputData Input;

        // molar masses of the gas species in the forms' order SO2, SO3, O2, N2, H2O, CO, CO2, H2
        // (whole numbers, as NewProjectForm.GasGCV uses)
        internal static readonly double[] MolarMass = { 64, 80, 32, 28, 18, 28, 44, 2 };

        // outputs
        public double GCV, NCV;                               // kcal/kg
        public double EfficiencyGCV, EfficiencyNCV, EfficiencyBurnt;   // %
        public double UnitWetGas, UnitWetActAir;              // kg per kg fuel
        public double DryGasLoss, MoistLoss, MoistAirLoss, MoistureInFuelLoss, MoistureProducedLoss, TotalLoss;  // % of GCV
        // wet flue gas in %
        public double SO2ByVol, SO3ByVol, O2ByVol, N2ByVol, H2OByVol, COByVol, CO2ByVol, H2ByVol;
        public double SO2ByWt, SO3ByWt, O2ByWt, N2ByWt, H2OByWt, COByWt, CO2ByWt, H2ByWt;

        /// <summary>
        /// Constructor of Combustion class. It computes at once: HeatLoad is built on the next
        /// line and divides by the results. A waste-gas input has no fuel type; ExistPrjFormWG
        /// builds its Gas from it without calling RunWG.
        /// </summary>
        public Combustion(InputData I)
        {
            System.Console.WriteLine("***************** Combustion obj *******************");
            Input = I;
            if (string.IsNullOrEmpty(Input.FuelType))
                RunWG();
            else
                Run();
        }

        /// <summary>
        /// Fired fuel: an ultimate analysis in % by weight, or a gas in % by volume, burnt with
        /// the excess air and moist air of the input; the losses at the current Input.BET
        /// </summary>
        public void Run()
        {
            System.Console.WriteLine("***************** Combustion run *******************");
            double c, h, n, o, s, m;   // kg per kg fuel (ash leaves no gas)
            bool gas = Input.FuelType.Trim().ToUpper() == "GAS";
            if (!gas)
            {
                c = Input.FuelC / 100; h = Input.FuelH / 100; n = Input.FuelN / 100; o = Input.FuelO / 100;
                s = Input.FuelS / 100; m = Input.FuelH2O / 100;
                GCV = Input.GCV;
                if (GCV <= 0)
                {
                    // the correlations of NewProjectForm.SolidGCV
                    if (Input.FuelO >= 10)
                    {
                        double CTemp = Input.FuelC * 100 / (100 - Input.FuelAsh - Input.FuelH2O);
                        GCV = (Input.FuelC * (373 - 26.1 * CTemp / 100) + 1130 * (Input.FuelH - Input.FuelO / 10) + 105 * Input.FuelS) / 4.186;
                    }
                    else
                        GCV = (14600 * Input.FuelC + 62000 * (Input.FuelH - Input.FuelO / 8) + 4050 * Input.FuelS) / 1.8 / 100;
                }
            }
            else
            {
                // kmol per 100 kmol of gas: carbon atoms, hydrogen as H2, oxygen as O2, sulphur
                double C = Input.FuelCH4 + 2 * Input.FuelC2H4 + 2 * Input.FuelC2H6 + 3 * Input.FuelC3H6 + 3 * Input.FuelC3H8
                    + 4 * Input.FuelC4H10 + 5 * Input.FuelC5H12 + 6 * Input.FuelC6H6 + Input.FuelCO + Input.FuelCO2;
                double H2 = 2 * Input.FuelCH4 + 2 * Input.FuelC2H4 + 3 * Input.FuelC2H6 + 3 * Input.FuelC3H6 + 4 * Input.FuelC3H8
                    + 5 * Input.FuelC4H10 + 6 * Input.FuelC5H12 + 3 * Input.FuelC6H6 + Input.FuelH2 + Input.FuelH2S;
                double O2 = Input.FuelCO / 2 + Input.FuelSO2 + Input.FuelCO2 + Input.FuelO2;
                double S = Input.FuelH2S + Input.FuelSO2;
                // kg per 100 kmol, the same total as sum(vol% * molar mass)
                double Total = 12 * C + 2 * H2 + 32 * O2 + 32 * S + 28 * Input.FuelN2 + 18 * Input.FuelH2OGAS;
                c = 12 * C / Total; h = 2 * H2 / Total; o = 32 * O2 / Total; s = 32 * S / Total;
                n = 28 * Input.FuelN2 / Total; m = 18 * Input.FuelH2OGAS / Total;
                GCV = Input.GCV;
                if (GCV <= 0)
                    // NewProjectForm.GasGCV: per-kg values of the combustibles (BTU/lb) on their mass %
                    GCV = (Input.FuelCH4 * 16 * 23861 + Input.FuelC2H4 * 28 * 21625 + Input.FuelC2H6 * 30 * 22304
                        + Input.FuelC3H6 * 42 * 21032 + Input.FuelC3H8 * 44 * 21646 + Input.FuelC4H10 * 58 * 21293
                        + Input.FuelC5H12 * 72 * 21072 + Input.FuelC6H6 * 78 * 18172 + Input.FuelH2 * 2 * 60958
                        + Input.FuelCO * 28 * 4363 + Input.FuelH2S * 34 * 7480) / Total / 1.8;
            }
            // liquid water in the fuel takes up latent heat; a gas's moisture may come as vapour
            double mLiquid = (!gas || Input.MoistureInFuel.Trim().ToUpper() == "LIQUID") ? m : 0;

            // kmol O2 per kg fuel; air is 21 % O2 and 79 % N2 by volume
            double O2Theo = c / 12 + h / 4 + s / 32 - o / 32;
            double O2Air = O2Theo * (1 + Input.ExcessAir / 100);
            double N2Air = O2Air * 79 / 21;
            double DryAir = 32 * O2Air + 28 * N2Air;
            double AirMoisture = DryAir * Input.RelativeHumidity;
            UnitWetActAir = DryAir + AirMoisture;

            // products, kg per kg fuel
            double CO2 = 44 * c / 12, H2O = 9 * h + m + AirMoisture, SO2 = 2 * s;
            double N2 = n + 28 * N2Air, O2Excess = 32 * (O2Air - O2Theo);
            UnitWetGas = CO2 + H2O + SO2 + N2 + O2Excess;
            SetComposition(new double[] { SO2, 0, O2Excess, N2, H2O, 0, CO2, 0 }, true);

            // losses: dry gas at 0.24, vapour at 0.45 kcal/kg.degC, latent heat 584 kcal/kg
            double dT = Input.BET - Input.AmbientTemp;
            DryGasLoss = (CO2 + SO2 + N2 + O2Excess) * 0.24 * dT / GCV * 100;
            MoistureProducedLoss = 9 * h * (584 + 0.45 * dT) / GCV * 100;
            MoistureInFuelLoss = (mLiquid * 584 + m * 0.45 * dT) / GCV * 100;
            MoistLoss = MoistureProducedLoss + MoistureInFuelLoss;
            MoistAirLoss = AirMoisture * 0.45 * dT / GCV * 100;
            TotalLoss = DryGasLoss + MoistLoss + MoistAirLoss + Input.RadiationLoss + Input.UnBurnt + Input.UnAccounted;
            EfficiencyGCV = 100 - TotalLoss;
            NCV = GCV - 584 * (9 * h + mLiquid);
            // the same heat output on the net heat input, and on the fuel actually burnt
            EfficiencyNCV = EfficiencyGCV * GCV / NCV;
            EfficiencyBurnt = EfficiencyGCV / (1 - Input.UnBurnt / 100);
            System.Console.WriteLine("GCV,NCV,UnitWetGas,UnitWetActAir=" + GCV + "-" + NCV + "-" + UnitWetGas + "-" + UnitWetActAir);
            System.Console.WriteLine("DryGasLoss,MoistLoss,MoistAirLoss,TotalLoss,EfficiencyGCV=" + DryGasLoss + "-" + MoistLoss + "-" + MoistAirLoss + "-" + TotalLoss + "-" + EfficiencyGCV);
        }

        /// <summary>
        /// Waste gas of a heat-recovery boiler, given by weight or (any other type) by volume
        /// </summary>
        public void RunWG()
        {
            System.Console.WriteLine("***************** Combustion run WG *******************");
            if (Input.GasCompositionType.Trim() == "WEIGHT")
                SetComposition(new double[] { Input.WGSO2ByWt, Input.WGSO3ByWt, Input.WGO2ByWt, Input.WGN2ByWt,
                    Input.WGH2OByWt, Input.WGCOByWt, Input.WGCO2ByWt, Input.WGH2ByWt }, true);
            else
                SetComposition(new double[] { Input.WGSO2ByVol, Input.WGSO3ByVol, Input.WGO2ByVol, Input.WGN2ByVol,
                    Input.WGH2OByVol, Input.WGCOByVol, Input.WGCO2ByVol, Input.WGH2ByVol }, false);
        }

        /// <summary>
        /// Sets the % by weight and by volume from amounts x in the order of MolarMass, given by
        /// weight or by volume
        /// </summary>
        private void SetComposition(double[] x, bool byWeight)
        {
            double[] wt = new double[8], vol = new double[8];
            double SumWt = 0, SumVol = 0;
            for (int i = 0; i < 8; i++)
            {
                wt[i] = byWeight ? x[i] : x[i] * MolarMass[i];
                vol[i] = byWeight ? x[i] / MolarMass[i] : x[i];
                SumWt += wt[i];
                SumVol += vol[i];
            }
            SO2ByWt = wt[0] / SumWt * 100; SO3ByWt = wt[1] / SumWt * 100; O2ByWt = wt[2] / SumWt * 100; N2ByWt = wt[3] / SumWt * 100;
            H2OByWt = wt[4] / SumWt * 100; COByWt = wt[5] / SumWt * 100; CO2ByWt = wt[6] / SumWt * 100; H2ByWt = wt[7] / SumWt * 100;
            SO2ByVol = vol[0] / SumVol * 100; SO3ByVol = vol[1] / SumVol * 100; O2ByVol = vol[2] / SumVol * 100; N2ByVol = vol[3] / SumVol * 100;
            H2OByVol = vol[4] / SumVol * 100; COByVol = vol[5] / SumVol * 100; CO2ByVol = vol[6] / SumVol * 100; H2ByVol = vol[7] / SumVol * 100;
            System.Console.WriteLine("CO2,H2O,N2,O2,SO2 by vol=" + CO2ByVol + "-" + H2OByVol + "-" + N2ByVol + "-" + O2ByVol + "-" + SO2ByVol);
        }
    }
}
