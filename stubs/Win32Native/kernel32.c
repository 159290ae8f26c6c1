/* Stand-in for the Windows kernel32 and user32 functions the parts call through DllImport, for Mono on Linux:
   mapped with <dllmap dll="..." target="libWin32Native.so"/> in the .config of the assembly that declares the DllImport.
   Only functions a job reaches; every *.c file here is built into the same library. */
#include <stdint.h>
#include <time.h>

/* BOOL QueryPerformanceFrequency(LARGE_INTEGER*): the monotonic clock counts nanoseconds. */
int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000LL;
    return 1;
}

/* BOOL QueryPerformanceCounter(LARGE_INTEGER*) */
int QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *count = (int64_t)ts.tv_sec * 1000000000LL + ts.tv_nsec;
    return 1;
}
