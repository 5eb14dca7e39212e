/*
 * Writes a fire-tube boiler design report to a file, either as an HTML page or as a tab-aligned
 * plain-text report, using values already held in an InputData, a DataConversionOutput and a
 * MechanicalDesignForm. The constructor does all the work: it stores the three sources and the
 * report type, then calls RunHtml when the type is HTML in any letter case, or Run otherwise. Each
 * runner opens one StreamWriter in the shared sw field, writes a header, fills units1 to units3
 * through its units method, and then calls the section printers in a fixed order. The economiser
 * sections are printed only when heat recovery includes an economiser. The text path leaves out
 * several sections unless the type is DETAILED, while the HTML path prints all of them. Any
 * exception during a run is shown in a message box instead of being thrown, and sw is closed
 * whenever it was opened.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Web.UI;

namespace PRINOTRA
{
    /// <summary>
    /// The class is used by constructing it: the constructor writes the whole file, so nothing
    /// needs calling afterwards. The public print methods depend on sw being open, which is true
    /// only while Run or RunHtml is executing.
    /// </summary>
    public class SaveOutputReport
    {
        private HtmlTextWriter swhtml;
        /// <summary>
        /// Writer shared by every print method. It is opened at the start of Run or RunHtml and
        /// closed in their finally blocks, so it is open only while one of those methods is on the
        /// call stack. Calling a print method at any other time touches a null or closed writer.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Supplies the user inputs: names, boiler, fuel and back-end type strings, fuel
        /// composition, the units choice, the heat recovery option, fin data and the FGR percent.
        /// Several branches compare its strings exactly, so letter case and spaces matter unless
        /// the code trims or upper-cases them.
        /// </summary>
        InputData Input;
        /// <summary>
        /// Supplies the computed results printed in every section: flows, temperatures, heat loads,
        /// geometry and combustion figures. They are formatted as they stand, with no unit
        /// conversion here, so they must already be in the unit system named by the legend.
        /// </summary>
        DataConversionOutput dco;
        /// <summary>
        /// Read only by the mechanical design sections. The text path reaches those only for
        /// DETAILED reports, so a text report of any other type never reads md, while every HTML
        /// report does.
        /// </summary>
        MechanicalDesignForm md;

        /// <summary>
        /// The three lines of unit legend. UnitsDesc or UnitsDescHtml sets them just before the
        /// runner writes them. Each of those methods sets all three in every branch, so the runner
        /// never writes a stale or null line.
        /// </summary>
        private string units1;
        private string units2;
        private string units3;

        /// <summary>
        /// Kept after construction because the text print methods test it against DETAILED,
        /// ignoring case. HTML reports never reach those tests.
        /// </summary>
        private string ReportType;

        /// <summary>
        /// ReportFile goes straight to the StreamWriter constructor, so an existing file at that
        /// path is overwritten. A null ReportType throws from ToUpper here, outside any try block,
        /// so that error reaches the caller; errors inside the runners do not.
        /// </summary>
        public SaveOutputReport(string ReportFile, InputData Input, DataConversionOutput dco, MechanicalDesignForm md, string ReportType)  
        {
            // Prints a banner on the console before any file work starts, so the banner appears
            // even if the report later fails.
            Console.WriteLine("***************** Save op Report *******************");
            this.Input = Input;
            this.dco = dco;
            this.md = md;
            this.ReportType = ReportType;

            // Values such as "html", "Html" and "HTML" all produce the HTML page. Any other value,
            // for example "DETAILED" or an empty string, produces the text report.
            if (ReportType.ToUpper()== "HTML")
                RunHtml(ReportFile);
            else
                Run(ReportFile);
        }

        public void RunHtml(string ReportFile)
        {
            // Cleared first so that the finally block closes only a writer opened by this call. If
            // the StreamWriter constructor throws, sw stays null and Close is skipped.
            sw = null;

            try
            {
                sw = new StreamWriter(ReportFile);
                sw.WriteLine("<HTML><HEAD><TITLE>AlriMex : Fire Tube Boiler</TITLE>");
                // The hta:application element sets the window options used when the file is run as
                // an HTML Application. A browser treats it as an unknown tag and ignores it.
                sw.WriteLine("<hta:application applicationName='OutputReport' border='thin' caption='yes' contextMenu='no' icon='icon1.bmp' id='OutputReport' innerborder='yes' maximizebutton='yes' minimizebutton='yes' navigable='yes' scroll='yes' scrollflat='yes' selection='yes' showintaskbar='yes' singleinstance='yes' sysmenu='yes' version='1.0' windowstate='normal' />	");
                sw.WriteLine("</HEAD>");
                sw.WriteLine("<BODY topmargin=20 leftmargin=20 >");
                // The whole report is one table, 90 percent of the page wide, with up to three
                // columns. Every later section appends TR rows to this same table.
                sw.WriteLine("<table style='background-color:#ffffff; font-size:10px;font-family:verdana;color:black;font' width='90%'>");
                sw.WriteLine("<TR><TD colspan=3 align=center><H5>AlriMex - Fire Tube Boiler (Fired)</H5></TD></TR>");
                sw.WriteLine("<TR><TD colspan=2><BR> Design Report</TD></TR>");

                // An empty value and "0" are both treated as no value, so only the label is
                // written. A null CustomerName fails both tests and is concatenated as empty text,
                // giving "Customer : ".
                if (Input.CustomerName == "" || Input.CustomerName == "0")
                    sw.WriteLine("<TR><TD>Customer :	</TD></TR>");
                else
                    sw.WriteLine("<TR><TD>Customer : " + Input.CustomerName + "</TD></TR>");

                // Unlike the Customer row, the filled Project row spans two columns, so a long
                // title can run into the second cell.
                if (Input.Title == "" || Input.Title == "0")
                    sw.WriteLine("<TR><TD>		 Project:	</TD></TR>");
                else
                    sw.WriteLine("<TR><TD colspan=2>		 Project:	   " + Input.Title + "</TD></TR>");

                // Both branches leave this cell open. The next WriteLine closes it and adds the
                // Print link cell to the same row, so that write must follow directly.
                if (Input.DesignedBy == "" || Input.DesignedBy == "0")
                    sw.WriteLine("<TR><TD>		 Designed by:	");
                else
                    sw.WriteLine("<TR><TD >		 Designed by: " + Input.DesignedBy);

                // Clicking the link runs parent.print() in the page script, which prints the
                // window that shows the report.
                sw.WriteLine("</TD><TD align='right'><a href='#' OnClick='javascript:parent.print()'>Print</a></TD></TR>");
                sw.WriteLine("<TR><TD colspan=3><HR></TD></TR>");
                // The units legend and a rule share this one full-width cell, which is closed
                // after the three unit lines.
                sw.WriteLine("<TR><TD colspan=3>");
                // Must run before the three writes below, because it fills units1 to units3 from
                // Input.Units.
                UnitsDescHtml();

                // The three strings are written as separate lines, but HTML collapses line breaks
                // inside a cell, so they render as one wrapped paragraph.
                sw.WriteLine(units1);
                sw.WriteLine(units2);
                sw.WriteLine(units3);
                sw.WriteLine("<HR>");
                sw.WriteLine("</TD></TR>");

                // N2 has no effect on the string arguments BoilerType and BackEnd, which print
                // unchanged. If GasPasses is numeric, a value of 3 prints as "3.00-Pass".
                sw.WriteLine("<TR><TD>Type</TD><TD>	{0:N2}, {1:N2}-Pass, {2:N2}</TD></TR>",
                                Input.BoilerType, Input.GasPasses, Input.BackEnd);
                // The value is trimmed and upper-cased, so " HotWaterGenerator" matches. A null
                // BoilerType throws from ToUpper, and the general catch block shows that error.
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                {
                    sw.WriteLine("<TR><TD><B><U>Hot Water Generator - Rating</U></B>");
                    // N2 rounds to two decimals and adds group separators. Under a culture that
                    // uses commas, 12345.678 prints as 12,345.68.
                    sw.WriteLine("<TR><TD>Water Flow                      </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterFlow); 
                    sw.WriteLine("<TR><TD>Water Inlet Temperature     </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterInletTemp);
                    sw.WriteLine("<TR><TD>Water Outlet Temperature     </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterOutletTemp);
                    sw.WriteLine("<TR><TD>Water Pressure                </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterPressure); 
                }
                else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                {
                    // This branch reuses the water fields of dco; only the labels for flow and
                    // inlet temperature change to snow.
                    sw.WriteLine("<TR><TD><B><U>Snow Melter - Rating</U></B>");
                    sw.WriteLine("<TR><TD>Snow Flow                      </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterFlow);
                    sw.WriteLine("<TR><TD>Snow Inlet Temperature     </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterInletTemp); 
                    sw.WriteLine("<TR><TD>Water Outlet Temperature     </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterOutletTemp);
                    sw.WriteLine("<TR><TD>Water Pressure                </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterPressure);
                }
                else
                {
                    // Every other BoilerType, including an empty one, is reported as a steam
                    // boiler with a steam rating.
                    sw.WriteLine("<TR><TD><B><U>Boiler Rating</U></B></TD></TR>");
                    // Placeholder {1} puts StmCapType into the label, so a type of ACTUAL prints
                    // "Steam Capacity(ACTUAL)".
                    sw.WriteLine("<TR><TD>Steam Capacity({1})</TD><TD>	{0:N2}</TD></TR>", dco.InputStmCapacity, Input.StmCapType);
                    // When the capacity type is not ACTUAL, HLSteamFlow is printed as a second
                    // row, giving two capacity rows. The test ignores case but not surrounding
                    // spaces, so " ACTUAL" also prints the extra row.
                    if(Input.StmCapType.ToUpper()!="ACTUAL")
                        sw.WriteLine("<TR><TD>Steam Capacity (Actual)  </TD><TD>	{0:N2}</TD></TR>", dco.HLSteamFlow);
                    sw.WriteLine("<TR><TD>Steam Pressure(g)             </TD><TD>	{0:N2}</TD></TR>", dco.InputStmPressure);
                    sw.WriteLine("<TR><TD>Water Inlet Temperature     </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterInletTemp);
                }

                // The sections print in this fixed order, and each appends rows to the same open
                // table.
                PrintFuelCompositionHtml();
                PrintBoilerDetailsHtml();
                // The same trimmed, case-insensitive test guards both economiser sections, so they
                // appear together or not at all. For example, " both " qualifies, and any other
                // value leaves both out.
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || 
                    Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                     PrintEconomiserDetailsHtml();
                // Sits between the two economiser sections, so the economiser configuration comes
                // before the boiler performance rows and the economiser performance comes after
                // them.
                PrintPerformanceDetailsHtml();
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || 
                    Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    EconomiserPerformanceHtml();
                PrintCombustionDetailsHtml();
                // Called unconditionally in HTML, so md is read for every HTML report.
                PrintMechanicalDesignDataHtml();
              

                // This is the last row written before the writer is closed.
                sw.WriteLine("<TR><TD colspan=3><HR></TD></TR>");

            }
            catch (DirectoryNotFoundException e1)
            {
                // The message box arguments are text then caption, so the exception text is the
                // body and the directory hint is the window title.
                MessageBox.Show(e1.Message, "Directory not Found. Check for PRINOTRA directory",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e2)
            {
                // Any other failure lands here, including errors raised while writing the
                // sections, such as a null string in Input. The caption still says "opening" in
                // those cases. The exception is not rethrown, so the constructor returns normally
                // either way.
                MessageBox.Show(e2.Message, "Error opening file",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Close flushes buffered text, so the sections written before a failure remain in
                // the file.
                if (sw != null)
                    sw.Close();
            }
        }

        public void Run(string ReportFile)
        {
            // Reset for the same reason as in RunHtml: the finally block must see null if opening
            // fails.
            sw = null;

            try
            {
                // The default StreamWriter overwrites any existing file and writes UTF-8 text.
                sw = new StreamWriter(ReportFile);
                sw.WriteLine("\t\t\tPredicted Performance Data");
                sw.WriteLine("\t\t\t__________________________");
                sw.WriteLine("**AlriMex - Fire Tube Boiler(Fired)**");
                sw.WriteLine("Design Report");

                // Uses the same empty-or-"0" rule as the HTML header.
                if (Input.CustomerName == "" || Input.CustomerName == "0")
                    sw.WriteLine("Customer :	");
                else
                    sw.WriteLine("Customer : " + Input.CustomerName);

                // A blank title prints the label "Title:", while a filled one prints "Project:"
                // followed by the title.
                if (Input.Title == "" || Input.Title == "0")
                    sw.WriteLine("Title:");
                else
                    sw.WriteLine("Project:	   " + Input.Title);

                // Write, not WriteLine, keeps this line open so the file path below is appended to
                // it, for example "Designed by: X" then a tab and " File : report.txt".
                if (Input.DesignedBy == "" || Input.DesignedBy == "0")
                    sw.Write("Designed by:	");
                else
                    sw.Write("Designed by: " + Input.DesignedBy);

                // Ends the designer line with the path exactly as it was passed to the
                // constructor.
                sw.WriteLine("	 File : "  + ReportFile);
                sw.WriteLine("_____________________________________________________________________");
                // Must run before the legend writes; the text legend differs from the HTML one
                // only in its first line.
                UnitsDesc();

                sw.WriteLine(units1);
                sw.WriteLine(units2);
                sw.WriteLine(units3);
                sw.WriteLine("_____________________________________________________________________");
                // Tabs align labels and values in plain text. N2 leaves the string arguments
                // unchanged.
                sw.WriteLine("Type	:	{0:N2}, {1:N2}-Pass, {2:N2}", Input.BoilerType,Input.GasPasses,Input.BackEnd);
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                {
                    sw.WriteLine("Hot Water Generator - Rating");
                    sw.WriteLine("--------------------------------");
                    sw.WriteLine("Water Flow                      	:	{0:N2}", dco.InputWaterFlow);
                    sw.WriteLine("Water Inlet Temperature     	:	{0:N2}", dco.InputWaterInletTemp);
                    sw.WriteLine("Water Outlet Temperature     	:	{0:N2}", dco.InputWaterOutletTemp);
                    sw.WriteLine("Water Pressure                	:	{0:N2}", dco.InputWaterPressure);
                }
                else if (Input.BoilerType.ToUpper().Trim() == "SNOWMELTER")
                {
                    sw.WriteLine("Snow Melter - Rating");
                    sw.WriteLine("--------------------------------");
                    sw.WriteLine("Snow Flow                      	:	{0:N2}", dco.InputWaterFlow);
                    sw.WriteLine("Snow Inlet Temperature     	:	{0:N2}", dco.InputWaterInletTemp);
                    sw.WriteLine("Water Outlet Temperature     	:	{0:N2}", dco.InputWaterOutletTemp);
                    sw.WriteLine("Water Pressure                	:	{0:N2}", dco.InputWaterPressure);
                }
                else
                {
                    sw.WriteLine("Boiler Rating");
                    sw.WriteLine("---------------");
                    // Same capacity rule as in the HTML report: a non-ACTUAL type also prints
                    // HLSteamFlow.
                    sw.WriteLine("Steam Capacity({1})	:	{0:N2}", dco.InputStmCapacity, Input.StmCapType);
                    if(Input.StmCapType.ToUpper()!="ACTUAL")
                        sw.WriteLine("Steam Capacity (Actual)  	:	{0:N2}", dco.HLSteamFlow);
                    sw.WriteLine("Steam Pressure(g)             	:	{0:N2}", dco.InputStmPressure);
                    sw.WriteLine("Water Inlet Temperature     	:	{0:N2}", dco.InputWaterInletTemp);

                }
                
                // Same order as in the HTML report. Boiler details, performance extras, combustion
                // extras and mechanical data then check ReportType themselves.
                PrintFuelComposition();
                PrintBoilerDetails();
               
                // Same trimmed, case-insensitive economiser test as in the HTML report; it does
                // not depend on ReportType.
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" 
                    || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    PrintEconomiserDetails();
                PrintPerformanceDetails();
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" 
                    || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    EconomiserPerformance();
                PrintCombustionDetails();
                PrintMechanicalDesignData();
                sw.WriteLine("");
                // End-of-report marker. It is written only when every section succeeds, because an
                // exception skips straight to the catch block.
                sw.WriteLine("                       ----------------------------x-----------------------------");
            }
            catch (DirectoryNotFoundException e1)
            {
                MessageBox.Show(e1.Message, "Directory not Found. Check for PRINOTRA directory",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message, "Error opening file",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Prints the fuel name, then one of two composition layouts. Two components share each
        /// row, and the second label sits inside the first value cell.
        /// </summary>
        public void PrintFuelCompositionHtml()   
        {
            sw.WriteLine("<TR><TD>Fuel Name                        </TD><TD>	 {0:N2}</TD></TR>", Input.FuelName);
            sw.WriteLine();
            sw.WriteLine("<TR><TD><B><U>Fuel Composition:</U></B></TD></TR>");
            // This is an exact, case-sensitive match. Only "GAS" selects the gaseous component
            // list; any other FuelType, including "gas", prints the carbon, hydrogen, nitrogen,
            // oxygen, sulphur, moisture and ash breakdown.
            if (Input.FuelType != "GAS")
            {
                sw.WriteLine("<TR><TD>Carbon   </TD><TD>	{0:N2}	Hydrogen </TD><TD>	{1:N2}</TD></TR>", Input.FuelC, Input.FuelH);
                sw.WriteLine("<TR><TD>Nitrogen </TD><TD>	{0:N2}	Oxygen    </TD><TD>	{1:N2}</TD></TR>", Input.FuelN, Input.FuelO);
                sw.WriteLine("<TR><TD>Sulphur  </TD><TD>	{0:N2}	Moisture   </TD><TD>	{1:N2}</TD></TR>", Input.FuelS, Input.FuelH2O);
                sw.WriteLine("<TR><TD>Ash      </TD><TD>	{0:N2}</TD></TR>", Input.FuelAsh);
            }
            else  
            {
                // Prints sixteen gas components, two per row. The H2O row reads FuelH2OGAS, not
                // FuelH2O, which is the moisture figure of the other branch.
                sw.WriteLine("<TR><TD>CH4     </TD><TD>	{0:N2}	C2H4  </TD><TD>	{1:N2}</TD></TR>", Input.FuelCH4, Input.FuelC2H4);
                sw.WriteLine("<TR><TD>C2H6   </TD><TD>	{0:N2}	C3H6  </TD><TD>	{1:N2}</TD></TR>", Input.FuelC2H6, Input.FuelC3H6);
                sw.WriteLine("<TR><TD>C3H8   </TD><TD>	{0:N2}	C4H10</TD><TD>	{1:N2}</TD></TR>", Input.FuelC3H8, Input.FuelC4H10);
                sw.WriteLine("<TR><TD>C5H12 </TD><TD>	{0:N2}	C6H6  </TD><TD>	{1:N2}</TD></TR>", Input.FuelC5H12, Input.FuelC6H6);
                sw.WriteLine("<TR><TD>H2       </TD><TD>	{0:N2}	CO      </TD><TD>	{1:N2}</TD></TR>", Input.FuelH2, Input.FuelCO);
                sw.WriteLine("<TR><TD>H2S     </TD><TD>	{0:N2}	H2O    </TD><TD>	{1:N2}</TD></TR>", Input.FuelH2S, Input.FuelH2OGAS);
                sw.WriteLine("<TR><TD>SO2     </TD><TD>	{0:N2}	CO2    </TD><TD>	{1:N2}</TD></TR>", Input.FuelSO2, Input.FuelCO2);
                sw.WriteLine("<TR><TD>N2       </TD><TD>	{0:N2}	O2      </TD><TD>	{1:N2}</TD></TR>", Input.FuelN2, Input.FuelO2);
            } 
        }

        /// <summary>
        /// Prints the furnace, second, third and fourth pass, and reversal chamber rows in every
        /// HTML report, whatever GasPasses is, so a two- or three-pass boiler still shows
        /// fourth-pass rows.
        /// </summary>
        public void PrintBoilerDetailsHtml()   
        {    
            sw.WriteLine();  
            sw.WriteLine("<TR><TD><B><U>Boiler Details:</U></B></TD></TR>");
            // This row and the reversal chamber heading are left without closing tags; the next TR
            // starts a new row.
            sw.WriteLine("<TR><TD>Furnace:"); 
            sw.WriteLine("<TR><TD>Inner Diameter 	</TD><TD>	 {0:N2}</TD></TR>", dco.FurnID);  
            sw.WriteLine("<TR><TD>Length             	</TD><TD>	 {0:N2}</TD></TR>", dco.FurnLength);  
            // Formatted with N2, so if FurnQty is numeric, a count of 1 prints as 1.00.
            sw.WriteLine("<TR><TD>Quantity           	</TD><TD>	 {0:N2}</TD></TR>", dco.FurnQty);  
            sw.WriteLine("<TR><TD>BackEnd          	</TD><TD>	 {0:N2}</TD></TR>", Input.BackEnd);
            sw.WriteLine("<TR><TD><B>Second Pass:</B>");
            sw.WriteLine("<TR><TD>Tube OD          	</TD><TD>	 {0:N2}</TD></TR>", dco.SecTubeOD);  
            sw.WriteLine("<TR><TD>Tube Length     	</TD><TD>	 {0:N2}</TD></TR>", dco.SecTubeLength);  
            sw.WriteLine("<TR><TD>Tube Thickness	</TD><TD>	 {0:N2}</TD></TR>", dco.SecTubeThk);  
            sw.WriteLine("<TR><TD>Tube Nos         	</TD><TD>	 {0:N2}</TD></TR>", dco.SecNoOfTubes);
            sw.WriteLine("<TR><TD><B>Third Pass:</B></TD></TR>");
            sw.WriteLine("<TR><TD>Tube OD          	</TD><TD>	 {0:N2}</TD></TR>", dco.ThirdTubeOD);  
            sw.WriteLine("<TR><TD>Tube Length     	</TD><TD>	 {0:N2}</TD></TR>", dco.ThirdTubeLength);  
            sw.WriteLine("<TR><TD>Tube Thickness	</TD><TD>	 {0:N2}</TD></TR>", dco.ThirdTubeThk);  
            sw.WriteLine("<TR><TD>Tube Nos         	</TD><TD>	 {0:N2}</TD></TR>", dco.ThirdNoOfTubes);  
            sw.WriteLine("<TR><TD><B>Fourth Pass</B>:</TD></TR>");
            sw.WriteLine("<TR><TD>Tube OD          	</TD><TD>	 {0:N2}</TD></TR>", dco.FourthTubeOD);  
            sw.WriteLine("<TR><TD>Tube Length     	</TD><TD>	 {0:N2}</TD></TR>", dco.FourthTubeLength);  
            sw.WriteLine("<TR><TD>Tube Thickness	</TD><TD>	 {0:N2}</TD></TR>", dco.FourthTubeThk);  
            sw.WriteLine("<TR><TD>Tube Nos         	</TD><TD>	 {0:N2}</TD></TR>", dco.FourthNoOfTubes);  
            sw.WriteLine("<TR><TD>Reversal Chamber (Turnaround Channel):"); 
            sw.WriteLine("<TR><TD>ID             	</TD><TD>	 {0:N2}</TD></TR>", dco.FurnRCID);  
            sw.WriteLine("<TR><TD>Length        	</TD><TD>	 {0:N2}</TD></TR>", dco.FurnRCLength); 
        }

        /// <summary>
        /// Prints every row in the HTML report; the text version prints some of these rows only for
        /// DETAILED reports.
        /// </summary>
        public void PrintPerformanceDetailsHtml()    
        {    
            sw.WriteLine();  
            sw.WriteLine("<TR><TD><B><U>Performance Details:</U></B></TD></TR>");  
            sw.WriteLine("<TR><TD>Efficiency(GCV) 	</TD><TD>	 {0:N2} </TD></TR>", dco.CombEfficiencyGCV);  
            sw.WriteLine("<TR><TD>Efficiency(NCV) 	</TD><TD>	 {0:N2}</TD></TR>", dco.CombEfficiencyNCV);  
            sw.WriteLine("<TR><TD>Gross Cal Value 	</TD><TD>	 {0:N2}</TD></TR>", dco.CombGCV);  
            sw.WriteLine("<TR><TD>Net Cal Value     	</TD><TD>	 {0:N2}</TD></TR>", dco.CombNCV);  
            // E3 gives scientific notation with three decimals, so 1234567 prints as 1.235E+006.
            sw.WriteLine("<TR><TD>Heat Load          	</TD><TD>	  {0:E3}</TD></TR>", dco.HLTotalHeatLoad);  
            sw.WriteLine("<TR><TD>Gross Heat Input	</TD><TD>	  {0:E3}</TD></TR>", dco.HLGrossHeatInput);  
            sw.WriteLine("<TR><TD>Net Heat Input    	</TD><TD>	 {0:E3}</TD></TR>", dco.HLNetHeatInput);  
            // E2 keeps two decimals in scientific form. The trailing note states that the reversal
            // chamber volume is excluded from the figure.
            sw.WriteLine("<TR><TD>Furnace Vol Rel Rate</TD><TD>	 {0:E2} (Reversal Chamber not included)</TD></TR>", dco.FurnVRR);  
            sw.WriteLine("<TR><TD>BlowDown Loss(%)</TD><TD>	 {0:N2}</TD></TR>", dco.InputBlowDownLoss); 
            sw.WriteLine("<TR><TD>Boiler Heating Surface Area</TD><TD>	 {0:N2}</TD></TR>", dco.TotalHSA);  
            // An exact, case-sensitive match. Only "WETBACK" adds the note row that the area
            // includes the reversal chamber; "wetback" adds nothing.
            if(Input.BackEnd=="WETBACK")
                sw.WriteLine("<TR><TD>(Approx Area, Incl Reversal Chamber)");
            sw.WriteLine("<TR><TD>Furnace Exit Temp       </TD><TD>	 {0:N2}</TD></TR>", dco.FurnExitGasTemp);  
            sw.WriteLine("<TR><TD>Second Pass Exit Temp</TD><TD>	 {0:N2}</TD></TR>", dco.SecExitGasTemp);  
            sw.WriteLine("<TR><TD>Third Pass Exit Temp    </TD><TD>	 {0:N2}</TD></TR>", dco.ThirdExitGasTemp);  
            sw.WriteLine("<TR><TD>Forth Pass Exit Temp    </TD><TD>	 {0:N2}</TD></TR>", dco.FourthExitGasTemp);  
            sw.WriteLine("<TR><TD>System Exit Temp           </TD><TD>	  {0:N2}</TD></TR>", dco.InputGasOutletTemp);  
            sw.WriteLine("<TR><TD>Fuel Consumption        </TD><TD>	 {0:N2}   </TD></TR>", dco.HLFuelConsumption);  
            sw.WriteLine("<TR><TD>Pressure Drop             </TD><TD>	 {0:N2}</TD></TR>", dco.PressureDrop);  
            sw.WriteLine("<TR><TD>II Pass GasMassVelocty</TD><TD>	 {0:N2}</TD></TR>", dco.SecGasMassVelocity);  
            sw.WriteLine("<TR><TD>III Pass GasMassVelocty</TD><TD>	 {0:N2}</TD></TR>", dco.ThirdGasMassVelocity);  
            sw.WriteLine("<TR><TD>IV Pass GasMassVelocty</TD><TD>	 {0:N2}</TD></TR>", dco.FourthGasMassVelocity);  
        }

        /// <summary>
        /// Private, and called only by RunHtml, after the performance section when heat recovery
        /// includes an economiser.
        /// </summary>
        private void EconomiserPerformanceHtml()
        {
            sw.WriteLine();
            sw.WriteLine("<TR><TD><U><B>Economiser :</B></U></TD></TR>");
            sw.WriteLine("<TR><TD>Gas Inlet Temp	</TD><TD>	 {0:N2} </TD></TR>", dco.EconGasInletTemp);
            sw.WriteLine("<TR><TD>Gas Outlet Temp	</TD><TD>	 {0:N2} </TD></TR>", dco.EconGasOutletTempActual);
            // The economiser water inlet row reuses the boiler water inlet temperature; there is
            // no separate economiser inlet field.
            sw.WriteLine("<TR><TD>Water Inlet Temp 	</TD><TD>	 {0:N2} </TD></TR>", dco.InputWaterInletTemp);
            sw.WriteLine("<TR><TD>Water Outlet Temp	</TD><TD>	 {0:N2} </TD></TR>", dco.EconWaterOutletTempActual);
            sw.WriteLine("<TR><TD>Heating Surf Area	</TD><TD>	 {0:N2} </TD></TR>", dco.EconHSARedesigned);
            sw.WriteLine("<TR><TD>Draft Loss  	</TD><TD>	 {0:N2} </TD></TR>", dco.EconDraftLoss);
            sw.WriteLine("<TR><TD>Water Press Drop	</TD><TD>	 {0:N2} </TD></TR>", dco.EconPressureDrop);
            sw.WriteLine("<TR><TD>Overall HT Coeff 	</TD><TD>	 {0:N2} </TD></TR>", dco.EconU);
            // E3 scientific format, matching the boiler heat load row.
            sw.WriteLine("<TR><TD>Heat Load   	</TD><TD>	 {0:E3} </TD></TR>", dco.EconHeatLoad);  
        }

        /// <summary>
        /// Unlike the text version, this prints the total HLGasFlow as gas mass flow, with no flue
        /// gas recirculation split. It also always includes unit wet gas, metal temperatures and
        /// gas composition.
        /// </summary>
        public void PrintCombustionDetailsHtml()  
        {   
            sw.WriteLine("<TR><TD><U><B>Combustion Details</B></U></TD></TR>");
            sw.WriteLine("<TR><TD>Ambient Temperature </TD><TD>	 {0:N2}</TD></TR>", dco.InputAmbientTemp);  
            // N5 keeps five decimals, so 0.0132 prints as 0.01320.
            sw.WriteLine("<TR><TD>Moisture In Air        </TD><TD>	 {0:N5}</TD></TR>", dco.InputRelativeHumidity);  
            sw.WriteLine("<TR><TD>Efficiency Loss Breakup (GCV basis):");  
            sw.WriteLine("<TR><TD>Dry Gas Loss               </TD><TD>	 {0:N2}</TD></TR>", dco.CombDryGasLoss);  
            // This label is split across two rows, and the value appears on the second row.
            sw.WriteLine("<TR><TD>Moisture Produced + ");
            sw.WriteLine("<TR><TD>Moisture in Fuel Losses</TD><TD>	 {0:N2}</TD></TR>", dco.CombMoistLoss);  
            sw.WriteLine("<TR><TD>Moisture in Air Loss     </TD><TD>	 {0:N2}</TD></TR>", dco.CombMoistAirLoss);
            sw.WriteLine("<TR><TD>UnBurnt Loss              </TD><TD>	 {0:N2}</TD></TR>", dco.InputUnBurnt);
            sw.WriteLine("<TR><TD>UnAccounted Loss      </TD><TD>	 {0:N2}</TD></TR>", dco.InputUnAccounted);  
            sw.WriteLine("<TR><TD>Total Losses               </TD><TD>	 {0:N2}				</TD></TR>", dco.CombTotalLoss);  
            sw.WriteLine("<TR><TD>Efficiency(GCV)         </TD><TD>	 {0:N2}				</TD></TR>", dco.CombEfficiencyGCV);
            // E4 scientific format with four decimals, so 52345 prints as 5.2345E+004.
            sw.WriteLine("<TR><TD>Gas Mass Flow           </TD><TD>	 {0:E4}</TD></TR>", dco.HLGasFlow);  
            sw.WriteLine("<TR><TD>Gas Normal Vol Flow   </TD><TD>	 {0:E4}</TD></TR>", dco.SecGasNormalFlow);
            sw.WriteLine("<TR><TD>Unit Wet Gas              </TD><TD>	 {0:N2}</TD></TR>", dco.CombUnitWetGas);
            sw.WriteLine("<TR><TD>Unit Wet Air                </TD><TD>	 {0:N2}</TD></TR>", dco.CombUnitWetActAir);
            sw.WriteLine("<TR><TD>Excess Air                   </TD><TD>	 {0:N2}	</TD></TR>", dco.InputExcessAir);
                sw.WriteLine();
                sw.WriteLine("<TR><TD><B>Design Metal Temperatures:</B>"); 
                sw.WriteLine("<TR><TD>Furnace Metal Temperature</TD><TD>	 {0:N2}	</TD></TR>", dco.FurnaceMetalTemp);
                sw.WriteLine("<TR><TD>II pass Metal Temperature</TD><TD>	 {0:N2}	</TD></TR>", dco.SecondPassMetalTemp);
                sw.WriteLine("<TR><TD>III pass Metal Temperature</TD><TD>	 {0:N2}	</TD></TR>", dco.ThirdPassMetalTemp);
                sw.WriteLine();    
                sw.WriteLine("<TR><TD><B>Gas Composition :</B></TD></TR>");  
                // Header row naming the two value columns used by the five rows below.
                sw.WriteLine("<TR><TD></TD><TD> 	%Volume 	%Weight</TD></TR>");  
                // Non-breaking spaces separate the two values, because HTML collapses the tabs
                // that follow.
                sw.WriteLine("<TR><TD>CO2	</TD><TD> {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;		{1:N2}</TD></TR>", dco.CombCO2ByVol, dco.CombCO2ByWt);  
                sw.WriteLine("<TR><TD>H2O	</TD><TD> {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;		{1:N2}</TD></TR>", dco.CombH2OByVol, dco.CombH2OByWt);  
                sw.WriteLine("<TR><TD>SO2	</TD><TD> {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;		{1:N2}</TD></TR>", dco.CombSO2ByVol, dco.CombSO2ByWt);  
                sw.WriteLine("<TR><TD>N2	</TD><TD> {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;		{1:N2}</TD></TR>", dco.CombN2ByVol, dco.CombN2ByWt);  
                sw.WriteLine("<TR><TD>O2	</TD><TD> {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;		{1:N2}</TD></TR>", dco.CombO2ByVol, dco.CombO2ByWt);  
                sw.WriteLine();
            sw.WriteLine();
        }

        /// <summary>
        /// Called only when heat recovery includes an economiser, and placed before the performance
        /// section. It reads economiser and fin fields from dco and names from Input.
        /// </summary>
        public void PrintEconomiserDetailsHtml()
        {
            sw.WriteLine("<TR><TD><U><B>Economiser Configuration Details:</B></U></TD></TR>");  
            sw.WriteLine("<TR><TD>Economiser Type              </TD><TD>	 {0:N2}</TD></TR>", Input.EconomiserType);
            sw.WriteLine("<TR><TD>Pitch Type                      </TD><TD>	 {0:N2}</TD></TR>", dco.EconPitchType);  
            sw.WriteLine("<TR><TD>Tube OD                         </TD><TD>	 {0:N2}</TD></TR>", dco.EconTubeOD);
            sw.WriteLine("<TR><TD>Tube Thickness                </TD><TD>	 {0:N2}</TD></TR>", dco.EconTubeThk);
            sw.WriteLine("<TR><TD>Tube Length                    </TD><TD>	 {0:N2}</TD></TR>", dco.EconTubeLength);
            sw.WriteLine("<TR><TD>Transverse Pitch               </TD><TD>	 {0:N2}</TD></TR>", dco.EconSt);
            sw.WriteLine("<TR><TD>Longitudinal Pitch              </TD><TD>	 {0:N2}</TD></TR>", dco.EconSl);
            sw.WriteLine("<TR><TD>No of Tube Wide               </TD><TD>	 {0:N2}</TD></TR>", dco.EconNoOfTubesWide);  
            sw.WriteLine("<TR><TD>No of Rows deep               </TD><TD>	 {0:N2}</TD></TR>", dco.EconNoOfRowsDeep);  
            sw.WriteLine("<TR><TD>No of gas passes               </TD><TD>	 {0:N2}</TD></TR>", dco.EconNoOfGasPasses);  
            sw.WriteLine("<TR><TD>No of water passes-Counter </TD><TD>	 {0:N2}</TD></TR>", dco.EconNoOfWaterPassesCounter);
            sw.WriteLine("<TR><TD>No of water passes-Parallel  </TD><TD>	 {0:N2}</TD></TR>", dco.EconNoOfWaterPassesParallel);
            sw.WriteLine("<TR><TD>Duct Width                       </TD><TD>	 {0:N2}</TD></TR>", dco.EconDuctWidth);  
            sw.WriteLine("<TR><TD>Duct Length                      </TD><TD>	 {0:N2}</TD></TR>", dco.EconDuctLength);
            sw.WriteLine("<TR><TD>Fin/Gill details:"); 
            sw.WriteLine("<TR><TD>Fin Height                        </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinHeight);
            sw.WriteLine("<TR><TD>Fin Thickness                    </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinThk);
            sw.WriteLine("<TR><TD>Fin Density                       </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinDensity); 
            sw.WriteLine("<TR><TD>Fin Root diameter               </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinRootOD);  
            sw.WriteLine("<TR><TD>Fin Unit Area                     </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinUnitArea); 
            sw.WriteLine("<TR><TD>Fin Name                          </TD><TD>	 {0:N2}</TD></TR>", Input.FinName);
            // The value is trimmed and compared without regard to case, so " serrated" qualifies.
            // Only then is the serration width row added; a null FinType throws here.
            if(Input.FinType.Trim().ToUpper()=="SERRATED")
                sw.WriteLine("<TR><TD>Fin Serration Width                             </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinSerrationWidth);
        }

        /// <summary>
        /// Units must be exactly "MKS" or "SI" (case-sensitive). Every other value falls through to
        /// FPS text. The HTML version also names the water or snow flow unit.
        /// </summary>
        public void UnitsDescHtml() 
        {
            // A null Units throws here, and the runner's general catch block shows the error. Each
            // branch sets all three lines, so no text from an earlier call survives.
            if (Input.Units.Equals("MKS"))
            {
                units1 = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; Water/Snow Flow-kg/hr;";
                units2 = "HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;";
                units3 = "Length/Dia = mm;Gas Nor Flow-Nm3/hr;GasMassVel-Kg/s/m2;VolRelRate-Kcal/hr/m3";
            }
            else if (Input.Units.Equals("SI"))
            {
                units1 = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg; Water/Snow Flow-kg/hr;";
                units2 = "HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;";
                units3 = "Length/Dia = mm;Gas Nor Flow-Nm3/hr;GasMassVel-Kg/s/m2;VolRelRate-W/m3";
            }
            else
            {
                units1 = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; Water/Snow Flow-Lb/hr; ";
                units2 = "HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr;";
                units3 = "Length/Dia = Ft/ In ;Gas Nor Flow-Scfm;GasMassVel-Lb/s/ft2;VolRelRate-BTU/hr/ft3";
            }
        }

        /// <summary>
        /// Always called for HTML reports, so md must be non-null there. A null md throws on its
        /// first read, which ends the report at this point.
        /// </summary>
        private void PrintMechanicalDesignDataHtml()
        {
            sw.WriteLine("<TR><TD><U><B>Mechanical Design Data:</B></U></TD></TR>");  

            // N2 does not change a string, so the code name prints as it is.
            sw.WriteLine("<TR><TD>Code Name              </TD><TD>	 {0:N2}</TD></TR>", md.BlrCodeName);
            sw.WriteLine("<TR><TD>");

            sw.WriteLine("<TR><TD>Boiler Shell:"); 
            // This row shows ShellIR, the shell value md provides, under the label Shell Radius.
            sw.WriteLine("<TR><TD>Shell Radius                </TD><TD>	 {0:N2}</TD></TR>", md.ShellIR); 
            sw.WriteLine("<TR><TD>Shell Thickness             </TD><TD>	 {0:N2}</TD></TR>", md.ShellThickness);
            sw.WriteLine("<TR><TD>Corr. Allowance              </TD><TD>	 {0:N2}</TD></TR>", md.ShellCorrosionAllowance);
            sw.WriteLine("<TR><TD>Max. Perm Stress             </TD><TD>	 {0:N2}</TD></TR>", md.ShellPermissibleStress); 
            sw.WriteLine("<TR><TD>Ligament Efficiency         </TD><TD>	 {0:N2}</TD></TR>", md.ShellLigament); 
            sw.WriteLine("<TR><TD>Max Working Pressure  </TD><TD>	 {0:N2}</TD></TR>", md.ShellMaxWP); 
            sw.WriteLine("<TR><TD>");

            // Prints the figures for tubes loaded from outside: outer diameter, thickness,
            // allowance, stress and the resulting maximum working pressure.
            sw.WriteLine("<TR><TD>Tubes Under External Pressure:");  
            sw.WriteLine("<TR><TD>Tube OD                </TD><TD>	 {0:N2}</TD></TR>", md.TepOD);  
            sw.WriteLine("<TR><TD>Tube Thickness             </TD><TD>	 {0:N2}</TD></TR>", md.TepThickness);
            sw.WriteLine("<TR><TD>Corr. Allowance              </TD><TD>	 {0:N2}</TD></TR>", md.TepCorrosionAllowance); 
            sw.WriteLine("<TR><TD>Max. Perm Stress             </TD><TD>	 {0:N2}</TD></TR>", md.TepPermissibleStress); 
            sw.WriteLine("<TR><TD>Max Working Pressure  </TD><TD>	 {0:N2}</TD></TR>", md.TepMaxWP); 
            sw.WriteLine("<TR><TD>");

            sw.WriteLine("<TR><TD>Tubes with Internal Pressure:");  
            // The tubes with internal pressure are described by an outer radius, unlike the
            // external-pressure group, which uses an outer diameter.
            sw.WriteLine("<TR><TD>Tube Outer Radius         </TD><TD>	 {0:N2}</TD></TR>", md.TipOR);
            sw.WriteLine("<TR><TD>Tube Thickness             </TD><TD>	 {0:N2}</TD></TR>", md.TipThickness);
            sw.WriteLine("<TR><TD>Corr. Allowance              </TD><TD>	 {0:N2}</TD></TR>", md.TipCorrosionAllowance);
            sw.WriteLine("<TR><TD>Max. Perm Stress             </TD><TD>	 {0:N2}</TD></TR>", md.TipPermissibleStress);
            sw.WriteLine("<TR><TD>Max Working Pressure  </TD><TD>	 {0:N2}</TD></TR>", md.TipMaxWP);
        }

        /// <summary>
        /// Plain-text twin of PrintFuelCompositionHtml, with the same exact "GAS" test and the same
        /// fields, aligned with tabs and colons.
        /// </summary>
        public void PrintFuelComposition()   
        {
            sw.WriteLine("Fuel Name                        	:	 {0:N2}", Input.FuelName);
            sw.WriteLine();
            sw.WriteLine("Fuel Composition:");
            sw.WriteLine("---------------------");
            // Case-sensitive, as in the HTML version: "gas" falls through to the element
            // breakdown.
            if (Input.FuelType != "GAS")
            {
                sw.WriteLine("Carbon   	:	{0:N2}	Hydrogen 	:	{1:N2}", Input.FuelC, Input.FuelH);
                sw.WriteLine("Nitrogen 	:	{0:N2}	Oxygen    	:	{1:N2}", Input.FuelN, Input.FuelO);
                sw.WriteLine("Sulphur  	:	{0:N2}	Moisture   	:	{1:N2}", Input.FuelS, Input.FuelH2O);
                sw.WriteLine("Ash      	:	{0:N2}", Input.FuelAsh);
            }
            else  
            {
                sw.WriteLine("CH4     	:	{0:N2}	C2H4  	:	{1:N2}", Input.FuelCH4, Input.FuelC2H4);
                sw.WriteLine("C2H6   	:	{0:N2}	C3H6  	:	{1:N2}", Input.FuelC2H6, Input.FuelC3H6);
                sw.WriteLine("C3H8   	:	{0:N2}	C4H10	:	{1:N2}", Input.FuelC3H8, Input.FuelC4H10);
                sw.WriteLine("C5H12 	:	{0:N2}	C6H6  	:	{1:N2}", Input.FuelC5H12, Input.FuelC6H6);
                sw.WriteLine("H2       	:	{0:N2}	CO      	:	{1:N2}", Input.FuelH2, Input.FuelCO);
                // The H2O entry here also reads FuelH2OGAS, not the solid-fuel moisture field.
                sw.WriteLine("H2S     	:	{0:N2}	H2O    	:	{1:N2}", Input.FuelH2S, Input.FuelH2OGAS);
                sw.WriteLine("SO2     	:	{0:N2}	CO2    	:	{1:N2}", Input.FuelSO2, Input.FuelCO2);
                sw.WriteLine("N2       	:	{0:N2}	O2      	:	{1:N2}", Input.FuelN2, Input.FuelO2);
            } 
        }

        /// <summary>
        /// The whole section is gated, so a text report of any type other than DETAILED has no
        /// boiler geometry at all.
        /// </summary>
        public void PrintBoilerDetails()   
        {        
            // Compared after ToUpper, so "detailed" also matches. A null ReportType would already
            // have thrown in the constructor.
            if (ReportType.ToUpper() == "DETAILED")
            {   
                sw.WriteLine();  
                sw.WriteLine("Boiler Details:");
                sw.WriteLine("----------------");
                sw.WriteLine("Furnace:"); 
                sw.WriteLine("Inner Diameter 		:	 {0:N2}", dco.FurnID);  
                sw.WriteLine("Length             		:	 {0:N2}", dco.FurnLength);  
                sw.WriteLine("Quantity           		:	 {0:N2}", dco.FurnQty);  
                sw.WriteLine("BackEnd          		:	 {0:N2}", Input.BackEnd);
                sw.WriteLine("Second Pass:");
                sw.WriteLine("Tube OD          		:	 {0:N2}", dco.SecTubeOD);  
                sw.WriteLine("Tube Length     		:	 {0:N2}", dco.SecTubeLength);  
                sw.WriteLine("Tube Thickness		:	 {0:N2}", dco.SecTubeThk);  
                sw.WriteLine("Tube Nos         		:	 {0:N2}", dco.SecNoOfTubes);
                sw.WriteLine("Third Pass:");
                sw.WriteLine("Tube OD          		:	 {0:N2}", dco.ThirdTubeOD);  
                sw.WriteLine("Tube Length     		:	 {0:N2}", dco.ThirdTubeLength);  
                sw.WriteLine("Tube Thickness		:	 {0:N2}", dco.ThirdTubeThk);  
                sw.WriteLine("Tube Nos         		:	 {0:N2}", dco.ThirdNoOfTubes);  
                sw.WriteLine("Fourth Pass:");
                sw.WriteLine("Tube OD          		:	 {0:N2}", dco.FourthTubeOD);  
                sw.WriteLine("Tube Length     		:	 {0:N2}", dco.FourthTubeLength);  
                sw.WriteLine("Tube Thickness		:	 {0:N2}", dco.FourthTubeThk);  
                sw.WriteLine("Tube Nos         		:	 {0:N2}", dco.FourthNoOfTubes);  
                sw.WriteLine("Reversal Chamber (Turnaround Channel):"); 
                sw.WriteLine("ID             		:	 {0:N2}", dco.FurnRCID);  
                sw.WriteLine("Length        		:	 {0:N2}", dco.FurnRCLength);  
            }
        }

        /// <summary>
        /// The efficiency, calorific value, heat load and blowdown rows always print. DETAILED
        /// reports add the surface area and pass exit temperatures here, and the mass velocities
        /// below.
        /// </summary>
        public void PrintPerformanceDetails()    
        {   
            sw.WriteLine();  
            sw.WriteLine("Performance Details:");
            sw.WriteLine("-------------------------");
            sw.WriteLine("Efficiency(GCV) 		:	 {0:N2} ", dco.CombEfficiencyGCV);  
            sw.WriteLine("Efficiency(NCV) 		:	 {0:N2}", dco.CombEfficiencyNCV);  
            sw.WriteLine("Gross Cal Value 		:	 {0:N2}", dco.CombGCV);  
            sw.WriteLine("Net Cal Value     		:	 {0:N2}", dco.CombNCV);  
            sw.WriteLine("Heat Load          		:	  {0:E3}", dco.HLTotalHeatLoad);  
            sw.WriteLine("Gross Heat Input		:	  {0:E3}", dco.HLGrossHeatInput);  
            sw.WriteLine("Net Heat Input    		:	 {0:E3}", dco.HLNetHeatInput);  
            sw.WriteLine("Furnace Vol Rel Rate	:	 {0:E2} (Reversal Chamber not included)", dco.FurnVRR);  
            sw.WriteLine("BlowDown Loss(%)	:	 {0:N2}", dco.InputBlowDownLoss);  
            if(ReportType.ToUpper()=="DETAILED")
            {
                sw.WriteLine("Boiler Heating Surface Area	:	 {0:N2}", dco.TotalHSA);  
                // Same exact "WETBACK" match as in the HTML version, and reached only for DETAILED
                // reports.
                if(Input.BackEnd=="WETBACK")
                    sw.WriteLine("(Approx Area, Incl Reversal Chamber)");
                sw.WriteLine("Furnace Exit Temp       	:	 {0:N2}", dco.FurnExitGasTemp);  
                sw.WriteLine("Second Pass Exit Temp	:	 {0:N2}", dco.SecExitGasTemp);  
                sw.WriteLine("Third Pass Exit Temp    	:	 {0:N2}", dco.ThirdExitGasTemp);  
                sw.WriteLine("Forth Pass Exit Temp    	:	 {0:N2}", dco.FourthExitGasTemp);  
            }
            // The system exit temperature, fuel consumption and pressure drop print for every text
            // report type.
            sw.WriteLine("System Exit Temp           	:	  {0:N2}", dco.InputGasOutletTemp);  
            sw.WriteLine("Fuel Consumption        	:	 {0:N2}   ", dco.HLFuelConsumption);  
            sw.WriteLine("Pressure Drop             	:	 {0:N2}", dco.PressureDrop);
            if(ReportType.ToUpper()=="DETAILED")
            {
                sw.WriteLine("II Pass GasMassVelocty	:	 {0:N2}", dco.SecGasMassVelocity);  
                sw.WriteLine("III Pass GasMassVelocty	:	 {0:N2}", dco.ThirdGasMassVelocity);  
                sw.WriteLine("IV Pass GasMassVelocty	:	 {0:N2}", dco.FourthGasMassVelocity);  
            }
        }

        /// <summary>
        /// Private, and called only by Run when heat recovery includes an economiser. It prints the
        /// same fields as the HTML version, with no ReportType check.
        /// </summary>
        private void EconomiserPerformance()   
        {    
            sw.WriteLine();    
            sw.WriteLine("Economiser :");
            sw.WriteLine("-------------");
            sw.WriteLine("Gas Inlet Temp		:	 {0:N2} ", dco.EconGasInletTemp);
            sw.WriteLine("Gas Outlet Temp		:	 {0:N2} ", dco.EconGasOutletTempActual);
            sw.WriteLine("Water Inlet Temp 		:	 {0:N2} ", dco.InputWaterInletTemp);
            sw.WriteLine("Water Outlet Temp		:	 {0:N2} ", dco.EconWaterOutletTempActual);
            sw.WriteLine("Heating Surf Area		:	 {0:N2} ", dco.EconHSARedesigned);
            sw.WriteLine("Draft Loss  		:	 {0:N2} ", dco.EconDraftLoss);
            sw.WriteLine("Water Press Drop		:	 {0:N2} ", dco.EconPressureDrop);
            sw.WriteLine("Overall HT Coeff 		:	 {0:N2} ", dco.EconU);
            sw.WriteLine("Heat Load   		:	 {0:E3} ", dco.EconHeatLoad);  
        }

        /// <summary>
        /// The loss breakdown, flow split and excess air rows print for every text report. Only
        /// DETAILED reports add the unit wet values, metal temperatures and gas composition.
        /// </summary>
        public void PrintCombustionDetails()    
        {   
            sw.WriteLine();  
            sw.WriteLine("Combustion Details");
            sw.WriteLine("------------------------");
            sw.WriteLine("Ambient Temperature 	:	 {0:N2}", dco.InputAmbientTemp);  
            sw.WriteLine("Moisture In Air        	:	 {0:N5}", dco.InputRelativeHumidity);  
                sw.WriteLine("Efficiency Loss Breakup (GCV basis):");  
                sw.WriteLine("Dry Gas Loss               	:	 {0:N2}", dco.CombDryGasLoss);
                sw.WriteLine("Moisture Produced + ");
                sw.WriteLine("Moisture in Fuel Losses	:	 {0:N2}", dco.CombMoistLoss);  
                sw.WriteLine("Moisture in Air Loss     	:	 {0:N2}", dco.CombMoistAirLoss);
                sw.WriteLine("UnBurnt Loss              	:	 {0:N2}", dco.InputUnBurnt);
                sw.WriteLine("UnAccounted Loss      	:	 {0:N2}", dco.InputUnAccounted);  
                sw.WriteLine("Total Losses               	:	 {0:N2}				", dco.CombTotalLoss);  
                sw.WriteLine("Efficiency(GCV)         	:	 {0:N2}				", dco.CombEfficiencyGCV);
                // Divides HLGasFlow by 1 plus the FGR fraction, treating HLGasFlow as fresh gas
                // plus recirculated gas. With a floating FGRPercent of 25 and HLGasFlow of 1000,
                // this gives 1000 / 1.25 = 800.
                sw.WriteLine("Gas Flow			:	 {0:E3}", dco.HLGasFlow / (1 + Input.FGRPercent / 100));
                // Gives the recirculated share of the same total. With FGRPercent 25, this is 1000
                // / (4 + 1) = 200, and together with the gas flow above the two rows add back to
                // HLGasFlow.
                sw.WriteLine("FGR Flow		:	 {0:E3}", dco.HLGasFlow / (100 / Input.FGRPercent + 1));
                sw.WriteLine("Gas Normal Vol Flow   	:	 {0:E4}", dco.SecGasNormalFlow);
                sw.WriteLine("Excess Air                   	:	 {0:N2}	", dco.InputExcessAir);
            
            // The remaining rows match the HTML combustion section, but a text report prints them
            // only when the type is DETAILED.
            if(ReportType.ToUpper()=="DETAILED")
            {
                sw.WriteLine("Unit Wet Gas              	:	 {0:N2}", dco.CombUnitWetGas);
                sw.WriteLine("Unit Wet Air                	:	 {0:N2}", dco.CombUnitWetActAir);
                sw.WriteLine("Design Metal Temperatures:");
                sw.WriteLine("---------------------------");
                sw.WriteLine("Furnace Metal Temperature	:	 {0:N2}	", dco.FurnaceMetalTemp);
                sw.WriteLine("II pass Metal Temperature	:	 {0:N2}	", dco.SecondPassMetalTemp);
                sw.WriteLine("III pass Metal Temperature	:	 {0:N2}	", dco.ThirdPassMetalTemp);
                sw.WriteLine();    
                sw.WriteLine("Gas Composition :");
                sw.WriteLine("----------------------");
                // Column header for the five composition rows. Tabs align the volume and weight
                // values beneath it.
                sw.WriteLine("	%Volume 	%Weight");
                sw.WriteLine("CO2	{0:N2}		{1:N2}", dco.CombCO2ByVol, dco.CombCO2ByWt);
                sw.WriteLine("H2O	{0:N2}		{1:N2}", dco.CombH2OByVol, dco.CombH2OByWt);
                sw.WriteLine("SO2	{0:N2}		{1:N2}", dco.CombSO2ByVol, dco.CombSO2ByWt);
                sw.WriteLine("N2	{0:N2}		{1:N2}", dco.CombN2ByVol, dco.CombN2ByWt);
                sw.WriteLine("O2	{0:N2}		{1:N2}", dco.CombO2ByVol, dco.CombO2ByWt);
                sw.WriteLine();
            }
        }

        /// <summary>
        /// Has no ReportType test, so text reports of every type show the full economiser
        /// configuration whenever heat recovery includes an economiser.
        /// </summary>
        public void PrintEconomiserDetails() 
        {
            sw.WriteLine("Economiser Configuration Details:"); 
            sw.WriteLine("----------------");
            sw.WriteLine("Economiser Type              	:	 {0:N2}", Input.EconomiserType);
            sw.WriteLine("Pitch Type                      	:	 {0:N2}", dco.EconPitchType);  
            sw.WriteLine("Tube OD                         	:	 {0:N2}", dco.EconTubeOD);
            sw.WriteLine("Tube Thickness                	:	 {0:N2}", dco.EconTubeThk);
            sw.WriteLine("Tube Length                    	:	 {0:N2}", dco.EconTubeLength);
            sw.WriteLine("Transverse Pitch               	:	 {0:N2}", dco.EconSt);
            sw.WriteLine("Longitudinal Pitch              	:	 {0:N2}", dco.EconSl);
            sw.WriteLine("No of Tube Wide               	:	 {0:N2}", dco.EconNoOfTubesWide);  
            sw.WriteLine("No of Rows deep               	:	 {0:N2}", dco.EconNoOfRowsDeep);  
            sw.WriteLine("No of gas passes               	:	 {0:N2}", dco.EconNoOfGasPasses);  
            sw.WriteLine("No of water passes-Counter 	:	 {0:N2}", dco.EconNoOfWaterPassesCounter);
            sw.WriteLine("No of water passes-Parallel  	:	 {0:N2}", dco.EconNoOfWaterPassesParallel);
            sw.WriteLine("Duct Width                       	:	 {0:N2}", dco.EconDuctWidth);  
            sw.WriteLine("Duct Length                      	:	 {0:N2}", dco.EconDuctLength);
            sw.WriteLine("Fin/Gill details:"); 
            sw.WriteLine("Fin Height                        	:	 {0:N2}", dco.InputFinHeight);
            sw.WriteLine("Fin Thickness                    	:	 {0:N2}", dco.InputFinThk);
            sw.WriteLine("Fin Density                       	:	 {0:N2}", dco.InputFinDensity); 
            sw.WriteLine("Fin Root diameter               	:	 {0:N2}", dco.InputFinRootOD);  
            sw.WriteLine("Fin Unit Area                     	:	 {0:N2}", dco.InputFinUnitArea); 
            sw.WriteLine("Fin Name                          	:	 {0:N2}", Input.FinName);
            // Same trimmed, case-insensitive SERRATED test as the HTML version.
            if(Input.FinType.Trim().ToUpper()=="SERRATED")
                sw.WriteLine("Fin Serration Width                             	:	 {0:N2}", dco.InputFinSerrationWidth);
        }

        /// <summary>
        /// Called only by Run, which writes the three fields right after this returns. It uses the
        /// same exact, case-sensitive "MKS" and "SI" tests as UnitsDescHtml, and every other value
        /// gets the FPS legend.
        /// </summary>
        public void UnitsDesc() 
        {
            if (Input.Units.Equals("MKS"))
            {
                units1 = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; ";
                units2 = "HeatLoad- Kcal/hr; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;";
                units3 = "Length/Dia = mm;Gas Nor Flow-Nm3/hr;GasMassVel-Kg/s/m2;VolRelRate-Kcal/hr/m3";
            }
            else if (Input.Units.Equals("SI"))
            {
                units1 = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg;";
                units2 = "HeatLoad- Watts; Press.Drop-mm of WC; Area-Sq.mt;Gas Mass Flow-kg/hr;";
                units3 = "Length/Dia = mm;Gas Nor Flow-Nm3/hr;GasMassVel-Kg/s/m2;VolRelRate-W/m3";
            }
            else
            {
                units1 = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb; ";
                units2 = "HeatLoad- BTU/hr; Press.Drop-In. of WC; Area-Sq.Ft;Gas Mass Flow-Lb/hr;";
                units3 = "Length/Dia = Ft/ In ;Gas Nor Flow-Scfm;GasMassVel-Lb/s/ft2;VolRelRate-BTU/hr/ft3";
            }
        }

        /// <summary>
        /// Private, and gated on DETAILED, so other text reports never read md. This lets a caller
        /// pass a null md for summary text reports.
        /// </summary>
        private void PrintMechanicalDesignData()   
        {
            if (ReportType.ToUpper() == "DETAILED")
            {
                sw.WriteLine("Mechanical Design Data:");
                sw.WriteLine("----------------------------------");
                sw.WriteLine("Code Name              	:	 {0:N2}", md.BlrCodeName);
                sw.WriteLine("");

                sw.WriteLine("Boiler Shell:"); 
                // As in the HTML version, the Shell Radius label shows md.ShellIR.
                sw.WriteLine("Shell Radius                	:	 {0:N2}", md.ShellIR); 
                sw.WriteLine("Shell Thickness             	:	 {0:N2}", md.ShellThickness);
                sw.WriteLine("Corr. Allowance              	:	 {0:N2}", md.ShellCorrosionAllowance);
                sw.WriteLine("Max. Perm Stress             	:	 {0:N2}", md.ShellPermissibleStress); 
                sw.WriteLine("Ligament Efficiency         	:	 {0:N2}", md.ShellLigament); 
                sw.WriteLine("Max Working Pressure  	:	 {0:N2}", md.ShellMaxWP); 
                sw.WriteLine("");

                sw.WriteLine("Tubes Under External Pressure:");  
                sw.WriteLine("Tube OD                	:	 {0:N2}", md.TepOD);  
                sw.WriteLine("Tube Thickness             	:	 {0:N2}", md.TepThickness);
                sw.WriteLine("Corr. Allowance              	:	 {0:N2}", md.TepCorrosionAllowance); 
                sw.WriteLine("Max. Perm Stress             	:	 {0:N2}", md.TepPermissibleStress); 
                sw.WriteLine("Max Working Pressure  	:	 {0:N2}", md.TepMaxWP); 
                sw.WriteLine("");

                // This is the last section in the text report; Run writes the end marker after it
                // returns.
                sw.WriteLine("Tubes with Internal Pressure:");  
                sw.WriteLine("Tube Outer Radius         	:	 {0:N2}", md.TipOR);
                sw.WriteLine("Tube Thickness             	:	 {0:N2}", md.TipThickness);
                sw.WriteLine("Corr. Allowance              	:	 {0:N2}", md.TipCorrosionAllowance);
                sw.WriteLine("Max. Perm Stress             	:	 {0:N2}", md.TipPermissibleStress);
                sw.WriteLine("Max Working Pressure  	:	 {0:N2}", md.TipMaxWP);
            }
        }
    }
}
