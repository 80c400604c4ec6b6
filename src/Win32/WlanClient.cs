/*
 * Opens one Native Wifi client handle and gives it to every adapter object it lists, so all
 * WlanInterface calls share that handle. If the service is stopped, construction still succeeds
 * and sets NoWifiAvailable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SimpleWifi.Win32.Interop;

namespace SimpleWifi.Win32
{
    /// <summary>
    /// A client of the Windows wifi service.
    /// </summary>
    public class WlanClient
    {
        private IntPtr clientHandle;

        /// <summary>
        /// True when the wifi service is not running.
        /// </summary>
        public bool NoWifiAvailable { get; private set; }

        public WlanClient()
        {
            int result = WlanInterop.WlanOpenHandle(2, IntPtr.Zero, out _, out clientHandle);
            NoWifiAvailable = result == 1062; // ERROR_SERVICE_NOT_ACTIVE
            if (result != 0 && !NoWifiAvailable)
                throw new Win32Exception(result);
        }

        public WlanInterface[] Interfaces
        {
            get
            {
                IntPtr list;
                WlanInterface.Check(WlanInterop.WlanEnumInterfaces(clientHandle, IntPtr.Zero, out list));
                // The count is the first 4-byte field. Entries start at byte 8, after count and
                // index, and each is 532 bytes (16 GUID + 512 description + 4 state), so adapter 1
                // is at byte 540.
                var interfaces = new WlanInterface[Marshal.ReadInt32(list)];
                for (int i = 0; i < interfaces.Length; i++)
                    interfaces[i] = new WlanInterface(clientHandle, Marshal.PtrToStructure<Guid>(list + 8 + i * 532));
                // The GUIDs were copied out above, so the native list can be freed before
                // returning.
                WlanInterop.WlanFreeMemory(list);
                return interfaces;
            }
        }
    }
}
