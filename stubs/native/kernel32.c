/*
 * Stand-in for the Windows kernel32.dll functions that ShopConnector calls under Mono on Linux:
 * LoadLibrary, GetProcAddress and FreeLibrary (src/helperclass/PathsDll.cs, over dlopen/dlsym/dlclose)
 * and GetPrivateProfileString (src/helperclass/IniFile.cs, reads the INI file itself).
 * ShopConnector.dll.config maps "kernel32" and "kernel32.dll" to this library.
 */
#include <ctype.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* PathsDll keeps the module handle in an int, so a handle is an index into this table plus 1
 * (0 means failure, as on Windows). Like Windows, loading the same module again gives the same
 * handle and raises its count; the slot is freed when the count drops to 0. */
#define MAX_MODULES 64

static void *modules[MAX_MODULES];
static int counts[MAX_MODULES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *module_of(int hModule)
{
    if (hModule < 1 || hModule > MAX_MODULES)
        return NULL;
    return modules[hModule - 1];
}

int LoadLibrary(const char *lpLibFileName)
{
    int i, free_slot = -1, handle = 0;
    void *dl;

    if (lpLibFileName == NULL || (dl = dlopen(lpLibFileName, RTLD_NOW | RTLD_LOCAL)) == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_MODULES; i++) {
        if (modules[i] == dl) {
            counts[i]++;
            handle = i + 1;
            break;
        }
        if (modules[i] == NULL && free_slot < 0)
            free_slot = i;
    }
    if (handle == 0 && free_slot >= 0) {
        modules[free_slot] = dl;
        counts[free_slot] = 1;
        handle = free_slot + 1;
    }
    pthread_mutex_unlock(&lock);
    if (handle == 0)
        dlclose(dl);
    return handle;
}

void *GetProcAddress(int hModule, const char *lpProcName)
{
    void *dl, *proc = NULL;

    pthread_mutex_lock(&lock);
    dl = module_of(hModule);
    if (dl != NULL && lpProcName != NULL)
        proc = dlsym(dl, lpProcName);
    pthread_mutex_unlock(&lock);
    return proc;
}

int FreeLibrary(int hModule)
{
    void *dl;

    pthread_mutex_lock(&lock);
    dl = module_of(hModule);
    if (dl != NULL && --counts[hModule - 1] == 0)
        modules[hModule - 1] = NULL;
    pthread_mutex_unlock(&lock);
    if (dl == NULL)
        return 0;
    return dlclose(dl) == 0;
}

/* Cuts leading and trailing blanks in place and returns the start. */
static char *trim(char *s)
{
    char *end;

    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Copies value into the buffer of nSize chars, cut to fit, and returns the length copied. */
static int copy_out(const char *value, char *lpReturnedString, int nSize)
{
    int len;

    if (lpReturnedString == NULL || nSize <= 0)
        return 0;
    len = (int)strlen(value);
    if (len > nSize - 1)
        len = nSize - 1;
    memcpy(lpReturnedString, value, len);
    lpReturnedString[len] = '\0';
    return len;
}

/* Looks up key in [section] as Windows does: names compared without case, blanks around names
 * and values dropped, one pair of quotes around the value dropped. A missing file, section or
 * key gives the default (blanks at its end dropped). */
int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName, const char *lpDefault,
                            char *lpReturnedString, int nSize, const char *lpFileName)
{
    FILE *file;
    char *line = NULL, *text, *eq, *value;
    size_t cap = 0, len;
    int in_section = 0, result = -1;

    if (lpAppName != NULL && lpKeyName != NULL && lpFileName != NULL
        && (file = fopen(lpFileName, "r")) != NULL) {
        while (result < 0 && getline(&line, &cap, file) != -1) {
            text = line;
            if (strncmp(text, "\xEF\xBB\xBF", 3) == 0)
                text += 3;
            text = trim(text);
            if (*text == '[') {
                eq = strchr(text, ']');
                if (eq != NULL)
                    *eq = '\0';
                in_section = strcasecmp(trim(text + 1), lpAppName) == 0;
            } else if (in_section && (eq = strchr(text, '=')) != NULL) {
                *eq = '\0';
                if (strcasecmp(trim(text), lpKeyName) == 0) {
                    value = trim(eq + 1);
                    len = strlen(value);
                    if (len >= 2 && (value[0] == '"' || value[0] == '\'') && value[len - 1] == value[0]) {
                        value[len - 1] = '\0';
                        value++;
                    }
                    result = copy_out(value, lpReturnedString, nSize);
                }
            }
        }
        free(line);
        fclose(file);
    }
    if (result < 0) {
        line = strdup(lpDefault != NULL ? lpDefault : "");
        if (line != NULL) {
            len = strlen(line);
            while (len > 0 && line[len - 1] == ' ')
                line[--len] = '\0';
            result = copy_out(line, lpReturnedString, nSize);
            free(line);
        } else {
            result = copy_out("", lpReturnedString, nSize);
        }
    }
    return result;
}
