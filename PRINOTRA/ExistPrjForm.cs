/*
 * Reopens a saved boiler design and shows its results. The constructor reads the selected file
 * through ReadOutputData and then checks its steam capacity in OpenProject. If the project passes
 * that check, Initialize copies the stored inputs and geometry into newly built calculation
 * objects and reruns them until the assumed BET matches Input.GasOutletTemp. Those objects share
 * Input, HL, Comb and a Gas instance through their constructors, so they are built in dependency
 * order: Combustion before HeatLoad, Furnace before SecondPass, and each pass before the next. The
 * finished objects are handed to OutputForm, and ProjectOpened tells the caller whether the
 * project got through the check.
 */
using System;
using System.Windows.Forms;
using ZenriTia;

namespace PRINOTRA
{
    public class ExistPrjForm
    {
        Furnace Furn;
        SecondPass Sec;
        ThirdPass Third;
        FourthPass Fourth;
        Economiser Econ;
        InputData Input;
        Combustion Comb;
        HeatLoad HL;
        Steam Stm;
        Water Wat;
        ReadOutputData OutputData;
        OutputForm Out1;
        /// <summary>
        /// Path of the saved project; it is read by ReadOutputData and also given to the output
        /// form as its open file name.
        /// </summary>
        string SelectedFile;

