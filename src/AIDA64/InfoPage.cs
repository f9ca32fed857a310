/*
 * Builds plain-text system reports from lists of SampleDataItem rows and can hand one to the mail
 * client. Each page object shares an item list; reportPage walks it and prints group headers and
 * "field: value" lines, hiding values marked private when asked. generateReport reuses one local
 * list across the eight page types, clearing it between them, joins their reports under section
 * banners and moves an optional progress bar. When its flag is set it also appends debug dumps and
 * a closing comment prompt. sendReportInEmail runs generateReport and puts the result both in the
 * message body and in a UTF-16 text attachment.
 */
using AIDA64.Data;
using Windows.ApplicationModel.Email;
using Windows.Devices.Sensors;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Networking.Proximity;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Security.Cryptography;
using Windows.Storage.Streams;
using Windows.System.UserProfile;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;

namespace AIDA64
{
    /// <summary>
    /// Base for the info pages; it holds the item list they fill and turns that list into report
    /// text.
    /// </summary>
    class InfoPage
    {
        /// <summary>
        /// Item ids kept in SampleDataItem.ID; reportPage gives special handling only to
        /// IID_PRIVATE, and prints every other id's value as is.
        /// </summary>
        public const int IID_PRIVATE = 1;
        public const int IID_CPULOAD = 2;
        public const int IID_AVAIL_MEM = 3;
        public const int IID_UPTIME = 4;
        public const int IID_USERINTERAMODE = 5;
        public const int IID_FULLSCRMODE = 6;
        public const int IID_BATT_LEVEL = 7;
        public const int IID_BATT_STATUS = 8;
        public const int IID_BATT_REMTIME = 9;
        public const int IID_BATT_CHGRATE = 10;
        public const int IID_BATT_DESCAP = 11;
        public const int IID_BATT_FCCAP = 12;
        public const int IID_BATT_REMCAP = 13;
        public const int IID_BATT_WEARLVL = 14;
        public const int IID_BATT_PWRSAVE = 15;
        public const int IID_SENSOR_ACCEL = 16;
        public const int IID_SENSOR_ACTIV = 17;
        public const int IID_SENSOR_ALTI = 18;
        public const int IID_SENSOR_BARO = 19;
        public const int IID_SENSOR_COMPAS = 20;
        public const int IID_SENSOR_GYRO = 21;
        public const int IID_SENSOR_INCLI = 22;
        public const int IID_SENSOR_LIGHT = 23;
        public const int IID_SENSOR_MAGNET = 24;
        public const int IID_SENSOR_ORIENT = 25;
        public const int IID_SENSOR_PEDO = 26;
        public const int IID_SENSOR_PROX = 27;
        public const int IID_ABOUT_WEB = 28;
        public const int IID_ABOUT_SUPPORT = 29;
        public const int IID_ABOUT_REPORT = 30;

        /// <summary>
        /// The shared list that addListItem appends to and reportPage reads; whoever builds the
        /// page owns it.
        /// </summary>
        protected ObservableCollection<SampleDataItem> MyItemList;

        public InfoPage(ObservableCollection<SampleDataItem> _MyItemList)
        {
            MyItemList = _MyItemList;
        }

        /// <summary>
        /// Rows added with the default id 0 fall into reportPage's default branch, so their value
        /// is always printed.
        /// </summary>
        protected void addListItem(string field, string value, int id = 0, string group = null)
        {
            MyItemList.Add(new SampleDataItem(group, field, value, id));
        }

        /// <summary>
        /// Builds the text in list order, so rows must already be grouped; a group that comes back
        /// after another one gets a second header.
        /// </summary>
        public async Task<string> reportPage(bool hidePrivate)
        {
            String result = "";
            String currentGroup = null;

            foreach (SampleDataItem item in MyItemList)
            {
                // Null entries are skipped rather than printed.
                if (item == null)
                    continue;

                // Rows with a null group do not reset currentGroup, so they stay under the last
                // header printed, or under none if they come first.
                if (item.Group != null && !item.Group.Equals(currentGroup))
                {
                    // A blank line separates groups but is not put before the first header.
                    if (currentGroup != null)
                        result += "\n";

                    result += "<< " + item.Group + " >>\n";
                    currentGroup = item.Group;                   
                }

                result += item.Field;

                // Adds a colon unless the field already ends with one: "Speed:" gives 5 == 5, so
                // none is added, while "CPU" gives -1 against 2, so one is added. An empty field
                // gives -1 == -1 and gets no colon.
                if (item.Field.LastIndexOf(":") != (item.Field.Length - 1))
                    result += ":";

                switch (item.ID)
                {
                    case InfoPage.IID_PRIVATE:
                        // With hidePrivate set, the value of an IID_PRIVATE row is replaced by "<
                        // private >"; without it, the row prints like any other.
                        if (hidePrivate)
                            result += " < private >\n";
                        else
                            result += " " + item.Value + "\n";
                        break;

                    default:
                        result += " " + item.Value + "\n";
                        break;
                }
            }

            return result;           
        }

