/*
 * Shows the results of one fired-boiler design on a tabbed form and lets the user change furnace,
 * pass and reversal-chamber geometry, then rerun the design. The constructor builds every control,
 * the menu and the status bar. Run then creates a DataConversionOutput (dco) from the calculation
 * objects and lays out three group boxes whose labels and text boxes take their numbers from it.
 * Redesign copies the edited boxes back into Input and the pass objects through a
 * DataConversionRedesign, reruns the calculation chain until Input.BET settles near
 * Input.GasOutletTemp, and RedisplayForm rewrites the value labels from a refreshed dco. The
 * static IsSaved flag ties redesign, saving, exit and close together: the constructor and redesign
 * clear it, completed saves set it, and exit or close ask before unsaved results are dropped.
 */
namespace PRINOTRA
{
  using System;
  using ZenriTia;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Xml.Serialization;
  using System.IO;

  /// <summary>
  /// This form displays PRINOTRA results and lets user redesign the results
  /// by allowing to change geometry of tubes. If economiser or mech
  /// design or ASME design is opted then this form creates the respective
  /// forms and also creates data converters to be used by those forms.
  /// </summary>

  public class OutputForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Calculation objects handed in by the constructor. Redesign writes new geometry into them and
    /// calls their Run methods, and the save and report handlers read them back.
    /// </summary>
    Furnace           		Furn;
    SecondPass        		Sec;
    ThirdPass         		Third;
    FourthPass        		Fourth;
    Economiser        		Econ;
    /// <summary>
    /// Forms for the other tabs. edf is created only when Input.HeatRecovery is ECONOMISER, so it
    /// stays null otherwise, and RedisplayForm tests the same condition before using it. md is
    /// created for every boiler type.
    /// </summary>
    public EconomiserDataForm 	edf;
    public MechanicalDesignForm md;
    public ASMEDesignForm     ad;

    /// <summary>
    /// Design input shared with the calculation objects. Redesign writes capacity, pressure, flow,
    /// title and BET into it.
    /// </summary>
    public InputData  		Input;
    Combustion        		Comb;
    HeatLoad          		HL;
    Steam             		Stm;
    Water             		Wat;
    /// <summary>
    /// dcr is rebuilt from this form on each Redesign. dco is built once in Run and refreshed by
    /// its own Run in RedisplayForm. dco feeds every displayed value and every saved report.
    /// </summary>
    DataConversionRedesign 	dcr;
    DataConversionOutput   	dco;
    
    /// <summary>
    /// Editable inputs shown on the PRINOTRA tab. AddTextBox and AddGBTextBox fill them with values
    /// rounded to two places, and CheckTBValues tests their text before a redesign.
    /// </summary>
    public System.Windows.Forms.TextBox  TbCapacity;
    public System.Windows.Forms.TextBox  TbPressure;
    public System.Windows.Forms.TextBox  TbFurnID;
    public System.Windows.Forms.TextBox  TbFurnLen;
    public System.Windows.Forms.TextBox  TbSecTubeNo;
    public System.Windows.Forms.TextBox  TbFurnQty;
    public System.Windows.Forms.TextBox  TbSecTubeOD;
    public System.Windows.Forms.TextBox  TbSecTubeLen;
    public System.Windows.Forms.TextBox  TbThirdTubeNo;
    public System.Windows.Forms.TextBox  TbThirdTubeOD;
    public System.Windows.Forms.TextBox  TbThirdTubeLen;
    public System.Windows.Forms.TextBox  TbSecTubeThk;
    public System.Windows.Forms.TextBox  TbThirdTubeThk;
    public System.Windows.Forms.TextBox  TbTitle;
    public System.Windows.Forms.TextBox  TbWaterFlow;
    
    public System.Windows.Forms.TextBox  TbFourthTubeNo;
    public System.Windows.Forms.TextBox  TbFourthTubeOD;
    public System.Windows.Forms.TextBox  TbFourthTubeLen;
    public System.Windows.Forms.TextBox  TbFourthTubeThk;
    	    
    // Reversal Chamber Fields
    public System.Windows.Forms.TextBox  TbFurnRCQty;
    public System.Windows.Forms.TextBox  TbFurnRCID;
    public System.Windows.Forms.TextBox  TbFurnRCLength;

    // Furnace Fields
    public System.Windows.Forms.Label    LblCapacity,LblSteamFlow,LblSteamFlowVal;
    public System.Windows.Forms.Label    LblPressure;
    public System.Windows.Forms.Label    LblFuelName,LblFuelNameVal;

    public System.Windows.Forms.Label    LblFurnace,LblFurnQty,LblFurnID,LblFurnLen;

    // Second Pass
    public System.Windows.Forms.Label    LblSecondPass;
    public System.Windows.Forms.Label    LblSecTubeNo,LblSecTubeOD,LblSecTubeLen;
    public System.Windows.Forms.Label    LblSecTubeThk;

    // Third Pass
    public System.Windows.Forms.Label    LblThirdPass;
    public System.Windows.Forms.Label    LblThirdTubeNo,LblThirdTubeOD,LblThirdTubeLen;
    public System.Windows.Forms.Label    LblThirdTubeThk,LblOPCapacity, LblOPCapacityVal,LblOPPressure;

    //Fourth Pass
    public System.Windows.Forms.Label    LblFourthPass;
    public System.Windows.Forms.Label    LblFourthTubeNo,LblFourthTubeOD,LblFourthTubeLen; 
    public System.Windows.Forms.Label    LblFourthTubeThk;


    // Reversal Chamber
    public System.Windows.Forms.Label    LblFurnRC,LblFurnRCQty;
    public System.Windows.Forms.Label    LblFurnRCID, LblFurnRCLength;
    public System.Windows.Forms.Label    LblOPPressureVal;

    // Boiler  Performance
    public System.Windows.Forms.Label    LblEffGCV,LblEffGCVVal,LblEffNCV,LblEffNCVVal;
    public System.Windows.Forms.Label    LblBET,LblBETVal;
    public System.Windows.Forms.Label    LblFuelCons,LblFuelConsVal,LblFuelGCV,LblFuelGCVVal;
    public System.Windows.Forms.Label    LblFuelNCV,LblFuelNCVVal;

    public System.Windows.Forms.Label    LblHeatOP,LblHeatOPVal;
    public System.Windows.Forms.Label    LblGrossHeatIP,LblGrossHeatIPVal;
    public System.Windows.Forms.Label    LblNetHeatIP,LblNetHeatIPVal;

    public System.Windows.Forms.Label    LblFurnExitTemp,LblFurnExitTempVal;
    public System.Windows.Forms.Label    LblSecExitTemp,LblSecExitTempVal;
    public System.Windows.Forms.Label    LblThirdExitTemp,LblThirdExitTempVal;
    public System.Windows.Forms.Label    LblFourthExitTemp,LblFourthExitTempVal;
    public System.Windows.Forms.Label    LblBlrExitTemp,LblBlrExitTempVal;
    public System.Windows.Forms.Label    LblSecGMV, LblSecGMVVal;
    public System.Windows.Forms.Label    LblThirdGMV,LblThirdGMVVal;

    public System.Windows.Forms.Label    LblDGLoss,LblDGLossVal;
    public System.Windows.Forms.Label    LblMoistPFLoss,LblMoistPFLossVal;
    public System.Windows.Forms.Label    LblMoistAirLoss,LblMoistAirLossVal;
    public System.Windows.Forms.Label    LblUnBurntLoss,LblUnBurntLossVal;
    public System.Windows.Forms.Label    LblMarginLoss,LblMarginLossVal;
    public System.Windows.Forms.Label    LblRadLoss,LblRadLossVal,LblTotalLoss,LblTotalLossVal;
    public System.Windows.Forms.Label    LblGasMassFlow,LblFGR,LblGasMassFlowVal,LblFGRVal;
    
    public System.Windows.Forms.Label    LblGasNVolFlow,LblGasNVolFlowVal;
    public System.Windows.Forms.Label    LblPressureDrop,LblPressureDropVal;

    public System.Windows.Forms.Label    LblExcessAir,LblExcessAirVal;
    public System.Windows.Forms.Label    LblUnitWetGas,LblUnitWetGasVal;
    public System.Windows.Forms.Label    LblUnitWetAir,LblUnitWetAirVal;
    public System.Windows.Forms.Label    LblTotalHSA,LblTotalHSAVal,LblFurnVRR,LblFurnVRRVal;

    // Gas Composition
    public System.Windows.Forms.Label    LblCO2,LblCO2Val,LblCO2WtVal;
    public System.Windows.Forms.Label    LblH2O,LblH2OWtVal,LblH2OVal;
    public System.Windows.Forms.Label    LblSO2,LblSO2Val,LblSO2WtVal;
    public System.Windows.Forms.Label    LblN2,LblN2Val,LblN2WtVal;
    public System.Windows.Forms.Label    LblO2,LblO2Val,LblO2WtVal;

    /// <summary>
    /// LblWait is taken off the tab by RemoveWaitMessage after a redesign. LblUnitsDesc is first
    /// placed on the tab by Run and later moved into GbUnits by AddGbUnits.
    /// </summary>
    public  System.Windows.Forms.Label LblUnitsDesc,LblGasComp,LblTitle,LblWait;
    public  System.Windows.Forms.Label LblWaterFlow;
    public  System.Windows.Forms.Label LblWaterInletTemp,LblWaterOutletTemp;
    public  System.Windows.Forms.Label LblWaterInletTempVal,LblWaterOutletTempVal;

    // GroupBox
    private System.Windows.Forms.GroupBox GbBoilerConfiguration,GbBoilerPerformance,GbCombustionDetails,GbUnits;

    // Tab control
    // Create a tab control
    public  System.Windows.Forms.TabControl Tabctrl;
    /// <summary>
    /// The constructor puts only TabPRINOTRA, TabEcon and TabMechDesign into Tabctrl. TabUnits and
    /// TabASMEDesign are created but not added there.
    /// </summary>
    public  System.Windows.Forms.TabPage    TabPRINOTRA,TabEcon,TabMechDesign,TabUnits,TabASMEDesign;

    //Buttons
    public System.Windows.Forms.Button  BtSave,BtRedesign,BtNewProj,BtExistProj,BtExit;
    
    //MenuItem
    public System.Windows.Forms.MenuItem miFile;
    public System.Windows.Forms.MenuItem miNewProject,miOpenProject,miSave,miPrint;
    public System.Windows.Forms.MenuItem miViewDesignReports,miAddFuel,miTipOfTheDay;
    public System.Windows.Forms.MenuItem miHelp,miExit;

    /// <summary>
    /// Assigned to the form's Menu in NewProjMenu.
    /// </summary>
    public MainMenu mainMenu;
    public static bool FileIsNotExisting = true;
    /// <summary>
    /// Static, so one flag is shared by every OutputForm in the process. The constructor and
    /// Redesign clear it, and Save_Clicked and SaveAs_Clicked set it after writing files.
    /// BtExit_Click also sets it when the user agrees to leave without saving.
    /// </summary>
    public static bool IsSaved=false;
    /// <summary>
    /// Path of the program picked in ChooseEditor. It stays set between calls, so if the user
    /// cancels a later pick, the previous choice is tried.
    /// </summary>
    public string EditorName;

    /// <summary>
    /// Container released by Dispose.
    /// </summary>
    public System.ComponentModel.IContainer components;
    /// <summary>
    /// Set once by GetGasDen during Run. CheckTBValues and Redesign compare it with a fixed
    /// constant to decide which inputs are accepted and which error message is shown.
    /// </summary>
    int GasDen;
    string computername="ENERGY";
    /// <summary>
    /// Layout values for the top rows placed by Run: y is the row pitch, q is added to every row's
    /// y, p to the text-box x, wl and wt are the label and box widths, and d is the control height.
    /// The group-box methods declare locals with the same names, which hide these fields.
    /// </summary>
    int x=20,y=19;
    int p=0,q=0,wl=100,wt=60,d=15;
    
    /// <summary>
    /// Result of the last CheckTBValues call. Redesign applies the edits only while it is false.
    /// </summary>
    bool ErrorString = false;
    
    /// <summary>
    /// Project file in use. Empty means none yet, which makes Save ask for a name and makes the
    /// view commands write to temporary files under the startup folder.
    /// </summary>
    public string OpenProjectFileName = "";
    /// <summary>
    /// Data-file name used by the dialog-based saves, with .stb appended when the chosen name lacks
    /// it.
    /// </summary>
    public string OpenProjectFileName1="";
    /// <summary>
    /// Project path with its .stb part removed. Report names are formed by appending .Rep,
    /// -Short.Rep and .hta.
    /// </summary>
    public string ReportFileNameTemp="";
    /// <summary>
    /// Reader and font shared between the print handlers and pd_PrintPage, which reads and draws
    /// one page per call. Both must stay open until PrintDocument.Print returns.
    /// </summary>
    public System.IO.StreamReader streamToPrint;
    public Font printFont;

    /// <summary>
    /// Status-bar panels. TimerOnTick refreshes the date and time panels every second.
    /// </summary>
    private StatusBarPanel sbpDate;
    private StatusBarPanel sbpTime;
    private StatusBarPanel sbpMenuHelp;
    private StatusBar sb;

    public  Panel panel;


