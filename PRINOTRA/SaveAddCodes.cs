/*
 * Shows a fixed-layout dialog where the user enters a code name and coefficients for three
 * working-pressure formulas, then appends them to BoilerCodes.xml in the application's startup
 * folder. The constructor first creates every label and text box object, then places them on the
 * form and into three group boxes, each drawing its formula as stacked labels. Save calls AddCode,
 * which loads the XML file, appends three CODE elements that share the entered name, and rewrites
 * the file before the form closes. Cancel and Escape close the form without writing. Coefficient
 * boxes accept only digits and a few separator keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PRINOTRA{


/// <summary>
/// The controls are public fields, so code outside the form can read or set the boxes directly;
/// each one is created once in CreateLabels or CreateTextBoxes and then reused by the layout
/// helpers.
/// </summary>
public class SaveAddCodes : Form
{
	public Label LblShellx1,LblShellx2,LblShellx3,LblShellx4;
	public Label LblTepx1;
	public Label LblTipx1,LblTipx2,LblTipx3,LblTipx4;
	public Label LblCodeName,LblTitle;
	/// <summary>
	/// AddCode copies each box's Text unchanged into an x1–x4 attribute; nothing here parses it as
	/// a number.
	/// </summary>
	public TextBox TbShellx1,TbShellx2,TbShellx3,TbShellx4;
	public TextBox TbTepx1;
	public TextBox TbTipx1,TbTipx2,TbTipx3,TbTipx4;
	public TextBox TbCodeName;
	public GroupBox GbShellThick,GbTubesInternalPressure,GbTubesExternalPressure;
	public Button BtSave, BtCancel;

	public SaveAddCodes()
	{
		System.Console.WriteLine("***************** Save add Codes *******************");
		// These two calls must come before any Add* call, because the layout helpers set
		// properties on the label and text box fields and would throw on a null field.
		CreateLabels();
		CreateTextBoxes();
   
		BtSave 		= new Button();
		BtCancel 	= new Button();
   
		ClientSize 	= new Size(675,345 ); 
		StartPosition = FormStartPosition.CenterScreen;
		AutoScroll = true;
		Icon = new Icon(Application.StartupPath + @"\icon1.ico" );
      
		this.Text="Add a new Code to Database";
		KeyPreview = true;	// Escape reaches OnKeyPress whichever box has the focus
      
		// With these values the title sits at (45,22), the "Code Name" label at (15,66) and its
		// text box at (100,66), above the group boxes that start at y=90.
		int x= 15;
		int y = 22;
		int yinc = 0;
		int wlab = 70;
		int hlab = 40;
		int hlab1 = 20;
      
		AddLabel(LblTitle,    new Point(3*x,y+yinc), new Size(4*wlab,hlab1),  "Add Code to Database.");
      
		AddLabel(LblCodeName, new Point(x,3*y+yinc), new Size(wlab,hlab1),  "Code Name");
		x= 100;
      
		yinc = 0;
		// Passing 0 makes the name box start out showing "0", because AddTextBox writes the
		// rounded number as text.
		AddTextBox(TbCodeName, new Point(x,3*y+yinc), new Size(100,hlab1),  0 );
      
		AddButton(BtSave,new Point(260,300), new Size(60,25), "&Save" );
		AddButton(BtCancel,new Point(330,300), new Size(70,25), "&Cancel" );
      
		BtSave.Click+= new EventHandler(BtSave_Click);
		BtCancel.Click+= new EventHandler(BtCancel_Click);
      
		// The three group boxes are placed at x=10, 230 and 450, each 210 wide. That lets them fit
		// side by side within the 675-pixel client width, above the buttons at y=300.
		AddShellThickDetails();
		AddTubeEPDetails();
		AddTubesIPDetails();
      
	}

	public void AddGBLabel(Label LblName, Point LblPoint, Size LblSize, GroupBox Gb, String LblText)
	{
		LblName.Location			= LblPoint	;
		LblName.Size				= LblSize ;
		LblName.Text				= LblText;
		LblName.FlatStyle = FlatStyle.Standard;
      
		Gb.Controls.Add(LblName);
	}
	/// <summary>
	/// Rounds the initial value to two decimals, so 0 shows as "0" and 1.234 as "1.23". Every box
	/// added this way gets the numeric keystroke filter.
	/// </summary>
	public void AddGBTextBox(TextBox TbName, Point TbPoint, Size TbSize, GroupBox Gb, double TbText)
	{
		TbName.Location				= TbPoint	;
		TbName.Size					= TbSize ;
		TbName.KeyPress += new KeyPressEventHandler(this.txt_KeyPress);     // numeric-only filter
		TbName.Text					= Math.Round(TbText,2).ToString();
		TbName.BorderStyle			= BorderStyle.FixedSingle;
		TbName.ForeColor			= Color.DarkBlue;
      
		Gb.Controls.Add(TbName);
	}

	public void AddLabel(Label LblName, Point LblPoint, Size LblSize, String LblText)
	{
		LblName.Location			= LblPoint	;
		LblName.Size				= LblSize ;
		LblName.Text				= LblText;
		Controls.Add(LblName);
	}
	public void AddTextBox(TextBox TbName, Point TbPoint, Size TbSize, double TbText)
	{
		TbName.Location				= TbPoint	;
		TbName.Size					= TbSize ;
		TbName.Text					= Math.Round(TbText,2).ToString();
		// This is a reference comparison that leaves only the code name box unfiltered, so names
		// can contain letters.
		if(TbName != TbCodeName) TbName.KeyPress += new KeyPressEventHandler(this.txt_KeyPress);     // numeric-only filter
		TbName.BorderStyle			= BorderStyle.FixedSingle;
		Controls.Add(TbName);
	}

	public void AddButton(Button BtName, Point BtPoint, Size BtSize, String BtText)
	{
		BtName.Location				= BtPoint	;
		BtName.Size					= BtSize ;
		BtName.Text					= BtText;
		BtName.BackColor			= Color.White;
		BtName.ForeColor			= Color.Black;
		BtName.FlatStyle			= FlatStyle.Standard;
		Controls.Add(BtName);
	}

	public void AddGbButton(Button BtName, Point BtPoint, Size BtSize, GroupBox Gb, String BtText)
	{
		BtName.Location				= BtPoint	;
		BtName.Size					= BtSize ;
		BtName.Text					= BtText;
		BtName.BackColor			= Color.White;
		BtName.ForeColor			= Color.Black;
		BtName.FlatStyle			= FlatStyle.Standard;
		Gb.Controls.Add(BtName);
	}

	/// <summary>
	/// Adds each string as an item in array order and places the box on the form itself, not in a
	/// group box.
	/// </summary>
	public void AddComboBox(ComboBox CbName, Point CbPoint, Size CbSize, int CbSelectedIndex, String[] CbText)
	{
		CbName.Location			= CbPoint	;
		CbName.Size				= CbSize ;
		for(int i=0;i<CbText.Length;i++)
			CbName.Items.Add(CbText[i]);
		Controls.Add(CbName);
	}
    
	/// <summary>
	/// The form closes whether or not the save worked, because AddCode reports its own failures in
	/// a message box and does not throw.
	/// </summary>
	public void BtSave_Click(object obj, EventArgs e)
	{
		AddCode();
		Close();
	}
	public void BtCancel_Click(object obj, EventArgs e)
	{
		Close();
	}
    
	public void AddCode()
	{
      
		// Create a new XmlDocument object
		XmlDocument doc =  new XmlDocument();
		// With no resolver, Load fetches no external DTDs or entities that the file refers to.
		doc.XmlResolver = null;
		string FilePath = Application.StartupPath + @"\BoilerCodes.xml"; 
      
		// Load XML data from the file
		try
		{
			// A bad file, a missing one or a write failure is shown in a message box below.
			doc.Load(FilePath);
         
			// Create a new 'Code' element
			XmlElement CodeSTE = doc.CreateElement("CODE");
			// Initialize the inner text of the 'Code' element with the given data from the textbox.
			CodeSTE.InnerText = TbCodeName.Text;
         
			//Create an instance attribute
			CodeSTE.SetAttribute( "ITEM","SHELLTHICKNESS");     
			// Shell coefficients are stored as attributes named x1 to x4, each holding the box
			// text exactly as typed.
			CodeSTE.SetAttribute("x1",TbShellx1.Text);
			CodeSTE.SetAttribute("x2",TbShellx2.Text);
			CodeSTE.SetAttribute("x3",TbShellx3.Text);
			CodeSTE.SetAttribute("x4",TbShellx4.Text);
         
			// Append the data to the loaded xml file.
			doc.DocumentElement.AppendChild(CodeSTE) ;
         
			// Create a new 'Code' element
			XmlElement CodeEP = doc.CreateElement("CODE");
			// Initialize the inner text of the 'Code' element with the given data from the textbox.
			CodeEP.InnerText = TbCodeName.Text;
         
			//Create an instance attribute
			CodeEP.SetAttribute( "ITEM","TUBESEXTERNALPRESSURE");     
			CodeEP.SetAttribute("x1",TbTepx1.Text);
			// The external-pressure formula uses only x1, so x2–x4 are written as "0". This keeps
			// all three CODE elements in the same attribute shape.
			CodeEP.SetAttribute("x2","0");
			CodeEP.SetAttribute("x3","0");
			CodeEP.SetAttribute("x4","0");
      
			// Append the data to the loaded xml file.
			doc.DocumentElement.AppendChild(CodeEP) ;

         
			// Create a new 'Code' element
			XmlElement CodeIP = doc.CreateElement("CODE");
			// Initialize the inner text of the 'Code' element with the given data from the textbox.
			CodeIP.InnerText = TbCodeName.Text;
         
			//Create an instance attribute
			CodeIP.SetAttribute( "ITEM","TUBESINTERNALPRESSURE");     
			CodeIP.SetAttribute("x1",TbTipx1.Text);
			CodeIP.SetAttribute("x2",TbTipx2.Text);
			CodeIP.SetAttribute("x3",TbTipx3.Text);
			CodeIP.SetAttribute("x4",TbTipx4.Text);
         
			// Append the data to the loaded xml file.
			doc.DocumentElement.AppendChild(CodeIP) ;

         
			// The file is overwritten in place with the whole document, including the three new
			// elements, and indented for readability.
			XmlTextWriter  writer = new XmlTextWriter(FilePath, null);
			writer.Formatting = Formatting.Indented;
			doc.WriteContentTo(writer);
			writer.Close();
		}
		catch(XmlException xmlE)
		{
			// An XmlException from Load, such as malformed content, ends up here, and nothing is
			// written.
			MessageBox.Show(xmlE.Message, "Error Loading BoilerCodes.Xml. Check PRINOTRA directory." , MessageBoxButtons.OK , MessageBoxIcon.Stop );
		}
		catch(Exception fileE)
		{
			// Any other failure lands here, for example a missing file, a write error, or a file
			// with no root element. In that last case DocumentElement is null and the first
			// AppendChild throws.
			MessageBox.Show(fileE.Message, "Error Saving BoilerCodes.Xml. Check PRINOTRA directory." , MessageBoxButtons.OK , MessageBoxIcon.Stop );
		}
	}

	private static bool CheckForNumeric(Char ch) 
	{
		int ik = (int)ch;
		// Allows codes 48–57 ('0'–'9'), 44 (','), 46 ('.'), 58 (':'), 59 (';') and 8 (backspace).
		// For 'a' (97), the value is outside 48–57 and matches none of the others, so the method
		// returns false.
		if ( (ik<48 || ik>57) && ik!=44 && ik!=46 && ik!=58 && ik!=59 && ik!=8 )//Just.decimal,,comma,colon,semicolon, backspace check added..
		{ 
			return false; 
		} 
		return true;
	} 

	private void CreateLabels()
	{
		LblShellx1	    = new Label();
		LblShellx2	    = new Label();
		LblShellx3	    = new Label();
		LblShellx4	    = new Label();
      
		LblTepx1	    = new Label();
      
		LblTipx1	    = new Label();      
		LblTipx2	    = new Label();
		LblTipx3	    = new Label();
		LblTipx4	    = new Label();
      
		LblCodeName	    = new Label();
		LblTitle	    = new Label();

	}
	public void CreateTextBoxes()
	{
		TbShellx1	    = new TextBox();
		TbShellx2	    = new TextBox();
		TbShellx3	    = new TextBox();
		TbShellx4	    = new TextBox();
		TbTepx1	    = new TextBox();
		TbTipx1	    = new TextBox();
		TbTipx2	    = new TextBox();
		TbTipx3	    = new TextBox();
		TbTipx4	    = new TextBox();
		TbCodeName	    = new TextBox();
	}

	private void AddShellThickDetails()
	{
		int x= 10;
		int y = 20;
		int yinc = 0;
		int xinc = 0;
		int wlab = 100;
		int hlab = 50;
		int hlab1 = 20;
      
		GbShellThick			= new GroupBox();
		GbShellThick.Location			= new Point(10,90);
		GbShellThick.Size				= new Size(210,180);
		GbShellThick.TabStop = false;
		GbShellThick.Text				= "Boiler Shell";

		Controls.Add(GbShellThick);

		// With y=20 and yinc=-35, the four rows land at y=65, 85, 105 and 125 inside the group
		// box. Labels sit at x=10 and text boxes at x=125.
		yinc=-35;

		AddGBLabel(LblShellx1, new Point(x+xinc,5*y+yinc), new Size(wlab,hlab1),  GbShellThick, "x1 =");
		AddGBLabel(LblShellx2, new Point(x+xinc,6*y+yinc), new Size(wlab,hlab1),  GbShellThick, "x2 =");
		AddGBLabel(LblShellx3, new Point(x+xinc,7*y+yinc), new Size(wlab,hlab1),  GbShellThick, "x3 =");
		AddGBLabel(LblShellx4, new Point(x+xinc,8*y+yinc), new Size(wlab,hlab1),  GbShellThick, "x4 =");
		x = 125;
      
		AddGBTextBox(TbShellx1, new Point(x+xinc,5*y+yinc), new Size(hlab,hlab1),  GbShellThick, 0 );
		AddGBTextBox(TbShellx2, new Point(x+xinc,6*y+yinc), new Size(hlab,hlab1),  GbShellThick, 0 );
		AddGBTextBox(TbShellx3, new Point(x+xinc,7*y+yinc), new Size(hlab,hlab1),  GbShellThick, 0 );
		AddGBTextBox(TbShellx4, new Point(x+xinc,8*y+yinc), new Size(hlab,hlab1),  GbShellThick, 0 );
      
		Label LblY = new Label();
		Label LblY1 = new Label();
		Label LblY2 = new Label();
		Label LblY3 = new Label();
      
		yinc = 0;
		xinc = -40;
		y=15;
		// The formula is drawn as a fraction: numerator at (95,15), dashed line at (85,30),
		// denominator at (85,45), and "W.P =" at (25,30) beside the line.
		AddGBLabel(LblY, new Point(x+xinc+10,y+yinc), new Size(wlab,hlab1),  GbShellThick, "x1.f.e.(T-C)");
		AddGBLabel(LblY1, new Point(x+xinc,2*y+yinc), new Size(wlab,hlab1-10),  GbShellThick, "--------------------------");
		AddGBLabel(LblY2, new Point(x+xinc,3*y+yinc), new Size(wlab+20,hlab1),  GbShellThick, "( x2.R + x3.T - x4.C )");
		AddGBLabel(LblY3, new Point(x+xinc-60,2*y+yinc), new Size(wlab,hlab1),  GbShellThick, "W.P =");
      
      
	}

	private void AddTubeEPDetails()
	{
		Console.WriteLine("********AddTubeEPDetails***********");

		int x= 10;
		int y = 20;
		int yinc = 0;
		int xinc = 0;
		int wlab = 100;
		int hlab = 50;
		int hlab1 = 20;
      
		GbTubesExternalPressure			= new GroupBox();
		GbTubesExternalPressure.Location				= new Point(230,90);
		GbTubesExternalPressure.Size					= new Size(210,180);
		GbTubesExternalPressure.TabStop = false;
		GbTubesExternalPressure.Text					= "Tube under Ext Pressure";
		Controls.Add(GbTubesExternalPressure);

		yinc=-35;
      
		AddGBLabel(LblTepx1, new Point(x+xinc,5*y+yinc), new Size(wlab,hlab1),  GbTubesExternalPressure, "x1 =");
		// Only one coefficient row is needed here. Its text box sits at x=110, level with its
		// label at y=65.
		AddGBTextBox(TbTepx1, new Point(x+xinc+100,5*y+yinc), new Size(hlab,hlab1),  GbTubesExternalPressure, 0 );
		Label LblY = new Label();
		Label LblY1 = new Label();
		Label LblY2 = new Label();
		Label LblY3 = new Label();
      
		x= 125;
		yinc = 0;
		xinc = -40;
		y=15;
		// The formula labels use the same fraction layout as the shell group, with "D" as the
		// denominator.
		AddGBLabel(LblY, new Point(x+xinc+10,y+yinc), new Size(wlab,hlab1),  GbTubesExternalPressure, "2.x1.(0.8.f).(T-C)");
		AddGBLabel(LblY1, new Point(x+xinc,2*y+yinc), new Size(wlab,hlab1-10),  GbTubesExternalPressure, "--------------------------");
		AddGBLabel(LblY2, new Point(x+xinc,3*y+yinc), new Size(wlab+20,hlab1),  GbTubesExternalPressure, "         D ");
		AddGBLabel(LblY3, new Point(x+xinc-60,2*y+yinc), new Size(wlab,hlab1),  GbTubesExternalPressure, "W.P =");
	}
	private void AddTubesIPDetails()
	{
      
		int x= 10;
		int y = 20;
		int yinc = 0;
		int xinc = 0;
		int wlab = 100;
		int hlab = 50;
		int hlab1 = 20;
      
		GbTubesInternalPressure			= new GroupBox();
		GbTubesInternalPressure.Location				= new Point(450,90);
		GbTubesInternalPressure.Size					= new Size(210,180);
		GbTubesInternalPressure.TabStop = false;
		GbTubesInternalPressure.Text					= "Tube under Int Pressure";

		Controls.Add(GbTubesInternalPressure);

		yinc=-35;
      
		AddGBLabel(LblTipx1, new Point(x+xinc,5*y+yinc), new Size(wlab,hlab1),  GbTubesInternalPressure, "x1 =");
		AddGBLabel(LblTipx2, new Point(x+xinc,6*y+yinc), new Size(wlab,hlab1),  GbTubesInternalPressure, "x2 =");
		AddGBLabel(LblTipx3, new Point(x+xinc,7*y+yinc), new Size(wlab,hlab1),  GbTubesInternalPressure, "x3 =");
		AddGBLabel(LblTipx4, new Point(x+xinc,8*y+yinc), new Size(wlab,hlab1),  GbTubesInternalPressure, "x4 =");
		x = 125;
      
		AddGBTextBox(TbTipx1, new Point(x+xinc,5*y+yinc), new Size(hlab,hlab1),  GbTubesInternalPressure, 0 );
		AddGBTextBox(TbTipx2, new Point(x+xinc,6*y+yinc), new Size(hlab,hlab1),  GbTubesInternalPressure, 0 );
		AddGBTextBox(TbTipx3, new Point(x+xinc,7*y+yinc), new Size(hlab,hlab1),  GbTubesInternalPressure, 0 );
		AddGBTextBox(TbTipx4, new Point(x+xinc,8*y+yinc), new Size(hlab,hlab1),  GbTubesInternalPressure, 0 );
      
		Label LblY = new Label();
		Label LblY1 = new Label();
		Label LblY2 = new Label();
		Label LblY3 = new Label();
      
		yinc = 0;
		xinc = -40;
		y=15;
		// Same fraction layout as the other groups. The internal-pressure formula has four
		// coefficients in its own column at x=125.
		AddGBLabel(LblY, new Point(x+xinc+10,y+yinc), new Size(wlab,hlab1),  GbTubesInternalPressure, "x1.f.(T-C)");
		AddGBLabel(LblY1, new Point(x+xinc,2*y+yinc), new Size(wlab,hlab1-10),  GbTubesInternalPressure, "--------------------------");
		AddGBLabel(LblY2, new Point(x+xinc,3*y+yinc), new Size(wlab+20,hlab1),  GbTubesInternalPressure, "( x2.Ro - x3.T + x4.C )");
		AddGBLabel(LblY3, new Point(x+xinc-60,2*y+yinc), new Size(wlab,hlab1),  GbTubesInternalPressure, "W.P =");
      
	}

	private void txt_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Marking the event handled stops the rejected character from reaching the text box, so it
		// never appears.
		if(!SaveAddCodes.CheckForNumeric(e.KeyChar)) e.Handled=true;
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		int ik = (int)e.KeyChar;     
		Console.WriteLine("i=" + ik);
		// Because KeyPreview is set, this runs for key presses in any control on the form. Code 27
		// is Escape, and it closes the form the same way Cancel does.
		if(ik==27) Close();
		base.OnKeyPress(e);
	}

}
}
