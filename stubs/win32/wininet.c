/*
 * wininet.c - stand-in for the Windows DLL wininet.dll (the Internet functions, built as libwininet.so).
 *
 *   InternetGetConnectedState  the machine's connection state from its routing table (/proc/net/route): a LAN
 *                              connection while a network interface other than the loopback has a route that is
 *                              up (INTERNET_CONNECTION_LAN | INTERNET_CONNECTION_CONFIGURED), with
 *                              INTERNET_CONNECTION_PROXY when a proxy is set (http_proxy / https_proxy)
 */
#include "drstate.h"

#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define INTERNET_CONNECTION_LAN 0x02u
#define INTERNET_CONNECTION_PROXY 0x04u
#define INTERNET_CONNECTION_CONFIGURED 0x40u

DR_EXPORT BOOL InternetGetConnectedState(uint32_t *flags, uint32_t reserved)
{
    (void)reserved;
    char line[512], iface[64];
    unsigned routeFlags;
    int connected = 0;
    FILE *routes = fopen("/proc/net/route", "r");
    while (routes && !connected && fgets(line, sizeof line, routes))
        connected = sscanf(line, "%63s %*x %*x %x", iface, &routeFlags) == 2 && (routeFlags & 1) && strcmp(iface, "lo") != 0;
    if (routes) fclose(routes);
    const char *proxy = getenv("http_proxy") ? getenv("http_proxy") : getenv("https_proxy");
    if (flags)
        *flags = connected ? INTERNET_CONNECTION_LAN | INTERNET_CONNECTION_CONFIGURED | (proxy && *proxy ? INTERNET_CONNECTION_PROXY : 0) : 0;
    dr_set_error(ERROR_SUCCESS);
    return connected;
}
