/*
 * Real-time data logging for the power manager: each full serial line is fed to both a real-time
 * parser and an event log parser. Power state is read from the last parsed compressor speed, and
 * power on or off is requested by sending two-char commands.
 */
namespace ZaltaRex.Devices
{
    using System.IO.Ports;

    public class PowerManagerDataLogMode : DataLogMode
    {
        protected const string PowerOnCommand = "P+";
        protected const string PowerOffCommand = "P_";

        public PowerManagerDataLogMode(SerialPort port): base(port)
        {
            // One object fills both properties, so the base class's start, stop and timeout
            // handling act on the same parser this class reads.
            this.GenericRealTimeData = this.RealTimeData = new PowerManagerRealTimeData();
            this.PowerManagerEventLog = new PowerManagerEventLog();
            // Parsed event log entries reach listeners through the base class's EventLogReceived.
            this.PowerManagerEventLog.DataInterpreted += new System.EventHandler(this.EventLog_DataReceived);
            
        }

        public PowerManagerRealTimeData RealTimeData { get; protected set; }

        public PowerState PowerState
        {
            get
            {
                
                // Any measured speed above zero counts as on; zero or a negative value counts as
                // off.
                if (this.RealTimeData.MeasuredCompressorSpeed > 0)
                {
                    return PowerState.On;
                }
                

                return PowerState.Off;
            }
        }

        protected PowerManagerEventLog PowerManagerEventLog { get; set; }

        public void SetPowerState(PowerState state)
        {
            // A state other than On or Off sends nothing.
            if (state == PowerState.On)
            {
                this.SendCommand(PowerOnCommand);
            }
            else if (state == PowerState.Off)
            {
                this.SendCommand(PowerOffCommand);
            }
        }

        public void TogglePowerState()
        {
            // Decides from the last measured speed, so a toggle repeated before the board reports
            // the change sends the same command again.
            if (this.PowerState == PowerState.On)
            {
                this.SetPowerState(PowerState.Off);
            }
            else
            {
                this.SetPowerState(PowerState.On);
            }
        }

        protected override void SerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // The base call fills ReadBufferLines first; it is empty when no full line came in.
            base.SerialPort_DataReceived(sender, e);

             foreach (string line in ReadBufferLines)
             {
                 try
                 {
                     // An exception from the real-time parser skips the event log parser for that
                     // line.
                     this.RealTimeData.InterpretData(line);
                     this.PowerManagerEventLog.InterpretData(line);
                 }
                 catch
                 {
                     
                 }
                 
             }   
            
        }
    }
}
