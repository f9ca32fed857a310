using System;
using Windows.Graphics.Display;
using Windows.Storage;

namespace AIDA64 {
    /// <summary>
    /// Basic Phone Info Constants
    /// </summary>
    partial class SysInfo {
        /// <summary>
        /// Decodes device manufacturer number to string
        /// </summary>
        /// <param name="devManuf">Device manufacturer number</param>
        /// <returns>Device manufacturer string</returns>
        public static String decodeDeviceManufacturer(Int32 devManuf) {
            // Unlisted values, including 0 and negatives, give null, so callers must handle null.
            // The bare literals here (1 to 11, 16, 32) are repeated as bare numbers in the is...
            // and getDevDBInfo_ methods below. Renumbering one of these manufacturers means
            // changing those call sites too. Two cases with the same value would not compile.
            switch (devManuf) {
                case 1: return "Acer";
                case 2: return "Allview";
                case 3: return "Archos";
                case 4: return "Asus";
                case 5: return "BLU";
                case 6: return "Celkon";
                case 7: return "Condor";
                case 8: return "Dell";
                case 9: return "Dexp";
                case 10: return "Fly";
                case 11: return "Funker";
                case DEVMANUF_HIGHSCREEN: return "Highscreen";
                case DEVMANUF_HP: return "HP";
                case DEVMANUF_HTC: return "HTC";
                case DEVMANUF_HUAWEI: return "Huawei";
                case 16: return "iBall";
                case DEVMANUF_KARBONN: return "Karbonn";
                case DEVMANUF_KAZAM: return "Kazam";
                case DEVMANUF_LAVA: return "Lava";
                case DEVMANUF_LAZER: return "Lazer";
                case DEVMANUF_LG: return "LG";
                case DEVMANUF_MICROMAX: return "Micromax";
                case DEVMANUF_MS: return "Microsoft";
                case DEVMANUF_NOKIA: return "Nokia";
                case DEVMANUF_PRESTIGIO: return "Prestigio";
                case DEVMANUF_RAMOS: return "Ramos";
                case DEVMANUF_SAMSUNG: return "Samsung";
                case DEVMANUF_TREKSTOR: return "TrekStor";
                case DEVMANUF_XIAOMI: return "Xiaomi";
                case DEVMANUF_XOLO: return "Xolo";
                case 32: return "Yezz";
                default: return null;
            }
        }

        /// <summary>
        /// Gets stripped device product name
        /// </summary>
        /// <param name="devManuf">Device manufacturer number</param>
        /// <returns>Stripped device product name</returns>
        private static String getStrippedDevProductName(Int32 devManuf) {
            String devProd = getECDISystemProductName();
            if (devProd != null) {
                // Trimming and upper-casing with the invariant culture is why every literal this
                // name is compared against in this file is uppercase. A new entry written in mixed
                // case would never match.
                devProd = devProd.Trim().ToUpperInvariant();
                // Only the manufacturers listed here lose a name prefix. For any other number,
                // including DEVMANUF_NOKIA, DEVMANUF_NOKIA_MS and the bare literal codes, the name
                // comes back trimmed and uppercased but otherwise as reported.
                switch (devManuf) {
                    case DEVMANUF_HTC:
                        // The three separator forms must be tested before the bare "HTC" branch,
                        // or the separator would be left at the front. Each Substring length
                        // equals the prefix plus one separator character, so "HTC 8S" gives "8S".
                        if (devProd.StartsWith("HTC ") || devProd.StartsWith("HTC-") || devProd.StartsWith("HTC_")) {
                            devProd = devProd.Substring(4);
                        } else if (devProd.StartsWith("HTC")) {
                            devProd = devProd.Substring(3);
                        }
                        break;
                    case DEVMANUF_HUAWEI:
                        if (devProd.StartsWith("HUAWEI ") || devProd.StartsWith("HUAWEI-") || devProd.StartsWith("HUAWEI_")) {
                            // 7 is "HUAWEI" plus its separator, so "HUAWEI W1" gives "W1". Unlike
                            // HTC and LG, a name with no separator after "HUAWEI" keeps its
                            // prefix.
                            devProd = devProd.Substring(7);
                        }
                        break;
                    case DEVMANUF_LAZER:
                        if (devProd.StartsWith("LAZER ") || devProd.StartsWith("LAZER-") || devProd.StartsWith("LAZER_")) {
                            // 6 is "LAZER" plus its separator, so "LAZER SMARTWIND" gives
                            // "SMARTWIND".
                            devProd = devProd.Substring(6);
                        }
                        break;
                    case DEVMANUF_LG:
                        if (devProd.StartsWith("LG ") || devProd.StartsWith("LG-") || devProd.StartsWith("LG_")) {
                            // As for HTC, the separator forms are tested first. "LG-VW820" and
                            // "LGVW820" both give "VW820".
                            devProd = devProd.Substring(3);
                        } else if (devProd.StartsWith("LG")) {
                            devProd = devProd.Substring(2);
                        }
                        break;
                    case DEVMANUF_PRESTIGIO:
                        if (devProd.StartsWith("PRESTIGIO ") || devProd.StartsWith("PRESTIGIO-") || devProd.StartsWith("PRESTIGIO_")) {
                            // 10 is "PRESTIGIO" plus its separator, so "PRESTIGIO PSP8400DUO"
                            // gives "PSP8400DUO".
                            devProd = devProd.Substring(10);
                        }
                        break;
                }
                return devProd;
            }
            // A null product name yields "" rather than null, so every caller can call Equals or
            // StartsWith on the result without a null check. "" matches no entry, so those callers
            // return false or null.
            return "";
        }

