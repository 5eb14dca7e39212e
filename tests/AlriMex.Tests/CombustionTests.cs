using System;
using System.Reflection;
using System.Windows.Forms;
using PRINOTRA;
using Xunit;
using ZenriTia;

// Expected values are worked by hand: stoichiometry with the molar masses C 12, H2 2, O2 32, N2 28,
// S 32, H2O 18, CO2 44, SO2 64 and air of 21 % O2 / 79 % N2 by volume; steam and water from the
// IAPWS-IF97 steam tables (Cengel, Thermodynamics, tables ), ideal-gas properties from
// Incropera (table A.4, air) and JANAF; 1 kcal = 4.1868 kJ, 1 W/m.K = 0.8598 kcal/m.h.degC.
public class CombustionTests
{
	const double Kcal = 4.1868;

	static void Near(double expected, double actual, double share)
	{
		Assert.Equal(expected, actual, expected * share);
	}

	// Furnace Oil, the first built-in fuel: C 84, H 12, N 0.5, O 1.5, S 1.5, moisture 0.5 % by
	// weight, GCV 10000 kcal/kg, 15 % excess air, 0.013 kg water per kg dry air, losses 1 + 0.5 + 1 %
	static InputData Oil()
	{
		InputData i = new InputData();
		i.FuelType = "LIQUID";
		i.FuelC = 84; i.FuelH = 12; i.FuelN = 0.5; i.FuelO = 1.5; i.FuelS = 1.5; i.FuelH2O = 0.5;
		i.GCV = 10000; i.ExcessAir = 15; i.BET = 240; i.AmbientTemp = 30;
		return i;
	}

	[Fact]
	public void LiquidFuelGivesFlueGasLossesAndEfficiency()
	{
		InputData i = Oil();
		Combustion c = new Combustion(i);
		// O2 = .84/12 + .12/4 + .015/32 - .015/32 = 0.1 kmol/kg; with 15 % excess 0.115 O2 +
		// 0.43262 N2 = 15.7933 kg dry air, + 0.20531 kg moisture
		Assert.Equal(15.99865, c.UnitWetActAir, 1e-4);
		// products kg/kg: CO2 3.08, H2O 1.08+.005+.20531, SO2 .03, N2 12.11833, O2 .48
		Assert.Equal(16.99865, c.UnitWetGas, 1e-4);
		// kmol: CO2 .07, H2O .071684, SO2 .000469, N2 .432798, O2 .015; sum .589951
		Assert.Equal(11.8654, c.CO2ByVol, 1e-3);
		Assert.Equal(12.1509, c.H2OByVol, 1e-3);
		Assert.Equal(2.5426, c.O2ByVol, 1e-3);
		Assert.Equal(3.08 / 16.99865 * 100, c.CO2ByWt, 1e-3);
		// BET 240, ambient 30: dry gas 15.70833*.24*210/100 = 7.917, moisture formed
		// 1.08*(584+.45*210)/100 = 7.3278, fuel moisture .0339, air moisture .1940, + 2.5
		Assert.Equal(7.917, c.DryGasLoss, 1e-3);
		Assert.Equal(7.3617, c.MoistLoss, 1e-3);
		Assert.Equal(17.9727, c.TotalLoss, 1e-3);
		Assert.Equal(82.0273, c.EfficiencyGCV, 1e-3);
		// NCV = 10000 - 584*(1.08 + .005); the same heat on NCV and on fuel burnt (1 - .005)
		Assert.Equal(9366.36, c.NCV, 0.01);
		Assert.Equal(87.5764, c.EfficiencyNCV, 1e-3);
		Assert.Equal(82.4395, c.EfficiencyBurnt, 1e-3);

		// each BET iteration runs again: 180 gives dT 150, dry gas 5.655, total 15.3624
		i.BET = 180;
		c.Run();
		Assert.Equal(5.655, c.DryGasLoss, 1e-3);
		Assert.Equal(84.6376, c.EfficiencyGCV, 1e-3);
	}

