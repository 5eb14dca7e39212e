using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PRINOTRA{


/// <summary>
/// Add Fuel on the fired forms: appends a FUEL to Fuel.xml in the layout NewProjectForm.Fuel()
/// reads. The loader takes the element text as the name and the attributes by position: the
/// type, then the composition and last the GCV in Kcal/Kg (column 9 for a liquid or solid, 18
/// for a gas), so the attributes are written in the order of the boxes.
/// </summary>
public class SaveAddFuel : Form
{
	public TextBox TbName;
	public ComboBox CbType;
	public GroupBox GbLiquidFuel,GbGasFuel;
	private string FileName,Element;

	public SaveAddFuel() : this("Fuel","Fuel Name","Type",new string[]{"LIQUID","SOLID","GAS"},"Fuel.xml","FUEL")
	{
		GbLiquidFuel=AddGroup("Fuel Composition - Liquid/Solid (% by weight; GCV Kcal/Kg)",
			new string[]{"Carbon","Hydrogen","Nitrogen","Oxygen","Sulphur","Moisture","Ash","GCV"},4);
		GbGasFuel=AddGroup("Fuel Composition - Gas (% by volume; GCV Kcal/Kg)",
			new string[]{"CH4","C2H4","C2H6","C3H6","C3H8","C4H10","C5H12","C6H6","H2","CO","H2S","H2O","SO2","CO2","N2","O2","GCV"},5);
		CbType.SelectedIndexChanged+=new EventHandler(CbType_Selected);
		CbType_Selected(CbType,EventArgs.Empty);
	}

	/// <summary>
	/// The frame both add dialogs share: a name, a type from Types (the first attribute written)
	/// and Save and Cancel. What is added to which file comes from DataFile and DataElement.
	/// </summary>
	protected SaveAddFuel(string Item,string NameCaption,string TypeCaption,string[] Types,string DataFile,string DataElement)
	{
		FileName=DataFile;
		Element=DataElement;
		DialogLayout.Frame(this,480,260,"Add a new "+Item+" to Database");
		DialogLayout.AddLabel(this,15,23,100,NameCaption);
		TbName=new TextBox();
		TbName.Location=new Point(120,20);
		TbName.Size=new Size(160,20);
		TbName.BorderStyle=BorderStyle.FixedSingle;
		Controls.Add(TbName);
		DialogLayout.AddLabel(this,15,51,100,TypeCaption);
		CbType=new ComboBox();
		CbType.Location=new Point(120,48);
		CbType.Size=new Size(100,20);
		CbType.DropDownStyle=ComboBoxStyle.DropDownList;
		CbType.Items.AddRange(Types);
		CbType.SelectedIndex=0;
		Controls.Add(CbType);
		DialogLayout.AddButton(this,160,225,"&Save",new EventHandler(BtSave_Click));
		DialogLayout.AddButton(this,250,225,"&Cancel",new EventHandler(BtCancel_Click));
	}

	/// <summary>
	/// A group of boxes, one per caption, in columns of Rows. Each box is named after its
	/// caption, which is the attribute name written; the loaders read only the order.
	/// </summary>
	protected GroupBox AddGroup(string Title,string[] Captions,int Rows)
	{
		GroupBox Gb=new GroupBox();
		Gb.Location=new Point(10,80);
		Gb.Size=new Size(460,135);
		Gb.Text=Title;
		Controls.Add(Gb);
		for(int i=0;i<Captions.Length;i++)
		{
			DialogLayout.AddLabel(Gb,10+(i/Rows)*112,23+(i%Rows)*22,60,Captions[i]);
			TextBox Tb=new TextBox();
			Tb.Location=new Point(70+(i/Rows)*112,20+(i%Rows)*22);
			Tb.Size=new Size(40,20);
			Tb.Name=Captions[i];
			Tb.Text="0";
			Tb.BorderStyle=BorderStyle.FixedSingle;
			Tb.ForeColor=Color.DarkBlue;
			Gb.Controls.Add(Tb);
		}
		return Gb;
	}

	/// <summary>
	/// The boxes written: the gas group for a GAS, else the liquid/solid group.
	/// </summary>
	protected virtual GroupBox Composition()
	{
		return CbType.Text=="GAS" ? GbGasFuel : GbLiquidFuel;
	}

	private void CbType_Selected(object obj,EventArgs e)
	{
		bool Gas=CbType.Text=="GAS";
		GbGasFuel.Visible=Gas;
		GbLiquidFuel.Visible=!Gas;
	}

	public void BtSave_Click(object obj,EventArgs e)
	{
		// The readers take a row's values from its name, so a nameless row is not written.
		if(TbName.Text.Trim()=="")
		{
			MessageBox.Show("Pl. enter a name.",Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			return;
		}
		AddEntry();
		Close();
	}
	public void BtCancel_Click(object obj,EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Loads the data file from the application's folder, appends the entry under its root and
	/// writes the file back.
	/// </summary>
	private void AddEntry()
	{
		XmlDocument doc=new XmlDocument();
		doc.XmlResolver=null;
		string FilePath=Application.StartupPath+"\\"+FileName;
		try
		{
			doc.Load(FilePath);
			XmlElement Entry=doc.CreateElement(Element);
			Entry.InnerText=TbName.Text;
			Entry.SetAttribute("TYPE",CbType.Text);
			foreach(Control Ctl in Composition().Controls)
				if(Ctl is TextBox)
					Entry.SetAttribute(Ctl.Name,Ctl.Text);
			doc.DocumentElement.AppendChild(Entry);
			XmlTextWriter writer=new XmlTextWriter(FilePath,null);
			writer.Formatting=Formatting.Indented;
			doc.WriteContentTo(writer);
			writer.Close();
		}
		catch(XmlException xmlE)
		{
			MessageBox.Show(xmlE.Message,"Error Loading "+FileName+". Check PRINOTRA directory.",MessageBoxButtons.OK,MessageBoxIcon.Stop);
		}
		catch(Exception fileE)
		{
			MessageBox.Show(fileE.Message,"Error Saving "+FileName+". Check PRINOTRA directory.",MessageBoxButtons.OK,MessageBoxIcon.Stop);
		}
	}
}
}
