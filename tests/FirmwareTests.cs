/*
 * Drives the firmware upgrade, firmware flash and running-hours dialogs against a simulated E2
 * unit whose output lines show what reached each board. Each test gets a fresh temporary folder
 * for hex files, a simulator and an Eclipse with both ports open, all released in Dispose. Tests
 * write Intel HEX images with WriteHexFile, insert an upgrade dongle where needed, show the dialog
 * through Ui.Run, and type "cycle" into the simulator to power-cycle the unit, which the dialogs
 * wait for. Assertions then read the dialog's controls, the windows it opened, the dongle's
 * counter and the simulator's output.
 */
namespace ZaltaRex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Xunit;
    using ZaltaRex.Core;
    using ZaltaRex.Devices;
    using ZaltaRex.EclipseDataAcquisitionTool;

    /// <summary>
    /// The firmware and running-hours screens on the simulator, which is power-cycled as a person
    /// at the unit would.
    /// </summary>
    public class FirmwareTests : IDisposable
    {
        /// <summary>
        /// A Guid in the name keeps each test's hex files apart from other runs.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "edat-firmware-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The simulator plays an E2 unit. Its reported revisions (v105 for the power manager and
        /// v107 for the control board, as the report test shows) decide which images count as
        /// newer.
        /// </summary>
        private readonly SimulatedDevice device = new SimulatedDevice("--board", "E2");
        private readonly Eclipse eclipse = new Eclipse();

        public FirmwareTests()
        {
            Directory.CreateDirectory(this.folder);
            // Every test starts connected; RunningHoursAreWrittenAndReadBack closes the ports
            // again before its dialog.
            this.eclipse.OpenSerialPorts(this.device.ControlBoardPort, this.device.PowerManagerPort);
        }

        public void Dispose()
        {
            // Teardown undoes the setup: the dongle is removed, the ports are closed before the
            // simulator is disposed, and the folder is deleted with its contents.
            UpgradeDongle.Remove();
            this.eclipse.CloseSerialPorts();
            this.device.Dispose();
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void UpgradeDialogUpgradesBothBoardsAndUsesOneCredit()
        {
            // Both images are newer than the boards' v105 and v107. The simulator counts the end
            // record, so 150 data records show as 151.
            this.WriteHexFile("Eclipse_PowerManager_3987v106.hex", 150);
            this.WriteHexFile("Eclipse_ControlBoard_3942v108.hex", 211);
            // One upgrade credit, so this unit uses the last one.
            UpgradeDongle.Insert(this.folder, 1);

            // The next unit, with the last upgrade used: told so, and the dialog closes.
            var opened = this.RunUpgradeDialog((dialog, watcher) =>
            {
                // Child index 0 is the front of the WinForms z-order, so this waits up to 30
                // seconds for the information panel to come to the top.
                Assert.True(Ui.WaitFor(() => dialog.Controls.GetChildIndex(Ui.Find<Panel>(dialog, "informationPanel")) == 0, 30000));
                Ui.Find<Button>(dialog, "yesButton").PerformClick();
                return Ui.WaitFor(() => !dialog.Visible);
            });

            Assert.Equal(new[] { "MessageBoxForm: Upgrade Firmware" }, opened);
            // One credit covered both boards: the counter drops from 1 to 0.
            Assert.Equal(0, new UpgradeDongle().GetUpgradeCounter());
            // Each image is reported as its data records plus the end record: 150 gives 151 and
            // 211 gives 212.
            Assert.True(this.device.WaitForOutput("PM: 151 records, checksums ok"));
            Assert.True(this.device.WaitForOutput("CB: 212 records, checksums ok"));
            Assert.Equal("COM10", Eclipse.SystemStatus);
        }

        [Fact]
        public void UpgradeDialogRefusesFirmwareOlderThanTheBoards()
        {
            // The v104 power manager image is older than the board's v105, so the upgrade is
            // refused even though the control board image is newer.
            this.WriteHexFile("Eclipse_PowerManager_3987v104.hex", 10);
            this.WriteHexFile("Eclipse_ControlBoard_3942v108.hex", 10);
            UpgradeDongle.Insert(this.folder, 3);

            // After the refusal the dialog waits for the next power cycle again.
            var opened = this.RunUpgradeDialog((dialog, watcher) =>
                Ui.WaitFor(() => watcher.Opened.Count == 1, 20000) &&
                Ui.WaitFor(() => Ui.Find<ProgressBar>(dialog, "progressBar").Style == ProgressBarStyle.Marquee));

            // One abort message, no credit spent, and no image reached either board.
            Assert.Equal(new[] { "MessageBoxForm: Upgrade Aborted" }, opened);
            Assert.Equal(3, new UpgradeDongle().GetUpgradeCounter());
            Assert.DoesNotContain(this.device.Output, line => line.Contains("records"));
        }

        [Fact]
        public void FlashFirmwarePicksTheModelsFilesAndFlashesBothBoards()
        {
            // Part numbers in the folder's name match no file, and the control board image is past
            // 5000 lines.
            var unit = Path.Combine(this.folder, "unit 3942 3987");
            // The unit folder's name holds both part numbers, yet only the files' own names may
            // decide, and the 5960 and 5961 images must not be chosen for Eclipse 2.
            Directory.CreateDirectory(Path.Combine(unit, "FW"));
            // 5000 data records plus the end record give the 5001 the simulator reports.
            this.WriteHexFile(Path.Combine(unit, "FW", "3942_cb.hex"), 5000);
            this.WriteHexFile(Path.Combine(unit, "FW", "3987_pm.hex"), 150);
            this.WriteHexFile(Path.Combine(unit, "FW", "5960_cb.hex"), 20);
            this.WriteHexFile(Path.Combine(unit, "FW", "5961_pm.hex"), 20);
            // The current directory points the dialog at the unit folder. Because it is
            // process-wide, it is restored in finally.
            var directory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = unit;
            // Both static login flags skip the password panel. They are reset in finally so later
            // tests see a logged-out program.
            FirmwareUpgrade.SystemLoggedIn = FirmwareUpgrade.AdvancedSystemLoggedIn = true;
            try
            {
                Ui.Run(() =>
                {
                    using (var upgrade = new FirmwareUpgrade(this.eclipse))
                    {
                        upgrade.Show();
                        var deviceName = Ui.Find<ComboBox>(upgrade, "cmDeviceName");
                        var progress = Ui.Find<Label>(upgrade, "progressLabel");
                        var fileNames = Ui.Find<Label>(upgrade, "label1");
                        var start = Ui.Find<Button>(upgrade, "btStart");

                        deviceName.Text = "eQuinox";
                        start.PerformClick();
                        // A model without matching images stops at once with this message in the
                        // progress label.
                        Assert.Equal("eQuinox file(s) not found", progress.Text);

                        deviceName.Text = "Eclipse 2";
                        start.PerformClick();
                        // The label lists the power manager image first, then the control board
                        // image, two spaces apart.
                        Assert.Matches(@"FW.3987_pm\.hex  .*FW.3942_cb\.hex$", fileNames.Text);
                        Assert.StartsWith("Turn off the device", progress.Text);

                        // The person takes a moment to reach the unit, and the bootloader's listener
                        // starts meanwhile.
                        Thread.Sleep(2000);
                        this.device.Type("cycle");
                        // Up to 60 seconds for both boards to be flashed after the cycle.
                        Assert.True(Ui.WaitFor(() => progress.Text.StartsWith("Both Power Board and Control Board"), 60000));

                        // A second unit in the same window.
                        Assert.True(Ui.WaitFor(() => start.Enabled));
                        // Start is enabled again after the first unit, so a second run needs no
                        // new window.
                        start.PerformClick();
                        Assert.StartsWith("Turn off the device", progress.Text);
                        this.device.Type("cycle");
                        Assert.True(Ui.WaitFor(() => progress.Text.StartsWith("Both Power Board and Control Board"), 60000));
                    }
                });
            }
            finally
            {
                Environment.CurrentDirectory = directory;
                FirmwareUpgrade.SystemLoggedIn = FirmwareUpgrade.AdvancedSystemLoggedIn = false;
            }

            // Two units, each given both images: two reports per board.
            Assert.True(SimulatedDevice.Until(() => this.device.Output.Count(line => line.Contains("PM: 151 records, checksums ok")) == 2));
            Assert.True(SimulatedDevice.Until(() => this.device.Output.Count(line => line.Contains("CB: 5001 records, checksums ok")) == 2));
            // Each image went to its board once per unit.
            Assert.False(SimulatedDevice.Until(() => this.device.Output.Count(line => line.Contains("records")) > 4, 2000));
        }

        [Fact]
        public void RunningHoursAreWrittenAndReadBack()
        {
            this.eclipse.CloseSerialPorts();
            Ui.Run(() =>
            {
                using (var dialog = new ResetRunningHours(this.eclipse))
                using (var watcher = new DialogWatcher(null, dialog))
                {
                    dialog.Show();
                    // The dialog waits for the power manager's banner: the unit is power-cycled.
                    Task.Delay(1000).ContinueWith(task => this.device.Type("cycle"));
                    // The click returns only once the meter has been read, which is why the cycle
                    // comes from the task scheduled a second earlier.
                    Ui.Find<Button>(dialog, "btProceed").PerformClick();
                    var reading = Ui.Find<Label>(dialog, "lbRHReading");
                    // The simulator's meter starts at 1234 hours.
                    Assert.Equal("1234", reading.Text);

                    Ui.Find<TextBox>(dialog, "tbSystemHour").Text = "5678";
                    Ui.Find<Button>(dialog, "btSystemHourChange").PerformClick();
                    Ui.Find<Button>(dialog, "btRHRead").PerformClick();
                    Assert.Equal("5678", reading.Text);

                    // Too long, and not a number: each refused with its message, the meter unchanged.
                    foreach (var hours in new[] { "1234567", "12x" })
                    {
                        // Seven digits is over the accepted length, and "12x" is not a number.
                        Ui.Find<TextBox>(dialog, "tbSystemHour").Text = hours;
                        Ui.Find<Button>(dialog, "btSystemHourChange").PerformClick();
                    }

                    Ui.Find<Button>(dialog, "btRHRead").PerformClick();
                    Assert.Equal("5678", reading.Text);
                    // Each refused entry opened one message window, and nothing else was opened.
                    Assert.Equal(2, watcher.Opened.Count);
                }
            });
            // The simulator keeps the meter in seconds: 5678 hours × 3600 = 20440800.
            Assert.True(this.device.WaitForOutput("meter 20440800 s"));
        }

        /// <summary>
        /// Shows the upgrade dialog, power-cycles the unit and waits for the check; returns the
        /// windows the dialog opened meanwhile.
        /// </summary>
        private string[] RunUpgradeDialog(Func<UpgradeFirmwareDialog, DialogWatcher, bool> done)
        {
            string[] opened = null;
            Ui.Run(() =>
            {
                using (var dialog = new UpgradeFirmwareDialog(this.eclipse))
                using (var watcher = new DialogWatcher(null, dialog))
                {
                    dialog.Show();
                    // The two seconds let the dialog start listening before the cycle is typed.
                    Thread.Sleep(2000);
                    this.device.Type("cycle");
                    // done decides when the check has finished; a false result fails the test.
                    Assert.True(done(dialog, watcher));
                    // Taken before Close, so only the windows opened during the check are
                    // returned.
                    opened = watcher.Opened.ToArray();
                    dialog.Close();
                }
            });
            return opened;
        }

        /// <summary>
        /// An Intel HEX file of this many 16-byte data records and the end-of-file record.
        /// </summary>
        private void WriteHexFile(string name, int dataRecords)
        {
            var lines = Enumerable.Range(0, dataRecords).Select(i =>
            {
                // Byte count 16, a two-byte address of i*16 with only its low 16 bits kept (so
                // from record 4096 on the addresses start again at 0), record type 0, then the
                // bytes i to i+15, each masked to a byte.
                var record = new[] { 16, (i * 16) >> 8 & 0xFF, (i * 16) & 0xFF, 0 }.Concat(Enumerable.Range(i, 16).Select(b => b & 0xFF)).ToArray();
                // The checksum is the two's complement of the byte sum. For record 0 the bytes add
                // to 16 + 120 = 136 (0x88), which gives 0x78.
                return ":" + string.Concat(record.Select(b => b.ToString("X2"))) + (-record.Sum() & 0xFF).ToString("X2");
            });
            // When name is a full path, as in the flash test, Path.Combine returns it unchanged;
            // otherwise the file goes into the test folder. The file ends with the end-of-file
            // record and a CRLF.
            File.WriteAllText(Path.Combine(this.folder, name), string.Join("\r\n", lines.Concat(new[] { ":00000001FF" })) + "\r\n");
        }
    }
}
