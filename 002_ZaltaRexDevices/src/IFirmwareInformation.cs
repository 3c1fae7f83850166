namespace ZaltaRex.Devices
{
    /// <summary>
    /// The firmware a board runs, or a firmware file holds.
    /// </summary>
    public interface IFirmwareInformation
    {
        DeviceType Device { get; }

        BoardType Board { get; }

        int PartNumber { get; }

        string Version { get; }

        string CRC { get; }

        int CompareTo(IFirmwareInformation information);
    }
}
