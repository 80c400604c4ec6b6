using System;
using System.Runtime.InteropServices;

namespace SimpleWifi.Win32.Interop
{
    /// <summary>
    /// How WlanSetProfile stores a profile.
    /// </summary>
    public enum WlanProfileFlags
    {
        /// <summary>
        /// For every user; Windows sets no flag for it.
        /// </summary>
        AllUser = 0
    }

    /// <summary>
    /// The Native Wifi API; each function answers 0 or a Win32 error code.
    /// </summary>
    internal static class WlanInterop
    {
        [DllImport("wlanapi.dll")]
        public static extern int WlanOpenHandle(uint clientVersion, IntPtr reserved, out uint negotiatedVersion, out IntPtr clientHandle);

        /// <summary>
        /// The list: count, index, then per adapter its GUID, a description of 256 WCHARs and a state.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanEnumInterfaces(IntPtr clientHandle, IntPtr reserved, out IntPtr interfaceList);

        [DllImport("wlanapi.dll")]
        public static extern void WlanFreeMemory(IntPtr memory);

        [DllImport("wlanapi.dll", CharSet = CharSet.Unicode)]
        public static extern int WlanSetProfile(IntPtr clientHandle, ref Guid interfaceGuid, WlanProfileFlags flags, string profileXml, string allUserProfileSecurity, bool overwrite, IntPtr reserved, out uint reasonCode);

        [DllImport("wlanapi.dll", CharSet = CharSet.Unicode)]
        public static extern int WlanSetProfileEapXmlUserData(IntPtr clientHandle, ref Guid interfaceGuid, string profileName, uint flags, string eapXmlUserData, IntPtr reserved);

        [DllImport("wlanapi.dll", CharSet = CharSet.Unicode)]
        public static extern int WlanDeleteProfile(IntPtr clientHandle, ref Guid interfaceGuid, string profileName, IntPtr reserved);
    }
}
