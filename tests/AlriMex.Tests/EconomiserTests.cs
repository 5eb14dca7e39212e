using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using PRINOTRA;
using ZenriTia;
using Xunit;

public class EconomiserTests
{
    // The gas leaves colder than it enters and above the feed water, and the gas-side duty at the
    // mean gas temperature equals the water's enthalpy rise at the flows the boiler feeds.
    static void AssertBalance(EconomiserWG Econ, Gas gas, double gasFlow, double waterFlow, double waterIn)
    {
        Assert.InRange(Econ.GasOutletTempActual, waterIn + 1, Econ.GasInletTemp - 1);
        gas.Properties((Econ.GasInletTemp + Econ.GasOutletTempActual) / 2);
        double gasDuty = gasFlow * gas.SpHeat * (Econ.GasInletTemp - Econ.GasOutletTempActual);
        Water w = new Water();
        w.Properties(Econ.WaterOutletTempActual);
        double hOut = w.Enthalpy;
        w.Properties(waterIn);
        Assert.InRange(waterFlow * (hOut - w.Enthalpy) / gasDuty, 0.985, 1.015);
    }

    static T Field<T>(Form form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // The form's Calculate loops on BET with no cap: give it two minutes to settle.
    static void Settles(Action calculate)
    {
        Assert.True(Task.Run(calculate).Wait(TimeSpan.FromMinutes(2)), "the BET loop did not settle");
    }

    // NewProjectForm.Calculate with 8000 kg/h of steam at 10.5 kg/cm2, the form's defaults (first
    // fuel, three passes, BET 150) and the first fin or gill row of its list for extended tubes.
    [Theory]
    [InlineData(0)]    // Bare Tube
    [InlineData(1)]    // Finned Tube
    [InlineData(2)]    // Gilled Tube
    public void FiredBoilerEconomiserSettlesOnItsOwnOutlet(int type)
    {
        ProgramFolder.Prepare();
        NewProjectForm npf = new NewProjectForm();
        try
        {
            npf.TbStmCapacity.Text = "8000";
            npf.TbStmPressure.Text = "10.5";
            npf.CbHeatRecovery.SelectedIndex = 0;
            npf.CbEconomiserType.SelectedIndex = type;
            if (type > 0) npf.CbSelectFin.SelectedIndex = 0;
            Settles(npf.Calculate);

            Economiser Econ = Field<Economiser>(npf, "Econ");
            HeatLoad HL = Field<HeatLoad>(npf, "HL");
            InputData Input = Field<InputData>(npf, "Input");
            // The gas comes from the last pass, and the loop settles on the economiser's outlet.
            Assert.Equal(Field<ThirdPass>(npf, "Third").ExitGasTemp, Econ.GasInletTemp);
            Assert.Equal(Econ.GasOutletTempActual, Input.GasOutletTemp);
            Assert.InRange(Input.BET, Input.GasOutletTemp - 2, Input.GasOutletTemp + 2);
            AssertBalance(Econ, new Gas(Field<Combustion>(npf, "Comb")), HL.GasFlow, HL.WaterFlow, Input.WaterInletTemp);
        }
        finally { npf.Dispose(); }
    }

    // NewProjectFormWG.Calculate with 80000 kg/h of the first waste gas of its list from 550 degC,
    // leaving the fire tubes at 250 degC, steam at 10.5 kg/cm2 and BET 180, where the feed water
    // would boil, or BET 220, where rows are added or taken off until the gas leaves near BET.
    [Theory]
    [InlineData(0, 180)]
    [InlineData(1, 180)]
    [InlineData(2, 180)]
    [InlineData(1, 220)]
    public void HeatRecoveryEconomiserSettlesAndKeepsTheBoilerTotal(int type, int bet)
    {
        ProgramFolder.Prepare();
        NewProjectFormWG npf = new NewProjectFormWG();
        try
        {
            npf.TbGasFlow.Text = "80000";
            npf.CbGasFlowUnits.SelectedIndex = 1;    // kg/h
            npf.TbGasInletTemp.Text = "550";
            npf.TbGasOutletTemp.Text = "250";
            npf.TbStmPressure.Text = "10.5";
            npf.TbBackEndTemp.Text = bet.ToString();
            npf.CbHeatRecovery.SelectedIndex = 0;
            npf.CbEconomiserType.SelectedIndex = type;
            if (type > 0) npf.CbSelectFin.SelectedIndex = 0;
            Settles(npf.Calculate);

            EconomiserWG Econ = Field<EconomiserWG>(npf, "Econ");
            HRFTB prinotra = Field<HRFTB>(npf, "prinotra");
            InputData Input = Field<InputData>(npf, "Input");
            Assert.InRange(Input.BET, Econ.GasOutletTempActual - 3, Econ.GasOutletTempActual + 3);
            // Input.GasOutletTemp stays the fire-tube exit, and the boiler total takes in the economiser.
            Assert.Equal(250, Input.GasOutletTemp);
            Assert.Equal(250, Econ.GasInletTemp);
            Assert.Equal(prinotra.HeatLoadPRINOTRA + Econ.HeatLoad, prinotra.TotalHeatLoad);
            // Sized for the boiler's feed (steam and blowdown, as HRFTB counts it), not for no flow.
            Assert.Equal(Input.WaterFlow, Econ.WaterFlow);
            Assert.True(Econ.NoOfTubesWide > 3, Econ.NoOfTubesWide + " tubes wide");
            AssertBalance(Econ, new Gas(Field<Combustion>(npf, "Comb")), 80000, Input.WaterFlow, Input.WaterInletTemp);
            // no more rows than it takes to cool the gas to 2 degrees under BET
            Assert.True(Econ.GasOutletTempActual > bet - 2, Econ.NoOfRowsDeep + " rows leave " + Econ.GasOutletTempActual);
        }
        finally { npf.Dispose(); }
    }

    // Bare tubes, 50.8 x 3.66 on 85 x 150 inline, gas Re 10000 and Pr 0.7 (k 0.032) at 200 degC,
    // 10 % CO2 and 10 % H2O, water Re 100000, Pr 1.3, k 0.588, wall at 130 degC. By hand:
    // Dittus-Boelter hi = 0.023x10^4x1.3^0.4x0.588/0.04348 = 3454.6; Zukauskas inline
    // ho = 0.27x10^(4x0.63)x0.7^0.36x0.032/0.0508 = 49.53; beam 1.08(St.Sl-0.785d2)/d = 0.2280 m
    // gives a gas emissivity of 0.1393 and hn = 2.302; 1/Uo = 1/51.83 + 0.0254/38 ln(50.8/43.48)
    // + (50.8/43.48)/3454.6, so Uo = 50.67. Draft by Ganapathy's 9.3e-10 f G2/rho (lb, ft, h) with
    // Jakob's inline f = 0.09289 at G = 4198.7 lb/ft2.h and rho = 0.04682 lb/ft3: 0.03253 inch WC.
    // Water side: Colebrook with 0.045 mm roughness gives f = 0.02229, and f G2/(2 rho d) at
    // G = 694.4 kg/m2.s, rho 935 is 132.2 Pa/m = 0.001348 kg/cm2 per metre. A waste gas without
    // CO2 and H2O (clinker cooler air) does not radiate: Uo = 1/(1/49.53 + ...) = 48.47.
    [Fact]
    public void BareTubeCoefficientsMatchHandCalculation()
    {
        HeatTransferEcon HT = new HeatTransferEcon(new InputData());
        HT.HTC(50.8, 3.66, 85 / 50.8, 150 / 50.8, 0.588, 100000, 1.3, 0, 0.032, 10000, 0.7, 0, 38,
            0.1, 0.1, 200, 130, 20500, 0.75, 935, 2500000, "INLINE", "ECONOMISER");

        Assert.InRange(HT.Uo, 50.67 * 0.995, 50.67 * 1.005);
        Assert.InRange(HT.DraftLossPerRow, 0.03253 * 0.985, 0.03253 * 1.015);
        Assert.InRange(HT.PressureDropPerMt, 0.001348 * 0.98, 0.001348 * 1.02);

        HT.HTC(50.8, 3.66, 85 / 50.8, 150 / 50.8, 0.588, 100000, 1.3, 0, 0.032, 10000, 0.7, 0, 38,
            0, 0, 200, 130, 20500, 0.75, 935, 2500000, "INLINE", "ECONOMISER");
        Assert.InRange(HT.Uo, 48.47 * 0.995, 48.47 * 1.005);
    }

    // Opening a project builds HeatTransferEcon before the fin data are restored, and a redesign
    // changes them later: each call must use the fin data as they are then. 10000 kg/h over 12
    // tubes 3 m long on 108 x 150 inline, 10 rows, gas 250 to 150 degC (mean 200, rho 0.75,
    // mu 2.6e-5, cp 0.26, Pr 0.7), water side as above. ESCOA by hand in lb, ft, h, degF:
    // Gn = 22046/(41.850 - 23.219) = 1183.3 lb/ft2.h, Re = 3136, j = C1.C3.C5(df/do)^0.5
    // (Tb/Ts)^0.25 = 0.01161, hc = j.Gn.cp.Pr^-0.67 = 4.539 Btu/ft2.h.F; Schmidt's annular fin
    // efficiency 0.852 gives 3.913 on the total area, and with the water film and wall on
    // 1.8548 m2/m, Uo = 3.563 Btu/ft2.h.F = 17.40 kcal/m2.h.C. Friction f = C2.C4.C6(df/do)^0.5 =
    // 0.2693 less the deceleration 0.0063: (f+a)Gn2/(rho.1.083e9) = 0.007263 inch WC per row.
    // Serrated fins, read from Input.FinType, transfer more heat than solid ones (ESCOA).
    [Fact]
    public void FinnedTubeUsesTheFinDataOfTheMomentAndItsFinType()
    {
        InputData Input = new InputData();
        HeatTransferEcon early = new HeatTransferEcon(Input);
        // 19 mm fins, 1.2 thick, 200 per metre on 50.8 tubes; unit area by NewProjectForm's
        // formula: 0.7854(88.8^2-50.8^2)2x200 + pi.50.8(1000-240) + pi.88.8x200x1.2 mm2 per metre.
        Input.FinHeight = 19; Input.FinThk = 1.2; Input.FinDensity = 200; Input.FinRootOD = 50.8;
        Input.FinTubeOD = 50.8; Input.FinUnitArea = 1.8548; Input.FinSerrationWidth = 4;
        HeatTransferEcon late = new HeatTransferEcon(Input);

        Action<HeatTransferEcon> rate = ht => ht.HTCFinTube(50.8, 3.66, 108 / 50.8, 150 / 50.8, 0.588, 100000, 1.3, 0,
            0.032, 10000, 0.7, 0, 38, 0.1, 0.1, 200, 130, "INLINE", "ECONOMISER", 2.6e-5, 3000, 12, 0.26, 0.75, 10,
            935, 2500000, 250, 150, 10000);
        rate(early);
        rate(late);
        Assert.InRange(early.Uo, 17.40 * 0.995, 17.40 * 1.005);
        Assert.InRange(early.DraftLossPerRow, 0.007263 * 0.99, 0.007263 * 1.01);
        Assert.Equal(late.Uo, early.Uo);

        Input.FinType = "Serrated";
        rate(early);
        Assert.True(early.Uo > late.Uo);
    }
}
