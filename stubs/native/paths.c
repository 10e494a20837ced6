/*
 * Stand-in for the host program's native Paths.dll, which src/helperclass/PathsDll.cs loads from
 * the parent of the folder that holds ShopConnector.dll. Built as an ELF shared object named
 * Paths.dll. It answers the host's folders as plain subfolders of the software folder it is given
 * (e.g. getProgramData("<dir>") gives "<dir>/ProgramData"); getTemp gives the temp folder.
 * The returned strings stay valid after the call: each export keeps its own buffer.
 */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>

#if defined(__i386__)
#define PATHS_API __attribute__((stdcall))
#else
#define PATHS_API
#endif

static const char *subfolder(char *buffer, size_t size, const char *dir, const char *name)
{
    snprintf(buffer, size, "%s/%s", dir != NULL ? dir : ".", name);
    return buffer;
}

#define SUBFOLDER_EXPORT(function, name)                               \
    PATHS_API const char *function(const char *dir)                    \
    {                                                                  \
        static __thread char buffer[PATH_MAX];                         \
        return subfolder(buffer, sizeof buffer, dir, name);            \
    }

/* The host's INI files are kept with its data, so they are searched under ProgramData. */
SUBFOLDER_EXPORT(getIniPath, "ProgramData")
SUBFOLDER_EXPORT(getUserDocs, "UserDocs")
SUBFOLDER_EXPORT(getPublicDocs, "PublicDocs")
SUBFOLDER_EXPORT(getProgramData, "ProgramData")
SUBFOLDER_EXPORT(getReportFolder, "Reports")
SUBFOLDER_EXPORT(getDocumentsFolder, "Documents")
SUBFOLDER_EXPORT(getDatabaseFolder, "Database")

PATHS_API const char *getTemp(void)
{
    static __thread char buffer[PATH_MAX];
    const char *temp = getenv("TMPDIR");

    snprintf(buffer, sizeof buffer, "%s", temp != NULL && *temp != '\0' ? temp : P_tmpdir);
    return buffer;
}

/* 1 when the installation keeps its data apart from the program, in its ProgramData folder. */
PATHS_API int isWindowsConform(const char *dir)
{
    static __thread char buffer[PATH_MAX];
    struct stat st;

    return stat(subfolder(buffer, sizeof buffer, dir, "ProgramData"), &st) == 0 && S_ISDIR(st.st_mode) ? 1 : 0;
}
