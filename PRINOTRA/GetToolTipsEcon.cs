/*
 * Attaches unit-label tooltips to the input boxes and result labels of one of two economiser
 * forms, choosing the labels by the unit system named in InputData. Each constructor stores its
 * form and input, creates one ToolTip for that form, then branches on Input.Units. "SI" and "FPS"
 * select their own label sets, and any other value falls through to the MKS set. Every unit-set
 * method ends by calling the matching button method, so the Redesign and Cancel hints are set
 * whatever the units. Methods without the WG suffix work on Out1 and those with it work on OutWG.
 */
using System.Windows.Forms;

namespace PRINOTRA
{
	public class GetToolTipsEcon
	{
		/// <summary>
		/// Single tooltip provider created in the constructor; every SetToolTip call in this class
		/// goes through it, so all hints share its timing and display settings.
		/// </summary>
		private ToolTip ToolTipUnits;
		/// <summary>
		/// Set only by the EconomiserDataForm constructor; in an instance built with the WG form it
		/// stays null, so only the WG methods may run there.
		/// </summary>
		private EconomiserDataForm Out1;
		/// <summary>
		/// Set only by the EconomiserDataFormWG constructor; the counterpart of Out1, so only the
		/// non-WG methods may run when this is null.
		/// </summary>
		private EconomiserDataFormWG OutWG;
		/// <summary>
		/// Read only for its Units string, and only while the constructor runs.
		/// </summary>
		private InputData Input;

		public GetToolTipsEcon(EconomiserDataForm o, InputData I)
		{
			Out1 = o;
			Input = I;
			// Passing the form's components container to the ToolTip constructor adds the tooltip
			// to that container, so its lifetime follows the form's container rather than this
			// object.
			ToolTipUnits = new ToolTip(Out1.components);
			// String == is an ordinal, case-sensitive comparison, so only the exact text "SI" or
			// "FPS" selects those sets; for example "si" or "Fps" ends up with MKS labels.
			if (Input.Units == "SI")
			{
				SIToolTips();
			}
			else if (Input.Units == "FPS")
			{
				FPSToolTips();
			}
			else
			{
				MKSToolTips();

			}
		}

