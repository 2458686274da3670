/*
 * WifiNetworks keeps networks in a private list behind enumeration, Add, Remove and an index;
 * WifiNetwork stores one network's details and maps a raw strength to a level from 10 to 99.
 */
using System.Collections;
using System.Collections.Generic;

namespace TelleVia
{
    public class WifiNetworks : BaseElement, IEnumerable<WifiNetwork>
    {
        private List<WifiNetwork> networks = new List<WifiNetwork>();
        public IEnumerator<WifiNetwork> GetEnumerator() => networks.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(WifiNetwork network) => networks.Add(network);

        public void Remove(WifiNetwork network) => networks.Remove(network);

        public WifiNetwork this[int index] => networks[index];
    }

    public class WifiNetwork
    {
        public WifiEncryptionMethod encryptionMethod { get; set; }
        public string ssid { get; set; }
        public long strength { get; set; }
        public string macAddress { get; set; }

        /// <summary>
        /// Checks strength against descending thresholds with strict greater-than and returns on
        /// the first match: -50 itself fails the first test and yields 90, -60 yields 80, anything
        /// at or below -83 falls through to 10, and any value above -50 returns 99.
        /// </summary>
        public static uint get_wifi_level(long strength)
        {
            if (strength > -50)
                return 99;
            if (strength > -55)
                return 90;
            if (strength > -62)
                return 80;
            if (strength > -65)
                return 75;
            if (strength > -70)
                return 70;
            if (strength > -74)
                return 60;
            if (strength > -79)
                return 45;
            if (strength > -83)
                return 30;

            return 10;
        }
    }
}
