/*
 * Plain key/value pair for a system detail row, with no change notification.
 */
namespace PrilaZa
{
    public class DettaglioSistemaItem
    {
        private string chiave;
        private string valore;

        public DettaglioSistemaItem()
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
    }
}
