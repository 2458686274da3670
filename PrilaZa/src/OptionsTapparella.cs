/*
 * Holds ten independent on/off option flags as plain auto-properties, with no checks or links
 * between them. The constructor sets every flag to false, which is also the bool default, so a new
 * instance starts with no option enabled and callers turn on only the ones they need.
 */
using System.Xml.Serialization;
using Xamarin.Forms;

namespace PrilaZa
{
    //Assegna le opzioni alla tapparella
    public class OptionsTapparella
    {
        public bool Autonomo { get; set; }
        public bool Smart { get; set; }
        public bool SingoloPulsante { get; set; }
        public bool SingoloPulsanteLongPress { get; set; }
        public bool SenzaPulsanti { get; set; }
        public bool Veneziana { get; set; }
        public bool Interruttore1 { get; set; }
        public bool Interruttore2 { get; set; }
        public bool Pulsante1 { get; set; }
        public bool Pulsante2 { get; set; }

        public OptionsTapparella()
        {
            Autonomo = false;
            Smart = false;
            SingoloPulsante = false;
            SingoloPulsanteLongPress = false;
            SenzaPulsanti = false;
            Veneziana = false;
            Interruttore1 = false;
            Interruttore2 = false;
            Pulsante1 = false;
            Pulsante2 = false;
        }
    }
}
