/*
 * Lets a user adjust the flow gain and flow offset of an Eclipse control board, behind a password
 * panel unless a session is already logged in. Once unlocked, setup may send P+ to the power
 * manager. It then subscribes to the control board's device-information event, requests that data,
 * ensures continuous flow mode and applies the selected flow rate. Replies fill the two up/down
 * controls through the UI thread. Each up/down click sends one step command to the board, and Save
 * asks the board to store the calibration. The Closed handler drops the subscription.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ZaltaRex.Devices;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public class FlowCalibrationDialog : Form
    {
        private Eclipse eclipse;
        /// <summary>
        /// Compared with the two up/down controls by FindFlowAndOffset.
        /// </summary>
        private int flowGain;
        private int flowOffset;

        public FlowCalibrationDialog()
        {
            InitializeComponent();
            // Clicks on the custom controls' arrows are forwarded as device commands. The handlers
            // do not read the controls' values.
            flowGainNumericUpDownControl.UpButtonClick +=
                new EventHandler(FlowGainNumericUpDownControl_UpButtonClick);
            flowGainNumericUpDownControl.DownButtonClick +=
                new EventHandler(FlowGainNumericUpDownControl_DownButtonClick);
            flowOffsetNumericUpDownControl.UpButtonClick +=
                new EventHandler(FlowOffsetNumericUpDownControl_UpButtonClick);
            flowOffsetNumericUpDownControl.DownButtonClick +=
                new EventHandler(FlowOffsetNumericUpDownControl_DownButtonClick);
        }

        public FlowCalibrationDialog(Eclipse eclipseDevice)
            : this()
        {
            eclipse = eclipseDevice;
            // The static FirmwareUpgrade.SystemLoggedIn flag, once set by a correct password in
            // any of these dialogs, skips the password panel here. It runs the same setup that
            // btPasswordSubmit_Click runs.
            if (FirmwareUpgrade.SystemLoggedIn)
            {
                // Shrinks to the calibration-only layout. The password panel sits at y=219 in the
                // designer and is hidden as well.
                this.Size = new System.Drawing.Size(244, 247);
                this.pnPassword.Visible = false;
                this.Closed += new System.EventHandler(FlowCalibrationDialog_Closed);
                try
                {
                    // When the power manager's PWM reading is below 50, P+ is written and the
                    // constructor sleeps one second before the control board is addressed.
                    if (eclipse.PowerManager.DataLogMode.RealTimeData.PWM < 50)
                    {
                        ((EclipseBoard) eclipse.PowerManager).SerialPort.Write("P+");
                        Thread.Sleep(1000);
                    }
                    // The subscription comes before the request so the first reply is not missed.
                    eclipse.ControlBoard.DataLogMode.DeviceInformation.DataInterpreted +=
                        new EventHandler(DeviceInformation_DataInterpreted);
                    eclipse.ControlBoard.DataLogMode.RetrieveDeviceInformation();
                    // ToggleFlowMode flips the mode, so it is called only when the board reports
                    // it is not continuous. SetFlowRate then follows in that mode.
                    if (!eclipse.ControlBoard.DataLogMode.RealTimeData.InContinuousMode)
                    {
                        eclipse.ControlBoard.DataLogMode.ToggleFlowMode();
                    }
                    // The combo box starts at "3.0". The invariant culture makes the dot the
                    // decimal separator under any locale, giving 3.0.
                    eclipse.ControlBoard.DataLogMode.SetFlowRate(Convert.ToDouble(flowSettingComboBox.Text, CultureInfo.InvariantCulture));
                    if (!FindFlowAndOffset())
                    {
                        MessageBox.Show(@"Flow Gain or Flow Offset reading error!");
                    }
                }
                catch
                {
                    // Any exception from the serial write or the board commands ends setup with
                    // this one message. The event subscription may already be in place at that
                    // point.
                    MessageBox.Show(@"Communication failed.");
                }
            }
            else
            {
                // Not logged in: the form shrinks to 282x179 and the password panel moves to the
                // top-left corner, where the user sees it first.
                this.Size = new System.Drawing.Size(282, 179);
                this.pnPassword.Location = new System.Drawing.Point(0, 0);
                tbPassword.Select();
            }
        }

        private void FlowCalibrationDialog_Closed(object sender, EventArgs e)
        {
            // Attached to Closed only on the paths that also subscribe, so it removes that
            // subscription.
            eclipse.ControlBoard.DataLogMode.DeviceInformation.DataInterpreted -=
                new EventHandler(DeviceInformation_DataInterpreted);
        }

        private void DeviceInformation_DataInterpreted(object sender, EventArgs e)
        {
            this.BeginInvoke((MethodInvoker) delegate
                {
                    // A device gain below the gain control's Minimum is skipped, leaving the
                    // previous value (45 from the designer at first). The offset is assigned
                    // without a check.
                    if ((decimal) eclipse.ControlBoard.DataLogMode.DeviceInformation.FlowGain >=
                        flowGainNumericUpDownControl.Minimum)
                    {
                        flowGainNumericUpDownControl.Value =
                            (decimal) eclipse.ControlBoard.DataLogMode.DeviceInformation.FlowGain;
                    }
                    flowOffsetNumericUpDownControl.Value =
                        (decimal) eclipse.ControlBoard.DataLogMode.DeviceInformation.FlowOffset;
                });
        }

        private void FlowSettingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A zero ATF valve speed disables both up/down controls and asks the user to press the
            // power button. No flow command is sent in that case.
            if (eclipse.ControlBoard.DataLogMode.RealTimeData.AtfValveSpeed == 0)
            {
                flowGainNumericUpDownControl.Enabled = false;
                flowOffsetNumericUpDownControl.Enabled = false;
                MessageBox.Show(@"Please push the power button on the Eclipse.", @"Power button",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // At 3.0 only gain is adjustable and at 0.5 only offset. Any other text leaves
                // both enabled states unchanged but still sets the flow rate.
                if (flowSettingComboBox.Text == "3.0")
                {
                    flowGainNumericUpDownControl.Enabled = true;
                    flowOffsetNumericUpDownControl.Enabled = false;
                }
                else if (flowSettingComboBox.Text == "0.5")
                {
                    flowGainNumericUpDownControl.Enabled = false;
                    flowOffsetNumericUpDownControl.Enabled = true;
                }

                if (!eclipse.ControlBoard.DataLogMode.RealTimeData.InContinuousMode)
                {
                    eclipse.ControlBoard.DataLogMode.ToggleFlowMode();
                }
                eclipse.ControlBoard.DataLogMode.SetFlowRate(Convert.ToDouble(flowSettingComboBox.Text, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The four arrow handlers differ only in which single step command they send to the
        /// control board.
        /// </summary>
        private void FlowOffsetNumericUpDownControl_DownButtonClick(object sender, EventArgs e)
        {
            eclipse.ControlBoard.DataLogMode.DecreaseFlowOffset();
        }

        private void FlowOffsetNumericUpDownControl_UpButtonClick(object sender, EventArgs e)
        {
            eclipse.ControlBoard.DataLogMode.IncreaseFlowOffset();
        }

        private void FlowGainNumericUpDownControl_DownButtonClick(object sender, EventArgs e)
        {
            eclipse.ControlBoard.DataLogMode.DecreaseFlowGain();
        }

        private void FlowGainNumericUpDownControl_UpButtonClick(object sender, EventArgs e)
        {
            eclipse.ControlBoard.DataLogMode.IncreaseFlowGain();
        }

        /// <summary>
        /// The Save button also carries DialogResult.OK, so storing the calibration is followed by
        /// the dialog closing. No reply is awaited.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            eclipse.ControlBoard.DataLogMode.SaveFlowCalibrationData();
        }

        private void btPasswordSubmit_Click(object sender, EventArgs e)
        {
            // Plain string comparison with the static FirmwareUpgrade.Password. A match sets
            // SystemLoggedIn so later dialogs open unlocked, then runs the same setup as the
            // logged-in constructor path.
            if (tbPassword.Text == FirmwareUpgrade.Password)
            {
                this.Size = new System.Drawing.Size(244, 247);
                this.pnPassword.Visible = false;
                FirmwareUpgrade.SystemLoggedIn = true;
                this.Closed += new System.EventHandler(this.FlowCalibrationDialog_Closed);
                try
                {
                    if (eclipse.PowerManager.DataLogMode.RealTimeData.PWM < 50)
                    {
                        ((EclipseBoard) eclipse.PowerManager).SerialPort.Write("P+");
                        Thread.Sleep(1000);
                    }
                    eclipse.ControlBoard.DataLogMode.DeviceInformation.DataInterpreted +=
                        new EventHandler(DeviceInformation_DataInterpreted);
                    eclipse.ControlBoard.DataLogMode.RetrieveDeviceInformation();
                    if (!eclipse.ControlBoard.DataLogMode.RealTimeData.InContinuousMode)
                    {
                        eclipse.ControlBoard.DataLogMode.ToggleFlowMode();
                    }
                    eclipse.ControlBoard.DataLogMode.SetFlowRate(Convert.ToDouble(flowSettingComboBox.Text, CultureInfo.InvariantCulture));
                    if (!FindFlowAndOffset())
                    {
                        MessageBox.Show(@"Flow Gain or Flow Offset reading error!");
                    }
                }
                catch
                {
                    MessageBox.Show(@"Communication failed.");
                }
            }
            else
            {
                MessageBox.Show(@"That is not the correct password.");
            }
        }

        /// <summary>
        /// Returns true when both controls equal flowGain and flowOffset, or when the gain control
        /// is nonzero. For example, gain 45 from the designer returns true on the first pass. False
        /// comes only when gain shows 0 and the pair does not equal both fields.
        /// </summary>
        private bool FindFlowAndOffset()
        {
            int q;
            int result = 0;
            for (q = 0; q < 4; q++)
            {
                if (flowGainNumericUpDownControl.Value == flowGain && flowOffsetNumericUpDownControl.Value == flowOffset)
                {
                    flowGainNumericUpDownControl.Value = flowGain;
                    flowOffsetNumericUpDownControl.Value = flowOffset;
                    result++;
                }
                if (result > 0 || flowGainNumericUpDownControl.Value != 0)
                {
                    return true;
                }
            }
            return false;
        }

        private void ReadData()
        {
            eclipse.ControlBoard.DataLogMode.DeviceInformation.DataInterpreted +=
                new EventHandler(DeviceInformation_DataInterpreted);
            Thread.Sleep(100);
            flowGain = eclipse.ControlBoard.DataLogMode.DeviceInformation.FlowGain;
            flowOffset = eclipse.ControlBoard.DataLogMode.DeviceInformation.FlowOffset;
            eclipse.ControlBoard.DataLogMode.DeviceInformation.DataInterpreted -=
                new EventHandler(DeviceInformation_DataInterpreted);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The offset control spans -255 to 255 (255 with the decimal sign bit for Minimum) and
        /// starts disabled until 0.5 is chosen. The gain control tops out at 255 and starts at 45.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowSettingLabel = new System.Windows.Forms.Label();
            this.flowGainLabel = new System.Windows.Forms.Label();
            this.flowOffsetLabel = new System.Windows.Forms.Label();
            this.flowSettingComboBox = new System.Windows.Forms.ComboBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.pnPassword = new System.Windows.Forms.Panel();
            this.btPasswordSubmit = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.flowOffsetNumericUpDownControl = new ZaltaRex.EclipseDataAcquisitionTool.NumericUpDownControl();
            this.flowGainNumericUpDownControl = new ZaltaRex.EclipseDataAcquisitionTool.NumericUpDownControl();
            this.pnPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowOffsetNumericUpDownControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowGainNumericUpDownControl)).BeginInit();
            this.SuspendLayout();
            // 
            // flowSettingLabel
            // 
            this.flowSettingLabel.AutoSize = true;
            this.flowSettingLabel.Location = new System.Drawing.Point(47, 34);
            this.flowSettingLabel.Name = "flowSettingLabel";
            this.flowSettingLabel.Size = new System.Drawing.Size(99, 13);
            this.flowSettingLabel.TabIndex = 0;
            this.flowSettingLabel.Text = "Flow Setting (LPM):";
            // 
            // flowGainLabel
            // 
            this.flowGainLabel.AutoSize = true;
            this.flowGainLabel.Location = new System.Drawing.Point(47, 81);
            this.flowGainLabel.Name = "flowGainLabel";
            this.flowGainLabel.Size = new System.Drawing.Size(57, 13);
            this.flowGainLabel.TabIndex = 1;
            this.flowGainLabel.Text = "Flow Gain:";
            // 
            // flowOffsetLabel
            // 
            this.flowOffsetLabel.AutoSize = true;
            this.flowOffsetLabel.Location = new System.Drawing.Point(47, 130);
            this.flowOffsetLabel.Name = "flowOffsetLabel";
            this.flowOffsetLabel.Size = new System.Drawing.Size(63, 13);
            this.flowOffsetLabel.TabIndex = 2;
            this.flowOffsetLabel.Text = "Flow Offset:";
            // 
            // flowSettingComboBox
            // 
            this.flowSettingComboBox.FormattingEnabled = true;
            this.flowSettingComboBox.Items.AddRange(new object[] {
            "0.5",
            "3.0"});
            this.flowSettingComboBox.Location = new System.Drawing.Point(152, 31);
            this.flowSettingComboBox.Name = "flowSettingComboBox";
            this.flowSettingComboBox.Size = new System.Drawing.Size(65, 21);
            this.flowSettingComboBox.TabIndex = 3;
            this.flowSettingComboBox.Text = "3.0";
            this.flowSettingComboBox.SelectedIndexChanged += new System.EventHandler(this.FlowSettingComboBox_SelectedIndexChanged);
            // 
            // saveButton
            // 
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.Location = new System.Drawing.Point(102, 173);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // pnPassword
            // 
            this.pnPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnPassword.Controls.Add(this.btPasswordSubmit);
            this.pnPassword.Controls.Add(this.label3);
            this.pnPassword.Controls.Add(this.tbPassword);
            this.pnPassword.Location = new System.Drawing.Point(12, 219);
            this.pnPassword.Name = "pnPassword";
            this.pnPassword.Size = new System.Drawing.Size(273, 145);
            this.pnPassword.TabIndex = 110;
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
            // tbPassword
            // 
            this.tbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword.Location = new System.Drawing.Point(12, 31);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(247, 26);
            this.tbPassword.TabIndex = 84;
            // 
            // flowOffsetNumericUpDownControl
            // 
            this.flowOffsetNumericUpDownControl.Enabled = false;
            this.flowOffsetNumericUpDownControl.Location = new System.Drawing.Point(152, 128);
            this.flowOffsetNumericUpDownControl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.flowOffsetNumericUpDownControl.Minimum = new decimal(new int[] {
            255,
            0,
            0,
            -2147483648});
            this.flowOffsetNumericUpDownControl.Name = "flowOffsetNumericUpDownControl";
            this.flowOffsetNumericUpDownControl.ReadOnly = true;
            this.flowOffsetNumericUpDownControl.Size = new System.Drawing.Size(65, 20);
            this.flowOffsetNumericUpDownControl.TabIndex = 6;
            // 
            // flowGainNumericUpDownControl
            // 
            this.flowGainNumericUpDownControl.Location = new System.Drawing.Point(152, 79);
            this.flowGainNumericUpDownControl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.flowGainNumericUpDownControl.Name = "flowGainNumericUpDownControl";
            this.flowGainNumericUpDownControl.ReadOnly = true;
            this.flowGainNumericUpDownControl.Size = new System.Drawing.Size(65, 20);
            this.flowGainNumericUpDownControl.TabIndex = 5;
            this.flowGainNumericUpDownControl.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // FlowCalibrationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 376);
            this.Controls.Add(this.pnPassword);
            this.Controls.Add(this.flowOffsetNumericUpDownControl);
            this.Controls.Add(this.flowGainNumericUpDownControl);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.flowSettingComboBox);
            this.Controls.Add(this.flowOffsetLabel);
            this.Controls.Add(this.flowGainLabel);
            this.Controls.Add(this.flowSettingLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowCalibrationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flow Calibration";
            this.pnPassword.ResumeLayout(false);
            this.pnPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowOffsetNumericUpDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowGainNumericUpDownControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label flowSettingLabel;
        private System.Windows.Forms.Label flowGainLabel;
        private System.Windows.Forms.Label flowOffsetLabel;
        private System.Windows.Forms.ComboBox flowSettingComboBox;
        private System.Windows.Forms.Button saveButton;
        private NumericUpDownControl flowGainNumericUpDownControl;
        private NumericUpDownControl flowOffsetNumericUpDownControl;
        /// <summary>
        /// Either hidden or moved to the top-left by the constructor. A correct password hides it.
        /// </summary>
        private System.Windows.Forms.Panel pnPassword;
        private System.Windows.Forms.Button btPasswordSubmit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbPassword;
    }
}
