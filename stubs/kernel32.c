/* Stand-in for Windows' kernel32.dll, built into libkernel32.so and mapped for Mono by the exe's
   config: only SetLocalTime, which MSHtmlTool calls. It prints the wall-clock time it was asked to
   set, as yyyy-MM-dd HH:mm:ss.fff, and leaves this machine's clock alone. */
#include <stdio.h>

typedef struct {
    short year, month, dayOfWeek, day, hour, minute, second, milliseconds;
} SYSTEMTIME;

int SetLocalTime(const SYSTEMTIME *time)
{
    printf("%04d-%02d-%02d %02d:%02d:%02d.%03d\n", time->year, time->month, time->day,
           time->hour, time->minute, time->second, time->milliseconds);
    fflush(stdout);
    return 1;
}
