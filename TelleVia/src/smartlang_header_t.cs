namespace TelleVia
{
    //Questa struttura Dati serve per identificare la centrale e il contenuto del messaggio
    public class smartlang_header_t
    {
        /// <summary>
        /// Identifies the panel and the message content; net and serial together identify one
        /// panel.
        /// </summary>
        public ushort proto;                //Protocollo
        public smartlang_header_type_t type;//Tipologia di pacchetto
        public uint net;                    //NetID della centrale
        public uint serial;                 //numero seriale
    }
}
