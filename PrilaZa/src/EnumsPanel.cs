namespace PrilaZa
{
    /// <summary>
    /// Bit of a zone's opzioni byte for each option (bits 5 to 7 hold other flags).
    /// </summary>
    public enum CheckBoxOpzioni
    {
        Interna = 0,
        Autoescludibile = 1,
        Nonescludibile = 2,
        Campanello = 3,
        Prova = 4
    }

    /// <summary>
    /// Options of a zone's opzioni1 byte, numbered after CheckBoxOpzioni: the bit is the value
    /// minus 5 (bit 7 holds the tamper bypass).
    /// </summary>
    public enum CheckBoxOpzioni1Ext
    {
        Autoescnoreinc = 5,
        NoInsserNonPronta = 6,
        Ultimadausscita = 8,
        Reincaldisinsert = 9,
        Rapina = 10,
        Zoneguasto = 11
    }

    /// <summary>
    /// Wireless models by the product code that opens a scanned device code (the codes
    /// ProgrammazionePanel.UpdateDevice handles by number: 2 acoustic, 3 contact with inputs, 5 and 7
    /// sirens, 6 keypad, 8 small acoustic, 9 double, 10 tilt, 11 passive infrared, 12 vibration,
    /// 13 external).
    /// </summary>
    public enum TipoApparecchi
    {
        MC701 = 2,
        MC300 = 3,
        MC225 = 5,
        MC209V2 = 6,
        MC325 = 7,
        MC710 = 8,
        MC301 = 9,
        MC200 = 10,
        MC301V2 = 11,
        MC780 = 12,
        MC780V2 = 13
    }

    /// <summary>
    /// Kinds of device by the same product codes as TipoApparecchi: 3 has three contacts chosen
    /// by TipoContatto, 9 two chosen by the direction, 4 is a key, 5 and 7 enroll as sirens.
    /// </summary>
    public enum ENUM_TIPO_DISPOSITIVO
    {
        PRIME_VETRO = 2,
        IR_ESTERNO_DIREZIONALE = 3,
        CHIAVE_PRIME = 4,
        TASTIERA_ART_121 = 5,
        ANALOGICO = 6,
        TASTIERA_ART_126 = 7,
        PRIME_MAGNETICO = 8,
        PRIME_MAGNETICO_IR = 9,
        SENSIBILE_ALLO_STRAPPO = 10,
        PRIME_RADAR = 11,
        GENERICO = 12,
        IR_ESTERNO_NON_DIREZIONALE = 13
    }

    /// <summary>
    /// Enrollment type byte of the confirmation command (81).
    /// </summary>
    public enum ENUM_TIPO_ENROLL
    {
        DISPOSITIVI = 0,
        DISPOSITIVI_PRIME = 1,
        CHIAVI_PRIME = 2,
        SIRENE = 3
    }

    /// <summary>
    /// Mode byte of the key enrollment command (80).
    /// </summary>
    public enum ENUM_MODO_KEY_ENROLL
    {
        MODO_ENQUIRY_ASAP = 0,
        MODO_ADD = 1
    }

    /// <summary>
    /// Product codes of the receiver's devices that take no channel offset (4 is the key, 6 the
    /// keypad, 12 the input module).
    /// </summary>
    public enum e_TipoDispositivo
    {
        GestoreUscite = 1,
        Chiave = 4,
        Tastierino = 6,
        ModuloIngressi = 12
    }

    public static class Generale
    {
        public enum TipoDispositivoRiceTrasm
        {
            Chiave = 4
        }
    }

    /// <summary>
    /// Result of the panel connection helpers: 0 done.
    /// </summary>
    public static class Funzioni
    {
        public enum ESITO
        {
            ESITO_OK = 0,
            ESITO_KO = 1
        }
    }

    /// <summary>
    /// tipo_term of a terminal (4 marks a free one).
    /// </summary>
    public enum TerminaleInputOutputType
    {
        Zona = 0,
        Uscita = 1,
        Entrambi = 2
    }

    /// <summary>
    /// High nibble of an MC300's type_amp: the side the magnet sits on.
    /// </summary>
    public enum SENSOR_300_TYPE
    {
        SENSOR_300_TYPE_LONG = 0,
        SENSOR_300_TYPE_SHORT = 1
    }

    /// <summary>
    /// tipo of a wireless siren (product code 5 stores 1, code 7 stores 0).
    /// </summary>
    public enum WLS_TRASLATOR_TYPE
    {
        WLS_TRASLATOR_TYPE_CENTAUR = 0,
        WLS_TRASLATOR_TYPE_BALTHAZAR = 1
    }

    /// <summary>
    /// Panel programming types (TipoCentraleSaverio): Prime 60/120/240 terminals are 0/1/2, Sol
    /// 30/60 are 3/4.
    /// </summary>
    public enum Costanti_versioni
    {
        VER_1_03_ME = 0,
        VER_1_3_0_RIP = 1,
        VER_0_0_0_SP8 = 2,
        VER_1_3_0_SP4 = 3,
        VER_1_3_0_MARVIN = 4
    }

    /// <summary>
    /// The two programming types that get default terminal names: IPER has ten keypads, PRO
    /// fifteen.
    /// </summary>
    public enum TIPO_CENTRALE
    {
        IPER = Costanti_versioni.VER_1_03_ME,
        PRO = Costanti_versioni.VER_1_3_0_RIP
    }

    /// <summary>
    /// Type number of a peripheral in the panel's address space; a number of 0 or less means the
    /// panel's own RAM.
    /// </summary>
    public enum enumTipoEspansore
    {
        RAM_NONE = 0,
        CENTRALE = 1,
        ESPANSIONE = 2,
        TASTIERA = 3,
        TERM_TMP = 4,
        POSR = 5,
        DOMUS = 6,
        PRIMEBUS = 7,
        ESPANSORE_EQUIPAGGIATO = 8,
        RIPETITORE = 9
    }

    /// <summary>
    /// Answers of the panel and cloud to the unlock check (command 34).
    /// </summary>
    public enum ResponseStatus
    {
        /// <summary>
        /// Answer byte of a panel that is locked (in programming).
        /// </summary>
        CLOUD_ANSW_UNLOGGED_CENTRALE = 0,
        /// <summary>
        /// MessaggioErrore code of a panel the cloud can't reach.
        /// </summary>
        RESPONSE_PRIME_CENTRALE_NOT_FOUND = 2
    }

    /// <summary>
    /// Product codes of the scanned devices that the wizard treats apart.
    /// </summary>
    public enum eProdottoPrimeStandard
    {
        Sensore_Magnetico_con_ingresso = 3,
        Sensore_Antincendio = 8,
        Termometro = 14,
        Sensore_Guasto_Tecnico = 15
    }

    /// <summary>
    /// First and last position, in the flat event table, of the events whose output is not
    /// compared (keypad zone F1 to the extra events). The source doesn't give the panel's
    /// positions for them: -1 is outside the table, so every event is compared.
    /// </summary>
    public enum event_type
    {
        EVE_ZONA_F1 = -1,
        EVE_EXTRA = -1
    }

    public enum TIPO_RICEVITORE_RF_T1
    {
        RFBPRO = 0
    }

    public static class APP
    {
        /// <summary>
        /// Device codes of the panel's memory areas (7 and 107 are the bus peripherals) and the
        /// message groups of the voice messages.
        /// </summary>
        public static class utility
        {
            public const int GESTIONE_RAM_NESSUNO = 0;
            public const int GESTIONE_RAM_TERMINALE = 1;
            public const int GESTIONE_RAM_ESPANSIONE_PRG = 2;
            public const int GESTIONE_RAM_TASTIERA_PRG = 3;
            public const int GESTIONE_RAM_TERM_TMP = 4;
            public const int GESTIONE_RAM_POSR_PRG = 5;
            public const int GESTIONE_RAM_ESP_PRO_PRG = 6;
            public const int GESTIONE_RAM_ESP_TOP_PRG = 8;
            public const int GESTIONE_RAM_TIPO_RIPETITORE2 = 9;
            public const int GESTIONE_RAM_TIPO_RIPETITORE3_1 = 10;
            public const int GESTIONE_RAM_TIPO_RIPETITORE3_2 = 11;

            public const byte MSG_GESTORE_COMANDI_PERIFERICHE = 25;
            public const byte MSG_PROGRAM_MACROCOMANDI = 26;
            public const byte MSG_RM_CHANGE_ALL = 27;
            public const byte MSG_VIRTUALKEY = 28;
            public const byte MSG_UTENTI = 29;
            public const byte MSG_ZONE = 30;
            public const byte MSG_PARTIZIONI = 31;
            public const byte MSG_CODICI = 32;
            public const byte MSG_CHIAVI = 33;
            public const byte MSG_TASTIERE = 34;
            public const byte MSG_PROXI = 35;
            public const byte MSG_SUPERTASTI = 36;
        }
    }
}
