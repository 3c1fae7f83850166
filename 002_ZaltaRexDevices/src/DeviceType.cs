namespace ZaltaRex.Devices
{
    /// <summary>
    /// The device model. The real-time data only tells an Eclipse from an Innova, and the
    /// bootloader only an Eclipse I from an Eclipse II, so the Eclipse II and the Eclipse 04
    /// (the E2, E3 and Equinox boards) are the same value as Eclipse.
    /// </summary>
    public enum DeviceType
    {
        Eclipse,
        Innova,
        EclipseI,
        Java,
        EclipseII = Eclipse,
        Eclipse04 = Eclipse
    }
}
