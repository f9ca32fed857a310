/*
 * Each test sets up the phone's state through the static members the app reads (identity, battery,
 * network profiles, sensors, cameras, PnP objects), starts the app with Phone.Start, and checks
 * the lines of one pivot page as "Field: Value" strings. Pages are chosen by pivot index in the
 * order of the page's list views: 0 System, 1 CPU, 2 Display, 3 Network, 4 Battery, 5 Windows, 6
 * Devices, 7 Sensors, 8 About. DispatcherTimer.Elapse runs the timed refresh of live values. Taps
 * are checked through Launcher.LaunchedUris and EmailManager.ComposedMessages, and the Single()
 * calls on those lists expect them to hold only the current test's entries.
 */
extern alias phone;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AIDA64;
using Windows.ApplicationModel.Email;
using Windows.Devices.Enumeration;
using Windows.Devices.Enumeration.Pnp;
using Windows.Devices.Sensors;
using Windows.Media.Capture;
using Windows.Media.Devices;
using Windows.Media.MediaProperties;
using Windows.Networking;
using Windows.Networking.Connectivity;
using Windows.Phone.Devices.Power;
using Windows.Phone.System.Power;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Storage;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;
using Panel = Windows.Devices.Enumeration.Panel;

namespace AIDA64.Tests
{
    /// <summary>Each job of the app, as the phone starts it and a user uses it.</summary>
    public class JobTests
    {
        /// <summary>
        /// Adds one connected Wi-Fi network whose profile and IPv4 host name share a single
        /// adapter, so the Network page can list the address under that profile. Call it after
        /// Phone.Reset or a phone preset, and before Phone.Start.
        /// </summary>
        private static void WiFi(string ip)
        {
            // 71 is the interface type that the Network page is expected to show as "IANA
            // Interface Type: 802.11".
            NetworkAdapter wlan = Phone.Adapter(71, 72200000);
            var profile = new ConnectionProfile
            {
                ProfileName = "Home", IsWlanConnectionProfile = true, NetworkAdapter = wlan, SignalBars = 4,
                NetworkConnectivityLevel = NetworkConnectivityLevel.InternetAccess,
                WlanConnectionProfileDetails = new WlanConnectionProfileDetails { ConnectedSsid = "Home" }, NetworkNames = { "Home" },
            };
            NetworkInformation.ConnectionProfiles.Add(profile);
            // The host name points at the same adapter object as the profile; that shared adapter
            // is what ties the IPv4 address to the Wi-Fi profile.
            NetworkInformation.HostNames.Add(new HostName { DisplayName = ip, Type = HostNameType.Ipv4, IPInformation = new IPInformation { NetworkAdapter = wlan } });
        }

        [Fact]
        public void Launch_ShowsTheWindowAndFillsTheSystemPage()
        {
            Phone.Lumia930();

            Page page = Phone.Start();

            // App.OnLaunched ends with Window.Current.Activate, so the window is expected to be
            // visible once the first page is up.
            Assert.True(Window.Current.Visible);
            Assert.IsType<PivotPage>(page);
            Assert.Contains("Device Model: Nokia Lumia 930", page.Lines(0));
        }

        [Fact]
        public void SystemPage_ShowsTheDeviceFromTheTableAndThePhone()
        {
            // The manufacturer is given in upper case here, and the page is still expected to show
            // "Microsoft" and the model name from the device table, not the raw value.
            Phone.Identity("NOKIA", "RM-1104_1025");
            EasClientDeviceInformation.Default.SystemSku = "RM-1104 EU";
            EasClientDeviceInformation.Default.SystemFirmwareVersion = "01078.00053.16236.35011";
            MemoryManager.AppMemoryUsageLimit = 1536UL * 1024 * 1024;
            // The first PnP object's manufacturer is expected only on the "Root Device
            // Manufacturer" line; the top line still comes from the table.
            PnpObject.Objects[0].Properties = new Dictionary<string, object> { { "System.Devices.Manufacturer", "Microsoft Mobile" }, { "System.Devices.ModelName", "Lumia 950" } };
            string sd = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AIDA64.Tests", "SD")).FullName;
            // A real temporary directory serves as the SD card, so the free space line gets a real
            // drive value; only its form, "... MB", is checked.
            KnownFolders.RemovableDevices.Folders.Add(new StorageFolder(sd));

            List<string> lines = Phone.Start().Lines(0);

            // Bytes to MB in float: a 32 GB volume of 34,359,738,368 bytes gives 32768 MB. The
            // test computes it the same way so that rounding agrees with the page.
            long capacity = (long)Math.Round(new DriveInfo(ApplicationData.Current.LocalFolder.Path).TotalSize / (1024.0f * 1024.0f));
            Assert.Equal(new[] { "Device Model: Microsoft Lumia 950", "Device Type: Phone", "Manufacturer: Microsoft", "Product Name: RM-1104_1025", "SKU: RM-1104 EU", "Device Name: My phone" }, lines.Take(6));
            Assert.Contains("Firmware Version: 01078.00053.16236.35011", lines);
            Assert.Contains("Root Device Manufacturer: Microsoft Mobile", lines);
            Assert.Contains("Installed RAM: 3 GB LPDDR3", lines);
            Assert.Contains("Internal Storage Capacity: " + capacity + " MB", lines);
            Assert.Contains(lines, l => l.StartsWith("External Storage Free Space: ") && l.EndsWith(" MB"));

            // Turkish casing maps "i" to a dotted capital I, so a culture-sensitive comparison of
            // "Nokia" against the table could fail; the lookup is expected to match anyway.
            Phone.Identity("Nokia", "RM-1089_1");   // a Lumia 535 on a phone set to Turkish
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            Assert.Equal(new[] { "Device Model: Microsoft Lumia 535", "Device Type: Phone", "Manufacturer: Microsoft" }, Phone.Start().Lines(0).Take(3));
        }

