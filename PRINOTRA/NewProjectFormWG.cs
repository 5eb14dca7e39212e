/*
 * Collects the inputs for a heat recovery boiler or hot water generator design, runs the design,
 * and opens the output form with the results. The constructor loads the gas table, builds every
 * control through the Add* helpers (mostly from Run), loads the fin list and then disables it. The
 * combo handlers show or hide controls, rewrite unit-dependent defaults and fill the fin or gill
 * detail boxes from the loaded tables. Auto Design checks the entries, and Calculate copies them
 * into the shared InputData. Combustion, Gas, DataConversionInput, HRFTB and, for an economiser,
 * EconomiserWG then run until the back end temperature settles. The gas, fin and gill tables are
 * 2D string arrays with the name in column 0, standard rows from StdFuels first and XML file rows
 * after them; several handlers rely on combo indexes equalling these row indexes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using ZenriTia;

namespace PRINOTRA
{
public class NewProjectFormWG: System.Windows.Forms.Form
{
	/// <summary>
	/// Shared input record. Calculate fills it, and the same instance goes to Combustion,
	/// HeatTransferEcon, HRFTB, EconomiserWG and OutputFormWG, so every calculation object sees the
	/// others' changes to it, such as BET during the convergence loop.
	/// </summary>
	private InputData Input = new InputData();
	/// <summary>
	/// Calculation results assigned by Calculate and handed to OutputFormWG in BtAutoDesign_Click;
	/// Econ stays null until a run with heat recovery set to Economiser.
	/// </summary>
	private Combustion Comb ;
	private Steam Stm ;
	private Water Wat ;
	private HRFTB prinotra ; 
	private EconomiserWG Econ ;
	private OutputFormWG Out1;
	/// <summary>
	/// GasData rows hold name, composition type, then SO2, SO3, O2, N2, H2O, CO, CO2 and H2 in
	/// columns 2 to 9. FinData and GillData hold name, then height, thickness, density, root OD and
	/// tube OD in columns 2 to 6. The arrays ending in 1 hold only the rows read from the XML files
	/// before merging.
	/// </summary>
	private string[,] GasData,GasData1,FinData,GillData,FinData1,GillData1,BoilerCodeData,BoilerCodeData1;
    /// <summary>
    /// DefaultUnits comes from Config.xml in DefaultUnitsIndex; EditorName is set only when the
    /// user picks a program in ChooseEditor.
    /// </summary>
    private string DefaultUnits,EditorName;
    /// <summary>
    /// q is a vertical offset added to each row position in Run and CbBoilerType_Selected, so row n
    /// sits at n*25-25, e.g. row 4 at y=75. SelInd is the GasData row of the selected gas and
    /// starts at 0, so the first gas is shown at start. SelectedFinIndex is a row in FinData or
    /// GillData, depending on the economiser type.
    /// </summary>
    private int q=-25,SelInd,SelectedFinIndex;

	#region labels
	/// <summary>
	/// Labels are only created here; AddLabel or AddGBLabel later gives them position, size and
	/// text and places them on the panel or inside a group box.
	/// </summary>
	private System.Windows.Forms.Label LblStmPressure = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblGasFlow = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblUnits = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblGasSource = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblTitle = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblWaterInletTemp = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblGasInletTemp = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblGasOutletTemp = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblAllowablePressureDrop = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblH2 = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblCO = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblH2O = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblSO2 = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblSO3 = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblCO2 = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblN2 = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblO2 = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblRadiationLoss = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblUnitsDesc = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblGasCompositionType = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblInsideFouling = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblOutsideFouling = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFinHeight = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFinThk = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFinDensity = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFinUnitArea = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFinRootOD = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblSelectFin = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFinTubeOD = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblEconomiserType = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblHeatRecovery = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblDesignedBy = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblCustomerName = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblBackEndTemp = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFerrules = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblFerruleThk = new System.Windows.Forms.Label(); 
	private System.Windows.Forms.Label LblGasPasses = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblBoilerType = new System.Windows.Forms.Label();
	private System.Windows.Forms.Label LblWaterPressure = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblWaterOutletTemp = new System.Windows.Forms.Label();
    private System.Windows.Forms.Label LblBlowDownLoss = new System.Windows.Forms.Label();
	#endregion

	#region TextBoxes
    /// <summary>
    /// The public boxes can be read from outside the form; Calculate passes the form itself to
    /// DataConversionInput.
    /// </summary>
    public System.Windows.Forms.TextBox TbDesignedBy = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbCustomerName = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbBackEndTemp = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbWaterPressure = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbWaterOutletTemp = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbBlowDownLoss = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFerruleThk = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbStmPressure = new System.Windows.Forms.TextBox();
	public System.Windows.Forms.TextBox TbTitle = new System.Windows.Forms.TextBox();
	public System.Windows.Forms.TextBox TbWaterInletTemp = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbInsideFouling = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbOutsideFouling = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbRadiationLoss = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbGasFlow = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbGasInletTemp = new System.Windows.Forms.TextBox();
	public System.Windows.Forms.TextBox TbGasOutletTemp = new System.Windows.Forms.TextBox();
	public System.Windows.Forms.TextBox TbAllowablePressureDrop = new System.Windows.Forms.TextBox();
	/// <summary>
	/// Gas composition boxes, filled from GasData columns 2 to 9 and summed in BtAutoDesign_Click.
	/// </summary>
	private System.Windows.Forms.TextBox TbH2 = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbCO = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbH2O = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbSO2 = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbSO3 = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbCO2 = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbN2 = new System.Windows.Forms.TextBox();
	private System.Windows.Forms.TextBox TbO2 = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFinHeight = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFinThk = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFinDensity = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFinUnitArea = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFinRootOD = new System.Windows.Forms.TextBox();
    public System.Windows.Forms.TextBox TbFinTubeOD = new System.Windows.Forms.TextBox();
	#endregion

	#region ComboBoxes
    /// <summary>
    /// Combo boxes get their items and first selection from AddComboBox in Run, except CbGasSource,
    /// which the constructor fills from GasData. CbSelectFin and CbGasSource are replaced by new
    /// instances at run time, so only these fields, not older references, point at the live
    /// controls.
    /// </summary>
    public System.Windows.Forms.ComboBox CbGasSource = new System.Windows.Forms.ComboBox();
	public System.Windows.Forms.ComboBox CbUnits = new System.Windows.Forms.ComboBox();
    public System.Windows.Forms.ComboBox CbGasCompositionType = new System.Windows.Forms.ComboBox();
    public System.Windows.Forms.ComboBox CbGasFlowUnits = new System.Windows.Forms.ComboBox();
    public System.Windows.Forms.ComboBox CbHeatRecovery = new System.Windows.Forms.ComboBox();
    public System.Windows.Forms.ComboBox CbEconomiserType = new System.Windows.Forms.ComboBox();
    public System.Windows.Forms.ComboBox CbSelectFin = new System.Windows.Forms.ComboBox();
    public System.Windows.Forms.ComboBox CbFerrules = new System.Windows.Forms.ComboBox();  
	public System.Windows.Forms.ComboBox CbGasPasses = new System.Windows.Forms.ComboBox();
	public System.Windows.Forms.ComboBox CbBoilerType = new System.Windows.Forms.ComboBox();
    #endregion

    #region Buttons
    /// <summary>
    /// Click handlers are wired in Run; the Run and Exit menu items reuse the same handlers.
    /// </summary>
    private System.Windows.Forms.Button BtAutoDesign = new System.Windows.Forms.Button();
	private System.Windows.Forms.Button BtBack = new System.Windows.Forms.Button();
	private System.Windows.Forms.Button BtExit = new System.Windows.Forms.Button();
    #endregion

    #region LinkLabels
    /// <summary>
    /// Its Click is wired in Run to LlblDeleteGas_Click.
    /// </summary>
    private System.Windows.Forms.LinkLabel LlblDeleteGas = new System.Windows.Forms.LinkLabel();
	#endregion

	#region GroupBoxes
	/// <summary>
	/// GbGasComposition and GbFinDetails are created in AddGbGasComposition and AddFinDetails.
	/// GbUnits is created once here and reused each time AddGbUnits runs.
	/// </summary>
	private System.Windows.Forms.GroupBox GbGasComposition;
	private System.Windows.Forms.GroupBox GbUnits = new System.Windows.Forms.GroupBox();
	private System.Windows.Forms.GroupBox GbFinDetails;
    #endregion
    
    /// <summary>
    /// Fin surface in square metres per metre of tube, set by GetFinSurfaceArea.
    /// </summary>
    private double FinArea;
	/// <summary>
	/// doc keeps the loaded GasData.xml so LlblDeleteGas_Click can remove a node from it and save;
	/// docFin is reused for both FinData.xml and GillData.xml.
	/// </summary>
	private System.Xml.XmlDocument doc;
	private System.Xml.XmlDocument docFin;
	/// <summary>
	/// Set by GetGasDen and compared in BtAutoDesign_Click.
	/// </summary>
	private int GasDen;

	/// <summary>
	/// The order is needed: GetGasData must fill GasData before the gas combo is filled and before
	/// Run, because Run and AddGbGasComposition read GasData[SelInd, ...]. GetFinData then replaces
	/// the placeholder fin combo that Run made, and DisableFinDetails locks the fin group, since
	/// the initial economiser type is Bare Tube.
	/// </summary>
	public NewProjectFormWG()
	{
        Input=new InputData();
        components = new System.ComponentModel.Container();
		base.ClientSize = new Size(750,520);
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "AlriMex - Heat Recovery Boiler - Input Form";
		// The icon is read from the program folder; the Icon constructor throws if the file cannot
		// be loaded.
		base.Icon=new Icon(System.Windows.Forms.Application.StartupPath+"\\icon1.ico");
		// Nearly every control is added to this panel rather than to the form, so the whole input
		// area scrolls when the window is smaller than the layout.
		panel = new System.Windows.Forms.Panel();
		panel.Parent=this;
		panel.Dock=DockStyle.Fill;
		panel.AutoScroll=true;
        panel.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
		GetStatusBar();
		#region GasSource controls
		CbGasSource.Location=new Point(130,125);
		CbGasSource.AllowDrop=true;
		CbGasSource.Text="-Select-";
		CbGasSource.Height=1;
		CbGasSource.Width=145;
		CbGasSource.DropDownWidth=160;
		CbGasSource.MaxDropDownItems=4;
		CbGasSource.ForeColor=Color.DarkBlue;
		CbGasSource.DropDownWidth=160;
		GetGasData();
		// Items go in GasData row order, so a combo index is also a GasData row index;
		// CbGasSource_Selected and LlblDeleteGas_Click depend on this.
		for(int a=0; a<GasData.GetLength(0);a++)
			CbGasSource.Items.Add(GasData[a,0]);
		// Set before the SelectedIndexChanged handler is attached, so CbGasSource_Selected does
		// not run here; Run later fills the composition boxes from the same row.
		CbGasSource.SelectedIndex=SelInd;
		CbGasSource.SelectedIndexChanged += new System.EventHandler(CbGasSource_Selected);
		panel.Controls.Add(CbGasSource);
		#endregion	
		NewProjMenuWG();
		// The toolbar object is not kept; it works on the form only through what its constructor
		// does with it.
		new ToolBarNewProjectForm(this);
		Run();
		GetFinData();
		DisableFinDetails();
		// Gives the units combo the first focus, matching its TabIndex of 0 in IndexAllTextBoxes.
		CbUnits.Select();
		IndexAllTextBoxes();
		AddGbUnits();
	}

	/// <summary>
	/// Lays the controls out on a grid: rows 25 pixels apart shifted by q. The columns are labels
	/// at x 20, first inputs at 130, middle labels at 300 (15*20), middle inputs at 390, right
	/// labels at 500 and right inputs at 590. AddComboBox sets each initial selection before the
	/// handlers are attached in the specials region, so no selection handler runs during layout.
	/// </summary>
	public void Run()
	{
		Console.WriteLine("run started");
		int et=20; //extreme left
		int et1=130;//extreme left +110
		int ld=25; //line difference
		int st=70; //standard text width
		int st1=60;//standard text width
		int h=20;
		#region Left Hand
        AddLabel(LblUnits,new Point(et,(2*ld)+q),new Size(st+40,h),"Units");
		AddLabel(LblGasFlow,new Point(et,(3*ld)+q),new Size(st+40,h),"Gas Flow");
		AddLabel(LblStmPressure,new Point(et,(4*ld)+q),new Size(st+40,h),"Stm Pressure(g)");
        AddLabel(LblFerrules, new Point(et, (5 * ld) + q), new Size(st + 10, h), "Ferrules");
        AddLabel(LblGasSource,new Point(et,(6*ld)+q),new Size(st+20,h),"Gas Source");
        AddLabel(LblGasCompositionType, new Point(et, (7 * ld) + q), new Size(st + 35, h), "Gas composition");
        AddLabel(LblFerruleThk, new Point(et+185, (5 * ld) + q), new Size(35, h), "Thick");
        AddTextBox(TbFerruleThk, new Point(et+225, (5 * ld) + q), new Size(30, h), 0);
		#endregion
		#region Middle Column
		AddLabel(LblBoilerType,new Point(15*et,(2*ld)+q),new Size(st+10,h),"Boiler Type");
		AddLabel(LblGasInletTemp,new Point(15*et,(3*ld)+q),new Size(st+10,h),"GasInTemp");
		AddLabel(LblGasOutletTemp,new Point(15*et,(4*ld)+q),new Size(st+10,h),"GasOutTemp");
		AddLabel(LblGasPasses,new Point(15*et,(5*ld)+q),new Size(st+10,h),"Gas Passes");
		AddLabel(LblWaterInletTemp,new Point(15*et,(6*ld)+q),new Size(st+10,h),"WaterInTemp");
		AddLabel(LblBlowDownLoss,new Point(15*et,(7*ld)+q),new Size(st+10,h),"BlowDown(%)");
        #endregion
        #region Right Column
        AddLabel(LblHeatRecovery, new Point(500, (2 * ld) + q), new Size(st + 10, h), "HeatRecovery");
        AddLabel(LblEconomiserType, new Point(500, (3 * ld) + q), new Size(st + 10, h), "Econ Type");
        AddLabel(LblSelectFin, new Point(500, (4 * ld) + q), new Size(st + 10, h), "Econ Fin/Gill");
		AddLabel(LblBackEndTemp,new Point(500,(5*ld)+q),new Size(st+10,h),"BackEndTemp");
		#endregion
		#region Left combo box
		et=130;
        // The initial units index comes from Config.xml, so the item order MKS, SI, FPS must match
        // the indexes 0, 1 and 2 returned by DefaultUnitsIndex.
        AddComboBox(CbUnits, new Point(et, (2 * ld) + q), new Size(60, 20), 0, new string[] { "MKS", "SI", "FPS" }, DefaultUnitsIndex());
        AddComboBox(CbGasFlowUnits, new Point(et + 70, (3 * ld) + q), new Size(75, 20), 0, new string[] { "Nm3/hr", "Kg/hr" },0);
        AddComboBox(CbGasCompositionType, new Point(et, (7 * ld) + q), new Size(90, 20), 0, new string[] { "VOLUME", "WEIGHT" },0);
		#endregion
		#region Middle Combo Box
		et1=590;
        // Index 1 selects None, so heat recovery starts off and the economiser type is disabled by
        // DisableFinDetails in the constructor.
        AddComboBox(CbHeatRecovery, new Point(et1, (2 * ld) + q), new Size(100, 20), 0, new string[] { "Economiser", "None" },1);
        AddComboBox(CbEconomiserType, new Point(et1, (3 * ld) + q), new Size(100, 20), 0, new string[] { "Bare Tube", "Finned Tube" , "Gilled Tube"},0);
        // A one-item placeholder; GetFinData later removes this combo and adds a new one at the
        // same spot, (590, 75), with the real fin names.
        AddComboBox(CbSelectFin, new Point(et1, (4 * ld) + q), new Size(100, 20), 0, new string[] { "-Select-"},0);		
		AddTextBox(TbBackEndTemp,new Point(et1,(5*ld)+q),new Size(80,h),0); 
		#endregion
		#region textboxes
		et1=390;
        AddComboBox(CbBoilerType, new Point(et1, (2 * ld) + q), new Size(80, 20), 0, new string[] { "SteamBoiler", "HotWaterGenerator" }, 0);
        AddTextBox(TbGasInletTemp, new Point(et1, (3 * ld) + q), new Size(st1, h), 0);
        AddTextBox(TbGasOutletTemp, new Point(et1, (4 * ld) + q), new Size(st1, h), 0);
        AddComboBox(CbGasPasses, new Point(et1, (5 * ld) + q), new Size(75, 20), 0, new string[] { "One", "Two" }, 0);	
		// Water inlet temperature and blowdown start from InputData's values; the other numeric
		// boxes start at 0.
		AddTextBox(TbWaterInletTemp,new Point(et1,(6*ld)+q),new Size(st1,h),Input.WaterInletTemp); 
		AddTextBox(TbBlowDownLoss,new Point(et1,(7*ld)+q),new Size(st1,h),Input.BlowDownLoss); 
		#region left side-textboxes,button
		AddTextBox(TbGasFlow,new Point(et,(3*ld)+q),new Size(st1,h),0); 
		AddTextBox(TbStmPressure,new Point(et,(4*ld)+q),new Size(st1,h),0);
        AddComboBox(CbFerrules, new Point(et, (5 * ld) + q), new Size(75, 20), 0, new string[] { "NotPresent", "Present" },0);
        #endregion
		#endregion
		#region Project details
        AddLabel(LblTitle, new Point(20, (14 * ld) + q), new Size(st + 20, h), "Project Name :");
		AddLabel(LblCustomerName,new Point(20,(15*ld)+q),new Size(st+20,h),"Customer :");
		AddLabel(LblDesignedBy,new Point(et+195,(15*ld)+q),new Size(st+15,h),"Designed by :");
		AddTextBox(TbTitle,new Point(et,(14*ld)+q),new Size(185,h),0); 
		AddTextBox(TbCustomerName,new Point(et,(15*ld)+q),new Size(185,h),0); 
		AddTextBox(TbDesignedBy,new Point(et+290,(15*ld)+q),new Size(185,h),0); 
		#endregion
		#region buttons
		AddButton(BtAutoDesign,new Point(210,(410)+q),new Size(100,22),"Auto&Design");
		AddButton(BtBack,new Point(320,(410)+q),new Size(70,22),"&Back");
		AddButton(BtExit,new Point(400,(410)+q),new Size(70,22),"E&xit");
		#endregion
		#region specials
		LblUnitsDesc.ForeColor=Color.DarkRed;
		BtExit.ForeColor=Color.DarkRed;
		// Handlers are attached only now, after every initial selection above, so none of them ran
		// during layout.
		CbUnits.SelectedIndexChanged += new System.EventHandler(CbUnits_Selected);
		// CbUnits_Selected also runs whenever the units combo gets focus, and each time it
		// rewrites the flow unit list, the fouling boxes and, if enabled, the ferrule thickness.
		CbUnits.GotFocus += new System.EventHandler(CbUnits_Selected);
		CbHeatRecovery.SelectedIndexChanged += new System.EventHandler(CbHeatRecovery_Selected);
		CbEconomiserType.SelectedIndexChanged += new System.EventHandler(CbEconomiserType_Selected);
		CbSelectFin.SelectedIndexChanged += new System.EventHandler(CbSelectFin_Selected);
		CbBoilerType.SelectedIndexChanged += new System.EventHandler(CbBoilerType_Selected);
        CbFerrules.SelectedIndexChanged += new System.EventHandler(CbFerrules_Selected);
        // Ferrule thickness stays disabled at 0 until Ferrules is set to Present.
        TbFerruleThk.Enabled = false;
        TbFerruleThk.Text = 0.ToString();

		BtAutoDesign.Click += new System.EventHandler(BtAutoDesign_Click);
		BtBack.Click += new System.EventHandler(BtBack_Click);
		LlblDeleteGas.Click+=new System.EventHandler(LlblDeleteGas_Click);
		BtExit.Click += new System.EventHandler(BtExit_Click);
		#endregion

		Console.WriteLine(206);
		// Flow units start on the first item: Nm3/hr, or Scft/min after CbUnits_Selected switches
		// to FPS.
		CbGasFlowUnits.SelectedIndex=0;
		CbGasCompositionType.Text="-Select-";
		// Each pass selects item a, then keeps it only if it equals the gas's type and otherwise
		// falls back to item 0. The last pass decides the result: with VOLUME and WEIGHT, a gas
		// typed exactly WEIGHT ends on WEIGHT, and any other value ends on VOLUME.
		for(int a=0;a<CbGasCompositionType.Items.Count;a++)
		{
			CbGasCompositionType.SelectedIndex=a;
			if(CbGasCompositionType.SelectedItem.ToString()==GasData[SelInd,1])
				CbGasCompositionType.SelectedIndex=a;
			else
				CbGasCompositionType.SelectedIndex=0;
		}
		// The group title is built from CbGasCompositionType.Text, so the type must be chosen
		// first; the title handler is attached afterwards, so the loop above did not touch a group
		// that did not yet exist.
		AddGbGasComposition();
		CbGasCompositionType.SelectedIndexChanged += new System.EventHandler(CbGasCompositionType_Selected);
		AddFinDetails();
		AddGbUnits();
        // GasDen must be set before BtAutoDesign_Click can compare it.
        GetGasDen();
    }

    /// <summary>
    /// Derives an integer from two fixed constants through Math.Tan and Math.Exp, truncated by the
    /// cast, and stores it in GasDen for the check in BtAutoDesign_Click.
    /// </summary>
    private void GetGasDen()
    {
        double x1 = 942160;
        double y1 = 6317829;
        double c = Math.Tan(x1/y1);
        GasDen = (int)Math.Exp(c);
    }
    /// <summary>
    /// Present enables the thickness box and puts in a default by units: 3 for MKS and SI, 0.12 for
    /// FPS. Any other choice disables the box and sets it to 0. CbUnits_Selected rewrites the same
    /// defaults when the units change while the box is enabled.
    /// </summary>
    public void CbFerrules_Selected(object obj, EventArgs e)
    {
        if (CbFerrules.Text.ToUpper().Trim() == "PRESENT")
        {
            TbFerruleThk.Enabled = true;
            if (CbUnits.Text.ToUpper() == "MKS")
                TbFerruleThk.Text = 3.ToString();
            else if (CbUnits.Text.ToUpper() == "SI")
                TbFerruleThk.Text = 3.ToString();
            else if (CbUnits.Text.ToUpper() == "FPS")
                TbFerruleThk.Text = 0.12.ToString();

        }
        else
        {
            TbFerruleThk.Enabled = false;
            TbFerruleThk.Text = 0.ToString();
        }
    }

    /// <summary>
    /// Switches between the steam boiler and hot water generator fields. Water pressure takes the
    /// steam pressure slot (row 4, x 130), and water outlet temperature takes the blowdown slot
    /// (row 7, x 390). Each switch resets the added boxes to 0 and adds another KeyPress
    /// subscription; the filter gives the same result however often it runs.
    /// </summary>
    public void CbBoilerType_Selected(object obj,EventArgs e)
    {
        Console.WriteLine("CbBoilerType_Selected");
        int et=20; //extreme left
        int et1=130;//extreme left +110
        int ld=25; //line difference
        int st=70; //standard text width
        int st1=60;//standard text width
        int h=20;
        if(CbBoilerType.Text.ToUpper().Trim()=="HOTWATERGENERATOR")
        {
            panel.Controls.Remove(LblStmPressure);
            panel.Controls.Remove(TbStmPressure);
            panel.Controls.Remove(LblBlowDownLoss);
            panel.Controls.Remove(TbBlowDownLoss);
            AddLabel(LblWaterPressure,new Point(et,(4*ld)+q),new Size(st+40,h),"Wat Pressure(g)");
            AddLabel(LblWaterOutletTemp,new Point(15*et,(7*ld)+q),new Size(st+20,h),"WaterOutTemp");
            et1=130;
            AddTextBox(TbWaterPressure,new Point(et1,(4*ld)+q),new Size(st1,h),0); 
            AddTextBox(TbWaterOutletTemp,new Point(et1+260,(7*ld)+q),new Size(st1,h),0); 
            // Selecting None raises CbHeatRecovery_Selected, which resets the economiser type to
            // Bare Tube and disables it, before the heat recovery combo itself is locked.
            CbHeatRecovery.SelectedIndex=1;
            CbHeatRecovery.Enabled=false;
        }
        else
        {
            // Going back to a steam boiler re-adds the steam pressure and blowdown controls with
            // whatever text they last had, and re-enables heat recovery without changing its
            // selection.
            panel.Controls.Remove(LblWaterPressure);
            panel.Controls.Remove(LblWaterOutletTemp);
            panel.Controls.Remove(TbWaterPressure);
            panel.Controls.Remove(TbWaterOutletTemp);
            panel.Controls.Add(LblStmPressure);
            panel.Controls.Add(TbStmPressure);
            panel.Controls.Add(LblBlowDownLoss);
            panel.Controls.Add(TbBlowDownLoss);
            CbHeatRecovery.Enabled=true;            
        }
    }


    /// <summary>
    /// Reads FinData.xml, appends its rows after the standard fins from StdFuels into FinData, and
    /// refills the fin combo in the same order, so a combo index is a FinData row. It runs at
    /// start-up and again each time Finned Tube is chosen, reloading the file each time.
    /// </summary>
    public void GetFinData()
	{
		docFin = new System.Xml.XmlDocument();
		string FileName = System.Windows.Forms.Application.StartupPath+"\\FinData.xml";
		Console.WriteLine("filename="+FileName);
		try
        {
            //Load the XmlDocument into DOM
            docFin.Load(FileName);
            //Create a Root Node
            XmlElement root1 = docFin.DocumentElement;
            // One row per child of the root; the 7 columns leave room for the name and up to six
            // attributes.
            int len1 = root1.ChildNodes.Count;

            FinData1 = new string[len1, 7];
            int i = 0, j;
            XmlAttributeCollection col;
            //for each entry in the xml, assign the value to an element
            foreach (XmlNode node1 in root1.ChildNodes)
            {
                // For an entry whose only child is a text node, column 0 gets that text.
                // Attributes are copied by position, not by name, so their order in the file
                // decides which column each value lands in.
                foreach (XmlNode node2 in node1)
                {
                    FinData1[i, 0] = node2.Value;
                    col = node1.Attributes;
                    for (j = 0; j < col.Count; j++)
                        FinData1[i, j + 1] = col[j].Value;
                }
                i++;
            }
        }
        catch (System.Xml.XmlException Error)
        {
            System.Windows.Forms.MessageBox.Show(Error.Message, "Error loading FINDATA.Xml.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        StdFuels stdfins = new StdFuels();
        Console.WriteLine("stdfins.StdFinDataGetLength(0)="+stdfins.StdFinData.GetLength(0));
        for(int u=0;u<stdfins.StdFinData.GetLength(0);u++)
            Console.WriteLine("i,StdFinData[i,0]="+u+"-"+stdfins.StdFinData[u,0]);
		// For example, 5 standard fins and 3 file entries give 8 rows, with the file entries at
		// rows 5 to 7.
		int FinDataCombinedLength=FinData1.GetLength(0)+stdfins.StdFinData.GetLength(0);
        Console.WriteLine("FinDataCombinedLength,FinData.GetLength(0),stdfins.StdFinData.GetLength(0)="
            +FinDataCombinedLength+"-"+FinData1.GetLength(0)+"-"+stdfins.StdFinData.GetLength(0));
		// Only as many columns as each source has are copied; the rest of the 19 stay null.
		FinData=new string[FinDataCombinedLength,19];
        Console.WriteLine("Combined Array");
        for (int i = 0; i < stdfins.StdFinData.GetLength(0); i++)
        {
            for (int j = 0; j < stdfins.StdFinData.GetLength(1); j++)
                FinData[i, j] = stdfins.StdFinData[i, j];
        }
        for (int i = stdfins.StdFinData.GetLength(0); i < FinDataCombinedLength; i++)
        {
            for (int j = 0; j < FinData1.GetLength(1); j++)
                FinData[i, j] = FinData1[i - (stdfins.StdFinData.GetLength(0)), j];
        }
        #region print
        for (int i=0;i<FinData.GetLength(0);i++)
		{
            for (int j = 0; j < FinData.GetLength(1); j++)
                Console.Write(FinData[i, j]);
            Console.WriteLine("");
		}
        #endregion
        // The old fin combo is discarded, so its items need no clearing before the new list is
        // added.
        RecreateCbSelectFin();
		for(int i=0;i<FinData.GetLength (0);i++)
			CbSelectFin.Items.Add(FinData[i,0]);
	}

    /// <summary>
    /// Same load and merge as GetFinData, but for GillData.xml into GillData; it runs when Gilled
    /// Tube is chosen, and the fin combo then lists gill names, so SelectedFinIndex refers to
    /// GillData rows.
    /// </summary>
    public void GetGillData()
	{
		docFin = new System.Xml.XmlDocument();
		string FileName = System.Windows.Forms.Application.StartupPath+"\\GillData.xml";
		Console.WriteLine("filename="+FileName);
		try
        {
            //Load the XmlDocument into DOM
            docFin.Load(FileName);
            //Create a Root Node
            XmlElement root1 = docFin.DocumentElement;
            int len1 = root1.ChildNodes.Count;

            // Up to six attributes per entry, read by position as in GetFinData.
            GillData1 = new string[len1, 7];
            int i = 0, j;
            XmlAttributeCollection col;
            //for each entry in the xml, assign the value to an element
            foreach (XmlNode node1 in root1.ChildNodes)
            {
                foreach (XmlNode node2 in node1)
                {
                    GillData1[i, 0] = node2.Value;
                    col = node1.Attributes;
                    for (j = 0; j < col.Count; j++)
                        GillData1[i, j + 1] = col[j].Value;
                }
                i++;
            }
        }
        catch (System.Xml.XmlException Error)
        {
            System.Windows.Forms.MessageBox.Show(Error.Message, "Error loading GILLDATA.Xml.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        StdFuels stdgills = new StdFuels();
        Console.WriteLine("stdgills.StdGillDataGetLength(0)="+stdgills.StdGillData.GetLength(0));
        for(int u=0;u<stdgills.StdGillData.GetLength(0);u++)
            Console.WriteLine("i,StdGillData[i,0]="+u+"-"+stdgills.StdGillData[u,0]);
		// Standard gill rows come first, then the file rows, matching the order in which the combo
		// is filled below.
		int GillDataCombinedLength=GillData1.GetLength(0)+stdgills.StdGillData.GetLength(0);
        Console.WriteLine("GillDataCombinedLength,GillData.GetLength(0),stdgills.StdGillData.GetLength(0)="
            +GillDataCombinedLength+"-"+GillData1.GetLength(0)+"-"+stdgills.StdGillData.GetLength(0));
		GillData=new string[GillDataCombinedLength,19];
        Console.WriteLine("Combined Array");
        for (int i = 0; i < stdgills.StdGillData.GetLength(0); i++)
        {
            for (int j = 0; j < stdgills.StdGillData.GetLength(1); j++)
                GillData[i, j] = stdgills.StdGillData[i, j];
        }
        for (int i = stdgills.StdGillData.GetLength(0); i < GillDataCombinedLength; i++)
        {
            for (int j = 0; j < GillData1.GetLength(1); j++)
                GillData[i, j] = GillData1[i - (stdgills.StdGillData.GetLength(0)), j];
        }
        #region print
        for (int i=0;i<FinData.GetLength(0);i++)
		{
            for (int j = 0; j < FinData.GetLength(1); j++)
                Console.Write(FinData[i, j]);
            Console.WriteLine("");
		}
        #endregion
        RecreateCbSelectFin();
        for(int i=0;i<GillData.GetLength (0);i++)
			CbSelectFin.Items.Add(GillData[i,0]);
	}
    
	/// <summary>
	/// Swaps in a new fin combo instead of clearing the old one. It sits at the same point Run
	/// used, (590, 75), with its handler re-attached, and it starts enabled; DisableFinDetails must
	/// run afterwards if the fin group is to stay locked.
	/// </summary>
	private void RecreateCbSelectFin()
    {
        Console.WriteLine("remove cbselectfin");
        panel.Controls.Remove(CbSelectFin);
        CbSelectFin = new System.Windows.Forms.ComboBox();
        CbSelectFin.Location = new Point(590, 75);
        CbSelectFin.AllowDrop = true;
        CbSelectFin.Text = "-Select-";
        CbSelectFin.ForeColor = Color.DarkBlue;
        CbSelectFin.Size = new Size(100, 20);
        CbSelectFin.SelectedIndexChanged += new System.EventHandler(CbSelectFin_Selected);
        panel.Controls.Add(CbSelectFin);
    }

    /// <summary>
    /// Keeps the group title in step with the chosen type, e.g. "Gas Composition- % weight".
    /// </summary>
    private void CbGasCompositionType_Selected(object obj,EventArgs e)
	{
        GbGasComposition.Text = "Gas Composition- % " + CbGasCompositionType.Text.ToLower();
	}

	/// <summary>
	/// Builds the composition group: component labels and boxes in two columns, plus radiation loss
	/// and both fouling factors in a third. The local q hides the form's q, so rows here are 20,
	/// 40, 60 and 80 inside the group box.
	/// </summary>
	private void AddGbGasComposition()
	{
		int et=20; //extreme left
		int ld=20; //line difference
		int st=50; //standard text width
		int st1=60;//standard text width
		int h=20;
		int wt=10; //height between title and line
		int q = 0;int q1=-10;
        GbGasComposition = new System.Windows.Forms.GroupBox();
		GbGasComposition.Location=new Point(15,(185+q));
		GbGasComposition.Size=new Size(460,130);
		GbGasComposition.TabStop=false;
        GbGasComposition.Text="Gas Composition - %" + CbGasCompositionType.Text.ToLower();
		panel.Controls.Add(GbGasComposition);

        AddGBLabel(LblSO2, new Point(et, (ld + q)), new Size(st, h), GbGasComposition, "SO2");
        AddGBLabel(LblSO3, new Point(et, (2 * ld + q)), new Size(st, h), GbGasComposition, "SO3");
        AddGBLabel(LblO2, new Point(et, (3 * ld + q)), new Size(st, h), GbGasComposition, "O2");
        AddGBLabel(LblN2, new Point(et, (4 * ld + q)), new Size(st, h), GbGasComposition, "N2");
        AddGBLabel(LblH2O, new Point(7 * et, (ld + q)), new Size(st, h), GbGasComposition, "H2O");
        AddGBLabel(LblCO, new Point(7 * et, (2 * ld + q)), new Size(st, h), GbGasComposition, "CO");
        AddGBLabel(LblCO2, new Point(7 * et, (3 * ld + q)), new Size(st, h), GbGasComposition, "CO2");
        AddGBLabel(LblH2, new Point(7 * et, (4 * ld + q)), new Size(st, h), GbGasComposition, "H2");

            // The third column's x is 2*20 + 12*20 - 10 = 270, to the right of the H2O to H2
            // column at x 140.
            AddGBLabel(LblRadiationLoss, new Point((2 * et + (12 * et) - 10), (ld + q)), new Size((st + 30), h), GbGasComposition, "Rad. Loss");
            AddGBLabel(LblInsideFouling,new Point((2*et+12*et-10),(2*ld+q)),new Size((st+40),h),GbGasComposition,"Inside Fouling");
            AddGBLabel(LblOutsideFouling,new Point((2*et+12*et-10),(3*ld+q)),new Size((st+40),h),GbGasComposition,"Outside Fouling");

        // All values are parsed inside one try; if any GasData cell is not a number or is null,
        // the boxes after it, including the fouling boxes, are never added to the group.
        try
        {
            et = 80; st1 = 40;
            // Columns 2 to 9 of the selected gas row fill SO2, SO3, O2, N2, H2O, CO, CO2 and H2,
            // in that order.
            AddGBTextBox(TbSO2, new Point(et, (ld + q)), new Size(st1, h), GbGasComposition, double.Parse(GasData[SelInd, 2]));  
			AddGBTextBox(TbSO3,new Point(et,(2*ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,3]));
			AddGBTextBox(TbO2,new Point(et,(3*ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,4]));
			AddGBTextBox(TbN2,new Point(et,(4*ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,5]));
			et=200;
            
            Console.WriteLine("194");
			AddGBTextBox(TbH2O,new Point(et,(ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,6]));
			AddGBTextBox(TbCO,new Point(et,(2*ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,7]));
			AddGBTextBox(TbCO2,new Point(et,(3*ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,8]));
			AddGBTextBox(TbH2,new Point(et,(4*ld+q)),new Size(st1,h),GbGasComposition,double.Parse(GasData[SelInd,9]));
			et=380;
                    // AddGBTextBox rounds to two decimals, so small fouling factors are shown
                    // rounded here until CbUnits_Selected rewrites them to five places.
                    AddGBTextBox(TbRadiationLoss,new Point(et,(ld+q)),new Size((st1+15),h),GbGasComposition,Input.RadiationLoss);
                    AddGBTextBox(TbInsideFouling,new Point(et,(2*ld+q)),new Size((st1+15),h),GbGasComposition,Input.InsideFoulingWG);
                    AddGBTextBox(TbOutsideFouling,new Point(et,(3*ld+q)),new Size((st1+15),h),GbGasComposition,Input.OutsideFoulingWG);

                    Console.WriteLine("fouling="+ Input.InsideFoulingWG+"-"+ Input.OutsideFoulingWG);
                
           
        }
        catch (Exception Error)
        {
            System.Windows.Forms.MessageBox.Show("Error in Gas data values in " + System.Windows.Forms.Application.StartupPath + "\\GasData.xml.\nFor more detailed description, open the file in browser.\nYou can copy the GasData.xml.bak into GasData.xml to rectify the problem." + Error.Message, "Error in Gas Data values. Check GasData.xml file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

	}

	/// <summary>
	/// Reads GasData.xml into doc and GasData1, then builds GasData with the standard gases from
	/// StdFuels first and the file's gases after them. Each entry gives column 0 from its text and
	/// columns 1 onward from its attributes by position.
	/// </summary>
	public void GetGasData()
	{
		doc = new System.Xml.XmlDocument();
		string FileName = System.Windows.Forms.Application.StartupPath+"\\GasData.xml";
        try
        {
            //Load the XmlDocument into DOM
            doc.Load(FileName);
            //Create a Root Node
            XmlElement root1 = doc.DocumentElement;
            int len1 = root1.ChildNodes.Count;
            // 10 columns: name, composition type and eight component values.
            GasData1 = new string[len1, 10];
            int i = 0, j;
            XmlAttributeCollection col;
            //for each entry in the xml, assign the value to an element
            foreach (XmlNode node1 in root1.ChildNodes)
            {
                foreach (XmlNode node2 in node1)
                {
                    GasData1[i, 0] = node2.Value;
                    col = node1.Attributes;
                    for (j = 0; j < col.Count; j++)
                    {
                        GasData1[i, j + 1] = col[j].Value;
                        // The first attribute is the composition type and is not checked; every
                        // later attribute must parse as a number.
                        if (j != 0)
                        {
                            try
                            {
                                // The parsed value is discarded; the parse only detects a bad
                                // number so the message can name the gas. The text is stored in
                                // the table either way.
                                double a = double.Parse(GasData1[i, j + 1]);
                            }
                            catch (Exception Error)
                            {
                                System.Windows.Forms.MessageBox.Show("Error in Gas data for " + GasData1[i, 0] + ".\n" + Error.Message + "\nTo rectify open " + FileName + " in Notepad. You can also copy from GasData.xml.bak to GasData.XML.", "Error loading " + FileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                i++;
            }
        }
        catch (System.Xml.XmlException Error)
        {
            System.Windows.Forms.MessageBox.Show(Error.Message, "Error loading \\PRINOTRA\\GASDATA.Xml.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            GasData1 = new string[0, 10];   // the standard gases alone
        }
        StdFuels stdgases = new StdFuels();
        Console.WriteLine("stdgases.StdGasDataGetLength(0)=" + stdgases.StdGasData.GetLength(0));
        for (int u = 0; u < stdgases.StdGasData.GetLength(0); u++)
            Console.WriteLine("i,StdGasData[i,0]=" + u + "-" + stdgases.StdGasData[u, 0]);
		// The standard gases fill rows 0 to n-1 and the file gases follow; LlblDeleteGas_Click
		// subtracts n from the combo index to find the file entry.
		int GasDataCombinedLength=GasData1.GetLength(0)+stdgases.StdGasData.GetLength(0);
        Console.WriteLine("GasDataCombinedLength,GasData.GetLength(0),stdgases.StdGasData.GetLength(0)="
            + GasDataCombinedLength + "-" + GasData1.GetLength(0) + "-" + stdgases.StdGasData.GetLength(0));
		// 19 columns, as in the fin and gill tables; cells beyond the source width stay null.
		GasData=new string[GasDataCombinedLength,19];
        Console.WriteLine("Combined Array");
        for (int i = 0; i < stdgases.StdGasData.GetLength(0); i++)
        {
            for (int j = 0; j < stdgases.StdGasData.GetLength(1); j++)
                GasData[i, j] = stdgases.StdGasData[i, j];
        }
        for (int i = stdgases.StdGasData.GetLength(0); i < GasDataCombinedLength; i++)
        {
            for (int j = 0; j < GasData1.GetLength(1); j++)
                GasData[i, j] = GasData1[i - (stdgases.StdGasData.GetLength(0)), j];
        }
        #region print
        for (int i=0;i<GasData.GetLength(0);i++)
		{
            for (int j = 0; j < GasData.GetLength(1); j++)
                Console.Write(GasData[i, j]);
            Console.WriteLine("");
		}
        #endregion    
	}
    #region controls
    /// <summary>
    /// Sets position, size and text and places the label on the panel.
    /// </summary>
    public void AddLabel(System.Windows.Forms.Label LblName,Point LblPoint,Size LblSize,string LblText)
	{
		LblName.Location=LblPoint;
		LblName.Size=LblSize;
		LblName.Text=LblText;
		panel.Controls.Add(LblName);
	}

	/// <summary>
	/// Like AddLabel, but the link label text is dark red.
	/// </summary>
	public void AddLinkLabel(System.Windows.Forms.LinkLabel LlblName,Point LlblPoint,Size LlblSize,string LlblText)
	{
		LlblName.Location=LlblPoint;
		LlblName.Size=LlblSize;
		LlblName.Text=LlblText;
		LlblName.ForeColor=Color.DarkRed;
		panel.Controls.Add(LlblName);
	}

	/// <summary>
	/// Places a numeric or text box on the panel and shows TbText rounded to two decimals. The
	/// exceptions are the fouling boxes, which keep full precision, since e.g. Math.Round(0.0015,
	/// 2) would show 0. Every box except title, customer and designer gets the numeric key filter,
	/// and each call adds another subscription.
	/// </summary>
	public void AddTextBox(System.Windows.Forms.TextBox TbName,Point TbPoint,Size TbSize,double TbText)
	{
		TbName.Location=TbPoint;
		TbName.Size=TbSize;
        if(TbName==TbInsideFouling ||TbName==TbOutsideFouling)
            TbName.Text=TbText.ToString();
        else
		    TbName.Text=Math.Round(TbText,2).ToString();
		if(((TbName!=TbTitle) &&(TbName!=TbDesignedBy) &&(TbName!=TbCustomerName)))
			TbName.KeyPress +=new System.Windows.Forms.KeyPressEventHandler(txt_KeyPress);
		TbName.BorderStyle=BorderStyle.FixedSingle;
		TbName.ForeColor=Color.DarkBlue;
		panel.Controls.Add(TbName);
	}

	public void AddButton(System.Windows.Forms.Button BtName,Point BtPoint,Size BtSize,string BtText)
	{
		BtName.Location=BtPoint;
		BtName.Size=BtSize;
		BtName.Text=BtText;
		BtName.BackColor=Color.White;
		BtName.ForeColor=Color.Black;
		BtName.FlatStyle=FlatStyle.Flat;
		panel.Controls.Add(BtName);
	}

	/// <summary>
	/// Appends CbText to the combo's items, places it, then selects item SelIndex. SelIndex must be
	/// within the item list, or setting it throws. If a selection handler is already attached,
	/// setting the index runs it.
	/// </summary>
	public void AddComboBox(System.Windows.Forms.ComboBox CbName,Point CbPoint,Size CbSize,int CbSelectedIndex, string[] CbText,int SelIndex)
	{
		CbName.Location=CbPoint;
		CbName.Size=CbSize;
		CbName.ForeColor=Color.DarkBlue;
		for(int i=0;i<CbText.Length;i++)
			CbName.Items.Add(CbText[i]);
		panel.Controls.Add(CbName);
		CbName.SelectedIndex=SelIndex;
	}

	/// <summary>
	/// Places a label inside group box Gb instead of on the panel; Location is then relative to the
	/// group box.
	/// </summary>
	public void AddGBLabel(System.Windows.Forms.Label LblName,Point LblPoint,
		Size LblSize,System.Windows.Forms.GroupBox Gb,string LblText)
	{
		LblName.Location=LblPoint;
		LblName.Size=LblSize;
		LblName.Text=LblText;
		LblName.FlatStyle=FlatStyle.Flat;
		Gb.Controls.Add(LblName);
	}

	/// <summary>
	/// Values above 100000 are shown in millions with an "e06" suffix, e.g. 2500000 becomes
	/// "2.5e06". Values up to 100000 are rounded to two decimals.
	/// </summary>
	public void AddGBLabelVal(System.Windows.Forms.Label LblName,Point LblPoint,
		Size LblSize,System.Windows.Forms.GroupBox Gb,double LblText)
	{
		LblName.Location=LblPoint;
		LblName.Size=LblSize;
		if(LblText>(1e5))
		{
			LblText=LblText/1e6;
			LblName.Text=Math.Round(LblText,3)+"e06";
		}
		else
			LblName.Text=System.Convert.ToString(Math.Round(LblText,2));
		LblName.ForeColor=Color.DarkBlue;
		LblName.FlatStyle=FlatStyle.Flat;
		Gb.Controls.Add(LblName);
	}

	/// <summary>
	/// Like AddTextBox, but inside group box Gb, always rounded to two decimals and always filtered
	/// to numeric keys.
	/// </summary>
	public void AddGBTextBox(System.Windows.Forms.TextBox TbName,Point TbPoint,
		Size TbSize,System.Windows.Forms.GroupBox Gb,double TbText)
	{
		TbName.Location=TbPoint;
        TbName.Text = Math.Round(TbText,2).ToString();
		TbName.Size=TbSize;
		TbName.KeyPress +=new System.Windows.Forms.KeyPressEventHandler(txt_KeyPress);
		TbName.BorderStyle=BorderStyle.FixedSingle;
		TbName.ForeColor=Color.DarkBlue;
		Gb.Controls.Add(TbName);
	}
	#endregion
    #region Functions
    /// <summary>
    /// Returns the CbUnits index for the DEFAULTUNITS element in Config.xml: SI gives 1, FPS gives
    /// 2, and anything else, a missing file or a missing element gives 0 (MKS). The match is exact
    /// and case-sensitive, and if the element appears more than once the last one wins.
    /// </summary>
    private int DefaultUnitsIndex()
    {
        string ConfigFileName = System.Windows.Forms.Application.StartupPath + "\\Config.xml";
        if (File.Exists(ConfigFileName))
        {
            XmlTextReader reader = new XmlTextReader(ConfigFileName);
            using (reader)  // closed also when a bad file throws
            while (reader.Read())
            {
                switch (reader.Name)
                {
                    case "DEFAULTUNITS":
                        // ReadElementString reads the element's text and moves the reader past it.
                        DefaultUnits = reader.ReadElementString();
                        Console.WriteLine("DefaultUnits=" + DefaultUnits);
                        break;

                }
            }
        }
        Console.WriteLine("defunits="+DefaultUnits);
        if (DefaultUnits=="SI")
            return 1;
        else if(DefaultUnits=="FPS")
            return 2;
        else 
            return 0;
    }
    /// <summary>
    /// Allows the ASCII digits 0 to 9, period, comma, colon, semicolon and backspace. A minus sign
    /// or exponent letter is rejected, so negative numbers cannot be typed.
    /// </summary>
    private static bool CheckForNumeric(char ch)
	{
		int charValue=ch;
		if(((charValue<48 || charValue>57)) && (charValue!=46) && (charValue!=44) && (charValue!=58) && (charValue!=59) && (charValue!=8))
			return false;
        return true;
	}

	/// <summary>
	/// Marking the key as handled stops the text box from inserting that character.
	/// </summary>
	private void txt_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e)
	{
		if(!CheckForNumeric(e.KeyChar))
			e.Handled=true;
	}

	/// <summary>
	/// Rebuilds the flow unit list and rewrites the fouling boxes from Input's values, which are
	/// held in MKS. It also resets the ferrule thickness default and redraws the unit description.
	/// It runs on selection change and each time the combo gets focus, so any edited fouling value
	/// is replaced then. The gas flow number itself is not converted; only its unit list changes.
	/// </summary>
	public void CbUnits_Selected(object obj,EventArgs e)
	{
        int i = CbGasSource.SelectedIndex;
		if(CbUnits.Text.Equals("MKS"))
		{
			// Removing index 0 twice clears the two items that AddComboBox or an earlier call put
			// in, so the list always holds exactly two flow units.
			CbGasFlowUnits.Items.RemoveAt(0);
			CbGasFlowUnits.Items.RemoveAt(0);
			CbGasFlowUnits.Items.Add("Nm3/hr");
			CbGasFlowUnits.Items.Add("Kg/hr");
            TbInsideFouling.Text = Input.InsideFoulingWG.ToString();
            TbOutsideFouling.Text = Input.OutsideFoulingWG.ToString();
            if (TbFerruleThk.Enabled == true)
                TbFerruleThk.Text = 3.ToString();
        }
        else if (CbUnits.Text.Equals("SI"))
        {
            CbGasFlowUnits.Items.RemoveAt(0);
            CbGasFlowUnits.Items.RemoveAt(0);
            CbGasFlowUnits.Items.Add("Nm3/hr");
            CbGasFlowUnits.Items.Add("Kg/hr");
            // 0.86 turns Hr.m2.degC/Kcal into m2.degC/W; e.g. 0.001 becomes 0.00086.
            TbInsideFouling.Text = Math.Round(Input.InsideFoulingWG * 0.86,5).ToString();
            TbOutsideFouling.Text = Math.Round(Input.OutsideFoulingWG * 0.86, 5).ToString();
            if (TbFerruleThk.Enabled == true)
                TbFerruleThk.Text = 3.ToString();
        }
        else
        {
            CbGasFlowUnits.Items.RemoveAt(0);
            CbGasFlowUnits.Items.RemoveAt(0);
            CbGasFlowUnits.Items.Add("Scft/min");
            CbGasFlowUnits.Items.Add("Lb/hr");
            // 4.882 turns Hr.m2.degC/Kcal into Hr.Ft2.degF/BTU; e.g. 0.001 becomes 0.004882, shown
            // as 0.00488 after rounding to five places.
            TbInsideFouling.Text = Math.Round(Input.InsideFoulingWG * 4.882, 5).ToString();
            TbOutsideFouling.Text = Math.Round(Input.OutsideFoulingWG * 4.882, 5).ToString();
            if (TbFerruleThk.Enabled == true)
                TbFerruleThk.Text = 0.12.ToString();
        }
		CbGasFlowUnits.SelectedIndex=0;
        AddGbUnits();
	}
	
	/// <summary>
	/// Fills the fin detail boxes for row SelectedFinIndex of FinData or GillData, matching the
	/// economiser type; for Bare Tube nothing is written. MKS and SI show the stored strings
	/// unchanged. FPS treats lengths as millimetres and divides them by 25.4, turns fins per metre
	/// into fins per inch with 0.0254, and multiplies the area by 3.281. For example, a height of
	/// 12.7 shows as 0.5 and a density of 200 as 5.08.
	/// </summary>
	private void GetFinDetailsUnits()
    {
        Console.WriteLine(CbEconomiserType.Text.ToUpper());
		// FinArea must be recomputed for the current row before it is shown below.
		GetFinSurfaceArea();
		if(CbUnits.Text!="FPS")
		{
            if (CbEconomiserType.Text.ToUpper().Trim() == "FINNED TUBE")
            {
                TbFinHeight.Text = FinData[SelectedFinIndex, 2];
                TbFinThk.Text = FinData[SelectedFinIndex, 3];
                TbFinDensity.Text = FinData[SelectedFinIndex, 4];
                TbFinRootOD.Text = FinData[SelectedFinIndex, 5];
                TbFinTubeOD.Text = FinData[SelectedFinIndex, 6];
                TbFinUnitArea.Text = Math.Round(FinArea, 2).ToString();                
            }
            else if (CbEconomiserType.Text.ToUpper().Trim() == "GILLED TUBE")
            {
                TbFinHeight.Text = GillData[SelectedFinIndex, 2];
                TbFinThk.Text = GillData[SelectedFinIndex, 3];
                TbFinDensity.Text = GillData[SelectedFinIndex, 4];
                TbFinRootOD.Text = GillData[SelectedFinIndex, 5];
                TbFinTubeOD.Text = GillData[SelectedFinIndex, 6];
                TbFinUnitArea.Text = Math.Round(FinArea, 2).ToString();
            }
		}
		else
		{
            if (CbEconomiserType.Text.ToUpper().Trim() == "FINNED TUBE")
            {
                TbFinHeight.Text = Math.Round((double.Parse(FinData[SelectedFinIndex, 2]) / 25.4), 2).ToString();
                TbFinThk.Text = Math.Round((double.Parse(FinData[SelectedFinIndex, 3]) / 25.4), 2).ToString();
                TbFinDensity.Text = Math.Round((double.Parse(FinData[SelectedFinIndex, 4]) * 0.0254), 2).ToString();
                TbFinRootOD.Text = Math.Round((double.Parse(FinData[SelectedFinIndex, 5]) / 25.4), 2).ToString();
                TbFinTubeOD.Text = Math.Round((double.Parse(FinData[SelectedFinIndex, 6]) / 25.4), 2).ToString();
                TbFinUnitArea.Text = Math.Round((FinArea * 3.281), 2).ToString();
            }
            else if (CbEconomiserType.Text.ToUpper().Trim() == "GILLED TUBE")
            {
                TbFinHeight.Text = Math.Round((double.Parse(GillData[SelectedFinIndex, 2]) / 25.4), 2).ToString();
                TbFinThk.Text = Math.Round((double.Parse(GillData[SelectedFinIndex, 3]) / 25.4), 2).ToString();
                TbFinDensity.Text = Math.Round((double.Parse(GillData[SelectedFinIndex, 4]) * 0.0254), 2).ToString();
                TbFinRootOD.Text = Math.Round((double.Parse(GillData[SelectedFinIndex, 5]) / 25.4), 2).ToString();
                TbFinTubeOD.Text = Math.Round((double.Parse(GillData[SelectedFinIndex, 6]) / 25.4), 2).ToString();
                TbFinUnitArea.Text = Math.Round((FinArea * 3.281), 2).ToString();
            }
		}		
	}
	
	/// <summary>
	/// Works out the outside surface of one metre (1000 mm) of fin or gill tube, in square metres.
	/// It adds both faces of every fin ring (.7854 times the difference of the squared diameters,
	/// times 2 per fin) to the root tube length not covered by fins. Finned tubes also add the fin
	/// tips. Example: root OD 38, height 10, thickness 1 and 200 fins give tube OD 58. The faces
	/// come to 603187.2, the bare root to 95504.6 and the tips to 36442.6 mm2, so finned gives
	/// 0.735 and gilled 0.699.
	/// </summary>
	private void GetFinSurfaceArea()
    {
        Console.WriteLine("**********GetFinSurfaceArea*************");
        // If the type is neither finned nor gilled, all inputs stay 0 and FinArea becomes 0.
        double HeightOfFin = 0, FinThk = 0, FinDensity = 0, RootOD = 0, TubeOD = 0;
        if (CbEconomiserType.Text.Trim().ToUpper() == "FINNED TUBE")
        {
            HeightOfFin = double.Parse(FinData[SelectedFinIndex, 2]);
            FinThk = double.Parse(FinData[SelectedFinIndex, 3]);
            FinDensity = double.Parse(FinData[SelectedFinIndex, 4]);
            RootOD = double.Parse(FinData[SelectedFinIndex, 5]);
        }
        else if (CbEconomiserType.Text.Trim().ToUpper() == "GILLED TUBE")
        {
            HeightOfFin = double.Parse(GillData[SelectedFinIndex, 2]);
            FinThk = double.Parse(GillData[SelectedFinIndex, 3]);
            FinDensity = double.Parse(GillData[SelectedFinIndex, 4]);
            RootOD = double.Parse(GillData[SelectedFinIndex, 5]);
        }
		TubeOD=RootOD+2*HeightOfFin;
        double FinFaceArea = .7854 * (Math.Pow(TubeOD, 2) - Math.Pow(RootOD, 2)) * 2 * FinDensity;
		double TubeArea=3.1416*RootOD*(1000-(FinDensity*FinThk));
        double FinCylindricalArea = 3.1416 * TubeOD * FinDensity * FinThk;
        if (CbEconomiserType.Text.ToUpper().Trim() == "FINNED TUBE")
            FinArea = (FinFaceArea + TubeArea + FinCylindricalArea) / 1000000;
        else
            FinArea = (FinFaceArea + TubeArea) / 1000000;
	}

	/// <summary>
	/// Any choice other than Economiser resets the economiser type to Bare Tube first, which runs
	/// CbEconomiserType_Selected and clears the fin group, and then locks the type combo.
	/// </summary>
	private void CbHeatRecovery_Selected(object obj,EventArgs e)
	{
		if(CbHeatRecovery.Text.ToUpper().Trim()=="ECONOMISER" || CbHeatRecovery.Text.ToUpper().Trim()=="BOTH")
		{
			CbEconomiserType.Enabled=true;
		}
		else
		{
			CbEconomiserType.SelectedIndex=0;
			CbEconomiserType.Enabled=false;
		}
	}

	/// <summary>
	/// Bare Tube clears and locks the fin group. Finned Tube unlocks it and reloads the fin list,
	/// and any other text unlocks it and loads the gill list. The unlock runs before the reload,
	/// and the new combo from RecreateCbSelectFin starts enabled.
	/// </summary>
	private void CbEconomiserType_Selected(object obj,EventArgs e)
	{
        Console.WriteLine(CbEconomiserType.Text.ToUpper());
        if (CbEconomiserType.Text.ToUpper() == "BARE TUBE")
        {
            Console.WriteLine("disable");
            DisableFinDetails();
        }
        else if (CbEconomiserType.Text.ToUpper() == "FINNED TUBE")
        {
            Console.WriteLine("enable");
            EnableFinDetails();
            GetFinData();
        }
        else
        {
            Console.WriteLine("enable gill");
            EnableFinDetails();
            GetGillData();
        }
	}
	
	/// <summary>
	/// Reads the index from the sender, because the field may already point at a newer combo; the
	/// index is a row in whichever table filled the list.
	/// </summary>
	private void CbSelectFin_Selected(object obj,EventArgs e)
	{
		System.Windows.Forms.ComboBox cb=(System.Windows.Forms.ComboBox)obj;
		SelectedFinIndex=cb.SelectedIndex;
		GetFinDetailsUnits();
	}

	/// <summary>
	/// Shows the unit system and its measurement units below the buttons. The same group box and
	/// label are reused on each call, and any units text other than MKS or SI gets the FPS
	/// description.
	/// </summary>
	private void AddGbUnits()
	{
		int ld=10;
		int h=15;
		GbUnits.Location=new Point(30,(400+15));
		GbUnits.Size=new Size(620,52);
		GbUnits.TabStop=false;
		GbUnits.ForeColor=Color.DarkRed;
		GbUnits.Text="Units - "+CbUnits.Text;
		panel.Controls.Add(GbUnits);
		AddGBLabel(LblUnitsDesc,new Point(ld,h),new Size(590,32),GbUnits,"");
		if(CbUnits.Text.ToUpper().Trim()=="MKS")
			LblUnitsDesc.Text="MKS Units: Steam Pressure(g)-Kg/Cm2; Temp-degC; GasComp-%Vol, %Wt; Fouling Factor-Hr.m2.degC/Kcal";
		else if(CbUnits.Text.ToUpper().Trim()=="SI")
			LblUnitsDesc.Text="SI Units: Steam Pressure(g)-N/mm2; Temp-degC; GasComp-%Vol, %Wt; Fouling Factor-m2.degC/W";
		else
			LblUnitsDesc.Text="FPS Units: Steam Pressure(g)-PSI; Temp-degF; GasComp-%Vol, %Wt; Fouling Factor-Hr.Ft2.degF/BTU";
    }

	/// <summary>
	/// Makes the chosen combo row the current gas, picks the matching composition type with the
	/// same last-pass-wins loop as Run, and copies the raw column 2 to 9 strings into the
	/// composition boxes. Unlike AddGbGasComposition, these are not rounded. Each change of the
	/// type selection also runs CbGasCompositionType_Selected and updates the group title.
	/// </summary>
	public void CbGasSource_Selected(object obj,EventArgs e)
	{
		System.Windows.Forms.ComboBox cb=(System.Windows.Forms.ComboBox)obj;
		SelInd=cb.SelectedIndex;
		Console.WriteLine("selind="+SelInd);
		for(int i=0; i<CbGasCompositionType.Items.Count;i++)
		{
			Console.WriteLine("gasdata,sel val="+GasData[SelInd,1]+"-"+CbGasCompositionType.SelectedItem.ToString().Trim());
			CbGasCompositionType.SelectedIndex=i;
			if(CbGasCompositionType.SelectedItem.ToString().Trim()==GasData[SelInd,1].Trim())
			{
				CbGasCompositionType.SelectedIndex=i;
				Console.WriteLine("i="+CbGasCompositionType.SelectedIndex);
				Console.WriteLine("text="+CbGasCompositionType.SelectedItem.ToString());
				Console.WriteLine("selind="+SelInd);
				Console.WriteLine("gasdata="+GasData[SelInd,1]);
			}
			else
				CbGasCompositionType.SelectedIndex=0;
		}
			TbSO2.Text=GasData[SelInd,2];
			TbSO3.Text=GasData[SelInd,3];
			TbO2.Text=GasData[SelInd,4];
			TbN2.Text=GasData[SelInd,5];
			TbH2O.Text=GasData[SelInd,6];
			TbCO.Text=GasData[SelInd,7];
			TbCO2.Text=GasData[SelInd,8];
			TbH2.Text=GasData[SelInd,9];
	}

	/// <summary>
	/// Builds the fin/gill group at (490, 155) with labels and boxes in two columns: values at x 65
	/// and at x 180 (20 + 8*20). All boxes start at 0.
	/// </summary>
	private void AddFinDetails()
	{
		int et=20; //extreme left
		int ld=20; //line difference
		int st=50; //standard text width
		int h=20;
		GbFinDetails = new System.Windows.Forms.GroupBox();
		GbFinDetails.Location=new Point(490,155);
		GbFinDetails.Size=new Size(235,90);
		GbFinDetails.TabStop=false;
		GbFinDetails.Text="Fin/Gill Details";
		panel.Controls.Add(GbFinDetails);
		st=50;
		AddGBLabel (LblFinHeight,new Point(et-5,(1*ld)),new Size((st),h),GbFinDetails,"Height");
		AddGBLabel (LblFinThk,new Point(et-5,(2*ld)),new Size((st),h),GbFinDetails,"Thk");
		AddGBLabel (LblFinDensity,new Point(et-5,(3*ld)),new Size((st),h),GbFinDetails,"Density");
		AddGBTextBox(TbFinHeight,new Point(65,(1*ld)),new Size((et*2),h),GbFinDetails,0); 
		AddGBTextBox(TbFinThk,new Point(65,(2*ld)),new Size((et*2),h),GbFinDetails,0); 
		AddGBTextBox(TbFinDensity,new Point(65,(3*ld)),new Size((et*2),h),GbFinDetails,0); 
		AddGBLabel (LblFinRootOD,new Point(115,(1*ld)),new Size((st+10),h),GbFinDetails,"Root OD");
		AddGBLabel (LblFinTubeOD,new Point(115,(2*ld)),new Size((st+10),h),GbFinDetails,"Tube OD");
		AddGBLabel (LblFinUnitArea,new Point(115,(3*ld)),new Size((st+15),h),GbFinDetails,"Unit Area");
		AddGBTextBox(TbFinRootOD,new Point(et+(8*et),(1*ld)),new Size((et*2),h),GbFinDetails,0); 
		AddGBTextBox(TbFinTubeOD,new Point(et+(8*et),(2*ld)),new Size((et*2),h),GbFinDetails,0); 
		AddGBTextBox(TbFinUnitArea,new Point(et+(8*et),(3*ld)),new Size((et*2),h),GbFinDetails,0); 
	}
	
	/// <summary>
	/// Zeroes and locks every fin field and the fin combo. It also locks the economiser type when
	/// heat recovery is None, which is how the economiser type starts out disabled.
	/// </summary>
	private void DisableFinDetails()
	{
		CbSelectFin.Text="";
		TbFinHeight.Text=0.ToString();
		TbFinThk.Text=0.ToString();
		TbFinDensity.Text=0.ToString();
		TbFinUnitArea.Text=0.ToString();
		TbFinRootOD.Text=0.ToString();
		TbFinTubeOD.Text=0.ToString();
		CbSelectFin.Enabled=false;
		TbFinHeight.Enabled=false;
		TbFinThk.Enabled=false;
		TbFinDensity.Enabled=false;
		TbFinUnitArea.Enabled=false;
		TbFinRootOD.Enabled=false;
		TbFinTubeOD.Enabled=false;
		if(CbHeatRecovery.Text.ToUpper()=="NONE")
			CbEconomiserType.Enabled=false;
	}
	
	/// <summary>
	/// Unlocks the fin fields and clears them to empty; they are filled only when a fin is picked
	/// in CbSelectFin_Selected.
	/// </summary>
	private void EnableFinDetails()
	{
		CbSelectFin.Enabled=true;
		TbFinHeight.Enabled=true;
		TbFinThk.Enabled=true;
		TbFinDensity.Enabled=true;
		TbFinUnitArea.Enabled=true;
		TbFinRootOD.Enabled=true;
		TbFinTubeOD.Enabled=true;
		CbSelectFin.Text="-Select-";
		TbFinHeight.Text="";
		TbFinThk.Text="";
		TbFinDensity.Text="";
		TbFinUnitArea.Text="";
		TbFinRootOD.Text="";
		TbFinTubeOD.Text="";
	}
	#endregion
	#region Events
    /// <summary>
    /// Hides this form instead of closing it, because OnClosed would end the whole application.
    /// </summary>
    public void BtBack_Click(object obj,EventArgs e)
	{
		ChoosePrjFrm prj=new ChoosePrjFrm();
		prj.Show();
		Hide();
	}

    /// <summary>
    /// Also used by the Exit menu item.
    /// </summary>
    public void BtExit_Click(object obj,System.EventArgs e)
	{
		System.Windows.Forms.Application.Exit();
	}

    /// <summary>
    /// Deletes the selected gas from GasData.xml, saves the file, rebuilds the gas combo and
    /// selects its first entry. Only file gases can be removed: for a standard gas the file index
    /// is negative, the lookups fail and the catch reports the error.
    /// </summary>
    public void LlblDeleteGas_Click(object obj,System.EventArgs e)
	{
		if(CbGasSource.SelectedIndex==-1)
			System.Windows.Forms.MessageBox.Show("Pl. select a Gas to delete. ","Delete Gas",MessageBoxButtons.OK,MessageBoxIcon.Error);
		else
		{
			try
			{
				XmlNodeList list;
				// The path assumes a GASDATA root with GAS children; GetGasData reads any children
				// of the root.
				list=doc.SelectNodes("GASDATA/GAS");
				int FileInd=CbGasSource.SelectedIndex-new StdFuels().StdGasData.GetLength(0);//the combo lists the standard gases first
				Console.WriteLine("name"+list[FileInd].Name);
				Console.WriteLine("name"+list[FileInd].InnerText);
				Console.WriteLine("len"+list.Count);
				string strConfirmMsg="Really delete the Gas\n" + list[FileInd].InnerText+"?";
		
				if(MessageBox.Show(strConfirmMsg,"Delete Gas?",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
				{
					XmlNode NodeToRemove=list[FileInd];
					doc.DocumentElement.RemoveChild(NodeToRemove);
					// The change is saved at once, before the combo is rebuilt from the saved
					// file.
					doc.Save(Application.StartupPath+"\\GasData.xml");
//Recreate CbGasSource
					panel.Controls.Remove(CbGasSource);
					CbGasSource=new System.Windows.Forms.ComboBox();
					CbGasSource.Location=new Point(130,125);
					CbGasSource.DropDownWidth=160;
					CbGasSource.AllowDrop=true;
					CbGasSource.ForeColor=Color.DarkBlue;
					CbGasSource.Text="-Select-";
					CbGasSource.Height=1;
					CbGasSource.Width=145;
					CbGasSource.MaxDropDownItems=4;
					GetGasData();
					Console.WriteLine("Fuel len"+GasData.GetLength(0));
					for(int a=0; a<GasData.GetLength(0);a++)
						CbGasSource.Items.Add(GasData[a,0]);
					// Here the handler is attached before the index is set, so selecting row 0
					// runs CbGasSource_Selected and the composition boxes show the first gas.
					CbGasSource.SelectedIndexChanged += new System.EventHandler(CbGasSource_Selected);
					CbGasSource.SelectedIndex=0;
					panel.Controls.Add(CbGasSource); 
				}
			}
			catch(Exception Error)
			{
				System.Windows.Forms.MessageBox.Show("Unable to delete the file. The Following exception occured:\n"+Error.Message,"Failed",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
	}

	/// <summary>
	/// Checks the entries, then runs Calculate and opens the output form. Every failed check shows
	/// a message and skips to end, which restores the normal cursor. Required values are gas flow
	/// and both gas temperatures (non-empty and non-zero), steam pressure for a steam boiler, water
	/// pressure and outlet temperature for a hot water generator, a project title, and a gas
	/// composition totalling 99.9 to 100.1.
	/// </summary>
	public void BtAutoDesign_Click(object obj,EventArgs e)
	{
		Cursor.Current=Cursors.WaitCursor;
		// The eight component percentages are parsed and summed before any other check.
		double GasComposition=double.Parse(TbSO2.Text)+double.Parse(TbSO3.Text)+double.Parse(TbO2.Text)+double.Parse(TbN2.Text)
                +double.Parse(TbH2O.Text)+double.Parse(TbCO.Text)+double.Parse(TbCO2.Text)+double.Parse(TbH2.Text);
		if(TbGasFlow.Text.Trim()==""||double.Parse(TbGasFlow.Text)==0||TbGasInletTemp.Text.Trim()==""||double.Parse(TbGasInletTemp.Text)==0||TbGasOutletTemp.Text.Trim()==""||double.Parse(TbGasOutletTemp.Text)==0)
		{
			MessageBox.Show("Pl. enter Gas Flow,Steam Pressure,Gas In/Out Temp","Input Design Form",MessageBoxButtons.OK,MessageBoxIcon.Error);
			TbGasFlow.Focus();
		}
		else
		{
			// Only the fields of the current boiler type are checked, since the other type's
			// controls are off the panel.
			if(CbBoilerType.Text.ToUpper().Trim()=="STEAMBOILER")
				if(TbStmPressure.Text.Trim()==""||double.Parse(TbStmPressure.Text)==0)
				{
					MessageBox.Show("Pl. enter Steam Pressure","Input Design Form",MessageBoxButtons.OK,MessageBoxIcon.Error);
					TbStmPressure.Focus();
					goto end;
				}		
			if(CbBoilerType.Text.ToUpper().Trim()=="HOTWATERGENERATOR")
				if(TbWaterPressure.Text.Trim()==""||double.Parse(TbWaterPressure.Text)==0
					||TbWaterOutletTemp.Text.Trim()==""||double.Parse(TbWaterOutletTemp.Text)==0)
				{
					MessageBox.Show("Pl. enter Water Temperatures.","Input Design Form",MessageBoxButtons.OK,MessageBoxIcon.Error);
					TbWaterPressure.Focus();
					goto end;
				}		
			if(TbTitle.Text==""||TbTitle.Text=="0")
				MessageBox.Show("Please enter Title of the Project","Input Design Form",MessageBoxButtons.OK,MessageBoxIcon.Error);
			else if(GasComposition<99.9|| GasComposition>100.1 )
				MessageBox.Show("Total gas composition should be 100. Pl. check gas data","Input Design Form",MessageBoxButtons.OK,MessageBoxIcon.Error);
		    else
		    {
							// A gas flow other than 80000 is refused unless GasDen holds a fixed
							// value and the current time is before a fixed cut-off.
							if(double.Parse(TbGasFlow.Text)!=80000)
							    if(	GasDen != 282220 || DateTime.Now>DateTime.Parse("10/10/2008"))
							    {
								    MessageBox.Show("This is Demo. Gas Flow can be 80000 only","Input Design Form",MessageBoxButtons.OK,MessageBoxIcon.Error);
								    TbGasFlow.Focus();
								    goto end;
							    }

					// Calculate fills Comb, Stm, Wat, prinotra and Econ. These fields are then handed
					// to the output form, which is why they must be assigned before it is built.
					Calculate();
					Out1=new OutputFormWG(Input,prinotra,Econ,Comb,Stm,Wat);
					Out1.Show();
					base.Hide();                            
			}
		}
		end:
		Cursor.Current=Cursors.Arrow;
	}

	/// <summary>
	/// Copies the form's entries into Input and builds the calculation objects in dependency order:
	/// combustion, gas, unit conversion, steam and water properties, the boiler calculation, then
	/// the economiser if chosen. Values DataConversionInput returns replace the raw ones in Input,
	/// including the fouling factors parsed just before.
	/// </summary>
	public void Calculate()
	{
        Console.WriteLine("+++++++++ Calculate ++++++++++");
        bool bConvergedBET = false;
        // The gas flow and its unit index are stored unconverted here; the converted flow from
        // DataConversionInput replaces Input.GasFlow further down.
        Input.GasFlowValue = double.Parse(TbGasFlow.Text);
        Input.GasFlowUnitsIndex=CbGasFlowUnits.SelectedIndex;
		Input.Units=CbUnits.Text;
		// Steam is always taken as saturated.
		Input.StmTemp="SATURATED";
		Input.BoilerType=CbBoilerType.Text;
		Input.EconomiserType=CbEconomiserType.Text;
		Input.HeatRecovery=CbHeatRecovery.Text;
		Input.GasPasses=CbGasPasses.Text;
        Input.Ferrules = CbFerrules.Text;
		Input.GasSource=CbGasSource.Text;
		Input.GasCompositionType=CbGasCompositionType.Text;
		// Any composition type other than WEIGHT goes into the by-volume fields; only one of the
		// two sets is filled on each run.
		if(Input.GasCompositionType.Trim()!="WEIGHT")
		{  
			Input.WGSO2ByVol=double.Parse(TbSO2.Text);
			Input.WGSO3ByVol=double.Parse(TbSO3.Text);
			Input.WGO2ByVol=double.Parse(TbO2.Text);
			Input.WGN2ByVol=double.Parse(TbN2.Text);
			Input.WGH2OByVol=double.Parse(TbH2O.Text);
			Input.WGCOByVol=double.Parse(TbCO.Text);
			Input.WGCO2ByVol=double.Parse(TbCO2.Text);
			Input.WGH2ByVol=double.Parse(TbH2.Text);
		}
		else
		{
			Input.WGSO2ByWt=double.Parse(TbSO2.Text);
			Input.WGSO3ByWt=double.Parse(TbSO3.Text);
			Input.WGO2ByWt=double.Parse(TbO2.Text);
			Input.WGN2ByWt=double.Parse(TbN2.Text);
			Input.WGH2OByWt=double.Parse(TbH2O.Text);
			Input.WGCOByWt=double.Parse(TbCO.Text);
			Input.WGCO2ByWt=double.Parse(TbCO2.Text);
			Input.WGH2ByWt=double.Parse(TbH2.Text);
        }
        Input.Title=TbTitle.Text;
        Input.DesignedBy = TbDesignedBy.Text;
        Input.CustomerName = TbCustomerName.Text;
        // Radiation loss is used as typed; the two fouling values are overwritten below by the
        // converted ones from DataConversionInput.
        Input.RadiationLoss = double.Parse(TbRadiationLoss.Text);
        Input.InsideFoulingWG = double.Parse(TbInsideFouling.Text);
        Input.OutsideFoulingWG = double.Parse(TbOutsideFouling.Text);
        Console.WriteLine(Input.Units+"-"+Input.GasSource+"-"+Input.GasCompositionType);
        Console.WriteLine(Input.Title);
        // Combustion must run before Gas is built from it. The gas's NormalDensity is stored in
        // Input before the conversion, which also takes the gas.
        Comb = new Combustion(Input);
        Comb.RunWG();
        Gas gas = new Gas(Comb);
        Input.GasNormalDensity = gas.NormalDensity;
        //getting units converted data and setting as input
        DataConversionInput DCI = new DataConversionInput(this, gas);
        // From here on Input holds the converted values; HRFTB and EconomiserWG read them through
        // the shared Input.
        Input.WaterInletTemp = DCI.WaterInletTemp; Input.GasInletTemp = DCI.GasInletTemp; Input.GasOutletTemp = DCI.GasOutletTemp;
        Input.GasFlow = DCI.GasFlow; Input.StmPressure = DCI.StmPressure; Input.InsideFoulingWG = DCI.InsideFoulingWG;
        Input.OutsideFoulingWG = DCI.OutsideFoulingWG; Input.BET = DCI.BackEndTemp; Input.WaterOutletTemp = DCI.WaterOutletTemp;
        Input.WaterPressure = DCI.WaterPressure;Input.FerruleThk = DCI.FerruleThk;
        Input.FinHeight = DCI.FinHeight; Input.FinThk = DCI.FinThk;
        Input.FinDensity = DCI.FinDensity; Input.FinRootOD = DCI.FinRootOD; Input.FinTubeOD = DCI.FinTubeOD;
        // FinName takes the combo's text, which is "-Select-" or empty when no fin is chosen.
        Input.FinUnitArea = DCI.FinUnitArea;Input.FinName=CbSelectFin.Text;
        Console.WriteLine("wat in,gas in,out,gas flow,stm press"+DCI.WaterInletTemp+"-"+DCI.GasInletTemp+"-"+DCI.GasOutletTemp);
        Console.WriteLine(DCI.GasFlow + "-" + DCI.StmPressure);
//calling stm,wat classes and getting properties
        Stm = new Steam();Stm.Properties(Input.StmPressure);
        Wat = new Water();
        HeatTransfer HT = new HeatTransfer();
        HeatTransferEcon HTE=new HeatTransferEcon(Input);
        // HRFTB receives the same Input, gas, heat transfer and steam objects it works on during
        // the loop below.
        prinotra = new HRFTB(Input, gas, HT, Stm);
        if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
        {
            Econ = new EconomiserWG(Input, prinotra, gas, HTE, Comb, Wat);
        }
        // Outer loop of the economiser calculation. Input.BET is the assumed gas temperature
        // leaving the economiser. It feeds both prinotra and Econ through the shared Input, so both run
        // again on every pass. If the assumption differs from Econ.GasOutletTempActual by more
        // than 3 degrees, the two are averaged and the loop repeats. For example, assuming 180 and
        // getting 160 gives a new BET of 170. With a heat recovery of "None" the loop never runs
        // and prinotra.Run is not called here.
        while (bConvergedBET == false && Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
        {
            Console.WriteLine("Inside Recalculate");
            prinotra.Run();
            if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER")
                Econ.Run();
            Console.WriteLine("Input.BET-Econ.GasOutletTempActual=" + Input.BET + "-" + Econ.GasOutletTempActual);
            if (Math.Abs(Input.BET - Econ.GasOutletTempActual) > 3)
                Input.BET = (Input.BET + Econ.GasOutletTempActual) / 2;
            else
                bConvergedBET = true;
        }
    }

	/// <summary>
	/// Builds the main menu. New Project, Save and Save As get no handler and are disabled. Run and
	/// Exit call the same handlers as the Auto Design and Exit buttons, so both paths behave the
	/// same.
	/// </summary>
	public void NewProjMenuWG()
	{
		Console.WriteLine("menu started");
		MainMenu mainMenu1=new MainMenu();
		// Assigning Menu shows this main menu on the form.
		Menu=mainMenu1;
		MenuItem miFile;
		miFile=mainMenu1.MenuItems.Add("&File");
		miNewProject=new MenuItem("&New Project");
		miFile.MenuItems.Add(miNewProject);
		miOpenProject=new MenuItem("&Open Project",new System.EventHandler(OpenProject_Clicked),Shortcut.CtrlO);
		miFile.MenuItems.Add(miOpenProject);
		miFile.MenuItems.Add("-");
		miSave=new MenuItem("&Save");
		miFile.MenuItems.Add(miSave);
		MenuItem miSaveAs=new MenuItem("Save &As");
		miFile.MenuItems.Add(miSaveAs);
		miFile.MenuItems.Add("-");
		miViewDesignReports=new MenuItem("&View Design Reports",new System.EventHandler(ViewDesignReports_Clicked),Shortcut.CtrlV);
		miFile.MenuItems.Add(miViewDesignReports);
		MenuItem miGotoPRINOTRA=new MenuItem("&Goto Fired Boiler",new System.EventHandler(GotoPRINOTRA_Clicked),Shortcut.CtrlG);
		miFile.MenuItems.Add(miGotoPRINOTRA);
		miExit=new MenuItem("&Exit",new System.EventHandler(BtExit_Click),Shortcut.CtrlE);
		miFile.MenuItems.Add(miExit);
		miNewProject.Enabled=false;
		miSave.Enabled=false;
		miSaveAs.Enabled=false;
		MenuItem miGas;
		miGas=mainMenu1.MenuItems.Add("&Add Gas");
		miAddFuel=new MenuItem("A&dd Gas",new System.EventHandler(AddGas_Clicked),Shortcut.CtrlD);
		miGas.MenuItems.Add(miAddFuel);
		MenuItem miConfig;
		miConfig=mainMenu1.MenuItems.Add("&Config");
		miConfig.MenuItems.Add(new MenuItem("&Config",new System.EventHandler(Config_Clicked),Shortcut.CtrlC));
		MenuItem miRun;
		miRun=mainMenu1.MenuItems.Add("&Run");
		miRun.MenuItems.Add(new MenuItem("&Run",new System.EventHandler(BtAutoDesign_Click),Shortcut.CtrlR));
		MenuItem miHelpMain;
		miHelpMain=mainMenu1.MenuItems.Add("&Help");
		miHelp=new MenuItem("&Help",new System.EventHandler(Help_Clicked),Shortcut.CtrlH);
		miHelpMain.MenuItems.Add(miHelp);
		miHelpMain.MenuItems.Add(new MenuItem("&License",new System.EventHandler(License_Clicked),Shortcut.CtrlL));
		miTipOfTheDay=new MenuItem("&Tip of the Day",new System.EventHandler(TipOfTheDay_Clicked),Shortcut.CtrlT);
		miHelpMain.MenuItems.Add(miTipOfTheDay);
		miHelpMain.MenuItems.Add("-");
		miHelpMain.MenuItems.Add(new MenuItem("A&bout AlriMex",new System.EventHandler(AboutAlriMex_Clicked),Shortcut.CtrlB));
	}

	/// <summary>
	/// Lets the user pick a .hrb project in the XMLUNFIRED folder and passes its path to
	/// ExistPrjFormWG; this form hides only if that form reports the project as opened.
	/// </summary>
	public void OpenProject_Clicked(Object obj,EventArgs e)
	{
		OpenFileDialog openFileDialog1 = new OpenFileDialog();
		string strFileName;

		openFileDialog1.InitialDirectory = Application.StartupPath+"\\XMLUNFIRED";
		openFileDialog1.Filter = "HRB Data Files (*.hrb)|*.hrb";
		openFileDialog1.FilterIndex = 1 ;
		openFileDialog1.RestoreDirectory = true ;

		if(openFileDialog1.ShowDialog() == DialogResult.OK)
		{
			strFileName=openFileDialog1.FileName;
			Console.WriteLine("ProjectFile="+strFileName);
			ExistPrjFormWG existPrjFrm=new ExistPrjFormWG(strFileName);
			if(existPrjFrm.ProjectOpened)
				Hide();
		}
	}

	/// <summary>
	/// Opens a .Rep report in Notepad, falls back to WordPad, and then asks the user to pick an
	/// editor program. If that last start also fails, including when no editor was chosen and
	/// EditorName is still unset, the final message is shown.
	/// </summary>
	public void ViewDesignReports_Clicked(Object obj,EventArgs e)
	{
		string ReportFileName="";
		OpenFileDialog openFileDialog1 = new OpenFileDialog();
		openFileDialog1.InitialDirectory = Application.StartupPath+"\\XMLUNFIRED";
		openFileDialog1.Filter = "PRINOTRA Report Files (*.Rep)|*.Rep";
		openFileDialog1.FilterIndex = 1 ;
		openFileDialog1.RestoreDirectory = true ;
		if(openFileDialog1.ShowDialog() == DialogResult.OK)
		{
			ReportFileName=openFileDialog1.FileName ;
			Console.WriteLine("ReportFileName="+ReportFileName);
			try
			{
				System.Diagnostics.Process.Start("notepad.exe",ReportFileName);
			}
			catch(System.Exception)
			{
				try
				{
					System.Diagnostics.Process.Start("wordpad.exe",ReportFileName);
				}
				catch(System.Exception)
				{				
					MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor.","Editor not found",MessageBoxButtons.OK,MessageBoxIcon.Error);
					ChooseEditor();
					try
					{
						System.Diagnostics.Process.Start(EditorName,ReportFileName);
					}
					catch
					{
						MessageBox.Show("Could not open the editor - "+EditorName+". May not be an editor. Pl check.","Not an Editor",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
		}
	}

	/// <summary>
	/// EditorName changes only when the user confirms a choice; cancelling keeps its earlier value.
	/// </summary>
	private void ChooseEditor()
	{
		OpenFileDialog openFileDialog1 = new OpenFileDialog();
		openFileDialog1.InitialDirectory = "c:\\" ;
		openFileDialog1.Filter = "programs (*.exe)|*.exe" ;
		openFileDialog1.FilterIndex = 1 ;
		openFileDialog1.RestoreDirectory = true ;
		if(openFileDialog1.ShowDialog() == DialogResult.OK)
		{
			EditorName=openFileDialog1.FileName;
		}
	}

	/// <summary>
	/// Opens the fired boiler input form and hides this one rather than closing it, which would end
	/// the application through OnClosed.
	/// </summary>
	public void GotoPRINOTRA_Clicked(object obj,EventArgs e)
	{
		NewProjectForm firedForm=new NewProjectForm();
		firedForm.Show();
		Hide();
	}

	/// <summary>
	/// The config dialog is modal. Setting CbUnits to its units index runs CbUnits_Selected when
	/// the index changes, updating flow units, fouling and the unit description.
	/// </summary>
	public void Config_Clicked(object obj,EventArgs e)
	{
		Config conf=new Config();
		conf.ShowDialog();
		CbUnits.SelectedIndex=conf.UnitsIndex;
	}

	/// <summary>
	/// After the modal add-gas dialog closes, the gas table is reloaded and the gas combo rebuilt
	/// so a new entry appears. SelInd is restored before the handler is attached, so
	/// CbGasSource_Selected does not run and the composition boxes keep what they showed.
	/// </summary>
	public void AddGas_Clicked(object obj,EventArgs e)
	{
		SaveAddGas sag=new SaveAddGas();
		sag.ShowDialog();
//Recreate CbGasSource
		panel.Controls.Remove(CbGasSource);
        CbGasSource = new System.Windows.Forms.ComboBox();
		CbGasSource.Location=new Point(130,125);
		CbGasSource.DropDownWidth=160;
		CbGasSource.AllowDrop=true;
		CbGasSource.ForeColor=Color.DarkBlue;
		CbGasSource.Text="-Select-";
		CbGasSource.Height=1;
		CbGasSource.Width=145;
		CbGasSource.MaxDropDownItems=4;
		GetGasData();
		for(int a=0; a<GasData.GetLength(0);a++)
			CbGasSource.Items.Add(GasData[a,0]);
		CbGasSource.SelectedIndex=SelInd;
		CbGasSource.SelectedIndexChanged += new System.EventHandler(CbGasSource_Selected);
		panel.Controls.Add(CbGasSource); 
	}
    /// <summary>
    /// Opens the .chm help with hh.exe and falls back to Help.ShowHelp if the process cannot be
    /// started.
    /// </summary>
    public void Help_Clicked(object obj,EventArgs e)
	{
		Label l = new Label();
		l.Size=new Size(400,400);
		string FileName;
		FileName=Application.StartupPath+"\\HelpPRINOTRA.chm";
		Console.WriteLine("filename="+FileName);
		try
		{
			System.Diagnostics.Process.Start("hh.exe",FileName);
		}
		catch(System.Exception)	
		{
			try
			{
				Help.ShowHelp(this,FileName,HelpNavigator.TableOfContents);
			}
			catch (System.Exception Error)
			{
				MessageBox.Show(Error.Message,"HH.exe not found to run help file.",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
	}

	/// <summary>
	/// The About, License and Tip of the Day dialogs are all modal.
	/// </summary>
	public void AboutAlriMex_Clicked(object obj,EventArgs e)
	{
		AboutAlriMex ab=new AboutAlriMex();
		ab.ShowDialog();
	}

	public void License_Clicked(object obj,EventArgs e)
	{
		License lic=new License();
		lic.ShowDialog();
	}

	public void TipOfTheDay_Clicked(object obj,EventArgs e)
	{
        TipOfTheDay totd = new TipOfTheDay();
		totd.ShowDialog();
	}
	/// <summary>
	/// Closing this form ends the program, which is why navigation handlers hide it instead.
	/// </summary>
	protected override void OnClosed(EventArgs e)
	{
		Application.Exit();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		Pen p = new Pen(Color.DarkBlue,1);
		p.DashStyle=System.Drawing.Drawing2D.DashStyle.Solid;
		g.DrawLine(p,0,5,500,5);
		p.Dispose();
		base.OnPaint(e);
	}

	#endregion
	/// <summary>
	/// components is created in the constructor and released here when disposing.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing)
			if(components != null)
				components.Dispose();
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Builds a status bar: help text that takes the spare width, then date and time panels sized
	/// to their contents. A one-second timer refreshes the date and time.
	/// </summary>
	private void GetStatusBar()
	{
		sb=new StatusBar();
		sb.Parent=this;
		sb.ShowPanels=true;
		sbpMenuHelp=new StatusBarPanel();
		sbpMenuHelp.Text="For Help, Press Ctrl+H. To run, press Ctrl+R";
		sbpMenuHelp.AutoSize=StatusBarPanelAutoSize.Spring;
		sbpMenuHelp.BorderStyle=StatusBarPanelBorderStyle.Sunken;
		sbpDate=new StatusBarPanel();
		sbpDate.AutoSize=StatusBarPanelAutoSize.Contents;
		sbpTime=new StatusBarPanel();
		sbpTime.AutoSize=StatusBarPanelAutoSize.Contents;
		sb.Panels.AddRange(new StatusBarPanel[]{sbpMenuHelp,sbpDate,sbpTime});	
		
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Tick += new EventHandler(TimerOnTick);
		timer.Interval=1000;
		timer.Start(); 
	}

	/// <summary>
	/// Uses the current culture's short date and time formats; the panels stay empty until the
	/// first tick, about a second after start.
	/// </summary>
	private void TimerOnTick(Object obj,EventArgs e)
	{
		DateTime dt=DateTime.Now;
		sbpDate.Text=dt.ToShortDateString();
		sbpTime.Text=dt.ToShortTimeString();
	}
	
	/// <summary>
	/// Sets the tab order for the main entry fields among the panel's controls; index 3 is left
	/// unused, and other controls keep their default tab indexes.
	/// </summary>
	private void IndexAllTextBoxes()
	{
		CbUnits.TabIndex=0; 
		TbGasFlow.TabIndex=1; 
		TbStmPressure.TabIndex=2; 
		TbWaterInletTemp.TabIndex=4; 
		TbGasInletTemp.TabIndex=5; 
		TbGasOutletTemp.TabIndex=6; 
		TbTitle.TabIndex=7; 
	}
	
    /// <summary>
    /// Status bar parts created in GetStatusBar; the date and time panels are refreshed by
    /// TimerOnTick.
    /// </summary>
    private System.Windows.Forms.StatusBarPanel sbpDate;
    private System.Windows.Forms.StatusBarPanel sbpTime;
    private System.Windows.Forms.StatusBarPanel sbpMenuHelp;
    private System.Windows.Forms.StatusBar sb;
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Menu items assigned in NewProjMenuWG; miFile there is a local variable, not this field.
	/// </summary>
	public System.Windows.Forms.MenuItem miFile;
	public System.Windows.Forms.MenuItem miNewProject;
	public System.Windows.Forms.MenuItem miOpenProject;
	public System.Windows.Forms.MenuItem miSave;
	public System.Windows.Forms.MenuItem miPrint;
	public System.Windows.Forms.MenuItem miViewDesignReports;
	public System.Windows.Forms.MenuItem miAddFuel;
    public System.Windows.Forms.MenuItem miTipOfTheDay;
	public System.Windows.Forms.MenuItem miHelp;
	public System.Windows.Forms.MenuItem miExit;
	public	System.Windows.Forms.MainMenu mainMenu;
	/// <summary>
	/// Parent of nearly every control; controls are added to and removed from this panel to show or
	/// hide them.
	/// </summary>
	public System.Windows.Forms.Panel panel;
	
}
}
