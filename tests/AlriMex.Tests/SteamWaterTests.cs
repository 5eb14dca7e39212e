using Xunit;
using ZenriTia;

// Expected values are published steam-table values (IAPWS-95 based tables, NIST webbook) in
// kJ/kg, kJ/kg.K and W/m.K, converted here: 1 kcal = 4.1868 kJ, 1 W/m.K = 3.6/4.1868 kcal/m.h.degC,
// 1 kgf/cm2 = 0.0980665 MPa, 1 atm = 1.0332 kgf/cm2.
public class SteamWaterTests
{
	const double Kcal = 4.1868;
	const double WmK = 3.6 / 4.1868;

	[Fact]
	public void ZeroGaugeIsSaturationAtOneAtmosphere()
	{
		Steam s = new Steam();
		s.Properties(0);

		Assert.Equal(99.97, s.SatTemp, 0.05);              // normal boiling point 99.974 degC
		Assert.Equal(s.SatTemp, s.StmSatTemp);
		Assert.Equal(419.17 / Kcal, s.SatWaterEnthalpy, 0.1); // 100 degC row, 0.026 K away
		Assert.Equal(2675.6 / Kcal, s.SatEnthalpy, 0.1);
		Assert.Equal(s.SatEnthalpy, s.SuperEnthalpy);       // saturated steam: no superheat
		Assert.Equal(419.17 / Kcal, s.WaterEnthalpy(100), 0.05);
		Assert.Equal(0.0, s.WaterEnthalpy(0.01), 0.01);     // datum: liquid at the triple point
	}

	[Fact]
	public void SuperheatedAtTenBarAbsolute()
	{
		Steam s = new Steam();
		s.Properties(10 / 0.980665 - 1.0332, 300);

		Assert.Equal(179.88, s.SatTemp, 0.05);
		Assert.Equal(762.52 / Kcal, s.SatWaterEnthalpy, 0.1);
		Assert.Equal(2777.1 / Kcal, s.SatEnthalpy, 0.1);
		Assert.Equal(3051.6 / Kcal, s.SuperEnthalpy, 0.1);
	}

	// saturated liquid; the conductivity tolerance covers the critical enhancement Water leaves out
	[Theory]
	[InlineData(20, 83.92, 4.184, 998.16, 1.0016e-3, 0.5984)]
	[InlineData(100, 419.17, 4.216, 958.35, 2.817e-4, 0.6791)]
	public void SaturatedLiquid(double t, double h, double cp, double rho, double mu, double k)
	{
		Water w = new Water();
		w.Properties(t);

		Assert.Equal(h / Kcal, w.Enthalpy, 0.05);
		Assert.Equal(cp / Kcal, w.SpHeat, 0.002);
		Assert.Equal(rho, w.Density, 0.3);
		Assert.Equal(mu, w.DynViscosity, mu * 0.01);
		Assert.Equal(k * WmK, w.Conductivity, 0.005);
	}
}
