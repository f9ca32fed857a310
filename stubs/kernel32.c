/* Stand-in for the Windows kernel32.dll functions the app imports, answered from Linux.
 * Built by src/AIDA64.csproj with the machine's C compiler into kernel32.dll.so beside the assembly:
 * .NET on Linux loads [DllImport("kernel32.dll")] under that name. */
#include <stdint.h>
#include <time.h>
#include <unistd.h>
#include <sys/sysinfo.h>

typedef struct {
    uint16_t wProcessorArchitecture;
    uint16_t wReserved;
    uint32_t dwPageSize;
    void *lpMinimumApplicationAddress;
    void *lpMaximumApplicationAddress;
    uintptr_t dwActiveProcessorMask;
    uint32_t dwNumberOfProcessors;
    uint32_t dwProcessorType;
    uint32_t dwAllocationGranularity;
    uint16_t wProcessorLevel;
    uint16_t wProcessorRevision;
} SYSTEM_INFO;

/* milliseconds since the machine started */
uint64_t GetTickCount64(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_BOOTTIME, &ts);
    return (uint64_t)ts.tv_sec * 1000 + (uint64_t)ts.tv_nsec / 1000000;
}

void GetNativeSystemInfo(SYSTEM_INFO *info)
{
    long cpus = sysconf(_SC_NPROCESSORS_ONLN);
    long page = sysconf(_SC_PAGESIZE);
#if defined(__x86_64__)
    info->wProcessorArchitecture = 9;   /* PROCESSOR_ARCHITECTURE_AMD64 */
    info->dwProcessorType = 8664;
#elif defined(__i386__)
    info->wProcessorArchitecture = 0;   /* PROCESSOR_ARCHITECTURE_INTEL */
    info->dwProcessorType = 586;
#elif defined(__aarch64__)
    info->wProcessorArchitecture = 12;  /* PROCESSOR_ARCHITECTURE_ARM64 */
    info->dwProcessorType = 0;
#elif defined(__arm__)
    info->wProcessorArchitecture = 5;   /* PROCESSOR_ARCHITECTURE_ARM */
    info->dwProcessorType = 0;
#else
    info->wProcessorArchitecture = 0xFFFF;
    info->dwProcessorType = 0;
#endif
    info->wReserved = 0;
    info->dwPageSize = (uint32_t)page;
    info->lpMinimumApplicationAddress = (void *)(uintptr_t)page;
    info->lpMaximumApplicationAddress = (void *)(uintptr_t)(sizeof(void *) == 8 ? 0x7FFFFFFEFFFFULL : 0x7FFEFFFFUL);
    info->dwActiveProcessorMask = cpus >= (long)(8 * sizeof(uintptr_t)) ? ~(uintptr_t)0 : (((uintptr_t)1 << cpus) - 1);
    info->dwNumberOfProcessors = (uint32_t)cpus;
    info->dwAllocationGranularity = 65536;
    info->wProcessorLevel = 0;
    info->wProcessorRevision = 0;
}

/* Linux has no Windows product type */
int GetProductInfo(uint32_t osMajor, uint32_t osMinor, uint32_t spMajor, uint32_t spMinor, uint32_t *productType)
{
    *productType = 0;   /* PRODUCT_UNDEFINED */
    return 0;
}

int GetPhysicallyInstalledSystemMemory(uint64_t *totalMemoryInKilobytes)
{
    struct sysinfo si;
    if (sysinfo(&si) != 0) return 0;
    *totalMemoryInKilobytes = (uint64_t)si.totalram * si.mem_unit / 1024;
    return 1;
}

void *GetCurrentProcess(void)
{
    return (void *)(intptr_t)-1;   /* the pseudo handle of the calling process */
}

/* a native process: never under WOW64 */
int IsWow64Process(void *process, int *wow64Process)
{
    *wow64Process = 0;
    return 1;
}

/* Linux keeps no Windows firmware tables: none found, size 0 */
uint32_t GetSystemFirmwareTable(uint32_t provider, uint32_t tableId, void *buffer, int32_t bufferSize, int32_t *size)
{
    *size = 0;
    return 0;
}
