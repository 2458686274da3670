/*
 * Decodes raw answer buffers from the panel into status and thermostat objects, and sends three
 * panel requests: reading a zone bitmap for an index, reading the state of a chosen set of zones
 * and fixed outputs, and driving several outputs at once. Each request method writes the user code
 * as six digit bytes at the start of a command buffer and puts its parameters from offset 6. It
 * optionally opens the connection, exchanges the buffer through mycomm.read_d_d_command with a
 * numeric command id, and closes the connection again when it opened it. Query and answer sizes
 * are set only when PanelFW contains "3." or "4."; otherwise they stay zero. Results come back in
 * an Outcome marked OK or KO, and failures carry an errorID: 100 connection not opened, 200 code
 * rejected, 300 read failure, 400 exception, 888 unsupported firmware, 999 too many inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        #region STATUS_READ

        /// <summary>
        /// Legge dal buffer i valori dello stato del sistema
        /// </summary>
        /// <param name="buffRisp">buffer di ricezione dati serial port</param>
        /// <returns>Object Stato (vedi dettaglio) </returns>
        private Status recuperaStatus(byte[] buffRisp)
        {
            // Fields not assigned below keep whatever defaults Status gives them.
            Status status = new Status();
            try
            {
                // The status answer uses fixed byte offsets: indexes 0–8, 10 and 11 hold flag
                // bytes, 16–35 hold 16-bit measurements and 42–53 hold two timer bitmaps, so the
                // buffer needs at least 54 bytes. A shorter buffer throws
                // IndexOutOfRangeException, which the catch below passes on to the caller.
                byte status_p1 = buffRisp[0];
                byte status_p2 = buffRisp[1];
                byte status_cen_1 = buffRisp[2];
                byte status_cen_2 = buffRisp[3];
                byte anomalie_1 = buffRisp[4];
                byte anomalie_2 = buffRisp[5];
                byte anomalie_3 = buffRisp[6];
                byte sabotaggi_rc = buffRisp[7];
                byte sabotaggi_kaba = buffRisp[8];
                byte status_cen_80 = buffRisp[10];
                byte flag_stato = buffRisp[11];


                // Each flag is one bit of its byte, tested with IsBitSet by bit position; the
                // flag_stato and status_cen_80 groups further down are written from bit 7
                // downward, which changes only the order of the lines, not which bit feeds which
                // field.
                status.avaible_1 = IsBitSet(status_p1, 0);
                status.avaible_2 = IsBitSet(status_p1, 1);
                status.low_battery = IsBitSet(status_p1, 2);
                status.network_fault = IsBitSet(status_p1, 3);
                status.no_linetel = IsBitSet(status_p1, 4);
                status.jam_radio = IsBitSet(status_p1, 5);
                status.low_bat_wls = IsBitSet(status_p1, 6);
                status.ev_miss_wls = IsBitSet(status_p1, 7);

                status.gsm_fault = IsBitSet(status_p2, 0);
                status.dusty_detector = IsBitSet(status_p2, 1);
                status.zone_fault = IsBitSet(status_p2, 2);
                status.sirenes = IsBitSet(status_p2, 3);
                status.supply = IsBitSet(status_p2, 4);
                status.radio_keyboards = IsBitSet(status_p2, 5);
                status.miss_sab = IsBitSet(status_p2, 6);
                status.miss_internet = IsBitSet(status_p2, 7);

                // The anomalie bytes group the supply faults by kind: anomalie_1 holds
                // over-voltage in its lower four bits and under-voltage in its upper four,
                // anomalie_2 holds short circuit and overcharge the same way, each in the order
                // a1, a2, a3, bus.
                status.over_voltage_a1 = IsBitSet(anomalie_1, 0);
                status.over_voltage_a2 = IsBitSet(anomalie_1, 1);
                status.over_voltage_a3 = IsBitSet(anomalie_1, 2);
                status.over_voltage_bus = IsBitSet(anomalie_1, 3);
                status.under_voltage_a1 = IsBitSet(anomalie_1, 4);
                status.under_voltage_a2 = IsBitSet(anomalie_1, 5);
                status.under_voltage_a3 = IsBitSet(anomalie_1, 6);
                status.under_voltage_bus = IsBitSet(anomalie_1, 7);

                status.short_circuit_a1 = IsBitSet(anomalie_2, 0);
                status.short_circuit_a2 = IsBitSet(anomalie_2, 1);
                status.short_circuit_a3 = IsBitSet(anomalie_2, 2);
                status.short_circuit_bus = IsBitSet(anomalie_2, 3);
                status.overcharge_a1 = IsBitSet(anomalie_2, 4);
                status.overcharge_a2 = IsBitSet(anomalie_2, 5);
                status.overcharge_a3 = IsBitSet(anomalie_2, 6);
                status.overcharge_bus = IsBitSet(anomalie_2, 7);


                status.dislodgedPanelTamper = IsBitSet(anomalie_3, 0);
                status.openPanelTamper = IsBitSet(anomalie_3, 1);
                status.internet_connection = IsBitSet(anomalie_3, 2);
                status.service_jumper = IsBitSet(anomalie_3, 3);
                status.panel_in_prog = IsBitSet(anomalie_3, 4);
                status.smartlogos_present = IsBitSet(anomalie_3, 5);
                status.res_internal_batt = IsBitSet(anomalie_3, 6);
                status.short_circuit_batt = IsBitSet(anomalie_3, 7);

                status.disconnection_batt = IsBitSet(sabotaggi_rc, 0);
                status.overload_power = IsBitSet(sabotaggi_rc, 1);
                status.overheating_power = IsBitSet(sabotaggi_rc, 2);
                status.ground_fault = IsBitSet(sabotaggi_rc, 3);
                status.programming = IsBitSet(sabotaggi_rc, 4);
                status.free_3 = IsBitSet(sabotaggi_rc, 5);
                status.free_4 = IsBitSet(sabotaggi_rc, 6);
                status.free_5 = IsBitSet(sabotaggi_rc, 7);

                status.communicator = IsBitSet(sabotaggi_kaba, 0);
                status.responder = IsBitSet(sabotaggi_kaba, 1);
                status.teleservice_int = IsBitSet(sabotaggi_kaba, 2);
                status.internet = IsBitSet(sabotaggi_kaba, 3);
                status.installer = IsBitSet(sabotaggi_kaba, 4);
                status.teleservice = IsBitSet(sabotaggi_kaba, 5);
                status.gsm_responder = IsBitSet(sabotaggi_kaba, 6);


                // flag_stato is byte 11 of the answer, read from bit 7 down to bit 0.
                status.status_board_vox = IsBitSet(flag_stato, 7);
                status.status_prog_keyboard = IsBitSet(flag_stato, 6);
                status.status_service = IsBitSet(flag_stato, 5);
                status.status_internet = IsBitSet(flag_stato, 4);
                status.status_disarm = IsBitSet(flag_stato, 3);
                status.status_just_reset = IsBitSet(flag_stato, 2);
                status.status_bus_reset = IsBitSet(flag_stato, 1);
                status.status_tamp_expansions = IsBitSet(flag_stato, 0);


                // status_cen_80 is byte 10; only bits 7 to 1 are mapped here.
                status.status_tamp_keyboards = IsBitSet(status_cen_80, 7);
                status.status_tamper_proxi = IsBitSet(status_cen_80, 6);
                status.status_rt_open_panel = IsBitSet(status_cen_80, 5);
                status.status_rt_dislodged_panel = IsBitSet(status_cen_80, 4);
                status.status_new_hardware = IsBitSet(status_cen_80, 3);
                status.status_tamper_sirenes = IsBitSet(status_cen_80, 2);
                status.status_enabled_installer = IsBitSet(status_cen_80, 1);


                // Each measurement is a 16-bit value with the low byte first, built as high byte
                // times 256 plus low byte, and voltages are divided by 10: bytes 16 = 138 and 17 =
                // 0 give 138 / 10 = 13.8. The cast to double comes before the division, so the
                // tenths are kept.
                status.voltage_alim = (double)(buffRisp[17] * 256 + buffRisp[16]) / 10;
                status.voltage_battery = (double)(buffRisp[19] * 256 + buffRisp[18]) / 10;
                status.voltage_aux_1 = (double)(buffRisp[21] * 256 + buffRisp[20]) / 10;
                status.voltage_aux_2 = (double)(buffRisp[23] * 256 + buffRisp[22]) / 10;
                status.voltage_aux_3 = (double)(buffRisp[25] * 256 + buffRisp[24]) / 10;
                status.voltage_bus = (double)(buffRisp[27] * 256 + buffRisp[26]) / 10;
                // Currents use the same byte order but are divided by 1000: bytes 28 = 0xF4 and 29
                // = 0x01 give 500, so current_aux_1 becomes 0.5.
                status.current_aux_1 = (double)(buffRisp[29] * 256 + buffRisp[28]) / 1000;
                status.current_aux_2 = (double)(buffRisp[31] * 256 + buffRisp[30]) / 1000;
                status.current_aux_3 = (double)(buffRisp[33] * 256 + buffRisp[32]) / 1000;
                status.current_bus = (double)(buffRisp[35] * 256 + buffRisp[34]) / 1000;

                // Six bytes from offset 42 form a bitmap of timer states: bit j of byte i belongs
                // to timer 8 * i + j, so bit 2 of the second byte (offset 43) marks timer 10. Set
                // bits become 1 in status_timers and the rest stay 0 from the array
                // initialization.
                byte[] status_Timers_Bytes = new byte[6];
                Array.Copy(buffRisp, 42, status_Timers_Bytes, 0, 6);
                status.status_timers = new int[Constants.MAX_NUM_TIMERS];
                for(int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // Six bytes hold 48 bit positions; positions at or past MAX_NUM_TIMERS end
                        // the inner loop, and later bytes, whose positions are higher still,
                        // contribute nothing, so only the first MAX_NUM_TIMERS bits are used.
                        if ((8*i + j) >= Constants.MAX_NUM_TIMERS)
                        {
                            break;
                        }

                        if (IsBitSet(status_Timers_Bytes[i],(byte)j) == true)
                        {
                            status.status_timers[8 * i + j] = 1;
                        }
                    }
                }

                // Same layout as the timer-state bitmap: six bytes from offset 48 fill
                // abil_timers, one entry per timer, 1 where the bit is set.
                byte[] status_Abilitati_Timers_Bytes = new byte[6];
                Array.Copy(buffRisp, 48, status_Abilitati_Timers_Bytes, 0, 6);
                status.abil_timers = new int[Constants.MAX_NUM_TIMERS];
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        if ((8 * i + j) >= Constants.MAX_NUM_TIMERS)
                        {
                            break;
                        }

                        if (IsBitSet(status_Abilitati_Timers_Bytes[i], (byte)j) == true)
                        {
                            status.abil_timers[8 * i + j] = 1;
                        }
                    }
                }


            }
            catch (Exception )
            {
                // Rethrowing leaves the original exception and stack trace to the caller, so a
                // malformed buffer surfaces as an exception and not as a partly filled Status.
                throw;
            }

            return status;
        }

        /// <summary>
        /// Leggi dati termostato (da termostati)
        /// </summary>
        /// <param name="buffRisp">buffer di ricezione dati serial port</param>
        /// <returns>Object Termostati (vedi dettaglio)</returns>
        private Thermostats recuperaDatiTermostato(byte[] buffRisp)
        {
            // thermo.thermostats lists only keyboards that report a temperature, so a position in
            // the list is not a keyboard number.
            Thermostats thermo = new Thermostats();
            thermo.thermostats = new List<Thermostat>();
            Thermostat singolo_thermo = null;
            try
            {

                byte[] temp_max_soglia = new byte[8];
                Array.Copy(buffRisp, 18, temp_max_soglia, 0, 8);

                byte[] temperatura_tastiere = new byte[Constants.MAX_NUM_TASTIERE * 2];
                // Temperatures start at offset 22 as MAX_NUM_TASTIERE two-byte values, one per
                // keyboard, so the buffer must reach offset 22 + 2 * MAX_NUM_TASTIERE or the copy
                // throws.
                Array.Copy(buffRisp, 22, temperatura_tastiere, 0, Constants.MAX_NUM_TASTIERE * 2);

                //inizializzo le temperature prelevate

                for (int k = 0; k < (Constants.MAX_NUM_TASTIERE * 2); k += 2)
                {
                    singolo_thermo = new Thermostat();
                    // Each pair is low byte first, in tenths of a degree: bytes 0xE6 and 0x00 give
                    // 230, stored as 23.0.
                    singolo_thermo.temp = Convert.ToDouble(temperatura_tastiere[k] + temperatura_tastiere[k + 1] * 256) / 10;

                    // The raw value 0xFFFF (65535) divides to exactly 6553.5 and marks a keyboard
                    // with no reading; that entry gets temp null and userCodeEnabled false and is
                    // left out of the list.
                    if (singolo_thermo.temp == 6553.5)
                    {
                        singolo_thermo.userCodeEnabled = false;
                        singolo_thermo.temp = null;
                    }
                    else
                    {
                        // temp_byte keeps the undivided raw value; Convert.ToInt16 throws
                        // OverflowException for raw values above 32767, and that exception reaches
                        // the caller through the rethrow.
                        singolo_thermo.temp_byte = Convert.ToInt16(temperatura_tastiere[k] + temperatura_tastiere[k + 1] * 256);
                    }

                    if (singolo_thermo.temp != null)
                    {
                        thermo.thermostats.Add(singolo_thermo);
                    }
                }

            }
            catch (Exception )
            {
                throw;
            }

            return thermo;
        }
        #endregion

        #region SET_GET

        /// <summary>
        /// Sends command 68 with an index and returns, in Response.element, a List&lt;int&gt; of
        /// the positions whose bits are set in the answer bitmap. OpenConn says whether this call
        /// opens and closes the connection itself; attemps is passed to the transport as the retry
        /// count and defaults to 1.
        /// </summary>
        public BaseElement Get_Zone_Da_Aree(string Code, int index, bool OpenConn, int? attemps = null)
        {
            if (attemps == null)
            {
                attemps = 1;
            }

            BaseElement Response = new BaseElement();

            byte COMMAND_SIZE = 14;


            try
            {
                byte[] msg = new byte[300];
                // The user code goes one digit per byte, each character minus '0', and positions
                // past its end up to six are 0xff: "1234" becomes 1, 2, 3, 4, 0xff, 0xff.
                // Characters past the sixth are ignored.
                for (int k = 0; k < 6; k++)
                {
                    if (k >= Code.ToString().Length) { msg[k] = 0xff; }
                    else { msg[k] = (byte)(Code.ToString().ElementAt(k) - '0'); }
                }

                Response.outcome = new Outcome();

                // When OpenConnection reports KO, its own outcome is handed back with errorID set
                // to 100 and nothing is sent.
                if (OpenConn)
                {
                    Response.outcome = OpenConnection(null);

                    if (Response.outcome.result == Result.KO)
                    {
                        Response.outcome.result = Result.KO;
                        Response.outcome.error.errorID = 100;
                        Response.outcome.error = Response.outcome.error;
                        return Response;
                    }
                }

                // The index is split into two bytes, low first: 300 becomes 0x2C at offset 6 and
                // 0x01 at offset 7. Bits above the sixteenth are dropped.
                msg[6] = (byte)(index);//updn
                msg[7] = (byte)(index >> 8);//updn

                int sizeQuery = 0;
                int sizeAnswer = 0;

                // A firmware string containing "3." or "4." anywhere selects the sizes of the
                // StructProgr_3 query and answer structures; for any other firmware both sizes
                // stay 0 and the command is still sent.
                if(PanelFW.Contains("3.") || PanelFW.Contains("4.")) //3.xx
                {
                    sizeQuery = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.get_zone_da_aree_query_t));
                    sizeAnswer = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.get_zone_da_aree_answer_t));
                }

                // msg is passed by reference and the reply is read back from it afterwards; a
                // return value of 0 means the exchange succeeded.
                byte esito = mycomm.read_d_d_command(ref msg, sizeQuery, sizeAnswer, (UInt64)68, 0, 0, 0, (int)attemps);


                // The connection is closed before the answer is parsed, since the rest of the
                // method works only on the buffer.
                if (OpenConn)
                {
                    CloseConnection();
                }


                if (esito == 0)
                {

                    byte[] msg2 = new byte[4000];
                    // The answer data starts after this method's 14-byte header plus the
                    // transport's COMMAND_SIZE, and sizeAnswer bytes are copied; when sizeAnswer
                    // is 0 msg2 stays all zero and the resulting list is empty.
                    Array.Copy(msg, (COMMAND_SIZE + mycomm.COMMAND_SIZE), msg2, 0, sizeAnswer);

                    Response.outcome.answer = GetAnswer(msg2);

                    // A value of 2 or 3 at byte 4 of the exchanged buffer is treated as a rejected
                    // user code: the method returns KO with errorID 200, using the first answer
                    // byte as userValidation and its Code_Type name as description.
                    if (msg[4] == (byte)3 || msg[4] == (byte)2)
                    {
                        Response.outcome.answer.userValidation = (Code_Type)msg2[0];
                        Response.outcome.result = Result.KO;
                        Response.outcome.error = new Error();
                        Response.outcome.error.errorID = 200;
                        Response.outcome.error.errorDescription = Convert.ToString((Code_Type)msg2[0]);
                        return Response;
                    }

                    List<int> la_risposta = new List<int>();

                    // MAX_NUM_ZONE / 8 + 1 bytes are read so a partly filled last byte is
                    // included; bit i of byte k stands for position 8 * k + i, so bits 0 and 2 set
                    // in byte 1 yield 8 and 10. The list comes out in ascending order.
                    for (int k = 0; k < ((Constants.MAX_NUM_ZONE / 8) + 1); k++)
                    {
                        byte singolo_byte_letto = msg2[k];
                        for (int i = 0; i < 8; i++)
                        {
                            if (IsBitSet(singolo_byte_letto, (byte)i))
                            {
                                int index_global_byte = (8 * k) + i;
                                la_risposta.Add(index_global_byte);
                            }
                        }
                    }
                    Response.element = la_risposta;
                    Response.outcome.result = Result.OK;
                }
                else
                {
                    Response.outcome.answer.userValidation = Code_Type.NULL;
                    Response.outcome.result = Result.KO;
                    Response.outcome.error = new Error();
                    Response.outcome.error.errorID = 300;
                    Response.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }

                return Response;
            }
            catch (Exception ecc)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                Response.outcome.result = Result.KO;
                Response.outcome.error = new Error();
                Response.outcome.error.errorID = 400;
                Response.outcome.error.errorCode = ecc.HResult.ToString();
                Response.outcome.error.errorDescription = ecc.StackTrace;
                return Response;
            }
        }


        /// <summary>
        /// Reads, with command 67, the state of the zones and fixed outputs listed in term and
        /// returns one array per requested element in zones.zones, in the order of term. A null
        /// term asks for every index from 0 to MAX_NUM_ZONE + MAX_NUM_USCITE_FISSE - 1. Indexes
        /// below MAX_NUM_ZONE produce a two-element Zone array; higher ones produce a one-element
        /// FixedOutput array.
        /// </summary>
        public Zones Get_Random_Terminal_80(string Code, int[] term, bool OpenConn, int? attemps = null)
        {
            if (attemps == null)
            {
                attemps = 1;
            }

            if (term == null)
            {
                term = new int[Constants.MAX_NUM_ZONE + Constants.MAX_NUM_USCITE_FISSE];
                for (int i = 0; i < (Constants.MAX_NUM_ZONE + Constants.MAX_NUM_USCITE_FISSE); i++)
                    term[i] = i;
            }

            // Each element takes 10 bytes in the answer, so element i starts at offset 10 * i of
            // msg2.
            byte BYTES_DATI_XALL = (byte)10;

            byte COMMAND_SIZE = 14;

            // msg2 has the same 21000 bytes, room for 26 batches of 800 answer bytes.
            byte[] msg = new byte[21000];

            byte[] msg2 = new byte[21000];

            Zones zones = new Zones();

            try
            {

                for (int k = 0; k < 6; k++)
                {
                    if (k >= Code.ToString().Length) { msg[k] = 0xff; }
                    else { msg[k] = (byte)(Code.ToString().ElementAt(k) - '0'); }
                }

                zones.outcome = new Outcome();

                if (OpenConn)
                {
                    zones.outcome = OpenConnection(null);
                    if (zones.outcome.result == Result.KO)
                    {
						zones.outcome.result = Result.KO;
                        zones.outcome.error.errorID = 100;
                        zones.outcome.error = zones.outcome.error;
                        return zones;
                    }
				}

                int esito = 0;
                int sizeQuery = 0;
                int sizeAnswer = 0;

                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))//3.xx
                {
                    sizeQuery = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.get_random_terminal_80_query_t));
                    // The answer size is the fixed count 814 here, while the query size comes from
                    // its structure; other firmware leaves both at 0.
                    sizeAnswer = 814;
                }

                int quanti = 0;
                // This length check runs after the connection may have been opened, which is why
                // it closes it before returning errorID 999.
                if (term.Length > (Constants.MAX_NUM_ZONE + Constants.MAX_NUM_USCITE_FISSE))
                {
                    zones.outcome.answer.userValidation = Code_Type.NULL;
                    zones.outcome.result = Result.KO;
                    zones.outcome.error = new Error();
                    zones.outcome.error.errorID = 999;
                    zones.outcome.error.errorDescription = "TOO MANY INPUT ELEMENTS";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return zones;
                }
               
                // Every byte after the code is set to 0xff, so a slot nobody writes reads as
                // 0xffff, the same value written explicitly for empty slots below.
                for (int k = 6; k < msg.Length; k++)
                    msg[k] = 0xff;
               

                // A request carries 80 slots of two bytes each, low byte first, from offset 6;
                // with exactly 80 elements every slot is filled, terminal 261 being written as
                // 0x05, 0x01.
                if (term.Length == 80)//se un pannello e' stato richiesto 80 elementi
                {
                    quanti = 1;
                    for (int ii = 0; ii < 80 * 2; ii += 2)
                    {
                        msg[ii + 6] = (byte)term[ii / 2];
                        msg[ii + 1 + 6] = (byte)(term[ii / 2] >> 8);
                    }

                    // For a single batch the whole exchange fails with errorID 300 as soon as
                    // read_d_d_command returns non-zero.
                    esito = mycomm.read_d_d_command(ref msg, sizeQuery, sizeAnswer, (UInt64)67, 0, 0, 0, (int)attemps);

                    if (esito != 0)
                    {
                        zones.outcome.answer.userValidation = Code_Type.NULL;
                        zones.outcome.result = Result.KO;
                        zones.outcome.error = new Error();
                        zones.outcome.error.errorID = 300;
                        zones.outcome.error.errorDescription = "READING ERROR";
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return zones;

                    }

                    // 80 elements times 10 bytes give the 800 answer bytes copied to the start of
                    // msg2.
                    Array.Copy(msg, COMMAND_SIZE + mycomm.COMMAND_SIZE, msg2, 0, 800);

                }
                else if (term.Length < 80)//se un pannello e' stato richiesto meno di 80 elementi
                {
                    // With fewer than 80 elements the trailing slots are written as 0xffff; with 3
                    // elements, slots 3 to 79 hold 0xff, 0xff.
                    quanti = 1;
                    for (int ii = 0; ii < 80 * 2; ii += 2)
                    {
                        if ((ii / 2) < term.Length)
                        {
                            msg[ii + 6] = (byte)term[ii / 2];
                            msg[ii + 1 + 6] = (byte)(term[ii / 2] >> 8);
                        }
                        else
                        {
                            int term_non_presente = 0xffff;
                            msg[ii + 6] = (byte)term_non_presente;
                            msg[ii + 1 + 6] = (byte)(term_non_presente >> 8);
                        }

                    }

                    esito = mycomm.read_d_d_command(ref msg, sizeQuery, sizeAnswer, (UInt64)67, 0, 0, 0, (int)attemps);
                    if (esito != 0)
                    {
                        zones.outcome.answer.userValidation = Code_Type.NULL;
                        zones.outcome.result = Result.KO;
                        zones.outcome.error = new Error();
                        zones.outcome.error.errorID = 300;
                        zones.outcome.error.errorDescription = "READING ERROR";
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return zones;

                    }

                    Array.Copy(msg, COMMAND_SIZE + mycomm.COMMAND_SIZE, msg2, 0, 800);

                }
                else if (term.Length > 80)//se un pannello e' stato richiesto piu' di 80 elementi (10 CE+8TF o 8CE+16TF o entrambi) quindi 20 elementi.. In questo caso la cosa si complica..
                {

                    // The batch count is term.Length / 80 + 1: 170 elements give 3 batches, and
                    // exactly 160 also give 3, the last one made only of 0xffff slots.
                    quanti = 1;
                    quanti += term.Length / 80;

                    for (int k = 0; k < quanti; k++)

                    {
                        // The previous batch's reply overwrote msg, so each batch clears the whole
                        // buffer to 0xff and writes the user code again before filling its slots.
                        for (int i = 0; i < msg.Length; i++)
                        {
                            msg[i] = 0xff;
                        }

                        for (int j = 0; j < 6; j++)
                        {
                            if (j >= Code.ToString().Length) { msg[j] = 0xff; }
                            else { msg[j] = (byte)(Code.ToString().ElementAt(j) - '0'); }
                        }

                        // Batch k covers elements 80 * k to 80 * k + 79; slots past the end of
                        // term, or at overall position 1010 or above, keep 0xffff.
                        for (int ii = 0; ii < (80 * 2); ii += 2)
                        {
                            if (ii / 2 + 80 * k >= 1010)
                            {
                                break;
                            }
                            if ((ii / 2 + 80 * k) < term.Length)
                            {
                                msg[ii + 6] = (byte)term[ii / 2 + 80 * k];
                                msg[ii + 1 + 6] = (byte)(term[ii / 2 + 80 * k] >> 8);
                            }
                            else
                            {
                                int term_non_presente = 0xffff;
                                msg[ii + 6] = (byte)term_non_presente;
                                msg[ii + 1 + 6] = (byte)(term_non_presente >> 8);
                            }

                        }

                        esito = mycomm.read_d_d_command(ref msg, sizeQuery, sizeAnswer, (UInt64)67, 0, 0, 0, (int)attemps);
                        if (esito != 0)
                        {
                            zones.outcome.answer.userValidation = Code_Type.NULL;
                            zones.outcome.result = Result.KO;
                            zones.outcome.error = new Error();
                            zones.outcome.error.errorID = 300;
                            zones.outcome.error.errorDescription = "READING ERROR";
                            if (OpenConn)
                            {
                                CloseConnection();
                            }
                            return zones;

                        }

                        // Each batch's 800 answer bytes go to offset 800 * k of msg2, so element
                        // i's record stays at 10 * i across batches.
                        Array.Copy(msg, COMMAND_SIZE + mycomm.COMMAND_SIZE, msg2, 80 * k * 10, 800);
                    }
                }

                
                if (OpenConn)
                {
                    CloseConnection();
                }

                // After the batches msg holds only the last reply, so GetAnswer and the 2-or-3
                // check at byte 4 look at the last exchange; a match returns errorID 200 with that
                // byte as userValidation.
                zones.outcome.answer = GetAnswer(msg);

                if (msg[4] == (byte)3 || msg[4] == (byte)2)
                {
                    zones.outcome.answer.userValidation = (Code_Type)msg[4];
                    zones.outcome.result = Result.KO;
                    zones.outcome.error = new Error();
                    zones.outcome.error.errorID = 200;
                    zones.outcome.error.errorDescription = Convert.ToString((Code_Type)msg[4]);
                    return zones;
                }

                int index_output = 0;
                int index_output2 = 0;
                if (esito == 0)
                {
                    // Three tables are read after the answer: per-terminal data of
                    // MAX_NUM_DATI_TERMINALI bytes each into msg_3, two bytes per fixed output
                    // into msg_sos and the contact IDs into msg_4; a failure in any of them
                    // returns errorID 300.
                    byte[] msg_3 = new byte[Constants.MAX_NUM_TERMINALI_LOGICI * Constants.MAX_NUM_DATI_TERMINALI];
                    if (LeggiTerminaliLogici(ref msg_3) != 0)
                    {
                        zones.outcome.answer.userValidation = Code_Type.NULL;
                        zones.outcome.result = Result.KO;
                        zones.outcome.error = new Error();
                        zones.outcome.error.errorID = 300;
                        zones.outcome.error.errorDescription = "READING ERROR";
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return zones;

                    }

                    byte[] msg_sos = new byte[Constants.MAX_NUM_TERMINALI_LOGICI + Constants.MAX_NUM_USCITE_FISSE];
                    if (LeggiUsciteFisse(ref msg_sos) != 0)
                    {
                        zones.outcome.answer.userValidation = Code_Type.NULL;
                        zones.outcome.result = Result.KO;
                        zones.outcome.error = new Error();
                        zones.outcome.error.errorID = 300;
                        zones.outcome.error.errorDescription = "READING ERROR";
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return zones;

                    }

                    byte[] msg_4 = null;
                    ushort[] tempValuesContactId = new ushort[2 * Constants.MAX_NUM_TERMINALI_FISICI];

                    // msg_4 starts as null and is passed by reference; if it is still null
                    // afterwards, the loop below throws and the call ends with errorID 400.
                    if (LeggiContactIDTerm(ref msg_4) != 0)
                    {
                        zones.outcome.answer.userValidation = Code_Type.NULL;
                        zones.outcome.result = Result.KO;
                        zones.outcome.error = new Error();
                        zones.outcome.error.errorID = 300;
                        zones.outcome.error.errorDescription = "READING ERROR";
                        if (OpenConn)
                        {
                            CloseConnection();
                        }
                        return zones;

                    }

                    // Contact IDs are 16-bit values, low byte first, 2 * MAX_NUM_TERMINALI_FISICI
                    // of them; the first zone of terminal t uses entry t and the second zone of a
                    // double terminal uses entry t + MAX_NUM_TERMINALI.
                    for (int i = 0; i < Constants.MAX_NUM_TERMINALI_FISICI * 2; i++)
                    {
                        tempValuesContactId[i] = (ushort)((msg_4[2 * i + 1] << 8) | msg_4[2 * i]);
                    }

                    zones.zones = new List<Zone[]>();
                    for (int i = 0; i < term.Length; i++)
                    {
                        // The record is chosen by position in term, not by terminal number: the
                        // third element's record starts at byte 20 of msg2 whatever its id.
                        index_output = Convert.ToInt32(BYTES_DATI_XALL * i);
                        if (term[i] < Constants.MAX_NUM_ZONE)
                        {

                            // Both Zone objects are created for every zone, but the second is
                            // filled only for TERM_DOUBLE; for other types it stays a default
                            // Zone.
                            Zone[] single_zone = new Zone[2];

                            single_zone[0] = new Zone();
                            single_zone[1] = new Zone();

                            single_zone[0].contactID = tempValuesContactId[term[i]];
                            single_zone[0].zoneID = term[i];
                            single_zone[0].type = (ZoneType)msg2[index_output];

                            // For dimming and analog outputs byte 1 is the level, and a level
                            // above 0 marks the output active; for the other types byte 1 means
                            // active whenever it is non-zero.
                            if (single_zone[0].type == ZoneType.OUT_DIMMING || single_zone[0].type == ZoneType.OUT_ANALOG)
                            {
                                single_zone[0].analogic_val = Convert.ToInt32(msg2[index_output + 1]);
                                if (single_zone[0].analogic_val > 0)
                                {
                                    single_zone[0].activated = true;
                                }
                            }
                            else
                            {
                                single_zone[0].activated = Convert.ToBoolean((msg2[index_output + 1] > 0) == true ? 1 : 0);
                            }


                            // Byte 2 holds the first zone's flags: bit 0 alarm memory, bit 1
                            // tamper memory, bit 2 short-circuit memory, bit 3 enabled, bit 4
                            // excluded, bit 5 test.
                            single_zone[0].mem_alarm = Convert.ToBoolean(IsBitSet(msg2[index_output + 2], 0) == true ? 1 : 0);
                            single_zone[0].mem_tamper = Convert.ToBoolean(IsBitSet(msg2[index_output + 2], 1) == true ? 1 : 0);
                            single_zone[0].mem_short = Convert.ToBoolean(IsBitSet(msg2[index_output + 2], 2) == true ? 1 : 0);
                            single_zone[0].enabled = Convert.ToBoolean(IsBitSet(msg2[index_output + 2], 3) == true ? 1 : 0);
                            single_zone[0].excluded = Convert.ToBoolean(IsBitSet(msg2[index_output + 2], 4) == true ? 1 : 0);
                            single_zone[0].test = Convert.ToBoolean(IsBitSet(msg2[index_output + 2], 5) == true ? 1 : 0);

                            // The state code at byte 4 is decoded only for STANDARD, IN_OUT and
                            // TERM_DOUBLE: 2, 4 or 5 give ALARM, 0 gives SHORT, 3 gives TAMPER and
                            // any other value STANDBY; other types keep the default status.
                            if (single_zone[0].type == ZoneType.STANDARD || single_zone[0].type == ZoneType.IN_OUT || single_zone[0].type == ZoneType.TERM_DOUBLE)
                            {
                                if (msg2[index_output + 4] == 2 || msg2[index_output + 4] == 4 || msg2[index_output + 4] == 5)//allrm
                                {
                                    single_zone[0].status = ZoneStatus.ALARM;
                                }
                                else if (msg2[index_output + 4] == 0)//zcc
                                {
                                    single_zone[0].status = ZoneStatus.SHORT;
                                }
                                else if (msg2[index_output + 4] == 3)//zok
                                {
                                    single_zone[0].status = ZoneStatus.TAMPER;
                                }
                                else
                                {
                                    single_zone[0].status = ZoneStatus.STANDBY;
                                }
                            }

                            // For output types the monostable flag is bit 1 of byte 10 in the
                            // terminal's row of msg_3, whose row starts at term *
                            // MAX_NUM_DATI_TERMINALI. Byte 9 holds the time: above 127 (high bit
                            // set) it selects minutes, and SetBit on bit 7 with false gives the
                            // stored monostableTime.
                            if (single_zone[0].type == ZoneType.OUT_ANALOG || single_zone[0].type == ZoneType.OUT_DAC || single_zone[0].type == ZoneType.OUT_DIMMING || single_zone[0].type == ZoneType.OUT_NOT_ENABLED || single_zone[0].type == ZoneType.OUTPUT_T)
                            {
                                single_zone[0].monostable = IsBitSet(msg_3[term[i] * Constants.MAX_NUM_DATI_TERMINALI + 10],1);

                                if (single_zone[0].monostable == true)
                                {
                                    if (msg_3[term[i] * Constants.MAX_NUM_DATI_TERMINALI + 9] > 127)
                                    {
                                        single_zone[0].monoTimeUnit = TimeUnit.MINUTES;
                                    }

                                    single_zone[0].monostableTime = SetBit(msg_3[term[i] * Constants.MAX_NUM_DATI_TERMINALI + 9], 7, false);

                                }


                            }

                            // The second zone of a double terminal gets id term + VALORE_CONV_ZD,
                            // its flags from byte 6 and its state code from byte 8, decoded like
                            // the first zone's; its activation reads the same byte 1 as the first.
                            if (single_zone[0].type == ZoneType.TERM_DOUBLE)
                            {
                                single_zone[1].contactID = tempValuesContactId[term[i] + Constants.MAX_NUM_TERMINALI];
                                single_zone[1].zoneID = term[i] + Constants.VALORE_CONV_ZD;
                                single_zone[1].type = (ZoneType)msg2[index_output];


                                single_zone[1].mem_alarm = Convert.ToBoolean(IsBitSet(msg2[index_output + 6], 0) == true ? 1 : 0);
                                single_zone[1].mem_tamper = Convert.ToBoolean(IsBitSet(msg2[index_output + 6], 1) == true ? 1 : 0);
                                single_zone[1].mem_short = Convert.ToBoolean(IsBitSet(msg2[index_output + 6], 2) == true ? 1 : 0);
                                single_zone[1].enabled = Convert.ToBoolean(IsBitSet(msg2[index_output + 6], 3) == true ? 1 : 0);
                                single_zone[1].excluded = Convert.ToBoolean(IsBitSet(msg2[index_output + 6], 4) == true ? 1 : 0);
                                single_zone[1].test = Convert.ToBoolean(IsBitSet(msg2[index_output + 6], 5) == true ? 1 : 0);
                                single_zone[1].activated = Convert.ToBoolean((msg2[index_output + 1] > 0) == true ? 1 : 0);
                                if (msg2[index_output + 8] == 2 || msg2[index_output + 8] == 4  || msg2[index_output + 8]== 5)//allrm
                                {
                                    single_zone[1].status = ZoneStatus.ALARM;
                                }
                                else if (msg2[index_output + 8] == 0)//zcc
                                {
                                    single_zone[1].status = ZoneStatus.SHORT;
                                }
                                else if (msg2[index_output +8] == 3)//zok
                                {
                                    single_zone[1].status = ZoneStatus.TAMPER;
                                }
                                else
                                {
                                    single_zone[1].status = ZoneStatus.STANDBY;
                                }
                            }

                            zones.zones.Add(single_zone);

                            index_output++;
                        }
                        else
                        {
                            // Elements at or above MAX_NUM_ZONE are fixed outputs; index_output2
                            // counts them in request order, so the n-th fixed output in term reads
                            // pair n of msg_sos whatever its number.
                            FixedOutput[] zeroPos = new FixedOutput[1];
                            zeroPos[0] = new FixedOutput();
                            zeroPos[0].zoneID = term[i];
                            zeroPos[0].type = (ZoneType)msg2[index_output];
                            zeroPos[0].activated = Convert.ToBoolean((msg2[index_output + 1] > 0) == true ? 1 : 0);

                            // Without the monostable flag the raw time byte is kept as is, high
                            // bit included; the time unit is set only when the flag is present.
                            zeroPos[0].monostableTime = msg_sos[index_output2 * 2];
                            zeroPos[0].monostable = IsBitSet(msg_sos[index_output2 * 2 + 1],1);

                            if(zeroPos[0].monostable == true)
                            {

                                if (msg_sos[index_output2 * 2] > 127)
                                {
                                    zeroPos[0].monoTimeUnit = TimeUnit.MINUTES;
                                }

                                zeroPos[0].monostableTime = SetBit(msg_sos[index_output2 * 2], 7, false);

                            }
                            zones.zones.Add(zeroPos);


                            index_output2++;

                        }
                    }
                    // Reaching this line means every element of term has produced one array in
                    // zones.zones.
                    zones.outcome.result = Result.OK;
                }
                else
                {
                    zones.outcome.answer.userValidation = Code_Type.NULL;
                    zones.outcome.result = Result.KO;
                    zones.outcome.error = new Error();
                    zones.outcome.error.errorID = 300;
                    zones.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }

                return zones;
            }
            catch (Exception cc)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                zones.outcome.result = Result.KO;
                zones.outcome.error = new Error();
                zones.outcome.error.errorID = 400;
                zones.outcome.error.errorCode = cc.HResult.ToString();
                zones.outcome.error.errorDescription = cc.StackTrace;
                return zones;
            }

        }

        /// <summary>
        /// Sets several outputs with one command 65, each OutputMultiple giving an output number
        /// and a value. Only firmware strings containing "3." or "4." are accepted; other firmware
        /// returns errorID 888 without sending.
        /// </summary>
        public BaseElement Activate_Multiple_Outputs(string Code, OutputMultiple[] term, bool OpenConn, int? attemps = null)
        {
            if (attemps == null)
            {
                attemps = 1;
            }

            BaseElement Response = new BaseElement();

            try
            {
                byte[] msg = new byte[4000];

                for (int k = 0; k < 6; k++)
                {
                    if (k >= Code.ToString().Length) { msg[k] = 0xff; }
                    else { msg[k] = (byte)(Code.ToString().ElementAt(k) - '0'); }
                }

                Response.outcome = new Outcome();

                if (OpenConn)
                {
                    Response.outcome = OpenConnection(null);

                    if (Response.outcome.result == Result.KO)
                    {
                        Response.outcome.result = Result.KO;
                        Response.outcome.error.errorID = 100;
                        Response.outcome.error = Response.outcome.error;
                        return Response;
                    }
                }

                // The limit is MAX_NUM_ZONE + MAX_NUM_USCITE_FISSE entries; a longer array returns
                // errorID 999 after closing a connection this call opened.
                if (term.Length > (Constants.MAX_NUM_ZONE + Constants.MAX_NUM_USCITE_FISSE))
                {
                    Response.outcome.answer.userValidation = Code_Type.NULL;
                    Response.outcome.result = Result.KO;
                    Response.outcome.error = new Error();
                    Response.outcome.error.errorID = 999;
                    Response.outcome.error.errorDescription = "TOO MANY INPUT ELEMENTS";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return Response;
                }
                // Each output takes three bytes from offset 6: number low byte, number high byte,
                // value; output 261 set to 1 becomes 0x05, 0x01, 0x01 at offsets 6–8. Number bits
                // above the sixteenth are dropped.
                for (int ii = 0; ii < term.Length; ii++)
                {
                    msg[ii * 3 + 6] = (byte)term[ii].numUscita;
                    msg[1 + ii * 3 + 6] = (byte)(term[ii].numUscita >> 8);
                    msg[2 + ii * 3 + 6] = term[ii].valore;
                }


                int esito = 0;


                int sizeQuery = 0;
                int sizeAnswer = 0;

                if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) //3.xx
                {
                    sizeQuery = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.attiva_uscite_multiple_query_t));
                    sizeAnswer = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.attiva_uscite_multiple_answer_t)); 
                }

                // The send itself is guarded by the same firmware test, so an unsupported panel
                // never receives the command.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) //3.xx
                {
                    esito = mycomm.read_d_d_command(ref msg, sizeQuery, sizeAnswer, (UInt64)65, 0,0,0, (int)attemps);
                }
                else
                {
                    Response.outcome.answer.userValidation = Code_Type.NULL;
                    Response.outcome.result = Result.KO;
                    Response.outcome.error = new Error();
                    Response.outcome.error.errorID = 888;
                    Response.outcome.error.errorDescription = "PANEL NOT SUPPORTED";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                    return Response;
                }

                if (OpenConn)
                {
                    CloseConnection();
                }

                byte[] msg2 = new byte[4000];
                // Unlike the two read methods, the answer is copied from offset
                // mycomm.COMMAND_SIZE without the extra 14-byte header.
                Array.Copy(msg, mycomm.COMMAND_SIZE, msg2, 0, sizeAnswer);

                Response.outcome.answer = GetAnswer(msg2);

                // The first answer byte is checked for 2 or 3, giving errorID 200, before the
                // transfer result is looked at; on success the same byte is returned as
                // answerValue.
                if (msg2[0] == (byte)3 || msg2[0] == (byte)2)
                {
                    Response.outcome.answer.userValidation = (Code_Type)msg2[0];
                    Response.outcome.result = Result.KO;
                    Response.outcome.error = new Error();
                    Response.outcome.error.errorID = 200;
                    Response.outcome.error.errorDescription = Convert.ToString((Code_Type)msg2[0]);
                    return Response;
                }

                if (esito == 0)
                {
                    Response.outcome.result = Result.OK;
                    Response.outcome.answerValue = msg2[0];
                }
                else
                {
                    Response.outcome.answer.userValidation = Code_Type.NULL;
                    Response.outcome.result = Result.KO;
                    Response.outcome.error = new Error();
                    Response.outcome.error.errorID = 300;
                    Response.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return Response;
            }
            catch (Exception ec)
            {
                // Any exception, such as a null term or code, ends as errorID 400 with HResult and
                // stack trace, after closing a connection this call opened.
                if (OpenConn)
                {
                    CloseConnection();
                }
                Response.outcome.result = Result.KO;
                Response.outcome.error = new Error();
                Response.outcome.error.errorID = 400;
                Response.outcome.error.errorCode = ec.HResult.ToString();
                Response.outcome.error.errorDescription = ec.StackTrace;
                return Response;
            }
        }
        #endregion
    }
}
