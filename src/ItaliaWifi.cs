/*
 * Command-line tool that manages one wireless profile on the first Wi-Fi adapter. Main stores that
 * adapter in static fields, then dispatches on the first argument. "create" fills the profile and
 * EAP templates with the fixed network name and the given credentials and writes them. "delete"
 * removes the profile by that name, and any other argument does nothing.
 */
using SimpleWifi;
using SimpleWifi.Win32;
using SimpleWifi.Win32.Interop;
using System;
using System.Linq;

namespace SimpleWifi
{
    internal class ItaliaWifi
    {
        private static WlanClient client;
        private static WlanInterface _interface;
        /// <summary>
        /// Used both as the network name in the profile template and as the profile name for SetEAP
        /// and DeleteProfile.
        /// </summary>
        private static string SSID = "wifi.italia.it";

        private static void Main(string[] args)
        {
            client = new WlanClient();
            if (client.NoWifiAvailable)
            {
                Console.Write("\r\nNo WIFI CARD");
            }
            else
            {
                _interface = client.Interfaces.First();

                if (args.Length > 0)
                {
                    var task = args[0];
                    if (task == "create")
                    {
                        // For example, "create alice secret" passes, while "create alice" stops
                        // here before anything is written.
                        if (args.Length < 3)
                        {
                            Console.WriteLine("usenrname è passowrd obbligatori");
                            return;
                        }

                        createNetwork(args[1], args[2]);
                        Console.WriteLine("network creato");
                    }

                    if (task == "delete")
                    {
                        delete();
                        Console.WriteLine("network elimintato");
                    }
                }
                else
                {
                    Console.WriteLine("No params");
                }
            }
        }

        private static void createNetwork(string username, string password)
        {
            var xml = ProfileFactory.GetTemplate("WPA2-Enterprise-PEAP-MSCHAPv2");
            var eap = EapUserFactory.GetTemplate("PEAP-MS-CHAPv2");

            // The profile template's {0} takes the SSID, and the EAP template's {0} and {1} take
            // the username and password.
            var replacedProfile = string.Format(xml, SSID);
            var replacedEap = string.Format(eap, username, password);

            Console.Write("\r\n{0}\r\n", replacedProfile);

            _interface.SetProfile(WlanProfileFlags.AllUser, replacedProfile, true);
            // The credentials attach to the profile just written under the SSID name, so this call
            // comes after SetProfile.
            _interface.SetEAP(SSID, replacedEap);
        }

        private static void delete()
        {
            _interface.DeleteProfile(SSID);
        }
    }
}
