using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PRINOTRA
{
/// <summary>
/// Puts a toolbar on top of an input form. A button whose job has a menu item presses that item,
/// so it does what the menu does and is enabled as the item is (New and Save are off on the input
/// forms); the others call the form's handler. Delete Fuel / Delete Gas is the only way to the
/// delete handlers: their link labels are never placed on the form.
/// </summary>
public class ToolBarNewProjectForm
{
	public ToolBarNewProjectForm(NewProjectForm frm)
	{
		AddToolBar(frm,new ToolBarButton[]{Button("New",frm.miNewProject),Button("Open",frm.miOpenProject),Button("Save",frm.miSave),
			Button("Add Fuel",frm.miAddFuel),DeleteButton("Delete Fuel",new EventHandler(frm.LlblDeleteFuel_Click)),
			Button("Run",new EventHandler(frm.BtAutoDesign_Click)),Button("Design Reports",frm.miViewDesignReports),
			Button("Tip",frm.miTipOfTheDay),Button("Help",frm.miHelp),Button("Exit",frm.miExit)}).ImageList=DeleteImage();
	}

	public ToolBarNewProjectForm(NewProjectFormWG frm)
	{
		AddToolBar(frm,new ToolBarButton[]{Button("New",frm.miNewProject),Button("Open",frm.miOpenProject),Button("Save",frm.miSave),
			Button("Add Gas",frm.miAddFuel),DeleteButton("Delete Gas",new EventHandler(frm.LlblDeleteGas_Click)),
			Button("Run",new EventHandler(frm.BtAutoDesign_Click)),Button("Design Reports",frm.miViewDesignReports),
			Button("Tip",frm.miTipOfTheDay),Button("Help",frm.miHelp),Button("Exit",frm.miExit)}).ImageList=DeleteImage();
	}

	/// <summary>
	/// A text button. Its Tag is its job: the MenuItem to press or the EventHandler to call.
	/// </summary>
	public static ToolBarButton Button(string text,object job)
	{
		ToolBarButton tbb=new ToolBarButton(text);
		tbb.Tag=job;
		if(job is MenuItem)
			tbb.Enabled=((MenuItem)job).Enabled;
		return tbb;
	}

	/// <summary>
	/// The delete button shows image 0 of DeleteImage: delete1.bmp, the image the code gave the
	/// delete link label.
	/// </summary>
	private static ToolBarButton DeleteButton(string text,EventHandler handler)
	{
		ToolBarButton tbb=Button(text,handler);
		tbb.ImageIndex=0;
		return tbb;
	}

	private static ImageList DeleteImage()
	{
		ImageList il=new ImageList();
		il.Images.Add(Image.FromFile(Path.Combine(Application.StartupPath,"delete1.bmp")));
		return il;
	}

	/// <summary>
	/// Docks the toolbar at the top. It is added after the form's panel (or tab control) and status
	/// bar, so it docks first and they fill the space under it.
	/// </summary>
	public static ToolBar AddToolBar(Form frm,ToolBarButton[] buttons)
	{
		ToolBar tb=new ToolBar();
		tb.Appearance=ToolBarAppearance.Flat;
		tb.TextAlign=ToolBarTextAlign.Right;
		tb.Dock=DockStyle.Top;
		tb.Buttons.AddRange(buttons);
		tb.ButtonClick+=new ToolBarButtonClickEventHandler(ToolBar_ButtonClick);
		frm.Controls.Add(tb);
		return tb;
	}

	private static void ToolBar_ButtonClick(object obj,ToolBarButtonClickEventArgs e)
	{
		if(e.Button.Tag is MenuItem)
			((MenuItem)e.Button.Tag).PerformClick();
		else
			((EventHandler)e.Button.Tag)(obj,EventArgs.Empty);
	}
}
}
