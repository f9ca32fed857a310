/*
 * Maps a device's stripped product name to a fixed record of device data for Nokia/Microsoft,
 * Prestigio and Ramos hardware, as part of the SysInfo class. Each lookup method fetches the name
 * once through getStrippedDevProductName, passing its own manufacturer constant. It then tests
 * that name against a chain of hard-coded model codes or exact names and returns a new DevDBInfo
 * for the first match. No state is kept between calls, so every match builds a fresh object. A
 * name that matches nothing falls through to a null result, which callers must be ready for.
 * Adding a device means adding one more if-return pair before the final return of the right
 * method.
 */
using System;
using Windows.ApplicationModel;
using Windows.System.Profile;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.UI.ViewManagement;
using Windows.Graphics.Display;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.Background;
using System.Runtime.ExceptionServices;
using Windows.ApplicationModel.Resources.Core;
using Windows.ApplicationModel.Resources;

namespace AIDA64
{
    internal partial class SysInfo
    {
        /// <summary>
        /// Nokia/Microsoft table: phones and the Lumia 2520 are keyed by an "RM-" or "RX-" code
        /// prefix, and Surface tablets by exact full names. The manufacturer stored in each result
        /// is DEVMANUF_NOKIA or DEVMANUF_MS, chosen per entry. It is not the DEVMANUF_NOKIA_MS
        /// constant used to fetch the name, so a record can name a different maker from the one
        /// used for the lookup.
        /// </summary>
        static private DevDBInfo getDevDBInfo_Nokia_MS()
        {
            // Every test below dereferences s without a null check, so a null name would throw at
            // the first StartsWith instead of reaching the null return at the end.
            string s = getStrippedDevProductName(DEVMANUF_NOKIA_MS);

            // Each code prefix ends in an underscore, which fixes where the number stops:
            // "RM-1099_EU" matches "RM-1099_", but "RM-10990_EU" does not. Because of this
            // terminator, no RM/RX prefix here is a prefix of another, so the order of these
            // StartsWith tests does not change which entry wins.
            if (s.StartsWith("RM-1099_"))
                return (new DevDBInfo("Lumia 430 Dual SIM", DEVMANUF_MS, 1, 1500, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8210, 1200, 0, 1024, 3, 8));
            // Several codes for one model share a single branch joined by ||. Here either RM-1070_
            // or RM-1071_ yields the same "Lumia 435" record.
            if ((s.StartsWith("RM-1070_"))  ||
                (s.StartsWith("RM-1071_")))
                return (new DevDBInfo("Lumia 435", DEVMANUF_MS, 1, 1560, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8210, 1200, 0, 1024, 3, 8));
            // This Dual SIM row repeats the arguments of the plain Lumia 435 row and differs only
            // in its display name and codes. Editing one without the other makes the variants
            // disagree.
            if ((s.StartsWith("RM-1068_")) ||
                (s.StartsWith("RM-1069_")))
                return (new DevDBInfo("Lumia 435 Dual SIM", DEVMANUF_MS, 1, 1560, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8210, 1200, 0, 1024, 3, 8));
            if (s.StartsWith("RM-1114_"))
                return (new DevDBInfo("Lumia 435 Dual SIM DTV", DEVMANUF_MS, 1, 1560, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8210, 1200, 0, 1024, 3, 8));
            // From this row on, many entries store DEVMANUF_NOKIA as the manufacturer, while the
            // Lumia 430/435 rows above store DEVMANUF_MS. The value is taken from each row as
            // written, not from the code range.
            if ((s.StartsWith("RM-914_")) ||
                (s.StartsWith("RM-915_")))
                return (new DevDBInfo("Lumia 520", DEVMANUF_NOKIA, 1, 1430, 1, 4, 480, 800, 4f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            if (s.StartsWith("RM-913_"))
                return (new DevDBInfo("Lumia 520T", DEVMANUF_NOKIA, 1, 1430, 1, 4, 480, 800, 4f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            // Carrier or region labels such as "(T-Mobile)" live only in the display name.
            // Matching still depends solely on the RM code.
            if (s.StartsWith("RM-917_"))
                return (new DevDBInfo("Lumia 521 (T-Mobile)", DEVMANUF_NOKIA, 1, 1430, 1, 4, 480, 800, 4f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            if (s.StartsWith("RM-998_"))
                return (new DevDBInfo("Lumia 525", DEVMANUF_NOKIA, 1, 1430, 1, 4, 480, 800, 4f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 1024, 3, 8));
            if (s.StartsWith("RM-997_"))
                return (new DevDBInfo("Lumia 526 (China Mobile)", DEVMANUF_NOKIA, 1, 1430, 1, 4, 480, 800, 4f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1017_")) ||
                (s.StartsWith("RM-1018_")))
                return (new DevDBInfo("Lumia 530", DEVMANUF_NOKIA, 1, 1430, 1, 1, 480, 854, 4f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4));
            if ((s.StartsWith("RM-1019_")) ||
                (s.StartsWith("RM-1020_")))
                return (new DevDBInfo("Lumia 530 Dual SIM", DEVMANUF_NOKIA, 1, 1430, 1, 1, 480, 854, 4f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 3, 4));
            // Lumia 532 has three rows: a single code for the plain model, two codes for Dual SIM,
            // and one for Dual SIM DTV. Each variant resolves only through its own codes.
            if (s.StartsWith("RM-1034_"))
                return (new DevDBInfo("Lumia 532", DEVMANUF_MS, 1, 1560, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1031_")) ||
                (s.StartsWith("RM-1032_")))
                return (new DevDBInfo("Lumia 532 Dual SIM", DEVMANUF_MS, 1, 1560, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8));
            if (s.StartsWith("RM-1115_"))
                return (new DevDBInfo("Lumia 532 Dual SIM DTV", DEVMANUF_MS, 1, 1560, 1, 1, 480, 800, 4f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1089_")) ||
                (s.StartsWith("RM-1091_")))
                return (new DevDBInfo("Lumia 535", DEVMANUF_MS, 1, 1905, 1, 4, 540, 960, 5f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1090_")) ||
                (s.StartsWith("RM-1092_")))
                return (new DevDBInfo("Lumia 535 Dual SIM", DEVMANUF_MS, 1, 1905, 1, 4, 540, 960, 5f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1140_")) ||
                (s.StartsWith("RM-1141_")))                                
                return (new DevDBInfo("Lumia 540 Dual SIM", DEVMANUF_MS, 1, 2200, 1, 4, 720, 1280, 5f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1127_")) ||
                (s.StartsWith("RM-1128_")))
                return (new DevDBInfo("Lumia 550", DEVMANUF_MS, 1, 2100, 1, 4, 720, 1280, 4.7f, SOC_SNAP_210_MSM8909, 1100, 0, 1024, 4, 8));
            // Besides its RM-846_ code, Lumia 620 also matches the exact string "LUMIA 620", so a
            // device that reports that name instead of a code still resolves. Equals here is an
            // ordinal, case-sensitive comparison, so "Lumia 620" in mixed case would not match.
            if ((s.StartsWith("RM-846_")) ||
                (s.Equals("LUMIA 620")))
                return (new DevDBInfo("Lumia 620", DEVMANUF_NOKIA, 1, 1300, 1, 1, 480, 800, 3.8f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            if ((s.StartsWith("RM-941_")) ||
                (s.StartsWith("RM-942_")))
                return (new DevDBInfo("Lumia 625", DEVMANUF_NOKIA, 1, 2000, 1, 4, 480, 800, 4.7f, SOC_SNAP_400_MSM8930, 1200, 0, 512, 3, 8));
            if (s.StartsWith("RM-943_"))
                return (new DevDBInfo("Lumia 625H", DEVMANUF_NOKIA, 1, 2000, 1, 4, 480, 800, 4.7f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            if ((s.StartsWith("RM-976_")) ||
                (s.StartsWith("RM-977_")))
                return (new DevDBInfo("Lumia 630", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8226, 1200, 0, 512, 0, 8));
            if (s.StartsWith("RM-978_"))
                return (new DevDBInfo("Lumia 630 Dual SIM", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8226, 1200, 0, 512, 0, 8));
            if (s.StartsWith("RM-979_"))
                return (new DevDBInfo("Lumia 630 TV Edition", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8226, 1200, 0, 512, 0, 8));
            if ((s.StartsWith("RM-974_")) ||
                (s.StartsWith("RM-975_")))
                return (new DevDBInfo("Lumia 635", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8926, 1200, 0, 0, 0, 8));
            if (s.StartsWith("RM-1078_"))
                return (new DevDBInfo("Lumia 635 (Sprint)", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8926, 1200, 0, 0, 0, 8));
            if (s.StartsWith("RM-1027_"))
                return (new DevDBInfo("Lumia 636", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 0, 8));
            if (s.StartsWith("RM-1010_"))
                return (new DevDBInfo("Lumia 638", DEVMANUF_NOKIA, 1, 1830, 1, 4, 480, 854, 4.5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 0, 8));
            // In the Lumia 640 family, the 3G, LTE, Dual SIM, DTV and North America variants each
            // get their own row. They are told apart only by code, so a new code must be placed in
            // the row whose name it belongs to.
            if (s.StartsWith("RM-1077_"))
                return (new DevDBInfo("Lumia 640 3G Dual SIM", DEVMANUF_MS, 1, 2500, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8226, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1109_"))
                return (new DevDBInfo("Lumia 640 Dual SIM DTV", DEVMANUF_MS, 1, 2500, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8226, 1200, 0, 1024, 4, 8));
            if ((s.StartsWith("RM-1072_")) ||
                (s.StartsWith("RM-1074_")))
                return (new DevDBInfo("Lumia 640 LTE", DEVMANUF_MS, 1, 2500, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1073_"))
                return (new DevDBInfo("Lumia 640 LTE (North America)", DEVMANUF_MS, 1, 2500, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1113_"))
                return (new DevDBInfo("Lumia 640 LTE Dual SIM", DEVMANUF_MS, 1, 2500, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            // This row passes the combined constant SOC_SNAP_400_MSM8226_MSM8926, where the
            // neighbouring LTE rows pass SOC_SNAP_400_MSM8926. Whatever constant a row names is
            // stored unchanged in the result.
            if (s.StartsWith("RM-1075_"))
                return (new DevDBInfo("Lumia 640 LTE Dual SIM (North America)", DEVMANUF_MS, 1, 2500, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8226_MSM8926, 1200, 0, 1024, 4, 8));
            // The 640 XL rows repeat the 640 pattern with their own codes. Because every prefix
            // ends in an underscore, "RM-1066_" cannot catch a "RM-10660_" name.
            if (s.StartsWith("RM-1066_"))
                return (new DevDBInfo("Lumia 640 XL 3G", DEVMANUF_MS, 1, 3000, 2, 4, 720, 1280, 5.7f, SOC_SNAP_400_MSM8226, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1067_"))
                return (new DevDBInfo("Lumia 640 XL 3G Dual SIM", DEVMANUF_MS, 1, 3000, 2, 4, 720, 1280, 5.7f, SOC_SNAP_400_MSM8226, 1200, 0, 1024, 4, 8));
            if ((s.StartsWith("RM-1062_")) ||
                (s.StartsWith("RM-1064_")))
                return (new DevDBInfo("Lumia 640 XL LTE", DEVMANUF_MS, 1, 3000, 2, 4, 720, 1280, 5.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1063_"))
                return (new DevDBInfo("Lumia 640 XL LTE (North America)", DEVMANUF_MS, 1, 3000, 2, 4, 720, 1280, 5.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1096_"))
                return (new DevDBInfo("Lumia 640 XL LTE Dual SIM", DEVMANUF_MS, 1, 3000, 2, 4, 720, 1280, 5.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1065_"))
                return (new DevDBInfo("Lumia 640 XL LTE Dual SIM (North America)", DEVMANUF_MS, 1, 3000, 2, 4, 720, 1280, 5.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 4, 8));
            if (s.StartsWith("RM-1152_"))
                return (new DevDBInfo("Lumia 650", DEVMANUF_MS, 1, 2000, 1, 10, 720, 1280, 5f, SOC_SNAP_212_MSM8909V2, 1300, 0, 1024, 0, 16));
            if (s.StartsWith("RM-1154_"))
                return (new DevDBInfo("Lumia 650 Dual SIM", DEVMANUF_MS, 1, 2000, 1, 10, 720, 1280, 5f, SOC_SNAP_212_MSM8909V2, 1300, 0, 1024, 0, 16));
            if ((s.StartsWith("RM-885_")))
                return (new DevDBInfo("Lumia 720", DEVMANUF_NOKIA, 1, 2000, 1, 4, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            if ((s.StartsWith("RM-887_")))
                return (new DevDBInfo("Lumia 720T", DEVMANUF_NOKIA, 1, 2000, 1, 4, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8227, 1000, 0, 512, 3, 8));
            if ((s.StartsWith("RM-1040_")))
                return (new DevDBInfo("Lumia 730 Dual SIM", DEVMANUF_NOKIA, 1, 2220, 1, 9, 720, 1280, 4.7f, SOC_SNAP_400_MSM8226, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1038_")))
                return (new DevDBInfo("Lumia 735", DEVMANUF_NOKIA, 1, 2220, 1, 10, 720, 1280, 4.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1039_")))
                return (new DevDBInfo("Lumia 735 (North America)", DEVMANUF_NOKIA, 1, 2220, 1, 10, 720, 1280, 4.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-1041_")))
                return (new DevDBInfo("Lumia 735 (Verizon)", DEVMANUF_NOKIA, 1, 2220, 1, 10, 720, 1280, 4.7f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 3, 8));
            // Lumia 810 and 822 pass 1 as the third argument, while the Lumia 820 rows pass 2.
            // Rows that look alike are not always copies of each other.
            if (s.StartsWith("RM-878_"))
                return (new DevDBInfo("Lumia 810", DEVMANUF_NOKIA, 1, 1800, 1, 10, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 8));
            if (s.StartsWith("RM-825_"))
                return (new DevDBInfo("Lumia 820", DEVMANUF_NOKIA, 2, 1650, 1, 10, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 8));
            if (s.StartsWith("RM-824_"))
                return (new DevDBInfo("Lumia 820 (North America)", DEVMANUF_NOKIA, 2, 1650, 1, 10, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 8));
            if (s.StartsWith("RM-826_"))
                return (new DevDBInfo("Lumia 820 (China)", DEVMANUF_NOKIA, 2, 1650, 1, 10, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 8));
            if (s.StartsWith("RM-845_"))
                return (new DevDBInfo("Lumia 822 (Verizon)", DEVMANUF_NOKIA, 1, 1800, 1, 10, 480, 800, 4.3f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 16));
            if ((s.StartsWith("RM-984_")) ||
                (s.StartsWith("RM-1049_")))
                return (new DevDBInfo("Lumia 830", DEVMANUF_NOKIA, 1, 2200, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 3, 16));
            if (s.StartsWith("RM-983_"))
                return (new DevDBInfo("Lumia 830 (AT&T)", DEVMANUF_NOKIA, 1, 2200, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 3, 16));
            if (s.StartsWith("RM-985_"))
                return (new DevDBInfo("Lumia 830 (North America)", DEVMANUF_NOKIA, 1, 2200, 1, 4, 720, 1280, 5f, SOC_SNAP_400_MSM8926, 1200, 0, 1024, 3, 16));
            // Lumia 920 matches three keys: the RM-821_ prefix and two exact names. The exact
            // names use Equals, so "LUMIA 920 X" fails them even though a code such as "RM-821_X"
            // passes the prefix test.
            if ((s.StartsWith("RM-821_")) || 
                (s.Equals("LUMIA 920")) ||
                (s.Equals("NOKIA 920")))
                return (new DevDBInfo("Lumia 920", DEVMANUF_NOKIA, 2, 2000, 1, 4, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 32));
            // The China Unicom 920 row passes SOC_SNAP_S4_PLUS_MSM8260A and 1 as the third
            // argument, where the other 920 rows pass SOC_SNAP_S4_PLUS_MSM8960 and 2. Variants
            // sharing a family name are therefore not interchangeable.
            if (s.StartsWith("RM-822_"))
                return (new DevDBInfo("Lumia 920 (China Unicom)", DEVMANUF_NOKIA, 1, 2000, 1, 4, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8260A, 1500, 0, 1024, 3, 32));
            if (s.StartsWith("RM-820_"))
                return (new DevDBInfo("Lumia 920 (North America)", DEVMANUF_NOKIA, 2, 2000, 1, 4, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 32));
            if (s.StartsWith("RM-867_"))
                return (new DevDBInfo("Lumia 920T (China Mobile)", DEVMANUF_NOKIA, 1, 2000, 1, 4, 768, 1280, 4.5f, SOC_SNAP_S4_PRO_MSM8960T, 1700, 0, 1024, 3, 32));
            // The last argument here is the named constant INTSTOR_16_OR_32G instead of a literal.
            // INTSTOR_32_OR_64G and INTSTOR_64_OR_128G appear the same way further down, and the
            // constant is passed through as-is.
            if (s.StartsWith("RM-892_"))
                return (new DevDBInfo("Lumia 925", DEVMANUF_NOKIA, 1, 2000, 1, 10, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, INTSTOR_16_OR_32G));
            if (s.StartsWith("RM-893_"))
                return (new DevDBInfo("Lumia 925 (USA)", DEVMANUF_NOKIA, 1, 2000, 1, 10, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, INTSTOR_16_OR_32G));
            if ((s.StartsWith("RM-910_")) ||
                (s.StartsWith("RM-955_")))
                return (new DevDBInfo("Lumia 925T", DEVMANUF_NOKIA, 1, 2000, 1, 10, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8260A, 1500, 0, 1024, 3, INTSTOR_16_OR_32G));
            if (s.StartsWith("RM-860_"))
                return (new DevDBInfo("Lumia 928", DEVMANUF_NOKIA, 1, 2000, 1, 10, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 1024, 3, 32));
            if (s.StartsWith("RM-1045_"))
                return (new DevDBInfo("Lumia 930", DEVMANUF_NOKIA, 1, 2420, 1, 10, 1080, 1920, 5f, SOC_SNAP_800_MSM8974AA, 2200, 0, 2048, 4, 32));
            if (s.StartsWith("RM-1087_"))
                return (new DevDBInfo("Lumia 930 (China)", DEVMANUF_NOKIA, 1, 2420, 1, 10, 1080, 1920, 5f, SOC_SNAP_800_MSM8974AA, 2200, 0, 2048, 4, 32));
            if ((s.StartsWith("RM-1104_")) ||
                (s.StartsWith("RM-1105_")))
                return (new DevDBInfo("Lumia 950", DEVMANUF_MS, 1, 3000, 1, 10, 1440, 2560, 5.2f, SOC_SNAP_808_MSM8992, 1800, 1440, 3072, 4, 32));
            if (s.StartsWith("RM-1118_"))
                return (new DevDBInfo("Lumia 950 Dual SIM", DEVMANUF_MS, 1, 3000, 1, 10, 1440, 2560, 5.2f, SOC_SNAP_808_MSM8992, 1800, 1440, 3072, 4, 32));
            if (s.StartsWith("RM-1085_"))
                return (new DevDBInfo("Lumia 950 XL", DEVMANUF_MS, 1, 3340, 2, 10, 1440, 2560, 5.7f, SOC_SNAP_810_MSM8994, 2000, 1500, 3072, 6, 32));
            if (s.StartsWith("RM-1116_"))
                return (new DevDBInfo("Lumia 950 XL Dual SIM", DEVMANUF_MS, 1, 3340, 2, 10, 1440, 2560, 5.7f, SOC_SNAP_810_MSM8994, 2000, 1500, 3072, 6, 32));
            if ((s.StartsWith("RM-875_")) ||
                (s.StartsWith("RM-876_")))
                return (new DevDBInfo("Lumia 1020", DEVMANUF_NOKIA, 1, 2000, 1, 10, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 2048, 3, INTSTOR_32_OR_64G));
            if (s.StartsWith("RM-877_"))
                return (new DevDBInfo("Lumia 1020 (North America)", DEVMANUF_NOKIA, 1, 2000, 1, 10, 768, 1280, 4.5f, SOC_SNAP_S4_PLUS_MSM8960, 1500, 0, 2048, 3, INTSTOR_32_OR_64G));
            if ((s.StartsWith("RM-996_")))
                return (new DevDBInfo("Lumia 1320 3G (China Unicom)", DEVMANUF_NOKIA, 1, 3400, 2, 4, 720, 1280, 6f, SOC_SNAP_400_MSM8230AB, 1700, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-994_")))
                return (new DevDBInfo("Lumia 1320 LTE", DEVMANUF_NOKIA, 1, 3400, 2, 4, 720, 1280, 6f, SOC_SNAP_400_MSM8930AB, 1700, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-995_")))
                return (new DevDBInfo("Lumia 1320 LTE (USA)", DEVMANUF_NOKIA, 1, 3400, 2, 4, 720, 1280, 6f, SOC_SNAP_400_MSM8930AB, 1700, 0, 1024, 3, 8));
            if ((s.StartsWith("RM-937_")) ||
                (s.StartsWith("RM-938_")))
                return (new DevDBInfo("Lumia 1520", DEVMANUF_NOKIA, 1, 3400, 2, 4, 1080, 1920, 6f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, 32));
            // Among the Lumia 1520 rows, only the AT&T one passes INTSTOR_16_OR_32G as the last
            // argument. The others pass the literal 32.
            if (s.StartsWith("RM-940_"))
                return (new DevDBInfo("Lumia 1520 (AT&T)", DEVMANUF_NOKIA, 1, 3400, 2, 4, 1080, 1920, 6f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, INTSTOR_16_OR_32G));
            if (s.StartsWith("RM-939_"))
                return (new DevDBInfo("Lumia 1520 (China Unicom)", DEVMANUF_NOKIA, 1, 3400, 2, 4, 1080, 1920, 6f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, 32));
            // Tablet codes use an "RX-" prefix, but the underscore rule is the same as for the RM
            // codes.
            if (s.StartsWith("RX-113_"))
                return (new DevDBInfo("Lumia 2520 (Global)", DEVMANUF_NOKIA, 1, 8120, 3, 4, 1080, 1920, 10.1f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, 32));
            if (s.StartsWith("RX-114_"))
                return (new DevDBInfo("Lumia 2520 (AT&T)", DEVMANUF_NOKIA, 1, 8120, 3, 4, 1080, 1920, 10.1f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, 32));
            // "RX-114V_" is a separate key from "RX-114_". The character after "RX-114" is 'V' in
            // one and '_' in the other, so neither test can match the other's names, and the order
            // of these two rows is irrelevant.
            if (s.StartsWith("RX-114V_"))
                return (new DevDBInfo("Lumia 2520 (Verizon)", DEVMANUF_NOKIA, 1, 8120, 3, 4, 1080, 1920, 10.1f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, 32));
            if (s.StartsWith("RM-927_"))
                return (new DevDBInfo("Lumia Icon (Verizon)", DEVMANUF_NOKIA, 1, 2420, 1, 10, 1080, 1920, 5f, SOC_SNAP_800_MSM8974, 2200, 0, 2048, 4, 32));

            // Microsoft Surface devices
            if (s.Equals("SURFACE WITH WINDOWS RT"))
                return (new DevDBInfo("Surface", DEVMANUF_MS, 1, 0, 3, 1, 768, 1366, 10.6f, SOC_TEGRA_3_T30, 1300, 0, 2048, 3, INTSTOR_32_OR_64G));
            // Surface entries are exact full-name matches. Only a name identical to the literal
            // character for character resolves: "SURFACE 2" matches, but "SURFACE 2 LTE" would
            // fall through to null.
            if (s.Equals("SURFACE 2"))
                return (new DevDBInfo("Surface 2", DEVMANUF_MS, 1, 0, 3, 1, 1080, 1920, 10.6f, SOC_TEGRA_4_T114, 1700, 0, 2048, 4, INTSTOR_32_OR_64G));
            if (s.Equals("SURFACE 3"))
                return (new DevDBInfo("Surface 3", DEVMANUF_MS, 1, 0, 3, 1, 1280, 1920, 10.8f, 2, 1600, 0, 0, 4, INTSTOR_64_OR_128G));
            if (s.Equals("SURFACE BOOK"))
                return (new DevDBInfo("Surface Book", DEVMANUF_MS, 1, 0, 4, 4, 2000, 3000, 13.5f, 0, 0, 0, 0, 4, 0));
            // Surface Pro is keyed by the string "SURFACE WITH WINDOWS 8 PRO", not "SURFACE PRO".
            // The numbered Pro rows below use the "SURFACE PRO n" form.
            if (s.Equals("SURFACE WITH WINDOWS 8 PRO"))
                return (new DevDBInfo("Surface Pro", DEVMANUF_MS, 2, 3800, 3, 2, 1080, 1920, 10.6f, 3, 1700, 0, 4096, 5, INTSTOR_64_OR_128G));
            if (s.Equals("SURFACE PRO 2"))
                return (new DevDBInfo("Surface Pro 2", DEVMANUF_MS, 2, 3800, 3, 4, 1080, 1920, 10.6f, 0, 0, 0, 0, 4, 0));
            if (s.Equals("SURFACE PRO 3"))
                return (new DevDBInfo("Surface Pro 3", DEVMANUF_MS, 1, 5547, 3, 4, 1440, 2160, 12f, 0, 0, 0, 0, 4, 0));
            if (s.Equals("SURFACE PRO 4"))
                return (new DevDBInfo("Surface Pro 4", DEVMANUF_MS, 1, 0, 3, 3, 1824, 2736, 12.3f, 0, 0, 0, 0, 1, 0));

            // Reached only when no test above matched. Null is the "unknown device" result, and a
            // caller that dereferences it without a check would throw.
            return (null);
        }

        /// <summary>
        /// Prestigio lookup: same pattern as the Nokia/Microsoft one, but keyed only by exact model
        /// strings. A name with any extra prefix or suffix yields null.
        /// </summary>
        static private DevDBInfo getDevDBInfo_Prestigio()
        {
            // The name is fetched with DEVMANUF_PRESTIGIO, and the literals below are compared
            // with that result exactly, including case.
            string s = getStrippedDevProductName(DEVMANUF_PRESTIGIO);

            // "PSP8400DUO" and "PSP8500DUO" are independent whole-string tests, so their order
            // does not matter and at most one can match.
            if (s.Equals("PSP8400DUO"))
                return (new DevDBInfo("MultiPhone 8400 Duo", DEVMANUF_PRESTIGIO, 1, 2000, 1, 4, 480, 800, 4f, SOC_SNAP_200_MSM8212, 1200, 0, 512, 0, 4));
            if (s.Equals("PSP8500DUO"))
                return (new DevDBInfo("MultiPhone 8500 Duo", DEVMANUF_PRESTIGIO, 1, 2000, 1, 4, 720, 1280, 5f, SOC_SNAP_200_MSM8212, 1200, 0, 1024, 0, 8));

            // Null marks a Prestigio name that is not in this table.
            return (null);
        }

        /// <summary>
        /// Ramos lookup holds a single entry, "Q7". Any other stripped name, including a longer one
        /// that begins with Q7, returns null because the test is Equals rather than StartsWith.
        /// </summary>
        static private DevDBInfo getDevDBInfo_Ramos()
        {
            string s = getStrippedDevProductName(DEVMANUF_RAMOS);

            // For this row, the display name stored in the record is the same string as the lookup
            // key.
            if (s.Equals("Q7"))
                return (new DevDBInfo("Q7", DEVMANUF_RAMOS, 1, 4000, 1, 4, 720, 1280, 7f, SOC_SNAP_200_MSM8212, 1400, 0, 1024, 0, 16));

            // Null marks a Ramos name other than exactly "Q7".
            return (null);
        }
    }
}
