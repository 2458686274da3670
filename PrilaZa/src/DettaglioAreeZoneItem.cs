/*
 * Plain key/value row for an area or zone detail list, with a background status colour and two
 * optional icon names, one for alarms and one for faults. None of its setters raise change
 * notifications, so changes made after binding do not reach the view.
 */
namespace PrilaZa
{
    public class DettaglioAreeZoneItem
    {
        private string chiave;
        private string valore;
        private Xamarin.Forms.Color bgStatusColor;

        // Icone da visualizzare relative ad eventuali Allarmi/Guasti della centrale nel dettaglio Aree/Zone
        private string imageDettaglioAllarme = "";
        private string imageDettaglioGuasto = "";


        public DettaglioAreeZoneItem()
        {
        }

        public string Chiave
        {
            get { return chiave; }
            set { chiave = value; }
        }

        public string Valore
        {
            get { return valore; }
            set { valore = value; }
        }

        public Xamarin.Forms.Color BgStatusColor
        {
            get { return bgStatusColor; }
            set { bgStatusColor = value; }
        }

        public string ImageDettaglioAllarme{
            get { return imageDettaglioAllarme; }
            set { imageDettaglioAllarme = value; }
        }

        public string ImageDettaglioGuasto{
            get { return imageDettaglioGuasto; }
            set { imageDettaglioGuasto = value; }
        }
    }
}
