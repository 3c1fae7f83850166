// Stand-in for the maker's firmware file list on the upgrade dongle (see UpgradeDongle): the
// dongle folder's files named <Device>_<Board>_<part>v<version>.hex, such as
// Eclipse_PowerManager_5961v106.hex; other files are left out.
namespace ZaltaRex.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using ZaltaRex.Devices;

    public class HexFileCollection : IEnumerable<HexFile>
    {
        private readonly List<HexFile> hexFiles = new List<HexFile>();

        public HexFileCollection(string folder)
        {
            if (folder == null)
            {
                return;
            }

            foreach (string path in Directory.GetFiles(folder, "*.hex"))
            {
                Match name = Regex.Match(Path.GetFileName(path), @"^([A-Za-z]+)_([A-Za-z]+)_(\d+)v([\w.]+)\.hex$");
                DeviceType device;
                BoardType board;
                if (name.Success && Enum.TryParse(name.Groups[1].Value, out device) && Enum.TryParse(name.Groups[2].Value, out board))
                {
                    this.hexFiles.Add(new HexFile(path, device, board, Convert.ToInt32(name.Groups[3].Value), name.Groups[4].Value));
                }
            }
        }

        /// <summary>
        /// The first file for this device and board, or null.
        /// </summary>
        public HexFile GetHexFile(DeviceType device, BoardType board)
        {
            return this.hexFiles.Find(hexFile => hexFile.Device == device && hexFile.Board == board);
        }

        public IEnumerator<HexFile> GetEnumerator()
        {
            return this.hexFiles.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
