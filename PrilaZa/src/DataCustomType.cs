/*
 * Assorted enums for licenses, SIM and customer filters, phone number and call types, panel data
 * sections, event cells, shutters and sensor settings. Several pair a base event with a Restore
 * variant at a fixed numeric offset, so one can be computed from the other. Offsets differ between
 * enums, and the numbers do not line up across them.
 */
using System;

namespace PrilaZa
{
    public enum LicensesSizePrimeX
    {
        /// <summary>
        /// The number in each name is 20 times the code plus one; for example, Prime_60 is 2.
        /// </summary>
        Prime_20 = 0,
        Prime_40 = 1,
        Prime_60 = 2,
        Prime_80 = 3,
        Prime_100 = 4
    }
    
    public enum PopUpInfoType
    {
        Intestazione = 0,
        RevocaInvito = 1,
        RevocaContratto = 2
    }
    
    public enum LicensesType
    {
        /// <summary>
        /// I_Vox to I_ZONES100 carry the same numbers, 0 to 4, as LicenseType.LICENSE_VOX to
        /// LICENSE_ZONE_100X; the default sits apart at -1.
        /// </summary>
        I_Vox = 0,
        I_ZONES40 = 1,
        I_ZONES60 = 2,
        I_ZONES80 = 3,
        I_ZONES100 = 4,
        I_ZONESDefault = -1
    }
    
    public enum SimFilterType
    {
        /// <summary>
        /// No explicit values, so Tutte is 0, Installatore 1 and Clienti 2.
        /// </summary>
        Tutte,
        Installatore,
        Clienti
    }
    
    public enum LicensesFilterType
    {
        Tutte = 0,
        Attesa,
        Attive
    }

    public enum NumeroTelefonicoTipoType
    {
        Sconosciuto = 0,
        Vocale = 1,
        Ademco10 = 2,
        Ademco14 = 3,
        Franklin = 4,
        Radionics = 5,
        Scantronic = 6,
        ContactID = 7,
        /// <summary>
        /// SIAIP jumps to 11 after ContactID at 7, so 8 to 10 match no member.
        /// </summary>
        SIAIP = 11
    }
    
    public enum NumeroTelefonicoTipologieChiamateType
    {
        Sconosciuto = 0,
        Allarmi = 1,
        Sabotaggi = 2,
        Guasti = 3,
        Inserimenti = 4,
        Disinserimenti = 5,
        Esclusioni = 6,
        Periodici = 7,
        Emergenza = 8,
        /// <summary>
        /// Each Restore member is its base member plus 8: Allarmi 1 gives AllarmiRestore 9, and
        /// Emergenza 8 gives EmergenzaRestore 16.
        /// </summary>
        AllarmiRestore = 9,
        SabotaggiRestore = 10,
        GuastiRestore = 11,
        InserimentiRestore = 12,
        DisinserimentiRestore = 13,
        EsclusioniRestore = 14,
        PeriodiciRestore = 15,
        EmergenzaRestore = 16
    }

    public enum ClientiTipoFiltro
    {
        Tutti,
        Guasti,
        Manutenzioni
    }

    public enum ClientiTipoOperazione
    {
        Inserimento,
        Modifica,
        AssociaCentrale,
    }

    public enum CentraleTipoInformazioneType
    {
        /// <summary>
        /// Sections after UNKNOWN count from SCENARI at 1 to SISTEMA_EVENTI at 8.
        /// </summary>
        UNKNOWN = 0,
        SCENARI,
        AREEZONE,
        TELECAMERE,
        SMARTHOME,
        CLIMA,
        SISTEMA_GENERALI,
        SISTEMA_GUASTI,
        SISTEMA_EVENTI
    }

    public enum EventiCellaType
    {
        /// <summary>
        /// TuttiCell is 0 through OfflineCell at 6; GuastiCell is 1 here but 0 in AlertCellaType.
        /// </summary>
        TuttiCell = 0,
        GuastiCell,
        AllarmeCell,
        CloudCell,
        CentraleCell,
        ManutenzioneCell,
        OfflineCell
    }

    public enum TapparellaActions
    {
        /// <summary>
        /// Values 0 to 4 step by quarters from Closed to Open; 5 to 7 are states rather than
        /// positions. These numbers differ from PrimeOutputActivation, where the shutter commands
        /// start at 5.
        /// </summary>
        Closed = 0,
        OneQuarter = 1,
        Half = 2,
        ThreeQuarters = 3,
        Open = 4,
        Unspecified = 5,
        NotEnabled = 6,
        NotPresent = 7
    }

    public enum SensorDetectorType
    {
        Sconosciuto = 0,
        Generic = 1,
        Rollerblind = 2,
        Shock = 3
    }

    public enum StagioneOModalitaType
    {
        /// <summary>
        /// Modalita takes 2, one more than Stagione.
        /// </summary>
        Stagione = 1,
        Modalita
    }

    public enum DurationTimeUnit
    {
        Sconosciuto = 0,
        HundredMs = 1,
        Seconds = 2
    }
    
    public enum MC200Type
    {
        Sconosciuto = 0,
        Disabilitato = 1,
        Vibrazione = 2,
        Inclinazione = 3
    }
    
    public enum MC300TipoSensoreType
    {
        Sconosciuto = 0,
        ContattoMagneticoLatoCorto = 1,
        ContattoMagneticoLatoLungo = 2,
        Terminale1 = 3,
        Terminale2 = 4
    }

    public enum DT200TTipoSensoreType
    {
        Sconosciuto = 0,
        Tenda = 1,
        Direzionale = 2
    }
    
    public enum TerminaleCablatoTipoEventi
    {
        /// <summary>
        /// Members count from 0, and each Restore is its base plus 6: Allarmi 0 gives
        /// AllarmiRestore 6, and Esclusioni 5 gives EsclusioniRestore 11. Unlike
        /// NumeroTelefonicoTipologieChiamateType, there is no Periodici or Emergenza here.
        /// </summary>
        Allarmi,
        Sabotaggi,
        Guasti,
        Inserimenti,
        Disinserimenti,
        Esclusioni,
        AllarmiRestore,
        SabotaggiRestore,
        GuastiRestore,
        InserimentiRestore,
        DisinserimentiRestore,
        EsclusioniRestore
    }
}
