/*
 * Drives real-time data logging over a serial port. StartDataLogging subscribes to DataReceived,
 * sends the start command sequence and starts a watchdog timer in GenericRealTimeData; when that
 * timer reports no parsed data the sequence is sent again. Incoming text is cut into whole CRLF
 * lines, published through NewLineReceived and handed to FailureCode, and subclasses override the
 * receive handler to parse the same lines further. StopDataLogging sends the disable command and
 * undoes each hook.
 */
using System.Timers;
namespace ZaltaRex.Devices
{
using System;
using System.IO.Ports;

    public abstract class DataLogMode : CommunicationsMode
    {
        protected const char ZeroCommand = '0';
        protected const char OneCommand = '1';
        protected const char TwoCommand = '2';
        protected const char ThreeCommand = '3';
        protected const char FourCommand = '4';
        protected const char RetrieveEventTable = 'e';
        protected const char DisableRealTime = '.';

        private static string[] readBufferSplitString = new string[] { "\r\n" };
        /// <summary>
        /// Text after the last CRLF, kept until the rest of its line arrives.
        /// </summary>
        private string readBufferRemainder = string.Empty;

        public DataLogMode(SerialPort port): base(port)
        {
            this.IsEnabled = false;
            this.ReadBufferLines = new string[] {};
            // Subclasses replace this object with their own parser in their constructors, since
            // StartDataLogging hooks whichever object is set at that time.
            this.GenericRealTimeData = new RealTimeData();
            FailureCode = new FailureCode();
            this.FailureCode.DataInterpreted += new EventHandler(this.FailureCode_DataReceived);
        }

        public event EventHandler DataLoggingStarted;

        public event EventHandler<EventLogReceivedEventArgs> EventLogReceived;

        public event EventHandler<NewLineReceivedEventArgs> NewLineReceived;

        public bool IsEnabled { get; protected set; }

        protected string[] ReadBufferLines { get; set; }

        protected FailureCode FailureCode { get; set; }

        protected RealTimeData GenericRealTimeData { get; set; }
        
        public virtual void StartDataLogging()
        {
            // IsEnabled keeps a second call from subscribing the handlers twice, which would
            // handle every line twice.
            if (!this.IsEnabled)
            {
                this.SerialPort.DataReceived += this.SerialPort_DataReceived;
                this.SendStartRealTimeDataCommand();
                this.GenericRealTimeData.TimerExpired += this.RealTimeData_TimerExpired;
                this.GenericRealTimeData.Start();
                this.IsEnabled = true;
                this.OnDataLoggingStarted(new EventArgs());
            }
        }

        public virtual void StopDataLogging()
        {
            if (this.IsEnabled)
            {
                this.SendCommand(DisableRealTime);
                this.GenericRealTimeData.Stop();
                this.SerialPort.DataReceived -= this.SerialPort_DataReceived;
                this.GenericRealTimeData.TimerExpired -= this.RealTimeData_TimerExpired;
                this.IsEnabled = false;
            }
        }

        public virtual void SendEventTableCommand()
        {
            this.SendCommand(RetrieveEventTable);
        }

        public virtual void SendRawData(String data)
        {
            this.SendCommand(data);
        }

        protected virtual void SendStartRealTimeDataCommand()
        {
            // Sends '.', then '0' to '4', with a 90 ms pause after each, so one call blocks about
            // 540 ms while holding the send lock.
            this.SendCommand(90, DisableRealTime, ZeroCommand, OneCommand, TwoCommand, ThreeCommand, FourCommand);
        }

        protected virtual void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            this.readBufferRemainder += this.SerialPort.ReadExisting();
            // Reset on each call so a subclass reading it after the base call sees only this
            // batch.
            this.ReadBufferLines = new string[] {};
            int splitter;
            
            if (this.readBufferRemainder.Contains("\r\n"))
            {
                splitter = this.readBufferRemainder.LastIndexOf("\r\n");
                // Example: buffer "A\r\nB\r\nC" has its last CRLF after B, so the lines are "A"
                // and "B" and "C" waits; empty lines between CRLFs are dropped.
                this.ReadBufferLines = this.readBufferRemainder.Substring(0, splitter).Split(readBufferSplitString, StringSplitOptions.RemoveEmptyEntries);
                // The kept remainder is what follows that CRLF.
                this.readBufferRemainder = this.readBufferRemainder.Substring(splitter + 2);
                // Listeners get the lines before FailureCode parses them.
                this.OnNewLineReceived(new NewLineReceivedEventArgs(this.ReadBufferLines));
                
                foreach (string line in this.ReadBufferLines)
                {
                    try
                    {
                        // A parse error on one line is ignored so the remaining lines are still
                        // parsed.
                        this.FailureCode.InterpretData(line);
                    }
                    catch
                    {
                    }
                    
                }

            }
        }

        protected virtual void EventLog_DataReceived(object sender, EventArgs e)
        {
            // Raises EventLogReceived with a new EventLog built from the sender, which must be an
            // EventLog or the cast throws.
            this.OnEventLogReceived(new EventLogReceivedEventArgs(new EventLog((EventLog)sender)));
        }

        protected virtual void FailureCode_DataReceived(object sender, EventArgs e)
        {
            // The sender is cast to FailureCode and then to EventLog, so FailureCode must derive
            // from EventLog; the event carries a new FailureCode built from it.
            this.OnEventLogReceived(new EventLogReceivedEventArgs(new Devices.FailureCode((Devices.EventLog)(Devices.FailureCode)sender)));
        }

        protected void RealTimeData_TimerExpired(object sender, EventArgs e)
        {
            // Runs when the parser's timer expires after no line was parsed for a while; resending
            // the start sequence asks the board for real-time output again.
            this.SendStartRealTimeDataCommand();
        }
        
        protected virtual void OnDataLoggingStarted(EventArgs e)
        {
            EventHandler handler = this.DataLoggingStarted;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnEventLogReceived(EventLogReceivedEventArgs e)
        {
            EventHandler<EventLogReceivedEventArgs> handler = this.EventLogReceived;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnNewLineReceived(NewLineReceivedEventArgs e)
        {
            EventHandler<NewLineReceivedEventArgs> handler = this.NewLineReceived;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
