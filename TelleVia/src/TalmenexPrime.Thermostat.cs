/*
 * Reads and writes thermostat data on the control unit through mycomm, in two shapes: a live
 * snapshot of temperatures and fiammaAccesa flags fetched by a command that carries a user code,
 * and stored 195-byte per-keyboard programming records read or written at addresses from
 * Get_Indirizzo. For the readers, PanelFW picks the slot count: firmware strings containing "3."
 * or "4." add MAX_NUM_SONDATERMICA probes after the MAX_NUM_TASTIERE keyboards. With OpenConn true
 * a public method opens the connection itself and closes it afterwards. Failures return Result.KO
 * with errorID 100 (open failed), 200 (code rejected), 300 (non-zero transfer result) or 400
 * (exception).
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Diagnostics;
using System.Reflection.Emit;

namespace TelleVia
{
    /// <summary>
    /// Querying/Updating the TalmenexPrime Control Unit.
    /// </summary>
    public partial class TalmenexPrime
    {
        /// <summary>
        /// Fetches the live snapshot with one command that carries the user code, then splits the
        /// reply into a flag bitmap and a little-endian temperature table. The result holds one
        /// Thermostat per slot, in slot order, with temp, temp_byte, userCodeEnabled and
        /// fiammaAccesa filled and no programming data.
        /// </summary>
        public Thermostats Get_Thermostats_Temperatures(string Code, bool OpenConn, int? attemps = 1)
        {
            // The thermostats list is created before any transfer, so every return path, including
            // the early errors, hands back a non-null, possibly empty, list.
            Thermostats outputTemp = new Thermostats();
            outputTemp.thermostats = new List<Thermostat>();
            Thermostat therm = null;
            try
            {
                // The same 4000-byte buffer carries the request out and the reply back, so it must
                // hold mycomm.COMMAND_SIZE plus write_size bytes for the copy further down.
                byte[] query = new byte[(4000)];
                // Code is sent as up to six digit values, one per byte, each char minus '0';
                // missing positions are padded with 0xff, so "1234" becomes 1,2,3,4,0xff,0xff.
                // Characters past the sixth are not sent. A null Code throws here and ends in the
                // catch with errorID 400.
                var codeChar = Code.ToString().ToCharArray();
                for (int i = 0; i < 6; i++)
                {
                    if (i >= codeChar.Length)
                    {
                        query[i] = 0xff;
                    }
                    else
                    {
                        query[i] = (byte)(codeChar[i] - '0');
                    }
                }

                // Fresh outcome for the OpenConn=false path; with OpenConn the Outcome returned by
                // OpenConnection replaces it, and on failure that object's error receives errorID
                // 100.
                outputTemp.outcome = new Outcome();
                if (OpenConn)
                {
                    outputTemp.outcome = OpenConnection();
                    if (outputTemp.outcome.result == Result.KO)
                    {
                        outputTemp.outcome.result = Result.KO;
                        outputTemp.outcome.error.errorID = 100;
                        outputTemp.outcome.error = outputTemp.outcome.error;
                        return outputTemp;
                    }
                }

                // Termostato
                int ret = 0;
                // read_size and write_size are the request and reply lengths handed to
                // read_d_d_command; write_size is also how many reply bytes are copied out of
                // query.
                int read_size = 0;
                int write_size = 0;
                // Both sizes come from the marshalled size of the struct pair of the firmware
                // family, so any change to those struct layouts changes what is sent and how much
                // of the reply is kept.
                if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
                {
                    read_size = Marshal.SizeOf(typeof(TelleVia.StructProgr_3.get_dati_termostato_query_t));
                    write_size = Marshal.SizeOf(typeof(TelleVia.StructProgr_3.get_dati_termostato_answer_t));
                }
                else
                {
                    read_size = Marshal.SizeOf(typeof(TelleVia.StructProgr_1_2.get_dati_termostato_query_t));
                    write_size = Marshal.SizeOf(typeof(TelleVia.StructProgr_1_2.get_dati_termostato_answer_t));
                }

                // The two firmware families are queried with different command numbers.
                // attemps.Value throws if a caller passes null explicitly, which the catch turns
                // into errorID 400.
                if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
                {
                    ret = this.mycomm.read_d_d_command(ref query, read_size, write_size, 62, 0, 0, 0, attemps.Value);
                }
                else
                {
                    ret = this.mycomm.read_d_d_command(ref query, read_size, write_size, 43, 0, 0, 0, attemps.Value);
                }
                // The connection is closed right after the transfer, before the reply is parsed,
                // so parsing does not depend on an open link.
                if (OpenConn)
                {
                    CloseConnection();
                }
                // answer is zero-filled beyond write_size, so fixed offsets past the real reply
                // read zeros instead of failing.
                byte[] answer = new byte[(4000)];
                // The reply sits after the command header inside query, so write_size bytes are
                // copied from offset mycomm.COMMAND_SIZE onward.
                Array.Copy(query, mycomm.COMMAND_SIZE, answer, 0, write_size);
                if (OpenConn)
                {
                    CloseConnection();
                }
                // A first reply byte of 0x02 or 0x03 is taken as a verdict on the code: it is cast
                // to Code_Type, stored as userValidation and as the error text, and the method
                // returns errorID 200 before ret is looked at.
                if ((answer[0] == 0x03) || (answer[0] == 0x02))
                {
                    outputTemp.outcome.answer.userValidation = (Code_Type)Convert.ToInt16(answer[0]);
                    outputTemp.outcome.result = Result.KO;
                    outputTemp.outcome.error = new Error();
                    outputTemp.outcome.error.errorID = 200;
                    outputTemp.outcome.error.errorDescription = Convert.ToString((Code_Type)Convert.ToInt16(answer[0]));
                    return outputTemp;
                }
                // GetAnswer runs on every reply that passes the code check, including one where
                // ret is non-zero, so outcome.answer is set on the error path as well.
                outputTemp.outcome.answer = GetAnswer(answer);
                if (ret == 0)
                {
                    if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
                    {
                        // New-firmware layout: 8 flag bytes at offset 14, up to 64 bit positions.
                        // Bit i of byte t becomes flag slot t*8+i, so slot 10 is bit 2 of byte 1.
                        byte[] termostatODesignConAcceso = new byte[8];
                        Array.Copy(answer, 14, termostatODesignConAcceso, 0, 8);

                        // Temperatures follow the flags at offset 22, two bytes per slot, low byte
                        // first, in tenths of a degree.
                        byte[] temperatureTemp = new byte[(Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) * 2];
                        Array.Copy(answer, 22, temperatureTemp, 0, (Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) * 2);

                        Thermostats termostati = new Thermostats();
                        Thermostat termostato = null;
                        // Both loops stop once the flag list holds one entry per keyboard and
                        // probe, so bits past that count in the last byte are dropped.
                        for (int t = 0; t < termostatODesignConAcceso.Length; t++)
                        {
                            if (termostati.thermostats.Count == Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA)
                            {
                                break;
                            }

                            for (int i = 0; i < 8; i++)
                            {
                                if (termostati.thermostats.Count == Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA)
                                {
                                    break;
                                }

                                // These flag-only Thermostat objects are temporary; only their
                                // fiammaAccesa value is carried over into outputTemp below.
                                termostato = new Thermostat();
                                termostato.fiammaAccesa = IsBitSet(termostatODesignConAcceso[t], (byte)i);

                                termostati.thermostats.Add(termostato);
                            }
                        }

                        // t steps by two bytes per slot; for example bytes 0xD2,0x00 give 0xD2 +
                        // 0x00*256 = 210, so temp is 21.0.
                        for (int t = 0; t < (Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) * 2; t += 2)
                        {
                            therm = new Thermostat();
                            therm.temp = Convert.ToDouble((temperatureTemp[t] + temperatureTemp[t + 1] * 256)) / 10;

                            // A raw 0xFFFF reads as 65535 / 10 = 6553.5; that value leaves temp
                            // null and userCodeEnabled false, and temp_byte is set only for other
                            // values.
                            if (therm.temp == 6553.5)
                            {
                                therm.userCodeEnabled = false;
                                therm.temp = null;

                            }
                            else
                            {
                                // Convert.ToInt16 throws on raw values from 32768 to 65534, which
                                // ends in the catch with errorID 400 and a partly filled list.
                                therm.temp_byte = Convert.ToInt16(temperatureTemp[t] + temperatureTemp[t + 1] * 256);
                            }

                            outputTemp.thermostats.Add(therm);
                        }

                        // Flags are merged into the temperature entries by index. Indexing stays
                        // in range because the flag list is capped at the same slot count the
                        // temperature loop produces.
                        for (int i = 0; i < termostati.thermostats.Count; i++)
                        {
                            outputTemp.thermostats[i].fiammaAccesa = termostati.thermostats[i].fiammaAccesa;
                        }


                    }
                    else
                    {
                        //Serve per la vecchia programmazione
                        byte[] termostatODesignConAcceso = new byte[4];
                        // Old-firmware layout: 4 flag bytes at offset 14 give up to 32 positions
                        // and temperatures start at offset 18. Only MAX_NUM_TASTIERE slots are
                        // covered, with the same bit order, 0xFFFF rule and index merge as the
                        // branch above.
                        Array.Copy(answer, 14, termostatODesignConAcceso, 0, 4);

                        byte[] temperatureTemp = new byte[Constants.MAX_NUM_TASTIERE * 2];
                        Array.Copy(answer, 18, temperatureTemp, 0, Constants.MAX_NUM_TASTIERE * 2);

                        Thermostats termostati = new Thermostats();
                        Thermostat termostato = null;
                        for (int t = 0; t < termostatODesignConAcceso.Length; t++)
                        {
                            // The cap here is MAX_NUM_TASTIERE alone, matching the temperature
                            // table length, so the merge loop below stays in range.
                            if (termostati.thermostats.Count == Constants.MAX_NUM_TASTIERE)
                            {
                                break;
                            }

                            for (int i = 0; i < 8; i++)
                            {
                                if (termostati.thermostats.Count == Constants.MAX_NUM_TASTIERE)
                                {
                                    break;
                                }

                                termostato = new Thermostat();
                                termostato.fiammaAccesa = IsBitSet(termostatODesignConAcceso[t], (byte)i);

                                termostati.thermostats.Add(termostato);
                            }
                        }

                        for (int t = 0; t < Constants.MAX_NUM_TASTIERE * 2; t += 2)
                        {
                            therm = new Thermostat();
                            // Same decoding as the new layout: two bytes low first, divided by 10,
                            // e.g. 0x2C,0x01 gives 300 and 30.0.
                            therm.temp = Convert.ToDouble((temperatureTemp[t] + temperatureTemp[t + 1] * 256)) / 10;
                            if (therm.temp == 6553.5)
                            {
                                therm.userCodeEnabled = false;
                                therm.temp = null;

                            }
                            else
                            {
                                therm.temp_byte = Convert.ToInt16(temperatureTemp[t] + temperatureTemp[t + 1] * 256);
                            }

                            outputTemp.thermostats.Add(therm);
                        }

                        for (int i = 0; i < termostati.thermostats.Count; i++)
                        {
                            outputTemp.thermostats[i].fiammaAccesa = termostati.thermostats[i].fiammaAccesa;
                        }
                    }

                    // OK is set only after the tables are parsed; an exception during parsing
                    // skips this and returns the partly built list with errorID 400.
                    outputTemp.outcome.result = Result.OK;
                }
                else
                {
                    // A non-zero transfer result returns an empty thermostat list with
                    // userValidation NULL and errorID 300.
                    outputTemp.outcome.answer.userValidation = Code_Type.NULL;
                    outputTemp.outcome.result = Result.KO;
                    outputTemp.outcome.error = new Error();
                    outputTemp.outcome.error.errorID = 300;
                    outputTemp.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }

                return outputTemp;
            }
            catch (Exception e)
            {
                // The catch closes a connection this method opened and stores the exception's
                // HResult as errorCode and its stack trace as errorDescription; the exception
                // message is not kept.
                if (OpenConn)
                {
                    CloseConnection();
                }
                outputTemp.outcome.result = Result.KO;
                outputTemp.outcome.error = new Error();
                outputTemp.outcome.error.errorID = 400;
                outputTemp.outcome.error.errorCode = e.HResult.ToString();
                outputTemp.outcome.error.errorDescription = e.StackTrace;
                return outputTemp;
            }
        }

        /// <summary>
        /// Reads the stored programming of every slot in two transfers, the whole record table at
        /// the eep_prg_termostato address and a two-byte enable mask at the tastiere_vocali
        /// address. Each 195-byte record becomes one Thermostat whose keyboardId is its index.
        /// </summary>
        public Thermostats Get_Thermostats_Data(bool OpenConn, int? attemps = 1)
        {
            Thermostats temperaturas = new Thermostats();
            Thermostat therm = null;
            int res = 0;
            try
            {
                // 40000-byte receive buffer; it must hold the slot count times
                // MAX_NUM_DATI_TERMOSTATO bytes, and parsing walks it with a fixed 195-byte
                // stride.
                byte[] Tastiera = new byte[(200 * 200)];//TASTIERE
                temperaturas.outcome = new Outcome();
                if (OpenConn)
                {
                    temperaturas.outcome = OpenConnection();
                    if (temperaturas.outcome.result == Result.KO)
                    {
                        temperaturas.outcome.result = Result.KO;
                        temperaturas.outcome.error.errorID = 100;
                        temperaturas.outcome.error = temperaturas.outcome.error;
                        return temperaturas;
                    }
                }
                byte[] config_reg = new byte[24];//CONFIGURATION 
                byte[] region_config = new byte[16];//CONFIGURATION 
                // Get_Indirizzo resolves table entries to addresses; .element is the start address
                // sent to read_d_d.
                var termostato = Get_Indirizzo(tabellaIndirizzi.eep_prg_termostato);
                var abilitazione = Get_Indirizzo(tabellaIndirizzi.tastiere_vocali);
                byte[] len = new byte[4];
                byte[] idxm = new byte[4];
                int leggi_quanto = 0;
                int scrivi_quanto = 0;
                // Firmware containing "3." or "4." reads keyboards plus probes, other firmware
                // keyboards only; the loop bound attivo below follows the same split.
                if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
                {
                    leggi_quanto = (((Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) * Constants.MAX_NUM_DATI_TERMOSTATO));
                    scrivi_quanto = (((Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA) * Constants.MAX_NUM_DATI_TERMOSTATO));
                }
                else
                {
                    leggi_quanto = ((Constants.MAX_NUM_TASTIERE) * Constants.MAX_NUM_DATI_TERMOSTATO);
                    scrivi_quanto = ((Constants.MAX_NUM_TASTIERE) * Constants.MAX_NUM_DATI_TERMOSTATO);
                }
                res = mycomm.read_d_d(ref Tastiera, leggi_quanto, scrivi_quanto, (ulong)termostato.element, 0, 0, 0, attemps.Value);

                byte[] abilitazioni = new byte[2];
                leggi_quanto = 2;
                scrivi_quanto = 2;
                // res is reassigned here, so only the enable-mask read decides between Result.OK
                // and errorID 300.
                res = mycomm.read_d_d(ref abilitazioni, leggi_quanto, scrivi_quanto, (ulong)abilitazione.element, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                if (res == 0)
                {
                    if (res == 0)
                    {
                        int attivo = 0;
                        if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
                        {
                            attivo = Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA;
                        }
                        else
                        {
                            attivo = Constants.MAX_NUM_TASTIERE;
                        }

                        // One Thermostat is built for each slot, enabled or not, so the list
                        // length equals attivo.
                        for (int i = 0; i < attivo; i++)
                        {
                            therm = new Thermostat();

                            // Slots 0 to 7 take their enable bit from abilitazioni[0], later slots
                            // bit i-8 of abilitazioni[1]; slot 10 uses bit 2 of byte 1.
                            if (i < 8)
                            {
                                if (IsBitSet(abilitazioni[0], (byte)i))
                                {
                                    therm.enabled = true;
                                }
                            }
                            else
                            {
                                if (IsBitSet(abilitazioni[1], (byte)(i - 8)))
                                {
                                    therm.enabled = true;
                                }
                            }

                            //->data7[i];
                            byte[] config_reg_1 = new byte[1];
                            // Record layout at offset i*195: byte 0 feeds tipo_regolazione, byte 1
                            // estate_inverno, byte 2 temp_manuale, bytes 3 to 26 temp_giornaliera
                            // and bytes 27 to 194 temp_settimanale; 1+1+1+24+168 = 195.
                            Array.Copy(Tastiera, (i * 195) + 0, config_reg_1, 0, 1);

                            //->data8[i];
                            byte[] config_reg_2 = new byte[1];
                            Array.Copy(Tastiera, (i * 195) + 1, config_reg_2, 0, 1);

                            //->temps[i].temp_manuale;
                            byte[] temp_manuale = new byte[1];
                            Array.Copy(Tastiera, (i * 195) + 2, temp_manuale, 0, 1);

                            //->temp_giornaliera[i]
                            byte[] temp_giornaliera = new byte[24];
                            Array.Copy(Tastiera, (i * 195) + 3, temp_giornaliera, 0, 24);

                            //->data10[i];
                            byte[] data10 = new byte[168];
                            Array.Copy(Tastiera, (i * 195) + 27, data10, 0, 168);
                            // status and tipo_regolazione are set only for enabled slots; a
                            // disabled slot, or a raw byte outside 0 to 4, leaves tipo_regolazione
                            // at the Thermostat default.
                            if (therm.enabled)
                            {
                                therm.status = ONOFF.ON;
                                switch (config_reg_1[0])
                                {
                                    case 0:
                                        therm.tipo_regolazione = ThermSetting.OFF;
                                        break;
                                    case 1:
                                        therm.tipo_regolazione = ThermSetting.MANUAL;
                                        break;
                                    case 2:
                                        therm.tipo_regolazione = ThermSetting.DAY;
                                        break;
                                    case 3:
                                        therm.tipo_regolazione = ThermSetting.WEEK;
                                        break;
                                    case 4:
                                        therm.tipo_regolazione = ThermSetting.ANTIFREEZE;
                                        break;
                                }
                            }

                            therm.keyboardId = i;
                            // Setpoint bytes decode as (raw + 100) / 10 with decimal division, so
                            // raw 115 gives exactly 21.5 before the double conversion. The raw
                            // byte is kept in the matching _byte field, which is the form the
                            // full-record Set_ClimateTemp writes back.
                            therm.temp_manuale = (double)((temp_manuale[0] + 100) / 10M);
                            therm.temp_manuale_byte = temp_manuale[0];
                            // The season byte is cast straight to ThermSeason with no range check,
                            // so unknown values pass through as undeclared enum values.
                            therm.estate_inverno = (ThermSeason)config_reg_2[0];
                            therm.temp_giornaliera = new double[24];
                            therm.temp_giornaliera_byte = new byte[24];

                            // Daily and weekly setpoints use the same decoding, raw 0 giving 10.0
                            // and raw 255 giving 35.5.
                            for (int s = 0; s < 24; s++)
                            {
                                therm.temp_giornaliera[s] = (double)((temp_giornaliera[s] + 100) / 10M);
                                therm.temp_giornaliera_byte[s] = temp_giornaliera[s];
                            }

                            therm.temp_settimanale = new double[168];
                            therm.temp_settimanale_byte = new byte[168];
                            for (int s = 0; s < 168; s++)
                            {
                                therm.temp_settimanale[s] = (double)((data10[s] + 100) / 10M);
                                therm.temp_settimanale_byte[s] = data10[s];
                            }

                            temperaturas.thermostats.Add(therm);
                        }
                        temperaturas.outcome.result = Result.OK;
                    }
                    else
                    {
                        temperaturas.outcome.answer.userValidation = Code_Type.NULL;
                        temperaturas.outcome.result = Result.KO;
                        temperaturas.outcome.error = new Error();
                        temperaturas.outcome.error.errorID = 300;
                        temperaturas.outcome.error.errorDescription = "READING ERROR";

                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                    }
                }
                else
                {
                    temperaturas.outcome.answer.userValidation = Code_Type.NULL;
                    temperaturas.outcome.result = Result.KO;
                    temperaturas.outcome.error = new Error();
                    temperaturas.outcome.error.errorID = 300;
                    temperaturas.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                // The list is returned on both OK and error paths; on error it is empty because
                // parsing runs only when res is zero.
                return temperaturas;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                temperaturas.outcome.result = Result.KO;
                temperaturas.outcome.error = new Error();
                temperaturas.outcome.error.errorID = 400;
                temperaturas.outcome.error.errorCode = e.HResult.ToString();
                temperaturas.outcome.error.errorDescription = e.StackTrace;
                return temperaturas;
            }
        }

        /// <summary>
        /// Reads a two-byte value at address 1882 from the unit selected by TTY, through this
        /// class's own read_d_d rather than mycomm. On a zero return MyTemp takes the bytes in
        /// BitConverter's host byte order and true is returned; otherwise MyTemp is set to 0 and
        /// false is returned.
        /// </summary>
        private bool LeggiTemperaturaTastiera(ref UInt16 MyTemp, byte TTY, int? attemps = 1)
        {
            byte[] len = new byte[2];
            bool retVal = false;
            int inputaddress = 1882;
            byte readSize = 2;
            if (this.read_d_d(len, sizeof(UInt16), (ulong)inputaddress, 2, readSize, TTY) == 0)
            {
                MyTemp = BitConverter.ToUInt16(len, 0);
                retVal = true;
            }
            else
            {
                MyTemp = 0;
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Reads the stored programming of one keyboard: 250 bytes starting at that keyboard's
        /// record, of which the first 195 are parsed, plus the shared two-byte enable mask. Parsing
        /// matches Get_Thermostats_Data except that keyboardId is left unset.
        /// </summary>
        public Thermostat Get_Thermostat_Data(int keyboard, bool OpenConn, int? attemps = 1)
        {
            Thermostat therm = new Thermostat();

            try
            {
                // 4000 bytes leaves room for the 250-byte read; the record fields sit at offsets 0
                // to 194 of it.
                byte[] Tastiera = new byte[(4000)];

                therm.outcome = new Outcome();
                if (OpenConn)
                {
                    therm.outcome = OpenConnection();
                    if (therm.outcome.result == Result.KO)
                    {
                        therm.outcome.result = Result.KO;
                        therm.outcome.error.errorID = 100;
                        therm.outcome.error = therm.outcome.error;
                        return therm;
                    }
                }
                byte[] config_reg = new byte[24];
                byte[] region_config = new byte[16];
                var termostato = Get_Indirizzo(tabellaIndirizzi.eep_prg_termostato);
                var abilitazione = Get_Indirizzo(tabellaIndirizzi.tastiere_vocali);
                byte[] len = new byte[4];
                byte[] idxm = new byte[4];
                int leggi_quanto = 250;
                int scrivi_quanto = 250;

                // The start address is the table base plus 195 × keyboard, e.g. keyboard 3 starts
                // 585 bytes in. This call's return value is not stored, so res below comes only
                // from the enable-mask read.
                mycomm.read_d_d(ref Tastiera, leggi_quanto, scrivi_quanto, (ulong)termostato.element + (195 * (ulong)keyboard), 0, 0, 0, attemps.Value);

                byte[] abilitazioni = new byte[2];
                leggi_quanto = 2;
                scrivi_quanto = 2;
                var res = mycomm.read_d_d(ref abilitazioni, leggi_quanto, scrivi_quanto, (ulong)abilitazione.element, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                if (res == 0)
                {
                    therm = new Thermostat();
                    // The two mask bytes are combined into one 16-bit value with BitConverter,
                    // abilitazioni[0] as the low byte on a little-endian host, and tested at bit
                    // number keyboard.
                    Int16 abilitazioni_short = BitConverter.ToInt16(abilitazioni, 0);
                    if (IsBitSet16((ushort)abilitazioni_short, (byte)keyboard))
                    {
                        therm.enabled = true;
                    }

                    //->data7[i];
                    byte[] config_reg_1 = new byte[1];
                    // Offsets are relative to the buffer start because the read already began at
                    // this keyboard's record.
                    Array.Copy(Tastiera, 0, config_reg_1, 0, 1);

                    //->data8[i];
                    byte[] config_reg_2 = new byte[1];
                    Array.Copy(Tastiera, 1, config_reg_2, 0, 1);

                    //->temps[i].temp_manuale;
                    byte[] temp_manuale = new byte[1];
                    Array.Copy(Tastiera, 2, temp_manuale, 0, 1);

                    //->temp_giornaliera[i]
                    byte[] temp_giornaliera = new byte[24];
                    Array.Copy(Tastiera, 3, temp_giornaliera, 0, 24);

                    //->data10[i];
                    byte[] data10 = new byte[168];
                    Array.Copy(Tastiera, 27, data10, 0, 168);
                    // As in the table reader, tipo_regolazione and status ON are set only when the
                    // enable bit is set, and only for raw values 0 to 4.
                    if (therm.enabled)
                    {
                        therm.status = ONOFF.ON;
                        switch (config_reg_1[0])
                        {
                            case 0:
                                therm.tipo_regolazione = ThermSetting.OFF;
                                break;
                            case 1:
                                therm.tipo_regolazione = ThermSetting.MANUAL;
                                break;
                            case 2:
                                therm.tipo_regolazione = ThermSetting.DAY;
                                break;
                            case 3:
                                therm.tipo_regolazione = ThermSetting.WEEK;
                                break;
                            case 4:
                                therm.tipo_regolazione = ThermSetting.ANTIFREEZE;
                                break;
                        }
                    }

                    // Decoding is the same (raw + 100) / 10 rule, e.g. raw 0 gives 10.0; raw bytes
                    // are kept in the _byte fields.
                    therm.temp_manuale = (double)((temp_manuale[0] + 100) / 10M);
                    therm.temp_manuale_byte = temp_manuale[0];
                    therm.estate_inverno = (ThermSeason)config_reg_2[0];
                    therm.temp_giornaliera = new double[24];
                    therm.temp_giornaliera_byte = new byte[24];

                    for (int s = 0; s < 24; s++)
                    {
                        therm.temp_giornaliera[s] = (double)((temp_giornaliera[s] + 100) / 10M);
                        therm.temp_giornaliera_byte[s] = temp_giornaliera[s];
                    }

                    therm.temp_settimanale = new double[168];
                    therm.temp_settimanale_byte = new byte[168];
                    for (int s = 0; s < 168; s++)
                    {
                        therm.temp_settimanale[s] = (double)((data10[s] + 100) / 10M);
                        therm.temp_settimanale_byte[s] = data10[s];
                    }

                    therm.outcome.result = Result.OK;
                }
                else
                {
                    therm.outcome.answer.userValidation = Code_Type.NULL;
                    therm.outcome.result = Result.KO;
                    therm.outcome.error = new Error();
                    therm.outcome.error.errorID = 300;
                    therm.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                // On failure therm keeps the outcome set before the read, now carrying errorID
                // 300.
                return therm;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                therm.outcome.result = Result.KO;
                therm.outcome.error = new Error();
                therm.outcome.error.errorID = 400;
                therm.outcome.error.errorCode = e.HResult.ToString();
                therm.outcome.error.errorDescription = e.StackTrace;
                return therm;
            }
        }

        [Obsolete]
        public BaseElement Set_ClimateTemp(int valore, int tastiera, ThermSetting tipo, int ora, int giorno_settimana, bool OpenConn, int? attemps = 1)
        {
            BaseElement thermostat = new BaseElement();
            int res = 0;
            try
            {
                byte[] Tastiera = new byte[(4000)];
                thermostat.outcome = new Outcome();
                if (OpenConn)
                {
                    thermostat.outcome = OpenConnection();
                    if (thermostat.outcome.result == Result.KO)
                    {
                        thermostat.outcome.result = Result.KO;
                        thermostat.outcome.error.errorID = 100;
                        thermostat.outcome.error = thermostat.outcome.error;
                        return thermostat;
                    }
                }
                byte[] config_reg = new byte[24];
                byte[] region_config = new byte[16];
                OpenConnection();
                res = 0;

                var index_temperature = config_reg[16];
                var index_temperature_1 = config_reg[17];
                var index_temperature_2 = config_reg[18];
                var index_temperature_3 = config_reg[19];
                // recnum is assembled from config_reg[20..23] as a little-endian 32-bit value, so
                // bytes 0x10,0x00,0x00,0x00 give 16.
                var recnum = config_reg[20] + (config_reg[21] << 8) + (config_reg[22] << 16) + (config_reg[23] << 24);

                byte[] start_addresses = new byte[recnum];
                byte[] len = new byte[4];
                Array.Copy(start_addresses, 76, len, 0, 4);

                byte byte0 = len[0];
                byte byte1 = len[1];
                byte byte2 = len[2];
                byte byte3 = len[3];

                byte[] data = new byte[1];
                // Setpoints are stored as value minus 100, e.g. valore 215 gives byte 115.
                data[0] = (byte)(valore - 100);

                if (tipo == ThermSetting.DAY)
                {
                    res = 0;
                }
                else
                {
                    res = 0;
                }
                if (OpenConn)
                {
                    CloseConnection();
                }
                if (res == 0)
                {
                    thermostat.outcome.result = Result.OK;
                }
                else
                {
                    thermostat.outcome.answer.userValidation = Code_Type.NULL;
                    thermostat.outcome.result = Result.KO;
                    thermostat.outcome.error = new Error();
                    thermostat.outcome.error.errorID = 300;
                    thermostat.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return thermostat;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                thermostat.outcome.result = Result.KO;
                thermostat.outcome.error = new Error();
                thermostat.outcome.error.errorID = 400;
                thermostat.outcome.error.errorCode = e.HResult.ToString();
                thermostat.outcome.error.errorDescription = e.StackTrace;
                return thermostat;
            }
        }

        /// <summary>
        /// Writes only the manual setpoint byte, offset 2 of the keyboard's record. valore is
        /// degrees × 10 and is stored as valore - 100, so 215 stores 115, which the readers decode
        /// back to 21.5; the unchecked byte cast wraps for valore below 100 or above 355.
        /// </summary>
        public BaseElement Set_ClimateTempManual(int valore, int tastiera, bool OpenConn, int? attemps = 1)
        {
            BaseElement thermostat = new BaseElement();
            try
            {
                byte[] Tastiera = new byte[(4000)];
                thermostat.outcome = new Outcome();
                if (OpenConn)
                {
                    thermostat.outcome = OpenConnection();
                    if (thermostat.outcome.result == Result.KO)
                    {
                        thermostat.outcome.result = Result.KO;
                        thermostat.outcome.error.errorID = 100;
                        thermostat.outcome.error = thermostat.outcome.error;
                        return thermostat;
                    }
                }
                byte[] config_reg = new byte[24];
                byte[] region_config = new byte[16];
                // The writers resolve eep_prg_termostato2 while the readers use
                // eep_prg_termostato; both index records with the same 195-byte stride.
                var termostato = Get_Indirizzo(tabellaIndirizzi.eep_prg_termostato2);
                byte[] data = new byte[1];
                data[0] = (byte)(valore - 100);
                var scrivi_quanto = 1;
                var leggi_quanto = 1;

                // Offset = base + 195 × tastiera + 2, e.g. tastiera 1 writes at base + 197.
                int ret = mycomm.write_d_d(ref data, scrivi_quanto, leggi_quanto, (ulong)termostato.element + (195 * (ulong)tastiera) + 2, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                // A non-zero write result is reported as errorID 300 with the same READING ERROR
                // text the readers use.
                if (ret == 0)
                {
                    thermostat.outcome.result = Result.OK;
                }
                else
                {
                    thermostat.outcome.answer.userValidation = Code_Type.NULL;
                    thermostat.outcome.result = Result.KO;
                    thermostat.outcome.error = new Error();
                    thermostat.outcome.error.errorID = 300;
                    thermostat.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return thermostat;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                thermostat.outcome.result = Result.KO;
                thermostat.outcome.error = new Error();
                thermostat.outcome.error.errorID = 400;
                thermostat.outcome.error.errorCode = e.HResult.ToString();
                thermostat.outcome.error.errorDescription = e.StackTrace;
                return thermostat;
            }
        }

        /// <summary>
        /// Writes a whole 195-byte record for one keyboard in one transfer, laid out as the readers
        /// parse it. tempManuale and the array entries are copied as raw bytes with no -100 offset,
        /// so callers pass the _byte values such as temp_manuale_byte, not degrees × 10 as
        /// Set_ClimateTempManual expects.
        /// </summary>
        public BaseElement Set_ClimateTemp(int tastiera, ThermSetting tipo, ThermSeason stagione, int tempManuale, byte[] tempGiornaliera, byte[] tempSettimanale, bool OpenConn, int? attemps = 1)
        {
            BaseElement thermostat = new BaseElement();
            try
            {
                byte[] Tastiera = new byte[(4000)];
                thermostat.outcome = new Outcome();
                if (OpenConn)
                {
                    thermostat.outcome = OpenConnection();
                    if (thermostat.outcome.result == Result.KO)
                    {
                        thermostat.outcome.result = Result.KO;
                        thermostat.outcome.error.errorID = 100;
                        thermostat.outcome.error = thermostat.outcome.error;
                        return thermostat;
                    }
                }
                byte[] config_reg = new byte[24];
                byte[] region_config = new byte[16];
                var termostato = Get_Indirizzo(tabellaIndirizzi.eep_prg_termostato2);
                int scrivi_quanto = 195;
                int leggi_quanto = 195;
                byte[] data = new byte[195];
                // The enum values are stored as their numeric value; the readers map
                // tipo_regolazione raw values 0 to 4 back to OFF, MANUAL, DAY, WEEK and
                // ANTIFREEZE.
                data[0] = (byte)tipo;
                data[1] = (byte)stagione;
                data[2] = (byte)tempManuale;
                // tempGiornaliera needs at least 24 entries and tempSettimanale at least 168;
                // shorter or null arrays throw before the write and end as errorID 400, and extra
                // entries are ignored.
                for (int i = 0; i < 24; i++)
                {
                    data[i + 3] = tempGiornaliera[i];
                }
                for (int i = 0; i < 168; i++)
                {
                    data[i + 27] = tempSettimanale[i];
                }

                // The record starts at base + 195 × tastiera, so this overwrites all five fields
                // of that keyboard at once.
                int ret = mycomm.write_d_d(ref data, scrivi_quanto, leggi_quanto, (ulong)termostato.element + (195 * (ulong)tastiera), 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                if (ret == 0)
                {
                    thermostat.outcome.result = Result.OK;
                }
                else
                {
                    thermostat.outcome.answer.userValidation = Code_Type.NULL;
                    thermostat.outcome.result = Result.KO;
                    thermostat.outcome.error = new Error();
                    thermostat.outcome.error.errorID = 300;
                    thermostat.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return thermostat;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                thermostat.outcome.result = Result.KO;
                thermostat.outcome.error = new Error();
                thermostat.outcome.error.errorID = 400;
                thermostat.outcome.error.errorCode = e.HResult.ToString();
                thermostat.outcome.error.errorDescription = e.StackTrace;
                return thermostat;
            }
        }
        /// <summary>
        /// Writes only byte 0 of the keyboard's record, the byte the readers map to
        /// tipo_regolazione, using the enum's numeric value.
        /// </summary>
        public BaseElement Set_ClimateSettings(ThermSetting tipo_regolazione, int tastiera, bool OpenConn, int? attemps = 1)
        {
            BaseElement thermostat = new BaseElement();
            try
            {
                byte[] Tastiera = new byte[(4000)];
                thermostat.outcome = new Outcome();
                if (OpenConn)
                {
                    thermostat.outcome = OpenConnection();
                    if (thermostat.outcome.result == Result.KO)
                    {
                        thermostat.outcome.result = Result.KO;
                        thermostat.outcome.error.errorID = 100;
                        thermostat.outcome.error = thermostat.outcome.error;
                        return thermostat;
                    }
                }

                var termostato = Get_Indirizzo(tabellaIndirizzi.eep_prg_termostato2);
                byte[] data = new byte[1];
                data[0] = (byte)tipo_regolazione;
                var scrivi_quanto = 1;
                var leggi_quanto = 1;

                // No offset is added, so the write lands on the first byte of record tastiera,
                // e.g. base + 390 for tastiera 2.
                int ret = mycomm.write_d_d(ref data, scrivi_quanto, leggi_quanto, (ulong)termostato.element + (195 * (ulong)tastiera), 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                if (ret == 0)
                {
                    thermostat.outcome.result = Result.OK;
                }
                else
                {
                    thermostat.outcome.answer.userValidation = Code_Type.NULL;
                    thermostat.outcome.result = Result.KO;
                    thermostat.outcome.error = new Error();
                    thermostat.outcome.error.errorID = 300;
                    thermostat.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return thermostat;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                thermostat.outcome.result = Result.KO;
                thermostat.outcome.error = new Error();
                thermostat.outcome.error.errorID = 400;
                thermostat.outcome.error.errorCode = e.HResult.ToString();
                thermostat.outcome.error.errorDescription = e.StackTrace;
                return thermostat;
            }
        }
        /// <summary>
        /// Writes only byte 1 of the keyboard's record, the byte the readers cast back to
        /// estate_inverno, using the ThermSeason numeric value.
        /// </summary>
        public BaseElement Set_ClimateSeason(ThermSeason stagione, int tastiera, bool OpenConn, int? attemps = 1)
        {
            BaseElement thermostat = new BaseElement();
            try
            {
                byte[] Tastiera = new byte[(4000)];
                thermostat.outcome = new Outcome();
                if (OpenConn)
                {
                    thermostat.outcome = OpenConnection();
                    if (thermostat.outcome.result == Result.KO)
                    {
                        thermostat.outcome.result = Result.KO;
                        thermostat.outcome.error.errorID = 100;
                        thermostat.outcome.error = thermostat.outcome.error;
                        return thermostat;
                    }
                }

                var termostato = Get_Indirizzo(tabellaIndirizzi.eep_prg_termostato2);
                byte[] data = new byte[1];
                data[0] = (byte)stagione;
                var scrivi_quanto = 1;
                var leggi_quanto = 1;

                // The +1 selects the season byte; for tastiera 2 the write lands at base + 391.
                int ret = mycomm.write_d_d(ref data, scrivi_quanto, leggi_quanto, (ulong)termostato.element + (195 * (ulong)tastiera) + 1, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                if (ret == 0)
                {
                    thermostat.outcome.result = Result.OK;
                }
                else
                {
                    thermostat.outcome.answer.userValidation = Code_Type.NULL;
                    thermostat.outcome.result = Result.KO;
                    thermostat.outcome.error = new Error();
                    thermostat.outcome.error.errorID = 300;
                    thermostat.outcome.error.errorDescription = "READING ERROR";

                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return thermostat;
            }
            catch (Exception e)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                thermostat.outcome.result = Result.KO;
                thermostat.outcome.error = new Error();
                thermostat.outcome.error.errorID = 400;
                thermostat.outcome.error.errorCode = e.HResult.ToString();
                thermostat.outcome.error.errorDescription = e.StackTrace;
                return thermostat;
            }
        }
    }
}
