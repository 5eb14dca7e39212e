/*
 * Converts a gauge pressure in kgf/cm2 to absolute MPa, finds its saturation temperature with the
 * IF97 region 4 line, and takes saturated water enthalpy from region 1 and steam enthalpy from
 * region 2, dividing kJ/kg by 4.1868 to get kcal/kg. Steam keeps results in public fields and
 * keeps the absolute pressure in PAbs, which the two-argument Properties reuses after calling the
 * one-argument form. The static IF97 class holds the coefficient tables and equations, and Water
 * calls its Psat and Region1 too.
 */
using System;

/*
 * Saturated and superheated steam by IAPWS-IF97 (regions 1, 2 and 4)
 * pressure in kgf/cm2 gauge, temperature in degC, enthalpy in kcal/kg
 */

namespace ZenriTia
{
    public class Steam
    {
        public double SatTemp;
        /// <summary>
        /// Every Properties call sets this to the same value as SatTemp.
        /// </summary>
        public double StmSatTemp;
        public double SatEnthalpy;
        public double SatWaterEnthalpy;
        /// <summary>
        /// Equals SatEnthalpy after Properties(p); only Properties(p, T) replaces it with a
        /// superheated value.
        /// </summary>
        public double SuperEnthalpy;
        /// <summary>
        /// Kept from the last Properties(p) so that Properties(p, T) evaluates superheat at the
        /// same pressure.
        /// </summary>
        private double PAbs;   // MPa

        /// <summary>
        /// Constructor of Steam class
        /// </summary>
        public Steam()
        {
            System.Console.WriteLine("***************** Steam obj *******************");
        }

        /// <summary>
        /// Saturation temperature and enthalpies of water and steam at p kgf/cm2 gauge
        /// </summary>
        public void Properties(double p)
        {
            // Adds 1.0332 kgf/cm2 of atmosphere and converts at 0.0980665 MPa per kgf/cm2; p = 0
            // gives about 0.10132 MPa, where Tsat returns about 373.12 K, near 100 degC.
            PAbs = (p + 1.0332) * 0.0980665;
            double ts = IF97.Tsat(PAbs);
            SatTemp = ts - 273.15;
            StmSatTemp = SatTemp;
            SatWaterEnthalpy = IF97.Region1(PAbs, ts) / 4.1868;
            // Region 2 evaluated on the saturation line gives dry saturated steam.
            SatEnthalpy = IF97.H2(PAbs, ts) / 4.1868;
            // A caller that asks for no superheat still finds a usable value here.
            SuperEnthalpy = SatEnthalpy;
        }

        /// <summary>
        /// Saturation data at p kgf/cm2 gauge and the enthalpy of steam superheated to T degC
        /// </summary>
        public void Properties(double p, double T)
        {
            // Must run first, since it sets PAbs for the next line.
            Properties(p);
            SuperEnthalpy = IF97.H2(PAbs, T + 273.15) / 4.1868;
        }

        /// <summary>
        /// Enthalpy of saturated water at T degC, kcal/kg
        /// </summary>
        public double WaterEnthalpy(double T)
        {
            // Takes the saturation pressure at T, so the result is saturated liquid enthalpy.
            return IF97.Region1(IF97.Psat(T + 273.15), T + 273.15) / 4.1868;
        }
    }

    /// <summary>
    /// IAPWS-IF97 equations in MPa, K, kJ/kg, kJ/kg.K, m3/kg
    /// </summary>
    internal static class IF97
    {
        /// <summary>
        /// Specific gas constant of water in kJ/kg.K, so R*T comes out in kJ/kg.
        /// </summary>
        const double R = 0.461526;