        [Fact]
        public void CpuPage_ShowsTheSoCOfTheDeviceTable()
        {
            Phone.Lumia930();

            // Show selects the pivot item and returns its lines; Lines only reads them.
            List<string> lines = Phone.Start().Show(1);

            Assert.Equal("SoC Model: Qualcomm Snapdragon 800 (MSM8974AA)", lines[0]);
            Assert.Contains("Core Architecture: Qualcomm Krait 400", lines);
            Assert.Contains("Manufacturing Process: 28 nm", lines);
            // Either field name is accepted, as long as the count equals the process's processor
            // count.
            Assert.Contains(lines, l => l.EndsWith(": " + Environment.ProcessorCount) && (l.StartsWith("CPU Cores") || l.StartsWith("Logical Processors")));
            Assert.Contains("CPU Clock: 2200 MHz", lines);
        }

        [Fact]
        public void DisplayPage_ShowsTheScreenAndTheGpu()
        {
            Phone.Lumia930();

            List<string> lines = Phone.Start().Show(2);

            // The diagonal follows from the size: the square root of 62² + 111² = 16165 is about
            // 127.1 mm, which is 5.0 inches.
            Assert.Equal(new[] { "Screen Resolution: 1080 x 1920", "Technology: AMOLED", "Screen Size: 62 mm x 111 mm", "Screen Diagonal: 5 inches", "Pixel Density: 441 dpi", "xdpi / ydpi: 441 / 441 dpi" }, lines.Take(6));
            Assert.Contains("GPU Model: Qualcomm Adreno 330", lines);
            Assert.Contains("GPU Vendor ID: 4D4F5451h (Qualcomm)", lines);
            Assert.Contains("GPU Device ID: 3300h", lines);
            Assert.Equal("Default Orientation: Portrait", lines.Last());
        }

        [Fact]
        public void NetworkPage_GroupsTheProfilesAndRefreshesWhenTheNetworkChanges()
        {
            Phone.Reset();
            WiFi("192.168.1.5");
            Page page = Phone.Start();

            List<string> lines = page.Show(3);

            // Only one profile was added, so every item on the page is in the "Wi-Fi" group.
            Assert.Equal(new[] { "Wi-Fi" }, page.Items(3).Select(i => i.Group).Distinct());
            Assert.Contains("Connectivity Level: InternetAccess", lines);
            // Four signal bars are expected to read as 80 %.
            Assert.Contains("Signal Strength: 80 %", lines);
            Assert.Contains("IANA Interface Type: 802.11", lines);
            Assert.Contains("IPv4 Address: 192.168.1.5", lines);
            Assert.Contains("SSID: Home", lines);

            // This tick comes before the change, so the change itself is what the next tick has to
            // pick up.
            DispatcherTimer.Elapse();
            NetworkInformation.ConnectionProfiles[0].NetworkConnectivityLevel = NetworkConnectivityLevel.None;   // out of range: the Wi-Fi profile stays
            NetworkInformation.ChangeNetworkStatus();
            DispatcherTimer.Elapse();

            // With no connected network, the page shows one line with an empty value, so the line
            // ends in ": ".
            Assert.Equal(new[] { "No networks found.: " }, page.Lines(3));
        }

