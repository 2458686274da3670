/*
 * Plain key/value row for a smart-home detail list, plus a ShowInfo flag that starts false; no
 * property raises change notifications.
 */
namespace PrilaZa
{
    public class DettaglioSmartHomeItem
    {
        private bool showInfo;
        private string chiave;
        private string valore;


        public DettaglioSmartHomeItem()
        {
            showInfo = false;
        }

        public bool ShowInfo
        {
            get { return showInfo; }
            set { showInfo = value; }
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
