/*
 * Stand-in for kernel32.dll's GetSystemDefaultLCID, preloaded into Mono (LD_PRELOAD): the LCID of
 * the process locale that LANG sets, through ICU; LOCALE_INVARIANT when ICU knows none.
 */
#include <unicode/uloc.h>

unsigned int GetSystemDefaultLCID(void)
{
    unsigned int lcid = uloc_getLCID(uloc_getDefault());
    return lcid != 0 ? lcid : 0x007f;
}
