/*
 * Runs the program's Eclipse classes against a simulator with an E2 board, which xUnit builds
 * fresh for each test through the constructor. Each test then checks that data logging parses
 * real-time lines, event tables, device and motor information, and flow and power commands. The
 * constructor opens both serial ports and starts logging. Dispose undoes this in reverse: it stops
 * logging, closes the ports, then ends the simulator. Replies arrive on other threads, so the
 * tests gather them in concurrent queues or counters and poll with SimulatedDevice.Until instead
 * of reading once.
 */
namespace ZaltaRex.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using Xunit;
    using ZaltaRex.Devices;
    using ZaltaRex.EclipseDataAcquisitionTool;

    /// <summary>
    /// The real Eclipse classes on the simulator's serial ports, with data logging started as the
    /// program starts it.
    /// </summary>
    public class DataLoggingTests : IDisposable
    {
        private readonly SimulatedDevice device = new SimulatedDevice("--board", "E2");
        private readonly Eclipse eclipse;

        public DataLoggingTests()
        {
            // The E2 line pattern, whatever board an earlier test left the static at.
            ControlBoardRealTimeData.CBVersion = null;
            // Cleared so that the "01" checked at the end of
            // DataLoggingReachesNewLinesAndEventLogs can only come from records of this test's
            // simulator.
            FailureCode.statusCode = null;
            this.eclipse = new Eclipse();
            this.eclipse.OpenSerialPorts(this.device.ControlBoardPort, this.device.PowerManagerPort);
            this.eclipse.StartDataLogging();
        }

        public void Dispose()
        {
            this.eclipse.StopDataLogging();
            this.eclipse.CloseSerialPorts();
            this.device.Dispose();
        }

        [Fact]
        public void DataLoggingReachesNewLinesAndEventLogs()
        {
            var controlBoardLines = new ConcurrentQueue<string>();
            var powerManagerLines = new ConcurrentQueue<string>();
            var controlBoardEvents = new ConcurrentQueue<EventLog>();
            var powerManagerEvents = new ConcurrentQueue<EventLog>();
            this.eclipse.ControlBoard.DataLogMode.NewLineReceived += (sender, e) => Array.ForEach(e.Text, controlBoardLines.Enqueue);
            this.eclipse.PowerManager.DataLogMode.NewLineReceived += (sender, e) => Array.ForEach(e.Text, powerManagerLines.Enqueue);
            this.eclipse.ControlBoard.DataLogMode.EventLogReceived += (sender, e) => controlBoardEvents.Enqueue(e.EventLog);
            this.eclipse.PowerManager.DataLogMode.EventLogReceived += (sender, e) => powerManagerEvents.Enqueue(e.EventLog);

            // The simulator streams real-time lines only to a board that has received ".01234", so
            // these lines show that logging turned streaming on. ST:000003 is power on, alarm bits
            // 0000 and flow byte 03, which is continuous setting 3.
            Assert.True(SimulatedDevice.Until(() => controlBoardLines.Any(line => line.Contains(" ST:000003 ")) && powerManagerLines.Any(line => line.Contains(" 000100 "))));

            // An alarm raised at the unit reaches the control board's status events.
            this.device.Type("alarm 0008");
            // "Continuous 2.0L" follows from continuous setting 3: (3 + 1) × 0.5 = 2.0 litres.
            Assert.True(SimulatedDevice.Until(() => controlBoardEvents.Any(e => e.Status == "O2 < 85%\r\nContinuous 2.0L")));

            // The stored records: the control board's status pairs and the power manager's events.
            this.eclipse.ControlBoard.DataLogMode.SendEventTableCommand();
            this.eclipse.PowerManager.DataLogMode.SendEventTableCommand();
            Assert.True(SimulatedDevice.Until(() => powerManagerEvents.Any(e => e.Event == "Alarm Activated")));
            // The simulator stores no power manager record before the alarm, so the first one is
            // the alarm's, and every power manager record carries the same 1200 status.
            Assert.Equal("AC Power\r\nHalf Pack Installed", powerManagerEvents.First().Status);
            Assert.True(SimulatedDevice.Until(() => controlBoardEvents.Count(e => e.Status == "O2 < 85%\r\nContinuous 2.0L") >= 2));
            // "01" is the prefix the simulator writes into control board status records while
            // power is on.
            Assert.Equal("01", FailureCode.statusCode);
        }

        [Fact]
        public void FlowCommandsChangeTheParsedFlowSetting()
        {
            var controlBoard = this.eclipse.ControlBoard.DataLogMode;
            // The simulator starts in continuous mode at setting 3, which reads back as 2.0.
            Assert.True(SimulatedDevice.Until(() => controlBoard.RealTimeData.StatusFlowSetting == 2.0 && controlBoard.RealTimeData.InContinuousMode));

            controlBoard.IncreaseFlowRate();
            // One step up takes the continuous setting from 3 to 4: (4 + 1) × 0.5 = 2.5.
            Assert.True(SimulatedDevice.Until(() => controlBoard.RealTimeData.StatusFlowSetting == 2.5));

            controlBoard.ToggleFlowMode();
            Assert.True(SimulatedDevice.Until(() => !controlBoard.RealTimeData.InContinuousMode));
            // Pulse mode uses its own, untouched setting 2: 2 × 0.5 + 1 = 2.0.
            Assert.True(SimulatedDevice.Until(() => controlBoard.RealTimeData.StatusFlowSetting == 2.0));

            controlBoard.SetFlowRate(3.5);
            Assert.True(SimulatedDevice.Until(() => controlBoard.RealTimeData.StatusFlowSetting == 3.5));
            // In pulse mode 3.5 litres becomes pulse setting round((3.5 − 1) / 0.5) = 5, which
            // reads back as 5 × 0.5 + 1 = 3.5.
            Assert.Equal(5, controlBoard.RealTimeData.PulseFlow);
        }

        [Fact]
        public void DeviceAndMotorInformationArrive()
        {
            var controlBoard = this.eclipse.ControlBoard.DataLogMode;
            int interpreted = 0;
            controlBoard.DeviceInformation.DataInterpreted += (sender, e) => interpreted++;

            controlBoard.RetrieveDeviceInformation();
            Assert.True(SimulatedDevice.Until(() => interpreted == 1));
            // These are the simulator's E2 part numbers, and its meter starts at 1234:30, of which
            // only the whole hours are expected.
            Assert.Equal("3942", controlBoard.DeviceInformation.ControlBoardPartNumber);
            Assert.Equal("3987", controlBoard.DeviceInformation.PowerManagerPartNumber);
            Assert.Equal(1234, controlBoard.DeviceInformation.TotalNumberOfHours);
            Assert.Equal(45, controlBoard.DeviceInformation.FlowGain);

            controlBoard.IncreaseFlowGain();
            controlBoard.DecreaseFlowOffset();
            // Each gain or offset step makes the simulator send a fresh FG/FO line. So one
            // retrieval plus two steps give three interpretations, with gain 45 + 1 and offset 0 −
            // 1.
            Assert.True(SimulatedDevice.Until(() => interpreted == 3));
            Assert.Equal(46, controlBoard.DeviceInformation.FlowGain);
            Assert.Equal(-1, controlBoard.DeviceInformation.FlowOffset);

            controlBoard.RetrieveMotorInformation();
            Assert.True(SimulatedDevice.Until(() => controlBoard.MotorInformation.Compressor == CompressorMotor.Motor3BQ));
            controlBoard.SetMotorConfiguration(CompressorMotor.Type2);
            // Motor 1 reports 3BQ and motor 2 reports 3SQ. The E2 simulator sends no "EQ " prefix,
            // and the test expects IsEquinoxMotor to stay false.
            Assert.True(SimulatedDevice.Until(() => controlBoard.MotorInformation.Compressor == CompressorMotor.Motor3SQ));
            Assert.False(MotorInformation.IsEquinoxMotor);
        }

        [Fact]
        public void DeviceInformationDialogShowsTheBoardUntilItIsClosed()
        {
            var controlBoard = this.eclipse.ControlBoard.DataLogMode;
            string partNumber = null;
            // The watcher waits for the part-number label to fill before reading it and closing
            // the form, which lets ShowDialog return.
            Ui.Run(() =>
            {
                using (var dialog = new DeviceInformationDialog(controlBoard))
                using (new DialogWatcher(form =>
                    {
                        Ui.WaitFor(() => Ui.Find<System.Windows.Forms.Label>(form, "cbPartNumber").Text == "3942");
                        partNumber = Ui.Find<System.Windows.Forms.Label>(form, "cbPartNumber").Text;
                        // The close box, not OK.
                        form.Close();
                    }))
                {
                    dialog.ShowDialog();
                }
            });
            Assert.Equal("3942", partNumber);

            // The closed dialog holds up no later reply.
            int interpreted = 0;
            controlBoard.DeviceInformation.DataInterpreted += (sender, e) => interpreted++;
            controlBoard.RetrieveDeviceInformation();
            Assert.True(SimulatedDevice.Until(() => interpreted == 1));
        }

        [Fact]
        public void PowerToggleChangesThePowerState()
        {
            var powerManager = this.eclipse.PowerManager.DataLogMode;
            // The simulator starts with power on.
            Assert.True(SimulatedDevice.Until(() => powerManager.PowerState == PowerState.On));

            powerManager.TogglePowerState();
            Assert.True(SimulatedDevice.Until(() => powerManager.PowerState == PowerState.Off));
            // With power off, the simulator sends 0 for every power-dependent figure in the
            // control board's real-time line.
            Assert.True(SimulatedDevice.Until(() => this.eclipse.ControlBoard.DataLogMode.RealTimeData.TargetCompressorSpeed == 0));

            powerManager.TogglePowerState();
            Assert.True(SimulatedDevice.Until(() => powerManager.PowerState == PowerState.On));
        }
    }
}
