/*
 * Copies the wireless receiver programming held in the global RAM image into flat per-device byte
 * buffers and readable fields. It also declares the sizing values and the Tag_RAM_Globale class
 * that holds that image. The loader picks one of two receivers by comparing its byte argument with
 * IndirizzoRicevitore[0] and IndirizzoRicevitore[1]. It then rebuilds that receiver's sensor and
 * key buffer arrays from the matching Ricevitore_viaradio entry. Each entry gets a fixed-size byte
 * array with the source fields at set offsets, plus SN, terminal, type and progressive values read
 * back from those offsets.
 */
using System;
using System.Runtime.InteropServices;

namespace PrilaZa
{
    namespace Program
    {  
        public partial class general
        {
            /// <summary>
            /// Rebuilds the sensor buffers and key buffers for one receiver inside _ram. Ric plays
            /// two roles: it is compared with the two receiver addresses to choose the R0 or R1
            /// target arrays, and it is also the index into _ram.Ricevitore_viaradio for the source
            /// data. So it must be both a matching address and a valid index into that array.
            /// Tag_RAM_Globale is a class, so the arrays assigned here land in the caller's object
            /// through the reference. Nothing is returned.
            /// </summary>
            public static void Carica_BufferDispositivi_Da_RicevitoreViaRadio(ref Tag_RAM_Globale _ram, byte Ric)
            {
                // The first branch wins. If Ric matches neither address, the method changes
                // nothing. If both addresses were equal, only the R0 arrays would ever be filled.
                if (Ric == IndirizzoRicevitore[0]) //Talmenex R0.0
                {
                    // A new array replaces whatever BufferDispositivi_R0 held before, so every
                    // call drops all earlier sensor buffer contents. It holds one entry per sensor
                    // slot.
                    _ram.BufferDispositivi_R0 = new t_BufferDispositivo_Ricevitore[MAX_NUM_SENSORI_RICEVITORE];

                    // Carico effettivamente il buffer dei dispositivi presi dalla Ram.
                    for (byte i = 0; i < MAX_NUM_SENSORI_RICEVITORE; i++)
                    {
                        // Each sensor buffer is 6 + 59 = 65 bytes, indices 0 to 64. The code below
                        // fills only the leading block and offsets 56 to 58. Every other byte
                        // keeps the zero that a new byte array starts with.
                        _ram.BufferDispositivi_R0[i].BufferDispositivo = new byte[6 + 59];
                        // The thirty fields data1 to data30 go to consecutive offsets, data1 at 0
                        // up to data30 at 29. Byte 0 to 2 are later read back as the serial number
                        // and byte 3 as the type, so the order of these first lines matters.
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[0] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data1;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[1] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data2;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[2] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data3;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[3] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data4;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[4] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data5;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[5] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data6;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[6] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data7;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[7] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data8;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[8] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data9;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[9] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data10;
                        // The eleventh field is written at index SIZE_DATAMESS rather than at a
                        // literal offset. Changing that constant moves where data11 lands in every
                        // sensor buffer.
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[SIZE_DATAMESS] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data11;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[11] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data12;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[12] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data13;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[13] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data14;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[14] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data15;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[15] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data16;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[16] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data17;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[17] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data18;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[18] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data19;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[19] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data20;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[20] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data21;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[21] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data22;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[22] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data23;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[23] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data24;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[24] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data25;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[25] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data26;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[26] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data27;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[27] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data28;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[28] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data29;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[29] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data30;
                        // The three terminal associations for sensor slot i are placed at fixed
                        // offsets 56, 57 and 58. These are the bytes T1, T2 and T3 are read from
                        // below, so the offsets must stay in step.
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[56] = _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale1;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[57] = _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale2;
                        _ram.BufferDispositivi_R0[i].BufferDispositivo[58] = _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale3;

                        // SN is built from bytes 0, 1 and 2. Each byte is turned into decimal
                        // text, passed to ConvertAny2Any with SIZE_DATAMESS and 16, and
                        // left-padded with '0' to at least two characters. PadLeft never shortens
                        // a longer result. For example, conversions returning "5", "1F" and "3"
                        // give SN "051F03".
                        _ram.BufferDispositivi_R0[i].SN = ConvertAny2Any(_ram.BufferDispositivi_R0[i].BufferDispositivo[0].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                          ConvertAny2Any(_ram.BufferDispositivi_R0[i].BufferDispositivo[1].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                          ConvertAny2Any(_ram.BufferDispositivi_R0[i].BufferDispositivo[2].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0');
                        // T1, T2 and T3 repeat the terminal bytes just stored at 56 to 58. They
                        // equal Terminale1 to Terminale3 of associazioni_terminali[i].
                        _ram.BufferDispositivi_R0[i].T1 = _ram.BufferDispositivi_R0[i].BufferDispositivo[56];
                        _ram.BufferDispositivi_R0[i].T2 = _ram.BufferDispositivi_R0[i].BufferDispositivo[57];
                        _ram.BufferDispositivi_R0[i].T3 = _ram.BufferDispositivi_R0[i].BufferDispositivo[58];
                        // Tipo is byte 3 of the buffer, which is the value copied from data4
                        // above.
                        _ram.BufferDispositivi_R0[i].Tipo = _ram.BufferDispositivi_R0[i].BufferDispositivo[3];
                        // Progressivo reads index 64, the last byte of the 65-byte buffer.
                        _ram.BufferDispositivi_R0[i].Progressivo = _ram.BufferDispositivi_R0[i].BufferDispositivo[64];
                    }


                    // The key buffers are rebuilt from scratch the same way, one entry per key
                    // slot, replacing any earlier BufferChiavi_R0 array.
                    _ram.BufferChiavi_R0 = new t_BufferDispositivo_Ricevitore[MAX_NUM_CHIAVI_BS100_BS200];

                    // The loop counter is a byte, so MAX_NUM_CHIAVI_BS100_BS200 and
                    // MAX_NUM_SENSORI_RICEVITORE must stay below 256. Otherwise i wraps from 255
                    // back to 0 and the loop never ends.
                    for (byte i = 0; i < MAX_NUM_CHIAVI_BS100_BS200; i++)
                    {
                        // Each key buffer is 4 + 29 = 33 bytes, indices 0 to 32. Only bytes 0 to 3
                        // are written here: the three serial bytes and the mode.
                        _ram.BufferChiavi_R0[i].BufferDispositivo = new byte[4 + 29];
                        _ram.BufferChiavi_R0[i].BufferDispositivo[0] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN1;
                        _ram.BufferChiavi_R0[i].BufferDispositivo[1] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN2;
                        _ram.BufferChiavi_R0[i].BufferDispositivo[2] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN3;
                        _ram.BufferChiavi_R0[i].BufferDispositivo[3] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].Mode;

                        // The key SN uses the same conversion and padding as the sensor SN, over
                        // SN1, SN2 and SN3 in that order. Two keys with equal serial bytes get
                        // equal SN strings.
                        _ram.BufferChiavi_R0[i].SN = ConvertAny2Any(_ram.BufferChiavi_R0[i].BufferDispositivo[0].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                     ConvertAny2Any(_ram.BufferChiavi_R0[i].BufferDispositivo[1].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                     ConvertAny2Any(_ram.BufferChiavi_R0[i].BufferDispositivo[2].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0');

                        // Progressivo for a key reads the last byte, index 32, of the 33-byte
                        // buffer. Key buffers set no T1 to T3 or Tipo fields.
                        _ram.BufferChiavi_R0[i].Progressivo = _ram.BufferChiavi_R0[i].BufferDispositivo[32];
                    }
                }

                else if (Ric == IndirizzoRicevitore[1]) //Talmenex R0.1
                {

                    // This branch mirrors the R0 branch line for line but writes the R1 arrays.
                    // Any change to offsets, sizes or derived fields in one branch must be copied
                    // to the other, or the two receivers will produce differently shaped buffers.
                    _ram.BufferDispositivi_R1 = new t_BufferDispositivo_Ricevitore[MAX_NUM_SENSORI_RICEVITORE];

                    // Carico effettivamente il buffer dei dispositivi presi dalla Ram.
                    for (byte i = 0; i < MAX_NUM_SENSORI_RICEVITORE; i++)
                    {
                        // Same 65-byte sensor layout as for R0. Bytes 0 to 29 come from data1 to
                        // data30 and bytes 56 to 58 from the terminal associations.
                        _ram.BufferDispositivi_R1[i].BufferDispositivo = new byte[6 + 59];
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[0] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data1;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[1] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data2;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[2] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data3;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[3] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data4;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[4] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data5;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[5] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data6;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[6] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data7;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[7] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data8;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[8] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data9;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[9] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data10;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[SIZE_DATAMESS] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data11;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[11] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data12;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[12] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data13;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[13] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data14;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[14] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data15;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[15] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data16;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[16] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data17;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[17] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data18;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[18] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data19;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[19] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data20;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[20] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data21;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[21] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data22;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[22] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data23;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[23] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data24;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[24] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data25;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[25] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data26;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[26] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data27;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[27] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data28;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[28] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data29;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[29] = _ram.Ricevitore_viaradio[Ric].prg_sensori_ricevitore[i].data30;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[56] = _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale1;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[57] = _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale2;
                        _ram.BufferDispositivi_R1[i].BufferDispositivo[58] = _ram.Ricevitore_viaradio[Ric].associazioni_terminali[i].Terminale3;

                        // SN for the second receiver's sensors is built the same way: three
                        // converted, zero-padded pieces from bytes 0 to 2, concatenated.
                        _ram.BufferDispositivi_R1[i].SN = ConvertAny2Any(_ram.BufferDispositivi_R1[i].BufferDispositivo[0].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                          ConvertAny2Any(_ram.BufferDispositivi_R1[i].BufferDispositivo[1].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                          ConvertAny2Any(_ram.BufferDispositivi_R1[i].BufferDispositivo[2].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0');
                        _ram.BufferDispositivi_R1[i].T1 = _ram.BufferDispositivi_R1[i].BufferDispositivo[56];
                        _ram.BufferDispositivi_R1[i].T2 = _ram.BufferDispositivi_R1[i].BufferDispositivo[57];
                        _ram.BufferDispositivi_R1[i].T3 = _ram.BufferDispositivi_R1[i].BufferDispositivo[58];
                        _ram.BufferDispositivi_R1[i].Tipo = _ram.BufferDispositivi_R1[i].BufferDispositivo[3];
                        _ram.BufferDispositivi_R1[i].Progressivo = _ram.BufferDispositivi_R1[i].BufferDispositivo[64];
                    }


                    // Key buffers for the second receiver, rebuilt from the prg_chiavi_ricevitore
                    // entries of Ricevitore_viaradio[Ric].
                    _ram.BufferChiavi_R1 = new t_BufferDispositivo_Ricevitore[MAX_NUM_CHIAVI_BS100_BS200];

                    for (byte i = 0; i < MAX_NUM_CHIAVI_BS100_BS200; i++)
                    {
                        // 33 bytes per key buffer, matching the R0 key layout. Only offsets 0 to 3
                        // are set before Progressivo reads offset 32.
                        _ram.BufferChiavi_R1[i].BufferDispositivo = new byte[4 + 29];
                        _ram.BufferChiavi_R1[i].BufferDispositivo[0] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN1;
                        _ram.BufferChiavi_R1[i].BufferDispositivo[1] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN2;
                        _ram.BufferChiavi_R1[i].BufferDispositivo[2] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].SN3;
                        _ram.BufferChiavi_R1[i].BufferDispositivo[3] = _ram.Ricevitore_viaradio[Ric].prg_chiavi_ricevitore[i].Mode;

                        _ram.BufferChiavi_R1[i].SN = ConvertAny2Any(_ram.BufferChiavi_R1[i].BufferDispositivo[0].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                     ConvertAny2Any(_ram.BufferChiavi_R1[i].BufferDispositivo[1].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0') +
                                                     ConvertAny2Any(_ram.BufferChiavi_R1[i].BufferDispositivo[2].ToString(), SIZE_DATAMESS, 16).PadLeft(2, '0');
                        // As for R0, Progressivo comes from the final byte of the key buffer.
                        _ram.BufferChiavi_R1[i].Progressivo = _ram.BufferChiavi_R1[i].BufferDispositivo[32];
                    }

                }
            }

            // LA DIMENSIONE DEI VARI ARRAY è PARAMETRIZZATA SU VARIABILI PUBBLICHE DI QUESTA CLASSE (ES. MAX_NUM_TEMPORIZZATORI). TENERE CONTO DI QUESTO E RICORDARSI DI MODIFICARE I VALORI DELLE VARIABILI PUBBLICHE DI QUESTA
            // CLASSE IN OGNI FILE IN CUI QUESTA CLASSE VIENE INCLUSA
            public static byte MAX_NUM_TEMPORIZZATORI = 20;
            /// <summary>
            /// These sizes are public static fields, not constants or read-only fields, so any code
            /// can change them at run time. An array already allocated from one of them keeps its
            /// old length after such a change. SSID_NAME_SIZE and MAC_ADDRESS_LENGTH are bytes and
            /// cannot exceed 255.
            /// </summary>
            public static byte SSID_NAME_SIZE = 100;
            public static byte MAC_ADDRESS_LENGTH = 6;
            /// <summary>
            /// The map limits are int rather than byte because some exceed 255; MAX_MAP_OBJECTS is
            /// 400.
            /// </summary>
            public static int MAX_MAPS = 20;
            public static int MAX_MAP_OBJECTS = 400;
            public static int MAX_MAPS_ALIEN = 10;
            /// <summary>
            /// Three limits bound the alien map data: maps per object, total objects, and status
            /// entries per object. A maintainer resizing alien structures must keep these counts
            /// consistent with each other.
            /// </summary>
            public static int MAX_MAP_PER_OBJECTS_ALIEN = 20;
            public static int MAX_MAP_OBJECTS_ALIEN = 200;
            public static int MAX_MAP_OBJECTS_ALIEN_STATUS = 10;
            public static int N_OUT_DIMMER = 10; //Per sincronizzare con ARM, non posso alterare il tipo di variabile (struct), ma devo lasciare 64 bit.
            /// <summary>
            /// Count of dimmer structures, kept separate from N_OUT_DIMMER.
            /// </summary>
            public static int N_DIMMER_STRUCTS = 50;
            /// <summary>
            /// NRetStr_Logger and NByteRetStr_Logger are a pair: the first is 20 and the second is
            /// 6.
            /// </summary>
            public static int NRetStr_Logger = 20;
            public static int NByteRetStr_Logger = 6;
            public static bool BitPositionInverted = false; // definizione presente anche in CEntrale.cs

            #region RAM_GLOBALE

            [StructLayout(LayoutKind.Sequential)]
            public partial class Tag_RAM_Globale
            {
                /// <summary>
                /// Tag_RAM_Globale gathers every programming section as fields in one object. It is
                /// passed around by reference, so methods such as the loader above fill its arrays
                /// in place. Sequential layout keeps the fields in declaration order when the
                /// object is marshalled. Most fields are arrays or nested structures that start as
                /// null until some code assigns them.
                /// </summary>
                public general.T_Centrale Centrale;
                public general.T_Modem Modem;
                /// <summary>
                /// Aree, Timers and the other array fields have no length fixed here. Their sizes
                /// come from whatever code allocates them.
                /// </summary>
                public general.T_prg_aree[] Aree;
                public general.t_prg_timers[] Timers;

                public general.t_numtel[] NumeriTel;
                public general.t_p2sianumtel[] portaNexus;
                /// <summary>
                /// The string array sia_ip_url sits among the structure arrays; like them, it
                /// starts null until assigned.
                /// </summary>
                public string[] sia_ip_url;
                public general.t_icona[] Icona;
                public general.t_prg_mod_ins[] ModoIns;
                public general.t_descr_user Descrizioni;
                public general.t_macro[] Macro;
                public general.t_prg_chiavi[] Chiavi;
                public general.t_prg_codici[] Codici;
                public general.t_prg_terminals[] Terminali;
                public general.t_prg_uscite[] Uscite;

                /// <summary>
                /// These byte and ushort vectors are kept apart from the per-item structures, next
                /// to Uscite and Zone.
                /// </summary>
                public byte[] VettoreAltreOpzioniUscite; //maggiore di 255
                public byte[] VettoreOpzioniEspansioni; //maggiore di 255
                public byte[] _VettoreTerminaliFisici; //maggiore di 255
                public byte[] VettoreIconeUscite; //maggiore di 255
                public byte[] VettoreIsteresi; //maggiore di 255
                public ushort[] VettoreContactIDTerminaliFisici; //maggiore di 255

                public general.t_prg_zones[] Zone;
                public general.t_descr_software descSoft;
                public general.t_evento[] eventi;
                public general.t_prg_tastiere[] tastiere;
                public general.t_prg_proxi[] proxi;
                public general.t_ep_expander_presenti expander;
                public general.t_logger[] logger;

                /// <summary>
                /// Five fields share the t_dev_presenti type, one each for present, vanished,
                /// tampered, cloned and activated devices, so each set can be read or replaced on
                /// its own.
                /// </summary>
                public general.t_dev_presenti DevPresenti;
                public general.t_dev_presenti DevScomparsi;
                public general.t_dev_presenti DevSabotati;
                public general.t_dev_presenti DevClonati;
                public general.t_dev_presenti DevAttivati;

                //Strutture allarme grafico
                public general.t_grafica_alien GraficaAlien;
                public general.t_maps[] Map;
                public general.t_mapobject[] MapObject;

                public general.t_telecamere_onvif[] TelecamereOnvif;
                public general.t_prg_video[] SensoriVideo; //aggiunta per sincronizzazione con ARM
                /// <summary>
                /// Three separate byte arrays hold per-user flags, one for code enable, one for key
                /// enable and one for acquired keys. They must be indexed the same way for the same
                /// user.
                /// </summary>
                public byte[] User_Code_Enable;
                public byte[] User_Key_Enable;
                public byte[] User_Key_Acquisite;

                public general.t_messaggi_vocali MessaggiVocali;
                public general.T_SmartLan SmartLan;
                public general.eep_exp_wireless exp_wireless;
                public general.t_prg_generic_term[] prg_generic_term;


                //Impostazioni WiFi
                public general.t_prg_wifi WifiSettings;


                //////////////////////////////////////////////
                // Campi aggiunti per completare la ram gloabale
                //////////////////////////////////////////////

                public string firmware;
                /// <summary>
                /// Plain scalar flag stored alongside the programming data.
                /// </summary>
                public bool WriteOnPanel;


                public byte Radiointerface;
                /// <summary>
                /// Radiointerface and RadioType/RadioRelease are single values. Radiointerfaces,
                /// RadioTypes and RadioReleases are their array counterparts.
                /// </summary>
                public byte[] Radiointerfaces;
                public string[] RadioTypes;
                public string[] RadioReleases;
                public string RadioType;
                public string RadioRelease;



                /// <summary>
                /// Three parallel fields cover parameter descriptions, two as byte vectors and one
                /// as a string array.
                /// </summary>
                public byte[] vettfisici_par;
                public byte[] vettdescrizioni_par;
                public string[] descrizioni_par;

                // Array che memorizza chi è programmato per accendersi durate stato di Allarme
                public byte[] OutAddrOn;
                // Array che memorizza chi è programmato per spegnersi durante stato di memoria Allarme.
                public byte[] OutAddrOff;
                /// <summary>
                /// PrgSirena and PrgSirenaBKP are paired byte arrays. PrgSirena_VR and
                /// PrgSirenaBKP_VR below form the same pairing with structures.
                /// </summary>
                public byte[] PrgSirena;
                public byte[] PrgSirenaBKP;


                public general.t_prgsirena_vr[] PrgSirena_VR;
                public general.t_prgsirena_vr[] PrgSirenaBKP_VR;

                public byte PrgMonitorSirena;
                public general.t_wls_device[] SireneViaRadio;
                public general.t_wls_device[] TastiereViaRadio;
                public general.t_sensvideo_arruolati[] SensoriVideoArruolati;
                /// <summary>
                /// Ricevitore_viaradio is the source the loader reads: entry Ric supplies
                /// prg_sensori_ricevitore, associazioni_terminali and prg_chiavi_ricevitore, each
                /// indexed by slot.
                /// </summary>
                public general.t_ricevitore[] Ricevitore_viaradio;

                /// <summary>
                /// Array of uint values placed next to the receiver array it is named after.
                /// </summary>
                public uint[] Boss_Ricevitore_viaradio;

                // PATTERN
                public general.T_PatternSirena[] PatternSirene;
                /// <summary>
                /// Second array of the same pattern type as PatternSirene, following the same BKP
                /// pairing used for the siren programming fields.
                /// </summary>
                public general.T_PatternSirena[] PatternSireneBKP;

                // SMARTLINK
                public general.t_numtel_smartlink[] NumTelSmartlink;
                public general.t_macro_smartlink[] MacroSmartLink;
                public general.t_sms_smartlink[] smsSmartLink;
                public general.t_messaggi_smartlink[] messaggiSmartLink;
                public general.t_credit_check[] controllocredito;
                public general.t_altri_par_nexus altripar;
                public general.t_smartlink_volume smartlinkvolume;
                public general.t_smartlink_opzioni smartlinkopzioni;

                // EVENTI
                public general.t_struct_evento_4[] evento4;

                public general.t_evento_programmabile[] eventoprogr;

                /// <summary>
                /// Timer programming array; the shared sizing values above include
                /// MAX_NUM_TEMPORIZZATORI.
                /// </summary>
                public general.t_prg_temporizz[] temporizzatori;

                // CONTATORI
                public general.t_prg_contatore[] contatori;

                // SIRENE A LED
                public general.t_prg_sirena_led[] sirenaled;

                //CHIAVI SERIALI
                public general.t_chiavi_serial[] keyserial;
                public general.t_gprs gprs;

                // USCITE DIMMER

                public general.t_prg_out_dimmer[] uscite_dimmer_eventi;

                /// <summary>
                /// BufferDispositivi_R0 and BufferDispositivi_R1 hold the 65-byte sensor buffers
                /// built by the loader for the two receiver addresses. Each is replaced, not
                /// updated, on every load of its receiver.
                /// </summary>
                public general.t_BufferDispositivo_Ricevitore[] BufferDispositivi_R0;
                public general.t_BufferDispositivo_Ricevitore[] BufferDispositivi_R1;
                /// <summary>
                /// BufferChiavi_R0 and BufferChiavi_R1 hold the 33-byte key buffers for the same
                /// two receivers. They reuse the sensor entry type but only fill SN and
                /// Progressivo.
                /// </summary>
                public general.t_BufferDispositivo_Ricevitore[] BufferChiavi_R0;
                public general.t_BufferDispositivo_Ricevitore[] BufferChiavi_R1;

                /// <summary>
                /// List used by the wireless wizard. The loader above does not touch it.
                /// </summary>
                public general.t_ListaWirelessWizard[] ListaDispositiviWizard;
            }
            #endregion

        }

    }
}
