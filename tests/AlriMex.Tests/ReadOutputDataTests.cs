/*
 * Parses saved project files with ReadOutputData and checks each field against the value written
 * in the file. DataFile finds the files from this test file's own location, and
 * MechanicalDesignTests uses it to reopen the same projects. LiquidFuel.stb covers a liquid fuel
 * and a filled boiler-code block. GasFuel.stb covers a gas fuel, a finned economiser and an empty
 * code block.
 */
using System.IO;
using System.Runtime.CompilerServices;
using PRINOTRA;
using Xunit;

// Reads project files laid out as SaveOutputData writes them (Data/*.stb); the expected values are
// the ones written in those files.
public class ReadOutputDataTests
{
	/// <summary>
	/// The compiler fills here with this source file's build-time path, so callers pass only name.
	/// Data is then looked up beside the source file, not in the test host's folder, and the source
	/// tree must be present where the tests run.
	/// </summary>
	public static string DataFile(string name, [CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "Data", name);
	}

	// Liquid-fuel layout of COMPOSITION, the boiler code block, no economiser elements
	[Fact]
	public void LiquidFuelProject()
	{
		// The constructor reads the whole file, so every property checked below is already set.
		ReadOutputData d = new ReadOutputData(DataFile("LiquidFuel.stb"));

		Assert.Equal("LDO steam boiler", d.Title);
		Assert.Equal("Dairy", d.CustomerName);
		Assert.Equal("STEAMBOILER", d.BoilerType);
		Assert.Equal(8000, d.StmCapacity);
		Assert.Equal("F&A 100C", d.StmCapType);
		Assert.Equal(10.5, d.StmPressure);
		Assert.Equal("SATURATED", d.StmTemp);
		Assert.Equal(238.5, d.BET);
		Assert.Equal("None", d.HeatRecovery);
		Assert.Equal("Three", d.GasPasses);
		Assert.Equal(7900, d.StmCapacityFullLoad);
		Assert.Equal(new double[] { 1.2, 0.4, 0.9 }, new double[] { d.RadiationLoss, d.UnBurnt, d.UnAccounted });
		Assert.Equal(new double[] { 30, 3, 0.013 }, new double[] { d.AmbientTemp, d.BlowDownLoss, d.RelativeHumidity });
		Assert.Equal("LIQUID", d.FuelType);
		Assert.Equal(new double[] { 10800, 12 }, new double[] { d.GCV, d.FuelSensibleHeat });
		// ASH is written before H2O
		Assert.Equal(new double[] { 86.5, 12.8, 0.1, 0.2, 0.3, 0.04, 0.06, 15 },
			new double[] { d.FuelC, d.FuelH, d.FuelN, d.FuelO, d.FuelS, d.FuelAsh, d.FuelH2O, d.ExcessAir });
		Assert.Equal("WETBACK", d.BackEnd);
		Assert.Equal(new double[] { 1, 1100, 4200, 1, 1300, 600 },
			new double[] { d.FurnaceQty, d.FurnaceID, d.FurnaceLength, d.FurnaceRCQty, d.FurnaceRCID, d.FurnaceRCLength });
		Assert.Equal(new double[] { 60, 63.5, 4300, 3.25, 48, 51, 4400, 2.9 },
			new double[] { d.SecNoOfTubes, d.SecTubeOD, d.SecTubeLength, d.SecTubeThk, d.ThirdNoOfTubes, d.ThirdTubeOD, d.ThirdTubeLength, d.ThirdTubeThk });
		Assert.Equal(10, d.FGRPercent);
		Assert.Equal("IBR", d.CodeName);
		// 16.65 agrees with the IBR shell pressure worked out in MechanicalDesignTests: 33550 /
		// 2015.25 = 16.648, shown to two decimals.
		Assert.Equal(new double[] { 16.65, 1100, 16, 0.75, 1000, 1 },
			new double[] { d.ShellMaxWP, d.ShellPermissibleStress, d.ShellThickness, d.ShellCorrosionAllowance, d.ShellIR, d.ShellLigament });
		Assert.Equal(new double[] { 86.46, 900, 3.25, 0.2, 50.8 },
			new double[] { d.TepMaxWP, d.TepPermissibleStress, d.TepThickness, d.TepCorrosionAllowance, d.TepOD });
		Assert.Equal(new double[] { 107.56, 800, 3.5, 0.3, 25.4 },
			new double[] { d.TipMaxWP, d.TipPermissibleStress, d.TipThickness, d.TipCorrosionAllowance, d.TipOR });
	}

	// Gas layout of COMPOSITION, the economiser elements, and empty mechanical values
	[Fact]
	public void GasFuelProjectWithEconomiser()
	{
		ReadOutputData d = new ReadOutputData(DataFile("GasFuel.stb"));

		Assert.Equal("HOTWATERGENERATOR", d.BoilerType);
		Assert.Equal("Two", d.GasPasses);
		Assert.Equal(new double[] { 8000, 6.5, 70, 90, 8000 },
			new double[] { d.WaterFlow, d.WaterPressure, d.WaterInletTemp, d.WaterOutletTemp, d.WaterFlowFullLoad });
		Assert.Equal("GAS", d.FuelType);
		// The first sixteen gas values also sum to 100 (87 + 0.5 + 6 + ... + 0.03). The
		// seventeenth, 10, is excess air.
		Assert.Equal(new double[] { 87, 0.5, 6, 0.2, 2, 0.8, 0.3, 0.1, 0.4, 0.6, 0.01, 0.09, 0.02, 1.1, 0.85, 0.03, 10 },
			new double[] { d.FuelCH4, d.FuelC2H4, d.FuelC2H6, d.FuelC3H6, d.FuelC3H8, d.FuelC4H10, d.FuelC5H12, d.FuelC6H6,
				d.FuelH2, d.FuelCO, d.FuelH2S, d.FuelH2OGAS, d.FuelSO2, d.FuelCO2, d.FuelN2, d.FuelO2, d.ExcessAir });
		// The liquid composition properties stay 0 when the gas layout of COMPOSITION is read.
		Assert.Equal(0, d.FuelC);
		Assert.Equal("Gaseous", d.MoistureInFuel);
		Assert.Equal("DRYBACK", d.BackEnd);
		Assert.Equal("INLINE", d.EconPitchType);
		Assert.Equal(new double[] { 38.1, 3.2, 1500, 80, 76, 1000, 1600 },
			new double[] { d.EconTubeOD, d.EconTubeThk, d.EconTubeLength, d.EconSt, d.EconSl, d.EconDuctWidth, d.EconDuctLength });
		// GASPASSES and WATERPASSESTOTAL sit between DEEP and WATERPASSESCOUNTER
		Assert.Equal(new int[] { 12, 8, 4, 2 },
			new int[] { d.EconNoOfTubesWide, d.EconNoOfRowsDeep, d.EconNoOfWaterPassesCounter, d.EconNoOfWaterPassesParallel });
		Assert.Equal("FINNED TUBE", d.EconomiserType);
		Assert.Equal(new double[] { 12.7, 1.2, 197, 38.5, 63.9, 0.95 },
			new double[] { d.FinHeight, d.FinThk, d.FinDensity, d.FinRootOD, d.FinTubeOD, d.FinUnitArea });
		Assert.Equal("F1", d.FinName);
		Assert.Equal("Solid", d.FinType);
		// An empty boiler-code block reads as an empty name and zeros, not as a parse failure.
		Assert.Equal("", d.CodeName);
		Assert.Equal(0, d.ShellMaxWP);
		Assert.Equal(0, d.TipOR);
	}
}
