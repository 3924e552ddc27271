/*
 * Stand-in for the part of Windows' kernel32.dll that VSTWrapperBuilder calls, for running it
 * under Mono on Linux. Built as libkernel32.so beside VSTWrapperBuilder.exe; App.config maps
 * kernel32.dll to it. Libraries are loaded with dlopen.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

/* Windows accepts both separators; the form writes '\'. */
static char *unix_path(const char *path)
{
    char *copy = strdup(path), *c;
    for (c = copy; *c; c++)
        if (*c == '\\') *c = '/';
    return copy;
}

void *LoadLibrary(const char *file)
{
    char *path = unix_path(file);
    void *module = dlopen(path, RTLD_NOW | RTLD_LOCAL);
    free(path);
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