        /// <summary>
        /// Determines if BLU Win HD
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isBLUWinHD() {
            // 5 is the BLU code in decodeDeviceManufacturer. BLU has no prefix rule, so the name
            // must equal the model code as reported. Only the model codes are accepted here, not
            // the "WIN HD" name that getDevDBInfo_BLU also takes.
            if (getDevManufacturer() == 5) {
                String devProd = getStrippedDevProductName(5);
                return devProd.Equals("W510L") || devProd.Equals("W510U");
            }
            return false;
        }

        /// <summary>
        /// Determines if BLU Win HD LTE
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isBLUWinHDLTE() {
            // && short-circuits, so the product name is read only when the manufacturer already
            // matches.
            return (getDevManufacturer() == 5) && getStrippedDevProductName(5).Equals("X150Q");
        }

        /// <summary>
        /// Determines if Dexp Ixion W5
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isDexpIxionW5() {
            // Inner spaces are not normalised, so the name must contain exactly these single
            // spaces after trimming.
            return (getDevManufacturer() == 9) && getStrippedDevProductName(9).Equals("IXION W 5");
        }

        /// <summary>
        /// Determines if Nokia Lumia 930
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isNokiaLumia930() {
            // The manufacturer is compared with DEVMANUF_NOKIA_MS, while the name is fetched with
            // DEVMANUF_NOKIA. Neither has a case in getStrippedDevProductName, so the name is only
            // trimmed and uppercased.
            if (getDevManufacturer() == DEVMANUF_NOKIA_MS) {
                String devProd = getStrippedDevProductName(DEVMANUF_NOKIA);
                // The trailing underscore lets any suffix follow the model code. "RM-1045_" plus
                // anything matches, but "RM-10450" does not.
                return devProd.StartsWith("RM-1045_") || devProd.StartsWith("RM-1087_");
            }
            return false;
        }

        /// <summary>
        /// Determines if Nokia Lumia 1520
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isNokiaLumia1520() {
            if (getDevManufacturer() == DEVMANUF_NOKIA_MS) {
                String devProd = getStrippedDevProductName(DEVMANUF_NOKIA);
                // Any of the four codes followed by an underscore matches. The same code followed
                // directly by a digit does not.
                return devProd.StartsWith("RM-937_") || devProd.StartsWith("RM-938_") || devProd.StartsWith("RM-939_") || devProd.StartsWith("RM-940_");
            }
            return false;
        }

        /// <summary>
        /// Determines if Highscreen WinJoy
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isHighscreenWinJoy() {
            // Highscreen has no prefix rule, so a reported "HIGHSCREEN WINJOY" would not match.
            return (getDevManufacturer() == DEVMANUF_HIGHSCREEN) && getStrippedDevProductName(DEVMANUF_HIGHSCREEN).Equals("WINJOY");
        }

        /// <summary>
        /// Determines if Highscreen WinWin
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isHighscreenWinWin() {
            return (getDevManufacturer() == DEVMANUF_HIGHSCREEN) && getStrippedDevProductName(DEVMANUF_HIGHSCREEN).Equals("WINWIN");
        }

        /// <summary>
        /// Determines if Prestigio PSP8400DUO
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isPrestigioMultiPhone8400Duo() {
            // Prestigio names lose their prefix first, so both "PSP8400DUO" and "PRESTIGIO
            // PSP8400DUO" match.
            return (getDevManufacturer() == DEVMANUF_PRESTIGIO) && getStrippedDevProductName(DEVMANUF_PRESTIGIO).Equals("PSP8400DUO");
        }

        /// <summary>
        /// Determines if Prestigio PSP8500DUO
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isPrestigioMultiPhone8500Duo() {
            return (getDevManufacturer() == DEVMANUF_PRESTIGIO) && getStrippedDevProductName(DEVMANUF_PRESTIGIO).Equals("PSP8500DUO");
        }

        /// <summary>
        /// Determines if TrekStor WP 4.7
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isTrekStorWindowsPhone4_7HD() {
            // TrekStor has no prefix rule, so the name must be exactly "WP 4.7" after trimming.
            return (getDevManufacturer() == DEVMANUF_TREKSTOR) && getStrippedDevProductName(DEVMANUF_TREKSTOR).Equals("WP 4.7");
        }

        /// <summary>
        /// Determines if Xiaomi Mi4
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isXiaomiMi4() {
            return (getDevManufacturer() == DEVMANUF_XIAOMI) && getStrippedDevProductName(DEVMANUF_XIAOMI).Equals("MI4");
        }

        /// <summary>
        /// Determines if Xolo Win Q900S
        /// </summary>
        /// <returns>True/false</returns>
        public static bool isXoloWinQ900S_1000() {
            // Xolo has no prefix rule, so the hyphen and underscore must appear exactly as
            // reported.
            return (getDevManufacturer() == DEVMANUF_XOLO) && getStrippedDevProductName(DEVMANUF_XOLO).Equals("WIN-Q900S_1000");
        }

        /// <summary>
        /// Decodes device type number to string
        /// </summary>
        /// <param name="devTyp">Device type number</param>
        /// <returns>Device type string</returns>
        public static String decodeDeviceType(Int32 devTyp) {
            // Unlisted values, including 0, give null.
            switch (devTyp) {
                case 1: return "Phone";
                case 2: return "Phablet";
                case 3: return "Tablet";
                case 4: return "Laptop";
                default: return null;
            }
        }

        /// <summary>
        /// Decodes battery technology number to string
        /// </summary>
        /// <param name="batTech">Battery technology number</param>
        /// <returns>Battery technology string</returns>
        public static String decodeBatteryTech(Int32 batTech) {
            switch (batTech) {
                case 1: return "Li-Ion";
                case 2: return "Li-Po";
                default: return null;
            }
        }