        /// <summary>
        /// I1, J1 and N1 are paired by index; the Region1 loop runs over N1.Length, so I1 and J1
        /// need at least as many entries.
        /// </summary>
        static readonly int[] I1 = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 4, 4, 4, 5, 8, 8, 21, 23, 29, 30, 31, 32 };
        static readonly int[] J1 = { -2, -1, 0, 1, 2, 3, 4, 5, -9, -7, -1, 0, 1, 3, -3, 0, 1, 3, 17, -4, 0, 6, -5, -2, 10, -8, -11, -6, -29, -31, -38, -39, -40, -41 };
        static readonly double[] N1 = {
            0.14632971213167, -0.84548187169114, -0.37563603672040e1, 0.33855169168385e1, -0.95791963387872,
            0.15772038513228, -0.16616417199501e-1, 0.81214629983568e-3, 0.28319080123804e-3, -0.60706301565874e-3,
            -0.18990068218419e-1, -0.32529748770505e-1, -0.21841717175414e-1, -0.52838357969930e-4, -0.47184321073267e-3,
            -0.30001780793026e-3, 0.47661393906987e-4, -0.44141845330846e-5, -0.72694996297594e-15, -0.31679644845054e-4,
            -0.28270797985312e-5, -0.85205128120103e-9, -0.22425281908000e-5, -0.65171222895601e-6, -0.14341729937924e-12,
            -0.40516996860117e-6, -0.12734301741641e-8, -0.17424871230634e-9, -0.68762131295531e-18, 0.14478307828521e-19,
            0.26335781662795e-22, -0.11947622640071e-22, 0.18228094581404e-23, -0.93537087292458e-25 };

        /// <summary>
        /// Exponents and coefficients of the ideal-gas part of region 2, paired by index.
        /// </summary>
        static readonly int[] J0 = { 0, 1, -5, -4, -3, -2, -1, 2, 3 };
        static readonly double[] N0 = {
            -0.96927686500217e1, 0.10086655968018e2, -0.56087911283020e-2, 0.71452738081455e-1, -0.40710498223928,
            0.14240819171444e1, -0.43839511319450e1, -0.28408632460772, 0.21268463753307e-1 };
        /// <summary>
        /// Residual part of region 2; the H2 loop runs over N2.Length, pairing I2, J2 and N2 by
        /// index.
        /// </summary>
        static readonly int[] I2 = { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 4, 4, 4, 5, 6, 6, 6, 7, 7, 7, 8, 8, 9, 10, 10, 10, 16, 16, 18, 20, 20, 20, 21, 22, 23, 24, 24, 24 };
        static readonly int[] J2 = { 0, 1, 2, 3, 6, 1, 2, 4, 7, 36, 0, 1, 3, 6, 35, 1, 2, 3, 7, 3, 16, 35, 0, 11, 25, 8, 36, 13, 4, 10, 14, 29, 50, 57, 20, 35, 48, 21, 53, 39, 26, 40, 58 };
        static readonly double[] N2 = {
            -0.17731742473213e-2, -0.17834862292358e-1, -0.45996013696365e-1, -0.57581259083432e-1, -0.50325278727930e-1,
            -0.33032641670203e-4, -0.18948987516315e-3, -0.39392777243355e-2, -0.43797295650573e-1, -0.26674547914087e-4,
            0.20481737692309e-7, 0.43870667284435e-6, -0.32277677238570e-4, -0.15033924542148e-2, -0.40668253562649e-1,
            -0.78847309559367e-9, 0.12790717852285e-7, 0.48225372718507e-6, 0.22922076337661e-5, -0.16714766451061e-10,
            -0.21171472321355e-2, -0.23895741934104e2, -0.59059564324270e-17, -0.12621808899101e-5, -0.38946842435739e-1,
            0.11256211360459e-10, -0.82311340897998e1, 0.19809712802088e-7, 0.10406965210174e-18, -0.10234747095929e-12,
            -0.10018179379511e-8, -0.80882908646985e-10, 0.10693031879409, -0.33662250574171, 0.89185845355421e-24,
            0.30629316876232e-12, -0.42002467698208e-5, -0.59056029685639e-25, 0.37826947613457e-5, -0.12768608934681e-14,
            0.73087610595061e-28, 0.55414715350778e-16, -0.94369707241210e-6 };