        /// <summary>
        /// Lets callers pass a null ProgressBar when no progress display is wanted.
        /// </summary>
        private static void updateReportProgressBar(ProgressBar prog, int percent)
        {
            if (prog != null)
                prog.Value = percent;
        }

        /// <summary>
        /// The flag does two things: it is passed to each page as hidePrivate, and it adds the
        /// debug sections. The local list declared below hides the MyItemList field, so this method
        /// never reads the instance's own list.
        /// </summary>
        public async Task<string> generateReport(bool toAuthor, ProgressBar prog)
        {
            string result = "";

            // screen 1 - system
            ObservableCollection<SampleDataItem> MyItemList = new ObservableCollection<SampleDataItem>();
            updateReportProgressBar(prog, 0);
            // Progress is 100*k/stepCount in integer math. With 8 steps the bar shows 12, 25, 37,
            // 50, 62, 75, 87 and 100 after the sensor page; with 10 steps it stops at 80 there,
            // then 90 and 100 in the misc block.
            int stepCount = toAuthor ? 10 : 8;
            InfoPage_System pageSystem = new InfoPage_System(MyItemList);
            result += "<<< System >>>\n\n" + await pageSystem.reportPage(toAuthor);
            updateReportProgressBar(prog, 100 / stepCount);

            // screen 2 - cpu
            MyItemList.Clear();
            {
                // The braces limit this runtime object to the CPU section.
                var runtime = new CPULoadRuntime();
                InfoPage_CPU pageCpu = new InfoPage_CPU(MyItemList, runtime);
                result += "\n<<< CPU >>>\n\n" + await pageCpu.reportPage(toAuthor);
            }
            updateReportProgressBar(prog, 200 / stepCount);

            // system
            if (toAuthor)
            {
                result += "\n<<< NativeSystemInfo >>>\n\n" + SysInfo.debugDump_GetNativeSystemInfo();
                result += "\n<<< CPUModel >>>\n\n" + await SysInfo.debugDump_GetCPUModel();
            }

            // screen 3 - display
            MyItemList.Clear();
            InfoPage_Display pageDisplay = new InfoPage_Display(MyItemList);
            result += "\n<<< Display >>>\n\n" + await pageDisplay.reportPage(toAuthor);
            updateReportProgressBar(prog, 300 / stepCount);

            // screen 4 - network
            MyItemList.Clear();
            InfoPage_Network pageNetwork = new InfoPage_Network(MyItemList);
            result += "\n<<< Network >>>\n\n" + await pageNetwork.reportPage(toAuthor);
            updateReportProgressBar(prog, 400 / stepCount);

            // screen 5 - battery
            MyItemList.Clear();
            InfoPage_Battery pageBattery = new InfoPage_Battery(MyItemList);
            result += "\n<<< Battery >>>\n\n" + await pageBattery.reportPage(toAuthor);
            updateReportProgressBar(prog, 500 / stepCount);

            // screen 6 - windows
            MyItemList.Clear();
            InfoPage_Windows pageWindows = new InfoPage_Windows(MyItemList);
            result += "\n<<< Windows >>>\n\n" + await pageWindows.reportPage(toAuthor);
            updateReportProgressBar(prog, 600 / stepCount);

            // screen 7 - devices
            MyItemList.Clear();
            InfoPage_Devices pageDevices = new InfoPage_Devices(MyItemList);
            result += "\n<<< Devices >>>\n\n" + await pageDevices.reportPage(toAuthor);
            updateReportProgressBar(prog, 700 / stepCount);

            // screen 8 - sensors
            MyItemList.Clear();
            // Each GetDefault call can return null when the device has no sensor of that kind; the
            // null is handed to InfoPage_Sensors as it is.
            SensorRuntime sensorruntime = new SensorRuntime();
            sensorruntime.acceleroMeter     = Accelerometer.GetDefault();
            sensorruntime.compass           = Compass.GetDefault();
            sensorruntime.gyroMeter         = Gyrometer.GetDefault();
            sensorruntime.inclinoMeter      = Inclinometer.GetDefault();
            sensorruntime.lightSensor       = LightSensor.GetDefault();
            sensorruntime.magnetoMeter      = Magnetometer.GetDefault();
            sensorruntime.orientSensor      = OrientationSensor.GetDefault();
            InfoPage_Sensors pageSensors = new InfoPage_Sensors(MyItemList, sensorruntime);
            result += "\n<<< Sensors >>>\n\n" + await pageSensors.reportPage(toAuthor);
            updateReportProgressBar(prog, 800 / stepCount);

            // system
            if (toAuthor)
            {
                result += "\n<<< NativeSystemInfo >>>\n\n" + SysInfo.debugDump_GetNativeSystemInfo();
                result += "\n<<< CPUModel >>>\n\n" + await SysInfo.debugDump_GetCPUModel();
            }

            // system
            if (toAuthor)
            {
                #pragma warning disable 612, 618
                result += "\n<<< WinDev / CPU >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_CPU();
                result += "\n<<< WinDev / Display >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Display();
                result += "\n<<< WinDev / DDA >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_DDA();
                result += "\n<<< WinDev / Monitor >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Monitor();
                result += "\n<<< WinDev / Net >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Net();
                result += "\n<<< WinDev / Modem >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Modem();
                result += "\n<<< WinDev / Disk >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Disk();
                result += "\n<<< WinDev / HID >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_HID();
                result += "\n<<< WinDev / Keyboard >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Keyboard();
                result += "\n<<< WinDev / Mouse >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Mouse();
                result += "\n<<< WinDev / USBCtrl >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_USBCtrl();
                result += "\n<<< WinDev / USBDev >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_USBDev();
                result += "\n<<< WinDev / Battery >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_Battery();
                result += "\n<<< WinDev / TZ >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_TZ();
                result += "\n<<< WinDev / WPD >>>\n\n" + await SysInfo.debugDump_EnumWinDevices_WPD();
                result += "\n<<< PnP Devices >>>\n\n" + await SysInfo.debugDump_EnumPnPDevices();
            }

            // misc
            if (toAuthor)
            {
                // Sets the 90% step, reached only in the 10-step run.
                updateReportProgressBar(prog, 900 / stepCount);

                result += "\n<<< Misc Debug Info >>>\n\n";

                // Each property below is read in its own try block, so a read that throws drops
                // only that one line and the rest of the report still runs.
                var devInfo = new EasClientDeviceInformation();

                try
                {
                    if (devInfo.SystemManufacturer != null)
                        result += "ecdi.SystemManufacturer: " + devInfo.SystemManufacturer + "\n";
                }
                catch { }

                try
                {
                    if (devInfo.SystemProductName != null)
                        result += "ecdi.SystemProductName: " + devInfo.SystemProductName + "\n";
                }
                catch { }

                try
                {
                    if (devInfo.SystemSku != null)
                        result += "ecdi.SystemSku: " + devInfo.SystemSku + "\n";
                }
                catch { }

                try
                {
                    if (devInfo.FriendlyName != null)
                        result += "ecdi.FriendlyName: " + devInfo.FriendlyName + "\n";
                }
                catch { }

                try
                {
                    if (devInfo.OperatingSystem != null)
                        result += "ecdi.OperatingSystem: " + devInfo.OperatingSystem + "\n";
                }
                catch { }

                try
                {
                    // Unlike the string properties above, Id is written without a null check.
                    result += "ecdi.Id: " + devInfo.Id + "\n";
                }
                catch { }

                result += "HAL CPU Architecture: " + await SysInfo.GetHalProcessorArchitectureAsync() + "\n";

                {
                    // Bounds are in view pixels; RawPixelsPerViewPixel below gives the factor to
                    // physical pixels.
                    Rect bounds = Window.Current.Bounds;
                    result += "Bounds Width: " + bounds.Width + "\n";
                    result += "Bounds Height: " + bounds.Height + "\n";

                    DisplayInformation displayInfo = DisplayInformation.GetForCurrentView();
                    if (displayInfo != null)
                    {
                        result += "Raw Pixels Per View Pixel: " + displayInfo.RawPixelsPerViewPixel + "\n";
                        result += "Logical Dpi: " + displayInfo.LogicalDpi + " dpi\n";
                    }
                }

                result += "PeerFinder DisplayName: " + PeerFinder.DisplayName + "\n";
                result += "UserProfile DisplayName: " + await UserInformation.GetDisplayNameAsync() + "\n";
                result += "App Language: " + CultureInfo.CurrentUICulture.DisplayName + "\n";
                result += "App Country: " + CultureInfo.CurrentCulture.DisplayName + "\n";

                // Environment.TickCount is a signed int of milliseconds that turns negative after
                // about 24.9 days; casting it to uint before dividing keeps it positive up to
                // about 49.7 days, then it wraps to zero.
                result += "UpTime (Environment): " + SysInfo.FormatUpTime((uint)Environment.TickCount / 1000) + "\n";

                try
                {
                    // The 64-bit tick count does not wrap in practice; dividing by 1000 turns
                    // milliseconds into the seconds that FormatUpTime takes.
                    result += "UpTime (GetTickCount64): " + SysInfo.FormatUpTime(SysInfo.GetTickCount64() / 1000ul) + "\n";
                }
                catch { }

                try
                {
                    uint ProductInfo = 0;
                    // The product type is written in hex with an "h" suffix, and only when the
                    // call returns true; otherwise the line is left out.
                    bool ret = SysInfo.GetProductInfo(6, 3, 0, 0, out ProductInfo);
                    if (ret)
                        result += string.Format("GetProductInfo(6,3): {0:X}h", ProductInfo) + "\n";
                }
                catch { }

                try
                {
                    uint ProductInfo = 0;
                    bool ret = SysInfo.GetProductInfo(10, 0, 0, 0, out ProductInfo);
                    if (ret)
                        result += string.Format("GetProductInfo(10,0): {0:X}h", ProductInfo) + "\n";
                }
                catch { }

                try
                {
                    UInt64 ullTotalMemoryInKilobytes = 0;
                    // The value is reported in kilobytes as the call returns it, with no
                    // conversion.
                    var ret = SysInfo.GetPhysicallyInstalledSystemMemory(out ullTotalMemoryInKilobytes);
                    if (ret)
                        result += "GetPhysicallyInstalledSystemMemory: " + ullTotalMemoryInKilobytes + " KB\n";
                }
                catch { }

                // Sets the final 100% step for the 10-step run.
                updateReportProgressBar(prog, 1000 / stepCount);

                // user comment
                result += "\n<<< Comment >>>\n\nEnter your comment here:\n\n";
            }


            return result;
        }

