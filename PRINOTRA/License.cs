using System;
using System.Windows.Forms;

namespace PRINOTRA{


/// <summary>
/// Help menu, License: the terms this copy enforces. The demo limits are fixed in the input and
/// output forms and in the project readers; nothing here changes them.
/// </summary>
public class License : Form
{
	public License()
	{
		DialogLayout.AddText(this,"AlriMex - License","AlriMex demo licence\n\n"+
			"This copy of AlriMex is a demo. It designs:\n\n"+
			"- a fired boiler (steam boiler, hot-water generator or snow melter) only at a steam capacity "+
			"or water/snow flow of 8000 (Kg/hr; Lb/hr in FPS units);\n\n"+
			"- a heat recovery boiler only at a gas flow of 80000 (in the gas flow units chosen).\n\n"+
			"A saved project designed outside these limits does not open, and the program then closes. "+
			"No key or setting lifts these limits in this copy.");
	}
}
}
