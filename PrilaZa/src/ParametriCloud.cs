/*
 * Carries panel data handed to the cloud as plain values, with no behaviour of its own.
 */
using System;

namespace PrilaZa
{
    //Usato per passaggio paramentri a cloud
    public class ParametriCloud
    {
        public int IdCentrale { get; set; }
        public string SerialeCentrale { get; set; }
        public string Name { get; set; }
        public string ModelFamily { get; set; }
        public string PrimaryChannel { get; set; }
        public string PrimaryIPAddress { get; set; }
        public string ModelNumber { get; set; }
        public int NetworkStatus { get; set; } //1 Gprs 2 IP
        /// <summary>
        /// Null when no communication date is known.
        /// </summary>
        public DateTime? LastCommunicationDate { get; set; }
        public string FirmwareVersionMajor { get; set; }
        public string FirmwareVersionMinor { get; set; }
        public string MaintEventDescription { get; set; }
        /// <summary>
        /// Declared as a public field rather than a property, unlike every other member here, so
        /// code that reflects over properties does not see it.
        /// </summary>
        public string IndirizzoCentrale;
        public float Lat { get; set; }
        public float Lng { get; set; }
        public string Description { get; set; }
        public string DescSerCentrale { get; set; }
        public bool CentraleScomparsa { get; set; }
    }
}
