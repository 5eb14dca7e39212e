/*
 * Serializes one boiler design, gathered from an InputData object, the Furnace, three tube-pass
 * objects, an Economiser and the mechanical-design form, into an indented XML file at the given
 * path. All the work runs inside the constructor, so creating a SaveOutputData instance is the
 * save itself. Elements are streamed in a fixed order, and each WriteStartElement is closed before
 * its parent is closed. Two branches change the file's shape: the fuel type picks which
 * composition attributes appear, and the heat-recovery setting decides whether the economiser
 * elements appear at all. Exceptions raised while writing are shown in a message box instead of
 * being thrown to the caller.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace PRINOTRA
{
	/// <summary>
	/// Writes one boiler design to an XML file with root INPUT-PRINOTRA. The element and attribute names
	/// here must match the ones the loading code reads, because XML names are case-sensitive.
	/// </summary>
	public class SaveOutputData
	{
		/// <summary>
		/// Writes the file while the object is being built. Econ is only read when HeatRecovery is
		/// ECONOMISER or BOTH, so in other cases it is never dereferenced. The string properties
		/// that are trimmed or upper-cased (BoilerType, FuelType, HeatRecovery, and the economiser
		/// strings when that branch runs) must be non-null; a null one raises
		/// NullReferenceException, which the general catch below reports.
		/// </summary>
		public SaveOutputData(string InputFile, InputData Input, Furnace Furn, SecondPass Sec, ThirdPass Third, FourthPass Fourth, Economiser Econ, MechanicalDesignForm MD) 
		{
			// Console trace marking the start of a save; it has no effect on the file.
			Console.WriteLine ("***************** Save op data *******************");
			// Starts as null so the finally block can tell whether the writer was ever created
			// before it tries to close it.
			XmlTextWriter OutputXML = null;
            try
            {
                // Creates the file at InputFile, replacing any existing file. A missing folder
                // throws DirectoryNotFoundException here, which the first catch handles. A null
                // encoding makes the writer use UTF-8 and leave the encoding attribute out of the
                // XML declaration.
                OutputXML = new XmlTextWriter(InputFile, null);
                OutputXML.Formatting = Formatting.Indented;
                // Emits the XML declaration; it must come before the root element.
                OutputXML.WriteStartDocument();
                OutputXML.WriteStartElement("INPUT-PRINOTRA");

                OutputXML.WriteElementString("TITLE", Input.Title);
                OutputXML.WriteElementString("DESIGNEDBY", Input.DesignedBy);
                OutputXML.WriteElementString("CUSTOMERNAME", Input.CustomerName);
                OutputXML.WriteElementString("UNITS", Input.Units);
                OutputXML.WriteElementString("BOILERTYPE", Input.BoilerType.ToUpper());
                
                // Every attribute of an element must be written before that element gets any child
                // content, otherwise the writer throws InvalidOperationException. For that reason
                // each group below writes all its attributes right after its WriteStartElement.
                OutputXML.WriteStartElement("BOILERRATING");
                OutputXML.WriteAttributeString("CAPACITY", Input.StmCapacity.ToString());
                OutputXML.WriteAttributeString("TYPE", Input.StmCapType.ToString());
                OutputXML.WriteAttributeString("PRESSURE", Input.StmPressure.ToString());
                OutputXML.WriteAttributeString("STMTEMP", Input.StmTemp.ToString());
                OutputXML.WriteAttributeString("WATERINLETTEMP", Input.WaterInletTemp.ToString());
                OutputXML.WriteAttributeString("BET", Input.BET.ToString());
                OutputXML.WriteAttributeString("HEATRECOVERY", Input.HeatRecovery.ToString());
                // GasPasses is passed without ToString because WriteAttributeString takes a
                // string; FuelComposition, MoistureInFuel, FinName and FinType are written the
                // same way.
                OutputXML.WriteAttributeString("GASPASSES", Input.GasPasses);
                OutputXML.WriteEndElement(); //boiler rating

                OutputXML.WriteElementString("STMCAPACITYFULLLOAD", Input.StmCapacityFullLoad.ToString());

                OutputXML.WriteStartElement("HOTWATERGENERATOR");
                OutputXML.WriteAttributeString("WATERFLOW", Input.WaterFlow.ToString());
                OutputXML.WriteAttributeString("WATERPRESSURE", Input.WaterPressure.ToString());
                // Writes the same Input.WaterInletTemp value as the BOILERRATING attribute of the
                // same name, so both elements always hold matching values.
                OutputXML.WriteAttributeString("WATERINLETTEMP", Input.WaterInletTemp.ToString());
                OutputXML.WriteAttributeString("WATEROUTLETTEMP", Input.WaterOutletTemp.ToString());
                OutputXML.WriteEndElement(); //hotwater generator

                OutputXML.WriteElementString("WATERFLOWFULLLOAD", Input.WaterFlowFullLoad.ToString());

                OutputXML.WriteStartElement("EFFICIENCY");
                OutputXML.WriteAttributeString("RADIATIONLOSS", Input.RadiationLoss.ToString());
                OutputXML.WriteAttributeString("UNBURNT", Input.UnBurnt.ToString());
                OutputXML.WriteAttributeString("UNACCOUNTED", Input.UnAccounted.ToString());
                OutputXML.WriteEndElement(); //efficiency

                OutputXML.WriteStartElement("OTHERPARAMETERS");
                OutputXML.WriteAttributeString("AMBIENTTEMP", Input.AmbientTemp.ToString());
                OutputXML.WriteAttributeString("BLOWDOWNLOSS", Input.BlowDownLoss.ToString());
                OutputXML.WriteAttributeString("RELATIVEHUMIDITY", Input.RelativeHumidity.ToString());
                OutputXML.WriteEndElement(); //otherparameters

                // FUEL is a container: FUELNAME, FUELTYPE, CALORIFICVAL and COMPOSITION are nested
                // inside it, and it stays open until the second end-element after the composition
                // branch.
                OutputXML.WriteStartElement("FUEL");
                OutputXML.WriteElementString("FUELNAME", Input.FuelName);
                OutputXML.WriteElementString("FUELTYPE", Input.FuelType);
                OutputXML.WriteStartElement("CALORIFICVAL");
                OutputXML.WriteAttributeString("GCV", Input.GCV.ToString());
                OutputXML.WriteAttributeString("FUELSENSIBLEHEAT", Input.FuelSensibleHeat.ToString());
                OutputXML.WriteEndElement();

                OutputXML.WriteStartElement("COMPOSITION");

                // The comparison is trimmed but case-sensitive. For example, "GAS " takes the gas
                // branch, but "gas" writes the solid or liquid element analysis (C, H, N, O, S,
                // ASH, H2O).
                if (Input.FuelType.Trim() != "GAS")
                {
                    OutputXML.WriteAttributeString("C", Input.FuelC.ToString());
                    OutputXML.WriteAttributeString("H", Input.FuelH.ToString());
                    OutputXML.WriteAttributeString("N", Input.FuelN.ToString());
                    OutputXML.WriteAttributeString("O", Input.FuelO.ToString());
                    OutputXML.WriteAttributeString("S", Input.FuelS.ToString());
                    OutputXML.WriteAttributeString("ASH", Input.FuelAsh.ToString());
                    OutputXML.WriteAttributeString("H2O", Input.FuelH2O.ToString());
                    OutputXML.WriteAttributeString("EXCESSAIR", Input.ExcessAir.ToString());
                    OutputXML.WriteAttributeString("FUELCOMPOSITION", Input.FuelComposition);
                }
                else
                {
                    // Gas components use mixed-case names such as FuelCH4 instead of the
                    // upper-case style used elsewhere. Because XML names are case-sensitive, a
                    // reader must ask for exactly these spellings.
                    OutputXML.WriteAttributeString("FuelCH4", Input.FuelCH4.ToString());
                    OutputXML.WriteAttributeString("FuelC2H4", Input.FuelC2H4.ToString());
                    OutputXML.WriteAttributeString("FuelC2H6", Input.FuelC2H6.ToString());
                    OutputXML.WriteAttributeString("FuelC3H6", Input.FuelC3H6.ToString());
                    OutputXML.WriteAttributeString("FuelC3H8", Input.FuelC3H8.ToString());
                    OutputXML.WriteAttributeString("FuelC4H10", Input.FuelC4H10.ToString());
                    OutputXML.WriteAttributeString("FuelC5H12", Input.FuelC5H12.ToString());
                    OutputXML.WriteAttributeString("FuelC6H6", Input.FuelC6H6.ToString());

                    OutputXML.WriteAttributeString("FuelH2", Input.FuelH2.ToString());
                    OutputXML.WriteAttributeString("FuelCO", Input.FuelCO.ToString());
                    OutputXML.WriteAttributeString("FuelH2S", Input.FuelH2S.ToString());
                    OutputXML.WriteAttributeString("FuelH2OGAS", Input.FuelH2OGAS.ToString());
                    OutputXML.WriteAttributeString("FuelSO2", Input.FuelSO2.ToString());
                    OutputXML.WriteAttributeString("FuelCO2", Input.FuelCO2.ToString());
                    OutputXML.WriteAttributeString("FuelN2", Input.FuelN2.ToString());
                    OutputXML.WriteAttributeString("FuelO2", Input.FuelO2.ToString());

                    // EXCESSAIR and FUELCOMPOSITION are written in both branches, so they are
                    // always present. MOISTUREINFUEL appears only for gas fuel.
                    OutputXML.WriteAttributeString("EXCESSAIR", Input.ExcessAir.ToString());
                    OutputXML.WriteAttributeString("FUELCOMPOSITION", Input.FuelComposition);
                    OutputXML.WriteAttributeString("MOISTUREINFUEL", Input.MoistureInFuel);
                }
                // The first end-element closes COMPOSITION and the second closes FUEL; swapping
                // them is impossible because the writer always closes the innermost open element.
                OutputXML.WriteEndElement(); //composition
                OutputXML.WriteEndElement(); //fuel
                
                OutputXML.WriteElementString("BACKEND", Input.BackEnd);

                // Furnace dimensions for both the furnace and the RC group (RCQTY, RCID, RCLENGTH)
                // go on one element as attributes.
                OutputXML.WriteStartElement("FURNACE");
                OutputXML.WriteAttributeString("QTY", Furn.Qty.ToString());
                OutputXML.WriteAttributeString("ID", Furn.ID.ToString());
                OutputXML.WriteAttributeString("LENGTH", Furn.Length.ToString());
                OutputXML.WriteAttributeString("RCQTY", Furn.RCQty.ToString());
                OutputXML.WriteAttributeString("RCID", Furn.RCID.ToString());
                OutputXML.WriteAttributeString("RCLENGTH", Furn.RCLength.ToString());
                OutputXML.WriteEndElement();

                // SECONDPASS, THIRDPASS and FOURTHPASS share one attribute layout (NOOFTUBES,
                // TUBEOD, TUBELENGTH, TUBETHK), each filled from its own pass object.
                OutputXML.WriteStartElement("SECONDPASS");
                OutputXML.WriteAttributeString("NOOFTUBES", Sec.NoOfTubes.ToString());
                OutputXML.WriteAttributeString("TUBEOD", Sec.TubeOD.ToString());
                OutputXML.WriteAttributeString("TUBELENGTH", Sec.TubeLength.ToString());
                OutputXML.WriteAttributeString("TUBETHK", Sec.TubeThk.ToString());
                OutputXML.WriteEndElement();

                OutputXML.WriteStartElement("THIRDPASS");
                OutputXML.WriteAttributeString("NOOFTUBES", Third.NoOfTubes.ToString());
                OutputXML.WriteAttributeString("TUBEOD", Third.TubeOD.ToString());
                OutputXML.WriteAttributeString("TUBELENGTH", Third.TubeLength.ToString());
                OutputXML.WriteAttributeString("TUBETHK", Third.TubeThk.ToString());
                OutputXML.WriteEndElement();

                OutputXML.WriteStartElement("FOURTHPASS");
                OutputXML.WriteAttributeString("NOOFTUBES", Fourth.NoOfTubes.ToString());
                OutputXML.WriteAttributeString("TUBEOD", Fourth.TubeOD.ToString());
                OutputXML.WriteAttributeString("TUBELENGTH", Fourth.TubeLength.ToString());
                OutputXML.WriteAttributeString("TUBETHK", Fourth.TubeThk.ToString());
                OutputXML.WriteEndElement();

                OutputXML.WriteStartElement("FGR");
                OutputXML.WriteAttributeString("FGRPERCENT", Input.FGRPercent.ToString());
                OutputXML.WriteEndElement();

                // Trimmed and upper-cased before comparing, so " Economiser" or "both" match. Any
                // other value, such as an empty string, leaves both ECONOMISER and ECONTUBETYPE
                // out of the file entirely.
                if (Input.HeatRecovery.ToUpper().Trim() == "ECONOMISER" || Input.HeatRecovery.ToUpper().Trim() == "BOTH")
                {
                    OutputXML.WriteStartElement("ECONOMISER");
                    OutputXML.WriteAttributeString("PITCHTYPE", Econ.PitchType.ToUpper());
                    OutputXML.WriteAttributeString("TUBEOD", Econ.TubeOD.ToString());
                    OutputXML.WriteAttributeString("TUBETHK", Econ.TubeThk.ToString());
                    OutputXML.WriteAttributeString("TUBELENGTH", Econ.TubeLength.ToString());
                    OutputXML.WriteAttributeString("ST", Econ.St.ToString());
                    OutputXML.WriteAttributeString("SL", Econ.Sl.ToString());
                    OutputXML.WriteAttributeString("WIDE", Econ.NoOfTubesWide.ToString());
                    OutputXML.WriteAttributeString("DEEP", Econ.NoOfRowsDeep.ToString());
                    OutputXML.WriteAttributeString("GASPASSES", Econ.NoOfGasPasses.ToString());
                    OutputXML.WriteAttributeString("WATERPASSESTOTAL", Econ.NoOfWaterPassesTotal.ToString());
                    OutputXML.WriteAttributeString("WATERPASSESCOUNTER", Econ.NoOfWaterPassesCounter.ToString());
                    OutputXML.WriteAttributeString("WATERPASSESPARALLEL", Econ.NoOfWaterPassesParallel.ToString());
                    OutputXML.WriteAttributeString("DUCTWIDTH", Econ.DuctWidth.ToString());
                    OutputXML.WriteAttributeString("DUCTLENGTH", Econ.DuctLength.ToString());
                    OutputXML.WriteEndElement();

                    // The fin geometry in ECONTUBETYPE is taken from Input, not from Econ, even
                    // though it sits beside the economiser element.
                    OutputXML.WriteStartElement("ECONTUBETYPE");
                    OutputXML.WriteAttributeString("ECONOMISERTYPE", Input.EconomiserType.ToUpper());
                    OutputXML.WriteAttributeString("FINHEIGHT", Input.FinHeight.ToString());
                    OutputXML.WriteAttributeString("FINTHK", Input.FinThk.ToString());
                    OutputXML.WriteAttributeString("FINDENSITY", Input.FinDensity.ToString());
                    OutputXML.WriteAttributeString("FINROOTOD", Input.FinRootOD.ToString());
                    OutputXML.WriteAttributeString("FINTUBEOD", Input.FinTubeOD.ToString());
                    OutputXML.WriteAttributeString("FINUNITAREA", Input.FinUnitArea.ToString());
                    OutputXML.WriteAttributeString("FINSERRATIONWIDTH", Input.FinSerrationWidth.ToString());
                    OutputXML.WriteAttributeString("FINNAME", Input.FinName);
                    OutputXML.WriteAttributeString("FINTYPE", Input.FinType);
                    OutputXML.WriteEndElement();
                    // Console trace of the fin values just written, printed only when the
                    // economiser branch runs.
                    Console.WriteLine(Input.EconomiserType + "-" + Input.FinHeight + "-" + Input.FinThk + "-" + Input.FinDensity);
                    Console.WriteLine(Input.FinRootOD + "-" + Input.FinTubeOD + "-" + Input.FinUnitArea + "-" + Input.FinSerrationWidth + "-" + Input.FinName + "-" + Input.FinType);
                }

                // Everything under BOILERCODE is copied as raw control text from the
                // mechanical-design form. These values are saved exactly as displayed or typed,
                // without parsing, so an empty or non-numeric box is stored as is.
                OutputXML.WriteStartElement("BOILERCODE");
                OutputXML.WriteElementString("CODENAME", MD.CbSelectCode.Text);

                OutputXML.WriteStartElement("SHELLTHICKNESS");
                // MAXWP comes from a label, so it records whatever value the form currently
                // displays. This is true for all three MAXWP attributes.
                OutputXML.WriteAttributeString("MAXWP", MD.LblShellMaxWPVal.Text);
                OutputXML.WriteAttributeString("PERMISSIBLESTRESS", MD.TbShellPermissibleStress.Text);
                OutputXML.WriteAttributeString("THICKNESS", MD.TbShellThickness.Text);
                OutputXML.WriteAttributeString("CORROSIONALLOWANCE", MD.TbShellCorrosionAllowance.Text);
                OutputXML.WriteAttributeString("IR", MD.TbShellIR.Text);
                OutputXML.WriteAttributeString("LIGAMENT", MD.TbShellLigament.Text);
                OutputXML.WriteEndElement();

                OutputXML.WriteStartElement("TUBESEXTERNALPRESSURE");
                OutputXML.WriteAttributeString("MAXWP", MD.LblTepMaxWPVal.Text);
                OutputXML.WriteAttributeString("PERMISSIBLESTRESS", MD.TbTepPermissibleStress.Text);
                OutputXML.WriteAttributeString("THICKNESS", MD.TbTepThickness.Text);
                OutputXML.WriteAttributeString("CORROSIONALLOWANCE", MD.TbTepCorrosionAllowance.Text);
                OutputXML.WriteAttributeString("OD", MD.TbTepOD.Text);
                OutputXML.WriteEndElement();

                OutputXML.WriteStartElement("TUBESINTERNALPRESSURE");
                OutputXML.WriteAttributeString("MAXWP", MD.LblTipMaxWPVal.Text);
                OutputXML.WriteAttributeString("PERMISSIBLESTRESS", MD.TbTipPermissibleStress.Text);
                OutputXML.WriteAttributeString("THICKNESS", MD.TbTipThickness.Text);
                OutputXML.WriteAttributeString("CORROSIONALLOWANCE", MD.TbTipCorrosionAllowance.Text);
                OutputXML.WriteAttributeString("OR", MD.TbTipOR.Text);
                OutputXML.WriteEndElement();

                // Closes BOILERCODE; the root is closed by the next end-element.
                OutputXML.WriteEndElement(); //boiler code

                // Closes the INPUT-PRINOTRA root.
                OutputXML.WriteEndElement();
                // Ends the document. Because all elements were closed explicitly above, nothing is
                // left open for this call to close.
                OutputXML.WriteEndDocument();
                // Flushes buffered output to the file before Close releases it.
                OutputXML.Flush();
                OutputXML.Close();
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                // This catch must stay ahead of the general catch, which would otherwise absorb
                // this case. The title points the user to the expected PRINOTRA\xml folder.
                MessageBox.Show(ex.Message, "Directory not Found. Check for PRINOTRA\\xml directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Exception ex)
            {
                // Reports any other failure, such as a null property or an I/O error. The
                // constructor then returns normally, so the caller gets no exception, and any part
                // of the file written before the failure remains on disk.
                MessageBox.Show(ex.Message, "Error opening file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure. When an exception stops writing midway, this is
                // the only place the file handle gets closed.
                if (OutputXML != null)
                    OutputXML.Close();
            }
		}
	}
}