        /// <summary>
        /// Decodes LCD type number to string
        /// </summary>
        /// <param name="lcdTyp">LCD type number</param>
        /// <returns>LCD type string</returns>
        public static String decodeLCDType(Int32 lcdTyp) {
            switch (lcdTyp) {
                case 1: return "TFT";
                case 2: return "PLS TFT";
                case 3: return "IGZO";
                case 4: return "IPS LCD";
                case 5: return "Super IPS+ LCD";
                case 6: return "S-LCD";
                case 7: return "Super LCD2";
                case 8: return "Super LCD3";
                case 9: return "OLED";
                case 10: return "AMOLED";
                case 11: return "Super AMOLED";
                default: return null;
            }
        }

        /// <summary>
        /// Decodes RAM type number to string
        /// </summary>
        /// <param name="ramTyp">RAM type number</param>
        /// <returns>RAM type string</returns>
        public static String decodeRAMType(Int32 ramTyp) {
            switch (ramTyp) {
                case 1: return "DDR3L";
                case 2: return "DDR3L-RS";
                case 3: return "LPDDR2";
                case 4: return "LPDDR3";
                case 5: return "LPDDR3-1600";
                case 6: return "LPDDR4";
                default: return null;
            }
        }

        /// <summary>
        /// Decodes SoC Model number to string
        /// </summary>
        /// <param name="socMdl">SoC Model number</param>
        /// <returns>SoC Model string</returns>
        internal static String decodeSoCModel_Str(Int32 socMdl) {
            // Codes 1 to 3 are bare literals that reappear in getSoCProcess and getSoCCoreArch and
            // in a DevDBInfo entry, so keep them in step. Unlisted codes give null.
            switch (socMdl) {
                case 1: return "Intel Atom x5-Z8300";

                case 2: return "Intel Atom x7-Z8700";

                case 3: return "Intel Core i5-3317U";

                case SOC_SNAP_S4_PLUS_APQ8060A: return "Qualcomm Snapdragon S4 Plus (APQ8060A)";
                case SOC_SNAP_S4_PLUS_MSM8227: return "Qualcomm Snapdragon S4 Plus (MSM8227)";
                case SOC_SNAP_S4_PLUS_MSM8230: return "Qualcomm Snapdragon S4 Plus (MSM8230)";
                case SOC_SNAP_S4_PLUS_MSM8260A: return "Qualcomm Snapdragon S4 Plus (MSM8260A)";
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8660A: return "Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8660A)";
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8960: return "Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8960)";
                case SOC_SNAP_S4_PLUS_MSM8627: return "Qualcomm Snapdragon S4 Plus (MSM8627)";
                case SOC_SNAP_S4_PLUS_MSM8960: return "Qualcomm Snapdragon S4 Plus (MSM8960)";
                case SOC_SNAP_S4_PLUS_MSM8960A: return "Qualcomm Snapdragon S4 Plus (MSM8960A)";
                case SOC_SNAP_S4_PRO_MSM8960T: return "Qualcomm Snapdragon S4 Pro (MSM8960T)";
                case SOC_SNAP_200_MSM8210: return "Qualcomm Snapdragon 200 (MSM8210)";
                case SOC_SNAP_200_MSM8212: return "Qualcomm Snapdragon 200 (MSM8212)";
                case SOC_SNAP_210_MSM8209: return "Qualcomm Snapdragon 210 (MSM8209)";
                case SOC_SNAP_210_MSM8909: return "Qualcomm Snapdragon 210 (MSM8909)";
                case SOC_SNAP_212_MSM8909V2: return "Qualcomm Snapdragon 212 (MSM8909v2)";
                case SOC_SNAP_400_MSM8226: return "Qualcomm Snapdragon 400 (MSM8226)";
                case SOC_SNAP_400_MSM8226_MSM8926: return "Qualcomm Snapdragon 400 (MSM8226/MSM8926)";
                case SOC_SNAP_400_MSM8230: return "Qualcomm Snapdragon 400 (MSM8230)";
                case SOC_SNAP_400_MSM8230AB: return "Qualcomm Snapdragon 400 (MSM8230AB)";
                case SOC_SNAP_400_MSM8926: return "Qualcomm Snapdragon 400 (MSM8926)";
                case SOC_SNAP_400_MSM8930: return "Qualcomm Snapdragon 400 (MSM8930)";
                case SOC_SNAP_400_MSM8930AA: return "Qualcomm Snapdragon 400 (MSM8930AA)";
                case SOC_SNAP_400_MSM8930AB: return "Qualcomm Snapdragon 400 (MSM8930AB)";
                case SOC_SNAP_410_MSM8916: return "Qualcomm Snapdragon 410 (MSM8916)";
                case SOC_SNAP_800_MSM8974: return "Qualcomm Snapdragon 800 (MSM8974)";
                case SOC_SNAP_800_MSM8974AA: return "Qualcomm Snapdragon 800 (MSM8974AA)";
                case SOC_SNAP_801_MSM8974AB: return "Qualcomm Snapdragon 801 (MSM8974AB)";
                case SOC_SNAP_801_MSM8974AC: return "Qualcomm Snapdragon 801 (MSM8974AC)";
                case SOC_SNAP_808_MSM8992: return "Qualcomm Snapdragon 808 (MSM8992)";
                case SOC_SNAP_810_MSM8994: return "Qualcomm Snapdragon 810 (MSM8994)";
                case SOC_SNAP_820_MSM8996: return "Qualcomm Snapdragon 820 (MSM8996)";

                case SOC_TEGRA_3_T30: return "nVIDIA Tegra 3 (T30)";
                case SOC_TEGRA_4_T114: return "nVIDIA Tegra 4 (T114)";

                default: return null;
            }
        }
        /// <summary>
        /// Gets process number of SoC model
        /// </summary>
        /// <param name="socMdl">SoC Model</param>
        /// <returns>SoC Process</returns>
        internal static Int32 getSoCProcess(Int32 socMdl) {
            // Any code without a case gives 0, so 0 means unknown rather than a real value. A SoC
            // added to decodeSoCModel_Str needs its own case here or it reports 0.
            switch (socMdl) {
                case SOC_SNAP_S4_PLUS_APQ8060A: // Qualcomm Snapdragon S4 Plus (APQ8060A)
                case SOC_SNAP_S4_PLUS_MSM8227: // Qualcomm Snapdragon S4 Plus (MSM8227)
                case SOC_SNAP_S4_PLUS_MSM8230: // Qualcomm Snapdragon S4 Plus (MSM8230)
                case SOC_SNAP_S4_PLUS_MSM8260A: // Qualcomm Snapdragon S4 Plus (MSM8260A)
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8660A: // Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8660A)
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8960: // Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8960)
                case SOC_SNAP_S4_PLUS_MSM8627: // Qualcomm Snapdragon S4 Plus (MSM8627)
                case SOC_SNAP_S4_PLUS_MSM8960: // Qualcomm Snapdragon S4 Plus (MSM8960)
                case SOC_SNAP_S4_PLUS_MSM8960A: // Qualcomm Snapdragon S4 Plus (MSM8960A)
                case SOC_SNAP_S4_PRO_MSM8960T: // Qualcomm Snapdragon S4 Pro (MSM8960T)
                case SOC_SNAP_200_MSM8210: // Qualcomm Snapdragon 200 (MSM8210)
                case SOC_SNAP_200_MSM8212: // Qualcomm Snapdragon 200 (MSM8212)
                case SOC_SNAP_210_MSM8209: // Qualcomm Snapdragon 210 (MSM8209)
                case SOC_SNAP_210_MSM8909: // Qualcomm Snapdragon 210 (MSM8909)
                case SOC_SNAP_212_MSM8909V2: // Qualcomm Snapdragon 212 (MSM8909v2)
                case SOC_SNAP_400_MSM8226: // Qualcomm Snapdragon 400 (MSM8226)
                case SOC_SNAP_400_MSM8226_MSM8926: // Qualcomm Snapdragon 400 (MSM8226/MSM8926)
                case SOC_SNAP_400_MSM8230: // Qualcomm Snapdragon 400 (MSM8230)
                case SOC_SNAP_400_MSM8230AB: // Qualcomm Snapdragon 400 (MSM8230AB)
                case SOC_SNAP_400_MSM8926: // Qualcomm Snapdragon 400 (MSM8926)
                case SOC_SNAP_400_MSM8930: // Qualcomm Snapdragon 400 (MSM8930)
                case SOC_SNAP_400_MSM8930AA: // Qualcomm Snapdragon 400 (MSM8930AA)
                case SOC_SNAP_400_MSM8930AB: // Qualcomm Snapdragon 400 (MSM8930AB)
                case SOC_SNAP_410_MSM8916: // Qualcomm Snapdragon 410 (MSM8916)
                case SOC_SNAP_800_MSM8974: // Qualcomm Snapdragon 800 (MSM8974)
                case SOC_SNAP_800_MSM8974AA: // Qualcomm Snapdragon 800 (MSM8974AA)
                case SOC_SNAP_801_MSM8974AB: // Qualcomm Snapdragon 801 (MSM8974AB)
                case SOC_SNAP_801_MSM8974AC: // Qualcomm Snapdragon 801 (MSM8974AC)
                    return 28;
                
                case SOC_SNAP_808_MSM8992: // Qualcomm Snapdragon 808 (MSM8992)
                case SOC_SNAP_810_MSM8994: // Qualcomm Snapdragon 810 (MSM8994)
                    return 20;

                case SOC_SNAP_820_MSM8996: // Qualcomm Snapdragon 820 (MSM8996)
                    return 14;

                // Tegra 4 shares 28 with the Snapdragon group above but is kept as its own case.
                case SOC_TEGRA_3_T30: return 40; // nVIDIA Tegra 3 (T30)
                case SOC_TEGRA_4_T114: return 28; // nVIDIA Tegra 4 (T114)

                // These literals must stay equal to the Intel codes in decodeSoCModel_Str.
                case 1: case 2: return 14; // Intel Atom x5-Z8300 / x7-Z8700
                case 3: return 22; // Intel Core i5-3317U
                default: return 0;
            }
        }