		/// <summary>
		/// Same steps as the other constructor, but aimed at the WG form and the WG method family;
		/// both constructors must be kept in step when a unit system is added.
		/// </summary>
		public GetToolTipsEcon(EconomiserDataFormWG o, InputData I)
		{
			OutWG = o;
			Input = I;
			ToolTipUnits = new ToolTip(OutWG.components);
			if (Input.Units == "SI")
			{
				SIToolTipsWG();
			}
			else if (Input.Units == "FPS")
			{
				FPSToolTipsWG();
			}
			else
			{
				MKSToolTipsWG();

			}
		}
		/// <summary>
		/// MKS set: lengths in mm, temperatures in degC, pressure drop in Kg/cm2, heat output in
		/// Kcal/hr and draft loss in mm of water column.
		/// </summary>
		private void MKSToolTips()
		{
			ToolTipUnits.SetToolTip(Out1.TbFinHeight, "mm");
			ToolTipUnits.SetToolTip(Out1.TbFinThk, "mm");
			ToolTipUnits.SetToolTip(Out1.TbFinDensity, "Fins/m");
			ToolTipUnits.SetToolTip(Out1.TbFinUnitArea, "M2/m");
			ToolTipUnits.SetToolTip(Out1.TbFinRootOD, "mm");
			ToolTipUnits.SetToolTip(Out1.LblWaterFlowVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.TbSt, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSl, "mm");
			ToolTipUnits.SetToolTip(Out1.TbTubeLength, "mm");
			// The tube, row and pass count fields take a plain description instead of a unit,
			// since counts have no unit.
			ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide");
			ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of Rows Deep");
			ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesCounter, "No of Water passes - Counter flow");
			ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesParallel, "No of Water passes - Parallel flow");
			ToolTipUnits.SetToolTip(Out1.TbWaterInletTemp, "degC");
			ToolTipUnits.SetToolTip(Out1.TbTubeOD, "mm");
			ToolTipUnits.SetToolTip(Out1.TbTubeThk, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSerrationWidth, "mm");
			ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "mm");
			ToolTipUnits.SetToolTip(Out1.TbDuctLength, "mm");
			ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "Kg/cm2");
			ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Kcal/hr");
			ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
			ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/hr/m2");
			ToolTipUnits.SetToolTip(Out1.LblWaterOutletTempVal, "degC");
			ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degC");
			ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "mm of WC");
			ToolTipUnits.SetToolTip(Out1.LblUVal, "Kcal/hr/m2");
			// Called last so the button hints are added after the field hints on the same tooltip
			// provider.
			ButtonToolTips();
		}


		/// <summary>
		/// Apart from the pressure-drop label (N/mm2), the heat-output label (Watts) and the
		/// U-value label (Watts/m2), the unit strings here match the MKS set; the gas mass velocity
		/// still reads Kg/hr/m2.
		/// </summary>
		private void SIToolTips()
		{
			ToolTipUnits.SetToolTip(Out1.TbFinHeight, "mm");
			ToolTipUnits.SetToolTip(Out1.TbFinThk, "mm");
			ToolTipUnits.SetToolTip(Out1.TbFinDensity, "Fins/m");
			ToolTipUnits.SetToolTip(Out1.TbFinUnitArea, "M2/m");
			ToolTipUnits.SetToolTip(Out1.TbFinRootOD, "mm");
			ToolTipUnits.SetToolTip(Out1.LblWaterFlowVal, "Kg/hr");
			ToolTipUnits.SetToolTip(Out1.TbSt, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSl, "mm");
			ToolTipUnits.SetToolTip(Out1.TbTubeLength, "mm");
			ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide");
			ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of Rows Depp");
			ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesCounter, "No of Water passes - Counter flow");
			ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesParallel, "No of Water passes - Parallel flow");
			ToolTipUnits.SetToolTip(Out1.TbWaterInletTemp, "degC");
			ToolTipUnits.SetToolTip(Out1.TbTubeOD, "mm");
			ToolTipUnits.SetToolTip(Out1.TbTubeThk, "mm");
			ToolTipUnits.SetToolTip(Out1.TbSerrationWidth, "mm");
			ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "mm");
			ToolTipUnits.SetToolTip(Out1.TbDuctLength, "mm");
			ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "N/mm2");
			ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Watts");
			ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "m2");
			ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Kg/hr/m2");
			ToolTipUnits.SetToolTip(Out1.LblWaterOutletTempVal, "degC");
			ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degC");
			ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "mm of WC");
			ToolTipUnits.SetToolTip(Out1.LblUVal, "Watts/m2");
			ButtonToolTips();
		}

		/// <summary>
		/// FPS set: small dimensions in inches, while tube length and duct width and length use
		/// feet. Temperatures use degF, pressure drop Psi, heat output Btu/hr and draft loss inches
		/// of water column.
		/// </summary>
		private void FPSToolTips()
		{
			ToolTipUnits.SetToolTip(Out1.TbFinHeight, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbFinThk, "Inches");
			// Fin density is given per inch here, against per metre in the metric sets.
			ToolTipUnits.SetToolTip(Out1.TbFinDensity, "Fins/Inches");
			ToolTipUnits.SetToolTip(Out1.TbFinUnitArea, "Ft2/ft");
			ToolTipUnits.SetToolTip(Out1.TbFinRootOD, "Inches");
			ToolTipUnits.SetToolTip(Out1.LblWaterFlowVal, "Lb/hr");
			ToolTipUnits.SetToolTip(Out1.TbSt, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbSl, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbTubeLength, "Ft");
			ToolTipUnits.SetToolTip(Out1.TbNoWide, "No of Tubes wide");
			ToolTipUnits.SetToolTip(Out1.TbNoDeep, "No of Rows Depp");
			ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesCounter, "No of Water passes - Counter flow");
			ToolTipUnits.SetToolTip(Out1.TbNoOfWaterPassesParallel, "No of Water passes - Parallel flow");
			ToolTipUnits.SetToolTip(Out1.TbWaterInletTemp, "degF");
			ToolTipUnits.SetToolTip(Out1.TbTubeOD, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbTubeThk, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbSerrationWidth, "Inches");
			ToolTipUnits.SetToolTip(Out1.TbDuctWidth, "Ft");
			ToolTipUnits.SetToolTip(Out1.TbDuctLength, "Ft");
			ToolTipUnits.SetToolTip(Out1.LblPressureDropVal, "Psi");
			ToolTipUnits.SetToolTip(Out1.LblHeatOPVal, "Btu/hr");
			ToolTipUnits.SetToolTip(Out1.LblTotalHSAVal, "Ft2");
			ToolTipUnits.SetToolTip(Out1.LblGasMassVelocityVal, "Lb/hr/ft2");
			ToolTipUnits.SetToolTip(Out1.LblWaterOutletTempVal, "degF");
			ToolTipUnits.SetToolTip(Out1.LblGasOutletTempActualVal, "degF");
			ToolTipUnits.SetToolTip(Out1.LblDraftLossVal, "Inches of WC");
			ToolTipUnits.SetToolTip(Out1.LblUVal, "BTU/hr/ft2");
			ButtonToolTips();
		}

		/// <summary>
		/// Mirror of MKSToolTips for the WG form. The control names and strings match one for one,
		/// so a change to one unit set needs the same change in its counterpart.
		/// </summary>
		private void MKSToolTipsWG()
		{
			ToolTipUnits.SetToolTip(OutWG.TbFinHeight, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbFinThk, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbFinDensity, "Fins/m");
			ToolTipUnits.SetToolTip(OutWG.TbFinUnitArea, "M2/m");
			ToolTipUnits.SetToolTip(OutWG.TbFinRootOD, "mm");
			ToolTipUnits.SetToolTip(OutWG.LblWaterFlowVal, "Kg/hr");
			ToolTipUnits.SetToolTip(OutWG.TbSt, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbSl, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbTubeLength, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbNoWide, "No of Tubes wide");
			ToolTipUnits.SetToolTip(OutWG.TbNoDeep, "No of Rows Deep");
			ToolTipUnits.SetToolTip(OutWG.TbNoOfWaterPassesCounter, "No of Water passes - Counter flow");
			ToolTipUnits.SetToolTip(OutWG.TbNoOfWaterPassesParallel, "No of Water passes - Parallel flow");
			ToolTipUnits.SetToolTip(OutWG.TbWaterInletTemp, "degC");
			ToolTipUnits.SetToolTip(OutWG.TbTubeOD, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbTubeThk, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbSerrationWidth, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbDuctWidth, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbDuctLength, "mm");
			ToolTipUnits.SetToolTip(OutWG.LblPressureDropVal, "Kg/cm2");
			ToolTipUnits.SetToolTip(OutWG.LblHeatOPVal, "Kcal/hr");
			ToolTipUnits.SetToolTip(OutWG.LblTotalHSAVal, "m2");
			ToolTipUnits.SetToolTip(OutWG.LblGasMassVelocityVal, "Kg/hr/m2");
			ToolTipUnits.SetToolTip(OutWG.LblWaterOutletTempVal, "degC");
			ToolTipUnits.SetToolTip(OutWG.LblGasOutletTempActualVal, "degC");
			ToolTipUnits.SetToolTip(OutWG.LblDraftLossVal, "mm of WC");
			ToolTipUnits.SetToolTip(OutWG.LblUVal, "Kcal/hr/m2");
			ButtonToolTipsWG();
		}


		/// <summary>
		/// Mirror of SIToolTips for the WG form, with the same three SI-specific unit strings.
		/// </summary>
		private void SIToolTipsWG()
		{
			ToolTipUnits.SetToolTip(OutWG.TbFinHeight, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbFinThk, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbFinDensity, "Fins/m");
			ToolTipUnits.SetToolTip(OutWG.TbFinUnitArea, "M2/m");
			ToolTipUnits.SetToolTip(OutWG.TbFinRootOD, "mm");
			ToolTipUnits.SetToolTip(OutWG.LblWaterFlowVal, "Kg/hr");
			ToolTipUnits.SetToolTip(OutWG.TbSt, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbSl, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbTubeLength, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbNoWide, "No of Tubes wide");
			ToolTipUnits.SetToolTip(OutWG.TbNoDeep, "No of Rows Depp");
			ToolTipUnits.SetToolTip(OutWG.TbNoOfWaterPassesCounter, "No of Water passes - Counter flow");
			ToolTipUnits.SetToolTip(OutWG.TbNoOfWaterPassesParallel, "No of Water passes - Parallel flow");
			ToolTipUnits.SetToolTip(OutWG.TbWaterInletTemp, "degC");
			ToolTipUnits.SetToolTip(OutWG.TbTubeOD, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbTubeThk, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbSerrationWidth, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbDuctWidth, "mm");
			ToolTipUnits.SetToolTip(OutWG.TbDuctLength, "mm");
			ToolTipUnits.SetToolTip(OutWG.LblPressureDropVal, "N/mm2");
			ToolTipUnits.SetToolTip(OutWG.LblHeatOPVal, "Watts");
			ToolTipUnits.SetToolTip(OutWG.LblTotalHSAVal, "m2");
			ToolTipUnits.SetToolTip(OutWG.LblGasMassVelocityVal, "Kg/hr/m2");
			ToolTipUnits.SetToolTip(OutWG.LblWaterOutletTempVal, "degC");
			ToolTipUnits.SetToolTip(OutWG.LblGasOutletTempActualVal, "degC");
			ToolTipUnits.SetToolTip(OutWG.LblDraftLossVal, "mm of WC");
			ToolTipUnits.SetToolTip(OutWG.LblUVal, "Watts/m2");
			ButtonToolTipsWG();
		}

		/// <summary>
		/// Mirror of FPSToolTips for the WG form, using the same inch and foot split.
		/// </summary>
		private void FPSToolTipsWG()
		{
			ToolTipUnits.SetToolTip(OutWG.TbFinHeight, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbFinThk, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbFinDensity, "Fins/Inches");
			ToolTipUnits.SetToolTip(OutWG.TbFinUnitArea, "Ft2/ft");
			ToolTipUnits.SetToolTip(OutWG.TbFinRootOD, "Inches");
			ToolTipUnits.SetToolTip(OutWG.LblWaterFlowVal, "Lb/hr");
			ToolTipUnits.SetToolTip(OutWG.TbSt, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbSl, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbTubeLength, "Ft");
			ToolTipUnits.SetToolTip(OutWG.TbNoWide, "No of Tubes wide");
			ToolTipUnits.SetToolTip(OutWG.TbNoDeep, "No of Rows Depp");
			ToolTipUnits.SetToolTip(OutWG.TbNoOfWaterPassesCounter, "No of Water passes - Counter flow");
			ToolTipUnits.SetToolTip(OutWG.TbNoOfWaterPassesParallel, "No of Water passes - Parallel flow");
			ToolTipUnits.SetToolTip(OutWG.TbWaterInletTemp, "degF");
			ToolTipUnits.SetToolTip(OutWG.TbTubeOD, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbTubeThk, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbSerrationWidth, "Inches");
			ToolTipUnits.SetToolTip(OutWG.TbDuctWidth, "Ft");
			ToolTipUnits.SetToolTip(OutWG.TbDuctLength, "Ft");
			ToolTipUnits.SetToolTip(OutWG.LblPressureDropVal, "Psi");
			ToolTipUnits.SetToolTip(OutWG.LblHeatOPVal, "Btu/hr");
			ToolTipUnits.SetToolTip(OutWG.LblTotalHSAVal, "Ft2");
			ToolTipUnits.SetToolTip(OutWG.LblGasMassVelocityVal, "Lb/hr/ft2");
			ToolTipUnits.SetToolTip(OutWG.LblWaterOutletTempVal, "degF");
			ToolTipUnits.SetToolTip(OutWG.LblGasOutletTempActualVal, "degF");
			ToolTipUnits.SetToolTip(OutWG.LblDraftLossVal, "Inches of WC");
			ToolTipUnits.SetToolTip(OutWG.LblUVal, "BTU/hr/ft2");
			ButtonToolTipsWG();
		}
		/// <summary>
		/// Sets the two action-button hints on Out1. The "\n" in each string breaks the tooltip
		/// text onto a second line.
		/// </summary>
		private void ButtonToolTips()
		{
			ToolTipUnits.SetToolTip(Out1.BtRedesign, "Redesign the boier \nwith changed data.");
			ToolTipUnits.SetToolTip(Out1.BtCancel, "Close this form\nwithout saving.");
		}
		/// <summary>
		/// Same two button hints as ButtonToolTips but on OutWG; reached only through the WG
		/// unit-set methods.
		/// </summary>
		private void ButtonToolTipsWG()
		{
			ToolTipUnits.SetToolTip(OutWG.BtRedesign, "Redesign the boier \nwith changed data.");
			ToolTipUnits.SetToolTip(OutWG.BtCancel, "Close this form\nwithout saving.");
		}
	}

}
