/*
 * Reads the panel's description tables and raw settings tables from its memory. Get_Indirizzo
 * finds a table in two steps: command 31, then a 4-byte read of that table's pointer.
 * Leggi_Descrizioni and LeggiTabella read the table from the address it returns, and
 * Leggi_Descrizioni cuts the fixed-width records into trimmed strings. Get_Descrizioni and
 * Get_Descrizione wrap it for all records or for one, and only Leggi_Descrizioni opens and closes
 * the connection, when asked.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        // Every description in the panel's tables is 16 characters; the emergency keys' 12.
        static TalmenexPrime()
        {
            // Runs once, before the class is first used, so every width is set before any
            // description is read.
            MAX_LENGHT_DESCRIZIONI_AREE = MAX_LENGHT_DESCRIZIONI_ZONE = MAX_LENGHT_DESCRIZIONI_USCITE = MAX_LENGHT_DESCRIZIONI_CODICI =
            MAX_LENGHT_DESCRIZIONI_PROXI = MAX_LENGHT_DESCRIZIONI_TASTIERE = MAX_LENGHT_DESCRIZIONI_EXPANDER = MAX_LENGHT_DESCRIZIONI_SIRENE =
            MAX_LENGHT_DESCRIZIONI_SENSORIVIDEO = MAX_LENGHT_DESCRIZIONI_CHIAVI = MAX_LENGHT_DESCRIZIONI_NUMTEL = MAX_LENGHT_DESCRIZIONI_SCENARI =
            MAX_LENGHT_DESCRIZIONI_TIMERS = MAX_LENGHT_DESCRIZIONI_EVPROG = 16;
            MAX_LENGHT_DESCRIZIONI_SUPERKEYS = 12;
        }

        /// <summary>
        /// Address of one of the panel's tables: command 31 gives the software data address, whose table of
        /// 32-bit pointers starts 16 bytes in, one per tabellaIndirizzi entry. element = the address (ulong).
        /// </summary>
        private BaseElement Get_Indirizzo(tabellaIndirizzi tabella, int? attemps = 1)
        {
            BaseElement result = new BaseElement();
            // The answer lands after the first COMMAND_SIZE (4) bytes, and the buffer grows if it
            // is too small; its first byte, still 0, is sent as the one-byte query.
            byte[] rules = new byte[4000];
            int sizeAnswer = Marshal.SizeOf(typeof(StructProgr_1_2.get_logger_rules_answer_t));
            byte[] pointer = new byte[4];
            // The software data address is the answer's bytes 16 to 19, at buffer bytes 20 to 23,
            // and the pointer is read only if the command succeeded. With that address at 0x1000
            // and a table of index 3, the pointer sits at 0x1000 + 16 + 12 = 0x101C. attemps must
            // not be null, as .Value is taken.
            if (mycomm.read_d_d_command(ref rules, 1, sizeAnswer, 31ul, 0, 0, 0, attemps.Value) != 0
                || read_d_d(pointer, 4, BitConverter.ToUInt32(rules, mycomm.COMMAND_SIZE + 16) + 16 + 4 * (ulong)tabella, 4, 255, 0, attemps) != 0)
            {
                result.outcome.result = Result.KO;
                result.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                result.outcome.error.errorDescription = "READING ERROR";
                return result;
            }
            result.outcome.result = Result.OK;
            result.element = (ulong)BitConverter.ToUInt32(pointer, 0);
            return result;
        }

        /// <summary>All arrayElem descriptions of a table, strlen bytes each. element = string[].</summary>
        private BaseElement Get_Descrizioni(tabellaIndirizzi tabella, uint maxlenght, int strlen, int arrayElem, bool OpenConn)
        {
            return Leggi_Descrizioni(tabella, strlen, 0, arrayElem, OpenConn);
        }

        /// <summary>The description at index of a table. element = string.</summary>
        private BaseElement Get_Descrizione(tabellaIndirizzi tabella, uint maxlenght, int strlen, int arrayElem, int index, bool OpenConn)
        {
            // An index out of range fails with WRONG_PARAMETER before any connection is opened;
            // with 16 records, 16 is rejected and 15 is the last.
            if (index < 0 || index >= arrayElem)
            {
                BaseElement wrong = new BaseElement();
                wrong.outcome.result = Result.KO;
                wrong.outcome.error.errorID = ERROR_CODE.WRONG_PARAMETER;
                return wrong;
            }
            BaseElement result = Leggi_Descrizioni(tabella, strlen, index, 1, OpenConn);
            if (result.outcome.result == Result.OK) result.element = ((string[])result.element)[0];
            return result;
        }

        private BaseElement Leggi_Descrizioni(tabellaIndirizzi tabella, int strlen, int first, int count, bool OpenConn)
        {
            BaseElement result = new BaseElement();
            if (OpenConn)
            {
                result.outcome = OpenConnection();
                if (result.outcome.result == Result.KO)
                {
                    result.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
                    return result;
                }
            }
            BaseElement address = Get_Indirizzo(tabella);
            byte[] data = new byte[strlen * count];
            // Reads count records starting at record first: with strlen 16 and first 5, the read
            // starts 80 bytes past the table's address. A failed address lookup counts as a failed
            // read.
            byte esito = address.outcome.result == Result.OK ? read_d_d(data, data.Length, (ulong)address.element + (ulong)(strlen * first), data.Length, 255, 0) : (byte)1;
            // Closed whether or not the read worked, so a connection this call opened does not
            // stay open after it.
            if (OpenConn) CloseConnection();
            if (esito != 0)
            {
                result.outcome.result = Result.KO;
                result.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                result.outcome.error.errorDescription = "READING ERROR";
                return result;
            }
            string[] descrizioni = new string[count];
            for (int i = 0; i < count; i++)
            {
                // A record ends at its first 0 or 0xFF byte, or after strlen bytes; a record that
                // starts with 0xFF gives an empty string.
                int end = i * strlen;
                while (end < (i + 1) * strlen && data[end] != 0 && data[end] != 0xFF) end++;
                descrizioni[i] = Encoding.ASCII.GetString(data, i * strlen, end - i * strlen).Trim();
            }
            result.outcome.result = Result.OK;
            result.element = descrizioni;
            return result;
        }

        /// <summary>Programming of the logical terminals, MAX_NUM_DATI_TERMINALI bytes each; 0 = read.</summary>
        private byte LeggiTerminaliLogici(ref byte[] temp)
        {
            return LeggiTabella(tabellaIndirizzi.exf_prg_terminals, ref temp, Constants.MAX_NUM_TERMINALI_LOGICI * Constants.MAX_NUM_DATI_TERMINALI);
        }

        /// <summary>Monostable time and flags of the outputs, two bytes each; 0 = read.</summary>
        private byte LeggiUsciteFisse(ref byte[] temp)
        {
            // The caller's array sets the size, so temp must not be null here: temp.Length is
            // taken before LeggiTabella could allocate.
            return LeggiTabella(tabellaIndirizzi.exf_new_monostable, ref temp, temp.Length);
        }

        private byte LeggiTabella(tabellaIndirizzi tabella, ref byte[] temp, int length)
        {
            BaseElement address = Get_Indirizzo(tabella);
            if (address.outcome.result != Result.OK) return 1;
            // A null or short array is replaced through ref, so the caller gets the new one; a
            // longer one is kept and only its first length bytes are written.
            if (temp == null || temp.Length < length) temp = new byte[length];
            return read_d_d(temp, length, (ulong)address.element, length, 255, 0);
        }
    }
}
