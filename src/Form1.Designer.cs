namespace ipReceiver
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label c_label_copy;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.rec = new AxVCProX.AxvcproIPReceiverX();
            this.c_timer_update = new System.Windows.Forms.Timer(this.components);
            this.wout = new AxVCProX.AxvcproWaveOutDeviceX();
            this.c_button_setPID = new System.Windows.Forms.Button();
            this.c_cb_URI = new System.Windows.Forms.ComboBox();
            this.c_text_pid = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.c_text_SDP = new System.Windows.Forms.TextBox();
            this.c_text_ssrc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.c_cb_SDP = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.c_button_close = new System.Windows.Forms.Button();
            this.c_button_open = new System.Windows.Forms.Button();
            this.c_text_b2port = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.c_text_b2ip = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            c_label_copy = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wout)).BeginInit();
            this.SuspendLayout();
            // 
            // rec
            // 
            this.rec.Enabled = true;
            this.rec.Location = new System.Drawing.Point(12, 267);
            this.rec.Name = "rec";
            this.rec.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rec.OcxState")));
            this.rec.Size = new System.Drawing.Size(344, 69);
            this.rec.TabIndex = 37;
            // 
            // c_timer_update
            // 
            this.c_timer_update.Enabled = true;
            this.c_timer_update.Interval = 400;
            this.c_timer_update.Tick += new System.EventHandler(this.c_timer_update_Tick);
            // 
            // wout
            // 
            this.wout.Enabled = true;
            this.wout.Location = new System.Drawing.Point(371, 267);
            this.wout.Name = "wout";
            this.wout.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wout.OcxState")));
            this.wout.Size = new System.Drawing.Size(234, 69);
            this.wout.TabIndex = 38;
            // 
            // c_button_setPID
            // 
            this.c_button_setPID.Location = new System.Drawing.Point(571, 118);
            this.c_button_setPID.Name = "c_button_setPID";
            this.c_button_setPID.Size = new System.Drawing.Size(34, 23);
            this.c_button_setPID.TabIndex = 35;
            this.c_button_setPID.Text = "Set";
            this.c_button_setPID.UseVisualStyleBackColor = true;
            this.c_button_setPID.Click += new System.EventHandler(this.c_button_setPID_Click);
            // 
            // c_cb_URI
            // 
            this.c_cb_URI.FormattingEnabled = true;
            this.c_cb_URI.Items.AddRange(new object[] {
            "-- RAW streaming ---",
            "udp://192.168.0.174:7654",
            "udp://@238.0.0.56:1234",
            "",
            "-- RTP streaming --",
            "rtp://192.168.1.174",
            "rtp://media.example:15006",
            "rtp://relay.example:5006",
            "rtp://224.0.1.2:5004",
            "",
            "-- RTSP streaming --",
            "rtsp://media.example:1500/file/song.mp3",
            "rtsp://media.example:1500/file/song2.mp3",
            "rtsp://media.example:1500/cast/stream.kissfm.ua:8000/kiss",
            "rtsp://media.example:1500/cast/203.0.113.93:8040",
            "",
            "-- SHOUTcast streaming ---",
            "http://scfire-dtc-aa02.stream.aol.com:80/stream/1003"});
            this.c_cb_URI.Location = new System.Drawing.Point(12, 31);
            this.c_cb_URI.Name = "c_cb_URI";
            this.c_cb_URI.Size = new System.Drawing.Size(430, 21);
            this.c_cb_URI.TabIndex = 34;
            // 
            // c_text_pid
            // 
            this.c_text_pid.Location = new System.Drawing.Point(483, 121);
            this.c_text_pid.Name = "c_text_pid";
            this.c_text_pid.Size = new System.Drawing.Size(82, 20);
            this.c_text_pid.TabIndex = 33;
            this.c_text_pid.Text = "1552";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(480, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 13);
            this.label6.TabIndex = 32;
            this.label6.Text = "MPEG-TS PID:";
            // 
            // c_text_SDP
            // 
            this.c_text_SDP.Location = new System.Drawing.Point(12, 148);
            this.c_text_SDP.Multiline = true;
            this.c_text_SDP.Name = "c_text_SDP";
            this.c_text_SDP.Size = new System.Drawing.Size(593, 113);
            this.c_text_SDP.TabIndex = 30;
            // 
            // c_text_ssrc
            // 
            this.c_text_ssrc.Location = new System.Drawing.Point(320, 71);
            this.c_text_ssrc.Name = "c_text_ssrc";
            this.c_text_ssrc.Size = new System.Drawing.Size(122, 20);
            this.c_text_ssrc.TabIndex = 29;
            this.c_text_ssrc.Text = "0";
            this.c_text_ssrc.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(317, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "&SSRC:";
            this.label5.Visible = false;
            // 
            // c_cb_SDP
            // 
            this.c_cb_SDP.FormattingEnabled = true;
            this.c_cb_SDP.Location = new System.Drawing.Point(70, 121);
            this.c_cb_SDP.Name = "c_cb_SDP";
            this.c_cb_SDP.Size = new System.Drawing.Size(372, 21);
            this.c_cb_SDP.TabIndex = 27;
            this.c_cb_SDP.SelectedIndexChanged += new System.EventHandler(this.c_cb_SDP_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 126);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "SDP:";
            // 
            // c_button_close
            // 
            this.c_button_close.Location = new System.Drawing.Point(109, 68);
            this.c_button_close.Name = "c_button_close";
            this.c_button_close.Size = new System.Drawing.Size(75, 23);
            this.c_button_close.TabIndex = 25;
            this.c_button_close.Text = "&Close";
            this.c_button_close.UseVisualStyleBackColor = true;
            this.c_button_close.Click += new System.EventHandler(this.c_button_close_Click);
            // 
            // c_button_open
            // 
            this.c_button_open.Location = new System.Drawing.Point(12, 68);
            this.c_button_open.Name = "c_button_open";
            this.c_button_open.Size = new System.Drawing.Size(75, 23);
            this.c_button_open.TabIndex = 24;
            this.c_button_open.Text = "&Open";
            this.c_button_open.UseVisualStyleBackColor = true;
            this.c_button_open.Click += new System.EventHandler(this.c_button_open_Click);
            // 
            // c_text_b2port
            // 
            this.c_text_b2port.Location = new System.Drawing.Point(483, 71);
            this.c_text_b2port.Name = "c_text_b2port";
            this.c_text_b2port.Size = new System.Drawing.Size(122, 20);
            this.c_text_b2port.TabIndex = 23;
            this.c_text_b2port.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(480, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Bind to Port:";
            // 
            // c_text_b2ip
            // 
            this.c_text_b2ip.Location = new System.Drawing.Point(483, 26);
            this.c_text_b2ip.Name = "c_text_b2ip";
            this.c_text_b2ip.Size = new System.Drawing.Size(122, 20);
            this.c_text_b2ip.TabIndex = 21;
            this.c_text_b2ip.Text = "0.0.0.0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(480, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "&Bind to IP:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "&URI:";
            // 
            // c_label_copy
            // 
            c_label_copy.AutoSize = true;
            c_label_copy.Dock = System.Windows.Forms.DockStyle.Bottom;
            c_label_copy.Location = new System.Drawing.Point(0, 348);
            c_label_copy.Name = "c_label_copy";
            c_label_copy.Size = new System.Drawing.Size(107, 13);
            c_label_copy.TabIndex = 36;
            c_label_copy.Text = "(c) 2012 Sample Vendor";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 361);
            this.Controls.Add(this.wout);
            this.Controls.Add(this.rec);
            this.Controls.Add(c_label_copy);
            this.Controls.Add(this.c_button_setPID);
            this.Controls.Add(this.c_cb_URI);
            this.Controls.Add(this.c_text_pid);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.c_text_SDP);
            this.Controls.Add(this.c_text_ssrc);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.c_cb_SDP);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.c_button_close);
            this.Controls.Add(this.c_button_open);
            this.Controls.Add(this.c_text_b2port);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.c_text_b2ip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "VCX Library - IP Receiver sample";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer c_timer_update;
        private System.Windows.Forms.Button c_button_setPID;
        private System.Windows.Forms.ComboBox c_cb_URI;
        private System.Windows.Forms.TextBox c_text_pid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox c_text_SDP;
        private System.Windows.Forms.TextBox c_text_ssrc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox c_cb_SDP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button c_button_close;
        private System.Windows.Forms.Button c_button_open;
        private System.Windows.Forms.TextBox c_text_b2port;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox c_text_b2ip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private AxVCProX.AxvcproIPReceiverX rec;
        private AxVCProX.AxvcproWaveOutDeviceX wout;
    }
}
