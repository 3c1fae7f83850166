namespace ZaltaRex.Devices
{
    using System;

    /// <summary>
    /// The status bits of a power manager event record.
    /// </summary>
    [Flags]
    public enum PowerManagerStatusCode
    {
        StandbyEnabled = 0x01,
        ACPowerPresent = 0x02,
        DCFifteenAmpPresent = 0x04,
        DCTenAmpPresent = 0x08,
        HalfPackInstalled = 0x10,
        FullPackInstalled = 0x20,
        BatteryCharging = 0x40
    }
}
