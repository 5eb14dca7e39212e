using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Resources;


namespace PRINOTRA 
{

	/// <summary>
	/// A Form whose group boxes, buttons and image are placed on the output form's economiser tab
	/// instead of on itself. Only the status bar has this form as its parent.
	/// </summary>
	public class EconomiserDataFormWG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel;
		// For Gen output/calc Details
		public EconomiserWG Econ;
		/// <summary>
		/// Owned by the output form. Every Add helper here puts its control on this tab or on a
		/// group box inside it.
		/// </summary>
		private TabPage TabEcon;
		/// <summary>
		/// Bound to the output form's Redesign and invoked by the Redesign button before this form
		/// closes.
		/// </summary>
		private MethodInvoker Redesign;
		public DataConversionOutput dco;
		//For Redesign purpose
		public InputData Input;

		public System.Windows.Forms.Label LblGasInletTemp;
		public System.Windows.Forms.Label LblGasOutletTempActual;
		public System.Windows.Forms.Label LblDraftLoss;
		public System.Windows.Forms.Label LblPressureDrop;
		public System.Windows.Forms.Label LblHeatOP;
		public System.Windows.Forms.Label LblTotalHSA;
		public System.Windows.Forms.Label LblGasInletTempVal;
		public System.Windows.Forms.Label LblPressureDropVal;
		public System.Windows.Forms.Label LblHeatOPVal;
		public System.Windows.Forms.Label LblTotalHSAVal;
		public System.Windows.Forms.Label LblUnitsDesc;
		public System.Windows.Forms.Label LblWaterInletTemp;
		public System.Windows.Forms.Label LblGasMassVelocity;
		public System.Windows.Forms.Label LblGasMassVelocityVal;
		public System.Windows.Forms.Label LblWaterFlow;
		public System.Windows.Forms.Label LblSt;
		public System.Windows.Forms.Label LblSl;
		public System.Windows.Forms.Label LblTubeLength;
		public System.Windows.Forms.Label LblNoWide;
		public System.Windows.Forms.Label LblNoDeep;
		public System.Windows.Forms.Label LblNoOfGasPasses;
		public System.Windows.Forms.Label LblNoOfWaterPassesCounter;
		public System.Windows.Forms.Label LblNoOfWaterPassesParallel;
		public System.Windows.Forms.Label LblEcon;
		public System.Windows.Forms.Label LblTubeOD;
		public System.Windows.Forms.Label LblTubeThk;
		public System.Windows.Forms.Label LblWaterOutletTemp;
		public System.Windows.Forms.Label LblWaterOutletTempVal;
		public System.Windows.Forms.Label LblU;
		public System.Windows.Forms.Label LblUVal;
		public System.Windows.Forms.Label LblGasOutletTempActualVal;
		public System.Windows.Forms.Label LblDraftLossVal;
		public System.Windows.Forms.Label LblFinHeight;
		public System.Windows.Forms.Label LblFinThk;
		public System.Windows.Forms.Label LblFinDensity;
		public System.Windows.Forms.Label LblFinUnitArea;
		public System.Windows.Forms.Label LblFinRootOD;
		public System.Windows.Forms.Label LblSerrationWidth;
		public System.Windows.Forms.Label LblFinType;
		public System.Windows.Forms.TextBox TbFinHeight;
		public System.Windows.Forms.TextBox TbFinThk;
		public System.Windows.Forms.TextBox TbFinDensity;
		public System.Windows.Forms.TextBox TbFinUnitArea;
		public System.Windows.Forms.TextBox TbFinRootOD;
		public System.Windows.Forms.TextBox TbWaterFlow;
		public System.Windows.Forms.TextBox TbSt;
		public System.Windows.Forms.TextBox TbSl;
		public System.Windows.Forms.TextBox TbTubeLength;
		public System.Windows.Forms.TextBox TbNoWide;
		public System.Windows.Forms.TextBox TbNoDeep;
		public System.Windows.Forms.TextBox TbNoOfWaterPassesCounter;
		public System.Windows.Forms.TextBox TbNoOfWaterPassesParallel;
		public System.Windows.Forms.TextBox TbWaterInletTemp;
		public System.Windows.Forms.TextBox TbTubeOD;
		public System.Windows.Forms.TextBox TbTubeThk;
		public System.Windows.Forms.TextBox TbSerrationWidth;
		public System.Windows.Forms.ComboBox CbFinType;
		public System.Windows.Forms.Button BtRedesign;
		public System.Windows.Forms.Button BtCancel;
		public System.Windows.Forms.GroupBox GbEconomiserDetails;
		public System.Windows.Forms.GroupBox GbFinDetails;
		public System.Windows.Forms.GroupBox GbPerformanceDetails;
		public System.Windows.Forms.GroupBox GbUnits;
		public System.Windows.Forms.StatusBarPanel sbpDate;
		public System.Windows.Forms.StatusBarPanel sbpTime;
		public System.Windows.Forms.StatusBarPanel sbpMenuHelp;
		public System.Windows.Forms.StatusBar sb;
		public System.Windows.Forms.Label LblSteaming;
		public System.Windows.Forms.Label LblWaterFlowVal;
		public System.Windows.Forms.Label LblPitchType;
		public System.Windows.Forms.TextBox TbDuctWidth;
		public System.Windows.Forms.TextBox TbDuctLength;
		public System.Windows.Forms.ComboBox CbPitchType;
		public System.Windows.Forms.Label LblDuctWidth;
		public System.Windows.Forms.Label LblDuctLength;
		public System.ComponentModel.IContainer components;
		
