/*
 * Declares kernel32 entry points through P/Invoke and a SYSTEM_INFO struct laid out to match the
 * native one, with two helpers built on them. GetNativeCPUPart takes the CPU part number from a
 * registry value rather than from an API call. debugDump_GetNativeSystemInfo fills the struct and
 * renders its fields as text, falling back to "N/A" when the native call throws.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AIDA64
{
    /// <summary>
    /// Fields must keep this order and these types, since Sequential layout marshals them in
    /// declaration order; the IntPtr and UIntPtr fields make the struct larger in a 64-bit process
    /// than in a 32-bit one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SYSTEM_INFO
    {
        public ushort wProcessorArchitecture;
        public ushort wReserved;
        public uint dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public UIntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public ushort wProcessorLevel;
        public ushort wProcessorRevision;
    }

    /// <summary>
    /// Native system information from kernel32.
    /// </summary>
    partial class SysInfo
    {
        // Firmware table provider and table of the CPU part number (MIDR) of a WOW64 process
        private const uint CPU_PART_PROVIDER = 0x43505550;   // 'CPUP'

        /// <summary>
        /// Returns the milliseconds since system start as a 64-bit count.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern UInt64 GetTickCount64();

        [DllImport("kernel32.dll")]
        internal static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        [DllImport("kernel32.dll")]
        internal static extern bool GetProductInfo(uint dwOSMajorVersion, uint dwOSMinorVersion, uint dwSpMajorVersion, uint dwSpMinorVersion, out uint pdwReturnedProductType);

        [DllImport("kernel32.dll")]
        internal static extern bool GetPhysicallyInstalledSystemMemory(out UInt64 TotalMemoryInKilobytes);

        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll")]
        internal static extern bool IsWow64Process(IntPtr hProcess, out bool Wow64Process);

        /// <summary>
        /// Two overloads of one function: the byte[] one fills a managed buffer, and the IntPtr one
        /// lets a caller pass IntPtr.Zero with size 0 to learn the needed size first.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern uint GetSystemFirmwareTable(uint FirmwareTableProviderSignature, uint FirmwareTableID, byte[] pFirmwareTableBuffer, int BufferSize, out int TableSize);

        [DllImport("kernel32.dll")]
        internal static extern uint GetSystemFirmwareTable(uint FirmwareTableProviderSignature, uint FirmwareTableID, IntPtr pFirmwareTableBuffer, int BufferSize, out int TableSize);

        /// <summary>
        /// Gets the part number (MIDR bits 15..4) of the ARM CPU the process runs on natively
        /// </summary>
        /// <returns>ARM part number, or -1 if unknown</returns>
        internal static int GetNativeCPUPart()
        {
            // The using block disposes the key; OpenSubKey returns null when the key is missing,
            // which leads to -1.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0"))
            {
                if (key != null)
                {
                    Object midr = key.GetValue("CP 4000");
                    // Only a boxed long passes, so a value stored as an int or a string leads to
                    // -1.
                    if (midr is long)
                    {
                        // Drops bits 3..0 and keeps the 12 bits above them: 0x512F06F1 >> 4 =
                        // 0x0512F06F, and & 0xFFF leaves 0x06F.
                        return (int)(((long)midr >> 4) & 0xFFF);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Any exception from the native call, such as a missing entry point, turns the dump into
        /// "N/A".
        /// </summary>
        internal static string debugDump_GetNativeSystemInfo()
        {
            SYSTEM_INFO sysInfo = new SYSTEM_INFO();
            try
            {
                GetNativeSystemInfo(ref sysInfo);
            }
            catch
            {
                return "N/A\n";
            }

            // One "name: value" line per field; the mask prints as hex with an h suffix and the
            // revision as four hex digits, e.g. 0x0201 as "0201h".
            return "wProcessorArchitecture: " + sysInfo.wProcessorArchitecture + "\n" +
                   "dwPageSize: " + sysInfo.dwPageSize + "\n" +
                   "dwActiveProcessorMask: " + String.Format("{0:X}h", (ulong)sysInfo.dwActiveProcessorMask) + "\n" +
                   "dwNumberOfProcessors: " + sysInfo.dwNumberOfProcessors + "\n" +
                   "dwProcessorType: " + sysInfo.dwProcessorType + "\n" +
                   "dwAllocationGranularity: " + sysInfo.dwAllocationGranularity + "\n" +
                   "wProcessorLevel: " + sysInfo.wProcessorLevel + "\n" +
                   "wProcessorRevision: " + String.Format("{0:X4}h", sysInfo.wProcessorRevision) + "\n";
        }
    }
}
