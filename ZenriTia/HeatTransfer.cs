using System;

/*
 * Calculates heat transfer parameters
 * for boiler design
 */

namespace ZenriTia
{
    public class HeatTransfer
    {
        // input values
        public double TubeOD;
        public double TubeID;
        public double TubeThk;
        public double TubeLength;
        public double TubeConductivity;
        public double ReInside;
        public double ReOutside;
        public double PrInside;
        public double PrOutside;
        public double NuInside;
        public double NuOutside;
        public double InsideCond;
        public double OutsideCond;
        public double Ri;
        public double Ro;
        public double Pc, Pw, Tg, Ts;
        private string BoilerType;

        /// <summary>
        /// Constructor of HeatTransfer class 
        /// </summary>
        public HeatTransfer()
        {
            System.Console.WriteLine("***************** HT obj *******************");
        }

        /// <summary>
        /// Stores the tube and flow data and prints HTCInside, HTCOutSide, Rm, Uo
        /// </summary>
        /// <param name="tod"> Tube outer diameter in mm</param>
        /// <param name="thk"> Tube thichness in mm</param>
        /// <param name="ki">Inner side conductivity</param>
        /// <param name="k"> Tube wall conductivity</param>
        /// <param name="rei"> Reynolds number for inner side</param>
        /// <param name="pri">PrandtNumber inner side</param>
        /// <param name="ri"> Thermal resistance inner side</param>
        /// <param name="ro"> Thermal resistance outer side</param>
        public void HTC(double tod, double thk, double ki, double k,
                            double rei, double pri, double ri, double ro, string BT, double TubeLength, double Pc, double Pw, double gasTemp, double TubeWallTemp)
        {
            System.Console.WriteLine("***************** HT htc *******************");
            TubeOD = tod;
            TubeThk = thk;
            InsideCond = ki;
            TubeConductivity = k;
            ReInside = rei;
            PrInside = pri;
            Ri = ri;
            Ro = ro;
            // Inner diameter is derived from the outer diameter and wall thickness, e.g. 50.8 - 2
            // * 3.2 = 44.4 mm. Hi and Rm read it, so it must be set before either is used.
            TubeID = TubeOD - (2.0 * TubeThk);
            BoilerType = BT;
            this.TubeLength = TubeLength;
            // Partial pressures are scaled by 1/100, e.g. 12 becomes 0.12. NonLuminousHTC reads
            // them through Hi, so they must be stored before the console lines below.
            this.Pc = Pc / 100;
            this.Pw = Pw / 100;
            Tg = gasTemp;
            Ts = TubeWallTemp;


            // Hi, Ho, Rm and Uo are recomputed on every read, and Uo reads Hi and Ho again. So
            // NonLuminousHTC runs and prints twice per call.
            System.Console.WriteLine("hi=" + Hi);
            System.Console.WriteLine("ho=" + Ho);
            System.Console.WriteLine("rm=" + Rm);
            System.Console.WriteLine("U=" + Uo);
            System.Console.WriteLine(TubeOD + "-" + TubeThk + "-" + TubeConductivity + "-" + ReInside  + "-" + PrInside + "-" + Ri + "-" + Ro + "-" +BoilerType  );
        }

        /// <summary>
        /// Inside Forced convection
        /// Reynold's Number considering Inner Diameter and Vapour properties 
        /// calculates inside forced convective HTC and adds the non-luminous radiation HTC
        /// </summary>
        public double Hi
        {
            get
            {
                // This is the Dittus-Boelter form Nu = 0.023 Re^0.8 Pr^0.4 for turbulent flow
                // inside the tube.
                NuInside = 0.023 * Math.Pow(ReInside, 0.8) * Math.Pow(PrInside, 0.4);
                // TubeID is in mm, so *1000 gives a coefficient per metre. For example, Nu 100, k
                // 0.05 and ID 44.4 give about 112.6.
                double ret1 = NuInside * InsideCond / TubeID * 1000;
                double ret2 = NonLuminousHTC();
                System.Console.WriteLine("hcinside,hn=" + ret1 + "-" + ret2);
                return (ret1 + ret2);
            }
        }

        /// <summary>
        /// Outside HTC
        /// returns a fixed value depending on the boiler type
        /// </summary>
        public double Ho
        {
            get
            {
                // The comparison ignores case and surrounding spaces. Every type other than
                // STEAMBOILER gets 800. BoilerType is set only by HTC, so HTC must run first.
                if ((BoilerType.ToUpper()).Trim() != "STEAMBOILER")
                    return 800;
                else 
                    return 8000;
            }
        }

