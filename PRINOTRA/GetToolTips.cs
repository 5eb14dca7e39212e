/*
 * Attaches hover tooltips to the controls of an OutputForm so each input box and result label
 * shows the unit its value is in, plus help text for the form's buttons. All the work happens in
 * the constructor: it makes one ToolTip component and then picks one of three unit sets from
 * InputData.Units. Each unit-set method labels the same input text boxes and result labels, then
 * calls ButtonToolTips, so the buttons get the same text whichever units are chosen. The form and
 * input objects must be fully built before construction, because every control is reached through
 * them straight away.
 */
using Microsoft.Win32;
using System.Runtime;

namespace PRINOTRA
{
	public class GetToolTips
	{
		//Declare variables
		private System.Windows.Forms.ToolTip ToolTipUnits;
		/// <summary>
		/// The form whose public controls receive the tooltips; it is set once in the constructor
		/// and read by every labelling method.
		/// </summary>
		private OutputForm Out1;
		/// <summary>
		/// Only its Units string is read here, once, to choose the unit set.
		/// </summary>
		private InputData Input;

		/// <summary>
		/// Construction is the only entry point; once it returns, the tooltips stay attached to the
		/// form's controls and nothing else in this class needs to be called.
		/// </summary>
		public GetToolTips(OutputForm o,InputData I)
		{
			Out1=o;
			Input=I;

			// Building the ToolTip on the form's component container ties its lifetime to the
			// form, so it is disposed along with the form; this is also why that container has to
			// exist before this runs.
			ToolTipUnits = new System.Windows.Forms.ToolTip(Out1.components);
			// The comparisons are exact and case-sensitive: "SI" and "FPS" pick their own sets,
			// and any other value, including "si", an empty string or null, falls through to the
			// MKS set.
			if(Input.Units=="SI") SIToolTips();
			 else if(Input.Units=="FPS") FPSToolTips();
			  else MKSToolTips(); 
		}
		/// <summary>
		/// Metric engineering units, with pressure in Kg/cm2 and heat in Kcal; this is the default
		/// set when Units matches neither of the other two.
		/// </summary>
		private void MKSToolTips()
		{
			// The first group labels the editable design inputs on the form; the dimensionless
			// ones such as tube counts and furnace quantity just say "Number".
			ToolTipUnits.SetToolTip(Out1.TbCapacity, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.TbPressure, "Kg/cm2");
			ToolTipUnits.SetToolTip(Out1.TbFurnID, "mm");
			ToolTipUnits.SetToolTip(Out1.TbFurnLen, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeNo, "Number");
			ToolTipUnits.SetToolTip(Out1.TbFurnQty, "Number");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeOD, "mm");
			// The embedded newline splits the tooltip over two lines, so the second line says
			// where the tube length is measured.
			ToolTipUnits.SetToolTip(Out1.TbSecTubeLen, "mm\nBetween Tube Sheets");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeNo, "Number");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeOD, "mm");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeLen, "mm\nBetween Tube Sheets");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeThk, "mm");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeThk, "mm");

			// From here on, the labels are the calculated results shown on the form; percentages
			// and temperatures need no conversion between sets, but heat, pressure and flow units
			// differ.
			ToolTipUnits.SetToolTip(Out1.LblOPCapacityVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.LblOPPressureVal, "Kg/cm2");
			ToolTipUnits.SetToolTip(Out1.LblEffGCVVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblEffNCVVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblBETVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblFuelConsVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.LblFuelGCVVal, "Kcal/kg");
			ToolTipUnits.SetToolTip(Out1.LblFuelNCVVal, "Kcal/kg");
			ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Kcal/hr");
			ToolTipUnits.SetToolTip(Out1.LblGrossHeatIPVal, "Kcal/hr");
			ToolTipUnits.SetToolTip(Out1.LblNetHeatIPVal, "Kcal/hr");
			ToolTipUnits.SetToolTip(Out1.LblFurnExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblSecExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblFurnExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblSecExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblThirdExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblBlrExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblDGLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMoistPFLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMoistAirLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblUnBurntLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMarginLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblTotalLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.LblGasNVolFlowVal, "Nm3/hr");
			// Gas mass velocity through the tube passes is in mass per second per area, while the
			// other flows in this set are per hour.
			ToolTipUnits.SetToolTip(Out1.LblSecGMVVal, "Kg/s/m2");
			ToolTipUnits.SetToolTip(Out1.LblThirdGMVVal, "Kg/s/m2");
			ToolTipUnits.SetToolTip(Out1.LblExcessAirVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblUnitWetGasVal, "Kg/Kg of Fuel");
			ToolTipUnits.SetToolTip(Out1.LblUnitWetAirVal, "Kg/Kg of Fuel");
			// Draught loss is given as a water-column height rather than a pressure unit.
			ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "mm of Water Column");
			ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
			ToolTipUnits.SetToolTip(Out1.LblFurnVRRVal, "Kcal/hr/m3");
			
			// Called last so the button help is added after the unit labels; the same call ends
			// the SI and FPS methods as well.
			ButtonToolTips();

		}

		/// <summary>
		/// SI set: the same controls as the MKS set, with pressure in N/mm2 and heat rates in
		/// Watts.
		/// </summary>
		private void SIToolTips()
		{
			ToolTipUnits.SetToolTip(Out1.TbCapacity, "Kg/hr");
			// Pressure moves from Kg/cm2 to N/mm2, which changes both the input box and the
			// matching output label.
			ToolTipUnits.SetToolTip(Out1.TbPressure, "N/mm2");
			ToolTipUnits.SetToolTip(Out1.TbFurnID, "mm");
			ToolTipUnits.SetToolTip(Out1.TbFurnLen, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeNo, "Number");
			ToolTipUnits.SetToolTip(Out1.TbFurnQty, "Number");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeOD, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeLen, "mm\nBetween Tube Sheets");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeNo, "Number");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeOD, "mm");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeLen, "mm\nBetween Tube Sheets");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeThk, "mm");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeThk, "mm");
		
			ToolTipUnits.SetToolTip(Out1.LblOPCapacityVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.LblOPPressureVal, "N/mm2");
			ToolTipUnits.SetToolTip(Out1.LblEffGCVVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblEffNCVVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblBETVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblFuelConsVal, "Kg/hr");
			// Here the fuel heating values are given per kilogram, whereas the metric engineering
			// set labels the same two controls as Kcal/kg.
			ToolTipUnits.SetToolTip(Out1.LblFuelGCVVal, "Kj/kg");
			ToolTipUnits.SetToolTip(Out1.LblFuelNCVVal, "Kj/kg");
			// Heat rates are power here (Watts), where the other two sets show an energy per hour.
			ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Watts");
			ToolTipUnits.SetToolTip(Out1.LblGrossHeatIPVal, "Watts");
			ToolTipUnits.SetToolTip(Out1.LblNetHeatIPVal, "Watts");
			ToolTipUnits.SetToolTip(Out1.LblFurnExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblSecExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblFurnExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblSecExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblThirdExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblBlrExitTempVal, "DegC");
			ToolTipUnits.SetToolTip(Out1.LblDGLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMoistPFLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMoistAirLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblUnBurntLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMarginLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblTotalLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.LblGasNVolFlowVal, "Nm3/hr");
			ToolTipUnits.SetToolTip(Out1.LblSecGMVVal, "Kg/s/m2");
			ToolTipUnits.SetToolTip(Out1.LblThirdGMVVal, "Kg/s/m2");
			ToolTipUnits.SetToolTip(Out1.LblExcessAirVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblUnitWetGasVal, "Kg/Kg of Fuel");
			ToolTipUnits.SetToolTip(Out1.LblUnitWetAirVal, "Kg/Kg of Fuel");
			ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "mm of Water Column");
			ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
			// Volumetric heat release follows the switch to Watts, so it is power per cubic metre
			// rather than Kcal/hr/m3.
			ToolTipUnits.SetToolTip(Out1.LblFurnVRRVal, "W/m3"); 
			ButtonToolTips();
		}

		/// <summary>
		/// Imperial set, picked only when Units is exactly "FPS"; temperatures change to DegF and
		/// masses to Lb.
		/// </summary>
		private void FPSToolTips()
		{
			ToolTipUnits.SetToolTip(Out1.TbCapacity, "Lb/hr");
			ToolTipUnits.SetToolTip(Out1.TbPressure, "PSI");
			ToolTipUnits.SetToolTip(Out1.TbFurnID, "Inches");
			// Lengths are in feet while diameters and thicknesses below are in inches, so the same
			// dimension type does not use one unit throughout.
			ToolTipUnits.SetToolTip(Out1.TbFurnLen, "Ft");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeNo, "Number");
			ToolTipUnits.SetToolTip(Out1.TbFurnQty, "Number");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeOD, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeLen, "Ft\nBetween Tube Sheets");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeNo, "Number");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeOD, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeLen, "Ft\nBetween Tube Sheets");
			ToolTipUnits.SetToolTip(Out1.TbSecTubeThk, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbThirdTubeThk, "Inches");
			
			ToolTipUnits.SetToolTip(Out1.LblOPCapacityVal, "Lb/hr");
			ToolTipUnits.SetToolTip(Out1.LblOPPressureVal, "PSI");
			ToolTipUnits.SetToolTip(Out1.LblEffGCVVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblEffNCVVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblBETVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblFuelConsVal, "Lb/hr");
			ToolTipUnits.SetToolTip(Out1.LblFuelGCVVal, "BTU/lb");
			ToolTipUnits.SetToolTip(Out1.LblFuelNCVVal, "BTU/lb");
			ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "BTU/hr");
			ToolTipUnits.SetToolTip(Out1.LblGrossHeatIPVal, "BTU/hr");
			ToolTipUnits.SetToolTip(Out1.LblNetHeatIPVal, "BTU/hr");
			ToolTipUnits.SetToolTip(Out1.LblFurnExitTempVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblSecExitTempVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblFurnExitTempVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblSecExitTempVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblThirdExitTempVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblBlrExitTempVal, "DegF");
			ToolTipUnits.SetToolTip(Out1.LblDGLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMoistPFLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMoistAirLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblUnBurntLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblMarginLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblRadLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblTotalLossVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblGasMassFlowVal, "Lb/hr");
			// Normal gas volume flow is in Scfm, a per-minute rate, while the mass flow just above
			// is per hour.
			ToolTipUnits.SetToolTip(Out1.LblGasNVolFlowVal, "Scfm");
			ToolTipUnits.SetToolTip(Out1.LblSecGMVVal, "Lb/s/ft2");
			ToolTipUnits.SetToolTip(Out1.LblThirdGMVVal, "Lb/s/ft2");
			ToolTipUnits.SetToolTip(Out1.LblExcessAirVal, "PerCent");
			ToolTipUnits.SetToolTip(Out1.LblUnitWetGasVal, "Lb/Lb of Fuel");
			ToolTipUnits.SetToolTip(Out1.LblUnitWetAirVal, "Lb/Lb of Fuel");
			// Draught loss stays a water-column height, but in inches rather than millimetres.
			ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "Inches of Water Column");
			ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "Ft2");
			ToolTipUnits.SetToolTip(Out1.LblFurnVRRVal, "BTU/hr/ft3");

			ButtonToolTips();
		}

		/// <summary>
		/// Shared by all three unit sets; the text does not depend on units, so it lives here once
		/// rather than in each set.
		/// </summary>
		private void ButtonToolTips()
		{
			// Tells the user that Save writes the last computed results, so Redesign has to be
			// pressed before saving if the input was edited.
			ToolTipUnits.SetToolTip(Out1.BtSave, "Save results to output file.\nPress Redesign before saving\nwith changed Input.");
			ToolTipUnits.SetToolTip(Out1.BtRedesign, "Redesign the boier \nwith changed data.");
			ToolTipUnits.SetToolTip(Out1.BtNewProj, "Open a new project");
			ToolTipUnits.SetToolTip(Out1.BtExistProj, "Open an already \ndesigned boiler");
			ToolTipUnits.SetToolTip(Out1.BtExit, "Exit the Application");
		}
	}
}