	[Fact]
	public void GcvIsComputedWhenTheInputGivesNone()
	{
		InputData i = Oil();
		i.GCV = 0;
		// O below 10 %: (14600*84 + 62000*(12 - 1.5/8) + 4050*1.5)/1.8/100
		Assert.Equal(10915.83, new Combustion(i).GCV, 0.01);

		// O 12 %: C on dry ash-free basis 40*100/(100-13-30) = 70.175;
		// (40*(373 - 26.1*.70175) + 1130*(3 - 1.2) + 105*1)/4.186
		i.FuelType = "SOLID";
		i.FuelC = 40; i.FuelH = 3; i.FuelN = 1; i.FuelO = 12; i.FuelS = 1; i.FuelH2O = 30; i.FuelAsh = 13;
		Assert.Equal(3900.2, new Combustion(i).GCV, 0.1);
	}

	// CH4 90, C2H6 5, C3H8 2, N2 2, CO2 1 % by volume, 10 % excess air, GCV computed
	static InputData NaturalGas()
	{
		InputData i = new InputData();
		i.FuelType = "GAS";
		i.FuelCH4 = 90; i.FuelC2H6 = 5; i.FuelC3H8 = 2; i.FuelN2 = 2; i.FuelCO2 = 1;
		i.ExcessAir = 10; i.RadiationLoss = 1; i.UnBurnt = 0; i.UnAccounted = 1; i.BET = 200; i.AmbientTemp = 30;
		return i;
	}

	[Fact]
	public void GasFuelGivesFlueGasGcvAndNcv()
	{
		Combustion c = new Combustion(NaturalGas());
		// per 100 kmol: C 107, H2 203, O2 1, N2 2 -> 1778 kg; O2 needed 107 + 101.5 - 1 = 207.5;
		// air 228.25 O2 + 858.655 N2 = 31346.33 kg, moisture 407.50 kg = 22.639 kmol
		Assert.Equal(31346.33 * 1.013 / 1778, c.UnitWetActAir, 1e-3);
		Assert.Equal(1 + 31346.33 * 1.013 / 1778, c.UnitWetGas, 1e-3);
		// kmol: CO2 107, H2O 225.639, N2 860.655, O2 20.75; sum 1214.044
		Assert.Equal(8.8135, c.CO2ByVol, 1e-3);
		Assert.Equal(18.5857, c.H2OByVol, 1e-3);
		Assert.Equal(1.7092, c.O2ByVol, 1e-3);
		// (90*16*23861 + 5*30*22304 + 2*44*21646)/1778/1.8 kcal/kg
		Assert.Equal(12376.6, c.GCV, 0.1);
		// water formed 406/1778*9 = 2.05512 kg/kg
		Assert.Equal(12376.6 - 584 * 2.05512, c.NCV, 0.1);
		// dry gas 16.5750 kg/kg *.24*170, moisture formed 2.05512*(584+76.5), air moisture
		// .229191*.45*170, all over GCV, + 2 %
		Assert.Equal(100 - 5.4640 - 10.9676 - 0.1417 - 2, c.EfficiencyGCV, 0.01);
	}

	[Fact]
	public void GasMoistureTakesLatentHeatOnlyWhenLiquid()
	{
		InputData i = NaturalGas();
		i.FuelN2 = 0; i.FuelH2OGAS = 2;   // 1778 - 56 + 36 = 1758 kg per 100 kmol
		i.MoistureInFuel = "Gaseous";
		Combustion c = new Combustion(i);
		// GCV 39610288/1758/1.8 = 12517.47; moisture 36/1758 = .020478 kg/kg, H 406/1758
		// vapour: only .020478*.45*170; NCV = GCV - 584*9*.230945
		Assert.Equal(0.012515, c.MoistureInFuelLoss, 1e-5);
		Assert.Equal(11303.63, c.NCV, 0.01);
		// liquid: also 584 on the moisture, in the loss and in the NCV
		i.MoistureInFuel = "Liquid";
		c.Run();
		Assert.Equal(0.108054, c.MoistureInFuelLoss, 1e-5);
		Assert.Equal(11291.67, c.NCV, 0.01);
	}

