/* Stand-in for Windows' kernel32.dll keep-awake call: prints the request, changes nothing. */
#include <stdio.h>

unsigned int SetThreadExecutionState(unsigned int flags)
{
    printf("kernel32.dll SetThreadExecutionState 0x%08X\n", flags);
    fflush(stdout);
    return 0x80000000u;
}
