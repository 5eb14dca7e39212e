using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;

// The Mech Design tab, reached as the program does: ExistPrjForm/ExistPrjFormWG reopen a saved
// project (Data/LiquidFuel.stb, Data/HeatRecovery.hrb), rerun the design, build the output form
// and restore the tab. Pressures and tube limits are worked out by hand. Needs beside the test
// host (ProgramFolder.Prepare) the program's files, BoilerCodes.xml (IBR) among them.
public class MechanicalDesignTests
{
	static T Reopen<T>(Action open) where T : Form
	{
		ProgramFolder.Prepare();
		open();
		return Application.OpenForms.OfType<T>().Last();
	}

	static Control OnTab(TabPage tab, string text)
	{
		return tab.Controls.Cast<Control>().Single(c => c.Text == text);
	}

	[Fact]
	public void FiredProjectReopensWithItsMechanicalValues()
	{
		OutputForm f = Reopen<OutputForm>(() => new ExistPrjForm(ReadOutputDataTests.DataFile("LiquidFuel.stb")));
		try
		{
			MechanicalDesignForm md = f.md;
			Assert.Same(f.TabMechDesign, md.CbSelectCode.Parent);
			Assert.Equal("IBR", md.CbSelectCode.Text);
			Assert.Equal("16", md.TbShellThickness.Text);
			Assert.Equal("25.4", md.TbTipOR.Text);
			// IBR shell: 2.1100.1.(16-0.75) / (2.1000 + 16 - 0.75) = 33550 / 2015.25
			Assert.Equal("16.65", md.LblShellMaxWPVal.Text);
			// the reports print the fields
			Assert.Equal(16.65, md.ShellMaxWP);
		}
		finally { f.Dispose(); }
	}

	// A code added through the tab's link (SaveAddCodes) is listed, and selecting it gives the
	// three pressures with its x1..x4.
	[Fact]
	public void CodeAddedOnTheTabGivesTheThreePressures()
	{
		OutputForm f = Reopen<OutputForm>(() => new ExistPrjForm(ReadOutputDataTests.DataFile("LiquidFuel.stb")));
		Timer t = new Timer();
		try
		{
			MechanicalDesignForm md = f.md;
			t.Interval = 100;
			t.Tick += delegate
			{
				SaveAddCodes s = Application.OpenForms.OfType<SaveAddCodes>().FirstOrDefault();
				if (s == null) return;
				t.Stop();
				s.TbCodeName.Text = "T1";
				s.TbShellx1.Text = "1.5"; s.TbShellx2.Text = "2"; s.TbShellx3.Text = "0.6"; s.TbShellx4.Text = "0.4";
				s.TbTepx1.Text = "0.9";
				s.TbTipx1.Text = "1.2"; s.TbTipx2.Text = "2"; s.TbTipx3.Text = "0.8"; s.TbTipx4.Text = "0.5";
				s.BtSave.PerformClick();
			};
			t.Start();
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(OnTab(f.TabMechDesign, "Add Code"), new object[] { EventArgs.Empty });
			Assert.Equal(new[] { "IBR", "T1" }, md.CbSelectCode.Items.Cast<string>());

			md.TbShellPermissibleStress.Text = "1000"; md.TbShellThickness.Text = "20"; md.TbShellCorrosionAllowance.Text = "2";
			md.TbShellIR.Text = "900"; md.TbShellLigament.Text = "0.8";
			md.TbTepPermissibleStress.Text = "1000"; md.TbTepThickness.Text = "4"; md.TbTepCorrosionAllowance.Text = "1"; md.TbTepOD.Text = "60";
			md.TbTipPermissibleStress.Text = "1000"; md.TbTipThickness.Text = "5"; md.TbTipCorrosionAllowance.Text = "1"; md.TbTipOR.Text = "30";
			md.CbSelectCode.SelectedIndex = 1;

			// shell: 1.5.1000.0.8.(20-2) / (2.900 + 0.6.20 - 0.4.2) = 21600 / 1811.2
			Assert.Equal("11.93", md.LblShellMaxWPVal.Text);
			// tubes under external pressure: 2.0.9.(0.8.1000).(4-1) / 60
			Assert.Equal("72", md.LblTepMaxWPVal.Text);
			// tubes with internal pressure: 1.2.1000.(5-1) / (2.30 - 0.8.5 + 0.5.1) = 4800 / 56.5
			Assert.Equal("84.96", md.LblTipMaxWPVal.Text);
			Assert.Equal(new[] { 11.93, 72, 84.96 }, new[] { md.ShellMaxWP, md.TepMaxWP, md.TipMaxWP });
			Assert.Equal("T1", md.BlrCodeName);
		}
		finally { t.Dispose(); f.Dispose(); }
	}

	// Without the codes file, the tab and Save say so and the program goes on.
	[Fact]
	public void WithoutTheCodesFileTheTabAndSaveSaySo()
	{
		ProgramFolder.Prepare();
		File.Delete(Path.Combine(Application.StartupPath, "BoilerCodes.xml"));
		Assert.Contains(ProgramFolder.Answering(() => new ExistPrjFormWG(ReadOutputDataTests.DataFile("HeatRecovery.hrb"))),
			m => m.Contains("BoilerCodes.xml"));
		OutputFormWG f = Application.OpenForms.OfType<OutputFormWG>().Last();
		Assert.Empty(f.md.CbSelectCode.Items);
		using (SaveAddCodes s = new SaveAddCodes())
		{
			s.TbCodeName.Text = "T2";
			Assert.Contains("BoilerCodes.xml", ProgramFolder.Answering(() => s.BtSave_Click(null, EventArgs.Empty)).Single());
		}
		f.Dispose();
	}

	// The saved bundle: 10 tubes of OD 50 at pitch 100, staggered (row pitch 86.6), breathing
	// space 40, integral steam space 25 %. By hand: a centre row of 4 (bundle dia 300) has a row
	// of 3 on each side, but the steam-space chord 2.sqrt(150^2-75^2) = 259.8 is longer than that
	// row's 244.9, so it counts on one side only: 7 < 10. A centre row of 5 (dia 400) has rows of
	// 4 (chord 360.6) and 3 (200.0); the steam chord is 346.4, so 5+4+3 and the row of 4 again:
	// 16 >= 10. OTL = (5-1).100 + 50, shell ID = OTL + 2.40.
	[Fact]
	public void HeatRecoveryTabSizesTheShellWithOTL()
	{
		OutputFormWG f = Reopen<OutputFormWG>(() => new ExistPrjFormWG(ReadOutputDataTests.DataFile("HeatRecovery.hrb")));
		try
		{
			MechanicalDesignForm md = f.md;
			Assert.Equal("Staggered", md.CbPitchType.Text);
			Assert.Equal(new[] { 450.0, 530 }, new[] { md.OTL, md.ShellID });

			// With a separate steam drum the centre row of 4 holds all 10: OTL = 3.100 + 50.
			f.Tabctrl.SelectedTab = f.TabMechDesign;
			md.CbBoilerType.SelectedIndex = md.CbBoilerType.Items.IndexOf("SeparateSteamDrum");
			((Button)OnTab(f.TabMechDesign, "&Calculate")).PerformClick();
			Assert.Equal(new[] { 350.0, 430 }, new[] { md.OTL, md.ShellID });
		}
		finally { f.Dispose(); }
	}
}
