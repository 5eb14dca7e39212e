/*
 * Shows one tip at a time from a fixed list of seven in a form, starting with the first, and a
 * Next button steps through them, returning to the first after the last.
 */
using System;
using System.Windows.Forms;

namespace ZenriTia
{
    /// <summary>
    /// Help menu, Tip of the Day: short tips on using the program; Next shows the following one.
    /// </summary>
    public class TipOfTheDay : Form
    {
        private string[] Tips = {
            "Ctrl+R runs the design. In the output form it is Redesign: change the geometry there and rerun it.",
            "Choose CALCULATED beside Gross Cal Value and AlriMex works the GCV out from the fuel composition.",
            "A fuel or gas composition must add up to 100 before a design runs.",
            "Add Fuel (Ctrl+D) on the fired boiler forms and Add Gas (Ctrl+D) on the heat recovery forms keep your own fuels and waste gases for later projects.",
            "Config (Ctrl+C) sets the units, MKS, SI or FPS, that each new project starts with.",
            "Goto (Ctrl+G) in the File menu switches between the fired boiler and the heat recovery boiler.",
            "This demo designs a fired boiler only at a steam capacity or water flow of 8000, and a heat recovery boiler only at a gas flow of 80000."
        };
        /// <summary>
        /// Starts at 0, matching Tips[0], which the constructor shows first.
        /// </summary>
        private int TipIndex;
        private Label LblTip;

        public TipOfTheDay()
        {
            // The returned label is kept so the button handler can replace its text.
            LblTip = PRINOTRA.DialogLayout.AddText(this, "Tip of the Day", Tips[0]);
            PRINOTRA.DialogLayout.AddButton(this, 250, 260, "&Next", new EventHandler(BtNext_Click));
        }

        private void BtNext_Click(object obj, EventArgs e)
        {
            // The modulo wraps around: from index 6, the last, Next goes back to 0.
            TipIndex = (TipIndex + 1) % Tips.Length;
            LblTip.Text = Tips[TipIndex];
        }
    }
}
