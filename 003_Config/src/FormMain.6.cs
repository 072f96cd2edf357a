/*
 * Event handlers for the main configuration form, mostly reading and writing device parameters
 * over the selected port. Most handlers get the port from getPortNo, stop early when hasDriver
 * rejects it, then pass the port to a helper object (ikpf, ikvi, iCmd, iNB). The form field offset
 * is passed by reference to the helpers' write calls, so every write shares and can update it.
 * pforx_Click and timer4_Tick work as a pair: an adjustment arms the timer, and its next tick
 * issues one follow-up read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Config
{
    public partial class FormMain : Form
    {
        private void Pf10_TextChanged(object sender, EventArgs e)
        {
            // The set button is re-evaluated on every text change, so it is only enabled while
            // ikpf.check_pf returns true.
            kpf_set.Enabled = ikpf.check_pf();
        }

        private void kpf_set_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            // pf2po runs on the same ikpf instance before setPo2K, so the write uses values
            // converted just before it.
            ikpf.pf2po();
            ikpf.setPo2K(portNo, null, ref offset);
        }

        private void kpf_read_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            // Every read here passes 162 first; the second argument picks the group: 26 here, 27
            // for the input reads and 1 for the timer's follow-up read.
            iCmd.read_cmd(162, 26, portNo);
        }

        /// <summary>
        /// Shared by the ten bt_pforN buttons, each passing its own N from 1 to 10 unchanged to
        /// adjPf.
        /// </summary>
        private void pforx_Click(int val)
        {
            int portNo = getPortNo();
            // Unlike the other handlers, hasDriver is called here with false as a second argument.
            if (!hasDriver(portNo,false)) return;
            ikpf.adjPf(val, getPortNo());
            // Arming timer4 defers the read-back to its next tick instead of reading right after
            // adjPf.
            timer4.Enabled = true;
        }

        private void bt_pfor10_Click(object sender, EventArgs e)
        {
            pforx_Click(10);
        }

        private void bt_pfor9_Click(object sender, EventArgs e)
        {
            pforx_Click(9);
        }

        private void bt_pfor8_Click(object sender, EventArgs e)
        {
            pforx_Click(8);
        }

        private void bt_pfor7_Click(object sender, EventArgs e)
        {
            pforx_Click(7);
        }

        private void bt_pfor6_Click(object sender, EventArgs e)
        {
            pforx_Click(6);
        }

        private void bt_pfor5_Click(object sender, EventArgs e)
        {
            pforx_Click(5);
        }

        private void bt_pfor4_Click(object sender, EventArgs e)
        {
            pforx_Click(4);
        }

        private void bt_pfor3_Click(object sender, EventArgs e)
        {
            pforx_Click(3);
        }

        private void bt_pfor2_Click(object sender, EventArgs e)
        {
            pforx_Click(2);
        }

        private void bt_pfor1_Click(object sender, EventArgs e)
        {
            pforx_Click(1);
        }

        private void bt_adjVinRead_Click(object sender, EventArgs e)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            // The read is only sent when ipart.check_jobs accepts this mask; otherwise the click
            // does nothing.
            if (ipart.check_jobs(576460752303423488ul))
            {
                iCmd.read_cmd(162, 27, portNo);
            }
        }

        private void bt_adjVinSet_Click(object sender, EventArgs e)
        {
            ikvi.bq();
            // The set path passes 10, a value no numbered button sends, since those send 0 to 9.
            ikvi.adjust(10, getPortNo(), null, ref offset);
        }

        /// <summary>
        /// Each bt_adjVinN button passes N minus one: bt_adjVin10 sends 9 and bt_adjVin1 sends 0.
        /// </summary>
        private void adjVi_Click(uint val)
        {
            int portNo = getPortNo();
            if (!hasDriver(portNo)) return;
            ikvi.adjust(val, getPortNo(), null, ref offset);
        }

        private void bt_adjVin10_Click(object sender, EventArgs e)
        {
            adjVi_Click(9);
        }

        private void bt_adjVin9_Click(object sender, EventArgs e)
        {
            adjVi_Click(8);
        }

        private void bt_adjVin8_Click(object sender, EventArgs e)
        {
            adjVi_Click(7);
        }

        private void bt_adjVin7_Click(object sender, EventArgs e)
        {
            adjVi_Click(6);
        }

        private void bt_adjVin6_Click(object sender, EventArgs e)
        {
            adjVi_Click(5);
        }

        private void bt_adjVin5_Click(object sender, EventArgs e)
        {
            adjVi_Click(4);
        }

        private void bt_adjVin4_Click(object sender, EventArgs e)
        {
            adjVi_Click(3);
        }

        private void bt_adjVin3_Click(object sender, EventArgs e)
        {
            adjVi_Click(2);
        }

        private void bt_adjVin2_Click(object sender, EventArgs e)
        {
            adjVi_Click(1);
        }

        private void bt_adjVin1_Click(object sender, EventArgs e)
        {
            adjVi_Click(0);
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer fire once per arming; another pforx click arms it
            // again.
            timer4.Enabled = false;
            iCmd.read_cmd(162, 1, getPortNo());
        }

        private void pictureBox_logo_Click(object sender, EventArgs e)
        {
            // Only a non-null value is passed to Process.Start.
            if (null != LOGO_WEBSITE_LINK) Process.Start(LOGO_WEBSITE_LINK);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            openNewSw.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
            if (openNewSw.ShowDialog() == DialogResult.OK)
            {
                // The shown path is rebuilt from the chosen file's directory and file name joined
                // by a backslash.
                newSw.Text = Path.GetDirectoryName(openNewSw.FileName) + "\\" + Path.GetFileName(openNewSw.FileName);
            }
        }

        private void bt_updateClick(object sender, EventArgs e)
        {

        }

        private void richTextBox1_ContentsResized(object sender, EventArgs e)
        {
            // Moving the caret to the end and scrolling keeps the newest text in view as the box
            // grows.
            richTextBox1.SelectionStart = richTextBox1.Text.Length;
            richTextBox1.ScrollToCaret();
        }

        private void dimNBVal_TextChanged(object sender, EventArgs e)
        {
            iNB.dimValChanged();
        }

        private void button_read_All_Click(object sender, EventArgs e)
        {
            Read_param(getPortNo());
        }

        private void vsbNBChanged(object sender, EventArgs e)
        {
            iNB.vsbChanged();
        }

        private void checkBox_Repeat_Read_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Repeat_Read.Checked)
            {
                // The port counts as open when the connect button shows the localized "Close"
                // text; in that case the check is kept.
                if (button_connect.Text == MfRs.GetString("Close"))
                {
                }
                else
                {
                    // Clearing Checked raises this event again, but the outer test then fails, so
                    // it does not loop.
                    checkBox_Repeat_Read.Checked = false;
                    showMsg(MfRs.GetString("pls_connect_port"));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
