/*
 * Reads system facts from the PnP device tree and from device interfaces through asynchronous
 * queries, and formats raw device listings for debugging. The property keys and class GUIDs
 * declared here both build the query strings and read properties back from the results.
 * GetWindowsVersionAsync takes a vote across drivers in the phone's own container,
 * GetHalProcessorArchitectureAsync reads the computer device's name, and GetCameraID picks a
 * camera by panel. The debugDump methods walk every match and share debugDump_Properties to print
 * properties one per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Enumeration.Pnp;

namespace AIDA64
{
    /// <summary>
    /// Information from the PnP device tree: Windows version, HAL, cameras, CPU; and its debug dumps.
    /// </summary>
    partial class SysInfo
    {
        internal const String PnPItemNameDisplayKey = "System.ItemNameDisplay";
        internal const String PnPDeviceInstanceIdKey = "System.Devices.DeviceInstanceId";
        internal const String PnPHardwareIdsKey = "System.Devices.HardwareIds";
        internal const String PnPDeviceClassKey = "System.Devices.ClassGuid";
        internal const String PnPDriverVersionKey = "{A8B865DD-2E3D-4094-AD97-E593A70C75D6},3";
        internal const String PnPDriverProviderKey = "{A8B865DD-2E3D-4094-AD97-E593A70C75D6},9";
        /// <summary>
        /// An AQS condition matching devices whose container id equals this fixed id; the :=
        /// operator asks for an exact match.
        /// </summary>
        internal const String PnPRootContainerQuery = "System.Devices.ContainerId:=\"{00000000-0000-0000-FFFF-FFFFFFFFFFFF}\"";

        // PnP device setup classes
        internal const String PnPCpuDeviceClass = "{50127DC3-0F36-415E-A6CC-4CB3BE910B65}";
        internal const String PnPComputerDeviceClass = "{4D36E966-E325-11CE-BFC1-08002BE10318}";

        // Device interface classes
        internal const String GUID_DEVINTERFACE_DISK = "{53F56307-B6BF-11D0-94F2-00A0C91EFB8B}";
        internal const String GUID_DEVINTERFACE_USB_DEVICE = "{A5DCBF10-6530-11D2-901F-00C04FB951ED}";
        internal const String GUID_DEVINTERFACE_PROCESSOR = "{97FADB10-4E33-40AE-359C-8BEF029DBDD0}";

        /// <summary>
        /// Gets the first PnP device of a device setup class
        /// </summary>
        /// <param name="deviceClass">Device class GUID</param>
        /// <param name="keys">Properties to retrieve</param>
        /// <returns>The device, or null</returns>
        internal static async Task<PnpObject> getFirstPnPDeviceByClass(String deviceClass, String[] keys)
        {
            // Builds a condition such as
            // System.Devices.ClassGuid:="{4D36E966-E325-11CE-BFC1-08002BE10318}"; FirstOrDefault
            // below gives null when nothing matches.
            var devices = await PnpObject.FindAllAsync(PnpObjectType.Device, keys, PnPDeviceClassKey + ":=\"" + deviceClass + "\"");
            return devices.FirstOrDefault();
        }

        /// <summary>
        /// Gets the Windows version: the driver version that most of the in-box (Microsoft) drivers of the phone carry
        /// </summary>
        /// <returns>Windows version (e.g. 6.3.9651.0), or null if unknown</returns>
        public static async Task<String> GetWindowsVersionAsync()
        {
            var devices = await PnpObject.FindAllAsync(PnpObjectType.Device, new String[] { PnPDriverVersionKey, PnPDriverProviderKey }, PnPRootContainerQuery);

            // Keeps Microsoft-provided drivers that have a version, groups them by version string
            // and picks the most common one. OrderByDescending is a stable sort, so among equally
            // common versions the first one met wins, and an empty set gives null. Example: three
            // drivers at 6.3.9651.0 and one at 6.3.9600.0 give 6.3.9651.0.
            return devices
                .Where(d => "Microsoft".Equals(d.Properties[PnPDriverProviderKey]) && d.Properties[PnPDriverVersionKey] != null)
                .GroupBy(d => d.Properties[PnPDriverVersionKey].ToString())
                .OrderByDescending(g => g.Count())
                .Select(g => g.Key)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets the processor architecture the HAL (the computer device) was built for
        /// </summary>
        /// <returns>x86, x64, ARM or Unknown</returns>
        public static async Task<String> GetHalProcessorArchitectureAsync()
        {
            PnpObject hal = await getFirstPnPDeviceByClass(PnPComputerDeviceClass, new String[] { PnPItemNameDisplayKey });
            // A missing device or name gives "Unknown" rather than a guess.
            if (hal == null || hal.Properties[PnPItemNameDisplayKey] == null) return "Unknown";

            String halName = hal.Properties[PnPItemNameDisplayKey].ToString();
            // x64 is checked before ARM, so a name holding both counts as x64, and a name with
            // neither is taken as x86.
            if (halName.Contains("x64")) return "x64";
            if (halName.Contains("ARM")) return "ARM";
            return "x86";
        }

        /// <summary>
        /// Gets the video capture device (camera) on a panel of the phone
        /// </summary>
        /// <param name="desired">Panel</param>
        /// <returns>The camera, or null</returns>
        public static async Task<DeviceInformation> GetCameraID(Panel desired)
        {
            var cameras = await DeviceInformation.FindAllAsync(DeviceClass.VideoCapture);
            // Cameras without an enclosure location are skipped; the first camera on the panel
            // wins, and null means none was found.
            return cameras.FirstOrDefault(x => x.EnclosureLocation != null && x.EnclosureLocation.Panel == desired);
        }

        internal static async Task<string> debugDump_GetCPUModel()
        {
            // A null result from GetMicrosoftX86CPUname yields "N/A".
            x86CPUInfo cpu = await GetMicrosoftX86CPUname();
            if (cpu == null) return "N/A\n";

            return "CPUNameStr: " + cpu.CPUNameStr + "\n" +
                   "CPUManufID: " + cpu.CPUManufID + "\n" +
                   "DevID: " + cpu.DevID + "\n";
        }

        internal static async Task<string> debugDump_EnumWinDevices_CPU()
        {
            // The same listing as for any interface class, with "CPU" as the label.
            return await debugDump_EnumWinDevices_Various(GUID_DEVINTERFACE_PROCESSOR, "CPU");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Various(String interfaceClassGuid, String name)
        {
            string result = "";
            int i = 0;

            // No extra properties are requested beyond the ones the query returns by default.
            var devices = await DeviceInformation.FindAllAsync("System.Devices.InterfaceClassGuid:=\"" + interfaceClassGuid + "\"", null);
            foreach (var device in devices)
            {
                // Devices are numbered from 1 because i is incremented before use.
                result += name + " #" + (++i) + ": " + device.Name + "\n";
                result += "  Id: " + device.Id + "\n";
                result += debugDump_Properties(device.Properties);
            }

            return result;
        }

        internal static async Task<string> debugDump_EnumPnPDevices()
        {
            string result = "";

            // No filter is given, so every PnP device is listed, each with the four requested
            // keys.
            var devices = await PnpObject.FindAllAsync(PnpObjectType.Device, new String[] { PnPItemNameDisplayKey, PnPDeviceInstanceIdKey, PnPHardwareIdsKey, PnPDeviceClassKey });
            foreach (var device in devices)
            {
                result += device.Id + "\n";
                result += debugDump_Properties(device.Properties);
            }

            return result;
        }

        private static string debugDump_Properties(IReadOnlyDictionary<string, object> properties)
        {
            string result = "";

            // Properties with a null value are skipped; string arrays such as hardware ids are
            // joined with ", " on one line, and other values use ToString.
            foreach (var property in properties.Where(p => p.Value != null))
            {
                var values = property.Value as string[];
                result += "  " + property.Key + ": " + (values != null ? String.Join(", ", values) : property.Value.ToString()) + "\n";
            }

            return result;
        }
    }
}
