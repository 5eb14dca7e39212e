using System;
using System.Windows.Forms;

namespace PRINOTRA{


/// <summary>
/// Add Gas on the heat recovery forms: the SaveAddFuel dialog on GasData.xml. It appends a GAS
/// in the layout NewProjectFormWG.GetGasData() reads: the name as text, then the type (VOLUME or
/// WEIGHT) and SO2, SO3, O2, N2, H2O, CO, CO2 and H2 in percent, in that order.
/// </summary>
public class SaveAddGas : SaveAddFuel
{
	public GroupBox GbGasComposition;

	public SaveAddGas() : base("Gas","Gas Source","Gas composition",new string[]{"VOLUME","WEIGHT"},"GasData.xml","GAS")
	{
		GbGasComposition=AddGroup("Gas Composition - %",new string[]{"SO2","SO3","O2","N2","H2O","CO","CO2","H2"},4);
	}

	protected override GroupBox Composition()
	{
		return GbGasComposition;
	}
}
}
