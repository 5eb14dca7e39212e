using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PRINOTRA;
using Xunit;

// The toolbars' buttons run their jobs through the forms, and the heat-recovery output form gets
// unit tips. Needs beside the test host (ProgramFolder.Prepare): icon1.ico, delete1.bmp, Fuel.xml,
// FinData.xml, GasData.xml, BoilerCodes.xml.
public class ToolBarTests
{
	string Dir=ProgramFolder.Prepare();

	// Raises the toolbar's ButtonClick as a mouse click on the button does.
	static void Press(Form f,string text)
	{
		ToolBar tb=f.Controls.OfType<ToolBar>().Single();
		ToolBarButton b=tb.Buttons.Cast<ToolBarButton>().Single(x => x.Text==text);
		typeof(ToolBar).GetMethod("OnButtonClick",BindingFlags.NonPublic|BindingFlags.Instance)
			.Invoke(tb,new object[]{new ToolBarButtonClickEventArgs(b)});
	}

	static string[] Names(string file,string rows)
	{
		XmlDocument d=new XmlDocument();
		d.Load(file);
		return d.SelectNodes(rows).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
	}

	static object Field(Form f,string name)
	{
		return f.GetType().GetField(name,BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance).GetValue(f);
	}

	// Two rows A and B in the data file; the combo lists the built-in rows before them. Deleting
	// a built-in row must leave the file alone; deleting B must remove B and only B, and leave
	// row 0 chosen, in the combo, the form's boxes (here the one named box) and SelInd.
	void DeleteThroughToolBar(string file,string rows,string row,Func<Form> make,Func<Form,ComboBox> combo,string button,string box)
	{
		string path=Path.Combine(Dir,file),root=rows.Split('/')[0];
		File.WriteAllText(path,"<?xml version=\"1.0\"?>\n<"+root+">\n"+string.Format(row,"A")+"\n"+string.Format(row,"B")+"\n</"+root+">\n");
		Form f=make();
		combo(f).SelectedIndex=0;
		string first=((TextBox)Field(f,box)).Text;
		ProgramFolder.Answering(() => Press(f,button), DialogResult.Yes);
		Assert.Equal(new[]{"A","B"},Names(path,rows));

		combo(f).SelectedIndex=combo(f).Items.IndexOf("B");
		ProgramFolder.Answering(() => Press(f,button), DialogResult.Yes);
		Assert.Equal(new[]{"A"},Names(path,rows));
		Assert.Contains("A",combo(f).Items.Cast<string>());
		Assert.DoesNotContain("B",combo(f).Items.Cast<string>());
		Assert.Equal(0,combo(f).SelectedIndex);
		Assert.Equal(first,((TextBox)Field(f,box)).Text);
		Assert.Equal(0,Field(f,"SelInd"));
		f.Dispose();
	}

	[Fact]
	public void DeleteFuelButtonRemovesTheChosenFuelFromFuelXml()
	{
		DeleteThroughToolBar("Fuel.xml","FUELDATA/FUEL",
			"<FUEL TYPE=\"LIQUID\" C=\"85\" H=\"12\" N=\"0.5\" O=\"0.5\" S=\"2\" H2O=\"0\" ASH=\"0\" GCV=\"10500\">{0}</FUEL>",
			() => new NewProjectForm(),f => ((NewProjectForm)f).CbFuel,"Delete Fuel","TbC");
	}

	[Fact]
	public void DeleteGasButtonRemovesTheChosenGasFromGasDataXml()
	{
		DeleteThroughToolBar("GasData.xml","GASDATA/GAS",
			"<GAS TYPE=\"VOLUME\" SO2=\"0\" SO3=\"0\" O2=\"15\" N2=\"75\" H2O=\"6\" CO=\"0\" CO2=\"4\" H2=\"0\">{0}</GAS>",
			() => new NewProjectFormWG(),f => ((NewProjectFormWG)f).CbGasSource,"Delete Gas","TbH2O");
	}

	// Designs through the heat-recovery input form's Run button, at the demo gas flow, a 10 kg/cm2
	// steam boiler on 500 -> 220 degC gas with 105 degC feed water, entered in the given units.
	static OutputFormWG DesignWG(int units)
	{
		NewProjectFormWG f=new NewProjectFormWG();
		f.Show();
		f.CbUnits.SelectedIndex=units;
		string[] v=units==2 ? new[]{"142.2","932","428","221"} : new[]{units==1 ? "0.981" : "10","500","220","105"};
		f.TbGasFlow.Text="80000";
		f.TbStmPressure.Text=v[0];
		f.TbGasInletTemp.Text=v[1];
		f.TbGasOutletTemp.Text=v[2];
		f.TbWaterInletTemp.Text=v[3];
		f.TbTitle.Text="ToolBarTest";
		ProgramFolder.Answering(() => Press(f,"Run"), DialogResult.Yes);
		Assert.False(f.Visible);
		return ProgramFolder.Opened<OutputFormWG>(f);
	}

	static string Tip(OutputFormWG o,Control c)
	{
		return o.components.Components.OfType<ToolTip>().Select(t => t.GetToolTip(c)).First(x => !string.IsNullOrEmpty(x));
	}

	// Pressure, heat load, tube length per pass and gas flow (entered per normal volume) in each
	// system: kg/cm2, kcal/hr, mm, Nm3/hr; N/mm2 (MPa), W, mm, Nm3/hr; psi, BTU/hr, ft, scfm.
	[Theory]
	[InlineData(0,"Kg/cm2","Kcal/hr","mm","Nm3/hr")]
	[InlineData(1,"N/mm2","Watts","mm","Nm3/hr")]
	[InlineData(2,"PSI","BTU/hr","Ft","Scfm")]
	public void RunButtonDesignsAndTheOutputFormShowsUnitTips(int units,string pressure,string heat,string length,string gasFlow)
	{
		OutputFormWG o=DesignWG(units);
		Assert.Equal(pressure,Tip(o,o.TbPressure));
		Assert.Equal(heat,Tip(o,o.LblHeatOPVal));
		Assert.Equal(length,Tip(o,o.LblftbTubeLenVal));
		Assert.Equal(gasFlow,Tip(o,o.TbGasFlow));
		o.Dispose();
	}

	// Print's handler is protected: the button reaches it through miPrint. It writes the report it
	// prints (no printer here, so printing itself fails with a message).
	[Fact]
	public void OutputToolBarPrintWritesTheDetailedReport()
	{
		OutputFormWG o=DesignWG(0);
		string file=Path.Combine(Dir,"TempPrint.txt");
		File.Delete(file);
		ProgramFolder.Answering(() => Press(o,"Print"), DialogResult.Yes);
		Assert.Contains("ToolBarTest",File.ReadAllText(file));
		o.Dispose();
	}

	// The fired input form's Run designs at the demo capacity; the output form's New opens a new
	// input form in its place.
	[Fact]
	public void FiredRunAndNewButtonsGoFromInputToOutputAndBack()
	{
		NewProjectForm f=new NewProjectForm();
		f.Show();
		f.CbUnits.SelectedIndex=0;
		f.TbStmCapacity.Text="8000";
		f.TbStmPressure.Text="10";
		f.TbTitle.Text="ToolBarTest";
		ProgramFolder.Answering(() => Press(f,"Run"), DialogResult.Yes);
		OutputForm o=ProgramFolder.Opened<OutputForm>(f);
		Assert.True(o.Visible);
		Assert.False(f.Visible);
		Press(o,"New");
		Assert.False(o.Visible);
		Assert.True(Application.OpenForms.OfType<NewProjectForm>().Last().Visible);
	}
}
