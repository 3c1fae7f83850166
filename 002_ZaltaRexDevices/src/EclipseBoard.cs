namespace ZaltaRex.Devices {
    using System.IO.Ports;
    using System;
    using System.Reflection;
    using System.Threading;

    public abstract class EclipseBoard {
        protected const int BaudRate = 115200;

        /// <summary>
        /// Mono's SerialPort never raises DataReceived itself, but holds this non-public method
        /// that does; Windows raises the event itself and has no such method.
        /// </summary>
        private static readonly MethodInfo RaiseDataReceived = typeof(SerialPort).GetMethod(
            "OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null,
            new[] { typeof(SerialDataReceivedEventArgs) }, null);

        private Timer dataReceivedPoll;
        private int polling;

        public EclipseBoard() {
            // All modes share this one port, so only one of them should drive it at a time.
            this.SerialPort = new SerialPort();
            this.SerialPort.BaudRate = EclipseBoard.BaudRate;
            this.BootloaderMode = new BootloaderMode(this.SerialPort);
            this.BootloadFirmware = new BootloadFirmware(this.SerialPort);
            this.DebugMode = new DebugMode(this.SerialPort);
            // Reads give up after 1000 ms, which the read helpers turn into null.
            this.SerialPort.ReadTimeout = 1000;
            if (RaiseDataReceived != null) {
                this.dataReceivedPoll = new Timer(this.PollDataReceived, null, 250, 250);
            }
        }

        public EclipseBoard(string name): this() {
            this.BoardName = name;
        }

        public SerialPort SerialPort { get; protected set; }

        public BootloaderMode BootloaderMode { get; protected set; }
        
        public BootloadFirmware BootloadFirmware { get; protected set; }

        public DebugMode DebugMode { get; protected set; }

        public string BoardName { get; set; }

        /// <summary>
        /// Raises DataReceived while the open port has bytes waiting; a poll that is still
        /// handing data on makes the next one skip.
        /// </summary>
        private void PollDataReceived(object state) {
            if (Interlocked.Exchange(ref this.polling, 1) == 1) {
                return;
            }
            try {
                if (this.SerialPort.IsOpen && this.SerialPort.BytesToRead > 0) {
                    RaiseDataReceived.Invoke(this.SerialPort, new object[] { null });
                }
            }
            catch (Exception) {
            }
            finally {
                this.polling = 0;
            }
        }

        /// <summary>
        /// Returns null on timeout or any other failure, so callers must check for null.
        /// </summary>
        public virtual string serialReadLine() {

            try {

                return this.SerialPort.ReadLine();
            }
            catch (TimeoutException) {

                // Irrelevant, we know that the board isn't connected at this time

                return null;
            }
            catch (Exception) {

                return null;
            }

        }

        public virtual string serialReadExisting() {

            try {

                return this.SerialPort.ReadExisting();
            }
            catch (TimeoutException) {

                // Irrelevant, we know that the board isn't connected at this time

                return null;
            }
            catch (Exception) {

                return null;
            }
        }

        /// <summary>
        /// Write failures are silently ignored.
        /// </summary>
        public void serialWriteLine(string line) {
            try {
                this.SerialPort.WriteLine(line);
            }
            catch (Exception) {
            }
        }

    }
}
