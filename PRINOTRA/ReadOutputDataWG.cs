/*
 * Reads a boiler design output file in XML and stores its values in public fields, logging most of
 * them to the console as they are read. A single constructor does all the work. It walks every
 * node of the file once, and for each recognised element name it fills a group of fields, either
 * from the element's text or from its attributes taken by position. Fields whose value is missing
 * or empty keep their default (0 or null). If an element appears more than once, the last one read
 * wins.
 */
using System;
using System.Xml;

namespace PRINOTRA
{
	public class ReadOutputDataWG
	{
		/// <summary>
		/// Filled from the text of TITLE, DESIGNEDBY, CUSTOMERNAME, UNITS, BOILERTYPE, GASSOURCE
		/// and CODENAME, and from string attributes of BOILERRATING, COMPOSITION, ECONOMISER,
		/// ECONTUBETYPE and SHELLDIA; a field stays null if its source is absent or empty.
		/// </summary>
		public string Title,DesignedBy,CustomerName,Units,BoilerType,GasSource,GasCompositionType,HeatRecovery,GasPasses,Ferrules,CodeName,BoilerTypeMech,PitchType,EconPitchType,EconomiserType,FinName,FinType;
		/// <summary>
		/// Filled from the BOILERRATING, HOTWATERGENERATOR, EFFICIENCY, COMPOSITION, PARAMETERS and
		/// BOILER attributes; NoOfTubes is held as a double here, while NoOfTubesMech is an int.
		/// </summary>
		public double StmPressure,WaterInletTemp,BET,GasFlowValue,GasFlow,GasInletTemp,GasOutletTemp,GasSO2,GasSO3,GasO2,GasN2,GasH2O,GasCO,GasCO2,GasH2,Ri,Ro,RadiationLoss,WaterPressure,WaterOutletTemp,NoOfTubes,TubeOD,TubeLength,TubeThk,FerruleThk,BlowDownLoss;
		/// <summary>
		/// Taken from SHELLTHICKNESS, whose attribute 0 is ShellMaxWP, so the attribute order
		/// differs from the order declared here.
		/// </summary>
		public double ShellPermissibleStress,ShellThickness,ShellCorrosionAllowance,ShellIR,ShellLigament,ShellMaxWP;
		/// <summary>
		/// Taken from TUBESINTERNALPRESSURE, with attribute 0 as TipMaxWP and attribute 4 as TipOR.
		/// </summary>
		public double TipPermissibleStress,TipThickness,TipCorrosionAllowance,TipOR,TipMaxWP;
		/// <summary>
		/// Taken from TUBESEXTERNALPRESSURE, with attribute 0 as TepMaxWP and attribute 4 as TepOD.
		/// </summary>
		public double TepPermissibleStress,TepThickness,TepCorrosionAllowance,TepOD,TepMaxWP;
		/// <summary>
		/// Taken from SHELLDIA attributes 1, 2, 3 and 6.
		/// </summary>
		public double TubeODMech,TubePitch,BreathingSpace,SteamSpacePercent;
		/// <summary>
		/// Taken from ECONOMISER attributes 1 to 5; the duct sizes on the next line come from
		/// attributes 12 and 13 of the same element.
		/// </summary>
		public double EconTubeOD,EconTubeThk,EconTubeLength,EconSt,EconSl;
		public double EconDuctWidth,EconDuctLength;
		/// <summary>
		/// Taken from ECONTUBETYPE attributes 1 to 7.
		/// </summary>
		public double FinHeight,FinThk,FinDensity,FinRootOD,FinTubeOD,FinUnitArea,FinSerrationWidth;
		/// <summary>
		/// Taken from ECONOMISER attributes 6 to 11 and parsed as integers, so a value such as
		/// "4.0" makes int.Parse throw.
		/// </summary>
		public int EconNoOfTubesWide,EconNoOfRowsDeep,EconGasPasses,EconNoOfWaterPassesTotal,EconNoOfWaterPassesCounter,EconNoOfWaterPassesParallel;
		
		/// <summary>
		/// GasFlowUnitsIndex comes from PARAMETERS attribute 2, and NoOfTubesMech comes from
		/// SHELLDIA attribute 0.
		/// </summary>
		public int GasFlowUnitsIndex,NoOfTubesMech;
		
