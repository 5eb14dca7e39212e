/*
 * Writes one boiler design report to a file, either as an HTML page or as tab-aligned plain text,
 * using an input object, a converted-results object and a mechanical design object passed to the
 * constructor. The constructor stores those objects and at once runs one pipeline: RunHtml when
 * the report type is "HTML" in any case, Run otherwise. Each pipeline opens the shared writer
 * field and writes a header and a three-line units legend built by UnitsDesc. It then writes the
 * rating and gas rows and calls the section writers in a fixed order, adding the two economiser
 * sections only when heat recovery is "ECONOMISER" or "BOTH". All section writers write to that
 * shared field, so they rely on a pipeline having opened it and on the pipeline's finally block to
 * close it. In the text pipeline most sections shrink to a few rows unless the report type is
 * "DETAILED", while the HTML writers never check the report type.
 */
using System;
using System.Web.UI;

namespace PRINOTRA
{
    /// <summary>
    /// Construction alone writes the report. The public Run and RunHtml can also be called again on
    /// the same instance, which reopens the writer on the path they are given.
    /// </summary>
    public class SaveOutputReportWG
    {

        HtmlTextWriter swhtml;
        /// <summary>
        /// Writer shared by every section method. It is created at the start of Run or RunHtml and
        /// closed in their finally blocks, so a section method called outside a pipeline writes to
        /// a closed or null writer.
        /// </summary>
        System.IO.StreamWriter sw;
        /// <summary>
        /// User inputs: names, unit system, boiler type, heat recovery choice and the option
        /// strings that decide which rows are written.
        /// </summary>
        private InputData Input;
        /// <summary>
        /// Converted results that supply most of the numbers in the rating, performance, economiser
        /// and combustion rows.
        /// </summary>
        private DataConversionOutput dco;
        /// <summary>
        /// Mechanical design results, read only by the two mechanical design section writers.
        /// </summary>
        private MechanicalDesignForm md;
        /// <summary>
        /// Legend lines filled by UnitsDesc or UnitsDescHtml. They must be set before a pipeline
        /// writes them; until then they are null, and WriteLine with a null string writes just a
        /// line break.
        /// </summary>
        private string units1;
        private string units2;
        private string units3;
        /// <summary>
        /// Kept as given and upper-cased at each comparison. "HTML" selects the pipeline in the
        /// constructor and "DETAILED" widens the text sections. A null value throws in the
        /// constructor before any file is opened.
        /// </summary>
        private string ReportType;
        /// <summary>
        /// The three data objects are assigned before dispatch because the pipelines read them only
        /// through the fields. The units fields are not set here; each pipeline calls UnitsDesc
        /// itself.
        /// </summary>
        public SaveOutputReportWG(string ReportFile, InputData Input, DataConversionOutput dco, MechanicalDesignForm md, string ReportType)
        {
            // Console banner only; it never reaches the report file.
            System.Console.WriteLine("***************** Save op Report *******************");
            this.Input = Input;
            this.dco = dco;
            this.md = md;
            this.ReportType = ReportType;
            // Example: "html" upper-cases to "HTML" and selects RunHtml. "Detailed" and "summary"
            // both go to Run, where only the first widens the sections.
            if (ReportType.ToUpper() == "HTML")
                RunHtml(ReportFile);
            else
                Run(ReportFile);
        }