	[Fact]
	public void WasteGasIsGivenByVolumeOrByWeight()
	{
		// a waste-gas input (no fuel type) is computed in the constructor, as ExistPrjFormWG needs
		InputData i = new InputData();
		i.WGCO2ByVol = 3; i.WGH2OByVol = 7; i.WGN2ByVol = 75; i.WGO2ByVol = 15;
		Combustion c = new Combustion(i);
		// kg: 132 + 126 + 2100 + 480 = 2838
		Assert.Equal(132.0 / 2838 * 100, c.CO2ByWt, 1e-4);
		Assert.Equal(126.0 / 2838 * 100, c.H2OByWt, 1e-4);
		Assert.Equal(2100.0 / 2838 * 100, c.N2ByWt, 1e-4);
		Assert.Equal(480.0 / 2838 * 100, c.O2ByWt, 1e-4);
		Assert.Equal(3, c.CO2ByVol, 1e-6);

		i = new InputData();
		i.GasCompositionType = "WEIGHT";
		i.WGN2ByWt = 70; i.WGCO2ByWt = 16; i.WGSO2ByWt = 4; i.WGSO3ByWt = 4; i.WGCOByWt = 4; i.WGH2ByWt = 2;
		c = new Combustion(i);
		c.RunWG();
		// kmol: N2 2.5, CO2 .363636, SO2 .0625, SO3 .05, CO .142857, H2 1; sum 4.118994
		Assert.Equal(2.5 / 4.118994 * 100, c.N2ByVol, 1e-4);
		Assert.Equal(0.0625 / 4.118994 * 100, c.SO2ByVol, 1e-4);
		Assert.Equal(0.05 / 4.118994 * 100, c.SO3ByVol, 1e-4);
		Assert.Equal(0.142857 / 4.118994 * 100, c.COByVol, 1e-4);
		Assert.Equal(1 / 4.118994 * 100, c.H2ByVol, 1e-4);
		Assert.Equal(2, c.H2ByWt, 1e-6);
	}

	static Gas GasOf(double o2, double n2, double co2, double h2o)
	{
		InputData i = new InputData();
		i.WGO2ByVol = o2; i.WGN2ByVol = n2; i.WGCO2ByVol = co2; i.WGH2OByVol = h2o;
		return new Gas(new Combustion(i));
	}

	[Fact]
	public void GasPropertiesMatchTheTables()
	{
		// 13 % CO2, 11 % H2O, 76 % N2: 28.98 kg/kmol over 22.414 Nm3/kmol, valid at once
		Gas g = GasOf(0, 76, 13, 11);
		Assert.Equal(28.98 / 22.414, g.NormalDensity, 1e-4);
		g.Properties(1000);
		Assert.Equal(28.98 / 22.414 * 273.15 / 1273.15, g.Density, 1e-4);
		// NIST-JANAF at 1273 K, J/mol.K: CO2 56.93, H2O 44.62, N2 34.04 -> 38.179/28.98 kJ/kg.K
		Near(1.3174 / Kcal, g.SpHeat, 0.01);

		// air (21/79, no argon) at 1000 K, Incropera table A.4: cp 1.141 kJ/kg.K, mu 424.4e-7
		// Pa.s, k 66.7e-3 W/m.K, rho 0.3482 kg/m3
		g = GasOf(21, 79, 0, 0);
		g.Properties(1000 - 273.15);
		Near(1.141 / Kcal, g.SpHeat, 0.02);
		Near(424.4e-7, g.DynViscosity, 0.04);
		Near(66.7e-3 * 0.8598, g.Conductivity, 0.05);
		Near(0.3482, g.Density, 0.015);
	}

