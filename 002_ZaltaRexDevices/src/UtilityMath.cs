/*
 * Small conversion helpers: Kelvin to Celsius, rounding to a multiple of five, and mapping enum
 * values to and from their Description text.
 */
namespace ZaltaRex.Devices {
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;

    public static class UtilityMath {
        public static double ToCentigrade(double temperature) {
            // Example: 300 K gives 26.85.
            return temperature - 273.15;
        }

        public static double ToCentigrade(string temperature) {
            // Invariant culture, so "300.5" parses with a dot whatever the thread's culture.
            return ToCentigrade(Convert.ToDouble(temperature, CultureInfo.InvariantCulture));
        }

        public static decimal RoundToNearestFive(int number) {
            // Adds 2 and then truncates by integer division: 12 gives 10, 13 gives 15.
            return (((number + 2) / 5) * 5);
        }

        /// <summary>
        /// Gets the description of the specified enum value or the value if no description exists.
        /// </summary>
        public static string StringValueOf(Enum value) {
            // Looks up the field by the value's name, so the value must be a single defined
            // member.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0) {
                return attributes[0].Description;
            }
            else {
                return value.ToString();
            }
        }

        /// <summary>
        /// Gets the enum value matching the specified description or value string.
        /// </summary>
        public static object EnumValueOf(string value, Type enumType) {
            string[] names = Enum.GetNames(enumType);
            foreach (string name in names) {
                // Compares with the Description text, or the name when there is none; the match is
                // exact and case-sensitive, and the first member in GetNames order wins.
                if (StringValueOf((Enum)Enum.Parse(enumType, name)).Equals(value)) {
                    return Enum.Parse(enumType, name);
                }
            }

            throw new ArgumentException("The string is not a description or value of the specified enum.");
        }
    }
}
