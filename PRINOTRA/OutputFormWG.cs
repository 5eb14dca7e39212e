/*
 * Shows a finished boiler design, lets the user edit a few inputs and rerun the calculation, and
 * saves, views or prints the results. The constructor builds the tabs, menu, status bar and
 * controls; Run then creates a DataConversionOutput (dco) from the shared Input, prinotra, Econ,
 * Comb and Stm objects and fills three group boxes from it. Redesign validates the text boxes with
 * CheckTBValues and copies values into Input and prinotra through a DataConversionRedesign. It
 * then reruns the boiler, and the economiser when present, and RedisplayForm rewrites every value
 * from dco. IsSaved links Redesign, the save handlers, BtExit_Click and OnClosed, which ask before
 * discarding unsaved results.
 */
#region Using directives

using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Steam=ZenriTia.Steam;
using Water=ZenriTia.Water;
using Combustion=ZenriTia.Combustion;

using System.Drawing.Printing;

#endregion
namespace PRINOTRA
{
    /// <summary>
    /// Main output window for the heat recovery boiler design. It holds references to the
    /// calculation objects it was given and changes them in place on redesign, so other forms that
    /// hold the same objects see the new values.
    /// </summary>
    public class OutputFormWG : System.Windows.Forms.Form
    {
        /// <summary>
        /// Boiler calculation object from the caller. Redesign writes the tube count, OD, length
        /// and thickness into it and calls Run on it.
        /// </summary>
        private HRFTB prinotra;
        /// <summary>
        /// Economiser calculation. It is run only when Input.HeatRecovery, trimmed and upper-cased,
        /// is "ECONOMISER".
        /// </summary>
        private EconomiserWG Econ;
		    /// <summary>
		    /// Created in the constructor only for the economiser case. RedisplayForm calls it
		    /// under the same test, so it is never reached while unset.
		    /// </summary>
		    public EconomiserDataFormWG edf;
        /// <summary>
        /// Mechanical design form, always created in the constructor and passed to every data and
        /// report writer.
        /// </summary>
        public MechanicalDesignForm md;
          
        /// <summary>
        /// Shared design input. Redesign overwrites its gas, pressure, temperature and ferrule
        /// fields with the edited values.
        /// </summary>
        public InputData Input;
        private Combustion Comb;
        private Steam Stm;
        private Water Wat;
        /// <summary>
        /// Unit-converted view of the results. Every label and text box reads from it;
        /// RedisplayForm calls dco.RunWG first so the values match the latest run.
        /// </summary>
        private DataConversionOutput dco;
        /// <summary>
        /// Built fresh at the start of each Redesign from the current contents of the text boxes.
        /// </summary>
        private DataConversionRedesign dcr;
        
        /// <summary>
        /// Layout values. Run uses y, q and d for the title row and buttons, and OnPaint draws its
        /// separator line at y - 18 = 5 pixels.
        /// </summary>
        private int x = 20, y = 23,p=0,q=-5,wl=100,wt=60,d=20;
        /// <summary>
        /// Status bar with a help hint plus date and time panels that TimerOnTick refreshes every
        /// second.
        /// </summary>
        private StatusBar              sb;
        private StatusBarPanel         sbpDate, sbpTime, sbpMenuHelp;
        public Panel panel;
        public System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox GbBoilerDetails;
        private System.Windows.Forms.GroupBox GbGasComposition;
        private System.Windows.Forms.GroupBox GbPerformanceDetails;
        private System.Windows.Forms.GroupBox GbUnits;
        /// <summary>
        /// Integer derived by GetGasDen from fixed constants. CheckTBValues and the error branch of
        /// Redesign compare it with a fixed value to decide which gas flow entries are accepted.
        /// </summary>
        private int GasDen;
        
        /// <summary>
        /// Fills the whole form. Only the PRINOTRA, Economiser and Mech Design pages are added to
        /// it.
        /// </summary>
        public TabControl Tabctrl;
        public TabPage TabPRINOTRA;
        public TabPage TabEcon;
        public TabPage TabMechDesign;
        public TabPage TabUnits;

        /// <summary>
        /// BtRedesign, BtSave and BtExit are placed on the PRINOTRA tab by Run. BtNewProj and
        /// BtExistProj only receive click handlers there.
        /// </summary>
        public Button          BtSave, BtRedesign, BtNewProj, BtExistProj, BtExit;
        public MenuItem miFile,miNewProject,miOpenProject,miSave,miPrint,miViewDesignReports;
        public MenuItem miAddFuel,miTipOfTheDay,miHelp,miExit;
        public MainMenu mainMenu;
        public Label LblGasFlow, LblPressure,Lblftb,
        LblftbTubeNo,LblftbTubeOD,LblftbTubeLen ,LblftbTubeThk,
        LblGasInletTemp,LblGasOutletTemp,LblftbTubeLenVal,
        LblOPCapacity, LblOPPressure, LblBET, LblGasSource,LblPressureDrop, LblHeatOP, LblHeatOPFTB, LblTotalHSA,
        LblOPCapacityVal, LblOPPressureVal, LblBETVal, LblGasSourceVal,LblPressureDropVal, LblHeatOPVal, LblHeatOPFTBVal, LblTotalHSAVal,
        LblRadLoss,LblGasMassFlow,LblGasNVolFlow,LblGasComp,
        LblCO2, LblH2O, LblSO2,LblN2,LblO2,
        LblCO,LblH2,LblSO3,
        LblRadLossVal,LblGasMassFlowVal, LblGasNVolFlowVal,LblGasCompVal,
        LblCO2Val, LblH2OVal, LblSO2Val,LblN2Val,LblO2Val,
        LblCOVal,LblH2Val,LblSO3Val,LblCO2WtVal, LblH2OWtVal, LblSO2WtVal,LblN2WtVal,LblO2WtVal,
        LblCOWtVal,LblH2WtVal,LblSO3WtVal,
        LblStmSatTemp,LblStmSatTempVal,LblWaterInletTemp,LblWaterInletTempVal,
        LblAvgGasVelocity, LblAvgGasVelocityVal,LblGasMassVelocity,LblGasMassVelocityVal,LblUnitsDesc,
        LblTitle,LblGasPasses,LblGasPassesVal,LblWaterOutletTemp,LblFerrules,LblFerruleThk;
        
        public TextBox TbGasFlow, TbPressure, 
        TbftbTubeNo,TbftbTubeOD,TbftbTubeThk, 
        TbGasInletTemp,TbGasOutletTemp,TbTitle,
        TbWaterOutletTemp,TbFerruleThk;
        /// <summary>
        /// Holds "Present" or "NotPresent". Its selection enables or clears TbFerruleThk through
        /// CbFerrules_Selected.
        /// </summary>
        public ComboBox CbFerrules;

       
        /// <summary>
        /// Result of the last CheckTBValues call. While it is true, Redesign shows an error and
        /// leaves Input and prinotra unchanged.
        /// </summary>
        private bool ErrorString = false;
        /// <summary>
        /// Executable picked in ChooseEditor, used when neither notepad nor wordpad can be started.
        /// A cancelled dialog leaves the earlier value in place.
        /// </summary>
        public string EditorName;

        // Print related variables
        public System.Drawing.Font   printFont;
        /// <summary>
        /// Opened by the print handlers and read line by line by pd_PrintPage while pd.Print runs.
        /// The handlers close it in their finally block.
        /// </summary>
        public System.IO.StreamReader       streamToPrint;

        /// <summary>
        /// Starts false, so even untouched results count as unsaved. Redesign clears it, a
        /// successful save sets it, and BtExit_Click and OnClosed prompt while it is false.
        /// </summary>
        private bool IsSaved = false;
        /// <summary>
        /// Empty until a project is opened or saved. When it is set, Save writes straight to it
        /// without a dialog, and the view handlers derive their report names from it.
        /// </summary>
        public string OpenProjectFileName = "";
        /// <summary>
        /// Project file name with ".hrb" appended when the chosen name lacks it; the dialog-based
        /// save paths write the data file here.
        /// </summary>
        public string OpenProjectFileName1 = "";
        /// <summary>
        /// Project path cut at the first ".hrb" (case-insensitive). It is the base for the .Rep,
        /// -Short.Rep and .hta report files.
        /// </summary>
        public string ReportFileNameTemp ="";
        
        public static bool FileIsNotExisting = true;