	[Fact]
	public void HeatLoadOfSteamBoilerHotWaterGeneratorAndSnowMelter()
	{
		// the oil above: efficiency 82.0273 % on GCV, 82.4395 % on fuel burnt, 16.99865 kg gas/kg
		InputData i = Oil();
		Combustion c = new Combustion(i);
		i.StmCapType = "ACTUAL"; i.StmCapacity = 8000; i.WaterInletTemp = 105;
		i.StmPressure = 10 / 0.980665 - 1.0332;   // 1 MPa abs: hg 2777.1, hf 762.51; hf(105) 440.28 kJ/kg
		HeatLoad hl = new HeatLoad(new Steam(), new Water(), i, c);
		double q = 8000 * (2777.1 - 762.51 + 1.03 * (762.51 - 440.28)) / Kcal;
		Near(q, hl.TotalHeatLoad, 0.001);
		Assert.Equal(179.88, hl.SatTemp, 0.05);
		Near(q / 82.0273 * 100 / 10000, hl.FuelConsumption, 0.001);
		Near(q / 82.4395 * 100 / 10000 * 16.99865, hl.GasFlow, 0.001);

		// hot water 70 -> 90 degC, no blowdown: hf 293.07 -> 377.04 kJ/kg
		i.BoilerType = "HotWaterGenerator"; i.WaterFlow = 8000; i.BlowDownLoss = 0;
		i.WaterInletTemp = 70; i.WaterOutletTemp = 90; i.StmPressure = 0;
		hl.Run();
		q = 8000 * (377.04 - 293.07) / Kcal;
		Near(q, hl.TotalHeatLoad, 0.001);
		Near(q / 82.4395 * 100 / 10000 * 16.99865, hl.GasFlow, 0.001);

		// snow at -10 degC to water at 10 degC: .5*10 + 80 + hf(10) 42.02 kJ/kg
		i.BoilerType = "SnowMelter"; i.WaterInletTemp = -10; i.WaterOutletTemp = 10;
		hl.Run();
		q = 8000 * (5 + 80 + 42.02 / Kcal);
		Near(q, hl.TotalHeatLoad, 0.001);
		Near(q / 82.0273 * 100 / 10000, hl.FuelConsumption, 0.001);
	}

	static object Field(object o, string name)
	{
		return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	// AutoDesign's calculation on the default Furnace Oil at 8000 kg/h, 10.5 kg/cm2: the furnace
	// and each pass cool the gas, ending above saturation
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void GasTemperatureFallsPassByPass(int passes)
	{
		ProgramFolder.Prepare();
		NewProjectForm f = new NewProjectForm();
		f.TbStmCapacity.Text = "8000";
		f.TbStmPressure.Text = "10.5";
		f.CbGasPasses.SelectedIndex = passes;
		f.Calculate();
		Furnace furn = (Furnace)Field(f, "Furn");
		HeatLoad hl = (HeatLoad)Field(f, "HL");
		double[] t = {
			furn.AdiabaticTemp, furn.ExitGasTemp, ((SecondPass)Field(f, "Sec")).ExitGasTemp,
			((ThirdPass)Field(f, "Third")).ExitGasTemp, ((FourthPass)Field(f, "Fourth")).ExitGasTemp };
		for (int p = 1; p < passes + 3; p++)
			Assert.True(t[p] < t[p - 1], "pass " + p + ": " + t[p] + " after " + t[p - 1]);
		Assert.True(t[passes + 2] > hl.SatTemp);
		f.Dispose();
	}

