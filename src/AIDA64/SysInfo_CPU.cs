/*
 * Identifies the processor and device the program runs on and turns raw hardware identifiers into
 * display text. getCPUInfo checks the native architecture through isX86CPU, then reads processor
 * name, clock and identifier values from the registry. On x86 it packs a vendor number and the
 * CPUID revision into one integer; on any other architecture it returns early with a CPU part
 * number read from a firmware table or a native call. The three getx86CPU lookups take the same
 * vendor number and the same revision with its low nibble cleared, and decodeARMPart maps ARM part
 * numbers to labels. The remaining helpers map IANA interface type numbers to names, map the
 * device maker string reported by the platform to small integer codes, and open product links in
 * the default browser.
 */
using System;

using System.Net.NetworkInformation;
using System.Windows;
using Windows.Foundation;
using Windows.Networking.Connectivity;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.System;
using Windows.Graphics.Display;

using Windows.UI.ApplicationSettings;
using Windows.Graphics.Imaging;
using System.Runtime.InteropServices;
using Windows.Devices.Sensors;
using Windows.Networking;
using Windows.Globalization;
using Windows.UI.Xaml;
using System.Diagnostics;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using Windows.Devices.Display;
using Windows.Storage.Streams;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.System.Power;
using Microsoft.Win32;

namespace AIDA64
{
    partial class SysInfo
    {
        #region CPU