        [Fact]
        public void BatteryPage_ShowsTheBatteryAndUpdatesItEverySecondWhileShown()
        {
            Phone.Lumia930();
            Page page = Phone.Start();

            Assert.Equal(new[] { "Level: 80 %", "Status: Discharging", "Remaining Battery Time: 2 hours, 5 min", "Power Saving Mode: Off", "Technology: Li-Ion", "Capacity: 2420 mAh" }, page.Show(4));

            Battery.Default.RemainingChargePercent = 100;
            // TimeSpan.MaxValue is the value the battery gives while it is on the charger; at 100
            // % that is expected to read "Full" with no remaining time.
            Battery.Default.RemainingDischargeTime = TimeSpan.MaxValue;
            PowerManager.PowerSavingMode = PowerSavingMode.On;
            DispatcherTimer.Elapse();

            Assert.Equal(new[] { "Level: 100 %", "Status: Full", "Remaining Battery Time: N/A", "Power Saving Mode: On" }, page.Lines(4).Take(4));

            // Once the window is hidden, ticks no longer refresh the page, so the 99 % set next
            // must not appear.
            Window.Current.Hide();
            Battery.Default.RemainingChargePercent = 99;
            DispatcherTimer.Elapse();

            Assert.Equal("Level: 100 %", page.Lines(4)[0]);
        }

        [Fact]
        public void WindowsPage_ShowsTheSystemAndUpdatesTheUpTime()
        {
            Phone.Lumia930();
            // Three root drivers from Microsoft, one of them with an older version. The page is
            // expected to show 6.3.9651.0 as the Windows version, not the USB driver's 6.3.9600.0.
            foreach (string driver in new[] { "ACPI", "USB", "WDF" })
                PnpObject.Objects.Add(new PnpObject
                {
                    Type = PnpObjectType.Device, Id = @"ROOT\" + driver,
                    Properties = new Dictionary<string, object> { { "System.Devices.ContainerId", Phone.RootContainer }, { SysInfo.PnPDriverProviderKey, "Microsoft" }, { SysInfo.PnPDriverVersionKey, driver == "USB" ? "6.3.9600.0" : "6.3.9651.0" } },
                });
            Page page = Phone.Start();

            List<string> lines = page.Show(5);
            string upTime = lines[3];
            // The uptime is shown to the second, so waiting just over a second makes sure that the
            // next tick writes a different value.
            Thread.Sleep(1100);
            DispatcherTimer.Elapse();

            Assert.Equal(new[] { "Operating System: Windows Phone 8.1", "Windows Version: 6.3.9651.0", "App Memory Usage Limit: 900 MB" }, lines.Take(3));
            Assert.Matches(@"^UpTime: (\d+ days?, )?\d\d:\d\d:\d\d$", upTime);
            Assert.NotEqual(upTime, page.Lines(5)[3]);

            // Under Turkish culture, the operating system line is expected to stay the same.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
            Assert.Equal("Operating System: Windows Phone 8.1", Phone.Start().Show(5)[0]);
        }