		/// <summary>
		/// InputFile is handed straight to XmlTextReader. A missing file or malformed XML throws
		/// out of the constructor, leaving the object unassigned to the caller.
		/// </summary>
		public ReadOutputDataWG(string InputFile)
		{
			System.Console.WriteLine("***************** Read op data *******************");
			XmlTextReader textreader = new XmlTextReader(InputFile);
			// With no resolver, external DTDs or entities named in the file are not fetched.
			textreader.XmlResolver = null;

			// Read visits every node, including end tags and whitespace. The switch matches on the
			// name only, so an end tag would reach the cases as well. The reader is closed when the loop
			// ends, or when a bad file throws out of it.
			using (textreader)
			while (textreader.Read())
			{
				// Text and whitespace nodes have an empty Name, so they fall through every case.
				if (textreader.Name != null)
					switch (textreader.Name)
					{
						// ReadElementString returns the text of a simple element and moves the
						// reader past its end tag. An element that holds child elements makes it
						// throw.
						case "TITLE":
							Title = textreader.ReadElementString();
							System.Console.WriteLine("Title="+Title);
							break;
						case "DESIGNEDBY":
							DesignedBy = textreader.ReadElementString();
							System.Console.WriteLine("DesignedBy="+DesignedBy);
							break;
						case "CUSTOMERNAME":
							CustomerName = textreader.ReadElementString();
							System.Console.WriteLine("CustomerName="+CustomerName);
							break;
						case "UNITS":
							Units = textreader.ReadElementString();
							System.Console.WriteLine("UNITS="+Units);
							break;
						case "BOILERTYPE":
							BoilerType=textreader.ReadElementString();
							System.Console.WriteLine("BoilerType="+BoilerType);
							break;
						// Every attribute case reads its values by index, not by attribute name.
						// The writer of the file must keep this exact attribute order, and asking
						// for an index beyond the element's attribute count throws. Each value
						// that is not empty is parsed with Double.Parse under the current
						// culture's number format. An empty value skips the assignment, so with
						// attributes "10", "105", "" the BET field keeps its earlier value, which
						// is 0 if BOILERRATING appears only once.
						case "BOILERRATING":
						if (textreader.HasAttributes)
						{
							if (textreader[0]!="")
								this.StmPressure=System.Double.Parse(textreader[0]);
							if (textreader[1]!="")
								this.WaterInletTemp=System.Double.Parse(textreader[1]);
							if (textreader[2]!="")
								this.BET=System.Double.Parse(textreader[2]);
							// HeatRecovery, GasPasses and Ferrules are kept as raw strings, while
							// the attributes on either side of them are parsed.
							if (textreader[3]!="")
								this.HeatRecovery=textreader[3];
							if (textreader[4]!="")
								this.GasPasses=textreader[4];
							if (textreader[5]!="")
								this.Ferrules=textreader[5];
							if (textreader[6]!="")
								this.FerruleThk=double.Parse(textreader[6]);
							if (textreader[7]!="")
								this.BlowDownLoss=double.Parse(textreader[7]);
						} 
							// An end tag of the same name has no attributes, so it would only
							// print this line a second time.
							System.Console.WriteLine("press,wat in="+this.StmPressure+"-"+this.WaterInletTemp);
							break;
						case "HOTWATERGENERATOR":
						if (textreader.HasAttributes)
						{
							if (textreader[0]!="")
								this.WaterPressure=System.Double.Parse(textreader[0]);
							if (textreader[1]!="")
								this.WaterOutletTemp=System.Double.Parse(textreader[1]);
						} 
							// WaterInletTemp printed here comes from BOILERRATING, so it shows 0
							// unless that element was read first.
							System.Console.WriteLine("press,inlettemp,outlet="+this.WaterPressure+"-"+this.WaterInletTemp+"-"+this.WaterOutletTemp);
							break;
						
						// EFFICIENCY carries only one attribute used here; any extra attributes
						// are ignored.
						case "EFFICIENCY":
						if (textreader.HasAttributes)
						{
							if (textreader[0]!="")
								this.RadiationLoss=System.Double.Parse(textreader[0]);
						} 
							System.Console.WriteLine("rad="+this.RadiationLoss);
							break;
						case "GASSOURCE":
							GasSource = textreader.ReadElementString();
							System.Console.WriteLine("GasSource="+GasSource);
							break;
						// COMPOSITION needs at least 11 attributes. Index 0 is a string type,
						// indexes 1 to 8 are gas fractions, and 9 and 10 fill Ri and Ro.
						case "COMPOSITION":
						if (textreader.HasAttributes)
						{	
							if (textreader[0]!="")
								this.GasCompositionType=textreader[0];
							if (textreader[1]!="")
								this.GasSO2=System.Double.Parse(textreader[1]);
							if (textreader[2]!="")
								this.GasSO3=System.Double.Parse(textreader[2]);
							if (textreader[3]!="")
								this.GasO2=System.Double.Parse(textreader[3]);
							if (textreader[4]!="")
								this.GasN2=System.Double.Parse(textreader[4]);
							if (textreader[5]!="")
								this.GasH2O=System.Double.Parse(textreader[5]);
							if (textreader[6]!="")
								this.GasCO=System.Double.Parse(textreader[6]);
							if (textreader[7]!="")
								this.GasCO2=System.Double.Parse(textreader[7]);
							if (textreader[8]!="")
								this.GasH2=System.Double.Parse(textreader[8]);
							if (textreader[9]!="")
								this.Ri=System.Double.Parse(textreader[9]);
							if (textreader[10]!="")
								this.Ro=System.Double.Parse(textreader[10]);
						}   
							// The gas values are joined without separators, so 2 and 0.5 print as
							// "20.5".
							System.Console.WriteLine("FuelComposition="+this.GasSO2+this.GasSO3+this.GasO2+this.GasN2+this.GasH2O);
							break;
						// Attribute 2 is parsed as an Int32 between the two doubles on either side
						// of it.
						case "PARAMETERS":
						if (textreader.HasAttributes)
						{
							if (textreader[0]!="")
								this.GasFlowValue=System.Double.Parse(textreader[0]);
							if (textreader[1]!="")
								this.GasFlow=System.Double.Parse(textreader[1]);
							if (textreader[2]!="")
								this.GasFlowUnitsIndex=System.Int32.Parse(textreader[2]);
							
							if (textreader[3]!="")
								this.GasInletTemp=System.Double.Parse(textreader[3]);
							if (textreader[4]!="")
								this.GasOutletTemp=System.Double.Parse(textreader[4]);

						}
							System.Console.WriteLine("PARAMETERS="+this.GasFlowValue+"-"+this.GasFlow+"-"+this.GasFlowUnitsIndex+this.GasInletTemp+this.GasOutletTemp);
							break;
						// Fills the tube data used by the thermal side; SHELLDIA holds a separate
						// tube count and OD for the mechanical side.
						case "BOILER":
						if (textreader.HasAttributes)
						{							
							if (textreader[0]!="")
								this.NoOfTubes=System.Double.Parse(textreader[0]);
							if (textreader[1]!="")
								this.TubeOD=System.Double.Parse(textreader[1]);
							if (textreader[2]!="")
								this.TubeLength=System.Double.Parse(textreader[2]);
							if (textreader[3]!="")
								this.TubeThk=System.Double.Parse(textreader[3]);
						}
							System.Console.WriteLine("boiler="+this.NoOfTubes+"-"+this.TubeOD+"-"+this.TubeLength+"-"+this.TubeThk);
							break;
						// The banner is printed for the end tag as well as the start tag, since
						// the end tag has the same name. It has no attributes, so it changes
						// nothing.
						case "ECONOMISER":
							System.Console.WriteLine("Economiser");
							if (textreader.HasAttributes)
							{
								// Index 0 is the pitch type as text. The numeric attributes that
								// follow it must be present up to index 13, or the indexer throws.
								if (textreader[0]!="")
									this.EconPitchType=textreader[0];
								if (textreader[1]!="")
									this.EconTubeOD=System.Double.Parse(textreader[1]);
								if (textreader[2]!="")
									this.EconTubeThk=System.Double.Parse(textreader[2]);
								if (textreader[3]!="")
									this.EconTubeLength=System.Double.Parse(textreader[3]);

								if (textreader[4]!="")
									this.EconSt=System.Double.Parse(textreader[4]);
								if (textreader[5]!="")
									this.EconSl=System.Double.Parse(textreader[5]);
								if (textreader[6]!="")
									this.EconNoOfTubesWide=int.Parse(textreader[6]);
								if (textreader[7]!="")
									this.EconNoOfRowsDeep=int.Parse(textreader[7]);
								if (textreader[8]!="")
									this.EconGasPasses=int.Parse(textreader[8]);
								if (textreader[9]!="")
									this.EconNoOfWaterPassesTotal=int.Parse(textreader[9]);
								if (textreader[10]!="")
									this.EconNoOfWaterPassesCounter=int.Parse(textreader[10]);
								if (textreader[11]!="")
									this.EconNoOfWaterPassesParallel=int.Parse(textreader[11]);
							
								if (textreader[12]!="")
									this.EconDuctWidth=System.Double.Parse(textreader[12]);
								if (textreader[13]!="")
									this.EconDuctLength=System.Double.Parse(textreader[13]);
							} 
							break;
						// Needs at least 10 attributes. Index 0 and indexes 8 and 9 are kept as
						// text, and the fin sizes in between are parsed as doubles.
						case "ECONTUBETYPE":
							System.Console.WriteLine("econ tube type");
							if (textreader.HasAttributes)
							{
								if (textreader[0]!="")
									this.EconomiserType=textreader[0];
								if (textreader[1]!="")
									this.FinHeight=System.Double.Parse(textreader[1]);
								if (textreader[2]!="")
									this.FinThk=System.Double.Parse(textreader[2]);
								if (textreader[3]!="")
									this.FinDensity=System.Double.Parse(textreader[3]);
								if (textreader[4]!="")
									this.FinRootOD=System.Double.Parse(textreader[4]);
								if (textreader[5]!="")
									this.FinTubeOD=System.Double.Parse(textreader[5]);
								if (textreader[6]!="")
									this.FinUnitArea=System.Double.Parse(textreader[6]);
								if (textreader[7]!="")
									this.FinSerrationWidth=System.Double.Parse(textreader[7]);
								if (textreader[8]!="")
									this.FinName=textreader[8];
								if (textreader[9]!="")			
									this.FinType=textreader[9];
							}
							// The values are printed even when the element had no attributes, so
							// an end tag repeats the last values.
							System.Console.WriteLine("TUBETYPE=-"+this.EconomiserType+"-"+this.FinHeight+"-"+this.FinThk+"-"+this.FinDensity+"-"+this.FinRootOD+"-"+this.FinTubeOD+"-"+this.FinUnitArea);
							System.Console.WriteLine(this.FinSerrationWidth+"-"+this.FinName+"-"+this.FinType);
							break;
						case "CODENAME":
							CodeName = textreader.ReadElementString();
							System.Console.WriteLine("CodeName="+CodeName);
							break;
						// SHELLTHICKNESS and the next three cases print nothing, so only the
						// fields show whether they were read.
						case "SHELLTHICKNESS":
							if (textreader.HasAttributes)
							{
								if (textreader[0]!="")
									this.ShellMaxWP=System.Double.Parse(textreader[0]);
								if (textreader[1]!="")
									this.ShellPermissibleStress=System.Double.Parse(textreader[1]);
								if (textreader[2]!="")
									this.ShellThickness=System.Double.Parse(textreader[2]);
								if (textreader[3]!="")
									this.ShellCorrosionAllowance=System.Double.Parse(textreader[3]);
								if (textreader[4]!="")
									this.ShellIR=System.Double.Parse(textreader[4]);
								if (textreader[5]!="")
									this.ShellLigament=System.Double.Parse(textreader[5]);
								
							}
							break;
						// Same layout as TUBESINTERNALPRESSURE, except that attribute 4 is an
						// outer diameter rather than an outer radius.
						case "TUBESEXTERNALPRESSURE":
							if (textreader.HasAttributes)
							{
								if (textreader[0]!="")
									this.TepMaxWP=System.Double.Parse(textreader[0]);
								if (textreader[1]!="")
									this.TepPermissibleStress=System.Double.Parse(textreader[1]);
								if (textreader[2]!="")
									this.TepThickness=System.Double.Parse(textreader[2]);
								if (textreader[3]!="")
									this.TepCorrosionAllowance=System.Double.Parse(textreader[3]);
								if (textreader[4]!="")
									this.TepOD=System.Double.Parse(textreader[4]);
							}							
							break;
						case "TUBESINTERNALPRESSURE":
							if (textreader.HasAttributes)
							{
								if (textreader[0]!="")
									this.TipMaxWP=System.Double.Parse(textreader[0]);
								if (textreader[1]!="")
									this.TipPermissibleStress=System.Double.Parse(textreader[1]);
								if (textreader[2]!="")
									this.TipThickness=System.Double.Parse(textreader[2]);
								if (textreader[3]!="")
									this.TipCorrosionAllowance=System.Double.Parse(textreader[3]);
								if (textreader[4]!="")
									this.TipOR=System.Double.Parse(textreader[4]);
							}						
							break;
						// Attribute 0 must be a whole number, since it is parsed with Int32.Parse.
						// Attributes 4 and 5 are kept as text.
						case "SHELLDIA":
							if (textreader.HasAttributes)
							{
								if (textreader[0]!="")
									this.NoOfTubesMech=System.Int32.Parse(textreader[0]);
								if (textreader[1]!="")
									this.TubeODMech=System.Double.Parse(textreader[1]);
								if (textreader[2]!="")
									this.TubePitch=System.Double.Parse(textreader[2]);
								if (textreader[3]!="")
									this.BreathingSpace=System.Double.Parse(textreader[3]);
								if (textreader[4]!="")
									this.PitchType=textreader[4];
								if (textreader[5]!="")
									this.BoilerTypeMech=textreader[5];	
								if (textreader[6]!="")
									this.SteamSpacePercent=System.Double.Parse(textreader[6]);							
							}		
							break;
					}
			}
		}
	}
}
