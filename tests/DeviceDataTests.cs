/*
 * Feeds single board lines to the device classes' InterpretData and checks the values, events and
 * texts they produce. Most tests reach the parser through a data log mode built on an unopened
 * SerialPort, so only the parsing runs. Several results live in statics (CBVersion, AlarmCode,
 * statusCode, IsEquinoxMotor), which carry over between tests, and the constructor resets
 * CBVersion before each one. Only the split-read test goes through a simulated device's port,
 * using a subclass that calls the mode's DataReceived handler itself.
 */
namespace ZaltaRex.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Text;
    using Xunit;
    using ZaltaRex.Devices;

    /// <summary>
    /// The boards' lines of ../shared/PROTOCOL.md, fed to the real classes' InterpretData.
    /// </summary>
    public class DeviceDataTests
    {
        /// <summary>
        /// A control board real-time line in the E1/E2 layout, with no space after Tc. Tests build
        /// other lines from it with Replace, so the substrings "12 ST", "ST:000890" and "DCS: 2900
        /// Tc:45" must stay exactly as written.
        /// </summary>
        private const string ControlBoardLine =
            "12 ST:000890 Vx: 120 Ix: 35 DCS: 2900 Tc:45 Ta: 25 Tp: 257 Pa: 147 Pp: 203 Pt: 210 ATF: 55 Ft: 200 F: 198 ODS: 45 %O2:93";

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. With
        /// CBVersion null the parser uses the pattern that ControlBoardLine follows.
        /// </summary>
        public DeviceDataTests()
        {
            // The E1/E2 line pattern, whatever board an earlier test left the static at.
            ControlBoardRealTimeData.CBVersion = null;
        }

        [Fact]
        public void ControlBoardLineGivesFlowModePressuresAndPurity()
        {
            // The port is never opened; only the parser behind RealTimeData is used.
            var data = new ControlBoardDataLogMode(new SerialPort()).RealTimeData;
            data.InterpretData(ControlBoardLine);

            // Status 000890 gives pulse mode at setting 2, which reads as StatusFlowSetting 2.0
            // and as PulseFlow 2.
            Assert.False(data.InContinuousMode);
            Assert.Equal(2.0, data.StatusFlowSetting);
            Assert.Equal(2, data.PulseFlow);
            Assert.Equal(DeviceType.Eclipse, data.DeviceType);
            Assert.Equal(2900, data.TargetCompressorSpeed);
            // Pressures arrive in tenths and flow in hundredths: Pa 147 gives 14.7, Pp 203 gives
            // 20.3 and F 198 gives 1.98. The 6 is the number of decimal places the comparison
            // uses.
            Assert.Equal(14.7, data.AmbientPressure, 6);
            Assert.Equal(20.3, data.ProductPressure, 6);
            Assert.Equal(1.98, data.MeasuredFlowRate, 6);
            Assert.Equal(93, data.Purity);

            // A line without the Vx and Ix fields is still matched. Its status switches the data
            // to continuous mode and the device type to Innova, while the flow setting stays 2.0.
            data.InterpretData("13 ST:000003 DCS: 2900 Tc:45 Ta: 25 Tp: 257 Pa: 147 Pp: 203 Pt: 210 ATF: 55 Ft: 200 F: 198 ODS: 45 %O2:93");
            Assert.True(data.InContinuousMode);
            Assert.Equal(2.0, data.StatusFlowSetting);
            Assert.Equal(DeviceType.Innova, data.DeviceType);

            // A board version read after the start rebuilds the pattern for the next line, which
            // still takes a space after Tc.
            ControlBoardRealTimeData.CBVersion = "E2";
            // Handing a line after the version change lets the parser rebuild its pattern, so the
            // next line is the first one read with the E2 pattern.
            data.InterpretData(ControlBoardLine);
            // The E2 pattern accepts "Tc: 45". The changed compressor speed shows that this line
            // was matched rather than skipped.
            data.InterpretData(ControlBoardLine.Replace("DCS: 2900 Tc:45", "DCS: 2600 Tc: 45"));
            Assert.Equal(2600, data.TargetCompressorSpeed);
        }

        [Fact]
        public void StatusChangeReachesTheEventLogWithAlarmAndFlowText()
        {
            // The mode raises EventLogReceived from its real-time data, so the handler counts
            // events and keeps the latest log.
            var mode = new ControlBoardDataLogMode(new SerialPort());
            EventLog received = null;
            int count = 0;
            mode.EventLogReceived += (sender, e) => { received = e.EventLog; count++; };

            mode.RealTimeData.InterpretData(ControlBoardLine);
            Assert.Equal(1, count);
            // The log's timestamp is the line's first field. Its status joins the alarm text and
            // the flow text with CRLF.
            Assert.Equal("12", received.Timestamp);
            Assert.Equal(string.Empty, received.Event);
            Assert.Equal("O2 < 85%\r\nPulse 2.0 (32 mL)", received.Status);
            // AlarmCode is static on ControlBoardEventLog and holds the alarm bits of the last
            // status logged.
            Assert.Equal(0x0008, ControlBoardEventLog.AlarmCode);

            // The same status again is not an event.
            mode.RealTimeData.InterpretData(ControlBoardLine.Replace("12 ST", "13 ST"));
            // Only a change of the ST value raises an event; a new timestamp alone does not.
            Assert.Equal(1, count);

            // No alarm bits, and a flow byte with no setting, each read N/A.
            mode.RealTimeData.InterpretData(ControlBoardLine.Replace("ST:000890", "ST:000007"));
            Assert.Equal(2, count);
            // With no alarm bits and no flow setting, each part of the status falls back to N/A,
            // and AlarmCode returns to 0.
            Assert.Equal("N/A\r\nN/A", received.Status);
            Assert.Equal(0, ControlBoardEventLog.AlarmCode);

            mode.RealTimeData.InterpretData(ControlBoardLine.Replace("ST:000890", "ST:0384D8"));
            // A status with several alarm bits lists each alarm's text in turn before the flow
            // text, five lines in all here.
            Assert.Equal("O2 < 70%\r\nMalfunction\r\nLoss One Wire\r\nP <--> C\r\nPulse 128 mL", received.Status);
        }

        [Fact]
        public void FailureCodeTakesStoredRecordsOnly()
        {
            var failureCode = new FailureCode();
            int count = 0;
            failureCode.DataInterpreted += (sender, e) => count++;

            // A record of six digits after the timestamp raises no DataInterpreted.
            failureCode.InterpretData("345 000801");
            Assert.Equal(0, count);

            // A record of eight digits raises the event once. Its first two digits go to the
            // static statusCode, and Event stays empty.
            failureCode.InterpretData("345 05001003");
            Assert.Equal(1, count);
            Assert.Equal("05", FailureCode.statusCode);
            Assert.Equal("345", failureCode.Timestamp);
            Assert.Equal(string.Empty, failureCode.Event);
            Assert.Equal("Low Battery\r\nContinuous 2.0L", failureCode.Status);

            // The copy constructor carries the status and the timestamp into the new object.
            var copy = new FailureCode(failureCode);
            Assert.Equal(failureCode.Status, copy.Status);
            Assert.Equal("345", copy.Timestamp);
        }

        [Fact]
        public void PowerManagerEventLogTakesPowerManagerRecords()
        {
            var eventLog = new PowerManagerEventLog();
            // Each call replaces the previous record's values. Records that differ only in their
            // first two digits give different events, as the next calls show.
            eventLog.InterpretData("77 011200");
            Assert.Equal("77", eventLog.Timestamp);
            Assert.Equal("Power On", eventLog.Event);
            Assert.Equal("AC Power\r\nHalf Pack Installed", eventLog.Status);

            eventLog.InterpretData("78 280000");
            Assert.Equal("Ambient Pressure Sensor Failure", eventLog.Event);
            Assert.Equal("N/A", eventLog.Status);
            eventLog.InterpretData("78 1E0000");
            Assert.Equal("Product Pressure Sensor Failure", eventLog.Event);

            // An event code without text reads N/A, while the status part still has its own text.
            eventLog.InterpretData("79 FF0100");
            Assert.Equal("N/A", eventLog.Event);
            Assert.Equal("Standby", eventLog.Status);
        }

        [Fact]
        public void LinesSplitAcrossReadsAreHandedOnOnce()
        {
            // The simulator exposes the other end of each port as a file named after it with
            // "-device", so writing there is the board sending.
            using (var device = new SimulatedDevice())
            using (var port = new SerialPort(device.PowerManagerPort))
            using (var board = new FileStream(device.PowerManagerPort + "-device", FileMode.Open, FileAccess.Write))
            {
                port.Open();
                // The subclass below exposes the DataReceived handler, so the test decides when
                // each read happens.
                var mode = new PowerManagerReads(port);
                var lines = new List<string[]>();
                var events = new List<string>();
                mode.NewLineReceived += (sender, e) => lines.Add(e.Text);
                mode.EventLogReceived += (sender, e) => events.Add(e.EventLog.Timestamp);

                // The board's output as three reads find it: a record, then one split in two.
                foreach (var read in new[] { "77 011200\r\n", "78 01", "1200\r\n" })
                {
                    var bytes = Encoding.ASCII.GetBytes(read);
                    board.Write(bytes, 0, bytes.Length);
                    board.Flush();
                    // Waiting until the port holds exactly this chunk makes each Read see one
                    // write only, so the second record really arrives in two reads.
                    Assert.True(SimulatedDevice.Until(() => port.BytesToRead == bytes.Length));
                    // Each Read drains what is buffered. A trailing fragment without CRLF has to
                    // be kept until the next read completes it.
                    mode.Read();
                }

                // Each NewLineReceived carries an array of lines. Two events with one line each
                // show the fragment was neither dropped nor handed on early.
                Assert.Equal(new[] { "77 011200", "78 011200" }, lines.SelectMany(text => text));
                Assert.Equal(2, lines.Count);
                // EventLogReceived also fires once per complete record.
                Assert.Equal(new[] { "77", "78" }, events);
            }
        }

        [Fact]
        public void DeviceInformationBlockSetsEveryValue()
        {
            // DeviceInformation collects a block of lines and raises DataInterpreted only when the
            // serial number line arrives.
            var information = new ControlBoardDataLogMode(new SerialPort()).DeviceInformation;
            int count = 0;
            information.DataInterpreted += (sender, e) => count++;
            // Part numbers, revisions and CRCs of both boards, then the bolus count, flow gain and
            // offset, and the hours; none of these completes the block.
            foreach (var line in new[] {
                "CB3942v107, crc=A1", "PM3987v105, crc=B2", "BP: 1234", "FG: 47, FO: -3",
                "12:30 5:10 0:00 0:00 0:00 0:00" })
            {
                information.InterpretData(line);
            }
            Assert.Equal(0, count);
            information.InterpretData("ABCDEFGHIJKL12345678MNOPQRSTUV");

            Assert.Equal(1, count);
            Assert.Equal("3942", information.ControlBoardPartNumber);
            Assert.Equal("107", information.ControlBoardSoftwareRevision);
            Assert.Equal("A1", information.ControlBoardSoftwareRevisionCRC);
            Assert.Equal("3987", information.PowerManagerPartNumber);
            Assert.Equal("105", information.PowerManagerSoftwareRevision);
            Assert.Equal("B2", information.PowerManagerSoftwareRevisionCRC);
            Assert.Equal(1234, information.BolusCount);
            Assert.Equal(47, information.FlowGain);
            Assert.Equal(-3, information.FlowOffset);
            // Only the hours before the first colon are kept: "12:30" gives 12.
            Assert.Equal(12, information.TotalNumberOfHours);
            // The serial number is the eight characters at positions 12 to 19 of the last line.
            Assert.Equal("12345678", information.PCBASerialNumber);

            // An hours line after the block goes to NewTotalNumberOfHours and leaves the block's
            // total alone.
            information.InterpretData("40:05 1:10 2:00");
            Assert.Equal(40, information.NewTotalNumberOfHours);
            Assert.Equal(12, information.TotalNumberOfHours);
        }

        [Fact]
        public void MotorLineGivesTheMotorAndTheBoard()
        {
            var motor = new ControlBoardDataLogMode(new SerialPort()).MotorInformation;
            // "Motor: 3SQ" maps to CompressorMotor.Type2 and leaves the static IsEquinoxMotor
            // false.
            motor.InterpretData("Motor: 3SQ");
            // A stored control board record, which DataLogData hands on too, is no motor line.
            motor.InterpretData("3 01000803");
            Assert.Equal(CompressorMotor.Type2, motor.Compressor);
            Assert.False(MotorInformation.IsEquinoxMotor);

            // The EQ prefix sets the static IsEquinoxMotor as well as the motor.
            motor.InterpretData("EQ Motor: 3BQ");
            Assert.Equal(CompressorMotor.Motor3BQ, motor.Compressor);
            Assert.True(MotorInformation.IsEquinoxMotor);
        }

        [Fact]
        public void PowerStateFollowsTheMeasuredSpeed()
        {
            // PowerState follows the measured compressor speed, the third field: 2500 gives On and
            // 0 gives Off.
            var mode = new PowerManagerDataLogMode(new SerialPort());
            mode.RealTimeData.InterpretData("5 000100 2500 160 35 40 25 25 12 240 288 1 50 14 -2 10 * * * ");
            Assert.Equal(PowerState.On, mode.PowerState);
            // Fields past the first ten are read too, including a negative battery current, and
            // the trailing asterisks are accepted.
            Assert.Equal(50, mode.RealTimeData.PWM);
            Assert.Equal(-2, mode.RealTimeData.Battery1Current);

            // A shorter line that stops after eleven fields still parses, and the battery voltage
            // it lacks reads 0.
            mode.RealTimeData.InterpretData("6 000100 0 0 35 40 25 25 12 240 288 1 ");
            Assert.Equal(PowerState.Off, mode.PowerState);
            Assert.Equal(0, mode.RealTimeData.Battery1Voltage);
        }

        [Fact]
        public void FirmwareCompareOrdersVersionsOfTheSamePart()
        {
            // The text form is part number, "v", version, ",crc=" and the CRC.
            var board = new FirmwareInformation("5961v106,crc=3A");
            // This object differs from board only in Board and still compares, while a different
            // Device below does not.
            var older = new FirmwareInformation("5961v105,crc=11") { Board = BoardType.PowerManager };
            Assert.Equal(5961, board.PartNumber);
            Assert.Equal("3A", board.CRC);
            // Versions compare as numbers, not as text: v99 is older than v106, and with dots each
            // part counts, so 1.10 is newer than 1.9.
            Assert.True(older.CompareTo(board) < 0);
            Assert.True(board.CompareTo(older) > 0);
            // The CRC plays no part in the order.
            Assert.Equal(0, board.CompareTo(new FirmwareInformation("5961v106,crc=00")));
            Assert.True(new FirmwareInformation("5961v99,crc=00").CompareTo(board) < 0);
            var dotted = new FirmwareInformation { PartNumber = 5961, Version = "1.10" };
            Assert.True(dotted.CompareTo(new FirmwareInformation { PartNumber = 5961, Version = "1.9" }) > 0);

            // A different part number, or a different device type, makes CompareTo throw
            // ArgumentException instead of returning an order.
            Assert.Throws<ArgumentException>(() => board.CompareTo(new FirmwareInformation("5960v106,crc=3A")));
            var otherModel = new FirmwareInformation("5961v106,crc=3A") { Device = DeviceType.EclipseI, Board = BoardType.PowerManager };
            Assert.Throws<ArgumentException>(() => board.CompareTo(otherModel));
        }

        /// <summary>
        /// The power manager's data logging, handed each read as the port's DataReceived hands it.
        /// </summary>
        private sealed class PowerManagerReads : PowerManagerDataLogMode
        {
            public PowerManagerReads(SerialPort port) : base(port)
            {
            }

            public void Read()
            {
                // Called with null event args on the test's thread rather than the port's event
                // thread. The handler reads whatever the port has buffered.
                this.SerialPort_DataReceived(this, null);
            }
        }
    }
}
