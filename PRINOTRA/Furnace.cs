/*
 * Sizes one or more cylindrical boiler furnaces from a heat load and estimates the temperature of
 * the gas leaving them. Initialize loads the design tables, splits the net heat input across
 * enough furnaces, and picks a diameter and length from the per-furnace input. Run can then
 * re-read the diameter from a table and size the reversal chamber, before computing the code
 * minimum diameter, the volumetric heat release and the exit gas temperature. FEGT reads ID,
 * Length, Qty and the chamber dimensions set by the earlier steps. It also relies on
 * gas.Properties having been called, since that call changes the Density, SpHeat and other values
 * read after it.
 */
using System;
using ZenriTia;
namespace PRINOTRA
{
    public class Furnace
    {
        private HeatLoad HL;
        private InputData Input;
        private Gas gas;
        /// <summary>
        /// id and length are furnace diameter and length in millimetres, because the area and
        /// volume formulas divide by 1e6 or 1e9 to reach metric units; rcid and rclength are the
        /// same for the reversal chamber.
        /// </summary>
        private double Qinput, id, rcid;
        private double Area, length, rclength;
        /// <summary>
        /// qty is the number of furnaces sharing HL.NetHeatInput; rcqty is the number of reversal
        /// chambers.
        /// </summary>
        private int qty, rcqty;

        //input arrays
        private double[] HeatInputArray, IDLiquidArray, IDSolidArray;
        /// <summary>
        /// These arrays stay null until FurnaceData and LoadVsFurnace fill them, so interpol calls
        /// on them need those methods to have run.
        /// </summary>
        private double[] LoadArray, FurnDiaFactor;

        //outputs
        public double NetHeatInputPerFurnace, CodeMinFurnaceID, TotalArea, VRR, ExitGasTemp, AdiabaticTemp;
        
        /// <summary>
        /// Only prepares the sizing; Run must be called separately to fill the output fields.
        /// </summary>
        public Furnace(InputData I, HeatLoad Hl,Gas gas)
        {
            Input = I;
            HL = Hl;
            this.gas = gas;
            Initialize();
        }

        /// <summary>
        /// Sizes the furnace and runs the full calculation at once, so the outputs are ready when
        /// construction returns.
        /// </summary>
        public Furnace(InputData I, HeatLoad Hl, Gas gas, Object caller)
        {
            System.Console.WriteLine("****************** Furnace Start ***************");
            Input = I;
            HL = Hl;
            this.gas = gas;
            Initialize();
            Run(caller);
        }

        /// <summary>
        /// For other callers the diameter from Initialize, or one set through ID, is kept, and the
        /// chamber dimensions are not recomputed. The steps must stay in this order: GetVRR resets
        /// NetHeatInputPerFurnace, and FEGT needs the final ID and chamber sizes.
        /// </summary>
        public void Run(Object caller)
        {
            System.Console.WriteLine("****************** Furnace RUN ***************");
            System.Console.WriteLine("Obj=" + caller.GetType());
            System.Console.WriteLine("Net heat input furn test,per furnace=" + HL.NetHeatInput + "-" + NetHeatInputPerFurnace);
            // Matched against the uppercased full type name, so only an instance of that form
            // class triggers the table lookup.
            if (caller.GetType().ToString().ToUpper() == "PRINOTRA.NEWPROJECTFORM")
            {
                if (Input.FuelType.ToUpper().Trim() != "SOLID")
                    id = interpol(HeatInputArray, IDLiquidArray, NetHeatInputPerFurnace);
                else
                    id = interpol(HeatInputArray, IDSolidArray, NetHeatInputPerFurnace);
                GetReversalChamberDim();
            }
            System.Console.WriteLine(ExitGasTemp);
            GetCodeMinFurnaceID();
            GetVRR();
            FEGT();
        }

