/*
 * Carries one WlanNotificationData value to event handlers; it is set once by the internal
 * constructor and then only read.
 */
using System;
using SimpleWifi.Win32.Interop;

namespace SimpleWifi
{
    public class WlanNotificationDataEventArgs : EventArgs
    {
        public WlanNotificationData NewWlanNotificationData { get; private set; }
        internal WlanNotificationDataEventArgs(WlanNotificationData newData)
        {
            NewWlanNotificationData = newData;
        }
    }
}
