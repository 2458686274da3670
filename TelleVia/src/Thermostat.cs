/*
 * Thermostats holds a public list of Thermostat entries, and each entry keeps its temperatures
 * twice, as doubles and in byte form. No code here converts between the two, so whoever updates
 * one form must update the other.
 */
using System.Collections.Generic;

namespace TelleVia
{
    public class Thermostats : BaseElement
    {
        public List<Thermostat> thermostats = new List<Thermostat>();
    }

    public class Thermostat : BaseElement
    {
        public ThermSetting tipo_regolazione;
        public ThermSeason estate_inverno;
        public ONOFF status { get; set; }           //spento/acceso
        public double? temp { get; set; }           //temperatura manuale 
        public double temp_manuale;
        /// <summary>
        /// The daily and weekly arrays, both the double and the byte ones, start null and have no
        /// fixed length here.
        /// </summary>
        public double[] temp_giornaliera;
        public double[] temp_settimanale;
        public byte temp_manuale_byte;
        public byte[] temp_giornaliera_byte;
        public byte[] temp_settimanale_byte;
        public bool enabled { get; set; }           //abilitato?
        public bool userCodeEnabled { get; set; }   //codice utente abilitato?
        public int keyboardId { get; set; }         //id della tastiera
        public short temp_byte { get; set; }        //temp in formato byte leggibile dalla centrale (0-255)
        public bool fiammaAccesa { get; set; }
    }
}
