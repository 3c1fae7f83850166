// Stand-in for the Eclipse device, which is not available here: plays its control board and power
// manager on the device ends of two pseudo-terminal pairs made by socat, as ../shared/PROTOCOL.md
// describes. Its state (flow, power, gain, offset, motor, hours meter, alarms, stored events,
// firmware records) changes with the commands it receives, and its real-time lines are computed
// from that state. Standard input takes what a person does to the unit: "cycle" (power off and
// on), "alarm <hex>" (the alarm bits) and "quit".
//
//   mono EclipseSimulator.exe <control board device> <power manager device> [--board E2|E3|EQ] [--bootloader I|II]
namespace ZaltaRex.Simulator
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public static class EclipseSimulator
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: EclipseSimulator.exe <control board device> <power manager device> [--board E2|E3|EQ] [--bootloader I|II]");
                return 2;
            }

            var options = string.Join(" ", args, 2, args.Length - 2);
            var model = Regex.Match(options, @"--board\s+(E2|E3|EQ)").Groups[1].Value;
            var unit = new Unit(model == string.Empty ? "E2" : model, !Regex.IsMatch(options, @"--bootloader\s+I\b"));
            unit.Start(args[0], args[1]);
            Console.WriteLine("Eclipse simulator: {0} control board {1} on {2}, power manager {3} on {4}; type cycle, alarm <hex> or quit.",
                unit.Model, unit.ControlBoard.PartNumber, args[0], unit.PowerManager.PartNumber, args[1]);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }

                if (words[0] == "quit")
                {
                    break;
                }

                if (words[0] == "cycle")
                {
                    unit.PowerCycle();
                }
                else if (words[0] == "alarm" && words.Length == 2 && Regex.IsMatch(words[1], "^[0-9A-Fa-f]{1,4}$"))
                {
                    unit.SetAlarm(Convert.ToInt32(words[1], 16));
                }
                else
                {
                    Console.WriteLine("unknown: {0} (cycle, alarm <hex>, quit)", line);
                }
            }

            return 0;
        }
    }

    /// <summary>
    /// The whole unit: both boards and the state they share.
    /// </summary>
    public class Unit
    {
        private readonly object state = new object();
        private readonly Dictionary<string, Action> controlBoardCommands;
        private int alarm;
        private bool continuous = true;
        private int continuousSetting = 3;
        private int pulseSetting = 2;
        private int savedGain = 45;
        private int savedOffset;
        private int line;

        public Unit(string model, bool eclipseII)
        {
            this.Model = model;
            var parts = model == "EQ" ? new[] { 4813, 4814 } : model == "E3" ? new[] { 7960, 7961 } : new[] { 3942, 3987 };
            this.ControlBoard = new Board(this, "CB", parts[0], "107", "A1", eclipseII);
            this.PowerManager = new Board(this, "PM", parts[1], "105", "B2", eclipseII);
            this.Power = true;
            this.Gain = this.savedGain;
            this.Motor = 1;
            this.Meter = 1234 * 3600 + 30 * 60;
            this.controlBoardCommands = new Dictionary<string, Action>
            {
                { "F+", () => this.StepFlow(1) },
                { "F_", () => this.StepFlow(-1) },
                { "FM", () => this.continuous = !this.continuous },
                { "HK", () => this.Screen = (this.Screen + 1) % (this.Model == "EQ" ? 12 : 9) },
                { "G+", () => this.Calibrate(1, 0) },
                { "G_", () => this.Calibrate(-1, 0) },
                { "O+", () => this.Calibrate(0, 1) },
                { "O_", () => this.Calibrate(0, -1) },
                { "CS", () => { this.savedGain = this.Gain; this.savedOffset = this.Offset; } },
                { "M1", () => this.SetMotor(1) },
                { "M2", () => this.SetMotor(2) },
                { "Q1", () => this.SetMotor(1) },
                { "Q2", () => this.SetMotor(2) },
            };
        }

        public string Model { get; private set; }

        public Board ControlBoard { get; private set; }

        public Board PowerManager { get; private set; }

        public bool Power { get; private set; }

        public int Gain { get; private set; }

        public int Offset { get; private set; }

        public int Motor { get; private set; }

        public int Screen { get; private set; }

        /// <summary>
        /// The running-hours meter, in seconds.
        /// </summary>
        public int Meter { get; set; }

        private bool NewBoard
        {
            get { return this.Model != "E2"; }
        }

        /// <summary>
        /// The flow byte: the continuous setting in bits 0 to 2, or bit 7 and the pulse setting
        /// in bits 3 to 6.
        /// </summary>
        private int FlowByte
        {
            get { return this.continuous ? this.continuousSetting : 0x80 | (this.pulseSetting << 3); }
        }

        /// <summary>
        /// The flow setting in litres a minute (pulse settings above 10 count as 6).
        /// </summary>
        private double Litres
        {
            get { return this.continuous ? (this.continuousSetting + 1) * 0.5 : Math.Min(this.pulseSetting, 10) * 0.5 + 1; }
        }

        public void Start(string controlBoardDevice, string powerManagerDevice)
        {
            this.ControlBoard.Open(controlBoardDevice);
            this.PowerManager.Open(powerManagerDevice);
            this.RecordStatus();
            var ticker = new Thread(this.Tick) { IsBackground = true };
            ticker.Start();
        }

        public void SetAlarm(int bits)
        {
            lock (this.state)
            {
                var raised = bits != 0 && this.alarm == 0;
                var cleared = bits == 0 && this.alarm != 0;
                this.alarm = bits;
                this.RecordStatus();
                if (raised || cleared)
                {
                    this.PowerManager.Record(raised ? 0x05 : 0x06);
                }
            }
        }

        /// <summary>
        /// Both boards lose power, then print '%' for their validation window and either enter
        /// the bootloader ("cxz") or print their banner and run.
        /// </summary>
        public void PowerCycle()
        {
            lock (this.state)
            {
                this.Gain = this.savedGain;
                this.Offset = this.savedOffset;
                this.Screen = 0;
            }

            this.ControlBoard.PowerOff();
            this.PowerManager.PowerOff();
            lock (this.state)
            {
                this.SetPower(false);
            }

            Thread.Sleep(1000);
            this.ControlBoard.OpenValidationWindow();
            this.PowerManager.OpenValidationWindow();
            Thread.Sleep(2000);
            this.ControlBoard.CloseValidationWindow();
            this.PowerManager.CloseValidationWindow();
            lock (this.state)
            {
                this.SetPower(true);
            }
        }

        /// <summary>
        /// A command the control board took while running; false when it is none.
        /// </summary>
        public bool ControlBoardCommand(Board board, string received)
        {
            lock (this.state)
            {
                var setFlow = Regex.Match(received, @"F=(\d+)\r$");
                Action command;
                if (setFlow.Success)
                {
                    this.SetFlow(Convert.ToInt32(setFlow.Groups[1].Value) / 10.0);
                }
                else if (received.Length >= 2 && this.controlBoardCommands.TryGetValue(received.Substring(received.Length - 2), out command))
                {
                    command();
                }
                else if (received.EndsWith("e"))
                {
                    board.SendRecords();
                }
                else if (received.EndsWith("i"))
                {
                    board.Send(this.DeviceInformation());
                }
                else if (received.EndsWith("m"))
                {
                    board.Send(this.MotorLine());
                }
                else
                {
                    return false;
                }

                this.RecordStatus();
                return true;
            }
        }

        public bool PowerManagerCommand(Board board, string received)
        {
            lock (this.state)
            {
                if (received.EndsWith("P+") || received.EndsWith("P_"))
                {
                    this.SetPower(received.EndsWith("P+"));
                }
                else if (received.EndsWith("e"))
                {
                    board.SendRecords();
                }
                else
                {
                    return false;
                }

                return true;
            }
        }

        public string DeviceInformation()
        {
            var hours = string.Format("{0}:{1:00}", this.Meter / 3600, this.Meter / 60 % 60);
            return string.Format(
                "CB{0}v{1}, crc={2}\r\nPM{3}v{4}, crc={5}\r\nBP: {6}\r\nFG: {7}, FO: {8}\r\n{9}\r\n{10}",
                this.ControlBoard.PartNumber, this.ControlBoard.Version, this.ControlBoard.Crc,
                this.PowerManager.PartNumber, this.PowerManager.Version, this.PowerManager.Crc,
                321, this.Gain, this.Offset,
                hours + (this.NewBoard ? " 0:00 0:00" : " 0:00 0:00 0:00 0:00 0:00"),
                this.SerialLine());
        }

        private string SerialLine()
        {
            return "PCBA" + this.ControlBoard.PartNumber + "0000" + "20261213" + "0000000001";
        }

        private string MotorLine()
        {
            return (this.Model == "EQ" ? "EQ " : string.Empty) + "Motor: " + (this.Motor == 1 ? "3BQ" : "3SQ");
        }

        private void StepFlow(int step)
        {
            if (this.continuous)
            {
                this.continuousSetting = Math.Max(0, Math.Min(5, this.continuousSetting + step));
            }
            else
            {
                this.pulseSetting = Math.Max(0, Math.Min(13, this.pulseSetting + step));
            }
        }

        private void SetFlow(double litres)
        {
            if (this.continuous)
            {
                this.continuousSetting = Math.Max(0, Math.Min(5, (int)Math.Round(litres / 0.5) - 1));
            }
            else
            {
                this.pulseSetting = Math.Max(0, Math.Min(10, (int)Math.Round((litres - 1) / 0.5)));
            }
        }

        private void Calibrate(int gainStep, int offsetStep)
        {
            this.Gain += gainStep;
            this.Offset += offsetStep;
            this.ControlBoard.Send(string.Format("FG: {0}, FO: {1}\r\n{2}", this.Gain, this.Offset, this.SerialLine()));
        }

        private void SetMotor(int motor)
        {
            this.Motor = motor;
            this.ControlBoard.Send(this.MotorLine());
        }

        private void SetPower(bool on)
        {
            if (on != this.Power)
            {
                this.Power = on;
                this.PowerManager.Record(on ? 0x01 : 0x04);
                this.PowerManager.Record(on ? 0x02 : 0x03);
                this.RecordStatus();
            }
        }

        /// <summary>
        /// Stores a control board record when its status, alarms or flow changed.
        /// </summary>
        private void RecordStatus()
        {
            var status = string.Format("{0}{1:X4}{2:X2}", this.Power ? "01" : "05", this.alarm, this.FlowByte);
            if (status != this.ControlBoard.LastStatus)
            {
                this.ControlBoard.LastStatus = status;
                this.ControlBoard.Record(status);
            }
        }

        private void Tick()
        {
            while (true)
            {
                Thread.Sleep(1000);
                string controlBoardLine, powerManagerLine;
                lock (this.state)
                {
                    if (this.Power)
                    {
                        this.Meter++;
                    }

                    this.line++;
                    controlBoardLine = this.ControlBoardLine();
                    powerManagerLine = this.PowerManagerLine();
                }

                this.ControlBoard.SendRealTime(controlBoardLine);
                this.PowerManager.SendRealTime(powerManagerLine);
            }
        }

        private string ControlBoardLine()
        {
            var targetFlow = this.Power ? (int)(this.Litres * 100) : 0;
            var flow = targetFlow * this.Gain / 45 + this.Offset;
            var purity = this.Power ? 93.5 : 21.0;
            var text = string.Format(
                "{0} ST:{1:X4}{2:X2} Vx: 120 Ix: 35 DCS: {3} Tc:45 Ta: 25 Tp: 257 Pa: 147 Pp: {4} Pt: {5} ATF: {6} Ft: {7} F: {8} ODS: 45 %O2:",
                this.line, this.alarm, this.FlowByte, this.Power ? 2000 + (int)(this.Litres * 200) : 0,
                this.Power ? 203 : 147, this.Power ? 210 : 0, this.Power ? 55 : 0, targetFlow, Math.Max(0, flow));
            if (!this.NewBoard)
            {
                return text + (int)purity;
            }

            // Screen in bits 0 to 4, bolus speed MED in bits 8 and 9, Bluetooth power in bit 11;
            // BT: pulse sensitivity 6, 9 V battery at 9.5 V.
            return text + string.Format("{0:F1} SCN:{1:X3} BT:065F AL: 0", purity, this.Screen | 0x100 | 0x800);
        }

        private string PowerManagerLine()
        {
            return string.Format(
                "{0} 000100 {1} {2} 35 40 25 25 12 240 29 1 0 14 0 10 * * * ",
                this.line, this.Power ? 2000 + (int)(this.Litres * 200) : 0, this.Power ? 160 : 0);
        }
    }

    /// <summary>
    /// One board on its pseudo-terminal: what it receives in each of its states, and what it
    /// sends.
    /// </summary>
    public class Board
    {
        private readonly Unit unit;
        private readonly bool eclipseII;
        private readonly object writing = new object();
        private readonly List<string> records = new List<string>();
        private Stream device;
        private string received = string.Empty;
        private State mode = State.Running;
        private bool realTime;
        private bool serviceMode;
        private bool debugMode;
        private bool downloading;
        private int hexRecords;
        private int badChecksums;

        public Board(Unit unit, string name, int partNumber, string version, string crc, bool eclipseII)
        {
            this.unit = unit;
            this.Name = name;
            this.PartNumber = partNumber;
            this.Version = version;
            this.Crc = crc;
            this.eclipseII = eclipseII;
        }

        private enum State
        {
            Off,
            ValidationWindow,
            Bootloader,
            Running
        }

        public string Name { get; private set; }

        public int PartNumber { get; private set; }

        public string Version { get; private set; }

        public string Crc { get; private set; }

        public string LastStatus { get; set; }

        public void Open(string path)
        {
            this.device = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(this.Read) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends lines, each ending in CRLF.
        /// </summary>
        public void Send(string lines)
        {
            this.Write(lines + "\r\n");
        }

        public void SendRealTime(string line)
        {
            if (this.realTime && this.mode == State.Running)
            {
                this.Send(line);
            }
        }

        public void SendRecords()
        {
            lock (this.records)
            {
                foreach (var record in this.records)
                {
                    this.Send(record);
                }
            }
        }

        /// <summary>
        /// Stores an event record: the control board's status, or the power manager's event code.
        /// </summary>
        public void Record(string status)
        {
            lock (this.records)
            {
                this.records.Add(string.Format("{0} {1}", this.unit.Meter / 60, status));
                if (this.records.Count > 100)
                {
                    this.records.RemoveAt(0);
                }
            }
        }

        public void Record(int powerManagerEvent)
        {
            // The status: AC power and a half pack installed.
            this.Record(string.Format("{0:X2}1200", powerManagerEvent));
        }

        public void PowerOff()
        {
            this.mode = State.Off;
            this.realTime = this.serviceMode = this.debugMode = this.downloading = false;
        }

        public void OpenValidationWindow()
        {
            this.received = string.Empty;
            this.mode = State.ValidationWindow;
            this.Write("%");
        }

        public void CloseValidationWindow()
        {
            if (this.mode == State.ValidationWindow)
            {
                this.Send("\r\nCopyright (C) 2026 concentrator " + this.Name + "\r\nv" + this.Version);
                this.mode = State.Running;
            }
        }

        private void Write(string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            lock (this.writing)
            {
                this.device.Write(bytes, 0, bytes.Length);
                this.device.Flush();
            }
        }

        private void Read()
        {
            var buffer = new byte[256];
            while (true)
            {
                int count = this.device.Read(buffer, 0, buffer.Length);
                if (count <= 0)
                {
                    Thread.Sleep(100);
                    continue;
                }

                foreach (char c in Encoding.ASCII.GetString(buffer, 0, count))
                {
                    this.Receive(c);
                }
            }
        }

        private void Receive(char c)
        {
            this.received += c;
            switch (this.mode)
            {
                case State.ValidationWindow:
                    if (this.received.EndsWith("cxz"))
                    {
                        this.mode = State.Bootloader;
                        this.received = string.Empty;
                        this.hexRecords = this.badChecksums = 0;
                        this.Write(this.eclipseII ? ">" : "\r\nBegin download\r\n");
                    }

                    break;
                case State.Bootloader:
                    if (c == '\r')
                    {
                        this.BootloaderLine(this.received.Trim());
                        this.received = string.Empty;
                    }

                    break;
                case State.Running:
                    if (this.RunningCommand(c))
                    {
                        this.received = string.Empty;
                    }
                    else if (this.received.Length > 16)
                    {
                        this.received = this.received.Substring(1);
                    }

                    break;
            }
        }

        /// <summary>
        /// A command the running board took; false while a command may still be coming.
        /// </summary>
        private bool RunningCommand(char c)
        {
            if (this.received.EndsWith(".01234"))
            {
                this.realTime = true;
                return true;
            }

            if (c == '.')
            {
                this.realTime = false;
                return false;
            }

            if (this.received.EndsWith("1306\r"))
            {
                this.serviceMode = true;
                this.Write("]:");
                return true;
            }

            if (this.serviceMode && this.ServiceCommand(c))
            {
                return true;
            }

            return this.Name == "CB" ? this.unit.ControlBoardCommand(this, this.received) : this.unit.PowerManagerCommand(this, this.received);
        }

        private bool ServiceCommand(char c)
        {
            var write = Regex.Match(this.received, @"@([89AB])=([0-9A-Fa-f]{2})\r$");
            if (c == 'd' || c == 'x')
            {
                this.debugMode |= c == 'd';
                this.Write(">");
            }
            else if (c == 'V' || c == 'b')
            {
            }
            else if (this.debugMode && c == 's')
            {
                this.Send(this.unit.Meter.ToString("X8"));
            }
            else if (this.debugMode && write.Success)
            {
                var shift = (Convert.ToInt32(write.Groups[1].Value, 16) - 8) * 8;
                this.unit.Meter = (int)((this.unit.Meter & ~(0xFFL << shift)) | ((long)Convert.ToInt32(write.Groups[2].Value, 16) << shift));
                Console.WriteLine("{0}: hours meter byte {1} set to {2}, meter {3} s", this.Name, write.Groups[1].Value, write.Groups[2].Value, this.unit.Meter);
            }
            else
            {
                return false;
            }

            return true;
        }

        private void BootloaderLine(string line)
        {
            if (line == "info")
            {
                this.Write(string.Format("{0}v{1},crc={2}\r>", this.PartNumber, this.Version, this.Crc));
            }
            else if (line == "erase")
            {
                Thread.Sleep(500);
                this.Write(">");
            }
            else if (line == "download")
            {
                this.downloading = true;
            }
            else if (line.StartsWith(":") && (this.downloading || !this.eclipseII))
            {
                this.HexRecord(line);
            }
        }

        /// <summary>
        /// Counts an Intel HEX record and checks its checksum; the end-of-file record ends the
        /// download.
        /// </summary>
        private void HexRecord(string record)
        {
            this.hexRecords++;
            int sum = 0;
            try
            {
                for (int i = 1; i + 1 < record.Length; i += 2)
                {
                    sum += Convert.ToInt32(record.Substring(i, 2), 16);
                }
            }
            catch (FormatException)
            {
                sum = 1;
            }

            if ((sum & 0xFF) != 0 || record.Length % 2 == 0)
            {
                this.badChecksums++;
            }

            if (record.Length >= 9 && record.Substring(7, 2) == "01")
            {
                this.downloading = false;
                Console.WriteLine("{0}: {1} records, {2}", this.Name, this.hexRecords,
                    this.badChecksums == 0 ? "checksums ok" : this.badChecksums + " bad checksums");
                this.hexRecords = this.badChecksums = 0;
                if (this.eclipseII)
                {
                    this.Write(">");
                }
            }
        }
    }
}
