/*
 * Shows which compressor motor the control board reports and lets the user open a dialog to change
 * it. The constructor attaches a handler and then requests the motor information. When the reply
 * is interpreted, the handler enables Change and fills the label, and the handler is detached when
 * the form closes. Both data log modes are held only to pass on to ChangeMotorDialog.
 */
using System;
using System.Windows.Forms;
using ZaltaRex.Devices;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public partial class MotorConfigurationDialog : Form
    {
        private System.ComponentModel.IContainer components = null;

        private ControlBoardDataLogMode controlBoardDataLogMode;
        private PowerManagerDataLogMode powerManagerDataLogMode;

        public MotorConfigurationDialog(ControlBoardDataLogMode dataLogMode, PowerManagerDataLogMode PMdataLogMode)
        {
            InitializeComponent();
            this.Closed += new EventHandler(MotorConfigurationDialog_Closed);

            controlBoardDataLogMode = dataLogMode;
            powerManagerDataLogMode = PMdataLogMode;

            // The handler is attached before the request, so the reply cannot come too early.
            controlBoardDataLogMode.MotorInformation.DataInterpreted += new EventHandler(MotorInformation_DataInterpreted);
            controlBoardDataLogMode.RetrieveMotorInformation();
        }

        /// <summary>
        /// Detached on close so the shared MotorInformation stops calling into this form once it is
        /// closed.
        /// </summary>
        void MotorConfigurationDialog_Closed(object sender, EventArgs e)
        {
            controlBoardDataLogMode.MotorInformation.DataInterpreted -= new EventHandler(MotorInformation_DataInterpreted);
        }

        /// <summary>
        /// Posted to the UI thread with BeginInvoke. Change is enabled on any reply, but only the
        /// two known motors set the label; any other value leaves the "N/A" text.
        /// </summary>
        void MotorInformation_DataInterpreted(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                changeButton.Enabled = true;

                MotorInformation motorInfo = (MotorInformation)sender;
                if (motorInfo.Compressor == CompressorMotor.Motor3SQ)
                {
                    currentMotorValueLabel.Text = "Type 2 Motor";
                }

                else if (motorInfo.Compressor == CompressorMotor.Motor3BQ)
                {
                    currentMotorValueLabel.Text = "Type 1 Motor";
                }
            }));
        }

        private void ChangeButton_Click(object sender, EventArgs e)
        {
            // The dialog is modal, and the using block disposes it after ShowDialog returns.
            using (var dialog = new ChangeMotorDialog(controlBoardDataLogMode, powerManagerDataLogMode))
            {
                dialog.ShowDialog();
            }
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.currentMotorValueLabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.changeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current Motor Type:";
            // 
            // currentMotorValueLabel
            // 
            this.currentMotorValueLabel.AutoSize = true;
            this.currentMotorValueLabel.Location = new System.Drawing.Point(150, 53);
            this.currentMotorValueLabel.Name = "currentMotorValueLabel";
            this.currentMotorValueLabel.Size = new System.Drawing.Size(42, 13);
            this.currentMotorValueLabel.TabIndex = 1;
            this.currentMotorValueLabel.Text = "     N/A";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(39, 111);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // changeButton
            // 
            this.changeButton.Enabled = false;
            this.changeButton.Location = new System.Drawing.Point(155, 111);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new System.Drawing.Size(75, 23);
            this.changeButton.TabIndex = 6;
            this.changeButton.Text = "Change...";
            this.changeButton.UseVisualStyleBackColor = true;
            this.changeButton.Click += new System.EventHandler(this.ChangeButton_Click);
            // 
            // MotorConfigurationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 160);
            this.Controls.Add(this.changeButton);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.currentMotorValueLabel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MotorConfigurationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Motor Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label currentMotorValueLabel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button changeButton;
    }


}
