/*
 * Fills the `Constants` limits for one of four panel models, chosen by the `TipoCentrale`
 * argument. These limits are counts and sizes. `InizializzaVariabili_3` runs a switch whose four
 * cases assign largely the same list of values. Only a handful of capacity figures grow from one
 * model to the next. After the switch, two bit-array sizes are derived from the terminal and siren
 * counts the chosen case has just stored. Everything is written into `Constants`, so any later
 * read sees the figures of the most recent call, and a call for another model overwrites them.
 */
namespace TelleVia
{
    public partial class TalmenexPrime
    {
        /// <summary>
        /// Works purely by assignment: it returns nothing, and its whole effect is the set of
        /// `Constants` members it leaves behind. It must run before any code that sizes arrays or
        /// bounds loops from these limits. Arrays already built from earlier values are not touched
        /// here, so they keep their old lengths.
        /// </summary>
        internal void InizializzaVariabili_3(Panels TipoCentrale,string Firmware)
                    {
                        // Only `PR060`, `PR120`, `PR240` and `PR500` have a case, and there is no
                        // default. For any other value, every member assigned inside the switch
                        // keeps the value it held before the call. The two derived sizes after the
                        // switch are then computed from those earlier counts.
                        switch (TipoCentrale)
                        {
                            // `PR060` is the smallest of the four models: 10 partitions, 20
                            // timers, 30 scenarios, 150 keys and 150 codes, 60 commercial
                            // terminals and 30 programmables.
                            case Panels.PR060:
                                // The message count is 500 in every case, so switching model never
                                // changes it.
                                Constants.MAX_NUM_MESSAGGI = 500;
                                // The value is the same in all four cases; in hexadecimal it
                                // splits as 0x400000 + 0x20000, that is 4194304 + 131072.
                                Constants.SIZE_DATA_FLASH = 0x00420000;  //4325376
                                Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                                Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                                Constants.MAX_NUM_MASK_USCITE = 127;
                                Constants.MAX_NUM_TIPI_ZONE = 12;
                                Constants.MAX_NUM_BILANCIAMENTO = 7;
                                Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                                Constants.MAX_NUM_RIGHE = 16;
                                Constants.MAX_NUM_COLONNE = 20;
                                Constants.MAX_NUM_DATI_ICONA = 42;
                                Constants.MAX_NUM_ICONE = 80;
                                // Partitions are one of the values that scale with the model: 10
                                // here, 20 on `PR120`, 30 on `PR240` and `PR500`.
                                // `MAX_NUM_DATI_PARTIZIONI` stays at 10 in every case.
                                Constants.MAX_NUM_PARTIZIONI = 10;
                                Constants.MAX_NUM_DATI_PARTIZIONI = 10;
                                // Timers: 20 here and on `PR120`, 40 on the two larger models.
                                // `MAX_NUM_DATI_TIMERS` stays at 180 throughout.
                                Constants.MAX_NUM_TIMERS = 20;
                                Constants.MAX_NUM_DATI_TIMERS = 180;
                                Constants.MAX_NUM_DATI_TERMINALI = 12;
                                Constants.MAX_NUM_DATI_ZONE = 11;
                                Constants.MAX_NUM_TELEFONO = 15;
                                Constants.MAX_NUM_DATI_TELEFONO = 34;
                                Constants.MAX_NUM_CIFRE_TELEFONO = 20;
                                Constants.MAX_NUM_EXCEPTIONS = 15;
                                Constants.MAX_NUM_DAYSOFWEEK = 7;
                                // Scenarios: 30 here and on `PR120`, 50 on `PR240` and `PR500`.
                                Constants.MAX_NUM_SCENARI = 30;
                                Constants.MAX_NUM_DATI_MODI_INS = 19;
                                Constants.MAX_NUM_MACRO = 38;
                                // Within each case the key count equals the code count two lines
                                // below: 150, 200, 300 and 500 from the smallest model to the
                                // largest.
                                Constants.MAX_NUM_CHIAVI = 150;
                                Constants.MAX_NUM_DATI_CHIAVI = 38;
                                Constants.MAX_NUM_CODICI = 150;
                                // `MAX_NUM_CODICI_PER_PIN` is 500 in every case, so it exceeds
                                // `MAX_NUM_CODICI` on the three smaller models and equals it only
                                // on `PR500`.
                                Constants.MAX_NUM_CODICI_PER_PIN = 500;
                                Constants.MAX_NUM_DATI_CODICI = 224;
                                Constants.MAX_TASTI_FUNZIONE = 12;
                                Constants.MAX_TASTI_GENERICI = 10;
                                Constants.MAX_NUM_SOGLIE = 5;
                                // Six members get 1005 in every case: `MAX_NUM_TERMINALI`, the
                                // logical and physical terminal counts, `MAX_NUM_ZONE`,
                                // `MAX_NUM_ZONE_DOUBLING` and `VALORE_CONV_ZD`.
                                // `MAX_NUM_TERMINALI` is the one read again after the switch.
                                Constants.MAX_NUM_TERMINALI = 1005;
                                Constants.MAX_NUM_USCITE_FISSE = 5;
                                Constants.MAX_NUM_TERMINALI_LOGICI = 1005;
                                Constants.MAX_NUM_TERMINALI_FISICI = 1005;
                                Constants.MAX_NUM_ZONE = 1005;
                                Constants.MAX_NUM_ZONE_DOUBLING = 1005;
                                // The commercial terminal count follows the digits of the model
                                // name: 60 here, then 120, 240 and 500.
                                Constants.MAX_NUM_TERMINALI_COMMERCIALI = 60;
                                Constants.VALORE_CONV_ZD = 1005;
                                Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                                // From here down to `MAX_NUM_DATI_TERMOSTATO` the event, keypad,
                                // proximity, expander, siren and logger limits are identical in
                                // all four cases.
                                Constants.MAX_NUM_EVENTI = 9100;
                                Constants.MAX_NUM_EVENTI_LIBERI = 79;
                                Constants.MAX_NUM_DATI_EVENTI = 36;
                                Constants.MAX_NUM_TASTIERE = 30;
                                Constants.MAX_NUM_TAPPARELLA = 30;
                                Constants.MAX_NUM_SONDATERMICA = 15;
                                Constants.MAX_NUM_F_TASTIERE = 12;
                                Constants.MAX_NUM_DATI_TASTIERE = 73;
                                Constants.MAX_NUM_PROXI = 60;
                                Constants.MAX_NUM_DATI_PROXI = 20;
                                Constants.MAX_NUM_DATI_TAPPARELLA = 20;
                                // `MAX_NUM_EXPANDER` is read again further down in this case to
                                // compute `SIZE_PERIF`, so it has to be assigned before that line.
                                Constants.MAX_NUM_EXPANDER = 100;
                                // `MAX_NUM_SIRENE` is 10 in every case and is the input of
                                // `N_BIT_SIRENE` after the switch.
                                Constants.MAX_NUM_SIRENE = 10;
                                Constants.MAX_NUM_SENSORIVIDEO = 4;
                                Constants.MAX_NUM_INT_EVENTI = 114;
                                // The logger holds 4000 entries in every model, each sized by
                                // `MAX_NUM_DATI_LOGGER` on the next line.
                                Constants.MAX_NUM_LOGGER = 4000;
                                Constants.MAX_NUM_DATI_LOGGER = 9;
                                Constants.MAX_NUM_DATI_PATTERN = 7;
                                Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                                // Programmables: 30 here, 50 on `PR120`, 60 on `PR240` and
                                // `PR500`. This is the last value in the block that varies by
                                // model.
                                Constants.MAX_NUM_PROGRAMMABILE = 30;

                                // The `MESS_` group holds the same twenty values in every case.
                                // The entries set to 0 (`CASELLAVOCALE`, `BASE2`, `UTENTE`) are
                                // still assigned explicitly, so whatever an earlier call left in
                                // them is overwritten.
                                Constants.MESS_LIBERI =165;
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

                                // `PROGRAM_MODE` and the three `PART_` values 5, 6 and 7 are
                                // identical across all cases.
                                Constants.PROGRAM_MODE= 1; 
                                Constants.PART_AUTORESET = 5; //Message (PARTIZIONI + partizione)
                                Constants.PART_SELF_ARM = 6; //Message (PARTIZIONI + partizione)
                                Constants.PART_RESET_TEL = 7; //Message (PARTIZIONI + partizione)
                                // These four assignments close every case: 50 receiver sensors, 1
                                // smartlink, 32 for `MAX_NUM_DATI_CHIAVI_CRIPT` and 69 for
                                // `MAX_NUM_EV_MISCELANNEA`. The lines after them up to the break
                                // exist only in this case.
                                Constants.MAX_NUM_SENSORI_RICEVITORE = 50; 
                                Constants.MAX_NUM_SMARTLINK = 1; 
                                Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                                Constants.MAX_NUM_EV_MISCELANNEA = 69;
                                // This line starts the six members assigned only by the `PR060`
                                // case. With `PR120`, `PR240` or `PR500` they keep the values they
                                // had before the call, which may come from an earlier `PR060`
                                // call.
                                Constants.SIZE_DISP_LETTORI = 8;
                                // Integer division drops the remainder: with `MAX_NUM_EXPANDER` =
                                // 100, 100 / 8 = 12, and adding 2 gives 14. It reads the expander
                                // count assigned above in this same case; placed earlier, it would
                                // use the previous value instead.
                                Constants.SIZE_PERIF = Constants.MAX_NUM_EXPANDER / 8 + 2;
                                // The bus sensor, `FLEX10R`, fog unit and supply station limits
                                // below are plain constants with no dependence on other members.
                                Constants.N_SENSORI_BUS_MAX = 180;
                                Constants.N_FLEX10R_MAX = 30;
                                Constants.N_NEBBIOGENI_MAX = 10;
                                Constants.N_STAZ_ALIM_MAX = 10;
                                // C# does not allow falling through into the next case, so each
                                // case below repeats the full list of assignments instead of
                                // sharing common lines.
                                break;
                            
                            // `PR120` differs from `PR060` only in partitions (20), keys and codes
                            // (200), commercial terminals (120) and programmables (50). Timers and
                            // scenarios stay at 20 and 30.
                            case Panels.PR120:
                                Constants.MAX_NUM_MESSAGGI = 500;
                                Constants.SIZE_DATA_FLASH = 0x00420000;  //4325376
                                Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                                Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                                Constants.MAX_NUM_MASK_USCITE = 127;
                                Constants.MAX_NUM_TIPI_ZONE = 12;
                                Constants.MAX_NUM_BILANCIAMENTO = 7;
                                Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                                Constants.MAX_NUM_RIGHE = 16;
                                Constants.MAX_NUM_COLONNE = 20;
                                Constants.MAX_NUM_DATI_ICONA = 42;
                                Constants.MAX_NUM_ICONE = 80;
                                // Partitions double from the 10 of `PR060` to 20.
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
                                Constants.MAX_NUM_DATI_MODI_INS = 19;
                                Constants.MAX_NUM_MACRO = 38;
                                // Keys and codes rise together to 200; the per-pin code limit
                                // stays at 500.
                                Constants.MAX_NUM_CHIAVI = 200;
                                Constants.MAX_NUM_DATI_CHIAVI = 38;
                                Constants.MAX_NUM_CODICI = 200;
                                Constants.MAX_NUM_CODICI_PER_PIN = 500;
                                Constants.MAX_NUM_DATI_CODICI = 224;
                                Constants.MAX_TASTI_FUNZIONE = 12;
                                Constants.MAX_TASTI_GENERICI = 10;
                                Constants.MAX_NUM_SOGLIE = 5;
                                Constants.MAX_NUM_TERMINALI = 1005;
                                Constants.MAX_NUM_USCITE_FISSE = 5;
                                Constants.MAX_NUM_TERMINALI_LOGICI = 1005;
                                Constants.MAX_NUM_TERMINALI_FISICI = 1005;
                                Constants.MAX_NUM_ZONE = 1005;
                                Constants.MAX_NUM_ZONE_DOUBLING = 1005;
                                // 120 commercial terminals, matching the model name.
                                Constants.MAX_NUM_TERMINALI_COMMERCIALI = 120;
                                Constants.VALORE_CONV_ZD = 1005;
                                Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                                Constants.MAX_NUM_EVENTI = 9100;
                                Constants.MAX_NUM_EVENTI_LIBERI = 79;
                                Constants.MAX_NUM_DATI_EVENTI = 36;
                                Constants.MAX_NUM_TASTIERE = 30;
                                Constants.MAX_NUM_TAPPARELLA = 30;
                                Constants.MAX_NUM_SONDATERMICA = 15;
                                Constants.MAX_NUM_F_TASTIERE = 12;
                                Constants.MAX_NUM_DATI_TASTIERE = 73;
                                Constants.MAX_NUM_PROXI = 60;
                                Constants.MAX_NUM_DATI_PROXI = 20;
                                Constants.MAX_NUM_DATI_TAPPARELLA = 20;
                                Constants.MAX_NUM_EXPANDER = 100;
                                Constants.MAX_NUM_SIRENE = 10;
                                Constants.MAX_NUM_SENSORIVIDEO = 4;
                                Constants.MAX_NUM_INT_EVENTI = 114;
                                Constants.MAX_NUM_LOGGER = 4000;
                                Constants.MAX_NUM_DATI_LOGGER = 9;
                                Constants.MAX_NUM_DATI_PATTERN = 7;
                                Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                                // Programmables rise to 50 here, then to 60 on `PR240` and
                                // `PR500`.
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
                                Constants.PART_AUTORESET = 5; //Message (PARTIZIONI + partizione)
                                Constants.PART_SELF_ARM = 6; //Message (PARTIZIONI + partizione)
                                Constants.PART_RESET_TEL = 7; //Message (PARTIZIONI + partizione)
                                Constants.MAX_NUM_SENSORI_RICEVITORE = 50;
                                Constants.MAX_NUM_SMARTLINK = 1;
                                Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                                Constants.MAX_NUM_EV_MISCELANNEA = 69;
                                // `PR120` ends without assigning `SIZE_DISP_LETTORI`, `SIZE_PERIF`
                                // or the four `N_..._MAX` limits.
                                break;
                            // `PR240` raises partitions to 30, timers to 40, scenarios to 50, keys
                            // and codes to 300, commercial terminals to 240 and programmables to
                            // 60.
                            case Panels.PR240:
                                Constants.MAX_NUM_MESSAGGI = 500;
                                Constants.SIZE_DATA_FLASH = 0x00420000;  //4325376
                                Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                                Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                                Constants.MAX_NUM_MASK_USCITE = 127;
                                Constants.MAX_NUM_TIPI_ZONE = 12;
                                Constants.MAX_NUM_BILANCIAMENTO = 7;
                                Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                                Constants.MAX_NUM_RIGHE = 16;
                                Constants.MAX_NUM_COLONNE = 20;
                                Constants.MAX_NUM_DATI_ICONA = 42;
                                Constants.MAX_NUM_ICONE = 80;
                                // 30 partitions, the highest count in this method; `PR500` keeps
                                // the same figure.
                                Constants.MAX_NUM_PARTIZIONI = 30;
                                Constants.MAX_NUM_DATI_PARTIZIONI = 10;
                                // Timers double to 40; this case and `PR500` are the only ones
                                // with more than 20.
                                Constants.MAX_NUM_TIMERS = 40;
                                Constants.MAX_NUM_DATI_TIMERS = 180;
                                Constants.MAX_NUM_DATI_TERMINALI = 12;
                                Constants.MAX_NUM_DATI_ZONE = 11;
                                Constants.MAX_NUM_TELEFONO = 15;
                                Constants.MAX_NUM_DATI_TELEFONO = 34;
                                Constants.MAX_NUM_CIFRE_TELEFONO = 20;
                                Constants.MAX_NUM_EXCEPTIONS = 15;
                                Constants.MAX_NUM_DAYSOFWEEK = 7;
                                // 50 scenarios here and on `PR500`, against 30 on the smaller
                                // models.
                                Constants.MAX_NUM_SCENARI = 50;
                                Constants.MAX_NUM_DATI_MODI_INS = 19;
                                Constants.MAX_NUM_MACRO = 38;
                                // Keys and codes rise together to 300, still below the 500 per-pin
                                // code limit.
                                Constants.MAX_NUM_CHIAVI = 300;
                                Constants.MAX_NUM_DATI_CHIAVI = 38;
                                Constants.MAX_NUM_CODICI = 300;
                                Constants.MAX_NUM_CODICI_PER_PIN = 500;
                                Constants.MAX_NUM_DATI_CODICI = 224;
                                Constants.MAX_TASTI_FUNZIONE = 12;
                                Constants.MAX_TASTI_GENERICI = 10;
                                Constants.MAX_NUM_SOGLIE = 5;
                                // Here `VALORE_CONV_ZD` comes before `MAX_NUM_TERMINALI`, unlike
                                // the two smaller cases. The order has no effect, because neither
                                // assignment reads the other and both are 1005.
                                Constants.VALORE_CONV_ZD = 1005;
                                Constants.MAX_NUM_TERMINALI = 1005;
                                Constants.MAX_NUM_USCITE_FISSE = 5;
                                Constants.MAX_NUM_TERMINALI_LOGICI = 1005;
                                Constants.MAX_NUM_TERMINALI_FISICI = 1005;
                                Constants.MAX_NUM_ZONE = 1005;
                                Constants.MAX_NUM_ZONE_DOUBLING = 1005;
                                // 240 commercial terminals, matching the model name.
                                Constants.MAX_NUM_TERMINALI_COMMERCIALI = 240;
                                Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                                Constants.MAX_NUM_EVENTI = 9100;
                                Constants.MAX_NUM_EVENTI_LIBERI = 79;
                                Constants.MAX_NUM_DATI_EVENTI = 36;
                                Constants.MAX_NUM_TASTIERE = 30;
                                Constants.MAX_NUM_TAPPARELLA = 30;
                                Constants.MAX_NUM_SONDATERMICA = 15;
                                Constants.MAX_NUM_F_TASTIERE = 12;
                                Constants.MAX_NUM_DATI_TASTIERE = 73;
                                Constants.MAX_NUM_PROXI = 60;
                                Constants.MAX_NUM_DATI_PROXI = 20;
                                Constants.MAX_NUM_DATI_TAPPARELLA = 20;
                                Constants.MAX_NUM_EXPANDER = 100;
                                Constants.MAX_NUM_SIRENE = 10;
                                Constants.MAX_NUM_SENSORIVIDEO = 4;
                                Constants.MAX_NUM_INT_EVENTI = 114;
                                Constants.MAX_NUM_LOGGER = 4000;
                                Constants.MAX_NUM_DATI_LOGGER = 9;
                                Constants.MAX_NUM_DATI_PATTERN = 7;
                                Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                                // 60 programmables, the same as `PR500`.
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
                                Constants.PART_AUTORESET = 5; //Message (PARTIZIONI + partizione)
                                Constants.PART_SELF_ARM = 6; //Message (PARTIZIONI + partizione)
                                Constants.PART_RESET_TEL = 7; //Message (PARTIZIONI + partizione)
                                Constants.MAX_NUM_SENSORI_RICEVITORE = 50;
                                Constants.MAX_NUM_SMARTLINK = 1;
                                Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                                Constants.MAX_NUM_EV_MISCELANNEA = 69;
                                // Like `PR120`, this case stops without the six peripheral limits
                                // that only `PR060` sets.
                                break;                             
                            // `PR500` matches `PR240` in every value except keys, codes and
                            // commercial terminals, which all become 500.
                            case Panels.PR500:
                                Constants.MAX_NUM_MESSAGGI = 500;
                                Constants.SIZE_DATA_FLASH = 0x00420000;  //4325376
                                Constants.MAX_NUM_TIPI_TELEFONICI = 12;
                                Constants.MAX_NUM_TIPI_INSERIMENTO = 5;
                                Constants.MAX_NUM_MASK_USCITE = 127;
                                Constants.MAX_NUM_TIPI_ZONE = 12;
                                Constants.MAX_NUM_BILANCIAMENTO = 7;
                                Constants.MAX_NUM_STATI_BILANCIAMENTO = 5;
                                Constants.MAX_NUM_RIGHE = 16;
                                Constants.MAX_NUM_COLONNE = 20;
                                Constants.MAX_NUM_DATI_ICONA = 42;
                                Constants.MAX_NUM_ICONE = 80;
                                Constants.MAX_NUM_PARTIZIONI = 30;
                                Constants.MAX_NUM_DATI_PARTIZIONI = 10;
                                Constants.MAX_NUM_TIMERS = 40;
                                Constants.MAX_NUM_DATI_TIMERS = 180;
                                Constants.MAX_NUM_DATI_TERMINALI = 12;
                                Constants.MAX_NUM_DATI_ZONE = 11;
                                Constants.MAX_NUM_TELEFONO = 15;
                                Constants.MAX_NUM_DATI_TELEFONO = 34;
                                Constants.MAX_NUM_CIFRE_TELEFONO = 20;
                                Constants.MAX_NUM_EXCEPTIONS = 15;
                                Constants.MAX_NUM_DAYSOFWEEK = 7;
                                Constants.MAX_NUM_SCENARI = 50;
                                Constants.MAX_NUM_DATI_MODI_INS = 19;
                                Constants.MAX_NUM_MACRO = 38;
                                // With 500 keys and 500 codes, `MAX_NUM_CODICI` now equals
                                // `MAX_NUM_CODICI_PER_PIN`.
                                Constants.MAX_NUM_CHIAVI = 500;
                                Constants.MAX_NUM_DATI_CHIAVI = 38;
                                Constants.MAX_NUM_CODICI = 500;
                                Constants.MAX_NUM_CODICI_PER_PIN = 500;
                                Constants.MAX_NUM_DATI_CODICI = 224;
                                Constants.MAX_TASTI_FUNZIONE = 12;
                                Constants.MAX_TASTI_GENERICI = 10;
                                Constants.MAX_NUM_SOGLIE = 5;
                                Constants.VALORE_CONV_ZD = 1005;
                                Constants.MAX_NUM_TERMINALI = 1005;
                                Constants.MAX_NUM_USCITE_FISSE = 5;
                                Constants.MAX_NUM_TERMINALI_LOGICI = 1005;
                                Constants.MAX_NUM_TERMINALI_FISICI = 1005;
                                Constants.MAX_NUM_ZONE = 1005;
                                Constants.MAX_NUM_ZONE_DOUBLING = 1005;
                                // 500 commercial terminals, the largest count in this method and
                                // equal to the model name.
                                Constants.MAX_NUM_TERMINALI_COMMERCIALI = 500;
                                Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                                Constants.MAX_NUM_EVENTI = 9100;
                                Constants.MAX_NUM_EVENTI_LIBERI = 79;
                                Constants.MAX_NUM_DATI_EVENTI = 36;
                                Constants.MAX_NUM_TASTIERE = 30;
                                Constants.MAX_NUM_TAPPARELLA = 30;
                                Constants.MAX_NUM_SONDATERMICA = 15;
                                Constants.MAX_NUM_F_TASTIERE = 12;
                                Constants.MAX_NUM_DATI_TASTIERE = 73;
                                Constants.MAX_NUM_PROXI = 60;
                                Constants.MAX_NUM_DATI_PROXI = 20;
                                Constants.MAX_NUM_DATI_TAPPARELLA = 20;
                                Constants.MAX_NUM_EXPANDER = 100;
                                Constants.MAX_NUM_SIRENE = 10;
                                Constants.MAX_NUM_SENSORIVIDEO = 4;
                                Constants.MAX_NUM_INT_EVENTI = 114;
                                Constants.MAX_NUM_LOGGER = 4000;
                                Constants.MAX_NUM_DATI_LOGGER = 9;
                                Constants.MAX_NUM_DATI_PATTERN = 7;
                                Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                                // Programmables stay at 60, the same as `PR240`.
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
                                Constants.PART_AUTORESET = 5; //Message (PARTIZIONI + partizione)
                                Constants.PART_SELF_ARM = 6; //Message (PARTIZIONI + partizione)
                                Constants.PART_RESET_TEL = 7; //Message (PARTIZIONI + partizione)
                                Constants.MAX_NUM_SENSORI_RICEVITORE = 50;
                                Constants.MAX_NUM_SMARTLINK = 1;
                                Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                                Constants.MAX_NUM_EV_MISCELANNEA = 69;
                                // No `SIZE_PERIF` or other peripheral limit is assigned in this
                                // case either.
                                break;
                        }
                        // Runs after the switch so it uses the terminal count the chosen case has
                        // just written. With 1005, integer division gives 1005 / 8 = 125, and
                        // adding 1 gives 126 groups of eight, which covers 1005 bits where 125
                        // groups would hold only 1000. When the count is an exact multiple of 8,
                        // the added 1 yields one group beyond what the bits need.
                        Constants.N_BIT_TERMINALI_MAX = Constants.MAX_NUM_TERMINALI / 8 + 1;
                        // With `MAX_NUM_SIRENE` = 10: 10 / 8 = 1, plus 1 gives 2 groups of eight,
                        // that is 16 bits for 10 sirens. Since every case sets 10, the result is 2
                        // for all four models.
                        Constants.N_BIT_SIRENE = Constants.MAX_NUM_SIRENE / 8 + 1;
        }
    }
}
