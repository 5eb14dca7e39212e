/*
 * Reads boiler and economiser inputs from the output form's text boxes, converts them from the
 * chosen unit system (MKS, SI or FPS) to MKS, and stores them in public fields. For a fired
 * boiler, Run fills the furnace and tube-pass fields. For an unfired boiler, RunWG fills the gas,
 * tube and ferrule fields and then derives the gas mass flow. When heat recovery is "ECONOMISER",
 * the economiser and fin values are also converted and copied into the shared InputData and the
 * economiser object. Each constructor runs the matching pipeline at once, so a parse failure
 * surfaces as an exception from the constructor.
 */
using System;
using System.Windows.Forms;

namespace PRINOTRA
{

    //class used to convert Unit values for fired and unfired boilers
    public class DataConversionRedesign
    {
        /// <summary>
        /// Only the fired constructor sets this form. Only Run and its helpers read it, so they
        /// must not be called on an instance built with the unfired constructor.
        /// </summary>
        private OutputForm Outfrm;
        /// <summary>
        /// Only the unfired constructor sets this form. RunWG, its helpers and GetGasFlow read its
        /// text boxes.
        /// </summary>
        public OutputFormWG OutfrmWG;
        /// <summary>
        /// Shared input data from both constructors: Units, BoilerType, HeatRecovery and gas-flow
        /// settings are read from it, and converted economiser and fin values are written back into
        /// it.
        /// </summary>
        private InputData Input;
        private Economiser Econ;
        private EconomiserWG EconWG;



        /// <summary>
        /// Fired-boiler geometry filled by one of the Convert*toMKS methods. Counts are copied
        /// unchanged in every unit system. The FPS path multiplies inch values by 25.4 and foot
        /// values by 304.8, so the MKS and SI values are taken as millimetres.
        /// </summary>
        public int FurnQty;
        public int SecNoOfTubes;
        public int ThirdNoOfTubes;
        public int FourthNoOfTubes;
        public int FurnRCQty;
        /// <summary>
        /// Only one of capacity/pressure or water flow is filled on the fired path, chosen by
        /// BoilerType. The other keeps its default of zero.
        /// </summary>
        public double InputStmCapacity;
        public double InputStmPressure;
        public double InputWaterFlow;
        public double FurnID;
        public double FurnLength;
        public double SecTubeOD;
        public double SecTubeLength;
        public double SecTubeThk;
        public double ThirdTubeOD;
        public double ThirdTubeLength;
        public double ThirdTubeThk;
        public double FurnRCID;
        public double FurnRCLength;
        public double FourthTubeOD;
        public double FourthTubeLength;
        public double FourthTubeThk;
        /// <summary>
        /// Gas mass flow set only by GetGasFlow on the unfired path. The log there reports it as
        /// kg/hr.
        /// </summary>
        public double InputGasFlow;
        public double InputGasFlowValue;
        public double prinotraTubeOD;
        public double prinotraTubeLength;
        public double prinotraTubeThk;
        /// <summary>
        /// Gas temperatures on the unfired path. The FPS path converts them from Fahrenheit; MKS
        /// and SI pass them through.
        /// </summary>
        public double InputGasInletTemp;
        public double InputGasOutletTemp;
        public int prinotraNoOfTubes;

        /// <summary>
        /// Economiser values filled by one of the EconConvert* methods, only when HeatRecovery is
        /// "ECONOMISER". They are then copied onto the economiser object by EconAssignValues or
        /// EconAssignValuesWG.
        /// </summary>
        public int EconNoOfTubesWide;
        public int EconNoOfRowsDeep;
        public int EconNoOfWaterPassesCounter;
        public int EconNoOfWaterPassesParallel;
        public double EconDuctWidth;
        public double EconDuctLength;


        public double EconTubeOD;
        public double EconTubeThk;
        public double EconSt;
        public double EconSl;
        public double EconTubeLength;

        /// <summary>
        /// Fin and water values copied into InputData by the Econ assign methods, after the
        /// economiser conversion has set them.
        /// </summary>
        public double InputFinHeight;
        public double InputFinThk;
        public double InputFinDensity;
        public double InputFinRootOD;
        public double InputFinTubeOD;
        public double InputFinUnitArea;
        public double InputFinSerrationWidth;
        public double InputWaterInletTemp;
        public double InputWaterOutletTemp;
        public double InputFerruleThk;


        //Constructor For Fired Boiler
        public DataConversionRedesign(OutputForm Outfrm, InputData Input, Economiser Econ)
        {
            // All three references are stored before Run, because Run and its helpers read Input,
            // Outfrm and Econ.
            this.Econ = Econ;
            this.Outfrm = Outfrm;
            this.Input = Input;

            // Conversion runs inside the constructor, so the fields are already filled when the
            // caller gets the object. Empty or malformed text in any box throws there, leaving
            // earlier fields set and later ones at zero.
            Run();
        }

