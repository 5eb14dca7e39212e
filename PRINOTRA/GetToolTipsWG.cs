using System.Windows.Forms;

namespace PRINOTRA
{
	/// <summary>
	/// Unit hints on the heat-recovery output form, as GetToolTips gives the fired one. The form's
	/// controls must exist before this runs; the unit system is fixed at construction.
	/// </summary>
	public class GetToolTipsWG
	{
		private ToolTip ToolTipUnits;
		private OutputFormWG Out1;
		private InputData Input;

		public GetToolTipsWG(OutputFormWG o,InputData I)
		{
			Out1=o;
			Input=I;
			// The ToolTip lives in the form's components container and is disposed with the form.
			ToolTipUnits=new ToolTip(Out1.components);
			// As in GetToolTips, only the exact strings "SI" and "FPS" are matched; anything else
			// gets the MKS set. The units are those DataConversionOutput converts the values to.
			if(Input.Units=="SI")
				UnitToolTips("N/mm2","DegC","mm","mm","Kg/hr","Nm3/hr","Watts","m2","Kg/s/m2","mm of Water Column");
			else if(Input.Units=="FPS")
				UnitToolTips("PSI","DegF","Inches","Ft","Lb/hr","Scfm","BTU/hr","Ft2","Lb/s/ft2","Inches of Water Column");
			else
				UnitToolTips("Kg/cm2","DegC","mm","mm","Kg/hr","Nm3/hr","Kcal/hr","m2","Kg/s/m2","mm of Water Column");

			ToolTipUnits.SetToolTip(Out1.BtSave,"Save results to output file.\nPress Redesign before saving\nwith changed Input.");
			ToolTipUnits.SetToolTip(Out1.BtRedesign,"Redesign the boiler\nwith changed data.");
			ToolTipUnits.SetToolTip(Out1.BtExit,"Exit the Application");
		}

		/// <summary>
		/// Sets every unit hint from the units of one system: pressure, temperature, diameters and
		/// thicknesses, lengths, mass flow, normal gas volume flow, heat load, area, gas mass velocity
		/// and draught loss. The gas flow box shows the value as entered: in the normal volume unit
		/// for GasFlowUnitsIndex 0, in the mass unit otherwise, as on the input form. Of TbPressure
		/// and TbWaterOutletTemp only one is placed (steam boiler or hot water generator), and
		/// LblOPCapacityVal is steam generation or water flow.
		/// </summary>
		private void UnitToolTips(string pressure,string temp,string dia,string length,string massFlow,string normalFlow,string heat,string area,string gmv,string draught)
		{
			SetToolTips(Input.GasFlowUnitsIndex==0 ? normalFlow : massFlow,Out1.TbGasFlow);
			SetToolTips(pressure,Out1.TbPressure);
			SetToolTips(temp,Out1.TbWaterOutletTemp,Out1.TbGasInletTemp,Out1.TbGasOutletTemp,Out1.LblStmSatTempVal,Out1.LblWaterInletTempVal);
			SetToolTips("Number",Out1.TbftbTubeNo);
			SetToolTips(dia,Out1.TbftbTubeOD,Out1.TbftbTubeThk,Out1.TbFerruleThk);
			SetToolTips(length,Out1.LblftbTubeLenVal);
			SetToolTips(massFlow,Out1.LblOPCapacityVal,Out1.LblGasMassFlowVal);
			SetToolTips(heat,Out1.LblHeatOPVal,Out1.LblHeatOPFTBVal);
			SetToolTips(area,Out1.LblTotalHSAVal);
			SetToolTips(gmv,Out1.LblGasMassVelocityVal);
			SetToolTips(draught,Out1.LblPressureDropVal);
			SetToolTips("PerCent",Out1.LblRadLossVal);
		}

		private void SetToolTips(string tip,params Control[] controls)
		{
			foreach(Control c in controls)
				ToolTipUnits.SetToolTip(c,tip);
		}
	}
}
