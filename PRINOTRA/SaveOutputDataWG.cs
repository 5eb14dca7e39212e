/*
 * Saves one boiler design to an XML file in a single pass, all from the constructor. InputData
 * supplies the title, rating, gas, efficiency and fin values, and HRFTB supplies the fire-tube
 * geometry. EconomiserWG is read only for economiser recovery. MechanicalDesignForm supplies the
 * current text of its controls. Every start call is matched by an end call in strict nesting order
 * under one INPUT-HRFTB root. Failures are caught and shown in a message box rather than thrown,
 * so the caller cannot tell whether the save succeeded.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace PRINOTRA
{
    //This Class writes all Calc results to XML File
    //No methods it has only constructor
    public class SaveOutputDataWG
    {

        /// <summary>
        /// Writes the whole design in one pass when constructed. The element order and names below
        /// are the file layout, so a reader of this file depends on them staying the same. Input,
        /// prinotra and MD are always read; Econ is read only when heat recovery is ECONOMISER or BOTH,
        /// so it may be null otherwise.
        /// </summary>
        public SaveOutputDataWG(string InputFile, InputData Input, HRFTB prinotra, EconomiserWG Econ,
                  MechanicalDesignForm MD)
        {
            // Console banner for tracing only; it does not affect the file.
            Console.WriteLine("***************** Save op data *******************");

            // Starts as null so the finally block can tell whether the writer was ever created; if
            // the constructor below throws, for example on a missing directory, it stays null and
            // Close is skipped.
            XmlTextWriter myXmlTextWriter = null;
            try
            {
                //opens the xml file for writing
                myXmlTextWriter = new XmlTextWriter(InputFile, null);
                //Creates the xml
                myXmlTextWriter.Formatting = Formatting.Indented;
                // Writes the XML declaration; it has to come before the first element or the
                // writer throws an InvalidOperationException.
                myXmlTextWriter.WriteStartDocument();
                // Root element for the whole design; no explicit end call for it appears below,
                // because WriteEndDocument closes it.
                myXmlTextWriter.WriteStartElement("INPUT-HRFTB");//INPUT-HRFTB node started
                myXmlTextWriter.WriteElementString("TITLE", Input.Title); //title added
                myXmlTextWriter.WriteElementString("DESIGNEDBY", Input.DesignedBy); //designed by added
                myXmlTextWriter.WriteElementString("CUSTOMERNAME", Input.CustomerName);
                myXmlTextWriter.WriteElementString("UNITS", Input.Units); //units added
                // ToUpper throws a NullReferenceException when BoilerType is null; the general
                // catch then shows it under the "Error opening file" caption, and the file is left
                // partly written.
                myXmlTextWriter.WriteElementString("BOILERTYPE", Input.BoilerType.ToUpper()); //BOILERTYPE added
                // Attributes must be written straight after WriteStartElement and before any child
                // element or text; BOILERRATING therefore holds only attributes.
                myXmlTextWriter.WriteStartElement("BOILERRATING"); //BOILERRATING node started
                myXmlTextWriter.WriteAttributeString("PRESSURE",
                    Input.StmPressure.ToString()); //PRESSURE attribute added
                myXmlTextWriter.WriteAttributeString("WATERINLETTEMP",
                    Input.WaterInletTemp.ToString()); //WATERINLETTEMP attribute written
                myXmlTextWriter.WriteAttributeString("BET",
                    Input.BET.ToString()); //BET attribute written
                myXmlTextWriter.WriteAttributeString("HEATRECOVERY",
                    Input.HeatRecovery.ToUpper()); //HEATRECOVERY attribute added
                myXmlTextWriter.WriteAttributeString("GASPASSES",
                    Input.GasPasses.ToUpper()); //GASPASSES attribute added
                myXmlTextWriter.WriteAttributeString("FERRULES",
                    Input.Ferrules.ToUpper()); //FERRULES attribute added
                myXmlTextWriter.WriteAttributeString("FERRULETHK",
                    Input.FerruleThk.ToString()); //FERRULETHK attribute added
                myXmlTextWriter.WriteAttributeString("BLOWDOWNLOSS",
                    Input.BlowDownLoss.ToString()); //BLOWDOWNLOSS attribute added
                // Closes BOILERRATING so that HOTWATERGENERATOR becomes its sibling rather than
                // its child.
                myXmlTextWriter.WriteEndElement(); //BOILERRATING node eded

                myXmlTextWriter.WriteStartElement("HOTWATERGENERATOR"); //HOTWATERGENERATOR node started
                myXmlTextWriter.WriteAttributeString("WATERPRESSURE",
                    Input.WaterPressure.ToString()); //WATERPRESSURE attribute written
                myXmlTextWriter.WriteAttributeString("WATEROUTLETTEMP",
                    Input.WaterOutletTemp.ToString()); //WATEROUTLETTEMP attribute written
                myXmlTextWriter.WriteEndElement(); //HOTWATERGENERATOR node ended


                // EFFICIENCY carries only the radiation loss; blowdown loss was already stored on
                // BOILERRATING.
                myXmlTextWriter.WriteStartElement("EFFICIENCY"); //EFFICIENCY node started
                myXmlTextWriter.WriteAttributeString("RADIATIONLOSS",
                    Input.RadiationLoss.ToString()); //RADIATIONLOSS attribute written
                myXmlTextWriter.WriteEndElement(); //EFFICIENCY node ended


                // GAS wraps three children in this order: the GASSOURCE text element, COMPOSITION
                // and PARAMETERS.
                myXmlTextWriter.WriteStartElement("GAS"); //GAS node started
                myXmlTextWriter.WriteElementString("GASSOURCE",
                    Input.GasSource); //GASSOURCE node added
                myXmlTextWriter.WriteStartElement("COMPOSITION"); //COMPOSITION node started
                myXmlTextWriter.WriteAttributeString("TYPE",
                    Input.GasCompositionType); //GAS composition type added
                // Any value that does not trim and upper-case to WEIGHT takes the by-volume
                // branch, including a blank one. For example, " weight " becomes "WEIGHT" and
                // selects the by-weight values, while "Volume" or "" selects the by-volume ones.
                if (Input.GasCompositionType.Trim().ToUpper() != "WEIGHT")
                {
                    // Both branches write the same eight attribute names, so the TYPE attribute is
                    // the only record of which basis the numbers are on.
                    myXmlTextWriter.WriteAttributeString("SO2",
                        Input.WGSO2ByVol.ToString()); //SO2 attribute written

                    myXmlTextWriter.WriteAttributeString("SO3",
                        Input.WGSO3ByVol.ToString()); //SO3 attribute
                    myXmlTextWriter.WriteAttributeString("O2",
                        Input.WGO2ByVol.ToString()); //O2 attribute written
                    myXmlTextWriter.WriteAttributeString("N2",
                        Input.WGN2ByVol.ToString()); //N2 attribute written
                    myXmlTextWriter.WriteAttributeString("H2O",
                        Input.WGH2OByVol.ToString()); //H2O attribute written
                    myXmlTextWriter.WriteAttributeString("CO",
                        Input.WGCOByVol.ToString()); //CO attribute written
                    myXmlTextWriter.WriteAttributeString("CO2",
                        Input.WGCO2ByVol.ToString()); //CO2 attribute written
                    myXmlTextWriter.WriteAttributeString("H2",
                        Input.WGH2ByVol.ToString()); //H2 attribute written
                }
                else
                {
                    // By-weight figures from the same InputData object replace the by-volume ones,
                    // with identical attribute names and order.
                    myXmlTextWriter.WriteAttributeString("SO2",
                        Input.WGSO2ByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("SO3",
                        Input.WGSO3ByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("O2",
                        Input.WGO2ByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("N2",
                        Input.WGN2ByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("H2O",
                        Input.WGH2OByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("CO",
                        Input.WGCOByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("CO2",
                        Input.WGCO2ByWt.ToString());
                    myXmlTextWriter.WriteAttributeString("H2",
                        Input.WGH2ByWt.ToString());
                }
                // The inside and outside fouling values are written after the branch, so they
                // appear on COMPOSITION whichever basis was chosen.
                myXmlTextWriter.WriteAttributeString("RI",
                    Input.InsideFoulingWG.ToString());
                myXmlTextWriter.WriteAttributeString("RO",
                    Input.OutsideFoulingWG.ToString());
                myXmlTextWriter.WriteEndElement(); //COMPOSITION node ended
                // COMPOSITION has just been closed, so PARAMETERS is its sibling inside GAS.
                myXmlTextWriter.WriteStartElement("PARAMETERS"); //PARAMETERS node started
                myXmlTextWriter.WriteAttributeString("FLOWVALUE",
                    Input.GasFlowValue.ToString()); //FLOWVALUE attribute written
                myXmlTextWriter.WriteAttributeString("FLOW",
                    Input.GasFlow.ToString()); //FLOW attribute written
                myXmlTextWriter.WriteAttributeString("GASFLOWUNITSINDEX",
                    Input.GasFlowUnitsIndex.ToString()); //GASFLOWUNITSINDEX attribute written
                myXmlTextWriter.WriteAttributeString("INLETTEMP",
                    Input.GasInletTemp.ToString()); //INLETTEMP attribute written
                myXmlTextWriter.WriteAttributeString("OUTLETTEMP",
                    Input.GasOutletTemp.ToString()); //OUTLETTEMP attribute written
                myXmlTextWriter.WriteEndElement(); //PARAMETERS node ended
                // Closes GAS; the next element, BOILER, sits directly under the root.
                myXmlTextWriter.WriteEndElement(); //GAS node ended

                // Fire-tube geometry taken from the HRFTB object. The SHELLDIA section later
                // stores tube count and outside diameter again, read from form text, and nothing
                // here keeps the two in step.
                myXmlTextWriter.WriteStartElement("BOILER"); //BOILER node started

                myXmlTextWriter.WriteAttributeString("NOOFTUBES",
                     prinotra.NoOfTubes.ToString()); //NOOFTUBES attribute written
                myXmlTextWriter.WriteAttributeString("TUBEOD",
                    prinotra.TubeOD.ToString());
                myXmlTextWriter.WriteAttributeString("TUBELENGTH",
                    prinotra.TubeLength.ToString());
                myXmlTextWriter.WriteAttributeString("TUBETHK",
                    prinotra.TubeThk.ToString()); //TUBETHK attribute written
                myXmlTextWriter.WriteEndElement(); //BOILER node ended
                // Matches after upper-casing and trimming, so "Economiser" and " both " both
                // qualify. Any other value skips both economiser sections and never reads Econ,
                // which is why Econ may be null in that case; if it is null when this test passes,
                // the first Econ access throws and the general catch handles it.
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" ||
                            Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                {
                    // Economiser geometry from the EconomiserWG object. The water pass counts are
                    // stored as total, counter and parallel, each read from its own property with
                    // no arithmetic here.
                    myXmlTextWriter.WriteStartElement("ECONOMISER");
                    myXmlTextWriter.WriteAttributeString("PITCHTYPE",
                        Econ.PitchType.ToUpper()); //PITCHTYPE attribute written
                    myXmlTextWriter.WriteAttributeString("TUBEOD",
                        Econ.TubeOD.ToString()); //TUBEOD attribute written
                    myXmlTextWriter.WriteAttributeString("TUBETHK",
                        Econ.TubeThk.ToString()); //TUBETHK attribute written
                    myXmlTextWriter.WriteAttributeString("TUBELENGTH",
                        Econ.TubeLength.ToString()); //TUBELENGTH attribute written
                    myXmlTextWriter.WriteAttributeString("ST",
                        Econ.St.ToString()); //ST attribute written
                    // ST and SL are copied from Econ.St and Econ.Sl, in that order, next to the
                    // tube count wide and the row count deep.
                    myXmlTextWriter.WriteAttributeString("SL",
                        Econ.Sl.ToString());
                    myXmlTextWriter.WriteAttributeString("WIDE",
                        Econ.NoOfTubesWide.ToString());
                    myXmlTextWriter.WriteAttributeString("DEEP",
                        Econ.NoOfRowsDeep.ToString());
                    myXmlTextWriter.WriteAttributeString("GASPASSES",
                        Econ.NoOfGasPasses.ToString());
                    myXmlTextWriter.WriteAttributeString("WATERPASSESTOTAL",
                        Econ.NoOfWaterPassesTotal.ToString());
                    myXmlTextWriter.WriteAttributeString("WATERPASSESCOUNTER",
                        Econ.NoOfWaterPassesCounter.ToString());
                    myXmlTextWriter.WriteAttributeString("WATERPASSESPARALLEL",
                        Econ.NoOfWaterPassesParallel.ToString());
                    myXmlTextWriter.WriteAttributeString("DUCTWIDTH",
                        Econ.DuctWidth.ToString());
                    myXmlTextWriter.WriteAttributeString("DUCTLENGTH",
                        Econ.DuctLength.ToString());

                    // Closes ECONOMISER before ECONTUBETYPE starts, so the two are siblings under
                    // the root.
                    myXmlTextWriter.WriteEndElement();


                    // The fin and tube-type data come from InputData, not from Econ, although they
                    // are written only inside the economiser branch.
                    myXmlTextWriter.WriteStartElement("ECONTUBETYPE");
                    myXmlTextWriter.WriteAttributeString("ECONOMISERTYPE",
                        Input.EconomiserType.ToUpper()); //economizer type written
                    myXmlTextWriter.WriteAttributeString("FINHEIGHT",
                        Input.FinHeight.ToString()); //FinHeight attribute written
                    myXmlTextWriter.WriteAttributeString("FINTHK",
                        Input.FinThk.ToString()); //FinThk attribute written
                    myXmlTextWriter.WriteAttributeString("FINDENSITY",
                        Input.FinDensity.ToString()); //FinDensity attribute written
                    myXmlTextWriter.WriteAttributeString("FINROOTOD",
                        Input.FinRootOD.ToString()); //FinRootOD attribute written
                    myXmlTextWriter.WriteAttributeString("FINTUBEOD",
                       Input.FinTubeOD.ToString()); //FinTubeOD attribute written
                    myXmlTextWriter.WriteAttributeString("FINUNITAREA",
                       Input.FinUnitArea.ToString()); //FinUnitArea attribute written
                    myXmlTextWriter.WriteAttributeString("FINSERRATIONWIDTH",
                       Input.FinSerrationWidth.ToString()); //FinSerrationWidth attribute written
                    // FINNAME and FINTYPE are passed as strings without ToUpper, so they are
                    // stored in whatever case was entered.
                    myXmlTextWriter.WriteAttributeString("FINNAME",
                       Input.FinName); //FinName attribute written
                    myXmlTextWriter.WriteAttributeString("FINTYPE",
                       Input.FinType); //FinType attribute written
                    myXmlTextWriter.WriteEndElement();


                    // Echoes the fin values to the console for tracing; the file content is not
                    // affected.
                    Console.WriteLine(Input.EconomiserType + "-" + Input.FinHeight + "-" +
                    Input.FinThk + "-" + Input.FinDensity);

                    Console.WriteLine(Input.FinRootOD + "-" + Input.FinTubeOD + "-" +
                    Input.FinUnitArea + "-" + Input.FinSerrationWidth + "-" + Input.FinName + "-" + Input.FinType);


                }

                // BOILERCODE stays open across the four mechanical-design sections that follow and
                // is closed by the bare WriteEndElement after SHELLDIA.
                myXmlTextWriter.WriteStartElement("BOILERCODE");  //BOILERCODE node started
                // Values from the mechanical design form are the raw Text of its controls, written
                // verbatim without parsing. Whatever the form shows at save time is what gets
                // stored, including empty text.
                myXmlTextWriter.WriteElementString("CODENAME",
                    MD.CbSelectCode.Text);


                // The shell section keeps the maximum working pressure label value together with
                // the stress, thickness, corrosion allowance, IR and ligament entries it sits
                // beside on the form.
                myXmlTextWriter.WriteStartElement("SHELLTHICKNESS");
                myXmlTextWriter.WriteAttributeString("MAXWP",
                    MD.LblShellMaxWPVal.Text);
                myXmlTextWriter.WriteAttributeString("PERMISSIBLESTRESS",
                    MD.TbShellPermissibleStress.Text);
                myXmlTextWriter.WriteAttributeString("THICKNESS",
                    MD.TbShellThickness.Text);
                myXmlTextWriter.WriteAttributeString("CORROSIONALLOWANCE",
                    MD.TbShellCorrosionAllowance.Text);
                myXmlTextWriter.WriteAttributeString("IR",
                    MD.TbShellIR.Text);
                myXmlTextWriter.WriteAttributeString("LIGAMENT",
                   MD.TbShellLigament.Text);
                myXmlTextWriter.WriteEndElement();

                // External-pressure tube section; its last attribute is OD, whereas the
                // internal-pressure section uses OR in that position.
                myXmlTextWriter.WriteStartElement("TUBESEXTERNALPRESSURE");
                myXmlTextWriter.WriteAttributeString("MAXWP",
                    MD.LblTepMaxWPVal.Text);
                myXmlTextWriter.WriteAttributeString("PERMISSIBLESTRESS",
                    MD.TbTepPermissibleStress.Text);
                myXmlTextWriter.WriteAttributeString("THICKNESS",
                    MD.TbTepThickness.Text);
                myXmlTextWriter.WriteAttributeString("CORROSIONALLOWANCE",
                    MD.TbTepCorrosionAllowance.Text);
                myXmlTextWriter.WriteAttributeString("OD",
                    MD.TbTepOD.Text);
                myXmlTextWriter.WriteEndElement();

                // Internal-pressure tube section; it has the same first four attribute names as
                // the external-pressure one, so the element name is what tells them apart.
                myXmlTextWriter.WriteStartElement("TUBESINTERNALPRESSURE");
                myXmlTextWriter.WriteAttributeString("MAXWP",
                    MD.LblTipMaxWPVal.Text);
                myXmlTextWriter.WriteAttributeString("PERMISSIBLESTRESS",
                    MD.TbTipPermissibleStress.Text);
                myXmlTextWriter.WriteAttributeString("THICKNESS",
                    MD.TbTipThickness.Text);
                myXmlTextWriter.WriteAttributeString("CORROSIONALLOWANCE",
                    MD.TbTipCorrosionAllowance.Text);
                myXmlTextWriter.WriteAttributeString("OR",
                    MD.TbTipOR.Text);
                myXmlTextWriter.WriteEndElement();

                // SHELLDIA takes tube count, outside diameter, pitch, breathing space, pitch type,
                // boiler type and steam space percentage from the form's controls.
                myXmlTextWriter.WriteStartElement("SHELLDIA");
                myXmlTextWriter.WriteAttributeString("NOOFTUBES",
                    MD.TbNoOfTubes.Text);
                myXmlTextWriter.WriteAttributeString("TUBEOD",
                    MD.TbTubeOD.Text);
                myXmlTextWriter.WriteAttributeString("TUBEPITCH",
                    MD.TbTubePitch.Text);
                myXmlTextWriter.WriteAttributeString("BREATHINGSPACE",
                    MD.TbBreathingSpace.Text);
                myXmlTextWriter.WriteAttributeString("PITCHTYPE",
                    MD.CbPitchType.Text);
                myXmlTextWriter.WriteAttributeString("BOILERTYPE",
                    MD.CbBoilerType.Text);
                myXmlTextWriter.WriteAttributeString("STEAMSPACE",
                    MD.TbSteamSpacePercent.Text);
                myXmlTextWriter.WriteEndElement();


                // Ends BOILERCODE, not the root: the four sections above were each closed
                // separately.
                myXmlTextWriter.WriteEndElement();

                // Closes any element still open, here INPUT-HRFTB, and completes the document.
                myXmlTextWriter.WriteEndDocument();
                // Flush pushes buffered output to the file before Close releases the handle; on
                // success the finally block then calls Close a second time.
                myXmlTextWriter.Flush();
                myXmlTextWriter.Close();
            }

            catch (DirectoryNotFoundException ex)
            {
                // Must come before the general catch because it is the more specific exception.
                // The exception message becomes the body and the hint becomes the caption. Any
                // part already written stays in the file, since the writer is created before the
                // failure can occur only on the path.
                MessageBox.Show(ex.Message, "Directory not Found. Check for PRINOTRA\\xmlUnFired directory", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception e)
            {
                // Catches every other failure, such as access denied or a null value, whether it
                // happened while opening or while writing. The caption says "Error opening file"
                // in both cases.
                MessageBox.Show(e.Message, "Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path so that the file handle is released even after an exception
                // part-way through the write.
                if (myXmlTextWriter != null)
                    myXmlTextWriter.Close();
            }
        }

    }
}
