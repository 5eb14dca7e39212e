/*
 * Computes saturated liquid properties at a temperature: IF97.Psat gives the pressure,
 * IF97.Region1 gives enthalpy, cp and specific volume, and the density from that volume then feeds
 * the viscosity and conductivity sums. Density must be set before those sums run.
 */
using System;

/*
 * Properties of saturated liquid water: IAPWS-IF97 region 1,
 * IAPWS 2008 viscosity and IAPWS 2011 thermal conductivity (no critical enhancement)
 */

namespace ZenriTia
{
    public class Water
    {
        public double Enthalpy;       // kcal/kg
        public double SpHeat;         // kcal/kg.degC
        public double DynViscosity;   // kg/m.s
        public double Conductivity;   // kcal/m.h.degC
        public double Density;        // kg/m3

        static readonly double[] H0 = { 1.67752, 2.20462, 0.6366564, -0.241605 };
        static readonly double[,] H = {
            { 5.20094e-1, 2.22531e-1, -2.81378e-1, 1.61913e-1, -3.25372e-2, 0, 0 },
            { 8.50895e-2, 9.99115e-1, -9.06851e-1, 2.57399e-1, 0, 0, 0 },
            { -1.08374, 1.88797, -7.72479e-1, 0, 0, 0, 0 },
            { -2.89555e-1, 1.26613, -4.89837e-1, 0, 6.98452e-2, 0, -4.35673e-3 },
            { 0, 0, -2.57040e-1, 0, 0, 8.72102e-3, 0 },
            { 0, 1.20573e-1, 0, 0, 0, 0, -5.93264e-4 } };
        static readonly double[] L0 = { 2.443221e-3, 1.323095e-2, 6.770357e-3, -3.454586e-3, 4.096266e-4 };
        static readonly double[,] L = {
            { 1.60397357, -0.646013523, 0.111443906, 0.102997357, -0.0504123634, 0.00609859258 },
            { 2.33771842, -2.78843778, 1.53616167, -0.463045512, 0.0832827019, -0.00719201245 },
            { 2.19650529, -4.54580785, 3.55777244, -1.40944978, 0.275418278, -0.0205938816 },
            { -1.21051378, 1.60812989, -0.621178141, 0.0716373224, 0, 0 },
            { -2.7203370, 4.57586331, -3.18369245, 1.1168348, -0.19268305, 0.012913842 } };

        /// <summary>
        /// Constructor of Water class
        /// </summary>
        public Water()
        {
            System.Console.WriteLine("***************** Water obj *******************");
        }

        /// <summary>
        /// Properties of saturated water at T degC
        /// </summary>
        public void Properties(double T)
        {
            double t = T + 273.15, cp, v;
            // Uses the saturation pressure at t, so the state lies on the liquid side of
            // saturation.
            Enthalpy = IF97.Region1(IF97.Psat(t), t, out cp, out v) / 4.1868;
            SpHeat = cp / 4.1868;
            Density = 1.0 / v;

            // Reduces temperature by 647.096 K and density by 322 kg/m3, the critical values.
            double tr = t / 647.096, d = Density / 322.0, s0 = 0, s1 = 0, s2 = 0;
            for (int i = 0; i < 4; i++)
                s0 += H0[i] / Math.Pow(tr, i);
            for (int i = 0; i < 6; i++)
                for (int j = 0; j < 7; j++)
                    s1 += H[i, j] * Math.Pow(1 / tr - 1, i) * Math.Pow(d - 1, j);
            // Dilute-gas term times the density factor; 1e-4 combines the 1e-6 Pa.s scale with the
            // factor 100, giving kg/m.s.
            DynViscosity = 1e-4 * Math.Sqrt(tr) / s0 * Math.Exp(d * s1);

            // s0 is reused for the conductivity dilute sum, so it must be cleared here.
            s0 = 0;
            for (int i = 0; i < 5; i++)
            {
                s0 += L0[i] / Math.Pow(tr, i);
                for (int j = 0; j < 6; j++)
                    s2 += L[i, j] * Math.Pow(1 / tr - 1, i) * Math.Pow(d - 1, j);
            }
            // Scale 1e-3 gives W/m.K; times 3.6/4.1868 gives kcal/m.h.degC, so 0.6 W/m.K becomes
            // about 0.516.
            Conductivity = 1e-3 * Math.Sqrt(tr) / s0 * Math.Exp(d * s2) * 3.6 / 4.1868;
        }
    }
}
