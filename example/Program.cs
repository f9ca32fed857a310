// The phone's part: a sample phone (a Nokia Lumia 930) described on the stand-in for Windows Phone,
// the app started on it as the phone starts it, and a user walking through it.
extern alias phone;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AIDA64;
using AIDA64.Data;
using D3DDetect;
using Windows.ApplicationModel.Email;
using Windows.Devices.Enumeration;
using Panel = Windows.Devices.Enumeration.Panel;
using Registry = phone::Microsoft.Win32.Registry;
using Windows.Devices.Enumeration.Pnp;
using Windows.Devices.Sensors;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Media.Capture;
using Windows.Media.Devices;
using Windows.Media.MediaProperties;
using Windows.Networking;
using Windows.Networking.Connectivity;
using Windows.Phone.Devices.Power;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

static class Program
{
    static void Main()
    {
        // DescribePhone runs before Application.Start, so the registry values, sensor defaults,
        // network profiles and device lists it fills are in place when the app first reads them.
        DescribePhone();

        // Windows Phone starts the app
        Application.Start(p => new App());
        // App.OnLaunched puts a Frame into Window.Current.Content and navigates it to PivotPage,
        // so the frame's Content is the page; if either object is of another type, the cast throws
        // InvalidCastException.
        var page = (Page)((Frame)Window.Current.Content).Content;
        // FindName returns null when no element is named "pivot"; the cast then yields null and
        // the loop below fails on pivot.Items.
        var pivot = (Pivot)page.FindName("pivot");

        // the user walks through the pivot pages
        for (int i = 0; i < pivot.Items.Count; i++)
        {
            // Every item is selected before it is printed, in index order, so each page has been
            // shown once before the later steps return to it.
            pivot.Select(i);
            Print(pivot, i);
        }

        // a second passes on the battery and windows pages, after the battery ran down a little
        Battery.Default.RemainingChargePercent = 77;
        // Both battery values drop from the ones DescribePhone set (78 % and 545 minutes). Through
        // FormatBatteryTime, 545 min = 32700 s reads "9 hours, 5 min" and 530 min = 31800 s reads
        // "8 hours, 50 min".
        Battery.Default.RemainingDischargeTime = TimeSpan.FromMinutes(530);
        // Select comes before Elapse and Elapse before Print, so the printed lines are the ones
        // present after the tick on the page being shown.
        pivot.Select(4);
        DispatcherTimer.Elapse();
        Print(pivot, 4);
        pivot.Select(5);
        // Thread.Sleep blocks for at least a real second, so any clock-based value read at the
        // next tick is at least a second later than at the first pass over this page.
        Thread.Sleep(1000);
        DispatcherTimer.Elapse();
        Print(pivot, 5);

        // the network page listens while shown: the cellular connection goes away
        pivot.Select(3);
        // This tick happens while both profiles are still present; the removal and its notice come
        // only after it.
        DispatcherTimer.Elapse();
        // Index 1 is the cellular profile because DescribePhone adds the Wi-Fi profile first and
        // the cellular one second; the host name bound to the cellular adapter stays in
        // NetworkInformation.HostNames.
        NetworkInformation.ConnectionProfiles.RemoveAt(1);
        // The status change is raised after the list has changed, so a handler that reads
        // ConnectionProfiles sees only the Wi-Fi profile.
        NetworkInformation.ChangeNetworkStatus();
        DispatcherTimer.Elapse();
        Print(pivot, 3);

        // the sensors page listens while shown: the phone is tilted
        pivot.Select(7);
        DispatcherTimer.Elapse();
        // Through FormatAccelerometerReading this reads "X: 0.71 g, Y: -0.70 g, Z: 0.05 g",
        // replacing the resting reading DescribePhone set (Z = -1.0).
        Accelerometer.Default.ReportReading(new AccelerometerReading { AccelerationX = 0.71, AccelerationY = -0.70, AccelerationZ = 0.05 });
        // Through FormatInclinometerReading this reads "Pitch: 3.5°, Roll: 45.0°, Yaw: 180.0°".
        Inclinometer.Default.ReportReading(new InclinometerReading { PitchDegrees = 3.5f, RollDegrees = 45f, YawDegrees = 180f });
        Print(pivot, 7);

        // the user taps the About items, then the app bar buttons
        pivot.Select(8);
        // Item 8 must be a PivotItem whose Content is a ListView, or the casts throw.
        var about = (ListView)((PivotItem)pivot.Items[8]).Content;
        // ToList copies the items before the first tap, so taps that change ItemsSource cannot
        // break the enumeration; Cast throws if any item is not a SampleDataItem.
        foreach (SampleDataItem item in ((IEnumerable)about.ItemsSource).Cast<SampleDataItem>().ToList())
            about.Tap(item);
        // BottomAppBar must be a CommandBar; primary buttons are tapped before secondary ones, and
        // Cast throws on any command that is not an AppBarButton.
        var bar = (CommandBar)page.BottomAppBar;
        foreach (AppBarButton button in bar.PrimaryCommands.Concat(bar.SecondaryCommands).Cast<AppBarButton>())
            button.Tap();

        // Records each recipient whose body has already been printed.
        var shown = new HashSet<string>();
        foreach (EmailMessage message in EmailManager.ComposedMessages)
        {
            // Each composed message is expected to carry an attachment at index 0 whose stream is
            // an InMemoryRandomAccessStream; .Result blocks until OpenReadAsync completes, and
            // Size gives the byte count printed below.
            var attachment = (InMemoryRandomAccessStream)message.Attachments[0].Data.OpenReadAsync().Result;
            // Messages with no recipient print "(none)" and share that key in the shown set.
            string to = message.To.Count > 0 ? message.To[0].Address : "(none)";
            Console.WriteLine("\n##### E-mail to: " + to);
            Console.WriteLine("Subject: " + message.Subject);
            Console.WriteLine("Attachment: " + message.Attachments[0].FileName + ", " + attachment.Size + " bytes");
            // HashSet.Add returns true only the first time a recipient is added, so the first mail
            // to an address prints its body and later ones print the placeholder.
            Console.WriteLine(shown.Add(to) ? message.Body : "(body as in the e-mail above to the same recipient)");
        }
        // The launched URIs are printed after all mails, in the order LaunchedUris enumerates
        // them.
        foreach (Uri uri in Launcher.LaunchedUris)
            Console.WriteLine("Launched: " + uri);
    }

