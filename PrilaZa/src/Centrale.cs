/*
 * Maps one row of the SQLite table "Centrali", storing how to reach a control panel and its model
 * and connection types. The constructor sets the enums to Sconosciuta and the strings Name,
 * CodiceUtente and CodiceInstallatore to empty.
 */
using SQLite;

namespace PrilaZa
{
    [Table("Centrali")]
    public class Centrale
    {
        public Centrale()
        {
            this.Modello = ModelloCentraleTypeP2P.Sconosciuta;
            this.TipoLan = TipoLanType.Sconosciuta;
            this.TipoPanels = PanelsCentrali.Sconosciuta;
            this.Name = string.Empty;
            this.CodiceUtente = string.Empty;
            this.CodiceInstallatore = string.Empty;
            this.TipoConnesioneCentrale = ConnessioneCentraleType.Sconosciuta;
            this.IsTempoRealeEnabled = 1;
        }

        /// <summary>
        /// SQLite assigns IdCentrale on insert, so a new instance reads 0 until it is saved.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int IdCentrale { get; set; }
        [NotNull]
        public string Name { get; set; }
        public string CodiceUtente { get; set; }
        public string CodiceInstallatore { get; set; }
        public ConnessioneCentraleType TipoConnesioneCentrale { get; set; }
        [NotNull]
        public string Host { get; set; }
        public string Porta { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public int ProfiloId { get; set; }
        [NotNull]
        public ModelloCentraleTypeP2P Modello { get; set; }
        [NotNull]
        public TipoLanType TipoLan { get; set; }
        [NotNull]
        public PanelsCentrali TipoPanels { get; set; }

        //per tlink
        public string Param1 { get; set; }
        public string Param2 { get; set; }
        public int Param3 { get; set; }
        public int Param4 { get; set; }

        /// <summary>
        /// Stored as an int and set to 1 both here and in the constructor.
        /// </summary>
        public int IsTempoRealeEnabled { get; set; } = 1;
    }
}