        /// <summary>
        /// Whether a recipient is given chooses the mode: with one, the report has the debug
        /// sections and hidden private values, and the address is filled in; with null, private
        /// values are shown and the compose window opens with no address.
        /// </summary>
        public static async Task sendReportInEmail(string recip, string subj, ProgressBar prog)
        {
            // The page is made with a null list, which works only because generateReport builds
            // and uses its own local list.
            InfoPage page = new InfoPage(null);
            if (page != null)
            {
                string report = await page.generateReport((recip != null), prog);

                EmailMessage emailMessage = new EmailMessage();

                if (recip != null)
                    emailMessage.To.Add(new EmailRecipient(recip));

                emailMessage.Subject = subj;
                // The body gets the report with plain "\n" line ends and no subject line.
                emailMessage.Body = report;

                // The attachment copy starts with the subject and uses CRLF line ends. Replace
                // runs after the subject is added, so line breaks inside the subject are converted
                // too.
                report = subj + "\n\n" + report;
                report = report.Replace("\n", "\r\n");
                // Encoding as UTF-16LE keeps any non-ASCII characters in device names or culture
                // names intact in report.txt.
                var dataBuffer = CryptographicBuffer.ConvertStringToBinary(report, BinaryStringEncoding.Utf16LE);

                var memStream = new InMemoryRandomAccessStream();
                await memStream.WriteAsync(dataBuffer);

                // The attachment is read from this in-memory stream, so the stream holds the whole
                // report.
                var streamReference = RandomAccessStreamReference.CreateFromStream(memStream);
                emailMessage.Attachments.Add(new EmailAttachment("report.txt", streamReference));

                // Opens the mail client's compose window; the user still has to send the message.
                await EmailManager.ShowComposeNewEmailAsync(emailMessage);
            }
        }
    }
}