        /// <summary>
        /// Writes the HTML form, with every row as a table row of label and value cells inside the
        /// one table opened below. An exception thrown while writing rows, not only while opening,
        /// is caught below and shown in a message box. Whatever was written before it stays in the
        /// file once the writer is closed.
        /// </summary>
        public void RunHtml(string ReportFile)
        {

            try
            {                             
                // A failure to open the path reaches the message boxes below.
                sw = new System.IO.StreamWriter(ReportFile);
                // The page title and the heading row carry fixed text. Unlike the text form, the
                // HTML form never writes the report file name.
                sw.WriteLine("<HTML><HEAD><TITLE>AlriMex : Fire Tube Boiler (Unfired)</TITLE>");
                // Application element whose attributes set window options such as border, caption,
                // scroll bars and single-instance when the page is run as an HTML Application.
                sw.WriteLine("<hta:application applicationName='OutputReport' border='thin' caption='yes' contextMenu='no' icon='icon1.bmp' id='OutputReport' innerborder='yes' maximizebutton='yes' minimizebutton='yes' navigable='yes' scroll='yes' scrollflat='yes' selection='yes' showintaskbar='yes' singleinstance='yes' sysmenu='yes' version='1.0' windowstate='normal' />	");
                sw.WriteLine("</HEAD>");
                sw.WriteLine("<BODY topmargin=20 leftmargin=20 >");
                // Opens the single table that every later row is written into.
                sw.WriteLine("<table style='background-color:#ffffff; font-size:10px;font-family:verdana;color:black;font' width='90%'>");
                sw.WriteLine("<TR><TD colspan=3 align=center><H5>AlriMex - Fire Tube Boiler (Unfired)</H5></TD></TR>");

                
                sw.WriteLine("<TR><TD colspan=2><BR> Design Report</TD></TR>");
                // A customer name that is empty or exactly "0" prints the label with no value. A
                // null name equals neither, takes the other branch and is concatenated as no text.
                if (Input.CustomerName == "" || Input.CustomerName == "0")
                    sw.WriteLine("<TR><TD>Customer :	</TD></TR>");
                else
                    sw.WriteLine("<TR><TD>Customer : " + Input.CustomerName + "</TD></TR>");

                // Same blank rule as the customer row; only the filled branch spans two columns.
                if (Input.Title == "" || Input.Title == "0")
                    sw.WriteLine("<TR><TD>		 Project:	</TD></TR>");
                else
                    sw.WriteLine("<TR><TD colspan=2>		 Project:	   " + Input.Title + "</TD></TR>");

                // Both branches leave the cell open. The next line closes it and puts the Print
                // link in a right-hand cell, so the name and the link share one row.
                if (Input.DesignedBy == "" || Input.DesignedBy == "0")
                    sw.WriteLine("<TR><TD>		 Designed by:	");
                else
                    sw.WriteLine("<TR><TD >		 Designed by: " + Input.DesignedBy);
                
		// The link calls print on the parent window, which prints the report page from inside
		// itself.
		sw.WriteLine("</TD><TD align='right'><a href='#' OnClick='javascript:parent.print()'>Print</a></TD></TR>");
                sw.WriteLine("<TR><TD colspan=3><HR></TD></TR>");
                // Opens a three-column cell, and the legend lines that follow are written as raw
                // text inside it rather than as rows of their own.
                sw.WriteLine("<TR><TD colspan=3>");
                
                
                
                
                // UnitsDesc must run before the three writes below, otherwise the fields are null
                // and the legend comes out as empty lines. Example: Units "SI" gives the Watts and
                // N/mm2 legend.
                UnitsDesc();                
                sw.WriteLine(units1);
                sw.WriteLine(units2);
                sw.WriteLine(units3);              
                sw.WriteLine("<TR><TD colspan=3><HR></TD></TR>");
                
                // The test trims and upper-cases, so " HotWaterGenerator " matches; any other
                // value, including an empty one, gets the steam boiler rows. A null BoilerType
                // throws and is caught by the general handler.
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                {
                    sw.WriteLine("<TR><TD><B>Hot Water Generator - Rating</B></TD></TR>");
                    // N2 gives two decimals with the current culture's group separators; under an
                    // English culture 12345.678 prints as "12,345.68".
                    sw.WriteLine("<TR><TD>Water Flow                  </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterFlow);
                    sw.WriteLine("<TR><TD>Water Inlet Temperature     </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterInletTemp);
                    sw.WriteLine("<TR><TD>Water Outlet Temperature  </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterOutletTemp);
                    sw.WriteLine("<TR><TD>Water Pressure              </TD><TD>	{0:N2}</TD></TR>", dco.InputWaterPressure);

                }
                else
                {
                    sw.WriteLine("<TR><TD><B>Boiler Rating</B></TD></TR>");
                    // Steam boilers report saturation temperature and blowdown loss in place of
                    // outlet water temperature and water pressure.
                    sw.WriteLine("<TR><TD>Steam Generation            </TD><TD>	   {0:N2}</TD></TR>", dco.InputStmCapacity);
                    sw.WriteLine("<TR><TD>Steam Pressure(g)           </TD><TD>	   {0:N2}</TD></TR>", dco.InputStmPressure);
                    sw.WriteLine("<TR><TD>Steam Saturation Temp   </TD><TD>	   {0:N2}</TD></TR>", dco.StmStmSatTemp);
                    sw.WriteLine("<TR><TD>Water Inlet Temperature </TD><TD>	   {0:N2}</TD></TR>", dco.InputWaterInletTemp);
                    sw.WriteLine("<TR><TD>BlowDown Loss(%)            </TD><TD>	   {0:N2}</TD></TR>", dco.InputBlowDownLoss);
                }
               

                // Write, not WriteLine, so the unit suffix chosen below lands on the same line
                // before the closing tags.
                sw.Write("<TR><TD>Gas Flow                       </TD><TD>	   {0:N2}", Input.GasFlowValue);
                // The suffix depends on two inputs. Example: Units "MKS" with index 1 writes
                // "Kg/Hr", and Units "FPS" with index 0 writes "SCFM". The metric test is "not
                // exactly FPS", so lower-case "fps" gets metric suffixes here even though
                // UnitsDesc shows the FPS legend for it.
                if (Input.Units != "FPS" && Input.GasFlowUnitsIndex == 0)
                    sw.WriteLine("     NM3/Hr");
                else if (Input.Units != "FPS" && Input.GasFlowUnitsIndex == 1)
                    sw.WriteLine("     Kg/Hr");

                // With an index other than 0 or 1 neither pair matches, and the value is followed
                // directly by the closing tags.
                if (Input.Units == "FPS" && Input.GasFlowUnitsIndex == 0)
                    sw.WriteLine("    SCFM");
                else if (Input.Units == "FPS" && Input.GasFlowUnitsIndex == 1)
                    sw.WriteLine("    Lb/Hr");
                sw.WriteLine("</TD></TR>");

                sw.WriteLine("<TR><TD>Gas Inlet Temp             </TD><TD>	   {0:N2}</TD></TR>", dco.InputGasInletTemp);
                sw.WriteLine("<TR><TD>Gas Outlet Temp             </TD><TD>	   {0:N2}</TD></TR>", dco.InputGasOutletTemp);


                // The sections follow a fixed order: boiler details, economiser configuration,
                // performance, economiser performance, combustion, then mechanical design.
                PrintBoilerDetailsHtml();

                // Trimmed and upper-cased, so "Economiser" and "both " qualify. Both economiser
                // calls use this same test, so they appear together or not at all. A null
                // HeatRecovery throws and is caught below.
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    PrintEconomiserDetailsHtml();

                PrintPerformanceDetailsHtml();
                // print economiser performance

                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    EconomiserPerformanceHtml();

                PrintCombustionDetailsHtml();

                PrintMechanicalDesignDataHtml();
                sw.WriteLine("<TR><TD colspan=3><HR></TD></TR>");
            }
            
            catch (System.IO.DirectoryNotFoundException eDir)
            {
                // The caption points at the PRINOTRA directory. Other exceptions fall through to the
                // general handler, which reports only the message.
                System.Windows.Forms.MessageBox.Show(eDir.Message, "Directory not Found. Check for PRINOTRA directory", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            
            catch (System.Exception e)
            {
                // Also reached by exceptions raised while writing rows, such as a null option
                // string, even though the caption speaks of opening.
                System.Windows.Forms.MessageBox.Show(e.Message, "Error opening file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            

            finally
            {
                // sw is null only if the writer was never created. Closing flushes the rows
                // already written, so a run stopped by an exception leaves partial output in the
                // file.
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Writes every boiler geometry row regardless of report type. PrintBoilerDetails, the text
        /// counterpart, limits its output to tube OD and thickness unless the type is "DETAILED".
        /// </summary>
        public void PrintBoilerDetailsHtml()
        {
            sw.WriteLine("<TR><TD><B>Boiler Details:</B></TD></TR>");

            sw.WriteLine("<TR><TD>Tube OD                             </TD><TD>	 {0:N2}</TD></TR>", dco.prinotraTubeOD);
            sw.WriteLine("<TR><TD>Tube Length Per Pass                  </TD><TD>	 {0:N2}</TD></TR>", dco.prinotraTubeLengthPerPass);
            sw.WriteLine("<TR><TD>Tube Thickness                  </TD><TD>	 {0:N2}</TD></TR>", dco.prinotraTubeThk);
            // A numeric value passed through N2 always gets two decimals, so a count of 120 would
            // print as "120.00".
            sw.WriteLine("<TR><TD>Tube Nos                            </TD><TD>	 {0:N2}</TD></TR>", dco.prinotraNoOfTubes);
            sw.WriteLine("<TR><TD>No Of Gas Passes            </TD><TD>	 {0:N2}</TD></TR>", dco.InputGasPasses);
            // A string ignores format specifiers such as N2, so the Ferrules text prints exactly
            // as given.
            sw.WriteLine("<TR><TD>Ferrules                    </TD><TD>	 {0:N2}</TD></TR>", Input.Ferrules);
            
             // Upper-cased but not trimmed: "present" matches while "Present " does not. A null
             // Ferrules throws here.
             if (Input.Ferrules.ToUpper() == "PRESENT")
                    sw.WriteLine("<TR><TD>Ferrule Thickness    </TD><TD>	 {0:N2}</TD></TR>", dco.InputFerruleThk);
        }

        /// <summary>
        /// Writes the full performance list, including mass flow, fouling and metal temperature,
        /// which the text form shows only for "DETAILED".
        /// </summary>
        public void PrintPerformanceDetailsHtml()
        {
            sw.WriteLine("<TR><TD><B>Performance Details:</B></TD></TR>");

            // E3 gives scientific notation with three decimals; for example, 1234567 prints as
            // "1.235E+006".
            sw.WriteLine("<TR><TD>Total Heat Load                </TD><TD>	 {0:E3}</TD></TR>", dco.prinotraTotalHeatLoad);
            sw.WriteLine("<TR><TD>Boiler Heat Load               </TD><TD>	 {0:E3}</TD></TR>", dco.prinotraHeatLoadPRINOTRA);
            // Printed even when no economiser is selected, because this row has no heat recovery
            // test.
            sw.WriteLine("<TR><TD>Economiser Heat Load       </TD><TD>	 {0:E3}</TD></TR>", dco.prinotraHeatLoadEcon);
            sw.WriteLine("<TR><TD>Boiler Heating Surface Area </TD><TD>	 {0:N2}</TD></TR>", dco.TotalHSA);
            sw.WriteLine("<TR><TD>Pressure Drop                    </TD><TD>	 {0:N2}</TD></TR>", dco.PressureDrop);
            sw.WriteLine("<TR><TD>Ferrules                    </TD><TD>	 {0:N2}</TD></TR>", Input.Ferrules);
            sw.WriteLine("<TR><TD>Radiation Losses                </TD><TD>	 {0:N2}</TD></TR>", dco.InputRadiationLoss);
            sw.WriteLine("<TR><TD>Gas Mass Flow                   </TD><TD>	 {0:N2}</TD></TR>", dco.InputGasFlow);
            sw.WriteLine("<TR><TD>Gas Mass Velocity              </TD><TD>	 {0:N2}</TD></TR>", dco.prinotraGasMassVelocity);
            // Fouling factors are small, so N5 keeps five decimals; 0.0002 prints as "0.00020".
            sw.WriteLine("<TR><TD>Tube Inside Fouling             </TD><TD>	 {0:N5}</TD></TR>", dco.InputInsideFoulingWG);
            sw.WriteLine("<TR><TD>Tube outside Fouling           </TD><TD>	 {0:N5}</TD></TR>", dco.InputOutsideFoulingWG);
            sw.WriteLine("<TR><TD><B>Design Metal Temperatures:</B></TD></TR>");
            sw.WriteLine("<TR><TD>Tube Metal Temperature</TD><TD>	 {0:N2}	</TD></TR>", dco.prinotraMetalTemp);
            
            // A bare line break, which inside HTML only adds whitespace and no visible gap.
            sw.WriteLine();
        }

        /// <summary>
        /// Economiser results, called only when heat recovery includes an economiser. The water
        /// inlet row reuses the same converted value as the rating section's water inlet row.
        /// </summary>
        private void EconomiserPerformanceHtml()
        {
            
            sw.WriteLine();
            sw.WriteLine("<TR><TD><B>Economiser :</B></TD></TR>");     
            sw.WriteLine("<TR><TD>Gas Inlet Temp	</TD><TD>	 {0:N2} </TD></TR>", dco.EconGasInletTemp);
            sw.WriteLine("<TR><TD>Gas Outlet Temp	</TD><TD>	 {0:N2} </TD></TR>", dco.EconGasOutletTempActual);
            sw.WriteLine("<TR><TD>Water Inlet Temp 	</TD><TD>	 {0:N2} </TD></TR>", dco.InputWaterInletTemp);
            sw.WriteLine("<TR><TD>Water Outlet Temp	</TD><TD>	 {0:N2} </TD></TR>", dco.EconWaterOutletTempActual);
            sw.WriteLine("<TR><TD>Heating Surf Area	</TD><TD>	 {0:N2} </TD></TR>", dco.EconHSARedesigned);
            sw.WriteLine("<TR><TD>Draft Loss  	</TD><TD>	 {0:N2} </TD></TR>", dco.EconDraftLoss);
            sw.WriteLine("<TR><TD>Water Press Drop	</TD><TD>	 {0:N2} </TD></TR>", dco.EconPressureDrop);
            sw.WriteLine("<TR><TD>Overall HT Coeff 	</TD><TD>	 {0:N2} </TD></TR>", dco.EconU);                        
            
           
            
        }

        /// <summary>
        /// Writes no heading row of its own, so these rows run straight on from the previous
        /// section. HTML collapses runs of spaces, so the &amp;nbsp; entities are what visibly
        /// separate the volume and weight columns.
        /// </summary>
        public void PrintCombustionDetailsHtml()
        {
            // {0} with no format prints the gas source as given.
            sw.WriteLine("<TR><TD>Gas Name                         </TD><TD>	 {0}</TD></TR>", Input.GasSource);
            sw.WriteLine("<TR><TD>Gas Composition </TD><TD>           %Volume&nbsp;       %Weight</TD></TR>");
            
            // Each row takes two arguments: {0} is the volume percentage and {1} the weight
            // percentage of the same species.
            sw.WriteLine("<TR><TD>CO2</TD><TD>                                 {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;                 {1:N2}</TD></TR>", dco.CombCO2ByVol, dco.CombCO2ByWt);
            sw.WriteLine("<TR><TD>H2O </TD><TD>                                {0:N2} &nbsp;&nbsp;&nbsp;&nbsp;                {1:N2}</TD></TR>", dco.CombH2OByVol, dco.CombH2OByWt);
            sw.WriteLine("<TR><TD>SO2 </TD><TD>                                {0:N2} &nbsp;&nbsp;&nbsp;&nbsp;                {1:N2}</TD></TR>", dco.CombSO2ByVol, dco.CombSO2ByWt);
            sw.WriteLine("<TR><TD>N2  </TD><TD>                                 {0:N2} &nbsp;&nbsp;&nbsp;&nbsp;                 {1:N2}</TD></TR>", dco.CombN2ByVol, dco.CombN2ByWt);
            sw.WriteLine("<TR><TD>O2  </TD><TD>                                 {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;                 {1:N2}</TD></TR>", dco.CombO2ByVol, dco.CombO2ByWt);
            sw.WriteLine("<TR><TD>SO3  </TD><TD>                               {0:N2}&nbsp;&nbsp;&nbsp;&nbsp;                 {1:N2}</TD></TR>", dco.CombSO3ByVol, dco.CombSO3ByWt);
            sw.WriteLine("<TR><TD>H2  </TD><TD>                                 {0:N2} &nbsp;&nbsp;&nbsp;&nbsp;                {1:N2}</TD></TR>", dco.CombH2ByVol, dco.CombH2ByWt);
            sw.WriteLine("<TR><TD>CO  </TD><TD>                                 {0:N2} &nbsp;&nbsp;&nbsp;&nbsp;                {1:N2}</TD></TR>", dco.CombCOByVol, dco.CombCOByWt);

        }

        /// <summary>
        /// Writes every economiser configuration row regardless of report type, unlike the text
        /// version.
        /// </summary>
        public void PrintEconomiserDetailsHtml()
        {
            sw.WriteLine("<TR><TD><B>Economiser Configuration Details:</B></TD></TR>");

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
            // Subheading line for the fin rows that follow; it carries no value cell.
            sw.WriteLine("<TR><TD>Fin/Gill details:");
            sw.WriteLine("<TR><TD>Fin Height                        </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinHeight);
            sw.WriteLine("<TR><TD>Fin Thickness                    </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinThk);            
            sw.WriteLine("<TR><TD>Fin Density                       </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinDensity);
            sw.WriteLine("<TR><TD>Fin Root diameter               </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinRootOD);
            sw.WriteLine("<TR><TD>Fin Unit Area                     </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinUnitArea);
            sw.WriteLine("<TR><TD>Fin Name                          </TD><TD>	 {0:N2}</TD></TR>", Input.FinName);
            // Trimmed and upper-cased, so " serrated" matches. The serration width row appears
            // only for serrated fins, and a null FinType throws here.
            if (Input.FinType.Trim().ToUpper()  == "SERRATED")
                sw.WriteLine("<TR><TD>Fin Serration Width                             </TD><TD>	 {0:N2}</TD></TR>", dco.InputFinSerrationWidth);
        }

        /// <summary>
        /// Sets the same three legend strings as UnitsDesc. RunHtml calls UnitsDesc rather than
        /// this method, so the HTML legend text actually comes from UnitsDesc.
        /// </summary>
        public void UnitsDescHtml()
        {
            // The match is exact and case-sensitive. Any value other than "MKS" or "SI", including
            // lower-case "mks", falls to the FPS legend.
            if (Input.Units.Equals("MKS"))
            {
                units1 = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; ";
                units2 = "HeatLoad- Kcal/hr; Press.Drop-mm of WC; Gas Mass Flow-kg/hr; GMV-Kg/s/m2";
                units3 = "Length/Dia = mm; Area-Sq.mt;Gas Nor Flow-Nm3/hr;Fouling-Hr.m2.degC/Kcal";
            }
            else if (Input.Units.Equals("SI"))
            {
                units1 = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg;";
                units2 = "HeatLoad- Watts; Press.Drop-mm of WC;Gas Mass Flow-kg/hr;GMV-Kg/s/m2";
                units3 = " Length/Dia = mm; Area-Sq.mt;Gas Nor Flow-Nm3/hr; Fouling-m2.degC/W";
            }
            else
            {
                units1 = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb;";
                units2 = "HeatLoad- BTU/hr; Press.Drop-In. of WC;Gas Mass Flow-Lb/hr;GMV-Lb/s/ft2";
                units3 = " Length/Dia = Ft/ In; Area-Sq.Ft;Gas Nor Flow-Scfm; Fouling-Hr.Ft2.degF/BTU";
            }
        }

        /// <summary>
        /// Writes all mechanical rows unconditionally. The text counterpart writes none of them
        /// unless the report type is "DETAILED".
        /// </summary>
        private void PrintMechanicalDesignDataHtml()
        {
            sw.WriteLine("<TR><TD><B>Mechanical Design Data:</B></TD></TR>");
            
            // Only numeric values are changed by N2; string values such as a code name print as
            // given.
            sw.WriteLine("<TR><TD>Code Name              </TD><TD>	 {0:N2}</TD></TR>", md.BlrCodeName);
            sw.WriteLine("<TR><TD></TD></TR>");
            sw.WriteLine("<TR><TD><B>Boiler Shell Diameter:</B></TD></TR>");
            sw.WriteLine("<TR><TD>No of Tubes               </TD><TD>	 {0:N2}</TD></TR>", md.NoOfTubes);
            sw.WriteLine("<TR><TD>Tube OD	                  </TD><TD>	 {0:N2}</TD></TR>", md.TubeOD);
            sw.WriteLine("<TR><TD>Tube Pitch              </TD><TD>	 {0:N2}</TD></TR>", md.TubePitch);
            sw.WriteLine("<TR><TD>Breathing Space             </TD><TD>	 {0:N2}</TD></TR>", md.BreathingSpace);
            sw.WriteLine("<TR><TD>(Between Tube Nest and Shell)");
            sw.WriteLine("<TR><TD>Boiler Type             </TD><TD>	 {0:N2}</TD></TR>", md.BoilerType);
            sw.WriteLine("<TR><TD>Shell Outer Tube Limit  </TD><TD>	 {0:N2}</TD></TR>", md.OTL);
            sw.WriteLine("<TR><TD>Shell ID                  </TD><TD>	 {0:N2}</TD></TR>", md.ShellID);            
            sw.WriteLine("<TR><TD></TD></TR>");
            sw.WriteLine("<TR><TD>Boiler Shell:");
            sw.WriteLine("<TR><TD>Shell Radius                </TD><TD>	 {0:N2}</TD></TR>", md.ShellIR);
            sw.WriteLine("<TR><TD>Shell Thickness             </TD><TD>	 {0:N2}</TD></TR>", md.ShellThickness);
            sw.WriteLine("<TR><TD>Corr. Allowance              </TD><TD>	 {0:N2}</TD></TR>", md.ShellCorrosionAllowance);
            sw.WriteLine("<TR><TD>Max. Perm Stress             </TD><TD>	 {0:N2}</TD></TR>", md.ShellPermissibleStress);
            sw.WriteLine("<TR><TD>Ligament Efficiency         </TD><TD>	 {0:N2}</TD></TR>", md.ShellLigament);
            sw.WriteLine("<TR><TD>Max Working Pressure  </TD><TD>	 {0:N2}</TD></TR>", md.ShellMaxWP);
            sw.WriteLine("<TR><TD></TD></TR>");
            sw.WriteLine("<TR><TD>Tubes Under External Pressure:");
            sw.WriteLine("<TR><TD>Tube OD                </TD><TD>	 {0:N2}</TD></TR>", md.TepOD);
            sw.WriteLine("<TR><TD>Tube Thickness             </TD><TD>	 {0:N2}</TD></TR>", md.TepThickness);
            sw.WriteLine("<TR><TD>Corr. Allowance              </TD><TD>	 {0:N2}</TD></TR>", md.TepCorrosionAllowance);
            sw.WriteLine("<TR><TD>Max. Perm Stress             </TD><TD>	 {0:N2}</TD></TR>", md.TepPermissibleStress);
            sw.WriteLine("<TR><TD>Max Working Pressure  </TD><TD>	 {0:N2}</TD></TR>", md.TepMaxWP);
            sw.WriteLine("<TR><TD></TD></TR>");

            sw.WriteLine("<TR><TD>Tubes with Internal Pressure:");
            sw.WriteLine("<TR><TD>Tube Outer Radius         </TD><TD>	 {0:N2}</TD></TR>", md.TipOR);
            sw.WriteLine("<TR><TD>Tube Thickness             </TD><TD>	 {0:N2}</TD></TR>", md.TipThickness);
            sw.WriteLine("<TR><TD>Corr. Allowance              </TD><TD>	 {0:N2}</TD></TR>", md.TipCorrosionAllowance);
            sw.WriteLine("<TR><TD>Max. Perm Stress             </TD><TD>	 {0:N2}</TD></TR>", md.TipPermissibleStress);
            sw.WriteLine("<TR><TD>Max Working Pressure  </TD><TD>	 {0:N2}</TD></TR>", md.TipMaxWP);
        }




        /// <summary>
        /// Writes the plain text form. Labels are padded with spaces and a tab before the colon so
        /// values line up in a fixed-width view. "DETAILED" in any case gives the full report and
        /// any other type a summary. An exception thrown while opening or writing ends the report
        /// at that point and shows a message box.
        /// </summary>
        public void Run(string ReportFile)
        {

            try
            {
                // As in RunHtml, opening errors are shown in a message box.
                sw = new System.IO.StreamWriter(ReportFile);
                // Text title banner written above the heading lines.
                sw.WriteLine("\t\t\tPredicted Performance Data");
                sw.WriteLine("\t\t\t__________________________");

                sw.WriteLine("**AlriMex - Fire Tube Boiler(Unfired)**");
                sw.WriteLine("Design Report");
                if (Input.CustomerName == "" || Input.CustomerName == "0")
                    sw.WriteLine("Customer :	");
                else
                    sw.WriteLine("Customer : " + Input.CustomerName);

                // The blank branch prints the label "Title:" while the filled branch prints
                // "Project:".
                if (Input.Title == "" || Input.Title == "0")
                    sw.WriteLine("Title:");
                else
                    sw.WriteLine("Project:	   " + Input.Title);

                // Write keeps the line open so the file path can be appended after the designer
                // name.
                if (Input.DesignedBy == "" || Input.DesignedBy == "0")
                    sw.Write("Designed by:	");
                else
                    sw.Write("Designed by: " + Input.DesignedBy);

                // Example: an empty designer and the path "report.txt" give "Designed by:", a tab,
                // then "File : report.txt" on a single line.
                sw.WriteLine("	 File : " + ReportFile);
                sw.WriteLine("_____________________________________________________________________");
                // As in the HTML form, the legend fields must be set before the next three writes.
                UnitsDesc();
                sw.WriteLine(units1);
                sw.WriteLine(units2);
                sw.WriteLine(units3);              
                sw.WriteLine("_____________________________________________________________________");
                sw.WriteLine("");
                
                // Same trimmed, upper-cased test as in RunHtml.
                if (Input.BoilerType.ToUpper().Trim() == "HOTWATERGENERATOR")
                {
                    sw.WriteLine("Hot Water Generator - Rating");
                    sw.WriteLine("--------------------------------");
                    sw.WriteLine("Water Flow                  	:	{0:N2}", dco.InputWaterFlow);
                    sw.WriteLine("Water Inlet Temperature     	:	{0:N2}", dco.InputWaterInletTemp);
                    sw.WriteLine("Water Outlet Temperature  	:	{0:N2}", dco.InputWaterOutletTemp);
                    sw.WriteLine("Water Pressure              	:	{0:N2}", dco.InputWaterPressure);

                }
                else
                {
                    sw.WriteLine("Boiler Rating");
                    sw.WriteLine("---------------");
                    sw.WriteLine("Steam Generation            	:	   {0:N2}", dco.InputStmCapacity);
                    sw.WriteLine("Steam Pressure(g)           	:	   {0:N2}", dco.InputStmPressure);
                    sw.WriteLine("Steam Saturation Temp   	:	   {0:N2}", dco.StmStmSatTemp);
                    sw.WriteLine("Water Inlet Temperature 	:	   {0:N2}", dco.InputWaterInletTemp);
                    sw.WriteLine("BlowDown Loss(%)            	:	   {0:N2}", dco.InputBlowDownLoss);
                }


                // The unit is appended to this line. If the index is neither 0 nor 1, the line
                // ends with no unit.
                sw.Write("Gas Flow                       	:	   {0:N2}", Input.GasFlowValue);
                // Metric suffixes apply to any unit system other than exactly "FPS".
                if (Input.Units != "FPS" && Input.GasFlowUnitsIndex == 0)
                    sw.WriteLine("     NM3/Hr");
                else if (Input.Units != "FPS" && Input.GasFlowUnitsIndex == 1)
                    sw.WriteLine("     Kg/Hr");

                // Example: Units "SI" with index 0 writes "NM3/Hr" above, and none of these
                // branches match. Index 2 with any units skips all four suffixes and reaches the
                // last branch, which ends the line.
                if (Input.Units == "FPS" && Input.GasFlowUnitsIndex == 0)
                    sw.WriteLine("    SCFM");
                else if (Input.Units == "FPS" && Input.GasFlowUnitsIndex == 1)
                    sw.WriteLine("    Lb/Hr");
                else if (Input.GasFlowUnitsIndex != 0 && Input.GasFlowUnitsIndex != 1)
                    sw.WriteLine();

                sw.WriteLine("Gas Inlet Temp             	:	   {0:N2}", dco.InputGasInletTemp);
                sw.WriteLine("Gas Outlet Temp             	:	   {0:N2}", dco.InputGasOutletTemp);
                

                // Same order as the HTML pipeline. In the summary form, boiler, performance and
                // economiser configuration shrink to their first rows and combustion and
                // mechanical data vanish, while economiser performance stays complete.
                PrintBoilerDetails();

                // Both economiser calls share this test, so configuration and performance appear
                // together or not at all.
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    PrintEconomiserDetails();

                PrintPerformanceDetails();
                // print economiser performance

                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                    EconomiserPerformance();

                PrintCombustionDetails();

                PrintMechanicalDesignData();

                sw.WriteLine("");
                // End-of-report marker, written only when every section has completed without an
                // exception.
                sw.WriteLine("                       ----------------------------x-----------------------------");
            }
            
            catch (System.IO.DirectoryNotFoundException eDir)
            {
                System.Windows.Forms.MessageBox.Show(eDir.Message, "Directory not Found. Check for PRINOTRA directory", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Error opening file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            

            finally
            {
                // Closing flushes buffered text, so the partial output of a failed run remains in
                // the file.
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Tube OD and thickness are always written; the remaining geometry rows need ReportType
        /// "DETAILED".
        /// </summary>
        public void PrintBoilerDetails()
        {

            sw.WriteLine("Boiler Details:");
            sw.WriteLine("----------------");
                
            sw.WriteLine("Tube OD                             	:	 {0:N2}", dco.prinotraTubeOD);
            sw.WriteLine("Tube Thickness                  	:	 {0:N2}", dco.prinotraTubeThk);

            // Compared through ToUpper, so "detailed" also qualifies; any other value gives the
            // short form.
            if (ReportType.ToUpper() == "DETAILED")
            {
             sw.WriteLine("Tube Length Per Pass     	:	 {0:N2}", dco.prinotraTubeLengthPerPass);
             sw.WriteLine("Tube Nos                            	:	 {0:N2}", dco.prinotraNoOfTubes);
             sw.WriteLine("No Of Gas Passes            	:	 {0:N2}", dco.InputGasPasses);
             sw.WriteLine("Ferrules                    	:	 {0:N2}", Input.Ferrules);

             // Not trimmed, so "PRESENT " with a trailing space does not match and the thickness
             // row is left out.
             if (Input.Ferrules.ToUpper() == "PRESENT")
                    sw.WriteLine("Ferrule Thickness    	:	 {0:N2}", dco.InputFerruleThk);
            }
        }

        /// <summary>
        /// The first seven rows appear in both report types. Gas flow, mass velocity, fouling and
        /// metal temperature appear only in the detailed form.
        /// </summary>
        public void PrintPerformanceDetails()
        {
            sw.WriteLine("Performance Details:");
            sw.WriteLine("-------------------------");
            
            // E3 example: 2500000 prints as "2.500E+006".
            sw.WriteLine("Total Heat Load                	:	 {0:E3}", dco.prinotraTotalHeatLoad);
            sw.WriteLine("Boiler Heat Load               	:	 {0:E3}", dco.prinotraHeatLoadPRINOTRA);
            sw.WriteLine("Economiser Heat Load       	:	 {0:E3}", dco.prinotraHeatLoadEcon);
            sw.WriteLine("Boiler Heating Surface Area 	:	 {0:N2}", dco.TotalHSA);
            sw.WriteLine("Pressure Drop                    	:	 {0:N2}", dco.PressureDrop);
            sw.WriteLine("Ferrules                    	:	 {0:N2}", Input.Ferrules);
            sw.WriteLine("Radiation Losses                	:	 {0:N2}", dco.InputRadiationLoss);

            if (ReportType.ToUpper() == "DETAILED")
                {
                sw.WriteLine("Gas Mass Flow                   	:	 {0:N2}", dco.InputGasFlow);

                sw.WriteLine("Gas Mass Velocity              	:	 {0:N2}", dco.prinotraGasMassVelocity);
                
                // N5 keeps small fouling factors visible, where N2 would round 0.0002 to "0.00".
                sw.WriteLine("Tube Inside Fouling             	:	 {0:N5}", dco.InputInsideFoulingWG);
                sw.WriteLine("Tube outside Fouling           	:	 {0:N5}", dco.InputOutsideFoulingWG);
                sw.WriteLine("Design Metal Temperatures:");
                sw.WriteLine("---------------------------");
                sw.WriteLine("Tube Metal Temperature	:	 {0:N2}	", dco.prinotraMetalTemp);

                // Blank line written only in the detailed form, separating metal temperature from
                // the next section.
                sw.WriteLine();
            }

        }

        /// <summary>
        /// Has no ReportType check, so summary and detailed reports both carry the full economiser
        /// performance block when an economiser is selected.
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



        }

        /// <summary>
        /// In the summary form nothing is written at all, including the gas name.
        /// </summary>
        public void PrintCombustionDetails()
        {

            if (ReportType.ToUpper() == "DETAILED")
            {
                sw.WriteLine("Gas Name                         	:	 {0}", Input.GasSource);
                sw.WriteLine("Gas Composition            %Volume          %Weight");
                // Columns are aligned with spaces only, so alignment holds only while the
                // formatted numbers have equal width; "5.10" beside "12.34" shifts the second
                // column by one character.
                sw.WriteLine("CO2                                 {0:N2}                {1:N2}"	,dco.CombCO2ByVol, dco.CombCO2ByWt);
                sw.WriteLine("H2O                                 {0:N2}                {1:N2}"	,dco.CombH2OByVol, dco.CombH2OByWt);
                sw.WriteLine("SO2                                 {0:N2}                {1:N2}"	,dco.CombSO2ByVol, dco.CombSO2ByWt);
                sw.WriteLine("N2                                   {0:N2}                 {1:N2}"	,dco.CombN2ByVol, dco.CombN2ByWt);
                sw.WriteLine("O2                                   {0:N2}                {1:N2}"	,dco.CombO2ByVol, dco.CombO2ByWt);
                sw.WriteLine("SO3                                 {0:N2}                {1:N2}"	,dco.CombSO3ByVol, dco.CombSO3ByWt);
                sw.WriteLine("H2                                   {0:N2}                {1:N2}"	,dco.CombH2ByVol, dco.CombH2ByWt);
                sw.WriteLine("CO                                   {0:N2}                {1:N2}"	,dco.CombCOByVol, dco.CombCOByWt);

                // Two blank lines separate the combustion block from the mechanical data that
                // follows.
                sw.WriteLine();
                sw.WriteLine();
            }

        }

        /// <summary>
        /// Type, pitch type, tube OD and thickness always appear. Dimensions, passes, duct and fin
        /// data appear only in the detailed form.
        /// </summary>
        public void PrintEconomiserDetails()
        {

            sw.WriteLine("Economiser Configuration Details:");
            sw.WriteLine("----------------");
            sw.WriteLine("Economiser Type              	:	 {0:N2}", Input.EconomiserType);
            sw.WriteLine("Pitch Type                      	:	 {0:N2}", dco.EconPitchType);
            sw.WriteLine("Tube OD                         	:	 {0:N2}", dco.EconTubeOD);
            sw.WriteLine("Tube Thickness                	:	 {0:N2}", dco.EconTubeThk);

            if (ReportType.ToUpper() == "DETAILED")
            {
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
                // Same trimmed, upper-cased serrated test as the HTML writer.
                if(Input.FinType.Trim().ToUpper() == "SERRATED")
                    sw.WriteLine("Fin Serration Width                             	:	 {0:N2}", dco.InputFinSerrationWidth);
            }            
        }


        /// <summary>
        /// Fills units1 to units3 from the unit system. Example: "SI" gives the Watts legend, while
        /// "mks" falls to the FPS legend. A null Units throws here, inside the pipeline's try, so
        /// it ends the report with a message box.
        /// </summary>
        public void UnitsDesc()
        {
            if (Input.Units.Equals("MKS"))
            {
                units1 = "MKS Units: Stm Cap-Kg/hr; Stm Press-Kg/Cm2; Temp-degC; Cal.Val-Kcal/Kg; ";
                units2 = "HeatLoad- Kcal/hr; Press.Drop-mm of WC; Gas Mass Flow-kg/hr; GMV-Kg/s/m2";
                units3 = "Length/Dia = mm; Area-Sq.mt;Gas Nor Flow-Nm3/hr;Fouling-Hr.m2.degC/Kcal";
            }
            else if (Input.Units.Equals("SI"))
            {
                units1 = "SI Units: Stm Cap-Kg/hr; Stm Press-N/mm2; Temp-degC; Cal.Val-Kj/kg;";
                units2 = "HeatLoad- Watts; Press.Drop-mm of WC;Gas Mass Flow-kg/hr;GMV-Kg/s/m2";
                units3 = " Length/Dia = mm; Area-Sq.mt;Gas Nor Flow-Nm3/hr; Fouling-m2.degC/W";
            }
            else
            {
                units1 = "FPS Units: Stm Cap-Lb/hr; Stm Press-PSI; Temp-degF; Cal.Val-BTU/Lb;";
                units2 = "HeatLoad- BTU/hr; Press.Drop-In. of WC;Gas Mass Flow-Lb/hr;GMV-Lb/s/ft2";
                units3 = " Length/Dia = Ft/ In; Area-Sq.Ft;Gas Nor Flow-Scfm; Fouling-Hr.Ft2.degF/BTU";
            }
        }

        /// <summary>
        /// Writes nothing unless ReportType is "DETAILED" in any case. When it does write, the list
        /// matches the HTML version row for row.
        /// </summary>
        private void PrintMechanicalDesignData()
        {
           if (ReportType.ToUpper() == "DETAILED")
            {
                sw.WriteLine("Mechanical Design Data:");
                sw.WriteLine("----------------------------------");
                
                sw.WriteLine("Code Name              	:	 {0:N2}", md.BlrCodeName);
                sw.WriteLine("");
                sw.WriteLine("Boiler Shell Diameter:");
                sw.WriteLine("No of Tubes               	:	 {0:N2}", md.NoOfTubes);
                sw.WriteLine("Tube OD	                  	:	 {0:N2}", md.TubeOD);
                sw.WriteLine("Tube Pitch              	:	 {0:N2}", md.TubePitch);
                sw.WriteLine("Breathing Space             	:	 {0:N2}", md.BreathingSpace);
                sw.WriteLine("(Between Tube Nest and Shell)");
                sw.WriteLine("Boiler Type             	:	 {0:N2}", md.BoilerType);
                sw.WriteLine("Shell Outer Tube Limit  	:	 {0:N2}", md.OTL);
                sw.WriteLine("Shell ID                  	:	 {0:N2}", md.ShellID);            
                sw.WriteLine("");
                sw.WriteLine("Boiler Shell:");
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
