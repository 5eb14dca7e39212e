namespace PRINOTRA
{
	/// <summary>
	/// Only the type of OutputForm's field ad, which nothing assigns or uses; the ASME Design tab
	/// is never added to the tab control.
	/// </summary>
	public class ASMEDesignForm : System.Windows.Forms.Form
	{
	}
}
