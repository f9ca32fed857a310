/*
 * Checks the rules the info pages depend on, without starting the app. Each test first sets the
 * shared phone state through Phone, then calls SysInfo helpers or builds one InfoPage over its own
 * item collection and awaits populatePage. The tests cover the device table lookup, the SoC, CPU,
 * GPU and interface decoders, time and sensor formatters, CPU info built from the registry and
 * then the device table, and the network, report, display, Windows, devices and sensors pages.
 * Page output is compared as "Field: Value" lines.
 */
extern alias phone;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using AIDA64;
using AIDA64.Data;
using D3DDetect;
using Windows.Devices.Enumeration;
using Windows.Devices.Enumeration.Pnp;
using Windows.Devices.Sensors;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Networking.Connectivity;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.UI.Xaml;
using Xunit;
using Registry = phone::Microsoft.Win32.Registry;
using RegistryKey = phone::Microsoft.Win32.RegistryKey;

namespace AIDA64.Tests
{
    /// <summary>The rules the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Same line format as Phone.Lines, but it works on a collection filled directly by a page
        /// with no UI behind it.
        /// </summary>
        private static List<string> Lines(IEnumerable<SampleDataItem> items)
        {
            return items.Select(i => i.Field + ": " + i.Value).ToList();
        }

        /// <summary>
        /// Each row gives maker, product name, expected model and expected maker name. The Acme row
        /// expects Microsoft from a lower-case RM code, so the reported maker need not match the
        /// table's maker. The Fairphone row expects no entry at all.
        /// </summary>
        [Theory]
        [InlineData("NOKIA", "RM-1045_1012", "Lumia 930", "Nokia")]
        [InlineData("Microsoft Mobile", "RM-1116_1001", "Lumia 950 XL Dual SIM", "Microsoft")]
        [InlineData("Acme", "rm-1113_1", "Lumia 640 LTE Dual SIM", "Microsoft")]
        [InlineData("HTC", "HTC-A620", "8S", "HTC")]
        [InlineData("HTC", "HTC6990LVW", "8X (Verizon)", "HTC")]
        [InlineData("LG", "LG-VW820", "Lancet", "LG")]
        [InlineData("HUAWEI", "HUAWEI W2", "Ascend W2", "Huawei")]
        [InlineData("ARCHOS", "Lazer SmartWind", "SmartWind", "Lazer")]
        [InlineData("PRESTIGIO", "Prestigio PSP8400DUO", "MultiPhone 8400 Duo", "Prestigio")]
        [InlineData("Hewlett-Packard", "Elite x3", "Elite x3", "HP")]
        [InlineData("SAMSUNG", "GT-I8750", "Ativ S", "Samsung")]
        [InlineData("Yezz", "Billy 4", "Billy 4", "Yezz")]
        [InlineData("Fairphone", "FP2", null, null)]
        public void DeviceTable_FindsTheModelByMakerAndStrippedProductName(string manufacturer, string productName, string model, string maker)
        {
            Phone.Identity(manufacturer, productName);

            // Reads the EasClientDeviceInformation.Default that Identity just set.
            DevDBInfo info = SysInfo.getDevDBInfo();

            Assert.Equal(model, info?.Model);
            // decodeDeviceManufacturer turns the entry's Manuf code into a display name; it is
            // skipped when no entry is found, which avoids dereferencing null.
            Assert.Equal(maker, info == null ? null : SysInfo.decodeDeviceManufacturer(info.Manuf));
        }

