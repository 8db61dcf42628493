/*
 * Stand-in for the Windows DLLs (user32, gdi32, kernel32) that XCalender.Common.ToolKit.Win32
 * declares; Mono maps those names to this library through XCalender.Common.dll.config.
 * GlobalMemoryStatusEx and GetSystemInfo answer from the running machine (/proc/meminfo, sysconf);
 * the window and device-context functions are plain stand-ins that report success, since Mono
 * paints each form's BackgroundImage itself.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef struct {
    uint32_t dwLength, dwMemoryLoad;
    uint64_t ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile,
             ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
} MEMORY_INFO;

typedef struct {
    uint32_t dwOemId, dwPageSize;
    void *lpMinimumApplicationAddress, *lpMaximumApplicationAddress;
    uintptr_t dwActiveProcessorMask;
    uint32_t dwNumberOfProcessors, dwProcessorType, dwAllocationGranularity;
    uint16_t wProcessorLevel, wProcessorRevision;
} CPU_INFO;

static intptr_t next_handle = 0x100;

intptr_t GetDC(intptr_t hwnd) { return ++next_handle; }
int ReleaseDC(intptr_t hwnd, intptr_t hdc) { return 1; }
intptr_t CreateCompatibleDC(intptr_t hdc) { return ++next_handle; }
int DeleteDC(intptr_t hdc) { return 1; }
intptr_t SelectObject(intptr_t hdc, intptr_t obj) { return ++next_handle; }
int DeleteObject(intptr_t obj) { return 1; }
int UpdateLayeredWindow(intptr_t hwnd, intptr_t hdcDst, void *pptDst, void *psize, intptr_t hdcSrc,
                        void *pptSrc, int32_t crKey, void *pblend, int32_t dwFlags) { return 1; }

static unsigned long long meminfo(const char *text, const char *key)
{
    const char *p = strstr(text, key);
    unsigned long long kb = 0;
    if (p) sscanf(p + strlen(key), " %llu", &kb);
    return kb * 1024ULL;
}

int GlobalMemoryStatusEx(MEMORY_INFO *info)
{
    char text[8192] = "";
    FILE *f = fopen("/proc/meminfo", "r");
    if (f) { text[fread(text, 1, sizeof(text) - 1, f)] = 0; fclose(f); }
    unsigned long long total = meminfo(text, "MemTotal:"), avail = meminfo(text, "MemAvailable:");
    unsigned long long swap = meminfo(text, "SwapTotal:"), swapFree = meminfo(text, "SwapFree:");
    unsigned long long used = 0;
    f = fopen("/proc/self/status", "r");
    if (f) { text[fread(text, 1, sizeof(text) - 1, f)] = 0; fclose(f); used = meminfo(text, "VmSize:"); }
    info->dwMemoryLoad = total ? (uint32_t)((total - avail) * 100 / total) : 0;
    info->ullTotalPhys = total;
    info->ullAvailPhys = avail;
    info->ullTotalPageFile = total + swap;
    info->ullAvailPageFile = avail + swapFree;
    info->ullTotalVirtual = (uint64_t)1 << 47;
    info->ullAvailVirtual = used < info->ullTotalVirtual ? info->ullTotalVirtual - used : 0;
    info->ullAvailExtendedVirtual = 0;
    return 1;
}

void GetSystemInfo(CPU_INFO *info)
{
    long cpus = sysconf(_SC_NPROCESSORS_ONLN);
    memset(info, 0, sizeof(CPU_INFO));
    info->dwPageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    info->dwNumberOfProcessors = cpus > 0 ? (uint32_t)cpus : 1;
    info->dwActiveProcessorMask = info->dwNumberOfProcessors >= sizeof(uintptr_t) * 8
        ? ~(uintptr_t)0 : (((uintptr_t)1 << info->dwNumberOfProcessors) - 1);
    info->dwAllocationGranularity = 65536;
}
