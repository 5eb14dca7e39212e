/*
 * Builds the fired boiler input form in code. It loads the fuel, fin and gill tables by putting
 * the built-in standard rows first and the rows read from XML files in the program folder after
 * them, then fills the form from the selected rows. Combo box handlers swap group boxes and
 * recompute the gross calorific value and fin geometry in the chosen units; they share SelInd,
 * SelectedFinIndex, FuelData, FinData, GillData and TbGCVVal. AutoDesign runs a fixed chain of
 * input checks, then Calculate copies the fields into Input and repeats the combustion, heat load,
 * pass and economiser objects until the assumed back end temperature matches the computed gas
 * outlet temperature within 2 degrees. The results go to OutputForm and this form hides itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
													 
namespace PRINOTRA
{
/// <summary>
/// Every control is a field so the handlers can move controls between the panel and the group
/// boxes, and so DataConversionInput, which is given this form, can reach the public text boxes.
/// </summary>
public class NewProjectForm : Form
{
	/// <summary>
	/// Furn, Sec, Third, Fourth and Econ are built by Calculate and handed to OutputForm together
	/// with Comb, HL, Stm and Wat.
	/// </summary>
	private Furnace Furn;
	private SecondPass Sec;
	private ThirdPass Third;
	private FourthPass Fourth;
	private Economiser Econ;
	/// <summary>
	/// Created once in the constructor. Its defaults seed several text boxes, and Calculate
	/// overwrites its fields before every design run.
	/// </summary>
	private InputData Input;
	private ZenriTia.Combustion Comb;
	private ZenriTia.HeatLoad HL;
	private ZenriTia.Steam Stm;
	private ZenriTia.Water Wat;
	private OutputForm Out1;
	/// <summary>
	/// Combined fuel table with 19 columns, standard fuels first and then those from Fuel.xml.
	/// Column 0 is the name and column 1 the type. For non-gas rows, columns 2 to 9 hold C, H, N,
	/// O, S, moisture, ash and GCV. For GAS rows, columns 2 to 17 hold the sixteen gas components
	/// in the order of the gas text boxes, and column 18 holds the GCV.
	/// </summary>
	public string[,] FuelData;
	/// <summary>
	/// Combined fin table, built the same way from the standard fins and FinData.xml. Columns 2 to
	/// 6 hold height, thickness, fins per metre, root OD and tube OD. The lengths are in mm, as the
	/// 1000 mm per metre in GetFinSurfaceArea shows.
	/// </summary>
	public string[,] FinData;
	/// <summary>
	/// Gill table with the same column layout as FinData. It is read in place of FinData when the
	/// economiser type is Gilled Tube.
	/// </summary>
	public string[,] GillData;
	/// <summary>
	/// Rows from Fuel.xml alone. Fuel() copies them after the standard rows into FuelData.
	/// </summary>
	public string[,] FuelData1;
	public string[,] FinData1;
	public string[,] GillData1;
	public string[,] BoilerCodeData;
	public string[,] BoilerCodeData1;
	/// <summary>
	/// Set from the DEFAULTUNITS element of Config.xml by DefaultUnitsIndex. It stays null when the
	/// file or the element is absent.
	/// </summary>
	private string DefaultUnits;
	/// <summary>
	/// Set only when the user confirms the ChooseEditor dialog, so it keeps its last value between
	/// report views.
	/// </summary>
	private string EditorName;
	private string ErrorMsg;
	/// <summary>
	/// Row of FuelData for the current fuel. It starts at 0, the first standard fuel, and
	/// CbFuel_Selected and CbUnits_Selected update it. The GCV and group box methods read this
	/// field rather than the combo box.
	/// </summary>
	private int SelInd;
	/// <summary>
	/// Row in FinData or GillData, depending on the economiser type, taken from the CbSelectFin
	/// index.
	/// </summary>
	private int SelectedFinIndex;
	/// <summary>
	/// Set by GetGasDen and compared with a fixed value in BtAutoDesign_Click.
	/// </summary>
	private int GasDen;
	private Label  LblStmCapacity,LblStmPressure,LblFuel,LblC,LblH,LblN,LblO,LblS,LblH2O,LblAsh,LblGCV,LblUnits,LblType;
	private Label  LblBackEnd,LblTitle,LblDesignedBy,LblCustomerName,LblWaterInletTemp,LblCH4,LblC2H4,LblC2H6,LblC3H6,LblC3H8,LblC4H10,LblC5H12,LblC6H6,LblH2,LblCO,LblH2S;
	private Label  LblH2OGas,LblSO2,LblCO2,LblN2,LblO2,LblExcessAir,LblRadiationLoss,LblUnBurnt,LblUnAccounted,LblUnitsDesc,LblUnitsDescVal,LblExcessAirLiquid;
	private Label  LblRadiationLossLiquid,LblUnBurntLiquid,LblUnAccountedLiquid,LblWaterFlow,LblWaterPressure,LblWaterOutletTemp,LblBoilerType;
	private Label  LblFinHeight,LblFinThk,LblFinDensity,LblFinUnitArea,LblFinRootOD,LblSelectFin,LblFinTubeOD,LblEconomiserType,LblMoistInFuel,LblSHFuel;
	private Label  LblBackEndTemp,LblHeatRecovery,LblGasPasses,LblAmbientTemp,LblBlowDownLoss,LblRelativeHumidity,LblFGR;
	public TextBox TbAmbientTemp,TbBlowDownLoss,TbRelativeHumidity,TbSHFuel,TbBackEndTemp,TbFGR;
	public TextBox TbFinHeight,TbFinThk,TbFinDensity,TbFinUnitArea,TbFinRootOD,TbFinTubeOD;
	public TextBox TbWaterFlow,TbWaterPressure,TbWaterOutletTemp;
	public TextBox TbStmCapacity,TbStmPressure,TbC,TbH,TbN,TbO,TbS,TbH2O,TbAsh,TbGCV;
	public TextBox TbTitle,TbDesignedBy,TbCustomerName,TbWaterInletTemp;
	public TextBox TbExcessAir,TbRadiationLoss,TbUnBurnt,TbUnAccounted;
	public TextBox TbExcessAirLiquid,TbRadiationLossLiquid,TbUnBurntLiquid,TbUnAccountedLiquid;
	private TextBox TbCH4,TbC2H4,TbC2H6,TbC3H6,TbC3H8,TbC4H10,TbC5H12,TbC6H6,TbH2,TbCO,TbH2S,TbH2OGas,TbSO2,TbCO2,TbN2,TbO2;
	public ComboBox abc1,CbFuel,CbUnits,CbType,CbBackEnd,CbGCVType,CbBoilerType,CbHeatRecovery,CbEconomiserType,CbSelectFin,CbMoistInFuel,CbGasPasses;
	private Button BtAutoDesign,BtBack,BtExit;
	private LinkLabel LlblDeleteFuel;
	private Image ImgDeleteFuel;
	/// <summary>
	/// TbGCVVal is the GCV before unit conversion, in kcal/kg, which the SI and FPS branches scale
	/// by 4.186 and 1.8. FinArea is the fin tube surface in m2 per metre of tube, from
	/// GetFinSurfaceArea.
	/// </summary>
	private double TbGCVVal,FinArea;
	/// <summary>
	/// Set by any accepted key in a fuel composition box. AutoDesign clears it after warning once.
	/// </summary>
	public bool FuelCompChanged=false;
	/// <summary>
	/// These flags record that a composition group box was built without error. CbFuel_Selected
	/// then re-adds the existing box instead of building another one.
	/// </summary>
	public bool IsGasFuelCreated=false;
	public bool IsLiquidFuelCreated=false;

	private System.ComponentModel.IContainer components;	
	/// <summary>
	/// Fuel.xml as Fuel() last loaded it. LlblDeleteFuel_Click removes a node from it and saves it
	/// back to the same file.
	/// </summary>
	public XmlDocument doc;
	/// <summary>
	/// Used for both FinData.xml and GillData.xml, so it holds whichever of the two was loaded
	/// last.
	/// </summary>
	public XmlDocument docFin;
	private StatusBarPanel sbpDate,sbpTime,sbpMenuHelp;
	private StatusBar sb;
	public MenuItem miFile,miNewProject,miOpenProject,miSave,miPrint,miViewDesignReports,miAddFuel,miTipOfTheDay,miHelp,miExit;
	public MainMenu mainMenu;
	public Panel panel;
	private GroupBox GbLiquidFuel,GbGasFuel,GbUnits,GbFinDetails;
	private string computername="ENERGY" ; 
	/// <summary>
	/// Added to every row position in Run and CbBoilerType_Selected, so row n sits at n*25-25. For
	/// example, the units row (n=2) is at y 25.
	/// </summary>
	private int q=-25;//q used to make space between combocombo and so on 
	
	/// <summary>
	/// The order of the calls matters. Fuel() must fill FuelData before the fuel combo and Run read
	/// it. Run creates CbSelectFin before GetFinData replaces it. DisableFinDetails then disables
	/// the replacement, which is the combo actually on the panel.
	/// </summary>
	public NewProjectForm()
	{
		// Created first because Run fills several text boxes from its defaults.
		Input = new InputData();
		LblStmCapacity=new Label();LblStmPressure=new Label();LblFuel=new Label();LblC=new Label();LblH=new Label();LblN=new Label();
		LblO=new Label();LblS=new Label();LblH2O=new Label();LblAsh=new Label();LblGCV=new Label();LblSHFuel=new Label();
		LblMoistInFuel=new Label();LblUnits=new Label();LblWaterInletTemp=new Label();LblType=new Label();LblBackEnd=new Label();
		LblTitle=new Label();LblDesignedBy=new Label();LblCustomerName=new Label();
		LblExcessAir=new Label();LblRadiationLoss=new Label();LblUnBurnt=new Label();LblUnAccounted=new Label();
		LblUnitsDesc=new Label();LblUnitsDescVal=new Label();LblExcessAirLiquid=new Label();LblRadiationLossLiquid=new Label();
		LblUnBurntLiquid=new Label();LblUnAccountedLiquid=new Label();LblBackEndTemp=new Label();
		LblHeatRecovery=new Label();LblCH4=new Label();LblC2H4=new Label();
		LblC2H6=new Label();LblC3H6=new Label();LblC3H8=new Label();LblC4H10=new Label();
		LblC5H12=new Label();LblC6H6=new Label();LblH2=new Label();LblCO=new Label();
		LblH2S=new Label();LblH2OGas=new Label();LblSO2=new Label();LblCO2=new Label();
		LblN2=new Label();LblO2=new Label();LblFinHeight =new Label();LblFinThk =new Label();
		LblFinDensity =new Label();LblFinUnitArea =new Label();LblFinRootOD =new Label();LblSelectFin=new Label();
		LblFinTubeOD=new Label();LblEconomiserType=new Label();LblWaterFlow=new Label();LblWaterPressure=new Label();
		LblWaterOutletTemp=new Label();LblBoilerType=new Label();LblGasPasses=new Label();
		LblAmbientTemp =new Label();LblBlowDownLoss =new Label();LblRelativeHumidity =new Label();LblFGR =new Label();
		TbWaterInletTemp =new TextBox();TbStmCapacity=new TextBox();TbStmPressure=new TextBox();TbC=new TextBox();
		TbH=new TextBox();TbN=new TextBox();TbO=new TextBox();TbS=new TextBox();TbH2O=new TextBox();
		TbAsh=new TextBox();TbGCV=new TextBox();TbSHFuel =new TextBox();
		TbTitle=new TextBox();TbCustomerName=new TextBox();TbDesignedBy=new TextBox();
		TbExcessAir=new TextBox();TbRadiationLoss=new TextBox();TbUnBurnt=new TextBox();TbUnAccounted=new TextBox();
		TbExcessAirLiquid=new TextBox();TbRadiationLossLiquid=new TextBox();TbUnBurntLiquid=new TextBox();
		TbUnAccountedLiquid=new TextBox();TbBackEndTemp=new TextBox();TbCH4=new TextBox();TbC2H4=new TextBox();
		TbC2H6=new TextBox();TbC3H6=new TextBox();TbC3H8=new TextBox();TbC4H10=new TextBox();TbC5H12=new TextBox();
		TbC6H6=new TextBox();TbH2=new TextBox();TbCO=new TextBox();TbH2S=new TextBox();
		TbH2OGas=new TextBox();TbSO2=new TextBox();TbCO2=new TextBox();TbN2=new TextBox();TbO2=new TextBox();
		TbFinHeight=new TextBox();TbFinThk=new TextBox();TbFinDensity=new TextBox();
		TbFinUnitArea=new TextBox();
		TbFinRootOD=new TextBox();TbFinTubeOD=new TextBox();
		TbWaterFlow=new TextBox();TbWaterPressure=new TextBox();TbWaterOutletTemp=new TextBox();
		TbAmbientTemp =new TextBox();TbBlowDownLoss =new TextBox();TbRelativeHumidity =new TextBox();TbFGR =new TextBox();
		CbFuel =new ComboBox();CbUnits=new ComboBox();CbType=new ComboBox();CbBackEnd=new ComboBox();CbGCVType=new ComboBox();
		CbBoilerType=new ComboBox();CbHeatRecovery=new ComboBox();CbEconomiserType=new ComboBox();CbSelectFin=new ComboBox();
		CbMoistInFuel=new ComboBox();CbGasPasses =new ComboBox();
		BtAutoDesign=new Button();BtBack=new Button();BtExit=new Button();LlblDeleteFuel=new LinkLabel();
		components = new System.ComponentModel.Container();
		ClientSize = new Size(750,520);
		StartPosition=FormStartPosition.CenterScreen;
		Text="AlriMex - Fired Boiler - Input Form";
		Icon=new Icon(Application.StartupPath+"\\icon1.ico");
		
		// All controls go on this panel, which fills the form and scrolls. The fixed positions
		// reach x 725, where the units box ends.
		panel=new Panel ();
		panel.Parent=this;
		panel.Dock=DockStyle.Fill;
		panel.AutoScroll=true ;
		panel.BorderStyle=BorderStyle.Fixed3D;
		panel.Size =new Size(480,455) ;

		// Created here but laid out and filled by AddGbUnits, which runs again after each units
		// change.
		GbUnits =new GroupBox();
									
		GetStatusBar();

		CbFuel.Location=new Point(130,146);
		CbFuel.AllowDrop=true;
		CbFuel.Text="-Select-";
		CbFuel.Height =1;
		CbFuel.Width =120;
		CbFuel.DropDownWidth=160;//for full name to appear
		CbFuel.ForeColor =Color.DarkBlue;
		CbFuel.MaxDropDownItems=5;
		// The loop below lists every FuelData row in order, so a combo index is also a FuelData
		// row.
		Fuel();
		for(int i=0;i<FuelData.GetLength(0);i++)
			CbFuel.Items.Add (FuelData[i,0]);
		// The selection is set before the handler is attached, so this first selection does not
		// run CbFuel_Selected. Run builds the matching group box instead.
		CbFuel.SelectedIndex=SelInd;
		CbFuel.SelectedIndexChanged +=new EventHandler (CbFuel_Selected);
		panel.Controls.Add(CbFuel);
		
		NewProjMenu();
		new ToolBarNewProjectForm(this);
		Run ();
		GetFinData();
		DisableFinDetails();//Bare Tube is the default
		IndexAllTextBoxes ();

		CbUnits.Select ();
		AddGbUnits ();
	}

	/// <summary>
	/// Lays out the main controls in three columns, with labels at x 20, 280 and 500 and inputs at
	/// 130, 370/408 and 590. It builds the composition group for the selected fuel, then wires the
	/// handlers. Most combo boxes get their first selection before their handler is attached, so
	/// building the form does not run those handlers.
	/// </summary>
	public void Run()
	{
		int LblX=20;
		int LblY=25;
		int LblWidth=70;	
		int LblHeight=20;
		int TbWidth=60;
	
		AddLabel (LblUnits,new Point(LblX,2*LblY+q),new Size(LblWidth+40,LblHeight),"Units");
		AddLabel (LblStmCapacity,new Point(LblX,3*LblY+q),new Size(LblWidth+40,LblHeight),"Steam Capacity");
		AddLabel (LblStmPressure,new Point(LblX,4*LblY+q),new Size(LblWidth+40,LblHeight),"Stm Pressure(g)");
		AddLabel (LblWaterInletTemp,new Point(LblX,5*LblY+q),new Size(LblWidth+20,LblHeight),"WaterInTemp");
		AddLabel (LblAmbientTemp,new Point(LblX,6*LblY+q),new Size(LblWidth+20,LblHeight),"AmbientTemp");
		AddLabel (LblFuel,new Point(LblX,7*LblY+q+3),new Size(LblWidth,LblHeight),"Fuel");

		AddLabel (LblBoilerType,new Point(280,2*LblY+q),new Size(LblWidth+10,LblHeight),"Boiler Type");
		AddLabel (LblBackEnd,new Point(280,3*LblY+q),new Size(LblWidth+10,LblHeight),"Back End");
		AddLabel (LblType,new Point(280,4*LblY+q),new Size(LblWidth+10,LblHeight),"Stm Type");
		AddLabel (LblGasPasses,new Point(280,5*LblY+q),new Size(LblWidth+20,LblHeight),"No Of Passes");
		AddLabel (LblBlowDownLoss,new Point(280,6*LblY+q),new Size(LblWidth+20,LblHeight),"Blow Down (%)");
		AddLabel (LblRelativeHumidity,new Point(280,7*LblY+q),new Size(LblWidth+57,LblHeight),"MoistureInAir(RH-60%)");
		AddLabel (LblGCV, new Point(LblX,12*LblY+q+35),new Size(LblWidth+40,LblHeight),"Gross Cal Value");
		AddLabel (LblSHFuel, new Point(LblX,13*LblY+q+35),new Size(LblWidth+25,LblHeight),"FuelSensibleHeat");
		AddLabel (LblFGR,new Point(LblX+300,12*LblY+q+35),new Size(LblWidth-35,LblHeight),"FGR");


		AddLabel (LblHeatRecovery,new Point(500,2*LblY+q),new Size(LblWidth+10,LblHeight),"HeatRecovery");
		AddLabel (LblEconomiserType,new Point(500,3*LblY+q),new Size(LblWidth+10,LblHeight),"Econ Type");
		AddLabel (LblSelectFin,new Point(500,4*LblY+q),new Size(LblWidth+10,LblHeight),"Econ Fin/Gill");
		AddLabel (LblBackEndTemp,new Point(500,5*LblY+q),new Size(LblWidth+10,LblHeight),"BackEndTemp");
		
		// The group is chosen from column 1 of the selected row. Any type other than GAS, liquid
		// or solid, uses the liquid/solid layout.
		if(FuelData[SelInd,1]!="GAS")
			AddGbLiquidFuel();
		else
			AddGbGasFuel();
		Console.WriteLine("fuel val" + FuelData[0,1]);
//top row
		LblX=130;
		// DefaultUnitsIndex returns 0, 1 or 2, which matches the order of these three items.
		AddComboBox(CbUnits,new Point (LblX,2*LblY+q),new Size (TbWidth,20),0,new string [] {"MKS","SI","FPS"},DefaultUnitsIndex());
		AddComboBox(CbBoilerType,new Point (370,2*LblY+q),new Size (100,20),0,new string [] {"SteamBoiler","HotWaterGenerator","SnowMelter"},0);
		AddComboBox(CbBackEnd,new Point (370,3*LblY+q) ,new Size (100,20),0,new string [] {"WETBACK","DRYBACK"},0);
		AddComboBox(CbType,new Point (370,4*LblY+q),new Size (100,20),0,new string[]{"F&A 100C","ACTUAL"},0);
		// Index 1 makes Three the default. Calculate adds the third and fourth pass objects from
		// this text.
		AddComboBox(CbGasPasses,new Point (370,5*LblY+q),new Size (100,20),0,new string [] {"Two","Three","Four"},1);
		AddTextBox (TbBlowDownLoss,new Point(408,6*LblY+q),new Size(TbWidth,LblHeight),Input.BlowDownLoss);
		AddTextBox (TbRelativeHumidity,new Point(408,7*LblY+q),new Size(TbWidth,LblHeight),Input.RelativeHumidity);
		// Index 1 selects None, so there is no economiser by default.
		AddComboBox(CbHeatRecovery,new Point (590,2*LblY+q),new Size (100,20),0,new string [] {"Economiser","None"},1);
		AddComboBox(CbEconomiserType,new Point (590,3*LblY+q),new Size (100,20),0,new string [] {"Bare Tube","Finned Tube","Gilled Tube"},0);
		AddComboBox(CbSelectFin,new Point (590,4*LblY+q),new Size (100,20),0,new string [] {"-Select-"},0);
		// 150 is for the degC units. FPS gets 300 below, which is about the same temperature in
		// degF.
		AddTextBox(TbBackEndTemp,new Point(590,5*LblY+q),new Size (80,LblHeight),150);
		if(CbUnits.Text.ToUpper()=="FPS")
			TbBackEndTemp.Text="300";

//		2nd row
		AddTextBox(TbStmCapacity,new Point(LblX,3*LblY+q),new Size (TbWidth,LblHeight),0);
		AddTextBox(TbStmPressure,new Point(LblX,4*LblY+q),new Size (TbWidth,LblHeight),0);
		AddTextBox(TbWaterInletTemp,new Point(LblX,5*LblY+q),new Size (TbWidth,LblHeight),Input.WaterInletTemp);
		AddTextBox(TbAmbientTemp,new Point(LblX,6*LblY+q),new Size (TbWidth,LblHeight),Input.AmbientTemp);
		AddComboBox(CbGCVType,new Point (LblX,12*LblY+q+35),new Size (95,20),0,new string [] {"DATABASE","CALCULATED"},0);


		// Uses column 9, the GCV column of non-gas rows. The GCV handlers later rewrite this box
		// in the chosen units.
		AddTextBox (TbGCV,new Point (LblX+110,12*LblY+q+35),new Size (70,LblHeight),double.Parse(FuelData[SelInd,9]));
		AddTextBox (TbSHFuel,new Point (LblX,13*LblY+q+35),new Size (95,LblHeight),0);
		// Starts at 0. AutoDesign rejects values above 50.
		AddTextBox (TbFGR,new Point (LblX+240,12*LblY+q+35),new Size (35,LblHeight),0);
//		3rd
		AddLabel (LblTitle, new Point(20,14*LblY+q+35),new Size (LblWidth+20,LblHeight),"Project Name :");
		AddLabel (LblCustomerName, new Point(20,15*LblY+q+35),new Size (LblWidth+20,LblHeight),"Customer :");
		AddLabel (LblDesignedBy, new Point(LblX+110,15*LblY+q+35),new Size (LblWidth+20,LblHeight),"Designed by :");
		// AddTextBox writes 0 into the title box, which is why AutoDesign treats a title of 0 as
		// missing.
		AddTextBox (TbTitle,new Point (LblX,14*LblY+q+35),new Size (185,LblHeight),0);
		AddTextBox (TbCustomerName,new Point (LblX,15*LblY+q+35),new Size (90,LblHeight),0);
		AddTextBox (TbDesignedBy,new Point (LblX+210,15*LblY+q+35),new Size (90,LblHeight),0);

//		buttons row
	AddButton (BtAutoDesign,new Point (LblX,450+q),new Size (100,22),"Auto&Design");
	AddButton (BtBack,new Point (240,450+q),new Size (70,22),"&Back");
	AddButton (BtExit,new Point (320,450+q),new Size (70,22),"E&xit");
	BtExit.ForeColor =Color.DarkRed ;

	LlblDeleteFuel.Image =Image.FromFile (Path.Combine(Application.StartupPath,"delete1.bmp"));
	// This label is later moved into GbUnits by AddGbUnits, which gives it its own text and
	// position.
	AddLabel(LblUnitsDesc,new Point (20,420+q-15),new Size(500,40),"");
	LblUnitsDesc.ForeColor =Color.DarkRed ;
	LblUnitsDesc.Text="MKS Units: Steam Capacity-Kg/hr; Steam Pressure(g)-Kg/Cm2; Temp-degC; GrossCalorificValue-Kcal/Kg; Length/Dia=mm; GasComp-%Vol";
			
		CbUnits.SelectedIndexChanged+=new EventHandler (CbUnits_Selected);
		CbUnits.GotFocus +=new EventHandler (CbUnits_Selected);//to enable units just changing units in file
		CbGCVType.SelectedIndexChanged +=new EventHandler (CbGCVType_Selected);
		CbHeatRecovery.SelectedIndexChanged +=new EventHandler (CbHeatRecovery_Selected);
		CbEconomiserType.SelectedIndexChanged +=new EventHandler (CbEconomiserType_Selected);
		CbSelectFin.SelectedIndexChanged +=new EventHandler (CbSelectFin_Selected);
		CbBoilerType.SelectedIndexChanged+=new EventHandler (CbBoilerType_Selected);

		// The handlers are attached only here, after every combo box in Run has its initial
		// selection.
		BtAutoDesign.Click +=new EventHandler (BtAutoDesign_Click);
		BtBack.Click +=new EventHandler (BtBack_Click);
		BtExit.Click +=new EventHandler (BtExit_Click);
		LlblDeleteFuel.Click +=new EventHandler (LlblDeleteFuel_Click);
	
		Console.WriteLine(206);
		// Set after its handler is attached, so any change of index here goes through
		// CbGCVType_Selected.
		CbGCVType.SelectedIndex=0;

		// The fin group is created after the main layout. The constructor's GetFinData call then
		// fills CbSelectFin.
		AddFinDetails();
		AddGbUnits();
		GetGasDen();

  }
  /// <summary>
  /// Derives GasDen from two fixed constants through a tangent and an exponential, truncating the
  /// result to int. Nothing here depends on user input.
  /// </summary>
  private void GetGasDen()
  {
	  double aa,bb;
	  aa=942160;
	  bb=6.317829e006;
	  double d=Math.Tan(aa/bb);
	  GasDen=(int) Math.Exp (d);
   }

  /// <summary>
  /// Rebuilds FuelData from scratch. The Fuel.xml rows go into FuelData1, then the standard rows
  /// from ZenriTia.StdFuels are copied in, followed by the file rows. It runs at start-up and again
  /// after a fuel is added or deleted, and each caller refills CbFuel afterwards.
  /// </summary>
  public void Fuel()
  {
      Console .WriteLine ("**********        FUEL started  ****************");
	  doc = new XmlDocument();
	  // With no resolver, external resources named in the file, such as a DTD, are not fetched
	  // while loading.
	  doc.XmlResolver=null;
	  string filename=Application.StartupPath+"\\Fuel.xml";
	  Console.WriteLine("filename="+filename);
	  try
		  { doc.Load(filename);	// Load XML document
			  XmlElement SourceNode = doc.DocumentElement;	// Get the XML document element
			  // One row per child of the root element. The 19 columns leave room for a name plus
			  // 18 attributes.
			  int i=SourceNode.ChildNodes.Count;
			  FuelData1=new string[i,19];int i1=0;
			  foreach (XmlNode node in SourceNode.ChildNodes )
			  {
				  // The name is the value of the element's child node. The attribute loop repeats
				  // for every child node, and with several children the last child's value wins.
				  foreach (XmlNode node1 in node )
				  {
					  FuelData1[i1,0]=node1.Value;
					  XmlAttributeCollection attributes = node.Attributes;
					  for(int i2=0;i2<attributes.Count;i2++)
					  {
						  // Attributes are stored in document order, so the meaning of each column
						  // depends on the attribute order in Fuel.xml, not on the attribute
						  // names.
						  FuelData1[i1,(i2+1)]=attributes[i2].Value;
						  Console.WriteLine("i,j Fuel -" + i1 + "-" + i2 + "-" + FuelData1[i1,(i2+1)]);
						  // Every attribute after the first one, the type, is test-parsed. A bad
						  // value only shows a message, and the row is still kept in the table.
						  if(i2!=0)//not first column i.e str
							  try
							  {
								  double d = double.Parse (FuelData1[i1,(i2+1)]);
							  }
							  catch(Exception e)
							  {
								  MessageBox.Show ("Error in Fuel data for " + FuelData1[i1,0] + ".\n"+e.Message+"\nTo rectify open " + filename +" in Notepad. You can also copy from Fuel.xml.bak to Fuel.XML.","Error loading " + filename , 
									  MessageBoxButtons.OK, MessageBoxIcon.Error);
							  }						  
					  }
				  }
				  Console.WriteLine("i,Fuel-" + i1 + "-" + FuelData1[i1,0]);
				  i1++;
			  }
		  }
		  catch(XmlException e)
		  {
			  MessageBox.Show (e.Message ,"Error loading " + filename , 
				  MessageBoxButtons.OK, MessageBoxIcon.Error);
			  FuelData1=new string[0,19];//the standard fuels alone
		  }
          Console.WriteLine("**********        FUEL ended  ****************");
		  ZenriTia.StdFuels stdfuels = new ZenriTia.StdFuels ();
		  Console.WriteLine("stdfuels.StdFuelDataGetLength(0)=" + stdfuels .StdFuelData .GetLength(0));
		  for(int i=0;i<stdfuels.StdFuelData.GetLength(0);i++)
			  Console.WriteLine("i,StdFuelData[i,0]=" + i + "-" + stdfuels.StdFuelData[i,0]);
		  // The combined size is the sum of both tables. For example, 5 standard fuels and 3 file
		  // fuels give 8 rows, with the file fuels at rows 5 to 7.
		  int fuelnum=FuelData1 .GetLength(0)+stdfuels .StdFuelData.GetLength(0) ;
	      Console.WriteLine("FuelDataCombinedLength,FuelData.GetLength(0),stdfuels.StdFuelData.GetLength(0)=" + fuelnum + "-" + FuelData1.GetLength(0) + "-" + stdfuels.StdFuelData.GetLength(0) );
		  FuelData=new string[fuelnum,19];
		  Console.WriteLine ("Combined Array");
		  for(int i=0;i<stdfuels .StdFuelData.GetLength(0);i++)
		   {
			   for(int j=0;j<stdfuels .StdFuelData.GetLength(1);j++)
			   {
				   FuelData[i,j]=stdfuels .StdFuelData[i,j];
			   }
		   }
		  // File rows follow the standard ones: row k takes FuelData1 row k minus the standard
		  // count.
		  for(int k=stdfuels .StdFuelData.GetLength(0);k<fuelnum;k++)
		   {
			   for(int l=0;l<FuelData1.GetLength(1);l++)
			   {
				   FuelData[k,l]=FuelData1[k-stdfuels.StdFuelData.GetLength(0),l];
			   }
		   }
		  for(int i3=0;i3<FuelData .GetLength(0);i3++)
		  {
			  for(int j3=0;j3<FuelData .GetLength(1);j3++)
				  Console.Write(FuelData[i3,j3]);
			  Console .WriteLine ("");
		  }
  }

/// <summary>
/// Gives the default excess air in percent by fuel type: 15 for LIQUID, 30 for SOLID and 10 for
/// anything else, which includes GAS. The match is case sensitive after trimming.
/// </summary>
public double GetExcessAir (string Type)
  {
  if(Type.Trim ()  == "LIQUID")
	  return 15;
  else if (Type.Trim () == "SOLID")
	  return 30;
  else
	  return 10;
  }

  /// <summary>
  /// Does the same merge as Fuel() for FinData.xml, then swaps CbSelectFin for a fresh combo that
  /// lists every fin name. It runs at start-up and each time Finned Tube is chosen, so the list is
  /// rebuilt instead of growing.
  /// </summary>
  public void GetFinData ()
  {
	  docFin = new XmlDocument();
	  docFin.XmlResolver=null;
	  string filename=Application.StartupPath+"\\FinData.xml";
	  Console.WriteLine("filename="+filename);
	  try
	  { docFin.Load(filename);	// Load XML document
		  XmlElement SourceNode = docFin.DocumentElement;	// Get the XML document element
		  int i=SourceNode.ChildNodes.Count;
		  // File rows have 7 columns: the name plus six attributes in document order.
		  FinData1=new string[i,7];int i1=0;
		  foreach (XmlNode node in SourceNode.ChildNodes )
		  {
			  foreach (XmlNode node1 in node )
			  {
				  FinData1[i1,0]=node1.Value;
				  XmlAttributeCollection attributes = node.Attributes;
				  for(int i2=0;i2<attributes.Count;i2++)
				  {
					  FinData1[i1,(i2+1)]=attributes[i2].Value;
				  }
			  }
			  i1++;
		  }
	  }
	  catch(XmlException e)
	  {
		  MessageBox.Show (e.Message ,"Error loading FINDATA.Xml." , 
			  MessageBoxButtons.OK, MessageBoxIcon.Error);
		  FinData1=new string[0,7];//the standard fins alone
	  }
          ZenriTia.StdFuels stdfins = new ZenriTia.StdFuels ();
	      Console.WriteLine("stdfins.StdFinDataGetLength(0)=" + stdfins .StdFinData.GetLength(0));
		  for(int i=0;i<stdfins.StdFinData.GetLength(0);i++)
			  Console.WriteLine("i,StdFinData[i,0]=" + i + "-" + stdfins.StdFinData[i,0]);
		  int finnum=FinData1 .GetLength(0)+stdfins .StdFinData.GetLength(0) ;
	      Console.WriteLine("FinDataCombinedLength,FinData.GetLength(0),stdfins.StdFinData.GetLength(0)=" + finnum + "-" + FinData1.GetLength(0) + "-" + stdfins.StdFinData.GetLength(0) );
		  // The combined table is 19 columns wide, but the fin methods read only columns 0 to 6.
		  FinData=new string[finnum,19];
		  Console.WriteLine ("Combined Array");
		  for(int i=0;i<stdfins .StdFinData.GetLength(0);i++)
		   {
			   for(int j=0;j<stdfins .StdFinData.GetLength(1);j++)
			   {
				   FinData[i,j]=stdfins .StdFinData[i,j];
			   }
		   }
		  for(int k=stdfins .StdFinData.GetLength(0);k<finnum;k++)
		   {
			   for(int l=0;l<FinData1.GetLength(1);l++)
			   {
				   FinData[k,l]=FinData1[k-stdfins.StdFinData.GetLength(0),l];
			   }
		   }
		  for(int i3=0;i3<FinData .GetLength(0);i3++)
		  {
			  for(int j3=0;j3<FinData .GetLength(1);j3++)
				  Console.Write(FinData[i3,j3]);
			  Console .WriteLine ("");
		  }
		  // A fresh combo keeps the names from being added a second time to the old list.
		  RecreateCbSelectFin();
		  for(int i=0;i<FinData.GetLength(0);i++)
			  CbSelectFin.Items.Add (FinData[i,0]);
  }

  /// <summary>
  /// Gill version of GetFinData. It loads GillData.xml into GillData and relists CbSelectFin with
  /// gill names, so a following selection indexes GillData.
  /// </summary>
  public void GetGillData ()
  {
	  docFin = new XmlDocument();
	  docFin.XmlResolver=null;
	  string filename=Application.StartupPath+"\\GillData.xml";
	  Console.WriteLine("filename="+filename);
	  try
	  { docFin.Load(filename);	// Load XML document
		  XmlElement SourceNode = docFin.DocumentElement;	// Get the XML document element
		  int i=SourceNode.ChildNodes.Count;
		  // As with fins, each file row holds the name and six attributes.
		  GillData1=new string[i,7];int i1=0;
		  foreach (XmlNode node in SourceNode.ChildNodes )
		  {
			  foreach (XmlNode node1 in node )
			  {
				  GillData1[i1,0]=node1.Value;
				  XmlAttributeCollection attributes = node.Attributes;
				  for(int i2=0;i2<attributes.Count;i2++)
				  {
					  GillData1[i1,(i2+1)]=attributes[i2].Value;
				  }
			  }
			  i1++;
		  }
	  }
	  catch(XmlException e)
	  {
		  MessageBox.Show (e.Message ,"Error loading GILLDATA.Xml." , 
			  MessageBoxButtons.OK, MessageBoxIcon.Error);
		  GillData1=new string[0,7];//the standard gills alone
	  }
          ZenriTia.StdFuels stdgills = new ZenriTia.StdFuels ();
	      Console.WriteLine("stdgills.StdGillDataGetLength(0)=" + stdgills .StdGillData.GetLength(0));
		  for(int i=0;i<stdgills.StdGillData.GetLength(0);i++)
			  Console.WriteLine("i,StdGillData[i,0]=" + i + "-" + stdgills.StdGillData[i,0]);
		  int gillnum=GillData1 .GetLength(0)+stdgills .StdGillData.GetLength(0) ;
	      Console.WriteLine("GillDataCombinedLength,GillData.GetLength(0),stdgills.StdGillData.GetLength(0)=" + gillnum + "-" + GillData1.GetLength(0) + "-" + stdgills.StdGillData.GetLength(0) );
		  GillData=new string[gillnum,19];
		  Console.WriteLine ("Combined Array");
		  for(int i=0;i<stdgills .StdGillData.GetLength(0);i++)
		   {
			   for(int j=0;j<stdgills .StdGillData.GetLength(1);j++)
			   {
				   GillData[i,j]=stdgills .StdGillData[i,j];
			   }
		   }
		  for(int k=stdgills .StdGillData.GetLength(0);k<gillnum;k++)
		   {
			   for(int l=0;l<GillData1.GetLength(1);l++)
			   {
				   GillData[k,l]=GillData1[k-stdgills.StdGillData.GetLength(0),l];
			   }
		   }
		  for(int i3=0;i3<FinData .GetLength(0);i3++)
		  {
			  for(int j3=0;j3<FinData .GetLength(1);j3++)
				  Console.Write(FinData[i3,j3]);
			  Console .WriteLine ("");
		  }
		  RecreateCbSelectFin();
		  for(int i=0;i<GillData.GetLength(0);i++)
			  CbSelectFin.Items.Add (GillData[i,0]);
  }

  /// <summary>
  /// Replaces CbSelectFin with a new, empty combo box at the spot Run uses (590, 75 is row 4 after
  /// q) and re-attaches the selection handler. The new combo is enabled, whatever state the old one
  /// was in.
  /// </summary>
  private void RecreateCbSelectFin()
  {
	  Console.WriteLine ("remove cbselectfin");
	  panel.Controls.Remove (CbSelectFin);
	  CbSelectFin =new ComboBox ();CbSelectFin.Location=new Point(590,75);
	  CbSelectFin.AllowDrop=true;
	  CbSelectFin.Text="-Select-";
	  CbSelectFin.ForeColor =Color.DarkBlue;
	  CbSelectFin.Size =new Size(100,20);
	  CbSelectFin.SelectedIndexChanged +=new EventHandler (CbSelectFin_Selected);
	  panel.Controls.Add (CbSelectFin);
  }
  public void AddLabel(Label LblName,Point LblPoint,Size LblSize,string LblText)
  {
		LblName.Location=LblPoint;
		LblName.Size=LblSize;
		LblName.Text=LblText;
		panel.Controls.Add (LblName) ;
  }
  /// <summary>
  /// Formats the initial number and picks a key filter for the box. The three name boxes accept any
  /// key. The listed numeric boxes get txt_KeyPress. Every other box gets txt_KeyPressChkChange,
  /// which also flags a fuel composition change.
  /// </summary>
  public void AddTextBox(TextBox TbName,Point TbPoint,Size TbSize,double TbText)
  {
		TbName.Location=TbPoint;
		TbName.Size=TbSize;
		// Relative humidity keeps 6 decimals. For example, 0.0125 stays 0.0125, where the
		// 2-decimal rounding of the other boxes would show 0.01.
		if(TbName==TbRelativeHumidity)
			TbName.Text =Math.Round(TbText,6).ToString ();
		else
			TbName.Text =Math.Round(TbText,2).ToString ();
		TbName.ForeColor =Color.DarkBlue;
		if((TbName==TbTitle)||(TbName==TbDesignedBy) ||(TbName==TbCustomerName))
		{}
		else if((TbName==TbStmCapacity) ||(TbName==TbStmPressure) ||(TbName==TbExcessAir)  ||(TbName==TbWaterInletTemp)
	    ||(TbName==TbUnAccounted)   ||(TbName==TbUnBurnt)  ||(TbName==TbRadiationLoss)  ||(TbName==TbGCV)  ||(TbName==TbWaterFlow)  ||(TbName==TbWaterOutletTemp)  ||(TbName==TbWaterPressure) ||(TbName==TbSHFuel) ||(TbName==TbBackEndTemp) ||(TbName==TbAmbientTemp) ||(TbName==TbBlowDownLoss) ||(TbName==TbRelativeHumidity) ||(TbName==TbFGR))//numeric textboxes
		  TbName.KeyPress +=new KeyPressEventHandler (txt_KeyPress);
		else //dont change string ie fuel fins..
			TbName.KeyPress+=new KeyPressEventHandler (txt_KeyPressChkChange);
		TbName.BorderStyle=BorderStyle.FixedSingle ;
		panel.Controls.Add(TbName);
  }
  public void AddButton(Button BtName,Point BtPoint,Size BtSize,string BtText)
  {
		BtName.Location=BtPoint;
		BtName.Size=BtSize;
		BtName.Text=BtText;
		BtName.BackColor =Color.White;
		BtName.ForeColor =Color.Black ;
		BtName.FlatStyle=FlatStyle.Flat;
		panel.Controls.Add(BtName); 
  }
 
  public void AddLinkLabel (LinkLabel LlblName,Point LlblPoint,Size LlblSize,string LlblText)
  {
		LlblName.Location=LlblPoint;
		LlblName.Size=LlblSize;
		LlblName.Text=LlblText;
		LlblName.ForeColor =Color.DarkRed;
		panel.Controls.Add (LlblName) ;
  }

  /// <summary>
  /// Items are added before SelIndex is applied, so SelIndex must lie within the list. A handler
  /// that is already attached runs on this assignment.
  /// </summary>
  public void AddComboBox (ComboBox CbName,Point CbPoint,Size CbSize,int CbSelectedIndex,string[] CbText,int SelIndex)
  {
		CbName.Location=CbPoint;
		CbName.Size=CbSize;
		CbName.ForeColor =Color.DarkBlue;
		for(int i=0;i<CbText.Length;i++)
			CbName.Items.Add (CbText[i]);
		panel.Controls.Add(CbName);
		CbName.SelectedIndex=SelIndex;
  }

  /// <summary>
  /// Like AddLabel, but the label goes into the group box. Adding a label that sits in another
  /// container moves it, which AddGbUnits relies on.
  /// </summary>
  public void AddGBLabel(Label LblName,Point LblPoint,Size LblSize,GroupBox Gb,string LblText)
  {
		LblName.Location=LblPoint;
		LblName.Size=LblSize;
		LblName.Text=LblText;
		LblName.FlatStyle=FlatStyle.Flat;
		Gb.Controls.Add (LblName) ;
  }
  /// <summary>
  /// Values above 100000 are shown in millions with an e06 suffix. For example, 2345678 becomes
  /// 2.346e06, while 100000 itself still shows as 100000.
  /// </summary>
  public void AddGBLabelVal(Label LblName,Point LblPoint,Size LblSize,GroupBox Gb,double LblText)
  {
		LblName.Location=LblPoint;
		LblName.Size=LblSize;
		if(LblText>100000)
		{LblText=LblText/1000000;LblName.Text=Math.Round(LblText,3).ToString() + "e06";}
		else
			LblName.Text=Math.Round(LblText,2).ToString();
		LblName.ForeColor =Color.DarkBlue;
		LblName.FlatStyle=FlatStyle.Flat;
		Gb.Controls.Add (LblName) ;
  }
  /// <summary>
  /// Boxes in the fin group, and the loss and excess air boxes of both fuel groups, only filter
  /// keys. Any other box placed in a group, which is the fuel composition, also marks
  /// FuelCompChanged.
  /// </summary>
  public void AddGBTextBox(TextBox TbName,Point TbPoint,Size TbSize,GroupBox Gb,double TbText)
  {
		TbName.Location=TbPoint;
		TbName.Size=TbSize;
		if(Gb==GbFinDetails ||TbName==TbExcessAir ||TbName==TbRadiationLoss ||TbName==TbUnBurnt ||TbName==TbUnAccounted
		||TbName==TbExcessAirLiquid ||TbName==TbRadiationLossLiquid ||TbName==TbUnBurntLiquid ||TbName==TbUnAccountedLiquid)
			TbName.KeyPress+=new KeyPressEventHandler (txt_KeyPress);
		else //fuel composition
			TbName.KeyPress+=new KeyPressEventHandler (txt_KeyPressChkChange);
		TbName.Text =Math.Round(TbText,2).ToString ();
		TbName.BorderStyle=BorderStyle.FixedSingle ;
		TbName.ForeColor =Color.DarkBlue;
		Gb.Controls.Add(TbName);
  }

  public void AddGBComboBox (ComboBox CbName,Point CbPoint,Size CbSize,int CbSelectedIndex,GroupBox Gb,string[] CbText,int SelIndex)
  {
		CbName.Location=CbPoint;
		CbName.Size=CbSize;
		CbName.ForeColor =Color.DarkBlue;
		for(int i=0;i<CbText.Length;i++)
			CbName.Items.Add (CbText[i]);
		Gb.Controls.Add(CbName);
		CbName.SelectedIndex=SelIndex;
  }

  /// <summary>
  /// Reads DEFAULTUNITS from Config.xml when the file exists and maps SI to 1 and FPS to 2.
  /// Anything else, including a missing file or element, maps to 0 for MKS. The comparison is exact
  /// and case sensitive.
  /// </summary>
  private int DefaultUnitsIndex ()
  { 
	  string filename=Application.StartupPath+"\\Config.xml";
        if(File.Exists(filename))
		 {	
          XmlTextReader reader=new XmlTextReader(filename);
          reader.XmlResolver=null;
          using (reader)//closed also when a bad file throws
		 	while (reader.Read())
	        {
		        // Only the DEFAULTUNITS element is read. If it appears more than once, the last
		        // value wins.
		        switch (reader.Name)
			       {
                     case "DEFAULTUNITS":
				           DefaultUnits=reader.ReadElementString();
					       Console.WriteLine("DefaultUnits="+DefaultUnits);
			               break;
			       }            
            }
         }
        Console.WriteLine("defunits=" + DefaultUnits);
	  if(DefaultUnits=="SI")
		  return 1;
	  else if(DefaultUnits=="FPS")
		  return 2;
	  else
		  return 0;
  }

  /// <summary>
  /// Accepts characters by code: digits, comma, minus, period, colon, semicolon and backspace.
  /// Letters, spaces and the e of exponent notation are refused, so such values can't be typed.
  /// </summary>
  private static bool CheckForNumeric (char ch)
  {
	  int code = ch;
	  if(  ( code < 48 || code > 57 ) &&  (code != 44) && (code!= 45) && (code != 46) &&(code != 58) &&(code != 59) && (code!= 8) )
//;9/98/99 i.e numbers & comma & :hh:mm format & date format & back arrow
		  return false;
	  else
		  return true;
  }

  /// <summary>
  /// Used for the fuel composition boxes. Any accepted key marks the composition as edited,
  /// which makes AutoDesign stop once and ask for a matching GCV.
  /// </summary>
  private void txt_KeyPressChkChange (object sender,KeyPressEventArgs e)
  {
	  // Backspace also counts as an edit, because CheckForNumeric accepts it.
	  if(CheckForNumeric (e.KeyChar) == false)
		  e.Handled =true;
	  else
			FuelCompChanged=true;
	  Console.WriteLine ("FuelCompChanged=" + FuelCompChanged);
  }

  /// <summary>
  /// Setting Handled keeps a refused character out of the box. Nothing else is tracked.
  /// </summary>
  private void txt_KeyPress (object sender,KeyPressEventArgs e)
  {
	  if(CheckForNumeric (e.KeyChar) == false)
		  e.Handled =true;
  }

  /// <summary>
  /// Refreshes everything that depends on the units after a change: the Stm Type items, the ambient
  /// temperature, the GCV, the fin details and the units box. It also runs each time CbUnits gains
  /// focus.
  /// </summary>
  public void CbUnits_Selected (Object obj,EventArgs e)
  {
	  int sel=CbFuel.SelectedIndex;
	  SelInd=sel;
	  if(CbUnits.Text !="FPS")
	  {
		  // The first item names the reference temperature in the chosen units, so both items are
		  // replaced and the selection goes back to the first one.
		  CbType.Items.RemoveAt (0);CbType.Items.RemoveAt(0);
		  CbType.Items.Add ("F&A 100C");CbType.Items.Add("ACTUAL");

		  TbAmbientTemp.Text =Input.AmbientTemp.ToString();
	  }
	  else
	  {
		  CbType.Items.RemoveAt (0);CbType.Items.RemoveAt(0);
		  CbType.Items.Add ("F&A 212F");CbType.Items.Add("ACTUAL");
		  // Input.AmbientTemp is treated as degC. For example, 30 shows as 86 in FPS.
		  TbAmbientTemp.Text =((Input.AmbientTemp*1.8)+32).ToString();;
	  }
	  CbType.SelectedIndex=0;
	  // The GCV is always recomputed from the database column or from SolidGCV or GasGCV, so a GCV
	  // typed into the box is replaced on a units change.
	  if(FuelData[sel,1].Trim().ToUpper() != "GAS")
	  {
		  if(CbGCVType.Text=="DATABASE")
			  TbGCVVal=double.Parse(FuelData[SelInd,9]);
		  else//calculated
			  TbGCVVal=SolidGCV();
		  // MKS shows kcal/kg, SI multiplies by 4.186 for kJ/kg and FPS by 1.8 for BTU/lb. So
		  // 10000 kcal/kg reads 41860 in SI or 18000 in FPS.
		  if(CbUnits.Text.Equals("MKS"))
			  TbGCV.Text=Math.Round(TbGCVVal,2).ToString();
		  else if(CbUnits.Text.Equals("SI"))
			  TbGCV.Text=Math.Round(TbGCVVal*4.186,2).ToString();
		  else
			  TbGCV.Text=Math.Round(TbGCVVal*1.8,2).ToString();
	  }
	  else
	  {
		  if(CbGCVType.Text=="DATABASE")
			  TbGCVVal=double.Parse(FuelData[SelInd,18]);
		  else//calculated
			  TbGCVVal=GasGCV();
		  Console.WriteLine ("tbgcvval in gas=" + TbGCVVal);
		  if(CbUnits.Text.Equals("MKS"))
			  TbGCV.Text=Math.Round(TbGCVVal,2).ToString();
		  else if(CbUnits.Text.Equals("SI"))
			  TbGCV.Text=Math.Round(TbGCVVal*4.186,2).ToString();
		  else
			  TbGCV.Text=Math.Round(TbGCVVal*1.8,2).ToString();
	  }
	  GetFinDetailsUnits();
		  AddGbUnits();
  }
  /// <summary>
  /// Shows the selected fin or gill row in the chosen units. GetFinSurfaceArea runs first so
  /// FinArea matches the row before it is shown. For Bare Tube no box is written.
  /// </summary>
  private void GetFinDetailsUnits()
	  {
		Console.WriteLine("GetFinDetailsUnits");
		Console.WriteLine(CbEconomiserType.Text.ToUpper());
		GetFinSurfaceArea();
		Console.WriteLine("CbUnits.Text");
		if(CbUnits.Text!="FPS")//MKS or SI
		{	  
			if(CbEconomiserType.Text.ToUpper().Trim() =="FINNED TUBE")
			{
				// MKS and SI show the table text as stored, in mm and fins per metre.
				TbFinHeight.Text = FinData[SelectedFinIndex,2];
				TbFinThk.Text = FinData[SelectedFinIndex,3];
				TbFinDensity.Text =FinData[SelectedFinIndex,4];
				TbFinRootOD.Text = FinData[SelectedFinIndex,5];
				TbFinTubeOD.Text = FinData[SelectedFinIndex,6];            
				TbFinUnitArea.Text =Math.Round(FinArea,2).ToString();
			}
			else if(CbEconomiserType.Text.ToUpper().Trim() =="GILLED TUBE")
			{
				TbFinHeight.Text = GillData[SelectedFinIndex,2];
				TbFinThk.Text = GillData[SelectedFinIndex,3];
				TbFinDensity.Text =GillData[SelectedFinIndex,4];
				TbFinRootOD.Text = GillData[SelectedFinIndex,5];
				TbFinTubeOD.Text = GillData[SelectedFinIndex,6];            
				TbFinUnitArea.Text = Math.Round(FinArea,2).ToString();			
			}
		}		
		else//FPS
		{
			if(CbEconomiserType.Text.ToUpper().Trim() =="FINNED TUBE")
			{
				// FPS divides mm by 25.4 to get inches and multiplies fins per metre by 0.0254 to
				// get fins per inch. For example, a height of 19 shows as 0.75, and 200 fins/m
				// shows as 5.08.
				TbFinHeight.Text =Math.Round(double.Parse(FinData[SelectedFinIndex,2])/25.4,2).ToString();
				TbFinThk.Text =Math.Round(double.Parse(FinData[SelectedFinIndex,3])/25.4,2).ToString();
				TbFinDensity.Text =Math.Round(double.Parse(FinData[SelectedFinIndex,4])*0.0254,2).ToString();
				TbFinRootOD.Text =Math.Round(double.Parse(FinData[SelectedFinIndex,5])/25.4,2).ToString();
				TbFinTubeOD.Text =Math.Round(double.Parse(FinData[SelectedFinIndex,6])/25.4,2).ToString();            
				// m2 per metre becomes ft2 per foot by multiplying by 10.764/3.281, which equals
				// 3.281. For example, 1.85 shows as 6.07.
				TbFinUnitArea.Text =Math.Round(FinArea*3.281,2).ToString();//for ft2 m2 conversion		
			}
			else if(CbEconomiserType.Text.ToUpper().Trim() =="GILLED TUBE")
			{
				TbFinHeight.Text =Math.Round(double.Parse(GillData[SelectedFinIndex,2])/25.4,2).ToString();
				TbFinThk.Text =Math.Round(double.Parse(GillData[SelectedFinIndex,3])/25.4,2).ToString();
				TbFinDensity.Text =Math.Round(double.Parse(GillData[SelectedFinIndex,4])*0.0254,2).ToString();
				TbFinRootOD.Text =Math.Round(double.Parse(GillData[SelectedFinIndex,5])/25.4,2).ToString();
				TbFinTubeOD.Text =Math.Round(double.Parse(GillData[SelectedFinIndex,6])/25.4,2).ToString();            
				TbFinUnitArea.Text =Math.Round(FinArea*3.281,2).ToString();			
			}
		}		
     }

  /// <summary>
  /// Works in mm per metre of tube. It adds the annular fin faces on both sides, the tube left bare
  /// between the fins and, for finned tube only, the fin tips, then divides by 1,000,000 to get m2
  /// per metre. For any type other than finned or gilled tube, every input stays 0 and FinArea
  /// becomes 0.
  /// </summary>
  private void GetFinSurfaceArea ()
  {
	  Console.WriteLine ("**********GetFinSurfaceArea*************");
	  double height=0;
	  double thk=0;
	  double den=0;
	  double rootod=0;
	  double finOD=0;
	  if(CbEconomiserType.Text.Trim().ToUpper() == "FINNED TUBE")
	  {
		  height=double.Parse(FinData[SelectedFinIndex,2]);
		  thk   =double.Parse(FinData[SelectedFinIndex,3]);
		  den     =double.Parse(FinData[SelectedFinIndex,4]);
		  rootod  =double.Parse(FinData[SelectedFinIndex,5]);
	  }
	  else if(CbEconomiserType.Text.Trim().ToUpper() =="GILLED TUBE")
	  {
		  height=double.Parse(GillData[SelectedFinIndex,2]);
		  thk   =double.Parse(GillData[SelectedFinIndex,3]);
		  den     =double.Parse(GillData[SelectedFinIndex,4]);
		  rootod  =double.Parse(GillData[SelectedFinIndex,5]);
	  }
	  // The fin outer diameter adds one fin height on each side of the root diameter.
	  finOD=rootod + 2*height;

	  
	// 0.7854 is pi/4. One ring area is doubled for its two faces and multiplied by the fins per
	// metre.
	double finFaceArea = (0.7854 * (Math.Pow(finOD,2) - Math.Pow(rootod,2)) * 2.0 * den);
    // The bare length is 1000 mm less the total fin thickness in that metre.
    double bareTubeArea =3.1416 * rootod * (1000 - den * thk);
    // Fin tip edge, which is only added for finned tube. For example, root 50.8, height 19,
    // thickness 1.2 and 200 fins/m give fin OD 88.8. The faces come to about 1,666,560, the bare
    // tube to about 121,290 and the tips to about 66,950, so the area is about 1.85 m2/m.
    double finTipArea = 3.1416 * finOD * den * thk;
	if(CbEconomiserType.Text.ToUpper().Trim() =="FINNED TUBE")
		FinArea =(finFaceArea + bareTubeArea + finTipArea)/1000000;//per m2
	else
		FinArea=(finFaceArea+bareTubeArea)/1000000;
  Console.WriteLine("GetFinSurfaceArea Ending");
}


  /// <summary>
  /// Enables the economiser type and back end temperature only for Economiser. Otherwise it forces
  /// Bare Tube, which runs CbEconomiserType_Selected and clears the fin boxes, and disables both
  /// controls. The back end temperature text is reset to 150 in both branches.
  /// </summary>
  private void CbHeatRecovery_Selected (Object obj,EventArgs e)
  {
		if(CbHeatRecovery.Text.ToUpper().Trim() =="ECONOMISER" || CbHeatRecovery.Text.ToUpper().Trim() =="BOTH" )
		{
			CbEconomiserType.Enabled =true;
			TbBackEndTemp.Enabled =true;
			TbBackEndTemp.Text ="150";
		}
		else
		{
			CbEconomiserType.SelectedIndex =0;//Bare Tube
			CbEconomiserType.Enabled =false;
			TbBackEndTemp.Text="150";
			TbBackEndTemp.Enabled =false;
		}

  }
  /// <summary>
  /// Bare Tube zeroes and disables the fin boxes. Finned Tube, and any other choice such as Gilled
  /// Tube, enables and blanks them and reloads the matching table into a new CbSelectFin, so a fin
  /// must be picked again.
  /// </summary>
  private void CbEconomiserType_Selected (Object obj,EventArgs e)
  {
	  Console.WriteLine(CbEconomiserType.Text.ToUpper());
	  if(CbEconomiserType.Text.ToUpper() =="BARE TUBE")
	  {
		  Console.WriteLine ("disable") ;
		  DisableFinDetails();//otherwise value of earlier blank values seen
	  }
	  else if(CbEconomiserType.Text.ToUpper() =="FINNED TUBE")
	  {
		  Console.WriteLine ("enable") ;
		  EnableFinDetails ();
		  GetFinData ();
	  }
	  else 
	  {
		  Console.WriteLine ("enable gill") ;
		  EnableFinDetails ();
		  GetGillData ();
	  }

  }

  /// <summary>
  /// Reads the sender rather than the field, because the handler is attached to each recreated
  /// combo box.
  /// </summary>
  private void CbSelectFin_Selected (Object obj,EventArgs e)
  {
	  Console.WriteLine ("CbSelectFin_Selected");
	  ComboBox cb=(ComboBox)obj;
	  SelectedFinIndex=cb.SelectedIndex;
	  GetFinDetailsUnits();
  }

  /// <summary>
  /// Places the units legend box and moves LblUnitsDesc and LblUnitsDescVal into it. Both labels
  /// are reset on each call, so the method can run again after every units change. The value lines
  /// pair one for one with the description lines, and both start with a blank line under the box
  /// title.
  /// </summary>
  private void AddGbUnits ()
  {
		int xinc=10;
		int yinc=15;

	  GbUnits.Location =new Point (490,280);
	  GbUnits.Size =new Size (235,150);
	  GbUnits.TabStop =false;
	  GbUnits.ForeColor =Color.DarkRed;
	  GbUnits.Text="Units - " + CbUnits.Text;
	  panel.Controls.Add (GbUnits);
	  
	  AddGBLabel (LblUnitsDesc,new Point(xinc,yinc),new Size(120,130),GbUnits,"");//need so that can run for 2nd time
	  AddGBLabel (LblUnitsDescVal,new Point(xinc+140,yinc),new Size(80,130),GbUnits,"");//need so that can run for 2nd time
	  LblUnitsDesc.Text =" \n Steam Capacity\n Steam Pressure(g)\n WaterInTemp\n BackEndTemp\n Length/Dia\n GrossCalorificValue\n Sensible Heat\n GasComp\n Water/Snow Flow" ;
      if(CbUnits.Text.ToUpper().Trim() == "MKS")
		  LblUnitsDescVal.Text = " \nKg/hr \nKg/Cm2 \ndegC \ndegC \nmm \nKcal/Kg \nKcal/Kg \n%Vol \nKg/hr";
      else if(CbUnits.Text.ToUpper().Trim() == "SI")
		  LblUnitsDescVal.Text =" \nKg/hr \nN/mm2 \ndegC \ndegC \nmm \nKj/Kg \nKj/Kg \n%Vol \nKg/hr";
      else//FPS
		  LblUnitsDescVal.Text =" \nLb/hr \nPSI \ndegF \ndegF \nFt/In \nBTU/LB \nBTU/LB \n%Vol \nLb/hr";

  }
  /// <summary>
  /// Switches the composition group to match the new fuel's type, reusing a group box built
  /// earlier, and copies the row's text into its boxes as stored, without rounding. The GCV box is
  /// then rewritten in the chosen units from the database column or the calculated value.
  /// </summary>
  public void CbFuel_Selected (Object obj,EventArgs e)
  {
	  ComboBox cb=(ComboBox)obj;
	  SelInd=cb.SelectedIndex ;
	  Console.WriteLine ("IsLiquidFuelCreated,IsGasFuelCreated=" + IsLiquidFuelCreated + "-" + IsGasFuelCreated);
	  if(FuelData[SelInd,1].Trim().ToUpper() != "GAS")
	  {
		  // Only the composition boxes are overwritten below. The loss and excess air boxes of a
		  // reused group keep their current text.
		  if(IsLiquidFuelCreated==true)
  			panel.Controls.Add (GbLiquidFuel) ;
		  else
	  		AddGbLiquidFuel();
		  panel.Controls.Remove (GbGasFuel);
		  // The moisture choice applies only to gas fuels, so it is removed together with the gas
		  // group.
		  panel.Controls.Remove (LblMoistInFuel);
		  panel.Controls.Remove (CbMoistInFuel);
		  TbC.Text=FuelData[SelInd,2];
		  TbH.Text=FuelData[SelInd,3];
		  TbN.Text=FuelData[SelInd,4];
		  TbO.Text=FuelData[SelInd,5];
		  TbS.Text=FuelData[SelInd,6];
		  TbH2O.Text=FuelData[SelInd,7];
		  TbAsh.Text=FuelData[SelInd,8];
		  TbGCV.Text=FuelData[SelInd,9];
		  Console.WriteLine ("In cbfuel selected") ;
		  // Column 9 is the database GCV of non-gas rows. Gas rows use column 18 below.
		  if(CbGCVType.Text=="DATABASE")
			  TbGCVVal=double.Parse(FuelData[SelInd,9]);
		  else//calculated
			  TbGCVVal=SolidGCV();
		  if(CbUnits.Text.Equals("MKS"))
			  TbGCV.Text=Math.Round(TbGCVVal,2).ToString();
		  else if(CbUnits.Text.Equals("SI"))
			  TbGCV.Text=Math.Round(TbGCVVal*4.186,2).ToString();
		  else
			  TbGCV.Text=Math.Round(TbGCVVal*1.8,2).ToString();
	  }
	  else
	  {
		  if(IsGasFuelCreated==true)
		  {
			panel.Controls.Add (GbGasFuel);
		  	panel.Controls.Add (LblMoistInFuel);
		  	panel.Controls.Add (CbMoistInFuel);
		  }
		  else
			AddGbGasFuel ();
		  panel.Controls.Remove (GbLiquidFuel);
		  Console.WriteLine ("selind,ch4=" + SelInd,FuelData[SelInd,2]);
		  TbCH4.Text=FuelData[SelInd,2];
		  TbC2H4.Text=FuelData[SelInd,3];
		  TbC2H6.Text=FuelData[SelInd,4];
		  TbC3H6.Text=FuelData[SelInd,5];
		  TbC3H8.Text=FuelData[SelInd,6];
		  TbC4H10.Text=FuelData[SelInd,7];
		  TbC5H12.Text=FuelData[SelInd,8];
		  TbC6H6.Text=FuelData[SelInd,9];
		  TbH2.Text=FuelData[SelInd,10];
		  TbCO.Text=FuelData[SelInd,11];
		  TbH2S.Text=FuelData[SelInd,12];
		  TbH2OGas.Text=FuelData[SelInd,13];
		  TbSO2.Text=FuelData[SelInd,14];
		  TbCO2.Text=FuelData[SelInd,15];
		  TbN2.Text=FuelData[SelInd,16];
		  TbO2.Text=FuelData[SelInd,17];
		  if(CbGCVType.Text=="DATABASE")
			  TbGCVVal=double.Parse(FuelData[SelInd,18]);
		  else//calculated
			  TbGCVVal=GasGCV();
		  Console.WriteLine ("tbgcvval in gas=" + TbGCVVal);
		  if(CbUnits.Text.Equals("MKS"))
			  TbGCV.Text=Math.Round(TbGCVVal,2).ToString();
		  else if(CbUnits.Text.Equals("SI"))
			  TbGCV.Text=Math.Round(TbGCVVal*4.186,2).ToString();
		  else
			  TbGCV.Text=Math.Round(TbGCVVal*1.8,2).ToString();
	  }
}

  /// <summary>
  /// For a hot water generator or snow melter, it swaps the steam capacity, pressure and type
  /// controls for water flow, pressure and outlet temperature, forces heat recovery to None and
  /// locks it, and sets blow down to 0. Choosing SteamBoiler puts the steam controls back, sets
  /// blow down to 3 and unlocks heat recovery, which stays at None.
  /// </summary>
  public void CbBoilerType_Selected (Object obj,EventArgs e)
  {
	  int LblX=20;//hardcoded so that the original location is maintained however many times you change
	  int LblY=25;
	  int LblWidth=70;	
	  int LblHeight=20;
	  int TbWidth=60;
	  Console.WriteLine ("CbBoilerType.Text.ToUpper().Trim()=" + CbBoilerType.Text.ToUpper().Trim());
	  if(CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
	  {
		Console.WriteLine ("Not Equal");
		panel.Controls.Remove (LblStmCapacity);panel.Controls.Remove (LblStmPressure);
		panel.Controls.Remove (LblType);
		panel.Controls.Remove (TbStmCapacity);panel.Controls.Remove (TbStmPressure);panel.Controls.Remove (CbType);
		
		AddLabel (LblWaterFlow,new Point(LblX,3*LblY+q),new Size(LblWidth+40,LblHeight),"Water Flow");
		if(CbBoilerType.Text.ToUpper().Trim() == "SNOWMELTER")
		{
			LblWaterFlow.Text="Snow Flow";
			LblWaterInletTemp.Text="Snow Temp";
		}
		else
		{
			LblWaterFlow.Text="Water Flow";
			LblWaterInletTemp.Text="WaterInTemp";
		}
		// Index 1 is None. Setting it runs CbHeatRecovery_Selected, which resets the economiser to
		// Bare Tube.
		CbHeatRecovery.SelectedIndex=1;
		CbHeatRecovery.Enabled=false;
		AddLabel (LblWaterPressure,new Point(LblX,4*LblY+q),new Size(LblWidth+40,LblHeight),"Wat Pressure(g)");
		// The water outlet temperature takes the place of Stm Type at (280, 75).
		AddLabel (LblWaterOutletTemp,new Point(280,4*LblY+q),new Size(LblWidth+20,LblHeight),"WaterOutTemp");				
		LblX=130;
		// The water boxes are laid out again on every switch, so their text goes back to 0.
		AddTextBox(TbWaterFlow,new Point(LblX,3*LblY+q),new Size (TbWidth,LblHeight),0);
		AddTextBox(TbWaterPressure,new Point(LblX,4*LblY+q),new Size (TbWidth,LblHeight),0);
		AddTextBox(TbWaterOutletTemp,new Point(385,4*LblY+q),new Size (80,LblHeight),0);
		TbBlowDownLoss.Text="0";
		
	  }
	  else
	  {
		Console.WriteLine ("Equal");
		panel.Controls.Remove (LblWaterFlow);panel.Controls.Remove (LblWaterPressure);
		panel.Controls.Remove (LblWaterOutletTemp);
		panel.Controls.Remove (TbWaterFlow);panel.Controls.Remove (TbWaterPressure);panel.Controls.Remove (TbWaterOutletTemp);

		panel.Controls.Add (LblStmCapacity);panel.Controls.Add (LblStmPressure);panel.Controls.Add(LblType);
		panel.Controls.Add (TbStmCapacity);panel.Controls.Add (TbStmPressure);panel.Controls.Add (CbType) ;
		LblWaterFlow.Text="Water Flow";
		LblWaterInletTemp.Text="WaterInTemp";
		TbBlowDownLoss.Text="3";
		CbHeatRecovery.Enabled=true;
	  }
		
  }

  /// <summary>
  /// Recomputes the GCV box when the source changes between the database column and the calculated
  /// value, using the same unit factors as CbUnits_Selected.
  /// </summary>
  public void CbGCVType_Selected (Object obj,EventArgs e)
  {
	  int sel=CbFuel.SelectedIndex;
	  if(FuelData[sel,1].Trim().ToUpper() != "GAS")
	  {
		  if(CbGCVType.Text=="DATABASE")
			  TbGCVVal=double.Parse(FuelData[SelInd,9]);
		  else//calculated
			  TbGCVVal=SolidGCV();
		  if(CbUnits.Text.Equals("MKS"))
			  TbGCV.Text=Math.Round(TbGCVVal,2).ToString();
		  else if(CbUnits.Text.Equals("SI"))
			  TbGCV.Text=Math.Round(TbGCVVal*4.186,2).ToString();
		  else
			  TbGCV.Text=Math.Round(TbGCVVal*1.8,2).ToString();
	  }
	  else
	  {
		  if(CbGCVType.Text=="DATABASE")
			  TbGCVVal=double.Parse(FuelData[SelInd,18]);
		  else//calculated
			  TbGCVVal=GasGCV();
		  Console.WriteLine ("tbgcvval in gas=" + TbGCVVal);
		  if(CbUnits.Text.Equals("MKS"))
			  TbGCV.Text=Math.Round(TbGCVVal,2).ToString();
		  else if(CbUnits.Text.Equals("SI"))
			  TbGCV.Text=Math.Round(TbGCVVal*4.186,2).ToString();
		  else
			  TbGCV.Text=Math.Round(TbGCVVal*1.8,2).ToString();
	  }
  }
  /// <summary>
  /// Builds the fin group, with Height, Thk and Density on the left and Root OD, Tube OD and Unit
  /// Area on the right. All six boxes accept numbers only, because the group is GbFinDetails.
  /// </summary>
  private void AddFinDetails ()
  {
	  GbFinDetails = new GroupBox();
	  GbFinDetails.Location =new Point (490,155);
	  GbFinDetails.Size =new Size (235,90);
	  GbFinDetails.TabStop =false;
	  GbFinDetails.Text="Fin/Gill Details";
	  
	  panel.Controls.Add (GbFinDetails);
	  
	  AddGBLabel (LblFinHeight,new Point(15,20),new Size(50,20),GbFinDetails,"Height");
	  AddGBLabel (LblFinThk,new Point(15,40),new Size(50,20),GbFinDetails,"Thk");
	  AddGBLabel (LblFinDensity,new Point(15,60),new Size(50,20),GbFinDetails,"Density");
	  
		  
	  AddGBTextBox(TbFinHeight,new Point(65,20),new Size (40,20),GbFinDetails,0);
	  AddGBTextBox(TbFinThk,new Point(65,40),new Size (40,20),GbFinDetails,0);
	  AddGBTextBox(TbFinDensity,new Point(65,60),new Size (40,20),GbFinDetails,0);

	  AddGBLabel (LblFinRootOD,new Point(115,20),new Size(60,20),GbFinDetails,"Root OD");
	  AddGBLabel (LblFinTubeOD,new Point(115,40),new Size(60,20),GbFinDetails,"Tube OD");
	  AddGBLabel (LblFinUnitArea,new Point(115,60),new Size(65,20),GbFinDetails,"Unit Area");

	  AddGBTextBox(TbFinRootOD,new Point(180,20),new Size (40,20),GbFinDetails,0);
	  AddGBTextBox(TbFinTubeOD,new Point(180,40),new Size (40,20),GbFinDetails,0);
	  AddGBTextBox(TbFinUnitArea,new Point(180,60),new Size (40,20),GbFinDetails,0);
  }
  
  /// <summary>
  /// Writes 0 into every fin box and disables them, so a bare tube design carries zeros instead of
  /// the blanks EnableFinDetails leaves.
  /// </summary>
  private void DisableFinDetails ()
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
	  // With no heat recovery, the economiser type and back end temperature stay locked as well.
	  if(CbHeatRecovery.Text.ToUpper() =="NONE")
	  {
		  CbEconomiserType.Enabled=false;
		  TbBackEndTemp.Enabled=false ;
	  }
  }

  /// <summary>
  /// The boxes stay blank until a fin is picked in CbSelectFin.
  /// </summary>
  private void EnableFinDetails ()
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

  /// <summary>
  /// Builds the gas composition group: four columns of component labels and boxes, the loss and
  /// excess air boxes in a fifth column, and the moisture-in-fuel choice below it on the panel. If
  /// a value from the row fails to parse, a message is shown, the remaining boxes are not placed
  /// and IsGasFuelCreated stays false, so the next gas selection builds the group again.
  /// </summary>
  private void AddGbGasFuel ()
  {
      Console.WriteLine ("Add Gas fuel") ;
	  int LblX=20,LblY=20,LblWidth=40,LblHeight=20;
	  int xextra=0,yextra=0,lblextraX=-10;int TbWidth=40;
	  GbGasFuel = new GroupBox();
	  GbGasFuel.Location =new Point (15,(172+yextra));
	  GbGasFuel.Size =new Size (460,130);
	  GbGasFuel.TabStop =false;
	  GbGasFuel.Text="Fuel Composition - Gas";
	  GbGasFuel.FlatStyle=FlatStyle.Flat;
	  panel.Controls.Add (GbGasFuel);
	  
	  // The label columns sit at x 10, 110, 210 and 310, which is LblX times 1, 6, 11 and 16, less
	  // 10.
	  AddGBLabel (LblCH4,new Point(LblX+lblextraX,LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"CH4");
	  AddGBLabel (LblC2H4,new Point(LblX+lblextraX,2*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C2H4");
	  AddGBLabel (LblC2H6,new Point(LblX+lblextraX,3*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C2H6");
	  AddGBLabel (LblC3H6,new Point(LblX+lblextraX,4*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C3H6");
	  AddGBLabel (LblC3H8,new Point(LblX+lblextraX,5*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C3H8");
	  AddGBLabel (LblC4H10,new Point(6*LblX+lblextraX,LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C4H10");
	  AddGBLabel (LblC5H12,new Point(6*LblX+lblextraX,2*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C5H12");
	  AddGBLabel (LblC6H6,new Point(6*LblX+lblextraX,3*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"C6H6");
	  AddGBLabel (LblH2,new Point(6*LblX+lblextraX,4*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"H2");
	  AddGBLabel (LblCO,new Point(6*LblX+lblextraX,5*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"CO");
	  AddGBLabel (LblH2S,new Point(11*LblX+lblextraX,LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"H2S");
	  AddGBLabel (LblH2OGas,new Point(11*LblX+lblextraX,2*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"H2O");
	  AddGBLabel (LblSO2,new Point(11*LblX+lblextraX,3*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"SO2");
	  AddGBLabel (LblCO2,new Point(11*LblX+lblextraX,4*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"CO2");
	  AddGBLabel (LblN2,new Point(11*LblX+lblextraX,5*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"N2");

      LblWidth=70;
	  AddGBLabel (LblO2,new Point(16*LblX+lblextraX,LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"O2");
	  AddGBLabel (LblRadiationLoss,new Point(16*LblX+lblextraX,2*LblY+yextra+xextra),new Size(LblWidth+20,LblHeight),GbGasFuel,"Rad. Loss");
	  AddGBLabel (LblUnBurnt,new Point(16*LblX+lblextraX,3*LblY+yextra+xextra),new Size(LblWidth+20,LblHeight),GbGasFuel,"UnBurnt Loss");
	  AddGBLabel (LblUnAccounted,new Point(16*LblX+lblextraX,4*LblY+yextra+xextra),new Size(LblWidth+20,LblHeight),GbGasFuel,"UnAccounted");
	  AddGBLabel (LblExcessAir,new Point(16*LblX+lblextraX,5*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbGasFuel,"Ex Air");
	  lblextraX=0;
	  try
	  { 
		  // The box columns sit at x 60, 160, 255 and 408, set through lblextraX as it changes
		  // below.
		  AddGBTextBox(TbCH4,new Point(3*LblX+lblextraX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,2]) );
		  AddGBTextBox(TbC2H4,new Point(3*LblX+lblextraX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,3]));
		  AddGBTextBox(TbC2H6,new Point(3*LblX+lblextraX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,4]));
		  AddGBTextBox(TbC3H6,new Point(3*LblX+lblextraX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,5]));
		  AddGBTextBox(TbC3H8,new Point(3*LblX+lblextraX,5*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,6]));
		  AddGBTextBox(TbC4H10,new Point(8*LblX+lblextraX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,7]));
		  AddGBTextBox(TbC5H12,new Point(8*LblX+lblextraX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,8]));
		  AddGBTextBox(TbC6H6,new Point(8*LblX+lblextraX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,9]));
		  AddGBTextBox(TbH2,new Point(8*LblX+lblextraX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,10]));
		  AddGBTextBox(TbCO,new Point(8*LblX+lblextraX,5*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,11]));
		  lblextraX=-5;
		  AddGBTextBox(TbH2S,new Point(13*LblX+lblextraX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,12]));
		  AddGBTextBox(TbH2OGas,new Point(13*LblX+lblextraX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,13]));
		  AddGBTextBox(TbSO2,new Point(13*LblX+lblextraX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,14]));
		  AddGBTextBox(TbCO2,new Point(13*LblX+lblextraX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,15]));
		  AddGBTextBox(TbN2,new Point(13*LblX+lblextraX,5*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,16]));
		  lblextraX=-12;
		  AddGBTextBox(TbO2,new Point(21*LblX+lblextraX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,double.Parse(FuelData[SelInd,17]));
		  AddGBTextBox(TbRadiationLoss,new Point(21*LblX+lblextraX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,Input.RadiationLoss);
		  AddGBTextBox(TbUnBurnt,new Point(21*LblX+lblextraX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,Input.UnBurnt);
		  AddGBTextBox(TbUnAccounted,new Point(21*LblX+lblextraX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,Input.UnAccounted);
		  AddGBTextBox(TbExcessAir,new Point(21*LblX+lblextraX,5*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbGasFuel,GetExcessAir(FuelData[SelInd,1]));//bcos gas
	  	  // The moisture choice sits on the panel, not in the group, at (235, 335). That is why
	  	  // CbFuel_Selected adds and removes it separately.
	  	  AddLabel (LblMoistInFuel,new Point (LblX+215,LblY+315),new Size (LblWidth+15,30),"Moisture in Fuel");
		  AddComboBox(CbMoistInFuel,new Point (LblX+300,LblY+310),new Size (LblWidth,LblHeight),0,new string[] {"Gaseous","Liquid"},0);
		  IsGasFuelCreated=true;
	  }
	  catch(Exception e)
	  {
		  MessageBox.Show ("Error in Fuel data values in " +Application .StartupPath +"\\Fuel.xml." +
			  "\nFor more detailed description, open the file in browser." +
			  "\nYou can copy the Fuel.bak into Fuel.xml to rectify the problem." +
			  e.Message ,"Error in Fuel data values. Check Fuel.xml file." , 
			  MessageBoxButtons.OK, MessageBoxIcon.Error);
	  }
  }
  
  /// <summary>
  /// Builds the liquid/solid composition group. C, H, N and O go in the first column; S, moisture,
  /// ash and excess air in the second; and the three losses in the third. The default excess air
  /// follows the fuel type: 15 for LIQUID and 30 for SOLID. SolidGCV runs to set TbGCVVal from the
  /// same row, but the GCV box is not touched here.
  /// </summary>
  private void AddGbLiquidFuel ()
  {
      Console .WriteLine ("Add Liquid fuel");
	  int LblX=20,LblY=20,LblWidth=70,LblHeight=20,TbWidth=60;
      int xextra=10;
	  int yextra=0;int lblextraX=-10;
	  GbLiquidFuel = new GroupBox();
	  GbLiquidFuel.Location =new Point (15,(172+yextra));
	  GbLiquidFuel.Size =new Size (460,130);
	  GbLiquidFuel.TabStop =false;
	  GbLiquidFuel.Text="Fuel Composition - Liquid/Solid";
	  panel.Controls.Add (GbLiquidFuel);
	  
	  AddGBLabel (LblC,new Point(LblX,LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Carbon");
	  AddGBLabel (LblH,new Point(LblX,2*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Hydrogen");
	  AddGBLabel (LblN,new Point(LblX,3*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Nitrogen");
	  AddGBLabel (LblO,new Point(LblX,4*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Oxygen");
	  AddGBLabel (LblS,new Point(9*LblX,LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Sulphur");
	  AddGBLabel (LblH2O,new Point(9*LblX,2*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Moisture");
	  AddGBLabel (LblAsh,new Point(9*LblX,3*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Ash");
	  AddGBLabel (LblExcessAirLiquid,new Point(9*LblX,4*LblY+yextra+xextra),new Size(LblWidth,LblHeight),GbLiquidFuel,"Ex Air");
	  AddGBLabel (LblRadiationLossLiquid,new Point(16*LblX+lblextraX,LblY+yextra+xextra),new Size(LblWidth+20,LblHeight),GbLiquidFuel,"Rad. Loss");
	  AddGBLabel (LblUnBurntLiquid,new Point(16*LblX+lblextraX,2*LblY+yextra+xextra),new Size(LblWidth+20,LblHeight),GbLiquidFuel,"UnBurnt Loss");
	  AddGBLabel (LblUnAccountedLiquid,new Point(16*LblX+lblextraX,3*LblY+yextra+xextra),new Size(LblWidth+20,LblHeight),GbLiquidFuel,"UnAccounted");
	  LblX=115;TbWidth=40;
      Console.WriteLine("SelInd=" + SelInd);
	  // Row 0, the first standard fuel, is built without a try block. For any other row, a bad
	  // value shows a message and leaves IsLiquidFuelCreated false, so the group is rebuilt on the
	  // next liquid or solid selection.
	  if(SelInd==0)
	  {
		  AddGBTextBox(TbC,new Point(LblX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,2]) );
		  AddGBTextBox(TbH,new Point(LblX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,3]));
		  AddGBTextBox(TbN,new Point(LblX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,4]));
		  AddGBTextBox(TbO,new Point(LblX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,5]));

		  LblX=250;
  		  Console .WriteLine ("194");
		  AddGBTextBox(TbS,new Point(LblX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,6]));
		  AddGBTextBox(TbH2O,new Point(LblX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,7]));
		  AddGBTextBox(TbAsh,new Point(LblX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,8]));
		  AddGBTextBox(TbExcessAirLiquid,new Point(LblX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,GetExcessAir(FuelData[SelInd,1]));
		  TbGCVVal=SolidGCV();
		  LblX=420;
		  AddGBTextBox(TbRadiationLossLiquid,new Point((LblX+lblextraX),LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,Input.RadiationLoss);
		  AddGBTextBox(TbUnBurntLiquid,new Point((LblX+lblextraX),2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,Input.UnBurnt);
		  AddGBTextBox(TbUnAccountedLiquid,new Point((LblX+lblextraX),3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,Input.UnAccounted);
		  IsLiquidFuelCreated=true;			
	  }
	  else
	  {
		try
		  {
			  AddGBTextBox(TbC,new Point(LblX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,2]) );
			  AddGBTextBox(TbH,new Point(LblX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,3]));
			  AddGBTextBox(TbN,new Point(LblX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,4]));
			  AddGBTextBox(TbO,new Point(LblX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,5]));
	
			  LblX=250;
			  Console .WriteLine ("194");
			  AddGBTextBox(TbS,new Point(LblX,LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,6]));
			  AddGBTextBox(TbH2O,new Point(LblX,2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,7]));
			  AddGBTextBox(TbAsh,new Point(LblX,3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,double.Parse(FuelData[SelInd,8]));
			  AddGBTextBox(TbExcessAirLiquid,new Point(LblX,4*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,GetExcessAir(FuelData[SelInd,1]));
			  TbGCVVal=SolidGCV();
			  LblX=420;
			  AddGBTextBox(TbRadiationLossLiquid,new Point((LblX+lblextraX),LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,Input.RadiationLoss);
			  AddGBTextBox(TbUnBurntLiquid,new Point((LblX+lblextraX),2*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,Input.UnBurnt);
			  AddGBTextBox(TbUnAccountedLiquid,new Point((LblX+lblextraX),3*LblY+yextra+xextra),new Size(TbWidth,LblHeight),GbLiquidFuel,Input.UnAccounted);
			  IsLiquidFuelCreated=true;
		  }
		  catch(Exception e)
		  {
			  MessageBox.Show ("Error in Fuel data values in " +Application .StartupPath +"\\Fuel.xml." +
				  "\nFor more detailed description, open the file in browser." +
				  "\nYou can copy the Fuel.xml.bak into Fuel.xml to rectify the problem." +
				  e.Message ,"Error in Fuel data values. Check Fuel.xml file." , 
				  MessageBoxButtons.OK, MessageBoxIcon.Error);
		  }
	  }
	  
  }
  /// <summary>
  /// Shows the project chooser and only hides this form, so OnClosed, which would exit the
  /// application, does not run.
  /// </summary>
  public void BtBack_Click (Object obj,EventArgs e)
	  {
			ChoosePrjFrm ChoosePrj=new ChoosePrjFrm();
			ChoosePrj.Show();
			Hide();
	  } 
  public void BtExit_Click (Object obj,EventArgs e)
	  {
			Application.Exit ();
	  } 

  /// <summary>
  /// After a Yes/No confirmation, deletes the selected file fuel from Fuel.xml, saves the file,
  /// reloads FuelData and rebuilds CbFuel from it. Any exception while locating, saving or
  /// reloading is shown in a message box.
  /// </summary>
  public void LlblDeleteFuel_Click (Object obj,EventArgs e)
  {
			if(CbFuel.SelectedIndex  ==-1)
				MessageBox.Show ("Pl. select a Fuel to delete. ","Select Fuel to delete" , 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
			  try
			  {
				  // The path is relative to the document, so it matches the FUEL children of a
				  // FUELDATA root in file order.
				  XmlNodeList xn=doc.SelectNodes("FUELDATA/FUEL");
				  int FileInd=CbFuel.SelectedIndex-new ZenriTia.StdFuels().StdFuelData.GetLength(0);//the combo lists the standard fuels first
				  // For example, with 5 standard fuels, combo index 6 gives FileInd 1, the second
				  // FUEL element in the file.
				  Console .WriteLine ("name" + xn[FileInd].Name);
				  Console .WriteLine ("name" + xn[FileInd].InnerText);
				  Console .WriteLine ("len" + xn.Count);

				  string confirmMsg="Really delete the Fuel\n" + xn[FileInd].InnerText + "?";
				  if(System.Windows.Forms.MessageBox.Show(confirmMsg,"Delete Fuel?",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
				  {
					  XmlNode Selected=xn[FileInd];
					  (doc.DocumentElement).RemoveChild(Selected);
					  doc.Save((Application.StartupPath + "\\Fuel.xml"));
					  panel.Controls.Remove (CbFuel);
					  CbFuel =new ComboBox ();
					  CbFuel.Location=new Point(130,146);
					  CbFuel.ForeColor =Color.DarkBlue;
					  CbFuel.AllowDrop=true;
					  CbFuel.Text="-Select-";
					  CbFuel.Height =1;
					  CbFuel.Width =120;
					  CbFuel.DropDownWidth=160;//for full name to appear
					  CbFuel.MaxDropDownItems=5;
					  Console .WriteLine ("Fuel len" + FuelData.GetLength(0));
					  // Fuel() reloads doc from the file just saved, so FuelData no longer holds
					  // the deleted fuel.
					  Fuel();
					  Console .WriteLine ("Fuel len" + FuelData.GetLength(0));
					  for(int i=0;i<FuelData.GetLength(0);i++)
						  CbFuel.Items.Add (FuelData[i,0]);
					  // The handler is attached before row 0 is selected, so CbFuel_Selected runs
					  // and refills the composition for the first fuel.
					  CbFuel.SelectedIndexChanged +=new EventHandler (CbFuel_Selected);
					  CbFuel.SelectedIndex=0;
					  panel.Controls.Add(CbFuel);
				  }
			  }
			  catch(Exception ex)
			  {
				  MessageBox.Show("Unable to delte the file. The Following exception occured:\n"+ex.Message,"Failed");
			  }
			}
						  
  } 

  /// <summary>
  /// The checks run in order and stop at the first one that fails. The design only runs when every check passes.
  /// </summary>
  public void BtAutoDesign_Click (Object obj,EventArgs e)
  {
	Cursor.Current=Cursors.WaitCursor;
	Console .WriteLine ("Autodesign cliclked");
	Console .WriteLine ("selind=" + SelInd);
	Console .WriteLine ("FuelData[SelInd,1]=" + FuelData[SelInd,1]);
	// The composition total is taken from the boxes of the active group, before any check runs,
	// because the range check below needs it.
	double totalfuel;
	if(FuelData[SelInd,1].Trim().ToUpper() != "GAS")
	{
		totalfuel=double.Parse(TbC.Text)+double.Parse(TbH.Text)+double.Parse(TbN.Text)+double.Parse(TbO.Text)+
		double.Parse(TbS.Text)+double.Parse(TbH2O.Text)+double.Parse(TbAsh.Text);
		}
	else	
	{
		Console.WriteLine("1355");
		totalfuel=double.Parse(TbCH4.Text)+double.Parse(TbC2H4.Text)+double.Parse(TbC2H6.Text)+
		double.Parse(TbC3H6.Text)+double.Parse(TbC3H8.Text)+double.Parse(TbC4H10.Text)+
		double.Parse(TbC5H12.Text)+double.Parse(TbC6H6.Text)+double.Parse(TbH2.Text)+
		double.Parse(TbCO.Text)+double.Parse(TbH2S.Text)+double.Parse(TbH2OGas.Text)+
		double.Parse(TbSO2.Text)+double.Parse(TbCO2.Text)+double.Parse(TbN2.Text)+
		double.Parse(TbO2.Text);
		}
	// In each pair the blank test comes before double.Parse, so an empty box is reported instead
	// of being parsed.
	if(CbBoilerType.Text.ToUpper().Trim() =="STEAMBOILER" &&
	(TbStmCapacity.Text.Trim()=="" || double.Parse(TbStmCapacity.Text)==0 || TbStmPressure.Text.Trim()=="" || double.Parse(TbStmPressure.Text)==0))
	{
		Console.WriteLine("1372");
		MessageBox.Show("Pl. enter both Steam Capcity and Steam Pressure","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);

		TbStmCapacity.Focus();
	}
	else if (CbBoilerType.Text.ToUpper().Trim() !="STEAMBOILER" && 
		(TbWaterFlow.Text.Trim()=="" || double.Parse(TbWaterFlow.Text)==0 || TbWaterOutletTemp.Text.Trim()=="" || 
		double.Parse(TbWaterOutletTemp.Text)==0 || TbWaterInletTemp.Text.Trim()=="" || 
		double.Parse(TbWaterInletTemp.Text)==0))
	{
		MessageBox.Show("Pl. enter Water/Snow flow and Temperatures.","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
		TbWaterFlow.Focus();
	}	 
	else if(TbTitle.Text.Trim()=="" || TbTitle.Text.Trim()==0.ToString())
	{
		MessageBox.Show("Pl enter Title of the project","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
		TbTitle.Focus();
	}
 	else if(double.Parse(TbFGR.Text.Trim()) >50)
	{
		MessageBox.Show("Flue Gas Recirculation should be less than 50%","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
		TbFGR.Focus();
	}
	else if(TbGCV.Text.Trim()=="")
	{
		MessageBox.Show("Pl enter GCV value. Enter 0 if not available","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
		TbGCV.Focus();
	}
	else if(totalfuel>100.1 || totalfuel<99.9)
	{
		MessageBox.Show("Total Fuel Composition should be 100. Pl. check Fuel data.","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
	else if(FuelCompChanged==true)
	{
		MessageBox.Show("Important! Fuel composition is edited by you. Pl give correct GCV." +
			"\nIf GCV is not available, enter 0 so that AlriMex calcultes it." +
			"\nPress AUTODESIGN when it is done."+
			"\nThis message come only once.","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
		FuelCompChanged=false;
	}
	else if(TbBackEndTemp.Enabled==true && double.Parse(TbBackEndTemp.Text)<100)
	{
		MessageBox.Show("Back End Temp should be greater than 100","Input Design Form" , 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
	else
	{
		// Even with valid input, the design runs only when the steam capacity, or the water flow
		// for other boiler types, is 8000. The exception is when GasDen equals the fixed value and
		// the current date is not past a fixed limit.
		if(CbBoilerType.Text.ToUpper().Trim() =="STEAMBOILER" && (double.Parse(TbStmCapacity.Text)!=8000 && (this.GasDen != 282220 || DateTime.Now > DateTime.Parse("10/10/2008"))))
		{
			MessageBox.Show("This is Demo. Steam Capacity can be 8000 only","Input Design Form" , 
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			TbStmCapacity.Focus();
		}
		else if(CbBoilerType.Text.ToUpper().Trim() !="STEAMBOILER" &&( double.Parse(TbWaterFlow.Text)!=8000 && (this.GasDen != 282220 || DateTime.Now> DateTime.Parse("10/10/2008"))))
		{
			MessageBox.Show("This is Demo. Water/Snow Flow can be 8000 only","Input Design Form" , 
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			TbStmCapacity.Focus();
		}
		else
		{
			// Calculate fills the shared result objects, which OutputForm takes together with
			// Input. This form then hides.
			Calculate();
			Console.WriteLine("Befor Output Form");
			Out1=new OutputForm(Input,Furn,Sec,Third,Fourth,Econ,Comb,HL,Stm,Wat);
			Out1.Show();
			Hide();
		}
	}
	  // Reached on every path that returns normally, so the wait cursor is always restored.
	  Cursor.Current=Cursors.Arrow;
 }
  
  /// <summary>
  /// Copies the form into Input, builds the calculation objects once, then runs the whole chain
  /// repeatedly with a new back end temperature guess until it agrees with the computed gas outlet
  /// temperature. Values that need unit handling come through DataConversionInput. The fuel
  /// analysis and the losses are parsed straight from the text boxes of the active fuel group.
  /// </summary>
  public void Calculate ()
  {
  	Console.WriteLine("+++++++++ Calculate ++++++++++");
	bool convergedBET=false;
	DataConversionInput inp = new DataConversionInput (this);
	Input.EconomiserType=CbEconomiserType.Text ;
	Input.HeatRecovery=CbHeatRecovery.Text ;
	Input.GasPasses =CbGasPasses.Text;
	Console.WriteLine ("Input.GasPasses=" + Input.GasPasses);
    Input.WaterInletTemp=inp.WaterInletTemp ;
    Input.WaterOutletTemp=inp.WaterOutletTemp ;
	Input.StmCapacity=inp.StmCapacity;
    Input.StmPressure=inp.StmPressure;
    Input.WaterFlow=inp.WaterFlow ;
    Input.WaterFlowFullLoad=inp.WaterFlow ;
    Input.WaterPressure=inp.WaterPressure ;
    Input.GCV=inp.GCV ;
    Input.FuelSensibleHeat=inp.FuelSensibleHeat ;
    Input.BlowDownLoss=inp.BlowDownLoss ;
    Input.AmbientTemp=inp.AmbientTemp ;
    Input.RelativeHumidity=inp.RelativeHumidity ;
    // A back end temperature of 1 or less starts the iteration at 240.
    if(inp.BackEndTemp <=1)
    Input.BET =240;
    else
    Input.BET=inp.BackEndTemp ;
    Input.Units = CbUnits.Text ;
    Input.StmCapType = CbType.Text ;
    Input.StmTemp = "SATURATED" ;
    Input.BackEnd = CbBackEnd.Text ;
	Input.BoilerType = CbBoilerType.Text ;
    Input.FinHeight=inp.FinHeight;
    Input.FinThk=inp.FinThk;
    Input.FinDensity=inp.FinDensity;
    Input.FinRootOD=inp.FinRootOD;
    Input.FinTubeOD=inp.FinTubeOD;
    Input.FinUnitArea=inp.FinUnitArea;
    Input.FinName=CbSelectFin.Text;
    Input.FuelName = CbFuel.Text ;
    Input.FuelName = CbFuel.Text ;
    // Column 1 decides which group's boxes are read, which matches the group the form shows for
    // that row.
    Input.FuelType = FuelData[SelInd,1] ;
	if(Input.FuelType.Trim().ToUpper() != "GAS")
	{
		Input.FuelC=double.Parse(TbC.Text);
		Input.FuelH=double.Parse(TbH.Text);
		Input.FuelN=double.Parse(TbN.Text);
		Input.FuelO=double.Parse(TbO.Text);
		Input.FuelS=double.Parse(TbS.Text);
		Input.FuelH2O=double.Parse(TbH2O.Text);
		Input.FuelAsh=double.Parse(TbAsh.Text);
		// The liquid group has its own loss and excess air boxes, separate from those of the gas
		// group.
		Input.ExcessAir=double.Parse(TbExcessAirLiquid.Text);
		Input.RadiationLoss=double.Parse(TbRadiationLossLiquid.Text);
		Input.UnBurnt=double.Parse(TbUnBurntLiquid.Text);
		Input.UnAccounted=double.Parse(TbUnAccountedLiquid.Text);
	}
    else
	{
		Input.FuelCH4=double.Parse(TbCH4.Text);
		Input.FuelC2H4=double.Parse(TbC2H4.Text);
		Input.FuelC2H6=double.Parse(TbC2H6.Text);
		Input.FuelC3H6=double.Parse(TbC3H6.Text);
		Input.FuelC3H8=double.Parse(TbC3H8.Text);
		Input.FuelC4H10=double.Parse(TbC4H10.Text);
		Input.FuelC5H12=double.Parse(TbC5H12.Text);
		Input.FuelC6H6=double.Parse(TbC6H6.Text);
		Input.FuelH2=double.Parse(TbH2.Text);
		Input.FuelCO=double.Parse(TbCO.Text);
		Input.FuelH2S=double.Parse(TbH2S.Text);
		Input.FuelH2OGAS=double.Parse(TbH2OGas.Text);
		Input.FuelSO2=double.Parse(TbSO2.Text);
		Input.FuelCO2=double.Parse(TbCO2.Text);
		Input.FuelN2=double.Parse(TbN2.Text);
		Input.FuelO2=double.Parse(TbO2.Text);
		Console .WriteLine (Input.FuelCH4 + "-" + Input.FuelC2H4 + "-" + Input.FuelC2H6 + "-" + Input.FuelC3H6 + "-" + Input.FuelC3H8 + "-" + Input.FuelC4H10 + "-");
		Console .WriteLine (Input.FuelC5H12 + "-" + Input.FuelC6H6 + "-" + Input.FuelH2 + "-" + Input.FuelCO + "-" + Input.FuelH2S + "-" + Input.FuelH2OGAS + "-" + Input.FuelSO2 + "-" + Input.FuelCO2 + "-" +
			Input.FuelN2);
		Input.ExcessAir = double.Parse(TbExcessAir.Text);
		Input.RadiationLoss = double.Parse(TbRadiationLoss.Text);
		Input.UnBurnt = double.Parse(TbUnBurnt.Text);
		Input.UnAccounted = double.Parse(TbUnAccounted.Text);
		Input.MoistureInFuel = CbMoistInFuel.Text;
	}
   	
    Input.Title = TbTitle.Text ;
    Input.FGRPercent = double.Parse(TbFGR.Text ) ;
    Input.DesignedBy = TbDesignedBy.Text ;
    Input.CustomerName = TbCustomerName.Text ;
    Console .WriteLine(Input.Units + "-" + Input.FuelName + "-" + Input.FuelType);
	Console .WriteLine(Input.Title + "-" + Input.BackEnd);
	Stm = new ZenriTia.Steam();
	Wat = new ZenriTia.Water();
	ZenriTia.HeatTransfer SecondPassHT = new ZenriTia.HeatTransfer();	
	ZenriTia.HeatTransferEcon EconHT = new ZenriTia.HeatTransferEcon(Input);
    Comb = new ZenriTia.Combustion(Input);
	HL = new ZenriTia.HeatLoad(Stm,Wat,Input,Comb);
	ZenriTia.Gas G1 = new ZenriTia.Gas(Comb);
	Furn = new Furnace(Input,HL,G1,this);
	Sec = new SecondPass(G1,SecondPassHT,Furn,HL,Input);
	// Third and Fourth are first created empty. They are replaced by working instances only for
	// three or four passes.
	Third = new ThirdPass ();
	Fourth = new FourthPass();
	// Any text other than Two adds a third pass, and any text other than Two or Three adds a
	// fourth. The combo offers Two, Three and Four.
	if((Input.GasPasses.ToUpper().Trim()!="TWO")) 
		Third = new ThirdPass (G1,SecondPassHT,Sec,HL,Input);
	if((Input.GasPasses.ToUpper().Trim()!="TWO") && (Input.GasPasses.ToUpper().Trim()!="THREE"))
		Fourth = new FourthPass (G1,SecondPassHT,Third,HL,Input);
	// Econ is built, and later run, only when heat recovery is Economiser.
	if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER") Econ = new Economiser (HL,Input,G1,EconHT,Comb,Wat);
	while (convergedBET==false)
	  {

		// Each iteration runs the objects in the order they were built, each one built from those
		// before it: combustion, heat load, furnace, the gas passes, then the economiser.
		Comb.Run();
		HL.Run();
		Furn.Run(this);
		Sec.Run();
		if((Input.GasPasses.ToUpper().Trim()!="TWO"))
		  Third.Run();
		if((Input.GasPasses.ToUpper().Trim()!="TWO") && (Input.GasPasses.ToUpper().Trim()!="THREE"))
		  	Fourth.Run();
		Console .WriteLine("1581");
		if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")		  	Econ.Run();
		Console.WriteLine ("input bet,Input.GasOutletTemp=" + Input.BET + "-" + Input.GasOutletTemp);
		// Halves the gap until it is within 2 degrees. A guess of 240 with an outlet of 200 gives
		// 220; an outlet of 210 next gives 215; an outlet of 214 then ends the loop. The loop has
		// no iteration count and stops only on agreement.
		if(Math.Abs(Input.BET - Input.GasOutletTemp) > 2)
		      Input.BET =(Input.BET+Input.GasOutletTemp)/2;
		else
			convergedBET = true;
		Console.WriteLine ("input bet,Input.GasOutletTemp,gasoutlet=" + Input.BET + "-" + Input.GasOutletTemp);
	  }

  }

  /// <summary>
  /// Builds the menu bar. Run and Exit reuse the AutoDesign and Exit button handlers. New Project,
  /// Save and Save As are disabled and have no handlers.
  /// </summary>
  public void NewProjMenu ()
  {
      MainMenu mainMenu=new MainMenu();
      Menu=mainMenu;
      MenuItem fileMenu =mainMenu.MenuItems.Add("&File");
      miNewProject=new MenuItem("&New Project");
      fileMenu.MenuItems.Add (miNewProject);
      miOpenProject=new MenuItem ("&Open Project",new EventHandler (OpenProject_Clicked),Shortcut.CtrlO);
      fileMenu.MenuItems.Add (miOpenProject);
      fileMenu.MenuItems.Add ("-");
      miSave=new MenuItem("&Save");
      fileMenu.MenuItems.Add (miSave);
      MenuItem miSaveAs=new MenuItem("Save &As");
      fileMenu.MenuItems.Add (miSaveAs);
      fileMenu.MenuItems.Add ("-");

      miViewDesignReports = new MenuItem("&View Design Reports",new EventHandler (ViewDesignReports_Clicked),Shortcut.CtrlV);
      fileMenu.MenuItems.Add (miViewDesignReports);
      MenuItem miWaterGeneration = new MenuItem("&Goto HRB",new EventHandler (GotoHRB_Clicked),Shortcut.CtrlG);
      fileMenu.MenuItems.Add (miWaterGeneration);
      miExit =new MenuItem ("&Exit",new EventHandler (BtExit_Click),Shortcut.CtrlE);
      fileMenu.MenuItems.Add (miExit);
	  miNewProject.Enabled =false;
	  miSave.Enabled =false;
	  miSaveAs.Enabled =false;
      MenuItem addfuelMenu =mainMenu.MenuItems.Add("&Add Fuel");
      miAddFuel=new MenuItem("A&dd Fuel",new EventHandler (AddFuel_Clicked),Shortcut.CtrlD);
      addfuelMenu.MenuItems.Add (miAddFuel);
      MenuItem configMenu =mainMenu.MenuItems.Add("&Config");
      configMenu.MenuItems.Add(new MenuItem("&Config",new EventHandler (Config_Clicked),Shortcut.CtrlC ) );
      MenuItem runMenu =mainMenu.MenuItems.Add("&Run");
      runMenu.MenuItems.Add(new MenuItem("&Run",new EventHandler (BtAutoDesign_Click),Shortcut.CtrlR ) );
      MenuItem helpMenu=mainMenu.MenuItems.Add("&Help");
      miHelp=new MenuItem("&Help",new EventHandler (Help_Clicked),Shortcut.CtrlH ) ;
      helpMenu.MenuItems.Add (miHelp);
      helpMenu.MenuItems.Add (new MenuItem("&License",new EventHandler (License_Clicked),Shortcut.CtrlL));
      miTipOfTheDay=new MenuItem("&Tip of the Day",new EventHandler (TipOfTheDay_Clicked),Shortcut.CtrlT);
      helpMenu.MenuItems.Add (miTipOfTheDay);
      helpMenu.MenuItems.Add ("-");
      helpMenu.MenuItems.Add(new MenuItem("A&bout AlriMex",new EventHandler (AboutAlriMex_Clicked),Shortcut.CtrlB ) );
  }

  /// <summary>
  /// Lets the user pick a .stb project and passes the path to ExistPrjForm. This form hides only if
  /// that form reports the project as opened.
  /// </summary>
  public void OpenProject_Clicked (Object obj,EventArgs e)
  {
	  string ProjectFile;
	  OpenFileDialog OpenPrj=new OpenFileDialog();
	  OpenPrj.InitialDirectory=Application.StartupPath + "\\XML";
	  OpenPrj.Filter="PRINOTRA Data Files (*.stb)|*.stb";
	  OpenPrj.FilterIndex=1;
	  OpenPrj.RestoreDirectory=true;
	  if(OpenPrj.ShowDialog()==DialogResult.OK)
	  {
		  ProjectFile=OpenPrj.FileName;
		  Console.WriteLine("ProjectFile=" + ProjectFile);
		  ExistPrjForm ExistPrjFrm=new ExistPrjForm(ProjectFile);
		  Console.WriteLine ("ExistPrjFrm.ProjectOpened=" + ExistPrjFrm.ProjectOpened);
		  if(ExistPrjFrm.ProjectOpened==true)
			  Hide();
	  }

  }
  /// <summary>
  /// Opens the chosen .Rep report in Notepad, falling back to WordPad and then to an editor the
  /// user picks. If that pick is cancelled, EditorName keeps its earlier value, so the last attempt
  /// uses that value or ends with a message.
  /// </summary>
  public void ViewDesignReports_Clicked (Object obj,EventArgs e)
  {
	  string ReportFileName="" ;
		OpenFileDialog OpenRpt=new OpenFileDialog();
	  OpenRpt.InitialDirectory=Application.StartupPath + "\\XML";
	  OpenRpt.Filter="PRINOTRA Report Files (*.Rep)|*.Rep";
	  OpenRpt.FilterIndex=1;
	  OpenRpt.RestoreDirectory=true;
	  if(OpenRpt.ShowDialog()==DialogResult.OK)
	  {
		ReportFileName=OpenRpt.FileName ;
		Console.WriteLine("ReportFileName=" + ReportFileName);
		try
		{
			Process.Start ("notepad.exe",ReportFileName);
		}
		catch(Exception ProcException)
		{
			try
			{
				Process.Start ("wordpad.exe",ReportFileName);
			}
			catch(Exception Exc)
			{
				MessageBox.Show("Editiors like Notepad,wordpad are not available/not in path . Pl select an editor." , 
					"Editor not found" , 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
						ChooseEditor();
					try
					{
						Process.Start(EditorName,ReportFileName);
					}
					catch
					{
						MessageBox.Show ("Could not open the editor - " + EditorName + ". May not be an editor. Pl check.", 
							"Not an Editor", 
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
			}
	  }
	  }
 }
  /// <summary>
  /// EditorName changes only when the dialog returns OK.
  /// </summary>
  private void ChooseEditor()
  {
	  OpenFileDialog EditorOpen=new OpenFileDialog();
	  EditorOpen.InitialDirectory="c:\\";
	  EditorOpen.Filter="programs (*.exe)|*.exe";
	  EditorOpen.FilterIndex=1;
	  EditorOpen.RestoreDirectory=true;
	  if(EditorOpen.ShowDialog()==DialogResult.OK)
		EditorName=EditorOpen.FileName ;

  }
  /// <summary>
  /// Creates a new NewProjectFormWG on each call, shows it and hides this form.
  /// </summary>
  public void GotoHRB_Clicked (Object obj,EventArgs e)
  {
	  NewProjectFormWG NewProjectWG=new NewProjectFormWG();
	  NewProjectWG.Show();
	  Hide();
  }
  /// <summary>
  /// After the modal dialog closes, the units combo takes its UnitsIndex, which runs
  /// CbUnits_Selected when the index changes.
  /// </summary>
  public void Config_Clicked (Object obj,EventArgs e)
  {
	  Config ConfigFrm=new Config();
	  ConfigFrm.ShowDialog ();
	  CbUnits.SelectedIndex=ConfigFrm.UnitsIndex ;
  }
  /// <summary>
  /// After the add-fuel dialog, reloads FuelData and rebuilds CbFuel. The previous index is
  /// restored before the handler is attached, so CbFuel_Selected does not run and the composition
  /// boxes keep their text.
  /// </summary>
  public void AddFuel_Clicked (Object obj,EventArgs e)
  {
	  SaveAddFuel SaveAddFuelFrm=new SaveAddFuel();
	  SaveAddFuelFrm.ShowDialog ();
	  Fuel();
	  Refresh();
	  panel.Controls.Remove (CbFuel);
	  CbFuel =new ComboBox ();
	  CbFuel.Location=new Point(130,146);
	  CbFuel.AllowDrop=true;
	  CbFuel.Text="-Select-";
	  CbFuel.Height =1;
	  CbFuel.Width =120;
	  CbFuel.DropDownWidth=160;//for full name to appear
	  CbFuel.MaxDropDownItems=5;
	  CbFuel.ForeColor =Color.DarkBlue;
		Fuel();
		for(int i=0;i<FuelData.GetLength(0);i++)
			CbFuel.Items.Add (FuelData[i,0]);
		CbFuel.SelectedIndex=SelInd;
		CbFuel.SelectedIndexChanged +=new EventHandler (CbFuel_Selected);
		panel.Controls.Add(CbFuel);
	  
  }

  /// <summary>
  /// Opens HelpPRINOTRA.chm from the program folder with hh.exe. It falls back to Help.ShowHelp,
  /// and then to a message.
  /// </summary>
  public void Help_Clicked (Object obj,EventArgs e)
  {
	  Label LblErrDesc=new Label();
		LblErrDesc.Size =new Size(400,400);
			string filename=Application.StartupPath+"\\HelpPRINOTRA.chm";
			Console.WriteLine("filename="+filename);
			try
			{
				Process.Start ("hh.exe",filename);
			}
			catch(Exception ex)
			{
				try
				{
					Help.ShowHelp(this,filename,HelpNavigator.TableOfContents );
				}
				catch (Exception e1)
				{
					MessageBox.Show (e1.Message ,"HH.exe not found to run help file." , 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
  }
  public void License_Clicked (Object obj,EventArgs e)
  {
	  License LicenseFrm=new License();
	  LicenseFrm.ShowDialog ();
  }
  public void TipOfTheDay_Clicked (Object obj,EventArgs e)
  {
	  ZenriTia.TipOfTheDay TOTD=new ZenriTia.TipOfTheDay();
	  TOTD.ShowDialog ();
  }
  public void AboutAlriMex_Clicked (Object obj,EventArgs e)
  {
	  AboutAlriMex AboutAlriMexFrm=new AboutAlriMex();
	  AboutAlriMexFrm.ShowDialog ();
  }

  /// <summary>
  /// Closing this form ends the application, including any forms that were hidden along the way.
  /// </summary>
  protected override void OnClosed (EventArgs e)
  {
		Application.Exit();
  }
  /// <summary>
  /// Draws a 1 pixel line, 500 pixels wide at y 5, on the form surface, then lets the base class
  /// raise Paint.
  /// </summary>
  protected override void OnPaint (PaintEventArgs e)
	{
		Graphics g = e.Graphics;
		e.Graphics.SmoothingMode=System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//for smoothness
		Pen p=new Pen(Color.DarkBlue,1);
		p.DashStyle =System.Drawing.Drawing2D.DashStyle.Solid ;
		g.DrawLine(p,0,5,500,5);
		p.Dispose();

		base.OnPaint (e);
	}
  protected override void Dispose (bool disposing)
  {
      if (disposing) 
		  if (components != null) 
			  components.Dispose();
      base.Dispose(disposing);
  }
    /// <summary>
    /// Estimates the GCV in kcal/kg from the database row at SelInd, not from the text boxes, so
    /// composition edits don't change it. Fuels with 10 percent oxygen or more use a dry ash-free
    /// carbon correlation in kJ/kg divided by 4.186. Other fuels use a BTU/lb formula divided by
    /// 1.8. The result is also stored in TbGCVVal.
    /// </summary>
    private double SolidGCV()
	{
		Console .WriteLine ("o2=" + FuelData[SelInd,5]);
		if(double.Parse(FuelData[SelInd,5])>=10)
		{			
			// CTemp is carbon on a dry, ash-free basis. For example, C 50, ash 10 and moisture 10
			// give 62.5. With H 5, O 12 and S 1, the sum is about 22233, or about 5311 kcal/kg.
			double CTemp=double.Parse(FuelData[SelInd,2])*100/(100-double.Parse(FuelData[SelInd,8]) -
			double.Parse(FuelData[SelInd,7]));

			TbGCVVal=(double.Parse(FuelData[SelInd,2])*(373-26.1*CTemp/100) +
			1130*(double.Parse(FuelData[SelInd,3])-double.Parse(FuelData[SelInd,5])/10) +
			105*double.Parse(FuelData[SelInd,6]))/4.186;
			return TbGCVVal;
		}
		else
		{
	  		// For example, C 85, H 12, O 1 and S 2 give 1,985,350. Dividing by 1.8 and by 100
	  		// gives about 11030 kcal/kg.
	  		TbGCVVal=(14600*double.Parse(FuelData[SelInd,2])+62000*
			  (double.Parse(FuelData[SelInd,3])-double.Parse(FuelData[SelInd,5])/8)+
			  4050*double.Parse(FuelData[SelInd,6]))/1.8/100;
			return TbGCVVal;
		
		}

	}

  /// <summary>
  /// Computes the GCV in kcal/kg from the gas boxes, so unlike SolidGCV it follows the user's
  /// edits. Volume percents become mass percents by molecular weight. The combustible components
  /// are weighted by per-component heating values in BTU/lb, and the sum is divided by 1.8 and by
  /// 100.
  /// </summary>
  public double GasGCV()//public for outputform to get  gcv
  {
	double CH4=double.Parse (TbCH4.Text);
    double  C2H4 =double.Parse (TbC2H4.Text);
    double  C2H6=double.Parse (TbC2H6.Text);
    double  C3H6   =double.Parse (TbC3H6.Text);
    double  C3H8   =double.Parse (TbC3H8.Text);
    double  C4H10   =double.Parse (TbC4H10.Text);
    double  C5H12   =double.Parse (TbC5H12.Text);
    double  C6H6   =double.Parse (TbC6H6.Text);
    double  H2     =double.Parse (TbH2.Text);
    double  CO     =double.Parse (TbCO.Text);
    double  H2S    =double.Parse (TbH2S.Text);
    double  H2O    =double.Parse (TbH2OGas.Text);
    double  SO2    =double.Parse (TbSO2.Text);
    double  CO2    =double.Parse (TbCO2.Text);
    double  N2     =double.Parse (TbN2.Text);
    double  O2     =double.Parse (TbO2.Text);
		// Multiplying each volume percent by its molecular weight gives relative mass.
		CH4=CH4*16;
		C2H4=C2H4*28;
		C2H6=C2H6*30;
		C3H6=C3H6*42;
		C3H8=C3H8*44;
		C4H10=C4H10*58;
		C5H12=C5H12*72;
		C6H6=C6H6*78;
		H2=H2*2;
		CO=CO*28;
		H2S=H2S*34;
		H2O=H2O*18;
		SO2=SO2*64;
		CO2=CO2*44;
		N2=N2*28;
		O2=O2*32;
		double Total=CH4+C2H4+C2H6+C3H6+C3H8+C4H10+C5H12+C6H6+H2+CO+H2S+H2O+SO2+CO2+N2+O2;

		Console .WriteLine (CH4 + "-" + C2H4 + "-" + C2H6 + "-" + C3H6 + "-" + C3H8 + "-" + C4H10 + "-" + C5H12);
		Console .WriteLine (C6H6 + "-" + H2 + "-" + CO + "-" + H2S + "-" + H2O + "-" + SO2 + "-" + CO2 + "-" + N2 + "-" + O2);
		Console .WriteLine ("TOTAL=" + Total);

		// Dividing by the total gives mass percents that add up to 100. For example, pure methane
		// gives 1600 over 1600, which is 100 percent.
		CH4=CH4/Total*100;
		C2H4=C2H4/Total*100;
		C2H6=C2H6/Total*100;
		C3H6=C3H6/Total*100;
		C3H8=C3H8/Total*100;
		C4H10=C4H10/Total*100;
		C5H12=C5H12/Total*100;
		C6H6=C6H6/Total*100;
		H2=H2/Total*100;
		CO=CO/Total*100;
		H2S=H2S/Total*100;
		H2O=H2O/Total*100;
		SO2=SO2/Total*100;
		CO2=CO2/Total*100;
		N2=N2/Total*100;
		O2=O2/Total*100;
		Console .WriteLine (CH4 + "-" + C2H4 + "-" + C2H6 + "-" + C3H6 + "-" + C3H8 + "-" + C4H10 + "-" + C5H12);
		Console .WriteLine (C6H6 + "-" + H2 + "-" + CO + "-" + H2S + "-" + H2O + "-" + SO2 + "-" + CO2 + "-" + N2 + "-" + O2);
		// This split into elements is only logged. The GCV below does not use it.
		double WtFuelC=CH4*12/16 + C2H4*24/28 + C2H6*24/30+ C3H6*36/42 + C3H8*36/44 + C4H10*48/58 + C5H12*60/72 + C6H6*72/78 + CO*12/28;
		double WtFuelH=CH4*4/16+C2H4*4/28 + C2H6*6/30 + C3H6*6/42 + C3H8*8/44 + C4H10*10/58 + C5H12*12/72 + C6H6*6/78 + H2 + H2S*2/34;
		double WtFuelS=H2S*32/34;
		double WtFuelO=CO*16/28  + O2;
		Console .WriteLine ("WtFuelC,WtFuelH,WtFuelS,WtFuelO" + WtFuelC + "-" + WtFuelH + "-" + WtFuelS + "-" +
			WtFuelO );
  		// Pure methane gives 100 × 23861 / 1.8 / 100, about 13256 kcal/kg. H2O, SO2, CO2, N2 and
  		// O2 add nothing.
  		double GCV=(CH4*23861+ C2H4*21625 + C2H6*22304 + C3H6*21032 + C3H8*21646 + C4H10*21293 + C5H12*21072 + C6H6*18172+ H2*60958 + CO*4363 + H2S*7480)/1.8/100;

		Console .WriteLine ("gcv,ncv,fps=" + GCV);
		return GCV;
    }

  /// <summary>
  /// Adds a status bar with a help hint and date and time panels, which a one-second timer
  /// refreshes through TimerOnTick.
  /// </summary>
  private void GetStatusBar ()
  {
	  sb= new StatusBar();
	  sb.Parent=this;
	  sb.ShowPanels=true;

	  sbpMenuHelp = new StatusBarPanel();
	  sbpMenuHelp.Text="For Help, Press Ctrl+H. To run, press Ctrl+R";
	  sbpMenuHelp.AutoSize=StatusBarPanelAutoSize.Spring;
	  sbpMenuHelp.BorderStyle=StatusBarPanelBorderStyle.Sunken;
	  
	  sbpDate = new StatusBarPanel(); 
	  sbpDate.AutoSize=StatusBarPanelAutoSize.Contents;

	  sbpTime = new StatusBarPanel();
	  sbpTime.AutoSize=StatusBarPanelAutoSize.Contents;

      sb.Panels.AddRange(new StatusBarPanel[] {sbpMenuHelp,sbpDate,sbpTime});
      Timer t = new Timer();
	  t.Tick +=new EventHandler (TimerOnTick);
      t.Interval =1000;
      t.Start();
  }
  /// <summary>
  /// Uses the short date and time formats of the current culture.
  /// </summary>
  private  void TimerOnTick (Object obj,EventArgs e)
	{
		DateTime d = System.DateTime.Now;
		sbpDate.Text=d.ToShortDateString();
		sbpTime.Text=d.ToShortTimeString();
  }
  /// <summary>
  /// Sets the tab order of the units combo and the first few input boxes only.
  /// </summary>
  private void IndexAllTextBoxes ()
  {
	  	CbUnits.TabIndex =0;TbStmCapacity.TabIndex =1;TbStmPressure.TabIndex =2;
		TbWaterInletTemp.TabIndex=3;TbTitle.TabIndex=4;
  }

}
}
