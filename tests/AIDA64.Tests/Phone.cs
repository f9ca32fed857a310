/*
 * Sets the static phone state the app reads before each test, then drives the app's UI the way a
 * user would. That state covers culture, device identity, battery, memory limit, window bounds,
 * display, GPU, registry, sensors, network, devices and PnP objects. Reset clears it all to a
 * single root device container, and Identity and Lumia930 each call the previous step first, so no
 * test sees what an earlier one left. Start launches the app and returns its first page; the
 * extension methods then find the pivot, switch pages, read lists as "Field: Value" strings or
 * find app bar buttons. Because this state is shared and static, the assembly attribute turns off
 * parallel test runs.
 */
extern alias phone;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AIDA64;
using AIDA64.Data;
using D3DDetect;
using Windows.ApplicationModel.Email;
using Windows.Devices.Enumeration;
using Windows.Devices.Enumeration.Pnp;
using Windows.Devices.Sensors;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Media.Capture;
using Windows.Networking.Connectivity;
using Windows.Phone.Devices.Power;
using Windows.Phone.System.Power;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Storage;
using Windows.System;
using Windows.System.UserProfile;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Registry = phone::Microsoft.Win32.Registry;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AIDA64.Tests
{
    /// <summary>The phone a test runs on: what the host sets on the stand-in, and the user's fingers.</summary>
    static class Phone
    {
        /// <summary>
        /// Id of the one DeviceContainer object that Reset leaves in PnpObject.Objects; tests add
        /// devices whose "System.Devices.ContainerId" points at it.
        /// </summary>
        public const string RootContainer = "{00000000-0000-0000-FFFF-FFFFFFFFFFFF}";

        /// <summary>A phone that tells the app nothing but its root device.</summary>
        public static void Reset()
        {
            // Sets both the current thread and the default for new threads, so numbers such as
            // "72.2 Mbps" or "90.0°" print with a dot whatever the host's locale.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            EasClientDeviceInformation.Default = null;
            Battery.Default = null;
            PowerManager.PowerSavingMode = PowerSavingMode.Off;
            MemoryManager.AppMemoryUsageLimit = 0;
            Window.Current.Bounds = new Rect();
            DisplayInformation.Default = null;
            DetectD3DInfo.Default = null;
            // The false argument means no exception when the tree is absent; this removes
            // processor keys a test wrote earlier.
            Registry.LocalMachine.DeleteSubKeyTree("HARDWARE", false);
            Accelerometer.Default = null;
            Compass.Default = null;
            Gyrometer.Default = null;
            Inclinometer.Default = null;
            LightSensor.Default = null;
            Magnetometer.Default = null;
            OrientationSensor.Default = null;
            NetworkInformation.ConnectionProfiles.Clear();
            NetworkInformation.HostNames.Clear();
            DeviceInformation.Devices.Clear();
            MediaCapture.VideoDevices.Clear();
            KnownFolders.RemovableDevices.Folders.Clear();
            EmailManager.ComposedMessages.Clear();
            Launcher.LaunchedUris.Clear();
            UserInformation.DisplayName = null;
            // Cleared and then given back the root container, so exactly one PnP object remains.
            PnpObject.Objects.Clear();
            PnpObject.Objects.Add(new PnpObject { Type = PnpObjectType.DeviceContainer, Id = RootContainer });
        }

        /// <summary>A phone of that maker and product name (as EasClientDeviceInformation reports them).</summary>
        public static void Identity(string manufacturer, string productName)
        {
            // Reset runs first, so identity is the only thing this phone reports.
            Reset();
            EasClientDeviceInformation.Default = new EasClientDeviceInformation
            {
                SystemManufacturer = manufacturer, SystemProductName = productName, OperatingSystem = "WindowsPhone", FriendlyName = "My phone",
            };
        }

        /// <summary>A Nokia Lumia 930 with a battery, a screen and a GPU.</summary>
        public static void Lumia930()
        {
            Identity("NOKIA", "RM-1045_1012");
            Battery.Default = new Battery { RemainingChargePercent = 80, RemainingDischargeTime = TimeSpan.FromMinutes(125) };
            // 900 × 1024 × 1024 = 943,718,400 bytes; the UL suffix keeps the product in ulong.
            MemoryManager.AppMemoryUsageLimit = 900UL * 1024 * 1024;
            Window.Current.Bounds = new Rect(0, 0, 360, 640);
            // Bounds are in view pixels; at 3 raw pixels per view pixel, the 360×640 window is
            // 1080×1920 raw pixels.
            DisplayInformation.Default = new DisplayInformation { RawPixelsPerViewPixel = 3, RawDpiX = 441f, RawDpiY = 441f, NativeOrientation = DisplayOrientations.Portrait };
            DetectD3DInfo.Default = new DetectD3DInfo { DeviceDesc = "Qualcomm Adreno 330", VendorID = 0x4D4F5451, DeviceID = 0x3300 };
        }

        public static NetworkAdapter Adapter(uint iana, ulong bps)
        {
            // A new GUID for each adapter keeps adapters of the same type distinct; inbound and
            // outbound rates are set to the same value.
            return new NetworkAdapter { NetworkAdapterId = Guid.NewGuid(), IanaInterfaceType = iana, InboundMaxBitsPerSecond = bps, OutboundMaxBitsPerSecond = bps };
        }

        public static Page Start()
        {
            // The window's content is taken to be a Frame whose content is the app's first page;
            // the casts throw if that is not so.
            Application.Start(p => new App());
            return (Page)((Frame)Window.Current.Content).Content;
        }

        public static Pivot Pivot(this Page page)
        {
            // Looks up the element named "pivot"; if none exists, the result is null.
            return (Pivot)page.FindName("pivot");
        }

        /// <summary>The user swipes to that pivot page; its list as "Field: Value" lines.</summary>
        public static List<string> Show(this Page page, int index)
        {
            // Selects the page first, then reads the list of that same index.
            page.Pivot().Select(index);
            return page.Lines(index);
        }

        public static List<string> Lines(this Page page, int index)
        {
            // An item with an empty Value still gets ": ", giving lines such as "No cameras
            // found.: ".
            return page.Items(index).Select(i => i.Field + ": " + i.Value).ToList();
        }

        public static List<SampleDataItem> Items(this Page page, int index)
        {
            // The index is zero-based, and each PivotItem's content must be a ListView or the cast
            // throws.
            var list = (ListView)((PivotItem)page.Pivot().Items[index]).Content;
            // ItemsSource is typed as object, so it goes through the non-generic IEnumerable;
            // ToList takes a snapshot.
            return ((IEnumerable)list.ItemsSource).Cast<SampleDataItem>().ToList();
        }

        public static AppBarButton Button(this Page page, string label)
        {
            var bar = (CommandBar)page.BottomAppBar;
            // Searches primary and secondary commands together; Single throws if no button, or
            // more than one, has the label.
            return bar.PrimaryCommands.Concat(bar.SecondaryCommands).Cast<AppBarButton>().Single(b => b.Label == label);
        }

        /// <summary>The bytes of the e-mail's attachment.</summary>
        public static byte[] Attachment(EmailMessage message)
        {
            // Reads only the first attachment and blocks on OpenReadAsync through Result.
            return ((Windows.Storage.Streams.InMemoryRandomAccessStream)message.Attachments[0].Data.OpenReadAsync().Result).ToArray();
        }
    }
}
