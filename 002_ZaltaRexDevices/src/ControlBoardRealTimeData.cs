/*
 * Turns one real-time status line from the control board into typed readings. A line is matched
 * against one of two patterns, picked by the static CBVersion; the E3/EQ form adds SCN, BT and AL
 * fields after the oxygen reading. ParseRegexData, called by the base class for each match, logs
 * status-code changes to EventLog, then scales each captured field and unpacks the SCN and BT hex
 * words into flags and small counts. CBVersion, CBStatusData and AdditionalAlarm are static, so
 * every instance reads and writes the same values.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Threading;

    public class ControlBoardRealTimeData : RealTimeData
    {
        /// <summary>
        /// Compared against E3 and EQ whenever a pattern is picked; nothing in this class assigns
        /// it.
        /// </summary>
        public static string CBVersion;
        public static int CBStatusData;
        public static string AdditionalAlarm = "";
        /// <summary>
        /// The CBVersion seen at the last parse; a difference from it makes ParseRegexData rebuild
        /// the pattern.
        /// </summary>
        private string PreviousVersion;
        public ControlBoardRealTimeData()
        {
            this.PreviousStatus = string.Empty;
            if (ControlBoardRealTimeData.CBVersion == "E3" || ControlBoardRealTimeData.CBVersion == "EQ")
            {
                // Groups: 1 the counter with its trailing whitespace, 2 and 3 the status word
                // split four and two chars, 4 the optional Vx/Ix block, 5 to 16 the DCS to %O2
                // numbers, 17 SCN, 18 BT, 19 AL.
                this.RegexPattern = new string[] {@"(\d+\s+)ST:(\w{4})(\w{2})\s+(Vx:\s*\d+\s*Ix:\s*\d+\s*)?DCS:\s*(\d+)\s+Tc:\s*(\d+)\s+Ta:\s*(\d+)\s+Tp:\s*(\d+)\s+Pa:\s*(\d+)\s+Pp:\s*(\d+)\s+Pt:\s*(\d+)\s+ATF:\s*(\d+)\s+Ft:\s*(\d+)\s+F:\s*(\d+)\s+ODS:\s*-?(\d+)\s+%O2:\s*-?(\d*\.\d*)\s+SCN:(\w{3})\s+BT:(\w{4})\s+AL:\s*(\d+)" };
            }
            else
            {
                // Same groups 1 to 16, but %O2 is whole digits and there is no SCN, BT or AL, so
                // groups 17 to 19 never succeed and their readings fall back to zero or empty.
                this.RegexPattern = new string[] { @"(\d+\s+)ST:(\w{4})(\w{2})\s+(Vx:\s*\d+\s*Ix:\s*\d+\s*)?DCS:\s*(\d+)\s+Tc:\s*(\d+)\s+Ta:\s*(\d+)\s+Tp:\s*(\d+)\s+Pa:\s*(\d+)\s+Pp:\s*(\d+)\s+Pt:\s*(\d+)\s+ATF:\s*(\d+)\s+Ft:\s*(\d+)\s+F:\s*(\d+)\s+ODS:\s*-?(\d+)\s+%O2:(\d+)" };
                
            }
            this.EventLog = new ControlBoardEventLog();


        }

        public ControlBoardEventLog EventLog { get; protected set; }

        public bool InContinuousMode { get; protected set; }

        public DeviceType DeviceType { get; protected set; }

        public double StatusFlowSetting { get; protected set; }

        public int TargetCompressorSpeed { get; protected set; }

        public double CompressorTemperature { get; protected set; }

        public int ProductTemperature { get; protected set; }

        public double AmbientPressure { get; protected set; }

        public double ProductPressure { get; protected set; }

        public double TargetProductPressure { get; protected set; }

        public double AtfValveSpeed { get; protected set; }

        public double TargetFlowRate { get; protected set; }

        public double MeasuredFlowRate { get; protected set; }

        public double ODS { get; protected set; }

        public double Purity { get; protected set; }

        public int DisplayScreen { get; protected set; }

        public int BolusSetting { get; protected set; }

        public int Battery9V { get; protected set; }

        public bool BatteryCharging { get; protected set; }

        public bool Bolusing { get; protected set; }

        public int PulseSensitive { get; protected set; }

        protected string PreviousStatus { get; set; }
       
        public int ContinuousFlow { get; protected set; }
        
        public int PulseFlow { get; protected set; }

        public bool BtPower { get;  protected set; }

        public bool BtStatus { get;  protected set; }

        /// <summary>
        /// The low three bits hold the continuous setting and bits 3 to 6 the pulse setting; bit 7
        /// picks which one keys the FlowStatusDictionary lookup. Example 0x8A: ContinuousFlow 2,
        /// PulseFlow 1, bit 7 set, so the key is 0x88.
        /// </summary>
        protected virtual double GetFlowSetting(string byteString)
        {
            double flow;
            byte data = Convert.ToByte(byteString, 16);
            this.ContinuousFlow = (byte)(data & 0x07);
            this.PulseFlow = ((byte)(data & 0x7f) >> 3);
           
            if ((data & 0x80) != 0)
            {
                // The flow is the first digit, any character, digit run in the looked-up text, so
                // "2.0" gives 2.0; a missing key or a text without such a run throws to the
                // caller.
                flow = Convert.ToDouble(Regex.Match(EventCode.FlowStatusDictionary[(FlowStatusCode)(data & 0xf8)], @"\d.\d").Value);
            }
            else
            {
                flow = Convert.ToDouble(Regex.Match(EventCode.FlowStatusDictionary[(FlowStatusCode)(data & 0x07)], @"\d.\d").Value);
            }
            
            return flow;
        }

        protected override void ParseRegexData(Match match)
        {
            base.ParseRegexData(match);
            // Set on the calling thread and left in place after return, so the decimal point in
            // %O2 parses the same whatever the machine's culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
	        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);

            // The rebuilt pattern only applies to the next line, since this match was already made
            // with the old one.
            if (ControlBoardRealTimeData.CBVersion != PreviousVersion)
            {

                if (ControlBoardRealTimeData.CBVersion == "E3" || ControlBoardRealTimeData.CBVersion == "EQ")
                {
                    this.RegexPattern = new string[] { @"(\d+\s+)ST:(\w{4})(\w{2})\s+(Vx:\s*\d+\s*Ix:\s*\d+\s*)?DCS:\s*(\d+)\s+Tc:\s*(\d+)\s+Ta:\s*(\d+)\s+Tp:\s*(\d+)\s+Pa:\s*(\d+)\s+Pp:\s*(\d+)\s+Pt:\s*(\d+)\s+ATF:\s*(\d+)\s+Ft:\s*(\d+)\s+F:\s*(\d+)\s+ODS:\s*-?(\d+)\s+%O2:\s*-?(\d*\.\d*)\s+SCN:(\w{3})\s+BT:(\w{4})\s+AL:\s*(\d+)" };
                }
                else
                {
                    this.RegexPattern = new string[] { @"(\d+\s+)ST:(\w{4})(\w{2})\s+(Vx:\s*\d+\s*Ix:\s*\d+\s*)?DCS:\s*(\d+)\s+Tc:\s*(\d+)\s+Ta:\s*(\d+)\s+Tp:\s*(\d+)\s+Pa:\s*(\d+)\s+Pp:\s*(\d+)\s+Pt:\s*(\d+)\s+ATF:\s*(\d+)\s+Ft:\s*(\d+)\s+F:\s*(\d+)\s+ODS:\s*-?(\d+)\s+%O2:(\d+)" };
                }
            }

            PreviousVersion = ControlBoardRealTimeData.CBVersion;

            // AL exists only in the E3/EQ form; with the other form the shared alarm is cleared.
            ControlBoardRealTimeData.AdditionalAlarm = (match.Groups[19].Success) ? match.Groups[19].Value : "";
            ControlBoardRealTimeData.CBStatusData = Convert.ToInt32(match.Groups[1].Value);

            //log data if codes have changed
            if (ControlBoardRealTimeData.AdditionalAlarm + match.Groups[2].Value + match.Groups[3].Value != this.PreviousStatus)
            {
                try
                {
                    // Passes the counter, its whitespace and the six status chars, so "12 " +
                    // "00A1" + "85" gives "12 00A185"; errors are ignored and PreviousStatus still
                    // moves on, so the same status is not retried.
                    this.EventLog.InterpretData(match.Groups[1].Value + match.Groups[2].Value + match.Groups[3].Value);
                }
                catch
                {

                }

               
            }
            
            this.PreviousStatus = ControlBoardRealTimeData.AdditionalAlarm + match.Groups[2].Value + match.Groups[3].Value;

            // Bit 7 of the second status byte clear means continuous: "85" is 0x85 with that bit
            // set, so the device is in pulse mode.
            this.InContinuousMode = (Convert.ToByte(match.Groups[3].Value, 16) & 0x80) == 0;
            this.StatusFlowSetting = this.GetFlowSetting(match.Groups[3].Value);
            this.DeviceType = (match.Groups[4].Success) ? DeviceType.Eclipse : DeviceType.Innova;
            this.TargetCompressorSpeed = Convert.ToInt32(match.Groups[5].Value); 
            this.CompressorTemperature = Convert.ToDouble(match.Groups[6].Value);
            // Integer division: Tp 253 becomes 25, dropping the tenths.
            this.ProductTemperature = Convert.ToInt16(match.Groups[8].Value) / 10;
            // Pressures and the ATF speed arrive in tenths: Pa 1013 becomes 101.3.
            this.AmbientPressure = Convert.ToDouble(match.Groups[9].Value) * .1;
            this.ProductPressure = Convert.ToDouble(match.Groups[10].Value) * .1;
            this.TargetProductPressure = Convert.ToDouble(match.Groups[11].Value) * .1;
            this.AtfValveSpeed = Convert.ToDouble(match.Groups[12].Value) * .1;
            // Flow rates arrive in hundredths: 200 becomes 2.0.
            this.TargetFlowRate = Convert.ToDouble(match.Groups[13].Value) * .01;
            this.MeasuredFlowRate = Convert.ToDouble(match.Groups[14].Value) * .01;
            // ODS is scaled by one ninth: 45 becomes 5.0.
            this.ODS = Convert.ToDouble(match.Groups[15].Value) / 9.0;
            this.Purity = Convert.ToDouble(match.Groups[16].Value);

            // data pm
            int delveryData = (match.Groups[17].Success) ? Convert.ToInt16(match.Groups[17].Value, 16) : 0;

            

            // SCN is three hex digits: bits 8 and 9 are the bolus setting, bits 0 to 4 the screen,
            // bit 7 charging, bit 6 bolusing, bit 10 BT status, bit 11 BT power. Example 2C5:
            // bolus 2, screen 5, charging and bolusing true, both BT flags false.
            this.BolusSetting = delveryData  >> 8;
            this.BolusSetting &= 0x03;
            this.DisplayScreen = (delveryData) & 0x1F;

            if ((delveryData & 0x80) == 0x80){
                this.BatteryCharging = true;
            }else{
                this.BatteryCharging = false;
            }

            if ((delveryData & 0x40) == 0x40) {
                this.Bolusing = true;
            }else{
                this.Bolusing = false;
            }

            if ((delveryData & 0x0400) == 0x0400){
                this.BtStatus = true;
            }else{
                this.BtStatus = false;
            }

            if ((delveryData & 0x0800) == 0x0800){
                this.BtPower = true;
            }else{
                this.BtPower = false;
            }

            // battery ps data
            int powerData = (match.Groups[18].Success) ? Convert.ToInt16(match.Groups[18].Value, 16) : 0;
            // In the BT word the low byte is Battery9V and the high byte PulseSensitive, so 1A64
            // gives 100 and 26.
            this.Battery9V = powerData & 0xFF;
            this.PulseSensitive = powerData >> 8;
        }
    }
}