        /// <summary>
        /// Unfired-boiler constructor: stores the WG form, input and WG economiser, then runs the
        /// unfired pipeline at once.
        /// </summary>
        public DataConversionRedesign(OutputFormWG OutfrmWG, InputData Input, EconomiserWG EconWG)
        {
            this.OutfrmWG = OutfrmWG;
            this.Input = Input;
            this.EconWG = EconWG;

            RunWG();
        }


        //Fired Boilers - Start
        public void Run()
        {
            System.Console.WriteLine("***************** Dc redesign *******************");
            // Units must match "MKS", "SI" or "FPS" exactly, without trimming or case folding. Any
            // other value matches no case and converts nothing.
            switch (Input.Units)
            {
                case "MKS":
                    ConvertMKStoMKS();
                    // HeatRecovery is trimmed and upper-cased before the comparison, so "
                    // economiser " also selects the economiser conversion.
                    if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconConvertMKStoMKS();
                    break;
                case "SI":
                    ConvertSItoMKS();
                    if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconConvertSItoMKS();
                    break;
                case "FPS":
                    ConvertFPStoMKS();
                    if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconConvertFPStoMKS();
                    break;
            }
            // Runs after the switch because it copies the fields the conversion just set. If Units
            // matched no case, it copies the zero defaults instead.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconAssignValues(); //Assign converted values to global variables
            System.Console.WriteLine("***************** Dc redesign close*******************");
        }


        /// <summary>
        /// MKS input is already in the target units, so each box is only parsed. Double.Parse and
        /// Int32.Parse use the current culture and throw on empty or invalid text.
        /// </summary>
        public void ConvertMKStoMKS()
        {
            //converts data in MKS units to MKS units

            //boiler data

            if (Input.BoilerType.ToUpper().Trim()!="STEAMBOILER")
            InputWaterFlow = Double.Parse(Outfrm.TbWaterFlow.Text);
            else
            {
                // A BoilerType of "STEAMBOILER" (any case, trimmed) reads capacity and pressure.
                // Every other type reads water flow instead.
                InputStmCapacity = Double.Parse(Outfrm.TbCapacity.Text);
                InputStmPressure = Double.Parse(Outfrm.TbPressure.Text);
            }

            // Counts are parsed as Int32, so a decimal entry such as "2.5" throws rather than
            // rounding.
            FurnQty = Int32.Parse(Outfrm.TbFurnQty.Text);
            FurnID = Double.Parse(Outfrm.TbFurnID.Text);
            FurnLength = Double.Parse(Outfrm.TbFurnLen.Text);
            SecNoOfTubes = Int32.Parse(Outfrm.TbSecTubeNo.Text);
            SecTubeOD = Double.Parse(Outfrm.TbSecTubeOD.Text);
            SecTubeLength = Double.Parse(Outfrm.TbSecTubeLen.Text);
            SecTubeThk = Double.Parse(Outfrm.TbSecTubeThk.Text);
            ThirdNoOfTubes = Int32.Parse(Outfrm.TbThirdTubeNo.Text);
            ThirdTubeOD = Double.Parse(Outfrm.TbThirdTubeOD.Text);
            ThirdTubeLength = Double.Parse(Outfrm.TbThirdTubeLen.Text);
            ThirdTubeThk = Double.Parse(Outfrm.TbThirdTubeThk.Text);
            FourthNoOfTubes = Int32.Parse(Outfrm.TbFourthTubeNo.Text);
            FourthTubeOD = Double.Parse(Outfrm.TbFourthTubeOD.Text);
            FourthTubeLength = Double.Parse(Outfrm.TbFourthTubeLen.Text);
            FourthTubeThk = Double.Parse(Outfrm.TbFourthTubeThk.Text);
            FurnRCQty = Int32.Parse(Outfrm.TbFurnRCQty.Text);
            FurnRCID = Double.Parse(Outfrm.TbFurnRCID.Text);
            FurnRCLength = Double.Parse(Outfrm.TbFurnRCLength.Text);

        }

