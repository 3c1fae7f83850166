/*
 * Hosts the user interface around one Eclipse object. The constructor binds both boards' data log
 * modes to the event tables and terminals and feeds the trend chart from the control board's
 * readings. Once the window is shown, it opens the ports named on the command line or falls back
 * to the COM Ports dialog. Mode records whether the tables came from the live device or from a
 * file, and it is passed to the print reports. Firmware and running-hours handlers stop logging
 * first, and event tables are saved and read back in a fixed board order.
 */
namespace ZaltaRex.EclipseDataAcquisitionTool
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using ZaltaRex.Devices;

    /// <summary>
    /// The main window: both boards' event tables and terminals and a trend of the control board's
    /// readings, with the menus that open every other screen.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// Kept until the window is shown; entries 0 and 1 are the control board and power manager
        /// port names.
        /// </summary>
        private readonly string[] args;
        private MenuStrip menuStrip;
        private TableLayoutPanel tableLayoutPanel;
        private ControlBoardEventTableControl controlBoardEventTable;
        private EventTableControl powerManagerEventTable;
        private TerminalFormControl controlBoardTerminal;
        private TerminalFormControl powerManagerTerminal;
        private RTTrendChart trendChart;

        /// <summary>
        /// Takes the control board and power manager ports from the command line; without them the
        /// COM Ports dialog opens first.
        /// </summary>
        public MainForm(string[] args)
        {
            this.args = args;
            this.Eclipse = new Eclipse();
            this.Mode = ApplicationMode.DeviceMode;
            // Must run before the next lines, which hand each board's data log mode to controls
            // that InitializeComponent creates.
            this.InitializeComponent();

            this.controlBoardEventTable.DataLogMode = this.Eclipse.ControlBoard.DataLogMode;
            this.powerManagerEventTable.DataLogMode = this.Eclipse.PowerManager.DataLogMode;
            this.controlBoardTerminal.SetDataLogMode(this.Eclipse.ControlBoard.DataLogMode);
            this.powerManagerTerminal.SetDataLogMode(this.Eclipse.PowerManager.DataLogMode);
            // The trend chart is fed only by the control board's real-time readings.
            this.Eclipse.ControlBoard.DataLogMode.RealTimeData.DataInterpreted += this.RealTimeData_DataInterpreted;
            // BeginInvoke posts Start to the form's thread, so the chart starts there whichever
            // thread raises DataLoggingStarted.
            this.Eclipse.ControlBoard.DataLogMode.DataLoggingStarted += (sender, e) => this.BeginInvoke(new MethodInvoker(this.trendChart.Start));
            // Port opening waits for Shown, so error boxes and the COM Ports dialog appear over a
            // visible main window.
            this.Shown += this.MainForm_Shown;
        }

        internal Eclipse Eclipse { get; private set; }

        /// <summary>
        /// DeviceMode at start, FileMode after a file is opened, and back to DeviceMode only when
        /// the COM Ports dialog returns OK.
        /// </summary>
        internal ApplicationMode Mode { get; private set; }

        internal EventTableControl[] EventTables
        {
            // A new array on each call, with the control board at index 0, the order PrintManager
            // receives.
            get { return new EventTableControl[] { this.controlBoardEventTable, this.powerManagerEventTable }; }
        }

        /// <summary>
        /// Writes both event tables, control board first.
        /// </summary>
        internal void SaveEventTables(string fileName)
        {
            // File.Create replaces any existing file of that name.
            using (var stream = File.Create(fileName))
            {
                // The array order, control board then power manager, must match the indices
                // OpenEventTables reads back.
                new BinaryFormatter().Serialize(stream, new[] { this.controlBoardEventTable.GetEventTable(), this.powerManagerEventTable.GetEventTable() });
            }
        }

        /// <summary>
        /// Shows event tables saved earlier; the live device is left until COM Ports is chosen.
        /// </summary>
        internal void OpenEventTables(string fileName)
        {
            EventTableEventLog[][] eventTables;
            using (var stream = File.OpenRead(fileName))
            {
                // Read before anything changes, so a failing read or cast throws out of here with
                // logging and Mode as they were.
                eventTables = (EventTableEventLog[][])new BinaryFormatter().Deserialize(stream);
            }

            // Both boards stop logging before the loaded tables are shown, and FileMode then goes
            // to the print reports.
            this.Eclipse.StopDataLogging();
            this.Mode = ApplicationMode.FileMode;
            this.controlBoardEventTable.SetEventTable(eventTables[0]);
            this.powerManagerEventTable.SetEventTable(eventTables[1]);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // With fewer than two arguments, the COM Ports dialog opens straight away.
            if (this.args.Length >= 2)
            {
                try
                {
                    this.Eclipse.OpenSerialPorts(this.args[0], this.args[1]);
                    this.Eclipse.StartDataLogging();
                    this.Eclipse.ControlBoard.DataLogMode.RetrieveDeviceInformation();
                    // Success skips the dialog; a failure at any of the three steps shows its
                    // message and falls through to the COM Ports dialog.
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            this.ComPorts_Click(sender, e);
        }

        private void RealTimeData_DataInterpreted(object sender, EventArgs e)
        {
            // The sender is the control board's real-time data object that raised DataInterpreted.
            var realTimeData = (ControlBoardRealTimeData)sender;
            this.trendChart.Y1 = (int)realTimeData.Purity;
            this.trendChart.Y2 = (int)realTimeData.ProductPressure;
            // The chart takes integers, so flow is scaled by ten to keep one decimal: 2.37 LPM
            // gives 23.7, which the cast truncates to 23, matching the "x10 LPM" title; purity
            // 93.8 likewise becomes 93.
            this.trendChart.Y3 = (int)(realTimeData.MeasuredFlowRate * 10);
        }

        private void Open_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Event tables (*.edat)|*.edat" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.OpenEventTables(dialog.FileName);
                }
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Event tables (*.edat)|*.edat" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.SaveEventTables(dialog.FileName);
                }
            }
        }

        private void PrintSummary_Click(object sender, EventArgs e)
        {
            // A new PrintManager is built on each click from the current tables and Mode.
            new PrintManager(this.EventTables, this.Eclipse).PrintSummaryReport(this.Mode);
        }

        private void PrintFullReport_Click(object sender, EventArgs e)
        {
            new PrintManager(this.EventTables, this.Eclipse).PrintFullReport(this.Mode);
        }

        private void ComPorts_Click(object sender, EventArgs e)
        {
            using (var dialog = new CommunicationsDialog(this.Eclipse))
            {
                // Only OK returns the form to DeviceMode and asks the control board for its device
                // information; cancelling leaves Mode unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Mode = ApplicationMode.DeviceMode;
                    this.Eclipse.ControlBoard.DataLogMode.RetrieveDeviceInformation();
                }
            }
        }

        private void ControlPanel_Click(object sender, EventArgs e)
        {
            using (var dialog = new ControlPanelDialog(this.Eclipse))
            {
                dialog.ShowDialog(this);
            }
        }

        private void DataLog_Click(object sender, EventArgs e)
        {
            using (var dialog = new DataLogDialog(this.Eclipse))
            {
                dialog.ShowDialog(this);
            }
        }

        private void DeviceInformation_Click(object sender, EventArgs e)
        {
            using (var dialog = new DeviceInformationDialog(this.Eclipse.ControlBoard.DataLogMode))
            {
                dialog.ShowDialog(this);
            }
        }

        private void RetrieveEventTables_Click(object sender, EventArgs e)
        {
            // This only sends the command to each board, control board first.
            this.Eclipse.ControlBoard.DataLogMode.SendEventTableCommand();
            this.Eclipse.PowerManager.DataLogMode.SendEventTableCommand();
        }

        private void ClearEventTables_Click(object sender, EventArgs e)
        {
            this.controlBoardEventTable.ClearEventTable();
            this.powerManagerEventTable.ClearEventTable();
        }

        private void FlowCalibration_Click(object sender, EventArgs e)
        {
            using (var dialog = new FlowCalibrationDialog(this.Eclipse))
            {
                dialog.ShowDialog(this);
            }
        }

        private void MotorConfiguration_Click(object sender, EventArgs e)
        {
            using (var dialog = new MotorConfigurationDialog(this.Eclipse.ControlBoard.DataLogMode, this.Eclipse.PowerManager.DataLogMode))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The dialog starts data logging again when it closes.
        /// </summary>
        private void FlashFirmware_Click(object sender, EventArgs e)
        {
            // Logging must be stopped before the firmware screen opens.
            this.Eclipse.StopDataLogging();
            using (var dialog = new FirmwareUpgrade(this.Eclipse))
            {
                dialog.ShowDialog(this);
            }
        }

        private void UpgradeFirmware_Click(object sender, EventArgs e)
        {
            this.Eclipse.StopDataLogging();
            try
            {
                using (var dialog = new UpgradeFirmwareDialog(this.Eclipse))
                {
                    dialog.ShowDialog(this);
                }
            }
            catch (ArgumentNullException)
            {
                MessageBox.Show("There are no upgrades left on the upgrade drive.", "Upgrade Firmware", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // When the dialog's static flag is set, the program restarts and logging is not
            // resumed in this process.
            if (UpgradeFirmwareDialog.RestartAppilcation)
            {
                Application.Restart();
                return;
            }

            // Without a restart, logging resumes on the ports that are still open.
            this.Eclipse.StartDataLogging();
        }

        /// <summary>
        /// The dialog opens the boards' ports itself, so they are closed while it is open.
        /// </summary>
        private void ResetRunningHours_Click(object sender, EventArgs e)
        {
            // Logging stops before the ports close, and both stay closed while the dialog runs.
            this.Eclipse.StopDataLogging();
            this.Eclipse.CloseSerialPorts();
            using (var dialog = new ResetRunningHours(this.Eclipse))
            {
                dialog.ShowDialog(this);
            }

            try
            {
                // The ports reopen under the names still held in each SerialPort's PortName from
                // before they were closed.
                this.Eclipse.OpenSerialPorts(this.Eclipse.ControlBoard.SerialPort.PortName, this.Eclipse.PowerManager.SerialPort.PortName);
                this.Eclipse.StartDataLogging();
            }
            catch (Exception ex)
            {
                // On failure, logging stays stopped after this handler.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private ToolStripMenuItem MenuItem(string text, EventHandler click)
        {
            // Menu items are created with no image.
            return new ToolStripMenuItem(text, null, click);
        }

        /// <summary>
        /// Builds the two menus and a two-column 50/50 table with rows of 40, 30 and 30 percent:
        /// event tables on top, terminals in the middle, and the trend chart spanning both columns
        /// at the bottom; the table is added before the menu strip so the filled table takes the
        /// space below the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.controlBoardEventTable = new ControlBoardEventTableControl();
            this.powerManagerEventTable = new EventTableControl();
            this.controlBoardTerminal = new TerminalFormControl();
            this.powerManagerTerminal = new TerminalFormControl();
            this.trendChart = new RTTrendChart();
            this.SuspendLayout();

            var fileMenu = new ToolStripMenuItem("&File");
            fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuItem("&Open...", this.Open_Click),
                this.MenuItem("&Save...", this.Save_Click),
                new ToolStripSeparator(),
                this.MenuItem("Print S&ummary...", this.PrintSummary_Click),
                this.MenuItem("&Print Full Report...", this.PrintFullReport_Click),
                new ToolStripSeparator(),
                this.MenuItem("E&xit", this.Exit_Click) });
            var eclipseMenu = new ToolStripMenuItem("&Eclipse");
            eclipseMenu.DropDownItems.AddRange(new ToolStripItem[] {
                this.MenuItem("&COM Ports...", this.ComPorts_Click),
                new ToolStripSeparator(),
                this.MenuItem("Control &Panel...", this.ControlPanel_Click),
                this.MenuItem("&Data Log...", this.DataLog_Click),
                this.MenuItem("Device &Information...", this.DeviceInformation_Click),
                this.MenuItem("&Retrieve Event Tables", this.RetrieveEventTables_Click),
                this.MenuItem("C&lear Event Tables", this.ClearEventTables_Click),
                new ToolStripSeparator(),
                this.MenuItem("&Flow Calibration...", this.FlowCalibration_Click),
                this.MenuItem("&Motor Configuration...", this.MotorConfiguration_Click),
                this.MenuItem("Fl&ash Firmware...", this.FlashFirmware_Click),
                this.MenuItem("&Upgrade Firmware...", this.UpgradeFirmware_Click),
                this.MenuItem("Reset Running &Hours...", this.ResetRunningHours_Click) });
            this.menuStrip.Items.AddRange(new ToolStripItem[] { fileMenu, eclipseMenu });

            this.controlBoardEventTable.BoardName = "Control Board";
            this.controlBoardEventTable.Dock = DockStyle.Fill;
            this.powerManagerEventTable.BoardName = "Power Manager";
            this.powerManagerEventTable.Dock = DockStyle.Fill;
            this.controlBoardTerminal.GroupBoxText = "Control Board";
            this.controlBoardTerminal.Dock = DockStyle.Fill;
            this.powerManagerTerminal.GroupBoxText = "Power Manager";
            this.powerManagerTerminal.Dock = DockStyle.Fill;
            this.trendChart.Title = "O2 % (red), product pressure psia (green), measured flow x10 LPM (blue)";
            this.trendChart.Pen1Color = "Red";
            this.trendChart.Pen2Color = "Green";
            this.trendChart.Pen3Color = "Blue";
            this.trendChart.Dock = DockStyle.Fill;

            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableLayoutPanel.Controls.Add(this.controlBoardEventTable, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.powerManagerEventTable, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.controlBoardTerminal, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.powerManagerTerminal, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.trendChart, 0, 2);
            this.tableLayoutPanel.SetColumnSpan(this.trendChart, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;

            this.ClientSize = new Size(1000, 720);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Eclipse Data Acquisition Tool";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