        /// <summary>
        /// Gets CPU core architecture of SoC model
        /// </summary>
        /// <param name="socMdl">SoC Model</param>
        /// <returns>CPU core architecture</returns>
        internal static String getSoCCoreArch(Int32 socMdl) {
            // Any code without a case, such as 3, gives null.
            switch (socMdl) {
                case 1: // Intel Atom x5-Z8300
                case 2: // Intel Atom x7-Z8700
                    return "Intel Airmont";

                case SOC_SNAP_S4_PLUS_APQ8060A: // Qualcomm Snapdragon S4 Plus (APQ8060A)
                case SOC_SNAP_S4_PLUS_MSM8227: // Qualcomm Snapdragon S4 Plus (MSM8227)
                case SOC_SNAP_S4_PLUS_MSM8230: // Qualcomm Snapdragon S4 Plus (MSM8230)
                case SOC_SNAP_S4_PLUS_MSM8260A: // Qualcomm Snapdragon S4 Plus (MSM8260A)
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8660A: // Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8660A)
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8960: // Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8960)
                case SOC_SNAP_S4_PLUS_MSM8627: // Qualcomm Snapdragon S4 Plus (MSM8627)
                case SOC_SNAP_S4_PLUS_MSM8960: // Qualcomm Snapdragon S4 Plus (MSM8960)
                case SOC_SNAP_S4_PLUS_MSM8960A: // Qualcomm Snapdragon S4 Plus (MSM8960A)
                case SOC_SNAP_S4_PRO_MSM8960T: // Qualcomm Snapdragon S4 Pro (MSM8960T)
                    return "Qualcomm Krait";

                case SOC_SNAP_200_MSM8210: // Qualcomm Snapdragon 200 (MSM8210)
                case SOC_SNAP_200_MSM8212: // Qualcomm Snapdragon 200 (MSM8212)
                case SOC_SNAP_210_MSM8209: // Qualcomm Snapdragon 210 (MSM8209)
                case SOC_SNAP_210_MSM8909: // Qualcomm Snapdragon 210 (MSM8909)
                case SOC_SNAP_212_MSM8909V2: // Qualcomm Snapdragon 212 (MSM8909v2)
                case SOC_SNAP_400_MSM8226: // Qualcomm Snapdragon 400 (MSM8226)
                case SOC_SNAP_400_MSM8226_MSM8926: // Qualcomm Snapdragon 400 (MSM8226/MSM8926)
                case SOC_SNAP_400_MSM8926: // Qualcomm Snapdragon 400 (MSM8926)
                    return "ARM Cortex-A7";

                case SOC_SNAP_400_MSM8230: // Qualcomm Snapdragon 400 (MSM8230)
                case SOC_SNAP_400_MSM8230AB: // Qualcomm Snapdragon 400 (MSM8230AB)
                case SOC_SNAP_400_MSM8930: // Qualcomm Snapdragon 400 (MSM8930)
                    return "Qualcomm Krait 200";

                case SOC_SNAP_400_MSM8930AA: // Qualcomm Snapdragon 400 (MSM8930AA)
                case SOC_SNAP_400_MSM8930AB: // Qualcomm Snapdragon 400 (MSM8930AB)
                    return "Qualcomm Krait 300";

                case SOC_SNAP_410_MSM8916: // Qualcomm Snapdragon 410 (MSM8916)
                    return "ARM Cortex-A53";

                case SOC_SNAP_800_MSM8974: // Qualcomm Snapdragon 800 (MSM8974)
                case SOC_SNAP_800_MSM8974AA: // Qualcomm Snapdragon 800 (MSM8974AA)
                case SOC_SNAP_801_MSM8974AB: // Qualcomm Snapdragon 801 (MSM8974AB)
                case SOC_SNAP_801_MSM8974AC: // Qualcomm Snapdragon 801 (MSM8974AC)
                    return "Qualcomm Krait 400";

                case SOC_SNAP_808_MSM8992: // Qualcomm Snapdragon 808 (MSM8992)
                    return "4x ARM Cortex-A53 + 2x ARM Cortex-A57";

                case SOC_SNAP_810_MSM8994: // Qualcomm Snapdragon 810 (MSM8994)
                    return "4x ARM Cortex-A53 + 4x ARM Cortex-A57";

                case SOC_SNAP_820_MSM8996: // Qualcomm Snapdragon 820 (MSM8996)
                    return "2x Qualcomm Kryo + 2x Qualcomm Kryo";

                case SOC_TEGRA_3_T30: return "ARM Cortex-A9";
                case SOC_TEGRA_4_T114: return "ARM Cortex-A15";

                default: return null;
            }
        }

