// Stand-in for the maker's firmware file on the upgrade dongle (see UpgradeDongle). The maker's
// files are encrypted; the stand-in's are plain Intel HEX, so Decrypt only reads the file.
namespace ZaltaRex.Core
{
    using System.IO;
    using ZaltaRex.Devices;

    public class HexFile
    {
        private readonly string path;

        public HexFile(string path, DeviceType device, BoardType board, int partNumber, string version)
        {
            this.path = path;
            this.Device = device;
            this.Board = board;
            this.PartNumber = partNumber;
            this.Version = version;
        }

        /// <summary>
        /// The name of the board the file is for.
        /// </summary>
        public string Name
        {
            get { return this.Board == BoardType.ControlBoard ? "Control Board" : "Power Manager"; }
        }

        public DeviceType Device { get; private set; }

        public BoardType Board { get; private set; }

        public int PartNumber { get; private set; }

        public string Version { get; private set; }

        /// <summary>
        /// Above 0 when the file is newer than the board's firmware, 0 when the same, below 0
        /// when older.
        /// </summary>
        public int IsUpgradeFrom(FirmwareInformation firmware)
        {
            var information = new FirmwareInformation
            {
                Device = this.Device,
                Board = this.Board,
                PartNumber = this.PartNumber,
                Version = this.Version
            };
            return information.CompareTo(firmware);
        }

        public byte[] Decrypt()
        {
            return File.ReadAllBytes(this.path);
        }
    }
}
