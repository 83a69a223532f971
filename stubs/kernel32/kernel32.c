/* Stand-in for kernel32's GetShortPathName and GetLongPathName, which Mono lacks on Linux.
   Linux paths have no short form: the path is copied unchanged. Returns its length, or the
   buffer size needed (with the terminating zero) when the buffer is too small. */
#include <string.h>

static unsigned int copy_path(const char *from, char *to, unsigned int size)
{
    unsigned int length = (unsigned int)strlen(from);
    if (length + 1 > size)
        return length + 1;
    memcpy(to, from, length + 1);
    return length;
}

unsigned int GetShortPathName(const char *longPath, char *shortPath, unsigned int size)
{
    return copy_path(longPath, shortPath, size);
}

unsigned int GetLongPathName(const char *shortPath, char *longPath, unsigned int size)
{
    return copy_path(shortPath, longPath, size);
}
