/*
 * Fills an information page with Windows details: a display name for the operating system, the raw
 * Windows version string, the app memory limit and the uptime. The OS family from
 * EasClientDeviceInformation is combined with the version prefix from
 * SysInfo.GetWindowsVersionAsync to name the release. Each item is added through the base class's
 * addListItem. reportPage runs populatePage before asking the base class for its report, so the
 * report covers these items.
 */
using AIDA64.Data;
using System;
using System.Threading.Tasks;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.System;

namespace AIDA64
{
    class InfoPage_Windows : InfoPage
    {

        public InfoPage_Windows(System.Collections.ObjectModel.ObservableCollection<AIDA64.Data.SampleDataItem> _MyItemList) : base(_MyItemList)
        {

        }

        /// <summary>
        /// Each group of rows sits in its own try with an empty catch, so a failing call drops only
        /// that row and the rest are still added.
        /// </summary>
        public async Task populatePage()
        {
            EasClientDeviceInformation deviceInfo = new EasClientDeviceInformation();

            string WinVer = await SysInfo.GetWindowsVersionAsync();

            if (deviceInfo != null && deviceInfo.OperatingSystem != null)
            {
                try
                {
                    string v = deviceInfo.OperatingSystem;
                    // Matching is case-insensitive; an OS family other than these two is added
                    // unchanged.
                    switch (v.ToUpperInvariant())
                    {
                        case "WINDOWSPHONE":
                            v = "Windows Phone";

                            if (WinVer != null)
                            {
                                // Only the version prefix is checked: "10.0." and "6.3." pick a
                                // release, and any other version keeps the plain family name.
                                if (WinVer.StartsWith("10.0."))
                                {
                                    v = "Windows 10 Mobile";
                                }
                                else if (WinVer.StartsWith("6.3."))
                                {
                                    v += " 8.1";
                                }
                            }

                            break;
                        case "WINDOWS":
                            v = "Windows";
                            if (WinVer != null)
                            {
                                if (WinVer.StartsWith("10.0."))
                                {
                                    v += " 10";
                                }
                                else if (WinVer.StartsWith("6.3."))
                                {
                                    // On version 6.3, an ARM processor marks the RT edition.
                                    if (SysInfo.isARMCPU())
                                    {
                                        v += " RT 8.1";
                                    }
                                    else
                                    {
                                        v += " 8.1";
                                    }
                                }

                            }
                            break;
                    }
                    addListItem("Operating System", v, 0);
                }
                catch { }
            }

            // A null or empty version string adds no Windows Version row.
            if (WinVer != null && WinVer.Length > 0)
                addListItem("Windows Version", WinVer, 0);

            // App Memory
            try
            {
                // 1000 * 1048.576 equals 1048576, so bytes become megabytes; for example, a limit
                // of 2147483648 bytes gives 2048 MB, rounded to a whole number.
                addListItem("App Memory Usage Limit", Math.Round((float)MemoryManager.AppMemoryUsageLimit / (1000 * 1048.576f)) + " MB", 0);
            }
            catch { }


            // UpTime
            try
            {
                // The tick count is divided by 1000 with integer division before formatting, and
                // this row uses IID_UPTIME instead of 0 as its id.
                addListItem("UpTime", SysInfo.FormatUpTime(SysInfo.GetTickCount64() / 1000), IID_UPTIME);
            }
            catch { }
        }

        public async Task<string> reportPage(bool hidePrivate)
        {
            // The page is populated first so the base report includes the rows added above.
            await this.populatePage();

            return await base.reportPage(hidePrivate);
        }


        /// <summary>
        /// Windows product type codes as numbered by the Win32 GetProductInfo API; some are written
        /// in hex and some in decimal.
        /// </summary>
        const int PRODUCT_CORE = 0x00000065;
        const int PRODUCT_CORE_N = 0x00000062;
        const int PRODUCT_CORE_COUNTRYSPECIFIC = 0x00000063;
        const int PRODUCT_CORE_SINGLELANGUAGE = 0x00000064;
        const int PRODUCT_MOBILE_CORE = 104;
        const int PRODUCT_MOBILE_ENTERPRISE = 133;
        const int PRODUCT_EDUCATION = 0x00000079;
        const int PRODUCT_EDUCATION_N = 0x0000007A;
        const int PRODUCT_ENTERPRISE = 0x00000004;
        const int PRODUCT_ENTERPRISE_E = 0x00000046;
        const int PRODUCT_ENTERPRISE_N_EVALUATION = 84;
        const int PRODUCT_ENTERPRISE_N = 0x0000001B;
        const int PRODUCT_ENTERPRISE_EVALUATION = 0x00000048;
        const int PRODUCT_PROFESSIONAL = 0x00000030;
        const int PRODUCT_PROFESSIONAL_E = 0x00000045;
        const int PRODUCT_PROFESSIONAL_N = 0x00000031;
        const int PRODUCT_PROFESSIONAL_WMC = 0x00000067;
        const int PRODUCT_DATACENTER_SERVER = 0x00000008;
        const int PRODUCT_DATACENTER_SERVER_CORE = 0x0000000C;
        const int PRODUCT_DATACENTER_SERVER_CORE_V = 0x00000027;
        const int PRODUCT_DATACENTER_SERVER_V = 0x00000025;
        const int PRODUCT_ENTERPRISE_SERVER = 0x0000000A;
        const int PRODUCT_ENTERPRISE_SERVER_CORE = 0x0000000E;
        const int PRODUCT_ENTERPRISE_SERVER_CORE_V = 0x00000029;
        const int PRODUCT_ENTERPRISE_SERVER_IA64 = 0x0000000F;
        const int PRODUCT_ENTERPRISE_SERVER_V = 0x00000026;
        const int PRODUCT_SB_SOLUTION_SERVER = 0x00000032;
        const int PRODUCT_SERVER_FOUNDATION = 0x00000021;
        const int PRODUCT_STANDARD_SERVER = 0x00000007;
        const int PRODUCT_STANDARD_SERVER_CORE = 0x0000000D;
        const int PRODUCT_STANDARD_SERVER_CORE_V = 0x00000028;
        const int PRODUCT_STANDARD_SERVER_V = 0x00000024;
        const int PRODUCT_MULTIPOINT_STANDARD_SERVER = 76;
        const int PRODUCT_MULTIPOINT_PREMIUM_SERVER = 77;
        const int PRODUCT_STORAGE_STANDARD_SERVER = 21;
        const int PRODUCT_STORAGE_STANDARD_SERVER_CORE = 44;
        const int PRODUCT_STORAGE_WORKGROUP_SERVER = 22;
        const int PRODUCT_STORAGE_WORKGROUP_SERVER_CORE = 45;
    }
}
