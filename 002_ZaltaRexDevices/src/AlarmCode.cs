namespace ZaltaRex.Devices
{
    using System;

    /// <summary>
    /// The alarm bits of the control board's status word, bit 0 first.
    /// </summary>
    [Flags]
    public enum AlarmCode
    {
        Charger = 0x001,
        WarmBattery = 0x002,
        O2LessThan70 = 0x004,
        O2LessThan85 = 0x008,
        LowBattery = 0x010,
        FlowRateError = 0x020,
        LossOfPower = 0x040,
        Malfunction = 0x080,
        OneWire = 0x100,
        LossBreath = 0x200
    }
}
