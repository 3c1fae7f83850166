/*
 * Exercises the main window, report printing, data log dialog, control panel, COM port dialog and
 * service password. It hands board lines straight to an Eclipse's parsers, then reads back
 * controls, saved files and the windows a DialogWatcher saw open. Only the full report test talks
 * to a simulated unit; the rest build an Eclipse without opening ports. Results depend on statics
 * such as CBVersion, FailureCode.statusCode and FirmwareUpgrade.SystemLoggedIn, so tests reset the
 * ones they rely on. WithControlPanel and DeviceInformationBlock share the steps that put a
 * control panel on a board of a given part number.
 */
namespace ZaltaRex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;
    using ZaltaRex.Devices;
    using ZaltaRex.EclipseDataAcquisitionTool;

    /// <summary>
    /// The program's screens, fed the boards' lines directly.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The ST value is split into two format slots: {0} takes its first four hex digits and {1}
        /// the last two, so tests can vary each part on its own.
        /// </summary>
        private const string ControlBoardLine =
            "20 ST:{0}{1} Vx: 120 Ix: 35 DCS: 2900 Tc:45 Ta: 25 Tp: 257 Pa: 147 Pp: 203 Pt: 210 ATF: 55 Ft: 200 F: 150 ODS: 45 %O2:93.5 SCN:000 BT:025F AL: 0";

        /// <summary>
        /// A power manager line whose measured speed of 2500 puts the power state at On.
        /// </summary>
        private const string PowerManagerLine = "5 000100 2500 160 35 40 25 25 12 240 288 1 50 14 2 10 * * * ";

        [Fact]
        public void SavedEventTablesOpenInFileMode()
        {
            var file = Path.GetTempFileName();
            Ui.Run(() =>
            {
                using (var main = new MainForm(new string[0]))
                using (var watcher = new DialogWatcher(null, main))
                {
                    main.Show();
                    Assert.True(Ui.WaitFor(() => watcher.Opened.Count == 1));
                    // A main window without port arguments opens the COM Ports dialog when shown.
                    Assert.Equal("CommunicationsDialog: COM Ports", watcher.Opened[0]);

                    // Logging is started so that parsed status changes reach the control board
                    // event table.
                    main.Eclipse.StartDataLogging();
                    main.Eclipse.ControlBoard.DataLogMode.RealTimeData.InterpretData(string.Format(ControlBoardLine, "0000", "03"));
                    // Statuses 000003 and then 000803 are two changes, so two rows.
                    main.Eclipse.ControlBoard.DataLogMode.RealTimeData.InterpretData(string.Format(ControlBoardLine, "0008", "03"));
                    var tables = main.EventTables;
                    // Rows can appear after the call returns, so the count is waited for.
                    Assert.True(Ui.WaitFor(() => tables[0].GetEventTable().Length == 2));
                    tables[1].SetEventTable(new[] { new EventTableEventLog { Number = "1", Event = "Power On", Status = "AC Power" } });

                    // Saving, clearing and reopening shows that the tables come back from the file
                    // alone.
                    main.SaveEventTables(file);
                    tables[0].ClearEventTable();
                    tables[1].ClearEventTable();
                    main.OpenEventTables(file);

                    // Opening a saved file switches to file mode and stops logging on both boards.
                    Assert.Equal(ApplicationMode.FileMode, main.Mode);
                    Assert.False(main.Eclipse.ControlBoard.DataLogMode.IsEnabled);
                    Assert.False(main.Eclipse.PowerManager.DataLogMode.IsEnabled);
                    Assert.Equal(new[] { "Status OK", "O2 < 85%" }, tables[0].GetEventTable().Select(row => row.Event));
                    Assert.Equal("N/A\r\nContinuous 2.0L", tables[0].GetEventTable()[0].Status);
                    Assert.Equal("Power On", tables[1].GetEventTable().Single().Event);
                }
            });
            File.Delete(file);
        }

        [Fact]
        public void FullReportHoldsTheDeviceDataOnlyInDeviceMode()
        {
            // CBVersion is static, so it is cleared and the E2 board read here sets the pattern.
            ControlBoardRealTimeData.CBVersion = null;
            using (var device = new SimulatedDevice("--board", "E2"))
            {
                Ui.Run(() =>
                {
                    using (var main = new MainForm(new[] { device.ControlBoardPort, device.PowerManagerPort }))
                    {
                        // The main window connects to the boards and asks for the device information.
                        main.Show();
                        var eclipse = main.Eclipse;
                        // Waits until the information block has arrived and both boards have sent
                        // real-time data, so the report has values to print.
                        Assert.True(Ui.WaitFor(() => eclipse.ControlBoard.DataLogMode.DeviceInformation.PowerManagerSoftwareRevisionCRC != null &&
                            eclipse.ControlBoard.DataLogMode.RealTimeData.Purity > 0 && eclipse.PowerManager.DataLogMode.RealTimeData.MeasuredCompressorSpeed > 0));
                        var tables = main.EventTables;
                        tables[1].SetEventTable(new[] { new EventTableEventLog { Number = "1", Event = "Power On", Status = "AC Power\r\nHalf Pack Installed" } });

                        var deviceReport = PrintFullReport(tables, eclipse, main.Mode);
                        Assert.Contains("Control Board Software Part Number: 3942   Revision: 107   CRC:  A1", deviceReport);
                        Assert.Contains("Power Manager Software Part Number: 3987   Revision: 105   CRC:  B2", deviceReport);
                        Assert.Contains("   Alarm Threshold                 186      Measured Flow             2 LPM", deviceReport);
                        Assert.Contains("   Actual Compressor Speed    2400 RPM      Target Flow               2 LPM", deviceReport);
                        Assert.Contains("                  Power Manager Event Table", deviceReport);
                        // A multi-line status continues on its own row, with empty number and
                        // event columns.
                        Assert.Contains(" 1  | Power On                  | AC Power", deviceReport);
                        Assert.Contains("    |                           | Half Pack Installed", deviceReport);

                        // File mode leaves out everything read from the device and prints only the
                        // event tables.
                        var fileReport = PrintFullReport(tables, eclipse, ApplicationMode.FileMode);
                        Assert.DoesNotContain("Software Part Number", fileReport);
                        Assert.DoesNotContain("Compressor & Flow", fileReport);
                        Assert.Contains(" 1  | Power On                  | AC Power", fileReport);
                        // Logging and ports are stopped inside Ui.Run, before the simulator is
                        // disposed.
                        eclipse.StopDataLogging();
                        eclipse.CloseSerialPorts();
                    }
                });
            }
        }

        [Fact]
        public void DataLogFileStartsWithItsHeaderThenOneLinePerSample()
        {
            var file = Path.GetTempFileName();
            // Only the unique name is kept. The file is deleted so that its appearance shows
            // logging has started.
            File.Delete(file);
            ControlBoardRealTimeData.CBVersion = null;
            Ui.Run(() =>
            {
                var eclipse = new Eclipse();
                // Parsed before the dialog opens, so the first sample already has values.
                eclipse.ControlBoard.DataLogMode.RealTimeData.InterpretData(string.Format(ControlBoardLine, "0008", "90"));
                eclipse.PowerManager.DataLogMode.RealTimeData.InterpretData(PowerManagerLine);
                using (var dialog = new DataLogDialog(eclipse))
                {
                    dialog.Show();
                    // What the Select File button's save dialog sets.
                    typeof(DataLogDialog).GetField("strDataFileNameDirct", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, file);
                    // Set directly, since no file was chosen through the dialog's own button.
                    Ui.Find<Button>(dialog, "btEnableLog").Enabled = true;
                    Ui.Find<Button>(dialog, "btAddMore").PerformClick();
                    // The two extra variables become the last header columns.
                    foreach (var variable in new[] { "PMTemp", "ExVolt" })
                    {
                        Ui.Find<ComboBox>(dialog, "cbAddMore").SelectedItem = variable;
                        Ui.Find<Button>(dialog, "btAddMoreConfirm").PerformClick();
                    }

                    Ui.Find<Button>(dialog, "btAddMoreClose").PerformClick();
                    Ui.Find<Button>(dialog, "btSelectInterval").PerformClick();
                    Ui.Find<NumericUpDown>(dialog, "nbInterval").Value = 1;
                    Ui.Find<Button>(dialog, "btIntervalOK").PerformClick();
                    Ui.Find<Button>(dialog, "btEnableLog").PerformClick();
                    // Waits for the header plus two samples.
                    Assert.True(Ui.WaitFor(() => File.Exists(file) && File.ReadAllLines(file).Length == 3));
                    // The same button ends logging before the dialog is disposed.
                    Ui.Find<Button>(dialog, "btEnableLog").PerformClick();
                }
            });

            var lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal("S#        Date         Time           Mode  T. Flow M. Flow TPress  MPress   APress   O2       ATF   Power BatI1   BatI2   Alarm PWM   TSpeed   MSpeed PMTemp    ExVolt    ", lines[0]);
            // Columns are at least five spaces apart, so splitting on five spaces separates them;
            // PMTemp and ExVolt are closer and stay in the last piece.
            var sample = lines[1].Split(new[] { "     " }, StringSplitOptions.None);
            Assert.Equal("00001", sample[0]);
            // After the number, date and time come mode P, flows 2.0 and 1.5 (from F 150),
            // pressures 21.0, 20.3 and 14.7 (from Pt, Pp and Pa), then the power manager's values.
            Assert.Equal(new[] { "P", "2.0", "1.5", "21.0", "20.3", "14.7", "93.0", "55", "288", "2.0", "0.0", "8", "160", "2900", "2500", "35.00    24.00" }, sample.Skip(3).Take(16));
            // Sample numbers count up in five digits.
            Assert.StartsWith("00002     ", lines[2]);
        }

        [Fact]
        public void ControlPanelShowsAnE3Board()
        {
            // Part 7960 makes the board an E3 with the Eclipse layout and its lights, and status
            // 000403 puts 2.0 LPM on the display.
            WithControlPanel("7960", string.Format(ControlBoardLine, "0004", "03"), (panel, controlBoard) =>
            {
                Assert.True(Ui.WaitFor(() => Ui.Find<Label>(panel, "lbLcdDisplay").Text == "2.0 LPM"));
                Assert.Equal("E3", ControlBoardRealTimeData.CBVersion);
                Assert.True(Ui.Find<Panel>(panel, "pnEclipse").Visible);
                Assert.False(Ui.Find<Panel>(panel, "pnEquinox").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "pbRedLight").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "pbYellowLight").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "pbRunningLight").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "pbExternalPower").Visible);
                Assert.False(Ui.Find<PictureBox>(panel, "greenFlowModePictureBox").Visible);

                // The alarm screen: each increase press shows the next alarm, and bit 10 has no text.
                controlBoard.RealTimeData.InterpretData(string.Format(ControlBoardLine, "0408", "03").Replace("SCN:000", "SCN:001"));
                // With two alarm bits set, the first press shows O2 < 85%, and two more presses
                // come back round to it past the bit without text.
                Ui.Find<Button>(panel, "increaseFlowButton").PerformClick();
                Assert.Equal("O2 < 85%", Ui.Find<Label>(panel, "lbLcdDisplay").Text);
                Ui.Find<Button>(panel, "increaseFlowButton").PerformClick();
                Ui.Find<Button>(panel, "increaseFlowButton").PerformClick();
                Assert.Equal("O2 < 85%", Ui.Find<Label>(panel, "lbLcdDisplay").Text);
            });
        }

        [Fact]
        public void ControlPanelShowsAnEquinoxBoard()
        {
            // Part 4813 gives an EQ board and the Equinox layout, with P32mL2 on its display.
            WithControlPanel("4813", string.Format(ControlBoardLine, "0001", "90"), (panel, controlBoard) =>
            {
                Assert.True(Ui.WaitFor(() => Ui.Find<Label>(panel, "lbLcdDisplayEq").Text == "P32mL2"));
                Assert.Equal("EQ", ControlBoardRealTimeData.CBVersion);
                Assert.True(Ui.Find<Panel>(panel, "pnEquinox").Visible);
                Assert.False(Ui.Find<Panel>(panel, "pnEclipse").Visible);
                Assert.False(Ui.Find<PictureBox>(panel, "pbRedLightEq").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "pbYellowLightEq").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "pbRunningLightEq").Visible);
                Assert.True(Ui.Find<PictureBox>(panel, "greenFlowModePictureBoxEq").Visible);
            });
        }

        [Fact]
        public void ComPortsRefuseOnePortForBothBoards()
        {
            Ui.Run(() =>
            {
                var eclipse = new Eclipse();
                using (var dialog = new CommunicationsDialog(eclipse))
                using (var watcher = new DialogWatcher(form =>
                    {
                        // The watcher calls this for each form shown. Any other form, here the
                        // refusal message, is closed so the dialog gets control back.
                        if (form != dialog)
                        {
                            form.Close();
                            return;
                        }

                        // The same port for both boards must be refused when OK is pressed.
                        Ui.Find<CommunicationsDialogControl>(dialog, "controlBoardUserControl").ComboBoxSelectedItem = "/dev/ttyS7";
                        Ui.Find<CommunicationsDialogControl>(dialog, "powerManagerUserControl").ComboBoxSelectedItem = "/dev/ttyS7";
                        Ui.Find<Button>(dialog, "okButton").PerformClick();
                    }))
                {
                    dialog.ShowDialog();
                    // Three windows in order: the dialog, the refusal titled COM Ports, and the
                    // dialog again.
                    Assert.Equal(3, watcher.Opened.Count);
                    Assert.EndsWith(": COM Ports", watcher.Opened[1]);
                    Assert.StartsWith("CommunicationsDialog", watcher.Opened[2]);
                }

                // No port was opened and logging stayed off.
                Assert.False(eclipse.ControlBoard.SerialPort.IsOpen);
                Assert.False(eclipse.ControlBoard.DataLogMode.IsEnabled);
            });
        }

        [Fact]
        public void WrongServicePasswordIsRefused()
        {
            // The flag is static, so the logged-out state is set explicitly.
            FirmwareUpgrade.SystemLoggedIn = false;
            Ui.Run(() =>
            {
                using (var upgrade = new FirmwareUpgrade(new Eclipse()))
                using (var watcher = new DialogWatcher(null, upgrade))
                {
                    upgrade.Show();
                    Ui.Find<TextBox>(upgrade, "tbPassword").Text = "not the password";
                    Ui.Find<Button>(upgrade, "btPasswordSubmit").PerformClick();
                    // The single window is the refusal, and the upgrade panel stays hidden.
                    Assert.Single(watcher.Opened);
                    Assert.False(FirmwareUpgrade.SystemLoggedIn);
                    Assert.False(Ui.Find<Panel>(upgrade, "pnFirmwareUpgrade").Visible);
                }
            });
        }

        [Fact]
        public void UpgradeFirmwareWithoutTheDongleHasNoUpgradesLeft()
        {
            // Without a dongle the dialog's constructor throws ArgumentNullException, and Ui.Run
            // lets it reach the caller.
            Assert.Throws<ArgumentNullException>(() => Ui.Run(() => new UpgradeFirmwareDialog(new Eclipse())));
        }

        /// <summary>
        /// Six lines in the order the board sends its information block, with the given part number
        /// in the control board line. That part number decides CBVersion, and the last line
        /// completes the block.
        /// </summary>
        internal static string[] DeviceInformationBlock(string controlBoardPart)
        {
            return new[] {
                "CB" + controlBoardPart + "v107, crc=A1", "PM3987v105, crc=B2", "BP: 12", "FG: 45, FO: 0",
                "40:05 1:10 2:00", "ABCDEFGHIJKL12345678MNOPQRSTUV" };
        }

        private static string PrintFullReport(EventTableControl[] tables, Eclipse eclipse, ApplicationMode mode)
        {
            // Printing must open exactly one window. The report text is then read from
            // PrintReport.txt beside the program's assembly.
            using (var watcher = new DialogWatcher())
            {
                new PrintManager(tables, eclipse).PrintFullReport(mode);
                Assert.Single(watcher.Opened);
            }

            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(PrintManager).Assembly.Location), "PrintReport.txt"));
        }

        /// <summary>
        /// Opens the control panel on a board with this part number, whose device information
        /// sets the layout, and runs the check on it and the board once the real-time line is read
        /// with it.
        /// </summary>
        private static void WithControlPanel(string controlBoardPart, string controlBoardLine, Action<ControlPanelDialog, ControlBoardDataLogMode> check)
        {
            // Both statics are cleared so that the panel's layout comes only from this board.
            ControlBoardRealTimeData.CBVersion = null;
            FailureCode.statusCode = null;
            Ui.Run(() =>
            {
                var eclipse = new Eclipse();
                var controlBoard = eclipse.ControlBoard.DataLogMode;
                // Parsed before the panel exists, so it has values to show at once.
                controlBoard.RealTimeData.InterpretData(controlBoardLine);
                eclipse.PowerManager.DataLogMode.RealTimeData.InterpretData(PowerManagerLine);
                using (var panel = new ControlPanelDialog(eclipse))
                {
                    panel.Show();
                    foreach (var line in DeviceInformationBlock(controlBoardPart))
                    {
                        controlBoard.DeviceInformation.InterpretData(line);
                    }

                    // CBVersion is set once the block has been read, which can be after the last
                    // call returns.
                    Assert.True(Ui.WaitFor(() => ControlBoardRealTimeData.CBVersion != null));
                    // Handed twice: the first line after a version change rebuilds the pattern, so
                    // the second is read as this board's line.
                    controlBoard.RealTimeData.InterpretData(controlBoardLine);
                    controlBoard.RealTimeData.InterpretData(controlBoardLine);
                    check(panel, controlBoard);
                }
            });
        }
    }
}