        /// <summary>
        /// Only steam pressure differs from the MKS path. Flow, capacity and all furnace and tube
        /// dimensions are taken as already in MKS.
        /// </summary>
        public void ConvertSItoMKS()
        {
            //converts data in SI units to MKS units

            //boiler data

            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
                InputWaterFlow = Double.Parse(Outfrm.TbWaterFlow.Text);
            else
            {
                InputStmCapacity = Double.Parse(Outfrm.TbCapacity.Text);
                // Pressure is divided by 0.0981. Example: 0.981 entered gives 10.
                InputStmPressure = Double.Parse(Outfrm.TbPressure.Text) / 0.0981;
            }

            FurnQty = Int32.Parse(Outfrm.TbFurnQty.Text);
            FurnID = Double.Parse(Outfrm.TbFurnID.Text);
            FurnLength = Double.Parse(Outfrm.TbFurnLen.Text);
            SecNoOfTubes = Int32.Parse(Outfrm.TbSecTubeNo.Text);
            SecTubeOD = Double.Parse(Outfrm.TbSecTubeOD.Text);
            SecTubeLength = Double.Parse(Outfrm.TbSecTubeLen.Text);
            SecTubeThk = Double.Parse(Outfrm.TbSecTubeThk.Text);
            ThirdNoOfTubes = Int32.Parse(Outfrm.TbThirdTubeNo.Text);
            ThirdTubeOD = Double.Parse(Outfrm.TbThirdTubeOD.Text);
            ThirdTubeLength = Double.Parse(Outfrm.TbThirdTubeLen.Text);
            ThirdTubeThk = Double.Parse(Outfrm.TbThirdTubeThk.Text);
            FourthNoOfTubes = Int32.Parse(Outfrm.TbFourthTubeNo.Text);
            FourthTubeOD = Double.Parse(Outfrm.TbFourthTubeOD.Text);
            FourthTubeLength = Double.Parse(Outfrm.TbFourthTubeLen.Text);
            FourthTubeThk = Double.Parse(Outfrm.TbFourthTubeThk.Text);
            FurnRCQty = Int32.Parse(Outfrm.TbFurnRCQty.Text);
            FurnRCID = Double.Parse(Outfrm.TbFurnRCID.Text);
            FurnRCLength = Double.Parse(Outfrm.TbFurnRCLength.Text);


        }

        /// <summary>
        /// Counts pass through unchanged. Mass values are divided by 2.204, diameters and
        /// thicknesses are converted from inches (×25.4) and lengths from feet (×304.8).
        /// </summary>
        public void ConvertFPStoMKS()
        {
            //converts data in FPS units to MKS units
            //boiler data

            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
                InputWaterFlow = Double.Parse(Outfrm.TbWaterFlow.Text) / 2.204;
            else
            {
                // Example: 2204 entered for capacity gives 1000.
                InputStmCapacity = Double.Parse(Outfrm.TbCapacity.Text) / 2.204;
                // Pressure is divided by 14.223. Example: 142.23 entered gives 10.
                InputStmPressure = Double.Parse(Outfrm.TbPressure.Text) / 14.223;
            }

            FurnQty = Int32.Parse(Outfrm.TbFurnQty.Text);
            // Example: a 40 inch furnace inside diameter becomes 1016 mm.
            FurnID = Double.Parse(Outfrm.TbFurnID.Text) * 25.4;
            // Example: a 10 ft furnace length becomes 3048 mm.
            FurnLength = Double.Parse(Outfrm.TbFurnLen.Text) * 304.8;
            SecNoOfTubes = Int32.Parse(Outfrm.TbSecTubeNo.Text);
            SecTubeOD = Double.Parse(Outfrm.TbSecTubeOD.Text) * 25.4;
            SecTubeLength = Double.Parse(Outfrm.TbSecTubeLen.Text) * 304.8;
            SecTubeThk = Double.Parse(Outfrm.TbSecTubeThk.Text) * 25.4;
            ThirdNoOfTubes = Int32.Parse(Outfrm.TbThirdTubeNo.Text);
            ThirdTubeOD = Double.Parse(Outfrm.TbThirdTubeOD.Text) * 25.4;
            ThirdTubeLength = Double.Parse(Outfrm.TbThirdTubeLen.Text) * 304.8;
            ThirdTubeThk = Double.Parse(Outfrm.TbThirdTubeThk.Text) * 25.4;
            FourthNoOfTubes = Int32.Parse(Outfrm.TbFourthTubeNo.Text);
            FourthTubeOD = Double.Parse(Outfrm.TbFourthTubeOD.Text) * 25.4;
            FourthTubeLength = Double.Parse(Outfrm.TbFourthTubeLen.Text) * 304.8;
            FourthTubeThk = Double.Parse(Outfrm.TbFourthTubeThk.Text) * 25.4;
            FurnRCQty = Int32.Parse(Outfrm.TbFurnRCQty.Text);
            FurnRCID = Double.Parse(Outfrm.TbFurnRCID.Text) * 25.4;
            FurnRCLength = Double.Parse(Outfrm.TbFurnRCLength.Text) * 304.8;
        }


