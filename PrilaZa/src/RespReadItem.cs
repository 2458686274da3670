/*
 * RespReadItem wraps a nested DataReadItem that the constructor creates empty, so Data is non-null
 * on a new instance.
 */
using System;

namespace PrilaZa
{
    public class RespReadItem : RespBase
    {
        public DataReadItem Data { get; set; }

        public RespReadItem()
        {
            Data = new DataReadItem();
        }

        /// <summary>
        /// Nested type, so outside code refers to it as RespReadItem.DataReadItem. Its own Data
        /// property holds a further DataDataGetDeviceItems, which nothing here creates, so it stays
        /// null until assigned. Id is 64-bit, while ItemId, ZoneId and Device_Id are int.
        /// </summary>
        public class DataReadItem
        {
            public bool Enabled { get; set; }
            public string Firmware { get; set; }
            public Int64 Id { get; set; }
            public bool Missing { get; set; }
            public string Name { get; set; }
            public int PeripheralType { get; set; }
            public bool Tamper { get; set; }
            public int Type { get; set; }
            public double Voltage { get; set; }
            public bool Present { get; set; }
            public int Device_Id { get; set; }
            public int ItemId { get; set; }
            public int Areas { get; set; }
            public int ZoneId { get; set; }
            public DateTime CreatedAt { get; set; }
            public DateTime ModifiedAt { get; set; }           
            public DataDataGetDeviceItems Data { get; set; }
        }
    }
}
