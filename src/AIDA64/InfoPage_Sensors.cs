/*
 * Builds a sensor list page by reading each sensor held in a shared SensorRuntime and adding one
 * formatted row for every sensor that returns a reading. populatePage goes through seven sensor
 * kinds in a fixed order, one after another. For each sensor that is not null, it sets the report
 * interval, reads the current value on a worker thread, formats it through SysInfo and marks the
 * sensor as initialized in the runtime. reportPage fills the list through populatePage before
 * handing off to the base class report. If no sensor yields a reading, a single "No sensors
 * found." row is added instead.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.System.Display;
using Windows.Foundation.Diagnostics;
using Windows.Networking.Connectivity;
using Windows.Networking.Proximity;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Resources;
using Windows.UI.Xaml.Controls;
using Windows.Graphics.Display;

using AIDA64.Data;

using Windows.Phone.Devices.Notification;
using Windows.ApplicationModel.Resources.Core;
using Windows.Devices.Sensors;
using Windows.Devices.Geolocation;


namespace AIDA64
{
    /// <summary>
    /// Info page whose rows come from live sensor readings rather than fixed system data.
    /// </summary>
    class InfoPage_Sensors : InfoPage
    {
        private const uint SENSOR_INTERVAL = 100;                 // Sensors update interval in ms
        /// <summary>
        /// Shared runtime holding the sensor objects; this page writes the *_Initialized flags back
        /// into it after a successful reading.
        /// </summary>
        SensorRuntime sensorRuntime;


// ---------------------
//  Constructor
// ---------------------

        public InfoPage_Sensors(ObservableCollection<SampleDataItem> _MyItemList, SensorRuntime sensorRuntime) : base(_MyItemList)
        {
            this.sensorRuntime = sensorRuntime;
        }



// ------------------
//  Get device sensor results and add them to page's list
//    asynchronously
// ------------------

        public async Task populatePage()
        {
            // Turns true only when some sensor returns a non-null reading, so a sensor that exists
            // but gives no reading does not count.
            bool sensorFound = false;



            // -------------
            //  Accelerometer
            // -------------

            if (sensorRuntime.acceleroMeter != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // The interval is the larger of SENSOR_INTERVAL and the device minimum: a minimum
                // of 16 ms gives 100 ms, and a minimum of 250 ms gives 250 ms, so the value set is
                // never below what the sensor accepts.
                if (sensorRuntime.acceleroMeter.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.acceleroMeter.MinimumReportInterval;
                sensorRuntime.acceleroMeter.ReportInterval = desiredReportInterval;

                // The read runs on the thread pool and is awaited before the next sensor is
                // touched, so sensors are read one at a time and rows appear in this order.
                var reading = await Task.Run(() => sensorRuntime.acceleroMeter.GetCurrentReading());
                // A null reading adds no row and leaves the Initialized flag unchanged.
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Accelerometer", SysInfo.FormatAccelerometerReading(reading), IID_SENSOR_ACCEL);
                    // Set only after a reading succeeded, so the flag records that this sensor
                    // produced data.
                    sensorRuntime.acceleroMeter_Initialized = true;
                }
            }



            // -----------
            //  Compass
            // -----------

            if (sensorRuntime.compass != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // Same clamp as the accelerometer: at least SENSOR_INTERVAL, raised to the compass
                // minimum if that is larger.
                if (sensorRuntime.compass.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.compass.MinimumReportInterval;
                sensorRuntime.compass.ReportInterval = desiredReportInterval;

                // Awaited like the accelerometer read, so the compass row always follows it.
                var reading = await Task.Run(() => sensorRuntime.compass.GetCurrentReading());
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Compass", SysInfo.FormatCompassReading(reading), IID_SENSOR_COMPAS);
                    sensorRuntime.compass_Initialized = true;
                }
            }



            // -----------
            //  Gyroscope
            // -----------

            if (sensorRuntime.gyroMeter != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // Same interval rule applied to the gyrometer's own minimum.
                if (sensorRuntime.gyroMeter.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.gyroMeter.MinimumReportInterval;
                sensorRuntime.gyroMeter.ReportInterval = desiredReportInterval;

                var reading = await Task.Run(() => sensorRuntime.gyroMeter.GetCurrentReading());
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Gyroscope", SysInfo.FormatGyrometerReading(reading), IID_SENSOR_GYRO);
                    sensorRuntime.gyroMeter_Initialized = true;
                }
            }



            // -----------------
            //  Inclinometer
            // -----------------

            if (sensorRuntime.inclinoMeter != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // Same interval rule applied to the inclinometer's own minimum.
                if (sensorRuntime.inclinoMeter.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.inclinoMeter.MinimumReportInterval;
                sensorRuntime.inclinoMeter.ReportInterval = desiredReportInterval;

                var reading = await Task.Run(() => sensorRuntime.inclinoMeter.GetCurrentReading());
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Inclinometer", SysInfo.FormatInclinometerReading(reading), IID_SENSOR_INCLI);
                    sensorRuntime.inclinoMeter_Initialized = true;
                }
            }



            // -----------------
            //  Light Sensor
            // -----------------

            if (sensorRuntime.lightSensor != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // Same interval rule applied to the light sensor's own minimum.
                if (sensorRuntime.lightSensor.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.lightSensor.MinimumReportInterval;
                sensorRuntime.lightSensor.ReportInterval = desiredReportInterval;

                var reading = await Task.Run(() => sensorRuntime.lightSensor.GetCurrentReading());
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Light Sensor", SysInfo.FormatLightSensorReading(reading), IID_SENSOR_LIGHT);
                    sensorRuntime.lightSensor_Initialized = true;
                }
            }



            // -----------
            //  Magnetometer
            // -----------

            if (sensorRuntime.magnetoMeter != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // Same interval rule applied to the magnetometer's own minimum.
                if (sensorRuntime.magnetoMeter.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.magnetoMeter.MinimumReportInterval;
                sensorRuntime.magnetoMeter.ReportInterval = desiredReportInterval;

                var reading = await Task.Run(() => sensorRuntime.magnetoMeter.GetCurrentReading());
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Magnetometer", SysInfo.FormatMagnetometerReading(reading), IID_SENSOR_MAGNET);
                    sensorRuntime.magnetoMeter_Initialized = true;
                }
            }



            // --------------
            //  Orientation
            // --------------

            if (sensorRuntime.orientSensor != null)
            {
                uint desiredReportInterval = SENSOR_INTERVAL;
                // Same interval rule applied to the orientation sensor's own minimum.
                if (sensorRuntime.orientSensor.MinimumReportInterval > desiredReportInterval) desiredReportInterval = sensorRuntime.orientSensor.MinimumReportInterval;
                sensorRuntime.orientSensor.ReportInterval = desiredReportInterval;
            
                var reading = await Task.Run(() => sensorRuntime.orientSensor.GetCurrentReading());
                if (reading != null)
                {
                    sensorFound = true;
                    addListItem("Orientation", SysInfo.FormatOrientSensorReading(reading), IID_SENSOR_ORIENT);
                    // Last sensor checked; after this, sensorFound reflects all seven.
                    sensorRuntime.orientSensor_Initialized = true;
                }
            }



            // Example: if only the compass is present but its reading is null, nothing was added
            // above and this placeholder becomes the page's only row.
            if (!sensorFound)
                addListItem("No sensors found.", "");
        }




// ------------------
//  Put page data into the HTML report and return it
// ------------------

        new public async Task<string> reportPage(bool hidePrivate)
        {
            // Fills the list before the base report reads it; because the method is declared with
            // new, it hides the base method and runs only when called through an InfoPage_Sensors
            // reference.
            await populatePage();

            // The base class builds the report from the list that was just populated, passing
            // hidePrivate through unchanged.
            return await base.reportPage(hidePrivate);
        }
    }
}
