/*
 * Checks calculated boiler design results against fixed limits, collects a warning for each value
 * out of range in Errormsg1, and colours the matching output control red, or dark blue when the
 * value is within range. One constructor runs the furnace, tube-length, gas-pass velocity and
 * steam-capacity checks against an OutputForm; the other runs a single gas mass velocity check
 * against an OutputFormWG. Both run their checks inside the constructor, so Errormsg1 is complete
 * once construction returns and callers read it afterwards.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

namespace PRINOTRA
{
    public class CheckLimitingValues
    {
        /// <summary>
        /// Input through Out1 are set only by the first constructor, and OutWG and prinotra only by
        /// the second, so each check method depends on the fields its own constructor filled.
        /// </summary>
        InputData Input ;
        Furnace Furn ;
        SecondPass Sec ;
        ThirdPass Third ;
        OutputForm Out1;
        OutputFormWG OutWG;
        HRFTB prinotra;

        /// <summary>
        /// Starts empty; every check except the net heat check appends, and most warnings start
        /// with a blank line so entries stay apart when the text is shown.
        /// </summary>
        public string Errormsg1 = "";

        /// <summary>
        /// After FurnaceCheck the message and the main checked values are written to the console.
        /// </summary>
        public CheckLimitingValues(OutputForm Out1, InputData Input, Furnace Furn, SecondPass Sec, ThirdPass Third)
        {
            this.Out1 = Out1; this.Input = Input; this.Furn = Furn; this.Sec = Sec; this.Third = Third;
            FurnaceCheck();

            System.Console.WriteLine("Errormsg1=" + Errormsg1);
            System.Console.WriteLine(Furn.NetHeatInputPerFurnace + "-" + Furn.CodeMinFurnaceID + "-" + Furn.ID);
            System.Console.WriteLine(Sec.TubeLength + "-" + Third.TubeLength + "-" + Sec.GasMassVelocity + "-" + Third.GasMassVelocity);
        }

        public CheckLimitingValues(OutputFormWG OutWG, HRFTB prinotra)
        {
            this.OutWG = OutWG;
            this.prinotra = prinotra;
            PRINOTRACheck();
        }

        /// <summary>
        /// The allowed band is 8 to 14; a value outside it gets a percentage change that aims at 12
        /// or 10 rather than at the band edge.
        /// </summary>
        private void PRINOTRACheck()
        {
            if (prinotra.GasMassVelocity > 14)
            {
                // The suggested cut aims at 12, inside the band, not at the limit of 14.
                // For example, a velocity of 15 gives (15/12 − 1)·100 = 25 %.
                Errormsg1 += "* Gas Mass Velocity is too high. Pl try to reduce it by atleast " + Math.Round((prinotra.GasMassVelocity / 12 - 1) * 100, 1) + " % by increasing either Tube OD or no of tubes.";
                OutWG.LblGasMassVelocityVal.ForeColor = Color.Red;
            }
            else if (prinotra.GasMassVelocity < 8)
            {
                // For example, a velocity of 6 gives (10/6 − 1)·100 = 66.7 %.
                Errormsg1 += "\n\n* Gas Mass Velocity is too low. Pl try to increase it by atleast " + Math.Round((10 / prinotra.GasMassVelocity - 1) * 100, 1) + " % by decreasing either Tube OD or no of tubes.";
                OutWG.LblGasMassVelocityVal.ForeColor = Color.Red;
            }
            else OutWG.LblGasMassVelocityVal.ForeColor = Color.DarkBlue;
        }

        /// <summary>
        /// The order matters: the net heat check assigns Errormsg1 instead of appending, so any
        /// message built before it would be lost.
        /// </summary>
        private void FurnaceCheck()
        {
            #region Checking Furnace results
            // Solid fuel has the lower limit of 6.89E+06; every other fuel type is checked against
            // 1.032E+07.
            if (Input.FuelType.Trim().ToUpper() == "SOLID")
                if (Furn.NetHeatInputPerFurnace > 6.89E+06)
                {
                    Errormsg1 = "* Net Heat Input per furnace exceeded the maximum limit as per codes. Pl try increasing no of furnaces or reduce steam capacity.";
                    Out1.LblNetHeatIPVal.ForeColor = Color.Red;
                }
                else Out1.LblNetHeatIPVal.ForeColor = Color.DarkBlue;
            else
                if (Furn.NetHeatInputPerFurnace > 1.032E+07)
                {
                    Errormsg1 = "\n\n* Net Heat Input per furnace exceeded the maximum limit as per codes. Pl try increasing no of furnaces or reduce steam capacity.";
                    Out1.LblNetHeatIPVal.ForeColor = Color.Red;
                }
                else Out1.LblNetHeatIPVal.ForeColor = Color.DarkBlue;

            // The maximum of 1800 is checked only when the code minimum is met, so at most one
            // furnace ID warning appears.
            if (Furn.CodeMinFurnaceID > Furn.ID)
            {
                // For example, a minimum of 1000 with an ID of 900 gives 11.1 %.
                Errormsg1 += "\n\n* Furnace ID is less than min code requirement by " + Math.Round((Furn.CodeMinFurnaceID / Furn.ID - 1) * 100, 1) + " %. Pl increase Furnace ID accordingly";
                Out1.TbFurnID.ForeColor = Color.Red;
            }
            else if (Furn.ID > 1800)
            {
                // For example, an ID of 2000 gives (2000/1800 − 1)·100 = 11.1 %.
                Errormsg1 += "\n\n* Furnace ID is larger than maximum code requirement by " + Math.Round((Furn.ID / 1800 - 1) * 100, 1) + " %. Pl decrease Furnace ID accordingly";
                Out1.TbFurnID.ForeColor = Color.Red;
            }
            else Out1.TbFurnID.ForeColor = Color.DarkBlue;

            // Ten furnaces are still allowed; only eleven or more are flagged.
            if (Furn.Qty > 10)
            {
                Errormsg1 += "\n\n* No of Furnaces are too high.";
                Out1.TbFurnQty.ForeColor = Color.Red;
            }
            else Out1.TbFurnQty.ForeColor = Color.DarkBlue;
            #endregion

            #region Checking Geometrical Input results

            // In a dry back design the two tube lengths must match, except when there are two gas
            // passes, where the length controls are coloured dark blue whatever the lengths.
            if (Input.BackEnd.Trim().ToUpper() == "DRYBACK")
                if (Sec.TubeLength != Third.TubeLength && Input.GasPasses.ToUpper() != "TWO")
                {
                    Errormsg1 += "\n\n* In Dry Back configuration, second pass and third pass tube lengths should be equal. Pl check.";
                    Out1.TbSecTubeLen.ForeColor = Color.Red;
                    Out1.TbThirdTubeLen.ForeColor = Color.Red;
                }
                else
                {
                    Out1.TbSecTubeLen.ForeColor = Color.DarkBlue;
                    Out1.TbThirdTubeLen.ForeColor = Color.DarkBlue;
                }
            else
                if (Input.GasPasses.ToUpper() == "THREE" || Input.GasPasses.ToUpper() == "FOUR")
                    if (Third.TubeLength - Sec.TubeLength < 400)
                    {
                        Errormsg1 += "\n\n* There is not enough space for Reversal Chamber. Pl check lengths of II and III passes.";
                        Out1.TbSecTubeLen.ForeColor = Color.Red;
                        Out1.TbThirdTubeLen.ForeColor = Color.Red;
                    }
                    else
                    {
                        Out1.TbSecTubeLen.ForeColor = Color.DarkBlue;
                        Out1.TbThirdTubeLen.ForeColor = Color.DarkBlue;
                    }
            #endregion

            #region Checking Secondpass Results
            if (Sec.GasMassVelocity > 13)
            {
                // Same scheme as the other passes, with a band of 7 to 13 and targets of 11
                // and 9.
                Errormsg1 += "\n\n* Second pass Gas Mass Velocity is too high. Pl try to reduce it by atleast " + Math.Round((Sec.GasMassVelocity / 11 - 1) * 100, 1) + " % by increasing either Tube OD or no of tubes.";
                Out1.LblSecGMVVal.ForeColor = Color.Red;
            }
            else if (Sec.GasMassVelocity < 7)
            {
                // For example, a velocity of 5 gives (9/5 − 1)·100 = 80 %.
                Errormsg1 += "\n\n* Second pass Gas Mass Velocity is too low. Pl try to increase it by atleast " + Math.Round((9 / Sec.GasMassVelocity - 1) * 100, 1) + " % by decreasing either Tube OD or no of tubes.";
                Out1.LblSecGMVVal.ForeColor = Color.Red;
            }
            else Out1.LblSecGMVVal.ForeColor = Color.DarkBlue;
            #endregion

            #region Checking Thirdpass Results
            // Only three- or four-pass designs are checked here, using the same 8 to 14 band and
            // targets of 12 and 10 as PRINOTRACheck; for other pass counts the label keeps its
            // previous colour.
            if (Input.GasPasses.ToUpper() == "THREE" || Input.GasPasses.ToUpper() == "FOUR")
                if (Third.GasMassVelocity > 14)
                {
                    Errormsg1 += "\n\n* Third pass Gas Mass Velocity is too high. Pl try to reduce it by atleast " + Math.Round((Third.GasMassVelocity / 12 - 1) * 100, 1) + " % by increasing either Tube OD or no of tubes.";
                    Out1.LblThirdGMVVal.ForeColor = Color.Red;
                }
                else if (Third.GasMassVelocity < 8)
                {
                    Errormsg1 += "\n\n* Third pass Gas Mass Velocity is too low. Pl try to increase it by atleast " + Math.Round((10 / Third.GasMassVelocity - 1) * 100, 1) + " % by decreasing either Tube OD or no of tubes.";
                    Out1.LblThirdGMVVal.ForeColor = Color.Red;
                }
                else Out1.LblThirdGMVVal.ForeColor = Color.DarkBlue;
            #endregion

            // The limit is 150000; a capacity exactly equal to it passes.
            if (Input.StmCapacity > 150E+3)
            {
                Errormsg1 += "\n\n* Steam Capacity is too high.";
                Out1.TbCapacity.ForeColor = Color.Red;
            }
            else Out1.TbCapacity.ForeColor = Color.DarkBlue;
        }
    }
}