    /// <summary>
    /// Takes the already computed calculation objects and builds the whole form from them. The call
    /// order below matters. Run creates dco, which the group boxes, AddGbUnits and
    /// EconomiserDataForm read, so Run must come before them. AddGbUnits must follow Run because it
    /// moves the LblUnitsDesc label that Run first puts on the tab.
    /// </summary>
    public OutputForm(InputData Input,Furnace Furn,SecondPass Sec,ThirdPass Third,FourthPass Fourth,Economiser Econ,Combustion Comb, HeatLoad HL,Steam Stm,Water Wat)
    {
      // A design saved before this one leaves the shared flag set; these results are not saved.
      IsSaved = false;
      // Every control is created before any layout runs, so the layout methods,
      // EnableDisableGasPasses and CheckTBValues never meet a null field, even for passes the
      // boiler does not have.
      TbCapacity            = new System.Windows.Forms.TextBox();
      TbPressure            = new System.Windows.Forms.TextBox();
      TbFurnID              = new System.Windows.Forms.TextBox();
      TbFurnLen             = new System.Windows.Forms.TextBox();
      TbSecTubeNo           = new System.Windows.Forms.TextBox();
      TbFurnQty             = new System.Windows.Forms.TextBox();
      TbSecTubeOD           = new System.Windows.Forms.TextBox();
      TbSecTubeLen          = new System.Windows.Forms.TextBox();
      TbThirdTubeNo         = new System.Windows.Forms.TextBox();
      TbThirdTubeOD         = new System.Windows.Forms.TextBox();
      TbThirdTubeLen        = new System.Windows.Forms.TextBox();
      TbSecTubeThk          = new System.Windows.Forms.TextBox();
      TbThirdTubeThk        = new System.Windows.Forms.TextBox();
      TbTitle				= new System.Windows.Forms.TextBox();
      TbWaterFlow			= new System.Windows.Forms.TextBox();
      TbFourthTubeNo        = new System.Windows.Forms.TextBox();
      TbFourthTubeOD        = new System.Windows.Forms.TextBox();
      TbFourthTubeLen       = new System.Windows.Forms.TextBox();
      TbFourthTubeThk       = new System.Windows.Forms.TextBox();
      TbFurnRCQty           = new System.Windows.Forms.TextBox();
      TbFurnRCID            = new System.Windows.Forms.TextBox();
      TbFurnRCLength        = new System.Windows.Forms.TextBox();
      
      LblCapacity           = new System.Windows.Forms.Label();
      LblSteamFlowVal       = new System.Windows.Forms.Label();
      LblSteamFlow          = new System.Windows.Forms.Label();
      LblPressure           = new System.Windows.Forms.Label();
      LblFuelName           = new System.Windows.Forms.Label();
      LblFuelNameVal        = new System.Windows.Forms.Label();
      
      LblFurnace            = new System.Windows.Forms.Label();
      LblFurnQty            = new System.Windows.Forms.Label();
      LblFurnID             = new System.Windows.Forms.Label();
      LblFurnLen            = new System.Windows.Forms.Label();

      LblSecondPass         = new System.Windows.Forms.Label();
      LblSecTubeNo          = new System.Windows.Forms.Label();
      LblSecTubeOD          = new System.Windows.Forms.Label();
      LblSecTubeLen         = new System.Windows.Forms.Label();

      LblSecTubeThk         = new System.Windows.Forms.Label();

      LblThirdPass          = new System.Windows.Forms.Label();
      LblThirdTubeNo        = new System.Windows.Forms.Label();
      LblThirdTubeOD        = new System.Windows.Forms.Label();
      LblThirdTubeLen       = new System.Windows.Forms.Label();

      LblThirdTubeThk       = new System.Windows.Forms.Label();
      LblOPCapacity         = new System.Windows.Forms.Label();
      LblOPCapacityVal      = new System.Windows.Forms.Label();
      LblOPPressure         = new System.Windows.Forms.Label();

      LblFourthPass         = new System.Windows.Forms.Label();
      LblFourthTubeNo       = new System.Windows.Forms.Label();
      LblFourthTubeOD       = new System.Windows.Forms.Label();
      LblFourthTubeLen      = new System.Windows.Forms.Label();
      LblFourthTubeThk      = new System.Windows.Forms.Label();

      LblFurnRC             = new System.Windows.Forms.Label();
      LblFurnRCQty          = new System.Windows.Forms.Label();
      LblFurnRCID           = new System.Windows.Forms.Label();
      LblFurnRCLength       = new System.Windows.Forms.Label();

      LblOPPressureVal      = new System.Windows.Forms.Label();
      LblEffGCV             = new System.Windows.Forms.Label();
      LblEffGCVVal          = new System.Windows.Forms.Label();
      LblEffNCV             = new System.Windows.Forms.Label();
      LblEffNCVVal          = new System.Windows.Forms.Label();
      LblBET                = new System.Windows.Forms.Label();
      LblBETVal             = new System.Windows.Forms.Label();
      LblFuelCons           = new System.Windows.Forms.Label();
      LblFuelConsVal        = new System.Windows.Forms.Label();
      LblFuelGCV            = new System.Windows.Forms.Label();
      LblFuelGCVVal         = new System.Windows.Forms.Label();
      LblFuelNCV            = new System.Windows.Forms.Label();
      LblFuelNCVVal         = new System.Windows.Forms.Label();
      LblPressureDrop       = new System.Windows.Forms.Label();
      LblPressureDropVal    = new System.Windows.Forms.Label();

      LblHeatOP             = new System.Windows.Forms.Label();
      LblHeatOPVal          = new System.Windows.Forms.Label();
      LblGrossHeatIP        = new System.Windows.Forms.Label();
      LblGrossHeatIPVal     = new System.Windows.Forms.Label();
      LblNetHeatIP          = new System.Windows.Forms.Label();
      LblNetHeatIPVal       = new System.Windows.Forms.Label();

      LblFurnExitTemp       = new System.Windows.Forms.Label();
      LblFurnExitTempVal    = new System.Windows.Forms.Label();
      LblSecExitTemp        = new System.Windows.Forms.Label();
      LblSecExitTempVal     = new System.Windows.Forms.Label();
      LblThirdExitTemp      = new System.Windows.Forms.Label();
      LblThirdExitTempVal   = new System.Windows.Forms.Label();
      LblFourthExitTemp     = new System.Windows.Forms.Label();
      LblFourthExitTempVal  = new System.Windows.Forms.Label();
      LblBlrExitTemp        = new System.Windows.Forms.Label();
      LblBlrExitTempVal     = new System.Windows.Forms.Label();
      LblTotalHSA           = new System.Windows.Forms.Label();
      LblTotalHSAVal        = new System.Windows.Forms.Label();
      LblFurnVRR            = new System.Windows.Forms.Label();
      LblFurnVRRVal         = new System.Windows.Forms.Label();

      LblDGLoss             = new System.Windows.Forms.Label();
      LblDGLossVal          = new System.Windows.Forms.Label();
      LblMoistPFLoss        = new System.Windows.Forms.Label();
      LblMoistPFLossVal     = new System.Windows.Forms.Label();
      LblMoistAirLoss       = new System.Windows.Forms.Label();
      LblMoistAirLossVal    = new System.Windows.Forms.Label();
      LblUnBurntLoss        = new System.Windows.Forms.Label();
      LblUnBurntLossVal     = new System.Windows.Forms.Label();
      LblMarginLoss         = new System.Windows.Forms.Label();
      LblMarginLossVal      = new System.Windows.Forms.Label();
      LblRadLoss            = new System.Windows.Forms.Label();
      LblRadLossVal         = new System.Windows.Forms.Label();
      LblTotalLoss          = new System.Windows.Forms.Label();
      LblTotalLossVal       = new System.Windows.Forms.Label();

      LblGasMassFlow        = new System.Windows.Forms.Label();
      LblFGR                = new System.Windows.Forms.Label();
      LblGasMassFlowVal     = new System.Windows.Forms.Label();
      LblFGRVal             = new System.Windows.Forms.Label();
      LblGasNVolFlow        = new System.Windows.Forms.Label();
      LblGasNVolFlowVal     = new System.Windows.Forms.Label();

      LblExcessAir          = new System.Windows.Forms.Label();
      LblExcessAirVal       = new System.Windows.Forms.Label();
      LblUnitWetGas         = new System.Windows.Forms.Label();
      LblUnitWetGasVal      = new System.Windows.Forms.Label();
      LblUnitWetAir         = new System.Windows.Forms.Label();
      LblUnitWetAirVal      = new System.Windows.Forms.Label();

      LblSecGMV             = new System.Windows.Forms.Label();
      LblSecGMVVal          = new System.Windows.Forms.Label();
      LblThirdGMV           = new System.Windows.Forms.Label();
      LblThirdGMVVal        = new System.Windows.Forms.Label();

      LblCO2                = new System.Windows.Forms.Label();
      LblCO2Val             = new System.Windows.Forms.Label();
      LblCO2WtVal           = new System.Windows.Forms.Label();
      LblH2O                = new System.Windows.Forms.Label();
      LblH2OWtVal           = new System.Windows.Forms.Label();
      LblH2OVal             = new System.Windows.Forms.Label();
      LblSO2                = new System.Windows.Forms.Label();
      LblSO2Val             = new System.Windows.Forms.Label();
      LblSO2WtVal           = new System.Windows.Forms.Label();
      LblN2                 = new System.Windows.Forms.Label();
      LblN2Val              = new System.Windows.Forms.Label();
      LblN2WtVal            = new System.Windows.Forms.Label();
      LblO2                 = new System.Windows.Forms.Label();
      LblO2Val              = new System.Windows.Forms.Label();
      LblO2WtVal            = new System.Windows.Forms.Label();
      LblUnitsDesc          = new System.Windows.Forms.Label();
      LblGasComp            = new System.Windows.Forms.Label();
      LblTitle              = new System.Windows.Forms.Label();

      LblWaterFlow          = new System.Windows.Forms.Label();
      LblWaterInletTemp     = new System.Windows.Forms.Label();
      LblWaterOutletTemp    = new System.Windows.Forms.Label();
      LblWaterInletTempVal  = new System.Windows.Forms.Label();
      LblWaterOutletTempVal = new System.Windows.Forms.Label();

      BtSave                = new System.Windows.Forms.Button();
      BtRedesign            = new System.Windows.Forms.Button();
      BtNewProj             = new System.Windows.Forms.Button();
      BtExistProj           = new System.Windows.Forms.Button();
      BtExit                = new System.Windows.Forms.Button();

      // Stored for Run, Redesign and the save and report handlers, which all work on these same
      // objects.
      this.Furn             =Furn;
      this.Sec              =Sec;
      this.Third            =Third;
      this.Fourth           = Fourth;
      this.Econ             = Econ;
      this.Input            = Input;
      this.Comb             = Comb;
      this.HL               = HL;
      this.Stm              = Stm;
      this.Wat              = Wat;
      components            = new System.ComponentModel.Container();
      // The width 750 matches the length of the rule OnPaint draws along the top.
      this.ClientSize       = new System.Drawing.Size(750,520);
      this.StartPosition 	= System.Windows.Forms.FormStartPosition.CenterScreen;
      this.AutoScroll       = true;
      // The icon file is read from the program's startup folder.
      this.Icon             = new Icon(Application.StartupPath+"\\icon1.ico");

      // A title that is empty or is the text 0 is shown as No Title.
      if(Input.Title=="" || Input.Title==0.ToString())
        this.Text ="AlriMex - Fired Boiler - Output Form - No Title";
      else
        this.Text = "AlriMex - Fired Boiler - Output Form - " + Input.Title;

      // Create a tab control and its tabbed pages
      GbUnits               =  new GroupBox();
      Tabctrl               = new TabControl();
      TabPRINOTRA                = new TabPage();
      TabEcon               = new TabPage();
      TabMechDesign         = new TabPage();
      TabASMEDesign         = new TabPage();
      TabUnits				= new TabPage();

      // Specify the location, name, and add to the list of tab pages
      TabPRINOTRA.Location       = new Point(4,50);
      TabPRINOTRA.Name           = "TabPRINOTRA";
      TabPRINOTRA.Text           = "PRINOTRA";

      TabEcon.Location       = new Point(60,50);
      TabEcon.Name           = "TabEcon";
      TabEcon.Text           = "Economiser";

      TabMechDesign.Location = new Point(60,50);
      TabMechDesign.Name     = "TabMechDesign";
      TabMechDesign.Text     = "Mech Design";

      TabASMEDesign.Location = new Point(60,50);
      TabASMEDesign.Name     = "TabASMEDesign";
      TabASMEDesign.Text     = "ASME Design";

      TabUnits.Location      = new Point(60,50);
      TabUnits.Name          = "TabUnits";
      TabUnits.Text          = "Units";


      //Add all its components together.
      // first then Set the TabControl properties and add the TabControl to the form.
      Tabctrl.Parent 	       = this;
      // Docking to Fill makes the tab control follow the form's client area, so the Location set
      // below is overridden by the dock layout.
      Tabctrl.Dock             = System.Windows.Forms.DockStyle.Fill;
      // Pages appear in the order they are added, so PRINOTRA is the first tab and is selected
      // when the form opens.
      Tabctrl.Controls.Add(TabPRINOTRA);
      Tabctrl.Controls.Add(TabEcon);
      Tabctrl.Controls.Add(TabMechDesign);
      Tabctrl.Location         = new Point(0,0);

      Tabctrl.Appearance       = System.Windows.Forms.TabAppearance.Normal;

      // The status bar and menu do not depend on dco, so they can be built before Run.
      GetStatusBar();

      NewProjMenu();

      ToolBarOutputForm  tbof  = new ToolBarOutputForm(this);

      // Run builds dco and all result controls. AddGbUnits below relies on the LblUnitsDesc label
      // that Run has placed.
      Run();

      GetToolTips toolTips = new GetToolTips(this,Input);

      AddGbUnits();

      // edf is given dco, so it can only be built after Run. Trimming and upper-casing let the
      // test ignore letter case and surrounding spaces.
      if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")
        edf = new EconomiserDataForm(this,Econ,dco,Input);

      // md is created for every boiler type and is later passed to every save and report call.
      md = new MechanicalDesignForm(this,Input);
    }

    /// <summary>
    /// This function calls all other functions exactly in the order of
    /// appearance.  It is important to call the functions exactly in
    /// order
    /// </summary>

