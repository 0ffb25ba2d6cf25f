/*
 * Checks and resets the wizard's numeric channel-access text boxes. Most boxes have three
 * handlers: TextChanged passes the box and a default string to GeneralTextBox_TextChanged, and
 * MouseHover passes a range hint to GeneralTextBox_MouseHover. Leave skips an empty box; otherwise
 * it parses the text as a base-10 integer and checks it against inclusive bounds. If the value is
 * out of range, Leave shows an error box and writes back that same default. The pieces are linked
 * only by matching literals, so a changed range or default must be updated in the hint, the check
 * and both default strings. Dispose releases the designer's components container.
 */
using System;
using System.Windows.Forms;

namespace MBusCommissioning
{
    public partial class ConfigWizardMBus : Form
    {
        #region Private Methods

        /// <summary>
        /// Only a Leave handler is shown for this box, so its range 3 to 10 has no hover hint here.
        /// For example, 11 is rejected and the box is reset to "3".
        /// </summary>
        private void tbSCLBTRAFlat_Leave(object sender, EventArgs e)
        {
            // An empty box is allowed to lose focus unchecked, so blank text survives until other
            // code reads it.
            if (tbSCLBTRAFlat.Text == "")
                return;

            // Both bounds are inclusive, so 3 and 10 pass. The text is parsed twice, once for each
            // bound.
            if (Convert.ToInt32(tbSCLBTRAFlat.Text, 10) > 10 || Convert.ToInt32(tbSCLBTRAFlat.Text, 10) < 3)
            {
                MessageBox.Show("Value out of Range",
                                "Single Channel LBT RA Flat",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // The reset value is the lower bound itself, not a midpoint.
                tbSCLBTRAFlat.Text = "3";
            }

        }

        private void tbSCLBTRAPeriod_TextChanged(object sender, EventArgs e)
        {
            // "16" is also the value that the Leave handler below writes back, so the two literals
            // must stay equal.
            GeneralTextBox_TextChanged((TextBox)sender, "16");                                                             
        }
        private void tbSCLBTRAPeriod_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 255");
        }
        private void tbSCLBTRAPeriod_Leave(object sender, EventArgs e)
        {
            if (tbSCLBTRAPeriod.Text == "")
                return;

            // Accepts 0 through 255, the range of one unsigned byte. For example, 256 triggers the
            // message and then "16".
            if (Convert.ToInt32(tbSCLBTRAPeriod.Text, 10) > 255 || Convert.ToInt32(tbSCLBTRAPeriod.Text, 10) < 0)
            {
                MessageBox.Show("Value out of Range",
                                "Single Channel LBT RA Period",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                tbSCLBTRAPeriod.Text = "16";
            }
        }
        private void tbFACFasttROMin_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 1000");
        }
        private void tbFACFasttROMin_Leave(object sender, EventArgs e)
        {
            if (tbFACFasttROMin.Text == "")
                return;

            // For example, 1001 fails the upper test and -1 fails the lower test. Either one
            // resets the box to "100".
            if (Convert.ToInt32(tbFACFasttROMin.Text, 10) > 1000 || Convert.ToInt32(tbFACFasttROMin.Text, 10) < 0)
            {
                MessageBox.Show("Value out of Range", 
                                "FAC fast tROmin", 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // Each Leave handler checks only its own box. Nothing in this file makes tROmin
                // lower than tROmax, although the defaults do: 100 and 101 here, and 1100 and 1101
                // for the slow pair.
                tbFACFasttROMin.Text = "100";
            }
        }
        private void tbFACFasttROMin_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "100");
        }
        private void tbFACFasttROMax_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 1000");
        }

        private void tbFACFasttROMax_Leave(object sender, EventArgs e)
        {
            if (tbFACFasttROMax.Text == "")
                return;

            if (Convert.ToInt32(tbFACFasttROMax.Text, 10) > 1000 || Convert.ToInt32(tbFACFasttROMax.Text, 10) < 0)
            {
                MessageBox.Show("Value out of Range",
                                "FAC fast tROmax",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // Same default as the TextChanged handler below, one above the min box's default.
                tbFACFasttROMax.Text = "101";
            }
        }

        private void tbFACFasttROMax_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "101");
        }

        private void tbFACSlowtROMin_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "1100");
        }
        private void tbFACSlowtROMin_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 4000");
        }

        private void tbFACSlowtROMin_Leave(object sender, EventArgs e)
        {
            if (tbFACSlowtROMin.Text == "")
                return;

            // The slow pair accepts a wider range, 0 to 4000, against 0 to 1000 for the fast pair.
            if (Convert.ToInt32(tbFACSlowtROMin.Text, 10) > 4000 || Convert.ToInt32(tbFACSlowtROMin.Text, 10) < 0)
            {
                MessageBox.Show("Value out of Range",
                                "FAC slow tROmin",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // Matches "1100" in tbFACSlowtROMin_TextChanged.
                tbFACSlowtROMin.Text = "1100";
            }
        }

        private void tbFACSlowtROMax_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "1101");
        }
        private void tbFACSlowtROMax_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 0 and 4000");
        }

        private void tbFACSlowtROMax_Leave(object sender, EventArgs e)
        {
            if (tbFACSlowtROMax.Text == "")
                return;

            if (Convert.ToInt32(tbFACSlowtROMax.Text, 10) > 4000 || Convert.ToInt32(tbFACSlowtROMax.Text, 10) < 0)
            {
                MessageBox.Show("Value out of Range",
                                "FAC slow tROmax",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // Matches "1101" in tbFACSlowtROMax_TextChanged.
                tbFACSlowtROMax.Text = "1101";
            }
        }

        private void tbFACtxD_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "5");
        }

        private void tbFACtxD_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 1 and 15");
        }

        private void tbFACtxD_Leave(object sender, EventArgs e)
        {
            if (tbFACtxD.Text == "")
                return;

            // Zero is rejected here, unlike the other ranges in this file: valid values are 1 to
            // 15, and 0 resets to "5".
            if (Convert.ToInt32(tbFACtxD.Text, 10) > 15 || Convert.ToInt32(tbFACtxD.Text, 10) < 1)
            {
                MessageBox.Show("Value out of Range",
                                "FAC txD",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                tbFACtxD.Text = "5";
            }
        }

        private void tbFACTimeout_TextChanged(object sender, EventArgs e)
        {
            GeneralTextBox_TextChanged((TextBox)sender, "30");
        }

        private void tbFACTimeout_MouseHover(object sender, EventArgs e)
        {
            GeneralTextBox_MouseHover((TextBox)sender, "Insert a value between 20 and 255");
        }

        private void tbFACTimeout_Leave(object sender, EventArgs e)
        {
            if (tbFACTimeout.Text == "")
                return;

            // The lower bound is 20, so for example 19 is rejected and replaced by "30".
            if (Convert.ToInt32(tbFACTimeout.Text, 10) > 255 || Convert.ToInt32(tbFACTimeout.Text, 10) < 20)
            {
                MessageBox.Show("Value out of Range",
                                "FAC timeout",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                tbFACTimeout.Text = "30";
            }
        }

        #endregion

        /// <summary>
        /// When disposing is true, the components container is released if it was created. When it
        /// is false, only the base class runs. The base call comes last so the form's own cleanup
        /// follows its components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
