/*
 * RespWebSocket carries a Type string, a ts timestamp and a DataWebSocket body, which in turn
 * holds a DataPayLoad. Each constructor creates the next level, so Data and Payload are non-null
 * on new instances. The body repeats event fields such as category, restore flag, areas, agent and
 * location, alongside alert and action details.
 */
using System;

namespace PrilaZa
{
    public class RespWebSocket
    {
        public String Type { get; set; }
        public DateTime ts { get; set; }
        public DataWebSocket Data { get; set; }

        public RespWebSocket()
        {
            Data = new DataWebSocket();
        }
    }

    public class DataWebSocket
    {
        public int DeviceEvent_Id { get; set; }
        public int Device_Id { get; set; }
        public int Connection { get; set; }
        public DateTime EventDate { get; set; }
        public string Category { get; set; }
        public string Data { get; set; }
        public string Info { get; set; }
        public bool IsRestore { get; set; }

        /// <summary>
        /// AreaMask is int here while DataPayLoad.AreaMask is uint. Agent and Location are also
        /// plain ints here but nullable in the payload, so the same value may be typed differently
        /// at each level.
        /// </summary>
        public int AreaMask { get; set; }
        public string AreaNames { get; set; }
        public int Agent { get; set; }
        public string AgentName { get; set; }
        public int Location { get; set; }
        public string LocationName { get; set; }
        public string Type { get; set; }

        public int Class { get; set; }
        public int Alert_Id { get; set; }
        public string ActionType { get; set; }
        public string ActionName { get; set; }
        public DataPayLoad Payload { get; set; }
        public DataWebSocket()
        {
            Payload = new DataPayLoad();
        }
    }

    public class DataPayLoad
    {
        public int? Agent { get; set; }
        public int? Location { get; set; }
        public uint AreaMask { get; set; }
    }
    /// <summary>
    /// Groups four long arrays of zone, area, thermostat and item ids, each null until assigned
    /// since there is no constructor.
    /// </summary>
    public class DataDataWebSocket
    {
        public long[] Zones { get; set; }
        public long[] Areas { get; set; }
        public long[] Thermostats { get; set; }
        public long[] Items { get; set; }
    }
}