        /// <summary>
        /// Reads the economiser sub-form edf of the fired output form. The values are already MKS,
        /// so each is only parsed.
        /// </summary>
        public void EconConvertMKStoMKS()
        {
           
            InputWaterInletTemp = Double.Parse(Outfrm.edf.TbWaterInletTemp.Text);
            EconTubeOD = Double.Parse(Outfrm.edf.TbTubeOD.Text);
            EconTubeThk = Double.Parse(Outfrm.edf.TbTubeThk.Text);
            EconSt = Double.Parse(Outfrm.edf.TbSt.Text);
            EconSl = Double.Parse(Outfrm.edf.TbSl.Text);
            EconTubeLength = Double.Parse(Outfrm.edf.TbTubeLength.Text);
            EconNoOfTubesWide = Int32.Parse(Outfrm.edf.TbNoWide.Text);
            EconNoOfRowsDeep = Int32.Parse(Outfrm.edf.TbNoDeep.Text);
            EconNoOfWaterPassesCounter = Int32.Parse(Outfrm.edf.TbNoOfWaterPassesCounter.Text);
            EconNoOfWaterPassesParallel = Int32.Parse(Outfrm.edf.TbNoOfWaterPassesParallel.Text);
            EconDuctWidth = Double.Parse(Outfrm.edf.TbDuctWidth.Text);
            EconDuctLength = Double.Parse(Outfrm.edf.TbDuctLength.Text);
            InputFinHeight = Double.Parse(Outfrm.edf.TbFinHeight.Text);
            InputFinThk = Double.Parse(Outfrm.edf.TbFinThk.Text);
            InputFinDensity = Double.Parse(Outfrm.edf.TbFinDensity.Text);
            InputFinRootOD = Double.Parse(Outfrm.edf.TbFinRootOD.Text);
            InputFinUnitArea = Double.Parse(Outfrm.edf.TbFinUnitArea.Text);
            InputFinSerrationWidth = Double.Parse(Outfrm.edf.TbSerrationWidth.Text);
            
        }

        /// <summary>
        /// The economiser values on the SI path are taken unchanged, the same as on the MKS path.
        /// </summary>
        public void EconConvertSItoMKS()
        {
            
            InputWaterInletTemp = Double.Parse(Outfrm.edf.TbWaterInletTemp.Text);
            EconTubeOD = Double.Parse(Outfrm.edf.TbTubeOD.Text);
            EconTubeThk = Double.Parse(Outfrm.edf.TbTubeThk.Text);
            EconSt = Double.Parse(Outfrm.edf.TbSt.Text);
            EconSl = Double.Parse(Outfrm.edf.TbSl.Text);
            EconTubeLength = Double.Parse(Outfrm.edf.TbTubeLength.Text);
            EconNoOfTubesWide = Int32.Parse(Outfrm.edf.TbNoWide.Text);
            EconNoOfRowsDeep = Int32.Parse(Outfrm.edf.TbNoDeep.Text);
            EconNoOfWaterPassesCounter = Int32.Parse(Outfrm.edf.TbNoOfWaterPassesCounter.Text);
            EconNoOfWaterPassesParallel = Int32.Parse(Outfrm.edf.TbNoOfWaterPassesParallel.Text);
            EconDuctWidth = Double.Parse(Outfrm.edf.TbDuctWidth.Text);
            EconDuctLength = Double.Parse(Outfrm.edf.TbDuctLength.Text);
            InputFinHeight = Double.Parse(Outfrm.edf.TbFinHeight.Text);
            InputFinThk = Double.Parse(Outfrm.edf.TbFinThk.Text);
            InputFinDensity = Double.Parse(Outfrm.edf.TbFinDensity.Text);
            InputFinRootOD = Double.Parse(Outfrm.edf.TbFinRootOD.Text);
            InputFinUnitArea = Double.Parse(Outfrm.edf.TbFinUnitArea.Text);
            InputFinSerrationWidth = Double.Parse(Outfrm.edf.TbSerrationWidth.Text);
            
        }

