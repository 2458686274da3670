using System.Collections.Generic;

namespace TelleVia
{
    /// <summary>
    /// Each list entry is an array of zones; both the list and the arrays may be null.
    /// </summary>
    public class Zones : BaseElement
    {
        public List<Zone[]> zones { get; set; }
    }

    //oggetto Zone
    public class Zone
    {
        public Zone()
        {
            //settiamo i valori di default
            status = ZoneStatus.NULL;
            // Starts at NULL instead of the first enum value, so an unset command or result can be
            // told apart.
            action = BypassingZoneCommand.NULL;
            result = BypassingZoneResult.NULL;
        }

        public string userCode { get; set; }
        public int zoneID { get; set; }
        public int contactID { get; set; }
        public string zoneDescription { get; set; } //descrizione
        public BypassingZoneCommand action { get; set; } //comando
        public ZoneType type { get; set; }  //tipo
        public ZoneStatus status { get; set; }  //stato aggiornato (virtual_status centrale)
        public BypassingZoneResult result { get; set; } //risultato bypassamento

        //cose aggiornate dalla centrale (preso dal stato della zona)
        public int analogic_val { get; set; }//valore analogico in mV   (ritornato dalla centrale)
        public bool mem_alarm { get; set; } //memoria allarme    (ritornato dalla centrale)
        public bool mem_tamper { get; set; } //memoria tamper    (ritornato dalla centrale)
        public bool mem_short { get; set; } //memoria corto    (ritornato dalla centrale)
        public bool enabled { get; set; }   //abilitata      (ritornato dalla centrale)
        public bool excluded { get; set; }  //esclusa         (ritornato dalla centrale)
        public bool test { get; set; }      //in test         (ritornato dalla centrale)
        public bool activated { get; set; } //attiva          (ritornato dalla centrale)

        /// <summary>
        /// Starts null, unlike ZonePartition, which creates an empty list; values run from 0 to 9.
        /// </summary>
        public List<int> partitions { get; set; } //in quali partizioni è assegnata la zona (ritornato dalla centrale), da 0 a 9
        public bool monostable { get; set; }
        /// <summary>
        /// monostableTime is measured in monoTimeUnit; it is read only together with that unit.
        /// </summary>
        public int monostableTime { get; set; }
        public TimeUnit monoTimeUnit { get; set; } //tempo monostabile
    }

    /// <summary>
    /// Adds nothing to Zone; it exists as a distinct type for checks on the runtime type.
    /// </summary>
    public class FixedOutput : Zone
    {

    }

    public class ZonesPartitions : BaseElement
    {
        public List<ZonePartition> zonesPartitions { get; set; }
    }

    public class ZonePartition
    {
        /// <summary>
        /// Creates an empty partition list so callers can add to it without a null check.
        /// </summary>
        public ZonePartition()
        {
            partitions = new List<int>();
        }

        public int contactID { get; set; }
        /// <summary>
        /// zoneIndex can differ from contactID, and isDouble marks an entry that uses a double
        /// code.
        /// </summary>
        public int zoneIndex { get; set; }            //index incrementale corretto
        public List<int> partitions { get; set; }   //assegnazione su partizioni
        public bool isDouble { get; set; }          // è un doppio codice
    }

    /// <summary>
    /// zonesCodeAbil holds the normal zones and zonesAllSabEv the double zones; both start null.
    /// </summary>
    public class ListZoneAllSabEv : BaseElement
    {
        //2 liste... 1 con le zone normali e l'altra con le zone doppie
        public List<ZoneAllSabEv> zonesCodeAbil { get; set; }
        public List<ZoneAllSabEv> zonesAllSabEv { get; set; }
    }

    public class ZoneAllSabEv
    {
        public bool zona1 { get; set; }
        public bool zona2 { get; set; }
        public bool sabotaggio { get; set; }
    }
}
