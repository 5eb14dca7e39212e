/*
 * Rebuilds a saved fired-boiler project from its XML file into public fields that the forms copy
 * back into their controls; MechanicalDesignForm.GetMechanicalDetails, for one, takes the code
 * name and the three pressure groups from here. The constructor walks every node once and switches
 * on the node name. Plain-text elements are taken whole with ReadElementString. Attribute-only
 * elements go through the three ReadAttribute overloads, which pick attributes by position and
 * leave a field untouched when its attribute is empty. The root element's name is never checked,
 * and element order matters only where one case reads a field that another case sets.
 */
using System;
using System.Xml;

namespace PRINOTRA
{
	/// <summary>
	/// Reads a saved fired-boiler project (*.stb, root INPUT-PRINOTRA) as SaveOutputData writes it,
	/// in one forward pass like ReadOutputDataWG. An element that never appears leaves its fields at
	/// their defaults. The strings the program trims or upper-cases start as "" so they are never
	/// null. EfficiencyGCV is never saved and stays 0.
	/// </summary>
	public class ReadOutputData
	{
		/// <summary>
		/// These stay null when their element is absent; MechanicalDesignForm.SetDetails tests
		/// CodeName for both null and "" before selecting it.
		/// </summary>
		public string Title,DesignedBy,CustomerName,FuelName,FuelComposition,MoistureInFuel,FinName,CodeName;
		public string Units="",BoilerType="",StmCapType="",BackEnd="",GasPasses="",HeatRecovery="",FuelType="",EconPitchType="",EconomiserType="",FinType="";
		/// <summary>
		/// A file with no BOILERRATING, or with an empty fourth attribute, keeps SATURATED, the
		/// same start value InputData has.
		/// </summary>
		public string StmTemp="SATURATED";
		public double StmCapacity,StmCapacityFullLoad,StmPressure,WaterInletTemp,BET,WaterFlow,WaterFlowFullLoad,WaterPressure,WaterOutletTemp;
		public double RadiationLoss,UnBurnt,UnAccounted,AmbientTemp,BlowDownLoss,RelativeHumidity,FGRPercent,EfficiencyGCV;
		public double GCV,FuelSensibleHeat,ExcessAir;
		public double FuelC,FuelH,FuelN,FuelO,FuelS,FuelAsh,FuelH2O;
		public double FuelCH4,FuelC2H4,FuelC2H6,FuelC3H6,FuelC3H8,FuelC4H10,FuelC5H12,FuelC6H6,FuelH2,FuelCO,FuelH2S,FuelH2OGAS,FuelSO2,FuelCO2,FuelN2,FuelO2;
		public double FurnaceQty,FurnaceID,FurnaceLength,FurnaceRCQty,FurnaceRCID,FurnaceRCLength;
		public double SecNoOfTubes,SecTubeOD,SecTubeLength,SecTubeThk;
		public double ThirdNoOfTubes,ThirdTubeOD,ThirdTubeLength,ThirdTubeThk;
		public double FourthNoOfTubes,FourthTubeOD,FourthTubeLength,FourthTubeThk;
		public double EconTubeOD,EconTubeThk,EconTubeLength,EconSt,EconSl,EconDuctWidth,EconDuctLength;
		/// <summary>
		/// Read through the int overload, so an attribute written as "4" gives 4 while "4.0" throws
		/// FormatException.
		/// </summary>
		public int EconNoOfTubesWide,EconNoOfRowsDeep,EconNoOfWaterPassesCounter,EconNoOfWaterPassesParallel;
		public double FinHeight,FinThk,FinDensity,FinRootOD,FinTubeOD,FinUnitArea,FinSerrationWidth;
		public double ShellPermissibleStress,ShellThickness,ShellCorrosionAllowance,ShellIR,ShellLigament,ShellMaxWP;
		public double TipPermissibleStress,TipThickness,TipCorrosionAllowance,TipOR,TipMaxWP;
		public double TepPermissibleStress,TepThickness,TepCorrosionAllowance,TepOD,TepMaxWP;

		// Attribute i of the current element, taken by position as ReadOutputDataWG does. An empty
		// attribute keeps the field's earlier value.
		static void ReadAttribute(XmlTextReader textreader, int i, ref double Field)
		{
			// Double.Parse follows the current culture's number format, so a value written with
			// another decimal separator can parse to a different number or throw.
			if (textreader[i]!="")
				Field=System.Double.Parse(textreader[i]);
		}
		static void ReadAttribute(XmlTextReader textreader, int i, ref int Field)
		{
			if (textreader[i]!="")
				Field=System.Int32.Parse(textreader[i]);
		}
		static void ReadAttribute(XmlTextReader textreader, int i, ref string Field)
		{
			if (textreader[i]!="")
				Field=textreader[i];
		}

