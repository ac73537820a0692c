/* Stand-in for winmm.dll under Mono on Linux, built by stubs.targets; a Windows build uses the
 * real DLL. There is no sound device here: PlaySound plays nothing and writes one line to stderr
 * naming the call, the size of the WAVE image as its RIFF header gives it, and the flags. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

int PlaySound(const unsigned char *sound, void *module, uint32_t flags)
{
    uint32_t size = 0;
    if (sound && memcmp(sound, "RIFF", 4) == 0)
        size = 8 + (sound[4] | sound[5] << 8 | sound[6] << 16 | (uint32_t)sound[7] << 24);
    fprintf(stderr, "winmm PlaySound: WAVE image of %u bytes, flags 0x%X\n", size, flags);
    return 1;
}
