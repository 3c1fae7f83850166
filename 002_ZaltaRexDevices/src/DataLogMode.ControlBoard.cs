/*
 * Drives the control board's data-log protocol. Each command method sends a short string through
 * the base SendCommand. Incoming text is split into lines by the base data handler, and each line
 * is then offered to the real-time data, device information and motor information parsers in turn.
 * Status changes parsed from real-time lines reach the base through the event log's
 * DataInterpreted event.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.IO.Ports;

    public class ControlBoardDataLogMode : DataLogMode
    {
        /// <summary>
        /// Most commands are one or two characters sent bare; only SetFlowRate adds a number and a
        /// carriage return.
        /// </summary>
        protected const char RetrieveDeviceInformationCommand = 'i';
        protected const char RetrieveMotorInformationCommand = 'm';
        protected const string ToggleFlowModeCommand = "FM";
        protected const string IncreaseFlowRateCommand = "F+";
        protected const string DecreaseFlowRateCommand = "F_";
        protected const string SetFlowRateCommand = "F=";
        protected const string HiddenKeyCommand = "HK";
        protected const string IncreaseFlowGainCommand = "G+";
        protected const string DecreaseFlowGainCommand = "G_";
        protected const string IncreaseFlowOffsetCommand = "O+";
        protected const string DecreaseFlowOffsetCommand = "O_";
        protected const string SaveFlowCalibrationDataCommand = "CS";
        protected const string SetMotorConfigurationCommand = "M";
        protected const string SetEquinoxMotorConfigurationCommand = "Q";

        public ControlBoardDataLogMode(SerialPort port): base(port)
        {
            // Both references point at the same object, so the base watchdog sees the control
            // board's readings.
            this.GenericRealTimeData = this.RealTimeData = new ControlBoardRealTimeData();
            // These two parsers only see lines passed to them by SerialPort_DataReceived below.
            this.DeviceInformation = new DeviceInformation();
            this.MotorInformation = new MotorInformation();
            // Hooks the event log inside the real-time data, so a status change parsed from a
            // real-time line reaches EventLog_DataReceived.
            this.RealTimeData.EventLog.DataInterpreted += new EventHandler(this.EventLog_DataReceived);
        }

        public ControlBoardRealTimeData RealTimeData { get; protected set; }

        public DeviceInformation DeviceInformation { get; protected set; }

        public MotorInformation MotorInformation { get; protected set; }

        public void RetrieveDeviceInformation()
        {
            this.SendCommand(RetrieveDeviceInformationCommand);
        }

        public void RetrieveMotorInformation()
        {
            this.SendCommand(RetrieveMotorInformationCommand);
        }

        public void ToggleFlowMode()
        {
            this.SendCommand(ToggleFlowModeCommand);
        }

        public void IncreaseFlowRate()
        {
            this.SendCommand(IncreaseFlowRateCommand);
        }

        public void DecreaseFlowRate()
        {
            this.SendCommand(DecreaseFlowRateCommand);
        }

        /// <summary>
        /// Sets the flow in the current mode; the rate goes out in tenths, so 3.0 is "F=30\r".
        /// </summary>
        public void SetFlowRate(double rate)
        {
            // Math.Round rounds halves to even: 2.46 gives 24.6 and "F=25\r", but 0.25 gives
            // exactly 2.5, which rounds to 2 and sends "F=2\r".
            this.SendCommand(SetFlowRateCommand + (int)Math.Round(rate * 10) + "\r");
        }

        public void HiddenKey()
        {
            this.SendCommand(HiddenKeyCommand);
        }

        public void IncreaseFlowGain()
        {
            this.SendCommand(IncreaseFlowGainCommand);
        }

        public void DecreaseFlowGain()
        {
            this.SendCommand(DecreaseFlowGainCommand);
        }

        public void IncreaseFlowOffset()
        {
            this.SendCommand(IncreaseFlowOffsetCommand);
        }

        public void DecreaseFlowOffset()
        {
            this.SendCommand(DecreaseFlowOffsetCommand);
        }

        public void SaveFlowCalibrationData()
        {
            this.SendCommand(SaveFlowCalibrationDataCommand);
        }

        /// <summary>
        /// Sends the motor's number: "M1" for Type 1, "M2" for Type 2.
        /// </summary>
        public void SetMotorConfiguration(CompressorMotor motor)
        {
            this.SendCommand(SetMotorConfigurationCommand + (int)motor);
        }

        public void SetEquinoxMotorConfiguration(CompressorMotor motor)
        {
            // The Equinox form differs only in its letter: "Q1" for Type 1 and "Q2" for Type 2.
            this.SendCommand(SetEquinoxMotorConfigurationCommand + (int)motor);
        }

        protected override void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The base must run first, because it fills ReadBufferLines from the port.
            base.SerialPort_DataReceived(sender, e);

            foreach (string line in this.ReadBufferLines)
            {
                // An exception from any parser is swallowed, which also skips the remaining
                // parsers for that line; processing continues with the next line.
                try
                {
                    this.RealTimeData.InterpretData(line);
                    this.DeviceInformation.InterpretData(line);
                    this.MotorInformation.InterpretData(line);
                }
                catch
                {
                }
            }
        }
    }
}
