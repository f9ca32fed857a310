/*
 * Integer codes for device manufacturers, SoC models and internal storage sizes, held as constants
 * on the partial SysInfo class so its other parts can compare against them. Manufacturers sit in
 * the tens, SoC models count up from 1001 and from 2001 by family, and storage is written as
 * gigabyte counts, so no value is repeated across the three groups.
 */
using System;

namespace AIDA64
{
    /// <summary>
    /// Device DB constants: device manufacturers, SoC models (the numbers decodeSoCModel_Str decodes)
    /// and internal storage sizes.
    /// </summary>
    partial class SysInfo
    {
        // Device manufacturers (decodeDeviceManufacturer)
        public const int DEVMANUF_HIGHSCREEN = 12;
        public const int DEVMANUF_HP = 13;
        public const int DEVMANUF_HTC = 14;
        public const int DEVMANUF_HUAWEI = 15;
        public const int DEVMANUF_KARBONN = 17;
        public const int DEVMANUF_KAZAM = 18;
        public const int DEVMANUF_LAVA = 19;
        public const int DEVMANUF_LAZER = 20;
        public const int DEVMANUF_LG = 21;
        public const int DEVMANUF_MICROMAX = 22;
        public const int DEVMANUF_MS = 23;
        public const int DEVMANUF_NOKIA = 24;
        public const int DEVMANUF_NOKIA_MS = 25;       // reported as Nokia or Microsoft: looked up in one table
        public const int DEVMANUF_PRESTIGIO = 26;
        public const int DEVMANUF_RAMOS = 27;
        public const int DEVMANUF_SAMSUNG = 28;
        public const int DEVMANUF_TREKSTOR = 29;
        public const int DEVMANUF_XIAOMI = 30;
        public const int DEVMANUF_XOLO = 31;

        // SoC models (decodeSoCModel_Str)
        public const int SOC_SNAP_S4_PLUS_APQ8060A = 1001;
        public const int SOC_SNAP_S4_PLUS_MSM8227 = 1002;
        public const int SOC_SNAP_S4_PLUS_MSM8230 = 1003;
        public const int SOC_SNAP_S4_PLUS_MSM8260A = 1004;
        public const int SOC_SNAP_S4_PLUS_MSM8260A_MSM8660A = 1005;
        public const int SOC_SNAP_S4_PLUS_MSM8260A_MSM8960 = 1006;
        public const int SOC_SNAP_S4_PLUS_MSM8627 = 1007;
        public const int SOC_SNAP_S4_PLUS_MSM8960 = 1008;
        public const int SOC_SNAP_S4_PLUS_MSM8960A = 1009;
        public const int SOC_SNAP_S4_PRO_MSM8960T = 1010;
        public const int SOC_SNAP_200_MSM8210 = 1011;
        public const int SOC_SNAP_200_MSM8212 = 1012;
        public const int SOC_SNAP_210_MSM8209 = 1013;
        public const int SOC_SNAP_210_MSM8909 = 1014;
        public const int SOC_SNAP_212_MSM8909V2 = 1015;
        public const int SOC_SNAP_400_MSM8226 = 1016;
        public const int SOC_SNAP_400_MSM8226_MSM8926 = 1017;
        public const int SOC_SNAP_400_MSM8230 = 1018;
        public const int SOC_SNAP_400_MSM8230AB = 1019;
        public const int SOC_SNAP_400_MSM8926 = 1020;
        public const int SOC_SNAP_400_MSM8930 = 1021;
        public const int SOC_SNAP_400_MSM8930AA = 1022;
        public const int SOC_SNAP_400_MSM8930AB = 1023;
        public const int SOC_SNAP_410_MSM8916 = 1024;
        public const int SOC_SNAP_800_MSM8974 = 1025;
        public const int SOC_SNAP_800_MSM8974AA = 1026;
        public const int SOC_SNAP_801_MSM8974AB = 1027;
        public const int SOC_SNAP_801_MSM8974AC = 1028;
        public const int SOC_SNAP_808_MSM8992 = 1029;
        public const int SOC_SNAP_810_MSM8994 = 1030;
        public const int SOC_SNAP_820_MSM8996 = 1031;
        /// <summary>
        /// This family starts a new thousand at 2001, so the thousands digit tells the two families
        /// apart.
        /// </summary>
        public const int SOC_TEGRA_3_T30 = 2001;
        public const int SOC_TEGRA_4_T114 = 2002;

        // Internal storage (GB; the models that came in two sizes)
        public const int INTSTOR_64G = 64;
        /// <summary>
        /// A model sold in two sizes gets both GB counts written one after the other: 16 and 32
        /// give 1632, and 64 and 128 give 64128.
        /// </summary>
        public const int INTSTOR_16_OR_32G = 1632;
        public const int INTSTOR_16_OR_64G = 1664;
        public const int INTSTOR_32_OR_64G = 3264;
        public const int INTSTOR_64_OR_128G = 64128;
    }
}
