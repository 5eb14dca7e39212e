using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace PRINOTRA{


/// <summary>
/// Config menu: the default units. Save writes DEFAULTUNITS (MKS, SI or FPS) into Config.xml,
/// which the input forms' DefaultUnitsIndex reads when a new project starts.
/// </summary>
public class Config : Form
{
	public ComboBox CbUnits;
	/// <summary>
	/// What the caller puts in its units combo when the dialog closes: 0 MKS, 1 SI, 2 FPS. It
	/// starts as the stored default, so Cancel keeps that.
	/// </summary>
	public int UnitsIndex;

	public Config()
	{
		DialogLayout.Frame(this,260,110,"Config");
		DialogLayout.AddLabel(this,20,23,90,"Default Units");
		CbUnits=new ComboBox();
		CbUnits.Location=new Point(120,20);
		CbUnits.Size=new Size(100,20);
		CbUnits.DropDownStyle=ComboBoxStyle.DropDownList;
		CbUnits.Items.AddRange(new string[]{"MKS","SI","FPS"});
		Controls.Add(CbUnits);
		DialogLayout.AddButton(this,60,70,"&Save",new EventHandler(BtSave_Click));
		DialogLayout.AddButton(this,140,70,"&Cancel",new EventHandler(BtCancel_Click));

		string FileName=Application.StartupPath+"\\Config.xml";
		if(File.Exists(FileName))
		{
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			doc.Load(FileName);
			XmlNode Units=doc.SelectSingleNode("//DEFAULTUNITS");
			// A missing or unknown value is MKS, as in DefaultUnitsIndex.
			if(Units!=null)
				UnitsIndex=Math.Max(0,CbUnits.Items.IndexOf(Units.InnerText));
		}
		CbUnits.SelectedIndex=UnitsIndex;
	}

	public void BtSave_Click(object obj,EventArgs e)
	{
		UnitsIndex=CbUnits.SelectedIndex;
		XmlTextWriter writer=new XmlTextWriter(Application.StartupPath+"\\Config.xml",null);
		writer.Formatting=Formatting.Indented;
		writer.WriteStartDocument();
		writer.WriteStartElement("CONFIG");
		writer.WriteElementString("DEFAULTUNITS",CbUnits.Text);
		writer.WriteEndElement();
		writer.Close();
		Close();
	}
	public void BtCancel_Click(object obj,EventArgs e)
	{
		Close();
	}
}
}
