/*
 * Stand-in for the native MiteRoionProtocol.dll, which cannot be had here (the real library
 * talks to devices on the wire through a packet-capture driver). It lists this machine's
 * network interfaces as adapters and answers for the devices of a plain text table instead of
 * the wire: one device a line, "serial MAC IP netmask user password", read once at Init from
 * the file that the environment variable MITEROION_DEVICES names. RequestSetIP checks the
 * device's user and password and keeps the new address in memory only.
 * Build: gcc -shared -fPIC -o libMiteRoionProtocol.so MiteRoionProtocol.c
 */
#include <arpa/inet.h>
#include <net/if.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define RET_OK 0
#define RET_BADARG 1
#define RET_NOTOPEN 2
#define RET_MORE_DATA 13
#define RET_IPCONFLICT 611
#define RET_WRONGPASSWORD 1323
#define RET_FUNCFAILED 1627

typedef struct
{
    char sn[64], mac[64], ip[64], mask[64], user[64], password[64];
} Device;

typedef struct
{
    struct if_nameindex *adapters;
    uint32_t adapterCount;
    uint32_t adapter; /* remembered by SetAdapter, 1-based; 0 = none */
    int open;
    Device *devices;
    uint32_t deviceCount;
} State;

static void loadDevices(State *s)
{
    const char *path = getenv("MITEROION_DEVICES");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[512];
    Device d;

    if (!f)
        return;
    while (fgets(line, sizeof line, f))
    {
        if (sscanf(line, "%63s %63s %63s %63s %63s %63s", d.sn, d.mac, d.ip, d.mask, d.user, d.password) != 6)
            continue;
        s->devices = realloc(s->devices, (s->deviceCount + 1) * sizeof(Device));
        s->devices[s->deviceCount++] = d;
    }
    fclose(f);
}

void *Init(uint32_t *pdwAdapterCount)
{
    State *s = calloc(1, sizeof(State));

    s->adapters = if_nameindex();
    while (s->adapters && s->adapters[s->adapterCount].if_name)
        s->adapterCount++;
    loadDevices(s);
    *pdwAdapterCount = s->adapterCount;
    return s;
}

/* The two-call pattern: with any buffer missing, write the lengths (with the terminating zero)
   and return 13; else copy each text into its buffer of the given length and return 0. */
static int32_t copyOut(const char **texts, char **buffers, uint32_t **lengths, int n)
{
    int i;

    for (i = 0; i < n; i++)
        if (!buffers[i])
        {
            for (i = 0; i < n; i++)
                *lengths[i] = strlen(texts[i]) + 1;
            return RET_MORE_DATA;
        }
    for (i = 0; i < n; i++)
    {
        if (*lengths[i] <= strlen(texts[i]))
            return RET_BADARG;
        strcpy(buffers[i], texts[i]);
    }
    return RET_OK;
}

int32_t GetAdapterInformation(State *s, uint32_t dwIndex, char *szDescr, uint32_t *pdwDescrLen, char *szName, uint32_t *pdwNameLen)
{
    const char *texts[2];
    char *buffers[2] = { szDescr, szName };
    uint32_t *lengths[2] = { pdwDescrLen, pdwNameLen };

    if (dwIndex < 1 || dwIndex > s->adapterCount)
        return RET_BADARG;
    texts[0] = texts[1] = s->adapters[dwIndex - 1].if_name;
    return copyOut(texts, buffers, lengths, 2);
}

int32_t SetAdapter(State *s, uint32_t dwAdapterNumber)
{
    if (dwAdapterNumber < 1 || dwAdapterNumber > s->adapterCount)
        return RET_BADARG;
    s->adapter = dwAdapterNumber;
    return RET_OK;
}

int32_t OpenAdapter(State *s)
{
    if (!s->adapter)
        return RET_NOTOPEN;
    s->open = 1;
    return RET_OK;
}

int32_t CloseAdapter(State *s)
{
    s->open = 0;
    return RET_OK;
}

int32_t RequestDevInfo(State *s, uint32_t *pdwDeviceCount)
{
    if (!s->open)
        return RET_NOTOPEN;
    *pdwDeviceCount = s->deviceCount;
    return RET_OK;
}

int32_t GetDevInfoEx(State *s, uint32_t dwDeviceNumber, char *szSN, uint32_t *pdwSNLen, char *szMAC, uint32_t *pdwMACLen,
                     char *szIP, uint32_t *pdwIPLen, char *szSubnetMask, uint32_t *pdwSubnetMaskLen)
{
    Device *d;
    char *buffers[4] = { szSN, szMAC, szIP, szSubnetMask };
    uint32_t *lengths[4] = { pdwSNLen, pdwMACLen, pdwIPLen, pdwSubnetMaskLen };

    if (!s->open || dwDeviceNumber < 1 || dwDeviceNumber > s->deviceCount)
        return RET_BADARG;
    d = &s->devices[dwDeviceNumber - 1];
    const char *texts[4] = { d->sn, d->mac, d->ip, d->mask };
    return copyOut(texts, buffers, lengths, 4);
}

/* Copies a text of the given length into a field of a device's size; 0 when it doesn't fit. */
static int field(char *out, const char *in, uint32_t len)
{
    if (!in || len >= sizeof(((Device *)0)->ip))
        return 0;
    memcpy(out, in, len);
    out[len] = 0;
    return 1;
}

static int dottedQuad(const char *text)
{
    struct in_addr address;
    return inet_pton(AF_INET, text, &address) == 1;
}

int32_t RequestSetIP(State *s, uint32_t dwIndex, const char *szIP, uint32_t dwIPLen, const char *szNetmask, uint32_t dwNetmaskLen,
                     const char *szPassword, uint32_t dwPasswordLen, const char *szUser, uint32_t dwUserLen)
{
    char ip[64], mask[64], password[64], user[64];
    Device *d;
    uint32_t i;

    if (dwIndex < 1 || dwIndex > s->deviceCount || !field(ip, szIP, dwIPLen) || !field(mask, szNetmask, dwNetmaskLen)
        || !field(password, szPassword, dwPasswordLen) || !field(user, szUser, dwUserLen) || !dottedQuad(ip) || !dottedQuad(mask))
        return RET_FUNCFAILED;
    d = &s->devices[dwIndex - 1];
    if (strcmp(user, d->user) || strcmp(password, d->password))
        return RET_WRONGPASSWORD;
    for (i = 0; i < s->deviceCount; i++)
        if (&s->devices[i] != d && !strcmp(s->devices[i].ip, ip))
            return RET_IPCONFLICT;
    strcpy(d->ip, ip);
    strcpy(d->mask, mask);
    return RET_OK;
}

void Free(State *s)
{
    if_freenameindex(s->adapters);
    free(s->devices);
    free(s);
}