        /// <summary>
        /// Economiser FPS conversion: temperature from Fahrenheit, tube sizes and pitches from
        /// inches, tube length and duct sizes from feet. Row, width and pass counts stay unchanged.
        /// </summary>
        public void EconConvertFPStoMKS()
        {
            
            // Example: 212 entered gives (212 − 32) / 1.8 = 100.
            InputWaterInletTemp = (Double.Parse(Outfrm.edf.TbWaterInletTemp.Text)-32)/1.8;
            EconTubeOD = Double.Parse(Outfrm.edf.TbTubeOD.Text) * 25.4;
            EconTubeThk = Double.Parse(Outfrm.edf.TbTubeThk.Text) * 25.4;
            EconSt = Double.Parse(Outfrm.edf.TbSt.Text) * 25.4;
            EconSl= Double.Parse(Outfrm.edf.TbSl.Text) * 25.4;
            EconTubeLength = Double.Parse(Outfrm.edf.TbTubeLength.Text) * 304.8;
            EconNoOfTubesWide = Int32.Parse(Outfrm.edf.TbNoWide.Text);
            EconNoOfRowsDeep = Int32.Parse(Outfrm.edf.TbNoDeep.Text);
            EconNoOfWaterPassesCounter = Int32.Parse(Outfrm.edf.TbNoOfWaterPassesCounter.Text);
            EconNoOfWaterPassesParallel = Int32.Parse(Outfrm.edf.TbNoOfWaterPassesParallel.Text);
            // Duct width and length are foot values here (×304.8), unlike the pitches above, which
            // use 25.4.
            EconDuctWidth = Double.Parse(Outfrm.edf.TbDuctWidth.Text) * 304.8;
            EconDuctLength = Double.Parse(Outfrm.edf.TbDuctLength.Text) * 304.8;
            InputFinHeight = Double.Parse(Outfrm.edf.TbFinHeight.Text) * 25.4;
            InputFinThk = Double.Parse(Outfrm.edf.TbFinThk.Text) * 25.4;
            // Fin density is divided by 0.0254. Example: 5 entered gives about 196.85.
            InputFinDensity = Double.Parse(Outfrm.edf.TbFinDensity.Text) / 0.0254;
            InputFinRootOD = Double.Parse(Outfrm.edf.TbFinRootOD.Text) * 25.4;
            // Fin unit area is divided by 3.281. Example: 3.281 entered gives 1.
            InputFinUnitArea = Double.Parse(Outfrm.edf.TbFinUnitArea.Text) / 3.281;
            InputFinSerrationWidth = Double.Parse(Outfrm.edf.TbSerrationWidth.Text )* 25.4;
            
        }

        /// <summary>
        /// Copies the converted economiser values into the shared InputData and the fired
        /// economiser object, so later calculations see MKS values. It must run after an
        /// EconConvert* method.
        /// </summary>
        private void EconAssignValues()
        {
            Console.WriteLine("EconAssignValues");
            Input.WaterInletTemp = InputWaterInletTemp;
            // Fin type is copied as raw combo-box text, without trimming or case change.
            Input.FinType = Outfrm.edf.CbFinType.Text;

            Econ.TubeOD = EconTubeOD;
            Econ.TubeThk = EconTubeThk;
            Econ.St = EconSt;
            Econ.Sl = EconSl;
            Econ.TubeLength = EconTubeLength;
            Econ.NoOfTubesWide = EconNoOfTubesWide;
            Econ.NoOfRowsDeep = EconNoOfRowsDeep;
            Econ.NoOfWaterPassesCounter = EconNoOfWaterPassesCounter;
            Econ.NoOfWaterPassesParallel = EconNoOfWaterPassesParallel;
            Econ.DuctWidth = EconDuctWidth;
            Econ.DuctLength = EconDuctLength;
            // Pitch type is upper-cased here, unlike fin type above.
            Econ.PitchType = Outfrm.edf.CbPitchType.Text.ToUpper();
            Input.FinHeight = InputFinHeight;
            Input.FinThk = InputFinThk;
            Input.FinDensity = InputFinDensity;
            Input.FinRootOD = InputFinRootOD;
            Input.FinTubeOD = InputFinTubeOD;
            Input.FinUnitArea = InputFinUnitArea;
            Input.FinSerrationWidth = InputFinSerrationWidth;
        }
        //Fired Boilers - End

        //Unfired Boilers - Start

        //Run for Unfired boiler
        public void RunWG()
        {
            // Same dispatch as Run, but against the unfired form and the unfired economiser. The
            // Units match is exact, and an unmatched value converts nothing.
            System.Console.WriteLine("***************** Dc redesign - unfired*******************");
            switch (Input.Units)
            {
                case "MKS":
                    ConvertMKStoMKSWG();
                    if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconConvertMKStoMKSWG();
                    break;
                case "SI":
                    ConvertSItoMKSWG();
                    if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconConvertSItoMKSWG();
                    break;
                case "FPS":
                    ConvertFPStoMKSWG();
                    if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconConvertFPStoMKSWG();
                    break;
            }
            // The economiser copy follows the conversion for the same ordering reason as in Run.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") EconAssignValuesWG(); //Assign converted values to global variables
            // Gas flow is derived on every unfired run, whatever the heat-recovery choice, and
            // after the unit switch. It reads its own Units check, so it still runs when the
            // switch matched no case.
            GetGasFlow();
        }