		private Image ECImg;

		/// <summary>
		/// This body runs after the protected constructor, so every control already exists when the
		/// tooltips are attached.
		/// </summary>
		public EconomiserDataFormWG(OutputFormWG Out1,EconomiserWG Econ,DataConversionOutput dco, InputData Input) 
			: this(Out1.TabEcon,new MethodInvoker(Out1.Redesign),Econ,dco,Input)
		{
			new GetToolTipsEcon(this,Input);
		}

		// Builds the controls on the output form's TabEcon; the fired EconomiserDataForm uses it too
		protected EconomiserDataFormWG(TabPage TabEcon,MethodInvoker Redesign,EconomiserWG Econ,DataConversionOutput dco, InputData Input) 
		{
			this.TabEcon = TabEcon;
			this.Redesign = Redesign;
			this.Econ = Econ;
			this.dco = dco;
			this.Input = Input;

			components = new System.ComponentModel.Container();

			StartPosition = FormStartPosition.CenterScreen;
			AutoScroll = true;
			// Loaded from the application folder at construction. new Icon throws if the file is
			// missing, and that aborts the constructor.
			Icon = new Icon(Application.StartupPath +"\\icon1.ico");
			Text = "Configure - Economiser";

			// Hooked on the tab, so the image is drawn whenever the tab repaints, not when this
			// form does.
			TabEcon.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintEconomiser);
			GetStatusBar();
			// The Create calls must come before the Add calls. The Add helpers only set properties
			// on instances created here and would hit null otherwise.
			CreateLabels();
			CreateTextBoxes();
			CreateButtons();
			AddButtons();
			AddEconomiserDetails();
			// Reads Input.FinType with Trim and ToUpper, so it must not be null.
			AddFinDetails();
			AddPerformanceDetails();
			// The units box sits at y=395, directly below the performance box (180 + 215).
			AddGbUnits();
			
			//Disable fin details for BARE TUBE, fin type for GILLED TUBE
			if (Input.EconomiserType.Trim().ToUpper() =="BARE TUBE")
					DisableFinDetails();
			else if (Input.EconomiserType.Trim().ToUpper() == "GILLED TUBE")
					DisableFinType();

