/*
 * Gathers in ProgrammazioneContainer everything programmed into one panel: identity and firmware
 * data, the PIN update flags, and one section object per programming area (areas, wired terminals,
 * scenarios, sirens, Wi-Fi, three phone-number lists, sensors, language). Each section has a
 * nullable IsProgrammata flag that starts false. The default constructor creates every section
 * empty, so none is null. The copy constructor duplicates only the area list and the
 * wired-terminal wrapper. All other sections, and the Aree and TerminaleCablato objects inside,
 * stay shared with the source, so an edit made through either container shows in both.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa
{
    public class ProgrammazioneContainer
    {
        /// <summary>
        /// Starts with no handle, unknown panel type and terminal count, empty name and firmware
        /// strings, no cloud id and both update flags false. Seriale, TipoCentraleSaverio and the
        /// two PIN strings are not set here, so they stay null or 0.
        /// </summary>
        public ProgrammazioneContainer()
        {
            Handle = null;
            TipoCentrale = ModelloCentraleType.Sconosciuta;
            NomeCentrale = String.Empty;
            isCloud = false;
            progType = ProgrammingType.Sconosciuto;
            IsAggiornaPIN = false;
            IsAggiornaDescrizione = false;
            IdTerminaleCloud = null;
            NumeroTerminali = NumeroTerminaliCentraleType.Sconosciuto;
            VersioneFirmwareMajor = String.Empty;
            VersioneFirmwareMinor = String.Empty;
            ProgAree = new ProgrammazioneAree();
            ProgTerminaliCablati = new ProgrammazioneTerminaliCablati();
            ProgWifi = new ProgrammazioneWifi();
            ProgSirene = new ProgrammazioneSirene();
            ProgNumeriTelefonici = new ProgrammazioneNumeriTelefonici();
            ProgNumeriContactID = new ProgrammazioneNumeriTelefonici();
            ProgScenari = new ProgrammazioneScenari();
            ProgNumeriSIAIP = new ProgrammazioneNumeriTelefonici();
            ProgSensori = new ProgrammazioneSensori();
            ProgLingua = new ProgrammazioneLingua();
        }

        /// <summary>
        /// item must not be null. Plain values are copied one by one; Seriale, TipoCentraleSaverio,
        /// PinAttuale and PinAggiornato are not among them, so in the copy they are null or 0.
        /// </summary>
        public ProgrammazioneContainer(ProgrammazioneContainer item)
        {
            Handle = item.Handle;
            TipoCentrale = item.TipoCentrale;
            NomeCentrale = item.NomeCentrale;
            isCloud = item.isCloud;
            progType = item.progType;
            IsAggiornaPIN = item.IsAggiornaPIN;
            IsAggiornaDescrizione = item.IsAggiornaDescrizione;
            IdTerminaleCloud = item.IdTerminaleCloud;
            NumeroTerminali = item.NumeroTerminali;
            VersioneFirmwareMajor = item.VersioneFirmwareMajor;
            VersioneFirmwareMinor = item.VersioneFirmwareMinor;
            // ProgAree gets a new list that holds the source's Aree objects, while
            // ProgTerminaliCablati gets a new wrapper around the same list instance.
            ProgAree = new ProgrammazioneAree(item.ProgAree);
            ProgTerminaliCablati = new ProgrammazioneTerminaliCablati(item.ProgTerminaliCablati);
            // From this line on, sections are assigned by reference, so both containers point to
            // the same objects.
            ProgSirene = item.ProgSirene;
            ProgNumeriTelefonici = item.ProgNumeriTelefonici;
            ProgNumeriContactID = item.ProgNumeriContactID;
            ProgScenari = item.ProgScenari;
            ProgNumeriSIAIP = item.ProgNumeriSIAIP;
            ProgSensori = item.ProgSensori;
            ProgWifi = item.ProgWifi;
            ProgLingua = item.ProgLingua;
        }

        public string Handle { get; set; }
        public bool isCloud { get; set; }
        public ProgrammingType progType { get; set; }
        /// <summary>
        /// Nullable; the constructor sets null, and it stays null until a cloud id is assigned.
        /// </summary>
        public int? IdTerminaleCloud { get; set; }
        public string Seriale { get; set; }
        public string VersioneFirmwareMajor { get; set; }
        public string VersioneFirmwareMinor { get; set; }
        public ModelloCentraleType TipoCentrale { get; set; }
        public byte TipoCentraleSaverio { get; set; }
        public NumeroTerminaliCentraleType NumeroTerminali { get; set; }
        /// <summary>
        /// ProgGestioneInstallatore treats only true as a PIN change, so null behaves like false:
        /// with PinAttuale "P" it returns ("P", true). When the flag is true both PIN strings are
        /// trimmed, so both must be non-null. With PinAttuale "P " and PinAggiornato "P" the result
        /// is ("P", true); with PinAggiornato "Q" it is ("Q", false).
        /// </summary>
        public bool? IsAggiornaPIN { get; set; }
        public bool? IsAggiornaDescrizione { get; set; }
        public string PinAttuale { get; set; }
        public string PinAggiornato { get; set; }
        /// <summary>
        /// The installer code part: the code as typed at the PIN step (the new PIN when it is
        /// changed, else the current one) and whether it is the one already on the panel.
        /// </summary>
        public (string NewCodeRaw, bool SameCodeOnPanel) ProgGestioneInstallatore =>
            IsAggiornaPIN == true ? (PinAggiornato, PinAggiornato.Trim() == PinAttuale.Trim()) : (PinAttuale, true);
        public string NomeCentrale { get; set; }
        public ProgrammazioneAree ProgAree { get; set; }
        public ProgrammazioneTerminaliCablati ProgTerminaliCablati { get; set; }
        public ProgrammazioneScenari ProgScenari { get; set; }
        public ProgrammazioneSirene ProgSirene { get; set; }
        public ProgrammazioneWifi ProgWifi { get; set; }
        /// <summary>
        /// Three sections share the type ProgrammazioneNumeriTelefonici, but the default
        /// constructor gives each one its own instance.
        /// </summary>
        public ProgrammazioneNumeriTelefonici ProgNumeriTelefonici { get; set; }
        public ProgrammazioneNumeriTelefonici ProgNumeriContactID { get; set; }
        public ProgrammazioneNumeriTelefonici ProgNumeriSIAIP { get; set; }
        public ProgrammazioneSensori ProgSensori { get; set; }
        public ProgrammazioneLingua ProgLingua { get; set; }
    }

    public class ProgrammazioneAree
    {
        public class Aree
        {
            /// <summary>
            /// Times start at 0, units at unknown, the description empty and the selection off.
            /// </summary>
            public Aree()
            {
                UnitaMisuraIngresso = UnitaMisuraType.Sconosciuto;
                UnitaMisuraUscita = UnitaMisuraType.Sconosciuto;
                TempoIngresso = 0;
                TempoUscita = 0;
                Descrizione = String.Empty;
                IsSelezionata = false;
            }

            /// <summary>
            /// Copies every value but always resets IsSelezionata to false, so a copied area starts
            /// unselected whatever the state of the source.
            /// </summary>
            public Aree(Aree area)
            {
                UnitaMisuraIngresso = area.UnitaMisuraIngresso;
                UnitaMisuraUscita = area.UnitaMisuraUscita;
                TempoIngresso = area.TempoIngresso;
                TempoUscita = area.TempoUscita;
                Descrizione = area.Descrizione;
                IsSelezionata = false;
            }

            public int TempoIngresso { get; set; }
            public int TempoUscita { get; set; }
            public UnitaMisuraType UnitaMisuraIngresso { get; set; }
            public UnitaMisuraType UnitaMisuraUscita { get; set; }
            public string Descrizione { get; set; }
            public bool IsSelezionata { get; set; }
        }

        public ProgrammazioneAree()
        {
            IsProgrammata = false;
            LstAree = new List<Aree>();
        }
        /// <summary>
        /// Builds a new list holding the same Aree objects. Adding or removing in the copy leaves
        /// the source list alone, but editing an element, for instance its TempoIngresso, changes
        /// it in both.
        /// </summary>
        public ProgrammazioneAree(ProgrammazioneAree item)
        {
            IsProgrammata = item.IsProgrammata;
            LstAree = new List<Aree>();
            foreach (var elem in item.LstAree)
            {
                LstAree.Add(elem);
            }
        }

        public bool? IsProgrammata { get; set; }
        public List<Aree> LstAree { get; set; }
    }

    public class ProgrammazioneTerminaliCablati
    {
        public class TerminaleCablato
        {
            /// <summary>
            /// Public fields with initialisers, which run before the constructor body:
            /// isInputOutput false, PhysicalIndex 0 and all six event-matching flags true.
            /// </summary>
            public bool isInputOutput = false;
            public int PhysicalIndex = 0;
            public bool alarmEventsMatching = true;
            public bool tamperEventsMatching = true;
            public bool faultEventsMatching = true;
            public bool armingEventsMatching = true;
            public bool disarmingEventsMatching = true;
            public bool bypassingEventsMatching = true;
            /// <summary>
            /// Each terminal gets its own empty list from the initialiser.
            /// </summary>
            public List<int> OriginalEventIndexes = new List<int>();

            /// <summary>
            /// Every list starts empty, not null, so callers can add to them without a null check.
            /// </summary>
            public TerminaleCablato()
            {
                TipoTeminaleCablato = TerminaleCablatoTipoType.Sconosciuto;
                Descrizione = String.Empty;
                IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Sconosciuto;
                IN_TipoInserimentoTerminaleCablato = TerminaleCablatoTipoInserimentoType.Sconosciuto;
                LstIN_OpzioniTerminaleCablato = new List<TerminaleCablatoOpzioni>();
                LstIN_AreeAssociate = new List<ProgrammazioneAree.Aree>();
                OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Sconosciuto;
                OUT_UnitaMisura = UnitaMisuraType.Sconosciuto;
                OUT_TempoMonostabile = 0;
                OUT_LstEventiAttivazioneTerminaleCablato = new List<TerminaleCablatoTipoEventi>();
                OUT_LstEventiDisponibiliTerminaleCablato = new List<TerminaleCablatoTipoEventi>();


            }

            public TerminaleCablatoTipoType TipoTeminaleCablato { get; set; }
            public string Descrizione { get; set; }
            public TerminaleCablatoTipoBilanciamento IN_TipoBilanciamento { get; set; }
            public TerminaleCablatoTipoInserimentoType IN_TipoInserimentoTerminaleCablato { get; set; }
            public List<ProgrammazioneAree.Aree> LstIN_AreeAssociate { get; set; }
            public List<TerminaleCablatoOpzioni> LstIN_OpzioniTerminaleCablato { get; set; }
            public TerminaleCablatoStabileType OUT_TipoStabileTerminaleCablato { get; set; }
            public int OUT_TempoMonostabile { get; set; }
            public List<TerminaleCablatoTipoEventi> OUT_LstEventiAttivazioneTerminaleCablato { get; set; }
            public List<TerminaleCablatoTipoEventi> OUT_LstEventiDisponibiliTerminaleCablato { get; set; }

            public UnitaMisuraType OUT_UnitaMisura { get; set; }
        }

        public ProgrammazioneTerminaliCablati()
        {
            IsProgrammata = false;
            LstTerminaliCablati = new List<TerminaleCablato>();
        }

        /// <summary>
        /// item must not be null. Copies the flag and takes the same list reference, so adding or
        /// removing a terminal through either wrapper changes both.
        /// </summary>
        public ProgrammazioneTerminaliCablati(ProgrammazioneTerminaliCablati item)
        {
            IsProgrammata = item.IsProgrammata;
            LstTerminaliCablati = item.LstTerminaliCablati;
        }

        public bool? IsProgrammata { get; set; }
        public List<TerminaleCablato> LstTerminaliCablati { get; set; }
    }

    public class ProgrammazioneScenari
    {
        public class Scenari
        {
            /// <summary>
            /// Scenarios start visible, with no icon (IdIcona null) and an empty area list.
            /// </summary>
            public Scenari()
            {
                Descrizione = String.Empty;
                IdIcona = null;
                IsVisible = true;
                LstAreeAssociate = new List<AreaScenario>();
            }

            public string Descrizione { get; set; }
            public int? IdIcona { get; set; }
            public List<AreaScenario> LstAreeAssociate { get; set; }
            public bool IsVisible { get; set; }
        }

        /// <summary>
        /// base() first applies the Aree defaults, then TipoInserimento is set to unknown.
        /// </summary>
        public class AreaScenario : ProgrammazioneAree.Aree
        {
            public AreaScenario() : base() { TipoInserimento = ScenarioAreaStatoType.Sconosciuto; }

            public ScenarioAreaStatoType TipoInserimento { get; set; }
        }

        public bool? IsProgrammata { get; set; }
        public List<Scenari> LstScenari { get; set; }

        /// <summary>
        /// LstScenari starts empty. The class has no copy constructor, so containers copied with
        /// ProgrammazioneContainer(item) share this object.
        /// </summary>
        public ProgrammazioneScenari()
        {
            IsProgrammata = false;
            LstScenari = new List<Scenari>();
        }
    }

    public class ProgrammazioneSirene
    {
        /// <summary>
        /// Both flags start false; IsProgrammata is nullable, but this constructor never leaves it
        /// null.
        /// </summary>
        public ProgrammazioneSirene()
        {
            IsProgrammata = false;
            IsAttivaSoloSuInserimentoTotale = false;
        }
        public bool? IsProgrammata { get; set; }
        public bool IsAttivaSoloSuInserimentoTotale { get; set; }
    }

    public class ProgrammazioneWifi
    {
        /// <summary>
        /// Ssid and Password start as empty strings, not null.
        /// </summary>
        public ProgrammazioneWifi()
        {
            Ssid = string.Empty;
            Password = string.Empty;
            IsProgrammata = false;
        }
        public bool? IsProgrammata { get; set; }
        public string Ssid { get; set; }
        public string Password { get; set; }
    }

    public class ProgrammazioneLingua
    {
        public ProgrammazioneLingua()
        {
            // SelectedIndex starts at -1, outside the range of any list index, until a value is
            // set.
            SelectedIndex = -1;
            IsProgrammata = false;
        }
        public bool? IsProgrammata { get; set; }
        public int SelectedIndex { get; set; }
    }

    /// <summary>
    /// Describes one Wi-Fi network entry; none of its properties notify. The strings start empty,
    /// IsEncrypted starts false, and the Xamarin.Forms ImageSource starts null.
    /// </summary>
    public class ProgrammazioneWifiAccessPoint
    {
        public ProgrammazioneWifiAccessPoint()
        {
            IsProgrammata = false;
            Ssid = string.Empty;
            Password = string.Empty;
            Bssid = string.Empty;
            IsEncrypted = false;
            Image = null;
        }
        public bool? IsProgrammata { get; set; }
        public string Ssid { get; set; }
        public bool IsEncrypted { get; set; }
        public string Password { get; set; }
        public string Bssid { get; set; }
        public Xamarin.Forms.ImageSource Image { get; set; }
    }
}