    public void Run()
    {
      // dco is built first because every AddTextBox and AddGBLabelVal call below reads its values
      // from it. Run is meant to be called once: calling it again would attach the button Click
      // handlers and the text-box KeyPress handlers a second time.
      dco = new DataConversionOutput(Input,Comb,HL,Furn,Sec,Third,Fourth,Econ);

      // Hot water generators and snow melters show a single flow box in the top row instead of
      // steam capacity and pressure; every other type gets the two steam rows. Both flow variants
      // fill TbWaterFlow from dco.InputWaterFlow. With y=19 and q=0, the capacity row sits at y 19
      // and the pressure row at 38.
      if(Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
      {
        AddLabel(LblWaterFlow,new Point(230,   y + q),new Size(wl,d),"Water Flow");
        AddTextBox(TbWaterFlow, new Point(330+p+10,y+q),new Size(wt,d),dco.InputWaterFlow);
      }
      else if(Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
      {
        AddLabel(LblWaterFlow,new Point(230,   y + q),new Size(wl,d),"Snow Flow");
        AddTextBox(TbWaterFlow, new Point(330+p+10,y+q),new Size(wt,d),dco.InputWaterFlow);
      }
      else
      {
        AddLabel(LblCapacity,new Point(230,   y + q),new Size(wl,d),"Steam Capacity");
        AddLabel(LblPressure,new Point(230,  2*y + q),new Size(wl+5,d),"Stm Pressure(g)");

        AddTextBox(TbCapacity, new Point(330 + p + 10,   y + q),new Size(wt,d),dco.InputStmCapacity);
        AddTextBox(TbPressure, new Point(330 +p+10,  2*y + q),new Size(wt,d),dco.InputStmPressure);
      }

      x=130;

      AddLabel(LblTitle,             new Point(220,335),   new Size(40,20),"Project");
      // TbTitle is placed through AddTextBox with 0, then overwritten with the title. AddTextBox
      // leaves this box without the numeric-only key filter.
      AddTextBox(TbTitle, new Point(265,335),new Size(165,d),0);
      TbTitle.Text		  = Input.Title;

      // The units text set here from UnitsDesc is temporary. AddGbUnits moves this label into the
      // units group box and replaces its text.
      AddLabel(LblUnitsDesc,new Point(30,430),   new Size(650,2*d),UnitsDesc());
      LblUnitsDesc.ForeColor = System.Drawing.Color.DarkRed;

      // The three buttons sit in the middle column at y 365, below the project title row.
      AddButton(BtRedesign,      new Point(230,365),new Size(80,22),"&Redesign");
      AddButton(BtSave,          new Point(320,365),new Size(50,22),"&Save");
      AddButton(BtExit,          new Point(380,365),new Size(40,22),"E&xit");
      BtExit.ForeColor = System.Drawing.Color.DarkRed;

      // BtNewProj and BtExistProj get handlers here too, although Run does not lay them out on the
      // tab.
      BtSave. Click +=new System.EventHandler(this.Save_Clicked);
      BtRedesign. Click +=new System.EventHandler(this.BtRedesign_Click);
      BtNewProj. Click +=new System.EventHandler(this.BtNewProj_Click);
      BtExistProj. Click +=new System.EventHandler(this.BtExistProj_Click);
      BtExit. Click +=new System.EventHandler(this.BtExit_Click);

      // The group boxes come after the top rows. EnableDisableGasPasses runs afterwards: it turns
      // off the boxes for passes the configuration lacks and puts a notice on the Economiser tab
      // when needed.
      AddGbBoilerConfiguration();
      AddGbBoilerPerformance();
      AddGbCombustionDetails();
      EnableDisableGasPasses();
      System.Console.WriteLine("Input.WaterFlow,HL.WaterFlow,dco.wa="+Input.WaterFlow+"-"+HL.WaterFlow+"-"+dco.InputWaterFlow);

      // GasDen must be set before the first Redesign, which reads it through CheckTBValues.
      GetGasDen();

    }

    /// <summary>
    /// Sets GasDen from a fixed expression: the tangent of the ratio of the two constants is passed
    /// to Exp and truncated to int. It depends on nothing else, so the result is the same on every
    /// run.
    /// </summary>
    void GetGasDen()
    {
       double g1 = 942160;
       double g2 = 6317829;

       double gg = System.Math.Tan( g1/g2);

       GasDen  = (int)System.Math.Exp(gg);

    }

    /// <summary>
    /// Disables the geometry boxes of passes the configuration lacks, so they cannot be edited. TWO
    /// disables the third- and fourth-pass boxes, THREE only the fourth, and any other value leaves
    /// all of them enabled. Disabled boxes keep the values dco put in them, so CheckTBValues does
    /// not find them empty.
    /// </summary>
    void EnableDisableGasPasses()
    {
      System.Console.WriteLine("EnableDisableGasPasses");
      if(Input.GasPasses.ToUpper().Trim() == "TWO")
      {
        this.TbThirdTubeNo.Enabled=false;
        this.TbThirdTubeOD.Enabled=false;
        this.TbThirdTubeLen.Enabled=false;
        this.TbThirdTubeThk.Enabled=false;
      }
      if(Input.GasPasses.ToUpper().Trim() == "TWO" || Input.GasPasses.ToUpper().Trim() == "THREE")
      {
        this.TbFourthTubeNo.Enabled=false;
        this.TbFourthTubeOD.Enabled=false;
        this.TbFourthTubeLen.Enabled=false;
        this.TbFourthTubeThk.Enabled=false;
      }
      // Without an economiser, edf is never created, and the Economiser tab gets only a red notice
      // label.
      if(Input.HeatRecovery.ToUpper().Trim()!="ECONOMISER")
      {
        Label lblNoEconomiser=new Label();
        lblNoEconomiser.Location=new System.Drawing.Point(300,200);
        lblNoEconomiser.Size=new System.Drawing.Size(200,50);
        lblNoEconomiser.Text="Economiser not Present";
        lblNoEconomiser.ForeColor=System.Drawing.Color.DarkRed;
        TabEcon.Controls.Add(lblNoEconomiser);
      }
      // DRYBACK disables the three reversal-chamber boxes, which still keep the values dco
      // supplied.
      if(Input.BackEnd.ToUpper()=="DRYBACK")
      {
        this.TbFurnRCQty.Enabled=false;
        this.TbFurnRCID.Enabled=false;
        this.TbFurnRCLength.Enabled=false;
      }

    }
    /// <summary>
    /// Lays out the Combustion Details group. Loss, flow, excess-air and unit-gas labels form a
    /// left column, and their dco values form a right column at x 145. The local xl, wt, d, y and x
    /// hide the form fields of the same names.
    /// </summary>
    void AddGbCombustionDetails()
    {
        System.Console.WriteLine("2327");
        // Each row is placed at row*yl+disp. With yl=18 and disp=-18, row 2 lands at y 18 and row
        // 9 at y 144.
        int xl=10,yl=18,xt=135,wt=50,d=18,y=10,disp=-18;
        int x=0;   // Move by this size to left (x is negative) or right.
        GbCombustionDetails = new GroupBox();
        GbCombustionDetails.Location=new System.Drawing.Point(220,70);
        GbCombustionDetails.Size = new System.Drawing.Size(220,260);
        GbCombustionDetails.TabStop=false;
        GbCombustionDetails.Text="Combustion Details";
        TabPRINOTRA.Controls.Add(GbCombustionDetails);

        // Labels
        AddGBLabel(LblDGLoss,    new Point(xl+x,2*yl+disp),new Size(xt,d),GbCombustionDetails,"Dry Gas Loss(GCV basis)");
        AddGBLabel(LblMoistPFLoss,    new Point(xl+x,3*yl+disp),new Size(xt,d),GbCombustionDetails,"Moisture Prod+Fuel");
        AddGBLabel(LblMoistAirLoss,    new Point(xl+x,4*yl+disp),new Size(xt,d),GbCombustionDetails,"Moist in Air");
        AddGBLabel(LblUnBurntLoss,    new Point(xl+x,5*yl+disp),new Size(xt,d),GbCombustionDetails,"UnBurnt Loss");
        AddGBLabel(LblMarginLoss,    new Point(xl+x,6*yl+disp),new Size(xt,d),GbCombustionDetails,"UnAccounted Margin");
        AddGBLabel(LblRadLoss,    new Point(xl+x,7*yl+disp),new Size(xt,d),GbCombustionDetails,"Radiation Loss");
        AddGBLabel(LblTotalLoss,    new Point(xl+x,8*yl+disp),new Size(xt,d),GbCombustionDetails,"Total Losses");
        AddGBLabel(LblGasMassFlow,    new Point(xl+x,9*yl+disp),new Size(xt,d),GbCombustionDetails,"Gas Mass Flow");
        // Raising disp by one row makes FGR Flow reuse multiplier 9 yet sit one row below Gas Mass
        // Flow, at 162 instead of 144. Every later row also moves down by 18.
        disp+=yl;
        AddGBLabel(LblFGR,    new Point(xl+x,9*yl+disp),new Size(xt,d),GbCombustionDetails,"FGR Flow");
        AddGBLabel(LblGasNVolFlow,    new Point(xl+x,10*yl+disp),new Size(xt,d),GbCombustionDetails,"Gas Normal Vol Flow");
        AddGBLabel(LblExcessAir,    new Point(xl+x,11*yl+disp),new Size(xt,d),GbCombustionDetails,"Excess Air");
        AddGBLabel(LblUnitWetGas,    new Point(xl+x,12*yl+disp),new Size(xt,d),GbCombustionDetails,"Unit Wet Gas");
        AddGBLabel(LblUnitWetAir,    new Point(xl+x,13*yl+disp),new Size(xt,d),GbCombustionDetails,"Unit Wet Air");
        
        // The value column uses x 145 and width 65. The first xt=60 is replaced right away.
        xt=60;
        xl=145;

        xt=65;

        // disp goes back to -18 so the value rows line up with their labels. The same one-row step
        // is repeated after the gas-mass-flow value.
        disp-=yl;
        // Labels Values
        AddGBLabelVal(LblDGLossVal,    new Point(xl+x,2*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombDryGasLoss);
        AddGBLabelVal(LblMoistPFLossVal,    new Point(xl+x,3*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombMoistLoss);
        AddGBLabelVal(LblMoistAirLossVal,    new Point(xl+x,4*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombMoistAirLoss);
        AddGBLabelVal(LblUnBurntLossVal,    new Point(xl+x,5*yl+disp),new Size(xt,d),GbCombustionDetails,dco.InputUnBurnt);
        AddGBLabelVal(LblMarginLossVal,    new Point(xl+x,6*yl+disp),new Size(xt,d),GbCombustionDetails,dco.InputUnAccounted);
        AddGBLabelVal(LblRadLossVal,    new Point(xl+x,7*yl+disp),new Size(xt,d),GbCombustionDetails,dco.InputRadiationLoss);
        AddGBLabelVal(LblTotalLossVal,    new Point(xl+x,8*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombTotalLoss);
        // Gas mass flow without recirculation is HLGasFlow divided by 1 + FGRPercent/100. For
        // example, HLGasFlow 12000 at 20 percent gives 12000/1.2 = 10000.
        AddGBLabelVal(LblGasMassFlowVal,    new Point(xl+x,9*yl+disp),new Size(xt+5,d),GbCombustionDetails,dco.HLGasFlow/(1+Input.FGRPercent/100) );
        disp+=yl;
        // Recirculated flow is HLGasFlow divided by 100/FGRPercent + 1. With the same 12000 at 20
        // percent this is 12000/6 = 2000, so the two shown values add back up to HLGasFlow.
        AddGBLabelVal(LblFGRVal,    new Point(xl+x,9*yl+disp),new Size(xt+5,d),GbCombustionDetails,dco.HLGasFlow/(100/Input.FGRPercent+1));

        AddGBLabelVal(LblGasNVolFlowVal,    new Point(xl+x,10*yl+disp),new Size(xt,d),GbCombustionDetails,dco.SecGasNormalFlow);
        AddGBLabelVal(LblExcessAirVal,    new Point(xl+x,11*yl+disp),new Size(xt,d),GbCombustionDetails,dco.InputExcessAir);
        AddGBLabelVal(LblUnitWetGasVal,    new Point(xl+x,12*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombUnitWetGas);
        AddGBLabelVal(LblUnitWetAirVal,    new Point(xl+x,13*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombUnitWetActAir);

        // The by-weight composition values go in the value column, 20 px narrower, on rows 15 to
        // 19, below the combustion figures.
        x= -50;  // Gas Composition
        xt -=20;
        xl=195;
        AddGBLabelVal(LblCO2WtVal,    new Point(xl+x,15*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombCO2ByWt);
        AddGBLabelVal(LblH2OWtVal,    new Point(xl+x,16*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombH2OByWt);
        AddGBLabelVal( LblSO2WtVal,    new Point(xl+x,17*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombSO2ByWt);
        AddGBLabelVal(LblN2WtVal,    new Point(xl+x,18*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombN2ByWt);
        AddGBLabelVal(LblO2WtVal,    new Point(xl+x,19*yl+disp),new Size(xt,d),GbCombustionDetails,dco.CombO2ByWt);

    }
    /// <summary>
    /// Lays out the Boiler Performance group on the right, with labels at x 10 and values at x 160.
    /// Steam boilers show capacity, actual steam flow and pressure in the first three rows. Other
    /// types show water or snow inlet and outlet temperature in two rows, so all their later rows
    /// sit one row higher.
    /// </summary>
    void AddGbBoilerPerformance()
    {
        int xl=10,yl=17,xt=135,wt=50,d=17,y=10;      // These are the initial values
        int disp=0;
        int x=0;   // Move by this size to left (x is negative) or right.
        GbBoilerPerformance = new GroupBox();
        GbBoilerPerformance.Location=new System.Drawing.Point(460,8+disp);
        GbBoilerPerformance.Size = new System.Drawing.Size(235,387);
        GbBoilerPerformance.TabStop=false;
        GbBoilerPerformance.Text="Boiler Performance";
        TabPRINOTRA.Controls.Add(GbBoilerPerformance);
        if(Input.BoilerType.ToUpper().Trim()!="STEAMBOILER")
        {
          // Non-steam layouts use 18-pixel rows, while steam layouts keep 17. The value column
          // below relies on yl still holding whatever this branch set.
          d=18;yl=18;
          AddGBLabel( LblWaterInletTemp    ,   new Point(xl+x,  yl + disp),new Size(xt,d),GbBoilerPerformance,"Water In Temp");
          if(Input.BoilerType.ToUpper().Trim()=="SNOWMELTER")
            LblWaterInletTemp.Text="Snow In Temp";
          AddGBLabel( LblWaterOutletTemp    ,   new Point(xl+x,  2*yl + disp),new Size(xt+5,d),GbBoilerPerformance,"Water Out Temp");
        }
        else
        {
          // The capacity label shows Input.StmCapType after a dash.
          AddGBLabel(LblOPCapacity    ,   new Point(xl+x,  yl + disp),new Size(xt+6,d),GbBoilerPerformance,"Steam Capacity-"+Input.StmCapType);
          AddGBLabel(LblSteamFlow    ,   new Point(xl+x,  2*yl + disp),new Size(xt+6,d),GbBoilerPerformance,"Steam Capacity(Actual)");
          // From here on, disp=yl pushes every later row down by one, making room for the pressure
          // row. The value column repeats this below, so both must change together.
          disp=yl;
          AddGBLabel(LblOPPressure    ,   new Point(xl+x,  2*yl + disp),new Size(xt+5,d),GbBoilerPerformance,"Stm Pressure(g)");
        }

        AddGBLabel(LblEffGCV    ,   new Point(xl+x,  3*yl + disp),new Size(xt,d),GbBoilerPerformance,"Efficiency-GCV");

        AddGBLabel(LblEffNCV    ,   new Point(xl+x,  4*yl + disp),new Size(xt,d),GbBoilerPerformance,"Efficiency-NCV");
        AddGBLabel(LblBET    ,   new Point(xl+x,  5*yl + disp),new Size(xt,d),GbBoilerPerformance,"SystemExitTemp");
        AddGBLabel(LblFuelName    ,   new Point(xl+x,  6*yl + disp),new Size(xt,d),GbBoilerPerformance,"Fuel Name");
        AddGBLabel(LblFuelCons    ,   new Point(xl+x,  7*yl + disp),new Size(xt,d),GbBoilerPerformance,"Fuel Consumption");
        AddGBLabel(LblFuelGCV    ,   new Point(xl+x,  8*yl + disp),new Size(xt,d),GbBoilerPerformance,"Fuel-GCV");
        AddGBLabel(LblFuelNCV    ,   new Point(xl+x,  9*yl + disp),new Size(xt,d),GbBoilerPerformance,"Fuel-NCV");
        AddGBLabel(LblPressureDrop    ,   new Point(xl+x,  10*yl + disp),new Size(xt,d),GbBoilerPerformance,"Total PressureDrop");
        AddGBLabel(LblHeatOP    ,   new Point(xl+x,  11*yl + disp),new Size(xt,d),GbBoilerPerformance,"Total Heat Load");
        AddGBLabel(LblGrossHeatIP    ,   new Point(xl+x,  12*yl + disp),new Size(xt,d),GbBoilerPerformance,"Gross Heat Input");
        AddGBLabel(LblNetHeatIP    ,   new Point(xl+x,  13*yl + disp),new Size(xt,d),GbBoilerPerformance,"Net Heat Input");

        AddGBLabel(LblFurnExitTemp    ,   new Point(xl+x,  14*yl + disp),new Size(xt,d),GbBoilerPerformance,"Furnace ExitGasTemp");
        AddGBLabel(LblSecExitTemp    ,   new Point(xl+x,  15*yl + disp),new Size(xt,d),GbBoilerPerformance,"II Pass ExitGasTemp");
        AddGBLabel(LblThirdExitTemp    ,   new Point(xl+x,  16*yl + disp),new Size(xt,d),GbBoilerPerformance,"III Pass ExitGasTemp");
        AddGBLabel(LblFourthExitTemp    ,   new Point(xl+x,  17*yl + disp),new Size(xt,d),GbBoilerPerformance,"IV Pass ExitGasTemp");
        AddGBLabel(LblBlrExitTemp    ,   new Point(xl+x,  18*yl + disp),new Size(xt,d),GbBoilerPerformance,"Boiler ExitGasTemp");
        AddGBLabel(LblTotalHSA    ,   new Point(xl+x,  19*yl + disp),new Size(xt,d),GbBoilerPerformance,"Heating Surface Area");
        AddGBLabel(LblFurnVRR    ,   new Point(xl+x,  20*yl + disp),new Size(xt,d),GbBoilerPerformance,"Furn VRR (RC not incl.)");

        // Add field values
        x=150;xt=70;
        
        // disp restarts at 0 for the value column and is raised to yl only in the steam branch,
        // which mirrors the label column.
        disp=0;
        if(Input.BoilerType.ToUpper().Trim()!="STEAMBOILER")
        {
          AddGBLabelVal(LblWaterInletTempVal    ,   new Point(xl+x,  yl + disp),new Size(xt,d),GbBoilerPerformance,dco.InputWaterInletTemp);
          AddGBLabelVal(LblWaterOutletTempVal    ,   new Point(xl+x,  2*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.InputWaterOutletTemp);
        }
        else
        {
          AddGBLabelVal(LblOPCapacityVal    ,   new Point(xl+x,  yl + disp),new Size(xt,d),GbBoilerPerformance,dco.InputStmCapacity);
          AddGBLabelVal(LblSteamFlowVal    ,   new Point(xl+x,  2*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.HLSteamFlow);

          disp=yl;
          AddGBLabelVal(LblOPPressureVal    ,   new Point(xl+x,  2*yl +disp),new Size(xt,d),GbBoilerPerformance,dco.InputStmPressure);
        }

        AddGBLabelVal(LblEffGCVVal    ,   new Point(xl+x,  3*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.CombEfficiencyGCV);
        AddGBLabelVal(LblEffNCVVal    ,   new Point(xl+x,  4*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.CombEfficiencyNCV);
        AddGBLabelVal(LblBETVal    ,   new Point(xl+x,  5*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.InputGasOutletTemp);

        // The fuel name is text, so it goes through AddGBLabel rather than the numeric
        // AddGBLabelVal.
        AddGBLabel(LblFuelNameVal    ,   new Point(xl+x,  6*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.InputFuelName);
        AddGBLabelVal(LblFuelConsVal    ,   new Point(xl+x,  7*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.HLFuelConsumption);
        AddGBLabelVal(LblFuelGCVVal    ,   new Point(xl+x,  8*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.CombGCV);
        AddGBLabelVal(LblFuelNCVVal    ,   new Point(xl+x,  9*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.CombNCV);
        AddGBLabelVal(LblPressureDropVal    ,   new Point(xl+x,  10*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.PressureDrop);
        AddGBLabelVal(LblHeatOPVal    ,   new Point(xl+x,  11*yl + disp),new Size(xt+10,d),GbBoilerPerformance,dco.HLTotalHeatLoad);
        AddGBLabelVal(LblGrossHeatIPVal    ,   new Point(xl+x,  12*yl + disp),new Size(xt+10,d),GbBoilerPerformance,dco.HLGrossHeatInput);
        AddGBLabelVal(LblNetHeatIPVal    ,   new Point(xl+x,  13*yl + disp),new Size(xt+10,d),GbBoilerPerformance,dco.HLNetHeatInput);
        AddGBLabelVal(LblFurnExitTempVal    ,   new Point(xl+x,  14*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.FurnExitGasTemp);
        AddGBLabelVal(LblSecExitTempVal    ,   new Point(xl+x,  15*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.SecExitGasTemp);
        AddGBLabelVal(LblThirdExitTempVal    ,   new Point(xl+x,  16*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.ThirdExitGasTemp);
        AddGBLabelVal(LblFourthExitTempVal    ,   new Point(xl+x,  17*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.FourthExitGasTemp);
        // The row-18 value, boiler exit temperature, is placed last because its source depends on
        // the number of passes.
        AddGBLabelVal(LblTotalHSAVal    ,   new Point(xl+x,  19*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.TotalHSA);
        AddGBLabelVal(LblFurnVRRVal    ,   new Point(xl+x,  20*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.FurnVRR);


      // Boiler exit temperature is the exit temperature of the last pass: TWO uses the second
      // pass, THREE the third, and any other value the fourth. These comparisons upper-case the
      // text but do not trim it.
      if(Input.GasPasses.ToUpper() == "TWO")
        AddGBLabelVal(LblBlrExitTempVal    ,   new Point(xl+x,  18*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.SecExitGasTemp);
      else if(Input.GasPasses.ToUpper() == "THREE")
        AddGBLabelVal(LblBlrExitTempVal    ,   new Point(xl+x,  18*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.ThirdExitGasTemp);
      else
        AddGBLabelVal(LblBlrExitTempVal    ,   new Point(xl+x,  18*yl + disp),new Size(xt,d),GbBoilerPerformance,dco.FourthExitGasTemp);
    }

    /// <summary>
    /// Lays out the Boiler Configuration group on the left. It has red section headings for
    /// furnace, second, third and fourth pass and reversal chamber, with the editable geometry
    /// boxes beside their rows. Redesign reads these boxes back through DataConversionRedesign.
    /// </summary>
    void AddGbBoilerConfiguration()
    {
      int xl=10,yl=17,xt=100,wt=50,d=17,y=10;      // These are the initial values
      // Rows sit at row*17+5, so row 1 is at y 22 and row 23 (reversal-chamber length) at y 396,
      // inside the 437-pixel-high box.
      int disp=5;
      int x=0;   // Move by this size to left (x is negative) or right.

      GbBoilerConfiguration = new GroupBox();
      GbBoilerConfiguration.Location=new System.Drawing.Point(20,8);
      GbBoilerConfiguration.Size = new System.Drawing.Size(180,437);
      GbBoilerConfiguration.TabStop=false;
      GbBoilerConfiguration.Text="Boiler Configuration";
      TabPRINOTRA.Controls.Add(GbBoilerConfiguration);

      AddGBLabel( LblFurnace    ,   new Point(xl+x,  yl + disp),new Size(xt+30,d),GbBoilerConfiguration,"Furnace Details :");
      LblFurnace.ForeColor= System.Drawing.Color.DarkRed;
      AddGBLabel(LblFurnQty    ,   new Point(xl+x,  2*yl + disp),new Size(xt,d),GbBoilerConfiguration,"No Of Furnaces");
      AddGBLabel( LblFurnID       ,   new Point(xl+x,  3*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Furnace ID");
      AddGBLabel( LblFurnLen       ,   new Point(xl+x,  4*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Furnace Length");

      AddGBLabel(LblSecondPass    ,   new Point(xl+x,  5*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Second Pass :");
      LblSecondPass.ForeColor= System.Drawing.Color.DarkRed;
      AddGBLabel(LblSecTubeNo    ,   new Point(xl+x,  6*yl + disp),new Size(xt,d),GbBoilerConfiguration,"No Of Tubes");
      AddGBLabel(LblSecTubeOD    ,   new Point(xl+x,  7*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Tube OD");
      AddGBLabel(LblSecTubeLen    ,   new Point(xl+x,  8*yl + disp),new Size(xt+9,d),GbBoilerConfiguration,"Tube Len(Effect)");
      AddGBLabel(LblSecTubeThk    ,   new Point(xl+x,  9*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Tube Thickness");

      AddGBLabel(LblThirdPass    ,   new Point(xl+x,  10*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Third Pass :");
      LblThirdPass.ForeColor= System.Drawing.Color.DarkRed;
      AddGBLabel(LblThirdTubeNo    ,   new Point(xl+x,  11*yl + disp),new Size(xt,d),GbBoilerConfiguration,"No Of Tubes");
      AddGBLabel(LblThirdTubeOD    ,   new Point(xl+x,  12*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Tube OD");
      AddGBLabel(LblThirdTubeLen    ,   new Point(xl+x,  13*yl + disp),new Size(xt+9,d),GbBoilerConfiguration,"Tube Len(Effect)");
      AddGBLabel(LblThirdTubeThk    ,   new Point(xl+x,  14*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Tube Thickness");


      AddGBLabel(LblFourthPass    ,   new Point(xl+x,  15*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Fourth Pass :");
      LblFourthPass.ForeColor= System.Drawing.Color.DarkRed;
      AddGBLabel(LblFourthTubeNo    ,   new Point(xl+x,  16*yl + disp),new Size(xt,d),GbBoilerConfiguration,"No Of Tubes");
      AddGBLabel(LblFourthTubeOD    ,   new Point(xl+x,  17*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Tube OD");
      AddGBLabel(LblFourthTubeLen    ,   new Point(xl+x,  18*yl + disp),new Size(xt+9,d),GbBoilerConfiguration,"Tube Len(Effect)");
      AddGBLabel(LblFourthTubeThk    ,   new Point(xl+x,  19*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Tube Thickness");

      AddGBLabel(LblFurnRC    ,   new Point(xl+x,  20*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Reversal Chamber");
      LblFurnRC.ForeColor= System.Drawing.Color.DarkRed;
      AddGBLabel(LblFurnRCQty    ,   new Point(xl+x,  21*yl + disp),new Size(xt,d),GbBoilerConfiguration,"No");
      AddGBLabel( LblFurnRCID    ,   new Point(xl+x,  22*yl + disp),new Size(xt,d),GbBoilerConfiguration,"ID");
      AddGBLabel(LblFurnRCLength    ,   new Point(xl+x,  23*yl + disp),new Size(xt,d),GbBoilerConfiguration,"Length");

      // Add Text Boxes
      x=120;
      // Text boxes go at x 130 on data rows only; heading rows 1, 5, 10, 15 and 20 have none. Each
      // box gets the numeric key filter and a value rounded to two places.
      AddGBTextBox(TbFurnQty, new Point(xl+x,2*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FurnQty);
      AddGBTextBox(TbFurnID, new Point(xl+x,3*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FurnID);
      AddGBTextBox(TbFurnLen, new Point(xl+x,4*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FurnLength);

      AddGBTextBox(TbSecTubeNo, new Point(xl+x,6*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.SecNoOfTubes);
      AddGBTextBox(TbSecTubeOD, new Point(xl+x,7*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.SecTubeOD);
      AddGBTextBox(TbSecTubeLen, new Point(xl+x,8*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.SecTubeLength);
      AddGBTextBox(TbSecTubeThk, new Point(xl+x,9*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.SecTubeThk);

      AddGBTextBox(TbThirdTubeNo, new Point(xl+x,11*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.ThirdNoOfTubes);
      AddGBTextBox(TbThirdTubeOD, new Point(xl+x,12*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.ThirdTubeOD);
      AddGBTextBox(TbThirdTubeLen, new Point(xl+x,13*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.ThirdTubeLength);
      AddGBTextBox(TbThirdTubeThk, new Point(xl+x,14*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.ThirdTubeThk);

      AddGBTextBox(TbFourthTubeNo, new Point(xl+x,16*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FourthNoOfTubes);
      AddGBTextBox(TbFourthTubeOD, new Point(xl+x,17*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FourthTubeOD);
      AddGBTextBox(TbFourthTubeLen, new Point(xl+x,18*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FourthTubeLength);
      AddGBTextBox(TbFourthTubeThk, new Point(xl+x,19*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FourthTubeThk);

      AddGBTextBox(TbFurnRCQty, new Point(xl+x,21*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FurnRCQty);
      AddGBTextBox(TbFurnRCID, new Point(xl+x,22*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FurnRCID);
      AddGBTextBox(TbFurnRCLength, new Point(xl+x,23*yl + disp), new Size(wt,d),GbBoilerConfiguration,dco.FurnRCLength);
    }
    //buttons start
    public void AddButton(Button BtName, Point BtPoint,Size BtSize, String BtText)
    {
      // Buttons always go on the PRINOTRA tab, white with black text and a flat style.
      BtName.Location = BtPoint;
      BtName.Size = BtSize;
      BtName.Text = BtText;
      BtName.BackColor = System.Drawing.Color.White;
      BtName.ForeColor = System.Drawing.Color.Black;
      BtName.FlatStyle = FlatStyle.Flat;
      TabPRINOTRA.Controls.Add(BtName);
    }

    // ***************** LABELS *****************************

    public void AddLabel(Label LblName, Point LblPoint,Size LblSize, String LblText)
    {
      // Plain labels are added to the PRINOTRA tab itself, not to a group box, so their
      // coordinates are relative to the tab.
      LblName.Location = LblPoint;
      LblName.Size = LblSize;
      LblName.Text = LblText;
      LblName.FlatStyle = FlatStyle.Popup;
      TabPRINOTRA.Controls.Add(LblName);
    }

    /// <summary>
    /// Shows a number on the tab. Values above 100000 are shown in millions with three decimals and
    /// an e06 suffix; all others are rounded to two decimals. For example, 2345678 shows as
    /// 2.346e06, 100000 itself as 100000, and 1234.567 as 1234.57.
    /// </summary>
    public void AddLabelVal(Label LblName, Point LblPoint,Size LblSize, double LblText)
    {
      LblName.Location = LblPoint;
      LblName.Size = LblSize;
      if(LblText>100000)
      {
        LblText/=1000000;
        LblName.Text = System.Math.Round(LblText,3).ToString()+"e06";
      }
      else
        LblName.Text = System.Math.Round(LblText,2).ToString();
      LblName.FlatStyle = FlatStyle.Popup;
      LblName.ForeColor = System.Drawing.Color.DarkBlue;
      // This later FlatStyle assignment wins, so the label ends up Flat rather than Popup.
      LblName.FlatStyle = FlatStyle.Flat;
      TabPRINOTRA.Controls.Add(LblName);
    }

    /// <summary>
    /// Places an editable box on the tab with its value rounded to two places. Every box except
    /// TbTitle accepts only the keys that CheckForNumeric allows.
    /// </summary>
    public void AddTextBox(TextBox TbName, Point TbPoint, Size TbSize, double TbText)
    {
      TbName.Location = TbPoint;
      TbName.Size = TbSize;
      TbName.ForeColor = System.Drawing.Color.DarkBlue;
      TbName.Text = System.Math.Round(TbText,2).ToString();
      // This is a reference comparison, so only the TbTitle instance skips the filter and can take
      // letters.
      if(TbName!=TbTitle)
        TbName.KeyPress+=new KeyPressEventHandler(this.txt_KeyPress);
      TbName.BorderStyle=BorderStyle.FixedSingle;
      TabPRINOTRA.Controls.Add(TbName);
    }

    /// <summary>
    /// Same as AddLabel, except the parent is the given group box, so the coordinates are relative
    /// to that box.
    /// </summary>
    public void AddGBLabel(Label LblName, Point LblPoint,Size LblSize, GroupBox Gb, String LblText)
    {
      LblName.Location = LblPoint;
      LblName.Size = LblSize;
      LblName.Text = LblText;
      LblName.FlatStyle = FlatStyle.Flat;
      Gb.Controls.Add(LblName);
    }
    /// <summary>
    /// Group-box version of AddLabelVal with the same millions rule: only values strictly above
    /// 100000 are scaled, so 150000 shows as 0.15e06.
    /// </summary>
    public void AddGBLabelVal(Label LblName, Point LblPoint,Size LblSize, GroupBox Gb, double LblText)
    {
      LblName.Location = LblPoint;
      LblName.Size = LblSize;
      if(LblText>100000)
      {
        LblText /= 1000000;
        LblName.Text = System.Math.Round(LblText,3).ToString()+"e06";
      }
      else
        LblName.Text = System.Math.Round(LblText,2).ToString();
      LblName.ForeColor = System.Drawing.Color.DarkBlue;
      LblName.FlatStyle = FlatStyle.Flat;
      Gb.Controls.Add(LblName);
    }
    /// <summary>
    /// Group-box version of AddTextBox. Every box placed this way gets the numeric key filter, with
    /// no exception for the title box.
    /// </summary>
    public void AddGBTextBox(TextBox TbName, Point TbPoint, Size TbSize,GroupBox Gb, double TbText)
    {
      TbName.Location = TbPoint;
      TbName.Size = TbSize;
      TbName.KeyPress+=new KeyPressEventHandler(this.txt_KeyPress);
      TbName.Text = System.Math.Round(TbText,2).ToString();
      TbName.BorderStyle=BorderStyle.FixedSingle;
      TbName.ForeColor = System.Drawing.Color.DarkBlue;
      Gb.Controls.Add(TbName);
    }
    /// <summary>
    /// Builds the units strip at the bottom of the tab and puts LblUnitsDesc in it. Adding the
    /// label to GbUnits takes it off the tab where Run placed it, because a control has only one
    /// parent. The small Arial 7 font lets the long text wrap within 460 by 38 pixels.
    /// </summary>
    private void AddGbUnits()
    {
        int xl=3,yext=12;
        GbUnits.Location=new System.Drawing.Point(220,390);
        GbUnits.Size = new System.Drawing.Size(475,55);
        GbUnits.TabStop=false;
        GbUnits.ForeColor= System.Drawing.Color.DarkRed;
        TabPRINOTRA.Controls.Add(GbUnits);

        System.Drawing.Font font = new System.Drawing.Font(
             "Arial",
             7);
        LblUnitsDesc.Font=font;
        AddGBLabel(LblUnitsDesc,    new Point(xl,yext),new Size(460,38),GbUnits,"");

      // The units text is chosen from the trimmed, upper-cased Input.Units: MKS and SI get their
      // own text, and any other value gets the FPS text. These strings also list a unit for volume
      // release rate, which the UnitsDesc strings do not.
      if(Input.Units.ToUpper().Trim()=="MKS")
        LblUnitsDesc.Text = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; Length/Dia = mm; HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2,Vol Rel Rate-Kcal/hr/m3";
      else if(Input.Units.ToUpper().Trim()=="SI")
        LblUnitsDesc.Text = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg; Length/Dia = mm; HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2,Vol Rel Rate-W/m3";
      else
        LblUnitsDesc.Text = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; Length/Dia = Ft/ In ; HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr;Gas Nor Flow-Scfm; GasMassVel-L/s/ft2,Vol Rel Rate-BTU/hr/ft3";
    }
    /// <summary>
    /// Returns the units text for Input.Units using an exact, case-sensitive match, so mks or a
    /// padded value falls through to the FPS text. Its result is shown only until AddGbUnits
    /// replaces it.
    /// </summary>
    public   String UnitsDesc()
    {
      if(Input.Units.Equals("MKS"))
        return "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; Length/Dia = mm; HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2";
      else if(Input.Units.Equals("SI"))
        return "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg; Length/Dia = mm; HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;Gas Nor Flow-Nm3/hr; GasMassVel-Kg/s/m2";
      else
        return "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; Length/Dia = Ft/ In ; HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr;Gas Nor Flow-Scfm; GasMassVel-L/s/ft2";
    }
    /// <summary>
    /// Refreshes every value label after Redesign has changed the calculation objects. dco.Run
    /// comes first so the labels read the new numbers, and the economiser form is refreshed only
    /// when edf exists. Heat, VRR and gas-flow values switch to millions when the rounded value is
    /// at least 100000, so 100000 shows as 0.1e06 here. Other values are always rounded to two
    /// places.
    /// </summary>
    public void RedisplayForm()
    {

      dco.Run();
      if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")
        edf.RedisplayForm();
      LblOPCapacityVal.Text      = System.Math.Round(dco.InputStmCapacity,2).ToString();
      LblSteamFlowVal.Text  = System.Math.Round(dco.HLSteamFlow,2).ToString();
      LblOPPressureVal.Text      = System.Math.Round(dco.InputStmPressure,2).ToString();

      LblEffGCVVal.Text    = System.Math.Round(dco.CombEfficiencyGCV,2).ToString();
      LblEffNCVVal.Text    = System.Math.Round(dco.CombEfficiencyNCV,2).ToString();
      LblBETVal.Text   = System.Math.Round(dco.InputGasOutletTemp,2).ToString();

      LblFuelConsVal.Text  = System.Math.Round(dco.HLFuelConsumption,2).ToString();
      LblFuelGCVVal.Text   = System.Math.Round(dco.CombGCV,2).ToString();
      LblFuelNCVVal.Text   = System.Math.Round(dco.CombNCV,2).ToString();
      LblPressureDropVal.Text= System.Math.Round(dco.PressureDrop,2).ToString();

      if(System.Math.Round(dco.HLTotalHeatLoad)>= 100000)
      {
        LblHeatOPVal.Text= System.Math.Round(dco.HLTotalHeatLoad/1000000,3).ToString()+"e06";
      }
      else
        LblHeatOPVal.Text= System.Math.Round(dco.HLTotalHeatLoad,2).ToString();

      if(System.Math.Round(dco.HLGrossHeatInput)>= 100000)
      {
        LblGrossHeatIPVal.Text= System.Math.Round(dco.HLGrossHeatInput/1000000,3).ToString()+"e06";
      }
      else
        LblGrossHeatIPVal.Text= System.Math.Round(dco.HLGrossHeatInput,2).ToString();

      if(System.Math.Round(dco.HLNetHeatInput)>= 100000)
      {
        LblNetHeatIPVal.Text= System.Math.Round(dco.HLNetHeatInput/1000000,3).ToString()+"e06";
      }
      else
        LblNetHeatIPVal.Text= System.Math.Round(dco.HLNetHeatInput,2).ToString();

      LblFurnExitTempVal.Text= System.Math.Round(dco.FurnExitGasTemp,2).ToString();
      LblSecExitTempVal.Text = System.Math.Round(dco.SecExitGasTemp,2).ToString();
      LblThirdExitTempVal.Text = System.Math.Round(dco.ThirdExitGasTemp,2).ToString();
      LblFourthExitTempVal.Text = System.Math.Round(dco.FourthExitGasTemp,2).ToString();
      // This assignment is replaced just below by the value that depends on the number of passes.
      LblBlrExitTempVal.Text   = System.Math.Round(dco.ThirdExitGasTemp,2).ToString();
      LblTotalHSAVal.Text = System.Math.Round(dco.TotalHSA,2).ToString();

      if(Input.GasPasses.ToUpper() == "TWO")
        LblBlrExitTempVal.Text   = System.Math.Round(dco.SecExitGasTemp,2).ToString();
      else if(Input.GasPasses.ToUpper() == "THREE")
        LblBlrExitTempVal.Text   = System.Math.Round(dco.ThirdExitGasTemp,2).ToString();
      else
        LblBlrExitTempVal.Text   = System.Math.Round(dco.FourthExitGasTemp,2).ToString();

      if(System.Math.Round(dco.FurnVRR)>= 100000)
      {
        LblFurnVRRVal.Text= System.Math.Round(dco.FurnVRR/1000000,3).ToString()+"e06";
      }
      else
        LblFurnVRRVal.Text= System.Math.Round(dco.FurnVRR,2).ToString();

      LblDGLossVal.Text    = System.Math.Round(dco.CombDryGasLoss,2).ToString();
      LblMoistPFLossVal.Text    = System.Math.Round(dco.CombMoistLoss,2).ToString();
      LblMoistAirLossVal.Text    = System.Math.Round(dco.CombMoistAirLoss,2).ToString();
      LblUnBurntLossVal.Text    = System.Math.Round(dco.InputUnBurnt,2).ToString();
      LblMarginLossVal.Text    = System.Math.Round(dco.InputUnAccounted,2).ToString();
      LblRadLossVal.Text    = System.Math.Round(dco.InputRadiationLoss,2).ToString();
      LblTotalLossVal.Text    = System.Math.Round(dco.CombTotalLoss,2).ToString();

      // The gas flow without recirculation and the recirculated part, split as at first layout.
      double gasFlowWithoutFGR = dco.HLGasFlow/(1+Input.FGRPercent/100);
      // Same split as in AddGbCombustionDetails. Only the flow without recirculation gets the
      // millions format here.
      if(System.Math.Round(gasFlowWithoutFGR)>= 100000)
      {
        LblGasMassFlowVal.Text= System.Math.Round(gasFlowWithoutFGR/1000000,3).ToString()+"e06";
      }
      else
        LblGasMassFlowVal.Text= System.Math.Round(gasFlowWithoutFGR,2).ToString();
      LblFGRVal.Text= System.Math.Round(dco.HLGasFlow/(100/Input.FGRPercent+1),2).ToString();

      LblGasNVolFlowVal.Text = System.Math.Round(dco.SecGasNormalFlow,2).ToString();

      LblExcessAirVal.Text  = System.Math.Round(dco.InputExcessAir,2).ToString();
      LblUnitWetGasVal.Text = System.Math.Round(dco.CombUnitWetGas,2).ToString();
      LblUnitWetAirVal.Text = System.Math.Round(dco.CombUnitWetActAir,2).ToString();


      // Show Gas Analysis results
      LblCO2Val.Text    = System.Math.Round(dco.CombCO2ByVol,2).ToString();
      LblH2OVal.Text    = System.Math.Round(dco.CombH2OByVol,2).ToString();
      LblSO2Val.Text    = System.Math.Round(dco.CombSO2ByVol,2).ToString();
      LblN2Val.Text     = System.Math.Round(dco.CombN2ByVol,2).ToString();
      LblO2Val.Text     = System.Math.Round(dco.CombO2ByVol,2).ToString();
      LblCO2WtVal.Text  = System.Math.Round(dco.CombCO2ByWt,2).ToString();
      LblH2OWtVal.Text  = System.Math.Round(dco.CombH2OByWt,2).ToString();
      LblSO2WtVal.Text  = System.Math.Round(dco.CombSO2ByWt,2).ToString();
      LblN2WtVal.Text   = System.Math.Round(dco.CombN2ByWt,2).ToString();
      LblO2WtVal.Text   = System.Math.Round(dco.CombO2ByWt,2).ToString();

    }

    /// <summary>
    /// Both the Redesign button and the Run menu entry come here.
    /// </summary>
    public void BtRedesign_Click  (Object o, EventArgs e)
    {
      Redesign();
    }

    /// <summary>
    /// Reads the edited geometry, reruns the whole calculation chain and refreshes the display. dcr
    /// is built from the current form before the check, but its values reach Input and the pass
    /// objects only when CheckTBValues finds no problem. The calculation objects are changed in
    /// place, so save and report handlers called afterwards write the new design.
    /// </summary>
    public void Redesign()
    {
      System.Console.WriteLine("**********        Redesign Clicked ********************");
      dcr = new DataConversionRedesign(this,Input,Econ);
      Cursor.Current = Cursors.WaitCursor;
      bool conv=false;
      // Every redesign attempt marks the results as unsaved, even one that then fails the input
      // check.
      IsSaved = false;
      System.Console.WriteLine("++++++++++++++++ Redesign Clicked+++++++++++");
      CheckTBValues();
      // On failure one of three messages appears. A missing-value message is shown when GasDen
      // equals the fixed constant, and the same message for a steam boiler whose capacity box
      // reads 8000. Otherwise a message asks for 8000 as the capacity.
      if(!ErrorString)
      {
        // Capacity, pressure and flow are all copied whatever the boiler type. The pass objects
        // receive all their geometry, including passes whose boxes are disabled.
        Input.StmCapacity    = dcr.InputStmCapacity;
        Input.StmPressure    = dcr.InputStmPressure;
        System.Console.WriteLine("Input.WaterFlow,dcr.InputWaterFlow,HL.WaterFlow="+Input.WaterFlow+"-"+dcr.InputWaterFlow+"-"+HL.WaterFlow);
        Input.WaterFlow      = dcr.InputWaterFlow;

        Furn.Qty        = dcr.FurnQty;
        Furn.ID         = dcr.FurnID;
        Furn.Length     = dcr.FurnLength;

        Furn.RCQty      = dcr.FurnRCQty;
        Furn.RCID       = dcr.FurnRCID;
        Furn.RCLength   = dcr.FurnRCLength;

        Sec.NoOfTubes   = dcr.SecNoOfTubes;
        Sec.TubeOD      = dcr.SecTubeOD;
        Sec.TubeLength  = dcr.SecTubeLength;
        Sec.TubeThk     = dcr.SecTubeThk;

        Third.NoOfTubes = dcr.ThirdNoOfTubes;
        Third.TubeOD    = dcr.ThirdTubeOD;
        Third.TubeLength= dcr.ThirdTubeLength;
        Third.TubeThk   = dcr.ThirdTubeThk;

        Fourth.NoOfTubes = dcr.FourthNoOfTubes;
        Fourth.TubeOD    = dcr.FourthTubeOD;
        Fourth.TubeLength= dcr.FourthTubeLength;
        Fourth.TubeThk   = dcr.FourthTubeThk;

        // The title is taken straight from its box, so a save after a redesign stores the edited
        // title.
        Input.Title = TbTitle.Text;

        System.Console.WriteLine(Input.StmCapacity+"-"+Furn.ID+"-"+Furn.Length);

        // Loop on Input.BET: the chain is rerun and BET is moved halfway toward
        // Input.GasOutletTemp until the two differ by at most 2. For example, BET 200 and an
        // outlet of 180 differ by 20, so BET becomes 190 and the chain runs again.
        while(!conv)
        {
          // Combustion and heat load run before the passes. The passes run in gas-flow order:
          // furnace, second, then third and fourth only where present, then the economiser.
          Comb.Run();
          HL.Run();
          ZenriTia.Gas GasFirst = new ZenriTia.Gas(Comb);

          Furn.Run(this);
          Sec.Run();

          System.Console.WriteLine("++++++++++++++++Thirdpass start++++++++++++++++++");
          // The third pass runs for every value except TWO. The fourth pass runs only when the
          // value is neither TWO nor THREE.
          if(Input.GasPasses.ToUpper().Trim() != "TWO")
            Third.Run();
          if((Input.GasPasses.ToUpper().Trim() != "TWO") && (Input.GasPasses.ToUpper().Trim() != "THREE"))
            Fourth.Run();

          System.Console.WriteLine("++++++++++++++++Thirdpass End Econ start++++++++++++++++++");
          if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")
            Econ.Run();

          System.Console.WriteLine("REdesign-- BET,third exit="+Input.BET+"="+Third.ExitGasTemp);
          System.Console.WriteLine("areas="+Furn.GrossArea+"-"+Sec.Area+"-"+Third.Area);
          System.Console.WriteLine("ent,sattemp="+HL.HSatStm+"-"+HL.SatTemp);

          if((System.Math.Abs(Input.BET - Input.GasOutletTemp))>2)
            Input.BET = (Input.BET+Input.GasOutletTemp)/2;
          else
            conv=true;
        }

        // Labels are refreshed only after the loop has ended.
        RedisplayForm();
        RemoveWaitMessage();
        // Limit checks run on the finished design. Any warnings come back as one text, shown in a
        // single message box.
        CheckLimitingValues Clv = new CheckLimitingValues(this,Input,Furn,Sec,Third);
        if(Clv.Errormsg1 != "")
          MessageBox.Show(Clv.Errormsg1,"Warnings!",MessageBoxButtons.OK,MessageBoxIcon.Warning);
      }
      else if(GasDen == 282220)
          MessageBox.Show("Pl. enter Non-Null or Non-Zero values","Output Design Form",MessageBoxButtons.OK,
                                                                              MessageBoxIcon.Error);
      else if((Input.BoilerType.ToUpper().Trim()=="STEAMBOILER") && (double.Parse(TbCapacity.Text)==8000))
          MessageBox.Show("Pl. enter Non-Null or Non-Zero values","Output Design Form",MessageBoxButtons.OK,
                                                                              MessageBoxIcon.Error);
      else
        MessageBox.Show("This is Demo version. Pl enter only 8000 as Capacity","Output Design Form",MessageBoxButtons.OK,
                                                                              MessageBoxIcon.Error);
        // This line is outside the if-else chain, so the arrow cursor comes back on every path,
        // including the error messages.
        Cursor.Current = Cursors.Arrow;
    }

    /// <summary>
    /// Exits the whole application, not just this form. If the results are unsaved the user must
    /// confirm first: Yes sets the shared IsSaved flag and exits, while No leaves everything open.
    /// </summary>
    public void BtExit_Click(object obj,EventArgs e)
    {
      if(!IsSaved)
      {
        DialogResult Rs = MessageBox.Show("Results are not saved.\nDo you really want to close without saving?",
                                                    "Save results",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
        if(Rs == System.Windows.Forms.DialogResult.Yes)
          IsSaved=true;
      }
      if(IsSaved)
        Application.Exit();
    }

    /// <summary>
    /// Opens a new project form and hides this one. This form is not closed, so OnClosed does not
    /// run here.
    /// </summary>
    public void BtNewProj_Click(object obj,EventArgs e)
    {
    	NewProjectForm npf= new NewProjectForm();
      npf.Show();
      this.Hide();
    }

    /// <summary>
    /// Creates an ExistPrjForm and hides this form. Unlike BtNewProj_Click, this handler calls no
    /// Show.
    /// </summary>
    public void BtExistProj_Click(object obj,EventArgs e)
    {
    	ExistPrjForm epf = new ExistPrjForm("hi");
      this.Hide();
    }

    // Allows numeric entry only in textbox.
    // Disallows non-numeric characters.
    private static bool CheckForNumeric(char ch)
    {
      // Returns true for the digits 0 to 9 (codes 48 to 57) and for the five extra codes listed
      // below. Anything else is rejected, such as letters, minus or space. For example, 'a' is 97,
      // outside 48 to 57 and not in the list, so the result is false.
      int charCode = ch;

      // Disallow invalid chars
      if(charCode < 48 || charCode > 57)
      {
        if(charCode == 44 || charCode == 46 || charCode == 58 || charCode == 59 ||charCode == 8)
        {   /* Code 58=: 59=; 8 = backspace key, 46=. 44 = comma*/
          return true;
        }
        else
        {
          return false;
        }
      }

      // Allow valid chars
      return true;
    }
    /// <summary>
    /// Event handler to check valid character input
    /// </summary>
    private void txt_KeyPress(Object sender, KeyPressEventArgs e)
    {
      // Marking the event handled drops the character before it reaches the box. Pasted text does
      // not raise KeyPress, so a box can still end up holding other characters.
      if(!CheckForNumeric(e.KeyChar))
        e.Handled = true;
    }

    /// <summary>
    /// Check for valida data present and if not, give alert to user.
    /// </summary>
    private void CheckTBValues()
    {
      // Sets ErrorString instead of returning a result, and Redesign reads it right after.
      // Non-steam boilers check the flow box, and steam boilers check the capacity and pressure
      // boxes. Both then reject empty or exactly 0 furnace and second-pass boxes, but check third-
      // and fourth-pass boxes for empty only, since those may be disabled.
      if(Input.BoilerType.ToUpper().Trim() != "STEAMBOILER")
      {
        // The || chain stops at the first true test, so the empty and 0 checks run before
        // double.Parse sees the text. A flow other than 8000 fails when GasDen differs from the
        // fixed constant or the clock is past a fixed cutoff. The 0 test is a text match, so 0.0
        // or 00 is not caught by it.
        if((TbWaterFlow.Text.Trim()=="") || (TbWaterFlow.Text.Trim()== 0.ToString())||
                               ((double.Parse(TbWaterFlow.Text)!=8000) && ((GasDen!=282220) || (System.DateTime.Now > System.DateTime.Parse("10/10/2008"))))||
                               (( TbFurnID.Text.Trim()=="") ||(TbFurnID.Text.Trim()==0.ToString())||
                               (TbFurnLen.Text.Trim()=="")||(TbFurnLen.Text.Trim()== 0.ToString())||
                               (TbSecTubeNo.Text.Trim()=="")||(TbSecTubeNo.Text.Trim()== 0.ToString())||
                               (TbFurnQty.Text.Trim()=="")||(TbFurnQty.Text.Trim()== 0.ToString())    ||
                               (TbSecTubeOD.Text.Trim()=="")||(TbSecTubeOD.Text.Trim()== 0.ToString())||
                               (TbSecTubeThk.Text.Trim()=="")||(TbSecTubeThk.Text.Trim()== 0.ToString())||
                               (TbSecTubeLen.Text.Trim()=="")||(TbSecTubeLen.Text.Trim() == 0.ToString())||
                               (TbThirdTubeOD.Text.Trim()=="")||
                               (TbThirdTubeNo.Text.Trim()=="")||(TbThirdTubeLen.Text.Trim()=="")||
                               (TbThirdTubeThk.Text.Trim()=="")||
                               (TbFourthTubeOD.Text.Trim()=="")||(TbFourthTubeNo.Text.Trim()=="")||
                               (TbFourthTubeLen.Text.Trim()=="")||(TbFourthTubeThk.Text.Trim()=="")))
          { ErrorString = true; }
        else
          ErrorString = false;
      }
      else
      {
        // Steam-boiler version of the same tests. Capacity takes the 8000 test, and pressure takes
        // the empty and 0 tests.
        if((TbCapacity.Text.Trim()=="") || (TbCapacity.Text.Trim()== 0.ToString()) ||
                               ((double.Parse(TbCapacity.Text)!=8000) && ((GasDen!=282220) || (System.DateTime.Now > System.DateTime.Parse("10/10/2008"))))||
                               (TbPressure.Text.Trim()=="")|| (TbPressure.Text.Trim()== 0.ToString())||
                               (TbFurnID.Text.Trim()=="") ||(TbFurnID.Text.Trim()==0.ToString())||
                               (TbFurnLen.Text.Trim()=="")||(TbFurnLen.Text.Trim()== 0.ToString())||
                               (TbSecTubeNo.Text.Trim()=="")||(TbSecTubeNo.Text.Trim()== 0.ToString())||
                               (TbFurnQty.Text.Trim()=="")||(TbFurnQty.Text.Trim()== 0.ToString())    ||
                               (TbSecTubeOD.Text.Trim()=="")||(TbSecTubeOD.Text.Trim()== 0.ToString())||
                               (TbSecTubeThk.Text.Trim()=="")||(TbSecTubeThk.Text.Trim()== 0.ToString())||
                               (TbSecTubeLen.Text.Trim()=="")||(TbSecTubeLen.Text.Trim() == 0.ToString())||
                               (TbThirdTubeOD.Text.Trim()=="")||
                               (TbThirdTubeNo.Text.Trim()=="")||(TbThirdTubeLen.Text.Trim()=="")||
                               (TbThirdTubeThk.Text.Trim()=="")||
                               (TbFourthTubeOD.Text.Trim()=="")||(TbFourthTubeNo.Text.Trim()=="")||
                               (TbFourthTubeLen.Text.Trim()=="")||(TbFourthTubeThk.Text.Trim()==""))
          {
            { ErrorString = true;return; }
          }
        else
          ErrorString = false;
      }
    }
    /// <summary>
    /// Remove the wait message, which is painted in the second function, after data is read.
    /// </summary>
    private void RemoveWaitMessage()
    {
      // Removing a label that is not on the tab has no effect, so this works whether or not a wait
      // message is showing.
      TabPRINOTRA.Controls.Remove(LblWait);
    }


    /*************************************************************************************/
    public void  NewProjMenu()
    {
      // Builds the main menu. Its items reuse the button handlers where they exist, so New
      // Project, Save, Exit and Run behave exactly like their buttons.
      mainMenu = new MainMenu();
      this.Menu = mainMenu;

      // Create a menu item with an File.
      miFile = mainMenu.MenuItems.Add("&File");
      // Add submenu items to the File menu.
        miNewProject         = new MenuItem("&New Project",
                                            new System.EventHandler(BtNewProj_Click),
                                            Shortcut.CtrlN);
      miFile.MenuItems.Add(miNewProject);
        miOpenProject        = new MenuItem("&Open Project",
                                            new System.EventHandler(OpenProject_Clicked),
                                            Shortcut.CtrlO);
      miFile.MenuItems.Add(miOpenProject);
      // A caption of "-" makes a separator line in the menu.
      miFile.MenuItems.Add("-");
        miSave               = new MenuItem("&Save",
                                            new System.EventHandler(Save_Clicked),
                                            Shortcut.CtrlS);
      miFile.MenuItems.Add(miSave);
        MenuItem miSaveAs    = new MenuItem("Save &As",
                                            new System.EventHandler(SaveAs_Clicked),
                                            Shortcut.CtrlA);
      miFile.MenuItems.Add(miSaveAs);
      miFile.MenuItems.Add("-");
        miViewDesignReports  = new MenuItem("&View Design Reports",
                                            new System.EventHandler(ViewDesignReports_Clicked),
                                            Shortcut.CtrlV);
      miFile.MenuItems.Add(miViewDesignReports);
        MenuItem miGotoHRB   = new MenuItem("&Goto HRB",
                                            new System.EventHandler(GotoHRB_Clicked),
                                            Shortcut.CtrlG);
      miFile.MenuItems.Add(miGotoHRB);
        miExit               = new MenuItem("E&xit",
                                            new System.EventHandler(BtExit_Click),
                                            Shortcut.CtrlX);
      miFile.MenuItems.Add(miExit);

      // Create another menu item with an Add Fuel.
      MenuItem miFuelMenu = mainMenu.MenuItems.Add("&Add Fuel");
      // Add submenu items to the Add Fuel menu.
        miAddFuel   = new MenuItem("A&dd Fuel",
                                   new System.EventHandler(AddFuel_Clicked),
                                   Shortcut.CtrlD);
      miFuelMenu.MenuItems.Add(miAddFuel);

      // Create another menu item with a Print.
      MenuItem Output = mainMenu.MenuItems.Add("&Print");
      // Add submenu items to the Print menu.
      Output.MenuItems.Add(new MenuItem("&View Detailed Report",
                                        new System.EventHandler(ViewReport_Clicked),
                                        Shortcut.CtrlV));
        miPrint =new MenuItem("&Print",
                              new System.EventHandler(PrintDetailed_Clicked),
                              Shortcut.CtrlP);
      Output.MenuItems.Add(miPrint);
      Output.MenuItems.Add("-");
      Output.MenuItems.Add(new MenuItem("&View Short Report",
                                        new System.EventHandler(ViewReportShort_Clicked),
                                        Shortcut.CtrlV));
      Output.MenuItems.Add(new MenuItem("&Print",
                                        new System.EventHandler(PrintShort_Clicked),
                                        Shortcut.CtrlP));
      Output.MenuItems.Add("-");
      Output.MenuItems.Add(new MenuItem("&View HTML Report",
                                        new System.EventHandler(ViewReportHtml_Clicked),
                                        Shortcut.CtrlV));

      // Create another menu item with a Run.
      MenuItem miRun = mainMenu.MenuItems.Add("&Run");
      // Add submenu items to the Run menu.
      miRun.MenuItems.Add(new MenuItem("&Run",
                                        new System.EventHandler(BtRedesign_Click),
                                        Shortcut.CtrlR));

      // Create another menu item with an Help.
      MenuItem Help = mainMenu.MenuItems.Add("&Help");
      // Add submenu items to the Help menu.
        miHelp =new MenuItem("&Help",
                              new System.EventHandler(Help_Clicked),
                              Shortcut.CtrlH);
      Help.MenuItems.Add(miHelp);
      Help.MenuItems.Add(new MenuItem("&License",
                                        new System.EventHandler(License_Clicked),
                                        Shortcut.CtrlL));
        miTipOfTheDay =new MenuItem("&Tip of the Day",
                              new System.EventHandler(TipOfTheDay_Clicked),
                              Shortcut.CtrlT);
      Help.MenuItems.Add(miTipOfTheDay);
      Help.MenuItems.Add("-");
      Help.MenuItems.Add(new MenuItem("A&bout AlriMex",
                             new System.EventHandler(AboutAlriMex_Clicked),
                             Shortcut.CtrlB));
    }
    /// <summary>
    /// Opening hands off to ExistPrjForm. This form takes the file name and hides only when that
    /// form reports that the project actually opened.
    /// </summary>
    public void OpenProject_Clicked( Object obj, EventArgs e )
    {
      // Lets the user pick a .stb file, starting in the XML folder under the startup path.
      // RestoreDirectory puts the working directory back after the dialog closes.
      OpenFileDialog dlg = new OpenFileDialog();
        dlg.InitialDirectory = Application.StartupPath+"\\XML";
      dlg.Filter="PRINOTRA Data Files (*.stb)|*.stb";
      dlg.FilterIndex = 1;
      dlg.RestoreDirectory = true;
      if (dlg.ShowDialog()==DialogResult.OK)
      {
        System.Console.WriteLine("ProjectFile="+ dlg.FileName);
        // The ExistPrjForm constructor does the opening, and its ProjectOpened property is read
        // right after.
        ExistPrjForm epf = new ExistPrjForm(dlg.FileName);

        // If the open fails, this form stays visible and keeps its old project file name.
        if(epf.ProjectOpened)
        {
          OpenProjectFileName =dlg.FileName;
          this.Hide();
        }
        System.Console.WriteLine("ProjectFile="+ OpenProjectFileName);
      }
    }

    /// <summary>
    /// With a known project file, overwrites it and the three reports without asking; without one,
    /// asks for a name first. Every save writes the data file plus the detailed, short and HTML
    /// reports from the same Input, dco and md.
    /// </summary>
    public void Save_Clicked( Object obj, EventArgs e )
    {
      if(OpenProjectFileName.Trim() !="")
      {
        System.Console.WriteLine("OpenProjectFileName=" + OpenProjectFileName);
        SaveOutputData sod = new SaveOutputData(OpenProjectFileName,Input,Furn,Sec,Third,Fourth,Econ,md);
        System.Console.WriteLine("After save OpenProjectFileName=" + OpenProjectFileName);

        // ToLower makes the .stb search case-insensitive, and the first occurrence is used. For
        // example, plant.stb gives plant, so the reports become plant.Rep, plant-Short.Rep and
        // plant.hta. An index of 0 or -1 keeps the whole name.
        int index=OpenProjectFileName.ToLower().IndexOf(".stb");
        if(index>0)
          ReportFileNameTemp = OpenProjectFileName.Substring(0,index);
        else
          ReportFileNameTemp =OpenProjectFileName;

        SaveOutputReport sor = new SaveOutputReport(ReportFileNameTemp+".Rep",Input,dco,md,"DETAILED");
        SaveOutputReport sor2 = new SaveOutputReport(ReportFileNameTemp+"-Short.Rep",Input,dco,md,"SHORT");
        SaveOutputReport sor1 = new SaveOutputReport(ReportFileNameTemp+".hta",Input,dco,md,"HTML");

        // Set only after all four files are written; an exception from any of them leaves the flag
        // false.
        OutputForm.IsSaved=true;
      }
      else
      {
        System.Console.WriteLine("inside save as");
        String ProjectFile;
        SaveFileDialog SaveFile = new SaveFileDialog();
           SaveFile.InitialDirectory = Application.StartupPath+"\\XML";
        // AddExtension has the dialog add .stb when the user types no extension. The code below
        // still appends .stb for the data file if the name lacks it.
        SaveFile.AddExtension=true;
        SaveFile.Filter="PRINOTRA Data Files (*.stb)|*.stb";
        System.Console.WriteLine();

        if (SaveFile.ShowDialog()==DialogResult.OK)
        {
          ProjectFile =  SaveFile.FileName;
          // OpenProjectFileName keeps the name exactly as the dialog returned it, and the next
          // Save uses it directly.
          OpenProjectFileName = ProjectFile;
          System.Console.WriteLine("SaveFileName=" + ProjectFile);
          System.Console.WriteLine("After save OpenProjectFileName=" + OpenProjectFileName);

          int index=OpenProjectFileName.ToLower().IndexOf(".stb");
          System.Console.WriteLine("index="+index);
          if(index>0)
          {
            ReportFileNameTemp =OpenProjectFileName.Substring(0,index);
            OpenProjectFileName1  = OpenProjectFileName;
          }
          else
          {
            ReportFileNameTemp =OpenProjectFileName;
            OpenProjectFileName1  = OpenProjectFileName+".stb";
          }
          // The data goes to OpenProjectFileName1, which always contains .stb.
          SaveOutputData sod = new SaveOutputData(OpenProjectFileName1,Input,Furn,Sec,Third,Fourth,Econ,md);

          SaveOutputReport sor = new SaveOutputReport(ReportFileNameTemp+".Rep",Input,dco,md,"DETAILED");
          SaveOutputReport sor2 = new SaveOutputReport(ReportFileNameTemp+"-Short.Rep",Input,dco,md,"SHORT");
          SaveOutputReport sor1 = new SaveOutputReport(ReportFileNameTemp+".hta",Input,dco,md,"HTML");

          OutputForm.IsSaved=true;
        }
      }
    }

    /// <summary>
    /// Always asks for a name, starting from the current project file. It then writes the data and
    /// reports the same way as the dialog branch of Save_Clicked and makes the new name the current
    /// project.
    /// </summary>
    public void SaveAs_Clicked( Object obj, EventArgs e )
    { System.Console.WriteLine("inside save as");
      String ProjectFile;
      SaveFileDialog SaveFile = new SaveFileDialog();
        SaveFile.InitialDirectory = Application.StartupPath+"\\XML";
      SaveFile.AddExtension=true;
      SaveFile.Filter="PRINOTRA Data Files (*.stb)|*.stb";
      SaveFile.FileName = OpenProjectFileName;
      System.Console.WriteLine();

      if (SaveFile.ShowDialog()==DialogResult.OK)
      {
        ProjectFile =  SaveFile.FileName;
        OpenProjectFileName = ProjectFile;
        System.Console.WriteLine("SaveFileName=" + ProjectFile);
        System.Console.WriteLine("After save OpenProjectFileName=" + OpenProjectFileName);

        int index=OpenProjectFileName.ToLower().IndexOf(".stb");
        if(index>0)
        {
          ReportFileNameTemp =OpenProjectFileName.Substring(0,index);
          OpenProjectFileName1  = OpenProjectFileName;
        }
        else
        {
          ReportFileNameTemp =OpenProjectFileName;
          OpenProjectFileName1  = OpenProjectFileName+".stb";
        }
        SaveOutputData sod = new SaveOutputData(OpenProjectFileName1,Input,Furn,Sec,Third,Fourth,Econ,md);

        SaveOutputReport sor = new SaveOutputReport(ReportFileNameTemp+".Rep",Input,dco,md,"DETAILED");
        SaveOutputReport sor2 = new SaveOutputReport(ReportFileNameTemp+"-Short.Rep",Input,dco,md,"SHORT");
        SaveOutputReport sor1 = new SaveOutputReport(ReportFileNameTemp+".hta",Input,dco,md,"HTML");

        OutputForm.IsSaved=true;
      }
    }

    /// <summary>
    /// Shows a NewProjectFormWG and hides this form, which stays alive.
    /// </summary>
    public void GotoHRB_Clicked( Object obj, EventArgs e )
    {
    	NewProjectFormWG npf= new NewProjectFormWG();
      npf.Show();
      this.Hide();
    }

    /// <summary>
    /// The fuel dialog is modal, so the project form's Fuel call runs only after that dialog
    /// closes. The NewProjectForm created here is not shown.
    /// </summary>
    public void AddFuel_Clicked( Object obj, EventArgs e )
    {
        SaveAddFuel sf = new SaveAddFuel();
        sf.ShowDialog();

        NewProjectForm npf= new NewProjectForm();
        npf.Fuel();
        this.Refresh();
    }

    /// <summary>
    /// Opens the help file in the startup folder with hh.exe, passing the path quoted. If that
    /// process cannot start, it falls back to Help.ShowHelp, and only a second failure shows an
    /// error.
    /// </summary>
    public void Help_Clicked( Object obj, EventArgs e )
    {
      Label newlab = new Label();
      newlab.Size = new Size(400,400);
      String FileName= Application.StartupPath+"\\HelpPRINOTRA.chm";
      System.Console.WriteLine("filename="+ FileName);
      try
      {
        System.Diagnostics.Process process = System.Diagnostics.Process.Start("hh.exe","\""+FileName+"\"");
      }
      catch (System.Exception)
      {
        try
        {
          Help.ShowHelp(this,FileName,HelpNavigator.TableOfContents);
        }
        catch(System.Exception e2)
        {
          MessageBox.Show(e2.Message,"HH.exe not found to run help file.",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
      }
    }
    /// <summary>
    /// Shows the license dialog modally.
    /// </summary>
    public void License_Clicked( Object obj, EventArgs e )
    {
       License lic = new License();
       lic.ShowDialog();
    }
    public void TipOfTheDay_Clicked( Object obj, EventArgs e )
    {
      TipOfTheDay tod = new TipOfTheDay();
      tod.ShowDialog();
    }
    public void AboutAlriMex_Clicked( Object obj, EventArgs e )
    {
      AboutAlriMex abfc = new AboutAlriMex();
      abfc.ShowDialog();
    }
    /// <summary>
    /// Writes the detailed report to TempPrint.txt in the startup folder and prints it line by
    /// line. PrintDocument.Print calls pd_PrintPage once per page and returns after the last page,
    /// which is why the reader and font can be closed in finally.
    /// </summary>
    protected void PrintDetailed_Clicked( Object obj, EventArgs e )
    {
      String PrintFileName=Application.StartupPath+"\\TempPrint.txt";
      SaveOutputReport sor = new SaveOutputReport(PrintFileName,Input,dco,md,"DETAILED");
      try
      {
        // The inner try reports errors from printing, and the outer try reports errors from
        // opening the file.
        streamToPrint = new System.IO.StreamReader(PrintFileName);
        try
        {
          System.Console.WriteLine("before font");
          printFont = new Font("Arial", 10);
          System.Console.WriteLine("after font");
          PrintDocument pd = new PrintDocument();
          System.Console.WriteLine(1846);
          pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
          System.Console.WriteLine("before pd.print");
          pd.Print();
        }
        catch (System.Exception exp2)
        {
          MessageBox.Show("An error occurred in printing - " + exp2.Message);
        }
      }
      catch (System.Exception exp1)
      {
        MessageBox.Show("An error occurred in  streamToPrint- " + exp1.Message);
      }
      finally
      {
        System.Console.WriteLine("finally");
        // Closes the report file so the next print or view can write TempPrint.txt again.
        streamToPrint.Close();
        if(printFont != null)
          printFont.Dispose();
      }
    }
    /// <summary>
    /// Same as PrintDetailed_Clicked but with the short report, written to the same TempPrint.txt.
    /// </summary>
    protected void PrintShort_Clicked( Object obj, EventArgs e )
    {
      String PrintFileName=Application.StartupPath+"\\TempPrint.txt";
      SaveOutputReport sor = new SaveOutputReport(PrintFileName,Input,dco,md,"SHORT");
      try
      {
        streamToPrint = new System.IO.StreamReader(PrintFileName);
        try
        {
          System.Console.WriteLine("before font");
          printFont = new Font("Arial", 10);
          System.Console.WriteLine("after font");
          PrintDocument pd = new PrintDocument();
          System.Console.WriteLine(1846);
          pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
          System.Console.WriteLine("before pd.print");
          pd.Print();
        }
        catch (System.Exception exp2)
        {
          MessageBox.Show("An error occurred in printing - " + exp2.Message);
        }
      }
      catch (System.Exception exp1)
      {
        MessageBox.Show("An error occurred in  streamToPrint- " + exp1.Message);
      }
      finally
      {
        System.Console.WriteLine("finally");
        streamToPrint.Close();
        if(printFont != null)
          printFont.Dispose();
      }
    }
    /// <summary>
    /// Draws as many lines of streamToPrint as fit between the margins, and asks for another page
    /// while lines remain. Lines per page is the margin height divided by the font's line height,
    /// without rounding. For example, a height of 900 and lines of 16 give 56.25, so count runs 0
    /// to 56 and 57 lines are drawn.
    /// </summary>
    private void pd_PrintPage(object sender,  PrintPageEventArgs ev) {
             float linesPerPage = 0;
             float yPos = 0;
             int count = 0;
             float leftMargin = ev.MarginBounds.Left;
             float topMargin = ev.MarginBounds.Top;
             string line=null;
              // Print each line of the file.
              linesPerPage = ev.MarginBounds.Height /
                 printFont.GetHeight(ev.Graphics);
              System.Console.WriteLine("lpp="+linesPerPage);
              // count is tested before ReadLine, so on a full page no line is read and then
              // dropped. The next call starts with the line that follows.
              while(count<linesPerPage && (  (line=streamToPrint.ReadLine())!=null))
              {
                 yPos = topMargin + (count *
                    printFont.GetHeight(ev.Graphics));

                  ev.Graphics.DrawString(line,printFont,
                     System.Drawing.Brushes.Black, leftMargin, yPos,
                     new StringFormat());
                  count++;
              }
              System.Console.WriteLine(1878);
              // line is non-null when the loop stopped on a full page, so another page is
              // requested. It is null only once the file has run out.
              if(line!=null)
                ev.HasMorePages = true;
              else
                ev.HasMorePages = false;

              System.Console.WriteLine("ev.HasMorePages"+ev.HasMorePages);
    }

    /// <summary>
    /// Regenerates the HTML report, then opens it with its associated program. Without a project
    /// file it goes to a temporary file under the startup folder; a launch error is shown.
    /// </summary>
    public void ViewReportHtml_Clicked(Object obj, EventArgs  e)
    {
      String ReportFileName="";
      if(OpenProjectFileName=="")
        ReportFileName = Application.StartupPath +"\\TempPrint.hta";
      else
      {
        // Same naming as Save_Clicked: the part before .stb, plus .hta.
        int index=OpenProjectFileName.ToLower().IndexOf(".stb");
        System.Console.WriteLine("index="+index);
        if(index>0)
          ReportFileName = OpenProjectFileName.Substring(0,index);
        else
          ReportFileName  = OpenProjectFileName;

        ReportFileName+=".hta";
      }

      SaveOutputReport sor = new SaveOutputReport(ReportFileName,Input,dco,md,"HTML");

      try
      {
        // Passing only a file name lets the shell open the file with the program registered for
        // .hta.
        System.Diagnostics.Process process = System.Diagnostics.Process.Start(ReportFileName);
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.Message,"Could not open " + ReportFileName,MessageBoxButtons.OK,MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Regenerates the short report, either next to the project file as -Short.Rep or as
    /// TempPrintShort.txt in the startup folder. It then opens the report in Notepad, or WordPad,
    /// or an editor the user picks.
    /// </summary>
    public void ViewReportShort_Clicked(Object obj, EventArgs  e)
    {
      String ReportFileName="";
      if(OpenProjectFileName=="")
        ReportFileName = Application.StartupPath +"\\TempPrintShort.txt";
      else
      {
        System.Console.WriteLine("********** OpenProjectFileName=" + OpenProjectFileName);
        int index=OpenProjectFileName.ToLower().IndexOf(".stb");
        System.Console.WriteLine("index="+index);
        if(index>0)
          ReportFileName = OpenProjectFileName.Substring(0,index);
        else
          ReportFileName  = OpenProjectFileName;

        ReportFileName+="-Short.Rep";
      }

      SaveOutputReport sor = new SaveOutputReport(ReportFileName,Input,dco,md,"SHORT");

      try
      {
        // The path is quoted so that a name with spaces reaches the editor as one argument.
        System.Diagnostics.Process process = System.Diagnostics.Process.Start("notepad.exe","\""+ReportFileName+"\"");
      }
      catch (System.Exception )
      {
        try
        {
          System.Diagnostics.Process process1 = System.Diagnostics.Process.Start("wordpad.exe","\""+ReportFileName+"\"");
        }
        catch
        {
          MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.",
                          "Editor not found",MessageBoxButtons.OK,MessageBoxIcon.Error);
          // If the user cancels, ChooseEditor leaves EditorName unchanged, and the catch below
          // reports a start that fails.
          ChooseEditor();
          try
          {
            System.Diagnostics.Process p2 = System.Diagnostics.Process.Start(EditorName,"\""+ReportFileName+"\"");
           }
          catch
          {
            MessageBox.Show("Could not open the editor - " + EditorName+". May not be an editor. Pl check.",
                            "Not an Editor",MessageBoxButtons.OK,MessageBoxIcon.Error);
          }
        }
      }
    }

    /// <summary>
    /// Detailed-report version of ViewReportShort_Clicked. It uses .Rep next to the project file,
    /// or TempPrint.txt, the same temporary file the print commands use.
    /// </summary>
    public void ViewReport_Clicked(Object obj, EventArgs  e)
    {
      String ReportFileName="";
      if(OpenProjectFileName=="")
        ReportFileName = Application.StartupPath +"\\TempPrint.txt";
      else
      {
        System.Console.WriteLine("********** OpenProjectFileName=" + OpenProjectFileName);
        int index=OpenProjectFileName.ToLower().IndexOf(".stb");
        System.Console.WriteLine("index="+index);
        if(index>0)
          ReportFileName = OpenProjectFileName.Substring(0,index);
        else
          ReportFileName  = OpenProjectFileName;

        ReportFileName+=".Rep";
      }

      SaveOutputReport sor = new SaveOutputReport(ReportFileName,Input,dco,md,"DETAILED");

      try
      {
        System.Diagnostics.Process process = System.Diagnostics.Process.Start("notepad.exe","\""+ReportFileName+"\"");
      }
      catch (System.Exception )
      {
        try
        {
          System.Diagnostics.Process process1 = System.Diagnostics.Process.Start("wordpad.exe","\""+ReportFileName+"\"");
        }
        catch
        {
          MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.",
                          "Editor not found",MessageBoxButtons.OK,MessageBoxIcon.Error);
          ChooseEditor();
          try
          {
            System.Diagnostics.Process p2 = System.Diagnostics.Process.Start(EditorName,"\""+ReportFileName+"\"");
           }
          catch
          {
            MessageBox.Show("Could not open the editor - " + EditorName+". May not be an editor. Pl check.",
                            "Not an Editor",MessageBoxButtons.OK,MessageBoxIcon.Error);
          }
        }
      }
    }

    /// <summary>
    /// Opens an existing .Rep file chosen by the user, without regenerating it. It uses the same
    /// fallback order: Notepad, WordPad, then a chosen editor.
    /// </summary>
    public void ViewDesignReports_Clicked(Object obj, EventArgs  e)
    {
      String ReportFileName="";
      OpenFileDialog dlg = new OpenFileDialog();
        dlg.InitialDirectory = Application.StartupPath+"\\XML";
      dlg.Filter="PRINOTRA Report Files (*.Rep)|*.Rep";
      dlg.FilterIndex = 1;
      dlg.RestoreDirectory = true;
      if (dlg.ShowDialog()==DialogResult.OK)
      {
        ReportFileName =dlg.FileName;
        System.Console.WriteLine("ReportFileName="+ ReportFileName);
      try
      {
        System.Diagnostics.Process process = System.Diagnostics.Process.Start("notepad.exe","\""+ReportFileName+"\"");
      }
      catch (System.Exception )
      {
        try
        {
          System.Diagnostics.Process process1 = System.Diagnostics.Process.Start("wordpad.exe","\""+ReportFileName+"\"");
        }
        catch
        {
          MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.",
                          "Editor not found",MessageBoxButtons.OK,MessageBoxIcon.Error);
          ChooseEditor();
          try
          {
            System.Diagnostics.Process p2 = System.Diagnostics.Process.Start(EditorName,"\""+ReportFileName+"\"");
           }
          catch
          {
            MessageBox.Show("Could not open the editor - " + EditorName+". May not be an editor. Pl check.",
                            "Not an Editor",MessageBoxButtons.OK,MessageBoxIcon.Error);
          }
        }
      }
      }
    }
    /// <summary>
    /// Lets the user pick any .exe, starting at the root of drive C. EditorName changes only when
    /// the user clicks OK.
    /// </summary>
    private void ChooseEditor()
    {
      OpenFileDialog dlg = new OpenFileDialog();
        dlg.InitialDirectory = "c:\\";
      dlg.Filter="programs (*.exe)|*.exe";
      dlg.FilterIndex = 1;
      dlg.RestoreDirectory = true;
      if (dlg.ShowDialog()==DialogResult.OK)
      {
        EditorName =dlg.FileName;
      }
    }

    /// <summary>
    /// Closing this form ends the whole application. If unsaved, the user may save first as with
    /// the Save button, which may itself open a save dialog.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      bool SaveFlag=false;
      // Reads the shared static flag, so a save made from any OutputForm counts here.
      if(!OutputForm.IsSaved)
      {
        DialogResult Rs = MessageBox.Show("Results are not saved.\nDo you want to save before closing?",
                                                    "Save results",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
        if(Rs == System.Windows.Forms.DialogResult.Yes)
          SaveFlag=true;
      }
      // Save_Clicked is passed BtSave as the sender, but it does not use its arguments.
      if(SaveFlag)
        Save_Clicked(BtSave,EventArgs.Empty);
      // The application exits whether or not the user saved, and even if the save dialog was
      // cancelled.
      Application.Exit();
    }

    /// <summary>
    /// Paint the solid lines.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      // Draws a one-pixel dark-blue line across the top of the form, 5 pixels down and 750 long,
      // the form's starting client width.
      Graphics g = e.Graphics;

      {
        Pen pen1 = new Pen(System.Drawing.Color.DarkBlue,1);
        pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        g.DrawLine(pen1,0,5,750,5);
        pen1.Dispose();
      }
      // base.OnPaint raises the Paint event for any other handlers after the line is drawn.
      base.OnPaint (e);
    }

    /// <summary>
    /// Dispose of any created objects.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Components are released only when called through Dispose, not from a finalizer.
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Used to display Status bar information.
    /// </summary>
    private void GetStatusBar()
    {
      //Create a new instance of StatusBar panel.
      sb = new StatusBar();

      // Set the parent of the StatusBar to be the form.
      sb.Parent = this;

      // Display the panels for this status bar.
      sb.ShowPanels = true;

      // Create a new instance of StatusBarPanel.
      sbpMenuHelp = new StatusBarPanel();
      sbpMenuHelp.Text = "For Help, Press Ctrl+H";
      // Spring makes the help panel take whatever width the date and time panels leave.
      sbpMenuHelp.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
      sbpMenuHelp.BorderStyle = StatusBarPanelBorderStyle.Sunken;

      // Create a new instance of StatusBarPanel.
      sbpDate = new StatusBarPanel();
      // The date and time panels size to their text. They stay empty until the first tick, one
      // second after start.
      sbpDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

      // Create a new instance of StatusBarPanel.
      sbpTime = new StatusBarPanel();
      sbpTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;

      //Add the StatusBar panels to the status bar using the Add() method
      // from the StatusBarPanel class.
      sb.Panels.AddRange(new StatusBarPanel[] {sbpMenuHelp,sbpDate,sbpTime});

      // Create timer and update the date and time every second
      Timer timer = new Timer();
      // With System.Windows.Forms imported, Timer is the Windows Forms timer, so ticks run on the
      // UI thread and can set the panel text directly.
      timer.Tick += new EventHandler(TimerOnTick);
      timer.Interval = 1000;
      timer.Start();
    }
    /// <summary>
    /// Formats the current time with the current culture's short date and short time patterns.
    /// </summary>
    private void TimerOnTick(Object obj,EventArgs e)
    {
        DateTime d1 = System.DateTime.Now;
        sbpDate.Text = d1.ToShortDateString();
        sbpTime.Text = d1.ToShortTimeString();
    }
  }
}
