using System;
using PRINOTRA;

/*
 * Calculates the economiser's overall heat transfer coefficient,
 * gas draft loss per row and water side pressure drop
 * for bare, finned and gilled tubes
 */

namespace ZenriTia
{
    public class HeatTransferEcon
    {
        // results of the last HTC, HTCFinTube or HTCGillTube call
        public double Uo;                   // kcal/m2.h.degC on the outside area: bare tube, or total finned area
        public double DraftLossPerRow;      // gas side, inch WC per row
        public double PressureDropPerMt;    // water side, kg/cm2 per metre of tube
        private InputData Input;

        /// <summary>
        /// Constructor of HeatTransferEcon class. The fin data are read from Input when a coefficient
        /// is calculated, because opening a project or a redesign sets them after this object is built.
        /// </summary>
        public HeatTransferEcon(InputData Input)
        {
            System.Console.WriteLine("***************** HT Econ obj *******************");
            this.Input = Input;
        }

        /// <summary>
        /// Bare tubes. Lengths in mm, coefficients in kcal/m2.h.degC, conductivities in kcal/m.h.degC,
        /// mass velocities in kg/m2.h, partial pressures in atm.
        /// </summary>
        public void HTC(double tod, double thk, double stod, double sltod, double ki, double rei, double pri, double ri,
            double ko, double reo, double pro, double ro, double k, double Pc, double Pw, double Tg, double Ts,
            double gmv, double rho, double rhow, double wmv, string PitchType, string Service)
        {
            System.Console.WriteLine("***************** HT Econ bare tube *******************");
            double hi = WaterSide(tod, thk, ki, rei, pri, rhow, wmv);
            bool staggered = PitchType.Trim().ToUpper() == "STAGGERED";

            // Zukauskas, tube banks in cross flow, 1000 < Re < 200000
            double nu;
            if (staggered)
                nu = (stod / sltod < 2.0 ? 0.35 * Math.Pow(stod / sltod, 0.2) : 0.40) * Math.Pow(reo, 0.6) * Math.Pow(pro, 0.36);
            else
                nu = 0.27 * Math.Pow(reo, 0.63) * Math.Pow(pro, 0.36);
            double ho = nu * ko / tod * 1000;

            // Non-luminous radiation of CO2 and H2O, beam length 1.08(St.Sl - 0.785d2)/d in m. The
            // exponent K.L = (0.8+1.6pw)(1-0.38T/1000)(pc+pw)L/sqrt((pc+pw)L) is written as a root,
            // so that a gas without CO2 and H2O (air) gives no radiation.
            double beam = 1.08 * tod * (stod * sltod - 0.785) / 1000;
            double kl = (0.8 + 1.6 * Pw) * (1.0 - 0.38 * (Tg + 273.15) / 1000) * Math.Sqrt((Pc + Pw) * beam);
            double eg = 0.9 * (1 - Math.Exp(-kl));
            double tgk = Tg + 273.15, tsk = Ts + 273.15;
            // 4.876e-8 is the Stefan-Boltzmann constant in kcal/m2.h.K4
            double hn = 4.876e-8 * eg * (Math.Pow(tgk, 4) - Math.Pow(tsk, 4)) / (tgk - tsk);

            Uo = Overall(ho + hn, Math.PI * tod / 1000, tod, thk, hi, ri, ro, k);

            // Jakob's friction factor for tube banks
            double f;
            if (staggered)
                f = (0.25 + 0.1175 / Math.Pow(stod - 1, 1.08)) * Math.Pow(reo, -0.16);
            else
                f = (0.044 + 0.08 * sltod / Math.Pow(stod - 1, 0.43 + 1.13 / sltod)) * Math.Pow(reo, -0.15);
            DraftLossPerRow = RowLoss(f, gmv, rho);

            System.Console.WriteLine("hi,ho,hn,U,f,draft/row,dp/mt=" + hi + "-" + ho + "-" + hn + "-" + Uo + "-" + f + "-" + DraftLossPerRow + "-" + PressureDropPerMt);
        }

