/*
 * Two small descriptor classes, each pairing an integer id and a text description with an enum
 * value. Their constructors set the description to an empty string and the enum to Sconosciuta, so
 * an instance that is never filled in reads as unknown.
 */
namespace PrilaZa
{
    public class ModelloCentrale
    {
        public int IdModello { get; set; }
        public string Descrizione { get; set; }
        public ModelloCentraleTypeP2P Modello { get; set; }

        public ModelloCentrale()
        {
            Descrizione = string.Empty;
            Modello = ModelloCentraleTypeP2P.Sconosciuta;
        }
    }

    public class TipoLan
    {
        public int IdTipoLan { get; set; }
        public string Descrizione { get; set; }
        public TipoLanType Modello { get; set; }

        public TipoLan()
        {
            Descrizione = string.Empty;
            Modello = TipoLanType.Sconosciuta;
        }
    }
}
