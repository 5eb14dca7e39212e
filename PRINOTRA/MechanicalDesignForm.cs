using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PRINOTRA
{
	/// <summary>
	/// The "Mech Design" tab of both output forms. Like EconomiserDataFormWG with TabEcon, the
	/// window itself is never shown: the constructor puts its controls on Out.TabMechDesign. It
	/// computes the maximum working pressure of the shell and of the tubes under external and
	/// internal pressure by the formulas SaveAddCodes shows, with the coefficients x1..x4 of the
	/// code selected from BoilerCodes.xml. The heat-recovery tab also sizes the shell from the
	/// tube bundle with ZenriTia.OTL. The savers read the control texts and the reports read
	/// the fields, so Calculate parses the boxes into the fields.
	/// </summary>
	public class MechanicalDesignForm : System.Windows.Forms.Form
	{
		public string BlrCodeName,PitchType,BoilerType;
		public double ShellPermissibleStress,ShellThickness,ShellCorrosionAllowance,ShellIR,ShellLigament,ShellMaxWP;
		public double TipPermissibleStress,TipThickness,TipCorrosionAllowance,TipOR,TipMaxWP;
		public double TepPermissibleStress,TepThickness,TepCorrosionAllowance,TepOD,TepMaxWP;
		public double TubeOD,TubePitch,BreathingSpace,SteamSpacePercent,OTL,ShellID;
		public int NoOfTubes;

		public ComboBox CbSelectCode,CbPitchType,CbBoilerType;
		public Label LblShellMaxWPVal,LblTepMaxWPVal,LblTipMaxWPVal;
		public TextBox TbShellPermissibleStress,TbShellThickness,TbShellCorrosionAllowance,TbShellIR,TbShellLigament;
		public TextBox TbTepPermissibleStress,TbTepThickness,TbTepCorrosionAllowance,TbTepOD;
		public TextBox TbTipPermissibleStress,TbTipThickness,TbTipCorrosionAllowance,TbTipOR;
		public TextBox TbNoOfTubes,TbTubeOD,TbTubePitch,TbBreathingSpace,TbSteamSpacePercent;

		TabPage Tab;
		Label LblOTLVal,LblShellIDVal;
		LinkLabel LlblAddCode;
		Button BtCalculate;
		// Only the heat-recovery tab has the shell diameter group.
		GroupBox GbShellDia;
		// Code name -> x1..x4 of the shell, the tubes under external and the tubes under internal
		// pressure, in the ITEM order below.
		Hashtable Codes = new Hashtable();
		static readonly string[] CodeItems = {"SHELLTHICKNESS","TUBESEXTERNALPRESSURE","TUBESINTERNALPRESSURE"};

		/// <summary>
		/// Fired boiler: the tubes default to the second-pass tubes.
		/// </summary>
		public MechanicalDesignForm(OutputForm Out, InputData Input)
		{
			System.Console.WriteLine("***************** Mechanical design *******************");
			Tab = Out.TabMechDesign;
			AddControls(Input, double.Parse(Out.TbSecTubeOD.Text), Out.TbSecTubeThk.Text);
			Calculate();
		}

		/// <summary>
		/// Heat-recovery boiler: the tubes and the bundle default to the boiler tubes, with a pitch
		/// of 1.25 OD and a breathing space of one OD; the shell radius then defaults to half the
		/// shell ID that OTL gives.
		/// </summary>
		public MechanicalDesignForm(OutputFormWG Out, InputData Input)
		{
			System.Console.WriteLine("***************** Mechanical design WG *******************");
			Tab = Out.TabMechDesign;
			double OD = double.Parse(Out.TbftbTubeOD.Text);
			AddControls(Input, OD, Out.TbftbTubeThk.Text);

			GbShellDia = AddGroupBox("Boiler Shell Diameter", new Point(10,240), new Size(490,135));
			AddRow(GbShellDia, 0, 0, "No of Tubes", TbNoOfTubes, Out.TbftbTubeNo.Text);
			AddRow(GbShellDia, 0, 1, "Tube OD", TbTubeOD, OD.ToString());
			AddRow(GbShellDia, 0, 2, "Tube Pitch", TbTubePitch, Math.Round(1.25*OD,2).ToString());
			AddRow(GbShellDia, 0, 3, "Breathing Space", TbBreathingSpace, OD.ToString());
			AddRow(GbShellDia, 0, 4, "Steam Space %", TbSteamSpacePercent, "30");
			CbPitchType.Items.AddRange(new string[] {"Inline","Staggered"});
			CbBoilerType.Items.AddRange(new string[] {"IntegralSteamSpace","SeparateSteamDrum"});
			AddRow(GbShellDia, 1, 0, "Pitch Type", CbPitchType, "Inline");
			AddRow(GbShellDia, 1, 1, "Boiler Type", CbBoilerType, "IntegralSteamSpace");
			AddRow(GbShellDia, 1, 2, "Outer Tube Limit", LblOTLVal, "0");
			AddRow(GbShellDia, 1, 3, "Shell ID", LblShellIDVal, "0");

			Calculate();
			TbShellIR.Text = Math.Round(ShellID/2,2).ToString();
			Calculate();
		}

		/// <summary>
		/// Builds the code row and the three pressure groups on the tab, loads the codes and then
		/// hooks the events, so that no calculation runs on half-built boxes.
		/// </summary>
		void AddControls(InputData Input, double TubeOD, string TubeThk)
		{
			CbSelectCode = new ComboBox(); CbPitchType = new ComboBox(); CbBoilerType = new ComboBox();
			LblShellMaxWPVal = new Label(); LblTepMaxWPVal = new Label(); LblTipMaxWPVal = new Label();
			LblOTLVal = new Label(); LblShellIDVal = new Label();
			TbShellPermissibleStress = new TextBox(); TbShellThickness = new TextBox(); TbShellCorrosionAllowance = new TextBox();
			TbShellIR = new TextBox(); TbShellLigament = new TextBox();
			TbTepPermissibleStress = new TextBox(); TbTepThickness = new TextBox(); TbTepCorrosionAllowance = new TextBox(); TbTepOD = new TextBox();
			TbTipPermissibleStress = new TextBox(); TbTipThickness = new TextBox(); TbTipCorrosionAllowance = new TextBox(); TbTipOR = new TextBox();
			TbNoOfTubes = new TextBox(); TbTubeOD = new TextBox(); TbTubePitch = new TextBox();
			TbBreathingSpace = new TextBox(); TbSteamSpacePercent = new TextBox();
			LlblAddCode = new LinkLabel();
			BtCalculate = new Button();

			Label LblCode = new Label(), LblUnitsDesc = new Label();
			LblCode.Location = new Point(10,13);
			LblCode.Size = new Size(75,20);
			LblCode.Text = "Boiler Code";
			Tab.Controls.Add(LblCode);
			CbSelectCode.Location = new Point(90,10);
			CbSelectCode.Size = new Size(120,20);
			CbSelectCode.ForeColor = Color.DarkBlue;
			Tab.Controls.Add(CbSelectCode);
			LlblAddCode.Location = new Point(220,13);
			LlblAddCode.Size = new Size(70,20);
			LlblAddCode.Text = "Add Code";
			LlblAddCode.ForeColor = Color.DarkRed;
			Tab.Controls.Add(LlblAddCode);
			BtCalculate.Location = new Point(300,9);
			BtCalculate.Size = new Size(80,22);
			BtCalculate.Text = "&Calculate";
			BtCalculate.BackColor = Color.White;
			BtCalculate.FlatStyle = FlatStyle.Flat;
			Tab.Controls.Add(BtCalculate);
			// The formulas are homogeneous: W.P comes out in the unit of f when all lengths share
			// one unit.
			LblUnitsDesc.Location = new Point(390,13);
			LblUnitsDesc.Size = new Size(340,20);
			LblUnitsDesc.Text = "Units " + Input.Units + ": W.P in the unit of f, lengths in one unit";
			LblUnitsDesc.ForeColor = Color.DarkRed;
			Tab.Controls.Add(LblUnitsDesc);

			GroupBox GbShell = AddGroupBox("Boiler Shell", new Point(10,40), new Size(230,190));
			AddRow(GbShell, 0, 0, "Perm. Stress f", TbShellPermissibleStress, "0");
			AddRow(GbShell, 0, 1, "Thickness T", TbShellThickness, "0");
			AddRow(GbShell, 0, 2, "Corr. Allowance C", TbShellCorrosionAllowance, "0");
			AddRow(GbShell, 0, 3, "Inside Radius R", TbShellIR, "0");
			// A seamless shell has a ligament efficiency of 1.
			AddRow(GbShell, 0, 4, "Ligament Eff. e", TbShellLigament, "1");
			AddRow(GbShell, 0, 6, "Max W.P", LblShellMaxWPVal, "0");

			GroupBox GbTubesExternalPressure = AddGroupBox("Tubes under Ext Pressure", new Point(250,40), new Size(230,190));
			AddRow(GbTubesExternalPressure, 0, 0, "Perm. Stress f", TbTepPermissibleStress, "0");
			AddRow(GbTubesExternalPressure, 0, 1, "Thickness T", TbTepThickness, TubeThk);
			AddRow(GbTubesExternalPressure, 0, 2, "Corr. Allowance C", TbTepCorrosionAllowance, "0");
			AddRow(GbTubesExternalPressure, 0, 3, "Outside Dia D", TbTepOD, TubeOD.ToString());
			AddRow(GbTubesExternalPressure, 0, 6, "Max W.P", LblTepMaxWPVal, "0");

			GroupBox GbTubesInternalPressure = AddGroupBox("Tubes with Int Pressure", new Point(490,40), new Size(230,190));
			AddRow(GbTubesInternalPressure, 0, 0, "Perm. Stress f", TbTipPermissibleStress, "0");
			AddRow(GbTubesInternalPressure, 0, 1, "Thickness T", TbTipThickness, TubeThk);
			AddRow(GbTubesInternalPressure, 0, 2, "Corr. Allowance C", TbTipCorrosionAllowance, "0");
			AddRow(GbTubesInternalPressure, 0, 3, "Outer Radius Ro", TbTipOR, Math.Round(TubeOD/2,2).ToString());
			AddRow(GbTubesInternalPressure, 0, 6, "Max W.P", LblTipMaxWPVal, "0");

			LoadCodes();
			CbSelectCode.SelectedIndexChanged += new EventHandler(BtCalculate_Click);
			BtCalculate.Click += new EventHandler(BtCalculate_Click);
			LlblAddCode.Click += new EventHandler(LlblAddCode_Click);
		}

		GroupBox AddGroupBox(string Text, Point GbPoint, Size GbSize)
		{
			GroupBox Gb = new GroupBox();
			Gb.Location = GbPoint;
			Gb.Size = GbSize;
			Gb.TabStop = false;
			Gb.Text = Text;
			Tab.Controls.Add(Gb);
			return Gb;
		}

		/// <summary>
		/// One caption and its box, label or combo in column Col (two per group) and row Row.
		/// </summary>
		void AddRow(GroupBox Gb, int Col, int Row, string Caption, Control Ctl, string Text)
		{
			Label LblCaption = new Label();
			LblCaption.Location = new Point(10+Col*235,20+Row*22);
			LblCaption.Size = new Size(110,20);
			LblCaption.Text = Caption;
			Gb.Controls.Add(LblCaption);
			Ctl.Location = new Point(125+Col*235,18+Row*22);
			Ctl.Size = new Size(Ctl is ComboBox ? 120 : 80,20);
			Ctl.Text = Text;
			Ctl.ForeColor = Color.DarkBlue;
			Gb.Controls.Add(Ctl);
		}

		/// <summary>
		/// Fills the code list from BoilerCodes.xml, laid out as SaveAddCodes writes it: three CODE
		/// elements per code, the name as text, ITEM and x1..x4 as attributes. A name added again
		/// takes the later coefficients. The selected code stays selected if it is still there.
		/// </summary>
		void LoadCodes()
		{
			string Selected = CbSelectCode.Text;
			Codes.Clear();
			CbSelectCode.Items.Clear();
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			string filename = Application.StartupPath + "\\BoilerCodes.xml";
			try
			{
				doc.Load(filename);
				foreach (XmlElement Code in doc.DocumentElement.GetElementsByTagName("CODE"))
				{
					if (!Codes.Contains(Code.InnerText))
					{
						Codes[Code.InnerText] = new double[12];
						CbSelectCode.Items.Add(Code.InnerText);
					}
					double[] x = (double[])Codes[Code.InnerText];
					int Item = Array.IndexOf(CodeItems, Code.GetAttribute("ITEM"));
					for (int i=0; i<4; i++)
						x[4*Item+i] = double.Parse(Code.GetAttribute("x"+(i+1)));
				}
			}
			// SaveAddCodes stores the boxes unchecked, so an empty coefficient can reach the file;
			// the file itself may have gone.
			catch (Exception e) when (e is XmlException || e is FormatException || e is System.IO.IOException)
			{
				MessageBox.Show(e.Message, "Error loading " + filename, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if (CbSelectCode.Items.Contains(Selected))
				CbSelectCode.Text = Selected;
			else if (CbSelectCode.Items.Count > 0)
				CbSelectCode.SelectedIndex = 0;
		}

		/// <summary>
		/// Parses the boxes into the fields and, for a code in the list, computes the three
		/// pressures (a non-positive denominator gives 0):
		/// shell W.P = x1.f.e.(T-C) / (x2.R + x3.T - x4.C),
		/// tubes under external pressure W.P = 2.x1.(0.8.f).(T-C) / D,
		/// tubes with internal pressure W.P = x1.f.(T-C) / (x2.Ro - x3.T + x4.C).
		/// For a code no longer in the list the shown pressures are kept. On the heat-recovery tab
		/// OTL then sizes the shell.
		/// </summary>
		void Calculate()
		{
			BlrCodeName = CbSelectCode.Text;
			ShellPermissibleStress = double.Parse(TbShellPermissibleStress.Text);
			ShellThickness = double.Parse(TbShellThickness.Text);
			ShellCorrosionAllowance = double.Parse(TbShellCorrosionAllowance.Text);
			ShellIR = double.Parse(TbShellIR.Text);
			ShellLigament = double.Parse(TbShellLigament.Text);
			TepPermissibleStress = double.Parse(TbTepPermissibleStress.Text);
			TepThickness = double.Parse(TbTepThickness.Text);
			TepCorrosionAllowance = double.Parse(TbTepCorrosionAllowance.Text);
			TepOD = double.Parse(TbTepOD.Text);
			TipPermissibleStress = double.Parse(TbTipPermissibleStress.Text);
			TipThickness = double.Parse(TbTipThickness.Text);
			TipCorrosionAllowance = double.Parse(TbTipCorrosionAllowance.Text);
			TipOR = double.Parse(TbTipOR.Text);

			double[] x = (double[])Codes[BlrCodeName];
			if (x != null)
			{
				LblShellMaxWPVal.Text = MaxWP(x[0]*ShellPermissibleStress*ShellLigament*(ShellThickness-ShellCorrosionAllowance),
					x[1]*ShellIR + x[2]*ShellThickness - x[3]*ShellCorrosionAllowance);
				LblTepMaxWPVal.Text = MaxWP(2*x[4]*(0.8*TepPermissibleStress)*(TepThickness-TepCorrosionAllowance), TepOD);
				LblTipMaxWPVal.Text = MaxWP(x[8]*TipPermissibleStress*(TipThickness-TipCorrosionAllowance),
					x[9]*TipOR - x[10]*TipThickness + x[11]*TipCorrosionAllowance);
			}
			ShellMaxWP = double.Parse(LblShellMaxWPVal.Text);
			TepMaxWP = double.Parse(LblTepMaxWPVal.Text);
			TipMaxWP = double.Parse(LblTipMaxWPVal.Text);
			System.Console.WriteLine("Code,Shell,Tep,Tip MaxWP=" + BlrCodeName + "-" + ShellMaxWP + "-" + TepMaxWP + "-" + TipMaxWP);

			if (GbShellDia != null)
			{
				NoOfTubes = int.Parse(TbNoOfTubes.Text);
				TubeOD = double.Parse(TbTubeOD.Text);
				TubePitch = double.Parse(TbTubePitch.Text);
				BreathingSpace = double.Parse(TbBreathingSpace.Text);
				SteamSpacePercent = double.Parse(TbSteamSpacePercent.Text);
				PitchType = CbPitchType.Text;
				BoilerType = CbBoilerType.Text;
				// OTL writes this form's OTL and ShellID.
				new ZenriTia.OTL(this);
				LblOTLVal.Text = Math.Round(OTL,2).ToString();
				LblShellIDVal.Text = Math.Round(ShellID,2).ToString();
			}
		}

		static string MaxWP(double Numerator, double Denominator)
		{
			return Denominator > 0 ? Math.Round(Numerator/Denominator,2).ToString() : "0";
		}

		void BtCalculate_Click(object obj, EventArgs e)
		{
			try
			{
				Calculate();
			}
			catch (FormatException)
			{
				MessageBox.Show("Pl. enter numbers only (No of Tubes as a whole number).", "Mech Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens the existing SaveAddCodes dialog and reloads the list once it has closed.
		/// </summary>
		void LlblAddCode_Click(object obj, EventArgs e)
		{
			new SaveAddCodes().ShowDialog();
			LoadCodes();
		}

		/// <summary>
		/// Restores the saved code and values of a fired project, then recalculates. The order of
		/// the values is the one SetDetails expects.
		/// </summary>
		public void GetMechanicalDetails(ReadOutputData d)
		{
			SetDetails(d.CodeName, new double[] {d.ShellMaxWP, d.ShellPermissibleStress, d.ShellThickness, d.ShellCorrosionAllowance, d.ShellIR, d.ShellLigament,
				d.TepMaxWP, d.TepPermissibleStress, d.TepThickness, d.TepCorrosionAllowance, d.TepOD,
				d.TipMaxWP, d.TipPermissibleStress, d.TipThickness, d.TipCorrosionAllowance, d.TipOR});
			Calculate();
		}

		/// <summary>
		/// As for a fired project, plus the tube bundle. A pitch or boiler type missing from the
		/// file keeps the combo's value.
		/// </summary>
		public void GetMechanicalDetails(ReadOutputDataWG d)
		{
			SetDetails(d.CodeName, new double[] {d.ShellMaxWP, d.ShellPermissibleStress, d.ShellThickness, d.ShellCorrosionAllowance, d.ShellIR, d.ShellLigament,
				d.TepMaxWP, d.TepPermissibleStress, d.TepThickness, d.TepCorrosionAllowance, d.TepOD,
				d.TipMaxWP, d.TipPermissibleStress, d.TipThickness, d.TipCorrosionAllowance, d.TipOR});
			TbNoOfTubes.Text = d.NoOfTubesMech.ToString();
			TbTubeOD.Text = d.TubeODMech.ToString();
			TbTubePitch.Text = d.TubePitch.ToString();
			TbBreathingSpace.Text = d.BreathingSpace.ToString();
			TbSteamSpacePercent.Text = d.SteamSpacePercent.ToString();
			if (d.PitchType != null)
				CbPitchType.Text = d.PitchType;
			if (d.BoilerTypeMech != null)
				CbBoilerType.Text = d.BoilerTypeMech;
			Calculate();
		}

		/// <summary>
		/// Writes the saved values into the controls in the order the files hold them. A saved
		/// code name that is no longer in the list is still shown, with its saved pressures.
		/// </summary>
		void SetDetails(string CodeName, double[] Values)
		{
			Control[] Ctls = {LblShellMaxWPVal, TbShellPermissibleStress, TbShellThickness, TbShellCorrosionAllowance, TbShellIR, TbShellLigament,
				LblTepMaxWPVal, TbTepPermissibleStress, TbTepThickness, TbTepCorrosionAllowance, TbTepOD,
				LblTipMaxWPVal, TbTipPermissibleStress, TbTipThickness, TbTipCorrosionAllowance, TbTipOR};
			for (int i=0; i<Ctls.Length; i++)
				Ctls[i].Text = Values[i].ToString();
			if (CodeName != null && CodeName != "")
				CbSelectCode.Text = CodeName;
		}
	}
}