    /// <summary>
    /// Prints one pivot page: its header, then each SampleDataItem of the page's ListView in
    /// ItemsSource order, with a group heading wherever the group changes.
    /// </summary>
    static void Print(Pivot pivot, int index)
    {
        var item = (PivotItem)pivot.Items[index];
        Console.WriteLine("\n===== " + item.Header);
        string group = null;
        // Content must be a ListView whose ItemsSource holds only SampleDataItem objects, or the
        // casts throw.
        foreach (SampleDataItem line in ((IEnumerable)((ListView)item.Content).ItemsSource).Cast<SampleDataItem>())
        {
            // The assignment inside the condition runs only when the group differs, and a heading
            // prints only for a non-null new group. Example: groups A, A, null, B print [A] once,
            // nothing for the null line, then [B]; an A after a null line prints [A] again.
            if (line.Group != group && (group = line.Group) != null) Console.WriteLine("  [" + group + "]");
            Console.WriteLine("    " + line.Field + ": " + line.Value);
        }
    }

    // A Nokia Lumia 930 (RM-1045) on Windows Phone 8.1
    static void DescribePhone()
    {
        // The Id is a fixed GUID, so the same device identity appears on every run.
        EasClientDeviceInformation.Default = new EasClientDeviceInformation
        {
            Id = new Guid("5f0c3b2e-4a7d-4e21-9c3a-0b1d2e3f4a5b"), FriendlyName = "Lumia 930", OperatingSystem = "WindowsPhone",
            SystemManufacturer = "NOKIA", SystemProductName = "RM-1045_1012", SystemSku = "RM-1045_1012",
            SystemHardwareVersion = "1.0.0.0", SystemFirmwareVersion = "02540.00019.15235.37007",
        };
        // Starting battery state; Main lowers both values later and prints the battery page again.
        Battery.Default = new Battery { RemainingChargePercent = 78, RemainingDischargeTime = TimeSpan.FromMinutes(545) };
        // The limit is in bytes: 900 × 1024 × 1024 = 943,718,400; the UL suffix makes the whole
        // product a ulong.
        MemoryManager.AppMemoryUsageLimit = 900UL * 1024 * 1024;
        // Bounds are in view pixels; with RawPixelsPerViewPixel 3.0 below they stand for 1080 ×
        // 1920 raw pixels, and LogicalDpi 288 is the 96 DPI baseline times the same factor of 3.
        Window.Current.Bounds = new Rect(0, 0, 360, 640);
        DisplayInformation.Default = new DisplayInformation { RawPixelsPerViewPixel = 3.0, RawDpiX = 440.5f, RawDpiY = 440.5f, LogicalDpi = 288f, NativeOrientation = DisplayOrientations.Portrait };
        // SharedSysMem is 1024³ = 1,073,741,824 bytes; the L suffix keeps the product a long.
        DetectD3DInfo.Default = new DetectD3DInfo { DeviceDesc = "Qualcomm Adreno 330", VendorID = 0x4D4F5451, DeviceID = 0x3300, SharedSysMem = 1024L * 1024 * 1024 };

        // the CPU, as Windows keeps it in the registry (Krait 400: MIDR 512F06F1)
        Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\PROCESSOR_IDENTIFIER").SetValue(null, "Qualcomm MSM8974");
        Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\PROCESSOR_IDENTIFIER").SetValue("~MHz", 2265);
        // The L suffix stores the value as a long; GetNativeCPUPart accepts only a long, so a
        // boxed int here would make it return -1. From this value it returns (0x512F06F1 >> 4) &
        // 0xFFF = 0x06F.
        Registry.LocalMachine.CreateSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0").SetValue("CP 4000", 0x512F06F1L);

        // sensors
        Accelerometer.Default = new Accelerometer { MinimumReportInterval = 16, Reading = new AccelerometerReading { AccelerationZ = -1.0 } };
        // Both headings are set, so FormatCompassReading adds the true-north part: "312.4°
        // (magnetic north), 316.9° (true north)".
        Compass.Default = new Compass { MinimumReportInterval = 16, Reading = new CompassReading { HeadingMagneticNorth = 312.4, HeadingTrueNorth = 316.9 } };
        Gyrometer.Default = new Gyrometer { MinimumReportInterval = 16, Reading = new GyrometerReading { AngularVelocityX = 0.2, AngularVelocityY = -0.1 } };
        Inclinometer.Default = new Inclinometer { MinimumReportInterval = 16, Reading = new InclinometerReading { PitchDegrees = 2f, RollDegrees = -1f, YawDegrees = 312f } };
        // The light sensor reports at most every 200 ms, slower than the 16 ms of the other
        // sensors.
        LightSensor.Default = new LightSensor { MinimumReportInterval = 200, Reading = new LightSensorReading { IlluminanceInLux = 320f } };
        Magnetometer.Default = new Magnetometer { MinimumReportInterval = 16, Reading = new MagnetometerReading { MagneticFieldX = 12.5f, MagneticFieldY = -30.1f, MagneticFieldZ = 41f } };
        // Only W is set, which gives the identity quaternion (no rotation);
        // FormatOrientSensorReading prints it as "W: 1.000, X: 0.000, Y: 0.000, Z: 0.000".
        OrientationSensor.Default = new OrientationSensor { MinimumReportInterval = 16, Reading = new OrientationSensorReading { Quaternion = new SensorQuaternion { W = 1f } } };

        // Wi-Fi and cellular
        var wlan = new NetworkAdapter { NetworkAdapterId = Guid.NewGuid(), IanaInterfaceType = 71, InboundMaxBitsPerSecond = 72200000, OutboundMaxBitsPerSecond = 72200000 };
        var wwan = new NetworkAdapter { NetworkAdapterId = Guid.NewGuid(), IanaInterfaceType = 243, InboundMaxBitsPerSecond = 150000000, OutboundMaxBitsPerSecond = 50000000 };
        var wifi = new ConnectionProfile
        {
            ProfileName = "HomeNet", IsWlanConnectionProfile = true, NetworkAdapter = wlan, SignalBars = 4,
            NetworkConnectivityLevel = NetworkConnectivityLevel.InternetAccess, DomainConnectivityLevel = DomainConnectivityLevel.None,
            NetworkSecuritySettings = new NetworkSecuritySettings { NetworkAuthenticationType = NetworkAuthenticationType.RsnaPsk, NetworkEncryptionType = NetworkEncryptionType.Ccmp },
            WlanConnectionProfileDetails = new WlanConnectionProfileDetails { ConnectedSsid = "HomeNet" },
        };
        wifi.NetworkNames.Add("HomeNet");
        var cellular = new ConnectionProfile
        {
            ProfileName = "Vodafone", IsWwanConnectionProfile = true, NetworkAdapter = wwan, SignalBars = 3,
            NetworkConnectivityLevel = NetworkConnectivityLevel.InternetAccess,
            WwanConnectionProfileDetails = new WwanConnectionProfileDetails { HomeProviderId = "26202", AccessPointName = "web.vodafone.de", NetworkRegistrationState = WwanNetworkRegistrationState.Home, CurrentDataClass = WwanDataClass.LteAdvanced },
        };
        cellular.NetworkNames.Add("Vodafone.de");
        // The Wi-Fi profile goes first; Main's RemoveAt(1) depends on this order.
        NetworkInformation.ConnectionProfiles.AddRange(new[] { wifi, cellular });
        // Two addresses belong to the Wi-Fi adapter and one to the cellular adapter, linked
        // through IPInformation.NetworkAdapter.
        NetworkInformation.HostNames.Add(new HostName { DisplayName = "192.168.1.23", Type = HostNameType.Ipv4, IPInformation = new IPInformation { NetworkAdapter = wlan } });
        NetworkInformation.HostNames.Add(new HostName { DisplayName = "fe80::1c2b:3a4d:5e6f:7081", Type = HostNameType.Ipv6, IPInformation = new IPInformation { NetworkAdapter = wlan } });
        NetworkInformation.HostNames.Add(new HostName { DisplayName = "10.64.12.7", Type = HostNameType.Ipv4, IPInformation = new IPInformation { NetworkAdapter = wwan } });

        // cameras: 20 MP back camera, 1.2 MP front camera
        AddCamera(Panel.Back, @"\\?\DISPLAY#QCOM_AVS#back", 5376, 3744, 1920, 1080, 30, true);
        AddCamera(Panel.Front, @"\\?\DISPLAY#QCOM_AVS#front", 1280, 960, 1280, 720, 30, false);

        // internal storage, an SD card and a USB device
        AddInterface("{53F56307-B6BF-11D0-94F2-00A0C91EFB8B}", "Disk", @"STORAGE\DISK\0", "Toshiba 32 GB eMMC", @"SD\VID_11&OID_0100&PID_032G38");
        AddInterface("{A5DCBF10-6530-11D2-901F-00C04FB951ED}", "USB Function Controller", @"USB\VID_0421&PID_0661\1", "USB Function Controller", @"USB\VID_0421&PID_0661&REV_0100");
        // CreateDirectory does nothing if the folder exists, so repeated runs reuse the same temp
        // folder.
        string sd = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AIDA64", "SDCard")).FullName;
        KnownFolders.RemovableDevices.Folders.Add(new StorageFolder(sd));

        // the PnP tree: the phone itself, in-box drivers, the HAL
        PnpObject.Objects.Add(new PnpObject
        {
            Type = PnpObjectType.DeviceContainer, Id = "{00000000-0000-0000-FFFF-FFFFFFFFFFFF}",
            Properties = new Dictionary<string, object> { { "System.Devices.Manufacturer", "NOKIA" }, { "System.Devices.ModelName", "RM-1045_1012" }, { "{78C34FC8-104A-4ACA-9EA4-524D52996E57},97", "Phone" } },
        });
        // Each of the three drivers carries the provider "Microsoft" and the same version under
        // the keys GetWindowsVersionAsync reads, so they form one group of three and that method
        // returns "6.3.9651.0".
        foreach (string driver in new[] { "ACPI", "WDF", "USB" })
            PnpObject.Objects.Add(new PnpObject
            {
                Type = PnpObjectType.Device, Id = @"ROOT\" + driver + @"\0000",
                Properties = new Dictionary<string, object> { { "System.Devices.ContainerId", "{00000000-0000-0000-FFFF-FFFFFFFFFFFF}" }, { "{A8B865DD-2E3D-4094-AD97-E593A70C75D6},9", "Microsoft" }, { "{A8B865DD-2E3D-4094-AD97-E593A70C75D6},3", "6.3.9651.0" } },
            });
        // This device's class is PnPComputerDeviceClass, and its name contains "ARM" but not
        // "x64", so GetHalProcessorArchitectureAsync returns "ARM".
        PnpObject.Objects.Add(new PnpObject
        {
            Type = PnpObjectType.Device, Id = @"ROOT\ACPI_HAL\0000",
            Properties = new Dictionary<string, object> { { "System.ItemNameDisplay", "ARM-based PC" }, { "System.Devices.ClassGuid", "{4D36E966-E325-11CE-BFC1-08002BE10318}" } },
        });
    }

