using System;
using System.Xml.Serialization;
using Xamarin.Forms;

namespace PrilaZa
{
    public class ScenarioExtended
    {
        public int ScenarioId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Array di byte in formato stringa
        /// Un byte per ogni area ma solo in alcuni casi questo valore viene letto
        /// </summary>
        public string AreaSet { get; set; }
        /// <summary>
        /// Server-side form of the area selection; when both fields are present, this mask is the
        /// one stored or read from the database.
        /// </summary>
        public long AreaMask { get; set; }      //È il valore che viene inserito o letto (quando utilizzato) il database server
        public long Icona { get; set; }
		public long Uscita { get; set; }
	}
}