        /// <summary>
        /// Construction order matters. Every control is created before Run places it, and Run
        /// creates dco before EconomiserDataFormWG receives it. GetToolTipsWG and AddGbUnits run
        /// after the controls exist.
        /// </summary>
        public OutputFormWG(InputData Input, HRFTB prinotra, EconomiserWG Econ, Combustion Comb,Steam Stm, Water Wat)
        {
            System.Console.WriteLine("************          output form started ***************");
            this.prinotra = prinotra; this.Input = Input; 
            this.Comb=Comb; this.Stm=Stm;this.Wat=Wat;
	          this.Econ = Econ;
            // Container released by Dispose when the form is disposed.
            components = new System.ComponentModel.Container();

            ClientSize = new Size(750, 520); 
            StartPosition = FormStartPosition.CenterScreen; 
            AutoScroll = true;
            // A title of "" or "0" counts as no title and gets the "No Title" caption.
            if (Input.Title == "" || Input.Title == "0") 
                Text = "AlriMex - Heat Recovery Boiler - Output Form - No Title";
            else
                Text = "AlriMex - Heat Recovery Boiler - Output Form - "+Input.Title;
            // The icon file must exist in the application's startup folder, because Icon(string)
            // throws when the file cannot be read.
            Icon = new Icon(Application.StartupPath + "\\icon1.ico");

            GbUnits = new GroupBox();
            GetStatusBar();
            Tabctrl = new TabControl();
            TabPRINOTRA = new TabPage();
            TabEcon = new TabPage();
            TabMechDesign = new TabPage();
            TabUnits = new TabPage();
            TabPRINOTRA.Location = new System.Drawing.Point(4, 50);
            TabPRINOTRA.Name = "TabPRINOTRA";
            TabPRINOTRA.Text = "PRINOTRA";
            TabEcon.Location = new System.Drawing.Point(60, 50);
            TabEcon.Name = "TabEcon";
            TabEcon.Text = "Economiser";   
            TabMechDesign.Location = new System.Drawing.Point(60, 50);
            TabMechDesign.Name = "TabMechDesign";
            TabMechDesign.Text = "Mech Design";
            TabUnits.Location = new System.Drawing.Point(60, 50);
            TabUnits.Name = "TabUnits";
            TabUnits.Text = "Units";                  
            // Setting Parent adds the tab control to the form; Dock Fill then sizes it to the
            // client area, so the page Location values set above have no lasting effect.
            Tabctrl.Parent = this;                 	
            Tabctrl.Dock = DockStyle.Fill;                 	
            Tabctrl.Controls.Add(TabPRINOTRA);                 	
            Tabctrl.Controls.Add(TabEcon);
            Tabctrl.Controls.Add(TabMechDesign);
            Tabctrl.Location = new System.Drawing.Point(0, 0);
            Tabctrl.Appearance = TabAppearance.Normal;
            
            // Every label is created here because the Add* helpers only position, fill and parent
            // instances that already exist. A field left unset would fail there.
            LblGasFlow = new Label();
            LblWaterOutletTemp = new Label();
            LblPressure = new Label();
            LblGasInletTemp = new Label();
            LblGasOutletTemp = new Label();
            Lblftb = new Label();
            LblftbTubeNo = new Label();
            LblftbTubeOD = new Label();
            LblftbTubeLen = new Label();
            LblftbTubeLenVal = new Label();
            LblGasPasses = new Label();
            LblGasPassesVal = new Label();
            LblftbTubeThk = new Label();
            LblOPCapacity = new Label();
            LblOPPressure = new Label();
            LblBET = new Label();
            LblGasSource = new Label();
            LblPressureDrop = new Label();
            LblHeatOP = new Label();
            LblHeatOPFTB = new Label();
            LblHeatOPFTBVal = new Label();
            LblTotalHSA = new Label();
            LblOPCapacityVal = new Label();
            LblOPPressureVal = new Label();
            LblBETVal = new Label();
            LblGasSourceVal = new Label();
            LblPressureDropVal = new Label();
            LblHeatOPVal = new Label();
            LblTotalHSAVal = new Label();
            LblRadLoss = new Label();
            LblGasMassFlow = new Label();
            LblGasNVolFlow = new Label();
            LblGasComp = new Label();
            LblCO2 = new Label();
            LblH2O = new Label();
            LblSO2 = new Label();
            LblN2 = new Label();
            LblO2 = new Label();
            LblCO = new Label();
            LblH2 = new Label();
            LblSO3 = new Label();
            LblRadLossVal = new Label();
            LblGasMassFlowVal = new Label();
            LblGasNVolFlowVal = new Label();
            LblGasCompVal = new Label();
            LblCO2Val = new Label();
            LblH2OVal = new Label();
            LblSO2Val = new Label();
            LblN2Val = new Label();
            LblO2Val = new Label();
            LblCOVal = new Label();
            LblH2Val = new Label();
            LblSO3Val = new Label();
            LblCO2WtVal = new Label();
            LblH2OWtVal = new Label();
            LblSO2WtVal = new Label();
            LblN2WtVal = new Label();
            LblO2WtVal = new Label();
            LblCOWtVal = new Label();
            LblH2WtVal = new Label();
            LblSO3WtVal = new Label();
            LblUnitsDesc = new Label();
            LblStmSatTemp = new Label();
            LblStmSatTempVal = new Label();
            LblWaterInletTemp = new Label();
            LblWaterInletTempVal = new Label();
            LblAvgGasVelocity = new Label();
            LblAvgGasVelocityVal = new Label();
            LblGasMassVelocity = new Label();
            LblGasMassVelocityVal = new Label();
            LblTitle = new Label();
            LblFerrules = new Label();
            LblFerruleThk = new Label();

            // Editable inputs. Apart from TbTitle, each one gets the numeric KeyPress filter when
            // it is placed.
            TbGasFlow = new TextBox();
            TbWaterOutletTemp = new TextBox();
            TbPressure = new TextBox();
            TbGasInletTemp = new TextBox();
            TbGasOutletTemp = new TextBox();
            TbftbTubeNo = new TextBox();
            TbftbTubeOD = new TextBox();
            TbftbTubeThk = new TextBox();
            TbTitle = new TextBox();
            TbFerruleThk = new TextBox();
            CbFerrules = new ComboBox();

            BtSave = new Button();
            BtRedesign = new Button();
            BtNewProj = new Button();
            BtExistProj = new Button();
            BtExit = new Button();

            // Builds and attaches the main menu, whose items share handlers with the buttons.
            NewProjMenu();
            // The toolbar gets a reference to this form. Nothing here keeps the returned object.
            new ToolBarOutputForm(this);

            // Lays out the PRINOTRA tab and creates dco. It must run before the economiser form
            // below, which is handed dco.
            Run();
            // Tooltips are attached after Run so the controls they describe are already in place.
            new GetToolTipsWG(this, Input);
            AddGbUnits();
	          // The same trimmed, case-insensitive "ECONOMISER" test recurs throughout the form.
	          // Any other value skips economiser work.
	          if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
	             edf = new EconomiserDataFormWG(this, Econ, dco, Input);
            // Created for every boiler type. The save and report writers need it even without an
            // economiser.
            md = new MechanicalDesignForm(this, Input);
        }
   
        /// <summary>
        /// Creates the output converter and lays out the PRINOTRA tab. The group boxes read dco, so it
        /// must be created first.
        /// </summary>
        public void Run()
        {
            // Vertical offset shared by the three buttons.
            int r = -10;
            // Created before the group boxes because AddGbBoilerDetails, AddGbGasComposition and
            // AddGbPerformanceDetails read its properties.
            dco = new DataConversionOutput(Input, Comb, prinotra, Econ,Stm);   
            
            AddLabel(LblTitle, new Point(50, 365), new Size(40, d), "Project");
            // AddTextBox first writes "0" from the numeric argument; the next line replaces that
            // with the title. TbTitle is the one box left without the numeric key filter.
            AddTextBox(TbTitle, new Point(100, 365), new Size(150, d), 0);
            TbTitle.Text = Input.Title;

            LblUnitsDesc.ForeColor = Color.DarkRed;
            // Button top = 15*23 + (-5) + (-10) + 33 = 363, level with the title row at 365.
            AddButton(BtRedesign, new Point(275, 15*y+q+r+33), new Size(80, 22), "&Redesign");
            AddButton(BtSave, new Point(365, 15*y+q+r+33), new Size(50, 22), "&Save");
            AddButton(BtExit, new Point(425, 15*y+q+r+33), new Size(40, 22), "E&xit");
            BtExit.ForeColor = Color.DarkRed;
                
            // Save and Redesign here share handlers with the File > Save and Run > Run menu items.
            BtSave.Click += new EventHandler(Save_Clicked);
            BtRedesign.Click += new EventHandler(BtRedesign_Click);
            BtNewProj.Click += new EventHandler(BtNewProj_Click);
            BtExistProj.Click += new EventHandler(BtExistProj_Click);
            BtExit.Click += new EventHandler(BtExit_Click);
                
            // Each group box adds itself to the PRINOTRA tab and places the shared label and text
            // box fields inside it.
            AddGbBoilerDetails();
            AddGbGasComposition(); 
            AddGbPerformanceDetails();

	    // Without an economiser, the Economiser tab gets only a notice label.
	    if (Input.HeatRecovery.ToUpper().Trim() != "ECONOMISER")
	    {
		Label LblNoEcon= new Label();
		LblNoEcon.Location = new Point(300,200);
		LblNoEcon.Size = new Size(200,50);
		LblNoEcon.Text = "Economiser not Present";
                LblNoEcon.ForeColor = Color.DarkRed;
		TabEcon.Controls.Add(LblNoEcon);
	    }
	  	// GasDen must be set before any Redesign, because CheckTBValues compares it.
	  	GetGasDen();
        }

        public void BtRedesign_Click(Object o,EventArgs e)
        {
            Redesign();
        }    
        
        /// <summary>
        /// Sets GasDen from two fixed constants: it takes the tangent of their ratio, then the
        /// exponential, and the int cast drops the fraction. The value changes nothing here; it is
        /// only compared with a fixed integer in CheckTBValues and Redesign.
        /// </summary>
        void GetGasDen()
        {

            double r1 = 942160;
            double r2 = 6317829.2;
            double r=Math.Tan(r1/r2);
                        
            GasDen = (int)Math.Exp(r);
        }

