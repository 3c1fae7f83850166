// Stand-in for the maker's upgrade dongle, a licence key on a USB drive holding the firmware files
// and a count of the upgrades left; no such drive can be had here. It answers "not inserted, no
// upgrades left" unless a test inserts one with Insert: a folder of plain .hex files and a credit
// count. Nothing in the program inserts it.
namespace ZaltaRex.Core
{
    public class UpgradeDongle
    {
        private static string folder;
        private static int upgradesLeft;

        /// <summary>
        /// For tests only: inserts a dongle holding the .hex files of this folder and this many
        /// upgrades.
        /// </summary>
        public static void Insert(string hexFileFolder, int upgrades)
        {
            folder = hexFileFolder;
            upgradesLeft = upgrades;
        }

        /// <summary>
        /// For tests only: removes the dongle.
        /// </summary>
        public static void Remove()
        {
            folder = null;
            upgradesLeft = 0;
        }

        public HexFileCollection HexFileCollection
        {
            get { return new HexFileCollection(folder); }
        }

        public bool IsInserted()
        {
            return folder != null;
        }

        public int GetUpgradeCounter()
        {
            return this.IsInserted() ? upgradesLeft : 0;
        }

        public void DecrementUpgradeCounter()
        {
            if (this.GetUpgradeCounter() > 0)
            {
                upgradesLeft--;
            }
        }
    }
}
