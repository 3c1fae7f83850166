namespace ZaltaRex.Devices
{
    /// <summary>
    /// The flow byte: with bit 7 clear, bits 0 to 2 hold the continuous setting; with bit 7 set,
    /// bits 3 to 6 hold the pulse setting.
    /// </summary>
    public enum FlowStatusCode
    {
        ContinuousHalfLiter = 0x00,
        ContinuousOneLiter = 0x01,
        ContinuousOnePointFiveLiter = 0x02,
        ContinuousTwoLiter = 0x03,
        ContinuousTwoPointFiveLiter = 0x04,
        ContinuousThreeLiter = 0x05,
        PulseOneLiter = 0x80,
        PulseOnePointFiveLiter = 0x88,
        PulseTwoLiter = 0x90,
        PulseTwoPointFiveLiter = 0x98,
        PulseThreeLiter = 0xA0,
        PulseThreePointFiveLiter = 0xA8,
        PulseFourLiter = 0xB0,
        PulseFourPointFiveLiter = 0xB8,
        PulseFiveLiter = 0xC0,
        PulseFivePointFiveLiter = 0xC8,
        PulseSixLiter = 0xD0,
        Pulse128ml = 0xD8,
        Pulse160ml = 0xE0,
        Pulse192ml = 0xE8
    }
}