        /// <summary>
        /// Maps SoC Model Number to GPU String
        /// </summary>
        /// <param name="socMdl">SoC Model Number</param>
        /// <returns>GPU String</returns>
        public static String mapSoCtoGPU(Int32 socMdl) {
            // Only Snapdragon codes are listed. The Intel codes 1 to 3, both Tegra codes and
            // unlisted codes give null, even when decodeSoCModel_Str names the SoC.
            switch (socMdl) {
                case SOC_SNAP_S4_PLUS_APQ8060A: return "Qualcomm Adreno 225"; // Qualcomm Snapdragon S4 Plus (APQ8060A)
                case SOC_SNAP_S4_PLUS_MSM8260A: return "Qualcomm Adreno 225"; // Qualcomm Snapdragon S4 Plus (MSM8260A)
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8660A: return "Qualcomm Adreno 225"; // Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8660A)
                case SOC_SNAP_S4_PLUS_MSM8260A_MSM8960: return "Qualcomm Adreno 225"; // Qualcomm Snapdragon S4 Plus (MSM8260A/MSM8960)
                case SOC_SNAP_S4_PLUS_MSM8960: return "Qualcomm Adreno 225"; // Qualcomm Snapdragon S4 Plus (MSM8960)
                case SOC_SNAP_S4_PLUS_MSM8960A: return "Qualcomm Adreno 225"; // Qualcomm Snapdragon S4 Plus (MSM8960A)
                case SOC_SNAP_200_MSM8210: return "Qualcomm Adreno 302"; // Qualcomm Snapdragon 200 (MSM8210)
                case SOC_SNAP_200_MSM8212: return "Qualcomm Adreno 302"; // Qualcomm Snapdragon 200 (MSM8212)
                case SOC_SNAP_210_MSM8209: return "Qualcomm Adreno 304"; // Qualcomm Snapdragon 210 (MSM8209)
                case SOC_SNAP_210_MSM8909: return "Qualcomm Adreno 304"; // Qualcomm Snapdragon 210 (MSM8909)
                case SOC_SNAP_212_MSM8909V2: return "Qualcomm Adreno 304"; // Qualcomm Snapdragon 212 (MSM8909v2)

                // These codes fall through to one shared return.
                case SOC_SNAP_S4_PLUS_MSM8227: // Qualcomm Snapdragon S4 Plus (MSM8227)
                case SOC_SNAP_S4_PLUS_MSM8230: // Qualcomm Snapdragon S4 Plus (MSM8230)
                case SOC_SNAP_S4_PLUS_MSM8627: // Qualcomm Snapdragon S4 Plus (MSM8627)
                case SOC_SNAP_400_MSM8226: // Qualcomm Snapdragon 400 (MSM8226)
                case SOC_SNAP_400_MSM8226_MSM8926: // Qualcomm Snapdragon 400 (MSM8226/MSM8926)
                case SOC_SNAP_400_MSM8230: // Qualcomm Snapdragon 400 (MSM8230)
                case SOC_SNAP_400_MSM8230AB: // Qualcomm Snapdragon 400 (MSM8230AB)
                case SOC_SNAP_400_MSM8926: // Qualcomm Snapdragon 400 (MSM8926)
                case SOC_SNAP_400_MSM8930: // Qualcomm Snapdragon 400 (MSM8930)
                case SOC_SNAP_400_MSM8930AA: // Qualcomm Snapdragon 400 (MSM8930AA)
                case SOC_SNAP_400_MSM8930AB: // Qualcomm Snapdragon 400 (MSM8930AB)
                    return "Qualcomm Adreno 305";

                case SOC_SNAP_410_MSM8916: return "Qualcomm Adreno 306"; // Qualcomm Snapdragon 410 (MSM8916)
                case SOC_SNAP_S4_PRO_MSM8960T: return "Qualcomm Adreno 320"; // Qualcomm Snapdragon S4 Pro (MSM8960T)
                case SOC_SNAP_800_MSM8974: return "Qualcomm Adreno 330"; // Qualcomm Snapdragon 800 (MSM8974)
                case SOC_SNAP_800_MSM8974AA: return "Qualcomm Adreno 330"; // Qualcomm Snapdragon 800 (MSM8974AA)
                case SOC_SNAP_801_MSM8974AB: return "Qualcomm Adreno 330"; // Qualcomm Snapdragon 801 (MSM8974AB)
                case SOC_SNAP_801_MSM8974AC: return "Qualcomm Adreno 330"; // Qualcomm Snapdragon 801 (MSM8974AC)
                case SOC_SNAP_808_MSM8992: return "Qualcomm Adreno 418"; // Qualcomm Snapdragon 808 (MSM8992)
                case SOC_SNAP_810_MSM8994: return "Qualcomm Adreno 430"; // Qualcomm Snapdragon 810 (MSM8994)
                case SOC_SNAP_820_MSM8996: return "Qualcomm Adreno 530"; // Qualcomm Snapdragon 820 (MSM8996)
                default: return null;
            }
        }

