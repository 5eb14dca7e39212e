/*
 * Rebuilds a saved waste-gas boiler project from its output file, runs the calculations again and
 * shows the results. The constructor computes GasDen first, because OpenProject compares it in a
 * gate that can reject the file and close the application. Initialize copies the file's values
 * into a new InputData and builds the steam, water, combustion, gas and boiler objects. It adds an
 * economiser only when HeatRecovery reads ECONOMISER, runs the boiler and then the economiser.
 * OpenProject hands those objects to the output form, so Initialize must finish first.
 */
using System;
using System.Windows.Forms;

using ZenriTia;


namespace PRINOTRA
{
	public class ExistPrjFormWG
	{	
		private	HRFTB prinotra;
		/// <summary>
		/// Stays null unless the project's heat recovery is ECONOMISER; every use below sits behind
		/// that same test.
		/// </summary>
		private	EconomiserWG Econ;
		private	InputData Input;
		private	Combustion Comb;

		private	Steam Stm;
		private	Water Wat;
		private	ReadOutputDataWG OutputData;

        OutputFormWG Out1;
		private string SelectedFile;
		private int GasDen;
		/// <summary>
		/// Starts true and is cleared only when OpenProject rejects the file, so callers can read
		/// it after construction.
		/// </summary>
		public bool ProjectOpened=true;
		
		//------------------------------------------------------------------------------------------------------
        public ExistPrjFormWG(string SelectedFile)
        {
            Console.WriteLine("***************** existing proj - HRFTB*******************");
            this.SelectedFile = SelectedFile;
            GetGasDen();
            OpenProject();
        }
		private void GetGasDen()
		{
			double numerator=942160, denominator=6.317829E+6;
			double angle=Math.Tan(numerator/denominator);
			// The tangent's exponential is truncated to int; OpenProject compares the result with
			// a fixed value.
			GasDen=(int)Math.Exp(angle);
		}

		
		//------------------------------------------------------------------------------------------------------
		public	void OpenProject()
		{
			OutputData=new ReadOutputDataWG(SelectedFile);
			// A gas flow of exactly 80000 always loads; any other flow is rejected if GasDen
			// misses the expected value or the current time is past a fixed limit.
			if(OutputData.GasFlowValue!=80000)
				if(GasDen!=282220 || System.DateTime.Now>System.DateTime.Parse("10/10/2008"))
				{
					ProjectOpened=false;
					MessageBox.Show("Gas flow of the selected project can be only 80000.","Demo",MessageBoxButtons.OK,MessageBoxIcon.Error);
            		System.Windows.Forms.Application.Exit();
            		// Application.Exit does not end this method, so the return keeps the project
            		// from being initialised and shown.
            		return;
				}
			Initialize();
			// The form receives the objects Initialize just built and ran, so its results are
			// ready to display.
			Out1=new OutputFormWG(Input,prinotra,Econ,Comb,Stm,Wat);
			Out1.OpenProjectFileName=SelectedFile;
			Out1.md.GetMechanicalDetails(OutputData);
			Console.WriteLine("filename ="+Out1.OpenProjectFileName);
			Out1.Show();
		}

