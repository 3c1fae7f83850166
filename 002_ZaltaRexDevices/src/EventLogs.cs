namespace ZaltaRex.Devices
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The control board's status, fed "&lt;n&gt; &lt;AAAA&gt;&lt;FF&gt;" by its real-time data each time the
    /// status changes.
    /// </summary>
    public class ControlBoardEventLog : EventLog
    {
        /// <summary>
        /// The alarm bits of the last status received.
        /// </summary>
        public static int AlarmCode;

        protected override void ParseRegexData(Match match)
        {
            base.ParseRegexData(match);
            ControlBoardEventLog.AlarmCode = Convert.ToInt32(match.Groups[2].Value + match.Groups[3].Value, 16);
            this.Event = String.Empty;
            this.Status = this.Translate((Devices.AlarmCode)ControlBoardEventLog.AlarmCode, Convert.ToByte(match.Groups[4].Value, 16));
        }
    }

    /// <summary>
    /// A stored control board event record, "&lt;n&gt; &lt;SS&gt;&lt;AAAA&gt;&lt;FF&gt;": status code, alarm bits
    /// and flow byte.
    /// </summary>
    public class FailureCode : EventLog
    {
        /// <summary>
        /// The status code of the last record received.
        /// </summary>
        public static string statusCode;

        public FailureCode()
        {
            // Only the status-pair form, so the three-byte status lines are left alone.
            this.RegexPattern = new[] { @"^(\d+)\s+(\w{2})(\w{2})(\w{2})(\w{2})$" };
        }

        public FailureCode(EventLog eventLog)
            : base(eventLog)
        {
        }

        protected override void ParseRegexData(Match match)
        {
            base.ParseRegexData(match);
            FailureCode.statusCode = match.Groups[2].Value;
            this.Event = String.Empty;
            this.Status = this.Translate(
                (AlarmCode)Convert.ToInt32(match.Groups[3].Value + match.Groups[4].Value, 16),
                Convert.ToByte(match.Groups[5].Value, 16));
        }
    }

    /// <summary>
    /// A stored power manager event record, "&lt;n&gt; &lt;EE&gt;&lt;SS&gt;00": event code and status bits.
    /// </summary>
    public class PowerManagerEventLog : EventLog
    {
        protected override void ParseRegexData(Match match)
        {
            base.ParseRegexData(match);
            String text;
            this.Event = EventCode.PowerManagerEventDictionary.TryGetValue(
                (PowerManagerEventCode)Convert.ToInt32(match.Groups[2].Value, 16), out text) ? text : "N/A";
            text = this.Translate((PowerManagerStatusCode)Convert.ToInt32(match.Groups[3].Value, 16));
            this.Status = text == String.Empty ? "N/A" : text;
        }
    }
}