        /// <summary>
        /// Gets Device PR for Acer
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Acer() {
            // Each getDevDBInfo_ method returns the first entry whose name matches and null when
            // none does. Names are compared after getStrippedDevProductName, so literals must be
            // uppercase and carry no manufacturer prefix. The second constructor argument repeats
            // the manufacturer code passed here.
            String devProd = getStrippedDevProductName(1);
            if (devProd.Equals("LIQUID M220")) return new DevDBInfo("Liquid M220", 1, 1, 1300, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8210, 1200, 0, 512, 3, 4);
            if (devProd.Equals("LIQUID M320")) return new DevDBInfo("Liquid M320", 1, 1, 2000, 1, 4, 480, 854, 4.5f, SOC_SNAP_210_MSM8209, 1100, 0, 1024, 0, 8);
            if (devProd.Equals("LIQUID M330")) return new DevDBInfo("Liquid M330", 1, 1, 2000, 1, 4, 480, 854, 4.5f, SOC_SNAP_210_MSM8909, 1100, 0, 1024, 0, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Allview
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Allview() {
            String devProd = getStrippedDevProductName(2);
            if (devProd.Equals("IMPERA I")) return new DevDBInfo("Impera i", 2, 2, 1750, 1, 4, 720, 1280, 4.7f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8);
            if (devProd.Equals("IMPERA M")) return new DevDBInfo("Impera M", 2, 1, 1420, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            if (devProd.Equals("IMPERA S")) return new DevDBInfo("Impera S", 2, 1, 2000, 1, 4, 720, 1280, 5.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Archos
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Archos() {
            String devProd = getStrippedDevProductName(3);
            if (devProd.Equals("40 CESIUM")) return new DevDBInfo("40 Cesium", 3, 1, 1700, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            if (devProd.Equals("50 CESIUM")) return new DevDBInfo("50 Cesium", 3, 1, 2100, 1, 1, 720, 1280, 5.0f, SOC_SNAP_210_MSM8909, 1100, 0, 1024, 0, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Asus
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Asus() {
            String devProd = getStrippedDevProductName(4);
            if (devProd.Equals("TF600T")) return new DevDBInfo("TF600T VivoTab RT", 4, 1, 0, 3, 5, 768, 1366, 10.1f, SOC_TEGRA_3_T30, 1300, 0, 2048, 3, INTSTOR_32_OR_64G);
            return null;
        }

        /// <summary>
        /// Gets Device PR for BLU
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_BLU() {
            String devProd = getStrippedDevProductName(5);
            // The name and either model code all yield the same entry. BLU has no prefix rule, so
            // these must match as reported.
            if (devProd.Equals("WIN HD") || devProd.Equals("W510L") || devProd.Equals("W510U")) return new DevDBInfo("Win HD", 5, 1, 2200, 1, 4, 720, 1280, 5.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 0, 8);
            if (devProd.Equals("WIN HD LTE") || devProd.Equals("X150Q")) return new DevDBInfo("Win HD LTE", 5, 2, 2500, 1, 4, 720, 1280, 5.0f, SOC_SNAP_410_MSM8916, 1200, 0, 1024, 4, 8);
            if (devProd.Equals("WIN JR") || devProd.Equals("W410A") || devProd.Equals("W410I")) return new DevDBInfo("Win JR", 5, 1, 1950, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 0, 4);
            if (devProd.Equals("WIN JR LTE") || devProd.Equals("X130Q")) return new DevDBInfo("Win JR LTE", 5, 2, 2000, 1, 4, 480, 854, 4.5f, SOC_SNAP_410_MSM8916, 1200, 0, 512, 4, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Celkon
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Celkon() {
            String devProd = getStrippedDevProductName(6);
            if (devProd.Equals("WIN 400")) return new DevDBInfo("Win 400", 6, 1, 1500, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Condor
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Condor() {
            String devProd = getStrippedDevProductName(7);
            if (devProd.Equals("GRIFFE W1")) return new DevDBInfo("Griffe W1", 7, 1, 1950, 1, 4, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 0, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Dell
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Dell() {
            String devProd = getStrippedDevProductName(8);
            // The entry is returned only when isARMCPU() is true. The same product name on any
            // other CPU gets null.
            if (devProd.Equals("XPS 10") && isARMCPU()) return new DevDBInfo("XPS 10", 8, 1, 2600, 3, 1, 768, 1366, 10.1f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 2048, 3, INTSTOR_32_OR_64G);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Dexp
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Dexp() {
            String devProd = getStrippedDevProductName(9);
            if (devProd.Equals("IXION W 5")) return new DevDBInfo("Ixion W 5", 9, 1, 2500, 1, 4, 720, 1280, 5.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 0, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Fly
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Fly() {
            String devProd = getStrippedDevProductName(10);
            if (devProd.Equals("IQ400W")) return new DevDBInfo("Era Windows IQ400W", 10, 1, 1500, 1, 4, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Funker
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Funker() {
            String devProd = getStrippedDevProductName(11);
            if (devProd.Equals("W5.5 PRO")) return new DevDBInfo("W5.5 Pro", 11, 1, 2600, 2, 4, 720, 1280, 5.5f, SOC_SNAP_410_MSM8916, 1200, 0, 2048, 4, 16);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Highscreen
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Highscreen() {
            String devProd = getStrippedDevProductName(DEVMANUF_HIGHSCREEN);
            // Highscreen has no prefix rule, so only the bare names match here.
            if (devProd.Equals("WINJOY")) return new DevDBInfo("WinJoy", DEVMANUF_HIGHSCREEN, 1, 1700, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            if (devProd.Equals("WINWIN")) return new DevDBInfo("WinWin", DEVMANUF_HIGHSCREEN, 1, 2000, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for HP
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_HP() {
            String devProd = getStrippedDevProductName(DEVMANUF_HP);
            if (devProd.Equals("ELITE X3")) return new DevDBInfo("Elite x3", DEVMANUF_HP, 2, 4150, 2, 10, 1440, 2160, 5.96f, SOC_SNAP_820_MSM8996, 2200, 1500, 4096, 6, INTSTOR_64G);
            // The literal 1 sits where the other entries pass a SOC_ constant. 1 is the code
            // decodeSoCModel_Str maps to "Intel Atom x5-Z8300".
            if (devProd.Equals("ENVY 8 NOTE")) return new DevDBInfo("Envy 8 Note", DEVMANUF_HP, 2, 4000, 3, 4, 1200, 1920, 8.0f, 1, 1440, 0, 2048, 2, 32);
            return null;
        }

        /// <summary>
        /// Gets Device PR for HTC
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_HTC() {
            String devProd = getStrippedDevProductName(DEVMANUF_HTC);
            // "WINDOWS PHONE 8S BY HTC" does not begin with "HTC" and is compared whole. "HTC
            // A620" arrives here as "A620".
            if (devProd.Equals("A620") || devProd.Equals("WINDOWS PHONE 8S BY HTC")) return new DevDBInfo("8S", DEVMANUF_HTC, 2, 1700, 1, 6, 480, 800, 4.0f, SOC_SNAP_S4_PLUS_MSM8627, 1000, 0, 512, 3, 4);
            if (devProd.Equals("WINDOWS PHONE 8X BY HTC")) return new DevDBInfo("8X", DEVMANUF_HTC, 1, 1800, 1, 7, 720, 1280, 4.3f, SOC_SNAP_S4_PLUS_MSM8260A_MSM8960, 1500, 0, 1024, 3, 16);
            if (devProd.Equals("C620") || devProd.Equals("C625")) return new DevDBInfo("8X (China)", DEVMANUF_HTC, 1, 1800, 1, 7, 720, 1280, 4.3f, SOC_SNAP_S4_PLUS_MSM8260A_MSM8660A, 1500, 0, 1024, 3, 16);
            if (devProd.Equals("6990LVW")) return new DevDBInfo("8X (Verizon)", DEVMANUF_HTC, 1, 1800, 1, 7, 720, 1280, 4.3f, SOC_SNAP_S4_PLUS_MSM8960A, 1500, 0, 1024, 3, 16);
            if (devProd.Equals("PM23300")) return new DevDBInfo("8X (AT&T)", DEVMANUF_HTC, 1, 1800, 1, 7, 720, 1280, 4.3f, SOC_SNAP_S4_PLUS_MSM8960A, 1500, 0, 1024, 3, 16);
            // StartsWith accepts any suffix after the code, and the first matching line wins. A
            // broader prefix placed above a narrower one would hide it.
            if (devProd.StartsWith("PO881")) return new DevDBInfo("8XT (Sprint)", DEVMANUF_HTC, 2, 1800, 1, 1, 480, 800, 4.3f, SOC_SNAP_400_MSM8930, 1400, 0, 1024, 3, 8);
            // Any name beginning "0P6B" maps here, including one reported with an "HTC" prefix,
            // since that prefix is removed first.
            if (devProd.StartsWith("0P6B")) return new DevDBInfo("One M8", DEVMANUF_HTC, 1, 2600, 1, 8, 1080, 1920, 5.0f, SOC_SNAP_801_MSM8974AB, 2300, 0, 2048, 4, 32);
            if (devProd.Equals("6995LVW")) return new DevDBInfo("One M8 (Verizon)", DEVMANUF_HTC, 1, 2600, 1, 8, 1080, 1920, 5.0f, SOC_SNAP_801_MSM8974AB, 2300, 0, 2048, 4, 32);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Huawei
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Huawei() {
            String devProd = getStrippedDevProductName(DEVMANUF_HUAWEI);
            // After stripping, "HUAWEI W1" and "HUAWEI-W1" both arrive as "W1". "H883G" is a
            // second name for the same entry.
            if (devProd.Equals("H883G") || devProd.Equals("W1")) return new DevDBInfo("Ascend W1", DEVMANUF_HUAWEI, 1, 1950, 1, 4, 480, 800, 4.0f, SOC_SNAP_S4_PLUS_MSM8230, 1200, 0, 512, 3, 4);
            // Only the exact stripped name "W2" matches, so "HUAWEIW2", with no separator, does
            // not.
            if (devProd.Equals("W2")) return new DevDBInfo("Ascend W2", DEVMANUF_HUAWEI, 1, 1700, 1, 4, 480, 800, 4.3f, SOC_SNAP_400_MSM8230, 1400, 0, 512, 3, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for iBall
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_iBall() {
            String devProd = getStrippedDevProductName(16);
            if (devProd.Equals("ANDI 4L PULSE")) return new DevDBInfo("Andi 4L Pulse", 16, 2, 1500, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 0, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Karbonn
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Karbonn() {
            String devProd = getStrippedDevProductName(DEVMANUF_KARBONN);
            if (devProd.Equals("TITANIUM WIND W4")) return new DevDBInfo("Titanium Wind W4", DEVMANUF_KARBONN, 1, 1950, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8210, 1200, 0, 512, 3, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Kazam
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Kazam() {
            String devProd = getStrippedDevProductName(DEVMANUF_KAZAM);
            if (devProd.Equals("THUNDER 340W")) return new DevDBInfo("Thunder 340W", DEVMANUF_KAZAM, 1, 1500, 1, 4, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 0, 4);
            if (devProd.Equals("THUNDER 450W")) return new DevDBInfo("Thunder 450W", DEVMANUF_KAZAM, 1, 2200, 1, 4, 720, 1280, 5.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 0, 8);
            if (devProd.Equals("THUNDER 450WL")) return new DevDBInfo("Thunder 450WL", DEVMANUF_KAZAM, 1, 2500, 1, 4, 720, 1280, 5.0f, SOC_SNAP_410_MSM8916, 1200, 0, 1024, 4, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Lava
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Lava() {
            String devProd = getStrippedDevProductName(DEVMANUF_LAVA);
            if (devProd.Equals("IRIS WIN 1")) return new DevDBInfo("Iris win 1", DEVMANUF_LAVA, 1, 1950, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Lazer
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Lazer() {
            String devProd = getStrippedDevProductName(DEVMANUF_LAZER);
            // "LAZER SMARTWIND" and "SMARTWIND" both match after stripping.
            if (devProd.Equals("SMARTWIND")) return new DevDBInfo("SmartWind", DEVMANUF_LAZER, 1, 0, 1, 1, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4);
            return null;
        }

        /// <summary>
        /// Gets Device PR for LG
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_LG() {
            String devProd = getStrippedDevProductName(DEVMANUF_LG);
            // "LG-VW820", "LGVW820" and "VW820" all arrive as "VW820" and match, as does "LANCET".
            if (devProd.Equals("LANCET") || devProd.Equals("VW820")) return new DevDBInfo("Lancet", DEVMANUF_LG, 1, 2100, 1, 1, 480, 854, 4.5f, SOC_SNAP_410_MSM8916, 1200, 0, 1024, 4, 8);
            return null;
        }

        /// <summary>
        /// Gets Device PR for Micromax
        /// </summary>
        /// <returns>Device PR</returns>
        private static DevDBInfo getDevDBInfo_Micromax() {
            String devProd = getStrippedDevProductName(DEVMANUF_MICROMAX);
            if (devProd.Equals("CANVAS WIN W092")) return new DevDBInfo("Canvas Win W092", DEVMANUF_MICROMAX, 1, 1500, 1, 4, 480, 800, 4.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8);
            if (devProd.Equals("CANVAS WIN W121")) return new DevDBInfo("Canvas Win W121", DEVMANUF_MICROMAX, 1, 2000, 1, 4, 720, 1280, 5.0f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8);
            return null;
        }
    }
}