        [Fact]
        public void DevicesPage_ShowsTheCamerasAndStorageDevices()
        {
            Phone.Lumia930();
            // This GUID as interface class, with its panel at the back, is what makes the Devices
            // page list a "Back Camera" group for this device.
            DeviceInformation.Devices.Add(new DeviceInformation
            {
                Id = "back", EnclosureLocation = new EnclosureLocation { Panel = Panel.Back },
                Properties = new Dictionary<string, object> { { "System.Devices.InterfaceClassGuid", "{E5323777-F976-4F5B-9B55-B94699C46E44}" }, { "System.Devices.InterfaceEnabled", true } },
            });
            var camera = new VideoDeviceController { PowerlineFrequency = PowerlineFrequency.Frequency60Hz };
            camera.MediaStreamProperties[MediaStreamType.Photo] = new List<IMediaEncodingProperties> { new VideoEncodingProperties { Width = 5376, Height = 3024 } };
            // 30000 / 1001 = 29.970029..., which the page is expected to show with five decimals
            // as 29.97003 fps.
            camera.MediaStreamProperties[MediaStreamType.VideoRecord] = new List<IMediaEncodingProperties> { new VideoEncodingProperties { Width = 1920, Height = 1080, FrameRate = new MediaRatio { Numerator = 30000, Denominator = 1001 } } };
            camera.FlashControl = new FlashControl { Supported = true };
            camera.ExposureControl = new ExposureControl { Supported = true, Min = TimeSpan.FromTicks(1250), Max = TimeSpan.FromSeconds(4) };
            camera.SceneModeControl.SupportedModes.AddRange(new[] { CaptureSceneMode.Auto, CaptureSceneMode.Night });
            MediaCapture.VideoDevices["back"] = camera;
            // The disk interface's instance ID matches the PnP object's ID below. That match is
            // how the "eMMC" name and its hardware ID reach the "Storage Devices" group.
            DeviceInformation.Devices.Add(new DeviceInformation
            {
                Id = "disk", Properties = new Dictionary<string, object> { { "System.Devices.InterfaceClassGuid", SysInfo.GUID_DEVINTERFACE_DISK }, { "System.Devices.InterfaceEnabled", true }, { "System.Devices.DeviceInstanceId", @"STORAGE\DISK\0" } },
            });
            PnpObject.Objects.Add(new PnpObject
            {
                Type = PnpObjectType.Device, Id = @"STORAGE\DISK\0",
                Properties = new Dictionary<string, object> { { "System.Devices.DeviceInstanceId", @"STORAGE\DISK\0" }, { "System.ItemNameDisplay", "eMMC" }, { "System.Devices.HardwareIds", new[] { @"SD\VID_11" } } },
            });

            Page page = Phone.Start();
            List<string> lines = page.Show(6);

            Assert.Equal(new[] { "Back Camera", "Storage Devices" }, page.Items(6).Select(i => i.Group).Distinct());
            // Megapixels are width times height over a million, with one decimal: 5376 × 3024 =
            // 16,257,024 gives 16.3 MP, and 3840 × 2160 = 8,294,400 gives 8.3 MP.
            Assert.Equal(new[] { "Resolution: 16.3 MP (5376 x 3024)", "Video Resolution: 8.3 MP (3840 x 2160)", "Video Speed: 29.97003 fps", "Zoom: Not Supported", "Focus Control: Not Supported" }, lines.Take(5));
            Assert.Contains("Flash: Supported", lines);
            Assert.Contains("Scene Modes: Auto, Night", lines);
            Assert.Contains("ISO Control: Not Supported", lines);
            Assert.Contains("Power Line Frequency: 60 Hz", lines);
            Assert.Equal("eMMC: SD\\VID_11", lines.Last());

            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // A tick is 100 ns, so 1250 ticks are 0.000125 s. The point is expected even under
            // German culture, whose decimal sign is a comma.
            Assert.Contains("Min / Max Exposure Time: 0.000125 / 4 sec", Phone.Start().Show(6));
        }

        [Fact]
        public void SensorsPage_ShowsTheReadingsAndFollowsTheirChanges()
        {
            Phone.Reset();
            Accelerometer.Default = new Accelerometer { MinimumReportInterval = 16, Reading = new AccelerometerReading { AccelerationZ = -1 } };
            LightSensor.Default = new LightSensor { MinimumReportInterval = 250, Reading = new LightSensorReading { IlluminanceInLux = 120 } };
            Page page = Phone.Start();

            Assert.Equal(new[] { "Accelerometer: X: 0.00 g, Y: 0.00 g, Z: -1.00 g", "Light Sensor: 120.0 lux" }, page.Show(7));
            // With a minimum of 16 ms the sensor is expected to run at 100 ms, and with a minimum
            // of 250 ms at 250 ms. So the interval is expected to be 100 ms unless the sensor's
            // minimum is higher.
            Assert.Equal(100u, Accelerometer.Default.ReportInterval);
            Assert.Equal(250u, LightSensor.Default.ReportInterval);

            DispatcherTimer.Elapse();
            // A reading reported after a tick is expected to show up on the page at once,
            // formatted to two decimals.
            Accelerometer.Default.ReportReading(new AccelerometerReading { AccelerationX = 0.5, AccelerationZ = -0.87 });

            Assert.Equal("Accelerometer: X: 0.50 g, Y: 0.00 g, Z: -0.87 g", page.Lines(7)[0]);
        }

        [Fact]
        public void AboutPage_TapsOpenTheWebSiteTheSupportPageAndTheReportToTheAuthor()
        {
            Phone.Lumia930();
            Page page = Phone.Start();
            page.Show(8);
            // The About list view is taken from the ninth pivot item, so that taps can be made on
            // its own items.
            var about = (ListView)((PivotItem)page.Pivot().Items[8]).Content;

            Assert.Equal("AIDA64 for WP: Version 1.0", page.Lines(8)[0]);
            // Items 0, 1 and 3 are expected to open the website, open the forums, and compose a
            // mail to the author; item 2 is not tapped.
            about.Tap(page.Items(8)[0]);
            about.Tap(page.Items(8)[1]);
            about.Tap(page.Items(8)[3]);

            Assert.Equal(new[] { "http://www.aida64.com/goto/?p=mainpage", "http://forums.aida64.com/" }, Launcher.LaunchedUris.Select(u => u.ToString()));
            Assert.Equal("report@aida64.com", EmailManager.ComposedMessages.Single().To.Single().Address);
        }

