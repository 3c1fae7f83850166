namespace ZaltaRex.Devices
{
    using System;
    using System.IO;

    /// <summary>
    /// An Eclipse system: a control board and a power manager, each on its own serial port.
    /// </summary>
    public class Eclipse
    {
        /// <summary>
        /// The file beside the program that <see cref="SaveSystemStatus"/> writes.
        /// </summary>
        private const string SystemStatusFilename = "SystemStatus.txt";

        /// <summary>
        /// The folder the firmware files are taken from.
        /// </summary>
        public static string FileLocation;

        /// <summary>
        /// The stage the last firmware upgrade reached.
        /// </summary>
        public static string SystemStatus;

        public Eclipse()
        {
            this.ControlBoard = new ControlBoard();
            this.PowerManager = new PowerManager();
        }

        public ControlBoard ControlBoard { get; protected set; }

        public PowerManager PowerManager { get; protected set; }

        public void OpenSerialPorts(string controlBoardPort, string powerManagerPort)
        {
            this.ControlBoard.SerialPort.PortName = controlBoardPort;
            this.PowerManager.SerialPort.PortName = powerManagerPort;
            this.ControlBoard.SerialPort.Open();
            this.PowerManager.SerialPort.Open();
        }

        public void CloseSerialPorts()
        {
            this.ControlBoard.SerialPort.Close();
            this.PowerManager.SerialPort.Close();
        }

        public void StartDataLogging()
        {
            this.ControlBoard.DataLogMode.StartDataLogging();
            this.PowerManager.DataLogMode.StartDataLogging();
        }

        public void StopDataLogging()
        {
            this.ControlBoard.DataLogMode.StopDataLogging();
            this.PowerManager.DataLogMode.StopDataLogging();
        }

        public void SaveSystemStatus()
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SystemStatusFilename), Eclipse.SystemStatus);
        }
    }
}
