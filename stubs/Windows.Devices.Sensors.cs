// Stand-in for the Windows Runtime's sensors (Windows.Devices.Sensors): the seven sensors the app reads.
// A host puts a sensor into the phone by setting X.Default (null: the phone has none), gives it its
// current Reading, and delivers a new reading with ReportReading (raised on the UI thread).
using Windows.Foundation;
using Windows.UI.Xaml;

namespace Windows.Devices.Sensors
{
    public abstract class Sensor<TSensor, TReading, TArgs>
        where TSensor : Sensor<TSensor, TReading, TArgs>
        where TArgs : SensorReadingChangedEventArgs<TReading>, new()
    {
        public static TSensor Default { get; set; }

        public static TSensor GetDefault()
        {
            return Default;
        }

        public uint MinimumReportInterval { get; set; }
        /// <summary>
        /// Stored only: a reading arrives whenever a host calls ReportReading. In Windows this
        /// interval sets how often ReadingChanged is raised.
        /// </summary>
        public uint ReportInterval { get; set; }
        public TReading Reading { get; set; }

        public event TypedEventHandler<TSensor, TArgs> ReadingChanged;

        public TReading GetCurrentReading()
        {
            return Reading;
        }

        /// <summary>Host: the sensor reports a new reading.</summary>
        public void ReportReading(TReading reading)
        {
            // The event is raised on the UI thread here, while Windows raises ReadingChanged on a
            // worker thread off the UI thread.
            Window.Current.Dispatcher.Run(() =>
            {
                Reading = reading;
                if (ReadingChanged != null) ReadingChanged((TSensor)this, new TArgs { Reading = reading });
            });
        }
    }

    public abstract class SensorReadingChangedEventArgs<TReading>
    {
        public TReading Reading { get; internal set; }
    }

    public sealed class Accelerometer : Sensor<Accelerometer, AccelerometerReading, AccelerometerReadingChangedEventArgs> { }
    public sealed class AccelerometerReadingChangedEventArgs : SensorReadingChangedEventArgs<AccelerometerReading> { }

    public sealed class AccelerometerReading
    {
        public double AccelerationX { get; set; }
        public double AccelerationY { get; set; }
        public double AccelerationZ { get; set; }
    }

    public sealed class Compass : Sensor<Compass, CompassReading, CompassReadingChangedEventArgs> { }
    public sealed class CompassReadingChangedEventArgs : SensorReadingChangedEventArgs<CompassReading> { }

    public sealed class CompassReading
    {
        public double HeadingMagneticNorth { get; set; }
        public double? HeadingTrueNorth { get; set; }
    }

    public sealed class Gyrometer : Sensor<Gyrometer, GyrometerReading, GyrometerReadingChangedEventArgs> { }
    public sealed class GyrometerReadingChangedEventArgs : SensorReadingChangedEventArgs<GyrometerReading> { }

    public sealed class GyrometerReading
    {
        public double AngularVelocityX { get; set; }
        public double AngularVelocityY { get; set; }
        public double AngularVelocityZ { get; set; }
    }

    public sealed class Inclinometer : Sensor<Inclinometer, InclinometerReading, InclinometerReadingChangedEventArgs> { }
    public sealed class InclinometerReadingChangedEventArgs : SensorReadingChangedEventArgs<InclinometerReading> { }

    public sealed class InclinometerReading
    {
        public float PitchDegrees { get; set; }
        public float RollDegrees { get; set; }
        public float YawDegrees { get; set; }
    }

    public sealed class LightSensor : Sensor<LightSensor, LightSensorReading, LightSensorReadingChangedEventArgs> { }
    public sealed class LightSensorReadingChangedEventArgs : SensorReadingChangedEventArgs<LightSensorReading> { }

    public sealed class LightSensorReading
    {
        public float IlluminanceInLux { get; set; }
    }

    public sealed class Magnetometer : Sensor<Magnetometer, MagnetometerReading, MagnetometerReadingChangedEventArgs> { }
    public sealed class MagnetometerReadingChangedEventArgs : SensorReadingChangedEventArgs<MagnetometerReading> { }

    public sealed class MagnetometerReading
    {
        public float MagneticFieldX { get; set; }
        public float MagneticFieldY { get; set; }
        public float MagneticFieldZ { get; set; }
    }

    public sealed class OrientationSensor : Sensor<OrientationSensor, OrientationSensorReading, OrientationSensorReadingChangedEventArgs> { }
    public sealed class OrientationSensorReadingChangedEventArgs : SensorReadingChangedEventArgs<OrientationSensorReading> { }

    public sealed class OrientationSensorReading
    {
        public SensorQuaternion Quaternion { get; set; }
    }

    public sealed class SensorQuaternion
    {
        public float W { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
    }
}