        [Fact]
        public void Decoders_NameTheSoCGpuCoresAndInterfaces()
        {
            Assert.Equal("Qualcomm Snapdragon 410 (MSM8916)", SysInfo.decodeSoCModel_Str(SysInfo.SOC_SNAP_410_MSM8916));
            Assert.Equal("nVIDIA Tegra 3 (T30)", SysInfo.decodeSoCModel_Str(SysInfo.SOC_TEGRA_3_T30));
            Assert.Equal(14, SysInfo.getSoCProcess(SysInfo.SOC_SNAP_820_MSM8996));
            Assert.Equal("ARM Cortex-A7", SysInfo.getSoCCoreArch(SysInfo.SOC_SNAP_400_MSM8926));
            Assert.Equal("Qualcomm Adreno 302", SysInfo.mapSoCtoGPU(SysInfo.SOC_SNAP_200_MSM8212));
            Assert.Equal("Qualcomm Krait", SysInfo.decodeARMPart(0x6F));
            Assert.Equal("ARM Cortex-A53", SysInfo.decodeARMPart(0xD03));
            // An ARM part number the table does not know gives null rather than throwing.
            Assert.Null(SysInfo.decodeARMPart(0x123));
            // The first argument matches the CPUManufID that getCPUInfo reports for the
            // AuthenticAMD processor below, where it is also 1.
            Assert.Equal("Carrizo", SysInfo.getx86CPUCodeName(1, 0x660F01));
            Assert.Equal("Isaiah CNB", SysInfo.getx86CPUCodeName(4, 0x6F8));
            Assert.Equal("Intel Airmont", SysInfo.getx86CPUCoreArch(2, 0x406C4));
            Assert.Equal(14, SysInfo.getx86CPUProcess(2, 0x406C4));
            Assert.Equal("3GPP WWAN", SysInfo.decodeIANAInterfaceType(243));
            // An unknown IANA type gives null; the network page then shows it as "Type 999".
            Assert.Null(SysInfo.decodeIANAInterfaceType(999));
        }

        [Fact]
        public void Formatters_GiveTimesAndReadingsWithTheirUnits()
        {
            // Reset sets the invariant culture, so the decimal readings below use a dot.
            Phone.Reset();

            Assert.Equal("00:00:59", SysInfo.FormatUpTime(59));
            // 86400 + 3661 seconds is one day plus 1 h 1 min 1 s, so the result is "1 day,
            // 01:01:01" with the singular "day".
            Assert.Equal("1 day, 01:01:01", SysInfo.FormatUpTime(86400 + 3661));
            Assert.Equal("2 days, 00:00:00", SysInfo.FormatUpTime(2 * 86400));
            // 3599 seconds gives "59 min": the leftover 59 seconds are dropped, not rounded up.
            Assert.Equal("59 min", SysInfo.FormatBatteryTime(59 * 60 + 59));
            Assert.Equal("1 hour, 2 min", SysInfo.FormatBatteryTime(3600 + 120));
            Assert.Equal("3 hours, 0 min", SysInfo.FormatBatteryTime(3 * 3600));
            Assert.Equal("2048 MB", SysInfo.FormatMB(2048));
            Assert.Equal("90.0° (magnetic north)", SysInfo.FormatCompassReading(new CompassReading { HeadingMagneticNorth = 90 }));
            // With no true-north heading, only the magnetic heading appears, as in the line above;
            // once it is set, it is appended after a comma.
            Assert.Equal("90.0° (magnetic north), 92.5° (true north)", SysInfo.FormatCompassReading(new CompassReading { HeadingMagneticNorth = 90, HeadingTrueNorth = 92.5 }));
            Assert.Equal("Pitch: 1.5°, Roll: -2.0°, Yaw: 359.0°", SysInfo.FormatInclinometerReading(new InclinometerReading { PitchDegrees = 1.5f, RollDegrees = -2, YawDegrees = 359 }));
            // The unset X and Z print as 0.000, and 0.7071 is cut to three decimals, giving 0.707.
            Assert.Equal("W: 0.707, X: 0.000, Y: 0.707, Z: 0.000", SysInfo.FormatOrientSensorReading(new OrientationSensorReading { Quaternion = new SensorQuaternion { W = 0.7071f, Y = 0.7071f } }));
        }

