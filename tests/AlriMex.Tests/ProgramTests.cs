using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

// The jobs as the program joins them: the chooser opens the input forms, a design goes from the
// input form to the output form, Redesign reruns it after an edit, Save writes the project and its
// reports and Open brings the same design back, and wrong inputs get the code's own messages.
public class ProgramTests
{
	string Dir = ProgramFolder.Prepare();

	static void Select(ComboBox c, string item)
	{
		c.SelectedIndex = c.Items.IndexOf(item);
	}

	// A fired design through the input form's AutoDesign, in MKS units.
	static NewProjectForm FiredInput(string boilerType, string fuel, string passes)
	{
		NewProjectForm f = new NewProjectForm();
		f.Show();
		Select(f.CbBoilerType, boilerType);
		Select(f.CbFuel, fuel);
		Select(f.CbGasPasses, passes);
		f.TbTitle.Text = "ProgramTest";
		f.TbStmCapacity.Text = "8000";
		f.TbStmPressure.Text = "10";
		return f;
	}

	static OutputForm Fired(NewProjectForm f)
	{
		Assert.Empty(ProgramFolder.Answering(() => f.BtAutoDesign_Click(null, EventArgs.Empty)));
		return ProgramFolder.Opened<OutputForm>(f);
	}

	static OutputFormWG HeatRecovery(string title, Action<NewProjectFormWG> set = null)
	{
		NewProjectFormWG f = new NewProjectFormWG();
		f.Show();
		f.TbGasFlow.Text = "80000";
		f.TbStmPressure.Text = "10";
		f.TbGasInletTemp.Text = "500";
		f.TbGasOutletTemp.Text = "220";
		f.TbTitle.Text = title;
		if (set != null) set(f);
		Assert.Empty(ProgramFolder.Answering(() => f.BtAutoDesign_Click(null, EventArgs.Empty)));
		return ProgramFolder.Opened<OutputFormWG>(f);
	}

	// "0.16e06" as the output form shows a heat load of a million or so
	static double Shown(Control l)
	{
		return l.Text.EndsWith("e06") ? double.Parse(l.Text.Replace("e06", "")) * 1e6 : double.Parse(l.Text);
	}

	[Fact]
	public void ChooserOpensEachNewProjectAndHides()
	{
		ChoosePrjFrm c = new ChoosePrjFrm();
		c.Show();
		c.BtNewFired_Click(null, EventArgs.Empty);
		Assert.False(c.Visible);
		Assert.True(Application.OpenForms.OfType<NewProjectForm>().Last().Visible);
		c.Show();
		c.BtNewHRB_Click(null, EventArgs.Empty);
		Assert.False(c.Visible);
		Assert.True(Application.OpenForms.OfType<NewProjectFormWG>().Last().Visible);
	}

	// Water and snow boilers on gas and liquid fuel, two and four passes. Heat loads by hand from
	// the steam tables, 8000 kg/h, no blow-down: hot water 70 -> 90 degC, h 293.07 -> 377.04 kJ/kg,
	// 8000 x 83.97 / 4.1868 = 160 450 kcal/h; snow from -10 degC (0.5 kcal/kg.degC), melted
	// (80 kcal/kg) and heated to 40 degC (167.53 kJ/kg = 40.01 kcal/kg): 8000 x 125.01 = 1.0001e6.
	[Theory]
	[InlineData("HotWaterGenerator", "Light Diesel Oil", "Two", "70", 160450)]
	[InlineData("SnowMelter", "Natural Gas", "Four", "-10", 1000100)]
	public void WaterBoilersOnEachFuelAndPassCount(string boilerType, string fuel, string passes, string inlet, double heatLoad)
	{
		NewProjectForm f = FiredInput(boilerType, fuel, passes);
		f.TbWaterFlow.Text = "8000";
		f.TbWaterPressure.Text = "5";
		f.TbWaterInletTemp.Text = inlet;
		f.TbWaterOutletTemp.Text = boilerType == "SnowMelter" ? "40" : "90";
		OutputForm o = Fired(f);
		Assert.Equal(fuel, o.LblFuelNameVal.Text);
		Assert.InRange(Shown(o.LblHeatOPVal), heatLoad * 0.99, heatLoad * 1.01);
		Label last = passes == "Two" ? o.LblSecExitTempVal : o.LblFourthExitTempVal;
		Assert.Equal(last.Text, o.LblBlrExitTempVal.Text);
		Assert.True(double.Parse(o.LblFurnExitTempVal.Text) > double.Parse(last.Text));
	}

	// More second-pass tubes take more heat out there, so its exit gas is cooler. With 10 % flue
	// gas recirculated, the gas mass flow and the FGR flow are shown apart, before and after.
	[Fact]
	public void RedesignAfterAnEditReratesTheBoiler()
	{
		NewProjectForm f = FiredInput("SteamBoiler", "Furnace Oil", "Three");
		f.TbFGR.Text = "10";
		OutputForm o = Fired(f);
		double exit = double.Parse(o.LblSecExitTempVal.Text);
		int tubes = int.Parse(o.TbSecTubeNo.Text) + 20;
		o.TbSecTubeNo.Text = tubes.ToString();
		Assert.Empty(ProgramFolder.Answering(() => o.BtRedesign_Click(null, EventArgs.Empty)));
		Assert.Equal(tubes.ToString(), o.TbSecTubeNo.Text);
		Assert.True(double.Parse(o.LblSecExitTempVal.Text) < exit - 1);
		Assert.InRange(Shown(o.LblFGRVal) / Shown(o.LblGasMassFlowVal), 0.0999, 0.1001);
	}

