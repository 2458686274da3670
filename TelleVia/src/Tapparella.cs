using System.Collections.Generic;

namespace TelleVia
{
    /// <summary>
    /// Shutter state; percentuale is the shutter percentage and azione the action to perform.
    /// </summary>
    public class Tapparella : BaseElement
    {
        public int tappId { get; set; }         //numero tapparella
        public string descrizione { get; set; } //descrizione
        public int percentuale { get; set; }    //percentuale tapparella
        public AZIONE azione { get; set; }      //azione da fare
        public bool azione_in_corso { get; set; }//azione in corso
        public TAPP_OPTIONS tapp_options { get; set; }//opzioni tapparella

        /// <summary>
        /// Created empty, so it is never null unless reassigned; it holds terminal numbers, not
        /// Terminal objects.
        /// </summary>
        public List<int> terminaliSulDevice = new List<int>(); //elenco terminali collegati alla tappaerella
    }
}
