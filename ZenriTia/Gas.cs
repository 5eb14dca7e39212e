using System;

/*
 * Properties of the flue gas or waste gas of a Combustion, an ideal-gas mixture at 1 atm:
 * cp from per-species fits, viscosity by Chapman-Enskog and Wilke's rule, conductivity by the
 * modified Eucken factor and the Wassiljewa rule with Mason-Saxena's coefficients.
 * T in degC, cp in kcal/kg.degC, viscosity in kg/m.s, conductivity in kcal/m.h.degC
 */

namespace ZenriTia
{
    public class Gas
    {
        private Combustion Comb;
        public double SpHeat;
        public double Density;        // kg/m3 at T
        public double DynViscosity;
        public double Conductivity;
        public double NormalDensity;  // kg/Nm3 (0 degC, 1 atm)

        // Lennard-Jones diameter (Angstrom) and well depth e/k (K) in the order of
        // Combustion.MolarMass (SO2, SO3, O2, N2, H2O, CO, CO2, H2), from Svehla (NASA TR R-132);
        // SO3 from its critical point (490.9 K, 81.0 atm) by s = 2.44(Tc/Pc)^(1/3), e/k = 0.77Tc
        private static readonly double[] Sigma = { 4.112, 4.448, 3.467, 3.798, 2.641, 3.690, 3.941, 2.827 };
        private static readonly double[] EpsK = { 335.4, 378.0, 106.7, 71.4, 809.1, 91.7, 195.2, 59.7 };

        /// <summary>
        /// Constructor of Gas class; the normal density is valid at once
        /// </summary>
        public Gas(Combustion C)
        {
            System.Console.WriteLine("***************** Gas obj *******************");
            Comb = C;
            NormalDensity = MolarMassMix(Fractions()) / 22.414;
        }

        /// <summary>
        /// Sets SpHeat, Density, DynViscosity and Conductivity at T degC
        /// </summary>
        public void Properties(double T)
        {
            double[] y = Fractions();
            double t = T + 273.15;
            double[] mu = new double[8], k = new double[8];
            for (int i = 0; i < 8; i++)
            {
                // Chapman-Enskog with Neufeld's collision integral, Pa.s
                double Ts = t / EpsK[i];
                double Omega = 1.16145 * Math.Pow(Ts, -0.14874) + 0.52487 * Math.Exp(-0.77320 * Ts) + 2.16178 * Math.Exp(-2.43787 * Ts);
                mu[i] = 2.6693e-6 * Math.Sqrt(Combustion.MolarMass[i] * t) / (Sigma[i] * Sigma[i] * Omega);
                // modified Eucken: k = mu/M (1.32 cv + 1.77 R) = mu/M (1.32 cp + 0.45 R), W/m.K
                k[i] = mu[i] / Combustion.MolarMass[i] * (1.32 * MolarCp(i, t) + 0.45 * 8.314) * 1000;
            }
            double SumMu = 0, SumK = 0;
            for (int i = 0; i < 8; i++)
            {
                double d = 0;
                for (int j = 0; j < 8; j++)
                    d += y[j] * Math.Pow(1 + Math.Sqrt(mu[i] / mu[j]) * Math.Pow(Combustion.MolarMass[j] / Combustion.MolarMass[i], 0.25), 2)
                        / Math.Sqrt(8 * (1 + Combustion.MolarMass[i] / Combustion.MolarMass[j]));
                SumMu += y[i] * mu[i] / d;
                SumK += y[i] * k[i] / d;
            }
            NormalDensity = MolarMassMix(y) / 22.414;
            SpHeat = gas_cp(T);
            Density = NormalDensity * 273.15 / t;
            DynViscosity = SumMu;
            Conductivity = SumK * 0.8598;
            System.Console.WriteLine("Gas T,cp,rho,mu,k=" + T + "-" + SpHeat + "-" + Density + "-" + DynViscosity + "-" + Conductivity);
        }

        /// <summary>
        /// Specific heat at T degC, kcal/kg.degC
        /// </summary>
        public double gas_cp(double T)
        {
            double[] y = Fractions();
            double cp = 0;
            for (int i = 0; i < 8; i++)
                cp += y[i] * MolarCp(i, T + 273.15);
            return cp / MolarMassMix(y) / 4.1868;
        }

        /// <summary>
        /// Ideal-gas cp of species i at t K, kJ/kmol.K: SO2 and SO3 by NIST's Shomate equations,
        /// the others by the fits of Van Wylen and Sonntag (300 to 3500 K)
        /// </summary>
        private static double MolarCp(int i, double t)
        {
            double th = t / 100, s = t / 1000;
            switch (i)
            {
                case 0:
                    if (t < 1200) return 21.43049 + 74.35094 * s - 57.75217 * s * s + 16.35534 * s * s * s + 0.086731 / (s * s);
                    return 57.48188 + 1.009328 * s - 0.076290 * s * s + 0.005174 * s * s * s - 4.045401 / (s * s);
                case 1:
                    if (t < 1200) return 24.02503 + 119.4607 * s - 94.38686 * s * s + 26.96237 * s * s * s - 0.117517 / (s * s);
                    return 81.99008 + 0.622236 * s - 0.122440 * s * s + 0.008294 * s * s * s - 6.703688 / (s * s);
                case 2: return 37.432 + 0.020102 * Math.Pow(th, 1.5) - 178.57 * Math.Pow(th, -1.5) + 236.88 * Math.Pow(th, -2);
                case 3: return 39.060 - 512.79 * Math.Pow(th, -1.5) + 1072.7 * Math.Pow(th, -2) - 820.40 * Math.Pow(th, -3);
                case 4: return 143.05 - 183.54 * Math.Pow(th, 0.25) + 82.751 * Math.Pow(th, 0.5) - 3.6989 * th;
                case 5: return 69.145 - 0.70463 * Math.Pow(th, 0.75) - 200.77 * Math.Pow(th, -0.5) + 176.76 * Math.Pow(th, -0.75);
                case 6: return -3.7357 + 30.529 * Math.Pow(th, 0.5) - 4.1034 * th + 0.024198 * th * th;
                default: return 56.505 - 702.74 * Math.Pow(th, -0.75) + 1165.0 / th - 560.70 * Math.Pow(th, -1.5);
            }
        }

        // mole fractions in the order of Combustion.MolarMass
        private double[] Fractions()
        {
            double[] y = { Comb.SO2ByVol, Comb.SO3ByVol, Comb.O2ByVol, Comb.N2ByVol, Comb.H2OByVol, Comb.COByVol, Comb.CO2ByVol, Comb.H2ByVol };
            for (int i = 0; i < 8; i++)
                y[i] /= 100;
            return y;
        }

        private static double MolarMassMix(double[] y)
        {
            double mm = 0;
            for (int i = 0; i < 8; i++)
                mm += y[i] * Combustion.MolarMass[i];
            return mm;
        }
    }
}
