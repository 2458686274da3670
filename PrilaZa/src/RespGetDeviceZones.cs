/*
 * RespGetDeviceZones extends RespBase with a Data list of DataGetDeviceZones, one entry per zone.
 * Each entry carries the zone's id, name, type, terminal, areas and status counters, plus Voltage,
 * Power and CosPhi readings, all stored as int.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa
{
    public class RespGetDeviceZones : RespBase
    {
        public List<DataGetDeviceZones> Data { get; set; }

        public RespGetDeviceZones()
        {
            // Data starts as an empty list, so a fresh instance can be iterated without a null
            // check.
            Data = new List<DataGetDeviceZones>();
        }
    }



    public class DataGetDeviceZones
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public int TerminalId { get; set; }
        public int Areas { get; set; }
        public int Status { get; set; }
        public int AlarmMemory { get; set; }
        public int TamperMemory { get; set; }
        public int Bypassed { get; set; }
        public int OutputOn { get; set; }
        public int OutputValue { get; set; }
        public int Voltage { get; set; }
        public int Power { get; set; }
        public int CosPhi { get; set; }
    }
}