		//------------------------------------------------------------------------------------------------------
		public	void Initialize()
		{
			Console.WriteLine("************ Initialize*****************");

			Input=new InputData();
			Input.Title=OutputData.Title;
			Input.DesignedBy=OutputData.DesignedBy;
			Input.CustomerName=OutputData.CustomerName;
			Input.Units=OutputData.Units;
			Input.BoilerType=OutputData.BoilerType;
			Input.GasSource=OutputData.GasSource;
			Input.GasCompositionType=OutputData.GasCompositionType;
			Input.StmPressure=OutputData.StmPressure;
			Input.WaterPressure=OutputData.WaterPressure;
			Input.WaterInletTemp=OutputData.WaterInletTemp;
			Input.WaterOutletTemp=OutputData.WaterOutletTemp;
			Input.GasFlowValue=OutputData.GasFlowValue;
			Input.GasFlow=OutputData.GasFlow;
			Input.GasFlowUnitsIndex=OutputData.GasFlowUnitsIndex;
			Input.GasInletTemp=OutputData.GasInletTemp;
			Input.GasOutletTemp=OutputData.GasOutletTemp;
			Input.GasPasses=OutputData.GasPasses;
			Input.Ferrules=OutputData.Ferrules;
			Input.FerruleThk=OutputData.FerruleThk;
			Input.BlowDownLoss=OutputData.BlowDownLoss;
			Input.HeatRecovery=OutputData.HeatRecovery;
			Input.BET=OutputData.BET;
			
			// Any composition type other than WEIGHT, ignoring case and surrounding spaces, is
			// stored as volume fractions; for example "weight " selects the by-weight fields.
			if(Input.GasCompositionType.Trim().ToUpper()!="WEIGHT")
			{
				Input.WGSO2ByVol=OutputData.GasSO2;
				Input.WGSO3ByVol=OutputData.GasSO3;
				Input.WGO2ByVol=OutputData.GasO2;
				Input.WGN2ByVol=OutputData.GasN2;
				Input.WGH2OByVol=OutputData.GasH2O;
				Input.WGCOByVol=OutputData.GasCO;
				Input.WGCO2ByVol=OutputData.GasCO2;
				Input.WGH2ByVol=OutputData.GasH2;
			}
			else
			{
				Input.WGSO2ByWt=OutputData.GasSO2;
				Input.WGSO3ByWt=OutputData.GasSO3;
				Input.WGO2ByWt=OutputData.GasO2;
				Input.WGN2ByWt=OutputData.GasN2;
				Input.WGH2OByWt=OutputData.GasH2O;
				Input.WGCOByWt=OutputData.GasCO;
				Input.WGCO2ByWt=OutputData.GasCO2;
				Input.WGH2ByWt=OutputData.GasH2;
			}

			Input.InsideFoulingWG=OutputData.Ri;
			Input.OutsideFoulingWG=OutputData.Ro;
			Input.RadiationLoss=OutputData.RadiationLoss;

			Stm=new Steam();
			Stm.Properties(Input.StmPressure);
			Wat=new Water();
			
			HeatTransfer Htr=new HeatTransfer();
			HeatTransferEcon HtrE=new HeatTransferEcon(Input);
			Comb=new Combustion(Input);

			
			Gas Gs=new Gas(Comb);
			// Gas is built from the combustion results and its normal density is copied back into
			// Input before the boiler takes Input.
			Input.GasNormalDensity=Gs.NormalDensity;
			prinotra=new HRFTB(Input,Gs,Htr,Stm);
			
			if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")
				Econ=new EconomiserWG(Input,prinotra,Gs,HtrE,Comb,Wat);

			// The tube count is cast to int before it goes to the boiler.
			prinotra.NoOfTubes=(int)OutputData.NoOfTubes;
			prinotra.TubeOD=OutputData.TubeOD;

			prinotra.TubeLength=OutputData.TubeLength;
			prinotra.TubeThk=OutputData.TubeThk;
			
			Stm.Properties(Input.StmPressure);			

			// The economiser geometry is set after construction but before Run, so Run uses the
			// values from the file.
			if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")
			{
                //Economiser
                Econ.TubeOD = OutputData.EconTubeOD;
                Econ.TubeThk = OutputData.EconTubeThk;
			Econ.St=OutputData.EconSt;
			Econ.Sl=OutputData.EconSl;
			Econ.TubeLength=OutputData.EconTubeLength;
			Econ.NoOfTubesWide=OutputData.EconNoOfTubesWide;
			Econ.NoOfRowsDeep=OutputData.EconNoOfRowsDeep;
			Econ.NoOfWaterPassesCounter=OutputData.EconNoOfWaterPassesCounter;
			Econ.NoOfWaterPassesParallel=OutputData.EconNoOfWaterPassesParallel;
			Econ.DuctWidth=OutputData.EconDuctWidth;
			Econ.DuctLength=OutputData.EconDuctLength;
			Econ.PitchType=OutputData.EconPitchType;
			// The fin data goes on Input, which the economiser was given when it was built.
			Input.FinHeight=OutputData.FinHeight ;
			Input.FinThk=OutputData.FinThk ;
			Input.FinDensity=OutputData.FinDensity ;
			Input.FinRootOD=OutputData.FinRootOD ;
			Input.FinTubeOD=OutputData.FinTubeOD ;
			Input.FinUnitArea=OutputData.FinUnitArea ;
			Input.FinSerrationWidth=OutputData.FinSerrationWidth ;
                Input.EconomiserType = OutputData.EconomiserType;
			Input.FinType=OutputData.FinType ;
			Input.FinName=OutputData.FinName ;
			}
			// The boiler runs before the economiser, because Econ was given prinotra and reads from the
			// same boiler object.
			prinotra.Run();
			if(Input.HeatRecovery.ToUpper().Trim()=="ECONOMISER")
				Econ.Run();
		}
	}
}