	// A key typed into a composition box stops AutoDesign once to ask for the fuel's GCV.
	[Fact]
	public void EditedFuelCompositionAsksOnceForItsGcv()
	{
		NewProjectForm f = FiredInput("SteamBoiler", "Furnace Oil", "Three");
		typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(f.TbC, new object[] { new KeyPressEventArgs('4') });
		Assert.StartsWith("Important! Fuel composition is edited by you.",
			ProgramFolder.Answering(() => f.BtAutoDesign_Click(null, EventArgs.Empty)).Single());
		Assert.Null(ProgramFolder.Opened<OutputForm>(f));
		Assert.NotNull(Fired(f));
	}

	// Data files that do not parse are reported, and the built-in fuels and fins stay on offer.
	[Fact]
	public void UnreadableFuelAndFinFilesLeaveTheBuiltInRows()
	{
		File.WriteAllText(Path.Combine(Dir, "Fuel.xml"), "<FUELDATA>");
		File.WriteAllText(Path.Combine(Dir, "FinData.xml"), "<FINDATA>");
		NewProjectForm f = null;
		List<string> said = ProgramFolder.Answering(() =>
		{
			f = new NewProjectForm();
			f.CbEconomiserType.SelectedIndex = f.CbEconomiserType.Items.IndexOf("Finned Tube");
		});
		Assert.Contains(said, m => m.Contains("FUELDATA"));
		Assert.Contains(said, m => m.Contains("FINDATA"));
		Assert.Contains("Furnace Oil", f.CbFuel.Items.Cast<string>());
		Assert.Contains("Solid 50.8 OD 19 x 1.2 x 197", f.CbSelectFin.Items.Cast<string>());
	}

	// A dry back's furnace balances its heat over the furnace tubes alone.
	[Fact]
	public void DryBackFurnaceGasCoolsPassByPass()
	{
		NewProjectForm f = FiredInput("SteamBoiler", "Furnace Oil", "Three");
		Select(f.CbBackEnd, "DRYBACK");
		OutputForm o = Fired(f);
		double furnace = double.Parse(o.LblFurnExitTempVal.Text), second = double.Parse(o.LblSecExitTempVal.Text);
		Assert.True(furnace > second && second > double.Parse(o.LblThirdExitTempVal.Text), furnace + " " + second);
	}

	// A hot-water generator's output form has no pressure box: its SI Redesign rates the hotter gas.
	[Fact]
	public void HotWaterGeneratorRedesignInSIGivesANewWaterFlow()
	{
		OutputFormWG o = HeatRecovery("HotWaterSI", f =>
		{
			Select(f.CbUnits, "SI");
			Select(f.CbBoilerType, "HotWaterGenerator");
			f.TbWaterPressure.Text = "1";
			f.TbWaterInletTemp.Text = "70";
			f.TbWaterOutletTemp.Text = "90";
		});
		double flow = double.Parse(o.LblOPCapacityVal.Text);
		o.TbGasInletTemp.Text = "550";
		Assert.Empty(ProgramFolder.Answering(() => o.BtRedesign_Click(null, EventArgs.Empty)));
		Assert.True(double.Parse(o.LblOPCapacityVal.Text) > flow * 1.05, o.LblOPCapacityVal.Text + " against " + flow);
	}

	// The reopened project is designed again, so results agree to the iteration's tolerance.
	static void Same(Control saved, Control opened)
	{
		Assert.InRange(Shown(opened), Shown(saved) * 0.998, Shown(saved) * 1.002);
	}

	static void SavedReports(string project, string title)
	{
		string stem = project.Substring(0, project.Length - 4);
		foreach (string report in new[] { ".Rep", "-Short.Rep", ".hta" })
			Assert.Contains(title, File.ReadAllText(stem + report));
	}

	[Fact]
	public void FiredProjectSavedAndOpenedGivesTheSameDesign()
	{
		OutputForm o = Fired(FiredInput("SteamBoiler", "Furnace Oil", "Three"));
		o.OpenProjectFileName = Path.Combine(Dir, "XML", "Saved.stb");
		o.Save_Clicked(null, EventArgs.Empty);
		SavedReports(o.OpenProjectFileName, "ProgramTest");

		Assert.True(new ExistPrjForm(o.OpenProjectFileName).ProjectOpened);
		OutputForm r = Application.OpenForms.OfType<OutputForm>().Last();
		Assert.NotSame(o, r);
		foreach (Func<OutputForm, Control> c in new Func<OutputForm, Control>[] { x => x.TbFurnID, x => x.TbSecTubeNo,
			x => x.TbThirdTubeNo, x => x.LblEffGCVVal, x => x.LblBlrExitTempVal, x => x.LblHeatOPVal })
			Same(c(o), c(r));
	}

