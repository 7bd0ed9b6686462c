/*
 * Stand-in for the three kernel32 calls of Module, on Linux: LoadLibrary, GetProcAddress and
 * FreeLibrary through dlopen, dlsym and dlclose.
 */
#include <dlfcn.h>

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