        /// <summary>
        /// Unfired MKS path: every value is parsed as is. Water outlet temperature is read for
        /// non-steam boilers, pressure for "STEAMBOILER".
        /// </summary>
        public void ConvertMKStoMKSWG()
        {
            //converts data in MKS units to MKS units

            //boiler data
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
                InputWaterOutletTemp = Double.Parse(OutfrmWG.TbWaterOutletTemp.Text);
            else
                InputStmPressure = Double.Parse(OutfrmWG.TbPressure.Text);

            // Gas temperatures and tube values are read for every boiler type, after the
            // boiler-type branch.
            InputGasInletTemp = Double.Parse(OutfrmWG.TbGasInletTemp.Text);
            InputGasOutletTemp = Double.Parse(OutfrmWG.TbGasOutletTemp.Text);
            prinotraNoOfTubes = Int32.Parse(OutfrmWG.TbftbTubeNo.Text);
            prinotraTubeOD = Double.Parse(OutfrmWG.TbftbTubeOD.Text);
            prinotraTubeThk = Double.Parse(OutfrmWG.TbftbTubeThk.Text);
            InputFerruleThk = Double.Parse(OutfrmWG.TbFerruleThk.Text);
        }

        /// <summary>
        /// As on the fired SI path, only steam pressure is divided by 0.0981. The temperatures and
        /// tube sizes pass through.
        /// </summary>
        public void ConvertSItoMKSWG()
        {
            //converts data in SI units to MKS units

            //boiler data
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
                InputWaterOutletTemp = Double.Parse(OutfrmWG.TbWaterOutletTemp.Text);
            else
                InputStmPressure = Double.Parse(OutfrmWG.TbPressure.Text) / 0.0981;

            // Gas temperatures are not converted on the SI path.
            InputGasInletTemp = Double.Parse(OutfrmWG.TbGasInletTemp.Text);
            InputGasOutletTemp = Double.Parse(OutfrmWG.TbGasOutletTemp.Text);
            prinotraNoOfTubes = Int32.Parse(OutfrmWG.TbftbTubeNo.Text);
            prinotraTubeOD = Double.Parse(OutfrmWG.TbftbTubeOD.Text);
            prinotraTubeThk = Double.Parse(OutfrmWG.TbftbTubeThk.Text);
            InputFerruleThk = Double.Parse(OutfrmWG.TbFerruleThk.Text);
        }

