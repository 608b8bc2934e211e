/* Stand-in for Windows' ole32.dll (COM activation) and the Internet Connection Sharing
 * manager of hnetcfg.dll, for Mono on Linux: Mono's Activator.CreateInstance of a CLSID's
 * type calls CoCreateInstance here. The manager's connections are this machine's network
 * interfaces and the hosted network's virtual adapter. EnableSharing records each shared
 * connection and its type in ${TMPDIR:-/tmp}/ics-sharing.state; SharingEnabled reads it.
 * The vtables follow the interfaces of NETCONLib.cs, in order. */
#include <iconv.h>
#include <net/if.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct Object { void **vtbl; const GUID *iid; int refs; int pos; char name[64]; } Object;

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define HOSTED_ADAPTER "本地连接* 12"

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID CLSID_NetSharingManager = {0x5C63C1AD, 0x3956, 0x4FF8, {0x84, 0x86, 0x40, 0x03, 0x47, 0x58, 0x31, 0x5B}};
static const GUID IID_NetSharingManager = {0x0954ABFE, 0x9CE0, 0x4996, {0x9B, 0x5A, 0xBA, 0xD9, 0x98, 0xA6, 0x19, 0xBC}};
static const GUID IID_Collection = {0x672EA789, 0xC90E, 0x4D27, {0x9D, 0xF2, 0x8A, 0x51, 0xFA, 0xE3, 0x62, 0x8A}};
static const GUID IID_Enumerator = {0x77558FAF, 0x6D3F, 0x4D70, {0xA6, 0x2A, 0x50, 0xEB, 0x86, 0xD3, 0x32, 0x2E}};
static const GUID IID_Connection = {0x8386F3EA, 0x17DE, 0x4A49, {0xA7, 0x11, 0x59, 0xAC, 0x27, 0x53, 0x43, 0x4E}};
static const GUID IID_Props = {0x7D235310, 0x41F4, 0x4AC2, {0x95, 0xD3, 0xF2, 0x02, 0xE0, 0x09, 0x58, 0x7F}};
static const GUID IID_Configuration = {0x69F41DC9, 0x1BFC, 0x45FD, {0xA2, 0xD0, 0x6A, 0x9C, 0x04, 0xEC, 0x21, 0x84}};

static char connections[64][64];
static int connectionCount;

static HRESULT QueryInterface(Object *self, const GUID *riid, void **ppv)
{
    if (memcmp(riid, &IID_IUnknown, sizeof(GUID)) && memcmp(riid, self->iid, sizeof(GUID))) {
        *ppv = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    *ppv = self;
    return S_OK;
}

static uint32_t AddRef(Object *self) { return ++self->refs; }

static uint32_t Release(Object *self)
{
    int refs = --self->refs;
    if (refs == 0)
        free(self);
    return refs;
}

static Object *NewObject(void **vtbl, const GUID *iid, const char *name)
{
    Object *o = calloc(1, sizeof(Object));
    o->vtbl = vtbl;
    o->iid = iid;
    o->refs = 1;
    o->pos = -1;
    snprintf(o->name, sizeof o->name, "%s", name);
    return o;
}

static void *ConnectionVtbl[] = {QueryInterface, AddRef, Release};

/* INetConnectionProps */
static HRESULT get_Name(Object *self, uint16_t **bstr)
{
    size_t inLeft = strlen(self->name), outLeft = inLeft * 2;
    char *in = self->name, *start = malloc(4 + outLeft + 2), *out = start + 4;
    iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
    iconv(cd, &in, &inLeft, &out, &outLeft);
    iconv_close(cd);
    *(uint32_t *)start = out - start - 4;
    out[0] = out[1] = 0;
    *bstr = (uint16_t *)(start + 4);
    return S_OK;
}
static void *PropsVtbl[] = {QueryInterface, AddRef, Release, get_Name};

/* INetSharingConfiguration */
static char *StatePath(void)
{
    static char path[4096];
    const char *dir = getenv("TMPDIR");
    snprintf(path, sizeof path, "%s/ics-sharing.state", dir && *dir ? dir : "/tmp");
    return path;
}
static HRESULT get_SharingEnabled(Object *self, int16_t *enabled)
{
    char line[256], prefix[80];
    FILE *f = fopen(StatePath(), "r");
    snprintf(prefix, sizeof prefix, "%s\t", self->name);
    *enabled = 0;
    while (f && fgets(line, sizeof line, f))
        if (strncmp(line, prefix, strlen(prefix)) == 0)
            *enabled = -1;
    if (f)
        fclose(f);
    return S_OK;
}
static HRESULT EnableSharing(Object *self, int type)
{
    FILE *f = fopen(StatePath(), "a");
    fprintf(f, "%s\t%s\n", self->name, type == 0 ? "public" : "private");
    fclose(f);
    return S_OK;
}
static void *ConfigurationVtbl[] = {QueryInterface, AddRef, Release, get_SharingEnabled, EnableSharing};

/* INetConnectionEnumerator */
static HRESULT MoveNext(Object *self, int16_t *more)
{
    *more = ++self->pos < connectionCount ? -1 : 0;
    return S_OK;
}
static HRESULT get_Current(Object *self, Object **connection)
{
    *connection = NewObject(ConnectionVtbl, &IID_Connection, connections[self->pos]);
    return S_OK;
}
static void *EnumeratorVtbl[] = {QueryInterface, AddRef, Release, MoveNext, get_Current};

/* INetSharingEveryConnectionCollection */
static HRESULT GetEnumerator(Object *self, Object **enumerator)
{
    *enumerator = NewObject(EnumeratorVtbl, &IID_Enumerator, "");
    return S_OK;
}
static void *CollectionVtbl[] = {QueryInterface, AddRef, Release, GetEnumerator};

/* NetSharingManager */
static HRESULT get_EnumEveryConnection(Object *self, Object **collection)
{
    *collection = NewObject(CollectionVtbl, &IID_Collection, "");
    return S_OK;
}
static HRESULT get_NetConnectionProps(Object *self, Object *connection, Object **props)
{
    *props = NewObject(PropsVtbl, &IID_Props, connection->name);
    return S_OK;
}
static HRESULT get_Item(Object *self, Object *connection, Object **configuration)
{
    *configuration = NewObject(ConfigurationVtbl, &IID_Configuration, connection->name);
    return S_OK;
}
static void *ManagerVtbl[] = {QueryInterface, AddRef, Release, get_EnumEveryConnection, get_NetConnectionProps, get_Item};

HRESULT CoCreateInstance(const GUID *rclsid, void *outer, uint32_t context, const GUID *riid, void **ppv)
{
    struct if_nameindex *names = if_nameindex(), *n;
    Object *manager;
    HRESULT hr;

    *ppv = NULL;
    if (memcmp(rclsid, &CLSID_NetSharingManager, sizeof(GUID)))
        return REGDB_E_CLASSNOTREG;
    connectionCount = 0;
    for (n = names; n && n->if_index && connectionCount < 63; n++)
        snprintf(connections[connectionCount++], 64, "%s", n->if_name);
    if (names)
        if_freenameindex(names);
    snprintf(connections[connectionCount++], 64, "%s", HOSTED_ADAPTER);
    manager = NewObject(ManagerVtbl, &IID_NetSharingManager, "");
    hr = QueryInterface(manager, riid, ppv);
    Release(manager);
    return hr;
}
