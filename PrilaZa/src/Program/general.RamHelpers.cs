/*
 * Static helpers on a partial class that read or fill a Tag_RAM_Globale structure. They map an
 * event-detail index to a lower/upper bound pair, find a key slot by its four serial bytes, and
 * classify terminals by their tipo_term code. They also exclude a fixed set of event indices,
 * reset one terminal's or zone pair's fields to fixed defaults, and load one radio receiver's
 * sensor, key and extra data from three byte buffers. The methods share nothing but the class
 * constants and the structure passed in, and they can be called in any order.
 */
using System;

namespace PrilaZa.Program
{
    public partial class general
    {
        /// <summary>
        /// Every matching branch sets LBound to 0 and UBound from a class constant or a literal. If
        /// dettaglio matches none of the IDX values, both ref arguments keep whatever the caller
        /// put in them. The checks are separate ifs rather than else-ifs, so if two IDX constants
        /// shared a value, the later block would overwrite the earlier one. Convert.ToInt16 throws
        /// OverflowException if a constant, or a sum of them, exceeds 32767.
        /// </summary>
        public static void DeterminaLUBound1_NoMSC(int dettaglio, ref short LBound, ref short UBound)
        {
            if (dettaglio == IDX_ALLARME_ZONA)
            {
                LBound = 0;
                // Zone alarm, zone exclusion and real-time zone bounds add the doubling count on
                // top of the zone count. With hypothetical counts of 100 and 20, UBound would be
                // 120.
                UBound = System.Convert.ToInt16(MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING);
            }
            if (dettaglio == IDX_SABOTAGGIO_TERMINALE)
            {
                LBound = 0;
                // Terminal tamper uses MAX_NUM_ZONE alone, so its range stops before the doubling
                // entries that the zone-alarm range includes.
                UBound = System.Convert.ToInt16(MAX_NUM_ZONE);
            }
            if (dettaglio == IDX_ALLARME_PARTIZIONE_INS_TOTALE)
            {
                LBound = 0;
                // From here to the user-code branches, every partition-related detail shares the
                // partition event bound.
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_SABOTAGGIO_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_ESCLUSIONE_ZONA)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING);
            }
            if (dettaglio == IDX_TEMPOREALE_ZONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING);
            }
            if (dettaglio == IDX_PARTIZIONE_NON_PRONTA_INS)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_RICHIESTA_INS_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_RICHIESTA_INS_PARTIZIONE_STAY)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_INSERIMENTO_EFF_PART)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_INSERIMENTO_EFF_PART_STAY)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_DISARM_AREA)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_RESET_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_TEMPO_DI_USCITA_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_TEMPO_DI_INGRESSO_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_TEMPO_DI_PREAVVISO_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_CAMPANELLO_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_FORZINS_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_MANCATO_INS_AREA)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_UTENTE)
            {
                LBound = 0;
                // Code, key, keypad and reader recognition each take their own count constant,
                // while the two partition-scoped recognition details further down fall back to the
                // partition bound.
                UBound = System.Convert.ToInt16(MAX_NUM_CODICI_EVENTI);
            }
            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_VALIDA)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_CHIAVI_EVENTI);
            }
            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_TASTIERE_EVENTI);
            }
            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PROXI_EVENTI);
            }
            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PARTIZIONI_EVENTI);
            }
            if (dettaglio == IDX_TELEFONATA_FALLITA)
            {
                LBound = 0;
                // Failed call, timer, thermostat, scenario and programmable details each take
                // their own event-count constant.
                UBound = System.Convert.ToInt16(MAX_NUM_TELEFONO_EVENTI);
            }
            if (dettaglio == IDX_TIMER)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_TIMERS_EVENTI);
            }
            if (dettaglio == IDX_TERMOSTATO_TASTIERA)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_TERMOSTATO_EVENTI);
            }
            if (dettaglio == IDX_SCENARIO)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_MODI_INS_EVENTI);
            }
            if (dettaglio == IDX_PROGRAMMABILE)
            {
                LBound = 0;
                UBound = System.Convert.ToInt16(MAX_NUM_PROGRAMMABILE_EVENTI);
            }
            if (dettaglio == IDX_SUPERTASTO)
            {
                LBound = 0;
                // The last three details use fixed literal upper bounds instead of class
                // constants.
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
        }

        /// <summary>
        /// Scans keyserial from index 0 and returns the index of the first slot whose four data
        /// bytes equal SN1..SN4 in order. When no slot matches, result keeps its starting value of
        /// 0.
        /// </summary>
        public static ushort TrovaIDChiave(Tag_RAM_Globale _ram, byte SN1, byte SN2, byte SN3, byte SN4)
        {
            ushort result = 0;
            bool Valido = false;

            for (ushort i = 0; i < _ram.keyserial.Length; i++)
            {
                Valido = (_ram.keyserial[i].data0 == SN1) && (_ram.keyserial[i].data1 == SN2) && (_ram.keyserial[i].data2 == SN3) && (_ram.keyserial[i].data3 == SN4);
                // A slot whose four bytes are all 0xFF is never returned. If the search serial is
                // FF FF FF FF, such a slot sets Valido to true, but the first clause is false and
                // the loop moves on.
                if ((_ram.keyserial[i].data0 != 0xff || _ram.keyserial[i].data1 != 0xff || _ram.keyserial[i].data2 != 0xff || _ram.keyserial[i].data3 != 0xff) && Valido)
                {
                    result = i;
                    break;
                }
            }
            return result;

        }
        /// <summary>
        /// Returns true only for terminal indices below MAX_NUM_ZONE whose tipo_term is 0, 2 or 3.
        /// The term argument must be non-negative, since only the upper bound is checked before
        /// indexing Terminali.
        /// </summary>
        public static bool isZona(Tag_RAM_Globale _ram, int term)
        {

            if (term < MAX_NUM_ZONE)
            {
                // Any other tipo_term value, such as 1, makes the terminal not count as a zone.
                if (_ram.Terminali[term].tipo_term == 0 || _ram.Terminali[term].tipo_term == 2 || _ram.Terminali[term].tipo_term == 3)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false only for the listed indices and true for every other value, including
        /// negative ones.
        /// </summary>
        public static bool EsisteEvento(int indice)
        {
            bool retvalue = true;
            switch (indice)
            {
                case 2763:
                case 2768:
                case 2772:
                case 2773:
                case 2774:
                case 2775:
                case 2779:
                case 2780:
                case 2781:
                case 2802:
                case 2803:
                case 2804:
                case 2806:
                case 2807:
                case 2810:
                case 2811:
                case 2814:
                case 2815:
                case 2818:
                case 2819:
                case 2821:
                case 2824:
                    // All listed cases fall through to this single assignment.
                    retvalue = false;
                    break;
            }
            return retvalue;
        }

        /// <summary>
        /// Checks only tipo_term 3, which is one of the three codes isZona accepts. Any term for
        /// which this returns true also makes isZona return true.
        /// </summary>
        public static bool isDouble(Tag_RAM_Globale _ram, int term)
        {

            // The same index-range rule as isZona applies: indices at or above MAX_NUM_ZONE give
            // false without reading Terminali.
            if (term < MAX_NUM_ZONE)
            {
                if (_ram.Terminali[term].tipo_term == 3)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes fixed defaults into one Terminali entry and leaves every field not named below,
        /// such as tipo_term, as it was. The indice argument must be a valid Terminali index.
        /// </summary>
        public static void PulisciTerminale(ref Tag_RAM_Globale _ram, int indice)
        {
            // The five thresholds are written in ascending order: 16, 56, 91, 125, 180.
            _ram.Terminali[indice].soglie[0] = 16;
            _ram.Terminali[indice].soglie[1] = 56;
            _ram.Terminali[indice].soglie[2] = 91;
            _ram.Terminali[indice].soglie[3] = 125;
            _ram.Terminali[indice].soglie[4] = 180;
            _ram.Terminali[indice].bilanciamento = 1;
            _ram.Terminali[indice].livelli_1 = 0x00;

            _ram.Terminali[indice].livelli_2 = 0x00;

            _ram.Terminali[indice].livelli_3 = 0x00;

            _ram.Terminali[indice].tempo_mono = 0x00;

            // Only the opzioni member of opt_out is cleared.
            _ram.Terminali[indice].opt_out.opzioni = 0;
        }

        /// <summary>
        /// Resets two Zone entries at once: indice and indice + MAX_NUM_TERMINALI_LOGICI. For
        /// indice 5, that means entries 5 and 5 + MAX_NUM_TERMINALI_LOGICI. Zone must therefore
        /// hold at least indice + MAX_NUM_TERMINALI_LOGICI + 1 entries.
        /// </summary>
        public static void PulisciZona(ref Tag_RAM_Globale _ram, int indice)
        {
            _ram.Zone[indice].Aree = 1;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].Aree = 1;

            _ram.Zone[indice].cicli = 15;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].cicli = 15;

            _ram.Zone[indice].durata = 20;
            // This is the one field where the two entries of a pair get different defaults: 20 for
            // the first entry and 1 for the offset one.
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].durata = 1;

            _ram.Zone[indice].impulsi = 1;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].impulsi = 1;

            _ram.Zone[indice].tipo_zona = 0x00;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].tipo_zona = 0x00;


            _ram.Zone[indice].opzioni = 0x00;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].opzioni = 0x00;


            _ram.Zone[indice].opzioni1 = 0x00;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].opzioni1 = 0x00;

            // After this step both entries agree on every other field written here.
            _ram.Zone[indice].sensibilita = 30;
            _ram.Zone[indice + MAX_NUM_TERMINALI_LOGICI].sensibilita = 30;
        }


        public static void PulisciEvento(ref Tag_RAM_Globale _ram, int IDEvento, int TermFisico, byte TipoCentrale)
        {
            byte Tag;

            // Tag starts at 255. A TipoCentrale of 3 gives 1, a TipoCentrale of 4 gives 2, and
            // every other value keeps 255.
            Tag = 255;
            if (TipoCentrale == 3) Tag = 1;
            if (TipoCentrale == 4) Tag = 2;
        }


        /// <summary>
        /// Copies receiver Ric's programming from three flat buffers: one 65-byte record per sensor
        /// in BuffDisp, one 33-byte record per key in BuffKey, and two bytes of BuffAltro. It then
        /// marks the receiver as holding data. BuffDisp must reach at least
        /// (MAX_NUM_SENSORI_RICEVITORE - 1) * 65 + 59 bytes, and BuffKey at least
        /// (MAX_NUM_CHIAVI_BS100_BS200 - 1) * 33 + 4 bytes.
        /// </summary>
        public static void Carica_RicevitoreViaRadio_Da_BufferDispositivi(ref Tag_RAM_Globale _ram, byte Ric, byte[] BuffDisp, byte[] BuffKey, byte[] BuffAltro)
        {
            byte i;

            // Each sensor record starts at i * 65. For i = 2 the record starts at 130: data1 comes
            // from byte 130, and the three terminal associations come from bytes 186, 187 and 188.
            for (i = 0; i < MAX_NUM_SENSORI_RICEVITORE; i++)
            {
                // Fields data1 through data30 map to consecutive offsets within the record, taken
                // from the start of the record.
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data1 = BuffDisp[(i * 65)];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data2 = BuffDisp[(i * 65) + 1];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data3 = BuffDisp[(i * 65) + 2];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data4 = BuffDisp[(i * 65) + 3];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data5 = BuffDisp[(i * 65) + 4];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data6 = BuffDisp[(i * 65) + 5];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data7 = BuffDisp[(i * 65) + 6];

                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data8 = BuffDisp[(i * 65) + 7];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data9 = BuffDisp[(i * 65) + 8];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data10 = BuffDisp[(i * 65) + 9];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data11 = BuffDisp[(i * 65) + SIZE_DATAMESS];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data12 = BuffDisp[(i * 65) + 11];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data13 = BuffDisp[(i * 65) + 12];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data14 = BuffDisp[(i * 65) + 13];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data15 = BuffDisp[(i * 65) + 14];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data16 = BuffDisp[(i * 65) + 15];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data17 = BuffDisp[(i * 65) + 16];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data18 = BuffDisp[(i * 65) + 17];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data19 = BuffDisp[(i * 65) + 18];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data20 = BuffDisp[(i * 65) + 19];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data21 = BuffDisp[(i * 65) + 20];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data22 = BuffDisp[(i * 65) + 21];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data23 = BuffDisp[(i * 65) + 22];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data24 = BuffDisp[(i * 65) + 23];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data25 = BuffDisp[(i * 65) + 24];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data26 = BuffDisp[(i * 65) + 25];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data27 = BuffDisp[(i * 65) + 26];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data28 = BuffDisp[(i * 65) + 27];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data29 = BuffDisp[(i * 65) + 28];
                _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data30 = BuffDisp[(i * 65) + 29];


                //Terminali
                _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale1 = BuffDisp[(i * 65) + 56];
                // The terminal associations come from offsets 56 to 58 of the same record, not
                // from the bytes right after the sensor data.
                _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale2 = BuffDisp[(i * 65) + 57];
                _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale3 = BuffDisp[(i * 65) + 58];
            }
            // Each key record starts at i * 33, and only its first four bytes are read. For i = 1
            // these are bytes 33 to 36, giving SN1, SN2, SN3 and Mode.
            for (i = 0; i < MAX_NUM_CHIAVI_BS100_BS200; i++)
            {
                _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN1 = BuffKey[(i * 33)];
                _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN2 = BuffKey[(i * 33) + 1];
                _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN3 = BuffKey[(i * 33) + 2];
                _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].Mode = BuffKey[(i * 33) + 3];
            }
            // The two extra bytes come from the start of BuffAltro, so that buffer needs at least
            // 2 bytes.
            _ram.Ricevitore_viaradio[Ric].ric_dati_extra.data6 = BuffAltro[0];

            _ram.Ricevitore_viaradio[Ric].ric_dati_extra.data7 = BuffAltro[1];

            // The dati flag is set only after every copy has succeeded. An out-of-range index
            // throws before this line, leaving dati unchanged while any fields copied before the
            // throw stay written.
            _ram.Ricevitore_viaradio[Ric].dati = true;
        }

    }


}
