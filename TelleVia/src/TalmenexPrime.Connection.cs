/*
 * Sets the per-model limits for the SOL30 and SOL60 panels, gives bit and nibble helpers over 8-
 * to 64-bit values, opens and closes the panel link through mycomm, and reads the live state of
 * the partitions. The Constants values written by InizializzaVariabili_SOL are read later:
 * GetAnswer and Read_Partitions_Status size and walk their partition data by
 * Constants.MAX_NUM_PARTIZIONI. Read_Partitions_Status turns the user code into a query, and can
 * wrap the exchange in OpenConnection and CloseConnection. It copies the reply out of the command
 * buffer, has GetAnswer decode the header, then splits the rest into three-byte partition records.
 * Results and failures come back in Outcome objects that carry a Result flag and an Error.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        //INIZIALIZZA MASCHERE E COSTANTI
        internal void InizializzaVariabili_SOL(Panels TipoCentrale, string Firmware)
        {

            // Loads the generic limits first. The switch below then overwrites them for SOL30 and
            // SOL60, so any other panel type keeps exactly what InizializzaVariabili_1_2 set.
            // Firmware is only passed on.
            InizializzaVariabili_1_2(TipoCentrale, Firmware);

            //SOL30,SOL60
            switch (TipoCentrale)
            {
                // SOL30 and SOL60 assign the same set of names. They differ only in
                // MAX_NUM_TERMINALI_COMMERCIALI (30 here, 60 for SOL60) and MAX_NUM_PROGRAMMABILE
                // (30 here, 50 for SOL60). A change to a shared value has to be made in both
                // cases.
                case (Panels.SOL30):
                    {
                        // Each assignment in this block replaces the value
                        // InizializzaVariabili_1_2 set a moment earlier.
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
                        // MAX_NUM_PARTIZIONI drives partition parsing. GetAnswer keeps this many
                        // flags from the area mask, and Read_Partitions_Status reads this many
                        // three-byte records, so with 5 it reads bytes 14 to 28 of the reply.
                        Constants.MAX_NUM_PARTIZIONI = 5;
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
                        Constants.MAX_NUM_RADIO_KEYS = 100;
                        Constants.MAX_NUM_DATI_CHIAVI = 22;
                        Constants.MAX_NUM_CODICI = 50;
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
                        Constants.MAX_NUM_TERMINALI_COMMERCIALI = 30;
                        Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                        Constants.MAX_NUM_EVENTI = 4000;
                        Constants.MAX_NUM_EVENTI_LIBERI = 79;
                        Constants.MAX_NUM_DATI_EVENTI = 32;
                        Constants.MAX_NUM_TASTIERE = 30;
                        Constants.MAX_NUM_F_TASTIERE = 12;
                        Constants.MAX_NUM_DATI_TASTIERE = 65;
                        Constants.MAX_NUM_PROXI = 12;
                        Constants.MAX_NUM_DATI_PROXI = 20;
                        Constants.MAX_NUM_EXPANDER = 40;
                        Constants.MAX_NUM_SIRENE = 9;
                        Constants.MAX_NUM_SENSORIVIDEO = 4;
                        Constants.MAX_NUM_INT_EVENTI = 114;
                        Constants.MAX_NUM_LOGGER = 4000;
                        Constants.MAX_NUM_DATI_LOGGER = 9;
                        Constants.MAX_NUM_DATI_PATTERN = 7;
                        Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                        Constants.MAX_NUM_PROGRAMMABILE = 30;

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

                        Constants.MAX_NUM_SENSORI_RICEVITORE = 50; /* OTTOBRE 2017 */
                        Constants.MAX_NUM_SMARTLINK = 1;
                        Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32; /* OTTOBRE 2017 */
                        Constants.MAX_NUM_EV_MISCELANNEA = 69; /* GENNAIO 2018 */
                    }
                    break;
                // Same values as SOL30 apart from the two counts marked below.
                case (Panels.SOL60):
                    {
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
                        Constants.MAX_NUM_PARTIZIONI = 5;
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
                        Constants.MAX_NUM_RADIO_KEYS = 100;
                        Constants.MAX_NUM_DATI_CHIAVI = 22;
                        Constants.MAX_NUM_CODICI = 50;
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
                        // Twice the SOL30 value of 30.
                        Constants.MAX_NUM_TERMINALI_COMMERCIALI = 60;
                        Constants.MAX_NUM_INTESTAZIONI_MESSAGGI = 12;
                        Constants.MAX_NUM_EVENTI = 4000;
                        Constants.MAX_NUM_EVENTI_LIBERI = 79;
                        Constants.MAX_NUM_DATI_EVENTI = 32;
                        Constants.MAX_NUM_TASTIERE = 30;
                        Constants.MAX_NUM_F_TASTIERE = 12;
                        Constants.MAX_NUM_DATI_TASTIERE = 65;
                        Constants.MAX_NUM_PROXI = 12;
                        Constants.MAX_NUM_DATI_PROXI = 20;
                        Constants.MAX_NUM_EXPANDER = 40;
                        Constants.MAX_NUM_SIRENE = 9;
                        Constants.MAX_NUM_SENSORIVIDEO = 4;
                        Constants.MAX_NUM_INT_EVENTI = 114;
                        Constants.MAX_NUM_LOGGER = 4000;
                        Constants.MAX_NUM_DATI_LOGGER = 9;
                        Constants.MAX_NUM_DATI_PATTERN = 7;
                        Constants.MAX_NUM_DATI_TERMOSTATO = 195;
                        // SOL30 uses 30 here.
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

                        Constants.MAX_NUM_SENSORI_RICEVITORE = 50; /* OTTOBRE 2017 */
                        Constants.MAX_NUM_SMARTLINK = 1;
                        Constants.MAX_NUM_DATI_CHIAVI_CRIPT = 32; /* OTTOBRE 2017 */
                        Constants.MAX_NUM_EV_MISCELANNEA = 69; /* GENNAIO 2018 */
                    }
                    break;
            }
        }
        //BIT
        private byte SetBit(byte thebyte, byte quale, bool On)
        {
            // Builds the mask 1 << quale. With quale 3 the mask is 0x08, so On returns thebyte |
            // 0x08 and Off returns thebyte & 0xF7. For quale 8 or more the shifted bit falls
            // outside the byte, the mask becomes 0, and the input comes back unchanged either way.
            byte val = 1;
            val <<= quale;
            if (On)
                return (byte)(thebyte | val);
            else
            {
                val = (byte)~val;
                return (byte)(thebyte & val);
            }
        }

        private UInt16 SetBit16(UInt16 valore, byte quale, bool On)
        {
            // With BitPositionInverted the position is counted from the other end, so quale 3
            // becomes 13. IsBitSet16 applies the same mapping, so a bit written here is read back
            // at the same place only while both see the same BitPositionInverted value.
            if (BitPositionInverted)
                quale = Convert.ToByte(16 - quale);
            UInt16 val = 1;
            val <<= quale;
            if (On)
                return (UInt16)(valore | val);
            else
            {
                val = (UInt16)~val;
                return (UInt16)(valore & val);
            }
        }

        private uint SetBit32(uint valore, byte quale, bool On)
        {
            // Same mirroring as SetBit16 but over 32 bits: quale 5 becomes 27, the same mapping
            // IsBitSet32 uses.
            if (BitPositionInverted)
                quale = Convert.ToByte(32 - quale);
            uint val = 1;
            val <<= quale;
            if (On)
                return valore | val;
            else
            {
                val = ~val;
                return valore & val;
            }
        }
        private ulong SetBit64(ulong valore, byte quale, bool On)
        {
            // Mirrored over 64 bits: quale 10 becomes 54, matching IsBitSet64.
            if (BitPositionInverted)
                quale = Convert.ToByte(64 - quale);
            ulong val = 1;
            val <<= quale;
            if (On)
                return valore | val;
            else
            {
                val = ~val;
                return valore & val;
            }
        }

        private bool IsBitSet(byte thebyte, byte quale)
        {
            // Makes a one-bit mask through SetBit and reports true when that bit is also set in
            // thebyte.
            byte val = 0;
            val = SetBit(val, quale, true);
            if ((val & thebyte) == val)
                return true;
            else
                return false;
        }
        private bool IsBitSet16(UInt16 theword, byte quale)
        {
            if (BitPositionInverted)
                quale = Convert.ToByte(16 - quale);

            byte theByte;

            // Instead of shifting a 16-bit mask, picks the byte that holds the bit and tests it
            // there. Example: quale 10 selects the high byte (theword >> 8) and tests bit 2 of it.
            if (quale <= 7)
            {
                theByte = (byte)(theword);
            }
            else
            {
                theByte = (byte)(theword >> 8);
                quale -= 8;
            }

            byte val = 0;
            val = SetBit(val, quale, true);

            if ((val & theByte) == val)
                return true;
            else
                return false;
        }

        private bool IsBitSet32(uint valore, byte quale)
        {
            if (BitPositionInverted)
                quale = Convert.ToByte(32 - quale);

            byte theByte;

            // Selects one of the four bytes by the range of quale and rebases the position inside
            // it. Example: quale 19 tests bit 3 of valore >> 16.
            if (quale < 8)
            {
                theByte = (byte)(valore);
            }
            else if (quale < 16)
            {
                theByte = (byte)(valore >> 8);
                quale -= 8;
            }
            else if (quale < 24)
            {
                theByte = (byte)(valore >> 16);
                quale -= 16;
            }
            else
            {
                theByte = (byte)(valore >> 24);
                quale -= 24;
            }

            byte val = 0;
            val = SetBit(val, quale, true);

            if ((val & theByte) == val)
                return true;
            else
                return false;
        }
        private bool IsBitSet64(ulong valore, byte quale)
        {
            if (BitPositionInverted)
                quale = Convert.ToByte(64 - quale);

            byte theByte;

            // Same byte-by-byte selection over eight bytes. Example: quale 45 tests bit 5 of
            // valore >> 40.
            if (quale < 8)
            {
                theByte = (byte)(valore);
            }
            else if (quale < 16)
            {
                theByte = (byte)(valore >> 8);
                quale -= 8;
            }
            else if (quale < 24)
            {
                theByte = (byte)(valore >> 16);
                quale -= 16;
            }
            else if (quale < 32)
            {
                theByte = (byte)(valore >> 24);
                quale -= 24;
            }
            else if (quale < 40)
            {
                theByte = (byte)(valore >> 32);
                quale -= 32;
            }
            else if (quale < 48)
            {
                theByte = (byte)(valore >> 40);
                quale -= 40;
            }
            else if (quale < 56)
            {
                theByte = (byte)(valore >> 48);
                quale -= 48;
            }
            else
            {
                theByte = (byte)(valore >> 56);
                quale -= 56;
            }

            byte val = 0;
            val = SetBit(val, quale, true);

            if ((val & theByte) == val)
                return true;
            else
                return false;
        }

        /// <summary>
        /// With hi_lo 0, the low four bits of data are replaced by the low four bits of val. Any
        /// other hi_lo puts val's low four bits into the high nibble. Example: data 0xAB and val
        /// 0x5 give 0xA5 with hi_lo 0 and 0x5B with hi_lo 1.
        /// </summary>
        private static void ImpostaNibble(byte hi_lo, ref byte data, byte val)
        {
            if (hi_lo == 0)
                data = (byte)((data & 0xf0) | (val & 0x0f));
            else
                data = (byte)((data & 0x0f) | ((val << 4) & 0xf0));
        }

        /// <summary>
        /// Converts a seconds counter into a DateTime by adding it to a fixed base date chosen by
        /// Start, where 0 and 1 pick the two bases below. Example: Seconds 86400 gives exactly one
        /// day after the chosen base.
        /// </summary>
        private static DateTime SecondsToDateTime(byte Start, uint Seconds)
        {

            switch (Start)
            {
                case 0:
                    {
                        //ANNI 2006
                        DateTime dt = new DateTime(2006, 1, 1, 0, 0, 0);
                        dt = dt.AddSeconds(Seconds);
                        return dt;
                    }
                case 1:
                    {
                        // partenza data dell anno 2000
                        DateTime dt = new DateTime(2000, 1, 1, 0, 0, 0);
                        dt = dt.AddSeconds(Seconds);
                        return dt;
                    }
                default:
                    {
                        return Convert.ToDateTime(0);
                    }
            }
        }
        /// <summary>
        /// Returns true only when mycomm.client, its Client member and that member's Connected flag
        /// are all present and true. It does not touch the link itself.
        /// </summary>
        public bool IsConnectionOpen()
        {
            bool res = false;

            if (mycomm.client != null && mycomm.client.Client != null && mycomm.client.Client.Connected == true)
            {
                res = true;
            }

            return res;
        }
        /// <summary>
        /// attemps defaults to 1 and is passed unchanged to mycomm.ApriConnessione. Exceptions
        /// raised inside the switch are caught and turned into a KO Outcome, never rethrown.
        /// </summary>
        public Outcome OpenConnection(int? attemps = null)
        {
            if (!attemps.HasValue)
                attemps = 1;

            byte[] password = new byte[16];
            byte[] ip;
            int Port_ = 0;
            Outcome outcome = new Outcome();
            try
            {
                switch (this.ConnType)
                {
                    case ConnectionType.SERIAL:
                        {
                            try
                            {
                                // For SERIAL, only a return of 1 from ApriConnessione counts as
                                // failure and any other value is success. The network cases below
                                // accept only 0.
                                if (mycomm.ApriConnessione(attemps) == 1)
                                {
                                    outcome.result = Result.KO;
                                    outcome.error = new Error();
                                    outcome.error.errorDescription = "Generic Error: Impossible to open port - " + IP + " - " + "****" + " - " + Port_;
                                }
                                else
                                {
                                    outcome.result = Result.OK;
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception from the opening call becomes KO, with the HResult
                                // as code plus the message and stack trace.
                                outcome.result = Result.KO;
                                outcome.error = new Error();
                                outcome.error.errorCode = ex.HResult.ToString();
                                outcome.error.errorDescription = ex.Message;
                                outcome.error.errorStackTrace = ex.StackTrace;
                            }
                            break;
                        }
                    case ConnectionType.ONBOARD:
                        {
                            // The password bytes are Password trimmed, padded with NUL characters
                            // to at least 16 characters and ASCII-encoded. A 4-character password
                            // therefore yields 16 bytes.
                            ip = System.Text.Encoding.ASCII.GetBytes(IP);
                            Array.Clear(password, 0, password.Length);
                            password = System.Text.Encoding.ASCII.GetBytes(Password.Trim().PadRight(16, '\0'));
                            // A Port of zero or less falls back to 6004. Port_ appears only in the
                            // error text, where a fixed mask stands in place of the password.
                            if (Port > 0)
                            {
                                Port_ = Port;
                            }
                            else
                            {
                                Port_ = 6004;
                            }
                            try
                            {
                                // Here only 0 from ApriConnessione means the link opened.
                                if (mycomm.ApriConnessione(attemps) == 0)
                                {
                                    outcome.result = Result.OK;
                                }
                                else
                                {
                                    outcome.result = Result.KO;
                                    outcome.error = new Error();
                                    outcome.error.errorDescription = "Generic Error: Impossible to open port - " + IP + " - " + "****" + " - " + Port_;
                                }
                            }
                            catch (Exception ex)
                            {
                                outcome.result = Result.KO;
                                outcome.error = new Error();
                                outcome.error.errorCode = ex.HResult.ToString();
                                outcome.error.errorDescription = ex.Message;
                                outcome.error.errorStackTrace = ex.StackTrace;
                            }

                            break;
                        }
                    // PRIMELAN goes through exactly the same steps as ONBOARD.
                    case ConnectionType.PRIMELAN:
                        {
                            ip = System.Text.Encoding.ASCII.GetBytes(IP);
                            Array.Clear(password, 0, password.Length);
                            password = System.Text.Encoding.ASCII.GetBytes(Password.Trim().PadRight(16, '\0'));
                            if (Port > 0)
                            {
                                Port_ = Port;
                            }
                            else
                            {
                                Port_ = 6004;
                            }
                            try
                            {
                                if (mycomm.ApriConnessione(attemps) == 0)
                                {
                                    outcome.result = Result.OK;
                                }
                                else
                                {
                                    outcome.result = Result.KO;
                                    outcome.error = new Error();
                                    outcome.error.errorDescription = "Generic Error: Impossible to open port - " + IP + " - " + "****" + " - " + Port_;
                                }
                            }
                            catch (Exception ex)
                            {
                                outcome.result = Result.KO;
                                outcome.error = new Error();
                                outcome.error.errorCode = ex.HResult.ToString();
                                outcome.error.errorDescription = ex.Message;
                                outcome.error.errorStackTrace = ex.StackTrace;
                            }

                            break;
                        }
                    default:
                        // Any connection type other than the three handled is reported as KO
                        // without calling mycomm.
                        outcome.result = Result.KO;
                        outcome.error = new Error();
                        outcome.error.errorDescription = "Connection type not supported";
                        break;
                }

            }
            catch (Exception ex)
            {
                // Catches failures outside the inner try blocks, such as Password being null when
                // Trim runs.
                outcome.result = Result.KO;
                outcome.error = new Error();
                outcome.error.errorCode = ex.HResult.ToString();
                outcome.error.errorDescription = ex.Message;
                outcome.error.errorStackTrace = ex.StackTrace;
            }
            return outcome;
        }

        public void CloseConnection()
        {
            // Closing is handed entirely to mycomm. Read_Partitions_Status calls this only when it
            // opened the connection itself.
            mycomm.ChiudiConnessione();
        }

        public void Init_Panel()
        {

        }
        public int GetSocketInt()
        {
            return 0;
        }

        //TEST SE L'IP DEL PING E' RAGGIUNGIBILE
        public bool TestPING(string ipaddress, Outcome err)
        {
            try
            {

                // Sends one echo request, with Ping's default timeout, to an address that must be
                // a literal IP. A host name makes IPAddress.Parse throw, and the catch then
                // returns false.
                System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping();

                System.Net.IPAddress pingAddress = System.Net.IPAddress.Parse(ipaddress);

                System.Net.NetworkInformation.PingReply reply = myPing.Send(pingAddress);

                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    return true;
                }

                // On a reply other than Success, only err.error is written, with the status name
                // (for example TimedOut) as its text. err.result is left as the caller set it, and
                // err must not be null.
                err.error = new Error();
                err.error.errorDescription = reply.Status.ToString();

                return false;

            }
            catch (Exception ex)
            {
                // An exception sets KO and stores the stack trace, not the message, as the
                // description.
                err.result = Result.KO;
                err.error = new Error();
                err.error.errorCode = ex.HResult.ToString();
                err.error.errorDescription = ex.StackTrace;
                return false;
            }
        }

        /// <summary>
        /// Decodes the reply header. Byte 1 goes into dummy, and bytes 2 and 3 form a little-endian
        /// code index, so 0x05 and 0x01 give 261. Bytes 4 to 7 are an area bitmask and bytes 8 to
        /// 13 the PIN. userValidation starts as VALID and is overridden by Read_Partitions_Status
        /// after it checks byte 0.
        /// </summary>
        private Answer GetAnswer(byte[] stato)
        {
            Answer Answer = new Answer();

            Answer.userValidation = Code_Type.VALID;
            Answer.dummy = stato[1];

            Answer.code_index = System.Convert.ToUInt16(stato[2] + (stato[3] << 8));

            byte[] code_mask_aree_bytes = new byte[4];
            Array.Copy(stato, 4, code_mask_aree_bytes, 0, 4);
            int cont = 0;

            // Bit j of mask byte i maps to entry 8*i + j, stored as 1 or 0. Entries stop at
            // MAX_NUM_PARTIZIONI - 1, so with 5 partitions only bits 0 to 4 of the first mask byte
            // are used and every later byte breaks out at once.
            Answer.code_mask_aree = new byte[Constants.MAX_NUM_PARTIZIONI];
            for (int i = 0; i < code_mask_aree_bytes.Count(); i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((cont + j) > Constants.MAX_NUM_PARTIZIONI - 1)
                        break;

                    if (IsBitSet(code_mask_aree_bytes[i], Convert.ToByte(j)))
                        Answer.code_mask_aree[cont + j] = 1;
                    else
                        Answer.code_mask_aree[cont + j] = 0;
                }
                cont += 8;
            }
            // The six PIN bytes are decoded with the system default encoding and trimmed. They end
            // at offset 13, which is why partition records in Read_Partitions_Status start at
            // offset 14.
            byte[] pinBytes = new byte[6];
            Array.Copy(stato, 8, pinBytes, 0, 6);
            Answer.pin = (System.Text.Encoding.Default.GetString(pinBytes)).Trim();
            return Answer;
        }

        /// <summary>
        /// Returns partition states for the given user code. With OpenConn true it opens and closes
        /// the link itself; otherwise the link is expected to be open already. errorID marks where
        /// a failure happened: 100 opening, 200 code rejected by the panel, 300 read failed, 400
        /// exception.
        /// </summary>
        public Partitions Read_Partitions_Status(string Code, bool OpenConn, int? attemps = null)
        {
            if (!attemps.HasValue)
                attemps = 1;

            int com_err;
            byte[] buffer = new byte[4000];
            buffer[0] = (byte)Enumerate.MessageTypes.QUERY;
            // risp is the offset of the first partition record, right after the 14-byte header
            // GetAnswer decodes. dimensione_area is the size of each record.
            byte risp = 14;
            byte dimensione_area = 3;
            Partitions Partitions = new Partitions();
            try
            {
                // Each of the first six characters becomes its digit value in buffer[0..5],
                // computed as the character minus 48 so '7' gives 7. Missing positions get 255, so
                // code "1234" yields 1,2,3,4,255,255. Characters past the sixth are ignored.
                char[] fff = Code.ToString().ToCharArray();

                for (int i = 0; i < 6; i++)
                {

                    if (i >= fff.Length)
                    {
                        buffer[i] = 255;
                    }
                    else
                    {
                        buffer[i] = (byte)(fff[i] - 48);
                    }
                }


                Partitions.outcome = new Outcome();
                if (OpenConn)
                {
                    // OpenConnection is called with its default of one attempt. attemps only
                    // affects the read command.
                    Partitions.outcome = this.OpenConnection();
                    if (Partitions.outcome.result == Result.KO)
                    {
                        Partitions.outcome.result = Result.KO;
                        Partitions.outcome.error.errorID = 100;
                        Partitions.outcome.error = Partitions.outcome.error;
                        return Partitions;
                    }
                }

                int he = 0;
                int cpL = 0;

                // The firmware string picks the layout: a PanelFW containing "3." or "4." uses the
                // StructProgr_3 sizes, and any other uses StructProgr_1_2. he is the size of the
                // query struct and cpL the size of the answer struct; cpL also limits how many
                // reply bytes are copied below.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    he = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.stato_aree_query_t));
                    cpL = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.stato_aree_answer_t));
                }
                else
                {
                    he = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_1_2.stato_aree_query_t));
                    cpL = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_1_2.stato_aree_answer_t));
                }

                // buffer is passed by ref and holds the reply afterwards. A com_err of 0 is
                // treated as success further down.
                com_err = mycomm.read_d_d_command(ref buffer, he, cpL, 6, 0, 0, 0, attemps.Value);

                // The link is closed straight after the exchange, before any parsing.
                if (OpenConn)
                    this.CloseConnection();

                byte[] stato = new byte[4000];

                // The answer begins after mycomm.COMMAND_SIZE bytes in buffer. Only cpL bytes are
                // copied, and the rest of stato stays zero.
                System.Array.Copy(buffer, mycomm.COMMAND_SIZE, stato, 0, cpL);

                // Decoding happens before the code check, so even a rejected reply still carries
                // the index, mask and PIN fields.
                Partitions.outcome.answer = GetAnswer(stato);

                // Byte 0 is the validation result. ERR_CODE or ERR_COMMUNICATION ends the call
                // with errorID 200, the Code_Type name as description and no partition list.
                if ((stato[0] == (byte)Code_Type.ERR_CODE) || (stato[0] == (byte)Code_Type.ERR_COMMUNICATION))
                {
                    Partitions.outcome.answer.userValidation = (Code_Type)stato[0];
                    Partitions.outcome.result = Result.KO;
                    Partitions.outcome.error = new Error();
                    Partitions.outcome.error.errorID = 200;
                    Partitions.outcome.error.errorDescription = Convert.ToString((Code_Type)stato[0]);
                    return Partitions;
                }

                if (com_err == 0)
                {

                    Partitions.partitions = new List<Partition>();

                    byte[] partizione_in_atto = new byte[dimensione_area];
                    int k = 0;
                    int num_partizione_in_atto = 0;
                    //inizio parte sotto
                    for (int i = risp; i < (Constants.MAX_NUM_PARTIZIONI * dimensione_area) + risp; i++)
                    {

                        // Bytes are gathered three at a time from offset 14, and each full record
                        // becomes one Partition with a 1-based partitionId. With
                        // MAX_NUM_PARTIZIONI at 5 the records are bytes 14-16, 17-19, 20-22, 23-25
                        // and 26-28.
                        partizione_in_atto[k] = stato[i];
                        k++;
                        if (k == dimensione_area)
                        {
                            Partition partition = new Partition();
                            partition.partitionId = num_partizione_in_atto + 1;

                            // Byte 0 is the alarm state: ALARM and TAMPER are kept as they are,
                            // and any other value reads as STANDBY.
                            byte alarm = Convert.ToByte(partizione_in_atto[0] == (byte)RT_Partitions.ALARM ? 1 : 0);
                            byte tamper = Convert.ToByte(partizione_in_atto[0] == (byte)RT_Partitions.TAMPER ? 1 : 0);

                            if (alarm == 1)
                                partition.rt_Partitions = RT_Partitions.ALARM;
                            else if (tamper == 1)
                                partition.rt_Partitions = RT_Partitions.TAMPER;
                            else
                                partition.rt_Partitions = RT_Partitions.STANDBY;

                            // Byte 1 is cast directly to INS_Partitions.
                            partition.ins_Partitions = (INS_Partitions)partizione_in_atto[1];
                            // Byte 2 holds flags: bit 0 alarm memory, bit 1 tamper memory, bit 2
                            // short, bit 3 fault, bit 4 valid partition. Example: 0x11 makes
                            // memAllarm and validPartition true and the other three false.
                            partition.memAllarm = Convert.ToBoolean(IsBitSet(partizione_in_atto[2], 0) ? 1 : 0);
                            partition.memTamper = Convert.ToBoolean(IsBitSet(partizione_in_atto[2], 1) ? 1 : 0);
                            partition.memShort = Convert.ToBoolean(IsBitSet(partizione_in_atto[2], 2) ? 1 : 0);
                            partition.memFault = Convert.ToBoolean(IsBitSet(partizione_in_atto[2], 3) ? 1 : 0);
                            partition.validPartition = Convert.ToBoolean(IsBitSet(partizione_in_atto[2], 4) ? 1 : 0);

                            // Resetting k starts filling the next three-byte record.
                            k = 0;

                            Partitions.partitions.Add(partition);
                            num_partizione_in_atto++;
                        }
                    }
                    Partitions.outcome.result = Result.OK;
                }
                else
                {
                    // A nonzero com_err gives errorID 300 with userValidation set to NULL and no
                    // partition list.
                    Partitions.outcome.answer.userValidation = Code_Type.NULL;
                    Partitions.outcome.result = Result.KO;
                    Partitions.outcome.error = new Error();
                    Partitions.outcome.error.errorID = 300;
                    Partitions.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                        this.CloseConnection();
                }
                return Partitions;
            }
            catch (Exception ex)
            {
                // Any exception closes the link when this call owns it, then returns errorID 400
                // with the stack trace as description.
                if (OpenConn)
                    this.CloseConnection();
                Partitions.outcome.result = Result.KO;
                Partitions.outcome.error = new Error();
                Partitions.outcome.error.errorID = 400;
                Partitions.outcome.error.errorCode = ex.HResult.ToString();
                Partitions.outcome.error.errorDescription = ex.StackTrace;
                return Partitions;
            }
        }
    }
}
