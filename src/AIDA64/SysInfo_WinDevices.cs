/*
 * Builds debug text dumps of Windows device interfaces and identifies the processor through Plug
 * and Play. Each dump method passes one interface class GUID and a short label to
 * debugDump_EnumWinDevices_Various in the same partial class, and returns that method's string
 * unchanged. GetMicrosoftX86CPUname instead asks for the first device of the processor class with
 * two properties. It copies the display name and instance id into a new x86CPUInfo and derives a
 * manufacturer code from the id's ACPI vendor prefix.
 */
using System;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Devices.Enumeration.Pnp;

namespace AIDA64
{
    /// <summary>
    /// Various routines for obtaining hardware and software information on Windows Phone 8.1 device.
    /// </summary>
    partial class SysInfo
    {
        /// <summary>
        /// Every dump method below has this same shape. Adding another one only needs a new
        /// interface GUID string and label passed to the shared enumerator.
        /// </summary>
        internal static async Task<string> debugDump_EnumWinDevices_Display()
        {
            return await debugDump_EnumWinDevices_Various("{5B45201D-F2F2-4F3B-85BB-30FF1F953599}", "Display");
        }

        internal static async Task<string> debugDump_EnumWinDevices_DDA()
        {
            return await debugDump_EnumWinDevices_Various("{1CA05180-A699-450A-9A0C-DE4FBE3DDD89}", "DDA");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Monitor()
        {
            return await debugDump_EnumWinDevices_Various("{E6F07B5F-EE97-4A90-B076-33F57BF4EAA7}", "Monitor");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Net()
        {
            return await debugDump_EnumWinDevices_Various("{CAC88484-7515-4C03-82E6-71A87ABAC361}", "Net");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Modem()
        {
            return await debugDump_EnumWinDevices_Various("{2C7089AA-2E0E-11D1-B114-00C04FC2AAE4}", "Modem");
        }

        /// <summary>
        /// Disk and USBDev take their GUIDs from the class's named constants instead of string
        /// literals.
        /// </summary>
        internal static async Task<string> debugDump_EnumWinDevices_Disk()
        {
            return await debugDump_EnumWinDevices_Various(GUID_DEVINTERFACE_DISK, "Disk");
        }

        private static async Task<string> debugDump_EnumWinDevices_Volume()
        {
            return await debugDump_EnumWinDevices_Various("{53F5630D-B6BF-11D0-94F2-00A0C91EFB8B}", "Volume");
        }

        internal static async Task<string> debugDump_EnumWinDevices_HID()
        {
            return await debugDump_EnumWinDevices_Various("{4D1E55B2-F16F-11CF-88CB-001111000030}", "HID");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Keyboard()
        {
            return await debugDump_EnumWinDevices_Various("{884B96C3-56EF-11D1-BC8C-00A0C91405DD}", "Keyboard");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Mouse()
        {
            return await debugDump_EnumWinDevices_Various("{378DE44C-56EF-11D1-BC8C-00A0C91405DD}", "Mouse");
        }

        internal static async Task<string> debugDump_EnumWinDevices_USBCtrl()
        {
            return await debugDump_EnumWinDevices_Various("{3ABF6F2D-71C4-462A-8A92-1E6861E6AF27}", "USBCtrl");
        }

        internal static async Task<string> debugDump_EnumWinDevices_USBDev()
        {
            return await debugDump_EnumWinDevices_Various(GUID_DEVINTERFACE_USB_DEVICE, "USBDev");
        }

        internal static async Task<string> debugDump_EnumWinDevices_Battery()
        {
            return await debugDump_EnumWinDevices_Various("{72631E54-78A4-11D0-BCF7-00AA00B7B32A}", "Battery");
        }

        internal static async Task<string> debugDump_EnumWinDevices_TZ()
        {
            return await debugDump_EnumWinDevices_Various("{4AFA3D51-74A7-11D0-BE5E-00A0C9062857}", "TZ");
        }

        internal static async Task<string> debugDump_EnumWinDevices_WPD()
        {
            return await debugDump_EnumWinDevices_Various("{6AC27878-A6FA-4155-BA85-F98F491D4F33}", "WPD");
        }

        private static async Task<x86CPUInfo> GetMicrosoftX86CPUname()
        {
            // Only the display-name and instance-id properties are requested. A null object, a
            // null property bag or either property missing skips straight to the null return at
            // the end.
            PnpObject pnpObject = await getFirstPnPDeviceByClass(PnPCpuDeviceClass,
                new String[] { PnPItemNameDisplayKey, PnPDeviceInstanceIdKey });

            if (
                 (pnpObject != null) &&
                 (pnpObject.Properties != null) &&
                 (pnpObject.Properties[PnPItemNameDisplayKey] != null) &&
                 (pnpObject.Properties[PnPDeviceInstanceIdKey] != null)
                )
            {
                x86CPUInfo thisCPUinfo = new x86CPUInfo();

                var cpuNameObject = pnpObject.Properties[PnPItemNameDisplayKey];
                if (cpuNameObject != null) thisCPUinfo.CPUNameStr = cpuNameObject.ToString();

                // int.MinValue works as a "no known vendor" marker, so CPUManufID is assigned only
                // when one of the prefixes below matches.
                Int32 manufID = int.MinValue;

                var deviceInstanceObject = pnpObject.Properties[PnPDeviceInstanceIdKey];

                if (deviceInstanceObject != null)
                {
                    thisCPUinfo.DevID = deviceInstanceObject.ToString();

                    // Matching is by prefix on the instance id, using the culture-sensitive,
                    // case-sensitive StartsWith(string) overload. For example, an id beginning
                    // ACPI\GenuineIntel gives 2, ACPI\AuthenticAMD gives 1, ACPI\Qualcomm gives 3
                    // and ACPI\CentaurHauls gives 4. Any other id keeps the marker and still gets
                    // a DevID.
                    if (thisCPUinfo.DevID.StartsWith(@"ACPI\GenuineIntel"))
                    {
                        manufID = 2;
                    }
                    else if (thisCPUinfo.DevID.StartsWith(@"ACPI\AuthenticAMD"))
                    {
                        manufID = 1;
                    }
                    else if (thisCPUinfo.DevID.StartsWith(@"ACPI\Qualcomm"))
                    {
                        manufID = 3;
                    }
                    else if (thisCPUinfo.DevID.StartsWith(@"ACPI\CentaurHauls"))
                    {
                        manufID = 4;
                    }
                }

                if (int.MinValue != manufID)
                {
                    thisCPUinfo.CPUManufID = manufID;
                }

                // Callers get null instead of a partly filled object whenever no name string was
                // obtained.
                if (thisCPUinfo.CPUNameStr != null) return thisCPUinfo;
            }

            return null;
        }
    }
}
