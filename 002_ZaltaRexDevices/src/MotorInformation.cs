namespace ZaltaRex.Devices
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The compressor motor the control board is set for: "Motor: 3BQ", or "EQ Motor: 3SQ" from
    /// an Equinox board.
    /// </summary>
    public class MotorInformation : DataLogData
    {
        /// <summary>
        /// Whether the last motor line came from an Equinox board, which takes its own command.
        /// </summary>
        public static bool IsEquinoxMotor;

        public MotorInformation()
        {
            this.RegexPattern = new[] { @"^(EQ )?Motor:\s*(3BQ|3SQ)\s*$" };
        }

        public CompressorMotor Compressor { get; protected set; }

        protected override void ParseRegexData(Match match)
        {
            this.Compressor = (CompressorMotor)Enum.Parse(typeof(CompressorMotor), "Motor" + match.Groups[2].Value);
            MotorInformation.IsEquinoxMotor = match.Groups[1].Success;
        }
    }
}