        /// <summary>
        /// Finned tubes, solid or serrated (Input.FinType), by the ESCOA correlations. The free gas
        /// area and mass velocity are worked out here from the gas flow (kg/h), tube length (mm),
        /// tubes wide and transverse pitch; nr is the estimated number of rows.
        /// </summary>
        public void HTCFinTube(double tod, double thk, double stod, double sltod, double ki, double rei, double pri, double ri,
            double ko, double reo, double pro, double ro, double k, double Pc, double Pw, double Tg, double Ts,
            string PitchType, string Service, double mu, double tl, int nw, double cp, double rho, int nr,
            double rhow, double wmv, double Tin, double Tout, double GasFlow)
        {
            System.Console.WriteLine("***************** HT Econ finned tube *******************");
            double hi = WaterSide(tod, thk, ki, rei, pri, rhow, wmv);
            double ad = nw * stod * tod * tl / 1000000;
            double an = ad - (tod + 2.0 * Input.FinDensity / 1000 * Input.FinHeight * Input.FinThk) * tl * nw / 1000000;
            // Acceleration of the gas over the bank: (1+B2)/4Nr . rho(1/rho_out - 1/rho_in), B = An/Ad
            double a = (1 + Math.Pow(an / ad, 2)) / (4.0 * nr) * (Tout - Tin) / (Tg + 273.15);
            double ho = Escoa(GasFlow / an, tod, stod * tod, sltod * tod, nr, PitchType, Input.FinType.Trim().ToUpper() == "SERRATED",
                mu, cp, pro, rho, Tg, Ts, a, k);
            Uo = Overall(ho, Input.FinUnitArea, tod, thk, hi, ri, ro, k);
            System.Console.WriteLine("hi,ho,U,draft/row,dp/mt=" + hi + "-" + ho + "-" + Uo + "-" + DraftLossPerRow + "-" + PressureDropPerMt);
        }

        /// <summary>
        /// Gilled tubes: the gills are solid annular fins on the root diameter Input.FinRootOD, rated
        /// by the ESCOA solid fin correlations at the given mass velocity (kg/m2.h) and a deep bank.
        /// </summary>
        public void HTCGillTube(double tod, double thk, double stod, double sltod, double ki, double rei, double pri, double ri,
            double ko, double reo, double pro, double ro, double k, double Pc, double Pw, double Tg, double Ts,
            string PitchType, string Service, double mu, double tl, int nw, double cp, double De, double gmv,
            double rhoN, double rhow, double wmv)
        {
            System.Console.WriteLine("***************** HT Econ gilled tube *******************");
            double hi = WaterSide(tod, thk, ki, rei, pri, rhow, wmv);
            // No row count is given: ESCOA's row factors C5 and C6 have levelled off by 10 rows.
            double ho = Escoa(gmv, Input.FinRootOD, stod * tod, sltod * tod, 10, PitchType, false,
                mu, cp, pro, rhoN * 273.15 / (Tg + 273.15), Tg, Ts, 0, k);
            Uo = Overall(ho, Input.FinUnitArea, tod, thk, hi, ri, ro, k);
            System.Console.WriteLine("hi,ho,U,draft/row,dp/mt=" + hi + "-" + ho + "-" + Uo + "-" + DraftLossPerRow + "-" + PressureDropPerMt);
        }

