using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRINOTRA
{
/// <summary>
/// The start form: a new or an existing project of the fired boiler or of the heat-recovery
/// boiler. It hides when a project form opens, and closing it ends the program, as the other
/// main forms do. The input forms' Back button shows a new one.
/// </summary>
public class ChoosePrjFrm : Form
{
	private Button BtNewFired,BtNewHRB,BtOpenFired,BtOpenHRB,BtExit;

	[STAThread]
	static void Main()
	{
		Application.Run(new ChoosePrjFrm());
	}

	public ChoosePrjFrm()
	{
		ClientSize=new Size(320,250);
		StartPosition=FormStartPosition.CenterScreen;
		FormBorderStyle=FormBorderStyle.FixedDialog;
		MaximizeBox=false;
		Text="AlriMex - Choose Project";
		Icon=new Icon(Application.StartupPath+"\\icon1.ico");
		BtNewFired=new Button();BtNewHRB=new Button();BtOpenFired=new Button();BtOpenHRB=new Button();BtExit=new Button();
		AddButton(BtNewFired,20,"&New Fired Boiler Project");
		AddButton(BtNewHRB,60,"New &Heat Recovery Boiler Project");
		AddButton(BtOpenFired,100,"&Open Fired Boiler Project");
		AddButton(BtOpenHRB,140,"Open Heat &Recovery Boiler Project");
		AddButton(BtExit,190,"E&xit");
		BtNewFired.Click+=new EventHandler(BtNewFired_Click);
		BtNewHRB.Click+=new EventHandler(BtNewHRB_Click);
		BtOpenFired.Click+=new EventHandler(BtOpenFired_Click);
		BtOpenHRB.Click+=new EventHandler(BtOpenHRB_Click);
		BtExit.Click+=new EventHandler(BtExit_Click);
	}
	private void AddButton(Button BtName,int Top,string BtText)
	{
		BtName.Location=new Point(40,Top);
		BtName.Size=new Size(240,30);
		BtName.Text=BtText;
		BtName.BackColor=Color.White;
		BtName.ForeColor=Color.Black;
		BtName.FlatStyle=FlatStyle.Flat;
		Controls.Add(BtName);
	}
	public void BtNewFired_Click(Object obj,EventArgs e)
	{
		NewProjectForm NewProject=new NewProjectForm();
		NewProject.Show();
		Hide();
	}
	public void BtNewHRB_Click(Object obj,EventArgs e)
	{
		NewProjectFormWG NewProjectWG=new NewProjectFormWG();
		NewProjectWG.Show();
		Hide();
	}
	public void BtOpenFired_Click(Object obj,EventArgs e)
	{
		string ProjectFile=ChooseFile("\\XML","PRINOTRA Data Files (*.stb)|*.stb");
		if(ProjectFile!=null && new ExistPrjForm(ProjectFile).ProjectOpened)
			Hide();
	}
	public void BtOpenHRB_Click(Object obj,EventArgs e)
	{
		string ProjectFile=ChooseFile("\\XMLUNFIRED","HRB Data Files (*.hrb)|*.hrb");
		if(ProjectFile!=null && new ExistPrjFormWG(ProjectFile).ProjectOpened)
			Hide();
	}
	/// <summary>
	/// The chosen project file, or null when the dialog is cancelled.
	/// </summary>
	private string ChooseFile(string Folder,string Filter)
	{
		OpenFileDialog OpenPrj=new OpenFileDialog();
		OpenPrj.InitialDirectory=Application.StartupPath+Folder;
		OpenPrj.Filter=Filter;
		OpenPrj.RestoreDirectory=true;
		if(OpenPrj.ShowDialog()==DialogResult.OK)
			return OpenPrj.FileName;
		return null;
	}
	public void BtExit_Click(Object obj,EventArgs e)
	{
		Application.Exit();
	}
	protected override void OnClosed(EventArgs e)
	{
		Application.Exit();
	}
}
}
