/*
 * Holds the connected panel's sizes as public static fields, so the whole process shares one set
 * of values, which belong to whichever panel was set up last. Fields without an initialiser stay
 * 0, the default of an int, until the model's initialiser assigns them, so a table sized from them
 * before that comes out empty. Nothing here resets them, so reading a panel of another model
 * relies on its initialiser overwriting each one.
 */
namespace TelleVia
{
    /// <summary>
    /// Sizes of the connected panel, set per model and firmware by TalmenexPrime.InizializzaVariabili_*.
    /// </summary>
    public static class Constants
    {
        public static int MAX_NUM_BILANCIAMENTO;
        public static int MAX_NUM_CHIAVI;
        public static int MAX_NUM_CIFRE_TELEFONO;
        public static int MAX_NUM_CODICI;
        public static int MAX_NUM_CODICI_PER_PIN;
        public static int MAX_NUM_COLONNE;
        public static int MAX_NUM_DATI_CHIAVI;
        public static int MAX_NUM_DATI_CHIAVI_CRIPT;
        public static int MAX_NUM_DATI_CODICI;
        public static int MAX_NUM_DATI_EVENTI;
        public static int MAX_NUM_DATI_ICONA;
        public static int MAX_NUM_DATI_LOGGER;
        public static int MAX_NUM_DATI_MODI_INS;
        public static int MAX_NUM_DATI_PARTIZIONI;
        public static int MAX_NUM_DATI_PATTERN;
        public static int MAX_NUM_DATI_PROXI;
        public static int MAX_NUM_DATI_TAPPARELLA;
        public static int MAX_NUM_DATI_TASTIERE;
        public static int MAX_NUM_DATI_TELEFONO;
        /// <summary>
        /// Bytes of one logical terminal's programming: LeggiTerminaliLogici reads
        /// MAX_NUM_TERMINALI_LOGICI times this many, so 8 terminals of 12 bytes each gives a
        /// 96-byte read, and either one still at 0 asks for a read of 0 bytes.
        /// </summary>
        public static int MAX_NUM_DATI_TERMINALI;
        public static int MAX_NUM_DATI_TERMOSTATO;
        public static int MAX_NUM_DATI_TIMERS;
        public static int MAX_NUM_DATI_ZONE;
        public static int MAX_NUM_DAYSOFWEEK;
        public static int MAX_NUM_EVENTI;
        public static int MAX_NUM_EVENTI_LIBERI;
        public static int MAX_NUM_EV_MISCELANNEA;
        public static int MAX_NUM_EXCEPTIONS;
        public static int MAX_NUM_EXPANDER;
        public static int MAX_NUM_F_TASTIERE;
        public static int MAX_NUM_ICONE;
        public static int MAX_NUM_INTESTAZIONI_MESSAGGI;
        public static int MAX_NUM_INT_EVENTI;
        public static int MAX_NUM_LOGGER;
        public static int MAX_NUM_MACRO;
        public static int MAX_NUM_MASK_USCITE;
        public static int MAX_NUM_MESSAGGI;
        public static int MAX_NUM_PARTIZIONI;
        public static int MAX_NUM_PROGRAMMABILE;
        public static int MAX_NUM_PROXI;
        public static int MAX_NUM_RADIO_KEYS;
        public static int MAX_NUM_RIGHE;
        public static int MAX_NUM_SCENARI;
        public static int MAX_NUM_SENSORIVIDEO;
        public static int MAX_NUM_SENSORI_RICEVITORE;
        public static int MAX_NUM_SIRENE;
        public static int MAX_NUM_SMARTLINK;
        public static int MAX_NUM_SOGLIE;
        public static int MAX_NUM_SONDATERMICA;
        public static int MAX_NUM_STATI_BILANCIAMENTO;
        public static int MAX_NUM_TAPPARELLA;
        public static int MAX_NUM_TASTIERE;
        public static int MAX_NUM_TELEFONO;
        public static int MAX_NUM_TERMINALI;
        public static int MAX_NUM_TERMINALI_COMMERCIALI;
        public static int MAX_NUM_TERMINALI_FISICI;
        /// <summary>
        /// Count of logical terminals, the other factor of that read; the physical and commercial
        /// counts beside it are separate fields and do not enter it.
        /// </summary>
        public static int MAX_NUM_TERMINALI_LOGICI;
        public static int MAX_NUM_TIMERS;
        public static int MAX_NUM_TIPI_INSERIMENTO;
        public static int MAX_NUM_TIPI_TELEFONICI;
        public static int MAX_NUM_TIPI_ZONE;
        public static int MAX_NUM_USCITE_FISSE;
        public static int MAX_NUM_ZONE;
        public static int MAX_NUM_ZONE_DOUBLING;
        public static int MAX_TASTI_FUNZIONE;
        public static int MAX_TASTI_GENERICI;
        public static int MESS_BASE;
        public static int MESS_BASE2;
        public static int MESS_CASELLAVOCALE;
        public static int MESS_CHIAVI;
        public static int MESS_CODICI;
        public static int MESS_EVENTO;
        public static int MESS_FREE1;
        public static int MESS_FREE2;
        public static int MESS_FREE3;
        public static int MESS_FREE4;
        public static int MESS_LIBERI;
        public static int MESS_LIBERI2;
        public static int MESS_MACRO;
        public static int MESS_MODIINS;
        public static int MESS_PARTIZIONI;
        public static int MESS_PROXI;
        public static int MESS_SUPERTASTI;
        public static int MESS_TASTIERE;
        public static int MESS_UTENTE;
        public static int MESS_ZONE;
        public static int N_BIT_SIRENE;
        public static int N_BIT_TERMINALI_MAX;
        public static int N_FLEX10R_MAX;
        public static int N_NEBBIOGENI_MAX;
        public static int N_SENSORI_BUS_MAX;
        public static int N_STAZ_ALIM_MAX;
        public static int PART_AUTORESET;
        public static int PART_RESET_TEL;
        public static int PART_SELF_ARM;
        public static int PROGRAM_MODE;
        public static int SIZE_DATA_FLASH;
        public static int SIZE_DISP_LETTORI;
        public static int SIZE_PERIF;
        public static int VALORE_CONV_ZD;

        // Read by the code but set by no model table: the widths the panel gives them.
        public static int MAX_NUM_NEXUS = 16;            // two mask bytes
        /// <summary>
        /// Like MAX_NUM_NEXUS, it starts at 16 rather than 0, so it has a value before any panel is
        /// set up; 16 items take 16 / 8 = 2 mask bytes, one bit each.
        /// </summary>
        public static int MAX_NUM_VIDEO = 16;            // two mask bytes
        public static int MAX_NUM_PROGRAMMABILE_EVENTI = 60;
        public static int N_EVENTI_PANICO = 15;          // the 15 panic events of the logger
        public static int N_EV_PERIODICI = 4;
    }
}