        /// <summary>
        /// Sets DraftLossPerRow and returns the gas side coefficient on the total finned area (fin
        /// efficiency included). gn in kg/m2.h on the net free area, dr root diameter and pitches in mm,
        /// a the acceleration term added to the friction factor.
        /// </summary>
        private double Escoa(double gn, double dr, double pt, double pl, int nr, string PitchType, bool serrated,
            double mu, double cp, double pr, double rho, double Tg, double Ts, double a, double k)
        {
            double lf = Input.FinHeight, tf = Input.FinThk, n = Input.FinDensity / 1000;  // fins per mm
            double df = dr + 2 * lf;
            double sf = 1 / n - tf;
            double re = gn / 3600 * dr / 1000 / mu;
            double c1 = 0.25 * Math.Pow(re, -0.35);
            double c2 = 0.07 + 8.0 * Math.Pow(re, -0.45);
            double c3 = serrated ? 0.55 + 0.45 * Math.Exp(-0.35 * lf / sf) : 0.35 + 0.65 * Math.Exp(-0.25 * lf / sf);
            double c4, c5, c6;
            if (PitchType.Trim().ToUpper() == "STAGGERED")
            {
                double e = Math.Exp(-0.15 * nr * nr);
                c4 = 0.11 * Math.Pow(0.05 * pt / dr, -0.7 * Math.Pow(lf / sf, serrated ? 0.20 : 0.23));
                c5 = 0.7 + (0.7 - 0.8 * e) * Math.Exp(-1.0 * pl / pt);
                c6 = 1.1 + (1.8 - 2.1 * e) * Math.Exp(-2.0 * pl / pt) - (0.7 - 0.8 * e) * Math.Exp(-0.6 * pl / pt);
            }
            else
            {
                double e = Math.Exp(-0.7 * nr);
                c4 = 0.08 * Math.Pow(0.15 * pt / dr, -1.1 * Math.Pow(lf / sf, serrated ? 0.15 : 0.20));
                c5 = 1.1 - (0.75 - 1.5 * e) * Math.Exp(-2.0 * pl / pt);
                c6 = 1.6 - (0.75 - 1.5 * e) * Math.Exp(-2.0 * Math.Pow(pl / pt, 2));
            }
            // Fin surface taken at the mean water temperature
            double j = c1 * c3 * c5 * Math.Sqrt(df / dr) * Math.Pow((Tg + 273.15) / (Ts + 273.15), 0.25);
            double f = c2 * c4 * c6 * Math.Sqrt(df / dr);
            DraftLossPerRow = RowLoss(f + a, gn, rho);
            double hc = j * gn * cp * Math.Pow(pr, -0.67);

            // Fin efficiency: a serrated segment as a straight fin of width FinSerrationWidth, a solid
            // fin as an annular fin by Schmidt's approximation; both with the tip area added to the length.
            double x;
            if (serrated)
            {
                double ws = Input.FinSerrationWidth;
                x = Math.Sqrt(2 * hc * (tf + ws) / (k * tf * ws) * 1000) * (lf + tf / 2) / 1000;
            }
            else
            {
                double rr = (df + tf) / dr;
                x = Math.Sqrt(2 * hc / (k * tf / 1000)) * dr / 2000 * (rr - 1) * (1 + 0.35 * Math.Log(rr));
            }
            double eff = Math.Tanh(x) / x;
            // fin and bare root areas per mm of tube
            double af = n * (2 * 0.7854 * (df * df - dr * dr) + Math.PI * df * tf);
            double ap = Math.PI * dr * (1 - n * tf);
            System.Console.WriteLine("re,gn,j,f,a,hc,FinEff=" + re + "-" + gn + "-" + j + "-" + f + "-" + a + "-" + hc + "-" + eff);
            return hc * (eff * af + ap) / (af + ap);
        }

        /// <summary>
        /// Water side: Dittus-Boelter coefficient (returned, kcal/m2.h.degC) and the friction loss
        /// PressureDropPerMt, Darcy factor by Swamee-Jain for commercial steel (roughness 0.045 mm).
        /// </summary>
        private double WaterSide(double tod, double thk, double ki, double rei, double pri, double rhow, double wmv)
        {
            double tid = tod - 2.0 * thk;
            double f = 0.25 / Math.Pow(Math.Log10(0.045 / (3.7 * tid) + 5.74 / Math.Pow(rei, 0.9)), 2);
            // f.G2/(2.rho.d) in Pa/m; 98066.5 Pa = 1 kg/cm2
            PressureDropPerMt = f * Math.Pow(wmv / 3600, 2) / (2 * rhow * tid / 1000) / 98066.5;
            return 0.023 * Math.Pow(rei, 0.8) * Math.Pow(pri, 0.4) * ki / tid * 1000;
        }

        /// <summary>
        /// Overall coefficient on the outside area At (m2 per metre of tube): gas film and fouling,
        /// tube wall, and water film and fouling scaled by At over the bore area.
        /// </summary>
        private double Overall(double ho, double At, double tod, double thk, double hi, double ri, double ro, double k)
        {
            double tid = tod - 2.0 * thk;
            return 1.0 / (1.0 / ho + ro + At * Math.Log(tod / tid) / (2 * Math.PI * k) + At / (Math.PI * tid / 1000) * (1.0 / hi + ri));
        }

        /// <summary>
        /// Loss of one row in inch WC, 4f.G2/2rho: G converted to lb/ft2.h, rho to lb/ft3.
        /// </summary>
        private double RowLoss(double f, double gmv, double rho)
        {
            return f * Math.Pow(gmv * 0.204816, 2) / (rho * 0.062428 * 1.083e9);
        }
    }
}
