/*
 * Looks up a fixed hardware record for the current device. getDevDBInfo asks getDevManufacturer
 * for a manufacturer number and hands off to one per-manufacturer lookup. Each lookup shown here
 * gets a stripped product name for its manufacturer and compares it against a fixed list of
 * product codes. A match returns a new DevDBInfo built from a display name, the manufacturer
 * number and a fixed series of positional values. No match returns null, as does an unrecognised
 * manufacturer number, and each call builds a fresh object because no state is kept.
 */
using System;
using System.Linq;

namespace AIDA64
{
    partial class SysInfo
    {
        #region Device info from DB

        #region Getting device info from DB

        /// <summary>
        /// The chain is tested top to bottom and the first exact match wins. Any code not listed
        /// returns null, which getDevDBInfo passes straight to its caller.
        /// </summary>
        private static DevDBInfo getDevDBInfo_Samsung()
        {
            // M is passed to getStrippedDevProductName and also stored in every record below, so
            // the lookup key and the stored manufacturer always agree within this method.
            const int M = DEVMANUF_SAMSUNG;

            // We need it stripped
            string strippedDevProductName = getStrippedDevProductName(M);

            // string.Equals is an ordinal, case-sensitive comparison, so the stripped name must
            // match the code exactly, including hyphens and upper case; "sch-i930" would fall
            // through to null. If the stripped name were null, this call would throw a
            // NullReferenceException rather than return null.
            if (strippedDevProductName.Equals("SCH-I930"))
            {
                // The arguments are positional and unnamed: first the display name, then the
                // manufacturer number, then values in the order of the DevDBInfo constructor's
                // parameters. Inserting or dropping one value shifts every field after it.
                return new DevDBInfo(
                    "Ativ Odyssey",
                    M,
                    1,
                    2100,
                    1,
                    11,
                    480,
                    800,
                    4.0f,
                    SOC_SNAP_S4_PLUS_MSM8960,
                    1500,
                    0,
                    1024,
                    3,
                    8);
            }
            else if (strippedDevProductName.Equals("SCH-R860U"))
            {
                // Holds the same values as the SCH-I930 record; only the product code and the
                // display name differ.
                return new DevDBInfo(
                    "Ativ Odyssey (US Cellular)",
                    M,
                    1,
                    2100,
                    1,
                    11,
                    480,
                    800,
                    4.0f,
                    SOC_SNAP_S4_PLUS_MSM8960,
                    1500,
                    0,
                    1024,
                    3,
                    8);
            }
            else if (strippedDevProductName.Equals("GT-I8750"))
            {
                // GT-I8750 and SGH-T899M both return the display name "Ativ S" and differ only in
                // the SoC constant, MSM8260A here and MSM8960 below. The name alone therefore does
                // not show which record was chosen.
                return new DevDBInfo(
                    "Ativ S",
                    M,
                    1,
                    2300,
                    1,
                    11,
                    720,
                    1280,
                    4.8f,
                    SOC_SNAP_S4_PLUS_MSM8260A,
                    1500,
                    0,
                    1024,
                    3,
                    INTSTOR_16_OR_32G);
            }
            else if (strippedDevProductName.Equals("SGH-T899M"))
            {
                return new DevDBInfo(
                    "Ativ S",
                    M,
                    1,
                    2300,
                    1,
                    11,
                    720,
                    1280,
                    4.8f,
                    SOC_SNAP_S4_PLUS_MSM8960,
                    1500,
                    0,
                    1024,
                    3,
                    INTSTOR_16_OR_32G);
            }
            else if (strippedDevProductName.Equals("GT-I8675"))
            {
                // The three Ativ S Neo entries, GT-I8675, SGH-I187 and SPH-I800, carry identical
                // values apart from the carrier suffix in the display name. Editing one leaves the
                // other two unchanged unless each is updated.
                return new DevDBInfo(
                    "Ativ S Neo",
                    M,
                    1,
                    2000,
                    1,
                    1,
                    720,
                    1280,
                    4.77f,
                    SOC_SNAP_400_MSM8930AA,
                    1400,
                    0,
                    1024,
                    3,
                    16);
            }
            else if (strippedDevProductName.Equals("SGH-I187"))
            {
                return new DevDBInfo(
                    "Ativ S Neo (AT&T)",
                    M,
                    1,
                    2000,
                    1,
                    1,
                    720,
                    1280,
                    4.77f,
                    SOC_SNAP_400_MSM8930AA,
                    1400,
                    0,
                    1024,
                    3,
                    16);
            }
            else if (strippedDevProductName.Equals("SPH-I800"))
            {
                return new DevDBInfo(
                    "Ativ S Neo (Sprint)",
                    M,
                    1,
                    2000,
                    1,
                    1,
                    720,
                    1280,
                    4.77f,
                    SOC_SNAP_400_MSM8930AA,
                    1400,
                    0,
                    1024,
                    3,
                    16);
            }
            else if (strippedDevProductName.Equals("SM-W750V"))
            {
                return new DevDBInfo(
                    "Ativ SE (Verizon)",
                    M,
                    1,
                    2600,
                    1,
                    10,
                    1080,
                    1920,
                    5.0f,
                    SOC_SNAP_800_MSM8974,
                    2300,
                    0,
                    2048,
                    4,
                    16);
            }
            else if (strippedDevProductName.Equals("GT-P8510"))
            {
                // The last argument is the INTSTOR_32_OR_64G constant rather than a plain number.
                // The Ativ S and Xiaomi records also pass INTSTOR_ constants in that position.
                return new DevDBInfo(
                    "Ativ Tab",
                    M,
                    1,
                    8200,
                    3,
                    2,
                    768,
                    1366,
                    10.1f,
                    SOC_SNAP_S4_PLUS_APQ8060A,
                    1500,
                    0,
                    2048,
                    3,
                    INTSTOR_32_OR_64G);
            }
            else return null;
        }

