namespace ZaltaRex.EclipseDataAcquisitionTool
{
    using System;
    using System.Windows.Forms;
    using ZaltaRex.Devices;

    /// <summary>
    /// Provides the dialog used to configure the communications ports.
    /// </summary>
    internal partial class CommunicationsDialog : Form
    {
        /// <summary>
        /// The Eclipse device
        /// </summary>
        private Eclipse eclipse;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationsDialog"/> class.
        /// </summary>
        /// <param name="eclipseDevice">The eclipse device</param>
        public CommunicationsDialog(Eclipse eclipseDevice)
        {
            this.InitializeComponent();

            this.eclipse = eclipseDevice;

            this.controlBoardUserControl.ComboBoxSelectedItem = this.eclipse.ControlBoard.SerialPort.PortName;
            this.powerManagerUserControl.ComboBoxSelectedItem = this.eclipse.PowerManager.SerialPort.PortName;
        }

        /// <summary>
        /// Handles the <see cref="E:Click" /> event of the OK Button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Both boards cannot share one serial port, so equal selections are rejected before
            // any port is touched.
            if (this.controlBoardUserControl.ComboBoxSelectedItem == this.powerManagerUserControl.ComboBoxSelectedItem)
            {
                MessageBox.Show(
                    "The COM Ports must differ from each other.",
                    "COM Ports",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                // A fresh dialog is shown over this one with the stored ports, not the rejected
                // selection; this dialog still closes with OK after it returns.
                using (var dialog = new CommunicationsDialog(this.eclipse))
                {
                    dialog.ShowDialog();
                }
            }
            else
            {
                try
                {
                    // Logging is stopped before the ports are closed so it does not read from a
                    // closed port, and restarted only after both new ports open.
                    this.eclipse.StopDataLogging();

                    this.eclipse.CloseSerialPorts();
                    this.eclipse.OpenSerialPorts(
                        this.controlBoardUserControl.ComboBoxSelectedItem,
                        this.powerManagerUserControl.ComboBoxSelectedItem);

                    this.eclipse.StartDataLogging();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On any failure, including a port that cannot open, the user is offered the
                    // dialog again; logging stays stopped unless a retry succeeds.
                    using (var dialog = new CommunicationsDialog(this.eclipse))
                    {
                        dialog.ShowDialog();
                    }
                }
            }
        }
    }
}
