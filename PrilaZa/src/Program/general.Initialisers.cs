/*
 * Fills a Tag_RAM_Globale with default values and default descriptions, and maps each event detail
 * index to its 0-based bound range. Inizializza is the entry point: it calls one initialiser per
 * section, then replaces the static IndirizzoRicevitore. The section initialisers for areas, phone
 * numbers, codes, terminals and expanders write labels into the shared descriptions record.
 * InizializzaEventi then reads those labels into the event table, so it must run after them.
 * DeterminaLUBound1 reads no state from the record; it only compares its argument with the IDX_
 * constants.
 */
using System;

namespace PrilaZa.Program
{
    /// <summary>
    ///     Mappa della memoria
    /// </summary>
    public partial class general
    {
        /// <summary>
        ///     BYTE Dettaglio = IDX
        /// </summary>
        /// <param name="dettaglio" type="TalmenexPrime.t_idx" />
        /// <param name="LBound">System.Int16</param>
        /// <param name="UBound">System.Int16</param>
        public static void DeterminaLUBound1(int dettaglio, ref short LBound, ref short UBound)
        {
            // The checks are independent ifs, not an else-if chain, so every test runs. If two
            // IDX_ constants had the same value, the later block would win. If dettaglio matches
            // none of them, both ref arguments keep whatever the caller passed in. LBound is 0 in
            // every matched case, so only UBound varies with the kind of detail.
            if (dettaglio == IDX_ALLARME_ZONA)
            {
                LBound = 0;
                // Zone details span the base zones plus the doubled zones, the same count that
                // InizializzaZone loops over. Convert.ToInt16 throws OverflowException if the sum
                // does not fit in a short.
                UBound = Convert.ToInt16(MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING);
            }

            if (dettaglio == IDX_SABOTAGGIO_TERMINALE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_ZONE);
            }

            if (dettaglio == IDX_ALLARME_PARTIZIONE_INS_TOTALE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_SABOTAGGIO_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_ESCLUSIONE_ZONA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING);
            }