        [Fact]
        public async Task GetCPUInfo_ReadsTheRegistryOfTheMachinesPathThenTheDeviceTable()
        {
            Phone.Identity("Acme", "Phone");
            // Processor 0's keys are written after Identity, because Reset deletes the HARDWARE
            // tree.
            RegistryKey cpu = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
            cpu.SetValue("CP 4000", 0x410FD034L);
            cpu.SetValue("ProcessorNameString", "AMD A10-8700P");
            cpu.SetValue("VendorIdentifier", "AuthenticAMD");
            cpu.SetValue("Identifier", "AMD64 Family 21 Model 96 Stepping 1");
            cpu.SetValue("CPUIDRev", 0x660F01);
            cpu.SetValue("~MHz", 1800);
            RegistryKey ident = Registry.LocalMachine.CreateSubKey(@"HARDWARE\DEVICEMAP\PROCESSOR_IDENTIFIER");
            // A null name sets the key's default value, which is the name the ARM branch expects
            // as CPUModel.
            ident.SetValue(null, "Qualcomm MSM8916");
            ident.SetValue("~MHz", 1209);

            CPUInfo info = await SysInfo.getCPUInfo();

            // The logical CPU count comes from the host running the test, not from the registry.
            Assert.Equal(Environment.ProcessorCount, info.LogicalCPUs);
            Assert.Null(info.SoCModel);
            // The branch depends on the host's architecture. An x86 host reads the
            // CentralProcessor values; an ARM host reads the PROCESSOR_IDENTIFIER name and its
            // clock.
            if (SysInfo.isX86CPU())
            {
                Assert.Equal(new object[] { "AMD A10-8700P", 1, "660F01h", "Carrizo", "AMD Excavator", 28, 1800 },
                    new object[] { info.CPUModel, info.CPUManufID, info.CPURev, info.CPUCodeName, info.CoreArch, info.ManufProcess, info.CPUClk });
                // With the clock value set to null, the reported clock falls to 0.
                cpu.SetValue("~MHz", null);   // no clock in the registry
                Assert.Equal(0, (await SysInfo.getCPUInfo()).CPUClk);
            }
            else
            {
                // For an unknown Acme phone on ARM, there is no SoC model, no revision, and a
                // process of 0.
                Assert.Equal(new object[] { "Qualcomm MSM8916", 0xD03, null, "ARM Cortex-A53", 0, 1209 },
                    new object[] { info.CPUModel, info.ARMPart, info.CPURev, info.CoreArch, info.ManufProcess, info.CPUClk });
            }

            // The identity changes in place, so the registry keys stay. The expected 1800 clock
            // differs from the registry clock left behind (null on x86, 1209 on ARM), so a known
            // model's table clocks take precedence.
            EasClientDeviceInformation.Default.SystemManufacturer = "NOKIA";
            EasClientDeviceInformation.Default.SystemProductName = "RM-1104_1025";
            info = await SysInfo.getCPUInfo();

            Assert.Equal(new object[] { "Qualcomm Snapdragon 808 (MSM8992)", "4x ARM Cortex-A53 + 2x ARM Cortex-A57", 20, 1800, 1440 },
                new object[] { info.SoCModel, info.CoreArch, info.ManufProcess, info.CPUClk, info.CPUClk2 });

            // This known model has a single clock in the table; CPUClk2 is not checked.
            EasClientDeviceInformation.Default.SystemManufacturer = "Hewlett-Packard";
            EasClientDeviceInformation.Default.SystemProductName = "ENVY 8 NOTE";
            info = await SysInfo.getCPUInfo();

            Assert.Equal(new object[] { "Intel Atom x5-Z8300", "Intel Airmont", 14, 1440 },
                new object[] { info.SoCModel, info.CoreArch, info.ManufProcess, info.CPUClk });
        }

        [Fact]
        public async Task NetworkPage_NamesItsGroupsAndRates()
        {
            Phone.Reset();
            // One WLAN, two WWAN and one other profile, in that order.
            NetworkInformation.ConnectionProfiles.AddRange(new[]
            {
                new ConnectionProfile { ProfileName = "Away", IsWlanConnectionProfile = true, NetworkAdapter = Phone.Adapter(71, 54000000) },
                new ConnectionProfile { ProfileName = "Operator", IsWwanConnectionProfile = true, NetworkAdapter = Phone.Adapter(243, 1000000000), SignalBars = 2 },
                new ConnectionProfile { ProfileName = "Second SIM", IsWwanConnectionProfile = true, NetworkAdapter = new NetworkAdapter { IanaInterfaceType = 999, InboundMaxBitsPerSecond = 1234567890, OutboundMaxBitsPerSecond = 500000 } },
                new ConnectionProfile { ProfileName = "Corp LAN", NetworkAdapter = Phone.Adapter(6, 72200000), NetworkConnectivityLevel = NetworkConnectivityLevel.LocalAccess },
            });
            // Each page fills the collection it was given, so the test reads the results from
            // there.
            var items = new ObservableCollection<SampleDataItem>();

            await new InfoPage_Network(items).populatePage();

            // The WLAN profile produces no group; WWAN profiles are numbered WWAN1, WWAN2 in
            // order; any other profile is grouped under its own profile name.
            Assert.Equal(new[] { "WWAN1", "WWAN2", "Corp LAN" }, items.Select(i => i.Group).Distinct());
            // Unset connectivity levels show as None, two signal bars show as 40 %, and
            // 1,000,000,000 bps shows as "1 Gbps".
            Assert.Equal(new[] { "Profile Name: Operator", "Connectivity Level: None", "Domain Connectivity Level: None", "Signal Strength: 40 %", "Max Inbound Data Transfer Rate: 1 Gbps" }, Lines(items.Where(i => i.Group == "WWAN1")).Take(5));
            // Skip(3) lands straight on the rates, so a profile without SignalBars has no signal
            // line. 1,234,567,890 bps becomes "1.2 Gbps" and 500,000 becomes "500 Kbps".
            Assert.Equal(new[] { "Max Inbound Data Transfer Rate: 1.2 Gbps", "Max Outbound Data Transfer Rate: 500 Kbps", "IANA Interface Type: Type 999" }, Lines(items.Where(i => i.Group == "WWAN2")).Skip(3));
            // IANA type 6 reads as Ethernet, and 72,200,000 bps as "72.2 Mbps".
            Assert.Equal(new[] { "Profile Name: Corp LAN", "Connectivity Level: LocalAccess", "Domain Connectivity Level: None", "Max Inbound Data Transfer Rate: 72.2 Mbps", "Max Outbound Data Transfer Rate: 72.2 Mbps", "IANA Interface Type: Ethernet" }, Lines(items.Where(i => i.Group == "Corp LAN")));
        }