        /// <summary>
        /// TrekStor has a single entry, so any other stripped name returns null.
        /// </summary>
        private static DevDBInfo getDevDBInfo_TrekStor()
        {
            const int M = DEVMANUF_TREKSTOR;

            // We need it stripped
            string strippedDevProductName = getStrippedDevProductName(M);

            // The code contains a space and a dot, and the comparison is exact, so a name stripped
            // to "WP4.7" would not match.
            if (strippedDevProductName.Equals("WP 4.7"))
            {
                return new DevDBInfo(
                    "WinPhone 4.7 HD",
                    M,
                    2,
                    1750,
                    1,
                    4,
                    720,
                    1280,
                    4.7f,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    1024,
                    3,
                    8);
            }
            else return null;
        }

        /// <summary>
        /// Only one Xiaomi product is known. Under the ordinal comparison, "Mi4" or "MI 4" returns
        /// null.
        /// </summary>
        private static DevDBInfo getDevDBInfo_Xiaomi()
        {
            const int M = DEVMANUF_XIAOMI;

            // We need it stripped
            string strippedDevProductName = getStrippedDevProductName(M);

            if (strippedDevProductName.Equals("MI4"))
            {
                return new DevDBInfo(
                    "Mi 4",
                    M,
                    2,
                    3080,
                    1,
                    4,
                    1080,
                    1920,
                    5.0f,
                    SOC_SNAP_801_MSM8974AC,
                    2500,
                    0,
                    3072,
                    4,
                    INTSTOR_16_OR_64G);
            }
            else return null;
        }

        /// <summary>
        /// Xolo codes mix spaces, hyphens and underscores. "WIN Q900S" and "WIN-Q900S_1000" are
        /// distinct strings, so each spelling needs its own branch.
        /// </summary>
        private static DevDBInfo getDevDBInfo_Xolo()
        {
            const int M = DEVMANUF_XOLO;

            // We need it stripped
            string strippedDevProductName = getStrippedDevProductName(M);

            if (strippedDevProductName.Equals("WIN Q900S"))
            {
                return new DevDBInfo(
                    "Win Q900s",
                    M,
                    2,
                    1800,
                    1,
                    4,
                    720,
                    1280,
                    4.7f,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    1024,
                    3,
                    8);
            }
            else if (strippedDevProductName.Equals("WIN-Q900S_1000"))
            {
                // Passes 0 in the positions where the Win Q900s entry passes 1800 and 4.7f.
                // Otherwise its values match that entry.
                return new DevDBInfo(
                    "Win Q900s/1000",
                    M,
                    2,
                    0,
                    1,
                    4,
                    720,
                    1280,
                    0,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    1024,
                    3,
                    8);
            }
            else if (strippedDevProductName.Equals("WIN Q1000"))
            {
                // The ninth argument is the int literal 5, where other records pass float literals
                // such as 4.7f. C# accepts it through implicit numeric conversion, giving the
                // value 5.
                return new DevDBInfo(
                    "Win Q1000",
                    M,
                    2,
                    2200,
                    1,
                    4,
                    720,
                    1280,
                    5,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    1024,
                    3,
                    8);
            }
            else return null;
        }

