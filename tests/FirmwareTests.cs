namespace ZaltaRex.Tests
{
    using System;
    using System.IO;
    using System.Linq;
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
        // No digits, which Flash Firmware would take for part numbers.
        private readonly string folder = Path.Combine(Path.GetTempPath(), "edat-firmware-" + new string(Guid.NewGuid().ToString("N").Where(char.IsLetter).ToArray()));
        private readonly SimulatedDevice device = new SimulatedDevice("--board", "E2");
        private readonly Eclipse eclipse = new Eclipse();

        public FirmwareTests()
        {
            Directory.CreateDirectory(this.folder);
            this.eclipse.OpenSerialPorts(this.device.ControlBoardPort, this.device.PowerManagerPort);
        }

        public void Dispose()
        {
            UpgradeDongle.Remove();
            this.eclipse.CloseSerialPorts();
            this.device.Dispose();
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void UpgradeDialogUpgradesBothBoardsAndUsesOneCredit()
        {
            this.WriteHexFile("Eclipse_PowerManager_3987v106.hex", 150);
            this.WriteHexFile("Eclipse_ControlBoard_3942v108.hex", 211);
            UpgradeDongle.Insert(this.folder, 3);

            var opened = this.RunUpgradeDialog((dialog, watcher) => Ui.WaitFor(() => dialog.Controls.GetChildIndex(Ui.Find<Panel>(dialog, "informationPanel")) == 0, 30000));

            Assert.Empty(opened);
            Assert.Equal(2, new UpgradeDongle().GetUpgradeCounter());
            Assert.True(this.device.WaitForOutput("PM: 151 records, checksums ok"));
            Assert.True(this.device.WaitForOutput("CB: 212 records, checksums ok"));
            Assert.Equal("COM10", Eclipse.SystemStatus);
        }

        [Fact]
        public void UpgradeDialogRefusesFirmwareOlderThanTheBoards()
        {
            this.WriteHexFile("Eclipse_PowerManager_3987v104.hex", 10);
            this.WriteHexFile("Eclipse_ControlBoard_3942v108.hex", 10);
            UpgradeDongle.Insert(this.folder, 3);

            // After the refusal the dialog waits for the next power cycle again.
            var opened = this.RunUpgradeDialog((dialog, watcher) =>
                Ui.WaitFor(() => watcher.Opened.Count == 1, 20000) &&
                Ui.WaitFor(() => Ui.Find<ProgressBar>(dialog, "progressBar").Style == ProgressBarStyle.Marquee));

            Assert.Equal(new[] { "MessageBoxForm: Upgrade Aborted" }, opened);
            Assert.Equal(3, new UpgradeDongle().GetUpgradeCounter());
            Assert.DoesNotContain(this.device.Output, line => line.Contains("records"));
        }

        [Fact]
        public void FlashFirmwarePicksTheModelsFilesAndFlashesBothBoards()
        {
            Directory.CreateDirectory(Path.Combine(this.folder, "FW"));
            this.WriteHexFile(Path.Combine("FW", "3942_cb.hex"), 200);
            this.WriteHexFile(Path.Combine("FW", "3987_pm.hex"), 150);
            this.WriteHexFile(Path.Combine("FW", "5960_cb.hex"), 20);
            this.WriteHexFile(Path.Combine("FW", "5961_pm.hex"), 20);
            var directory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = this.folder;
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

                        deviceName.Text = "eQuinox";
                        Ui.Find<Button>(upgrade, "btStart").PerformClick();
                        Assert.Equal("eQuinox file(s) not found", progress.Text);

                        deviceName.Text = "Eclipse 2";
                        Ui.Find<Button>(upgrade, "btStart").PerformClick();
                        Assert.Matches(@"FW.3987_pm\.hex  .*FW.3942_cb\.hex$", fileNames.Text);
                        Assert.StartsWith("Turn off the device", progress.Text);

                        this.device.Type("cycle");
                        Assert.True(Ui.WaitFor(() => progress.Text.StartsWith("Both Power Board and Control Board"), 30000));
                    }
                });
            }
            finally
            {
                Environment.CurrentDirectory = directory;
                FirmwareUpgrade.SystemLoggedIn = FirmwareUpgrade.AdvancedSystemLoggedIn = false;
            }

            Assert.True(this.device.WaitForOutput("PM: 151 records, checksums ok"));
            Assert.True(this.device.WaitForOutput("CB: 201 records, checksums ok"));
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
                    Ui.Find<Button>(dialog, "btProceed").PerformClick();
                    var reading = Ui.Find<Label>(dialog, "lbRHReading");
                    Assert.Equal("1234", reading.Text);

                    Ui.Find<TextBox>(dialog, "tbSystemHour").Text = "5678";
                    Ui.Find<Button>(dialog, "btSystemHourChange").PerformClick();
                    Ui.Find<Button>(dialog, "btRHRead").PerformClick();
                    Assert.Equal("5678", reading.Text);

                    // Too long, and not a number: each refused with its message, the meter unchanged.
                    foreach (var hours in new[] { "1234567", "12x" })
                    {
                        Ui.Find<TextBox>(dialog, "tbSystemHour").Text = hours;
                        Ui.Find<Button>(dialog, "btSystemHourChange").PerformClick();
                    }

                    Ui.Find<Button>(dialog, "btRHRead").PerformClick();
                    Assert.Equal("5678", reading.Text);
                    Assert.Equal(2, watcher.Opened.Count);
                }
            });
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
                    this.device.Type("cycle");
                    Assert.True(done(dialog, watcher));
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
                var record = new[] { 16, (i * 16) >> 8 & 0xFF, (i * 16) & 0xFF, 0 }.Concat(Enumerable.Range(i, 16).Select(b => b & 0xFF)).ToArray();
                return ":" + string.Concat(record.Select(b => b.ToString("X2"))) + (-record.Sum() & 0xFF).ToString("X2");
            });
            File.WriteAllText(Path.Combine(this.folder, name), string.Join("\r\n", lines.Concat(new[] { ":00000001FF" })) + "\r\n");
        }
    }
}
