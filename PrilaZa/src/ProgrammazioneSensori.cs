/*
 * Holds the sensor programming: a list of Sensore and a nullable programmed flag. Each Sensore
 * groups a device's identity (CodiceInterno, Codifica, Seriale, firmware, brand, model), integer
 * tuning values, zone option flags with a second "Double" set, type enums, wired options and
 * assigned areas. The two enums map device kinds to numeric codes. The constructors only set
 * defaults.
 */
using System.Collections.Generic;

namespace PrilaZa
{
    public class ProgrammazioneSensori
    {
        /// <summary>
        /// Starts with an empty sensor list and IsProgrammata false rather than null.
        /// </summary>
        public ProgrammazioneSensori()
        {
            this.lstSensori = new List<Sensore>();
            this.IsProgrammata = false;
        }
        public List<Sensore> lstSensori { get; set; }
        public bool? IsProgrammata { get; set; }

        /// <summary>
        /// Sensore.CodiceInterno of each wireless device kind: its product code, which the enrolment
        /// writes as its record's type (general.TERMINALI_TIPO; a key's 4 in the key records) and the send switches on.
        /// </summary>
        public enum DescrizioneDispositivi
        {
            /// <summary>
            /// Values start at 2, so no member matches 0, 1 or the -1 a new Sensore gets as
            /// CodiceInterno.
            /// </summary>
            ContattoMagnetico = 2, MC300TerminaleMicro = 3, Chiave = 4, SirenaRadio = 5, TastieraRadio = 6, SirenaEsternaRadio = 7,
            Pir = 8, MC100 = 9, MC200 = 10, TelecameraRadio = 11, RollerShutterRadio = 12, Telecomando = 13
        }

        public class Sensore
        {
            /// <summary>
            /// Enums start at Sconosciuto and strings start empty rather than null, while the two
            /// lists start empty. The integer tuning values and IndiceOggetto are not set here, so
            /// they start at 0.
            /// </summary>
            public Sensore()
            {
                this.TipoRicevitoreSensore = SensoriRicevitoreType.Sconosciuto;
                this.Descrizione = string.Empty;
                this.IsBeingUpdated = false;
                this.IsBeingDeleted = false;
                this.BypassSupervision = false;
                this.BypassTamper = false;
                this.IsNewCode = false;
                this.DetectorType = SensorDetectorType.Sconosciuto;
                this.TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;
                this.MC200SensoreTipo = MC200Type.Sconosciuto;
                this.MC300SensoreTipo = MC300TipoSensoreType.Sconosciuto;
                this.DT200TSensoreTipo = DT200TTipoSensoreType.Sconosciuto;

                // Bilanciamento is a byte, so any value assigned to it must fall between 0 and
                // 255.
                this.Bilanciamento = 0;
                this.LstAree = new List<ProgrammazioneAree.Aree>();
                this.OpzioniSensori = new List<TerminaleCablatoOpzioni>();
                this.TimeUnit = DurationTimeUnit.Sconosciuto;

                // -1 matches no member of either code enum, so a new sensor maps to no device kind
                // until a code is assigned.
                this.CodiceInterno = -1;
                this.Codifica = string.Empty;
                this.Seriale = string.Empty;

                this.VersioneFirmwareMajor = string.Empty;
                this.VersioneFirmwareMinor = string.Empty;
                this.Brand = string.Empty;
                this.Modello = string.Empty;

                this.MaxLenght = 16;
            }
            /// <summary>
            /// Only a stored number; nothing in Sensore limits Descrizione to this length.
            /// </summary>
            public int MaxLenght { get; set; }
            public int Sensitivity { get; set; }
            public int Microwave { get; set; }
            public int Inclination { get; set; }
            public int Antimask { get; set; }
            public int Sabotaggio { get; set; }
            public int Impulsi { get; set; }
            public int Cicli { get; set; }
            public int CicliDouble { get; set; }
            public int Tempo { get; set; }
            /// <summary>
            /// These two bools start false. They are kept apart from the TimeUnit enum, which
            /// starts at Sconosciuto, and nothing here keeps them consistent with it.
            /// </summary>
            public bool TempoUnitIsSeconds { get; set; }
            public bool DurationUnitIsMs { get; set; }
            public int DurationSensitivity { get; set; }
            public int Duration { get; set; }
            public string Codifica { get; set; }
            public int CodiceInterno { get; set; }
            public string Seriale { get; set; }
            public bool IsBeingUpdated { get; set; }
            public bool IsBeingDeleted { get; set; }
            public bool BypassTamper { get; set; }
            public bool BypassSupervision { get; set; }
            public bool UsaLEDSensore { get; set; }
            public bool BroadcastRF { get; set; }
            public bool DisabilitaAdAreaInserita { get; set; }
            public bool IsProva { get; set; }
            public bool IsAutoEscNoReinc { get; set; }
            public bool IsNonEscludibile { get; set; }
            public bool IsUltimaDiUscita { get; set; }
            public bool IsNoInsSeNonPronta { get; set; }
            public bool IsReincAlDisins { get; set; }
            public bool IsZonaGuasto { get; set; }

