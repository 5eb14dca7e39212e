/*
 * Reads numeric entries from one of two project forms and stores them in public fields in MKS
 * units, so callers read the fields after construction. Each constructor keeps its form and runs
 * the matching pipeline at once: Run converts the fired form by its units text, and RunWG does the
 * same for the heat-recovery form and then derives GasFlow from the gas's normal density. Every
 * converter first branches on boiler type to fill either steam or water fields, then reads the
 * shared temperature and fin entries. Fields that the chosen path does not write keep their
 * default of zero.
 */
using System;
using ZenriTia;


namespace PRINOTRA
{
	/// <summary>
	/// Reads the new-project form, fired or heat-recovery, and converts its entries to MKS.
	/// </summary>
	public class DataConversionInput
	{
		/// <summary>
		/// Set only by the first constructor; Run and its converters read it, so they need an
		/// instance built that way.
		/// </summary>
		NewProjectForm NewPrjFrm;
		/// <summary>
		/// Set only by the second constructor, together with gas; RunWG, its converters and
		/// GetGasFlow read both.
		/// </summary>
		NewProjectFormWG NewPrjFrmWG;
		Gas gas;
		

		/// <summary>
		/// Results, in MKS once converted; a field the chosen path does not write stays 0.
		/// </summary>
		public double WaterInletTemp;
		public double WaterOutletTemp;
		public double StmCapacity, StmPressure, WaterFlow, WaterPressure, GCV, GasFlow, GasInletTemp, GasOutletTemp;		
		public double InsideFoulingWG, OutsideFoulingWG, InsideFouling, OutsideFouling, FinHeight, FinThk, FinDensity;
		public double FinRootOD, FinTubeOD, FinUnitArea, FuelSensibleHeat, BackEndTemp;
		public double AmbientTemp, BlowDownLoss, RelativeHumidity, FerruleThk;
			
		/// <summary>
		/// Conversion happens here, so the fields are filled when the constructor returns; a
		/// non-numeric entry makes double.Parse throw, and fields parsed before it stay set.
		/// </summary>
		public DataConversionInput(NewProjectForm NewPrjFrm)
		{
			this.NewPrjFrm = NewPrjFrm;
			Run();		
		}

		/// <summary>
		/// Same as the other constructor, but RunWG also computes GasFlow, which needs gas.
		/// </summary>
		public DataConversionInput(NewProjectFormWG NewPrjFrmWG,Gas gas)
		{
			this.gas = gas;
			this.NewPrjFrmWG = NewPrjFrmWG;
			RunWG();		 
		}
		public void Run()
		{
 
			System.Console.WriteLine("***************** Dc Input *******************");
			// The units text must match a label exactly, with no trimming or case folding; any
			// other text skips conversion and the fields stay 0.
			switch (NewPrjFrm.CbUnits.Text)
			{
				case "MKS":
					ConvertMKStoMKS();				
					break;
				case "SI":
					ConvertSItoMKS();
					break;
				case "FPS":
					ConvertFPStoMKS();
					break;					
			}
			
		}

