/*
 * Response listing WifiNetworkItem entries in Data, which starts as an empty list.
 */
using System.Collections.Generic;

namespace PrilaZa
{
    public class RespGetWifiNetworks : RespBase
    {
        public List<WifiNetworkItem> Data { get; set; }

        public RespGetWifiNetworks()
        {
            Data = new List<WifiNetworkItem>();
        }
    }
}
