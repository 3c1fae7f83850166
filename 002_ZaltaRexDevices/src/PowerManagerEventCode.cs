/*
 * Names the event byte of a power manager event record. PowerManagerEventLog casts the record's
 * hex event byte to this type and looks up its text in EventCode.PowerManagerEventDictionary,
 * showing "N/A" for a value with no entry.
 */
namespace ZaltaRex.Devices
{
    /// <summary>
    /// The event byte of a power manager event record.
    /// </summary>
    public enum PowerManagerEventCode
    {
        /// <summary>
        /// Only PowerOn has an explicit value, and each later member is one more, so
        /// StartProduction is 2 and AmbientPressureSensorFailure is 40. Inserting a member shifts
        /// every value after it.
        /// </summary>
        PowerOn = 1,
        StartProduction,
        StopProduction,
        PowerOff,
        AlarmActivated,
        AlarmCleared,
        ACPowerDetected,
        ACAdapterRemoved,
        DC15AmpAdapterDetected,
        DC10AmpAdapterDetected,
        DCAdapterRemoved,
        BatteryPackInstalled,
        BatteryPackRemoved,
        BatteryChargerEnabled,
        BatteryChargerDisabled,
        SerivceModeEnabled,
        LoaderActivated,
        Malfunction,
        InvalidReset,
        IOPortFailure,
        RamFailure,
        FlashFailure,
        EepromFailure,
        IpcWatchdogTimeout,
        CompressorMotorTooHot,
        PcbTooHot,
        CompressoreMotorStalled,
        BatteryCommunicationFailure,
        IpcFailure,
        ProductPressureSensorFailure,
        BreathDetectSensorFailure,
        UltrasonicFailure,
        ProductTemperatureSensorFailure,
        ProductTankPressureLossFailure,
        PurityCalibrationDataFailure,
        FlowCalibrationDataFailure,
        BreathSensitivityDataFailure,
        HourOfOperationDataFailure,
        InvalidAssemblyOption,
        AmbientPressureSensorFailure
    }
}
