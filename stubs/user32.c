/* Stand-in for user32.dll under Mono on Linux, built by stubs.targets; a Windows build uses the
 * real DLL. The Windows window manager is not here: MessageBeep writes one line to stderr, and
 * ReleaseCapture, SendMessage and ShowWindow return without effect. */
#include <stdint.h>
#include <stdio.h>

int MessageBeep(uint32_t type)
{
    fprintf(stderr, "user32 MessageBeep: type 0x%X\n", type);
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}

intptr_t SendMessage(void *window, uint32_t message, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

int ShowWindow(void *window, uint32_t command)
{
    return 0;
}
