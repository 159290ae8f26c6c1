/* Stand-in for the Windows kernel32 (and, later, user32) functions the parts call through DllImport, for Mono on Linux:
   mapped with <dllmap dll="kernel32" target="libWin32Native.so"/> in the program's or test's .config.
   Only functions a job reaches. To add a user32 function: write it in a new user32.c beside this file (it is built
   into the same library) and add <dllmap dll="user32" target="libWin32Native.so"/>. */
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