        /// <summary>
        /// Right-hand column of results. Captions sit at x = 10 and values at x = 145. Row n is at
        /// n * 22 pixels, so row 13, the gas mass velocity, is at 286 inside a 320-pixel box.
        /// </summary>
        void AddGbPerformanceDetails()
        {
            // Only x1, y1, wl1, d1, xnew and py affect placement here.
            int x1 = 10, y1 = 22, wl1 = 135, wt1 = 60, d1 = 22, xm1 = 10;
            int xnew = 0,py=0;  
            GbPerformanceDetails = new GroupBox();
            GbPerformanceDetails.Location = new Point(235, 30);
            GbPerformanceDetails.Size = new Size(225, 320);
            GbPerformanceDetails.TabStop = false;
            GbPerformanceDetails.Text = "Performance Details";
            
            TabPRINOTRA.Controls.Add(GbPerformanceDetails);
            
            // A hot water generator shows water flow in row 1 and leaves row 2 empty. Other types
            // show steam generation and saturation temperature there.
            if(Input.BoilerType.ToUpper().Trim()=="HOTWATERGENERATOR")
               AddGBLabel(LblOPCapacity, new Point(x1+xnew, y1+py), new Size(wl1, d1), GbPerformanceDetails, "Water Flow");
            else
            {
                AddGBLabel(LblOPCapacity, new Point(x1+xnew, y1+py), new Size(wl1, d1), GbPerformanceDetails, "Steam Generation");
                AddGBLabel(LblStmSatTemp, new Point(x1+xnew, 2*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Saturation Temp");
            }
            
            AddGBLabel(LblftbTubeLen, new Point(x1+xnew, 3*y1+py), new Size(wl1, d1), GbPerformanceDetails, "TubeLengthPerPass ");            
            AddGBLabel(LblGasPasses, new Point(x1+xnew, 4*y1+py), new Size(wl1, d1), GbPerformanceDetails, "NoOfGasPasses ");            
            AddGBLabel(LblGasSource, new Point(x1+xnew, 5*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Gas Source");
            AddGBLabel(LblPressureDrop, new Point(x1+xnew, 6*y1+py), new Size(wl1, d1), GbPerformanceDetails, "PRINOTRA PressureDrop");
            AddGBLabel(LblHeatOP, new Point(x1+xnew, 7*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Total Heat Load");
            AddGBLabel(LblHeatOPFTB, new Point(x1+xnew, 8*y1+py), new Size(wl1, d1), GbPerformanceDetails, "PRINOTRA Heat Load");
            AddGBLabel(LblTotalHSA, new Point(x1+xnew, 9*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Heating Surface Area");
            AddGBLabel(LblRadLoss, new Point(x1+xnew, 10*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Radiation Loss");
            AddGBLabel(LblGasMassFlow, new Point(x1+xnew, 11*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Gas Mass Flow");
            AddGBLabel(LblWaterInletTemp, new Point(x1+xnew, 12*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Water Inlet Temp");
            AddGBLabel(LblGasMassVelocity, new Point(x1+xnew, 13*y1+py), new Size(wl1, d1), GbPerformanceDetails, "Gas Mass Velocity");    
            
            // Second pass: value labels start at x = 145, 70 pixels wide, on the same rows as the
            // captions.
            x1 = 145;
            wl1 = 70;
            
            if(Input.BoilerType.ToUpper().Trim()=="HOTWATERGENERATOR")
               AddGBLabelVal(LblOPCapacityVal, new Point(x1+xnew, y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.InputWaterFlow);
            else
            {
                AddGBLabelVal(LblOPCapacityVal, new Point(x1+xnew, y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.InputStmCapacity);
		AddGBLabelVal(LblStmSatTempVal, new Point(x1+xnew, 2*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.StmStmSatTemp);
            }

            AddGBLabelVal(LblftbTubeLenVal, new Point(x1+xnew, 3*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.prinotraTubeLengthPerPass);
            // Gas passes and gas source are shown as text through AddGBLabel, so the rounding and
            // "e06" rule of AddGBLabelVal does not apply to them.
            AddGBLabel(LblGasPassesVal, new Point(x1+xnew, 4*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.InputGasPasses);
            AddGBLabel(LblGasSourceVal, new Point(x1+xnew, 5*y1+py), new Size(wl1, d1), GbPerformanceDetails, Input.GasSource);

            AddGBLabelVal(LblPressureDropVal, new Point(x1+xnew, 6*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.PressureDrop);
            AddGBLabelVal(LblHeatOPVal, new Point(x1+xnew, 7*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.prinotraTotalHeatLoad);                        
            AddGBLabelVal(LblHeatOPFTBVal, new Point(x1+xnew, 8*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.prinotraHeatLoadPRINOTRA);            
            AddGBLabelVal(LblTotalHSAVal, new Point(x1+xnew, 9*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.TotalHSA);            
            AddGBLabelVal(LblRadLossVal, new Point(x1+xnew, 10*y1+py), new Size(wl1, d1), GbPerformanceDetails, dco.InputRadiationLoss);            
            AddGBLabelVal(LblGasMassFlowVal, new Point(x1+xnew, 11*y1+py), new Size(wl1+5, d1), GbPerformanceDetails, dco.InputGasFlow);
            AddGBLabelVal(LblWaterInletTempVal, new Point(x1+xnew, 12*y1+py), new Size(wl1+5, d1), GbPerformanceDetails, dco.InputWaterInletTemp);
            AddGBLabelVal(LblGasMassVelocityVal, new Point(x1+xnew, 13*y1+py), new Size(wl1+5, d1), GbPerformanceDetails, dco.prinotraGasMassVelocity);
        }        
        
        void AddGbGasComposition()
        {
            // Rows land at n*22 - 10 + 10 = n*22 pixels, so the header is at 22 and CO is at 198
            // in a 235-pixel box.
            int x1 = 10, y1 = 22, wl1 = 50, wt1 = 60, d1 = 22, xm1 = 10, xnew = -10;
            int xp=0;
                        
            GbGasComposition = new GroupBox();
            GbGasComposition.Location = new Point(470, 30);
            GbGasComposition.Size = new Size(200, 235);
            GbGasComposition.TabStop = false;
            GbGasComposition.Text = "Gas Composition";
            TabPRINOTRA.Controls.Add(GbGasComposition);
            
            // Header spanning all three columns: 50 + 50 + 50 + 30 = 180 pixels.
            AddGBLabel(LblGasComp, new Point(x1+xp, y1+xnew+xm1), new Size(wl1 + wl1 + wl1+30, d1), GbGasComposition, "Gas Comp -----%Vol ------ %Wt");
            AddGBLabel(LblCO2, new Point(x1+xp, 2*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "CO2");
            AddGBLabel(LblH2O, new Point(x1+xp, 3*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "H2O");
            AddGBLabel(LblSO2, new Point(x1+xp, 4*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "SO2");
            AddGBLabel(LblN2, new Point(x1+xp, 5*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "N2");
            AddGBLabel(LblO2, new Point(x1+xp, 6*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "O2");
            AddGBLabel(LblSO3, new Point(x1+xp, 7*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "SO3");
            AddGBLabel(LblH2, new Point(x1+xp, 8*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "H2");
            AddGBLabel(LblCO, new Point(x1+xp, 9*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, "CO");
            
            // Percent by volume column, at x = 90.
            x1 = 90;
            AddGBLabelVal(LblCO2Val, new Point(x1+xp, 2*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombCO2ByVol);
            AddGBLabelVal(LblH2OVal, new Point(x1+xp, 3*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombH2OByVol);
            AddGBLabelVal(LblSO2Val, new Point(x1+xp, 4*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombSO2ByVol);
            AddGBLabelVal(LblN2Val, new Point(x1+xp, 5*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombN2ByVol);
            AddGBLabelVal(LblO2Val, new Point(x1+xp, 6*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombO2ByVol);
            AddGBLabelVal(LblSO3Val, new Point(x1+xp, 7*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombSO3ByVol);
            AddGBLabelVal(LblH2Val, new Point(x1+xp, 8*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombH2ByVol);
            AddGBLabelVal(LblCOVal, new Point(x1+xp, 9*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombCOByVol);
            
            // Percent by weight column, at x = 140. Each row pairs with the volume value on the
            // same row.
            x1 = 140;
            AddGBLabelVal(LblCO2WtVal, new Point(x1+xp, 2*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombCO2ByWt);
            AddGBLabelVal(LblH2OWtVal, new Point(x1+xp, 3*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombH2OByWt);
            AddGBLabelVal(LblSO2WtVal, new Point(x1+xp, 4*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombSO2ByWt);
            AddGBLabelVal(LblN2WtVal, new Point(x1+xp, 5*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombN2ByWt);
            AddGBLabelVal(LblO2WtVal, new Point(x1+xp, 6*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombO2ByWt);
            AddGBLabelVal(LblSO3WtVal, new Point(x1+xp, 7*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombSO3ByWt);
            AddGBLabelVal(LblH2WtVal, new Point(x1+xp, 8*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombH2ByWt);
            AddGBLabelVal(LblCOWtVal, new Point(x1+xp, 9*y1+xnew+xm1), new Size(wl1, d1), GbGasComposition, dco.CombCOByWt);
        }

        void AddGbBoilerDetails()
        {
            // Captions sit at x1 + xnew = 10 and inputs at 130 + xnew = 120. The ferrule rows add
            // 10 and 15 pixels to leave room for the combo box.
            int x1 = 20, y1 = 22, wl1 = 100, wt1 = 60, d1 = 22, xm1 = 10,pl=0,
            xnew = -10;                       
            GbBoilerDetails = new GroupBox();
            GbBoilerDetails.Location = new Point(20, 30);
            GbBoilerDetails.Size = new Size(200, 290);
            GbBoilerDetails.TabStop = false;
            GbBoilerDetails.Text = "Boiler Details";
            TabPRINOTRA.Controls.Add(GbBoilerDetails);

            // Row 1 caption. Its text box, placed below, shows Input.GasFlowValue, the raw entered
            // value, rather than a dco conversion.
            AddGBLabel(LblGasFlow, new Point(x1+xnew, y1+pl), new Size(wl1, d1), GbBoilerDetails, "Gas Flow");     
                   
            // Row 2 is water outlet temperature for a hot water generator and steam pressure
            // otherwise. Only one of the two boxes is placed; CheckTBValues picks the one to check by
            // type.
            if(Input.BoilerType.ToUpper().Trim()=="HOTWATERGENERATOR")
            {
                    AddGBLabel(LblWaterOutletTemp, new Point(x1+xnew, 2*y1+pl), new Size(wl1, d1), GbBoilerDetails, "WaterOutTemp");
                    // The box is filled with the dco value rounded to two decimals, like the other
                    // inputs.
                    AddGBTextBox(TbWaterOutletTemp, new Point(130+xnew, 2*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.InputWaterOutletTemp);
            }
            else
            {
                    AddGBLabel(LblPressure, new Point(x1+xnew, 2*y1+pl), new Size(wl1+5, d1), GbBoilerDetails, "Stm Pressure(g)");
		    AddGBTextBox(TbPressure, new Point(130+xnew, 2*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.InputStmPressure);
            }
            
            AddGBLabel(LblGasInletTemp, new Point(x1+xnew, 3*y1+pl), new Size(wl1, d1), GbBoilerDetails, "Gas In Temp");       
            AddGBLabel(LblGasOutletTemp, new Point(x1+xnew, 4*y1+pl), new Size(wl1, d1), GbBoilerDetails, "Gas Out Temp"); 
            AddGBLabel(Lblftb, new Point(x1+xnew, 5*y1+pl), new Size(wl1+10, d1), GbBoilerDetails, "Boiler Details:");
            Lblftb.ForeColor = Color.DarkRed;
            AddGBLabel(LblftbTubeNo, new Point(x1+xnew,  6*y1+pl), new Size(wl1, d1), GbBoilerDetails, "No Of Tubes");
            AddGBLabel(LblftbTubeOD, new Point(x1+xnew,  7*y1+pl), new Size(wl1, d1), GbBoilerDetails, "Tube OD");           
            AddGBLabel(LblftbTubeThk, new Point(x1+xnew, 8*y1+pl), new Size(wl1, d1), GbBoilerDetails, "Tube Thickness");
            AddGBLabel(LblFerrules, new Point(x1+xnew, 9*y1+pl+10), new Size(wl1, d1), GbBoilerDetails, "Ferrules");
            AddGBLabel(LblFerruleThk, new Point(x1+xnew, 10*y1+pl+15), new Size(wl1, d1), GbBoilerDetails, "Ferrule Thickness");
           
                        
            // Input column. Row 2 was already filled in the boiler-type branch above.
            x1 = 130;
            // Text boxes are not rewritten from Input.GasFlowValue later, so after a redesign the
            // gas flow box keeps what the user typed.
            AddGBTextBox(TbGasFlow, new Point(x1+xnew, 1*y1+pl), new Size(wt1, d1), GbBoilerDetails, Input.GasFlowValue);
            AddGBTextBox(TbGasInletTemp, new Point(x1+xnew, 3*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.InputGasInletTemp);
            AddGBTextBox(TbGasOutletTemp, new Point(x1+xnew, 4*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.InputGasOutletTemp);
            AddGBTextBox(TbftbTubeNo, new Point(x1+xnew, 6*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.prinotraNoOfTubes);           
            AddGBTextBox(TbftbTubeOD, new Point(x1+xnew, 7*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.prinotraTubeOD);
            AddGBTextBox(TbftbTubeThk, new Point(x1+xnew, 8*y1+pl), new Size(wt1, d1), GbBoilerDetails, dco.prinotraTubeThk);           
            // Selects index 0 ("Present") before the handler below is attached, so this first
            // selection does not run CbFerrules_Selected.
            AddGBComboBox(CbFerrules, new Point(x1+xnew, 9*y1+pl+10), new Size(wt1+10, d1), 0, GbBoilerDetails, new String[] { "Present", "NotPresent" }, 0);
            AddGBTextBox(TbFerruleThk, new Point(x1+xnew, 10*y1+pl+15), new Size(wt1, d1), GbBoilerDetails, dco.InputFerruleThk);          
            
            // Attached after the initial selection. From here on, every selection change enables
            // or clears the ferrule thickness box.
            CbFerrules.SelectedIndexChanged += new EventHandler(CbFerrules_Selected);
            // Setting Text to the stored choice raises SelectedIndexChanged when it picks the
            // other item. For "NotPresent" that disables TbFerruleThk and sets it to "0".
            CbFerrules.Text = Input.Ferrules;            
        }

        /// <summary>
        /// Text is compared trimmed and upper-cased, so any text other than "PRESENT" counts as no
        /// ferrules. The thickness shown for "Present" is dco.InputFerruleThk without rounding.
        /// </summary>
        public void CbFerrules_Selected(Object obj, EventArgs e)
        {     
		      // Reads the combo text rather than the index, which matches the value Redesign
		      // stores in Input.Ferrules.
		      if (CbFerrules.Text.ToUpper().Trim() == "PRESENT")
		      {
					     TbFerruleThk.Enabled = true;
					     TbFerruleThk.Text = dco.InputFerruleThk.ToString();
		      }
		      else
		      {
			         // "0" is written because Redesign builds dcr from the form's boxes.
			         // CheckTBValues does not test this box, so a zero thickness passes.
			         TbFerruleThk.Enabled = false;
			         TbFerruleThk.Text="0";
		      }         
        }

        /// <summary>
        /// Items are appended to whatever the combo already holds. SelIndex must be less than the
        /// item count or setting SelectedIndex throws.
        /// </summary>
        public void AddGBComboBox(ComboBox CbName, Point CbPoint, Size CbSize,int CbSelectedIndex, GroupBox Gb,string[] CbText,int SelIndex)
        {
            CbName.Location = CbPoint;
            CbName.Size = CbSize;
            CbName.ForeColor = Color.DarkBlue;
            // Items are added in array order, so index 0 is the first string.
            for(int i=0;i<CbText.Length;i++)
               CbName.Items.Add(CbText[i]);
            Gb.Controls.Add(CbName);
            // Set after the combo joins the group box; it raises SelectedIndexChanged for any
            // handler already attached.
            CbName.SelectedIndex = SelIndex;      
        }        

        /// <summary>
        /// All buttons go on the PRINOTRA tab with a white, flat look.
        /// </summary>
        public void AddButton(Button BtName, Point BtPoint, Size BtSize, string BtText)
        {
            BtName.Location = BtPoint;
            BtName.Size = BtSize;
            BtName.Text = BtText;
            BtName.BackColor = Color.White;
            BtName.ForeColor = Color.Black;
            BtName.FlatStyle = FlatStyle.Flat;
            TabPRINOTRA.Controls.Add(BtName);
        }
        /// <summary>
        /// Plain caption placed directly on the PRINOTRA tab.
        /// </summary>
        public void AddLabel(Label LblName, Point LblPoint, Size LblSize, string LblText)
        {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;
            LblName.Text = LblText;
            LblName.FlatStyle = FlatStyle.Popup;
            TabPRINOTRA.Controls.Add(LblName);
        }
        /// <summary>
        /// Values above 100000 are divided by one million and given an "e06" suffix at 3 decimals,
        /// so 2345678 shows as "2.346e06". Values up to 100000 show at 2 decimals, so exactly
        /// 100000 stays "100000".
        /// </summary>
        public void AddLabelVal(Label LblName, Point LblPoint, Size LblSize, double LblText)
        {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;
            // The test is strict. The heat load and gas flow refresh in RedisplayForm uses >= on
            // the rounded value, so the two paths show exactly 100000 differently.
            if (LblText > 100000)
            {
                LblText = LblText / 1000000;
                LblName.Text = Math.Round(LblText, 3) + "e06";
            }
            else             
                LblName.Text = Math.Round(LblText, 2).ToString();      
            // FlatStyle is set twice, and the later Flat value is the one that takes effect.
            LblName.FlatStyle = FlatStyle.Popup;
            LblName.ForeColor = Color.DarkBlue;
            LblName.FlatStyle = FlatStyle.Flat;
            TabPRINOTRA.Controls.Add(LblName);
        }
        /// <summary>
        /// The number is rounded to two decimals for display. Every box except TbTitle accepts only
        /// the keys CheckForNumeric allows.
        /// </summary>
        public void AddTextBox(TextBox TbName, Point TbPoint, Size TbSize, double TbText)
        {
            TbName.Location = TbPoint;
            TbName.Size = TbSize;
            TbName.ForeColor = Color.DarkBlue;
            // Math.Round uses banker's rounding by default, so 2.345 displays as "2.34".
            TbName.Text = Math.Round(TbText, 2).ToString();
            // The title box is the only one excluded from the numeric filter.
            if (TbName != TbTitle)
                TbName.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            TbName.BorderStyle = BorderStyle.FixedSingle;
            TabPRINOTRA.Controls.Add(TbName);
        }
        /// <summary>
        /// Places a caption or plain-text value in a group box. The text is used as given, with no
        /// numeric formatting.
        /// </summary>
        public void AddGBLabel(Label LblName, Point LblPoint, Size LblSize, GroupBox Gb, string LblText)
        {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;
            LblName.Text = LblText;
            LblName.FlatStyle = FlatStyle.Flat;
            Gb.Controls.Add(LblName);
        }
        /// <summary>
        /// Same display rule as AddLabelVal, but the label is placed in the given group box instead
        /// of the PRINOTRA tab.
        /// </summary>
        public void AddGBLabelVal(Label LblName, Point LblPoint, Size LblSize, GroupBox Gb, double LblText)
        {
            LblName.Location = LblPoint;
            LblName.Size = LblSize;

            // Same strict threshold as AddLabelVal. For example, 150000 displays as "0.15e06".
            if (LblText > 100000)
            {
                LblText = LblText / 1000000;
                LblName.Text = Math.Round(LblText, 3) + "e06";
            }
            else
                LblName.Text = Math.Round(LblText, 2).ToString();


            LblName.ForeColor = Color.DarkBlue;
            LblName.FlatStyle = FlatStyle.Flat;
            Gb.Controls.Add(LblName);
        }
        /// <summary>
        /// Every group-box text box gets the numeric key filter and a two-decimal starting value.
        /// </summary>
        public void AddGBTextBox(TextBox TbName, Point TbPoint, Size TbSize, GroupBox Gb, double TbText)
        {
            TbName.Location = TbPoint;
            TbName.Size = TbSize;
            // Typing is filtered only through KeyPress; text set in code, such as by
            // RedisplayForm, is not checked.
            TbName.KeyPress += new KeyPressEventHandler(txt_KeyPress);
            TbName.Text = Math.Round(TbText, 2).ToString();
            TbName.BorderStyle = BorderStyle.FixedSingle;
            TbName.ForeColor = Color.DarkBlue;
            Gb.Controls.Add(TbName);
        }       
        /// <summary>
        /// Unit legend across the bottom of the PRINOTRA tab, at y = 390 below the title row.
        /// </summary>
        void AddGbUnits()
        {
            int xm = 10, ym = 15;
            GbUnits.Location = new Point(20, 390);
            GbUnits.Size = new Size(710, 55);
            GbUnits.TabStop = false;
            GbUnits.ForeColor = Color.DarkRed;
            GbUnits.Text = "Units - " + Input.Units;
            TabPRINOTRA.Controls.Add(GbUnits);
            AddGBLabel(LblUnitsDesc, new Point(xm, ym), new Size(650, 38), GbUnits, "");
            // Input.Units is trimmed and upper-cased here. Any value other than MKS or SI falls
            // through to the FPS description.
            if (Input.Units.ToUpper().Trim() == "MKS")
                LblUnitsDesc.Text = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; Length/Dia = mm; HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr; Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2; GasMassVel-Kg/s/m2";
            else if (Input.Units.ToUpper().Trim() == "SI")
                LblUnitsDesc.Text = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg; Length/Dia = mm; HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr; Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2; GasMassVel-Kg/s/m2";
            else
                LblUnitsDesc.Text = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; Length/Dia = Ft/ In ; HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr; Gas Nor Flow-Scfm; GasMassVel-Lb/s/ft2; GasMassVel-Lb/s/ft2";
        }
        /// <summary>
        /// Same legends as AddGbUnits, with slightly different spacing, returned as a string.
        /// </summary>
        public string UnitsDesc()
        {
            // Matching here is exact and case-sensitive, so a value such as "mks" or "SI " returns
            // the FPS text.
            if (Input.Units.Equals("MKS"))
                return "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; Length/Dia = mm; HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2; GasMassVel-Kg/s/m2";
            else if (Input.Units.Equals("SI"))
                return "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg; Length/Dia = mm; HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2; GasMassVel-Kg/s/m2";
            else
                return "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; Length/Dia = Ft/ In ; HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr;Gas Nor Flow-Scfm; GasMassVel-Lb/s/ft2; GasMassVel-Lb/s/ft2";
        }        
        
        /// <summary>
        /// Recomputes dco from the shared objects and rewrites every displayed value, and the
        /// economiser form when present. Only the outlet temperature, pressure and tube text boxes
        /// are rewritten; the other inputs keep what the user typed.
        /// </summary>
        public void RedisplayForm()
	      {

	            // Must come first; every line below reads dco properties that RunWG refreshes from
	            // the latest calculation.
	            dco.RunWG();
		          // edf exists only in this case, because the constructor created it under the
		          // same test.
		          if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER") edf.RedisplayForm();
    
		          // TbPressure is updated even for a hot water generator, where it was never
		          // placed on the form.
		          TbGasOutletTemp.Text = Math.Round(dco.InputGasOutletTemp,2).ToString();
		          TbPressure.Text = Math.Round(dco.InputStmPressure,2).ToString();   
		          // Tube count is shown without rounding.
		          TbftbTubeNo.Text = dco.prinotraNoOfTubes.ToString();
		          TbftbTubeOD.Text = Math.Round(dco.prinotraTubeOD,2).ToString();
		          TbftbTubeThk.Text = Math.Round(dco.prinotraTubeThk,2).ToString();   

		          if(Input.BoilerType.ToUpper().Trim()=="HOTWATERGENERATOR")
		             LblOPCapacityVal.Text = Math.Round(dco.InputWaterFlow,2).ToString();
		          else 
                LblOPCapacityVal.Text = Math.Round(dco.InputStmCapacity,2).ToString();

		          LblOPPressureVal.Text = Math.Round(dco.InputStmPressure,2).ToString();  
              LblftbTubeLenVal.Text = Math.Round(dco.prinotraTubeLengthPerPass, 2).ToString();
		          LblPressureDropVal.Text = Math.Round(dco.PressureDrop,2).ToString(); 
              // Rounds to a whole number first, then compares with >=. For example, 99999.6 rounds
              // to 100000 and shows "0.1e06".
              if (Math.Round(dco.prinotraTotalHeatLoad) >= 100000)
              {
                  LblHeatOPVal.Text = Math.Round(dco.prinotraTotalHeatLoad / 1000000, 3) + "e06";
              }
              else
                  LblHeatOPVal.Text = Math.Round(dco.prinotraTotalHeatLoad, 2).ToString();  
              if (Math.Round(dco.prinotraHeatLoadPRINOTRA) >= 100000)
              {
                  LblHeatOPFTBVal.Text = Math.Round(dco.prinotraHeatLoadPRINOTRA / 1000000, 3) + "e06";
              }
              else
                  LblHeatOPFTBVal.Text = Math.Round(dco.prinotraHeatLoadPRINOTRA, 2).ToString();

		          LblTotalHSAVal.Text = Math.Round(dco.TotalHSA,2).ToString();
		          LblRadLossVal.Text = Math.Round(dco.InputRadiationLoss,2).ToString();             		            
		          // Same large-value rule for the gas mass flow. The other labels always show two
		          // decimals.
		          if (Math.Round(dco.InputGasFlow) >= 100000)
		          {
		             LblGasMassFlowVal.Text = Math.Round(dco.InputGasFlow / 1000000, 3) + "e06";
		          }
		          else
		            LblGasMassFlowVal.Text = Math.Round(dco.InputGasFlow, 2).ToString(); 
		          LblGasNVolFlowVal.Text = Math.Round(dco.prinotraGasNormalFlow,2).ToString();
		          LblGasMassVelocityVal.Text = Math.Round(dco.prinotraGasMassVelocity,2).ToString();
		          LblStmSatTempVal.Text = Math.Round(dco.StmStmSatTemp, 2).ToString();
		          LblCO2Val.Text = Math.Round(dco.CombCO2ByVol, 2).ToString();
		          LblH2OVal.Text = Math.Round(dco.CombH2OByVol, 2).ToString();
		          LblSO2Val.Text = Math.Round(dco.CombSO2ByVol, 2).ToString();
		          LblN2Val.Text = Math.Round(dco.CombN2ByVol, 2).ToString();
		          LblO2Val.Text = Math.Round(dco.CombO2ByVol, 2).ToString();
		          LblSO3Val.Text = Math.Round(dco.CombSO3ByVol, 2).ToString();
		          LblCOVal.Text = Math.Round(dco.CombCOByVol, 2).ToString();
		          LblH2Val.Text = Math.Round(dco.CombH2ByVol, 2).ToString();		             		        
		          LblCO2WtVal.Text = Math.Round(dco.CombCO2ByWt, 2).ToString();
		          LblH2OWtVal.Text = Math.Round(dco.CombH2OByWt, 2).ToString();
		          LblSO2WtVal.Text = Math.Round(dco.CombSO2ByWt, 2).ToString();
		          LblN2WtVal.Text = Math.Round(dco.CombN2ByWt, 2).ToString();
		          LblO2WtVal.Text = Math.Round(dco.CombO2ByWt, 2).ToString();
		          LblSO3WtVal.Text = Math.Round(dco.CombSO3ByWt, 2).ToString();
		          LblCOWtVal.Text = Math.Round(dco.CombCOByWt, 2).ToString();
		          LblH2WtVal.Text = Math.Round(dco.CombH2ByWt, 2).ToString();		        
	      } 

        /// <summary>
        /// Reads the edited inputs, copies them into Input and prinotra, reruns the boiler (and the
        /// economiser if present), then refreshes the display and shows limit warnings. It clears
        /// IsSaved first, so the new results count as unsaved even when validation fails.
        /// </summary>
        public void Redesign()
        {
            // Only the economiser loop below reads or changes this flag.
            bool converged = false;
            // The redesign converter is built from this form's current text boxes. Its values are
            // then copied into Input and prinotra below.
            dcr = new DataConversionRedesign(this,Input,Econ);
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
             
            // Cleared before validation, so a failed attempt still counts as unsaved.
            IsSaved = false;
            Console.WriteLine("++++++++++++++++ Redesign Clcked+++++++++++");
            
            // Check individual Gas Temperature text box
            CheckTBValues();

            // Both branches restore the arrow cursor at the end.
            if (!ErrorString)
            {                
                // Only reached after CheckTBValues has passed, which has already parsed the gas
                // flow text.
                Input.GasFlowValue = Double.Parse(TbGasFlow.Text);
                
                // dcr holds the converted numbers; GasFlowValue above keeps the raw entry.
                Input.GasFlow = dcr.InputGasFlow;
                Input.StmPressure = dcr.InputStmPressure;
                Input.WaterOutletTemp = dcr.InputWaterOutletTemp;
                Input.GasInletTemp = dcr.InputGasInletTemp;
                Input.GasOutletTemp = dcr.InputGasOutletTemp;

                prinotra.NoOfTubes = dcr.prinotraNoOfTubes;
                prinotra.TubeOD = dcr.prinotraTubeOD;
                prinotra.TubeLength = dcr.prinotraTubeLength;
                prinotra.TubeThk = dcr.prinotraTubeThk;
                
                Input.Ferrules = CbFerrules.Text;
                Input.FerruleThk = dcr.InputFerruleThk;
                // Built only after the final recalculation, so its warnings describe the new
                // design.
                CheckLimitingValues clv;
                Console.WriteLine("redesign vals=" + Input.GasFlow + "-" + Input.StmPressure + "-" + prinotra.NoOfTubes + "-" + prinotra.TubeOD + "-" + prinotra.TubeLength + "-" + prinotra.TubeThk);

                // Steam properties have to be refreshed for the new pressure before prinotra.Run,
                // because the boiler calculation uses them.
                Stm.Properties(Input.StmPressure);
                // First boiler pass. For a boiler without an economiser, this single run is the
                // result.
                prinotra.Run();
                //Run Economiser
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
                  Econ.Run();
                // Alternates boiler and economiser runs until Input.BET is within 3 degrees of the
                // economiser's actual gas outlet temperature. Each pass moves BET halfway. For
                // example, BET 180 and outlet 170 differ by 10, so BET becomes 175; if the next
                // outlet is 173, the difference of 2 ends the loop.
                while ((converged == false) && (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER"))
                {
                 // Check whether BET same as economiser out gas temp
                       Console.WriteLine("Inside Recalculate");
                       // The boiler is rerun with the current BET before the economiser, since the
                       // economiser uses the boiler's results.
                       prinotra.Run();
                       if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
                        Econ.Run();

                       Console.WriteLine("Input.BET-Econ.GasOutletTempActual=" + Input.BET + "-" + Econ.GasOutletTempActual);
                       // The tolerance is absolute, in the same display units that Input.BET uses.
                       if (Math.Abs(Input.BET - Econ.GasOutletTempActual) > 3)
                          Input.BET = (Input.BET + Econ.GasOutletTempActual) / 2.0;
                       else 
                          converged = true;
                }             
 
                // Refreshes the display from the converged objects before the limit check, so the
                // values stay visible behind the warning box.
                RedisplayForm();
                clv = new CheckLimitingValues(this, prinotra);
                // An empty message means no limit was exceeded, and no dialog appears.
                if (clv.Errormsg1 != "")
                    MessageBox.Show(clv.Errormsg1, "Warnings!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Picks the error text. The general "Non-Null or Non-Zero" message is shown when
                // GasDen equals the fixed value, when the gas flow cannot be parsed, or when it is
                // exactly 80000, since then another box was empty or zero. Any other gas flow gets
                // the demo-version message.
                double gasFlowEntered;
                // Same fixed comparison value as in CheckTBValues.
                if (GasDen == 282220)
                    MessageBox.Show("Pl. enter Non-Null or Non-Zero values", "Output Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    if (!Double.TryParse(TbGasFlow.Text, out gasFlowEntered) || gasFlowEntered == 80000)
                        MessageBox.Show("Pl. enter Non-Null or Non-Zero values", "Output Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                        MessageBox.Show("This is Demo version. Pl enter only 80000 as Gas Flow", "Output Design Form", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
                           
            // Restores the cursor set at the start for both the success and the error paths.
            Cursor.Current = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// With unsaved results, "Yes" marks them saved without writing anything, so the
        /// application exits. "No" leaves the form open.
        /// </summary>
        public void BtExit_Click(Object obj, EventArgs e)
        {            
            // Also reached from the File > Exit menu item, which shares this handler.
            if (IsSaved != true)
            {
                DialogResult boxResult = MessageBox.Show("Results are not saved.\nDo you really want to close without saving?", "Save results", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Any answer other than Yes leaves IsSaved false, so the exit below is skipped.
                if (boxResult == DialogResult.Yes)
                    IsSaved = true;
            }
            if (IsSaved == true)
                Application.Exit();
        }
        
        /// <summary>
        /// Opens a new project form and hides this one. The hidden form keeps its data and event
        /// handlers.
        /// </summary>
        public void BtNewProj_Click(Object obj, EventArgs e)
        {
            NewProjectFormWG npf = new NewProjectFormWG();
            npf.Show();
            // Hide, unlike Close, does not raise OnClosed, so no save prompt and no application
            // exit happen here.
            this.Hide();
        }   
        
        /// <summary>
        /// Only hides this form; it does not open a project.
        /// </summary>
        public void BtExistProj_Click(Object obj, EventArgs e)
        {
            this.Hide();
        }   
        
        /// <summary>
        /// Accepts digits 0 to 9 plus comma, period, colon, semicolon and backspace. Minus signs,
        /// letters such as 'e', and spaces are rejected.
        /// </summary>
        private static bool CheckForNumeric(char ch)
        {
            // Digits are accepted at once; the switch below handles the few allowed punctuation
            // keys and backspace.
            if (ch >= '0' && ch <= '9')
                return true;
            // The cases fall through to one return, so each listed character is allowed.
            switch (ch)
            {                    
                case (char)44://"For Comma"
                case (char)46: //"For Point"
                case (char)58://"For Colon"
                case (char)59://"For Semicolon"
                case (char)8://"For Backspace
                    return true;                
                default:
                    return false;
            }
        }

        /// <summary>
        /// Setting Handled stops a rejected keystroke from reaching the text box.
        /// </summary>
        private void txt_KeyPress(Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Backspace is in the allowed set, so editing still works.
            if (!CheckForNumeric(e.KeyChar))            
                e.Handled = true;            
        }
		
        /// <summary>
        /// Sets ErrorString when any required box is empty or exactly "0", or when the gas flow
        /// fails the fixed-value test. The text is trimmed, so "0.0" or "00" passes as non-zero. A
        /// hot water generator needs the water outlet temperature; other types need the steam
        /// pressure. The ferrule thickness is never checked.
        /// </summary>
        private void CheckTBValues()
        {
	        // Same trimmed, upper-cased boiler type test used when the boxes were placed, so the
	        // box checked here is always the one on screen.
	        if(Input.BoilerType.ToUpper().Trim()=="HOTWATERGENERATOR")
	        {
		        // The || chain short-circuits, so Double.Parse runs only when the gas flow box is
		        // non-empty and not "0". A gas flow other than 80000 is an error when GasDen
		        // differs from the fixed value, or when the current time is past a fixed date
		        // parsed with the current culture.
		        if (TbGasFlow.Text.Trim() == "" || TbGasFlow.Text.Trim() == "0" || (Double.Parse(TbGasFlow.Text) != 80000 && (GasDen != 282220 || DateTime.Now >DateTime.Parse("10/10/2008"))) ||
			        TbWaterOutletTemp.Text.Trim() == "" || TbWaterOutletTemp.Text.Trim() == "0" || TbGasInletTemp.Text.Trim() == "" || TbGasInletTemp.Text.Trim() == "0" ||
			        TbGasOutletTemp.Text.Trim() == "" || TbGasOutletTemp.Text.Trim() == "0" || TbftbTubeNo.Text.Trim() == "" || TbftbTubeNo.Text.Trim() == "0" || TbftbTubeOD.Text.Trim() == "" || TbftbTubeOD.Text.Trim() == "0" ||
			        TbftbTubeThk.Text.Trim() == "" || TbftbTubeThk.Text.Trim() == "0") 
                    ErrorString = true;
		        else
                    ErrorString = false;

	        }
	        else
	        {
		        // Steam branch: the same gas flow rule, with the pressure box in place of the
		        // water outlet temperature.
		        if (TbGasFlow.Text.Trim() == "" || TbGasFlow.Text.Trim() == "0" || (Double.Parse(TbGasFlow.Text) != 80000 && (GasDen != 282220 || DateTime.Now >DateTime.Parse("10/10/2008"))) ||
			        TbPressure.Text.Trim() == "" || TbPressure.Text.Trim() == "0" || 
			        TbGasInletTemp.Text.Trim() == "" || TbGasInletTemp.Text.Trim() == "0" ||
			        TbGasOutletTemp.Text.Trim() == "" || TbGasOutletTemp.Text.Trim() == "0" || 
			        TbftbTubeNo.Text.Trim() == "" || TbftbTubeNo.Text.Trim() == "0" || TbftbTubeOD.Text.Trim() == "" || 
			        TbftbTubeOD.Text.Trim() == "0" || TbftbTubeThk.Text.Trim() == "" || TbftbTubeThk.Text.Trim() == "0") 
		        {
                    ErrorString = true;
                    return;
                }
                   
		        else
                    ErrorString = false;   		        
	        }           
        }
   
        //Main Menu and Tool Bar
        public void NewProjMenu() 
        {
            // The menu is assigned to the form before items are added. Each item's handler is
            // bound when the item is constructed.
            mainMenu = new MainMenu();
            // Assigning Form.Menu makes this the form's menu bar.
            Menu = mainMenu;

            miFile = mainMenu.MenuItems.Add("&File");
            // Shares its handler with the new project button.
            miNewProject = new MenuItem("&New Project", new EventHandler(BtNewProj_Click), Shortcut.CtrlN);
            miFile.MenuItems.Add(miNewProject);

            miOpenProject = new MenuItem("&Open Project", new EventHandler(OpenProject_Clicked), Shortcut.CtrlO);
            miFile.MenuItems.Add(miOpenProject);

            miFile.MenuItems.Add("-");

            // Ctrl+S runs the same handler as the Save button, so it saves straight to
            // OpenProjectFileName once a project name is known.
            miSave = new MenuItem("&Save", new EventHandler(Save_Clicked), Shortcut.CtrlS);
            miFile.MenuItems.Add(miSave);

            // Save As always shows the dialog, even when a project file name is already known.
            MenuItem miSaveAs = new MenuItem("Save &As", new EventHandler(SaveAs_Clicked), Shortcut.CtrlA);
            miFile.MenuItems.Add(miSaveAs);

            miFile.MenuItems.Add("-");
   
            // Opens an existing .Rep file for viewing; no report is regenerated.
            miViewDesignReports = new MenuItem("&View Design Reports", new EventHandler(ViewDesignReports_Clicked), Shortcut.CtrlV);
            miFile.MenuItems.Add(miViewDesignReports);

            MenuItem miGotoPrinotra = new MenuItem("&Goto PRINOTRA", new EventHandler(GotoPRINOTRA_Clicked),Shortcut.CtrlG);
            miFile.MenuItems.Add(miGotoPrinotra);

            // Shares BtExit_Click, including its unsaved-results prompt.
            miExit = new MenuItem("E&xit", new EventHandler(BtExit_Click), Shortcut.CtrlX);
            miFile.MenuItems.Add(miExit);
   
            MenuItem AddGas = mainMenu.MenuItems.Add("&Add Gas");
            miAddFuel = new MenuItem("A&dd Gas", new EventHandler(AddGas_Clicked),Shortcut.CtrlD);
	          AddGas.MenuItems.Add(miAddFuel);
   
            MenuItem print = mainMenu.MenuItems.Add("&Print");
            // Views regenerate their report from the current dco before opening it.
            print.MenuItems.Add(new MenuItem("&View Detailed Report", new EventHandler(ViewReport_Clicked), Shortcut.CtrlV));
            miPrint = new MenuItem("&Print", new EventHandler(PrintDetailed_Clicked), Shortcut.CtrlP);
            print.MenuItems.Add(miPrint);

            print.MenuItems.Add("-");
            print.MenuItems.Add(new MenuItem("&View Short Report", new EventHandler(ViewReportShort_Clicked), Shortcut.CtrlV));
            print.MenuItems.Add(new MenuItem("&Print", new EventHandler(PrintShort_Clicked), Shortcut.CtrlP));
            
            print.MenuItems.Add("-");
            print.MenuItems.Add(new MenuItem("&View HTML Report", new EventHandler(ViewReportHtml_Clicked), Shortcut.CtrlV));
            
            // Redesign/Run Calculations            
            MenuItem run = mainMenu.MenuItems.Add("&Run");   
            // Menu shortcut for redesign. It runs the same path as the Redesign button.
            run.MenuItems.Add(new MenuItem("&Run", new EventHandler(BtRedesign_Click), Shortcut.CtrlR));  
   
            MenuItem miHelpMenu = mainMenu.MenuItems.Add("&Help");

            miHelp = new MenuItem("&Help", new EventHandler(Help_Clicked), Shortcut.CtrlH);
            miHelpMenu.MenuItems.Add(miHelp);
            miHelpMenu.MenuItems.Add(new MenuItem("&License", new EventHandler(License_Clicked), Shortcut.CtrlL));

            miTipOfTheDay = new MenuItem("&Tip of the Day", new EventHandler(TipOfTheDay_Clicked), Shortcut.CtrlT);
            miHelpMenu.MenuItems.Add(miTipOfTheDay);
            miHelpMenu.MenuItems.Add("-");
            miHelpMenu.MenuItems.Add(new MenuItem("A&bout AlriMex", new EventHandler(AboutAlriMex_Clicked), Shortcut.CtrlB));
        }

        //Tool Bar
        public void OpenProject_Clicked(Object obj, EventArgs e)
        {
            // Looks for .hrb project files in the XMLUNFIRED folder under the startup path.
            OpenFileDialog dlg = new OpenFileDialog();
 
            dlg.InitialDirectory = Application.StartupPath + "\\XMLUNFIRED";
            dlg.Filter = "HRB Data Files (*.hrb)|*.hrb";
            dlg.FilterIndex = 1 ;
            // Restores the process's current directory after the dialog closes, so later relative
            // paths are unaffected.
            dlg.RestoreDirectory = true;
            

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine("ProjectFile=" + dlg.FileName);

                // The project form does the loading. This form only checks whether it succeeded.
                ExistPrjFormWG epf = new ExistPrjFormWG(dlg.FileName);
                // Only on success is the file name kept and this form hidden; a failed open leaves
                // this form unchanged.
                if (epf.ProjectOpened)
                {
                    OpenProjectFileName = dlg.FileName;
                    this.Hide();
                }
                Console.WriteLine("ProjectFile=" + OpenProjectFileName);
            }
        }   
        
        /// <summary>
        /// Saves without a dialog when a project name is known; otherwise asks for one. Each save
        /// writes the project data and then three reports named after the project. IsSaved becomes
        /// true only when the writes actually run; cancelling the dialog leaves it unchanged.
        /// </summary>
        public void Save_Clicked(Object obj,EventArgs e)
        {                  
            // A whitespace-only name counts as no name and leads to the dialog.
            if (OpenProjectFileName.Trim() != "")
            {
                Console.WriteLine("OpenProjectFileName=" + OpenProjectFileName);
                SaveOutputDataWG saveOutputFile = new SaveOutputDataWG(OpenProjectFileName,Input,prinotra,Econ,md);
                Console.WriteLine("After save OpenProjectFileName=" + OpenProjectFileName);
                // Strips the first ".hrb", case-insensitive, to get the report base. For example,
                // C:\P\Boiler1.hrb gives Boiler1.Rep, Boiler1-Short.Rep and Boiler1.hta in C:\P.
                int j = OpenProjectFileName.ToLower().IndexOf(".hrb");
                // An index of 0 or -1 (no ".hrb") keeps the whole name as the base.
                if (j > 0)
                    ReportFileNameTemp = OpenProjectFileName.Substring(0, j);
                else
                    ReportFileNameTemp = OpenProjectFileName;
                // The constructor writes the report, so creating the object is the save. DETAILED,
                // SHORT and HTML select the three formats.
                SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(ReportFileNameTemp+ ".Rep",Input, dco,md,"DETAILED");
                SaveOutputReportWG saveOutputReport1 = new SaveOutputReportWG(ReportFileNameTemp + "-Short.Rep", Input, dco, md, "SHORT");
                SaveOutputReportWG saveOutputHTML = new SaveOutputReportWG(ReportFileNameTemp + ".hta", Input, dco, md, "HTML");
                IsSaved = true;
            }
            else
            {
                Console.WriteLine("inside save as");
                // No name yet: the user picks one, and the chosen name is kept for later saves and
                // views.
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.InitialDirectory = Application.StartupPath+"\\XMLUNFIRED";
                // With AddExtension set, the dialog adds the filter's .hrb when the user types a
                // name without an extension.
                sfd.AddExtension = true;
                sfd.Filter = "HRB Data Files (*.hrb)|*.hrb";
                Console.WriteLine();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string saveFileName = sfd.FileName;
                    OpenProjectFileName = saveFileName;
                    Console.WriteLine("SaveFileName=" + saveFileName);
                    Console.WriteLine("After save OpenProjectFileName=" + OpenProjectFileName);
                    int i ;
                    // Same base-name rule as above. This path also ensures the data file ends in
                    // ".hrb".
                    i = OpenProjectFileName.ToLower().IndexOf(".hrb");
                    Console.WriteLine("index=" + i);
                    // When the name contains ".hrb", it is used unchanged for the data file.
                    if (i > 0)
                    {                       
                        ReportFileNameTemp = OpenProjectFileName.Substring(0, i);
                        OpenProjectFileName1 = OpenProjectFileName;
                    }
                    else
                    {                        
                        ReportFileNameTemp=OpenProjectFileName;
                        // ".hrb" is appended for the data file, while the reports use the bare
                        // name as their base.
                        OpenProjectFileName1 = OpenProjectFileName + ".hrb";
                    }                    
                    // Data goes to OpenProjectFileName1, which always carries the extension.
                    SaveOutputDataWG saveOutputFile = new SaveOutputDataWG(OpenProjectFileName1,Input,prinotra,Econ,md);
                    SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(ReportFileNameTemp + ".Rep", Input, dco, md, "DETAILED");
                    SaveOutputReportWG saveOutputReport1 = new SaveOutputReportWG(ReportFileNameTemp + "-Short.Rep", Input, dco, md, "SHORT");
                    SaveOutputReportWG saveOutputHTML = new SaveOutputReportWG(ReportFileNameTemp + ".hta", Input, dco, md, "HTML");
                    IsSaved = true;
                }
            }             
        }
        /// <summary>
        /// Always shows the dialog, prefilled with the current project name, and then writes the
        /// same four files under the chosen name.
        /// </summary>
        public void SaveAs_Clicked(Object obj, EventArgs e)
        {
            Console.WriteLine("inside save as");
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\XMLUNFIRED";
            sfd.AddExtension = true;
            sfd.Filter = "PRINOTRA Data Files (*.hrb)|*.hrb";
            // Starts the dialog on the current project file. It is empty for a project that was
            // never saved.
            sfd.FileName = OpenProjectFileName;

            Console.WriteLine();
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string saveFileName = sfd.FileName;
                OpenProjectFileName = saveFileName;
                Console.WriteLine("SaveFileName=" + saveFileName);
                Console.WriteLine("After save OpenProjectFileName=" + OpenProjectFileName);
                int i;
                i = OpenProjectFileName.ToLower().IndexOf(".hrb");
                if (i > 0)
                {
                    ReportFileNameTemp = OpenProjectFileName.Substring(0, i);
                    OpenProjectFileName1 = OpenProjectFileName;
                }
                else
                {
                    ReportFileNameTemp = OpenProjectFileName;
                    OpenProjectFileName1 = OpenProjectFileName + ".hrb";
                }
                SaveOutputDataWG saveOutputFile = new SaveOutputDataWG(OpenProjectFileName1, Input, prinotra, Econ, md);
                SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(ReportFileNameTemp + ".Rep", Input, dco, md, "DETAILED");
                SaveOutputReportWG saveOutputReport1 = new SaveOutputReportWG(ReportFileNameTemp + "-Short.Rep", Input, dco, md, "SHORT");
                SaveOutputReportWG saveOutputHTML = new SaveOutputReportWG(ReportFileNameTemp + ".hta", Input, dco, md, "HTML");
                IsSaved = true;
            }
        }   
        /// <summary>
        /// Opens a NewProjectForm, not the WG variant used by New Project, and hides this form.
        /// </summary>
        public void GotoPRINOTRA_Clicked(Object obj, EventArgs e)
        {
            // Shown modelessly, so this form stays alive while hidden.
            NewProjectForm npf = new NewProjectForm();
            npf.Show();
            this.Hide();
        }
        /// <summary>
        /// Modal dialog for adding a gas; control returns here once it closes.
        /// </summary>
        public void AddGas_Clicked(Object obj, EventArgs e)
        {
            SaveAddGas sg = new SaveAddGas();
            sg.ShowDialog();

        }
        /// <summary>
        /// Opens HelpPRINOTRA.chm from the startup folder. It tries hh.exe first, falls back to the
        /// framework help viewer, and reports the second failure in a message box.
        /// </summary>
        public void Help_Clicked(Object obj, EventArgs e)
        {
            System.Windows.Forms.Label l1 = new System.Windows.Forms.Label();
            l1.Size = new System.Drawing.Size(400, 400);
	
            string indexFile = System.Windows.Forms.Application.StartupPath + "\\HelpPRINOTRA.chm";
            Console.WriteLine("filename=" + indexFile);
            // A missing hh.exe makes Process.Start throw, which switches to the fallback.
            try
            {
                System.Diagnostics.Process.Start("hh.exe", indexFile);
            }
            catch (Exception) 
            {
                try
                {
                    // Help.ShowHelp with TableOfContents opens the same file at its contents page.
                    Help.ShowHelp(this, indexFile, HelpNavigator.TableOfContents);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "HH.exe not found to run help file.", MessageBoxButtons.OK , MessageBoxIcon.Error);
                }
            }         
        }
        /// <summary>
        /// Modal About box.
        /// </summary>
        public void AboutAlriMex_Clicked(Object obj, EventArgs e)
        {
            AboutAlriMex about = new AboutAlriMex();
            about.ShowDialog();

        }
        /// <summary>
        /// Modal license dialog.
        /// </summary>
        public void License_Clicked(Object obj, EventArgs e)
        {
            License lic = new License();
            lic.ShowDialog();
        }
        /// <summary>
        /// Modal tip-of-the-day dialog from the ZenriTia library.
        /// </summary>
        public void TipOfTheDay_Clicked(Object obj, EventArgs e)
        {
            ZenriTia.TipOfTheDay tod = new ZenriTia.TipOfTheDay();
            tod.ShowDialog();
        }        
        //Print
        protected void PrintDetailed_Clicked(Object obj, EventArgs e)
        {
            // Both print handlers share this temporary file in the startup folder, so each print
            // overwrites it.
            string printFileName = Application.StartupPath + "\\TempPrint.txt";
            // The detailed report is written first; the reader below then opens the freshly
            // written file.
            SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(printFileName, Input, dco, md, "DETAILED");
            try
            {
                // Kept in a field, not a local, because pd_PrintPage reads from it during
                // pd.Print.
                streamToPrint=new System.IO.StreamReader (printFileName);
                try
                {
                    System.Console.WriteLine("before font");
                    // Kept in a field for the same reason: pd_PrintPage needs it for line height
                    // and drawing.
                    printFont = new System.Drawing.Font("Arial", 10);
                    System.Console.WriteLine("after font");
                    PrintDocument pd=new PrintDocument();
                    System.Console.WriteLine(1846);
                    // pd.Print raises PrintPage once per page until the handler clears
                    // HasMorePages.
                    pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                    System.Console.WriteLine("before pd.print");
                    // Returns after the pages are spooled, so closing the stream in finally below
                    // is safe.
                    pd.Print();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show( "An error occurred in printing - " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show( "An error occurred in  streamToPrint- " + ex.Message);
            }
            finally
            {
                System.Console.WriteLine("finally");
                // Runs after printing or after either error, releasing the file and the font.
                if (streamToPrint != null)
                    streamToPrint.Close();
                if (printFont != null)
                    printFont.Dispose();
            }
        }
        /// <summary>
        /// Same flow as PrintDetailed_Clicked, but with the SHORT report.
        /// </summary>
        protected void PrintShort_Clicked(Object obj, EventArgs e)
        {
            // Same temporary file as the detailed print, overwritten with the short report.
            string printFileName = Application.StartupPath + "\\TempPrint.txt";
            SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(printFileName, Input, dco, md, "SHORT");
            try
            {
                streamToPrint=new System.IO.StreamReader (printFileName);
                try
                {
                    System.Console.WriteLine("before font");
                    printFont = new System.Drawing.Font("Arial", 10);
                    System.Console.WriteLine("after font");
                    PrintDocument pd=new PrintDocument();
                    System.Console.WriteLine(1846);
                    pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                    System.Console.WriteLine("before pd.print");
                    pd.Print();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show( "An error occurred in printing - " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show( "An error occurred in  streamToPrint- " + ex.Message);
            }
            finally
            {
                System.Console.WriteLine("finally");
                if (streamToPrint != null)
                    streamToPrint.Close();
                if (printFont != null)
                    printFont.Dispose();
            }
        }
        /// <summary>
        /// Prints as many lines as fit between the margins. Lines per page = margin height / line
        /// height; for example, 900 / 15 gives 60 lines. The reader's position carries over between
        /// calls, so each page continues where the last one stopped.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float linesPerPage = 0, yPos = 0, leftMargin = ev.MarginBounds.Left, topMargin = ev.MarginBounds.Top;
            int count = 0;
            string line = null;
            // MarginBounds.Height is an int divided by a float, so the result may be fractional.
            // The count < linesPerPage test then allows one extra line; 56.25, for example, prints
            // 57 lines.
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            Console.WriteLine("lpp=" + linesPerPage);

            // Because of ||-style short-circuiting, no line is read once the page is full, so no
            // line is skipped between pages.
            while (count < linesPerPage && ((line = streamToPrint.ReadLine()) != null))
            {
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line,printFont, System.Drawing.Brushes.Black, leftMargin, yPos, new System.Drawing.StringFormat());
                count++;
            }
            // When the page limit ends the loop, line still holds the last printed line and
            // another page is requested. At end of file, line is null and printing stops.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
            Console.WriteLine("ev.HasMorePages"+ev.HasMorePages);
        }
	
        // View Reports
        public void ViewReportHtml_Clicked(Object obj, EventArgs e)
        {
            // Without a project, the report goes to TempPrint.hta in the startup folder; otherwise
            // it goes to the project base name with .hta.
            string reportFileName; 
            // Compared with "" exactly, unlike the Trim test in Save_Clicked.
            if (OpenProjectFileName == "")
                reportFileName = Application.StartupPath + "\\TempPrint.hta";
            else
            {
                // Same first-".hrb" stripping rule the save handlers use.
                int i = OpenProjectFileName.ToLower().IndexOf(".hrb");
                Console.WriteLine("index=" + i);
                if (i > 0)
                    reportFileName = OpenProjectFileName.Substring(0, i);
                else
                    reportFileName = OpenProjectFileName;
                reportFileName = reportFileName + ".hta";
            }            
            // The report is always regenerated from the current dco before opening, so the view
            // reflects unsaved changes.
            SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(reportFileName,Input,dco,md,"HTML");            
            try
            {
                // Starting the .hta file itself lets the shell open it with its registered
                // program; failures are reported, not thrown.
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(reportFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Could not open " + reportFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Writes the short report, then opens it with notepad, falling back to wordpad and then to
        /// an editor the user picks.
        /// </summary>
        public void ViewReportShort_Clicked(Object obj, EventArgs e)
        {
            string reportFileName;
            // Without a project, the short report goes to TempPrintShort.txt in the startup
            // folder.
            if (OpenProjectFileName == "")
                reportFileName = Application.StartupPath + "\\TempPrintShort.txt";
            else
            {
                Console.WriteLine("********** OpenProjectFileName=" + OpenProjectFileName);
                int i = OpenProjectFileName.ToLower().IndexOf(".hrb");
                Console.WriteLine("index=" + i);
                if (i > 0)
                    reportFileName = OpenProjectFileName.Substring(0, i);
                else
                    reportFileName = OpenProjectFileName;
                reportFileName = reportFileName + "-Short.Rep";
            }
            SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(reportFileName,Input,dco,md,"SHORT");
            try
            {
                // Each fallback runs only if the previous Process.Start threw.
                System.Diagnostics.Process p = System.Diagnostics.Process.Start("notepad.exe", reportFileName);
            }
            catch (Exception)
            {
                try
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start("wordpad.exe", reportFileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.", "Editor not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Lets the user pick an executable. If the dialog is cancelled, EditorName
                    // keeps its old value, and a failed start is caught below.
                    ChooseEditor();
                    try
                    {
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start(EditorName, reportFileName);
                    }
                    catch
                    {
                        MessageBox.Show("Could not open the editor - " + EditorName + ". May not be an editor. Pl check.", "Not an Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }                    
                }                
            }            
        }
        /// <summary>
        /// Detailed-report counterpart of ViewReportShort_Clicked, writing TempPrint.txt or the
        /// project's .Rep file.
        /// </summary>
        public void ViewReport_Clicked(Object obj,EventArgs e)
        {
            string reportFileName;
            // This temporary name is the same file the print handlers write.
            if (OpenProjectFileName=="")
                reportFileName = Application.StartupPath + "\\TempPrint.txt";
            else
            {
                Console.WriteLine("********** OpenProjectFileName=" + OpenProjectFileName);
                int i = OpenProjectFileName.ToLower().IndexOf(".hrb");
                Console.WriteLine("index=" + i);
                if (i> 0)
                    reportFileName = OpenProjectFileName.Substring(0, i);
                else
                    reportFileName = OpenProjectFileName;
                reportFileName=reportFileName+ ".Rep";
            }            
            SaveOutputReportWG saveOutputReport = new SaveOutputReportWG(reportFileName, Input, dco, md, "DETAILED");            
            try
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.Start("notepad.exe", reportFileName);
            }
            catch (Exception)
            {
		try
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start("wordpad.exe", reportFileName);
                }
                catch (Exception)
                {
                        MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.", "Editor not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ChooseEditor();
                        try
                        {
                                System.Diagnostics.Process p = System.Diagnostics.Process.Start(EditorName, reportFileName);
                        }
                        catch
                        {
                                MessageBox.Show("Could not open the editor - " + EditorName + ". May not be an editor. Pl check.", "Not an Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                }
            }    
        }

        /// <summary>
        /// Opens a chosen .Rep file in a text editor without regenerating it, using the same editor
        /// fallback chain as the view handlers.
        /// </summary>
        public void ViewDesignReports_Clicked(Object obj, EventArgs e)
        {
            string RepFile = "";
            // Browses the XMLUNFIRED folder, where the save handlers usually place project
            // reports.
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.InitialDirectory = Application.StartupPath + "\\XMLUNFIRED";
            dlg.Filter = "PRINOTRA Report Files (*.Rep)|*.Rep";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            

            // Cancelling the dialog does nothing.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                RepFile = dlg.FileName;
                Console.WriteLine("ReportFileName=" + RepFile);

                try
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start("notepad.exe", RepFile);
                }
                catch (Exception)
                {
                    try
                    {
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start("wordpad.exe", RepFile);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.", "Editor not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ChooseEditor();
                        try
                        {
                            System.Diagnostics.Process p = System.Diagnostics.Process.Start(EditorName, RepFile);
                        }
                        catch
                        {
                            MessageBox.Show("Could not open the editor - " + EditorName + ". May not be an editor. Pl check.", "Not an Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }                        
                    }                    
                }                
            }            
        }

        /// <summary>
        /// Lets the user pick an .exe starting at C:\, to be used as the report editor.
        /// </summary>
        private void ChooseEditor()
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.InitialDirectory = "c:\\";
            dlg.Filter = "programs (*.exe)|*.exe";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            // EditorName changes only when the user confirms a file.
            if (dlg.ShowDialog() == DialogResult.OK)
                EditorName = dlg.FileName;
        }
        
        /// <summary>
        /// Runs after the form has closed. With unsaved results, it offers a save and then ends the
        /// whole application whatever the answer.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            bool bSaveBeforeClose = false;
            // An already-saved session skips the question.
            if (IsSaved != true)
            {
                DialogResult boxResult = MessageBox.Show("Results are not saved.\nDo you want to save before closing?", "Save results", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (boxResult == DialogResult.Yes)
                    bSaveBeforeClose = true;
            }
            // Save_Clicked may show its own dialog; cancelling it still leads to the exit below
            // without saving.
            if (bSaveBeforeClose)
                Save_Clicked(BtSave, EventArgs.Empty);
            // Closing this form always ends the application, including any hidden project forms.
            Application.Exit();            
        }

        /// <summary>
        /// Draws a thin dark blue line across the form before the base painting. The pen is
        /// disposed each time.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pe = new Pen(Color.DarkBlue, 1);
            pe.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            // y is 23, so the line sits 5 pixels from the top and spans 750 pixels, the form's
            // initial client width.
            g.DrawLine(pe, 0, y - 18, 750, y - 18);            
            pe.Dispose();
            base.OnPaint(e);
        }

        /// <summary>
        /// Releases the components container created in the constructor, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose; finalizer calls skip managed cleanup.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the status bar with a help hint panel that takes the spare width, and date and
        /// time panels sized to their text.
        /// </summary>
        private void GetStatusBar()
        {
            sb = new StatusBar();                               // Instantiate the status bar  
            sb.Parent = this;                                   // Put it on this form  
            sb.ShowPanels = true;                              // Show the Panels, not just Text  

            sbpMenuHelp = new StatusBarPanel();
            sbpMenuHelp.Text = "For Help, Press Ctrl+H";
            sbpMenuHelp.AutoSize = StatusBarPanelAutoSize.Spring;
            sbpMenuHelp.BorderStyle = StatusBarPanelBorderStyle.Sunken;
            sbpDate = new StatusBarPanel();
            sbpDate.AutoSize = StatusBarPanelAutoSize.Contents;
            sbpTime = new StatusBarPanel();
            sbpTime.AutoSize = StatusBarPanelAutoSize.Contents;

            sb.Panels.AddRange(new StatusBarPanel[] { sbpMenuHelp, sbpDate, sbpTime });          

            // Ticks every 1000 ms on the UI thread. The date and time panels stay blank until the
            // first tick.
            System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
            tmr.Tick += new EventHandler(TimerOnTick);
            tmr.Interval = 1000;
            tmr.Start();
        }

        /// <summary>
        /// Writes the current short date and short time, formatted for the current culture, into
        /// their status bar panels.
        /// </summary>
        private void TimerOnTick(Object obj, EventArgs e)
        {

            System.DateTime rightnow = System.DateTime.Now;
            sbpDate.Text = rightnow.ToShortDateString();
            sbpTime.Text = rightnow.ToShortTimeString(); 
        }
    }
}
