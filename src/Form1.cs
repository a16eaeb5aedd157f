/*
 * Connects a stream receiver control to a wave-out device and drives it from the form. Load fills
 * the SDP list from the receiver's format list. Picking a format writes its SDP text, and Open
 * copies the form's fields into the receiver before activating it. A 400 ms timer enables or
 * disables the controls to match the receiver's Active state.
 */
using System;
using System.Windows.Forms;
using AxVCProX;

namespace ipReceiver
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Registers the wave-out device as a consumer of the receiver, so received audio
            // reaches it.
            rec.addConsumer2(wout.asConsumer());

            string[] list = rec.FormatList.Split('\n');
            foreach (string s in list)
                c_cb_SDP.Items.Add(s);

            // This raises SelectedIndexChanged, which fills the SDP text; FormatList must split
            // into at least 19 lines.
            c_cb_SDP.SelectedIndex = 18;
            c_cb_URI.SelectedIndex = 13;
        }

        private void c_timer_update_Tick(object sender, EventArgs e)
        {
            // Read once so every control reflects the same state.
            bool active = rec.Active;

            c_button_close.Enabled = active;
            c_button_open.Enabled = !active;
            c_text_b2ip.Enabled = !active;
            c_text_b2port.Enabled = !active;
            c_text_SDP.Enabled = !active;
            c_cb_URI.Enabled = !active;
            c_cb_SDP.Enabled = !active;
        }

        private void c_cb_SDP_SelectedIndexChanged(object sender, EventArgs e)
        {
            int dummy1, dummy2, dummy3;
            // The three out values are discarded.
            c_text_SDP.Text = rec.getFormatSDP(c_cb_SDP.SelectedIndex, -1, "", -1, out dummy1, out dummy2, out dummy3);
        }

        private void c_button_open_Click(object sender, EventArgs e)
        {
            rec.SDP = c_text_SDP.Text;
            rec.bind2ip = c_text_b2ip.Text;
            rec.bind2port = c_text_b2port.Text;
            rec.URI = c_cb_URI.Text;
            // A PID that is not a number leaves the receiver's PID as it was.
            int pid;
            if (int.TryParse(c_text_pid.Text, out pid))
                rec.MPEGTS_PID = pid;
            // Activating last means the receiver starts with the settings assigned above.
            rec.Active = true;
        }

        private void c_button_close_Click(object sender, EventArgs e)
        {
            rec.Active = false;
        }

        private void c_button_setPID_Click(object sender, EventArgs e)
        {
            int pid;
            if (int.TryParse(c_text_pid.Text, out pid))
                rec.MPEGTS_PID = pid;
        }
    }
}