        /// <summary>
        /// FurnaceData runs first because the solid-fuel branch interpolates in its tables straight
        /// away.
        /// </summary>
        public void Initialize()
        {
            FurnaceData();
            qty = 1;
            if (Input.FuelType.ToUpper().Trim().Equals("SOLID"))
            {
                if (HL.NetHeatInput > 6.05e+6)
                {
                    // For example, 13e6 non-solid input gives (int)1.32 + 1 = 2 furnaces of 6.5e6
                    // each; the +1 also applies to a whole quotient, so 19.7e6 gives 3. An input
                    // equal to the limit keeps one furnace.
                    qty = (int)(HL.NetHeatInput / 6.05e+6) + 1;
                    System.Console.WriteLine("qty,nhi furn,fuel=" + Qty + "-" + NetHeatInputPerFurnace + "-" + Input.FuelType);
                }
                NetHeatInputPerFurnace = HL.NetHeatInput / Qty;
                id = interpol(HeatInputArray, IDSolidArray, NetHeatInputPerFurnace);
            }
            else
            {
                // The non-solid branch leaves id unset; Run fills it from the liquid table for the
                // new-project caller, or the block below sets it.
                if (HL.NetHeatInput > 9.85e+6)
                {
                    qty = (int)(HL.NetHeatInput / 9.85e+6) + 1;
                    System.Console.WriteLine("qty,nhi furn,fueltype=" + Qty + "-" + NetHeatInputPerFurnace + "-" + Input.FuelType);
                }
                NetHeatInputPerFurnace = HL.NetHeatInput / Qty;
                System.Console.WriteLine("NetHeatInputPerFurnace=" + NetHeatInputPerFurnace);
            }
            System.Console.WriteLine("id=" + id);

            // This is a step table, not an interpolation: 2e6 per furnace gives 3900 mm, and any
            // input from 4.92e6 upward gives 5100 mm, because the last two branches agree.
            if (NetHeatInputPerFurnace < 650000)
                length = 2500;
            else if (NetHeatInputPerFurnace < 1250000)
                length = 3000;
            else if (NetHeatInputPerFurnace < 1900000)
                length = 3400;
            else if (NetHeatInputPerFurnace < 2600000)
                length = 3900;
            else if (NetHeatInputPerFurnace < 4920000)
                length = 4600;
            else if (NetHeatInputPerFurnace < 7400000)
                length = 5100;
            else if (NetHeatInputPerFurnace >= 7400000)
                length = 5100;
            System.Console.WriteLine("len=" + length);

            // Hot-water and other non-steam boilers under 1.2e6 per furnace take their size from
            // fuel consumption instead. For example, a consumption of 100 gives id ≈
            // 0.135·4.64·1100 ≈ 689 mm and length = 0.2·10·1300 = 2600 mm. Run may later replace
            // id, but not length.
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER" && NetHeatInputPerFurnace < 1200000)
            {
                id = 0.135 * Math.Pow(HL.FuelConsumption, 0.3333) * 1000*1.1;
                length = 0.2 * Math.Pow(HL.FuelConsumption, 0.5) * 1000*1.3;
            }
        }

        /// <summary>
        /// Needs ID and Qty already set. The chamber diameter is the square root of the scaled sum
        /// of gas flow and total furnace cross-section, with one chamber 600 mm long.
        /// </summary>
        public void GetReversalChamberDim()
        {
            double tempGasFlow = HL.GasFlow / 11/ 3600;
            double tempImpingementArea = 0.7854 * ID * ID * Qty;
            RCQty = 1;
            
                rcid = Math.Pow(2.6743075453677174 * (tempGasFlow + tempImpingementArea) * 1.3, 0.5);
                RCLength = 600;
        }

