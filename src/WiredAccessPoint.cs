/*
 * Presents a wired network interface as an AccessPoint so it can be queried through the same
 * members as wireless networks. Names and the GUID come from the NetworkInterface, and address
 * details come from the unicast IP entry. Connection state follows the interface's operational
 * status. Wireless-only operations return fixed values or do nothing.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using SimpleWifi.Win32;
using SimpleWifi.Win32.Interop;

namespace SimpleWifi
{
    public class WiredAccessPoint : AccessPoint
    {
        private NetworkInterface _ni;
        private UnicastIPAddressInformation _ip;

        internal WiredAccessPoint(WlanInterface wlanInterface, WlanAvailableNetwork network,NetworkInterface ni, UnicastIPAddressInformation ip) : base(null, network)
        {
            _ni = ni;
            _ip = ip;
        }

        /// <summary>
        /// Parses the interface Id string as a GUID, so an Id that is not GUID-formatted throws
        /// FormatException here.
        /// </summary>
        public override Guid InterfaceGuid { get { return new Guid(_ni.Id); } }
        public override string InterfaceName { get { return _ni.Name; } }
        public override string DisplayName { get { return string.Format("{0} over {1}", _ip.Address.ToString(), InterfaceName); } }
        public override string Name { get { return InterfaceName; } }

        /// <summary>
        /// A fixed 100 is reported rather than any measured value.
        /// </summary>
        public override uint SignalStrength { get { return 100; } }
        public override bool HasProfile { get { try { return true; } catch { return false; } } }
        public override bool IsSecure { get { return true; } }
        public override WlanInterfaceState InterfaceState
        {
            get
            {
                // Only Up counts as Connected; every other status, such as Down or Dormant, maps
                // to Disconnected.
                if (_ni.OperationalStatus == OperationalStatus.Up)
                    return WlanInterfaceState.Connected;
                else
                    return WlanInterfaceState.Disconnected;
            }
        }
        public override bool IsConnected
        {
            get
            {
                if (_ni.OperationalStatus == OperationalStatus.Up)
                    return true;
                else
                    return false;
            }
        }

        public override bool IsValidPassword(string password) { return true; }
        public override void Disconnect() { }
        public override bool Connect(AuthRequest request, bool overwriteProfile = false)
        {
            // Nothing is established here: the result only reports whether the interface is
            // already up, and request and overwriteProfile are ignored.
            if (_ni.OperationalStatus == OperationalStatus.Up)
                return true;
            else
                return false;
            
        }
        /// <summary>
        /// The onConnectComplete callback is never invoked.
        /// </summary>
        public override void ConnectAsync(AuthRequest request, bool overwriteProfile = false, Action<bool> onConnectComplete = null) { }
        public override string GetProfileXML() { return string.Empty; }
        public override void DeleteProfile() { }

        public override bool SupportsMulticast()
        {
            return _ni.SupportsMulticast;
        }
        public override long GetIPUptime()
        {
            // Both lifetimes are in seconds; a lease of 86400 and a valid lifetime of 86000 give
            // 400.
            return _ip.DhcpLeaseLifetime - _ip.AddressValidLifetime;
        }
        public override IPAddress GetIPAddress()
        {
            return _ip.Address;
        }
    }
}
