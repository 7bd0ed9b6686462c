/*
 * Stand-in for the maker's native talvavel.dll, the service module that Addon drives through six
 * cdecl exports, each returning a status that is negative on failure. It keeps the state those
 * calls imply: init takes a key, opt_in records consent, start runs only after both, stop halts,
 * quit resets everything, and identify answers Addon's two-call size exchange with an id
 * computed from the key (its FNV-1a hash in 16 hex digits).
 */
#include <stddef.h>
#include <stdio.h>
#include <string.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT __attribute__((visibility("default")))
#endif

static char key[256];
static int initialised;
static int consented;
static int running;

EXPORT int talvavel_init(const char *value)
{
    if (value == NULL || value[0] == '\0')
    {
        return -1;
    }
    snprintf(key, sizeof key, "%s", value);
    initialised = 1;
    return 0;
}

EXPORT int talvavel_opt_in(void)
{
    consented = 1;
    return 0;
}

EXPORT int talvavel_start(int *state)
{
    if (!initialised || !consented)
    {
        return -1;
    }
    running = 1;
    *state = running;
    return 0;
}

EXPORT int talvavel_stop(void)
{
    running = 0;
    return 0;
}

EXPORT int talvavel_quit(void)
{
    key[0] = '\0';
    initialised = consented = running = 0;
    return 0;
}

/* Without a buffer, *size receives the size the id needs; with one, *size must be at least that. */
EXPORT int talvavel_identify(char *buffer, size_t *size)
{
    unsigned long long hash = 14695981039346656037ULL;
    char id[17];

    if (!initialised)
    {
        return -1;
    }
    for (const char *c = key; *c != '\0'; ++c)
    {
        hash = (hash ^ (unsigned char)*c) * 1099511628211ULL;
    }
    snprintf(id, sizeof id, "%016llx", hash);

    if (buffer == NULL)
    {
        *size = sizeof id;
        return 0;
    }
    if (*size < sizeof id)
    {
        return -1;
    }
    memcpy(buffer, id, sizeof id);
    return 0;
}
