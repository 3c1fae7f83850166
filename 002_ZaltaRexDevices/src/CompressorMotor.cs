namespace ZaltaRex.Devices
{
    /// <summary>
    /// The compressor motor fitted: the 3BQ is the Type 1 (Thingap) motor and the 3SQ the Type 2
    /// (Aspen) motor.
    /// </summary>
    public enum CompressorMotor
    {
        Motor3BQ = 1,
        Motor3SQ = 2,
        Type1 = Motor3BQ,
        Type2 = Motor3SQ
    }
}