        [Fact]
        public async Task ReportPage_WritesGroupsColonsAndHidesPrivateValues()
        {
            // The first item has no group, and the second's field already ends in a colon.
            var items = new ObservableCollection<SampleDataItem>
            {
                new SampleDataItem(null, "Model", "X", 0),
                new SampleDataItem("G1", "Ready:", "yes", 0),
                new SampleDataItem("G1", "IP", "10.0.0.1", InfoPage.IID_PRIVATE),
                new SampleDataItem("G2", "IP", "10.0.0.2", InfoPage.IID_PRIVATE),
            };
            var page = new InfoPage(items);

            // Ungrouped lines come first with no header; each group is headed "<< G >>", and
            // groups are separated by a blank line. A field that already ends in a colon gets no
            // second one. With true, IID_PRIVATE values print as "< private >".
            Assert.Equal("Model: X\n<< G1 >>\nReady: yes\nIP: < private >\n\n<< G2 >>\nIP: < private >\n", await page.reportPage(true));
            Assert.Equal("Model: X\n<< G1 >>\nReady: yes\nIP: 10.0.0.1\n\n<< G2 >>\nIP: 10.0.0.2\n", await page.reportPage(false));
        }

        /// <summary>
        /// Each row gives maker, product, the GPU name the driver reports, the expected dpi (null
        /// means no size lines), and the expected GPU model. For an unknown phone, a reported
        /// Adreno 305 or 430 (in any case) shows as a pair of possible models.
        /// </summary>
        [Theory]
        [InlineData("Xiaomi", "MI4", "Qualcomm Adreno 330", "440.58", "Qualcomm Adreno 330")]
        [InlineData("XOLO", "Win-Q900s_1000", "Qualcomm Adreno 305", null, "Qualcomm Adreno 302")]
        [InlineData("NOKIA", "RM-976_1", "Qualcomm Adreno 305", "441", "Qualcomm Adreno 305")]
        [InlineData("Acme", "Phone", "QUALCOMM ADRENO 305", "441", "Qualcomm Adreno 302/305")]
        [InlineData("NOKIA", "RM-1104_1025", "Qualcomm Adreno 430", "441", "Qualcomm Adreno 418")]
        [InlineData("Acme", "Phone", "Qualcomm Adreno 430", "441", "Qualcomm Adreno 418/430")]
        public async Task DisplayPage_CorrectsDpiAndGpuPerModel(string manufacturer, string productName, string gpu, string dpi, string gpuModel)
        {
            Phone.Identity(manufacturer, productName);
            // Set after Identity, because Identity resets the bounds and display.
            Window.Current.Bounds = new Rect(0, 0, 360, 640);
            DisplayInformation.Default = new DisplayInformation { RawPixelsPerViewPixel = 3, RawDpiX = 441f, RawDpiY = 441f };
            DetectD3DInfo.Default = new DetectD3DInfo { DeviceDesc = gpu };
            var items = new ObservableCollection<SampleDataItem>();

            await new InfoPage_Display(items).populatePage();

            List<string> lines = Lines(items);
            // Without a dpi, none of the xdpi, Screen Size or Pixel Density lines may appear.
            if (dpi == null)
                Assert.DoesNotContain(lines, l => l.StartsWith("xdpi") || l.StartsWith("Screen Size") || l.StartsWith("Pixel Density"));
            else
                Assert.Contains("xdpi / ydpi: " + dpi + " / " + dpi + " dpi", lines);
            Assert.Contains("GPU Model: " + gpuModel, lines);
        }