        /// <summary>
        /// Thermal coonductive resistance
        /// </summary>
        public double Rm
        {
            // This is the wall resistance referred to the outer surface: (OD/2k)·ln(OD/ID). The
            // /1000 converts the mm radius to metres.
            get { return (TubeOD / 2 / TubeConductivity) * Math.Log(TubeOD / TubeID) / 1000; }

        }

        public double NonLuminousHTC()
        {
            // With no CO2 or water vapour the gas does not radiate. Returning here also keeps the
            // square root in Cgas from being zero in a divisor.
            if ((Pc + Pw) == 0) return 0;
            // Beam length is taken from the tube bore and length, both in mm, then /1000 gives
            // metres. For example, ID 44.4 and length 3000 give 3.6*44.4*3000/(12000+88.8)/1000 ≈
            // 0.0397.
            double beamLength = 3.6 * TubeID * TubeLength / (4.0 * TubeLength + 2 * TubeID) / 1000;
            double Cgas = (0.8 + 1.6 * Pw) * (1.0 - 0.38 * (Tg + 273) / 1000) * (Pc + Pw) / Math.Pow(((Pc + Pw) * beamLength), 0.5);
            double eGas = 0.9 * (1 - Math.Exp(-1 * Cgas * beamLength));
            // Temperatures are converted from Celsius to Rankine because the radiation constant is
            // in BTU units.
            double TgR = Tg * 1.8 + 32 + 460;  // converting to F then Rank
            double TsR = Ts * 1.8 + 32 + 460;
            // The fourth-power difference is divided by the temperature difference, so Tg must
            // differ from Ts. Equal temperatures give 0/0.
            double hn = 1.557E-09 * eGas * (Math.Pow(TgR, 4) - Math.Pow(TsR, 4)) / (TgR - TsR);
            hn *= 4.882;        // converting BTu/hrFt2Rank to W/m2-C
            System.Console.WriteLine("hn=" + hn);
            return hn;
        }

        /// <summary>
        /// Overall HTC
        /// calculates overall HTC  
        /// </summary>
        public double Uo        // overall HTC
        {
            get
            {
      
                // All resistances are referred to the outside area. Inside film and inside fouling
                // are therefore scaled by OD/ID.
                return 1.0 / ((1.0 / Ho) + Rm + ((1.0 / Hi) * (TubeOD / TubeID)) + Ro+ ( Ri*(TubeOD / TubeID)));
            }
        }


