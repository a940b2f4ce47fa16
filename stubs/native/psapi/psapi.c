/* Stand-in for psapi.dll's EmptyWorkingSet, which 003's GC_Collect.ClearMemory calls after a
 * garbage collection: the nearest thing on Linux is handing the C heap's free memory back to the
 * system. Non-zero is success. */
#include <malloc.h>

int EmptyWorkingSet(void* hProcess)
{
    malloc_trim(0);
    return 1;
}
