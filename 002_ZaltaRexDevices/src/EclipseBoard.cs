namespace ZaltaRex.Devices {
    using System.IO.Ports;
    using System;

    public abstract class EclipseBoard {
        protected const int BaudRate = 115200;
        public EclipseBoard() {
            // All modes share this one port, so only one of them should drive it at a time.
            this.SerialPort = new SerialPort();
            this.SerialPort.BaudRate = EclipseBoard.BaudRate;
            this.BootloaderMode = new BootloaderMode(this.SerialPort);
            this.BootloadFirmware = new BootloadFirmware(this.SerialPort);
            this.DebugMode = new DebugMode(this.SerialPort);
            // Reads give up after 1000 ms, which the read helpers turn into null.
            this.SerialPort.ReadTimeout = 1000;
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