        /// <summary>
        /// Returns a process figure for a CPU from the vendor number (1, 2 or 4, as set in
        /// getCPUInfo) and the raw CPUID revision, or 0 when nothing matches. The vendor number and
        /// the masked revision must both match a case. Any other manufID falls through to return 0,
        /// including the -1 that getCPUInfo keeps for an unrecognised vendor string.
        /// </summary>
        internal static int getx86CPUProcess(int manufID, int cpuidRev)
        {
            switch (manufID)
            {
                case 1: // AMD
                    {
                        // Clears the low four bits so every revision in one family/model shares a
                        // case: 0x20F32 and 0x20F3F both become 0x20F30. The mask is a uint
                        // literal, so the int is widened to long. A missing revision of -1
                        // therefore becomes 0xFFFFFFF0, which matches no case and yields 0.
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        // Example: 0x100F42 masks to 0x100F40 and gives 45, and 0x610F31 masks to
                        // 0x610F30 and gives 32. A masked value with no case leaves this switch
                        // and reaches the break below.
                        switch (cpuidFamModel)
                        {
                            case 0x600:
                            case 0x610:
                                return 250;

                            case 0x620:
                            case 0x670:
                                return 180;

                            case 0x680:
                            case 0x690:
                            case 0x6A0:
                            case 0xF40:
                            case 0xF50:
                            case 0xF70:
                            case 0xF80:
                            case 0xFB0:
                            case 0xFC0:
                            case 0xFE0:
                            case 0xFF0:
                                return 130;

                            case 0x10F80:
                            case 0x10FC0:
                            case 0x10FE0:
                            case 0x10FF0:
                            case 0x20F10:
                            case 0x20F30:
                            case 0x20F40:
                            case 0x20F50:
                            case 0x20F70:
                            case 0x20F80:
                            case 0x20FB0:
                            case 0x20FC0:
                            case 0x20FF0:
                            case 0x30F50:
                            case 0x30F70:
                            case 0x30FF0:
                            case 0x40F10:
                            case 0x40F30:
                            case 0x40F80:
                            case 0x40FB0:
                            case 0x40FC0:
                            case 0x40FF0:
                            case 0x50F10:
                            case 0x50F30:
                            case 0x50F80:
                            case 0x50FB0:
                            case 0x50FC0:
                            case 0x50FF0:
                            case 0xC0F10:
                                return 90;

                            case 0x60F30:
                            case 0x60F80:
                            case 0x60FB0:
                            case 0x60FC0:
                            case 0x60FF0:
                            case 0x70F30:
                            case 0x70F80:
                            case 0x70FB0:
                            case 0x70FC0:
                            case 0x70FF0:
                            case 0x100F00:
                            case 0x100F20:
                            case 0x200F30:
                                return 65;

                            case 0x100F40:
                            case 0x100F50:
                            case 0x100F60:
                            case 0x100F80:
                            case 0x100FA0:
                                return 45;

                            case 0x500F00:
                            case 0x500F10:
                            case 0x500F20:
                                return 40;

                            case 0x300F00:
                            case 0x300F10:
                            case 0x300F20:
                            case 0x600F00:
                            case 0x600F10:
                            case 0x600F20:
                            case 0x610F00:
                            case 0x610F10:
                            case 0x610F20:
                            case 0x610F30:
                                return 32;

                            case 0x510F00:
                            case 0x630F00:
                            case 0x660F00:
                            case 0x700F00:
                            case 0x730F00:
                            case 0x760F00:
                                return 28;
                        }
                    }
                    // Reached when the masked revision matched no case for this vendor; control
                    // leaves the outer switch and the method returns 0.
                    break;

                case 2: // Intel
                    {
                        // Same nibble mask as the other vendor branches. The stepping is ignored
                        // unless a case compares the unmasked cpuidRev itself.
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        // Example: 0x206A7 masks to 0x206A0 and gives 32, and 0x106A5 masks to
                        // 0x106A0 and gives 45.
                        switch (cpuidFamModel)
                        {
                            case 0x600:
                            case 0x610:
                                // The stepping decides here, and the comparison uses the unmasked
                                // revision. Raw 0x600 to 0x612 give 500, and 0x613 to 0x61F give
                                // 350. Every masked-0x600 revision is at most 0x60F, so it always
                                // gives 500.
                                return cpuidRev > 0x612 ? 350 : 500;

                            case 0x630:
                                return 280;

                            case 0x650:
                            case 0x660:
                            case 0x670:
                            case 0x1630:
                                return 250;

                            case 0x680:
                            case 0xF00:
                            case 0xF10:
                                return 180;

                            case 0x690:
                            case 0x6B0:
                            case 0xF20:
                                return 130;

                            case 0x6D0:
                            case 0xF30:
                            case 0xF40:
                                return 90;

                            case 0x6E0:
                            case 0x6F0:
                            case 0xF60:
                            case 0x10650:
                            case 0x10660:
                                return 65;

                            case 0xB00:
                            case 0x10670:
                            case 0x106A0:
                            case 0x106C0:
                            case 0x106D0:
                            case 0x106E0:
                            case 0x106F0:
                            case 0x20660:
                            case 0x206E0:
                                return 45;

                            case 0x20650:
                            case 0x20670:
                            case 0x206A0:
                            case 0x206C0:
                            case 0x206D0:
                            case 0x206F0:
                            case 0x30650:
                            case 0x30660:
                                return 32;

                            case 0x506D0:
                                return 28;

                            case 0xB10:
                            case 0x30670:
                            case 0x306A0:
                            case 0x306C0:
                            case 0x306E0:
                            case 0x306F0:
                            case 0x40650:
                            case 0x40660:
                            case 0x406A0:
                            case 0x406D0:
                            case 0x506A0:
                                return 22;

                            case 0x306D0:
                            case 0x40670:
                            case 0x406C0:
                            case 0x406E0:
                            case 0x406F0:
                            case 0x50650:
                            case 0x50660:
                            case 0x50670:
                            case 0x506C0:
                            case 0x506E0:
                            case 0x806E0:
                            case 0x906E0:
                                return 14;

                            case 0x60660:
                                return 10;
                        }
                    }
                    break;

                case 4: // VIA
                    {
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        // Example: 0x6A9 masks to 0x6A0 and gives 90. Only the two cases below
                        // compare the raw revision.
                        switch (cpuidFamModel)
                        {
                            case 0x660:
                                return 180;

                            case 0x670:
                                // Raw revisions 0x678 to 0x67F give 130, and 0x670 to 0x677 give
                                // 150.
                                return cpuidRev >= 0x678 ? 130 : 150;

                            case 0x680:
                            case 0x690:
                                return 130;

                            case 0x6A0:
                            case 0x6D0:
                                return 90;

                            case 0x6F0:
                                // Raw revisions 0x6FC to 0x6FF give 40, and 0x6F0 to 0x6FB give
                                // 65.
                                return cpuidRev >= 0x6FC ? 40 : 65;
                        }
                    }
                    break;
            }

            // Default for an unknown vendor number or an unlisted family/model. getCPUInfo turns
            // it into the string "0" rather than null.
            return 0;
        }

