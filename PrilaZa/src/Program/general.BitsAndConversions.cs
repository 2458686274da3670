/*
 * Holds static helpers that set up default terminal descriptions and settings, test and change
 * single bits and nibbles in values from 8 to 64 bits, convert numbers between bases, work out
 * device RAM addresses, map a flat terminal index to a device, and give the starting ordinal of a
 * message block. Every bit routine reads the shared BitPositionInverted flag, so all of them count
 * bit positions the same way. InizializzaTerminali and TrovaDeviceCorrispondente use the same flat
 * index layout: central terminals first, then expansions of five terminals, then keypads of two.
 * InizializzaTerminali sets tipo_term to 4, and isZona_dett tests that field.
 */
using System;

namespace PrilaZa.Program
{
    public partial class general
    { 
        #region public static void InizializzaTerminali(ref t_prg_terminals term, ref t_descr_user descr, byte tipoCentrale)
        /// <summary>
        /// Fills the logical, physical and zone description arrays and resets every logical
        /// terminal to default settings. Labels are written only for IPER and PRO panels. The term
        /// array and descr.zone need at least MAX_NUM_TERMINALI_LOGICI entries, and descr.logici
        /// needs twice that many.
        /// </summary>
        public static void InizializzaTerminali(ref t_prg_terminals[] term, ref t_descr_user descr, byte tipoCentrale)
        {
            int x;
            //per la retrocompatibilità
            for (x = 0; x < MAX_NUM_TERMINALI_LOGICI * 2; x++)
            {
                // Every slot is blanked before labels are written, so any index that no branch
                // below labels stays empty. The upper half of logici, from
                // MAX_NUM_TERMINALI_LOGICI up to twice that count, is never labelled.
                descr.logici[x].descrizione = "";
            }
            for (x = 0; x < MAX_NUM_TERMINALI_LOGICI; x++)
            {
                // Any tipoCentrale other than IPER or PRO matches no case, so its logical
                // descriptions stay blank.
                switch (tipoCentrale)
                {
                    case (byte)TIPO_CENTRALE.IPER:
                    case (byte)TIPO_CENTRALE.PRO:
                        if (x >= 0 & x < SIZE_DATAMESS)
                        {
                            // The "00" format pads to two digits, so x = 0 gives "CENTRALE  T01".
                            // This label has two spaces, while the physical and zone labels below
                            // have one.
                            descr.logici[x].descrizione = "CENTRALE  T" + (x + 1).ToString("00");
                        }
                        else if (x >= SIZE_DATAMESS & x < (SIZE_DATAMESS + (20 * 10)))
                        {
                            // Expansions hold five terminals each. For x = SIZE_DATAMESS + 7, (7 /
                            // 5) + 1 = 2 and (7 % 5) + 1 = 3, giving "ESPANS. 02 T03". The range
                            // of 200 entries covers expansions 01 to 40.
                            descr.logici[x].descrizione = "ESPANS. " + (((x - SIZE_DATAMESS) / 5) + 1).ToString("00") + " T" + (((x - SIZE_DATAMESS) % 5) + 1).ToString("00");
                        }
                        else if (x >= (SIZE_DATAMESS + (20 * 10)) & x < ((SIZE_DATAMESS + (20 * 10)) + 2))
                        {
                            // After the expansions come 15 keypads with two terminals each, 30
                            // entries in all. For example x = SIZE_DATAMESS + 200 + 5 falls in the
                            // +4..+6 range and gives "TAST. 03 T02".
                            descr.logici[x].descrizione = "TAST. 01 T" + (x - (SIZE_DATAMESS + (20 * 10)) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 2) & x < ((SIZE_DATAMESS + (20 * 10)) + 4))
                        {
                            descr.logici[x].descrizione = "TAST. 02 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 2) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 4) & x < ((SIZE_DATAMESS + (20 * 10)) + 6))
                        {
                            descr.logici[x].descrizione = "TAST. 03 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 4) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 6) & x < ((SIZE_DATAMESS + (20 * 10)) + 8))
                        {
                            descr.logici[x].descrizione = "TAST. 04 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 6) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 8) & x < ((SIZE_DATAMESS + (20 * 10)) + 10))
                        {
                            descr.logici[x].descrizione = "TAST. 05 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 8) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 10) & x < ((SIZE_DATAMESS + (20 * 10)) + 12))
                        {
                            descr.logici[x].descrizione = "TAST. 06 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 10) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 12) & x < ((SIZE_DATAMESS + (20 * 10)) + 14))
                        {
                            descr.logici[x].descrizione = "TAST. 07 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 12) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 14) & x < ((SIZE_DATAMESS + (20 * 10)) + 16))
                        {
                            descr.logici[x].descrizione = "TAST. 08 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 14) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 16) & x < ((SIZE_DATAMESS + (20 * 10)) + 18))
                        {
                            descr.logici[x].descrizione = "TAST. 09 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 16) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 18) & x < ((SIZE_DATAMESS + (20 * 10)) + 20))
                        {
                            descr.logici[x].descrizione = "TAST. 10 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 18) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 20) & x < ((SIZE_DATAMESS + (20 * 10)) + 22))
                        {
                            descr.logici[x].descrizione = "TAST. 11 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 20) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 22) & x < ((SIZE_DATAMESS + (20 * 10)) + 24))
                        {
                            descr.logici[x].descrizione = "TAST. 12 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 22) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 24) & x < ((SIZE_DATAMESS + (20 * 10)) + 26))
                        {
                            descr.logici[x].descrizione = "TAST. 13 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 24) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 26) & x < ((SIZE_DATAMESS + (20 * 10)) + 28))
                        {
                            descr.logici[x].descrizione = "TAST. 14 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 26) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 28) & x < ((SIZE_DATAMESS + (20 * 10)) + 30))
                        {
                            descr.logici[x].descrizione = "TAST. 15 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 28) + 1).ToString("00");
                        }
                        break;
                }
            }

            for (x = 0; x < MAX_NUM_TERMINALI_FISICI; x++)
            {
                // Physical descriptions are cleared and then labelled with the same layout as the
                // logical ones, so index x has the same name in both arrays, apart from the
                // spacing of the central label.
                descr.fisici[x].descrizione = "";
            }

            for (x = 0; x < MAX_NUM_TERMINALI_FISICI; x++)
            {
                switch (tipoCentrale)
                {
                    case (byte)TIPO_CENTRALE.IPER:
                    case (byte)TIPO_CENTRALE.PRO:
                        if (x >= 0 & x < SIZE_DATAMESS)
                            descr.fisici[x].descrizione = "CENTRALE T" + (x + 1).ToString("00");
                        else if (x >= SIZE_DATAMESS & x < (SIZE_DATAMESS + (20 * 10)))
                        {
                            descr.fisici[x].descrizione = "ESPANS. " + (((x - SIZE_DATAMESS) / 5) + 1).ToString("00") + " T" + (((x - SIZE_DATAMESS) % 5) + 1).ToString("00");
                        }
                        else if (x >= (SIZE_DATAMESS + (20 * 10)) & x < ((SIZE_DATAMESS + (20 * 10)) + 2))
                        {
                            descr.fisici[x].descrizione = "TAST. 01 T" + (x - (SIZE_DATAMESS + (20 * 10)) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 2) & x < ((SIZE_DATAMESS + (20 * 10)) + 4))
                        {
                            descr.fisici[x].descrizione = "TAST. 02 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 2) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 4) & x < ((SIZE_DATAMESS + (20 * 10)) + 6))
                        {
                            descr.fisici[x].descrizione = "TAST. 03 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 4) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 6) & x < ((SIZE_DATAMESS + (20 * 10)) + 8))
                        {
                            descr.fisici[x].descrizione = "TAST. 04 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 6) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 8) & x < ((SIZE_DATAMESS + (20 * 10)) + 10))
                        {
                            descr.fisici[x].descrizione = "TAST. 05 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 8) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 10) & x < ((SIZE_DATAMESS + (20 * 10)) + 12))
                        {
                            descr.fisici[x].descrizione = "TAST. 06 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 10) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 12) & x < ((SIZE_DATAMESS + (20 * 10)) + 14))
                        {
                            descr.fisici[x].descrizione = "TAST. 07 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 12) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 14) & x < ((SIZE_DATAMESS + (20 * 10)) + 16))
                        {
                            descr.fisici[x].descrizione = "TAST. 08 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 14) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 16) & x < ((SIZE_DATAMESS + (20 * 10)) + 18))
                        {
                            descr.fisici[x].descrizione = "TAST. 09 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 16) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 18) & x < ((SIZE_DATAMESS + (20 * 10)) + 20))
                        {
                            descr.fisici[x].descrizione = "TAST. 10 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 18) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 20) & x < ((SIZE_DATAMESS + (20 * 10)) + 22))
                        {
                            descr.fisici[x].descrizione = "TAST. 11 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 20) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 22) & x < ((SIZE_DATAMESS + (20 * 10)) + 24))
                        {
                            descr.fisici[x].descrizione = "TAST. 12 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 22) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 24) & x < ((SIZE_DATAMESS + (20 * 10)) + 26))
                        {
                            descr.fisici[x].descrizione = "TAST. 13 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 24) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 26) & x < ((SIZE_DATAMESS + (20 * 10)) + 28))
                        {
                            descr.fisici[x].descrizione = "TAST. 14 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 26) + 1).ToString("00");
                        }
                        else if (x >= ((SIZE_DATAMESS + (20 * 10)) + 28) & x < ((SIZE_DATAMESS + (20 * 10)) + 30))
                        {
                            descr.fisici[x].descrizione = "TAST. 15 T" + (x - ((SIZE_DATAMESS + (20 * 10)) + 28) + 1).ToString("00");
                        }
                        break;
                }
            }

            for (x = 0; x < MAX_NUM_TERMINALI_LOGICI; x++)
            {
                // Zone descriptions are cleared in the same pass that resets the terminal
                // settings, before the next loop writes the zone labels.
                descr.zone[x].descrizione = "";
                // Every logical terminal gets the same five thresholds, balance 3, zeroed levels,
                // timer and output options, and is marked not present. Calling this method
                // therefore overwrites any settings already held in term.
                term[x].soglie[0] = 16;
                term[x].soglie[1] = 56;
                term[x].soglie[2] = 91;
                term[x].soglie[3] = 125;
                term[x].soglie[4] = 180;
                term[x].bilanciamento = 3;
                term[x].livelli_1 = 0;
                term[x].livelli_2 = 0;
                term[x].livelli_3 = 0;
                term[x].tempo_mono = 0;
                term[x].opt_out.opzioni = 0;
                // A tipo_term of 4 makes isZona_dett return false for this terminal's alarm,
                // tamper and exclusion details until the type is changed to 0, 2 or 3.
                term[x].tipo_term = 4;
                term[x].presente = false;
            }
            for (x = 0; x < MAX_NUM_TERMINALI_LOGICI; x++)
            {
                switch (tipoCentrale)
                {
                    case (byte)TIPO_CENTRALE.IPER:
                        // Zone labels have no keypad ranges. Every index from SIZE_DATAMESS up to
                        // MAX_NUM_TERMINALI_LOGICI gets an "ESPANS." label worked out from the
                        // offset divided by five. The IPER and PRO cases build identical strings.
                        if (x >= 0 & x < SIZE_DATAMESS)
                            descr.zone[x].descrizione = "CENTRALE T" + (x + 1).ToString("00");
                        else if (x >= SIZE_DATAMESS & x < MAX_NUM_TERMINALI_LOGICI)
                            descr.zone[x].descrizione = "ESPANS. " + (((x - SIZE_DATAMESS) / 5) + 1).ToString("00") + " T" + (((x - SIZE_DATAMESS) % 5) + 1).ToString("00");
                        break;
                    case (byte)TIPO_CENTRALE.PRO:
                        if (x >= 0 & x < SIZE_DATAMESS)
                            descr.zone[x].descrizione = "CENTRALE T" + (x + 1).ToString("00");
                        else if (x >= SIZE_DATAMESS & x < MAX_NUM_TERMINALI_LOGICI)
                            descr.zone[x].descrizione = "ESPANS. " + ((x - SIZE_DATAMESS) / 5 + 1).ToString("00") + " T" + (((x - SIZE_DATAMESS) % 5) + 1).ToString("00");
                        break;

                }
                term[x].tipo_term = 4;  //4 diverso da 0, 2 e 3 (altrimenti la descrizione delle zone non viene selezionata nel pc)
            }
        }
        #endregion

        #region public static bool isZona_dett(t_ram_globale _ram, int dettaglio, int term)
        /// <summary>
        /// Decides whether an event detail counts for a terminal. Details other than zone alarm,
        /// terminal tamper and zone exclusion always return true. For those three details, the
        /// terminal must be below MAX_NUM_ZONE and have tipo_term 0, 2 or 3.
        /// </summary>
        public static bool isZona_dett(general.Tag_RAM_Globale _ram, int dettaglio, int term)
        {
            if (dettaglio == IDX_ALLARME_ZONA || dettaglio == IDX_SABOTAGGIO_TERMINALE || dettaglio == IDX_ESCLUSIONE_ZONA)
            {
                // The index is checked against MAX_NUM_ZONE and not against the length of
                // _ram.Terminali. Any index at or above MAX_NUM_ZONE returns false.
                if (term < general.MAX_NUM_ZONE)
                {
                    if (_ram.Terminali[term].tipo_term == 0 || _ram.Terminali[term].tipo_term == 2 || _ram.Terminali[term].tipo_term == 3)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return true;
        }
        #endregion

        #region IsBitSet
        /// <summary>
        /// Tests one bit of a byte. Without inversion quale is the bit number 0..7. With inversion
        /// quale runs from 1 to 8 and maps to bits 7..0; for example quale = 3 tests bit 5, mask
        /// 0x20.
        /// </summary>
        public static bool IsBitSet(byte thebyte, byte quale)
        {
            byte val = 0x00;
            // Convert.ToByte throws OverflowException if 8 - quale is negative, so with inversion
            // quale must not be above 8.
            if (BitPositionInverted)
                quale = Convert.ToByte(8 - quale);
            // The mask is built directly from the position, so with BitPositionInverted the
            // position is flipped once, the same as in SetBit; a change to either routine changes
            // the other.
            val = (byte)(0x01 << quale);
            // The mask has a single bit set, so comparing the masked value with the mask is the
            // same as testing that bit for being nonzero.
            if ((val & thebyte) == val)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Reads one bit of a 32-bit value. With inversion, quale above 32 makes Convert.ToByte
        /// throw OverflowException.
        /// </summary>
        public static bool IsBitSet32(UInt32 valore, byte quale)
        {
            byte val = 0x00;
            byte byte_test;
            // With inversion, quale = 1 becomes 31 and quale = 32 becomes 0; quale = 0 becomes 32,
            // which falls into the top-byte branch and leaves 8 for the mask.
            if (BitPositionInverted)
                quale = Convert.ToByte(32 - quale);
            // The 32-bit value is tested one byte at a time with a byte-wide mask; for example
            // quale = 13 selects bits 8..15 and tests bit 5 of that byte.
            if (quale < 8)
            {
                byte_test = (byte)valore;
            }
            else if (quale < 16)
            {
                byte_test = (byte)(valore >> 8);
                quale -= 8;
            }
            else if (quale < 24)
            {
                byte_test = (byte)(valore >> 16);
                quale -= 16;
            }
            else
            {
                byte_test = (byte)(valore >> 24);
                quale -= 24;
            }
            val = (byte)(0x01 << quale);

            if ((val & byte_test) == val)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region SetBit
        /// <summary>
        /// Returns valore with one bit set or cleared and leaves the input unchanged. With
        /// inversion, position p acts on bit 32 - p, so p = 1 reaches bit 31, matching IsBitSet32.
        /// </summary>
        public static UInt32 SetBit32(UInt32 valore, byte quale, bool On)
        {
            UInt32 val = 1;
            if (BitPositionInverted)
                quale = Convert.ToByte(32 - quale);
            // The mask is built in a UInt32, so the shift works on the full 32-bit width without
            // any byte slicing.
            val <<= quale;

            if (On == true)
            {
                return (uint)(valore | val);
            }
            else
            {
                // The complement keeps every other bit. For example, clearing bit 4 of 0xFF gives
                // mask 0xFFFFFFEF and result 0xEF.
                val = (uint)~val;
                return (uint)(valore & val);
            }
        }
        /// <summary>
        /// The 64-bit form of SetBit32, with inversion based on 64. A quale above 64 makes
        /// Convert.ToByte throw OverflowException when inversion is on.
        /// </summary>
        public static UInt64 SetBit64(UInt64 valore, byte quale, bool On)
        {
            UInt64 val = 1;
            if (BitPositionInverted)
                quale = Convert.ToByte(64 - quale);
            val <<= quale;

            if (On == true)
            {
                return (UInt64)(valore | val);
            }
            else
            {
                val = (UInt64)~val;
                return (UInt64)(valore & val);
            }
        }

        #endregion
        #region ImpostaNibble(byte hi_lo, ref byte data, byte val)
        /// <summary>
        /// Writes the low four bits of val into one half of data. hi_lo 0 selects the low nibble
        /// and any other value selects the high nibble. For example data 0xA5 with val 3 gives 0xA3
        /// for the low nibble and 0x35 for the high one.
        /// </summary>
        public static void ImpostaNibble(Byte hi_lo, ref byte data, byte val)
        {
            // Only the low four bits of val are kept, so extra high bits in val cannot spill into
            // the other nibble.
            if (hi_lo == 0)
                data = (byte)((data & 0xf0) | (val & 0x0f));
            //settiamo low
            else
                data = (byte)((data & 0x0f) | ((val << 4) & 0xf0));
            // settiamo high
        }
        #endregion
        #region RestituisciNibble(byte hi_lo, byte data)
        /// <summary>
        /// The inverse of ImpostaNibble. With data 0xA5, hi_lo 0 returns 0x05 and any other hi_lo
        /// returns 0x0A, always in the range 0..15.
        /// </summary>
        public static byte RestituisciNibble(byte hi_lo, byte data)
        {
            byte nibble = new byte();
            if (hi_lo == 0)
                nibble = (byte)((data & 0x0f));
            else
                nibble = (byte)((data & 0xf0) >> 4);
            return nibble;
        }
        #endregion
        #region BIT
        /// <summary>
        /// The 16-bit form of the byte-sliced bit test. With inversion quale must be 16 or less, or
        /// Convert.ToByte throws OverflowException.
        /// </summary>
        public static bool IsBitSet16(UInt16 theword, byte quale)
        {
            byte val = 0x00;
            byte byte_test;
            if (BitPositionInverted)
                quale = Convert.ToByte(16 - quale);
            // Positions 0..7 read the low byte, and higher positions read the high byte after
            // subtracting 8. For example quale = 10 tests bit 2 of theword >> 8.
            if (quale <= 7)
            {
                byte_test = (byte)theword;
            }
            else
            {
                byte_test = (byte)(theword >> 8);
                quale -= 8;
            }
            val = (byte)(0x01 << quale);

            if ((val & byte_test) == val)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Byte version of SetBit32, with inversion based on 8, the same base as IsBitSet, so a
        /// position written here reads back through IsBitSet.
        /// </summary>
        public static byte SetBit(byte thebyte, byte quale, bool On)
        {
            byte val = 0x01;
            if (BitPositionInverted)
                quale = Convert.ToByte(8 - quale);
            // The shift is done on an int and cast back to byte, so only positions 0..7 produce a
            // bit inside the byte.
            val <<= quale;
            if (On == true)
            {
                return (byte)(thebyte | val);
            }
            else
            {
                val = (byte)~val;
                return (byte)(thebyte & val);
            }
        }
        /// <summary>
        /// The 64-bit form of the byte-sliced bit test. With inversion quale must be 64 or less, or
        /// Convert.ToByte throws OverflowException.
        /// </summary>
        public static bool IsBitSet64(UInt64 valore, byte quale)
        {
            byte val = 0x00;
            byte byte_test;
            if (BitPositionInverted)
                quale = Convert.ToByte(64 - quale);
            // Each branch brings the wanted byte down to bit 0 and reduces quale to 0..7 so that
            // a byte-wide mask is built; for example quale = 45 reads bits 40..47 and
            // tests bit 5.
            if (quale < 8)
            {
                byte_test = (byte)valore;
            }
            else if (quale < 16)
            {
                byte_test = (byte)(valore >> 8);
                quale -= 8;
            }
            else if (quale < 24)
            {
                byte_test = (byte)(valore >> 16);
                quale -= 16;
            }
            else if (quale < 32)
            {
                byte_test = (byte)(valore >> 24);
                quale -= 24;
            }
            else if (quale < 40)
            {
                byte_test = (byte)(valore >> 32);
                quale -= 32;
            }
            else if (quale < 48)
            {
                byte_test = (byte)(valore >> 40);
                quale -= 40;
            }
            else if (quale < 56)
            {
                byte_test = (byte)(valore >> 48);
                quale -= 48;
            }
            else
            {
                byte_test = (byte)(valore >> 56);
                quale -= 56;
            }
            val = (byte)(0x01 << quale);

            if ((val & byte_test) == val)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The 16-bit form of SetBit32, with inversion based on 16 to match IsBitSet16. Clearing
        /// takes the complement of the mask and casts it back to UInt16 so the AND stays 16 bits
        /// wide.
        /// </summary>
        public static UInt16 SetBit16(UInt16 valore, byte quale, bool On)
        {
            UInt16 val = 1;
            if (BitPositionInverted)
                quale = Convert.ToByte(16 - quale);
            val <<= quale;

            if (On == true)
            {
                return (UInt16)(valore | val);
            }
            else
            {
                val = (UInt16)~val;
                return (UInt16)(valore & val);
            }
        }
        #endregion

        #region CONVERSIONI
        /// <summary>
        /// conversione valori da 2 a 36 basi e viceversa
        /// </summary>
        /// <param name="valueIn">valore da convertire</param>
        /// <param name="baseIn">base del valore da convertire</param>
        /// <param name="baseOut">base di conversione del valore</param>
        /// <returns>il valore in stringa corrispondente alla nuova base</returns>
        public static string ConvertAny2Any(string valueIn, int baseIn, int baseOut)
        {
            // "-" is the result for a base outside 2..36, for blank input and for a digit that is
            // not valid in baseIn. Callers tell these apart from real results only by the returned
            // text.
            string retVal = "-";
            // Upper-casing lets lowercase digits such as "ff" match the digit alphabet.
            valueIn = valueIn.ToUpper();
            if (baseIn < 2 || baseIn > 36 || baseOut < 2 || baseOut > 36)
                return retVal;
            if (valueIn.Trim().Length == 0)
                return retVal;
            // When both bases are equal, the upper-cased input is returned without checking its
            // digits.
            if (baseIn == baseOut)
                return valueIn;
            double value = 0;
            try
            {
                // double.Parse uses the current culture and throws on text that is not a number.
                // That exception is caught below.
                if (baseIn == 10)
                    value = double.Parse(valueIn);
                else
                {
                    char[] charValue = valueIn.ToCharArray();
                    int j = charValue.Length;
                    for (int i = 0; i < charValue.Length; i++)
                    {
                        // A digit's value is its index in the 36-character alphabet. A character
                        // missing from the alphabet gives -1 and a digit at or above baseIn is
                        // rejected, so "G" in base 16 returns "-".
                        int y = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(charValue[i]);
                        if (y < 0 || y > (baseIn - 1))
                        {
                            return retVal;
                        }
                        j--;
                        // j starts at the digit count and is reduced before use, so the leftmost
                        // digit gets the highest power. For "1F" in base 16: 1 * 16 + 15 * 1 = 31.
                        // The total is held in a double.
                        value += y * Math.Pow((double)baseIn, (double)j);
                    }
                }

                if (baseOut == 10)
                {
                    retVal = value.ToString();
                }
                else
                {
                    retVal = "";
                    // Repeated division builds the digits from the right. For 31 in base 2 the
                    // remainders are 1, 1, 1, 1, 1, giving "11111".
                    while (value > 0)
                    {
                        int division = (int)(value % baseOut);
                        value = (value - division) / baseOut;
                        retVal = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(division, 1) + retVal;
                    }

                }
                // A value of zero never enters the loop, so the empty result is replaced with "0".
                // For example "00" in base 8 gives "0".
                if (retVal == "")
                    retVal = "0";
            }
            catch (Exception ex)
            {
                // Any failure is reported to App Center Crashes and the exception message is
                // returned as the result, in place of digits.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                retVal = ex.Message;
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// restituisce l'indirizzo ram del device a partire dagli altri dati
        /// </summary>
        public static UInt64 ConvertiIndirizzoPeriferica(UInt64 AddrStart, int Device, int numDevice)
        {
            // The address is AddrStart + (wDeviceNum - 1) * ww_main_dim + ww_addr_device_dwordSend
            // + numDevice * ww_addr_device_min + addTemp. ww_main_dim is 2^40, and the two device
            // steps are 2^32 each.
            UInt64 addStart = 0;
            UInt64 addTemp = 0;
            UInt64 dwDeviceDimension = 0;
            UInt64 ww_main_dim = 0x0010000000000;  //14.1
            UInt64 ww_addr_device_dwordSend = 0x0100000000; // 14.2
            UInt64 ww_addr_device_min = 0x0100000000;  //14.3
            UInt64 ww_keypad_dimension = 0x3E8000;  //solo x tastiere
            int wDeviceNum = -1;

            // Each RAM management code is turned into a device number from enumTipoEspansore.
            // Codes with no case give -1, and so do RAM_NONE or any mapped number that is not
            // positive. All of these return AddrStart unchanged.
            switch (Device)
            {
                // Terminali logici
                case APP.utility.GESTIONE_RAM_TERMINALE:
                    wDeviceNum = (int)enumTipoEspansore.CENTRALE;
                    break;
                case APP.utility.GESTIONE_RAM_ESPANSIONE_PRG:
                    wDeviceNum = (int)enumTipoEspansore.ESPANSIONE;
                    break;
                case APP.utility.GESTIONE_RAM_TASTIERA_PRG:
                    wDeviceNum = (int)enumTipoEspansore.TASTIERA;
                    break;
                case APP.utility.GESTIONE_RAM_TERM_TMP:
                    wDeviceNum = (int)enumTipoEspansore.TERM_TMP;
                    break;
                case APP.utility.GESTIONE_RAM_POSR_PRG:
                    wDeviceNum = (int)enumTipoEspansore.POSR;
                    break;
                // Codes 7 and 107 both map to PRIMEBUS. Code 107 also adds the keypad offset
                // 0x3E8000 on top of the device address.
                case 7:
                    wDeviceNum = (int)enumTipoEspansore.PRIMEBUS;
                    addTemp = 0;
                    break;
                case 107:
                    wDeviceNum = (int)enumTipoEspansore.PRIMEBUS;
                    addTemp = ww_keypad_dimension;
                    break;
                case APP.utility.GESTIONE_RAM_ESP_PRO_PRG:
                    wDeviceNum = (int)enumTipoEspansore.DOMUS;
                    break;
                case APP.utility.GESTIONE_RAM_ESP_TOP_PRG:
                    wDeviceNum = (int)enumTipoEspansore.ESPANSORE_EQUIPAGGIATO;
                    break;
                case APP.utility.GESTIONE_RAM_TIPO_RIPETITORE2:
                case APP.utility.GESTIONE_RAM_TIPO_RIPETITORE3_1:
                case APP.utility.GESTIONE_RAM_TIPO_RIPETITORE3_2:
                    wDeviceNum = (int)enumTipoEspansore.RIPETITORE;
                    break;
                case APP.utility.GESTIONE_RAM_NESSUNO:
                    wDeviceNum = (int)enumTipoEspansore.RAM_NONE;
                    break;
                default:
                    wDeviceNum = -1;
                    break;
            }
            if (wDeviceNum > 0)
            {
                // Tracing wDeviceNum = 2 and numDevice = 3: 1 * 0x10000000000 + 0x100000000 + 3 *
                // 0x100000000 = 0x10400000000, which is then added to AddrStart. A negative
                // numDevice makes Convert.ToUInt64 throw OverflowException.
                dwDeviceDimension = Convert.ToUInt64(Convert.ToUInt64(Convert.ToUInt64(wDeviceNum - 1) * ww_main_dim) + ww_addr_device_dwordSend);
                dwDeviceDimension += Convert.ToUInt64(Convert.ToUInt64(numDevice) * ww_addr_device_min);
                addStart = AddrStart + dwDeviceDimension + addTemp;

            }
            else
            {  //indirizzo casella (RAM)
                addStart = AddrStart;
            }
            return addStart;
        }
        #region public static string DecodificaVersioneFW(string fw_ver)
        /// <summary>
        /// Returns the firmware string exactly as given, doing no decoding.
        /// </summary>
        public static string DecodificaVersioneFW(string FW)
        {
            return FW;
        }
        #endregion


        #region conversioni varie
        /// <summary>
        /// Builds a string from the first length bytes of data, one char per byte. Length 0 gives
        /// "". A length above data.Length throws IndexOutOfRangeException once the loop reaches the
        /// end of the array.
        /// </summary>
        public static void byteToStr(byte[] data, int length, ref string stringa)
        {
            char[] carattere = new char[length];
            stringa="";
            for (int i = 0; i < length; i++)
            {
                // Convert.ToChar on a byte gives the character with the same code, 0..255, so no
                // text encoding is applied.
                carattere[i] = Convert.ToChar(data[i]);
                stringa += carattere[i].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Maps a flat input index to a device, its ordinal and the terminal on it. IPER has 20
        /// expansions and 10 keypads; PRO and the Sol types (SP4, MARVIN) have 40 expansions and 15
        /// keypads. With five terminals per expansion and two per keypad, PRO offset 203 from
        /// SIZE_DATAMESS gives expansion 40, terminal 3, both zero-based.
        /// </summary>
        public static void TrovaDeviceCorrispondente(byte Modello, Int16 Indice, ref Int16 Device, ref Int16 OrdDevice, ref Int16 Terminale)
        {
            // Models other than IPER, PRO, SP4 and MARVIN match no case and leave all three ref
            // outputs as the caller passed them.
            switch (Modello)
            {
                case (byte)TIPO_CENTRALE.IPER:
                    if (Indice >= 0 & Indice < SIZE_DATAMESS)
                    {
                        Device = APP.utility.GESTIONE_RAM_TERMINALE;
                        OrdDevice = 0;
                        Terminale = Indice;
                    }
                    else if (Indice >= SIZE_DATAMESS & Indice < (SIZE_DATAMESS + (20 * 5)))
                    {
                        Device = APP.utility.GESTIONE_RAM_ESPANSIONE_PRG;
                        OrdDevice = (Int16)((Indice - (SIZE_DATAMESS)) / 5);
                        Terminale = (Int16)((Indice - (SIZE_DATAMESS)) % 5);
                    }
                    else if (Indice >= (SIZE_DATAMESS + (20 * 5)) & Indice < ((SIZE_DATAMESS + (20 * 5)) + 20))
                    {  //10 tastiere T01 e T02
                        // IPER keypads start after 100 expansion entries. For Indice =
                        // SIZE_DATAMESS + 107, OrdDevice is 7 / 2 = 3 and Terminale is 7 % 2 = 1.
                        Device = APP.utility.GESTIONE_RAM_TASTIERA_PRG;
                        OrdDevice = (Int16)((Indice - (SIZE_DATAMESS + (20 * 5))) / 2);
                        Terminale = (Int16)((Indice - (SIZE_DATAMESS + (20 * 5))) % 2);
                    }
                    else
                    {
                        // Out-of-range indices set Device and Terminale to -1 but leave OrdDevice
                        // unchanged, so callers should check Device before using OrdDevice.
                        Device = -1;
                        Terminale = -1;
                    }
                    break;
                case (byte)TIPO_CENTRALE.PRO:
                case (byte)Costanti_versioni.VER_1_3_0_SP4:
                case (byte)Costanti_versioni.VER_1_3_0_MARVIN:
                    if (Indice >= 0 & Indice < SIZE_DATAMESS)
                    {
                        Device = APP.utility.GESTIONE_RAM_TERMINALE;
                        OrdDevice = 0;
                        Terminale = Indice;
                    }
                    else if (Indice >= SIZE_DATAMESS & Indice < (SIZE_DATAMESS + (20 * 10)))
                    {
                        // PRO-type panels have 200 expansion entries, 40 expansions of five
                        // terminals each, before the keypad block starts.
                        Device = APP.utility.GESTIONE_RAM_ESPANSIONE_PRG;
                        OrdDevice = (Int16)((Indice - (SIZE_DATAMESS)) / 5);
                        Terminale = (Int16)((Indice - (SIZE_DATAMESS)) % 5);
                    }
                    else if (Indice >= (SIZE_DATAMESS + (20 * 10)) & Indice < ((SIZE_DATAMESS + (20 * 10)) + 30))
                    {  //15 tastiere T01 e T02
                        // For Indice = SIZE_DATAMESS + 229, the last valid entry, OrdDevice is 29
                        // / 2 = 14 and Terminale is 1, the second terminal of keypad 15.
                        Device = APP.utility.GESTIONE_RAM_TASTIERA_PRG;
                        OrdDevice = (Int16)((Indice - (SIZE_DATAMESS + (20 * 10))) / 2);
                        Terminale = (Int16)((Indice - (SIZE_DATAMESS + (20 * 10))) % 2);
                    }
                    else
                    {
                        Device = -1;
                        Terminale = -1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns where a message type's block starts in one combined list. Each start is the sum
        /// of the sizes of the blocks before it, in the order LIBERI, MODIINS, MACRO, FREE1, BASE,
        /// FREE2, ZONE, PARTIZIONI, CODICI, CHIAVI, TASTIERE, PROXI, SUPERTASTI. For example, with
        /// MESS_LIBERI = 10 and MESS_MODIINS = 5, MSG_RM_CHANGE_ALL would start at 15.
        /// </summary>
        public static int DeterminaOrdinaleMsg(byte TipoMessaggio)
        {
            switch (TipoMessaggio)
            {
                case APP.utility.MSG_GESTORE_COMANDI_PERIFERICHE:
                    // The peripheral command block comes first, so its ordinal is 0.
                    return (0);
                case APP.utility.MSG_PROGRAM_MACROCOMANDI:
                    return (MESS_LIBERI);
                case APP.utility.MSG_RM_CHANGE_ALL:
                    return (MESS_LIBERI + MESS_MODIINS);
                case APP.utility.MSG_VIRTUALKEY:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1);
                case APP.utility.MSG_UTENTI:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2);
                case APP.utility.MSG_ZONE:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE);
                case APP.utility.MSG_PARTIZIONI:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE + MESS_PARTIZIONI);
                case APP.utility.MSG_CODICI:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE + MESS_PARTIZIONI + MESS_CODICI);
                case APP.utility.MSG_CHIAVI:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE + MESS_PARTIZIONI + MESS_CODICI + MESS_CHIAVI);
                case APP.utility.MSG_TASTIERE:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE + MESS_PARTIZIONI + MESS_CODICI + MESS_CHIAVI + MESS_TASTIERE);
                case APP.utility.MSG_PROXI:
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE + MESS_PARTIZIONI + MESS_CODICI + MESS_CHIAVI + MESS_TASTIERE + MESS_PROXI);
                case APP.utility.MSG_SUPERTASTI:
                    // MSG_SUPERTASTI adds one more than the sum of all the blocks, its own
                    // MESS_SUPERTASTI included.
                    return (MESS_LIBERI + MESS_MODIINS + MESS_MACRO + MESS_FREE1 + MESS_BASE + MESS_FREE2 + MESS_ZONE + MESS_PARTIZIONI + MESS_CODICI + MESS_CHIAVI + MESS_TASTIERE + MESS_PROXI + MESS_SUPERTASTI + 1);

            }
            // Message types with no case also return 0, the same value as the first block, so the
            // result cannot tell an unknown type from MSG_GESTORE_COMANDI_PERIFERICHE.
            return 0;
        }
    }
}
