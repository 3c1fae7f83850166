/*
 * Collects board identity and usage counters from service text lines. Every regex in InterpretData
 * is tried against each line, and each one that matches updates only its own properties, so values
 * build up over many lines. Only a serial number line raises DataInterpreted; listeners hear
 * nothing when the other fields change.
 */
using System.Text.RegularExpressions;
using System;
namespace ZaltaRex.Devices
{
    public class DeviceInformation : DataLogData
    {
        public string ControlBoardPartNumber { get; protected set; }

        public string ControlBoardSoftwareRevision { get; protected set; }

        public string ControlBoardSoftwareRevisionCRC { get; protected set; }

        public string PowerManagerPartNumber { get; protected set; }

        public string PowerManagerSoftwareRevision { get; protected set; }

        public string PowerManagerSoftwareRevisionCRC { get; protected set; }

        public int BolusCount { get; protected set; }

        public int FlowGain { get; protected set; }

        public int FlowOffset { get; protected set; }

        public int TotalNumberOfHours { get; protected set; }

        public int NewTotalNumberOfHours { get; protected set; }
        public string PCBASerialNumber { get; protected set; }

        public override void InterpretData(string data)
        {
            // Matches two versions and CRCs after "CS", control board first: "CS ... v12, crc=AB
            // ... v34, crc=CD" sets revisions 12 and 34.
            Match match = Regex.Match(data, @"CS[^v]+v(\d+), crc=(\w{2})[^v]+v(\d+), crc=(\w{2})");

            if (match.Success)
            {
                this.ControlBoardSoftwareRevision = match.Groups[1].Value;
                this.ControlBoardSoftwareRevisionCRC = match.Groups[2].Value;
                this.PowerManagerSoftwareRevision = match.Groups[3].Value;
                this.PowerManagerSoftwareRevisionCRC = match.Groups[4].Value;
            }

            // The prefix picks the board: "PM789v5a, crc=CD" sets power manager part 789, revision
            // 5a and CRC CD; the revision may hold letters.
            match = Regex.Match(data, @"(CB|PM)(\d+)v(\w+), crc=(\w{2})");

            if (match.Success)
            {
                if (match.Groups[1].Value == "CB")
                {
                    this.ControlBoardPartNumber = match.Groups[2].Value;
                    this.ControlBoardSoftwareRevision = match.Groups[3].Value;
                    this.ControlBoardSoftwareRevisionCRC = match.Groups[4].Value;
                }
                else
                {
                    this.PowerManagerPartNumber = match.Groups[2].Value;
                    this.PowerManagerSoftwareRevision = match.Groups[3].Value;
                    this.PowerManagerSoftwareRevisionCRC = match.Groups[4].Value;
                }
            }

            match = Regex.Match(data, @"BP:\s+(\d+)");
            if (match.Success)
            {
                this.BolusCount = Convert.ToInt32(match.Groups[1].Value);
            }

            // The flow offset may be negative; the gain may not.
            match = Regex.Match(data, @"FG:\s+(\d+), FO:\s+(-?\d+)");
            if (match.Success)
            {
                this.FlowGain = Convert.ToInt32(match.Groups[1].Value);
                this.FlowOffset = Convert.ToInt32(match.Groups[2].Value);
            }

            // Six number:number pairs; only the first number is kept.
            match = Regex.Match(data, @"(\d+):\d+\s*\d+:\d+\s*\d+:\d+\s*\d+:\d+\s*\d+:\d+\s*\d+:\d+\s*");
            if (match.Success)
            {
                this.TotalNumberOfHours = Convert.ToInt32(match.Groups[1].Value);
            }

            // Any line fitting the six-pair pattern fits this three-pair one too, so both totals
            // get the same first number; a line of three to five pairs sets only this one.
            match = Regex.Match(data, @"(\d+):\d+\s*\d+:\d+\s*\d+:\d+\s*");
            if (match.Success)
            {
                this.NewTotalNumberOfHours = Convert.ToInt32(match.Groups[1].Value);
            }

            // A line of exactly 30 word characters, trailing whitespace allowed; characters 13 to
            // 20 are the serial number.
            match = Regex.Match(data, @"^\w{12}(\w{8})\w{10}\s*$");
            if (match.Success)
            {
                this.PCBASerialNumber = match.Groups[1].Value;
                this.OnDataInterpreted(new EventArgs());
            }

        }

        /// <summary>
        /// Empty because InterpretData is overridden without calling the base, so nothing here
        /// reaches it.
        /// </summary>
        protected override void ParseRegexData(Match match)
        {
        }
    }
}