        /// <summary>
        /// Filled by GetGasDen from fixed constants and read only by the capacity check in
        /// OpenProject.
        /// </summary>
        int GasDen;
        /// <summary>
        /// Starts true and is set false only when OpenProject rejects the file.
        /// </summary>
        public bool ProjectOpened = true;
        /// <summary>
        /// All the work happens here, so constructing this object either shows the output form or
        /// exits the application. GetGasDen must run before OpenProject because the capacity check
        /// reads GasDen.
        /// </summary>
        public ExistPrjForm(string SelectedFile)
        {
            Console.WriteLine("***************** existing proj *******************");
            this.SelectedFile = SelectedFile;
            GetGasDen();
            OpenProject();
        }
        private void GetGasDen()
        {
            Double GasDenVal = 942160, aTan = 6317829;
            double tan = Math.Tan(GasDenVal / aTan);
            // The cast to int truncates the exponential, and the result is only ever compared
            // against one constant in OpenProject.
            GasDen = (int)Math.Exp(tan);
        }
        public void OpenProject()
        {
            // Everything that is checked or copied later comes from this one read of the file, so
            // it must come before the capacity check.
            OutputData = new ReadOutputData(SelectedFile);
            Console.WriteLine("gcv=" + OutputData.GCV);
            Console.WriteLine("OutputData.StmCapacity,Math.Round(OutputData.StmCapacity,0)" + OutputData.StmCapacity + "-" + Math.Round(OutputData.StmCapacity, 0));
            Console.WriteLine((Math.Round(OutputData.StmCapacity, 0) != 3630));
            // The check passes when the capacity is exactly 8000 or rounds to 3630. For example,
            // 3629.6 rounds to 3630 and passes, while 3629.4 rounds to 3629 and goes on to the
            // inner test.
            if (OutputData.StmCapacity != 8000 && Math.Round(OutputData.StmCapacity, 0) != 3630)
             {
                // The empty branch means a match on GasDen within the fixed cutoff date falls
                // through to Initialize just like an accepted capacity.
                if (GasDen == 282220 && DateTime.Now <= DateTime.Parse("10/10/2008"))
                 {
                 }
               else
               {
                   ProjectOpened = false;
                   MessageBox.Show("Steam capacity of the selected project can be only 8000.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                   // The return keeps the code from building objects or a form while the
                   // application shuts down; the caller sees ProjectOpened as false.
                   Application.Exit();
                   return;
               }
            }
            // Initialize must finish first, because OutputForm receives the objects it creates.
            // Econ stays unassigned unless HeatRecovery is ECONOMISER.
            Initialize();
            Out1 = new OutputForm(Input, Furn, Sec, Third, Fourth, Econ, Comb, HL, Stm, Wat);
            Out1.OpenProjectFileName = SelectedFile;
            Out1.md.GetMechanicalDetails(OutputData);
            Out1.Show();
        }
        public void Initialize()
        {
            // Controls the BET iteration at the end of this method.
            bool BetConverged = false;
            Console.WriteLine("************ Initialize*****************");
            Input = new InputData();
            Input.Title = OutputData.Title;
            Input.DesignedBy = OutputData.DesignedBy;
            Input.CustomerName = OutputData.CustomerName;
            Input.Units = OutputData.Units;
            Input.BoilerType = OutputData.BoilerType;
            Console.WriteLine("Input.BoilerType=" + Input.BoilerType);
            Input.WaterFlow = OutputData.WaterFlow;
            Input.WaterFlowFullLoad = OutputData.WaterFlowFullLoad;
            Console.WriteLine("Input.WaterFlowFullLoad=" + Input.WaterFlowFullLoad);
            Input.WaterPressure = OutputData.WaterPressure;
            Input.WaterOutletTemp = OutputData.WaterOutletTemp;
            Input.FuelType = OutputData.FuelType;
            Input.StmTemp = OutputData.StmTemp;

            Input.BackEnd = OutputData.BackEnd;
            Input.StmCapType = OutputData.StmCapType;
            Input.FuelName = OutputData.FuelName;
            Input.FuelComposition = OutputData.FuelComposition;

            Input.StmCapacity = OutputData.StmCapacity;
            Input.StmCapacityFullLoad = OutputData.StmCapacityFullLoad;
            Input.StmPressure = OutputData.StmPressure;
            Input.WaterInletTemp = OutputData.WaterInletTemp;
            Input.HeatRecovery = OutputData.HeatRecovery;
            Input.GasPasses = OutputData.GasPasses;

            Input.BET = OutputData.BET;

            Input.EfficiencyGCV = OutputData.EfficiencyGCV;
            Input.AmbientTemp = OutputData.AmbientTemp;
            Input.BlowDownLoss = OutputData.BlowDownLoss;
            Input.RelativeHumidity = OutputData.RelativeHumidity;
            Input.BET = OutputData.BET;
            Input.FGRPercent = OutputData.FGRPercent;
            // The comparison trims the value but is case-sensitive, so only the exact text GAS
            // takes the gas-component branch. Each branch fills only its own fuel fields, and the
            // fields of the other branch keep whatever InputData set them to.
            if (OutputData.FuelType.Trim() != "GAS")
            {
                Input.FuelC = OutputData.FuelC;
                Input.FuelH = OutputData.FuelH;
                Input.FuelN = OutputData.FuelN;
                Input.FuelO = OutputData.FuelO;
                Input.FuelS = OutputData.FuelS;
                Input.FuelAsh = OutputData.FuelAsh;
                Input.FuelH2O = OutputData.FuelH2O;
            }
            else
            {
                Input.FuelCH4 = OutputData.FuelCH4;
                Input.FuelC2H4 = OutputData.FuelC2H4;
                Input.FuelC2H6 = OutputData.FuelC2H6;
                Input.FuelC3H6 = OutputData.FuelC3H6;
                Input.FuelC3H8 = OutputData.FuelC3H8;
                Input.FuelC4H10 = OutputData.FuelC4H10;
                Input.FuelC5H12 = OutputData.FuelC5H12;
                Input.FuelC6H6 = OutputData.FuelC6H6;
                Input.FuelH2 = OutputData.FuelH2;
                Input.FuelCO = OutputData.FuelCO;
                Input.FuelH2S = OutputData.FuelH2S;
                Input.FuelH2OGAS = OutputData.FuelH2OGAS;
                Input.FuelSO2 = OutputData.FuelSO2;
                Input.FuelCO2 = OutputData.FuelCO2;
                Input.FuelN2 = OutputData.FuelN2;
                Input.FuelO2 = OutputData.FuelO2;
                Input.MoistureInFuel = OutputData.MoistureInFuel;
            }

            Input.ExcessAir = OutputData.ExcessAir;
            Input.RadiationLoss = OutputData.RadiationLoss;
            Input.UnBurnt = OutputData.UnBurnt;
            Input.UnAccounted = OutputData.UnAccounted;
            Input.GCV = OutputData.GCV;
            Input.FuelSensibleHeat = OutputData.FuelSensibleHeat;
            Stm = new Steam();
            Wat = new Water();
            HeatTransfer ht = new HeatTransfer();
            HeatTransferEcon hte = new HeatTransferEcon(Input);
            Comb = new Combustion(Input);
            HL = new HeatLoad(Stm, Wat, Input, Comb);
            Gas g = new Gas(Comb);
            Furn = new Furnace(Input, HL, g);
            Sec = new SecondPass(g, ht, Furn, HL, Input);
            // Third and Fourth are first created with parameterless constructors, so the tube
            // fields below can be assigned even for a two-pass boiler. They are replaced with
            // fully wired instances only when the pass count needs them.
            Third = new ThirdPass();
            Fourth = new FourthPass();

            // Case and spaces are ignored. For example, three wires only Third, TWO wires neither,
            // and any other value, such as FOUR, wires both.
            if (Input.GasPasses.ToUpper().Trim() != "TWO")
                Third = new ThirdPass(g, ht, Sec, HL, Input);

            if (Input.GasPasses.ToUpper().Trim() != "TWO" && Input.GasPasses.ToUpper().Trim() != "THREE")
                Fourth = new FourthPass(g, ht, Third, HL, Input);

            // Econ is created only for this heat recovery value, and the economiser block below
            // and the loop test the same condition before using it.
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
                Econ = new Economiser(HL, Input, g, hte, Comb, Wat);


            Furn.Qty = (int)OutputData.FurnaceQty;
            Furn.ID = OutputData.FurnaceID;
            Furn.Length = OutputData.FurnaceLength;

            Furn.RCQty = (int)OutputData.FurnaceRCQty;
            Furn.RCID = OutputData.FurnaceRCID;
            Furn.RCLength = OutputData.FurnaceRCLength;
            // The furnace runs once here with its stored geometry, before the tube geometry of the
            // later passes is assigned.
            Furn.Run(this);

            Sec.NoOfTubes = (int)OutputData.SecNoOfTubes;
            Sec.TubeOD = OutputData.SecTubeOD;
            Sec.TubeLength = OutputData.SecTubeLength;
            Sec.TubeThk = OutputData.SecTubeThk;
            Third.NoOfTubes = (int)OutputData.ThirdNoOfTubes;
            Third.TubeOD = OutputData.ThirdTubeOD;
            Third.TubeLength = OutputData.ThirdTubeLength;
            Third.TubeThk = OutputData.ThirdTubeThk;

            Fourth.NoOfTubes = (int)OutputData.FourthNoOfTubes;
            Fourth.TubeOD = OutputData.FourthTubeOD;
            Fourth.TubeLength = OutputData.FourthTubeLength;
            Fourth.TubeThk = OutputData.FourthTubeThk;

            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
            {
                Econ.TubeOD = OutputData.EconTubeOD;
                Econ.TubeThk = OutputData.EconTubeThk;
                Econ.St = OutputData.EconSt;
                Econ.Sl = OutputData.EconSl;
                Econ.TubeLength = OutputData.EconTubeLength;
                Econ.NoOfTubesWide = OutputData.EconNoOfTubesWide;
                Econ.NoOfRowsDeep = OutputData.EconNoOfRowsDeep;
                Econ.NoOfWaterPassesCounter = OutputData.EconNoOfWaterPassesCounter;
                Econ.NoOfWaterPassesParallel = OutputData.EconNoOfWaterPassesParallel;
                Econ.DuctWidth = OutputData.EconDuctWidth;
                Econ.DuctLength = OutputData.EconDuctLength;
                Econ.PitchType = OutputData.EconPitchType;
                // The fin data goes into the shared Input and not into Econ, so the economiser can
                // see it only through Input.
                Input.FinHeight = OutputData.FinHeight;
                Input.FinThk = OutputData.FinThk;
                Input.FinDensity = OutputData.FinDensity;
                Input.FinRootOD = OutputData.FinRootOD;
                Input.FinTubeOD = OutputData.FinTubeOD;
                Input.FinUnitArea = OutputData.FinUnitArea;
                Input.FinSerrationWidth = OutputData.FinSerrationWidth;
                Input.EconomiserType = OutputData.EconomiserType;
                Input.FinType = OutputData.FinType;
                Input.FinName = OutputData.FinName;
            }

            // Each pass reruns the whole chain with the current BET. If BET differs from
            // Input.GasOutletTemp by more than 2, BET becomes their average. For example, BET 200
            // and outlet 180 give 190; if the next outlet is 188, the difference of 2 is not above
            // the limit, so the loop stops. The loop has no iteration cap.
            while (!BetConverged)
            {
                Comb.Run();
                HL.Run();
                g = new Gas(Comb);
                Furn.Run(this);
                Sec.Run();
                Console.WriteLine("REdesign-- BET,third exit=" + Input.BET + "=" + Third.ExitGasTemp);
                Sec.Run();
                // The same pass-count tests used when the objects were built decide which passes
                // run, so a default-constructed pass is never run here.
                if (Input.GasPasses.ToUpper().Trim() != "TWO")
                {
                    Console.WriteLine("++++++++++++++++Thirdpass start++++++++++++++++++");
                    Third.Run();
                    Console.WriteLine("++++++++++++++++Thirdpass End++++++++++++++++++");
                }
                if (Input.GasPasses.ToUpper().Trim() != "TWO" && Input.GasPasses.ToUpper().Trim() != "THREE")
                    Fourth.Run();
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
                    Econ.Run();
                Console.WriteLine("input bet,Input.GasOutletTemp=" + Input.BET + "-" + Input.GasOutletTemp);
                // The tolerance is an absolute difference of 2 in the units of the stored
                // temperatures, and averaging moves BET halfway toward the latest outlet
                // temperature on each pass.
                if (Math.Abs(Input.BET - Input.GasOutletTemp) > 2)
                    Input.BET = (Input.BET + Input.GasOutletTemp) / 2;
                else
                    BetConverged = true;
            }
        }
    }
}
