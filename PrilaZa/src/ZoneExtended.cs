/*
 * Plain holder for one zone's state, with the same fields as DataGetDeviceZones (its Id named
 * ZoneId here) plus OutputCategory, Special and two bool flags.
 */
using System;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace PrilaZa
{
    public class ZoneExtended
    {
        public int ZoneId { get; set; }
        public int Type { get; set; }
        public int TerminalId { get; set; }
        public string Name { get; set; }
        public int Areas { get; set; }
        public int Status { get; set; }
        public int AlarmMemory { get; set; }
        public int TamperMemory { get; set; }
        public int Bypassed { get; set; }
        public int OutputOn { get; set; }
        public int OutputValue { get; set; }
        public int Power { get; set; }
        public int Voltage { get; set; }
        public int CosPhi { get; set; }
        public int OutputCategory { get; set; }
        public int Special { get; set; }
        public bool IsDouble { get; set; }
        public bool IsMonostabile { get; set; }

		/// <summary>
		/// Sets both flags to false explicitly. This matches the bool default, so IsDouble and
		/// IsMonostabile start false on every new zone unless a caller sets them.
		/// </summary>
		public ZoneExtended()
        {
            IsDouble = false;
            IsMonostabile = false;
        }
    }
}