            /// <summary>
            /// Repeats the seven flags above, IsProva through IsZonaGuasto, and adds four with no
            /// single counterpart: IsRapinaDouble, IsInternaDouble, IsAutoescludibileDouble and
            /// IsCampanelloDouble. CicliDouble pairs with Cicli in the same way.
            /// </summary>
            public bool IsProvaDouble { get; set; }
            public bool IsAutoEscNoReincDouble { get; set; }
            public bool IsNonEscludibileDouble { get; set; }
            public bool IsUltimaDiUscitaDouble { get; set; }
            public bool IsNoInsSeNonProntaDouble { get; set; }
            public bool IsReincAlDisinsDouble { get; set; }
            public bool IsZonaGuastoDouble { get; set; }
            public bool IsRapinaDouble { get; set; }
            public bool IsInternaDouble { get; set; }
            public bool IsAutoescludibileDouble { get; set; }
            public bool IsCampanelloDouble { get; set; }

            public bool IsNewCode { get; set; }
            public byte IndiceOggetto { get; set; }
            public byte Bilanciamento { get; set; }
            public string VersioneFirmwareMajor { get; set; }
            public string VersioneFirmwareMinor { get; set; }
            public string Brand { get; set; }
            public string Modello { get; set; }
            public List<TerminaleCablatoOpzioni> OpzioniSensori { get; set; }
            public SensoriRicevitoreType TipoRicevitoreSensore { get; set; }
            public SensorDetectorType DetectorType { get; set; }
            public string Descrizione { get; set; }
            public SensoriTipoZonaType TipoZonaSensore { get; set; }
            public MC200Type MC200SensoreTipo { get; set; }
            public DurationTimeUnit TimeUnit { get; set; }
            public MC300TipoSensoreType MC300SensoreTipo { get; set; }
            public DT200TTipoSensoreType DT200TSensoreTipo { get; set; }
            /// <summary>
            /// Holds ProgrammazioneAree.Aree objects and starts empty.
            /// </summary>
            public List<ProgrammazioneAree.Aree> LstAree { get; set; }
        }
    }

    /// <summary>
    /// The product codes (CodiceInterno) as the sensor page names them: each kind gets the sections
    /// for what GetProdottoWireless defaults and AggiornaDispositivoInConf writes for its code.
    /// </summary>
    public enum CodiciEspansioni
    {
        /// <summary>
        /// The same numbers name different kinds in the two enums. For example, 3 is
        /// MC300TerminaleMicro in DescrizioneDispositivi but SensoriWirelessMagnetic here, and 5 is
        /// SirenaRadio there but SensoriWirelessMagn300 here.
        /// </summary>
        SensoriWirelessMagnetic = 3, SensoriWirelessAxion = 13, SensoriWirelessMagn300 = 5, SensoriWirelessKeyb = 6, SensoriWirelessIRIS = 7,
        SensoriWirelessPir = 8, SensoriWirelessDual = 10, SensoriWirelessCtrlPrivocy = 4, SensoriWirelessBeam = 9, SensoriWirelessOpzAuxSens = 11
    }
}
