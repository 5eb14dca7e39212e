using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

// The Add Fuel, Add Gas and Config dialogs write the data files that the input forms read. The
// files live in Application.StartupPath: ProgramFolder puts the shipped ones there before each
// test and again after it, which also removes Config.xml.
public class DialogTests : IDisposable
{
	readonly Timer boxes=new Timer();

	public DialogTests()
	{
		ProgramFolder.Prepare();
		// A message box that a form shows on bad data is closed, so the test fails instead of waiting.
		boxes.Interval=200;
		boxes.Tick+=delegate { foreach(Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
		boxes.Start();
	}
	public void Dispose()
	{
		boxes.Dispose();
		ProgramFolder.Prepare();
	}

	// Fills a dialog's composition boxes in their order on the dialog, then presses Save.
	static void Save(SaveAddFuel dlg,string name,int type,GroupBox group,params string[] values)
	{
		dlg.TbName.Text=name;
		dlg.CbType.SelectedIndex=type;
		TextBox[] boxes=group.Controls.OfType<TextBox>().ToArray();
		Assert.Equal(values.Length,boxes.Length);
		for(int i=0;i<values.Length;i++)
			boxes[i].Text=values[i];
		dlg.BtSave_Click(null,EventArgs.Empty);
	}

	// The text of an input form's box, public or not.
	static string[] Texts(Form f,params string[] boxes)
	{
		return boxes.Select(b => ((TextBox)f.GetType().GetField(b,BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance).GetValue(f)).Text).ToArray();
	}

	[Fact]
	public void FuelsAddedAreListedByTheFiredInputFormAndFillItsBoxes()
	{
		// Liquid: C H N O S moisture ash (% by weight, total 100), GCV 9850 Kcal/Kg.
		using(SaveAddFuel dlg=new SaveAddFuel())
			Save(dlg,"Test Oil",0,dlg.GbLiquidFuel,"80.1","10.2","0.3","0.4","3.5","5","0.5","9850");
		// Gas: CH4 C2H4 C2H6 C3H6 C3H8 C4H10 C5H12 C6H6 H2 CO H2S H2O SO2 CO2 N2 O2 (% by volume,
		// total 100), GCV 12500 Kcal/Kg.
		string[] gas={"86","0.5","5.5","0.2","2","0.8","0.3","0.1","0.4","0.2","0.05","0.15","0.02","1.5","2.2","0.08"};
		using(SaveAddFuel dlg=new SaveAddFuel())
			Save(dlg,"Test Gas",2,dlg.GbGasFuel,gas.Concat(new[]{"12500"}).ToArray());

		using(NewProjectForm npf=new NewProjectForm())
		{
			npf.CbFuel.SelectedIndex=npf.CbFuel.Items.IndexOf("Test Oil");
			Assert.Equal(new[]{"80.1","10.2","0.3","0.4","3.5","5","0.5"},Texts(npf,"TbC","TbH","TbN","TbO","TbS","TbH2O","TbAsh"));
			Assert.Equal("9850",npf.TbGCV.Text);

			npf.CbFuel.SelectedIndex=npf.CbFuel.Items.IndexOf("Test Gas");
			Assert.Equal(gas,Texts(npf,"TbCH4","TbC2H4","TbC2H6","TbC3H6","TbC3H8","TbC4H10","TbC5H12","TbC6H6",
				"TbH2","TbCO","TbH2S","TbH2OGas","TbSO2","TbCO2","TbN2","TbO2"));
			Assert.Equal("12500",npf.TbGCV.Text);

			// and a boiler is designed on it
			npf.TbStmCapacity.Text="8000";
			npf.TbStmPressure.Text="10";
			npf.TbTitle.Text="DialogTest";
			npf.BtAutoDesign_Click(null,EventArgs.Empty);
			OutputForm o=ProgramFolder.Opened<OutputForm>(npf);
			Assert.Equal("Test Gas",o.LblFuelNameVal.Text);
			Assert.Equal("12500",o.LblFuelGCVVal.Text);
		}
	}

	// The input forms read a row's values from its name: a blank name is refused and nothing is written.
	[Fact]
	public void FuelWithABlankNameIsRefusedAndNotWritten()
	{
		boxes.Stop();
		string file=System.IO.Path.Combine(Application.StartupPath,"Fuel.xml"),before=System.IO.File.ReadAllText(file);
		using(SaveAddFuel dlg=new SaveAddFuel())
		{
			dlg.Show();
			Assert.Equal(new[]{"Pl. enter a name."},ProgramFolder.Answering(() =>
				Save(dlg," ",0,dlg.GbLiquidFuel,"84","12","0.5","1.5","1.5","0.5","0","10000")));
			Assert.True(dlg.Visible);
		}
		Assert.Equal(before,System.IO.File.ReadAllText(file));
	}

	[Fact]
	public void GasAddedIsListedByTheHeatRecoveryInputFormWithItsTypeAndComposition()
	{
		// SO2 SO3 O2 N2 H2O CO CO2 H2, % by weight, total 100.
		string[] comp={"0.1","0.02","13.5","72.38","8","0.5","5.3","0.2"};
		using(SaveAddGas dlg=new SaveAddGas())
			Save(dlg,"Test Exhaust",1,dlg.GbGasComposition,comp);

		using(NewProjectFormWG wg=new NewProjectFormWG())
		{
			wg.CbGasSource.SelectedIndex=wg.CbGasSource.Items.IndexOf("Test Exhaust");
			Assert.Equal("WEIGHT",wg.CbGasCompositionType.Text);
			Assert.Equal(comp,Texts(wg,"TbSO2","TbSO3","TbO2","TbN2","TbH2O","TbCO","TbCO2","TbH2"));

			// and a boiler is designed on it
			wg.TbGasFlow.Text="80000";
			wg.TbStmPressure.Text="10";
			wg.TbGasInletTemp.Text="500";
			wg.TbGasOutletTemp.Text="220";
			wg.TbTitle.Text="DialogTest";
			wg.BtAutoDesign_Click(null,EventArgs.Empty);
			Assert.Equal("Test Exhaust",ProgramFolder.Opened<OutputFormWG>(wg).LblGasSourceVal.Text);
		}
	}

	[Fact]
	public void DefaultUnitsSavedInConfigStartTheNextProjectsAndStayOnCancel()
	{
		// No Config.xml yet: MKS.
		using(Config c=new Config())
			Assert.Equal(0,c.UnitsIndex);

		using(Config c=new Config())
		{
			c.CbUnits.SelectedIndex=2;
			c.BtSave_Click(null,EventArgs.Empty);
			Assert.Equal(2,c.UnitsIndex);
		}
		using(NewProjectForm npf=new NewProjectForm())
			Assert.Equal("FPS",npf.CbUnits.Text);
		using(NewProjectFormWG wg=new NewProjectFormWG())
			Assert.Equal("FPS",wg.CbUnits.Text);

		// Cancel after another choice leaves the stored default for the caller to apply.
		using(Config c=new Config())
		{
			c.CbUnits.SelectedIndex=1;
			c.BtCancel_Click(null,EventArgs.Empty);
			Assert.Equal(2,c.UnitsIndex);
		}
	}
}
