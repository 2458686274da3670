/*
 * Collects shared numeric codes for the partial class general. The constants cover model indices
 * and codes, communication results, memory and device selectors, table slots, option values, zone
 * and terminal kinds, record offsets and device types. Beside them sit static fields for sizes,
 * event codes, message slots and flags. Const values are fixed at build time, while static fields
 * with no initializer read 0, false or null until assigned, so anything sized by them must wait
 * for that assignment. Many groups restart at 0, so a number only has meaning within its group.
 * The private LOG_ fields are per-instance, and each general object holds its own copy.
 */
using System;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace PrilaZa.Program
{
    public partial class general
    {
        /* COSTANTI */
        public const byte TALMENEX_PRIME_SP060 = 0;
        /// <summary>
        /// Model indices run from 0 to 5. TALMENEX_PRIME (5) carries no size suffix, unlike the
        /// other five.
        /// </summary>
        public const byte TALMENEX_PRIME_SP120 = 1;
        public const byte TALMENEX_PRIME_SP240 = 2;
        /// <summary>
        /// The two AIR indices continue at 3 and 4, right after the three PRIME sizes, so a test
        /// such as index &gt;= 3 &amp;&amp; index &lt;= 4 selects both AIR models and none of the
        /// PRIME ones.
        /// </summary>
        public const byte TALMENEX_AIR_SP030 = 3;
        public const byte TALMENEX_AIR_SP060 = 4;
        public const byte TALMENEX_PRIME = 5;
        /// <summary>
        /// Array che contiene le versioni delle centrali/firmware e la corrispettiva stringa riconducibile
        /// </summary>
        public static string[,] Release;
        /// <summary>
        /// Variabile che definisce se l'applicazione è connessa ad una ValroTra
        /// </summary>
        public static bool ISVALROTRA = false;
        /// <summary>
        /// Variabile che definisce se l'applicazione è connessa ad una ValroTraSoftware
        /// </summary>
        public static bool ISVALROTRASOFTWARE = false;
        /// <summary>
        /// Variabile che definisce se l'applicazione è connessa ad un Galvario
        /// </summary>
        public static bool AUTH_GALVARIO = false;
        /// <summary>
        /// Modello della Talmenex Prime SP060
        /// </summary>
        public const string MODELLO_0 = "PR060";
        /// <summary>
        /// Modello della Talmenex Prime SP120
        /// </summary>
        public const string MODELLO_1 = "PR120";
        /// <summary>
        /// Modello della Talmenex Prime SP240
        /// </summary>
        public const string MODELLO_2 = "PR240";
        /// <summary>
        /// Every model code in this list is five characters long, this all-digit one included
        /// (PR060, AG030, SO060 and so on). A plain string comparison against a received model of
        /// any other length therefore never matches one of them.
        /// </summary>
        public const string MODELLO_3 = "00505";
        /// <summary>
        /// Modello della Talmenex Air SP030
        /// </summary>
        public const string MODELLO_AG30 = "AG030";
        /// <summary>
        /// Modello della Talmenex Air SP060
        /// </summary>
        public const string MODELLO_AG60 = "AG060";
        /// <summary>
        /// Modello della Talmenex Base SP030
        /// </summary>
        public const string MODELLO_SOL30 = "SO030";
        /// <summary>
        /// Modello della Talmenex Base SP060
        /// </summary>
        public const string MODELLO_SOL60 = "SO060";


        /// <summary>
        /// Max number of options
        /// </summary>
        public const byte MAX_NUM_OPZIONI = 10;

        /// <summary>
        /// The result codes 0 to 7 form one unbroken run, and INST_DISABLED takes 7 in it despite
        /// its different prefix. COMM_NON_CONSENTITA sits at 80 and COMM_INIZIALIZZATA at 255, the
        /// highest byte, so a range test such as code &lt;= 7 treats those two as outside the run;
        /// compare them by name.
        /// </summary>
        public const byte COMM_TUTTAPPOSTO = (byte)0;
        public const byte COMM_ERRORE = (byte)1;
        public const byte COMM_ASSENTE = (byte)2;
        public const byte COMM_VERSIONE = (byte)3;
        public const byte COMM_ERROR_TIPOCENTR = (byte)4;
        public const byte COMM_LOCKED = (byte)5;
        /// <summary>
        /// Declared between COMM_LOCKED (5) and COMM_STOPPED (6) but valued 255, so the order of
        /// declarations here does not follow the numbers.
        /// </summary>
        public const byte COMM_INIZIALIZZATA = (byte)255;
        public const byte COMM_STOPPED = (byte)6;
        public const byte INST_DISABLED = (byte)7;
        public const byte COMM_NON_CONSENTITA = (byte)80;

        /// <summary>
        /// 65535 is 0xFFFF, the largest ushort and the same number as PROGRAMMAZIONE_GLOB, so code
        /// receiving this value cannot tell which name was meant. Stored back into a ushort in an
        /// unchecked context, 65535 + 1 becomes 0.
        /// </summary>
        public const int LEGGI_TUTTI = 65535;

        /// <summary>
        /// The three memory selectors take the top of the byte range (253, 254, 255), while RAM and
        /// the device selectors below count up from 0. Both kinds can travel in the same byte
        /// without clashing as long as device numbers stay below 253.
        /// </summary>
        public const byte EEPROM_NOPRG = 253;
        public const byte EEPROM = 255;
        public const byte EEFLASH = 254;
        public const byte RAM = 0;
        public const byte PROXY = 1;
        public const byte TASTIERA = 2;
        public const byte EXPANDER = 3;
        public const byte SIRENA = 5;
        public const byte ISOLATORE = 6;
        public const byte NEXUS = 7;                //permette di scegliere la ram/eeprom di nexus
        public const byte SENSVIDEO = 8;                //permette di scegliere la ram/eeprom del sensore video
        /// <summary>
        /// 107 is NEXUS (7) plus 100, so it differs from NEXUS while staying clear of both the
        /// device numbers 0 to 11 and the memory selectors 253 to 255. In this list the values 4, 9
        /// and 10 have no name.
        /// </summary>
        public const byte NEXUS_EEPROM = 107;  //serve per forzare l'uso dell' eeprom a nexus
        public const byte POWER = 11;

        /* PER TASTIERE RICE */
        public const byte nTASTIERE = 0;
        public const byte nPROXY = 1;
        public const byte nESPANSIONI = 2;
        public const byte nSIRENE = 3;
        public const byte nSENSORIVIDEO = 4;
        public const byte nSMARTLINK = 5;
        public const byte nIMPIANTO = 6;
        /* PER COMBINATORE */
        public const byte nPARTIZIONI = 0;
        public const byte nTERMINALI = 1;
        /// <summary>
        /// nZONE to nUTENTI run 0 to 4, and nTELEFONO carries on at 5 up to nPINKEY at 13, giving
        /// fourteen values. nCODICI and nCHIAVI, declared in between, restart at 0 and 1, so 1 is
        /// both nUSCITE and nCHIAVI.
        /// </summary>
        public const byte nZONE = 0;
        public const byte nUSCITE = 1;
        public const byte nMODIINSERIMENTO = 2;
        public const byte nTIMER = 3;
        public const byte nUTENTI = 4;
        public const byte nCODICI = 0;
        public const byte nCHIAVI = 1;
        public const byte nTELEFONO = 5;
        public const byte nEVENTI = 6;
        public const byte nMESSAGGIVOCALI = 7;
        public const byte nICONE = 8;
        public const byte nMACRO = 9;
        public const byte nLAN = 10;
        public const byte nWIRELESS = 11;
        public const byte nLOGGER = 12;
        public const byte nPINKEY = 13;
        /* ARMAMD */
        public const byte LIVING_CENTRALE = (byte)0;
        public const byte LIVING_PARTIZIONI = (byte)1;
        public const byte LIVING_MODI_INSERIMENTO = (byte)2;
        public const byte LIVING_MACRO = (byte)3;
        public const byte LIVING_UTENTI = (byte)4;
        public const byte LIVING_CODICI = (byte)5;
        public const byte LIVING_CHIAVI = (byte)6;
        public const byte LIVING_TIMER = (byte)7;
        public const byte LIVING_EVENTI = (byte)8;
        public const byte LIVING_TELEFONO = (byte)9;
        public const byte LIVING_LOGGER = (byte)10;
        public const byte LIVING_TERMINALI = (byte)11;
        public const byte LIVING_ZONE = (byte)12;
        public const byte LIVING_USCITE = (byte)13;
        public const byte LIVING_MESSAGGI_VOCALI = (byte)14;
        public const byte LIVING_ICONE = (byte)15;
        public const byte LIVING_TASTIERE = (byte)16;
        public const byte LIVING_PROXI = (byte)17;
        public const byte LIVING_ESPANSIONI = (byte)18;
        public const byte LIVING_SIRENE = (byte)19;
        public const byte LIVING_SENSORIVIDEO = (byte)20;
        public const byte LIVING_SMARTLINK = (byte)21;
        public const byte LIVING_SMARTLAN = (byte)22;
        public const byte LIVING_WIRELESS = (byte)23;
        public const byte LIVING_PIN_KEY = (byte)24;
        /// <summary>
        /// LIVING_MESSAGGI_VOCALI_LIBERI (25) to LIVING_MESSAGGI_VOCALI_LIBERI2 (40) name sixteen
        /// kinds in the same order as the MESS_ fields further down. The MESS_ list differs only in
        /// adding four FREE entries among them.
        /// </summary>
        public const byte LIVING_MESSAGGI_VOCALI_LIBERI = (byte)25;
        public const byte LIVING_MESSAGGI_VOCALI_MODINS = (byte)26;
        public const byte LIVING_MESSAGGI_VOCALI_MACRO = (byte)27;
        public const byte LIVING_MESSAGGI_VOCALI_BASE = (byte)28;
        public const byte LIVING_MESSAGGI_VOCALI_CASELLAVOCALE = (byte)29;
        public const byte LIVING_MESSAGGI_VOCALI_ZONE = (byte)30;
        public const byte LIVING_MESSAGGI_VOCALI_PARTIZIONI = (byte)31;
        public const byte LIVING_MESSAGGI_VOCALI_CODICI = (byte)32;
        public const byte LIVING_MESSAGGI_VOCALI_CHIAVI = (byte)33;
        public const byte LIVING_MESSAGGI_VOCALI_TASTIERE = (byte)34;
        public const byte LIVING_MESSAGGI_VOCALI_PROXI = (byte)35;
        public const byte LIVING_MESSAGGI_VOCALI_SUPERTASTI = (byte)36;
        public const byte LIVING_MESSAGGI_VOCALI_BASE2 = (byte)37;
        public const byte LIVING_MESSAGGI_VOCALI_UTENTE = (byte)38;
        public const byte LIVING_MESSAGGI_VOCALI_EVENTO = (byte)39;
        public const byte LIVING_MESSAGGI_VOCALI_LIBERI2 = (byte)40;
        public const byte LIVING_AGG_FIRMWARE = (byte)41;
        public const byte LIVING_HOME = (byte)42;
        public const byte LIVING_WIZARD = (byte)43;
        /// <summary>
        /// LIVING_MONITORING and LIVING_STAMPA_ALL jump to 200 and 201, far past LIVING_WIZARD
        /// (43). An array sized for the 0 to 43 run (length 44) would throw
        /// IndexOutOfRangeException if indexed with either.
        /// </summary>
        public const byte LIVING_MONITORING = (byte)200;
        public const byte LIVING_STAMPA_ALL = (byte)201;

        /*************** Lunghezze e costanti arrays ***************/
        public const int SIZE_DATAMESS = 10;
        public const byte MAX_NUM_RAMI_BASE = 44;
        /* Numero di tasti del radiocomando */
        public const byte N_TASTI_RADIOCOMANDO = 4;
        /* Opzioni possibili per le chiavi */
        public const byte CHIAVI_OPZ_RONDA = (byte)0;
        public const byte CHIAVI_OPZ_SERVIZIO = (byte)1;
        public const byte CHIAVI_OPZ_MACRO = (byte)2;
        public const byte CHIAVI_OPZ_NO_DIS = (byte)3;
        public const byte CHIAVI_OPZ_VIA_RADIO = (byte)7;

        /* Opzioni di gestione codici */
        public const byte COD_UTENTE = (byte)0;
        public const byte COD_MANAGER = (byte)1;
        public const byte COD_MASTER = (byte)2;
        /// <summary>
        /// Unlike the CHIAVI_OPZ_ constants, these eight CODICI_OPZ_ members are mutable static
        /// bytes with no initializer. Until they are assigned, all eight equal 0 and any two
        /// compare equal, so a test for one of them also matches every other.
        /// </summary>
        public static byte CODICI_OPZ_UTENTE_PRIMARIO;
        public static byte CODICI_OPZ_FILTRO_CON_AREE;
        public static byte CODICI_OPZ_MENU_TESTO;
        public static byte CODICI_OPZ_MENU_UTENTE;
        public static byte CODICI_OPZ_VOICE_ON;
        public static byte CODICI_OPZ_REMOTO;
        public static byte CODICI_OPZ_RONDA;
        public static byte CODICI_OPZ_FISSO;
        /* Abilitazioni menu utente */
        public const byte CODICI_ABILITA_MENU_GEST_ALLARMI = 0;
        public const byte CODICI_ABILITA_MENU_INSERIMENTI = 1;
        public const byte CODICI_ABILITA_MENU_FUNZIONI_VOCALI = 2;
        public const byte CODICI_ABILITA_MENU_ATTIVAZIONI = 3;
        public const byte CODICI_ABILITA_MENU_VISUALIZZAZIONE = 4;
        public const byte CODICI_ABILITA_MENU_CONTROLLO_USCITE = 5;
        public const byte CODICI_ABILITA_MENU_DATA_ORA = 6;
        public const byte CODICI_ABILITA_MENU_IMPOSTAZIONE_TASTIERA = 7;
        public const byte CODICI_ABILITA_MENU_CAMBIO_PIN = 8;
        public const byte CODICI_ABILITA_RICH_TELEASSISTENZA = 9;
        public const byte CODICI_ABILITA_RICH_STRAORDINARIO = 10;
        public const byte CODICI_ABILITA_MENU_FUNZIONI_TELEFONICHE = 11;
        public const byte CODICI_ABILITA_MENU_TERMOSTATO = 12;
        public const byte CODICI_ABILITA_RICH_TELEASS_NEXUS = 13;
        public const byte CODICI_ABILITA_CODICI = 14;
        public const byte CODICI_ABILITA_TIMERS = 15;
        /* Abilitazioni menu utente 3.0 */
        public const byte CODICI_ABILITA_MENU_NUMERITELEFONO_30 = 9;
        public const byte CODICI_ABILITA_RICH_TELEASSISTENZA_30 = 10;
        public const byte CODICI_ABILITA_RICH_STRAORDINARIO_30 = 11;
        public const byte CODICI_ABILITA_MENU_TERMOSTATO_30 = 12;

        /* Opzioni di gestione terminali */
        public const byte TERMINALI_POLARITA = (byte)0;
        public const byte TERMINALI_MONOSTABILE = (byte)1;
        public const byte TERMINALI_BEEP = (byte)2;
        public const byte TERMINALI_LED = (byte)3;
        public const byte TERMINALI_NO_OFF_SU_RIP = (byte)4;
        public const byte TERMINALI_CONTROLLO_REMOTO = (byte)5;
        public const byte TERMINALI_TERM_SU_TASTIERA = (byte)6;



        /* Tipi di terminale */
        public const byte TERMINALE_TIPO_ZONA = (byte)0;
        public const byte TERMINALE_TIPO_USCITA = (byte)1;
        public const byte TERMINALE_TIPO_MISTO = (byte)2;

        /// <summary>
        /// Twelve zone types, 0 to 11 with no gaps, so ZONA_TIPO_CONTEGGIO (11) is the largest type
        /// named.
        /// </summary>
        public const byte ZONA_TIPO_IMMEDIATA = (byte)0;
        public const byte ZONA_TIPO_RITARDATA = (byte)1;
        public const byte ZONA_TIPO_PERCORSO = (byte)2;
        public const byte ZONA_TIPO_PANICO = (byte)3;
        public const byte ZONA_TIPO_24ORE = (byte)4;
        public const byte ZONA_TIPO_INCENDIO = (byte)5;
        public const byte ZONA_TIPO_TECNOLOGICA = (byte)6;
        public const byte ZONA_TIPO_GUASTO = (byte)7;
        public const byte ZONA_TIPO_INSERIMENTO = (byte)8;
        public const byte ZONA_TIPO_COMMUTAZIONE = (byte)9;
        public const byte ZONA_TIPO_INSEGUIMENTO = (byte)10;
        public const byte ZONA_TIPO_CONTEGGIO = (byte)11;
        /* Opzioni varie delle zone */
        public const byte ZONA_OPZ_NON_ESCLUDIBILE = (byte)0;
        public const byte ZONA_OPZ_AUTOESCLUDIBILE = (byte)1;
        public const byte ZONA_OPZ_CAMPANELLO = (byte)2;
        public const byte ZONA_OPZ_TEST = (byte)3;
        public const byte ZONA_OPZ_SILENZIOSA = (byte)4;
        public const byte ZONA_OPZ_INTERNA = (byte)5;
        public const byte ZONA_OPZ_AND = (byte)6;

        /// <summary>
        /// Levels 0 to 4 are consecutive and 5 has no name; ZONA_TAPPARELLA and ZONA_INERZIALE then
        /// take 6 and 7.
        /// </summary>
        public const byte ZONA_LIVELLO_ALLARME = (byte)0;
        public const byte ZONA_LIVELLO_SABOTAGGIO = (byte)1;
        public const byte ZONA_LIVELLO_RIPOSO = (byte)2;
        public const byte ZONA_LIVELLO_ALLARME_ZONA_1 = (byte)3;
        public const byte ZONA_LIVELLO_ALLARME_ZONA_2 = (byte)4;
        public const byte ZONA_TAPPARELLA = (byte)6;
        public const byte ZONA_INERZIALE = (byte)7;
        /// <summary>
        /// TASTIERA_ATTIVA below is 0, the same as TASTIERA_AUTENTICAZIONE here, so a byte compared
        /// against one of them also matches the other.
        /// </summary>
        public const byte TASTIERA_AUTENTICAZIONE = 0;
        public const byte TASTIERA_AUTENTICAZIONE_S = 1;
        public const byte TASTIERA_CONFERMA = 2;
        public const byte TASTIERA_BYPASS = 3;
        public const byte TASTIERA_ATTIVA = 0;
        /// <summary>
        /// With a count of 3, a zero-based index into these keys stays between 0 and 2.
        /// </summary>
        public const byte MAX_NUM_SUPERTASTI = 3;
        /* nuovi CONTATORI */
        public const byte MAX_NUM_CONTATORI = 10;
        /// <summary>
        /// 16, the same number as the description lengths MAX_NUM_DESCRIZIONI_AREE and
        /// MAX_NUM_DESCRIZIONI_MOD_INS further down.
        /// </summary>
        public const byte MAX_CARATTERI = (byte)16;
        /* addressBook SMARTLINK */
        public const byte MAX_NUM_ADDRESSBOOK = (byte)20;

        /// <summary>
        /// These limits are bytes, so each is at most 255. C# computes their products as int:
        /// MAX_N_TEL_SLINK * MAX_DATI_N_TEL_SLINK is 200 * 20 = 4000, but casting that back to byte
        /// keeps only 4000 mod 256 = 160.
        /// </summary>
        public const byte MAX_N_TEL_SLINK = (byte)200;
        public const byte MAX_DATI_N_TEL_SLINK = (byte)20;
        public const byte MAX_MACRO_SLINK = (byte)30;
        /// <summary>
        /// 24 against the MAX_MACRO_SLINK count of 30, leaving 30 − 24 = 6 outside this limit.
        /// </summary>
        public const byte MAX_MACRO_SLINK_PROGRAMMABILI = (byte)24;
        public const byte MAX_SMS_SLINK = (byte)50;
        public const byte MAX_SMS_CHAR_SLINK = (byte)80;
        public const byte MAX_MESSAGGI_SLINK = (byte)100;
        public const byte MAX_STRUCT_REQ_CREDIT = (byte)91;
        public const byte MAX_STRUCT_SMS = (byte)140;
        public const byte MAX_STRUCT_NUM_TEL_SL = (byte)23;
        public const byte MAX_STRUCT_MACRO_SL = (byte)38;
        public const byte MAX_STRUCT_CREDITO_NEXUS = (byte)4;

        /*****FINE ELENCO STRUTTURE CHE SI POSSONO INVIARE ALLA SCHEDA IN RISPOSTA A UNA RICHIESTA*****/
        public const byte MAX_STRUCT_EVENTO_PROGRAMMABILE = (byte)96;
        public const byte MAX_STRUCT_TEMPORIZZATORE = (byte)19;
        public const byte MAX_STRUCT_CONTATORE = (byte)21;
        public const byte N_EV_LED_SIRENA = (byte)5;
        public const byte N_EVENTS_VIDEO = (byte)10;
        public const byte MAX_NUM_STRUCT_LED_SIRENA = (byte)40;
        public const byte MAX_NUM_STRUCT_SENSOREVIDEO = (byte)122;
        /* Opzioni evento 400 extended */

        public const byte EVENTO_400_OPZIONI_LOGGABLE_ON = (byte)0;
        public const byte EVENTO_400_OPZIONI_LOGGABLE_OFF = (byte)1;
        public const byte EVENTO_400_OPZIONI_SEGNALAZIONE = (byte)2;
        public const byte EVENTO_400_OPZIONI_SILENZIOSA = (byte)3;
        public const byte EVENTO_400_OPZIONI_RESET_CODA = (byte)4;
        public const byte EVENTO_400_OPZIONI_MESS_ADDR = (byte)5;
        public const byte EVENTO_400_OPZIONI_MESS_LOC_ATT = (byte)6;
        public const byte EVENTO_400_OPZIONI_MESS_LOC_RIP = (byte)7;
        public const byte EVENTO_400_OPZIONI_MESS_AUTO = (byte)8;
        public const byte EVENTO_400_OPZIONI_PRIORITARIO = (byte)9;
        public const byte EVENTO_400_OPZIONI_FORZA_GSM = (byte)10;
        public const byte EVENTO_400_OPZIONI_SMS_AUTOMATICO = (byte)11;
        public const byte EVENTO_400_OPZIONI_ABILITA_INVIO_SMS = (byte)12;
        public const byte EVENTO_400_OPZIONI_MESS_TIPO_HI = (byte)13;
        public const byte EVENTO_400_OPZIONI_MESS_A_HI = (byte)14;
        public const byte EVENTO_400_OPZIONI_MESS_B_HI = (byte)15;

        /// <summary>
        /// These ten event limits are static bytes left at 0 until assigned. Before then, a loop
        /// such as for (i = 0; i &lt; MAX_NUM_CODICI_EVENTI; i++) runs zero times.
        /// </summary>
        public static byte MAX_NUM_PARTIZIONI_EVENTI;
        public static byte MAX_NUM_CODICI_EVENTI;
        public static byte MAX_NUM_CHIAVI_EVENTI;
        public static byte MAX_NUM_TASTIERE_EVENTI;
        public static byte MAX_NUM_TERMOSTATO_EVENTI;
        public static byte MAX_NUM_PROXI_EVENTI;
        public static byte MAX_NUM_TELEFONO_EVENTI;
        public static byte MAX_NUM_TIMERS_EVENTI;
        public static byte MAX_NUM_MODI_INS_EVENTI;
        public static byte MAX_NUM_PROGRAMMABILE_EVENTI;

        //DA BS200 INIZIO
        //costanti per messaggi
        public static int MAX_NUM_MESSAGGI;
        //la dimensione della memoria di messaggi viene richiesta direttamente alla flash
        public static int SIZE_DATA_FLASH;

        //costanti per combinatore
        public static byte MAX_NUM_TIPI_TELEFONICI;
        public static byte MAX_NUM_TIPI_INSERIMENTO;
        public static byte MAX_NUM_MASK_USCITE;
        public static byte MAX_NUM_TIPI_ZONE;
        public static byte MAX_NUM_BILANCIAMENTO;
        public static byte MAX_NUM_STATI_BILANCIAMENTO;
        public static byte MAX_NUM_RIGHE;
        public static byte MAX_NUM_COLONNE;
        public static byte MAX_NUM_DATI_ICONA;
        public static byte MAX_NUM_ICONE;
        public static byte MAX_NUM_PARTIZIONI;			/* Totale numero di partizioni supportate */
        public static byte MAX_NUM_DATI_PARTIZIONI;	/* Numero di dati sotto alle partizioni */
        public static byte MAX_NUM_TIMERS;
        public static byte MAX_NUM_DATI_TIMERS;
        public static byte MAX_NUM_DATI_TERMINALI;
        public static byte MAX_NUM_DATI_ZONE;
        public static byte MAX_NUM_TELEFONO;
        public static byte MAX_NUM_DATI_TELEFONO;	/* Numero di dati sotto ai telefoni */

        public static byte MAX_NUM_CIFRE_TELEFONO;
        public static byte MAX_NUM_EXCEPTIONS;
        public static byte MAX_NUM_DAYSOFWEEK;			/* Quanti giorni della settimana esistono */
        public static byte MAX_NUM_MODI_INS;
        public static byte MAX_NUM_DATI_MODI_INS;
        public static byte MAX_NUM_MACRO;

        public static byte MAX_NUM_CHIAVI;
        public static byte MAX_NUM_DATI_CHIAVI;
        public static byte MAX_NUM_CODICI;
        public static byte MAX_NUM_DATI_CODICI;
        public static byte MAX_TASTI_FUNZIONE;
        public static byte MAX_TASTI_GENERICI;

/* Numero massimo di soglie per eventi programmabili */
        public static byte MAX_NUM_SOGLIE;

/* nuovi terminali logici e fisici */
	public static int MAX_NUM_TERMINALI;			/* Totale massimo di terminali supportati dall'impianto*/
        public static byte MAX_NUM_USCITE_FISSE;		/* Numero di uscite fisse presenti sulla scheda */
        public static ushort MAX_NUM_TERMINALI_LOGICI;	/* Numero di terminali logici */
        public static ushort MAX_NUM_TERMINALI_FISICI;	/* Numero di terminali fisici */
        public static ushort MAX_NUM_ZONE;				/* Numero di zone */
        public static ushort MAX_NUM_ZONE_DOUBLING;		/* Servono lo stesso numero di eventi */
        public static ushort MAX_NUM_TERMINALI_COMMERCIALI;	/* Numero di terminali commerciali (bilanciabili)*/
        public static ushort MAX_NUM_TASTIERE_PER_RICEVITORE;
        public static ushort MAX_NUM_SIRENE_PER_RICEVITORE;
        public static ushort MAX_NUM_SENSORI_PER_RICEVITORE;
        public static ushort MAX_NUM_RADIOCHIAVI_PER_RICEVITORE;

        public static byte MAX_NUM_CHIAVI_BS100_BS200;
        public static byte MAX_NUM_INTESTAZIONI_MESSAGGI;
        /// <summary>
        /// One of the few ushort limits in this block, so the event count can exceed 255, while
        /// MAX_NUM_EVENTI_LIBERI and MAX_NUM_DATI_EVENTI, being bytes, cannot.
        /// </summary>
        public static ushort MAX_NUM_EVENTI;
        public static byte MAX_NUM_EVENTI_LIBERI;
        public static byte MAX_NUM_DATI_EVENTI;
        public static byte MAX_NUM_TASTIERE;
        public static byte MAX_NUM_F_TASTIERE;
        public static byte MAX_NUM_DATI_TASTIERE;
        public static byte MAX_NUM_PROXI;
        public static byte MAX_NUM_DATI_PROXI;
        public static byte MAX_NUM_EXPANDER;
        public static byte MAX_NUM_SIRENE;
        public static byte MAX_NUM_SENSORIVIDEO;
        public static byte MAX_NUM_INT_EVENTI;
        /// <summary>
        /// An int, so unlike the byte limits around it a log size above 255 can be stored here
        /// without a cast.
        /// </summary>
        public static int MAX_NUM_LOGGER;
        public static byte MAX_NUM_DATI_LOGGER;
        public static byte MAX_NUM_DATI_PATTERN;

        public static byte MAX_NUM_DATI_TERMOSTATO;
        public static byte MAX_NUM_SENSORI_RICEVITORE;
        public static byte MAX_NUM_EXPANDER_RICEVITORE;
        public static byte MAX_NUM_SMARTLINK;
        public static byte MAX_NUM_PROGRAMMABILE;
        public static byte MAX_NUM_DATI_CHIAVI_CRIPT;
        public static byte MAX_NUM_EV_MISCELANNEA;

        /// <summary>
        /// Twenty static bytes, all 0 until assigned, so before then every MESS_ slot compares
        /// equal to every other and none can be picked out by value.
        /// </summary>
        public static byte MESS_LIBERI;
        public static byte MESS_MODIINS;
        public static byte MESS_MACRO;
        public static byte MESS_FREE1;
        public static byte MESS_BASE;
        public static byte MESS_FREE2;
        public static byte MESS_CASELLAVOCALE;
        public static byte MESS_ZONE;
        public static byte MESS_PARTIZIONI;
        public static byte MESS_CODICI;
        public static byte MESS_CHIAVI;
        public static byte MESS_TASTIERE;
        public static byte MESS_PROXI;
        public static byte MESS_SUPERTASTI;
        public static byte MESS_FREE3;
        public static byte MESS_BASE2;
        public static byte MESS_UTENTE;
        public static byte MESS_EVENTO;
        public static byte MESS_FREE4;
        public static byte MESS_LIBERI2;
        public static byte PROGRAM_MODE;
        public static byte PART_AUTORESET;
        public static byte PART_SELF_ARM;
        public static byte PART_RESET_TEL;
        /// <summary>
        /// Event codes are int fields that start at 0. Most have an IDX_ field of the same name
        /// further down, but the names differ in two cases: TEMPOREALE_ZONA goes with
        /// IDX_TEMPOREALE_ZONE, and FORZATURA_PARTIZIONE with IDX_FORZINS_PARTIZIONE.
        /// </summary>
        public static int ALLARME_ZONA;
        public static int SABOTAGGIO_TERMINALE;
        public static int ALLARME_PARTIZIONE_INS_TOTALE;
        public static int ALLARME_PARTIZIONE_INS_PERIMETRALE;
        public static int SABOTAGGIO_PARTIZIONE;
        public static int ESCLUSIONE_ZONA;
        public static int PARTIZIONE_NON_PRONTA_INS;
        public static int RICHIESTA_INS_PARTIZIONE;
        public static int RICHIESTA_INS_PARTIZIONE_STAY;
        public static int INSERIMENTO_EFF_PART;
        public static int INSERIMENTO_EFF_PART_STAY;
        public static int RESET_PARTIZIONE;
        public static int TEMPO_DI_USCITA_PARTIZIONE;
        public static int TEMPO_DI_INGRESSO_PARTIZIONE;
        public static int TEMPO_DI_PREAVVISO_PARTIZIONE;
        public static int RICHIESTA_STRAORDINARIO_PARTIZIONE;
        public static int CAMPANELLO_PARTIZIONE;
        public static int RICONOSCIMENTO_CODICE_UTENTE;
        public static int RICONOSCIMENTO_CHIAVE_VALIDA;
        public static int RICONOSCIMENTO_CODICE_SU_TASTIERA;
        public static int RICONOSCIMENTO_CHIAVE_SU_LETTORE;
        public static int RICONOSCIMENTO_CODICE_SU_PARTIZIONE;
        public static int RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE;
        public static int TELEFONATA_FALLITA;
        public static int TIMER;
        public static int SUPERTASTO;
        public static int SABOTAGGIO_CENTRALE_ANTIAPERTURA;
        public static int SABOTAGGIO_CENTRALE_ANTISTRAPPO;
        public static int GUASTO_FUSIBILE_ZONE;
        public static int GUASTO_FUSIBILE_IBUS;
        public static int BATTERIA_INEFF;
        public static int MANCANZA_RETE;
        public static int SABOTAGGIO_EXPANDER;
        public static int SABOTAGGIO_TASTIERA;
        public static int SABOTAGGIO_LETTORE;
        public static int SCOMPARSA_EXPANDER;
        public static int SCOMPARSA_TASTIERA;
        public static int SCOMPARSA_LETTORE;
        public static int OSCURAMENTO_RADIO;
        public static int BATTERIA_BASSA_ZONA_WIRELESS;
        public static int SCOMPARSA_ZONA_WIRELESS;
        public static int RICONOSCIMENTO;
        public static int CODICE_FALSO;
        public static int CHIAVE_FALSA;
        public static int GUASTO_LINEA_TELEFONICA;
        public static int EVENTO_TEST_PERIODICO;
        public static int PERDITA_DATARIO;
        public static int LOGGER_70;
        public static int TELEFONATA_OK;
        public static int INGRESSO_IN_PROGRAMMAZIONE;
        public static int TELEFONATA_IN_CORSO;
        public static int MALFUNZIONAMENTO_USCITA;
        public static int TEMPOREALE_ZONA;
        public static int FORZATURA_PARTIZIONE;
        public static int TERMOSTATO_TASTIERA;
        public static int SCENARIO;
        public static int SABOTAGGIO_SIRENA;
        public static int SCOMPARSA_SIRENA;

        public static int DISARM_AREA;
        public static int SABOTAGGIO_VIDEO;
        public static int SCOMPARSA_VIDEO;

        /* Same values in PARTITION_EVENT_t type, to be intended as 'partition event class' */
        public static int IDX_ALLARME_ZONA;
        public static int IDX_SABOTAGGIO_TERMINALE;
        public static int IDX_ALLARME_PARTIZIONE_INS_TOTALE;
        public static int IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE;
        public static int IDX_SABOTAGGIO_PARTIZIONE;
        public static int IDX_ESCLUSIONE_ZONA;
        public static int IDX_PARTIZIONE_NON_PRONTA_INS;
        public static int IDX_RICHIESTA_INS_PARTIZIONE;
        public static int IDX_RICHIESTA_INS_PARTIZIONE_STAY;
        public static int IDX_INSERIMENTO_EFF_PART;
        public static int IDX_INSERIMENTO_EFF_PART_STAY;
        public static int IDX_RESET_PARTIZIONE;
        public static int IDX_TEMPO_DI_USCITA_PARTIZIONE;
        public static int IDX_TEMPO_DI_INGRESSO_PARTIZIONE;
        public static int IDX_TEMPO_DI_PREAVVISO_PARTIZIONE;
        public static int IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE;
        public static int IDX_CAMPANELLO_PARTIZIONE;
        public static int IDX_RICONOSCIMENTO_CODICE_UTENTE;
        public static int IDX_RICONOSCIMENTO_CHIAVE_VALIDA;
        public static int IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA;
        public static int IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE;
        public static int IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE;
        public static int IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE;
        public static int IDX_TELEFONATA_FALLITA;
        public static int IDX_TIMER;
        public static int IDX_SUPERTASTO;
        public static int IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA;
        public static int IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO;
        public static int IDX_GUASTO_FUSIBILE_ZONE;
        public static int IDX_GUASTO_FUSIBILE_IBUS;
        public static int IDX_BATTERIA_INEFF;
        public static int IDX_MANCANZA_RETE;
        public static int IDX_SABOTAGGIO_EXPANDER;
        public static int IDX_SABOTAGGIO_TASTIERA;
        public static int IDX_SABOTAGGIO_LETTORE;
        public static int IDX_SCOMPARSA_EXPANDER;
        public static int IDX_SCOMPARSA_TASTIERA;
        public static int IDX_SCOMPARSA_LETTORE;
        public static int IDX_OSCURAMENTO_RADIO;
        public static int IDX_BATTERIA_BASSA_ZONA_WIRELESS;
        public static int IDX_SCOMPARSA_ZONA_WIRELESS;
        public static int IDX_RICONOSCIMENTO;
        public static int IDX_CODICE_FALSO;
        public static int IDX_CHIAVE_FALSA;
        public static int IDX_GUASTO_LINEA_TELEFONICA;
        public static int IDX_EVENTO_TEST_PERIODICO;
        public static int IDX_PERDITA_DATARIO;
        public static int IDX_LOGGER_70;
        public static int IDX_TELEFONATA_OK;
        public static int IDX_INGRESSO_IN_PROGRAMMAZIONE;
        public static int IDX_TELEFONATA_IN_CORSO;
        public static int IDX_MALFUNZIONAMENTO_USCITA;
        public static int IDX_TEMPOREALE_ZONE;
        public static int IDX_FORZINS_PARTIZIONE;
        public static int IDX_TERMOSTATO_TASTIERA;
        public static int IDX_SCENARIO;
        public static int IDX_SABOTAGGIO_SIRENA;
        public static int IDX_SCOMPARSA_SIRENA;
        /// <summary>
        /// From here on, plain and IDX_ fields are interleaved rather than kept in two blocks, so
        /// search by both names to find a pair.
        /// </summary>
        public static int MANCATO_INS_AREA;
        public static int PROGRAMMABILE;
        public static int SAB_SL_BUS;
        public static int SCO_SL_BUS;
        public static int GUASTO_GSM;
        public static int FALLITO_SMS;
        public static int CREDITO_SCARSO;
        public static int IDX_CREDITO_SCARSO;
        public static int TEST_PERIODICI;
        public static int IDX_TEST_PERIODICI;
        public static int PANICO;
        public static int IDX_PANICO;

        public static int SABOTAGGIO_V_MONITOR;
        public static int IDX_SABOTAGGIO_V_MONITOR;
        public static int SCOMPARSA_V_MONITOR;
        public static int IDX_SCOMPARSA_V_MONITOR;
        public static int IDX_MANCATO_INS_AREA;
        public static int IDX_PROGRAMMABILE;
        public static int IDX_SAB_SL_BUS;
        public static int IDX_SCO_SL_BUS;
        public static int IDX_GUASTO_GSM;
        public static int IDX_FALLITO_SMS;
        /// <summary>
        /// IDX_CONN_GPRS_PERSA has no counterpart without the IDX_ prefix here, and neither does
        /// IDX_MISCELANNEA below.
        /// </summary>
        public static int IDX_CONN_GPRS_PERSA;

        public static int IDX_DISARM_AREA;
        public static int IDX_SABOTAGGIO_VIDEO;
        public static int IDX_SCOMPARSA_VIDEO;
        public static int IDX_MISCELANNEA;

        /***fine degli eventi 500***/
        /*indirizzi dei dispositivi,come DEV_TYPE1 non necessita di essere 8bit, 0=ricevitore talmenex,
        1=ripetitore;2=pir biofly;3=espansione a 8 ingressi;4=telecomando bidirezionale;5=sirena smarty,
        6=tastiera tt2, 7=sirena talmenex,per definire il tipo di dispositivo -COLLEGATO via bus- che invia
        un evento*/
        public const byte TYPE_RECEIVER = (byte)0;
public const byte TYPE_REPEATER = (byte)1;
public const byte TYPE_PIR = (byte)2;
public const byte TYPE_INPUT_MODULE = (byte)3;
public const byte TYPE_KEYFOB = (byte)4;
public const byte TYPE_SOUNDER_SMARTY = (byte)5;
public const byte TYPE_KEYPAD = (byte)6;
public const byte TYPE_SOUNDER = (byte)7;
/// <summary>
/// After TYPE_SOUNDER (7) the codes continue from 8 to 13 without gaps, then jump to 19 and 25.
/// </summary>
public const byte TYPE_SMOKE_DETECTOR = (byte)8;
public const byte TYPE_PIR_CURTAIN = (byte)9; /* Type defined in the dimmer file*/
public const byte TYPE_SMALL_REED = (byte)10; /* Type defined in the dimmer file*/
public const byte TYPE_PIR_XDT200 = (byte)11;
public const byte TYPE_PIR_OTT100 = (byte)12;
public const byte TYPE_PIR_XIR200 = (byte)13;
/// <summary>
/// 19 is TYPE_INPUT_MODULE (3) plus 16, and TYPE_PIR_CURTAIN_500 (25) is TYPE_PIR_CURTAIN (9) plus
/// 16. This is the same offset the TERMINALI_TIPO summary gives for its flag, and 19 also equals
/// TERMINALI_TIPO.MC300_MICRO_SLINK_WIRELESS.
/// </summary>
public const byte TYPE_INPUT_MODULE_MC300 = (byte)19;
public const byte TYPE_PIR_CURTAIN_500 = (byte)25;
        /// <summary>
        /// A static array that stays null until assigned, so reading IndirizzoRicevitore[RX0]
        /// before then throws NullReferenceException; RX0 (0) picks its first element.
        /// </summary>
        public static Byte[] IndirizzoRicevitore;
/*opzioni del punto in esame dell'evento; se bit0=0->non scrivere in logger, bit0=1-> scrivi in logger
  in TAPPO ci sarà la necessità di differenziare le tappe a seconda del tipo di destinatario del messaggio:
  privato o centro dati tutori, perciò bit1=0->messaggio di indirizzo per il privato, bit1=1->miessaggio
  di indirizzo per il cdt, bit2=1 segnalazione che inviamo messaggio di indirizzo in caso di allarme
  silenzioso, bit3=1 silenziosa,bit4=1 reset code telefoniche*/
        /*[0]-azione in LOGGER
          [1]-messaggio di indirizzo
          [2]-messaggio fds.
          [3]-prioritario
          [4]-forzagsm
          [5]-periodico*/
        public static int CMD_INIZIO_PRG_IND_PROXI;
        public static int CMD_FINE_PRG_IND_PROXI;
        /// <summary>
        /// These ten EVENTO_ bytes start at 0 like the other static fields, and nothing here keeps
        /// them distinct from one another until they are assigned.
        /// </summary>
        public static byte EVENTO_COMBINATORE_AUTOMATICO;
        public static byte EVENTO_COMBINATORE_MESSAGGIO_DI_INDIRIZZO;
        public static byte EVENTO_COMBINATORE_MESSAGGIO_ATTIVAZIONE_LOCALE;
        public static byte EVENTO_COMBINATORE_MESSAGGIO_RIPRISTINO_LOCALE;
        public static byte EVENTO_OPT_LOGGABLE_ON;
        public static byte EVENTO_OPT_LOGGABLE_OFF;
        public static byte EVENTO_OPT_EVENTO_PERIODICO;
        public static byte EVENTO_OPT_SILENZIOSO;
        public static byte EVENTO_OPT_RESET_CODA_TELEFONICA;
        public static byte EVENTO_PRIORITARIO;
        /***** DA M84 a IP1000 FINE*****/
        /***** DA IP1000 INIZIO*****/
/*INIZIO Eventi relativi a monitoring*/
        private byte LOG_ALLARME_ZONA;
        private byte LOG_SABOTAGGIO_TERMINALE;
        private byte LOG_AREA_INSERITA_AWAY;
        private byte LOG_AREA_INSERITA_STAY;
        private byte LOG_SABOTAGGIO_AREA;
        private byte LOG_ESCLUSIONE_ZONA;
        private byte LOG_AREA_NON_PRONTA;
        private byte LOG_RICH_INS_AREA;
        private byte LOG_RICH_INS_AREA_STAY;
        private byte LOG_INS_EFFET_PART;
        private byte LOG_INS_EFFET_PART_STAY;
        private byte LOG_RESET_ALL_PART;
        private byte LOG_TEMPO_USC_PART;
        private byte LOG_TEMPO_ING_PART;
        private byte LOG_TEMPO_PER_PART;
        private byte LOG_STRAORD_SU_PART;
        private byte LOG_CAMPANELLO_SU_PART;
        private byte LOG_CODICE_RICO;
        private byte LOG_CHIAVE_RICO;
        private byte LOG_RIC_COD_SU_TAST;
        private byte LOG_RIC_CHI_SU_INS;
        private byte LOG_RIC_COD_SU_PART;
        private byte LOG_RIC_CHI_SU_PART;
        private byte LOG_TEL_FALLITA;
        private byte LOG_INTERV_TIMER;
        private byte LOG_SUPERT;
        private byte LOG_SAB_ANTIAPERTURA;
        private byte LOG_SAB_ANTISTRAPPO;
        private byte LOG_FUS_ZONE_INTERROTTO;
        private byte LOG_FUS_IBUS_INTERROTTO;
        private byte LOG_BATTERIA_BASSA;
        private byte LOG_RETE_MANCANTE;
        private byte LOG_SAB_EXP;
        private byte LOG_SAB_TAST;
        private byte LOG_SAB_LETTORE;
        private byte LOG_SCOMP_EXP;
        private byte LOG_SCOMP_TAST;
        private byte LOG_SCOMP_LETT;
        private byte LOG_OSCURAMENTO_RADIO;
        private byte LOG_BATT_BASSA_ZONA_RADIO;
        private byte LOG_SCOMP_ZONA_RADIO;
        private byte LOG_RIC_COD_INST;
        private byte LOG_COD_ERRATO;
        private byte LOG_CHIAVE_FALSA;
        private byte LOG_SCOMP_LINEA_TEL;
        private byte LOG_TEST_PERIODICO;
        private byte LOG_RESET_DELLA_CENTRALE;
        private byte LOG_LOG_70_PERCENTO;
        private byte LOG_TELEFONATA_OK;
        private byte LOG_ING_IN_PROG;
        private byte LOG_TEL_IN_CORSO;
        private byte LOG_MALF_USCITA;
        private byte LOG_TEMPO_REALE_ZONA;
        private byte LOG_INS_FORZ_PART;
        private byte LOG_TERM_SU_TAST;
        private byte LOG_SCEN_ATTIVATO;
        private byte LOG_SAB_SIRENA;
        private byte LOG_SCOMP_SIRENA;
        private byte LOG_MANCATO_INS_AREA;
        private byte LOG_EVENTO_PROG;

        private byte LOG_SAB_SL_BUS;
        private byte LOG_SCOMP_SL_BUS;
        private byte LOG_GUASTO_GSM;
        private byte LOG_FALLITO_SMS;
        private byte LOG_CREDITO_SCARSO;
        private byte LOG_PANICO_1;
        private byte LOG_PERIODIC_TEST_1;
        private byte LOG_SAB_V_MONITOR;
        private byte LOG_SCOMPARSA_V_MONITOR;


/***** DA M84, E200, IP1000 INIZIO e da M400 se ha Exp BS200 A0.18.I *****/
        private byte LOG_CAMBIO_DATA_ORA;
/*INIZIO Eventi relativi ad alimentatore*/
        private byte LOG_RES_INTERNA_BATT;
        private byte LOG_SHORT_CIRCUIT_BATT;
        private byte LOG_DISCONNECTED_BATT;
        private byte LOG_POWER_OVERLOAD;
        private byte LOG_POWER_OVER_HEATED;
        private byte LOG_GND_FAULT;
        private byte LOG_OVERVOLTAGE_1;
        private byte LOG_OVERVOLTAGE_2;
        private byte LOG_OVERVOLTAGE_3;
        private byte LOG_OVERVOLTAGE_BUS;
        private byte LOG_UNDERVOLTAGE_1;
        private byte LOG_UNDERVOLTAGE_2;
        private byte LOG_UNDERVOLTAGE_3;
        private byte LOG_UNDERVOLTAGE_BUS;
        private byte LOG_SHORT_CIRCUIT_1;
        private byte LOG_SHORT_CIRCUIT_2;
        private byte LOG_SHORT_CIRCUIT_3;
        private byte LOG_SHORT_CIRCUIT_BUS;
        private byte LOG_OVERLOAD_1;
        private byte LOG_OVERLOAD_2;
        private byte LOG_OVERLOAD_3;
        private byte LOG_OVERLOAD_BUS;
        private byte LOG_NO_COM_ALIMENTATORE;
/*FINE Eventi relativi ad alimentatore*/
        private byte LOG_CHIAMATA_SU_NUM_1;
        private byte LOG_CHIAMATA_SU_NUM_15;
        private byte LOG_SYNC_DATI;
        private byte LOG_CONN_IP_PERSA;
        private byte LOG_CONN_GPRS_PERSA;
        /// <summary>
        /// Twenty numbered LOG_LIBERO_ fields, 1 to 20, each starting at 0 on every instance.
        /// </summary>
        private byte LOG_LIBERO_1;
        private byte LOG_LIBERO_2;
        private byte LOG_LIBERO_3;
        private byte LOG_LIBERO_4;
        private byte LOG_LIBERO_5;
        private byte LOG_LIBERO_6;
        private byte LOG_LIBERO_7;
        private byte LOG_LIBERO_8;
        private byte LOG_LIBERO_9;
        private byte LOG_LIBERO_10;
        private byte LOG_LIBERO_11;
        private byte LOG_LIBERO_12;
        private byte LOG_LIBERO_13;
        private byte LOG_LIBERO_14;
        private byte LOG_LIBERO_15;
        private byte LOG_LIBERO_16;
        private byte LOG_LIBERO_17;
        private byte LOG_LIBERO_18;
        private byte LOG_LIBERO_19;
        private byte LOG_LIBERO_20;
/***** DA M84, E200, IP1000 FINE e da M400 se ha Exp BS200 A0.18.I *****/

        private byte LOG_DIS_AREA;

        private byte LOG_SAB_SENS_VIDEO;
        private byte LOG_SCOMPARSA_SENS_VIDEO;
/***************** DA Axo to Axo + ONVIF ***********/
        private byte LOG_ALL_ONVIF_1;
        private byte LOG_ALL_ONVIF_2;
        private byte LOG_ALL_ONVIF_3;
        private byte LOG_ALL_ONVIF_4;
        private byte LOG_ALL_ONVIF_5;




        /// <summary>
        /// Six category values, 0 to 5, with CAT_MISC (5) as the last.
        /// </summary>
        public const byte CAT_ALLARMI = (byte)0;
        public const byte CAT_INSERIMENTI = (byte)1;
        public const byte CAT_ESC_CANC = (byte)2;
        public const byte CAT_GUASTI = (byte)3;
        public const byte CAT_AUT = (byte)4;
        public const byte CAT_MISC = (byte)5;

        /* Device argument of read_d_d/write_d_d: IDLE reads the panel's pointers, PROG_INST its
           programming (the same 0 and 0xFF the other readers pass). */
        public const byte IDLE = 0;
        /// <summary>
        /// 0xFF is 255, the same byte as EEPROM and PORTA_NON_DEFINITA, and IDLE (0) equals RAM.
        /// These device arguments therefore overlap the memory selectors in value.
        /// </summary>
        public const byte PROG_INST = 0xFF;
        public const byte PORTA_NON_DEFINITA = 0xFF;
        /// <summary>
        /// An int rather than a byte because 0xFFFF (65535) exceeds 255; cast to byte it would
        /// become 0xFF, the PROG_INST value.
        /// </summary>
        public const int PROGRAMMAZIONE_GLOB = 0xFFFF;
        /// <summary>
        /// An independent flag, like ISVALROTRA, ISVALROTRASOFTWARE and AUTH_GALVARIO. Nothing here
        /// keeps these flags exclusive, so several can be true at once.
        /// </summary>
        public static bool ISGUARDALSOFTWARE = false;
        /// <summary>
        /// Length of one area / arming-mode description (the blocks in Map are 16 per item).
        /// </summary>
        public const int MAX_NUM_DESCRIZIONI_AREE = 16;
        /// <summary>
        /// The same 16 as MAX_NUM_DESCRIZIONI_AREE. At 16 per item, the item at index 2 begins 2 *
        /// 16 = 32 positions in.
        /// </summary>
        public const int MAX_NUM_DESCRIZIONI_MOD_INS = 16;
        /* Offsets inside one partition record of MAX_NUM_DATI_PARTIZIONI bytes, in the order ScriviPartizioni writes them */
        public const int PART_POS_USCITA = 0;
        public const int PART_POS_IST_ING = 1;
        public const int PART_POS_IST_ING2 = 2;
        public const int PART_POS_PRE_ALLARME = 3;
        public const int PART_POS_TEMPO_AND = 4;
        public const int PART_POS_RONDA = 5;
        public const int PART_POS_TIMER_AUTOINSERIMENTO = 6;
        public const int PART_OPZIONI = 7;
        /* Receiver index (IndirizzoRicevitore[RX0]) and offsets in a receiver's device record (PreparaBuffer_BufferDispositivi) */
        public const byte RX0 = 0;
        /// <summary>
        /// P_TIPO lies at 3 and P_T1 to P_T3 are consecutive at 56 to 58. P_PROGRESSIVO at 64 needs
        /// the receiver's device record to be at least 65 bytes long.
        /// </summary>
        public const int P_TIPO = 3;
        public const int P_T1 = 56;
        public const int P_T2 = 57;
        public const int P_T3 = 58;
        public const int P_PROGRESSIVO = 64;
        /// <summary>
        /// Device code of a wireless receiver on the bus (the 254 the receiver reads pass).
        /// </summary>
        public enum DEVICE_PERIFERICA : byte { MODBUSMASTER = 254 }
        /// <summary>
        /// Device kind TrovaDeviceCorrispondente reports for a slot; 2 is the wireless one (AggiungiDispositivoInConf tests the same 2).
        /// </summary>
        public enum TIPO_DEVICE { Wireless = 2 }
        /// <summary>
        /// Type byte of a receiver's device record (P_TIPO): the product code that opens the device's
        /// code, which the enrollment writes there (GetProdottoWireless: 10 MC200, 3 MC300, 6 keypad,
        /// 5 and 7 sirens); each case of LeggiDispositiviRicevitore reads what AggiornaDispositivoInConf
        /// writes for its code. A *_SLINK_WIRELESS type is the *_RADIO one with the flag 16 that the QR
        /// enrollment sets (type 3 is always stored as 19; TAG_2T is 13 with it).
        /// </summary>
        public enum TERMINALI_TIPO : byte
        {
            /// <summary>
            /// The radio type is recovered from a flagged one by subtracting 16:
            /// MC200_SLINK_WIRELESS gives 26 − 16 = 10, which is MC200_RADIO. A byte with no
            /// member, such as 14, still casts to TERMINALI_TIPO, but Enum.IsDefined returns false
            /// for it.
            /// </summary>
            SENSORE_RADIO = 2, SIRENA_RADIO = 5, TASTIERA_RADIO = 6, SIRENA_ESTERNA_RADIO = 7, PIR_RADIO = 8, MC100_RADIO = 9,
            MC200_RADIO = 10, IR_CAM_RADIO = 11, ROLLER_SHUTTER_RADIO = 12, TELECOMANDO_4T = 13,
            SENSORE_SLINK_WIRELESS = 18, MC300_MICRO_SLINK_WIRELESS = 19, SIRENA_SLINK_WIRELESS = 21, TASTIERA_SLINK_WIRELESS = 22,
            SIRENA_ESTERNA_SLINK_WIRELESS = 23, PIR_SLINK_WIRELESS = 24, MC100_SLINK_WIRELESS = 25, MC200_SLINK_WIRELESS = 26,
            IR_CAM_SLINK_WIRELESS = 27, ROLLER_SHUTTER_SLINK_WIRELESS = 28, TAG_2T = 29
        }

    }
}
