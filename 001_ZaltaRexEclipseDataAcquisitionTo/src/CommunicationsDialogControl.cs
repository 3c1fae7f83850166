namespace ZaltaRex.EclipseDataAcquisitionTool
{
    using System.IO.Ports;
    using System.Windows.Forms;

    /// <summary>
    /// A labelled choice of serial port: the ports the machine has, or a port name typed in.
    /// </summary>
    internal class CommunicationsDialogControl : UserControl
    {
        private Label label;
        private ComboBox comboBox;

        public CommunicationsDialogControl()
        {
            this.InitializeComponent();
            this.comboBox.Items.AddRange(SerialPort.GetPortNames());
        }

        /// <summary>
        /// Gets or sets the label's text.
        /// </summary>
        public string LabelText
        {
            get { return this.label.Text; }
            set { this.label.Text = value; }
        }

        /// <summary>
        /// Gets or sets the port name in the combo box.
        /// </summary>
        public string ComboBoxSelectedItem
        {
            get { return this.comboBox.Text; }
            set { this.comboBox.Text = value; }
        }

        private void InitializeComponent()
        {
            this.label = new Label();
            this.comboBox = new ComboBox();
            this.SuspendLayout();
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(3, 6);
            this.label.Name = "label";
            this.label.TabIndex = 0;
            this.comboBox.Location = new System.Drawing.Point(6, 24);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(244, 21);
            this.comboBox.TabIndex = 1;
            this.Controls.Add(this.label);
            this.Controls.Add(this.comboBox);
            this.Name = "CommunicationsDialogControl";
            this.Size = new System.Drawing.Size(256, 57);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
