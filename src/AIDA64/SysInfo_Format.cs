/*
 * Turns raw values into display text. The product name is fixed and the version comes from the
 * assembly. Times and sensor readings are formatted with a fixed field order and fixed decimals.
 * String.Format is called without a provider, so the current culture decides the decimal
 * separator.
 */
using System;
using System.Reflection;
using Windows.Devices.Sensors;

namespace AIDA64
{
    /// <summary>
    /// Product name and version, and the display text of sizes, times and sensor readings.
    /// </summary>
    partial class SysInfo
    {
        public static String getOwnProductName()
        {
            return "AIDA64";
        }

        public static String getOwnProductVersion()
        {
            Version v = typeof(SysInfo).GetTypeInfo().Assembly.GetName().Version;
            return v.Major + "." + v.Minor;
        }

        public static String FormatMB(long mb)
        {
            return mb + " MB";
        }

        /// <summary>Formats an uptime: [d days, ]hh:mm:ss</summary>
        public static String FormatUpTime(ulong seconds)
        {
            ulong days = seconds / 86400;
            // Hours wrap at 24 because whole days are split off above. Example: 90061 s gives "1
            // day, 01:01:01"; under a day only the time appears.
            String time = String.Format("{0:00}:{1:00}:{2:00}", (seconds / 3600) % 24, (seconds / 60) % 60, seconds % 60);

            if (days == 0) return time;
            return days + (days == 1 ? " day, " : " days, ") + time;
        }

        /// <summary>Formats a remaining battery time: [h hours, ]m min</summary>
        public static String FormatBatteryTime(ulong seconds)
        {
            ulong hours = seconds / 3600;
            // Seconds below a minute are dropped: 3700 s gives "1 hour, 1 min", and 59 s gives "0
            // min".
            ulong minutes = (seconds / 60) % 60;

            if (hours == 0) return minutes + " min";
            return hours + (hours == 1 ? " hour, " : " hours, ") + minutes + " min";
        }

        public static String FormatAccelerometerReading(AccelerometerReading r)
        {
            return String.Format("X: {0:0.00} g, Y: {1:0.00} g, Z: {2:0.00} g", r.AccelerationX, r.AccelerationY, r.AccelerationZ);
        }

        public static String FormatCompassReading(CompassReading r)
        {
            String s = String.Format("{0:0.0}° (magnetic north)", r.HeadingMagneticNorth);
            // The true-north heading is nullable and is added only when it has a value.
            if (r.HeadingTrueNorth.HasValue) s += String.Format(", {0:0.0}° (true north)", r.HeadingTrueNorth.Value);
            return s;
        }

        public static String FormatGyrometerReading(GyrometerReading r)
        {
            return String.Format("X: {0:0.0} °/s, Y: {1:0.0} °/s, Z: {2:0.0} °/s", r.AngularVelocityX, r.AngularVelocityY, r.AngularVelocityZ);
        }

        public static String FormatInclinometerReading(InclinometerReading r)
        {
            return String.Format("Pitch: {0:0.0}°, Roll: {1:0.0}°, Yaw: {2:0.0}°", r.PitchDegrees, r.RollDegrees, r.YawDegrees);
        }

        public static String FormatLightSensorReading(LightSensorReading r)
        {
            return String.Format("{0:0.0} lux", r.IlluminanceInLux);
        }

        public static String FormatMagnetometerReading(MagnetometerReading r)
        {
            return String.Format("X: {0:0.0} µT, Y: {1:0.0} µT, Z: {2:0.0} µT", r.MagneticFieldX, r.MagneticFieldY, r.MagneticFieldZ);
        }

        public static String FormatOrientSensorReading(OrientationSensorReading r)
        {
            // Each quaternion part gets three decimals, so the identity quaternion prints as "W:
            // 1.000, X: 0.000, Y: 0.000, Z: 0.000".
            return String.Format("W: {0:0.000}, X: {1:0.000}, Y: {2:0.000}, Z: {3:0.000}", r.Quaternion.W, r.Quaternion.X, r.Quaternion.Y, r.Quaternion.Z);
        }
    }
}