        /// <summary>
        /// Unfired FPS path: temperatures from Fahrenheit, pressure divided by 14.223, tube and
        /// ferrule sizes from inches. The tube count stays unchanged.
        /// </summary>
        public void ConvertFPStoMKSWG()
        {
            //converts data in FPS units to MKS units

            //boiler data
            if (Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
                InputWaterOutletTemp = (Double.Parse(OutfrmWG.TbWaterOutletTemp.Text)-32)/1.8;
            else
                InputStmPressure = Double.Parse(OutfrmWG.TbPressure.Text) / 14.223;
          
            // prinotraTubeLength is never set here, so OutputFormWG copies its zero default.
            // Both gas temperatures are converted from Fahrenheit. Example: 752 gives 400.
            InputGasInletTemp = (Double.Parse(OutfrmWG.TbGasInletTemp.Text)-32)/1.8;
            InputGasOutletTemp = (Double.Parse(OutfrmWG.TbGasOutletTemp.Text)-32)/1.8;
            prinotraNoOfTubes = Int32.Parse(OutfrmWG.TbftbTubeNo.Text);
            // Example: a 2.5 inch tube outer diameter becomes 63.5 mm.
            prinotraTubeOD = Double.Parse(OutfrmWG.TbftbTubeOD.Text) * 25.4;
            prinotraTubeThk = Double.Parse(OutfrmWG.TbftbTubeThk.Text) * 25.4;
            // Ferrule thickness is an inch value and becomes millimetres the same way.
            InputFerruleThk = Double.Parse(OutfrmWG.TbFerruleThk.Text) * 25.4;
        }

        /// <summary>
        /// Derives the gas mass flow from the gas-flow box. GasFlowUnitsIndex 0 means a volumetric
        /// flow to be multiplied by GasNormalDensity, and any other index means the box already
        /// holds a mass flow.
        /// </summary>
        public void GetGasFlow()
        {
            // if normaldensity is chosen, find gasflow in Kg/hr
            Console.WriteLine("gas nor den input ="+Input.GasNormalDensity);
            // The diagnostic lines print the raw inputs before the branch below uses them.
            Console.WriteLine("gas flow ="+OutfrmWG.TbGasFlow.Text);
            Console.WriteLine("units ="+Input.Units);
            // The inner else binds to the index test, and the following else-if belongs to the
            // outer Units test, so the grouping holds without braces. Units are trimmed and
            // upper-cased here, and every value other than MKS or SI takes the FPS formulas. MKS
            // and SI use the flow as entered or times density. FPS divides by 35.3 and 1.056,
            // multiplies by 60 and the density, or multiplies by 0.4536.
            Console.WriteLine("units index="+Input.GasFlowUnitsIndex);
            
                               //   0- chked Normal density  1-chkd - only gas flow
            if (Input.Units.Trim().ToUpper() == "MKS" || Input.Units.Trim().ToUpper() == "SI")
                if (Input.GasFlowUnitsIndex == 0) InputGasFlow = Double.Parse(OutfrmWG.TbGasFlow.Text) * Input.GasNormalDensity;
                else InputGasFlow = Double.Parse(OutfrmWG.TbGasFlow.Text);

            else if (Input.GasFlowUnitsIndex == 0) InputGasFlow = Double.Parse(OutfrmWG.TbGasFlow.Text) / 35.3 / 1.056 * 60 * Input.GasNormalDensity;
            else InputGasFlow = Double.Parse(OutfrmWG.TbGasFlow.Text) * 0.4536;
            
            // Example FPS with index 0 and density 1.2: 3530 / 35.3 = 100, then / 1.056 ≈ 94.70, ×
            // 60 ≈ 5681.8, × 1.2 ≈ 6818.2. With index 1: 1000 × 0.4536 = 453.6.
            Console.WriteLine("GasFlow in Kg/hr -- dcr- "+InputGasFlow);
        }


        //Converting Economiser Values from MKS
        public void EconConvertMKStoMKSWG()
        {
            
            // Same parsing as the fired MKS economiser path, but it reads the edf sub-form of the
            // unfired form.
            InputWaterInletTemp = Double.Parse(OutfrmWG.edf.TbWaterInletTemp.Text);
            EconTubeOD = Double.Parse(OutfrmWG.edf.TbTubeOD.Text);
            EconTubeThk = Double.Parse(OutfrmWG.edf.TbTubeThk.Text);
            EconSt = Double.Parse(OutfrmWG.edf.TbSt.Text);
            EconSl = Double.Parse(OutfrmWG.edf.TbSl.Text);
            EconTubeLength = Double.Parse(OutfrmWG.edf.TbTubeLength.Text);
            EconNoOfTubesWide = Int32.Parse(OutfrmWG.edf.TbNoWide.Text);
            EconNoOfRowsDeep = Int32.Parse(OutfrmWG.edf.TbNoDeep.Text);
            EconNoOfWaterPassesCounter = Int32.Parse(OutfrmWG.edf.TbNoOfWaterPassesCounter.Text);
            EconNoOfWaterPassesParallel = Int32.Parse(OutfrmWG.edf.TbNoOfWaterPassesParallel.Text);
            EconDuctWidth = Double.Parse(OutfrmWG.edf.TbDuctWidth.Text);
            EconDuctLength = Double.Parse(OutfrmWG.edf.TbDuctLength.Text);
            InputFinHeight = Double.Parse(OutfrmWG.edf.TbFinHeight.Text);
            InputFinThk = Double.Parse(OutfrmWG.edf.TbFinThk.Text);
            InputFinDensity = Double.Parse(OutfrmWG.edf.TbFinDensity.Text);
            InputFinRootOD = Double.Parse(OutfrmWG.edf.TbFinRootOD.Text);
            InputFinUnitArea = Double.Parse(OutfrmWG.edf.TbFinUnitArea.Text);
            InputFinSerrationWidth = Double.Parse(OutfrmWG.edf.TbSerrationWidth.Text);
        }


        //Converting Economiser Values from SI
        public void EconConvertSItoMKSWG()
        {
            
            // The SI economiser values are taken unchanged here too, matching the MKS path.
            InputWaterInletTemp = Double.Parse(OutfrmWG.edf.TbWaterInletTemp.Text);
            EconTubeOD = Double.Parse(OutfrmWG.edf.TbTubeOD.Text);
            EconTubeThk = Double.Parse(OutfrmWG.edf.TbTubeThk.Text);
            EconSt = Double.Parse(OutfrmWG.edf.TbSt.Text);
            EconSl = Double.Parse(OutfrmWG.edf.TbSl.Text);
            EconTubeLength = Double.Parse(OutfrmWG.edf.TbTubeLength.Text);
            EconNoOfTubesWide = Int32.Parse(OutfrmWG.edf.TbNoWide.Text);
            EconNoOfRowsDeep = Int32.Parse(OutfrmWG.edf.TbNoDeep.Text);
            EconNoOfWaterPassesCounter = Int32.Parse(OutfrmWG.edf.TbNoOfWaterPassesCounter.Text);
            EconNoOfWaterPassesParallel = Int32.Parse(OutfrmWG.edf.TbNoOfWaterPassesParallel.Text);
            EconDuctWidth = Double.Parse(OutfrmWG.edf.TbDuctWidth.Text);
            EconDuctLength = Double.Parse(OutfrmWG.edf.TbDuctLength.Text);
            InputFinHeight = Double.Parse(OutfrmWG.edf.TbFinHeight.Text);
            InputFinThk = Double.Parse(OutfrmWG.edf.TbFinThk.Text);
            InputFinDensity = Double.Parse(OutfrmWG.edf.TbFinDensity.Text);
            InputFinRootOD = Double.Parse(OutfrmWG.edf.TbFinRootOD.Text);
            InputFinUnitArea = Double.Parse(OutfrmWG.edf.TbFinUnitArea.Text);
            InputFinSerrationWidth = Double.Parse(OutfrmWG.edf.TbSerrationWidth.Text);
        }


        //Converting Economiser Values from FPS
        public void EconConvertFPStoMKSWG()
        {
                       
            // Same factors as the fired FPS economiser path. Example: 212 for the water inlet
            // temperature gives 100, and a 10 ft tube length gives 3048.
            InputWaterInletTemp = (Double.Parse(OutfrmWG.edf.TbWaterInletTemp.Text)-32)/1.8;
            EconTubeOD = Double.Parse(OutfrmWG.edf.TbTubeOD.Text) * 25.4;
            EconTubeThk = Double.Parse(OutfrmWG.edf.TbTubeThk.Text) * 25.4;
            EconSt = Double.Parse(OutfrmWG.edf.TbSt.Text) * 25.4;
            EconSl = Double.Parse(OutfrmWG.edf.TbSl.Text) * 25.4;
            EconTubeLength = Double.Parse(OutfrmWG.edf.TbTubeLength.Text) * 304.8;
            EconNoOfTubesWide = Int32.Parse(OutfrmWG.edf.TbNoWide.Text);
            EconNoOfRowsDeep = Int32.Parse(OutfrmWG.edf.TbNoDeep.Text);
            EconNoOfWaterPassesCounter = Int32.Parse(OutfrmWG.edf.TbNoOfWaterPassesCounter.Text);
            EconNoOfWaterPassesParallel = Int32.Parse(OutfrmWG.edf.TbNoOfWaterPassesParallel.Text);
            // Duct sizes are foot values here, multiplied by 304.8.
            EconDuctWidth = Double.Parse(OutfrmWG.edf.TbDuctWidth.Text) * 304.8;
            EconDuctLength = Double.Parse(OutfrmWG.edf.TbDuctLength.Text) * 304.8;
            InputFinHeight = Double.Parse(OutfrmWG.edf.TbFinHeight.Text) * 25.4;
            InputFinThk = Double.Parse(OutfrmWG.edf.TbFinThk.Text) * 25.4;
            // Example: a fin density of 5 gives about 196.85, and a unit area of 3.281 gives 1 on
            // the next lines.
            InputFinDensity = Double.Parse(OutfrmWG.edf.TbFinDensity.Text) / 0.0254;
            InputFinRootOD = Double.Parse(OutfrmWG.edf.TbFinRootOD.Text) * 25.4;
            InputFinUnitArea = Double.Parse(OutfrmWG.edf.TbFinUnitArea.Text) / 3.281;
            InputFinSerrationWidth = Double.Parse(OutfrmWG.edf.TbSerrationWidth.Text) * 25.4;
        }

        /// <summary>
        /// The unfired counterpart of EconAssignValues: it writes into the same InputData fields
        /// and into the WG economiser. It must follow an EconConvert*WG call.
        /// </summary>
        private void EconAssignValuesWG()
        {
            Console.WriteLine("EconAssignValues");
            Input.WaterInletTemp = InputWaterInletTemp;
            // Fin type is copied as raw combo-box text from the unfired form.
            Input.FinType = OutfrmWG.edf.CbFinType.Text;

            EconWG.TubeOD = EconTubeOD;
            EconWG.TubeThk = EconTubeThk;
            EconWG.St = EconSt;
            EconWG.Sl = EconSl;
            EconWG.TubeLength = EconTubeLength;
            EconWG.NoOfTubesWide = EconNoOfTubesWide;
            EconWG.NoOfRowsDeep = EconNoOfRowsDeep;
            EconWG.NoOfWaterPassesCounter = EconNoOfWaterPassesCounter;
            EconWG.NoOfWaterPassesParallel = EconNoOfWaterPassesParallel;
            EconWG.DuctWidth = EconDuctWidth;
            EconWG.DuctLength = EconDuctLength;
            // Pitch type is upper-cased, as on the fired path.
            EconWG.PitchType = OutfrmWG.edf.CbPitchType.Text.ToUpper();
            Input.FinHeight = InputFinHeight;
            Input.FinThk = InputFinThk;
            Input.FinDensity = InputFinDensity;
            Input.FinRootOD = InputFinRootOD;
            Input.FinTubeOD = InputFinTubeOD;
            Input.FinUnitArea = InputFinUnitArea;
            Input.FinSerrationWidth = InputFinSerrationWidth;
        }
        //Unfired Boiler - End

    }
}