        /// <summary>
        /// Also overwrites the Area field on each read. The dry-back test is case-sensitive, and
        /// any other BackEnd value adds the chamber shell and its end disc, shared equally across
        /// the furnaces.
        /// </summary>
        public double GrossArea
        {
            get
            {
                Area = Math.PI * ID * Length/ 1000000; //sqrm
                Console.WriteLine("id,len=" + ID + "-" + Length);
                Console.WriteLine("Backend=" + Input.BackEnd);
                if (Input.BackEnd == "DRYBACK")
                    return Area;
                Area = Area + ((Math.PI * RCID * RCLength + 0.7854 * RCID * RCID) * RCQty) / 1000000.0 / Qty;
                return Area;
            }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }
        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }
        public int RCQty
        {
            get { return rcqty; }
            set { rcqty = value; }
        }
        /// <summary>
        /// Setting ID before Run lets a caller other than the new-project form fix the diameter,
        /// because only that caller's Run replaces it.
        /// </summary>
        public double ID
        {
            get { return id; }
            set { id = value; }
        }
        public double RCID
        {
            get { return rcid; }
            set { rcid = value; }
        }

        public double RCLength
        {
            get { return rclength; }
            set { rclength = value; }
        }

        /// <summary>
        /// The comparisons are exact and case-sensitive, so lowercase or padded fuel names fall
        /// through to 46.
        /// </summary>
        public double FuelFactor
        {
            get
            {
                double val;
                if (Input.FuelType.Equals("LIQUID") || Input.FuelType.Equals("OIL"))
                    val = 38.0;
                else if (Input.FuelType.Equals("GAS"))
                    val = 52.4;
                else val = 46; //solid fuel
                return val;
            }
        }

        //Load vs Furnace diameter multiplying factor
        private void LoadVsFurnace()
        {
            // This maps a load fraction to a diameter factor. Through interpol, 1.2 returns the
            // last factor, 1.50, and 0.1 extrapolates the first segment to 0.6 − 1.4·0.15 = 0.39.
            LoadArray = new double[] { 0.25, 0.5, 0.75, 1.0 };
            FurnDiaFactor = new double[] { 0.60, 0.95, 1.27, 1.50 };
        }

        //design data
        private void FurnaceData()
        {
            // These are heat-input breakpoints in ascending order, paired by index with inner
            // diameters in mm for liquid and solid fuels.
            HeatInputArray = new double[] { 150000, 305000, 620000, 1230000, 1850000, 2500000, 3080000, 3700000, 4310000, 4920000,5550000,6200000,7400000,9220000,9850000 };
            IDLiquidArray = new double[] { 400, 450, 550, 660, 750, 825, 900, 950, 1000, 1040,1100,1150,1250, 1370,1420};
            IDSolidArray = new double[] { 600, 650, 700, 800, 900, 1050, 1150, 1250,1320,1450,1600,1700};
        }

        /// <summary>
        /// Scans from index 1 for the first x[i] above a and interpolates linearly between points
        /// i−1 and i. An exact match returns y[i], values below x[0] extrapolate along the first
        /// segment, and values past the last x return the last y reached. x must be ascending with
        /// at least two entries. For example, a = 1,000,000 on the liquid table gives 550 +
        /// 110/610000·380000 ≈ 618.5 mm.
        /// </summary>
        public double interpol(double[] x, double[] y, double a)
        {
            double val = 0, m, n, o, p;
            var searching = 1;
            var i = 1;
            do
            {
                val = y[i];
                if (a < x[i])
                {
                    m = x[i];
                    n = x[i - 1];
                    o = y[i];
                    p = y[i - 1];
                    val = p + ((o - p) / (m - n) * (a - n));
                    searching = 0;
                }
                else if (a == x[i])
                {
                    val = y[i];
                    searching = 0;
                }
                i = i + 1;
                Console.WriteLine("i,x.Length=" + i + "-" + x.Length);
            }
            while (searching != 0 && i < x.Length);
            return val;
        }

        private void GetVRR()
        {
            // Converts mm³ to m³, so VRR is heat input per cubic metre of a single furnace.
            var furnaceVolume = 0.7854 * ID * ID * Length / (1000.0 * 1000 * 1000);
            NetHeatInputPerFurnace = HL.NetHeatInput / Qty;
            VRR = NetHeatInputPerFurnace / (furnaceVolume);
            Console.WriteLine("FurnVol,NetHeatInputPerFurnace,VRR=" + furnaceVolume + "-" + NetHeatInputPerFurnace + "-" + VRR);
        }

