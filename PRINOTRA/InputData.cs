using System;

namespace PRINOTRA
{
	/// <summary>
	/// The design inputs of one project, fired or heat recovery, in the internal units (kg/h,
	/// kg/cm2 gauge, degC, kcal). The input forms build their boxes from a new object, so the
	/// initial values below are the forms' defaults. The calculation also writes a few results
	/// back here (SatTemp, FGR, GasOutletTemp of the fired boiler, WaterFlow of the HRB).
	/// </summary>
	public class InputData
	{
		public string Title="",DesignedBy="",CustomerName="",Units="MKS",BoilerType="SteamBoiler",StmCapType="F&A 100C",StmTemp="SATURATED";
		public string BackEnd="WETBACK",GasPasses="Three",HeatRecovery="None",EconomiserType="Bare Tube",FinName="",FinType="Solid";
		public string FuelName="",FuelType="",FuelComposition="",MoistureInFuel="Gaseous",GasSource="",GasCompositionType="VOLUME",Ferrules="NotPresent";

		public double StmCapacity,StmCapacityFullLoad,StmPressure,WaterFlow,WaterFlowFullLoad,WaterPressure,WaterOutletTemp,SatTemp;
		// feed water from a deaerator at 105 degC
		public double WaterInletTemp=105;
		// blow-down in % of the steam flow
		public double BlowDownLoss=3;
		// ambient air in degC
		public double AmbientTemp=30;
		// moisture in air in kg water per kg dry air, at 60 % RH
		public double RelativeHumidity=0.013;
		// losses in %
		public double RadiationLoss=1,UnBurnt=0.5,UnAccounted=1;

		public double BET,GasOutletTemp,GasInletTemp,GasFlow,GasFlowValue,GasNormalDensity,FGRPercent,FGR,EfficiencyGCV,ExcessAir;
		public int GasFlowUnitsIndex;

		public double GCV,FuelSensibleHeat;
		public double FuelC,FuelH,FuelN,FuelO,FuelS,FuelH2O,FuelAsh;
		public double FuelCH4,FuelC2H4,FuelC2H6,FuelC3H6,FuelC3H8,FuelC4H10,FuelC5H12,FuelC6H6,FuelH2,FuelCO,FuelH2S,FuelH2OGAS,FuelSO2,FuelCO2,FuelN2,FuelO2;

		public double FinHeight,FinThk,FinDensity,FinRootOD,FinTubeOD,FinUnitArea,FinSerrationWidth;

		public double FerruleThk,OutsideFouling;
		// fouling resistances of the heat-recovery boiler in m2.h.degC/kcal
		public double InsideFoulingWG=0.001,OutsideFoulingWG=0.0002;
		public double WGSO2ByVol,WGSO3ByVol,WGO2ByVol,WGN2ByVol,WGH2OByVol,WGCOByVol,WGCO2ByVol,WGH2ByVol;
		public double WGSO2ByWt,WGSO3ByWt,WGO2ByWt,WGN2ByWt,WGH2OByWt,WGCOByWt,WGCO2ByWt,WGH2ByWt;
	}
}
