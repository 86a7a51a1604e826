using System;
using Microsoft.Win32;

namespace wclCommon
{
    internal enum wclWindowsVersion { wvUnknown, wvWin2000, wvWinXP, wvWinVista, wvWin7, wvWin8, wvWin81, wvWin10 };

    /// <summary>
    /// The Windows version the program runs on; anything that is not Windows NT is wvUnknown.
    /// </summary>
    internal static class wclOsVersion
    {
        internal static wclWindowsVersion OsVersion
        {
            get
            {
                Version V = Environment.OSVersion.Version;
                if ((Environment.OSVersion.Platform != PlatformID.Win32NT) || (V.Major < 5))
                    return wclWindowsVersion.wvUnknown;
                if (V.Major == 5)
                    return V.Minor == 0 ? wclWindowsVersion.wvWin2000 : wclWindowsVersion.wvWinXP;
                if ((V.Major == 6) && (V.Minor < 3))
                    return wclWindowsVersion.wvWinVista + V.Minor;
                return V.Major == 6 ? wclWindowsVersion.wvWin81 : wclWindowsVersion.wvWin10;
            }
        }

        // Windows 10 IoT Core, which has no device notifications through windows (edition "IoTUAP").
        internal static bool IsWinIot
        {
            get
            {
                return (Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "EditionID", null) as string) == "IoTUAP";
            }
        }
    }
}