        [Theory]
        [InlineData("WindowsPhone", "10.0.10586.0", "Windows 10 Mobile")]
        [InlineData("Windows", "10.0.10586.0", "Windows 10")]
        [InlineData("WindowsPhone", null, "Windows Phone")]
        public async Task WindowsPage_NamesTheSystemFromTheVersionOfTheInBoxDrivers(string os, string version, string name)
        {
            Phone.Identity("Acme", "Phone");
            EasClientDeviceInformation.Default.OperatingSystem = os;
            foreach (string provider in new[] { "Qualcomm", "Qualcomm", version == null ? null : "Microsoft" })
                PnpObject.Objects.Add(new PnpObject
                {
                    Type = PnpObjectType.Device, Id = "dev" + PnpObject.Objects.Count,
                    Properties = new Dictionary<string, object> { { "System.Devices.ContainerId", Phone.RootContainer }, { SysInfo.PnPDriverProviderKey, provider }, { SysInfo.PnPDriverVersionKey, provider == "Microsoft" ? version : "2.0.0.0" } },
                });
            var items = new ObservableCollection<SampleDataItem>();

            await new InfoPage_Windows(items).populatePage();

            // "WindowsPhone" with 10.0.10586.0 gives "Windows 10 Mobile", "Windows" gives "Windows
            // 10", and with no Microsoft driver version the name is just "Windows Phone".
            Assert.Equal("Operating System: " + name, Lines(items)[0]);
            // The Windows Version line appears only when a Microsoft driver version exists.
            Assert.Equal(version != null, Lines(items).Contains("Windows Version: " + version));
        }

        [Fact]
        public async Task DevicesAndSensorsPages_SayWhenNothingIsFound()
        {
            Phone.Reset();
            var devices = new ObservableCollection<SampleDataItem>();
            var sensors = new ObservableCollection<SampleDataItem>();

            await new InfoPage_Devices(devices).populatePage();
            // A SensorRuntime with no fields set offers no sensors.
            await new InfoPage_Sensors(sensors, new SensorRuntime()).populatePage();

            // An empty page gives one line, with the message as Field and an empty Value.
            Assert.Equal(new[] { "No cameras found.: " }, Lines(devices));
            Assert.Equal(new[] { "No sensors found.: " }, Lines(sensors));

            // a USB device alone is something found; a sensor without a reading is nothing
            DeviceInformation.Devices.Add(new DeviceInformation
            {
                Id = "usb", Name = "USB Hub ",
                Properties = new Dictionary<string, object> { { "System.Devices.InterfaceClassGuid", SysInfo.GUID_DEVINTERFACE_USB_DEVICE }, { "System.Devices.InterfaceEnabled", true }, { "System.Devices.DeviceInstanceId", @"USB\HUB\1" } },
            });
            // A PnP object with the same DeviceInstanceId links the USB interface to its hardware
            // ids.
            PnpObject.Objects.Add(new PnpObject { Type = PnpObjectType.Device, Id = @"USB\HUB\1", Properties = new Dictionary<string, object> { { "System.Devices.DeviceInstanceId", @"USB\HUB\1" }, { "System.Devices.HardwareIds", new[] { @"USB\ROOT_HUB" } } } });
            // Both collections are emptied, so the second round is checked on its own.
            devices.Clear();
            sensors.Clear();

            await new InfoPage_Devices(devices).populatePage();
            await new InfoPage_Sensors(sensors, new SensorRuntime { compass = new Compass() }).populatePage();

            // The trailing space in "USB Hub " is dropped, and the value is the device's hardware
            // id.
            Assert.Equal(new[] { @"USB Hub: USB\ROOT_HUB" }, Lines(devices));
            // A compass that gives no reading still counts as no sensor.
            Assert.Equal(new[] { "No sensors found.: " }, Lines(sensors));
        }
    }
}
