namespace ZaltaRex.Devices
{
    /// <summary>
    /// The two boards of an Eclipse system.
    /// </summary>
    public enum BoardType
    {
        ControlBoard,
        PowerManager
    }
}
