/*
 * Builds binary requests for an alarm panel, sends them through mycomm.read_d_d_command and turns
 * the replies into Zones or BaseElement results for terminal status, memory reset, siren and
 * dialer stop, and zone bypass. Each request begins with the panel code as six digit bytes, with
 * 255 padding a shorter code, followed by command bytes from offset 6. Query and answer lengths
 * come from the StructProgr_3 layouts when PanelFW contains "3." or "4." and from StructProgr_1_2
 * otherwise, except that the two stop commands refuse older firmware. With OpenConn true a method
 * opens the connection itself and closes it again on the paths after a successful open; with false
 * it does neither. Failures land in outcome.error as errorID 100 for a failed open, 200 when the
 * checked validation byte is 2 or 3, 300 for a failed exchange or an incompatible panel, and 400
 * for a caught exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
namespace TelleVia
{
    public partial class TalmenexPrime
    {
        #region Read_Terminals_Status
        /// <summary>
        /// Reads the status of the zones and fixed outputs in four steps: the terminal table in
        /// blocks of 20, the logical-terminal table, the fixed-output table and the Contact ID
        /// table. It then decodes them into result.zones. Any failed read returns errorID 300 at
        /// once, so result.zones is only assigned after all four reads succeed. The connection is
        /// closed after the last read and before decoding.
        /// </summary>
        public Zones Read_Terminals_Status(string Code, bool OpenConn, int? attemps = null)
        {
            // A missing attempt count means one try; it is passed to read_d_d_command for every
            // block, while the three later table reads are called without it.
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            int a = 0;
            // Added to mycomm.COMMAND_SIZE in the Array.Copy below, this gives the offset in each
            // reply where the 200 bytes of terminal records start.
            byte b = (byte)14; //numero del primo bit utile
            // Each terminal takes 10 bytes in the answer buffer, so a block of 20 terminals is 200
            // bytes and terminal i starts at byte 10 * i.
            byte dimTerm = (byte)10;
            byte[] temp = new byte[20000];
            temp[0] = (byte)116;
            var result = new Zones();
            try
            {
                result.outcome = new Outcome();
                if (OpenConn)
                {
                    result.outcome = OpenConnection();
                    if (result.outcome.result == Result.KO)
                    {
                        // Opening failed: errorID 100 is set on the error object that
                        // OpenConnection returned, and the method returns without any exchange.
                        result.outcome.result = Result.KO;
                        result.outcome.error.errorID = 100;
                        result.outcome.error = result.outcome.error;
                        return result;
                    }
                }
                int ris = 0;
                int ind1 = 0;
                int ind2 = 0;
                // The firmware string is matched as a substring, so any PanelFW containing "3." or
                // "4." selects the StructProgr_3 layouts. ind1 and ind2 are the marshalled sizes
                // of the query and answer structures and are passed to read_d_d_command.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_3.terminal_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_3.terminal_answer_t));
                }
                else
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_1_2.terminal_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_1_2.terminal_answer_t));
                }
                // Integer division plus one extra loop pass makes the blocks cover at least all
                // terminals: with 64 terminals, 64 / 20 = 3, and four blocks read terminals 0–79.
                int num_letture = Constants.MAX_NUM_TERMINALI / 20;
                int b_begin = 0;
                int b_end = 20;
                // Holds the concatenated 200-byte blocks; at 20000 bytes it has room for 100
                // blocks, that is 2000 terminals.
                byte[] answer = new byte[20000];
                // j selects both the terminal window and the destination offset in answer.
                for (int j = 0; j < num_letture + 1; j++)
                {
                    //imposto la comunicazione
                    temp = new byte[20000];
                    // Each block gets a fresh zeroed buffer, so no bytes of the previous reply
                    // stay in the next query.
                    temp[0] = (byte)116;
                    char[] result2 = Code.ToString().ToCharArray();
                    // Writes the panel code into bytes 0–5, each character minus '0': "1234" gives
                    // 1, 2, 3, 4, 255, 255, and characters past the sixth are ignored.
                    for (int i = 0; i <= 5; i++)
                    {
                        if (i >= result2.Length)
                        {
                            temp[i] = 255;
                        }
                        else
                        {
                            temp[i] = (byte)((int)result2[i] - '0');
                        }
                    }
                    // Bytes 6–9 carry the first and end terminal of the window as little-endian
                    // 16-bit values; for the third block (j = 2) b_begin = 40 and b_end = 60,
                    // giving 40, 0, 60, 0.
                    temp[6] = (byte)(b_begin);
                    temp[7] = (byte)(b_begin >> 8);
                    temp[8] = (byte)(b_end);
                    temp[9] = (byte)(b_end >> 8);
                    // Sends the query with command code 7; temp is passed by ref and is read
                    // afterwards as the reply, and a nonzero return means the exchange failed.
                    ris = mycomm.read_d_d_command(ref temp, ind1, ind2, 7UL, 0, 0, 0, attemps.Value);
                    if (ris != 0)
                    {
                        // A failed block aborts the whole read with errorID 300; nothing read so
                        // far reaches the result.
                        result.outcome.answer.userValidation = Code_Type.NULL;
                        result.outcome.result = Result.KO;
                        result.outcome.error = new Error();
                        result.outcome.error.errorID = 300;
                        result.outcome.error.errorDescription = "READING ERROR";
                        //chiudo comunque la comunicazione
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return result;
                    }
                    // Moves this block's 200 bytes, starting b bytes past the command header, to
                    // offset 200 * j of answer, so block 1 fills answer[200..399] with terminals
                    // 20–39.
                    Array.Copy(temp, b + mycomm.COMMAND_SIZE, answer, 200 * j, 200);
                    // Slides the window by 20 terminals for the next block.
                    b_begin += 20;
                    b_end += 20;
                }
                // GetAnswer parses the merged terminal buffer into outcome.answer before the
                // validation check.
                result.outcome.answer = GetAnswer(answer);
                // After the loop temp holds the last block's reply; byte 4 equal to 2 or 3 is
                // reported as errorID 200, with the Code_Type name as description.
                if (temp[4] == 3 || temp[4] == 2)
                {
                    result.outcome.answer.userValidation = (Code_Type)(temp[4]);
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 200;
                    result.outcome.error.errorDescription = Convert.ToString((Code_Type)(temp[4]));
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return result;
                }

                // Counts fixed outputs as they are decoded and indexes their two-byte entries in
                // temp2.
                int counter_out = 0;
                if (ris == 0)
                {
                    // temp is reused for the logical-terminal table, MAX_NUM_DATI_TERMINALI bytes
                    // per terminal; bytes 9 and 10 of each record supply the monostable time and
                    // flag decoded below.
                    temp = new byte[Constants.MAX_NUM_TERMINALI_LOGICI * Constants.MAX_NUM_DATI_TERMINALI];
                    ris = LeggiTerminaliLogici(ref temp);
                    if (ris != 0)
                    {
                        result.outcome.answer.userValidation = Code_Type.NULL;
                        result.outcome.result = Result.KO;
                        result.outcome.error = new Error();
                        result.outcome.error.errorID = 300;
                        result.outcome.error.errorDescription = "READING ERROR";
                        //chiudo comunque la comunicazione
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return result;
                    }
                    // Fixed-output table, read as two bytes per output, time then flags, addressed
                    // through counter_out.
                    byte[] temp2 = new byte[Constants.MAX_NUM_TERMINALI_LOGICI + Constants.MAX_NUM_USCITE_FISSE];
                    ris = LeggiUsciteFisse(ref temp2);
                    if (ris != 0)
                    {
                        result.outcome.answer.userValidation = Code_Type.NULL;
                        result.outcome.result = Result.KO;
                        result.outcome.error = new Error();
                        result.outcome.error.errorID = 300;
                        result.outcome.error.errorDescription = "READING ERROR";
                        //chiudo comunque la comunicazione
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return result;
                    }
                    //ultimo comando (Dim_ContactID_Term)
                    byte[] contactBytes = null;
                    // The second zone of a double terminal takes its ID at index i +
                    // MAX_NUM_TERMINALI in this array.
                    ushort[] Contact_ID = new ushort[2 * Constants.MAX_NUM_TERMINALI_FISICI];
                    // contactBytes starts null and is allocated inside LeggiContactIDTerm; after a
                    // nonzero return it may still be null, and the method returns before the
                    // decoding loop indexes it.
                    ris = LeggiContactIDTerm(ref contactBytes);
                    if (ris != 0)
                    {
                        result.outcome.answer.userValidation = Code_Type.NULL;
                        result.outcome.result = Result.KO;
                        result.outcome.error = new Error();
                        result.outcome.error.errorID = 300;
                        result.outcome.error.errorDescription = "READING ERROR";
                        //chiudo comunque la comunicazione
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return result;
                    }
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        // Closing here, before decoding, means the loops below work only on
                        // buffers already read; an exception there still reaches the catch, which
                        // calls CloseConnection as well.
                        CloseConnection();
                    }
                    // Each ID is little-endian: 0x34 at byte 2j and 0x12 at 2j + 1 give 0x1234.
                    // contactBytes holds 4 * MAX_NUM_TERMINALI_FISICI bytes, exactly enough for
                    // these 2 * MAX_NUM_TERMINALI_FISICI values.
                    for (int j = 0; j < Constants.MAX_NUM_TERMINALI_FISICI * 2; j++)
                    {
                        Contact_ID[j] = (ushort)(contactBytes[2 * j + 1] << 8 | contactBytes[2 * j]);
                    }

                    // Zone[] and FixedOutput[] entries both go into this list through array
                    // covariance, so storing a plain Zone into a FixedOutput[] entry would throw
                    // ArrayTypeMismatchException; callers can tell the entries apart by element
                    // type.
                    result.zones = new List<Zone[]>();
                    //ciclo che sputa fuori le zone/terminali
                    for (int i = 0; i < Constants.MAX_NUM_ZONE + Constants.MAX_NUM_USCITE_FISSE; i++)
                    {
                        // Offset of entry i in answer: with dimTerm 10, i = 3 reads bytes 30–39,
                        // and fixed outputs continue the same numbering after the zones.
                        a = Convert.ToInt32(dimTerm * i);
                        // Indices below MAX_NUM_ZONE are zones; the rest are fixed outputs.
                        if (i < Constants.MAX_NUM_ZONE)
                        {
                            // Every zone entry is a pair; zona[1] is filled only for TERM_DOUBLE
                            // and otherwise stays a default Zone.
                            Zone[] zona = new Zone[2];
                            zona[0] = new Zone();
                            zona[1] = new Zone();
                            zona[0].contactID = Contact_ID[i];
                            zona[0].zoneID = i;
                            // Byte a is the terminal type and drives every decoding choice that
                            // follows.
                            zona[0].type = (ZoneType)answer[a];
                            // Dimming and analog outputs keep byte a + 1 as a level and count as
                            // activated for any level above 0; other types read it only as on or
                            // off.
                            if (zona[0].type == ZoneType.OUT_DIMMING || zona[0].type == ZoneType.OUT_ANALOG)
                            {
                                zona[0].analogic_val = Convert.ToInt32(answer[a + 1]);
                                if (zona[0].analogic_val > 0)
                                {
                                    zona[0].activated = true;
                                }
                            }
                            else
                            {
                                zona[0].activated = Convert.ToBoolean(answer[a + 1] > 0 ? 1 : 0);
                            }
                            // Byte a + 2 holds the first zone's flags: bits 0–5 give alarm, tamper
                            // and short memory, enabled, excluded and test, so 0x09 means alarm
                            // memory plus enabled.
                            zona[0].mem_alarm = Convert.ToBoolean(IsBitSet(answer[a + 2], 0) ? 1 : 0);
                            zona[0].mem_tamper = Convert.ToBoolean(IsBitSet(answer[a + 2], 1) ? 1 : 0);
                            zona[0].mem_short = Convert.ToBoolean(IsBitSet(answer[a + 2], 2) ? 1 : 0);
                            zona[0].enabled = Convert.ToBoolean(IsBitSet(answer[a + 2], 3) ? 1 : 0);
                            zona[0].excluded = Convert.ToBoolean(IsBitSet(answer[a + 2], 4) ? 1 : 0);
                            zona[0].test = Convert.ToBoolean(IsBitSet(answer[a + 2], 5) ? 1 : 0);

                            // Only these input-capable types get a status; other types keep
                            // whatever ZoneStatus a new Zone has.
                            if (zona[0].type == ZoneType.NORM || zona[0].type == ZoneType.IN_OUT || zona[0].type == ZoneType.TERM_DOUBLE)
                            {
                                // Status byte a + 4: 2, 4 or 5 mean ALARM, 0 SHORT, 3 TAMPER, and
                                // 1 or any other value STANDBY.
                                if (answer[a + 4] == 2 || answer[a + 4] == 4 || answer[a + 4] == 5)
                                {
                                    zona[0].status = ZoneStatus.ALARM;
                                }
                                else if (answer[a + 4] == 0)
                                {
                                    zona[0].status = ZoneStatus.SHORT;
                                }
                                else if (answer[a + 4] == 3)
                                {
                                    zona[0].status = ZoneStatus.TAMPER;
                                }
                                else
                                {
                                    zona[0].status = ZoneStatus.STANDBY;
                                }
                            }

                            // Only output types get monostable data, read from the
                            // logical-terminal record with the same index i.
                            if (zona[0].type == ZoneType.OUT_ANALOG || zona[0].type == ZoneType.OUT_DAC || zona[0].type == ZoneType.OUT_DIMMING || zona[0].type == ZoneType.OUT_NOT_ENABLED || zona[0].type == ZoneType.OUTPUT_T)
                            {
                                // Bit 1 of byte 10 of the record marks a monostable output; time
                                // unit and length are set only when it is on, otherwise
                                // monostableTime keeps its default.
                                zona[0].monostable = IsBitSet(temp[i * Constants.MAX_NUM_DATI_TERMINALI + 10], 1);
                                if (zona[0].monostable)
                                {
                                    // Bit 7 of the time byte selects minutes; when it is clear
                                    // monoTimeUnit keeps its default.
                                    if (temp[i * Constants.MAX_NUM_DATI_TERMINALI + 9] > 127)
                                    {
                                        zona[0].monoTimeUnit = TimeUnit.MINUTES;
                                    }
                                    // Clearing bit 7 leaves a length of 0–127: 0x85 (133) becomes
                                    // minutes with length 5.
                                    zona[0].monostableTime = SetBit(temp[i * Constants.MAX_NUM_DATI_TERMINALI + 9], 7, false);
                                }
                            }
                            // A double terminal reports a second zone from the same 10-byte
                            // record.
                            if (zona[0].type == ZoneType.TERM_DOUBLE)
                            {
                                // The second zone's contact ID sits MAX_NUM_TERMINALI entries
                                // after the first, and its zoneID is i offset by VALORE_CONV_ZD.
                                zona[1].contactID = Contact_ID[i + Constants.MAX_NUM_TERMINALI];
                                zona[1].zoneID = i + Constants.VALORE_CONV_ZD;
                                zona[1].type = (ZoneType)answer[a];
                                // The second zone's flags come from byte a + 6, with the same bit
                                // layout as byte a + 2.
                                zona[1].mem_alarm = Convert.ToBoolean(IsBitSet(answer[a + 6], 0) ? 1 : 0);
                                zona[1].mem_tamper = Convert.ToBoolean(IsBitSet(answer[a + 6], 1) ? 1 : 0);
                                zona[1].mem_short = Convert.ToBoolean(IsBitSet(answer[a + 6], 2) ? 1 : 0);
                                zona[1].enabled = Convert.ToBoolean(IsBitSet(answer[a + 6], 3) ? 1 : 0);
                                zona[1].excluded = Convert.ToBoolean(IsBitSet(answer[a + 6], 4) ? 1 : 0);
                                zona[1].test = Convert.ToBoolean(IsBitSet(answer[a + 6], 5) ? 1 : 0);
                                // Activation uses byte a + 1, the same byte as the first zone.
                                zona[1].activated = Convert.ToBoolean(answer[a + 1] > 0 ? 1 : 0);
                                // Status byte a + 8, mapped the same way as byte a + 4.
                                if (answer[a + 8] == 2 || answer[a + 8] == 4 || answer[a + 8] == 5)
                                {
                                    zona[1].status = ZoneStatus.ALARM;
                                }
                                else if (answer[a + 8] == 0)
                                {
                                    zona[1].status = ZoneStatus.SHORT;
                                }
                                else if (answer[a + 8] == 3)
                                {
                                    zona[1].status = ZoneStatus.TAMPER;
                                }
                                else
                                {
                                    zona[1].status = ZoneStatus.STANDBY;
                                }
                            }
                            // Added even when only zona[0] is filled, so the list index equals i.
                            result.zones.Add(zona);
                        }
                        //uscite fisse
                        else
                        {
                            // Fixed outputs are single-element FixedOutput arrays; type and
                            // activation come from answer as for zones, timing from temp2.
                            FixedOutput[] zona = new FixedOutput[1];
                            zona[0] = new FixedOutput();
                            // zoneID keeps the loop index, so the first fixed output is numbered
                            // MAX_NUM_ZONE.
                            zona[0].zoneID = i;
                            zona[0].type = (ZoneType)answer[a];
                            zona[0].activated = Convert.ToBoolean(answer[a + 1] > 0 ? 1 : 0);
                            // Raw time byte with bit 7 included; it is replaced by the masked
                            // length below only when the output is monostable.
                            zona[0].monostableTime = temp2[counter_out * 2];
                            // Flag byte of the pair, bit 1 marking monostable; with counter_out =
                            // 2, temp2[4] is the time and temp2[5] the flags.
                            zona[0].monostable = IsBitSet(temp2[counter_out * 2 + 1], 1);
                            if (zona[0].monostable)
                            {
                                if (temp2[counter_out * 2] > 127)
                                {
                                    zona[0].monoTimeUnit = TimeUnit.MINUTES;
                                }
                                // Same decoding as for zones: 0x8A (138) gives minutes with length
                                // 10.
                                zona[0].monostableTime = SetBit(temp2[counter_out * 2], 7, false);
                            }
                            result.zones.Add(zona);
                            // Steps to the next pair; across the loop counter_out runs from 0 to
                            // MAX_NUM_USCITE_FISSE − 1.
                            counter_out++;
                        }
                    }
                    // Reached only after all four reads and the decoding succeeded.
                    result.outcome.result = Result.OK;
                }
                else
                {
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "READING ERROR";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return result;
            }
            catch (Exception Ex)
            {
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                // Any exception, including index errors while decoding, becomes errorID 400 with
                // the HResult as code and the stack trace as description; result.zones may then
                // hold a partly filled list.
                result.outcome.result = Result.KO;
                result.outcome.error = new Error();
                result.outcome.error.errorID = 400;
                result.outcome.error.errorCode = Ex.HResult.ToString();
                result.outcome.error.errorDescription = Ex.StackTrace;
                return result;
            }
        }

        #region Department_9
        /// <summary>
        /// Reads the Contact ID table, 4 bytes per physical terminal, from an address looked up
        /// first. Returns 1 when the lookup fails, leaving temp as it was; otherwise it returns
        /// what read_d_d returns, with 0 read by the caller as success.
        /// </summary>
        private byte LeggiContactIDTerm(ref byte[] temp, int? attemps = null)
        {
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            // A KO or NULL lookup outcome returns 1 before any read.
            var BaseElementSimulat = Get_Indirizzo(tabellaIndirizzi.exf_cid_numbers);
            if ((BaseElementSimulat.outcome.result == Result.KO) || (BaseElementSimulat.outcome.result == Result.NULL))
            {
                return 1;
            }
            // The buffer is allocated here and handed back through ref, replacing the caller's
            // null array; read_d_d gets it without ref, so it can only return data by writing into
            // this same array.
            temp = new byte[4 * Constants.MAX_NUM_TERMINALI_FISICI];
            // Reads 4 * MAX_NUM_TERMINALI_FISICI bytes from the looked-up address; the caller
            // decodes them as two 16-bit IDs per physical terminal.
            return read_d_d(temp, 4 * Constants.MAX_NUM_TERMINALI_FISICI, (ulong)BaseElementSimulat.element, 4 * Constants.MAX_NUM_TERMINALI_FISICI, 255, 0, attemps);
        }
        #endregion
        #endregion
        #region ResetMem

        /// <summary>
        ///This command is used to reset the severities of the panel which the partitions belongs to, to be reset.
        ///Please note: the command resets severities of the panel which the partitions belongs to.
        ///This means that if a panel having several partitions is configured for supporting a command, if applied with respect to one partition all the remaining must receive the same command.
        /// </summary>
        /// <param name="Code">the panel code</param>
        /// <param name="partitions">Array of byte containing number of partitions.</param>
        /// <param name="OpenConn">See <see cref="OpenConnection(int?)"/></param>
        /// <param name="attemps">See <see cref="OpenConnection(int?)"/></param>
        /// <returns>request execution result:(read <see cref="BaseElement"/>) 
        /// the value of outcome.answerValue is an enumeration see <see cref="ResetMemResult"/></returns>
        public BaseElement Reset_Mem(string Code, byte[] partitions, bool OpenConn, int? attemps = null)
        {
            // Absent attempts mean one try for the single exchange below.
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            var result = new BaseElement();
            try
            {
                #region query_non_standard
                //imposto la comunicazione
                byte[] temp = new byte[100];
                // Panel code into bytes 0–5 as digit values with 255 padding: "42" gives 4, 2,
                // 255, 255, 255, 255; the buffer is built before the connection is opened.
                for (int i = 0; i <= 5; i++)
                {
                    if (i >= Code.ToString().Length)
                    {
                        temp[i] = 255;
                    }
                    else
                    {
                        temp[i] = (byte)(Code.ToString().ElementAt(i) - '0');
                    }
                }
                result.outcome = new Outcome();
                if (OpenConn)
                {
                    result.outcome = OpenConnection();
                    if (result.outcome.result == Result.KO)
                    {
                        result.outcome.result = Result.KO;
                        result.outcome.error.errorID = 100;
                        result.outcome.error = result.outcome.error;
                        return result;
                    }
                }
                // indexTemp counts mask bytes past offset 6 and index the bit within the current
                // byte.
                int indexTemp = 0;
                int index = 0;
                //ciclo sulle partizioni da resettare
                for (int i = 0; i < partitions.Count(); i++)
                {
                    bool value = false;
                    // Only an entry equal to 1 sets its bit; any other value leaves it clear.
                    if (partitions[i] == 1)
                    {
                        value = true;
                    }
                    // Every eighth partition moves to the next byte: partitions 0–7 use byte 6,
                    // 8–15 byte 7. For [1,0,1,0,0,0,0,0,1], byte 6 becomes 0x05 and byte 7 0x01.
                    if (i > 0 && i % 8 == 0)
                    {
                        indexTemp++;
                        index = 0;
                    }
                    // The 100-byte buffer ends at index 99, so at most 94 mask bytes (752
                    // partitions) fit; more partitions throw and surface through the catch as
                    // errorID 400.
                    byte index2 = Convert.ToByte(indexTemp + 6);
                    temp[index2] = SetBit(temp[index2], (byte)index, value);
                    index++;
                }
                int ris = 0;
                int ind1 = 0;
                int ind2 = 0;
                // Same firmware choice as in Read_Terminals_Status; both layout families are
                // accepted here.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_3.resetmem_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_3.resetmem_answer_t));
                }
                else
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_1_2.resetmem_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_1_2.resetmem_answer_t));
                }
                // One exchange with command code 16; the connection is closed straight after it,
                // whatever ris is.
                ris = mycomm.read_d_d_command(ref temp, ind1, ind2, 16UL, 0, 0, 0, attemps.Value);
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }

                // The reply is copied from just past the command header, ind2 bytes long, so the
                // answer offsets below count from the start of the answer structure.
                byte[] temp2 = new byte[4000];
                Array.Copy(temp, mycomm.COMMAND_SIZE, temp2, 0, ind2);
                result.outcome.answer = GetAnswer(temp2);
                // This check comes before ris is tested, so byte 0 equal to 2 or 3 is reported as
                // errorID 200 even when the exchange returned an error.
                if (temp2[0] == 3 || temp2[0] == 2)
                {
                    result.outcome.answer.userValidation = (Code_Type)(temp2[0]);
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 200;
                    result.outcome.error.errorDescription = Convert.ToString((Code_Type)(temp2[0]));
                    return result;
                }
                if (ris == 0)
                {
                    result.outcome.result = Result.OK;
                    // Byte 14 of the answer is the command result, returned as a number and as its
                    // ResetMemResult name; a value with no enum member yields its digits as
                    // description.
                    result.outcome.answerValue = temp2[14];
                    result.outcome.answerDescription = Convert.ToString((ResetMemResult)(temp2[14]));
                }
                else
                {
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "READING ERROR";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return result;
                #endregion
            }
            catch (Exception Ex)
            {
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                // Exceptions become errorID 400 with HResult and stack trace, after closing a
                // connection this method opened.
                result.outcome.result = Result.KO;
                result.outcome.error = new Error();
                result.outcome.error.errorID = 400;
                result.outcome.error.errorCode = Ex.HResult.ToString();
                result.outcome.error.errorDescription = Ex.StackTrace;
                return result;
            }
        }
        #endregion

        #region StopSirene
        /// <summary>
        /// This command is used to stop the sirens of the panel which the partitions belongs to.
        /// Please note: the command stops everything activated by the panel which the partitions belongs to.
        /// This means that if a panel having several partitions is configured for supporting a command, if applied with respect to one partition all the remaining must receive the same command
        /// </summary>
        /// <param name="Code">the panel code</param>
        /// <param name="partitions">Array of byte containing number of partitions.</param>
        /// <param name="OpenConn">See <see cref="OpenConnection(int?)"/></param>
        /// <param name="attemps">See <see cref="OpenConnection(int?)"/></param>
        /// <returns>request execution result:(read <see cref="BaseElement"/>) 
        /// the value of outcome.answerValue is an  <see cref="STOP_ACTION_ANSW_TYPE_T"/></returns>
        public BaseElement Stop_Sirene(string Code, byte[] partitions, bool OpenConn, int? attemps = null)
        {
            // Absent attempts mean one try.
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            var result = new BaseElement();
            try
            {
                #region query_non_standard
                //imposto la comunicazione
                byte[] temp = new byte[100];
                // Panel code in bytes 0–5 as digit values, padded with 255.
                for (int i = 0; i <= 5; i++)
                {
                    if (i >= Code.ToString().Length)
                    {
                        temp[i] = 255;
                    }
                    else
                    {
                        temp[i] = (byte)(Code.ToString().ElementAt(i) - '0');
                    }
                }
                result.outcome = new Outcome();
                if (OpenConn)
                {
                    result.outcome = OpenConnection();
                    if (result.outcome.result == Result.KO)
                    {
                        result.outcome.result = Result.KO;
                        result.outcome.error.errorID = 100;
                        result.outcome.error = result.outcome.error;
                        return result;
                    }
                }
                //ciclo sulle partizioni
                for (int i = 0; i < partitions.Count(); i++)
                {
                    bool value = false;
                    if (partitions[i] == 1)
                    {
                        value = true;
                    }
                    // Partition i maps straight to bit i % 8 of byte 6 + i / 8, the same layout
                    // Reset_Mem builds with counters; partition 10 sets bit 2 of byte 7.
                    byte index2 = Convert.ToByte(i / 8 + 6);
                    temp[index2] = SetBit(temp[index2], (byte)(i % 8), value);
                }
                // Byte 10 is written after the mask, so it overrides any mask bit landing there;
                // bytes 6–9 hold partitions 0–31. Value 1 here against 2 in Stop_Call is the only
                // difference between the two requests.
                temp[10] = 1;

                int ris = 0;
                int ind1 = 0;
                int ind2 = 0;
                // Only the StructProgr_3 layout is used for this command.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_3.stop_actions_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_3.stop_actions_answer_t));
                }
                else
                {
                    // Older firmware is refused with errorID 300 and a compatibility message
                    // before any request is sent, closing a connection this method opened.
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "PANEL NOT COMPATIBLE WITH THE COMMAND";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return result;
                }
                // Command code 57 is shared with Stop_Call; the byte at offset 10 tells them
                // apart.
                ris = mycomm.read_d_d_command(ref temp, ind1, ind2, 57UL, 0, 0, 0, attemps.Value);
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                byte[] temp2 = new byte[4000];
                Array.Copy(temp, mycomm.COMMAND_SIZE, temp2, 0, ind2);
                result.outcome.answer = GetAnswer(temp2);
                // As in Reset_Mem, the byte-0 check comes before the ris test and takes priority.
                if (temp2[0] == 3 || temp2[0] == 2)
                {
                    result.outcome.answer.userValidation = (Code_Type)(temp2[0]);
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 200;
                    result.outcome.error.errorDescription = Convert.ToString((Code_Type)(temp2[0]));
                    return result;
                }
                if (ris == 0)
                {
                    result.outcome.result = Result.OK;
                    // Byte 14 of the answer is returned as a number and as its
                    // STOP_ACTION_ANSW_TYPE_T name.
                    result.outcome.answerValue = temp2[14];
                    result.outcome.answerDescription = Convert.ToString((STOP_ACTION_ANSW_TYPE_T)(temp2[14]));
                }
                else
                {
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "READING ERROR";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return result;
                }

                return result;
                #endregion
            }
            catch (Exception Ex)
            {
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                result.outcome.result = Result.KO;
                result.outcome.error = new Error();
                result.outcome.error.errorID = 400;
                result.outcome.error.errorCode = Ex.HResult.ToString();
                result.outcome.error.errorDescription = Ex.StackTrace;
                return result;
            }
        }
        #endregion

        #region StopTelefonante
        /// <summary>
        /// This command is used to stop the dialers of the panel which the partitions belongs to.
        /// Please note: the command stops everything activated by the panel which the partitions belongs to.
        /// This means that if a panel having several partitions is configured for supporting a command, if applied with respect to one partition all the remaining must receive the same command
        /// </summary>
        /// <param name="Code">the panel code</param>
        /// <param name="partitions">Array of byte containing number of partitions.</param>
        /// <param name="OpenConn">See <see cref="OpenConnection(int?)"/></param>
        /// <param name="attemps">See <see cref="OpenConnection(int?)"/></param>
        /// <returns>request execution result:(read <see cref="BaseElement"/>) 
        /// the value of outcome.answerValue is an <see cref="STOP_ACTION_ANSW_TYPE_T"/></returns>
        public BaseElement Stop_Call(string Code, byte[] partitions, bool OpenConn, int? attemps = null)
        {
            // Same flow as Stop_Sirene, differing only in the byte at offset 10.
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            var result = new BaseElement();
            try
            {
                #region query_non_standard
                //imposto la comunicazione
                byte[] temp = new byte[100];
                for (int i = 0; i <= 5; i++)
                {
                    if (i >= Code.ToString().Length)
                    {
                        temp[i] = 255;
                    }
                    else
                    {
                        temp[i] = (byte)(Code.ToString().ElementAt(i) - '0');
                    }
                }
                result.outcome = new Outcome();
                if (OpenConn)
                {
                    result.outcome = OpenConnection();
                    if (result.outcome.result == Result.KO)
                    {
                        result.outcome.result = Result.KO;
                        result.outcome.error.errorID = 100;
                        result.outcome.error = result.outcome.error;
                        return result;
                    }
                }
                //ciclo sulle partizioni
                for (int i = 0; i < partitions.Count(); i++)
                {
                    bool value = false;
                    if (partitions[i] == 1)
                    {
                        value = true;
                    }
                    // Same bit mapping as Stop_Sirene: partition i goes to bit i % 8 of byte 6 + i
                    // / 8.
                    byte index2 = Convert.ToByte(i / 8 + 6);
                    temp[index2] = SetBit(temp[index2], (byte)(i % 8), value);
                }
                // 2 here, against 1 in Stop_Sirene, with the same overriding effect on byte 10.
                temp[10] = 2;

                int ris = 0;
                int ind1 = 0;
                int ind2 = 0;
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_3.stop_actions_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_3.stop_actions_answer_t));
                }
                else
                {
                    // Panels outside the "3."/"4." firmware match are refused before any exchange.
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "PANEL NOT COMPATIBLE WITH THE COMMAND";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return result;
                }
                // Command code 57, as in Stop_Sirene.
                ris = mycomm.read_d_d_command(ref temp, ind1, ind2, 57UL, 0, 0, 0, attemps.Value);
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                byte[] temp2 = new byte[4000];
                Array.Copy(temp, mycomm.COMMAND_SIZE, temp2, 0, ind2);
                result.outcome.answer = GetAnswer(temp2);
                if (temp2[0] == 3 || temp2[0] == 2)
                {
                    result.outcome.answer.userValidation = (Code_Type)(temp2[0]);
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 200;
                    result.outcome.error.errorDescription = Convert.ToString((Code_Type)(temp2[0]));
                    return result;
                }
                if (ris == 0)
                {
                    result.outcome.result = Result.OK;
                    // Result byte 14 is read as a STOP_ACTION_ANSW_TYPE_T.
                    result.outcome.answerValue = temp2[14];
                    result.outcome.answerDescription = Convert.ToString((STOP_ACTION_ANSW_TYPE_T)(temp2[14]));
                }
                else
                {
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "READING ERROR";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return result;
                }

                return result;
                #endregion
            }
            catch (Exception Ex)
            {
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                result.outcome.result = Result.KO;
                result.outcome.error = new Error();
                result.outcome.error.errorID = 400;
                result.outcome.error.errorCode = Ex.HResult.ToString();
                result.outcome.error.errorDescription = Ex.StackTrace;
                return result;
            }
        }
        #endregion


        #region Bypass or Unbypass Zone
        /// <summary>
        /// This command is used to bypass or unbypass a  specific Input Zone of the Panel
        /// </summary>
        /// <param name="Code">the panel code</param>
        /// <param name="NumZona">contains the Zone number to bypass/unbypass.
        /// Refers to the  logical zone number
        /// Value [0.. n of logical zones-1].
        /// See  <see cref="Read_Panel_InOut()"/> to know Id of the zones</param>
        /// <param name="Action">The value of the unbypass command is represented by a byte containing:
        ///- 0 unbypass;
        ///- 1 bypass;
        ///- 2 reset all faults available for the input (flag FaultAvailableReset, GPA).</param>
        /// <param name="OpenConn">See <see cref="OpenConnection(int?)"/></param>
        /// <param name="attemps">See <see cref="OpenConnection(int?)"/></param>
        /// <returns>request execution result:(read <see cref="BaseElement"/>) 
        /// the value of outcome.answerValue is an enumeration <see cref="BypassingZoneResult"/></returns>
        public BaseElement Bypass_Zone(string Code, int NumZona, BypassingZoneCommand Action, bool OpenConn, int? attemps = null)
        {
            // Absent attempts mean one try.
            if (!attemps.HasValue)
            {
                attemps = 1;
            }
            var result = new BaseElement();
            try
            {
                #region query
                // 50-byte request: code in bytes 0–5, zone number in 6–7, action in 8.
                byte[] temp = new byte[50];
                for (int i = 0; i <= 5; i++)
                {
                    if (i >= Code.ToString().Length)
                    {
                        temp[i] = 255;
                    }
                    else
                    {
                        temp[i] = (byte)(Code.ToString().ElementAt(i) - '0');
                    }
                }
                result.outcome = new Outcome();
                if (OpenConn)
                {
                    result.outcome = OpenConnection();
                    if (result.outcome.result == Result.KO)
                    {
                        result.outcome.result = Result.KO;
                        result.outcome.error.errorID = 100;
                        result.outcome.error = result.outcome.error;
                        return result;
                    }
                }
                // Zone number as little-endian 16 bits: zone 300 gives 0x2C, 0x01, and any bits
                // above 16 are dropped.
                temp[6] = (byte)(NumZona);
                temp[7] = (byte)(NumZona >> 8);
                // The action enum's numeric value is sent as one byte.
                temp[8] = (byte)Action;
                int index = 0;
                int ind1 = 0;
                int ind2 = 0;
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_3.panel_bypass_zones_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_3.panel_bypass_zones_answer_t));
                }
                else
                {
                    ind1 = Marshal.SizeOf(typeof(StructProgr_1_2.panel_bypass_zones_query_t));
                    ind2 = Marshal.SizeOf(typeof(StructProgr_1_2.panel_bypass_zones_answer_t));
                }
                // Unlike the other commands in this class, the expected answer length passed on
                // here includes mycomm.COMMAND_SIZE; command code 9, and a nonzero index means a
                // failed exchange.
                index = mycomm.read_d_d_command(ref temp, ind1, ind2 + mycomm.COMMAND_SIZE, 9UL, 0, 0, 0, attemps.Value);
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                byte[] temp2 = new byte[4000];
                // Copies ind2 answer bytes from past the command header into temp2 for decoding.
                Array.Copy(temp, mycomm.COMMAND_SIZE, temp2, 0, ind2);
                result.outcome.answer = GetAnswer(temp2);
                if (temp2[0] == 3 || temp2[0] == 2)
                {
                    result.outcome.answer.userValidation = (Code_Type)(temp2[0]);
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 200;
                    result.outcome.error.errorDescription = Convert.ToString((Code_Type)(temp2[0]));
                    return result;
                }
                // index holds the exchange result, with 0 meaning success.
                if (index == 0)
                {
                    result.outcome.result = Result.OK;
                    // Byte 14 of the answer is returned as a number and as its BypassingZoneResult
                    // name.
                    result.outcome.answerValue = temp2[14];
                    result.outcome.answerDescription = Convert.ToString((BypassingZoneResult)(temp2[14]));
                }
                else
                {
                    result.outcome.answer.userValidation = Code_Type.NULL;
                    result.outcome.result = Result.KO;
                    result.outcome.error = new Error();
                    result.outcome.error.errorID = 300;
                    result.outcome.error.errorDescription = "READING ERROR";
                    //chiudo comunque la comunicazione
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return result;
                #endregion
            }
            catch (Exception Ex)
            {
                //chiudo comunque la comunicazione
                if (OpenConn)
                {
                    CloseConnection();
                }
                // Exceptions become errorID 400 with HResult and stack trace, after closing a
                // connection this method opened.
                result.outcome.result = Result.KO;
                result.outcome.error = new Error();
                result.outcome.error.errorID = 400;
                result.outcome.error.errorCode = Ex.HResult.ToString();
                result.outcome.error.errorDescription = Ex.StackTrace;
                return result;
            }
        }
        #endregion
    }
}
