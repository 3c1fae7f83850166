namespace ZaltaRex.EclipseDataAcquisitionTool {
    partial class UpgradeFirmwareDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public static bool manufacturerForceBit = false;

        public static bool TempUpgradeForce = false;
        public static bool RestartAppilcation = false;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpgradeFirmwareDialog));
            this.progressPanel = new System.Windows.Forms.Panel();
            this.pnAbortConfirm = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btAbortConfirm = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbUpdating = new System.Windows.Forms.Label();
            this.btAbortRequest = new System.Windows.Forms.Button();
            this.progressLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.informationPanel = new System.Windows.Forms.Panel();
            this.yesButton = new System.Windows.Forms.Button();
            this.informationLabel = new System.Windows.Forms.Label();
            this.noButton = new System.Windows.Forms.Button();
            this.uploadFirmwareBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.thumbDrivetoolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmPmFirmwareupdate = new System.Windows.Forms.Timer(this.components);
            this.progressPanel.SuspendLayout();
            this.pnAbortConfirm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.informationPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressPanel
            // 
            this.progressPanel.Controls.Add(this.pnAbortConfirm);
            this.progressPanel.Controls.Add(this.lbUpdating);
            this.progressPanel.Controls.Add(this.btAbortRequest);
            this.progressPanel.Controls.Add(this.progressLabel);
            this.progressPanel.Controls.Add(this.progressBar);
            this.progressPanel.Location = new System.Drawing.Point(12, 1);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(352, 193);
            this.progressPanel.TabIndex = 11;
            // 
            // pnAbortConfirm
            // 
            this.pnAbortConfirm.BackColor = System.Drawing.Color.White;
            this.pnAbortConfirm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnAbortConfirm.Controls.Add(this.pictureBox1);
            this.pnAbortConfirm.Controls.Add(this.label5);
            this.pnAbortConfirm.Controls.Add(this.label4);
            this.pnAbortConfirm.Controls.Add(this.label3);
            this.pnAbortConfirm.Controls.Add(this.label2);
            this.pnAbortConfirm.Controls.Add(this.btAbortConfirm);
            this.pnAbortConfirm.Controls.Add(this.label1);
            this.pnAbortConfirm.Location = new System.Drawing.Point(28, 10);
            this.pnAbortConfirm.Name = "pnAbortConfirm";
            this.pnAbortConfirm.Size = new System.Drawing.Size(295, 173);
            this.pnAbortConfirm.TabIndex = 15;
            this.pnAbortConfirm.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(58, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(285, 26);
            this.label5.TabIndex = 22;
            this.label5.Text = "4. Upgrade firmware again by selecting Eclipse/Upgrade Firmware from the Main Scr" +
                "een pull down menu.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(285, 42);
            this.label4.TabIndex = 21;
            this.label4.Text = "3. Press \"Retry\", EDAT Main Screen will be displayed automatically. If it is not d" +
                "isplayed in 5 seconds, manually start EDAT. ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(285, 16);
            this.label3.TabIndex = 20;
            this.label3.Text = "2. Check all EDAT cables are properly connected. ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(96, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 16);
            this.label2.TabIndex = 19;
            this.label2.Text = "IMPORTANT";
            // 
            // btAbortConfirm
            // 
            this.btAbortConfirm.Location = new System.Drawing.Point(108, 137);
            this.btAbortConfirm.Name = "btAbortConfirm";
            this.btAbortConfirm.Size = new System.Drawing.Size(75, 27);
            this.btAbortConfirm.TabIndex = 17;
            this.btAbortConfirm.Text = "Retry";
            this.btAbortConfirm.UseVisualStyleBackColor = true;
            this.btAbortConfirm.Visible = false;
            this.btAbortConfirm.Click += new System.EventHandler(this.btAbortConfirm_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(285, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "1. Please turn the device power off now.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbUpdating
            // 
            this.lbUpdating.ForeColor = System.Drawing.Color.Black;
            this.lbUpdating.Location = new System.Drawing.Point(28, 10);
            this.lbUpdating.Name = "lbUpdating";
            this.lbUpdating.Size = new System.Drawing.Size(295, 32);
            this.lbUpdating.TabIndex = 17;
            this.lbUpdating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btAbortRequest
            // 
            this.btAbortRequest.Location = new System.Drawing.Point(139, 46);
            this.btAbortRequest.Name = "btAbortRequest";
            this.btAbortRequest.Size = new System.Drawing.Size(75, 23);
            this.btAbortRequest.TabIndex = 16;
            this.btAbortRequest.Text = "Abort";
            this.btAbortRequest.UseVisualStyleBackColor = true;
            this.btAbortRequest.Visible = false;
            this.btAbortRequest.Click += new System.EventHandler(this.btAbortRequest_Click);
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(46, 108);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(257, 70);
            this.progressLabel.TabIndex = 0;
            this.progressLabel.Text = "Turn off the device, remove the power cartridge and power cord.  Wait at least th" +
                "ree (3) seconds and reconnect the power cord to the device.";
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(28, 73);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(295, 34);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // informationPanel
            // 
            this.informationPanel.Controls.Add(this.yesButton);
            this.informationPanel.Controls.Add(this.informationLabel);
            this.informationPanel.Controls.Add(this.noButton);
            this.informationPanel.Location = new System.Drawing.Point(13, 12);
            this.informationPanel.Name = "informationPanel";
            this.informationPanel.Size = new System.Drawing.Size(352, 167);
            this.informationPanel.TabIndex = 13;
            // 
            // yesButton
            // 
            this.yesButton.Location = new System.Drawing.Point(192, 121);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new System.Drawing.Size(75, 23);
            this.yesButton.TabIndex = 15;
            this.yesButton.Text = "Yes";
            this.yesButton.UseVisualStyleBackColor = true;
            this.yesButton.Click += new System.EventHandler(this.YesButton_Click);
            // 
            // informationLabel
            // 
            this.informationLabel.Location = new System.Drawing.Point(43, 25);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(257, 81);
            this.informationLabel.TabIndex = 0;
            this.informationLabel.Text = "The Eclipse has been successfully upgraded. Would you like to upgrade another Ecl" +
                "ipse?";
            this.informationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // noButton
            // 
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.noButton.Location = new System.Drawing.Point(78, 121);
            this.noButton.Name = "noButton";
            this.noButton.Size = new System.Drawing.Size(75, 23);
            this.noButton.TabIndex = 9;
            this.noButton.Text = "No";
            this.noButton.UseVisualStyleBackColor = true;
            // 
            // uploadFirmwareBackgroundWorker
            // 
            this.uploadFirmwareBackgroundWorker.WorkerReportsProgress = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thumbDrivetoolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 197);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(377, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 14;
            this.statusStrip.Text = "statusStrip";
            // 
            // thumbDrivetoolStripStatusLabel
            // 
            this.thumbDrivetoolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.thumbDrivetoolStripStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thumbDrivetoolStripStatusLabel.ForeColor = System.Drawing.Color.Firebrick;
            this.thumbDrivetoolStripStatusLabel.Name = "thumbDrivetoolStripStatusLabel";
            this.thumbDrivetoolStripStatusLabel.Size = new System.Drawing.Size(170, 17);
            this.thumbDrivetoolStripStatusLabel.Text = "Do not remove the USB drive";
            // 
            // tmPmFirmwareupdate
            // 
            this.tmPmFirmwareupdate.Interval = 1000;
            this.tmPmFirmwareupdate.Tick += new System.EventHandler(this.tmPmFirmwareupdate_Tick);
            // 
            // UpgradeFirmwareDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 219);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.informationPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeFirmwareDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Device Firmware";
            this.progressPanel.ResumeLayout(false);
            this.pnAbortConfirm.ResumeLayout(false);
            this.pnAbortConfirm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.informationPanel.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button noButton;
        private System.Windows.Forms.Panel progressPanel;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel informationPanel;
        private System.Windows.Forms.Label informationLabel;
        private System.ComponentModel.BackgroundWorker uploadFirmwareBackgroundWorker;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel thumbDrivetoolStripStatusLabel;
        private System.Windows.Forms.Button yesButton;
        private System.Windows.Forms.Button btAbortRequest;
        private System.Windows.Forms.Panel pnAbortConfirm;
        private System.Windows.Forms.Button btAbortConfirm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer tmPmFirmwareupdate;
        private System.Windows.Forms.Label lbUpdating;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