	// Indian Coal with 25 % radiation loss needs 6.79e6 kcal/h net, over the 6.05e6 a solid-fuel
	// furnace takes, so two furnaces share it whether the type is written SOLID or Solid.
	[Fact]
	public void SolidFuelOfAnyCaseSharesItsHeatInputBetweenFurnaces()
	{
		ProgramFolder.Prepare();
		NewProjectForm f = new NewProjectForm();
		f.CbFuel.SelectedIndex = f.CbFuel.Items.IndexOf("Indian Coal");
		f.FuelData[f.CbFuel.SelectedIndex, 1] = "Solid";
		f.TbStmCapacity.Text = "8000";
		f.TbStmPressure.Text = "10.5";
		f.TbRadiationLossLiquid.Text = "25";
		f.Calculate();
		Furnace furn = (Furnace)Field(f, "Furn");
		Assert.Equal(2, furn.Qty);
		Assert.Equal(((HeatLoad)Field(f, "HL")).NetHeatInput / 2, furn.NetHeatInputPerFurnace, 3);
		f.Dispose();
	}

	// A second gas pass counts the outlet loss once more, not the inlet loss: with no outlet loss
	// (a very dense gas there) two passes lose what one does.
	[Fact]
	public void SecondGasPassAddsTheOutletLossAlone()
	{
		HeatTransfer ht = new HeatTransfer();
		Func<string, double, double> drop = (passes, outletDensity) =>
			ht.PressureDrop(500, 200, 20, 50, 4000, 0.6, 100, 80000, "NOTPRESENT", passes, 0.45, outletDensity, "NOTPRESENT", 0);
		Assert.Equal(drop("ONE", 1e12), drop("TWO", 1e12), 6);
		Assert.True(drop("TWO", 0.75) > drop("ONE", 0.75));
	}

	static void SetBox(Form f, string name, string text)
	{
		((TextBox)Field(f, name)).Text = text;
	}

	// HRB AutoDesign's calculation: 80000 kg/h of a waste gas given by weight, 500 -> 200 degC,
	// 1 MPa abs
	[Fact]
	public void HeatRecoveryBoilerRaisesSteamFromTheWasteGas()
	{
		ProgramFolder.Prepare();
		NewProjectFormWG f = new NewProjectFormWG();
		f.CbGasCompositionType.SelectedIndex = 1;
		string[] boxes = { "TbSO2", "TbSO3", "TbO2", "TbN2", "TbH2O", "TbCO", "TbCO2", "TbH2" };
		string[] wt = { "0", "0", "0", "75", "6", "3", "15", "1" };
		for (int b = 0; b < 8; b++)
			SetBox(f, boxes[b], wt[b]);
		f.CbGasFlowUnits.SelectedIndex = 1;
		f.TbGasFlow.Text = "80000";
		f.TbGasInletTemp.Text = "500";
		f.TbGasOutletTemp.Text = "200";
		f.TbStmPressure.Text = (10 / 0.980665 - 1.0332).ToString();
		f.Calculate();
		HRFTB hr = (HRFTB)Field(f, "prinotra");
		// JANAF at 623 K, J/mol.K over M: N2 30.257/28, H2O 36.596/18, CO 30.609/28,
		// CO2 47.840/44, H2 29.353/2 -> cp 1.2752 kJ/kg.K; 1 % radiation loss
		double q = 80000 * 1.2752 * 300 * 0.99;
		Near(q / Kcal, hr.TotalHeatLoad, 0.01);
		// steam: 2777.1 - 762.51 + 1.03*(762.51 - 440.28) kJ/kg from feed water at 105 degC
		Near(q / 2346.49, hr.StmCapacity, 0.01);
		// the tubes' friction takes the gas at its mean temperature, the end losses either end's
		InputData i = (InputData)Field(f, "Input");
		Gas g = new Gas((Combustion)Field(f, "Comb"));
		Func<double, double> rho = t => { g.Properties(t); return g.Density; };
		Assert.Equal(new HeatTransfer().PressureDrop(500, 200, hr.GasMassVelocity, hr.TubeID, hr.TubeLength, rho(350), hr.NoOfTubes,
			i.GasFlow, i.Ferrules, i.GasPasses, rho(500), rho(200), i.Ferrules, i.FerruleThk), hr.PressureDrop, 9);
		f.Dispose();
	}
}
