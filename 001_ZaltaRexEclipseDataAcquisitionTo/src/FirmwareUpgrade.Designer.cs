using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    partial class FirmwareUpgrade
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
            this.pnAutoDownload = new System.Windows.Forms.Panel();
            this.progressLabel = new System.Windows.Forms.Label();
            this.btStart = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.pnPassword = new System.Windows.Forms.Panel();
            this.btPasswordSubmit = new System.Windows.Forms.Button();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmDeviceName = new System.Windows.Forms.ComboBox();
            this.pnFirmwareUpgrade = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnAutoDownload.SuspendLayout();
            this.pnPassword.SuspendLayout();
            this.pnFirmwareUpgrade.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnAutoDownload
            // 
            this.pnAutoDownload.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnAutoDownload.Controls.Add(this.label1);
            this.pnAutoDownload.Controls.Add(this.progressLabel);
            this.pnAutoDownload.Location = new System.Drawing.Point(136, 10);
            this.pnAutoDownload.Name = "pnAutoDownload";
            this.pnAutoDownload.Size = new System.Drawing.Size(322, 173);
            this.pnAutoDownload.TabIndex = 108;
            // 
            // progressLabel
            // 
            this.progressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.Location = new System.Drawing.Point(1, 11);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(314, 123);
            this.progressLabel.TabIndex = 105;
            this.progressLabel.Text = "Select Device, \r\nthen click Start button.";
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btStart
            // 
            this.btStart.Location = new System.Drawing.Point(11, 156);
            this.btStart.Name = "btStart";
            this.btStart.Size = new System.Drawing.Size(105, 25);
            this.btStart.TabIndex = 1;
            this.btStart.Text = "Start";
            this.btStart.UseVisualStyleBackColor = true;
            this.btStart.Click += new System.EventHandler(this.btStart_Click);
            // 
            // progressBar
            // 
            this.progressBar.Enabled = false;
            this.progressBar.Location = new System.Drawing.Point(9, 189);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(455, 26);
            this.progressBar.TabIndex = 103;
            // 
            // pnPassword
            // 
            this.pnPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnPassword.Controls.Add(this.btPasswordSubmit);
            this.pnPassword.Controls.Add(this.tbPassword);
            this.pnPassword.Controls.Add(this.label3);
            this.pnPassword.Location = new System.Drawing.Point(10, 250);
            this.pnPassword.Name = "pnPassword";
            this.pnPassword.Size = new System.Drawing.Size(273, 140);
            this.pnPassword.TabIndex = 109;
            // 
            // btPasswordSubmit
            // 
            this.btPasswordSubmit.Location = new System.Drawing.Point(11, 72);
            this.btPasswordSubmit.Name = "btPasswordSubmit";
            this.btPasswordSubmit.Size = new System.Drawing.Size(75, 27);
            this.btPasswordSubmit.TabIndex = 83;
            this.btPasswordSubmit.Text = "Submit";
            this.btPasswordSubmit.UseVisualStyleBackColor = true;
            this.btPasswordSubmit.Click += new System.EventHandler(this.btPasswordSubmit_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword.Location = new System.Drawing.Point(11, 35);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(247, 26);
            this.tbPassword.TabIndex = 82;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(11, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 15);
            this.label3.TabIndex = 81;
            this.label3.Text = "Enter the password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(15, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 110;
            this.label4.Text = "Device:";
            // 
            // cmDeviceName
            // 
            this.cmDeviceName.FormattingEnabled = true;
            this.cmDeviceName.Items.AddRange(new object[] {
            "Eclipse 2",
            "Eclipse 3",
            "Eclipse 5",
            "Eclipse 5 New",
            "eQuinox",
            "Oxywell"});
            this.cmDeviceName.Location = new System.Drawing.Point(15, 36);
            this.cmDeviceName.Name = "cmDeviceName";
            this.cmDeviceName.Size = new System.Drawing.Size(110, 21);
            this.cmDeviceName.TabIndex = 111;
            this.cmDeviceName.Text = "Eclipse 5 New";
            // 
            // pnFirmwareUpgrade
            // 
            this.pnFirmwareUpgrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnFirmwareUpgrade.Controls.Add(this.label4);
            this.pnFirmwareUpgrade.Controls.Add(this.progressBar);
            this.pnFirmwareUpgrade.Controls.Add(this.pnAutoDownload);
            this.pnFirmwareUpgrade.Controls.Add(this.cmDeviceName);
            this.pnFirmwareUpgrade.Controls.Add(this.btStart);
            this.pnFirmwareUpgrade.Location = new System.Drawing.Point(0, 0);
            this.pnFirmwareUpgrade.Name = "pnFirmwareUpgrade";
            this.pnFirmwareUpgrade.Size = new System.Drawing.Size(469, 233);
            this.pnFirmwareUpgrade.TabIndex = 112;
            this.pnFirmwareUpgrade.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(314, 88);
            this.label1.TabIndex = 112;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // FirmwareUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 410);
            this.Controls.Add(this.pnFirmwareUpgrade);
            this.Controls.Add(this.pnPassword);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flash Firmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpgrade_FormClosing);
            this.pnAutoDownload.ResumeLayout(false);
            this.pnPassword.ResumeLayout(false);
            this.pnPassword.PerformLayout();
            this.pnFirmwareUpgrade.ResumeLayout(false);
            this.pnFirmwareUpgrade.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnAutoDownload;
        private System.Windows.Forms.Button btStart;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.Panel pnPassword;
        private System.Windows.Forms.Button btPasswordSubmit;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmDeviceName;
        private System.Windows.Forms.Panel pnFirmwareUpgrade;
        private System.Windows.Forms.Label label1;
    }
}
