/*
 * A dialog that reads the compressor motor type from the control board, shows it as one of two
 * radio buttons, and writes the chosen type back when Save is clicked. If the shared
 * FirmwareUpgrade.SystemLoggedIn flag is not yet set, a password panel is shown first. A correct
 * password sets the flag and starts the same read that a logged-in user gets from the constructor.
 * The board's reply comes back through MotorInformation.DataInterpreted, and the Closed handler
 * detaches that handler again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZaltaRex.Devices;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public class ChangeMotorDialog : Form
    {
        private IContainer components;
        private Label label3;
        private RadioButton aspenRadioButton;
        private RadioButton thinGapRadioButton;
        private Button okButton;
        private Timer timer1;
        private Panel pnPassword;
        private Button btPasswordSubmit;
        private TextBox tbPassword;
        private Label label1;
        private ControlBoardDataLogMode controlBoardDataLogMode;
        private PowerManagerDataLogMode powerManagerDataLogMode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (ChangeMotorDialog));
            this.label3 = new Label();
            this.aspenRadioButton = new RadioButton();
            this.thinGapRadioButton = new RadioButton();
            this.okButton = new Button();
            this.timer1 = new Timer(this.components);
            this.pnPassword = new Panel();
            this.btPasswordSubmit = new Button();
            this.tbPassword = new TextBox();
            this.label1 = new Label();
            this.pnPassword.SuspendLayout();
            this.SuspendLayout();
            this.label3.AutoSize = true;
            this.label3.Location = new Point(29, 53);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Change to:";
            this.aspenRadioButton.AutoSize = true;
            this.aspenRadioButton.Location = new Point(105, 70);
            this.aspenRadioButton.Name = "aspenRadioButton";
            this.aspenRadioButton.Size = new Size(127, 17);
            this.aspenRadioButton.TabIndex = 6;
            this.aspenRadioButton.TabStop = true;
            this.aspenRadioButton.Text = "Aspen (Type 2) Motor";
            this.aspenRadioButton.UseVisualStyleBackColor = true;
            this.thinGapRadioButton.AutoSize = true;
            this.thinGapRadioButton.Location = new Point(105, 34);
            this.thinGapRadioButton.Name = "thinGapRadioButton";
            this.thinGapRadioButton.Size = new Size(136, 17);
            this.thinGapRadioButton.TabIndex = 5;
            this.thinGapRadioButton.TabStop = true;
            this.thinGapRadioButton.Text = "Thingap (Type 1) Motor";
            this.thinGapRadioButton.UseVisualStyleBackColor = true;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(92, 109);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "Save";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OKButton_Click);
            this.pnPassword.BorderStyle = BorderStyle.FixedSingle;
            this.pnPassword.Controls.Add((Control) this.btPasswordSubmit);
            this.pnPassword.Controls.Add((Control) this.tbPassword);
            this.pnPassword.Controls.Add((Control) this.label1);
            this.pnPassword.Location = new Point(1, 193);
            this.pnPassword.Name = "pnPassword";
            this.pnPassword.Size = new Size(273, 140);
            this.pnPassword.TabIndex = 110;
            this.btPasswordSubmit.Location = new Point(11, 72);
            this.btPasswordSubmit.Name = "btPasswordSubmit";
            this.btPasswordSubmit.Size = new Size(75, 27);
            this.btPasswordSubmit.TabIndex = 83;
            this.btPasswordSubmit.Text = "Submit";
            this.btPasswordSubmit.UseVisualStyleBackColor = true;
            this.btPasswordSubmit.Click += new EventHandler(this.btPasswordSubmit_Click);
            this.tbPassword.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
            this.tbPassword.Location = new Point(11, 35);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(247, 26);
            this.tbPassword.TabIndex = 82;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.label1.Location = new Point(11, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(115, 15);
            this.label1.TabIndex = 81;
            this.label1.Text = "Enter the password:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(433, 407);
            this.Controls.Add((Control) this.pnPassword);
            this.Controls.Add((Control) this.okButton);
            this.Controls.Add((Control) this.label3);
            this.Controls.Add((Control) this.aspenRadioButton);
            this.Controls.Add((Control) this.thinGapRadioButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeMotorDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Set Motor Type";
            this.pnPassword.ResumeLayout(false);
            this.pnPassword.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ChangeMotorDialog(ControlBoardDataLogMode dataLogMode, PowerManagerDataLogMode PMdataLogMode)
        {
            this.InitializeComponent();
            this.controlBoardDataLogMode = dataLogMode;
            this.powerManagerDataLogMode = PMdataLogMode;
            // SystemLoggedIn is read as a static member of FirmwareUpgrade, so once a correct
            // password sets it, later dialogs skip the password panel.
            if (FirmwareUpgrade.SystemLoggedIn)
            {
                this.Size = new Size(278, 205);
                this.pnPassword.Visible = false;
                // Removing the handler on Closed stops the board's MotorInformation from calling
                // into a form that has already closed.
                this.Closed += new EventHandler(this.MotorConfigurationDialog_Closed);
                // The handler is attached before the read is requested, so no reply is missed.
                this.controlBoardDataLogMode.MotorInformation.DataInterpreted += new EventHandler(this.MotorInformation_DataInterpreted);
                this.controlBoardDataLogMode.RetrieveMotorInformation();
            }
            else
            {
                this.Size = new Size(282, 179);
                // Moving the panel to (0, 0) lays it over the radio buttons and Save. It was added
                // to Controls first, so it sits in front of them.
                this.pnPassword.Location = new Point(0, 0);
                this.pnPassword.Visible = true;
                this.tbPassword.Select();
            }
        }

        /// <summary>
        /// The sender is the MotorInformation that raised the event. BeginInvoke moves the
        /// radio-button update onto the form's UI thread.
        /// </summary>
        private void MotorInformation_DataInterpreted(object sender, EventArgs e)
        {
            this.BeginInvoke((Delegate) new MethodInvoker(() =>
            {
                MotorInformation motorInformation = (MotorInformation)sender;
                if (motorInformation.Compressor == CompressorMotor.Type2)
                {
                    this.aspenRadioButton.Checked = true;
                }
                else
                {
                    // A compressor value other than Type1 or Type2 leaves both buttons as they
                    // were.
                    if (motorInformation.Compressor != CompressorMotor.Type1)
                        return;
                    this.thinGapRadioButton.Checked = true;
                }
            }));
        }

        private void MotorConfigurationDialog_Closed(object sender, EventArgs e)
        {
            this.controlBoardDataLogMode.MotorInformation.DataInterpreted -= new EventHandler(this.MotorInformation_DataInterpreted);
        }

        /// <summary>
        /// If neither button is checked, nothing is sent. okButton carries DialogResult.OK, so the
        /// dialog closes after this handler either way. The static MotorInformation.IsEquinoxMotor
        /// chooses which set command carries the selected type.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (this.thinGapRadioButton.Checked)
            {
                if (MotorInformation.IsEquinoxMotor)
                    this.controlBoardDataLogMode.SetEquinoxMotorConfiguration(CompressorMotor.Type1);
                else
                    this.controlBoardDataLogMode.SetMotorConfiguration(CompressorMotor.Type1);
            }
            else
            {
                if (!this.aspenRadioButton.Checked)
                    return;
                if (MotorInformation.IsEquinoxMotor)
                    this.controlBoardDataLogMode.SetEquinoxMotorConfiguration(CompressorMotor.Type2);
                else
                    this.controlBoardDataLogMode.SetMotorConfiguration(CompressorMotor.Type2);
            }
        }

        /// <summary>
        /// The typed text is compared with FirmwareUpgrade.Password. On a match, the panel is
        /// hidden, the form shrinks to the motor layout, the shared flag is set, and the motor read
        /// is requested.
        /// </summary>
        private void btPasswordSubmit_Click(object sender, EventArgs e)
        {
            if (this.tbPassword.Text == FirmwareUpgrade.Password)
            {
                this.pnPassword.Visible = false;
                this.Size = new Size(278, 205);
                FirmwareUpgrade.SystemLoggedIn = true;
                this.Closed += new EventHandler(this.MotorConfigurationDialog_Closed);
                this.controlBoardDataLogMode.RetrieveMotorInformation();
                this.controlBoardDataLogMode.MotorInformation.DataInterpreted += new EventHandler(this.MotorInformation_DataInterpreted);
            }
            else
                MessageBox.Show("That is not the correct password.");
        }
    }
}
