/*
 * Holds the lookup tables that turn Eclipse alarm, power manager status, flow and power manager
 * event codes into display text, plus the byte masks used to pull a flow code out of a raw flow
 * byte. The event log's Translate methods read these tables. For alarm and power manager status
 * codes they test each key against the code with a bitwise AND and join every matching label with
 * "\r\n". For flow codes they first mask the byte, then look up the exact key. All members are
 * static and read-only or constant, so every caller shares the same tables.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.Collections.Generic;

    public static class EventCode
    {
        public const Byte MalfunctionCode = 0x80;
        /// <summary>
        /// Mode bit of the flow byte: when it is set, the byte is masked with PulseModeMask,
        /// otherwise with ContinuousModeMask. For example, 0x83 has the bit set and gives 0x83
        /// &amp; 0xF8 = 0x80, while 0x03 has it clear and gives 0x03 &amp; 0x07 = 0x03.
        /// </summary>
        public const Byte FlowMode = 0x80;
        /// <summary>
        /// Keeps only the low three bits, so a continuous flow code is always in the range 0 to 7.
        /// </summary>
        public const Byte ContinuousModeMask = 0x07;
        /// <summary>
        /// Keeps the upper five bits, including the mode bit itself, so a masked pulse code still
        /// carries 0x80 and cannot collide with a continuous code.
        /// </summary>
        public const Byte PulseModeMask = 0xF8;

        /// <summary>
        /// Translate(AlarmCode) walks this table and appends every label whose key shares at least
        /// one bit with the alarm code, so one code can yield several lines. The labels come out in
        /// the order the dictionary enumerates them. A code that matches no key yields an empty
        /// string, which the two-argument Translate shows as "N/A".
        /// </summary>
        public static readonly Dictionary<AlarmCode, String> AlarmDictionary = new Dictionary<AlarmCode, String>
        {
            { AlarmCode.Charger, "Charger" },
            { AlarmCode.WarmBattery, "Warm Battery" },
            { AlarmCode.O2LessThan70, "O2 < 70%" },
            { AlarmCode.O2LessThan85, "O2 < 85%" },
            { AlarmCode.LowBattery, "Low Battery" },
            { AlarmCode.FlowRateError, "Flow Rate Error" },
            { AlarmCode.LossOfPower, "Loss of Power" },
            { AlarmCode.Malfunction, "Malfunction" },
            { AlarmCode.OneWire, "Loss One Wire" },
            { AlarmCode.LossBreath, "P <--> C" },
        };

        /// <summary>
        /// Read the same way as the alarm table: each key that shares a bit with the status code
        /// adds its label on a new line, and no match gives an empty string.
        /// </summary>
        public static readonly Dictionary<PowerManagerStatusCode, String> PowerManagerStatusDictionary = new Dictionary<PowerManagerStatusCode, String>
        {
            { PowerManagerStatusCode.StandbyEnabled, "Standby" },
            { PowerManagerStatusCode.ACPowerPresent, "AC Power" },
            { PowerManagerStatusCode.DCFifteenAmpPresent, "15A DC Power" },
            { PowerManagerStatusCode.DCTenAmpPresent, "10A DC Present" },
            { PowerManagerStatusCode.HalfPackInstalled, "Half Pack Installed" },
            { PowerManagerStatusCode.FullPackInstalled, "Full Pack Installed" },
            { PowerManagerStatusCode.BatteryCharging, "Battery Charging" },
        };

        /// <summary>
        /// Keys are compared exactly, after the mode mask has been applied, not bit by bit. Any
        /// masked value missing from this table is shown as "N/A".
        /// </summary>
        public static readonly Dictionary<FlowStatusCode, String> FlowStatusDictionary = new Dictionary<FlowStatusCode, String>
        {
            { FlowStatusCode.ContinuousHalfLiter, "Continuous 0.5L" },
            { FlowStatusCode.ContinuousOneLiter, "Continuous 1.0L" },
            { FlowStatusCode.ContinuousOnePointFiveLiter, "Continuous 1.5L" },
            { FlowStatusCode.ContinuousTwoLiter, "Continuous 2.0L" },
            { FlowStatusCode.ContinuousTwoPointFiveLiter, "Continuous 2.5L" },
            { FlowStatusCode.ContinuousThreeLiter, "Continuous 3.0L" },
            { FlowStatusCode.PulseOneLiter, "Pulse 1.0 (16 mL)" },
            { FlowStatusCode.PulseOnePointFiveLiter, "Pulse 1.5 (24 mL)" },
            { FlowStatusCode.PulseTwoLiter, "Pulse 2.0 (32 mL)" },
            { FlowStatusCode.PulseTwoPointFiveLiter, "Pulse 2.5 (40 mL)" },
            { FlowStatusCode.PulseThreeLiter, "Pulse 3.0 (48 mL)" },
            { FlowStatusCode.PulseThreePointFiveLiter, "Pulse 3.5 (56 mL)" },
            { FlowStatusCode.PulseFourLiter, "Pulse 4.0 (64 mL)" },
            { FlowStatusCode.PulseFourPointFiveLiter, "Pulse 4.5 (72 mL)" },
            { FlowStatusCode.PulseFiveLiter, "Pulse 5.0 (80 mL)" },
            { FlowStatusCode.PulseFivePointFiveLiter, "Pulse 5.5 (88 mL)" },
            { FlowStatusCode.PulseSixLiter, "Pulse 6.0 (96 mL)" },
            { FlowStatusCode.Pulse128ml, "Pulse 128 mL" },
            { FlowStatusCode.Pulse160ml, "Pulse 160 mL" },
            { FlowStatusCode.Pulse192ml, "Pulse 192 mL" },
        };

        /// <summary>
        /// Maps each power manager event code to a single label, with one entry per code.
        /// </summary>
        public static readonly Dictionary<PowerManagerEventCode, String> PowerManagerEventDictionary = new Dictionary<PowerManagerEventCode, String>
        {
            { PowerManagerEventCode.PowerOn, "Power On" },
            { PowerManagerEventCode.StartProduction, "Start Production" },
            { PowerManagerEventCode.StopProduction, "Stop Production" },
            { PowerManagerEventCode.PowerOff, "Power Off" },
            { PowerManagerEventCode.AlarmActivated, "Alarm Activated" },
            { PowerManagerEventCode.AlarmCleared, "Alarm Cleared" },
            { PowerManagerEventCode.ACPowerDetected, "AC Power Detected" },
            { PowerManagerEventCode.ACAdapterRemoved, "AC Adapter Removed" },
            { PowerManagerEventCode.DC15AmpAdapterDetected, "15A DC Adapter Detected" },
            { PowerManagerEventCode.DC10AmpAdapterDetected, "10A DC Adapter Detected" },
            { PowerManagerEventCode.DCAdapterRemoved, "DC Adapter Removed" },
            { PowerManagerEventCode.BatteryPackInstalled, "Battery Pack Installed" },
            { PowerManagerEventCode.BatteryPackRemoved, "Battery Pack Removed" },
            { PowerManagerEventCode.BatteryChargerEnabled, "Battery Charger Enabled" },
            { PowerManagerEventCode.BatteryChargerDisabled, "Battery Charger Disabled" },
            { PowerManagerEventCode.SerivceModeEnabled, "Service Mode Enabled" },
            { PowerManagerEventCode.LoaderActivated, "Loader Activated" },
            { PowerManagerEventCode.Malfunction, "Malfunction" },
            { PowerManagerEventCode.InvalidReset, "Invalid Reset" },
            { PowerManagerEventCode.IOPortFailure, "I/O Port Failure" },
            { PowerManagerEventCode.RamFailure, "RAM Failure" },
            { PowerManagerEventCode.FlashFailure, "FLASH Failure" },
            { PowerManagerEventCode.EepromFailure, "EEPROM Failure" },
            { PowerManagerEventCode.IpcWatchdogTimeout, "IPC Watchdog Timeout" },
            { PowerManagerEventCode.CompressorMotorTooHot, "Compressor Motor Too Hot" },
            { PowerManagerEventCode.PcbTooHot, "PCB Too Hot" },
            { PowerManagerEventCode.CompressoreMotorStalled, "Compressor Motor Stalled" },
            { PowerManagerEventCode.BatteryCommunicationFailure, "Battery Communication Failure" },
            { PowerManagerEventCode.IpcFailure, "IPC Failure" },
            { PowerManagerEventCode.ProductPressureSensorFailure, "Product Pressure Sensor Failure" },
            { PowerManagerEventCode.BreathDetectSensorFailure, "Breath Detect Sensor Failure" },
            { PowerManagerEventCode.UltrasonicFailure, "Ultrasonic Failure" },
            { PowerManagerEventCode.ProductTemperatureSensorFailure, "Ambient Temperature Sensor Failure" },
            { PowerManagerEventCode.ProductTankPressureLossFailure, "Product Tank Pressure Loss Failure" },
            { PowerManagerEventCode.PurityCalibrationDataFailure, "Purity Calibration Data Failure" },
            { PowerManagerEventCode.FlowCalibrationDataFailure, "Flow Calibration Data Failure" },
            { PowerManagerEventCode.BreathSensitivityDataFailure, "Breath Sensitivity Data Failure" },
            { PowerManagerEventCode.HourOfOperationDataFailure, "Hour of Operation Data Failure" },
            { PowerManagerEventCode.InvalidAssemblyOption, "Invalid Assembly Option" },
            { PowerManagerEventCode.AmbientPressureSensorFailure, "Ambient Pressure Sensor Failure" },
        };
    }
}