            if (dettaglio == IDX_TEMPOREALE_ZONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING);
            }

            if (dettaglio == IDX_PARTIZIONE_NON_PRONTA_INS)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_RICHIESTA_INS_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_RICHIESTA_INS_PARTIZIONE_STAY)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_INSERIMENTO_EFF_PART)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_INSERIMENTO_EFF_PART_STAY)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_DISARM_AREA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_RESET_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_TEMPO_DI_USCITA_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_TEMPO_DI_INGRESSO_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_TEMPO_DI_PREAVVISO_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_CAMPANELLO_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_FORZINS_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_MANCATO_INS_AREA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_UTENTE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_CODICI_EVENTI);
            }

            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_VALIDA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_CHIAVI_EVENTI);
            }

            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_TASTIERE_EVENTI);
            }

            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PROXI_EVENTI);
            }

            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }

            if (dettaglio == IDX_TELEFONATA_FALLITA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_TELEFONO_EVENTI);
            }

            if (dettaglio == IDX_TIMER)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_TIMERS_EVENTI);
            }

            if (dettaglio == IDX_TERMOSTATO_TASTIERA)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_TERMOSTATO_EVENTI);
            }

            if (dettaglio == IDX_SCENARIO)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_MODI_INS_EVENTI);
            }

            if (dettaglio == IDX_PROGRAMMABILE)
            {
                LBound = 0;
                UBound = Convert.ToInt16(MAX_NUM_PROGRAMMABILE_EVENTI);
            }

            // The blocks for IDX_SUPERTASTO, IDX_PANICO and IDX_TEST_PERIODICI give UBound a
            // literal value instead of a MAX_ constant. Changing those ranges means editing the
            // literals here.
            if (dettaglio == IDX_SUPERTASTO)
            {
                LBound = 0;
                UBound = 3;
            }

            if (dettaglio == IDX_PANICO)
            {
                LBound = 0;
                UBound = 15;
            }

            if (dettaglio == IDX_TEST_PERIODICI)
            {
                LBound = 0;
                UBound = 4;
            }

            if (dettaglio == IDX_MISCELANNEA)
            {
                LBound = 0;
                // This is the last check, so IDX_MISCELANNEA gets its bound from
                // MAX_NUM_EV_MISCELANNEA unless an earlier constant shares its value.
                UBound = Convert.ToInt16(MAX_NUM_EV_MISCELANNEA);
            }
        }

        /// <summary>
        ///     Inizializzazioni descrizioni, varie.
        /// </summary>
        /// <param name="ram" type="PrilaZa.Program.general.Tag_RAM_Globale" />
        /// <param name="tipoCentrale">System.Byte</param>
        public static void Inizializza(ref Tag_RAM_Globale ram, byte tipoCentrale)
        {
            // Order matters. Aree, Numtel, Codici, Terminali and Espansioni write into
            // ram.Descrizioni before InizializzaEventi copies descriptions from it. Moving
            // InizializzaEventi earlier would copy whatever those description entries held before
            // this call.
            InizializzaAree(ref ram.Aree, ref ram.Descrizioni);
            InizializzaNumtel(ref ram.NumeriTel, ref ram.Descrizioni);
            InizializzaCodici(ref ram.Codici, ref ram.Descrizioni);
            // tipoCentrale is passed only to the terminal initialiser. No other step here depends
            // on the panel type.
            InizializzaTerminali(ref ram.Terminali, ref ram.Descrizioni, tipoCentrale);
            InizializzaZone(ref ram.Zone);
            InizializzaEspansioni(ref ram.expander, ref ram.Descrizioni);
            // Reads ram.Descrizioni, which the earlier calls in this method have just filled.
            InizializzaEventi(ref ram.eventi, ref ram.Descrizioni);
            InizializzaUsciteDimmerEventi(ref ram.uscite_dimmer_eventi);
            InizializzaRicevitori(ref ram.Ricevitore_viaradio);
            InizializzatListaWirelessWizard(ref ram.ListaDispositiviWizard);

            // The static field gets a fresh 2-byte array on every call, so any array reference
            // obtained before this call no longer sees the current values.
            IndirizzoRicevitore = new byte[2];
            IndirizzoRicevitore[0] = 11;
            IndirizzoRicevitore[1] = 1;
        }

        /// <summary>
        ///     Inizializza zone
        /// </summary>
        /// <param name="zone" type="PrilaZa.Program.general.t_prg_zones[]" />
        public static void InizializzaZone(ref t_prg_zones[] zone)
        {
            // The array is not allocated here. The caller must supply at least MAX_NUM_ZONE +
            // MAX_NUM_ZONE_DOUBLING elements, or indexing throws IndexOutOfRangeException.
            for (var a = 0; a < MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; a++)
            {
                // Every zone, base or doubled, gets the same defaults. The durata field takes
                // SIZE_DATAMESS rather than a literal.
                zone[a].Aree = 1;
                zone[a].cicli = 15;
                zone[a].durata = SIZE_DATAMESS;
                zone[a].impulsi = 1;
                zone[a].opzioni = 0;
                zone[a].sensibilita = 30;
            }
        }

        /// <summary>
        ///     Inizializza aree
        /// </summary>
        /// <param name="aree" type="PrilaZa.Program.general.T_prg_aree[]" />
        /// <param name="descr" type="PrilaZa.Program.general.t_descr_user" />
        public static void InizializzaAree(ref T_prg_aree[] aree, ref t_descr_user descr)
        {
            // Both aree and descr.aree must already hold at least MAX_NUM_PARTIZIONI elements.
            // Only values are reset here; nothing is allocated.
            for (byte a = 0; a < MAX_NUM_PARTIZIONI; a++)
            {
                // Labels are 1-based: a = 0 gives "Area 1" and a = 2 gives "Area 3".
                // InizializzaEventi later copies these labels into the per-area events.
                descr.aree[a].descrizione = "Area " + (a + 1);
                aree[a].tempo_uscita = 0;
                aree[a].tempo_ingresso = 0;
                aree[a].tempo_ingresso2 = 0;
                aree[a].tempo_preavviso = 0;
                aree[a].tempo_ronda = 0;
                aree[a].tempo_and = 0;
                aree[a].timer = 0;
                aree[a].free1 = 0;
                aree[a].free2 = 0;
                aree[a].opzioni.reset_tel = 0;
                aree[a].opzioni.autoreset = 0;
                aree[a].opzioni.self_arm = 0;
            }
        }

        /// <summary>
        ///     Inizializza uscite dimmer eventi
        /// </summary>
        /// <param name="UsciteDimmerEventi" type="PrilaZa.Program.general.t_prg_out_dimmer[]" />
        public static void InizializzaUsciteDimmerEventi(ref t_prg_out_dimmer[] UsciteDimmerEventi)
        {
            // Unlike the zone and area initialisers, this method allocates a new array and assigns
            // it through ref. The caller's field is replaced, and any previous contents are
            // dropped.
            UsciteDimmerEventi =
                new t_prg_out_dimmer[N_DIMMER_STRUCTS];

            for (byte a = 0; a < N_DIMMER_STRUCTS; a++)
            {
                UsciteDimmerEventi[a].Descrizione =
                    "Scenario uscite " + (a + 1);

                // Each scenario gets its own inner array of N_OUT_DIMMER entries, so scenarios
                // never share output storage.
                UsciteDimmerEventi[a].out_dimm_evt =
                    new t_single_out_dimm[N_OUT_DIMMER];

                for (byte i = 0; i < N_OUT_DIMMER; i++)
                {
                    // Every output slot starts with uscita 255 and valore 0.
                    UsciteDimmerEventi[a].out_dimm_evt[i].uscita = 255;
                    UsciteDimmerEventi[a].out_dimm_evt[i].valore = 0;
                }
            }
        }

        /// <summary>
        ///     Inizializza lista sensori wireless riconosciuti dal wizard
        /// </summary>
        /// <param name="ListaWirelessWizard"
        ///     type="PrilaZa.Program.general.t_ListaWirelessWizard[]" />
        public static void InizializzatListaWirelessWizard(
            ref t_ListaWirelessWizard[] ListaWirelessWizard
        )
        {
            // The list is always reallocated with a fixed length of 250, whatever size the caller
            // passed in. The byte loop counter fits that length.
            ListaWirelessWizard = new t_ListaWirelessWizard[250];
            // Clearing InUse on each entry leaves all 250 slots marked as unused.
            for (byte a = 0; a < ListaWirelessWizard.Length; a++)
                ListaWirelessWizard[a].InUse = false;
        }

        /// <summary>
        ///     Inizializza espansioni
        /// </summary>
        /// <param name="esp" type="PrilaZa.Program.general.t_ep_expander_presenti" />
        /// <param name="descr" type="PrilaZa.Program.general.t_descr_user" />
        public static void InizializzaEspansioni(ref t_ep_expander_presenti esp, ref t_descr_user descr)
        {
            // Clears the presenti value and relabels each expander description. No other expander
            // data is touched.
            esp.presenti = 0;
            // The "000" format zero-pads to three digits: a = 0 gives "Espan 001" and a = 9 gives
            // "Espan 010".
            for (byte a = 0; a < MAX_NUM_EXPANDER; a++)
                descr.expander[a].descrizione = "Espan " + (a + 1).ToString("000");
        }

        /// <summary>
        ///     Inzializza eventi
        /// </summary>
        /// <param name="evento" type="PrilaZa.Program.general.t_evento[]" />
        /// <param name="descr" type="PrilaZa.Program.general.t_descr_user" />
        public static void InizializzaEventi(ref t_evento[] evento, ref t_descr_user descr)
        {
            // All work is delegated to InizializzaEventi_4 with the same ref arguments.
            InizializzaEventi_4(ref evento, ref descr);
        }

        /// <summary>
        ///     Inizializza tutti gli eventi
        /// </summary>
        /// <param name="evento" type="PrilaZa.Program.general.t_evento[]" />
        /// <param name="descr" type="PrilaZa.Program.general.t_descr_user" />
        public static void InizializzaEventi_4(ref t_evento[] evento, ref t_descr_user descr)
        {
            // Eventi tecnici del terminale
            var tecTerm1532 = new[]
            {
                "Emergenza incendio", "Emergenza sanitaria",
                "Emergenza pubblica sicurezza",
                "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "", "", ""
            };

            // Eventi tecnici della centrale
            var tecMaster1532 = new[]
            {
                /* 0 */ "Sabotaggio centrale da antiaperturaeve",
                /* 1 */ "Sabotaggio centrale da antistrappo",
                /* 2 */ "Guasto fusibile zone ",
                /* 3 */ "Guasto fusibile ibus",
                /* 4 */ "Batteria inefficiente",
                /* 5 */ "Mancanza rete a.c.",
                /* 6 */ "Sabotaggio espansione",
                /* 7 */ "Sabotaggio tastiera",
                /* 8 */ "Sabotaggio lettore",
                /* 9 */ "Sabotaggio sirena",
                /* 10 */ "Sabotaggio Nexus",
                /* 11 */ "Scomparsa espansione I/O",
                /* 12 */ "Scomparsa tastiera",
                /* 13 */ "Scomparsa lettore",
                /* 14 */ "Scomparsa sirena",
                /* 15 */ "Scomparsa Nexus",
                /* 16 */ "Oscuramento radio",
                /* 17 */ "Batteria bassa zona wireless",
                /* 18 */ "Scomparsa zona wireless",
                /* 19 */ "Riconoscimento codice installatore",
                /* 20 */ "Codice falso",
                /* 21 */ "Chiave falsa",
                /* 22 */ "Guasto GSM",
                /* 23 */ "Guasto linea telefonica",
                /* 24 */ "Evento test periodico",
                /* 25 */ "Perdita datario",
                /* 26 */ "Coda telefonica piena",
                /* 27 */ "Telefonata OK",
                /* 28 */ "Ingresso in programmazione",
                /* 29 */ "Telefonata in corso",
                /* 30 */ "Fallito invio del messaggio sms",
                /* 31 */ "Malfunzionamento uscita",
                /* 32 */ "Credito scarso",
                "", "", "", ""
            };

            // Each event index is matched against consecutive ranges bounded by the event
            // constants, checked in ascending order. The description is read from the matching
            // source with the offset i minus the range start. For example, i =
            // ALLARME_PARTIZIONE_INS_TOTALE + 2 reads descr.aree[2], which is "Area 3" after
            // InizializzaAree. Zone and terminal descriptions from descr.logici are trimmed; the
            // others are copied as stored. The outer catch turns any exception inside the body
            // into an empty description, such as a null logici description or an offset beyond a
            // descr array. If evento itself has fewer than MAX_NUM_EVENTI elements, the write
            // inside the catch throws again and the exception leaves this method.
            for (var i = 0; i < MAX_NUM_EVENTI; i++)
                try
                {
                    // Eventi logici
                    if (i >= ALLARME_ZONA && i < SABOTAGGIO_TERMINALE)
                        evento[i].descrizione = descr.logici[i].descrizione.Trim();
                        // Eventi tecnici del terminale
                    else if (i >= SABOTAGGIO_TERMINALE && i < ALLARME_PARTIZIONE_INS_TOTALE)
                        evento[i].descrizione = descr.logici[i - SABOTAGGIO_TERMINALE].descrizione.Trim();
                        // Eventi area
                    else if (i >= ALLARME_PARTIZIONE_INS_TOTALE && i < ALLARME_PARTIZIONE_INS_PERIMETRALE)
                        evento[i].descrizione = descr.aree[i - ALLARME_PARTIZIONE_INS_TOTALE].descrizione;
                    else if (i >= ALLARME_PARTIZIONE_INS_PERIMETRALE && i < SABOTAGGIO_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - ALLARME_PARTIZIONE_INS_PERIMETRALE].descrizione;
                    else if (i >= SABOTAGGIO_PARTIZIONE && i < ESCLUSIONE_ZONA)
                        evento[i].descrizione = descr.aree[i - SABOTAGGIO_PARTIZIONE].descrizione;
                    else if (i >= ESCLUSIONE_ZONA && i < TEMPOREALE_ZONA)
                        evento[i].descrizione = descr.logici[i - ESCLUSIONE_ZONA].descrizione.Trim();
                    else if (i >= TEMPOREALE_ZONA && i < PARTIZIONE_NON_PRONTA_INS)
                        evento[i].descrizione = descr.logici[i - TEMPOREALE_ZONA].descrizione.Trim();
                    else if (i >= PARTIZIONE_NON_PRONTA_INS && i < RICHIESTA_INS_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - PARTIZIONE_NON_PRONTA_INS].descrizione;
                    else if (i >= RICHIESTA_INS_PARTIZIONE && i < RICHIESTA_INS_PARTIZIONE_STAY)
                        evento[i].descrizione = descr.aree[i - RICHIESTA_INS_PARTIZIONE].descrizione;
                    else if (i >= RICHIESTA_INS_PARTIZIONE_STAY && i < INSERIMENTO_EFF_PART)
                        evento[i].descrizione = descr.aree[i - RICHIESTA_INS_PARTIZIONE_STAY].descrizione;
                    else if (i >= INSERIMENTO_EFF_PART && i < INSERIMENTO_EFF_PART_STAY)
                        evento[i].descrizione = descr.aree[i - INSERIMENTO_EFF_PART].descrizione;
                    else if (i >= INSERIMENTO_EFF_PART_STAY && i < RESET_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - INSERIMENTO_EFF_PART_STAY].descrizione;
                    else if (i >= RESET_PARTIZIONE && i < TEMPO_DI_USCITA_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - RESET_PARTIZIONE].descrizione;
                    else if (i >= TEMPO_DI_USCITA_PARTIZIONE && i < TEMPO_DI_INGRESSO_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - TEMPO_DI_USCITA_PARTIZIONE].descrizione;
                    else if (i >= TEMPO_DI_INGRESSO_PARTIZIONE && i < TEMPO_DI_PREAVVISO_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - TEMPO_DI_INGRESSO_PARTIZIONE].descrizione;
                    else if (i >= TEMPO_DI_PREAVVISO_PARTIZIONE && i < RICHIESTA_STRAORDINARIO_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - TEMPO_DI_PREAVVISO_PARTIZIONE].descrizione;
                    else if (i >= RICHIESTA_STRAORDINARIO_PARTIZIONE && i < CAMPANELLO_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - RICHIESTA_STRAORDINARIO_PARTIZIONE].descrizione;
                    else if (i >= CAMPANELLO_PARTIZIONE && i < FORZATURA_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - CAMPANELLO_PARTIZIONE].descrizione;
                    else if (i >= FORZATURA_PARTIZIONE && i < MANCATO_INS_AREA)
                        evento[i].descrizione = descr.aree[i - FORZATURA_PARTIZIONE].descrizione;
                    else if (i >= MANCATO_INS_AREA && i < RICONOSCIMENTO_CODICE_UTENTE)
                        evento[i].descrizione = descr.aree[i - MANCATO_INS_AREA].descrizione;
                        // Codici utente
                    else if (i >= RICONOSCIMENTO_CODICE_UTENTE && i < RICONOSCIMENTO_CHIAVE_VALIDA)
                        evento[i].descrizione = descr.codici[i - RICONOSCIMENTO_CODICE_UTENTE].descrizione;
                        // Chiavi
                    else if (i >= RICONOSCIMENTO_CHIAVE_VALIDA && i < RICONOSCIMENTO_CODICE_SU_TASTIERA)
                        evento[i].descrizione = descr.chiavi[i - RICONOSCIMENTO_CHIAVE_VALIDA].descrizione;
                        // Tastiere
                    else if (i >= RICONOSCIMENTO_CODICE_SU_TASTIERA && i < RICONOSCIMENTO_CHIAVE_SU_LETTORE)
                        evento[i].descrizione = descr.tastiere[i - RICONOSCIMENTO_CODICE_SU_TASTIERA].descrizione;
                        // Lettori
                    else if (i >= RICONOSCIMENTO_CHIAVE_SU_LETTORE && i < RICONOSCIMENTO_CODICE_SU_PARTIZIONE)
                        evento[i].descrizione = descr.proxi[i - RICONOSCIMENTO_CHIAVE_SU_LETTORE].descrizione;
                    else if (i >= RICONOSCIMENTO_CODICE_SU_PARTIZIONE && i < RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE)
                        evento[i].descrizione = descr.aree[i - RICONOSCIMENTO_CODICE_SU_PARTIZIONE].descrizione;
                    else if (i >= RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE && i < TELEFONATA_FALLITA)
                        evento[i].descrizione = descr.aree[i - RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE].descrizione;
                    else if (i >= TELEFONATA_FALLITA && i < TIMER)
                        evento[i].descrizione = descr.telefono[i - TELEFONATA_FALLITA].descrizione;
                    else if (i >= TIMER && i < TERMOSTATO_TASTIERA)
                        evento[i].descrizione = descr.timers[i - TIMER].descrizione;
                    else if (i >= TERMOSTATO_TASTIERA && i < SCENARIO)
                        evento[i].descrizione = descr.tastiere[i - TERMOSTATO_TASTIERA].descrizione;
                    else if (i >= SCENARIO && i < PROGRAMMABILE)
                        evento[i].descrizione = descr.modins[i - SCENARIO].descrizione;
                    else if (i >= PROGRAMMABILE && i < SUPERTASTO)
                        evento[i].descrizione = descr.modins[i - PROGRAMMABILE].descrizione;
                    else if (i >= SUPERTASTO && i < SABOTAGGIO_CENTRALE_ANTIAPERTURA)
                        try
                        {
                            // tecTerm1532 holds 32 strings, offsets 0 to 31. Only offsets 0 to 2
                            // have text. An offset of 32 or more throws IndexOutOfRangeException,
                            // which the inner catch turns into "".
                            evento[i].descrizione = tecTerm1532[i - SUPERTASTO];
                        }
                        catch
                        {
                            evento[i].descrizione = "";
                        }
                    else if (i < 2182)
                        try
                        {
                            // tecMaster1532 holds 37 strings, offsets 0 to 36, and its inline
                            // comments give each offset. For example, i =
                            // SABOTAGGIO_CENTRALE_ANTIAPERTURA + 4 gives "Batteria inefficiente".
                            // Offsets 33 to 36 are blank, and larger offsets fall into the catch
                            // and get "". Indices of 2182 and above skip this lookup and are set
                            // to "" directly.
                            evento[i].descrizione = tecMaster1532[i - SABOTAGGIO_CENTRALE_ANTIAPERTURA];
                        }
                        catch
                        {
                            evento[i].descrizione = "";
                        }
                    else
                        evento[i].descrizione = "";
                }
                catch
                {
                    // Catches any exception from the range tests or lookups, so a failing entry
                    // gets an empty description and the loop goes on to the next index.
                    evento[i].descrizione = "";
                }
        }

        /// <summary>
        ///     Inizializzazione ricevitore
        /// </summary>
        /// <param name="rice" type="PrilaZa.Program.general.t_ricevitore[]" />
        public static void InizializzaRicevitori(ref t_ricevitore[] rice)
        {
            // The receiver array and its nested arrays are not allocated here. Each must already
            // exist, with MAX_NUM_PROXI receivers and the inner lengths used by the loops below.
            for (byte a = 0; a < MAX_NUM_PROXI; a++)
            {
                rice[a].dati = false;
                // Every extra-data byte is set to 255 except data5 and data6, which are set to 12
                // and 0.
                rice[a].ric_dati_extra.data1 = 255;
                rice[a].ric_dati_extra.data2 = 255;
                rice[a].ric_dati_extra.data3 = 255;
                rice[a].ric_dati_extra.data4 = 255;
                rice[a].ric_dati_extra.data5 = 12;
                rice[a].ric_dati_extra.data6 = 0;
                rice[a].ric_dati_extra.data7 = 255;

                // For each receiver, all three terminal associations and all 30 sensor programming
                // bytes are set to 255 for each of the MAX_NUM_SENSORI_RICEVITORE slots.
                for (var i = 0; i < MAX_NUM_SENSORI_RICEVITORE; i++)
                {
                    rice[a].associazioni_terminali[i].Terminale1 = 255;
                    rice[a].associazioni_terminali[i].Terminale2 = 255;
                    rice[a].associazioni_terminali[i].Terminale3 = 255;
                    rice[a].prg_sensori_ricevitore[i].data1 = 255;
                    rice[a].prg_sensori_ricevitore[i].data2 = 255;
                    rice[a].prg_sensori_ricevitore[i].data3 = 255;
                    rice[a].prg_sensori_ricevitore[i].data4 = 255;
                    rice[a].prg_sensori_ricevitore[i].data5 = 255;
                    rice[a].prg_sensori_ricevitore[i].data6 = 255;
                    rice[a].prg_sensori_ricevitore[i].data7 = 255;
                    rice[a].prg_sensori_ricevitore[i].data8 = 255;
                    rice[a].prg_sensori_ricevitore[i].data9 = 255;
                    rice[a].prg_sensori_ricevitore[i].data10 = 255;
                    rice[a].prg_sensori_ricevitore[i].data11 = 255;
                    rice[a].prg_sensori_ricevitore[i].data12 = 255;
                    rice[a].prg_sensori_ricevitore[i].data13 = 255;
                    rice[a].prg_sensori_ricevitore[i].data14 = 255;
                    rice[a].prg_sensori_ricevitore[i].data15 = 255;
                    rice[a].prg_sensori_ricevitore[i].data16 = 255;
                    rice[a].prg_sensori_ricevitore[i].data17 = 255;
                    rice[a].prg_sensori_ricevitore[i].data18 = 255;
                    rice[a].prg_sensori_ricevitore[i].data19 = 255;
                    rice[a].prg_sensori_ricevitore[i].data20 = 255;
                    rice[a].prg_sensori_ricevitore[i].data21 = 255;
                    rice[a].prg_sensori_ricevitore[i].data22 = 255;
                    rice[a].prg_sensori_ricevitore[i].data23 = 255;
                    rice[a].prg_sensori_ricevitore[i].data24 = 255;
                    rice[a].prg_sensori_ricevitore[i].data25 = 255;
                    rice[a].prg_sensori_ricevitore[i].data26 = 255;
                    rice[a].prg_sensori_ricevitore[i].data27 = 255;
                    rice[a].prg_sensori_ricevitore[i].data28 = 255;
                    rice[a].prg_sensori_ricevitore[i].data29 = 255;
                    rice[a].prg_sensori_ricevitore[i].data30 = 255;
                }

                // Each key slot has its Mode and all three SN bytes set to 0xff, the same value as
                // 255 used above.
                for (var i = 0; i < MAX_NUM_CHIAVI_BS100_BS200; i++)
                {
                    rice[a].prg_chiavi_ricevitore[i].Mode = 0xff;
                    rice[a].prg_chiavi_ricevitore[i].SN1 = 0xff;
                    rice[a].prg_chiavi_ricevitore[i].SN2 = 0xff;
                    rice[a].prg_chiavi_ricevitore[i].SN3 = 0xff;
                }
            }
        }

        /// <summary>
        ///     Inizializza numeri telefonici
        /// </summary>
        /// <param name="numeritel" type="PrilaZa.Program.general.t_numtel[]" />
        /// <param name="descr" type="PrilaZa.Program.general.t_descr_user" />
        public static void InizializzaNumtel(ref t_numtel[] numeritel, ref t_descr_user descr)
        {
            // Labels are 1-based, from "Numero tel. 1" upward. InizializzaEventi copies them into
            // the TELEFONATA_FALLITA events. The number and client code are set to empty strings
            // rather than null.
            for (byte a = 0; a < MAX_NUM_TELEFONO; a++)
            {
                descr.telefono[a].descrizione = "Numero tel. " + (a + 1);
                numeritel[a].numero = "";
                numeritel[a].data.codice_cliente = "";
                numeritel[a].data.listen_time = 0;
                numeritel[a].data.tipo = 0;
                numeritel[a].data.opzioni.send_sms = 0;
                numeritel[a].data.opzioni.nexus_polling = 0;
                numeritel[a].data.opzioni.sia_ip_polling = 0;
                numeritel[a].data.opzioni.free2 = 0;
                numeritel[a].data.opzioni.free3 = 0;
                numeritel[a].data.opzioni.free4 = 0;
                numeritel[a].data.opzioni.free5 = 0;
                numeritel[a].data.opzioni.free6 = 0;
            }
        }

        /// <summary>
        ///     Nella struttura codici non va previsto il codice installatore!
        /// </summary>
        /// <param name="codici" type="PrilaZa.Program.general.t_prg_codici[]" />
        /// <param name="descr" type="PrilaZa.Program.general.t_descr_user" />
        public static void InizializzaCodici(ref t_prg_codici[] codici, ref t_descr_user descr)
        {
            // Resets MAX_NUM_CODICI entries. Both codici and descr.codici must already have at
            // least that many elements, along with each entry's tasti_funzione, tasti_generici and
            // out_enable arrays.
            for (byte i = 0; i < MAX_NUM_CODICI; i++)
            {
                // The label has two spaces before the number: i = 0 gives "Codice  1".
                // InizializzaEventi copies these labels into the RICONOSCIMENTO_CODICE_UTENTE
                // events.
                descr.codici[i].descrizione = "Codice  " + Convert.ToString(i + 1);
                codici[i].aree = 0;
                codici[i].menu_abilitati = 0;

                // Function keys and generic keys are cleared by separate loops, sized by
                // MAX_TASTI_FUNZIONE and MAX_TASTI_GENERICI.
                for (byte x = 0; x < MAX_TASTI_FUNZIONE; x++)
                {
                    codici[i].tasti_funzione[x].parametro = 0;
                    codici[i].tasti_funzione[x].tipo = 0;
                }

                for (byte x = 0; x < MAX_TASTI_GENERICI; x++)
                {
                    codici[i].tasti_generici[x].parametro = 0;
                    codici[i].tasti_generici[x].tipo = 0;
                }

                codici[i].opzioni.byte_opzioni = 0;
                codici[i].timer = 0;

                // Every output enable mask for the code is set to 0, for each of the
                // MAX_NUM_MASK_USCITE entries.
                for (byte w = 0; w < MAX_NUM_MASK_USCITE; w++)
                    codici[i].out_enable[w] = 0;
            }
        }
    }
}
