namespace ZaltaRex.Devices
{
    using System;
    using System.Text.RegularExpressions;

    public class FirmwareInformation : IFirmwareInformation
    {
        public FirmwareInformation()
        {
        }

        public FirmwareInformation(string bootloaderResponse)
        {
            // The first match in the response wins; on no match the part number is 0 and version
            // and CRC are empty strings.
            Match partData = Regex.Match(bootloaderResponse, @"(\d+)v(\w+),crc=(\w+)");
            if (partData.Success)
            {
                this.PartNumber = Convert.ToInt32(partData.Groups[1].Value);
                this.Version = partData.Groups[2].Value;
                this.CRC = partData.Groups[3].Value;
            }
            else
            {
                this.PartNumber = 0;
                this.Version = this.CRC = string.Empty;
            }
        }

        public DeviceType Device { get; set; }

        public BoardType Board { get; set; }

        public int PartNumber { get; set; }

        public string Version { get; set; }

        public string CRC { get; set; }

        public int CompareTo(IFirmwareInformation information)
        {
            // Throws only when both device and board differ, or when part numbers differ; a match
            // on either device or board is enough.
            if ((this.Device != information.Device && this.Board != information.Board) ||
                this.PartNumber != information.PartNumber)
            {
                throw new ArgumentException();
            }

            // Dots are stripped and the rest compared as strings, so "1.10" versus "1.9" compares
            // "110" with "19" character by character.
            return
                this.Version.Replace(".", string.Empty).CompareTo(
                    information.Version.Replace(".", string.Empty));
        }
    }
}