	[Fact]
	public void HeatRecoveryProjectSavedAndOpenedGivesTheSameDesign()
	{
		OutputFormWG o = HeatRecovery("ProgramTestWG", f => f.TbCustomerName.Text = "CustH");
		o.OpenProjectFileName = Path.Combine(Dir, "XMLUNFIRED", "Saved.hrb");
		o.Save_Clicked(null, EventArgs.Empty);
		SavedReports(o.OpenProjectFileName, "ProgramTestWG");

		Assert.True(new ExistPrjFormWG(o.OpenProjectFileName).ProjectOpened);
		OutputFormWG r = Application.OpenForms.OfType<OutputFormWG>().Last();
		Assert.NotSame(o, r);
		Assert.Equal("CustH", r.Input.CustomerName);
		foreach (Func<OutputFormWG, Control> c in new Func<OutputFormWG, Control>[] { x => x.TbftbTubeNo, x => x.LblftbTubeLenVal,
			x => x.LblHeatOPVal, x => x.LblOPCapacityVal, x => x.LblTotalHSAVal })
			Same(c(o), c(r));
	}

	// Each refused input leaves the input form open with the code's message.
	[Theory]
	[InlineData("", "8000", "84", "Pl enter Title of the project")]
	[InlineData("T", "8000", "80", "Total Fuel Composition should be 100. Pl. check Fuel data.")]
	[InlineData("T", "7000", "84", "This is Demo. Steam Capacity can be 8000 only")]
	[InlineData("T", "", "84", "Pl. enter both Steam Capcity and Steam Pressure")]
	public void WrongFiredInputGetsTheCodesMessage(string title, string capacity, string carbon, string message)
	{
		NewProjectForm f = FiredInput("SteamBoiler", "Furnace Oil", "Three");
		f.TbTitle.Text = title;
		f.TbStmCapacity.Text = capacity;
		f.TbC.Text = carbon;
		Assert.Equal(new[] { message }, ProgramFolder.Answering(() => f.BtAutoDesign_Click(null, EventArgs.Empty)));
		Assert.True(f.Visible);
		Assert.Null(ProgramFolder.Opened<OutputForm>(f));
	}

	// Closing an output form whose unsaved results are on another tab saves them on Yes, also when
	// an earlier design was saved. The open forms cancel the Application.Exit that follows, so
	// that it leaves the test host as it is.
	[Fact]
	public void ClosingWithUnsavedResultsSavesThemOnYes()
	{
		OutputForm.IsSaved = true;
		OutputForm o = Fired(FiredInput("SteamBoiler", "Furnace Oil", "Three"));
		OutputFormWG w = HeatRecovery("ClosedWG");
		o.OpenProjectFileName = Path.Combine(Dir, "XML", "Closed.stb");
		w.OpenProjectFileName = Path.Combine(Dir, "XMLUNFIRED", "Closed.hrb");
		o.Tabctrl.SelectedIndex = w.Tabctrl.SelectedIndex = 1;
		FormClosingEventHandler stay = (s, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
		List<Form> open = Application.OpenForms.Cast<Form>().ToList();
		open.ForEach(f => f.FormClosing += stay);
		try
		{
			foreach (Form f in new Form[] { o, w })
			{
				string file = f == o ? o.OpenProjectFileName : w.OpenProjectFileName;
				File.Delete(file);
				Assert.Equal(new[] { "Results are not saved.\nDo you want to save before closing?" },
					ProgramFolder.Answering(f.Close, DialogResult.Yes));
				Assert.True(File.Exists(file), file);
			}
		}
		finally { open.ForEach(f => f.FormClosing -= stay); }
	}

	// Reports saved into a folder that is not there end in messages, not in a crash.
	[Fact]
	public void HeatRecoverySavedIntoAMissingFolderSaysSo()
	{
		OutputFormWG o = HeatRecovery("T");
		o.OpenProjectFileName = Path.Combine(Dir, "NoSuchFolder", "Saved.hrb");
		List<string> said = ProgramFolder.Answering(() => o.Save_Clicked(null, EventArgs.Empty));
		foreach (string report in new[] { "Saved.Rep", "Saved-Short.Rep", "Saved.hta" })
			Assert.Contains(said, m => m.Contains(report));
	}

	[Fact]
	public void HeatRecoveryDemoTakesOnlyTheDemoGasFlow()
	{
		NewProjectFormWG f = new NewProjectFormWG();
		f.Show();
		f.TbGasFlow.Text = "70000";
		f.TbStmPressure.Text = "10";
		f.TbGasInletTemp.Text = "500";
		f.TbGasOutletTemp.Text = "220";
		f.TbTitle.Text = "T";
		Assert.Equal(new[] { "This is Demo. Gas Flow can be 80000 only" },
			ProgramFolder.Answering(() => f.BtAutoDesign_Click(null, EventArgs.Empty)));
		Assert.Null(ProgramFolder.Opened<OutputFormWG>(f));
	}
}
