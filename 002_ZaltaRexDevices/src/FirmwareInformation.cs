/*
 * Holds a part number, version and CRC for one firmware image, parsed from a bootloader reply, and
 * orders two versions of the same part.
 */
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
            // Example: "1234v106,crc=9F" gives part 1234, version "106" and CRC "9F"; since \w
            // excludes dots, a version parsed here has no dot-separated parts.
            Match partData = Regex.Match(bootloaderResponse, @"(\d+)v(\w+),crc=(\w+)");
            if (partData.Success)
            {
                this.PartNumber = Convert.ToInt32(partData.Groups[1].Value);
                this.Version = partData.Groups[2].Value;
                this.CRC = partData.Groups[3].Value;
            }
            else
            {
                // A reply without the pattern yields part 0 and empty strings instead of throwing.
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
            if ((this.Device != information.Device && this.Board != information.Board) ||
                this.PartNumber != information.PartNumber)
            {
                // Versions of different part numbers aren't ordered, so the call throws.
                throw new ArgumentException();
            }

            // Each dot-separated part is compared as a number, the longer digit string being the
            // larger, so "1.10" is newer than "1.9" and "106" newer than "99".
            string[] parts = this.Version.Split('.'), otherParts = information.Version.Split('.');
            for (int i = 0; i < parts.Length && i < otherParts.Length; i++)
            {
                int order = parts[i].Length != otherParts[i].Length ? parts[i].Length.CompareTo(otherParts[i].Length) : string.CompareOrdinal(parts[i], otherParts[i]);
                if (order != 0)
                {
                    return order;
                }
            }

            // With all shared parts equal, more parts is newer, so "1.2.1" is above "1.2"; the
            // same count returns 0.
            return parts.Length.CompareTo(otherParts.Length);
        }
    }
}
