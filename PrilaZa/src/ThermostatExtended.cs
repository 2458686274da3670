/*
 * Plain holder for one thermostat's id, name, areas, mode, on state, manual and current
 * temperature, season, and two byte arrays for weekly and daily programming, with no constructor
 * logic or checks.
 */
using System.Xml.Serialization;
using Xamarin.Forms;

namespace PrilaZa
{
    public class ThermostatExtended
    {
        public int ThermostatId { get; set; }
        public string Name { get; set; }
        public int Areas { get; set; }
        public short Mode { get; set; }
        public int ManualTemperature { get; set; }
        public short IsOn { get; set; }
        public int Temperature { get; set; }
        public short Season { get; set; }
        public byte[] programmazioneSettimanale { get; set; }
        public byte[] programmazioneGiorno { get; set; }
    }
}