        [Fact]
        public void Report_IsMailedWithoutRecipientAsBodyAndUtf16Attachment()
        {
            Phone.Lumia930();
            WiFi("192.168.1.5");
            Accelerometer.Default = new Accelerometer { Reading = new AccelerometerReading { AccelerationZ = -1 } };
            Page page = Phone.Start();
            page.Show(7);
            DispatcherTimer.Elapse();

            // The report is expected to be composed without any recipient. A reading reported
            // after the tap must not change the Sensors page, as the last check shows.
            page.Button("report").Tap();
            Accelerometer.Default.ReportReading(new AccelerometerReading { AccelerationX = 1 });

            EmailMessage mail = EmailManager.ComposedMessages.Single();
            Assert.Empty(mail.To);
            Assert.Equal("AIDA64 for WP v1.0 Report", mail.Subject);
            Assert.StartsWith("<<< System >>>\n\nDevice Model: Nokia Lumia 930\n", mail.Body);
            foreach (string section in new[] { "CPU", "Display", "Network", "Battery", "Windows", "Devices", "Sensors" })
                Assert.Contains("\n<<< " + section + " >>>\n\n", mail.Body);
            Assert.Contains("IPv4 Address: 192.168.1.5\n", mail.Body);
            Assert.DoesNotContain("<<< Misc Debug Info >>>", mail.Body);
            Assert.Equal("report.txt", mail.Attachments.Single().FileName);
            // The attachment is expected to be UTF-16 little-endian bytes of the subject, a blank
            // line and the body, with each "\n" written as "\r\n".
            Assert.Equal(Encoding.Unicode.GetBytes((mail.Subject + "\n\n" + mail.Body).Replace("\n", "\r\n")), Phone.Attachment(mail));
            // After the report is sent, the pivot is expected to be enabled again, the report
            // overlay hidden and its progress bar at 100.
            Assert.True(page.Pivot().IsEnabled);
            Assert.Equal(Visibility.Collapsed, ((Border)page.FindName("Border_Report")).Visibility);
            Assert.Equal(100, ((ProgressBar)page.FindName("ProgressBar_Report")).Value);
            Assert.Equal("Accelerometer: X: 0.00 g, Y: 0.00 g, Z: -1.00 g", page.Lines(7)[0]);
        }

        [Fact]
        public void SendToAuthor_MailsTheReportWithPrivateValuesHiddenAndDebugSections()
        {
            Phone.Lumia930();
            WiFi("192.168.1.5");
            Page page = Phone.Start();

            page.Button("send to author").Tap();

            EmailMessage mail = EmailManager.ComposedMessages.Single();
            Assert.Equal("report@aida64.com", mail.To.Single().Address);
            // For the author, the IP address and the SSID are expected to be replaced by "<
            // private >".
            Assert.Contains("IPv4 Address: < private >\nSSID: < private >\n", mail.Body);
            Assert.DoesNotContain("192.168.1.5", mail.Body);
            // In this setup the profile name and the network name are both "Home", the same as the
            // SSID, so no line may end with that value.
            Assert.DoesNotContain(": Home\n", mail.Body);   // the Wi-Fi's profile and network names are its SSID
            foreach (string section in new[] { "NativeSystemInfo", "CPUModel", "WinDev / CPU", "WinDev / Disk", "WinDev / USBDev", "PnP Devices", "Misc Debug Info", "Comment" })
                Assert.Contains("\n<<< " + section + " >>>\n\n", mail.Body);
            // Debug sections are expected to print raw device values such as the product name
            // under "ecdi." names.
            Assert.Contains("ecdi.SystemProductName: RM-1045_1012\n", mail.Body);
            Assert.EndsWith("Enter your comment here:\n\n", mail.Body);
        }

        [Fact]
        public void Support_OpensTheTechSupportPage()
        {
            Phone.Lumia930();
            Page page = Phone.Start();

            // The support button is expected to open the same forum address as the About page's
            // support item.
            page.Button("support").Tap();

            Assert.Equal("http://forums.aida64.com/", Launcher.LaunchedUris.Single().ToString());
        }
    }
}