        #region PressureDrop for Downer and upwards
        /// <summary>
        /// Pressure Drop
        /// calculate Pressure Drop across the tubes 
        /// </summary>
        public double PressureDrop(double InletTemp, double OutletTemp, double GMV, double ID, double tubelength, double Rho,
            int NoOfTubes, double GasFlow, double InletDensity, double OutletDensity)
        {                   // pressure drop
            System.Console.WriteLine("PPPPPPPPPPPPPP PressureDrop PPPPPPPPPPPPPPPPPPPPP");
            InletTemp = InletTemp * 1.8 + 32;           // converting C to F
            OutletTemp = OutletTemp * 1.8 + 32;
            GMV = GMV / 4.884;                                  // converting Kg/M2-Sec to Lbm/ft2-sec
            ID = ID / 25.4;                            // converting mm to inches
            // Specific volume is 16/Rho. The 16 converts between kg/m3 and lb/ft3.
            double volf = 1.0 / Rho * 16;                       // specific volume
            tubelength = tubelength / 304.8;                         // converting mm to ft
            // The original-equation terms feed only PressLoss, which is printed but not returned.
            double PressLoss1 = 7.53E-05 * Math.Pow(GMV, 2) * (InletTemp + 460) * 1.05;
            double PressLoss2 = 6.667E-05 * Math.Pow(GMV, 2) * (InletTemp - OutletTemp);
            double visc = 0.0000085 * (InletTemp + OutletTemp) + 0.0190;
            double Fraict = 0.021 / Math.Pow((ID * GMV), 0.2) * Math.Pow(visc, 0.2);
            double PressLoss3 = 24.0 * Fraict * Math.Pow(GMV, 2) * tubelength * volf / (32.8 * ID * 5.204);
            double PressLoss = (PressLoss1 - PressLoss2 + PressLoss3) * 25.4;     // converting inches of water to mm of water
            double a, b, c, m, frictionFactor, flowPerTube;
            System.Console.WriteLine("in,out,gmv,id,len" + InletTemp + "-" + OutletTemp + "-" + GMV + "-" + ID + "-" + tubelength);
            System.Console.WriteLine("p1,p2,p3,p" + PressLoss1 + "-" + PressLoss2 + "-" + PressLoss3 + "-" + PressLoss);
            System.Console.WriteLine("Fn,vol=" + Fraict + "-" + volf);
            a = 0.022416308;
            b = 1.0264097;
            c = -0.2935978;
            // Friction factor is fitted as a function of the bore in inches, ID.
            frictionFactor = a * Math.Pow(b, ID) * Math.Pow(ID, c);
            System.Console.WriteLine("NoOfTubes,GasFlow,f=" + NoOfTubes + "-" + GasFlow + "-" + frictionFactor);
            // Per-tube flow is converted from kg/hr to lb/hr. NoOfTubes must be non-zero.
            flowPerTube = GasFlow / NoOfTubes * 2.204;					// givel flow is converted into lb/hr

            double Vin,Vout,PressLoss_in,PressLoss_out;

            // Velocity is in m/s. 0.7854 is pi/4, and 0.0254 turns the inch bore back into metres.
            // It is then multiplied by 3.281 to get ft/s.
            Vin = GasFlow / ( 3600.0 * InletDensity * NoOfTubes * 0.7854 * ID * ID * 0.0254 * 0.0254);
            Vout = GasFlow / (3600.0 * OutletDensity * NoOfTubes * 0.7854 * ID * ID * 0.0254 * 0.0254);
            Vin = Vin * 3.281;
            Vout = Vout * 3.281;

            // The inlet contraction is charged half a velocity head and the outlet expansion a
            // full one.
            PressLoss_in = 0.5 * (0.0624 * InletDensity) * Vin * Vin*12.0/3993.6;
            PressLoss_out =  (0.0624 * OutletDensity) * Vout * Vout*12.0/3993.6;

            System.Console.WriteLine("InletDensity,Vi=" + InletDensity + "-" + Vin);
            System.Console.WriteLine("OutletDensity,Vi=" + OutletDensity + "-" + Vout);
            System.Console.WriteLine("inlet,outlet loss=" + PressLoss_in + "-" + PressLoss_out);
            // Friction loss scales with flow squared and inversely with the fifth power of the
            // bore. Halving ID raises it 32 times.
            m = 0.000093 * frictionFactor * tubelength * flowPerTube * flowPerTube * volf / Math.Pow(ID, 5.0);
            System.Console.WriteLine("Pi with out 5di=" + m);
            //Calculate the total pressure drop for computing loss coefficient
            double entryExitLoss = PressLoss_in + PressLoss_out;

            System.Console.WriteLine("tubelength,FlowPerTube,vol,ID=" +  tubelength + "-" + flowPerTube + "-" + volf + "-" + ID);
            System.Console.WriteLine("PD as per original Eq==" + PressLoss);
            // The sum is converted from inches to mm of water column and given a 5% margin.
            m = (m + entryExitLoss) * 25.4*1.05;
            System.Console.WriteLine("PD as per Halvorsen Eq==" + m);
            return m;		//Total pressure loss across the tubes of a given pass !   in mmwc

        }
        #endregion
        #region PressureDrop for Horizontal
        /// <summary>
        /// Pressure Drop
        /// Parameter for Horizontal Boiler
        /// </summary>
        public double PressureDrop(double InletTemp, double OutletTemp, double GMV, double ID, double tubelength, double Rho,
              int NoOfTubes, double GasFlow, string Ferrules, string GasPasses, double InletDensity, double OutletDensity, string Ferrule,double FerruleThk)
        {                   // pressure drop
            System.Console.WriteLine("PPPPPPPPPPPPPP PressureDrop PPPPPPPPPPPPPPPPPPPPP");
            InletTemp = InletTemp * 1.8 + 32;           // converting C to F
            OutletTemp = OutletTemp * 1.8 + 32;
            GMV = GMV / 4.884;                                  // converting Kg/M2-Sec to Lbm/ft2-sec
            ID = ID / 25.4;                            // converting mm to inches
            // Ferrule thickness is converted to inches to match ID.
            FerruleThk=FerruleThk/25.4;
            double volf = 1.0 / Rho * 16;                       // specific volume
            tubelength = tubelength / 304.8;                         // converting mm to ft
            double PressLoss1 = 7.53E-05 * Math.Pow(GMV, 2) * (InletTemp + 460) * 1.05;
            double PressLoss2 = 6.667E-05 * Math.Pow(GMV, 2) * (InletTemp - OutletTemp);
            double visc = 0.0000085 * (InletTemp + OutletTemp) + 0.0190;
            double Fraict = 0.021 / Math.Pow((ID * GMV), 0.2) * Math.Pow(visc, 0.2);
            double PressLoss3 = 24.0 * Fraict * Math.Pow(GMV, 2) * tubelength * volf / (32.8 * ID * 5.204);
            double PressLoss = (PressLoss1 - PressLoss2 + PressLoss3) * 25.4;     // converting inches of water to mm of water
            double a, b, c, m, frictionFactor, flowPerTube;
            System.Console.WriteLine("in,out,gmv,id,len" + InletTemp + "-" + OutletTemp + "-" + GMV + "-" + ID + "-" + tubelength);
            System.Console.WriteLine("p1,p2,p3,p" + PressLoss1 + "-" + PressLoss2 + "-" + PressLoss3 + "-" + PressLoss);
            System.Console.WriteLine("Fn,vol=" + Fraict + "-" + volf);
            a = 0.022416308;
            b = 1.0264097;
            c = -0.2935978;
            frictionFactor = a * Math.Pow(b, ID) * Math.Pow(ID, c);
            System.Console.WriteLine("NoOfTubes,GasFlow,f,ID=" + NoOfTubes + "-" + GasFlow + "-" + frictionFactor + "-" + ID);
            flowPerTube = GasFlow / NoOfTubes * 2.204;					// givel flow is converted into lb/hr

            double Vin, Vout, PressLoss_in, PressLoss_out;

            // The check ignores case. Only "NOTPRESENT" removes the ferrule; any other value keeps
            // the given thickness.
            if (Ferrules.ToUpper() == "NOTPRESENT")
                FerruleThk = 0;

            // A ferrule narrows the inlet bore by twice its thickness, which raises the inlet
            // velocity. It leaves the outlet and the friction term unchanged.
            Vin = GasFlow / (3600.0 * InletDensity * NoOfTubes * 0.7854 * (ID-2*FerruleThk) * (ID-2*FerruleThk) * 0.0254 * 0.0254);
            Vout = GasFlow / (3600.0 * OutletDensity * NoOfTubes * 0.7854 * ID * ID * 0.0254 * 0.0254);
            Vin = Vin * 3.281;
            Vout = Vout * 3.281;

            PressLoss_in = 0.5 * (0.0624 * InletDensity) * Vin * Vin * 12.0 / 3993.6;
            PressLoss_out = (0.0624 * OutletDensity) * Vout * Vout * 12.0 / 3993.6;

            System.Console.WriteLine("InletDensity,Vi=" + InletDensity + "-" + Vin);
            System.Console.WriteLine("OutletDensity,Vi=" + OutletDensity + "-" + Vout);
            System.Console.WriteLine("inlet,outlet loss=" + PressLoss_in + "-" + PressLoss_out);
            m = 0.000093 * frictionFactor * tubelength * flowPerTube * flowPerTube * volf / Math.Pow(ID, 5.0);
            System.Console.WriteLine("Pi with out 5di=" + m);
            //Calculate the total pressure drop for computing loss coefficient
            double entryExitLoss = PressLoss_in + PressLoss_out;

            System.Console.WriteLine("tubelength,FlowPerTube,vol,ID=" + tubelength + "-" + flowPerTube + "-" + volf + "-" + ID);
            System.Console.WriteLine("PD as per original Eq==" + PressLoss);
            System.Console.WriteLine("PD as per Halvorsen Eq==" + m);
            // Considering the outlet losses

            System.Console.WriteLine("Ferrules=" + Ferrules);

            // Two passes count the outlet loss twice. Only the text "TWO", in any case, triggers it.
            if (GasPasses.ToUpper() == "TWO") // superheater outlet headers appear as intermediete headers in second pass and mixing the gases of pass-1 and pass2, hence the outlet losses will increase
                    entryExitLoss += PressLoss_out;

            // The same unit conversion and 5% margin are applied as in the downer/upward variant.
            m = (m + entryExitLoss) * 25.4 * 1.05;

            return m;		//Total pressure loss across the tubes of a given pass !  
        }

        #endregion
    }
}
