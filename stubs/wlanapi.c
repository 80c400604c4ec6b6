/* Stand-in for wlanapi.dll (the Windows wifi service and card), with the calls ItaliaWifi makes. One adapter;
   profiles are files in $WLANAPI_DIR: <name>.xml, <name>.eap.xml for EAP user data. WLANAPI_DIR unset:
   the service is not running. Its strings live as long as the program. */
#define _GNU_SOURCE
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

typedef unsigned short wchar16;
static const char adapter[16] = "stand-in adapter";

static char *utf8(const wchar16 *s)
{
    size_t n = 0;
    while (s[n])
        n++;
    size_t left = n * 2, room = n * 3 + 1;
    char *in = (char *)s, *text = calloc(room, 1), *out = text;
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    iconv(cd, &in, &left, &out, &room);
    iconv_close(cd);
    return text;
}

static char *path(const char *dir, const char *name, const char *suffix)
{
    char *p;
    asprintf(&p, "%s/%s%s", dir, name, suffix);
    return p;
}

static unsigned save(const char *file, const char *text)
{
    FILE *f = fopen(file, "w");
    if (!f)
        return 5; /* ERROR_ACCESS_DENIED */
    fputs(text, f);
    fclose(f);
    return 0;
}

/* The handle is the folder. */
unsigned WlanOpenHandle(unsigned version, void *reserved, unsigned *negotiated, char **handle)
{
    char *dir = getenv("WLANAPI_DIR");
    if (!dir)
        return 1062; /* ERROR_SERVICE_NOT_ACTIVE */
    mkdir(dir, 0777);
    *negotiated = version;
    *handle = dir;
    return 0;
}

/* Count, index, adapter: GUID, description (256 UTF-16 units), state. */
unsigned WlanEnumInterfaces(char *dir, void *reserved, unsigned **list)
{
    *list = calloc(1, 8 + 532);
    **list = 1;
    memcpy(*list + 2, adapter, 16);
    return 0;
}

void WlanFreeMemory(void *memory)
{
    free(memory);
}

unsigned WlanSetProfile(char *dir, char *guid, unsigned flags, wchar16 *xml, wchar16 *security, int overwrite,
                        void *reserved, unsigned *reason)
{
    char *text = utf8(xml), *name = strstr(text, "<name>"), *end = name ? strstr(name, "</name>") : NULL;
    *reason = 0;
    if (memcmp(guid, adapter, 16))
        return 87; /* ERROR_INVALID_PARAMETER */
    if (flags)
        return 50; /* ERROR_NOT_SUPPORTED: all-user profiles only */
    if (!end)
        return 1206; /* ERROR_BAD_PROFILE */
    char *file = path(dir, strndup(name + 6, end - name - 6), ".xml");
    return !overwrite && !access(file, F_OK) ? 183 /* ERROR_ALREADY_EXISTS */ : save(file, text);
}

unsigned WlanSetProfileEapXmlUserData(char *dir, char *guid, wchar16 *profile, unsigned flags, wchar16 *eap,
                                      void *reserved)
{
    char *name = utf8(profile);
    if (memcmp(guid, adapter, 16))
        return 87;
    if (access(path(dir, name, ".xml"), F_OK))
        return 1168; /* ERROR_NOT_FOUND */
    return save(path(dir, name, ".eap.xml"), utf8(eap));
}

unsigned WlanDeleteProfile(char *dir, char *guid, wchar16 *profile, void *reserved)
{
    char *name = utf8(profile);
    if (memcmp(guid, adapter, 16))
        return 87;
    remove(path(dir, name, ".eap.xml"));
    return remove(path(dir, name, ".xml")) ? 1168 : 0;
}
