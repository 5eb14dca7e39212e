using System;
using System.Windows.Forms;

namespace PRINOTRA
{
/// <summary>
/// Puts a toolbar on top of an output form, built as the input forms' one
/// (ToolBarNewProjectForm): a button presses the menu item of its job or calls the form's handler.
/// Print has to go through miPrint, because its handler is protected.
/// </summary>
public class ToolBarOutputForm
{
	public ToolBarOutputForm(OutputForm frm)
	{
		ToolBarNewProjectForm.AddToolBar(frm,new ToolBarButton[]{Button("New",frm.miNewProject),Button("Open",frm.miOpenProject),
			Button("Save",frm.miSave),Button("Print",frm.miPrint),Button("Add Fuel",frm.miAddFuel),
			Button("Redesign",new EventHandler(frm.BtRedesign_Click)),Button("View Report",new EventHandler(frm.ViewReport_Clicked)),
			Button("Design Reports",frm.miViewDesignReports),Button("Tip",frm.miTipOfTheDay),Button("Help",frm.miHelp),Button("Exit",frm.miExit)});
	}

	public ToolBarOutputForm(OutputFormWG frm)
	{
		ToolBarNewProjectForm.AddToolBar(frm,new ToolBarButton[]{Button("New",frm.miNewProject),Button("Open",frm.miOpenProject),
			Button("Save",frm.miSave),Button("Print",frm.miPrint),Button("Add Gas",frm.miAddFuel),
			Button("Redesign",new EventHandler(frm.BtRedesign_Click)),Button("View Report",new EventHandler(frm.ViewReport_Clicked)),
			Button("Design Reports",frm.miViewDesignReports),Button("Tip",frm.miTipOfTheDay),Button("Help",frm.miHelp),Button("Exit",frm.miExit)});
	}

	private static ToolBarButton Button(string text,object job)
	{
		return ToolBarNewProjectForm.Button(text,job);
	}
}
}