        /// <summary>
        /// Ten coefficients of the saturation line, shared by Tsat and Psat.
        /// </summary>
        static readonly double[] N4 = {
            0.11670521452767e4, -0.72421316703206e6, -0.17073846940092e2, 0.12020824702470e5, -0.32325550322333e7,
            0.14915108613530e2, -0.48232657361591e4, 0.40511340542057e6, -0.23855557567849, 0.65017534844798e3 };

        // region 4: saturation temperature at p
        public static double Tsat(double p)
        {
            // Beta is p to the quarter power, with p in MPa, since region 4 reduces pressure by 1
            // MPa.
            double b = Math.Pow(p, 0.25);
            double e = b * b + N4[2] * b + N4[5];
            double f = N4[0] * b * b + N4[3] * b + N4[6];
            double g = N4[1] * b * b + N4[4] * b + N4[7];
            double d = 2 * g / (-f - Math.Sqrt(f * f - 4 * e * g));
            // Solves the second quadratic for temperature, giving kelvin.
            return (N4[9] + d - Math.Sqrt((N4[9] + d) * (N4[9] + d) - 4 * (N4[8] + N4[9] * d))) / 2;
        }

        // region 4: saturation pressure at T
        public static double Psat(double T)
        {
            // T in kelvin; theta shifts it by N4[8] over (T - N4[9]).
            double th = T + N4[8] / (T - N4[9]);
            double a = th * th + N4[0] * th + N4[1];
            double b = N4[2] * th * th + N4[3] * th + N4[4];
            double c = N4[5] * th * th + N4[6] * th + N4[7];
            // The root of A.x2 + B.x + C is written as 2C/(-B + sqrt(B2 - 4AC)); raising it to the
            // fourth power turns beta back into pressure in MPa.
            return Math.Pow(2 * c / (-b + Math.Sqrt(b * b - 4 * a * c)), 4);
        }

        // region 1 (liquid): enthalpy
        public static double Region1(double p, double T)
        {
            double cp, v;
            return Region1(p, T, out cp, out v);
        }

        // region 1 (liquid): enthalpy, with specific heat and specific volume
        public static double Region1(double p, double T, out double cp, out double v)
        {
            // The reducing values are 16.53 MPa and 1386 K; gp, gt and gtt collect the derivatives
            // of the dimensionless Gibbs energy by pi, by tau and twice by tau.
            double pi = p / 16.53, tau = 1386.0 / T, gp = 0, gt = 0, gtt = 0;
            for (int i = 0; i < N1.Length; i++)
            {
                double a = N1[i] * Math.Pow(7.1 - pi, I1[i]) * Math.Pow(tau - 1.222, J1[i]);
                gp -= a * I1[i] / (7.1 - pi);
                gt += a * J1[i] / (tau - 1.222);
                gtt += a * J1[i] * (J1[i] - 1) / ((tau - 1.222) * (tau - 1.222));
            }
            cp = -R * tau * tau * gtt;
            // R*T/p in kJ/kg per MPa equals 1e-3 m3/kg, hence the division by 1000.
            v = R * T / p * pi * gp / 1000.0;
            // Enthalpy in kJ/kg; callers divide by 4.1868.
            return R * T * tau * gt;
        }

        // region 2 (steam): enthalpy
        public static double H2(double p, double T)
        {
            // Enthalpy needs only the tau derivative, and the ideal part's log(pi) term drops out
            // of it, so p enters only the residual sum.
            double tau = 540.0 / T, gt = 0;
            for (int i = 0; i < N0.Length; i++)
                gt += N0[i] * J0[i] * Math.Pow(tau, J0[i] - 1);
            // Pressure is used directly because region 2 reduces it by 1 MPa; tau is shifted by
            // 0.5.
            for (int i = 0; i < N2.Length; i++)
                gt += N2[i] * Math.Pow(p, I2[i]) * J2[i] * Math.Pow(tau - 0.5, J2[i] - 1);
            return R * T * tau * gt;
        }
    }
}