		/// <summary>
		/// MKS input needs no scaling, so each entry is parsed as it stands.
		/// </summary>
		public void ConvertMKStoMKS()
		{
			// Any boiler type other than STEAMBOILER, after trimming and upper-casing, takes the
			// water branch; only that branch's fields are filled.
			if(NewPrjFrm.CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
			{
				WaterOutletTemp = double.Parse(NewPrjFrm.TbWaterOutletTemp.Text);
				WaterFlow = double.Parse(NewPrjFrm.TbWaterFlow.Text);
				WaterPressure = double.Parse(NewPrjFrm.TbWaterPressure.Text);
			}
			else
			{
				StmCapacity = double.Parse(NewPrjFrm.TbStmCapacity.Text);
				StmPressure = double.Parse(NewPrjFrm.TbStmPressure.Text);
			}
			WaterInletTemp = double.Parse(NewPrjFrm.TbWaterInletTemp.Text);
			GCV = double.Parse(NewPrjFrm.TbGCV.Text);
			BackEndTemp = double.Parse(NewPrjFrm.TbBackEndTemp.Text);
			FuelSensibleHeat = double.Parse(NewPrjFrm.TbSHFuel.Text);
			AmbientTemp = double.Parse(NewPrjFrm.TbAmbientTemp.Text);
			BlowDownLoss = double.Parse(NewPrjFrm.TbBlowDownLoss.Text);
			RelativeHumidity = double.Parse(NewPrjFrm.TbRelativeHumidity.Text);

			FinHeight = double.Parse(NewPrjFrm.TbFinHeight.Text);
			FinThk = double.Parse(NewPrjFrm.TbFinThk.Text);
			FinDensity = double.Parse(NewPrjFrm.TbFinDensity.Text);
			FinRootOD = double.Parse(NewPrjFrm.TbFinRootOD.Text);
			FinTubeOD = double.Parse(NewPrjFrm.TbFinTubeOD.Text);
			FinUnitArea = double.Parse(NewPrjFrm.TbFinUnitArea.Text);
		}
		public void ConvertSItoMKS()
		{
			if(NewPrjFrm.CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
			{
				WaterOutletTemp = double.Parse(NewPrjFrm.TbWaterOutletTemp.Text);
				WaterFlow = double.Parse(NewPrjFrm.TbWaterFlow.Text);
				// Pressure is divided by 0.0981, so an entry of 1.0 becomes about 10.19.
				WaterPressure = double.Parse(NewPrjFrm.TbWaterPressure.Text) / 0.0981;
			}
			else
			{
				StmCapacity = double.Parse(NewPrjFrm.TbStmCapacity.Text);
				StmPressure = double.Parse(NewPrjFrm.TbStmPressure.Text) / 0.0981;
			}
			WaterInletTemp = double.Parse(NewPrjFrm.TbWaterInletTemp.Text);
			// Heat values are divided by 4.186, the number of kJ per kcal: 41860 becomes 10000.
			GCV = double.Parse(NewPrjFrm.TbGCV.Text) / 4.186;
			BackEndTemp = double.Parse(NewPrjFrm.TbBackEndTemp.Text);
			FuelSensibleHeat = double.Parse(NewPrjFrm.TbSHFuel.Text) / 4.186;
			AmbientTemp = double.Parse(NewPrjFrm.TbAmbientTemp.Text);
			BlowDownLoss = double.Parse(NewPrjFrm.TbBlowDownLoss.Text);
			RelativeHumidity = double.Parse(NewPrjFrm.TbRelativeHumidity.Text);

			FinHeight = double.Parse(NewPrjFrm.TbFinHeight.Text);
			FinThk = double.Parse(NewPrjFrm.TbFinThk.Text);
			FinDensity = double.Parse(NewPrjFrm.TbFinDensity.Text);
			FinRootOD = double.Parse(NewPrjFrm.TbFinRootOD.Text);
			FinTubeOD = double.Parse(NewPrjFrm.TbFinTubeOD.Text);
			FinUnitArea = double.Parse(NewPrjFrm.TbFinUnitArea.Text);
		}
		public void ConvertFPStoMKS()
		{
			if (NewPrjFrm.CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
			{
				// Fahrenheit to Celsius: 212 gives (212 - 32) / 1.8 = 100.
				WaterOutletTemp = (double.Parse(NewPrjFrm.TbWaterOutletTemp.Text) - 32) / 1.8;
				// Divided by 2.204 pounds per kilogram: 2204 gives 1000.
				WaterFlow = double.Parse(NewPrjFrm.TbWaterFlow.Text) / 2.204;
				// Divided by 14.223 psi per kg/cm²: 142.23 gives 10.
				WaterPressure = double.Parse(NewPrjFrm.TbWaterPressure.Text) / 14.223;
			}
			else
			{
				StmCapacity = double.Parse(NewPrjFrm.TbStmCapacity.Text) / 2.204;
				StmPressure = double.Parse(NewPrjFrm.TbStmPressure.Text) / 14.223;
			}
			WaterInletTemp = (double.Parse(NewPrjFrm.TbWaterInletTemp.Text) - 32) / 1.8;
			// Heat values are divided by 1.8 with no offset, unlike the temperatures: 18000 gives
			// 10000.
			GCV = double.Parse(NewPrjFrm.TbGCV.Text) / 1.8;
			BackEndTemp = (double.Parse(NewPrjFrm.TbBackEndTemp.Text) - 32) / 1.8;
			FuelSensibleHeat = double.Parse(NewPrjFrm.TbSHFuel.Text)/ 1.8;
			AmbientTemp = (double.Parse(NewPrjFrm.TbAmbientTemp.Text) - 32) / 1.8;
			// Blow-down loss and relative humidity are taken unscaled in every unit system.
			BlowDownLoss = double.Parse(NewPrjFrm.TbBlowDownLoss.Text);
			RelativeHumidity = double.Parse(NewPrjFrm.TbRelativeHumidity.Text);

			// Inches times 25.4 give millimetres: 0.5 gives 12.7.
			FinHeight = double.Parse(NewPrjFrm.TbFinHeight.Text) * 25.4;
			FinThk = double.Parse(NewPrjFrm.TbFinThk.Text) * 25.4;
			// A count per inch divided by 0.0254 gives a count per metre: 5 gives about 196.9.
			FinDensity = double.Parse(NewPrjFrm.TbFinDensity.Text) / 0.0254;
			FinRootOD = double.Parse(NewPrjFrm.TbFinRootOD.Text) * 25.4;
			FinTubeOD = double.Parse(NewPrjFrm.TbFinTubeOD.Text) * 25.4;
			// Divided by 3.281 feet per metre: 3.281 gives 1.
			FinUnitArea = double.Parse(NewPrjFrm.TbFinUnitArea.Text) / 3.281;
		}

		public void RunWG()
		{
			System.Console.WriteLine("***************** Dc Input wg*******************");
			// Exact text match as in Run; an unmatched label skips conversion, but GetGasFlow
			// still runs.
			switch (NewPrjFrmWG.CbUnits.Text)
			{
				case "MKS":
					ConvertMKStoMKSWG();				
					break;
				case "SI":
					ConvertSItoMKSWG();
					break;
				case "FPS":
					ConvertFPStoMKSWG();
					break;					
			}
			// Runs whichever case matched, because it reads the form's text rather than converted
			// fields.
			GetGasFlow();
		}

		public void ConvertMKStoMKSWG()
		{
			// The water branch here reads no water flow, and the steam branch also reads blow-down
			// loss.
			if(NewPrjFrmWG.CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
			{
				WaterOutletTemp = double.Parse(NewPrjFrmWG.TbWaterOutletTemp.Text);
				WaterPressure = double.Parse(NewPrjFrmWG.TbWaterPressure.Text);
			}
			else
			{
				StmPressure = double.Parse(NewPrjFrmWG.TbStmPressure.Text);
				BlowDownLoss = double.Parse(NewPrjFrmWG.TbBlowDownLoss.Text);
			}
			WaterInletTemp = double.Parse(NewPrjFrmWG.TbWaterInletTemp.Text);
			GasInletTemp = double.Parse(NewPrjFrmWG.TbGasInletTemp.Text);
			GasOutletTemp = double.Parse(NewPrjFrmWG.TbGasOutletTemp.Text);
			InsideFoulingWG = double.Parse(NewPrjFrmWG.TbInsideFouling.Text);
			OutsideFoulingWG = double.Parse(NewPrjFrmWG.TbOutsideFouling.Text);
			BackEndTemp = double.Parse(NewPrjFrmWG.TbBackEndTemp.Text);
			FerruleThk = double.Parse(NewPrjFrmWG.TbFerruleThk.Text);
			
			FinHeight = double.Parse(NewPrjFrmWG.TbFinHeight.Text);
			FinThk = double.Parse(NewPrjFrmWG.TbFinThk.Text);
			FinDensity = double.Parse(NewPrjFrmWG.TbFinDensity.Text);
			FinRootOD = double.Parse(NewPrjFrmWG.TbFinRootOD.Text);
			FinTubeOD = double.Parse(NewPrjFrmWG.TbFinTubeOD.Text);
			FinUnitArea = double.Parse(NewPrjFrmWG.TbFinUnitArea.Text);
		}
		public void ConvertSItoMKSWG()
		{
			if(NewPrjFrmWG.CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
			{
				WaterOutletTemp = double.Parse(NewPrjFrmWG.TbWaterOutletTemp.Text);
				WaterPressure = double.Parse(NewPrjFrmWG.TbWaterPressure.Text) / 0.0981;
			}
			else
			{
				StmPressure = double.Parse(NewPrjFrmWG.TbStmPressure.Text) / 0.0981;
				BlowDownLoss = double.Parse(NewPrjFrmWG.TbBlowDownLoss.Text);
			}
			WaterInletTemp = double.Parse(NewPrjFrmWG.TbWaterInletTemp.Text);
			GasInletTemp = double.Parse(NewPrjFrmWG.TbGasInletTemp.Text);
			GasOutletTemp = double.Parse(NewPrjFrmWG.TbGasOutletTemp.Text);
			// Fouling entries are divided by 0.86: 0.00086 gives 0.001.
			InsideFoulingWG = double.Parse(NewPrjFrmWG.TbInsideFouling.Text) / 0.86;
			OutsideFoulingWG = double.Parse(NewPrjFrmWG.TbOutsideFouling.Text) / 0.86;
			BackEndTemp = double.Parse(NewPrjFrmWG.TbBackEndTemp.Text);
			FerruleThk = double.Parse(NewPrjFrmWG.TbFerruleThk.Text);
			// Read here for both boiler types, so in SI and FPS this field is set even for water
			// boilers.
			BlowDownLoss = double.Parse(NewPrjFrmWG.TbBlowDownLoss.Text);

			FinHeight = double.Parse(NewPrjFrmWG.TbFinHeight.Text);
			FinThk = double.Parse(NewPrjFrmWG.TbFinThk.Text);
			FinDensity = double.Parse(NewPrjFrmWG.TbFinDensity.Text);
			FinRootOD = double.Parse(NewPrjFrmWG.TbFinRootOD.Text);
			FinTubeOD = double.Parse(NewPrjFrmWG.TbFinTubeOD.Text);
			FinUnitArea = double.Parse(NewPrjFrmWG.TbFinUnitArea.Text);
		}
		public void ConvertFPStoMKSWG()
		{
			if (NewPrjFrmWG.CbBoilerType.Text.ToUpper().Trim() != "STEAMBOILER")
			{
				WaterOutletTemp = (double.Parse(NewPrjFrmWG.TbWaterOutletTemp.Text) - 32) / 1.8;
				WaterPressure = double.Parse(NewPrjFrmWG.TbWaterPressure.Text) / 14.223;
			}
			else
			{
				StmPressure = double.Parse(NewPrjFrmWG.TbStmPressure.Text) / 14.223;
				BlowDownLoss = double.Parse(NewPrjFrmWG.TbBlowDownLoss.Text);
			}
			WaterInletTemp = (double.Parse(NewPrjFrmWG.TbWaterInletTemp.Text) - 32) / 1.8;
			GasInletTemp = (double.Parse(NewPrjFrmWG.TbGasInletTemp.Text) - 32) / 1.8;
			GasOutletTemp = (double.Parse(NewPrjFrmWG.TbGasOutletTemp.Text) - 32) / 1.8;
			// Fouling entries are divided by 4.882: 0.004882 gives 0.001.
			InsideFoulingWG = double.Parse(NewPrjFrmWG.TbInsideFouling.Text) / 4.882;
			OutsideFoulingWG = double.Parse(NewPrjFrmWG.TbOutsideFouling.Text) / 4.882;
			BackEndTemp = (double.Parse(NewPrjFrmWG.TbBackEndTemp.Text) - 32) / 1.8;
			// Inches times 25.4 give millimetres.
			FerruleThk = double.Parse(NewPrjFrmWG.TbFerruleThk.Text) * 25.4;
			BlowDownLoss = double.Parse(NewPrjFrmWG.TbBlowDownLoss.Text);

			FinHeight = double.Parse(NewPrjFrmWG.TbFinHeight.Text) * 25.4;
			FinThk = double.Parse(NewPrjFrmWG.TbFinThk.Text) * 25.4;
			FinDensity = double.Parse(NewPrjFrmWG.TbFinDensity.Text) / 0.0254;
			FinRootOD = double.Parse(NewPrjFrmWG.TbFinRootOD.Text) * 25.4;
			FinTubeOD = double.Parse(NewPrjFrmWG.TbFinTubeOD.Text) * 25.4;
			FinUnitArea = double.Parse(NewPrjFrmWG.TbFinUnitArea.Text) / 3.281;
			
		}
		public void GetGasFlow()
		{
			// Needs gas, which only the second constructor sets.
			System.Console.WriteLine("gas nor den="+gas.NormalDensity);
			// MKS and SI share the first path, and FPS or any other text takes the second; here
			// the text is trimmed and upper-cased, unlike in RunWG. In the first path, flow-unit
			// index 0 turns a volume flow into mass by multiplying by the normal density (1000 at
			// density 1.25 gives 1250), and any other index takes the entry as it is. In the
			// second path, index 0 divides by 35.3 cubic feet per cubic metre and by 1.056, then
			// multiplies by 60 and the density; any other index multiplies by 0.4536 kilograms per
			// pound.
			if(NewPrjFrmWG.CbUnits.Text.Trim().ToUpper() == "MKS" || NewPrjFrmWG.CbUnits.Text.Trim().ToUpper() == "SI")
				if(NewPrjFrmWG.CbGasFlowUnits.SelectedIndex  == 0)
					GasFlow = double.Parse(NewPrjFrmWG.TbGasFlow.Text) * gas.NormalDensity;
				else
					GasFlow = double.Parse(NewPrjFrmWG.TbGasFlow.Text);
			else
				if(NewPrjFrmWG.CbGasFlowUnits.SelectedIndex  == 0)
					GasFlow = (double.Parse(NewPrjFrmWG.TbGasFlow.Text)/35.3/1.056) * 60 * gas.NormalDensity;
				else
					GasFlow = double.Parse(NewPrjFrmWG.TbGasFlow.Text) * 0.4536;
			
			// GasFlow is now a mass rate, which the log reports in kg/hr.
			System.Console.WriteLine("GasFlow in Kg/hr -- dci- "+GasFlow);
		}		
	}
}