        private void GetCodeMinFurnaceID()
        {
            // The input is treated as kcal/h and converted to MW (4186 J/kcal over 3.6e9 J per
            // MWh), so 5e6 gives about 5.81 MW.
            double x = NetHeatInputPerFurnace * 4186 / 3.6e+9;
            double a, b, c, d, e, f, g, h, i;

            if (Input.FuelType.Trim().ToUpper() == "SOLID")
            {
                a = 220.0; b = 1155.7917; c = -1461.1701; d = 1072.3507; e = -437.2526; f = 103.34028; g = -14.046875; h = 1.0173611; i = -0.030381944;
                CodeMinFurnaceID = a + b * x + c * Math.Pow(x, 2) + d * Math.Pow(x, 3) + e * Math.Pow(x, 4) + f * Math.Pow(x, 5) + g * Math.Pow(x, 6) + h * Math.Pow(x, 7) + i * Math.Pow(x, 8);  //in mm
            }
            else
            {
                a = 0.011612159; b = -0.0095943806; c = 0.051474317; 
                // A reciprocal power fit; at x ≈ 5.81 it gives 1/(0.011612 − 0.0105) ≈ 900 mm.
                CodeMinFurnaceID = 1 / (a + b * Math.Pow(x, c));
            }

            Console.WriteLine("x,CodeMinFurnaceID=" + x + "-" + CodeMinFurnaceID);
        }