			GetECImage();
		}

		private void  GetECImage()
		{
			// The base name "ECImg" must match an embedded resource set in this assembly.
			// GetObject returns null when the set exists but holds no such entry.
			ResourceManager resources = new ResourceManager("ECImg",
				Assembly.GetExecutingAssembly());
			ECImg = (Image)(resources.GetObject("ECImg"));
		}

		public void PaintEconomiser(Object obj,System.Windows.Forms.PaintEventArgs pea) 
		{
			Graphics g = pea.Graphics;

			// Fixed at x=455, right of the fin box (ends at 430) and the performance box (ends at
			// 445), and scaled to 270 by 313 pixels.
			g.DrawImage(ECImg,455,10,270,313);
			base.OnPaint(pea);
		}

		/// <summary>
		/// Refreshes only the performance values from dco after a redesign. The input boxes keep
		/// whatever they hold.
		/// </summary>
		public void RedisplayForm()
		{
			Console.WriteLine ("RedisplayForm Clicked edf");
			LblWaterOutletTempVal.Text = Math.Round(dco.EconWaterOutletTempActual,2).ToString();
			LblGasOutletTempActualVal.Text = Math.Round(dco.EconGasOutletTempActual,2).ToString();
			LblDraftLossVal.Text = Math.Round(dco.EconDraftLoss,2).ToString();
			// Pressure drop keeps three decimals. The other values here keep two even below 1,
			// where AddGBLabelVal keeps three.
			LblPressureDropVal.Text = Math.Round(dco.EconPressureDrop,3).ToString();
			// Tested on the rounded value with >=, unlike the > 100000 in AddGBLabelVal, so
			// exactly 100000 shows here as 0.1e06. For example, 2345678 shows as 2.346e06.
			if (Math.Round(dco.EconHeatLoad) >=100000.0)
			{
			   LblHeatOPVal.Text = Math.Round(dco.EconHeatLoad/1000000.0,3).ToString() + "e06";
			}
			else
				LblHeatOPVal.Text = Math.Round(dco.EconHeatLoad,2).ToString();
			LblTotalHSAVal.Text = Math.Round(dco.EconHSARedesigned,2).ToString();
			LblGasMassVelocityVal.Text = Math.Round(dco.EconGasMassVelocityActual,2).ToString();
			LblUVal.Text = Math.Round(dco.EconU,2).ToString();
			LblWaterFlowVal.Text = Math.Round(dco.EconWaterFlow,2).ToString();
			// EconSteaming returns "" when not steaming, which clears the warning after a
			// redesign.
			LblSteaming.Text = EconSteaming();
			LblSteaming.ForeColor = Color.DarkRed;
		}

		/// <summary>
		/// Two columns: captions at x=10 and inputs at x=125, rows 20 px apart. The first two rows
		/// use mixr offsets 0 and 20. From Tube OD on, row k sits at k*20+40, so Tube OD is at 60
		/// and DuctLength at 260, inside the 305-high box.
		/// </summary>
		private void AddEconomiserDetails()
		{
			int mGbx = 10;
			int mGby = 20;
			int mixr = 0;
			int mixd = 0;
			int mTbw = 100;
			int mTbh = 60;
			int mTbc = 20;
			GbEconomiserDetails = new GroupBox();
			GbEconomiserDetails.Location = new Point(10,10);
			GbEconomiserDetails.Size = new Size(210,305);
			GbEconomiserDetails.TabStop = false;
			GbEconomiserDetails.Text = "Economiser Details";
			
			TabEcon.Controls.Add(GbEconomiserDetails);

			// Raised 3 px so the caption lines up with the combo box beside it.
			AddGBLabel(LblPitchType,new Point(mGbx+mixd,mGby+mixr-3),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Tube Pitch");
			mixr = 20;
			AddGBLabel(LblWaterInletTemp,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Water In Temp");
			mixr = 40;
			AddGBLabel(LblTubeOD,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Tube OD");
			AddGBLabel(LblTubeThk,new Point(mGbx+mixd,2*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Tube Thk");
			AddGBLabel(LblTubeLength,new Point(mGbx+mixd,3*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Tube Length");
			AddGBLabel(LblSt,new Point(mGbx+mixd,4*mGby+mixr),new System.Drawing.Size(mTbw+10,mTbc),GbEconomiserDetails,"TransversePitch");
			AddGBLabel(LblSl,new Point(mGbx+mixd,5*mGby+mixr),new System.Drawing.Size(mTbw+10,mTbc),GbEconomiserDetails,"Longitud. Pitch");
			AddGBLabel(LblNoWide,new Point(mGbx+mixd,6*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Wide");
			AddGBLabel(LblNoDeep,new Point(mGbx+mixd,7*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"Deep");
			AddGBLabel(LblNoOfWaterPassesCounter,new Point(mGbx+mixd,8*mGby+mixr),new System.Drawing.Size(mTbw+10,mTbc),GbEconomiserDetails,"WaterPass-Counter");
			AddGBLabel(LblNoOfWaterPassesParallel,new Point(mGbx+mixd,9*mGby+mixr),new System.Drawing.Size(mTbw+10,mTbc),GbEconomiserDetails,"WaterPass-Parallel");

			AddGBLabel(LblDuctWidth,new Point(mGbx+mixd,10*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"DuctWidth");
			AddGBLabel(LblDuctLength,new Point(mGbx+mixd,11*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbEconomiserDetails,"DuctLength");
		
			mGbx = 125;
			mixr = 0;

			AddGBComboBox(CbPitchType,new Point(mGbx+mixd,mGby+mixr-3),new System.Drawing.Size(mTbh+20,mTbc),0,GbEconomiserDetails,new string[] {"Inline","Staggered"},0);
			// Any other value, including empty, leaves Inline at index 0. A null EconPitchType
			// throws here.
			if (dco.EconPitchType.ToUpper().Trim() == "STAGGERED") CbPitchType.SelectedIndex  = 1;
			mixr = 20;
			// AddGBTextBox shows values rounded to two decimals, so a box can hold less precision
			// than dco.
			AddGBTextBox(TbWaterInletTemp,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.InputWaterInletTemp);
			mixr = 40;
			AddGBTextBox(TbTubeOD,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconTubeOD);
			AddGBTextBox(TbTubeThk,new Point(mGbx+mixd,2*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconTubeThk);
			AddGBTextBox(TbTubeLength,new Point(mGbx+mixd,3*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconTubeLength);
			AddGBTextBox(TbSt,new Point(mGbx+mixd,4*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconSt);
			AddGBTextBox(TbSl,new Point(mGbx+mixd,5*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconSl);
			AddGBTextBox(TbNoWide,new Point(mGbx+mixd,6*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconNoOfTubesWide);
			AddGBTextBox(TbNoDeep,new Point(mGbx+mixd,7*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconNoOfRowsDeep);
			AddGBTextBox(TbNoOfWaterPassesCounter,new Point(mGbx+mixd,8*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconNoOfWaterPassesCounter);
			AddGBTextBox(TbNoOfWaterPassesParallel,new Point(mGbx+mixd,9*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconNoOfWaterPassesParallel);

			AddGBTextBox(TbDuctWidth,new Point(mGbx+mixd,10*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconDuctWidth);
			AddGBTextBox(TbDuctLength,new Point(mGbx+mixd,11*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbEconomiserDetails,dco.EconDuctLength);


		}

		/// <summary>
		/// Rows are 18 px apart, with captions at x=10 and inputs at x=100. The fin type row is
		/// pushed 5 px lower to fit the combo box.
		/// </summary>
		private void AddFinDetails()
		{
			int mGbx = 10;
			int mGby = 18;
			int mixr = 0;
			int mixd = 0;
			int mTbw = 70;
			int mTbh = 50;
			int mTbc = 16;
			GbFinDetails = new GroupBox();
			GbFinDetails.Location = new Point(230,10);
			GbFinDetails.Size = new Size(200,165);
			GbFinDetails.TabStop = false;
			GbFinDetails.Text = "Fin/Gill Details";
			
			TabEcon.Controls.Add(GbFinDetails);

			AddGBLabel(LblFinHeight,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbFinDetails,"Height");
			AddGBLabel(LblFinThk,new Point(mGbx+mixd,2*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbFinDetails,"Thk");
			AddGBLabel(LblFinDensity,new Point(mGbx+mixd,3*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbFinDetails,"Density");
			AddGBLabel(LblFinRootOD,new Point(mGbx+mixd,4*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbFinDetails,"Root OD");
			AddGBLabel(LblFinUnitArea,new Point(mGbx+mixd,5*mGby+mixr),new System.Drawing.Size(mTbw,mTbc),GbFinDetails,"Unit Area");
			AddGBLabel(LblSerrationWidth,new Point(mGbx+mixd,6*mGby+mixr),new System.Drawing.Size(mTbw+10,mTbc),GbFinDetails,"Serra Width");
			AddGBLabel(LblFinType,new Point(mGbx+mixd,7*mGby+mixr+5),new System.Drawing.Size(mTbw,mTbc),GbFinDetails,"Fin Type");

			mGbx = 100;
			AddGBTextBox(TbFinHeight,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbFinDetails,dco.InputFinHeight);
			AddGBTextBox(TbFinThk,new Point(mGbx+mixd,2*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbFinDetails,dco.InputFinThk);
			AddGBTextBox(TbFinDensity,new Point(mGbx+mixd,3*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbFinDetails,dco.InputFinDensity);
			AddGBTextBox(TbFinRootOD,new Point(mGbx+mixd,4*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbFinDetails,dco.InputFinRootOD);
			AddGBTextBox(TbFinUnitArea,new Point(mGbx+mixd,5*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbFinDetails,dco.InputFinUnitArea);
			AddGBTextBox(TbSerrationWidth,new Point(mGbx+mixd,6*mGby+mixr),new System.Drawing.Size(mTbh,mTbc),GbFinDetails,dco.InputFinSerrationWidth);
			
			AddGBComboBox(CbFinType,new Point(mGbx+mixd,7*mGby+mixr+5),new System.Drawing.Size(mTbh+20,mTbc),0,GbFinDetails,new string[] {"Solid","Serrated"},0);
			// Attached after AddGBComboBox has set index 0, so that first selection does not run
			// the handler.
			CbFinType.SelectedIndexChanged +=new EventHandler(this.CbFinType_Selected);
			// Runs the handler just attached, which enables the serration width box.
			if (Input.FinType.Trim().ToUpper() == "SERRATED") CbFinType.SelectedIndex  = 1;
			// Needed because the handler never ran for the initial Solid selection. Unlike the
			// handler, this keeps the loaded serration width text.
			if (CbFinType.Text.Trim().ToUpper() != "SERRATED") TbSerrationWidth.Enabled = false;
		}

		/// <summary>
		/// Shows 0 in every fin box and locks them, along with the fin type.
		/// </summary>
		private void DisableFinDetails()
		{
			//Disable Fin Details for a Bare Tube Economiser  
			CbFinType.Text="";
			TbFinHeight.Text = 0.ToString();
			TbFinThk.Text = 0.ToString();
			TbFinDensity.Text = 0.ToString();
			TbFinUnitArea.Text = 0.ToString();
			TbFinRootOD.Text = 0.ToString();
			TbSerrationWidth.Text = 0.ToString();
			CbFinType.Enabled = false;
			TbFinHeight.Enabled = false;
			TbFinThk.Enabled = false;
			TbFinDensity.Enabled = false;
			TbFinUnitArea.Enabled = false;
			TbFinRootOD.Enabled = false;
			TbSerrationWidth.Enabled = false;
		}
		
		/// <summary>
		/// Any type other than Serrated forces the serration width to 0 and locks the box. Choosing
		/// Serrated unlocks it but keeps whatever text it holds.
		/// </summary>
		public void CbFinType_Selected(Object o, EventArgs e)
		{
			
			if (CbFinType.Text.Trim().ToUpper() != "SERRATED")
			{
				TbSerrationWidth.Text = 0.ToString();
				TbSerrationWidth.Enabled = false;
			}
			else
			{
				TbSerrationWidth.Enabled = true;
			}
		}

		/// <summary>
		/// A gilled tube keeps the fin dimension boxes editable; only the fin type is fixed.
		/// </summary>
		private void DisableFinType()
		{
			//Disable Fin Type for a Gilled Tube Economiser  
			CbFinType.Enabled = false;
		}
		
		/// <summary>
		/// Captions at x=10 and values at x=140, rows 19 px apart. The steaming line is row 10
		/// (y=190) and 200 px wide, so its message spans both columns.
		/// </summary>
		private void AddPerformanceDetails()
		{
			int mGbx = 10;
			int mGby = 19;
			int mixr = 0;
			int mixd = 0;
			int mTbw = 120;
			int mTbh = 19;
			GbPerformanceDetails = new GroupBox();
			GbPerformanceDetails.Location = new Point(230,180);
			GbPerformanceDetails.Size = new Size(215,215);
			GbPerformanceDetails.TabStop = false;
			GbPerformanceDetails.Text = "Performance Details";
			TabEcon.Controls.Add(GbPerformanceDetails);
			
			AddGBLabel(LblWaterOutletTemp,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Water Out Temp");
			AddGBLabel(LblGasOutletTempActual,new Point(mGbx+mixd,2*mGby+mixr),new System.Drawing.Size(mTbw+5,mTbh),GbPerformanceDetails,"GasOutTemp(Actual)");
			AddGBLabel(LblDraftLoss,new Point(mGbx+mixd,3*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Total Draft Loss");
			AddGBLabel(LblPressureDrop,new Point(mGbx+mixd,4*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"WaterPressDrop");
			AddGBLabel(LblHeatOP,new Point(mGbx+mixd,5*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Heat Load");
			AddGBLabel(LblTotalHSA,new Point(mGbx+mixd,6*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Heating Surf. Area");
			AddGBLabel(LblGasMassVelocity,new Point(mGbx+mixd,7*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Gas Mass Vel");
			AddGBLabel(LblU,new Point(mGbx+mixd,8*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Overall HTC");
			AddGBLabel(LblWaterFlow,new Point(mGbx+mixd,9*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,"Water Flow");

			AddGBLabel(LblSteaming,new Point(mGbx+mixd,10*mGby+mixr),new System.Drawing.Size(200,mTbh),GbPerformanceDetails,EconSteaming());
			LblSteaming.ForeColor = Color.DarkRed;
			
			mGbx = 140;
			mTbw = 65;
			AddGBLabelVal(LblWaterOutletTempVal,new Point(mGbx+mixd,mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconWaterOutletTempActual);
			AddGBLabelVal(LblGasOutletTempActualVal,new Point(mGbx+mixd,2*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconGasOutletTempActual);
			AddGBLabelVal(LblDraftLossVal,new Point(mGbx+mixd,3*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconDraftLoss);
			AddGBLabelVal(LblPressureDropVal,new Point(mGbx+mixd,4*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconPressureDrop);
			// Eight px wider than the other values to leave room for the e06 suffix.
			AddGBLabelVal(LblHeatOPVal,new Point(mGbx+mixd,5*mGby+mixr),new System.Drawing.Size(mTbw+8,mTbh),GbPerformanceDetails,dco.EconHeatLoad);
			AddGBLabelVal(LblTotalHSAVal,new Point(mGbx+mixd,6*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconHSARedesigned);
			AddGBLabelVal(LblGasMassVelocityVal,new Point(mGbx+mixd,7*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconGasMassVelocityActual);
			AddGBLabelVal(LblUVal,new Point(mGbx+mixd,8*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconU);
			Console.WriteLine ("Input.WaterFlow=" + Input.WaterFlow+ "-"+dco.InputWaterFlow);
			AddGBLabelVal(LblWaterFlowVal,new Point(mGbx+mixd,9*mGby+mixr),new System.Drawing.Size(mTbw,mTbh),GbPerformanceDetails,dco.EconWaterFlow);
		}

		/// <summary>
		/// Econ must not be null. Returns "" when not steaming, so the label stays blank.
		/// </summary>
		private string EconSteaming()
		{
			if (Econ.IsSteaming)
				return "Eco is steaming...";
			else
				return "";
		}

		#region EconDet
		public void AddGBLabel(Label LblName,Point LblPoint,System.Drawing.Size LblSize,GroupBox Gb,string LblText)		
		{
			LblName.Location = LblPoint;
			LblName.Size = LblSize;
			LblName.Text = LblText;
			LblName.FlatStyle = FlatStyle.Flat;
   
			Gb.Controls.Add(LblName);
		}


		/// <summary>
		/// Values above 100000 are shown in millions with three decimals and an "e06" suffix.
		/// Values below 1, negatives included, get three decimals and the rest get two. For
		/// example, 1234567 shows as 1.235e06, 0.04567 as 0.046 and 12.3456 as 12.35.
		/// </summary>
		public void AddGBLabelVal(Label LblName,Point LblPoint,System.Drawing.Size LblSize,GroupBox Gb,double LblText)		
		{
			LblName.Location = LblPoint;
			LblName.Size = LblSize;
			if (LblText> 100000) {
				LblText=LblText/1000000;
				LblName.Text = Math.Round(LblText,3).ToString() + "e06";
			} 
			else if (LblText < 1) {
				LblName.Text = Math.Round(LblText,3).ToString();
			}
			else {
				LblName.Text = Math.Round(LblText,2).ToString();
			}			
			LblName.ForeColor = Color.DarkBlue;
			LblName.FlatStyle = FlatStyle.Flat;
			Gb.Controls.Add(LblName);
		}

		public void AddGBTextBox(TextBox TbName,Point TbPoint,System.Drawing.Size TbSize,GroupBox Gb,double TbText)		
		{
			TbName.Location = TbPoint;
			TbName.Size = TbSize;
			// Every box placed through here accepts only the keys CheckForNumeric allows.
			TbName.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			TbName.Text = Math.Round(TbText,2).ToString();
   
			TbName.BorderStyle = BorderStyle.FixedSingle;
			TbName.ForeColor = Color.DarkBlue;
			Gb.Controls.Add(TbName);
		}
		
		/// <summary>
		/// Items are appended, so calling this twice on one combo box duplicates them. SelIndex
		/// must fall within CbText, or setting SelectedIndex throws.
		/// </summary>
		public void AddGBComboBox(ComboBox CbName,Point CbPoint,System.Drawing.Size CbSize, int CbSelectedIndex,GroupBox Gb,string[] CbText, int SelIndex)	
		{
			CbName.Location = CbPoint;
			CbName.Size = CbSize;
			CbName.ForeColor = Color.DarkBlue;
			int i;
			i = 0;
			while (i < CbText.Length)
			{
   
				CbName.Items.Add(CbText[i]);
				i++;
			}
			Gb.Controls.Add(CbName);
			//For Selecting 1st Value
			CbName.SelectedIndex = SelIndex;
		}

		#endregion

		//Functions Added for Buttons & Checkboxes only
		private void AddButtons()
		{
			AddButtons(BtRedesign,new Point(540,360),new System.Drawing.Size(90,22),"Redesign");  
			BtRedesign.Click +=new EventHandler(this.BtRedesign_Clicked);
			BtCancel.Click +=new EventHandler(this.BtCancel_Clicked);
		}
		private void BtRedesign_Clicked(Object obj,System.EventArgs e)
		{ 
			Console.WriteLine ("BtRedesign_Clicked");
			
			// Redesign runs to completion before this form closes. If it throws, Close is not
			// reached and the form stays open.
			Redesign();
			this.Close();
		
		}

		private void BtCancel_Clicked(Object obj,System.EventArgs e)
		{ 
			this.Close();
		}

		/// <summary>
		/// Also creates both combo boxes, so this must run before AddEconomiserDetails and
		/// AddFinDetails.
		/// </summary>
		private void CreateLabels()		
		{
			LblGasInletTemp = new Label();
			LblGasInletTempVal = new Label();
			LblGasOutletTempActual = new Label();
			LblGasOutletTempActualVal = new Label();
			LblDraftLoss = new Label();
			LblDraftLossVal = new Label();
			LblPressureDrop = new Label();
			LblPressureDropVal = new Label();
			LblHeatOP = new Label();
			LblHeatOPVal = new Label();
			LblTotalHSA = new Label();
			LblTotalHSAVal = new Label();
			LblUnitsDesc = new Label();
			LblWaterInletTemp = new Label();
			LblGasMassVelocity = new Label();
			LblGasMassVelocityVal = new Label();
			LblWaterFlow = new Label();
			LblSt = new Label();
			LblSl = new Label();
			LblTubeLength = new Label();
			LblNoWide = new Label();
			LblNoDeep = new Label();
			LblNoOfGasPasses = new Label();
			LblNoOfWaterPassesCounter = new Label();
			LblNoOfWaterPassesParallel = new Label();
			LblNoDeep = new Label();
			LblEcon = new Label();
			LblTubeOD = new Label();
			LblTubeThk = new Label();
			LblWaterOutletTemp = new Label();
			LblWaterOutletTempVal = new Label();
			LblFinHeight = new Label();
			LblFinThk = new Label();
			LblFinDensity = new Label();
			LblFinUnitArea = new Label();
			LblFinRootOD = new Label();
			LblSerrationWidth = new Label();
			LblFinType = new Label();
			LblPitchType = new Label();
			LblDuctWidth = new Label();
			LblDuctLength = new Label();
			LblSteaming = new Label();
			LblU = new Label();
			LblUVal = new Label();
			LblWaterFlow = new Label();
			LblWaterFlowVal = new Label();
			CbFinType = new ComboBox();
			CbPitchType = new ComboBox();
		}

		private void CreateButtons()
		{
			BtRedesign = new Button();
			BtCancel = new Button();
		}
		
		private void CreateTextBoxes()
		{
			TbFinHeight = new TextBox();
			TbFinThk = new TextBox();
			TbFinDensity = new TextBox();
			TbFinUnitArea = new TextBox();
			TbFinRootOD = new TextBox();
			TbWaterFlow = new TextBox();
			TbSt = new TextBox();
			TbSl = new TextBox();
			TbTubeLength = new TextBox();
			TbNoWide = new TextBox();
			TbNoDeep = new TextBox();
			TbNoOfWaterPassesCounter = new TextBox();
			TbNoOfWaterPassesParallel = new TextBox();
			TbWaterInletTemp = new TextBox();
			TbTubeOD = new TextBox();
			TbTubeThk = new TextBox();
			TbSerrationWidth = new TextBox();
			TbDuctWidth = new TextBox();
			TbDuctLength = new TextBox();

		}
 
		public void AddLabel(Label LblName,Point LblPoint,System.Drawing.Size LblSize,string LblText)		
		{
			LblName.Location = LblPoint;
			LblName.Size = LblSize;
			LblName.Text = LblText;
			TabEcon.Controls.Add(LblName);
		}

		/// <summary>
		/// Same display as AddGBLabelVal but without the three-decimal case below 1, and the label
		/// goes straight onto the tab.
		/// </summary>
		public void AddLabelVal(Label LblName,Point LblPoint,System.Drawing.Size LblSize,double LblText)		
		{
			LblName.Location = LblPoint;
			LblName.Size = LblSize;
			if (LblText> 100000) {
				LblText=LblText/1000000;
				LblName.Text = Math.Round(LblText,3).ToString() + "e06";
			}
			else {
				LblName.Text = Math.Round(LblText,2).ToString();
			}			
			LblName.FlatStyle = FlatStyle.Popup;
			LblName.ForeColor = Color.DarkBlue;
			LblName.FlatStyle = FlatStyle.Flat;
			TabEcon.Controls.Add(LblName);
		}

		public void AddTextBox(TextBox TbName,Point TbPoint,System.Drawing.Size TbSize,double TbText)		
		{
			TbName.Location = TbPoint;
			TbName.Size = TbSize;
			TbName.Text = Math.Round(TbText,2).ToString();

			TbName.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			TbName.BorderStyle = BorderStyle.FixedSingle;
			TbName.ForeColor = Color.DarkBlue;
			TabEcon.Controls.Add(TbName);
		}
		/// <summary>
		/// Allows digits, '.', ',' and backspace (code 8). Everything else, including '-', is
		/// rejected, so a negative number cannot be typed.
		/// </summary>
		private static bool CheckForNumeric(char ch)
		{
			int i = (int) ch;
			if (i >= 48 && i <= 57 ||
				//is '.'						
				i == 46 ||
				i == 44 ||
				//is BackSpace for Delete
				i == 8)
				return true;
			else
				return false;
		}

		private void txt_KeyPress(object sender, KeyPressEventArgs e) 
		{
			// Handled = true swallows the character before the text box sees it.
			if (!CheckForNumeric(e.KeyChar)) e.Handled = true;
		}

		public void AddButtons(Button BtName,Point BtPoint,System.Drawing.Size BtSize,string BtText)
		{
			BtName.Location = BtPoint;
			BtName.Size = BtSize;
			BtName.Text = BtText;
			BtName.BackColor = Color.White;
			BtName.ForeColor = Color.Black;
			BtName.FlatStyle = FlatStyle.Flat;
			TabEcon.Controls.Add(BtName);
		}
		
		public void AddLinkLabel(LinkLabel LlblName,Point LlblPoint,System.Drawing.Size LlblSize,string LlblText)		
		{
			LlblName.Location = LlblPoint;
			LlblName.Size = LlblSize;
			LlblName.Text = LlblText;
			LlblName.ForeColor = Color.DarkRed;
			TabEcon.Controls.Add(LlblName);
		}

		/// <summary>
		/// Unlike AddGBComboBox, the index is set before the combo box joins the tab.
		/// </summary>
		public void AddComboBox(ComboBox CbName,Point CbPoint,System.Drawing.Size CbSize, int CbSelectedIndex,string[] CbText, int SelIndex)	
		{
			CbName.Location = CbPoint;
			CbName.Size = CbSize;
			int i;
			i = 0;
			while (i < CbText.Length)
			{
   
				CbName.Items.Add(CbText[i]);
				i++;
			}
			CbName.SelectedIndex = SelIndex;
			TabEcon.Controls.Add(CbName);
		}

				//Status Bar at bottom
		private void GetStatusBar()
		{
			// Add StatusBar at bottom
			this.sb = new StatusBar();
			// Parented to this form, not the tab, so the status bar appears only when this form
			// itself is shown.
			this.sb.Parent = this;

			// Show panels on StatusBar
			this.sb.ShowPanels = true;

			// Create status bar panels for text message,
			// date, and time.
			this.sbpMenuHelp = new StatusBarPanel();
			this.sbpMenuHelp.Text = "For Help, Press Ctrl+H";
			// Spring lets the help panel take the width left after the date and time panels size
			// to their text.
			this.sbpMenuHelp.AutoSize = StatusBarPanelAutoSize.Spring;
			this.sbpMenuHelp.BorderStyle = StatusBarPanelBorderStyle.Sunken;
			this.sbpDate = new StatusBarPanel();
			this.sbpDate.AutoSize = StatusBarPanelAutoSize.Contents;

			this.sbpTime = new StatusBarPanel();
			this.sbpTime.AutoSize = StatusBarPanelAutoSize.Contents;


			// Add panels to StatusBar.
			this.sb.Panels.AddRange(new StatusBarPanel[] {sbpMenuHelp,sbpDate,sbpTime});
			
			// Ticks once a second, so the date and time panels stay empty until the first tick.
			System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();
			mTimer.Tick += new System.EventHandler(TimerOnTick);
			mTimer.Interval = 1000;
			mTimer.Start();
			this.Disposed += delegate { mTimer.Dispose(); };	// the clock stops with the form
		}
		private void TimerOnTick(Object obj, EventArgs e)
		{
			// Show the current date and time in sbpDate and
			// sbpTime.
			DateTime current = DateTime.Now;
			// Uses the current culture's short date and time patterns.
			this.sbpDate.Text = current.ToShortDateString();
			this.sbpTime.Text = current.ToShortTimeString();
		}
		
		/// <summary>
		/// Spans the tab under the other boxes, and its description depends on Input.Units.
		/// </summary>
		private void AddGbUnits()
		{
			int Gbx = 10;
			int Gby = 15;
			
			GbUnits = new GroupBox();
			GbUnits.Location = new Point(10,395);
			GbUnits.Size = new Size(690,50);
			GbUnits.TabStop = false;
			GbUnits.ForeColor = Color.DarkRed;
			GbUnits.Text = "Units - " + Input.Units;
			TabEcon.Controls.Add(GbUnits);
			//UnitsDescription
			AddGBLabel(LblUnitsDesc,new Point(Gbx,Gby),new System.Drawing.Size(675,30),GbUnits,"");
			// Compared after ToUpper and Trim, so "mks" also matches. Anything other than MKS or
			// SI, empty included, gets the FPS text, and a null Units throws here.
			if (Input.Units.ToUpper().Trim() == "MKS") LblUnitsDesc.Text="MKS Units:Water Flow-Kg/hr; Temp-degC; Length/Dia = mm; HeatLoad- Kcal/hr; Draft Loss-mm of WC; Press.Drop-Kg/cm2; Area-Sq.mt;GasMassFlow-kg/hr;GasMassVelocity-kg/hr/m2;Gas Nor Flow-Nm3/hr;Fin Ht/Thk/OD-mm;Density- Fins/Mt;Unit Area- M2/m";
			else if (Input.Units.ToUpper().Trim() == "SI") LblUnitsDesc.Text="SI Units:Water Flow-Kg/hr; Temp-degC; Length/Dia = mm; HeatLoad- Watts; Draft Loss-mm of WC; Press.Drop-N/mm2; Area-Sq.mt;GasMassFlow-kg/hr;GasMassVelocity-kg/hr/m2;Gas Nor Flow-Nm3/hr;Fin Ht/Thk/OD-mm;Density- Fins/Mt;Unit Area- M2/m";
			else  LblUnitsDesc.Text="FPS Units:Water Flow-Lb/hr;Temp-degF;Length/Dia=Ft/In ;HeatLoad-BTU/hr;DraftLoss-Inches of WC; Press.Drop-Psi;Area-Sq.Ft;GasMassFlow-Lb/hr;GasMassVelocity-Lb/hr/ft2;Gas Nor Flow-Scfm;Fin Ht/Thk/OD-Inches;Density-Fins/Inches;UnitArea-Ft2/ft";


		}

	}//EOFC
}//EON