		/// <summary>
		/// A missing file, malformed XML, too few attributes or an unparsable number throws out of
		/// this constructor.
		/// </summary>
		public ReadOutputData(string InputFile)
		{
			System.Console.WriteLine("***************** Read op data *******************");
			// XmlTextReader also returns whitespace, declaration and end-tag nodes; whitespace has
			// an empty Name and matches no case.
			XmlTextReader textreader = new XmlTextReader(InputFile);
			// With no resolver, DTDs and external entities that the file refers to are not
			// fetched.
			textreader.XmlResolver = null;

			using (textreader)	// closed also when a bad file throws
			while (textreader.Read())
			{
				// Each text case consumes its element, because ReadElementString reads the text
				// and moves past the end tag. The attribute cases read in place and leave the
				// reader on the start tag for the next Read.
				switch (textreader.Name)
				{
					case "TITLE":
						// ReadElementString throws XmlException when the element holds child
						// elements instead of plain text.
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
						System.Console.WriteLine("Units="+Units);
						break;
					case "BOILERTYPE":
						BoilerType = textreader.ReadElementString();
						System.Console.WriteLine("BoilerType="+BoilerType);
						break;
					// Attributes are taken by position, in the order SaveOutputData writes them. The
					// fired layout differs from the heat-recovery one under the same element names.
					case "BOILERRATING":
						// For a non-empty element of this name the end tag matches this case
						// again, but it carries no attributes, so only the console line repeats.
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref StmCapacity);
							ReadAttribute(textreader,1,ref StmCapType);
							ReadAttribute(textreader,2,ref StmPressure);
							ReadAttribute(textreader,3,ref StmTemp);
							ReadAttribute(textreader,4,ref WaterInletTemp);
							ReadAttribute(textreader,5,ref BET);
							ReadAttribute(textreader,6,ref HeatRecovery);
							ReadAttribute(textreader,7,ref GasPasses);
						}
						System.Console.WriteLine("capacity,press,wat in="+this.StmCapacity+"-"+this.StmPressure+"-"+this.WaterInletTemp);
						break;
					case "STMCAPACITYFULLLOAD":
						// Unlike the attribute cases, an empty element is not skipped here:
						// Double.Parse("") throws FormatException out of the constructor.
						StmCapacityFullLoad = System.Double.Parse(textreader.ReadElementString());
						System.Console.WriteLine("StmCapacityFullLoad="+StmCapacityFullLoad);
						break;
					// Index 2 repeats the WaterInletTemp of BOILERRATING.
					case "HOTWATERGENERATOR":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref WaterFlow);
							ReadAttribute(textreader,1,ref WaterPressure);
							ReadAttribute(textreader,2,ref WaterInletTemp);
							ReadAttribute(textreader,3,ref WaterOutletTemp);
						}
						System.Console.WriteLine("flow,press,outlet="+this.WaterFlow+"-"+this.WaterPressure+"-"+this.WaterOutletTemp);
						break;
					case "WATERFLOWFULLLOAD":
						WaterFlowFullLoad = System.Double.Parse(textreader.ReadElementString());
						System.Console.WriteLine("WaterFlowFullLoad="+WaterFlowFullLoad);
						break;
					case "EFFICIENCY":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref RadiationLoss);
							ReadAttribute(textreader,1,ref UnBurnt);
							ReadAttribute(textreader,2,ref UnAccounted);
						}
						System.Console.WriteLine("rad,unburnt,unacc="+this.RadiationLoss+"-"+this.UnBurnt+"-"+this.UnAccounted);
						break;
					case "OTHERPARAMETERS":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref AmbientTemp);
							ReadAttribute(textreader,1,ref BlowDownLoss);
							ReadAttribute(textreader,2,ref RelativeHumidity);
						}
						System.Console.WriteLine("amb,blowdown,rh="+this.AmbientTemp+"-"+this.BlowDownLoss+"-"+this.RelativeHumidity);
						break;
					case "FUELNAME":
						FuelName = textreader.ReadElementString();
						System.Console.WriteLine("FuelName="+FuelName);
						break;
					case "FUELTYPE":
						FuelType = textreader.ReadElementString();
						System.Console.WriteLine("FuelType="+FuelType);
						break;
					case "CALORIFICVAL":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref GCV);
							ReadAttribute(textreader,1,ref FuelSensibleHeat);
						}
						break;
					// Two layouts, chosen by the same test as SaveOutputData and ExistPrjForm: nine
					// ultimate-analysis attributes, or nineteen for a gas. FUELTYPE comes before it.
					case "COMPOSITION":
						if (textreader.HasAttributes)
						{
							// The test is exact after trimming. "GAS" picks the nineteen-attribute
							// layout, while "Gas" or an empty FuelType (its start value when
							// FUELTYPE is missing) reads the first nine attributes as an ultimate
							// analysis.
							if (this.FuelType.Trim() != "GAS")
							{
								ReadAttribute(textreader,0,ref FuelC);
								ReadAttribute(textreader,1,ref FuelH);
								ReadAttribute(textreader,2,ref FuelN);
								ReadAttribute(textreader,3,ref FuelO);
								ReadAttribute(textreader,4,ref FuelS);
								ReadAttribute(textreader,5,ref FuelAsh);
								ReadAttribute(textreader,6,ref FuelH2O);
								ReadAttribute(textreader,7,ref ExcessAir);
								ReadAttribute(textreader,8,ref FuelComposition);
							}
							else
							{
								ReadAttribute(textreader,0,ref FuelCH4);
								ReadAttribute(textreader,1,ref FuelC2H4);
								ReadAttribute(textreader,2,ref FuelC2H6);
								ReadAttribute(textreader,3,ref FuelC3H6);
								ReadAttribute(textreader,4,ref FuelC3H8);
								ReadAttribute(textreader,5,ref FuelC4H10);
								ReadAttribute(textreader,6,ref FuelC5H12);
								ReadAttribute(textreader,7,ref FuelC6H6);
								ReadAttribute(textreader,8,ref FuelH2);
								ReadAttribute(textreader,9,ref FuelCO);
								ReadAttribute(textreader,10,ref FuelH2S);
								ReadAttribute(textreader,11,ref FuelH2OGAS);
								ReadAttribute(textreader,12,ref FuelSO2);
								ReadAttribute(textreader,13,ref FuelCO2);
								ReadAttribute(textreader,14,ref FuelN2);
								ReadAttribute(textreader,15,ref FuelO2);
								// ExcessAir sits at index 16 in this layout but at 7 in the other;
								// both layouts fill the same field.
								ReadAttribute(textreader,16,ref ExcessAir);
								ReadAttribute(textreader,17,ref FuelComposition);
								// MoistureInFuel is set only by this gas layout. For other fuels
								// it stays null, unlike InputData's start value of Gaseous.
								ReadAttribute(textreader,18,ref MoistureInFuel);
							}
						}
						System.Console.WriteLine("FuelComposition="+this.FuelType+"-"+this.ExcessAir);
						break;
					case "BACKEND":
						BackEnd = textreader.ReadElementString();
						System.Console.WriteLine("BackEnd="+BackEnd);
						break;
					case "FURNACE":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref FurnaceQty);
							ReadAttribute(textreader,1,ref FurnaceID);
							ReadAttribute(textreader,2,ref FurnaceLength);
							ReadAttribute(textreader,3,ref FurnaceRCQty);
							ReadAttribute(textreader,4,ref FurnaceRCID);
							ReadAttribute(textreader,5,ref FurnaceRCLength);
						}
						break;
					case "SECONDPASS":
						if (textreader.HasAttributes)
						{
							// Tube counts go through the double overload, not the int one, so a
							// stored count written as 12.0 is accepted.
							ReadAttribute(textreader,0,ref SecNoOfTubes);
							ReadAttribute(textreader,1,ref SecTubeOD);
							ReadAttribute(textreader,2,ref SecTubeLength);
							ReadAttribute(textreader,3,ref SecTubeThk);
						}
						break;
					case "THIRDPASS":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref ThirdNoOfTubes);
							ReadAttribute(textreader,1,ref ThirdTubeOD);
							ReadAttribute(textreader,2,ref ThirdTubeLength);
							ReadAttribute(textreader,3,ref ThirdTubeThk);
						}
						break;
					case "FOURTHPASS":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref FourthNoOfTubes);
							ReadAttribute(textreader,1,ref FourthTubeOD);
							ReadAttribute(textreader,2,ref FourthTubeLength);
							ReadAttribute(textreader,3,ref FourthTubeThk);
						}
						break;
					case "FGR":
						if (textreader.HasAttributes)
						{
							// Only the first attribute is read; any further attributes on the
							// element are ignored.
							ReadAttribute(textreader,0,ref FGRPercent);
						}
						break;
					// Fourteen positional attributes, as in the heat-recovery file: indexes 6 to 11
					// are integer counts (8 and 9, the gas passes and all water passes, are not
					// used) and 12 and 13 are duct sizes.
					case "ECONOMISER":
						System.Console.WriteLine("Economiser");
						if (textreader.HasAttributes)
						{
							// The pitch type is text and keeps "" when the element is missing or
							// the attribute is empty.
							ReadAttribute(textreader,0,ref EconPitchType);
							ReadAttribute(textreader,1,ref EconTubeOD);
							ReadAttribute(textreader,2,ref EconTubeThk);
							ReadAttribute(textreader,3,ref EconTubeLength);
							ReadAttribute(textreader,4,ref EconSt);
							ReadAttribute(textreader,5,ref EconSl);
							ReadAttribute(textreader,6,ref EconNoOfTubesWide);
							ReadAttribute(textreader,7,ref EconNoOfRowsDeep);
							ReadAttribute(textreader,10,ref EconNoOfWaterPassesCounter);
							ReadAttribute(textreader,11,ref EconNoOfWaterPassesParallel);
							ReadAttribute(textreader,12,ref EconDuctWidth);
							ReadAttribute(textreader,13,ref EconDuctLength);
						}
						break;
					// Ten positional attributes; the last two are text.
					case "ECONTUBETYPE":
						System.Console.WriteLine("econ tube type");
						if (textreader.HasAttributes)
						{
							// Without an ECONTUBETYPE element, EconomiserType stays "" and every
							// fin dimension stays 0.
							ReadAttribute(textreader,0,ref EconomiserType);
							ReadAttribute(textreader,1,ref FinHeight);
							ReadAttribute(textreader,2,ref FinThk);
							ReadAttribute(textreader,3,ref FinDensity);
							ReadAttribute(textreader,4,ref FinRootOD);
							ReadAttribute(textreader,5,ref FinTubeOD);
							ReadAttribute(textreader,6,ref FinUnitArea);
							ReadAttribute(textreader,7,ref FinSerrationWidth);
							ReadAttribute(textreader,8,ref FinName);
							ReadAttribute(textreader,9,ref FinType);
						}
						System.Console.WriteLine("TUBETYPE=-"+this.EconomiserType+"-"+this.FinHeight+"-"+this.FinThk+"-"+this.FinDensity+"-"+this.FinRootOD+"-"+this.FinTubeOD+"-"+this.FinUnitArea);
						System.Console.WriteLine(this.FinSerrationWidth+"-"+this.FinName+"-"+this.FinType);
						break;
					case "CODENAME":
						// An empty CODENAME element gives "", which SetDetails treats like a
						// missing name and leaves the code combo as it was.
						CodeName = textreader.ReadElementString();
						System.Console.WriteLine("CodeName="+CodeName);
						break;
					// Index 0 holds the maximum working pressure; the two tube cases below use the
					// same layout.
					case "SHELLTHICKNESS":
						if (textreader.HasAttributes)
						{
							// MechanicalDesignForm writes these saved pressures into its result
							// labels and then recalculates. They stay on screen only when CodeName
							// is no longer in the code list.
							ReadAttribute(textreader,0,ref ShellMaxWP);
							ReadAttribute(textreader,1,ref ShellPermissibleStress);
							ReadAttribute(textreader,2,ref ShellThickness);
							ReadAttribute(textreader,3,ref ShellCorrosionAllowance);
							ReadAttribute(textreader,4,ref ShellIR);
							ReadAttribute(textreader,5,ref ShellLigament);
						}
						break;
					case "TUBESEXTERNALPRESSURE":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref TepMaxWP);
							ReadAttribute(textreader,1,ref TepPermissibleStress);
							ReadAttribute(textreader,2,ref TepThickness);
							ReadAttribute(textreader,3,ref TepCorrosionAllowance);
							ReadAttribute(textreader,4,ref TepOD);
						}
						break;
					case "TUBESINTERNALPRESSURE":
						if (textreader.HasAttributes)
						{
							ReadAttribute(textreader,0,ref TipMaxWP);
							ReadAttribute(textreader,1,ref TipPermissibleStress);
							ReadAttribute(textreader,2,ref TipThickness);
							ReadAttribute(textreader,3,ref TipCorrosionAllowance);
							ReadAttribute(textreader,4,ref TipOR);
						}
						break;
				}
			}
		}
	}
}