        /// <summary>
        /// Looks up a code name from the same vendor number and masked revision as
        /// getx86CPUProcess, and returns null instead of 0 when nothing matches. The two tables are
        /// independent. Vendor 1 with masked 0x600 gets 250 from getx86CPUProcess but null here,
        /// while vendor 1's 0x630 and 0x640 have names here but no process figure.
        /// </summary>
        internal static string getx86CPUCodeName(int manufID, int cpuidRev)
        {
            switch (manufID)
            {
                case 1: // AMD
                    {
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        // Example: 0x660F01 masks to 0x660F00 and gets a name. 0x630F01 masks to
                        // 0x630F00, which gives 28 in getx86CPUProcess but has no case here, so it
                        // returns null.
                        switch (cpuidFamModel)
                        {
                            case 0x610:
                                return "Argon, K7";

                            case 0x620:
                                return "Pluto, K75";

                            case 0x630:
                                return "Spitfire";

                            case 0x640:
                                return "Thunderbird";

                            case 0x660:
                                return "Palomino";

                            case 0xFB0:
                                return "Paris S939";

                            case 0x40F10:
                            case 0x50F10:
                                return "Santa Rosa";

                            case 0x40F80:
                            case 0x50F80:
                                return "Taylor";

                            case 0x40FB0:
                            case 0x50FB0:
                                return "Windsor";

                            case 0x60F30:
                            case 0x70F30:
                                return "Brisbane";

                            case 0x60F80:
                            case 0x70F80:
                                return "Tyler";

                            case 0x60FC0:
                            case 0x70FC0:
                                return "Sherman";

                            case 0xC0F10:
                                return "Windsor 4x4";

                            case 0x300F00:
                            case 0x300F10:
                            case 0x300F20:
                                return "Llano";

                            case 0x610F00:
                            case 0x610F10:
                                return "Trinity";

                            case 0x610F20:
                                return "Weatherford";

                            case 0x610F30:
                                return "Richland";

                            case 0x620F00:
                                return "Komodo";

                            case 0x630F80:
                                return "Godavari";

                            case 0x660F00:
                                return "Carrizo";

                            case 0x670F00:
                                return "Stoney";

                            case 0x760F00:
                                return "Nolan (Carrizo-L)";

                            case 0x1200F00:
                                return "Amur";

                            default:
                                break;
                        }
                    }
                    break;

                case 2: // Intel
                    {
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        switch (cpuidFamModel)
                        {
                            case 0x600:
                            case 0x610:
                                return "P6";

                            case 0x1630:
                                return "Deschutes OverDrive";

                            case 0x630:
                                return "Klamath";

                            case 0x6A0:
                                return "Cascades";

                            case 0x6B0:
                                return "Tualatin";

                            case 0xB00:
                                return "Knights Ferry";

                            case 0xB10:
                                return "Knights Corner";

                            case 0x106D0:
                                return "Dunnington";

                            case 0x20670:
                                return "Medfield (Penwell)";

                            case 0x206A0:
                                return "Sandy Bridge";

                            case 0x206D0:
                                return "Sandy Bridge-E/EN/EP";

                            case 0x206E0:
                                return "Nehalem-EX";

                            case 0x206F0:
                                return "Westmere-EX";

                            case 0x30650:
                                return "Cloverview";

                            case 0x30670:
                                return "Bay Trail";

                            case 0x306A0:
                                return "Ivy Bridge";

                            case 0x306C0:
                                return "Haswell";

                            case 0x306D0:
                                return "Broadwell-U/Y";

                            case 0x306E0:
                                return "Ivy Bridge-E/EN/EP/EX";

                            case 0x306F0:
                                return "Haswell-E/EN/EP/EX";

                            case 0x40650:
                                return "Haswell-ULT";

                            case 0x40660:
                                return "Crystal Well";

                            case 0x40670:
                                return "Broadwell-H";

                            case 0x406A0:
                                return "Merrifield (Tangier)";

                            case 0x406E0:
                                return "Skylake-U/Y";

                            case 0x406F0:
                                return "Broadwell-E/EN/EP/EX";

                            case 0x50650:
                                return "Skylake-E/EN/EP/EX";

                            case 0x50660:
                                return "Broadwell-DE";

                            case 0x50670:
                                return "Knights Landing";

                            case 0x506A0:
                                return "Moorefield (Anniedale)";

                            case 0x506C0:
                                return "Apollo Lake";

                            case 0x506D0:
                                return "SoFIA";

                            case 0x506E0:
                                return "Skylake-H/S";

                            case 0x60650:
                                return "SoFIA LTE";

                            case 0x60660:
                                return "Cannonlake";

                            case 0x806E0:
                                return "Kaby Lake-U/Y";

                            case 0x906E0:
                                return "Kaby Lake-H/S";

                            default:
                                break;
                        }
                    }
                    break;

                case 4: // VIA
                    {
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        switch (cpuidFamModel)
                        {
                            case 0x660:
                                return "WinChip 5A, Samuel";

                            case 0x670:
                                // Chooses between two labels by stepping: raw 0x678 and above take
                                // the first, and 0x670 to 0x677 take the second.
                                return cpuidRev >= 0x678 ? "WinChip 5C, Ezra" : "WinChip 5B, Samuel 2, Cyrix IIIA";

                            case 0x680:
                                return "WinChip 5N, Ezra-T";

                            case 0x690:
                                // Raw 0x698 to 0x69F return the first label, and 0x690 to 0x697
                                // return the second.
                                return cpuidRev >= 0x698 ? "WinChip 5P, Nehemiah-P" : "WinChip 5XL, Nehemiah";

                            case 0x6A0:
                                // Raw 0x6A8 and above return the first label, and 0x6A0 to 0x6A7
                                // return the second.
                                return cpuidRev >= 0x6A8 ? "WinChip 5J, Esther" : "WinChip 5Q, Ruth";

                            case 0x6D0:
                                return "WinChip 5R, Esther";

                            case 0x6F0:
                                // The tests run in rising order on the raw revision, so each later
                                // test only sees steppings above the previous bound. That gives
                                // four ranges with their own labels: 0x6F0 to 0x6F7, 0x6F8 to
                                // 0x6FB, 0x6FC to 0x6FD, and 0x6FE to 0x6FF.
                                if (cpuidRev <= 0x6F7) return "Isaiah CNA";
                                if (cpuidRev <= 0x6FB) return "Isaiah CNB";
                                if (cpuidRev <= 0x6FD) return "Isaiah CNQ";
                                return "Isaiah CNR";

                            default:
                                break;
                        }
                    }
                    break;
            }

            // Returned for an unknown vendor number or an unlisted family/model, so callers must
            // allow a null code name.
            return null;
        }

