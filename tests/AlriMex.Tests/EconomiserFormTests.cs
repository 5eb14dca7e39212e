using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

// The Economiser tab of the fired and heat-recovery output forms: it shows the economiser the
// design made, and its Redesign button rates the edited economiser again. Needs beside the test
// host (ProgramFolder.Prepare): icon1.ico, delete1.bmp, Fuel.xml, FinData.xml, GillData.xml,
// GasData.xml; and ECImg.resources embedded in AlriMex.dll.
public class EconomiserFormTests
{
	static void Near(double expected,string shown)
	{
		Assert.InRange(double.Parse(shown),expected-0.006,expected+0.006);
	}

	// The tab holds the form's controls and shows the economiser's geometry and performance (MKS,
	// so the shown values are the economiser's own).
	static void ShowsDesign(EconomiserDataFormWG edf,TabPage tab)
	{
		EconomiserWG e=edf.Econ;
		Assert.Same(tab,edf.GbEconomiserDetails.Parent);
		Assert.Same(tab,edf.BtRedesign.Parent);
		// the tab paints the ECImg picture (a white placeholder) at (455,10) 270x313
		using(Bitmap b=new Bitmap(tab.Width,tab.Height))
		{
			tab.DrawToBitmap(b,new Rectangle(0,0,tab.Width,tab.Height));
			Assert.Equal(Color.White.ToArgb(),b.GetPixel(590,160).ToArgb());
			Assert.NotEqual(Color.White.ToArgb(),b.GetPixel(590,340).ToArgb());
		}
		Assert.Equal(e.NoOfTubesWide.ToString(),edf.TbNoWide.Text);
		Assert.Equal(e.NoOfRowsDeep.ToString(),edf.TbNoDeep.Text);
		Near(e.TubeOD,edf.TbTubeOD.Text);
		Near(e.TubeLength,edf.TbTubeLength.Text);
		Near(e.DuctWidth,edf.TbDuctWidth.Text);
		Near(e.GasOutletTempActual,edf.LblGasOutletTempActualVal.Text);
		Near(e.WaterOutletTempActual,edf.LblWaterOutletTempVal.Text);
		Near(e.HSARedesigned,edf.LblTotalHSAVal.Text);
		Near(e.WaterFlow,edf.LblWaterFlowVal.Text);
	}

	// Two more rows deep, then the tab's Redesign: the economiser is rated with the new rows, its
	// area grows in proportion (each row adds the same surface), the gas leaves cooler and the
	// water hotter, both stay between the water inlet and the gas inlet, and the tab shows it.
	static void RedesignWithMoreRows(EconomiserDataFormWG edf,TabControl tabs,TabPage tab)
	{
		EconomiserWG e=edf.Econ;
		int rows=e.NoOfRowsDeep;
		double area=e.HSARedesigned,gasOut=e.GasOutletTempActual,waterOut=e.WaterOutletTempActual;
		tabs.SelectedTab=tab;
		edf.TbNoDeep.Text=(rows+2).ToString();
		ProgramFolder.Answering(() => edf.BtRedesign.PerformClick());

		Assert.Equal(rows+2,e.NoOfRowsDeep);
		// (within the 0.01 mm the tab rounds the tube length and pitches to)
		Assert.InRange(e.HSARedesigned/(area*(rows+2)/rows),0.9999,1.0001);
		Assert.True(e.GasOutletTempActual<gasOut,"gas out "+e.GasOutletTempActual+" not below "+gasOut);
		Assert.True(e.WaterOutletTempActual>waterOut,"water out "+e.WaterOutletTempActual+" not above "+waterOut);
		Assert.InRange(e.GasOutletTempActual,edf.Input.WaterInletTemp,e.GasInletTemp);
		Assert.InRange(e.WaterOutletTempActual,edf.Input.WaterInletTemp,e.GasInletTemp);
		ShowsDesign(edf,tab);
	}

	[Theory]
	[InlineData(0)]	// Bare Tube: fin boxes zeroed and locked
	[InlineData(1)]	// Finned Tube: fin boxes open
	[InlineData(2)]	// Gilled Tube: fin boxes open, fin type locked
	public void FiredEconomiserTabShowsTheDesignAndItsRedesignRatesTheEditedEconomiser(int type)
	{
		ProgramFolder.Prepare();
		NewProjectForm npf=new NewProjectForm();
		npf.TbStmCapacity.Text="8000";
		npf.TbStmPressure.Text="10";
		npf.TbTitle.Text="Econ";
		npf.CbHeatRecovery.SelectedIndex=0;
		npf.CbEconomiserType.SelectedIndex=type;
		if(type!=0) npf.CbSelectFin.SelectedIndex=0;
		ProgramFolder.Answering(() => npf.BtAutoDesign_Click(null,EventArgs.Empty));
		OutputForm of=ProgramFolder.Opened<OutputForm>(npf);
		try
		{
			EconomiserDataForm edf=of.edf;
			ShowsDesign(edf,of.TabEcon);
			Assert.Equal(type!=0,edf.TbFinHeight.Enabled);
			Assert.Equal(type==1,edf.CbFinType.Enabled);
			if(type==0) Assert.Equal("0",edf.TbFinHeight.Text);

			RedesignWithMoreRows(edf,of.Tabctrl,of.TabEcon);
			// The fired loop stops when the assumed stack temperature meets the economiser outlet.
			Assert.InRange(edf.Input.BET,edf.Econ.GasOutletTempActual-2,edf.Econ.GasOutletTempActual+2);
		}
		finally { of.Dispose(); npf.Dispose(); }
	}

	[Fact]
	public void HeatRecoveryEconomiserTabShowsTheDesignAndItsRedesignRatesTheEditedEconomiser()
	{
		ProgramFolder.Prepare();
		NewProjectFormWG npf=new NewProjectFormWG();
		npf.TbGasFlow.Text="80000";
		npf.TbGasInletTemp.Text="450";
		npf.TbGasOutletTemp.Text="220";
		npf.TbStmPressure.Text="10";
		npf.TbBackEndTemp.Text="150";
		npf.TbTitle.Text="Econ";
		npf.CbHeatRecovery.SelectedIndex=0;
		ProgramFolder.Answering(() => npf.BtAutoDesign_Click(null,EventArgs.Empty));
		OutputFormWG of=ProgramFolder.Opened<OutputFormWG>(npf);
		try
		{
			ShowsDesign(of.edf,of.TabEcon);
			RedesignWithMoreRows(of.edf,of.Tabctrl,of.TabEcon);
			// The heat-recovery loop stops within 3 degrees.
			Assert.InRange(of.Input.BET,of.edf.Econ.GasOutletTempActual-3,of.edf.Econ.GasOutletTempActual+3);
		}
		finally { of.Dispose(); npf.Dispose(); }
	}
}
