/* Stand-in for Windows' wininet.dll: only InternetGetConnectedState, which CatCommon's
   WebServiceInterface.TestInternetConnection calls. Mono loads it for "wininet.dll" through the
   dllmap in CatCommon.dll.config. This machine counts as connected through its LAN. */

#define INTERNET_CONNECTION_LAN 0x2

int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
    if (lpdwFlags != 0)
    {
        *lpdwFlags = INTERNET_CONNECTION_LAN;
    }

    return 1;
}
