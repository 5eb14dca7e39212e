using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRINOTRA{


/// <summary>
/// Help menu, About AlriMex: what the program designs.
/// </summary>
public class AboutAlriMex : Form
{
	public AboutAlriMex()
	{
		DialogLayout.AddText(this,"About AlriMex","AlriMex\n\n"+
			"Thermal and mechanical design of fire-tube boilers:\n\n"+
			"- Fired boiler (PRINOTRA): furnace, 2nd, 3rd and 4th pass and economiser, for a steam boiler, "+
			"a hot-water generator or a snow melter, on a standard fuel or one of your own.\n\n"+
			"- Heat recovery boiler (HRB) on waste gas, with or without an economiser.\n\n"+
			"This is a demo copy: see Help, License.");
	}
}

/// <summary>
/// The frame and buttons the small dialogs share: a fixed, centred window with the program's
/// icon, and white buttons as on the other forms.
/// </summary>
internal static class DialogLayout
{
	public static void Frame(Form Frm,int Width,int Height,string Title)
	{
		Frm.ClientSize=new Size(Width,Height);
		Frm.StartPosition=FormStartPosition.CenterScreen;
		Frm.FormBorderStyle=FormBorderStyle.FixedDialog;
		Frm.MaximizeBox=false;
		Frm.MinimizeBox=false;
		Frm.Icon=new Icon(Application.StartupPath+"\\icon1.ico");
		Frm.Text=Title;
	}

	public static Label AddLabel(Control Parent,int X,int Y,int Width,string Text)
	{
		Label LblName=new Label();
		LblName.Location=new Point(X,Y);
		LblName.Size=new Size(Width,20);
		LblName.Text=Text;
		Parent.Controls.Add(LblName);
		return LblName;
	}

	public static Button AddButton(Control Parent,int X,int Y,string Text,EventHandler Click)
	{
		Button BtName=new Button();
		BtName.Location=new Point(X,Y);
		BtName.Size=new Size(70,25);
		BtName.Text=Text;
		BtName.BackColor=Color.White;
		BtName.ForeColor=Color.Black;
		BtName.Click+=Click;
		Parent.Controls.Add(BtName);
		return BtName;
	}

	/// <summary>
	/// A dialog that only shows a text, with an OK button that closes it (Escape too). Returns
	/// the label, so that a dialog can change the text.
	/// </summary>
	public static Label AddText(Form Frm,string Title,string Message)
	{
		Frame(Frm,420,300,Title);
		Label LblText=AddLabel(Frm,20,20,380,Message);
		LblText.Height=230;
		Button BtOK=AddButton(Frm,330,260,"&OK",null);
		BtOK.DialogResult=DialogResult.OK;
		Frm.AcceptButton=BtOK;
		Frm.CancelButton=BtOK;
		return LblText;
	}
}
}