    /// <summary>
    /// Registers a camera twice under one id: as a DeviceInformation that GetCameraID can find by
    /// panel, and as a VideoDeviceController in MediaCapture.VideoDevices. The flash flag sets
    /// flash, red-eye reduction, torch, focus and ISO support together.
    /// </summary>
    static void AddCamera(Panel panel, string id, uint photoWidth, uint photoHeight, uint videoWidth, uint videoHeight, uint fps, bool flash)
    {
        // The name joins the enum name and " camera", e.g. "Back camera".
        DeviceInformation.Devices.Add(new DeviceInformation
        {
            Id = id, Name = panel + " camera", EnclosureLocation = new EnclosureLocation { Panel = panel },
            Properties = new Dictionary<string, object> { { "System.Devices.InterfaceClassGuid", "{E5323777-F976-4F5B-9B55-B94699C46E44}" }, { "System.Devices.InterfaceEnabled", true } },
        });
        var camera = new VideoDeviceController { PowerlineFrequency = PowerlineFrequency.Frequency50Hz };
        camera.MediaStreamProperties[MediaStreamType.Photo] = new List<IMediaEncodingProperties> { new VideoEncodingProperties { Width = photoWidth, Height = photoHeight } };
        // Each stream type gets a one-entry list; the frame rate is fps/1, e.g. 30/1.
        camera.MediaStreamProperties[MediaStreamType.VideoRecord] = new List<IMediaEncodingProperties> { new VideoEncodingProperties { Width = videoWidth, Height = videoHeight, FrameRate = new MediaRatio { Numerator = fps, Denominator = 1 } } };
        camera.ZoomControl.Supported = true;
        camera.WhiteBalanceControl.Supported = true;
        camera.FlashControl = new FlashControl { Supported = flash, RedEyeReductionSupported = flash };
        camera.TorchControl.Supported = flash;
        // Focus support follows the flash flag, so the front camera reports focus as unsupported
        // while still listing modes and ranges.
        camera.FocusControl = new FocusControl
        {
            Supported = flash, WaitForFocusSupported = flash, Min = 100, Max = 1000,
            SupportedFocusModes = new List<FocusMode> { FocusMode.Auto, FocusMode.Continuous, FocusMode.Manual },
            SupportedFocusRanges = new List<AutoFocusRange> { AutoFocusRange.FullRange, AutoFocusRange.Macro },
        };
        camera.SceneModeControl.SupportedModes = new List<CaptureSceneMode> { CaptureSceneMode.Auto, CaptureSceneMode.Night };
        camera.IsoSpeedControl = new IsoSpeedControl { Supported = flash, SupportedPresets = new List<IsoSpeedPreset> { IsoSpeedPreset.Auto, IsoSpeedPreset.Iso100, IsoSpeedPreset.Iso800 } };
        // 1250 ticks of 100 ns are 125 µs, i.e. 1/8000 s, the shortest exposure; the longest is 4
        // s.
        camera.ExposureControl = new ExposureControl { Supported = true, Min = TimeSpan.FromTicks(1250), Max = TimeSpan.FromSeconds(4) };
        camera.RegionsOfInterestControl.MaxRegions = 1;
        // The key equals the DeviceInformation Id, so the two records can be matched through it.
        MediaCapture.VideoDevices[id] = camera;
    }

    /// <summary>
    /// Adds a device interface and its device: the interface's DeviceInstanceId property names the
    /// PnpObject whose Id is that instance id. HardwareIds is a string array, which
    /// debugDump_Properties prints joined with ", ".
    /// </summary>
    static void AddInterface(string interfaceClass, string name, string instanceId, string deviceName, string hardwareId)
    {
        DeviceInformation.Devices.Add(new DeviceInformation
        {
            Id = @"\\?\" + instanceId.Replace('\\', '#') + "#" + interfaceClass, Name = name,
            Properties = new Dictionary<string, object> { { "System.Devices.InterfaceClassGuid", interfaceClass }, { "System.Devices.InterfaceEnabled", true }, { "System.Devices.DeviceInstanceId", instanceId } },
        });
        PnpObject.Objects.Add(new PnpObject
        {
            Type = PnpObjectType.Device, Id = instanceId,
            Properties = new Dictionary<string, object> { { "System.Devices.DeviceInstanceId", instanceId }, { "System.ItemNameDisplay", deviceName }, { "System.Devices.HardwareIds", new[] { hardwareId } } },
        });
    }
}