        public void FEGT()
        {
            // tg is the assumed exit gas temperature in °C; each pass replaces it with the
            // computed exit temperature.
            var tg = 1000.0;
            var emissivity = 0.9;
            var wallTemp = 0.0;
            var mrt = 0.0;
            var beamLength = 0.0;
            var DiaFact = 1.0;

            var qc1 = 0.0;
            var qc2 = 0.0;
            var qc = 0.0;
            var qh2o1 = 0.0;
            var qh2o2 = 0.0;
            var qh2o = 0.0;
            var cnt = 0;
            var a = 0.0;
            var qrr = 0.0;

            //Flame
            var T1 = 1000.0;
            var FlameTemp = 1000.0;
            var T = 0.0;
            var e1 = 0.85;
            var fl = 0.0;
            var fd = 0.0;
            var fa = 0.0;
            var G4 = 0.0;
            var G3 = 0.0;
            var FlameRadiation = 0.0;

            //Convection
            var deltaT1 = 0.0;
            var deltaT2 = 0.0;
            var LmtdFurn = 0.0;
            var ConvectionTempFurn = 0.0;
            var FreeGasArea = 0.0;
            var GasMassVelocity = 0.0;
            var GasNormalFlow = 0.0;
            var GasVelocity = 0.0;
            var Rei = 0.0;
            var Pri = 0.0;
            var Ksi = 0.0;
            var Nu = 0.0;
            var Nu1 = 0.0;
            var lam = 0.0;
            var hc = 0.0;
            var ConvectiveHeatLoad = 0.0;
            var convectiveArea = 0.0;
            var tempReverseChamberImpingement = 0.0;

            // Must run before the loop, because the mean radiating temperature and the LMTD both
            // read AdiabaticTemp.
            GetAdiabaticTemp();
            // Runs exactly five passes with no convergence test.
            do
            {
                // Averages T⁴ over the range from tg to the adiabatic temperature: (T1⁵ −
                // T2⁵)/(5ΔT), then takes the fourth root. Using kelvin in the powers and °C in the
                // difference is consistent, because the difference is the same in both.
                mrt = Math.Pow((0.2 * (Math.Pow(AdiabaticTemp + 273, 5) - Math.Pow(tg + 273, 5))) / (AdiabaticTemp - tg), 0.25) - 273;
                double mrtK = mrt + 273;

                // Uses 3.6·V/A for a cylinder with both ends counted, converted to metres; D =
                // 1000 and L = 4600 give about 0.81 m.
                beamLength = 3.6 * ID * Length / (4 * Length + 2 * ID)/1000;
                Console.WriteLine("MRT,BeamLength=" + mrt + "-" + beamLength);

                LoadVsFurnace();

                // The water or saturation temperature T and the wall temperature depend on the
                // boiler type. For example, water at 70→90 gives T = 80 and wall = 180. DiaFact is
                // looked up from part-load over full-load flow or steam capacity.
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                {
                    wallTemp = (Input.WaterInletTemp + Input.WaterOutletTemp) / 2 + 100;
                    T = (Input.WaterInletTemp + Input.WaterOutletTemp) / 2;
                    DiaFact = interpol(LoadArray, FurnDiaFactor, Input.WaterFlow / Input.WaterFlowFullLoad);
                    Console.WriteLine("Water,Water Full,DiaFac" + Input.WaterFlow + "-" + Input.WaterFlowFullLoad + "-" + DiaFact);
                }
                else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                {
                    wallTemp = Input.WaterOutletTemp + 100;
                    T = Input.WaterOutletTemp;
                    DiaFact = interpol(LoadArray, FurnDiaFactor, Input.WaterFlow / Input.WaterFlowFullLoad);
                }
                else
                {
                    wallTemp = HL.SatTemp + 50;
                    DiaFact = interpol(LoadArray, FurnDiaFactor, Input.StmCapacity / Input.StmCapacityFullLoad);
                    T = HL.SatTemp;
                }

                // CO₂ gas radiation per m²: an emissivity term from the
                // partial-pressure–beam-length product, times the difference between gas and wall
                // temperature powers. The factor 1.163 converts kcal/h to W.
                qc1 = 8.9 * emissivity * 1.163 * Math.Pow((HL.Comb.CO2ByVol / 100 * beamLength), 0.4);
                qc2 = Math.Pow(mrtK / 100, 3.2) - Math.Pow((wallTemp + 273) / 100, 3.2) * Math.Pow(mrtK / 100, 0.65);
                qc = qc1 * qc2;

                qh2o1 = emissivity * 1.163 * (40 - 73 * HL.Comb.H2OByVol / 100 * beamLength) * Math.Pow(HL.Comb.H2OByVol / 100 * beamLength, 0.6);
                // The water-vapour exponent grows with the vapour partial-pressure–beam-length
                // product, so both the gas and wall terms use the same power a.
                a = 2.32 + 1.37 * Math.Pow(HL.Comb.H2OByVol / 100 * beamLength, 0.333);
                qh2o2 = Math.Pow(mrtK / 100, a) - Math.Pow((wallTemp + 273) / 100, a);
                qh2o = qh2o1 * qh2o2;

                // Case-sensitive, so only the exact string "GAS" skips this block. When G4 is not
                // positive, the inner loop is skipped and FlameTemp keeps the value from the
                // previous pass.
                if (Input.FuelType != "GAS")
                {
                    T1 = 1000.0;
                    e1 = 0.85;
                    fl = 0.2 * Math.Pow(HL.FuelConsumption, 0.5);
                    fd = 0.13 * Math.Pow(HL.FuelConsumption, 0.3333);
                    fa = fl / 2 * fd / 2 * 3.14;
                    G3 = HL.GasFlow / 3600 / (5.670e-8 * e1 * emissivity * fa);
                    G4 = 1000 * (HL.NetHeatInput / HL.GasFlow - gas.gas_cp(T1 / 2) * T1);
                    if (G4 > 0)
                    {
                        do
                        {
                            FlameTemp = Math.Pow(G3 * G4 - Math.Pow(wallTemp + 273, 4), 0.25);
                            // Damped iteration: T1 moves halfway toward each new flame temperature
                            // until the two are within 10°.
                            T1 = (FlameTemp + T1) / 2;
                        } while (Math.Abs(FlameTemp - T1) > 10);
                    }
                    FlameRadiation = e1 * emissivity * 0.00567 * fa * 1000 * (Math.Pow((FlameTemp + 273) / 100, 4) - Math.Pow((wallTemp + 273) / 100, 4));
                    Console.WriteLine("G3,G4,FlameTemp,FlameRadiation=" + G3 + "-" + G4 + "-" + FlameTemp + "-" + FlameRadiation);
                    Console.WriteLine("fl,fd,fa=" + fl + "-" + fd + "-" + fa);
                }

                deltaT1 = (AdiabaticTemp - T);
                deltaT2 = (tg - T);
                // Log-mean temperature difference against the water. For example, adiabatic 1800,
                // tg 1000 and T 180 give 800/ln(1620/820) ≈ 1175, so ConvectionTempFurn ≈ 1355.
                LmtdFurn = (deltaT1 - deltaT2) / Math.Log(deltaT1 / deltaT2);
                ConvectionTempFurn = T + LmtdFurn;

                // Gas properties at the mean convection temperature feed the Reynolds, Prandtl and
                // hc values below.
                gas.Properties(ConvectionTempFurn);

                // ID is in mm, so ID² is in mm² and dividing by 1e6 gives m² across all furnaces in
                // parallel.
                FreeGasArea = 0.7854 * ID * ID * Qty/1000000;//m2
                GasMassVelocity = (HL.GasFlow / 3600) / FreeGasArea;
                GasNormalFlow = HL.GasFlow / gas.NormalDensity;
                GasVelocity = HL.GasFlow / (3600 * gas.Density * FreeGasArea);
                // Reynolds number uses the inner diameter in metres, and Ksi is the
                // diameter-to-length ratio. Both are dimensionless, since ID and Length are in the
                // same unit.
                Rei = GasMassVelocity * (ID / 1000) / gas.DynViscosity;
                Pri = gas.SpHeat * gas.DynViscosity / gas.Conductivity * 3600;
                Ksi = ID / Length;

                //laminar flow
                if (Rei < 2300)
                {
                    // The two Rei tests are exclusive. For short tubes (Ksi > 0.1), the larger of
                    // two developing-flow correlations is kept.
                    Nu = 3.65 + (0.19 * Math.Pow(Rei * Pri * Ksi, 0.8)) / (1 + (0.117 * Math.Pow(Rei * Pri * Ksi, 0.467)));
                    if (Ksi > 0.1)
                    {
                        Nu = 0.664 * Math.Pow(Pri, 0.3333) * Math.Pow((Rei * Ksi), 0.5);
                        Nu1 = Math.Pow((Math.Pow(3.66, 3) + Math.Pow(1.61, 3) * Rei * Pri * Ksi), 0.3333);
                        Nu = Math.Max(Nu, Nu1);
                    }
                }
                //turbulent flow
                if (Rei >= 2300)
                {
                    // Turbulent branch: a Gnielinski form whose friction factor comes from the
                    // log10(Re) expression, with the (1 + Ksi^(2/3)) entry correction.
                    lam = Math.Pow((1.82 * Math.Log10(Rei) - 1.64), (-2)) / 8;
                    Nu = lam * (Rei - 1000) * Pri
                        / (1 + 12.7 * Math.Pow(lam, 0.5) * (Math.Pow(Pri, (2.0 / 3)) - 1)) * (1 + Math.Pow(Ksi, (2.0 / 3)));
                    //Nu designed the  high Rey>2300 and <10000 and small Gamma = D/L < 1, and large Gamma > 0.1
                    if (Rei >= 2300 && Rei < 10000 && Ksi > 0.1 && Ksi < 1)
                    {
                        Nu = 0.664 * Math.Pow(Pri, 0.3333) * Math.Pow((Rei * Ksi), 0.5);
                        Nu1 = Math.Pow((Math.Pow(3.66, 3) + Math.Pow(1.61, 3) * Rei * Pri * Ksi), 0.3333);
                        Nu = Math.Max(Nu, Nu1);
                    }
                }
                // Converts the Nusselt number back to a film coefficient over the diameter in
                // metres.
                hc = (Nu * gas.Conductivity) / (ID / 1000);

                if (Input.BackEnd != "DRYBACK")
                {

                    double tempImpingementArea = 0.785 * RCID * RCID * RCQty/1e+6;// Value can be changed to a diff size based on input from customer
                    // Recovers the chamber diameter in metres from its area, so the Nusselt ratio
                    // compares a combined furnace diameter, ID·DiaFact·√Qty, with the chamber.
                    double tempImpingementAreaDia = Math.Pow((tempImpingementArea / 0.785), 0.5);
                    double tempImpingementDia = ID*DiaFact*(Math.Pow(Qty, 0.5))/1000;
                    Console.WriteLine("ImpingementArea,ImpingementAreaDia,ImpingementDia=" + tempImpingementArea + "-" + tempImpingementAreaDia + "-" +tempImpingementDia);

                    double Tempimpingement_VReyo = GasMassVelocity * tempImpingementDia / gas.DynViscosity;
                    double tempImpingement_VNuo = 1.85 * Math.Pow(Tempimpingement_VReyo, 0.695) * Math.Pow(Pri, 0.333) * Math.Pow(tempImpingementDia / tempImpingementAreaDia, 1.05);
                    double Tempimpingement_Hc = tempImpingement_VNuo * gas.Conductivity / tempImpingementDia;
                    // Impingement heat on the rear wall, over the combined furnace cross-section,
                    // driven by the convection-to-wall temperature difference.
                    tempReverseChamberImpingement = Tempimpingement_Hc * (0.785 * tempImpingementDia * tempImpingementDia) * (ConvectionTempFurn - wallTemp);
                    // Sums all furnace shells, the chamber shell and a chamber end term. TotalArea
                    // then adds the chamber disc, so radiation sees one more surface than
                    // convection.
                    convectiveArea = (3.14 * ID * Length*Qty + 3.14 * RCID * RCLength*RCQty + 0.25905*RCID*RCID*RCQty) / 1e+6;
                    TotalArea = convectiveArea + 0.785 * RCID * RCID * RCQty/1e+6; // area of backend
                }
                else // a dry back transfers heat through its furnace tubes alone
                    TotalArea = convectiveArea = 3.14 * ID * Length * Qty / 1e+6;
                ConvectiveHeatLoad = hc * convectiveArea * (ConvectionTempFurn - wallTemp);
                // In dry back the impingement term is still 0 from its declaration, so only tube
                // convection counts.
                ConvectiveHeatLoad = ConvectiveHeatLoad + tempReverseChamberImpingement;
                // The factor 0.86 turns W/m² back into kcal/h, which matches the kcal/h budget
                // below.
                qrr = ((qc + qh2o) * 0.86 * TotalArea);

                double TotalHeatLoad = (qrr + ConvectiveHeatLoad); //kcal/hr
                double HeatInExhGases = HL.NetHeatInput - TotalHeatLoad; //kcal/hr
                gas.Properties(tg);
                // Cp is first taken at the old tg, then at this first estimate, and the exit
                // temperature is recomputed once with the second value.
                double FurnExitTemp = HeatInExhGases / (HL.GasFlow * gas.SpHeat) + 30;
                gas.Properties(FurnExitTemp);
                FurnExitTemp = HeatInExhGases / (HL.GasFlow * gas.SpHeat) + 30;
                Console.WriteLine("TotalHeatLoad,HeatInExhGases,FurnExitTemp=" + TotalHeatLoad + "-" + HeatInExhGases + "-" + FurnExitTemp);

                // Caps the exit temperature at no less than 50° above the water outlet or
                // saturation temperature; for example, 150 with an outlet of 90 becomes 140.
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR" && FurnExitTemp < (Input.WaterOutletTemp + 50))
                    FurnExitTemp = Input.WaterOutletTemp + 50;
                else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER" && FurnExitTemp < (Input.WaterOutletTemp + 50))
                    FurnExitTemp = Input.WaterOutletTemp + 50;
                else if (Input.BoilerType.ToUpper().Trim() == "STEAMBOILER" && FurnExitTemp < (HL.SatTemp + 50))
                    FurnExitTemp = HL.SatTemp + 50;

                // The new exit temperature feeds the next pass's mean radiating temperature and
                // deltaT2.
                tg = FurnExitTemp;
                ExitGasTemp = FurnExitTemp;
                
                Console.WriteLine("Qco21,Qco22,Qco2=" + qc1 + "-" + qc2 + "-" + qc);
                Console.WriteLine("Qh2o1,Qh2o2,Qh2o,a="+qh2o1+"-"+qh2o2+"-"+qh2o+"-"+a);
                Console.WriteLine("ConvectiveHeatLoad,DiaFactor=" + ConvectiveHeatLoad + "-" + DiaFact);
                Console.WriteLine("ConvectiveArea,TotalArea,ConvectionOnRearWall,RadiationHeatLoad,FlameRadiation=" + convectiveArea + "-" + TotalArea + "-" + tempReverseChamberImpingement + "-" + qrr + "-" + FlameRadiation);
                cnt++;
            } while (cnt < 5);

            // The values logged here come from the last of the five passes.
            Console.WriteLine("WaterTempAroundFurnace,dt1,dt2,LmtdFurn,ConvectionTempFurn,FreeGasArea,GasMassVelocity,GasNormalFlow="
            +T+"-"+deltaT1+"-"+deltaT2+"-"+LmtdFurn+"-"+ConvectionTempFurn+"-"+FreeGasArea+"-"+GasMassVelocity+"-"+GasNormalFlow);

            Console.WriteLine("GasVelocity,Rei,Pri,k,Nu=0,Nu1,Ksi,hc="
            + GasVelocity + "-" + Rei + "-" + Pri + "-" + Ksi + "-" +Nu+ "-" + Nu1 + "-" + lam+ "-" + hc);

            Console.WriteLine("ExitGasTemp=" + ExitGasTemp);
            Console.WriteLine("Qco21,Qco22,Qco2=" + qc1 + "-" + qc2 + "-" + qc);
            Console.WriteLine("Qh2o1,Qh2o2,Qh2o,a=" + qh2o1 + "-" + qh2o2 + "-" + qh2o + "-" + a);
            Console.WriteLine("ConvectiveHeatLoad,DiaFactor=" + ConvectiveHeatLoad + "-" + DiaFact);
            Console.WriteLine("ConvectiveArea,TotalArea,ConvectionOnRearWall,RadiationHeatLoad,FlameRadiation=" + convectiveArea + "-" + TotalArea + "-" + tempReverseChamberImpingement + "-" + qrr + "-" + FlameRadiation);
        }

        /// <summary>
        /// Starts both the estimate and AdiabaticTemp at 1500 °C and repeats until successive
        /// values differ by no more than 20°. The loop only ends if the heat-over-flow-over-Cp
        /// ratio converges.
        /// </summary>
        public void GetAdiabaticTemp()
        {
            var tg = 1500.0;
            AdiabaticTemp = 1500;
            do
            {
                // Sets gas properties at the estimate from one step earlier, before tg takes the
                // current value.
                gas.Properties(tg);
                tg = AdiabaticTemp;
                // Fixed-point iteration on mean Cp at half the temperature, to within 20°.
                // Cp is taken at half the previous estimate.
                AdiabaticTemp = HL.NetHeatInput / HL.GasFlow / gas.gas_cp(tg / 2);
                Console.WriteLine("AdTemp=AdiabaticTemp,Cp=" + tg+"-"+AdiabaticTemp+"-"+gas.gas_cp(tg / 2));
            } while (Math.Abs(AdiabaticTemp - tg) > 20);
        }
    }
}
