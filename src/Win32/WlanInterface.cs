/*
 * Binds one adapter's GUID to the client's shared handle so each profile call needs only its own
 * arguments. Every call passes the GUID by reference and sends its result code through Check,
 * which turns any nonzero code into a Win32Exception.
 */
using System;
using System.ComponentModel;
using SimpleWifi.Win32.Interop;

namespace SimpleWifi.Win32
{
    /// <summary>
    /// A wifi adapter and its stored profiles; a failure throws Win32Exception with its code.
    /// </summary>
    public class WlanInterface
    {
        private IntPtr clientHandle;
        private Guid interfaceGuid;

        internal WlanInterface(IntPtr clientHandle, Guid interfaceGuid)
        {
            this.clientHandle = clientHandle;
            this.interfaceGuid = interfaceGuid;
        }

        public void SetProfile(WlanProfileFlags flags, string profileXml, bool overwrite)
        {
            // No security descriptor is passed and the reason code is discarded, so only the
            // returned code reports failure.
            Check(WlanInterop.WlanSetProfile(clientHandle, ref interfaceGuid, flags, profileXml, null, overwrite, IntPtr.Zero, out _));
        }

        public void SetEAP(string profileName, string userDataXml)
        {
            Check(WlanInterop.WlanSetProfileEapXmlUserData(clientHandle, ref interfaceGuid, profileName, 0, userDataXml, IntPtr.Zero));
        }

        public void DeleteProfile(string profileName)
        {
            Check(WlanInterop.WlanDeleteProfile(clientHandle, ref interfaceGuid, profileName, IntPtr.Zero));
        }

        internal static void Check(int result)
        {
            if (result != 0)
                throw new Win32Exception(result);
        }
    }
}
