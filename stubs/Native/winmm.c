/* Stand-in for the Windows multimedia timer functions (winmm) that the live chart pages import:
 * timeGetTime, timeBeginPeriod, timeEndPeriod. Built as libwinmm.so, which Mono finds for
 * [DllImport("winmm")] by itself. */
#include <stdint.h>
#include <time.h>

#define TIMERR_NOERROR 0
#define TIMERR_NOCANDO 97

/* Milliseconds since the system started, wrapping at 2^32 like the Windows call. */
uint32_t timeGetTime(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)((uint64_t)ts.tv_sec * 1000u + (uint64_t)ts.tv_nsec / 1000000u);
}

/* The monotonic clock already has sub-millisecond resolution, so a period request only needs
 * to be a valid one: 1 ms or more. */
uint32_t timeBeginPeriod(uint32_t period)
{
    return period == 0 ? TIMERR_NOCANDO : TIMERR_NOERROR;
}

uint32_t timeEndPeriod(uint32_t period)
{
    return period == 0 ? TIMERR_NOCANDO : TIMERR_NOERROR;
}