        /// <summary>
        /// Returns a core microarchitecture label for a small set of masked revisions from vendors
        /// 1 and 2, and null otherwise. Vendor 4 has no branch here, so every revision from it
        /// gives null. Masking and matching work as in getx86CPUProcess.
        /// </summary>
        internal static string getx86CPUCoreArch(int manufID, int cpuidRev)
        {
            switch (manufID)
            {
                case 1: // AMD
                    {
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        switch (cpuidFamModel)
                        {
                            case 0x300F00:
                            case 0x300F10:
                            case 0x300F20:
                                return "AMD Husky";

                            case 0x610F00:
                            case 0x610F10:
                            case 0x610F20:
                            case 0x610F30:
                                return "AMD Piledriver";

                            case 0x630F00:
                            case 0x630F10:
                            case 0x630F80:
                                return "AMD Steamroller";

                            case 0x660F00:
                            case 0x670F00:
                                return "AMD Excavator";
                        }
                    }
                    break;

                case 2: // Intel
                    {
                        long cpuidFamModel = cpuidRev & 0xfffffff0;

                        switch (cpuidFamModel)
                        {
                            case 0x106C0:
                            case 0x20660:
                                return "Intel Bonnell";

                            case 0x20670:
                            case 0x30650:
                            case 0x30660:
                                return "Intel Saltwell";

                            case 0x30670:
                            case 0x406A0:
                            case 0x406D0:
                            case 0x50670:
                            case 0x506A0:
                            case 0x506D0:
                                return "Intel Silvermont";

                            case 0x406C0:
                                return "Intel Airmont";

                            case 0x506C0:
                                return "Intel Goldmont";
                        }
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Asks for the native system info and reports true for the two x86 architecture values, 0
        /// and 9. GetNativeSystemInfo reports the machine's own architecture, so a 32-bit process
        /// under WOW64 on a 64-bit x86 machine still sees 9. An exception from the native call is
        /// swallowed and treated as not x86, which sends getCPUInfo down its non-x86 branch.
        /// </summary>
        public static bool isX86CPU()
        {
            try
            {
                SYSTEM_INFO sysInfo = new SYSTEM_INFO();
                GetNativeSystemInfo(ref sysInfo);
                switch (sysInfo.wProcessorArchitecture)
                {
                    case 0:    // 32-bit
                        return true;

                    case 9:    // 64-bit
                        return true;
                }
            }
            catch
            {
            }
            // Reached for any other architecture value and after a swallowed exception.
            return false;
        }

        /// <summary>
        /// Uses the same native query as isX86CPU, but only architecture value 5 counts. Any other
        /// value, or an exception from the call, gives false. The two checks are not complements: a
        /// value other than 0, 9 or 5 makes both return false.
        /// </summary>
        public static bool isARMCPU()
        {
            try
            {
                SYSTEM_INFO sysInfo = new SYSTEM_INFO();
                GetNativeSystemInfo(ref sysInfo);
                int cpuArch = sysInfo.wProcessorArchitecture;

                if (cpuArch == 5)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Builds a CPUInfo from registry and native data, choosing the source through isX86CPU. On
        /// x86, processor key 0 supplies the name, the ~MHz clock and CPUIDRev, and the vendor
        /// string picks the vendor number that is packed with the revision into rev. Otherwise the
        /// device map key supplies name and clock, a part number is fetched, and the method returns
        /// at once with rev 0. Values that cannot be read keep their start values: empty name,
        /// clock 0, rev 0 and part -1. The body has no await, so it runs synchronously.
        /// </summary>
        public static async Task<CPUInfo> getCPUInfo()
        {
            string name = "";
            int proc = 0;
            int rev = 0;
            // -1 means no part number was read. Only the ARM branch replaces it, so every x86
            // result carries -1.
            int armCPUPart = -1;   // invalid value


            // Only processor 0 under the registry key is read; no other processor entries are
            // consulted.
            if (isX86CPU())
            {
                // x86
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\0"))
                {
                    if (key != null)
                    {
                        // The as-cast yields null when the value is missing or not a string. In
                        // that case the vendor identifier becomes the name instead.
                        string ident = key.GetValue("ProcessorNameString") as string;
                        if (ident != null)
                        {
                            name = ident;
                        }
                        else
                        {
                            // Fallback name; name stays empty when this value is also missing.
                            Object val = key.GetValue("VendorIdentifier");
                            if (val != null) name = val.ToString();
                        }

                        Object obj = key.GetValue("~MHz");
                        if (obj != null)
                        {
                            try
                            {
                                // The unboxing cast succeeds only for a DWORD value, which the
                                // registry API returns as int. Any other type throws
                                // InvalidCastException, which is swallowed and leaves proc at 0.
                                int Mhz = (int)obj;
                                proc = Mhz;
                            }
                            catch
                            {
                            }
                        }

                        obj = key.GetValue("Identifier");
                        if (obj != null)
                        {
                            string cpuid = (string)obj;
                            // Revision decoding happens only when the Identifier value begins with
                            // the prefix tested here. Any other identifier leaves rev at 0.
                            if (cpuid.StartsWith("AMD64"))
                            {
                                const int MANUFACTURER_AMD = 1;
                                const int MANUFACTURER_INTEL = 2;
                                const int MANUFACTURER_VIA = 4;
                                // -1 means CPUIDRev was not read. The packing below still uses it,
                                // which puts 0xFFFFFFF in the low 28 bits.
                                int cpuidRev = -1;
                                int manufID = -1;

                                obj = key.GetValue("CPUIDRev");
                                if (obj != null)
                                {
                                    cpuidRev = (int)obj;
                                }

                                obj = key.GetValue("VendorIdentifier");
                                if (obj != null)
                                {
                                    string vid = (string)obj;

                                    // The comparisons are exact and case-sensitive against the
                                    // CPUID vendor strings. An unrecognised vendor keeps manufID
                                    // at -1, so rev stays 0.
                                    if (vid.Equals("AuthenticAMD"))
                                    {
                                        manufID = MANUFACTURER_AMD;
                                    }
                                    else if (vid.Equals("GenuineIntel"))
                                    {
                                        manufID = MANUFACTURER_INTEL;
                                    }
                                    else if (vid.Equals("CentaurHauls"))
                                    {
                                        manufID = MANUFACTURER_VIA;
                                    }
                                }

                                if (manufID != -1)
                                {
                                    // Packs the vendor number into the top four bits and the
                                    // revision into the low 28. Example: vendor 2 with CPUIDRev
                                    // 0x306C3 gives 0x20000000 | 0x306C3 = 0x200306C3. With a
                                    // missing revision (-1), the same vendor gives 0x2FFFFFFF.
                                    rev = ((manufID & 0xf) << 28) | (cpuidRev & 0xfffffff);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // ARM
                name = "ARM";

                // The name starts as the fixed fallback set above and is replaced by the
                // PROCESSOR_IDENTIFIER default value when one is present. The using blocks dispose
                // both keys even when a value is missing.
                using (var key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP"))
                {
                    if (key != null)
                    {
                        using (var identifierKey = key.OpenSubKey("PROCESSOR_IDENTIFIER"))
                        {
                            if (identifierKey != null)
                            {
                                // GetValue(null) reads the key's unnamed default value.
                                var ident = identifierKey.GetValue(null) as string;
                                if (ident != null) name = ident;

                                var mhz = identifierKey.GetValue("~MHz");
                                // Only a boxed int is accepted. A type test is used here instead
                                // of a cast inside try, so any other value type leaves proc at 0.
                                if (mhz is int) proc = (int)mhz;
                            }
                        }
                    }
                }

                try
                {
                    IntPtr hProc = GetCurrentProcess();
                    if (hProc != IntPtr.Zero)
                    {
                        bool isWow64;
                        // The WOW64 state selects where the part number comes from. A WOW64
                        // process reads it from a firmware table; any other process asks the
                        // native helper.
                        IsWow64Process(hProc, out isWow64);

                        if (isWow64)
                        {
                            int partSize;
                            // A first call with no buffer and size 0 sizes the read through
                            // partSize. Only a positive return leads to allocating and reading the
                            // table; otherwise armCPUPart stays -1.
                            if (GetSystemFirmwareTable(CPU_PART_PROVIDER, 0x00665041, null, 0, out partSize) > 0)
                            {
                                // Rounds the byte count up to a multiple of 4: 1 becomes 4, 5
                                // becomes 8, and 8 stays 8.
                                IntPtr firmwareBuf = Marshal.AllocHGlobal((partSize + 3) & ~3);
                                GetSystemFirmwareTable(CPU_PART_PROVIDER, 0x00665041, firmwareBuf, partSize, out partSize);
                                // Only the first four bytes of the table are taken as the part
                                // number.
                                armCPUPart = Marshal.ReadInt32(firmwareBuf);
                                // The buffer comes from the unmanaged heap, so it must be released
                                // explicitly here; the garbage collector does not reclaim it.
                                Marshal.FreeHGlobal(firmwareBuf);
                            }
                        }
                        else
                        {
                            // The native helper's result is used directly, with no size or buffer
                            // handling.
                            armCPUPart = GetNativeCPUPart();
                        }
                    }
                }
                catch 
                {
                }

                // Non-x86 results return here and skip all the x86 code below, with rev still 0.
                return new CPUInfo(name, proc, rev, armCPUPart);
            }

            // These four are filled only on x86 when the Identifier prefix check passes. vendor
            // also serves as the name fallback at the end.
            string vendor = null;
            string process = null;
            string codename = null;
            string coreArch = null;

            // Reads the same processor key a second time and sets name and proc as the first x86
            // block did. This pass also resolves the vendor name and the three table lookups,
            // while rev keeps the value packed earlier.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Hardware\Description\System\CentralProcessor\0"))
            {
                if (key != null)
                {
                    string ident = key.GetValue("ProcessorNameString") as string;
                    if (ident != null)
                    {
                        name = ident;
                    }
                    else
                    {
                        Object val = key.GetValue("VendorIdentifier");
                        if (val != null) name = val.ToString();
                    }

                    Object obj = key.GetValue("~MHz");
                    if (obj != null)
                    {
                        try
                        {
                            int Mhz = (int)obj;
                            proc = Mhz;
                        }
                        catch
                        {
                        }
                    }

                    obj = key.GetValue("Identifier");
                    if (obj != null)
                    {
                        string cpuid = (string)obj;
                        if (cpuid.StartsWith("AMD64"))
                        {
                            const int MANUFACTURER_AMD = 1;
                            const int MANUFACTURER_INTEL = 2;
                            const int MANUFACTURER_VIA = 4;
                            int cpuidRev = -1;
                            int manufID = -1;

                            obj = key.GetValue("CPUIDRev");
                            if (obj != null)
                            {
                                cpuidRev = (int)obj;
                            }

                            obj = key.GetValue("VendorIdentifier");
                            if (obj != null)
                            {
                                string vid = (string)obj;

                                // Same vendor matching as the first pass. It also sets a short
                                // vendor name, which later fills in an empty name.
                                if (vid.Equals("AuthenticAMD"))
                                {
                                    vendor = "AMD";
                                    manufID = MANUFACTURER_AMD;
                                }
                                else if (vid.Equals("GenuineIntel"))
                                {
                                    vendor = "Intel";
                                    manufID = MANUFACTURER_INTEL;
                                }
                                else if (vid.Equals("CentaurHauls"))
                                {
                                    vendor = "VIA";
                                    manufID = MANUFACTURER_VIA;
                                }
                            }

                            // manufID can still be -1 here, and then the lookups give "0" and
                            // null. Example: vendor 2 with CPUIDRev 0x306C3 masks to 0x306C0,
                            // which gives "22" and a non-null code name, while the core-arch table
                            // has no entry and returns null.
                            process = getx86CPUProcess(manufID, cpuidRev).ToString();
                            codename = getx86CPUCodeName(manufID, cpuidRev);
                            coreArch = getx86CPUCoreArch(manufID, cpuidRev);
                        }
                    }
                }
            }

            // The vendor name applies only when both registry name values were missing and name is
            // still empty.
            if (name.Length == 0)
            {
                if (vendor != null) name = vendor;
            }

            return new CPUInfo(name, proc, rev, armCPUPart);
        }

        #endregion
        #region Metro

        /// <summary>
        /// Returns a constant true without inspecting the device.
        /// </summary>
        public static bool isPhoneDevice()
        {
            return true;
        }

        /// <summary>
        /// Returns a constant true without inspecting the window state.
        /// </summary>
        public static bool isFullScreenMode()
        {
            return true;
        }

        /// <summary>
        /// Being async void, the caller gets control back at the first await and cannot await the
        /// launch or see its result. new Uri needs an absolute URI string and throws
        /// UriFormatException for a relative or malformed one.
        /// </summary>
        public static async void openWebBrowser(string url)
        {
            Debug.WriteLine("App launch URL: " + url);
            await Windows.System.Launcher.LaunchUriAsync(new Uri(url));
        }

        public static void openWebPage_ProductWebSite()
        {
            // The base address comes from the app's resource dictionary under a fixed key, and a
            // fixed path and query are appended. The resource must exist for the lookup to yield a
            // string.
            openWebBrowser(Windows.UI.Xaml.Application.Current.Resources["url_product_website"].ToString() + "/goto/?p=mainpage");
        }

        public static void openWebPage_ProductTechSupport()
        {
            // The support address from the resource dictionary is opened as is, with nothing
            // appended.
            openWebBrowser(Windows.UI.Xaml.Application.Current.Resources["url_techsupport"].ToString());
        }

        #endregion


        #region ARM

        /// <summary>
        /// Maps the part number that getCPUInfo passes to CPUInfo to a display label. Two different
        /// part numbers share the first label. Any unlisted value, including the -1 used when no
        /// part was read, gives null.
        /// </summary>
        public static string decodeARMPart(int armPart)
        {
            switch (armPart)
            {
                case 0x4D:   // Qualcomm Krait
                case 0x6F:
                    return "Qualcomm Krait";

                case 0x201:   // Qualcomm Kryo
                    return "Qualcomm Kryo";

                case 0xC07:     // Cortex-A7
                    return "ARM Cortex-A7";

                case 0xC09:     // Cortex-A9
                    return "ARM Cortex-A9";

                case 0xC0F:     // Cortex-A15
                    return "ARM Cortex-A15";

                case 0xD03:     // Cortex-A53
                    return "ARM Cortex-A53";

                case 0xD07:     // Cortex-A57
                    return "ARM Cortex-A57";

                case 0xD08:     // Cortex-A72
                    return "ARM Cortex-A72";
            }
            return null;
        }

        #endregion


        #region Network

        /// <summary>
        /// Maps an interface type number from the IANA ifType registry to a short name; unlisted
        /// numbers give null.
        /// </summary>
        public static string decodeIANAInterfaceType(uint iana)
        {
            switch (iana)
            {
                case 1:
                    return "Other";

                case 6:
                    return "Ethernet";

                case 9:
                    return "Token Ring";

                case 23:
                    return "PPP";

                case 24:
                    return "Software Loopback";

                case 37:
                    return "ATM";

                case 48:
                    return "Modem";

                case 56:
                    return "Fibre Channel";

                case 63:
                    return "ISDN";

                case 71:
                    return "802.11";

                case 131:
                    return "Tunnel Encapsulation";

                case 144:
                    return "FireWire";

                case 216:
                    return "GPRS";

                case 243:
                    return "3GPP WWAN";

                case 244:
                    return "3GPP2 WWAN";
            }
            return null;
        }

        /// <summary>
        /// Reads the system manufacturer reported by EasClientDeviceInformation. Any exception
        /// during construction or the read gives null, which getDevManufacturer treats as an
        /// unknown maker.
        /// </summary>
        private static string getECDISystemManufacturer()
        {
            try
            {
                EasClientDeviceInformation deviceInfo = new Windows.Security.ExchangeActiveSyncProvisioning.EasClientDeviceInformation();
                if (deviceInfo != null)
                {
                    return deviceInfo.SystemManufacturer;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the manufacturer reader, but returns the product name. Each call builds
        /// its own EasClientDeviceInformation instance.
        /// </summary>
        private static string getECDISystemProductName()
        {
            try
            {
                EasClientDeviceInformation deviceInfo = new Windows.Security.ExchangeActiveSyncProvisioning.EasClientDeviceInformation();
                if (deviceInfo != null)
                {
                    return deviceInfo.SystemProductName;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Classifies the device maker as an integer code. It normalises the reported manufacturer
        /// string and tests it against a chain of literals, where the first match wins. Most tests
        /// are exact, and a few also accept a prefix or a second spelling. Codes come partly as
        /// literals and partly from DEVMANUF_ constants. After the manufacturer tests, one
        /// product-name prefix is checked as a last resort.
        /// </summary>
        private static int getDevManufacturer()
        {
            string manufacturer = getECDISystemManufacturer();
            if (manufacturer != null)
            {
                // Trimming and upper-casing make the tests ignore case and surrounding spaces, so
                // a padded lower-case value matches the same literal as its clean form.
                // ToUpperInvariant keeps the result independent of the user's culture.
                manufacturer = manufacturer.Trim().ToUpperInvariant();
                if (manufacturer.Equals("ACER"))
                {
                    return 1;
                }
                else if (manufacturer.Equals("ALLVIEW"))
                {
                    return 2;
                }
                else if (manufacturer.Equals("ARCHOS"))
                {
                    // For this maker the product name can change the result. A product beginning
                    // with the checked prefix gets DEVMANUF_LAZER, the same code that an exact
                    // manufacturer match further down returns. Any other product name, or a
                    // missing one, gives 3.
                    String prodname = getECDISystemProductName();
                    if (prodname != null)
                    {
                        prodname = prodname.Trim().ToUpperInvariant();
                        if (prodname.StartsWith("LAZER"))
                        {
                            return DEVMANUF_LAZER;
                        }
                    }
                    return 3;
                }
                else if (manufacturer.Equals("ASUS") || manufacturer.StartsWith("ASUSTEK"))
                {
                    // Reached through either the exact short form or any value starting with the
                    // longer literal, so a longer registered name still maps to 4.
                    return 4;
                }
                else if (manufacturer.Equals("BLU"))
                {
                    return 5;
                }
                else if (manufacturer.Equals("CELKON"))
                {
                    return 6;
                }
                else if (manufacturer.Equals("CONDOR"))
                {
                    return 7;
                }
                else if (manufacturer.Equals("DELL"))
                {
                    return 8;
                }
                else if (manufacturer.Equals("DEXP"))
                {
                    return 9;
                }
                else if (manufacturer.Equals("FLY"))
                {
                    return 10;
                }
                else if (manufacturer.Equals("FUNKER"))
                {
                    return 11;
                }
                else if (manufacturer.Equals("HEWLETT-PACKARD"))
                {
                    return DEVMANUF_HP;
                }
                else if (manufacturer.Equals("HIGHSCREEN"))
                {
                    return DEVMANUF_HIGHSCREEN;
                }
                else if (manufacturer.Equals("HTC"))
                {
                    return DEVMANUF_HTC;
                }
                else if (manufacturer.Equals("HUAWEI"))
                {
                    return DEVMANUF_HUAWEI;
                }
                else if (manufacturer.Equals("IBALL"))
                {
                    return 16;
                }
                else if (manufacturer.Equals("KARBONN"))
                {
                    return DEVMANUF_KARBONN;
                }
                else if (manufacturer.Equals("KAZAM"))
                {
                    return DEVMANUF_KAZAM;
                }
                else if (manufacturer.Equals("LAVA"))
                {
                    return DEVMANUF_LAVA;
                }
                else if (manufacturer.Equals("LAZER"))
                {
                    return DEVMANUF_LAZER;
                }
                else if (manufacturer.Equals("LG"))
                {
                    return DEVMANUF_LG;
                }
                else if (manufacturer.Equals("MICROMAX"))
                {
                    return DEVMANUF_MICROMAX;
                }
                else if (manufacturer.Equals("NOKIA") || manufacturer.StartsWith("MICROSOFT"))
                {
                    // Reached through an exact name or any value starting with the second literal,
                    // so several forms of the reported name share this code.
                    return DEVMANUF_NOKIA_MS;
                }
                else if (manufacturer.Equals("PRESTIGIO"))
                {
                    return DEVMANUF_PRESTIGIO;
                }
                else if (manufacturer.Equals("RAMOS"))
                {
                    return DEVMANUF_RAMOS;
                }
                else if (manufacturer.Equals("SAMSUNG"))
                {
                    return DEVMANUF_SAMSUNG;
                }
                else if (manufacturer.Equals("TREKSTOR"))
                {
                    return DEVMANUF_TREKSTOR;
                }
                else if (manufacturer.Equals("XIAOMI") || manufacturer.Equals("XIAOMITEST"))
                {
                    // Two spellings map to the same code.
                    return DEVMANUF_XIAOMI;
                }
                else if (manufacturer.Equals("XOLO"))
                {
                    return DEVMANUF_XOLO;
                }
                else if (manufacturer.Equals("YEZZ"))
                {
                    return 32;
                }

                // manufacturer-specific handling

                String prod = getECDISystemProductName();
                // Reached only when no manufacturer literal matched. A product name with the
                // checked model prefix returns the same code as one of the manufacturer matches
                // above, so a device reporting an unlisted maker can still be classified.
                if (prod != null)
                {
                    prod = prod.Trim().ToUpperInvariant();
                    if (prod.StartsWith("RM-1113_"))
                    {
                        return DEVMANUF_NOKIA_MS;
                    }
                }
            }
            // 0 means an unknown maker: no manufacturer string, or neither a literal nor the
            // product prefix matched.
            return 0;
        }

        #endregion
    }
}
