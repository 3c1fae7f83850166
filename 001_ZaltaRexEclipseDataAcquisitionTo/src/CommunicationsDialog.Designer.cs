namespace ZaltaRex.EclipseDataAcquisitionTool
{
    internal partial class CommunicationsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The OK button
        /// </summary>
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// The control board port selection
        /// </summary>
        private CommunicationsDialogControl controlBoardUserControl;

        /// <summary>
        /// The power manager port selection
        /// </summary>
        private CommunicationsDialogControl powerManagerUserControl;

        /// <summary>
        /// The Cancel button
        /// </summary>
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.powerManagerUserControl = new CommunicationsDialogControl();
            this.controlBoardUserControl = new CommunicationsDialogControl();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // okButton
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(61, 129);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(71, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OKButton_Click);

            // powerManagerUserControl
            this.powerManagerUserControl.LabelText = "Power Manager:";
            this.powerManagerUserControl.Location = new System.Drawing.Point(12, 66);
            this.powerManagerUserControl.Name = "powerManagerUserControl";
            this.powerManagerUserControl.Size = new System.Drawing.Size(256, 57);
            this.powerManagerUserControl.TabIndex = 9;

            // controlBoardUserControl
            this.controlBoardUserControl.LabelText = "Control Board:";
            this.controlBoardUserControl.Location = new System.Drawing.Point(12, 12);
            this.controlBoardUserControl.Name = "controlBoardUserControl";
            this.controlBoardUserControl.Size = new System.Drawing.Size(256, 57);
            this.controlBoardUserControl.TabIndex = 8;

            // button2
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(173, 129);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(71, 23);
            this.button2.TabIndex = 10;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;

            // CommunicationsDialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(306, 172);
            this.ControlBox = false;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.powerManagerUserControl);
            this.Controls.Add(this.controlBoardUserControl);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommunicationsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "COM Ports";
            this.ResumeLayout(false);
        }
    }
}
