/*
 * Builds a client for a device reached through a Comm connection, and at construction sets
 * process-wide limits to match that device. The constructor creates the Comm from its arguments
 * with the fixed user "admin". It then opens a connection, asks the device for its info, closes
 * the connection and keeps the reported firmware string. Next it passes the reported model and
 * firmware to InizializzaVariabili, which picks a routine from the model and, for the PR models,
 * from the first firmware character. That routine writes static Constants fields, so the most
 * recently constructed instance decides the values that every other instance and caller reads.
 */
using System;

namespace TelleVia
{
    public partial class TalmenexPrime
    {

        /// <summary>
        /// Private and read only when the constructor builds mycomm; the user name paired with it
        /// is the literal "admin", not a property.
        /// </summary>
        private String Password { get; set; }
        /// <summary>
        /// Passed to Comm as its int value, so renumbering or reordering ConnectionType changes the
        /// number Comm receives.
        /// </summary>
        public ConnectionType ConnType { get; set; }
        public String IP { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// Set from the firmware string the device reports during construction; its first character
        /// decided which limit table InizializzaVariabili applied.
        /// </summary>
        public String PanelFW { get; set; }


        /// <summary>
        /// Static ints shared by every instance and caller; as static fields they start at 0, and
        /// the initialization routines in this file write to Constants rather than to these.
        /// </summary>
        public static int MAX_LENGHT_DESCRIZIONI_AREE;
        public static int MAX_LENGHT_DESCRIZIONI_ZONE;
        public static int MAX_LENGHT_DESCRIZIONI_USCITE;
        public static int MAX_LENGHT_DESCRIZIONI_CODICI;
        public static int MAX_LENGHT_DESCRIZIONI_PROXI;
        public static int MAX_LENGHT_DESCRIZIONI_TASTIERE;
        public static int MAX_LENGHT_DESCRIZIONI_EXPANDER;
        public static int MAX_LENGHT_DESCRIZIONI_SIRENE;
        public static int MAX_LENGHT_DESCRIZIONI_SENSORIVIDEO;
        public static int MAX_LENGHT_DESCRIZIONI_CHIAVI;
        public static int MAX_LENGHT_DESCRIZIONI_NUMTEL;
        public static int MAX_LENGHT_STRUCT_CHIAVI_CRIPT;
        public static int MAX_LENGHT_DESCRIZIONI_SCENARI;
        public static int MAX_LENGHT_DESCRIZIONI_TIMERS;
        public static int MAX_LENGHT_DESCRIZIONI_SUPERKEYS;
        public static int MAX_LENGHT_DESCRIZIONI_EVPROG;
        public static int MAX_NUM_STRUCT_PATTERN;

        /// <summary>
        /// Per-category string arrays; the constructor does not allocate them, so they are null
        /// after construction until some member assigns them.
        /// </summary>
        String[] _zone;
        String[] _aree;
        String[] _codici;
        String[] _chiavi;
        String[] _telefono;
        String[] _tastiere;
        String[] _sirene;
        String[] _modins;
        String[] _proxi;
        String[] _expander;
        String[] _superkeys;
        String[] _timers;
        String[] _eventiprogrammabili;
        String[] _eventipanico;
        String[] _eventiperiodici;
        String[] _eventi;

        /// <summary>
        /// Reply of the Panel_Info query made in the constructor; its modelEnum and firmwareVer
        /// drive InizializzaVariabili and PanelFW.
        /// </summary>
        PanelInfo info;

        /// <summary>
        /// Created once in the constructor and public, so callers and this object share the same
        /// Comm instance.
        /// </summary>
        public Comm mycomm;


        /// <summary>
        /// Does network I/O inside the constructor. A failed open or a KO info reply surfaces as a
        /// plain Exception whose message is the error description, and no object is returned. On
        /// success the connection is closed again before limits are set, so the new object is left
        /// disconnected.
        /// </summary>
        public TalmenexPrime(String password, ConnectionType connType, String ipAddress, int port)
        {

            Password = password;
            ConnType = connType;
            IP = ipAddress;
            Port = port;

            // The Comm receives the connection type as int, the literal user "admin", and the
            // stored password, address and port, in that order.
            mycomm = new Comm((int)connType, "admin", Password, IP, Port);

            // The 3 is passed to OpenConnection unchanged; only a Result.OK outcome goes on to the
            // info query.
            Outcome outcome = OpenConnection(3);
            if (outcome.result == Result.OK)
            {
                //richiedo informazioni modello e firmware per l'inizializzazione delle variabili
                info = Panel_Info(false);
                // Only KO aborts here; any other result falls through and info is used as
                // returned. The connection is closed before throwing because the throw skips the
                // CloseConnection further down.
                if (info.outcome.result == Result.KO)
                {
                    CloseConnection();
                    throw new Exception(info.outcome.error.errorDescription.ToString());
                }
            }
            else
            {
                // On a failed open, CloseConnection is not called; the message is the outcome's
                // errorDescription turned into text.
                throw new Exception(outcome.error.errorDescription.ToString());
            }
            // Reached only after a successful open and a non-KO info reply, so every construction
            // that returns ends with the connection closed.
            CloseConnection();

            PanelFW = info.firmwareVer;

            //inizializzo variabili sulla base della centrale collegata
            InizializzaVariabili(info.modelEnum, info.firmwareVer);
        }


        /// <summary>
        /// Dispatches in two levels: the model picks a family, then for PR models the first
        /// firmware character picks a table. Example: PR120 with a firmware string starting with
        /// '2' takes "2" and calls InizializzaVariabili_1_2, while one starting with '4' calls
        /// InizializzaVariabili_3. A first character outside 1 to 4, or a model other than the four
        /// PR values and SOL30, sets nothing and leaves Constants as they were. Public, so it can
        /// be called again to switch tables without reconnecting.
        /// </summary>
        public void InizializzaVariabili(Panels TipoCentrale, String Firmware)
        {

            if ((TipoCentrale == Panels.PR060) || (TipoCentrale == Panels.PR120) || (TipoCentrale == Panels.PR240) || (TipoCentrale == Panels.PR500))
            {

                // Substring(0, 1) needs at least one character: an empty Firmware throws
                // ArgumentOutOfRangeException and a null one throws NullReferenceException.
                switch (Firmware.Substring(0, 1))
                {

                    case "1":
                    case "2":
                        InizializzaVariabili_1_2(TipoCentrale, Firmware);
                        break;

                    case "3":
                    case "4":
                        InizializzaVariabili_3(TipoCentrale, Firmware);
                        break;
                }

            }
            else
            {
                // SOL30 gets its own routine, and this branch does not inspect the Firmware
                // string.
                if (TipoCentrale == Panels.SOL30)
                    InizializzaVariabili_SOL(TipoCentrale, Firmware);
            }

        }



        /// <summary>
        /// Writes the static Constants table used for firmware starting with 1 or 2. The three
        /// cases assign the same ninety fields, so switching between these models overwrites the
        /// whole previous table. A model without a case here leaves Constants unchanged. The tables
        /// differ only in a few counts, which the case comments list.
        /// </summary>
        internal void InizializzaVariabili_1_2(Panels TipoCentrale, String Firmware)
        {

            switch (TipoCentrale)
            {
                // Smallest of the three tables: MAX_NUM_PARTIZIONI 10, MAX_NUM_CODICI 50,
                // MAX_NUM_TASTIERE 10, MAX_NUM_PROXI 20, MAX_NUM_TERMINALI_COMMERCIALI 60 and
                // MAX_NUM_PROGRAMMABILE 30.
                case Panels.PR060:
                    Constants.MAX_NUM_MESSAGGI = 500;

                    Constants.SIZE_DATA_FLASH = 4325376;
                    Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                    Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                    Constants.MAX_NUM_MASK_USCITE = 31;
                    Constants.MAX_NUM_TIPI_ZONE = 12;
                    Constants.MAX_NUM_BILANCIAMENTO = 7;
                    Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                    // Both grid values are set on one line here; the other cases set them on
                    // separate lines with the same 16 and 20.
                    Constants.MAX_NUM_RIGHE = 16;  Constants.MAX_NUM_COLONNE = 20;
                    Constants.MAX_NUM_DATI_ICONA = 42;
                    Constants.MAX_NUM_ICONE = 80;
                    Constants.MAX_NUM_PARTIZIONI = 10;
                    Constants.MAX_NUM_DATI_PARTIZIONI = 10;
                    Constants.MAX_NUM_TIMERS = 20;
                    Constants.MAX_NUM_DATI_TIMERS = 180;
                    Constants.MAX_NUM_DATI_TERMINALI = 12;
                    Constants.MAX_NUM_DATI_ZONE = 11;
                    Constants.MAX_NUM_TELEFONO = 15;
                    Constants.MAX_NUM_DATI_TELEFONO = 34;
                    Constants.MAX_NUM_CIFRE_TELEFONO = 20;
                    Constants.MAX_NUM_EXCEPTIONS = 15;
                    Constants.MAX_NUM_DAYSOFWEEK = 7;
                    Constants.MAX_NUM_SCENARI = 30;
                    Constants.MAX_NUM_DATI_MODI_INS = 18;
                    Constants.MAX_NUM_MACRO = 38;
                    Constants.MAX_NUM_CHIAVI = 150;
                    Constants.MAX_NUM_DATI_CHIAVI = 22;
                    // MAX_NUM_CODICI and MAX_NUM_CODICI_PER_PIN are equal in every case: 50 here,
                    // 100 for PR120 and PR240.
                    Constants.MAX_NUM_CODICI = 50;
                    Constants.MAX_NUM_CODICI_PER_PIN = 50;
                    Constants.MAX_NUM_DATI_CODICI = 128;
                    Constants.MAX_TASTI_FUNZIONE = 12;
                    Constants.MAX_TASTI_GENERICI = 10;
                    Constants.MAX_NUM_SOGLIE = 5;
                    // MAX_NUM_TERMINALI, the _LOGICI and _FISICI counts, MAX_NUM_ZONE and
                    // MAX_NUM_ZONE_DOUBLING are 240 in all three cases. Only
                    // MAX_NUM_TERMINALI_COMMERCIALI changes with the model: 60, 120 and 240.
                    Constants.MAX_NUM_TERMINALI = 240;
                    Constants.MAX_NUM_USCITE_FISSE = 5;
                    Constants.MAX_NUM_TERMINALI_LOGICI = 240;
                    Constants.MAX_NUM_TERMINALI_FISICI = 240;
                    Constants.MAX_NUM_ZONE = 240;
                    Constants.MAX_NUM_ZONE_DOUBLING = 240;
                    Constants.MAX_NUM_TERMINALI_COMMERCIALI = 60;
                    Constants.VALORE_CONV_ZD = 500;
                    Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                    // MAX_NUM_EVENTI and MAX_NUM_LOGGER are both 4000 in every case, and
                    // MAX_NUM_DATI_EVENTI stays 32.
                    Constants.MAX_NUM_EVENTI = 4000;
                    Constants.MAX_NUM_EVENTI_LIBERI = 79;
                    Constants.MAX_NUM_DATI_EVENTI = 32;
                    Constants.MAX_NUM_TASTIERE = 10;
                    Constants.MAX_NUM_TAPPARELLA = 30;
                    Constants.MAX_NUM_SONDATERMICA = 15;
                    Constants.MAX_NUM_F_TASTIERE = 12;
                    Constants.MAX_NUM_DATI_TASTIERE = 65;
                    Constants.MAX_NUM_PROXI = 20;
                    Constants.MAX_NUM_DATI_PROXI = 20;
                    Constants.MAX_NUM_EXPANDER = 40;
                    Constants.MAX_NUM_SIRENE = 10;
                    Constants.MAX_NUM_SENSORIVIDEO = 4;
                    Constants.MAX_NUM_INT_EVENTI = 114;
                    Constants.MAX_NUM_LOGGER = 4000;
                    Constants.MAX_NUM_DATI_LOGGER = 9;
                    Constants.MAX_NUM_DATI_PATTERN = 7;
                    Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                    Constants.MAX_NUM_PROGRAMMABILE = 30;
                    // The MESS_ block, from MESS_LIBERI through MESS_LIBERI2, holds the same
                    // values in all three cases, so these counts do not change with the model in
                    // this firmware family.
                    Constants.MESS_LIBERI = 165;
                    Constants.MESS_MODIINS = 30;
                    Constants.MESS_MACRO = 37;
                    Constants.MESS_FREE1 = 8;
                    Constants.MESS_BASE = 25;
                    Constants.MESS_FREE2 = 5;
                    Constants.MESS_CASELLAVOCALE = 0;
                    Constants.MESS_ZONE = 100;
                    Constants.MESS_PARTIZIONI = 15;
                    Constants.MESS_CODICI = 10;
                    Constants.MESS_CHIAVI = 10;
                    Constants.MESS_TASTIERE = 5;
                    Constants.MESS_PROXI = 5;
                    Constants.MESS_SUPERTASTI = 3;
                    Constants.MESS_FREE3 = 7;
                    Constants.MESS_BASE2 = 0;
                    Constants.MESS_UTENTE = 0;
                    Constants.MESS_EVENTO = 65;
                    Constants.MESS_FREE4 = 8;
                    Constants.MESS_LIBERI2 = 15;
                    // PROGRAM_MODE and the three PART_ values are the same in every case, 1 and
                    // then 5, 6 and 7.
                    Constants.PROGRAM_MODE = 1;
                    Constants.PART_AUTORESET = 5;
                    Constants.PART_SELF_ARM = 6;
                    Constants.PART_RESET_TEL = 7;
                    Constants.MAX_NUM_SENSORI_RICEVITORE = 50;
                    Constants.MAX_NUM_SMARTLINK = 1;
                    Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                    Constants.MAX_NUM_EV_MISCELANNEA = 69;
                    break;
                // Differs from PR060 only in MAX_NUM_PARTIZIONI 20, MAX_NUM_CODICI and
                // MAX_NUM_CODICI_PER_PIN 100, MAX_NUM_TERMINALI_COMMERCIALI 120, MAX_NUM_TASTIERE
                // 15, MAX_NUM_PROXI 30 and MAX_NUM_PROGRAMMABILE 50.
                case Panels.PR120:
                    Constants.MAX_NUM_MESSAGGI = 500;

                    Constants.SIZE_DATA_FLASH = 4325376;
                    Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                    Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                    Constants.MAX_NUM_MASK_USCITE = 31;
                    Constants.MAX_NUM_TIPI_ZONE = 12;
                    Constants.MAX_NUM_BILANCIAMENTO = 7;
                    Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                    Constants.MAX_NUM_RIGHE = 16;
                    Constants.MAX_NUM_COLONNE = 20;
                    Constants.MAX_NUM_DATI_ICONA = 42;
                    Constants.MAX_NUM_ICONE = 80;
                    // Twice the PR060 value; PR240 sets 30, so this count steps by ten across the
                    // three models.
                    Constants.MAX_NUM_PARTIZIONI = 20;
                    Constants.MAX_NUM_DATI_PARTIZIONI = 10;
                    Constants.MAX_NUM_TIMERS = 20;
                    Constants.MAX_NUM_DATI_TIMERS = 180;
                    Constants.MAX_NUM_DATI_TERMINALI = 12;
                    Constants.MAX_NUM_DATI_ZONE = 11;
                    Constants.MAX_NUM_TELEFONO = 15;
                    Constants.MAX_NUM_DATI_TELEFONO = 34;
                    Constants.MAX_NUM_CIFRE_TELEFONO = 20;
                    Constants.MAX_NUM_EXCEPTIONS = 15;
                    Constants.MAX_NUM_DAYSOFWEEK = 7;
                    Constants.MAX_NUM_SCENARI = 30;
                    Constants.MAX_NUM_DATI_MODI_INS = 18;
                    Constants.MAX_NUM_MACRO = 38;
                    Constants.MAX_NUM_CHIAVI = 150;
                    Constants.MAX_NUM_DATI_CHIAVI = 22;
                    Constants.MAX_NUM_CODICI = 100;
                    Constants.MAX_NUM_CODICI_PER_PIN = 100;
                    Constants.MAX_NUM_DATI_CODICI = 128;
                    Constants.MAX_TASTI_FUNZIONE = 12;
                    Constants.MAX_TASTI_GENERICI = 10;
                    Constants.MAX_NUM_SOGLIE = 5;
                    Constants.MAX_NUM_TERMINALI = 240;
                    Constants.MAX_NUM_USCITE_FISSE = 5;
                    Constants.MAX_NUM_TERMINALI_LOGICI = 240;
                    Constants.MAX_NUM_TERMINALI_FISICI = 240;
                    Constants.MAX_NUM_ZONE = 240;
                    Constants.MAX_NUM_ZONE_DOUBLING = 240;
                    Constants.MAX_NUM_TERMINALI_COMMERCIALI = 120;
                    Constants.VALORE_CONV_ZD = 500;
                    Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                    Constants.MAX_NUM_EVENTI = 4000;
                    Constants.MAX_NUM_EVENTI_LIBERI = 79;
                    Constants.MAX_NUM_DATI_EVENTI = 32;
                    // MAX_NUM_TASTIERE is 15 from this model up, while MAX_NUM_F_TASTIERE and
                    // MAX_NUM_DATI_TASTIERE stay 12 and 65 in all cases.
                    Constants.MAX_NUM_TASTIERE = 15;
                    Constants.MAX_NUM_TAPPARELLA = 30;
                    Constants.MAX_NUM_SONDATERMICA = 15;
                    Constants.MAX_NUM_F_TASTIERE = 12;
                    Constants.MAX_NUM_DATI_TASTIERE = 65;
                    Constants.MAX_NUM_PROXI = 30;
                    Constants.MAX_NUM_DATI_PROXI = 20;
                    Constants.MAX_NUM_EXPANDER = 40;
                    Constants.MAX_NUM_SIRENE = 10;
                    Constants.MAX_NUM_SENSORIVIDEO = 4;
                    Constants.MAX_NUM_INT_EVENTI = 114;
                    Constants.MAX_NUM_LOGGER = 4000;
                    Constants.MAX_NUM_DATI_LOGGER = 9;
                    Constants.MAX_NUM_DATI_PATTERN = 7;
                    Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                    Constants.MAX_NUM_PROGRAMMABILE = 50;
                    Constants.MESS_LIBERI = 165;
                    Constants.MESS_MODIINS = 30;
                    Constants.MESS_MACRO = 37;
                    Constants.MESS_FREE1 = 8;
                    Constants.MESS_BASE = 25;
                    Constants.MESS_FREE2 = 5;
                    Constants.MESS_CASELLAVOCALE = 0;
                    Constants.MESS_ZONE = 100;
                    Constants.MESS_PARTIZIONI = 15;
                    Constants.MESS_CODICI = 10;
                    Constants.MESS_CHIAVI = 10;
                    Constants.MESS_TASTIERE = 5;
                    Constants.MESS_PROXI = 5;
                    Constants.MESS_SUPERTASTI = 3;
                    Constants.MESS_FREE3 = 7;
                    Constants.MESS_BASE2 = 0;
                    Constants.MESS_UTENTE = 0;
                    Constants.MESS_EVENTO = 65;
                    Constants.MESS_FREE4 = 8;
                    Constants.MESS_LIBERI2 = 15;
                    Constants.PROGRAM_MODE = 1;
                    Constants.PART_AUTORESET = 5;
                    Constants.PART_SELF_ARM = 6;
                    Constants.PART_RESET_TEL = 7;
                    Constants.MAX_NUM_SENSORI_RICEVITORE = 50;
                    Constants.MAX_NUM_SMARTLINK = 1;
                    Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                    Constants.MAX_NUM_EV_MISCELANNEA = 69;
                    break;

                // Differs from PR120 in MAX_NUM_PARTIZIONI 30, MAX_NUM_TIMERS 40, MAX_NUM_SCENARI
                // 50, MAX_NUM_TERMINALI_COMMERCIALI 240 and MAX_NUM_PROGRAMMABILE 60; every other
                // assignment matches.
                case Panels.PR240:
                    Constants.MAX_NUM_MESSAGGI = 500;

                    Constants.SIZE_DATA_FLASH = 4325376;
                    Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                    Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                    Constants.MAX_NUM_MASK_USCITE = 31;
                    Constants.MAX_NUM_TIPI_ZONE = 12;
                    Constants.MAX_NUM_BILANCIAMENTO = 7;
                    Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                    Constants.MAX_NUM_RIGHE = 16;
                    Constants.MAX_NUM_COLONNE = 20;
                    Constants.MAX_NUM_DATI_ICONA = 42;
                    Constants.MAX_NUM_ICONE = 80;
                    Constants.MAX_NUM_PARTIZIONI = 30;
                    Constants.MAX_NUM_DATI_PARTIZIONI = 10;
                    // MAX_NUM_TIMERS is raised only for this model, while MAX_NUM_DATI_TIMERS
                    // stays 180 as in the others.
                    Constants.MAX_NUM_TIMERS = 40;
                    Constants.MAX_NUM_DATI_TIMERS = 180;
                    Constants.MAX_NUM_DATI_TERMINALI = 12;
                    Constants.MAX_NUM_DATI_ZONE = 11;
                    Constants.MAX_NUM_TELEFONO = 15;
                    Constants.MAX_NUM_DATI_TELEFONO = 34;
                    Constants.MAX_NUM_CIFRE_TELEFONO = 20;
                    Constants.MAX_NUM_EXCEPTIONS = 15;
                    Constants.MAX_NUM_DAYSOFWEEK = 7;
                    // MAX_NUM_SCENARI goes from 30 to 50 only here; MAX_NUM_MACRO remains 38 in
                    // every case.
                    Constants.MAX_NUM_SCENARI = 50;
                    Constants.MAX_NUM_DATI_MODI_INS = 18;
                    Constants.MAX_NUM_MACRO = 38;
                    Constants.MAX_NUM_CHIAVI = 150;
                    Constants.MAX_NUM_DATI_CHIAVI = 22;
                    Constants.MAX_NUM_CODICI = 100;
                    Constants.MAX_NUM_CODICI_PER_PIN = 100;
                    Constants.MAX_NUM_DATI_CODICI = 128;
                    Constants.MAX_TASTI_FUNZIONE = 12;
                    Constants.MAX_TASTI_GENERICI = 10;
                    Constants.MAX_NUM_SOGLIE = 5;
                    Constants.MAX_NUM_TERMINALI = 240;
                    Constants.MAX_NUM_USCITE_FISSE = 5;
                    Constants.MAX_NUM_TERMINALI_LOGICI = 240;
                    Constants.MAX_NUM_TERMINALI_FISICI = 240;
                    Constants.MAX_NUM_ZONE = 240;
                    Constants.MAX_NUM_ZONE_DOUBLING = 240;
                    // Only in this case does MAX_NUM_TERMINALI_COMMERCIALI equal
                    // MAX_NUM_TERMINALI, both 240.
                    Constants.MAX_NUM_TERMINALI_COMMERCIALI = 240;
                    Constants.VALORE_CONV_ZD = 500;
                    Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                    Constants.MAX_NUM_EVENTI = 4000;
                    Constants.MAX_NUM_EVENTI_LIBERI = 79;
                    Constants.MAX_NUM_DATI_EVENTI = 32;
                    Constants.MAX_NUM_TASTIERE = 15;
                    Constants.MAX_NUM_TAPPARELLA = 30;
                    Constants.MAX_NUM_SONDATERMICA = 15;
                    Constants.MAX_NUM_F_TASTIERE = 12;
                    Constants.MAX_NUM_DATI_TASTIERE = 65;
                    Constants.MAX_NUM_PROXI = 30;
                    Constants.MAX_NUM_DATI_PROXI = 20;
                    Constants.MAX_NUM_EXPANDER = 40;
                    Constants.MAX_NUM_SIRENE = 10;
                    Constants.MAX_NUM_SENSORIVIDEO = 4;
                    Constants.MAX_NUM_INT_EVENTI = 114;
                    Constants.MAX_NUM_LOGGER = 4000;
                    Constants.MAX_NUM_DATI_LOGGER = 9;
                    Constants.MAX_NUM_DATI_PATTERN = 7;
                    Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                    // MAX_NUM_PROGRAMMABILE grows with the model: 30 for PR060, 50 for PR120 and
                    // 60 here.
                    Constants.MAX_NUM_PROGRAMMABILE = 60;
                    Constants.MESS_LIBERI = 165;
                    Constants.MESS_MODIINS = 30;
                    Constants.MESS_MACRO = 37;
                    Constants.MESS_FREE1 = 8;
                    Constants.MESS_BASE = 25;
                    Constants.MESS_FREE2 = 5;
                    Constants.MESS_CASELLAVOCALE = 0;
                    Constants.MESS_ZONE = 100;
                    Constants.MESS_PARTIZIONI = 15;
                    Constants.MESS_CODICI = 10;
                    Constants.MESS_CHIAVI = 10;
                    Constants.MESS_TASTIERE = 5;
                    Constants.MESS_PROXI = 5;
                    Constants.MESS_SUPERTASTI = 3;
                    Constants.MESS_FREE3 = 7;
                    Constants.MESS_BASE2 = 0;
                    Constants.MESS_UTENTE = 0;
                    Constants.MESS_EVENTO = 65;
                    Constants.MESS_FREE4 = 8;
                    Constants.MESS_LIBERI2 = 15;
                    Constants.PROGRAM_MODE = 1;
                    Constants.PART_AUTORESET = 5;
                    Constants.PART_SELF_ARM = 6;
                    Constants.PART_RESET_TEL = 7;
                    Constants.MAX_NUM_SENSORI_RICEVITORE = 50;
                    Constants.MAX_NUM_SMARTLINK = 1;
                    Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                    Constants.MAX_NUM_EV_MISCELANNEA = 69;
                    break;
            }
        }
    }
}
