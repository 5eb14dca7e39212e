using System.Windows.Forms;

namespace PRINOTRA 
{
	// The fired boiler's Economiser tab: EconomiserDataFormWG's controls on OutputForm.TabEcon,
	// its Redesign button rerunning the fired design through OutputForm.Redesign()
	public class EconomiserDataForm : EconomiserDataFormWG
	{
		public EconomiserDataForm(OutputForm Out1,Economiser Econ,DataConversionOutput dco, InputData Input) 
			: base(Out1.TabEcon,new MethodInvoker(Out1.Redesign),Econ,dco,Input)
		{
			new GetToolTipsEcon(this,Input);
		}
	}//EOFC
}//EON
