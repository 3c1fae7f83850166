namespace ZaltaRex.Devices
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Implementation of a Power Manager (PM) board for an Eclipse system.
    /// </summary>
    public class PowerManager : EclipseBoard
    {
        /// <summary>
        /// The text for <see cref="EclipseBoard.BoardName"/> property.
        /// </summary>
        protected const string Name = "Power Manager";

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerManager"/> class.
        /// </summary>
        public PowerManager()
            : base(Name)
        {
            this.DataLogMode = new PowerManagerDataLogMode(this.SerialPort);
        }

        /// <summary>
        /// Gets the <see cref="PowerManagerDataLogMode"/> instance.
        /// </summary>
        public PowerManagerDataLogMode DataLogMode { get; protected set; }
    }

    /// <summary>
    /// Stores real time data received from an Eclipse Power Manager board.
    /// </summary>
    public class PowerManagerRealTimeData : RealTimeData
    {
        public static String PMStatusData;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerManagerRealTimeData"/> class.
        /// </summary>
        public PowerManagerRealTimeData()
        {
            this.RegexPattern = new[] { @"^(\d+\s+\d{4})\d{2}\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s+((\S+)\s+(\S+)\s+(\S+)\s+(\S+)\s+(\S+)\s+(\S+)\s+(\S+)\s+)?$" };
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets a value that indicates the Measured Compressor Speed.
        /// </summary>
        /// <value>
        /// A <see cref="Int32"/> value.
        /// </value>
        public Int32 MeasuredCompressorSpeed { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the PWM duty cycle.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double PWM { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the temperature of the PCB.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double PCBTemperature { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the temperature of the compressor motor.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double CompressorMotorTemperature { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the temperature of the half-pack battery sleeve.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery1Temperature { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the temperature of the full-pack battery sleeve.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery2Temperature { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the external current.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double ExternalCurrent { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the external voltage.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double ExternalVoltage { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the external power.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double ExternalPower { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the external voltage per code.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Vextcode { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the half-pack battery charger PWM duty cycle.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double ChargerPWM { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the half-pack battery voltage.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery1Voltage { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the half-pack battery current.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery1Current { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the half-pack battery capacity (ampere hours).
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery1ICA { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the full-pack battery voltage.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery2Voltage { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the full-pack battery current.
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery2Current { get; protected set; }

        /// <summary>
        /// Gets or sets a value that indicates the full-pack battery Capacity (ampere hours).
        /// </summary>
        /// <value>
        /// A <see cref="Double"/> value.
        /// </value>
        public Double Battery2ICA { get; protected set; }

        #endregion Properties

        #region Methods

        protected override void ParseRegexData(Match match)
        {
            base.ParseRegexData(match);

            // Status status code is not valid, Hours, Oxygen Concentration, and 
            // Tank Pressure are not valid.
            var status = match.Groups[1].Value.Split(null);
            PMStatusData = status[0];

            // Retrieve the data returned by the Eclipse Power Manager board.
            this.MeasuredCompressorSpeed = Convert.ToInt32(match.Groups[2].Value);
            this.PWM = ((Convert.ToDouble(match.Groups[3].Value) * 100) / 320);
            this.PCBTemperature = Convert.ToDouble(match.Groups[4].Value);
            this.CompressorMotorTemperature = (Convert.ToDouble(match.Groups[5].Value));
            this.Battery1Temperature = Convert.ToDouble(match.Groups[6].Value);
            this.Battery2Temperature = Convert.ToDouble(match.Groups[7].Value);
            this.ExternalCurrent = (Convert.ToDouble(match.Groups[8].Value) * 0.1);
            this.ExternalVoltage = (Convert.ToDouble(match.Groups[9].Value) * 0.1);
            this.ExternalPower = Convert.ToDouble(match.Groups[10].Value);
            this.Vextcode = Convert.ToDouble(match.Groups[11].Value);
            if (match.Groups[14].Success)
            {
                this.ChargerPWM = ((Convert.ToDouble(match.Groups[13].Value) * 100) / 320);
                this.Battery1Voltage = Convert.ToDouble(match.Groups[14].Value);
                this.Battery1Current = (Convert.ToDouble(match.Groups[15].Value));
                this.Battery1ICA = Convert.ToDouble(match.Groups[16].Value);
                if (!match.Groups[17].Value.Contains("*"))
                {
                    this.Battery2Voltage = Convert.ToDouble(match.Groups[17].Value);
                    this.Battery2Current = (Convert.ToDouble(match.Groups[18].Value));
                    this.Battery2ICA = Convert.ToDouble(match.Groups[19].Value);
                }
            }
            else
            {
                this.ChargerPWM =
                this.Battery1Voltage =
                this.Battery1Current =
                this.Battery1ICA =
                this.Battery2Voltage =
                this.Battery2Current =
                this.Battery2ICA = 0;
            }
        }

        #endregion Methods
    }

    public class EventLogReceivedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// The event log received.
        /// </summary>
        public readonly EventLog EventLog;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventLogReceivedEventArgs"/> class.
        /// </summary>
        /// <param name="eventLog">
        /// An <see cref="EventLog"/> object.
        /// </param>
        public EventLogReceivedEventArgs(EventLog eventLog)
        {
            this.EventLog = new EventLog(eventLog);
        }

        #endregion Constructors
    }

    /// <summary>
    /// Stores the event log data received from an Eclipse system.
    /// </summary>
    public class EventLog : DataLogData, IEventLog
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventLog"/> class.
        /// </summary>
        public EventLog()
        {
            this.RegexPattern = new [] { @"^(\d+)\s+(\w{2})(\w{2})((\w{2}))$" };
        }

        public EventLog(EventLog eventLog)
        {
            this.Timestamp = eventLog.Timestamp;
            this.Event = eventLog.Event;
            this.Status = eventLog.Status;
        }

        #endregion Constructors

        #region Properties

        public String Timestamp { get; protected set; }

        public String Event { get; protected set; }

        public String Status { get; protected set; }

        #endregion Properties

        public Boolean Equals(EventLog eventLog)
        {
            if (eventLog == null)
            {
                return false;
            }

            return this.Status == eventLog.Status;
        }

        /// <summary>
        /// Takes the record's leading number as its timestamp; the subclasses add the event and
        /// status text.
        /// </summary>
        protected override void ParseRegexData(Match match)
        {
            this.Timestamp = match.Groups[1].Value;
        }

        protected virtual String Translate(AlarmCode alarmCode)
        {
            var description = String.Empty;
            foreach (var alarm in EventCode.AlarmDictionary)
            {
                try
                {
                    if ((alarm.Key & alarmCode) != 0)
                    {
                        description += description == String.Empty ? alarm.Value : "\r\n" + alarm.Value;
                    }
                }
                catch
                {
                }
            }

            return description;
        }

        /// <summary>
        /// The control board status text: the alarms, then the flow setting on the next line. A
        /// part with nothing to translate reads "N/A".
        /// </summary>
        protected virtual String Translate(AlarmCode alarmCode, Byte flowByte)
        {
            var alarms = this.Translate(alarmCode);
            var flowCode = (FlowStatusCode)((flowByte & EventCode.FlowMode) != 0
                ? flowByte & EventCode.PulseModeMask
                : flowByte & EventCode.ContinuousModeMask);
            String flow;
            if (!EventCode.FlowStatusDictionary.TryGetValue(flowCode, out flow))
            {
                flow = "N/A";
            }

            return (alarms == String.Empty ? "N/A" : alarms) + "\r\n" + flow;
        }

        protected virtual String Translate(PowerManagerStatusCode statusCode)
        {
            var description = String.Empty;
            foreach (var status in EventCode.PowerManagerStatusDictionary)
            {
                if ((status.Key & statusCode) != 0)
                {
                    description += description == String.Empty ? status.Value : "\r\n" + status.Value;
                }
            }

            return description;
        }
    }
}