        /// <summary>
        /// Yezz has four entries, each matched exactly against the stripped name.
        /// </summary>
        private static DevDBInfo getDevDBInfo_Yezz()
        {
            // M is the literal 32 instead of a named constant. getDevDBInfo routes case 32 here,
            // so both literals must stay equal, or Yezz records would carry a number that does not
            // route back to this method.
            const int M = 32;

            // We need it stripped
            string strippedDevProductName = getStrippedDevProductName(M);

            // "BILLY 4" and "BILLY 4.7" are distinct under Equals, so the shorter code never
            // catches the longer one the way a prefix test would.
            if (strippedDevProductName.Equals("BILLY 4"))
            {
                return new DevDBInfo(
                    "Billy 4",
                    M,
                    1,
                    1300,
                    1,
                    1,
                    480,
                    800,
                    4.0f,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    512,
                    3,
                    4);
            }
            else if (strippedDevProductName.Equals("BILLY 4.7"))
            {
                return new DevDBInfo(
                    "Billy 4.7",
                    M,
                    1,
                    1780,
                    1,
                    4,
                    720,
                    1280,
                    4.7f,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    1024,
                    3,
                    8);
            }
            else if (strippedDevProductName.Equals("BILLY 5S LTE"))
            {
                // Uses SOC_SNAP_400_MSM8926, and passes 0 in the fourteenth position where the
                // other Yezz entries pass 3.
                return new DevDBInfo(
                    "Billy 5S LTE",
                    M,
                    1,
                    2000,
                    1,
                    4,
                    720,
                    1280,
                    5.0f,
                    SOC_SNAP_400_MSM8926,
                    1200,
                    0,
                    1024,
                    0,
                    8);
            }
            else if (strippedDevProductName.Equals("MONACO 4.7"))
            {
                return new DevDBInfo(
                    "Monaco 4.7",
                    M,
                    1,
                    1750,
                    1,
                    4,
                    720,
                    1280,
                    4.7f,
                    SOC_SNAP_200_MSM8212,
                    1200,
                    0,
                    1024,
                    3,
                    8);
            }
            else return null;
        }

        /// <summary>
        /// Entry point for the whole lookup. It reads the manufacturer number once and hands off to
        /// exactly one lookup, so the result is that lookup's DevDBInfo or null. Callers must check
        /// for null, which comes back both for an unknown manufacturer and for an unknown product
        /// of a known one.
        /// </summary>
        public static DevDBInfo getDevDBInfo()
        {
            // The manufacturer number alone decides which product list is searched. A product code
            // listed under one manufacturer is never found for a device reported under another
            // number.
            switch (getDevManufacturer())
            {
                // Labels mix literals (1 to 11, 16 and 32) with DEVMANUF_ constants. C# requires
                // case labels to be compile-time constants and rejects duplicates, so each value
                // reaches exactly one lookup and a constant cannot silently collide with a
                // literal.
                case 1:
                    return getDevDBInfo_Acer();
                case 2:
                    return getDevDBInfo_Allview();
                case 3:
                    return getDevDBInfo_Archos();
                case 4:
                    return getDevDBInfo_Asus();
                case 5:
                    return getDevDBInfo_BLU();
                case 6:
                    return getDevDBInfo_Celkon();
                case 7:
                    return getDevDBInfo_Condor();
                case 8:
                    return getDevDBInfo_Dell();
                case 9:
                    return getDevDBInfo_Dexp();
                case 10:
                    return getDevDBInfo_Fly();
                case 11:
                    return getDevDBInfo_Funker();
                case DEVMANUF_HIGHSCREEN:
                    return getDevDBInfo_Highscreen();
                case DEVMANUF_HP:
                    return getDevDBInfo_HP();
                case DEVMANUF_HTC:
                    return getDevDBInfo_HTC();
                case DEVMANUF_HUAWEI:
                    return getDevDBInfo_Huawei();
                case 16:
                    return getDevDBInfo_iBall();
                case DEVMANUF_KARBONN:
                    return getDevDBInfo_Karbonn();
                case DEVMANUF_KAZAM:
                    return getDevDBInfo_Kazam();
                case DEVMANUF_LAVA:
                    return getDevDBInfo_Lava();
                case DEVMANUF_LAZER:
                    return getDevDBInfo_Lazer();
                case DEVMANUF_LG:
                    return getDevDBInfo_LG();
                case DEVMANUF_MICROMAX:
                    return getDevDBInfo_Micromax();
                case DEVMANUF_NOKIA_MS:
                    return getDevDBInfo_Nokia_MS();
                case DEVMANUF_PRESTIGIO:
                    return getDevDBInfo_Prestigio();
                case DEVMANUF_RAMOS:
                    return getDevDBInfo_Ramos();
                case DEVMANUF_SAMSUNG:
                    return getDevDBInfo_Samsung();
                case DEVMANUF_TREKSTOR:
                    return getDevDBInfo_TrekStor();
                case DEVMANUF_XIAOMI:
                    return getDevDBInfo_Xiaomi();
                case DEVMANUF_XOLO:
                    return getDevDBInfo_Xolo();
                case 32:
                    return getDevDBInfo_Yezz();
                // Any number without a case, such as 0 or a negative value, yields null, the same
                // result as an unlisted product.
                default:
                    return null;
            }
        }

        #endregion

        #endregion
    }
}
