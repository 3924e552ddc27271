/*
 * Stand-in for the part of Windows' kernel32.dll that VSTWrapperBuilder calls, for running it
 * under Mono on Linux. Built as libkernel32.so beside VSTWrapperBuilder.exe; App.config maps
 * kernel32.dll to it. Libraries are loaded with dlopen.
 *
 * The files are shared libraries here, not PE files, so a file's resources are kept in a table
 * appended after the library's bytes, which the dynamic loader ignores:
 *   for each resource: type '\0' name '\0' language (2 bytes) size (4 bytes) data
 *   then the table's length (4 bytes) and the 8 bytes of TABLE_MAGIC.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <link.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define TABLE_MAGIC "RSRCTBL1"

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

typedef struct Resource
{
    char *type, *name;
    unsigned short language;
    unsigned size;
    unsigned char *data;
    struct Resource *next;
} Resource;

typedef struct
{
    char *path;
    int deleteExisting;
    Resource *updates;
} Update;

static unsigned char *read_file(const char *path, size_t *size)
{
    FILE *f = fopen(path, "rb");
    unsigned char *bytes;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *size = ftell(f);
    rewind(f);
    bytes = malloc(*size + 1);
    if (fread(bytes, 1, *size, f) != *size)
    {
        free(bytes);
        bytes = NULL;
    }
    fclose(f);
    return bytes;
}

/* The size of the file's library bytes: all of it but its resource table. */
static size_t library_size(const unsigned char *bytes, size_t size)
{
    unsigned length;
    if (size < 12 || memcmp(bytes + size - 8, TABLE_MAGIC, 8) != 0) return size;
    memcpy(&length, bytes + size - 12, 4);
    return length + 12 <= size ? size - 12 - length : size;
}

static Resource *new_resource(const char *type, const char *name, unsigned short language, const void *data, unsigned size)
{
    Resource *r = calloc(1, sizeof *r);
    r->type = strdup(type);
    r->name = strdup(name);
    r->language = language;
    r->size = size;
    r->data = malloc(size + 1);
    memcpy(r->data, data, size);
    return r;
}

static void free_resources(Resource *r)
{
    while (r)
    {
        Resource *next = r->next;
        free(r->type);
        free(r->name);
        free(r->data);
        free(r);
        r = next;
    }
}

/* The resource's place in the list: the one of that type, name and language, or the end. */
static Resource **find(Resource **list, const char *type, const char *name, unsigned short language)
{
    while (*list && !(strcasecmp((*list)->type, type) == 0 && strcasecmp((*list)->name, name) == 0 && (*list)->language == language))
        list = &(*list)->next;
    return list;
}

/* Adds the resource to the list, replacing one of the same type, name and language. */
static void put(Resource **list, Resource *r)
{
    Resource **place = find(list, r->type, r->name, r->language);
    if (*place)
    {
        r->next = (*place)->next;
        (*place)->next = NULL;
        free_resources(*place);
    }
    *place = r;
}

static Resource *read_table(const unsigned char *bytes, size_t size)
{
    Resource *list = NULL;
    const unsigned char *p = bytes + library_size(bytes, size), *end = bytes + size - 12;
    while (p < end)
    {
        const char *type = (const char *)p, *name = type + strlen(type) + 1;
        unsigned short language;
        unsigned length;
        p = (const unsigned char *)name + strlen(name) + 1;
        memcpy(&language, p, 2);
        memcpy(&length, p + 2, 4);
        put(&list, new_resource(type, name, language, p + 6, length));
        p += 6 + length;
    }
    return list;
}

void *BeginUpdateResource(const char *file, int deleteExisting)
{
    Update *update;
    FILE *f;
    char *path = unix_path(file);
    if (!(f = fopen(path, "rb")))
    {
        free(path);
        return NULL;
    }
    fclose(f);
    update = calloc(1, sizeof *update);
    update->path = path;
    update->deleteExisting = deleteExisting;
    return update;
}

int UpdateResource(void *handle, const char *type, const char *name, unsigned short language, const void *data, unsigned size)
{
    Update *update = handle;
    if (!update) return 0;
    put(&update->updates, new_resource(type, name, language, data, size));
    return 1;
}

/* Writes the file's library bytes again, then its resources with the updates applied. */
int EndUpdateResource(void *handle, int discard)
{
    Update *update = handle;
    Resource *list = NULL, *r;
    unsigned char *bytes;
    size_t size;
    unsigned length = 0;
    int ok = 0;
    FILE *f;
    if (!update) return 0;
    if (discard) ok = 1;
    else if ((bytes = read_file(update->path, &size)))
    {
        if (!update->deleteExisting) list = read_table(bytes, size);
        while ((r = update->updates))
        {
            update->updates = r->next;
            r->next = NULL;
            put(&list, r);
        }
        if ((f = fopen(update->path, "wb")))
        {
            fwrite(bytes, 1, library_size(bytes, size), f);
            for (r = list; r; r = r->next)
            {
                fwrite(r->type, 1, strlen(r->type) + 1, f);
                fwrite(r->name, 1, strlen(r->name) + 1, f);
                fwrite(&r->language, 2, 1, f);
                fwrite(&r->size, 4, 1, f);
                fwrite(r->data, 1, r->size, f);
                length += strlen(r->type) + strlen(r->name) + 8 + r->size;
            }
            fwrite(&length, 4, 1, f);
            fwrite(TABLE_MAGIC, 1, 8, f);
            ok = fclose(f) == 0;
        }
        free(bytes);
        free_resources(list);
    }
    free_resources(update->updates);
    free(update->path);
    free(update);
    return ok;
}

/* Finds the resource in the file of a module that LoadLibrary loaded. */
void *FindResourceEx(void *module, const char *type, const char *name, unsigned short language)
{
    struct link_map *map;
    unsigned char *bytes;
    size_t size;
    Resource *list, **found, *r = NULL;
    if (dlinfo(module, RTLD_DI_LINKMAP, &map) != 0 || !(bytes = read_file(map->l_name, &size)))
        return NULL;
    list = read_table(bytes, size);
    found = find(&list, type, name, language);
    if ((r = *found))
    {
        *found = r->next;
        r->next = NULL;
    }
    free_resources(list);
    free(bytes);
    return r;
}

void *LoadResource(void *module, void *resource)
{
    return resource;
}

void *LockResource(void *resource)
{
    return resource ? ((Resource *)resource)->data : NULL;
}

unsigned SizeofResource(void *module, void *resource)
{
    return resource ? ((Resource *)resource)->size : 0;
}

void *FreeResource(void *resource)
{
    free_resources(resource);
    return NULL;
}
