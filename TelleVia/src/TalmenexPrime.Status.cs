/*
 * Queries an alarm panel through `mycomm` and turns the raw answer bytes into result objects:
 * general status flags and measurements, output activation, power-supply values, panel identity
 * and per-device status. Each method optionally opens the connection and picks query and answer
 * sizes from marshalled structure layouts: the StructProgr_3 set when PanelFW contains "3." or
 * "4.", otherwise StructProgr_1_2. It then calls read_d_d_command on one buffer that carries the
 * query out and the answer back, copies the payload after mycomm.COMMAND_SIZE into a separate
 * buffer and decodes it. Failures are not thrown but reported in outcome: errorID 100 when opening
 * fails, 200 when the panel rejects the user code, 300 when read_d_d_command returns nonzero, and
 * 400 with HResult and stack trace for any exception. When OpenConn is false the caller owns the
 * connection, and these methods never call CloseConnection.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Linq;

namespace TelleVia {
    public partial class TalmenexPrime {

        #region Status
        /// <summary>
        /// Reads the panel's status bytes, supply measurements and the two timer bitmaps in one
        /// query that carries no user code. On success outcome.result is OK and every flag,
        /// measurement and timer array is filled; otherwise only outcome is meaningful. attemps is
        /// unwrapped with .Value inside the try, so passing null ends in the catch with errorID 400
        /// and still closes a connection opened here.
        /// </summary>
        public Status Read_Status(bool OpenConn, Int32? attemps=1) {
            Status status = new Status();
            try {
                // Passed by ref to read_d_d_command, which takes the query from it and leaves the
                // answer in it, header first. Nothing is written into it beforehand, so the query
                // bytes start as zero.
                byte[] rxHeader = new byte[4000];
                // Created before anything can fail, so the READING ERROR path always has an
                // outcome to write into, even when OpenConn is false.
                status.outcome = new Outcome();

                if (OpenConn) {
                    // OpenConnection's outcome replaces the fresh one; on KO it is returned with
                    // errorID set to 100, so whatever description it carries reaches the caller.
                    status.outcome = OpenConnection();
                    if (status.outcome.result == Result.KO) {
                        status.outcome.result = Result.KO;
                        status.outcome.error.errorID = 100;
                        status.outcome.error = status.outcome.error;
                        return status;
                    }
                }
                                
                // Both sizes are always overwritten by exactly one of the two branches below.
                int source_payload_size = 0;
                int destination_payload_size = 0;

                // A substring test on the firmware string: any PanelFW containing "3." or "4."
                // gets the newer layouts, and everything else gets the 1/2 layouts. Both sizes go
                // to read_d_d_command, and the destination size also bounds the payload copy
                // below.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_3.status_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_3.status_answer_t));
                }
                else {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.status_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.status_answer_t));
                }
                // esito is the transfer status: only 0 leads to decoding, and any other value
                // leads to the READING ERROR branch.
                byte esito = mycomm.read_d_d_command(ref rxHeader, source_payload_size, destination_payload_size, 13, 0, 0, 0, attemps.Value);
                
                // The connection can be closed before decoding because everything after this point
                // works only on local buffers.
                if (OpenConn) {
                    CloseConnection();
                }


                byte[] buffer = new byte[4000];
                // Copies only the answer payload, skipping mycomm.COMMAND_SIZE header bytes, so
                // every offset used below is relative to the payload start. The copy runs even
                // when esito is nonzero, so GetAnswer always receives a buffer.
                Array.Copy(rxHeader, mycomm.COMMAND_SIZE, buffer, 0, destination_payload_size);

                // The validation result is stored before esito is checked; on a failed read its
                // userValidation is overwritten with Code_Type.NULL.
                status.outcome.answer = GetAnswer(buffer);

                if (OpenConn) {
                    CloseConnection();
                }
                if (esito == 0) {
                    // Payload bytes 0, 1, 4 to 8, 10 and 11 carry flags. Bytes 2, 3 and 9 and
                    // position 7 of byte 8 are not decoded.
                    var status_1 = buffer[0];
                    var status_2 = buffer[1];
                    var status_5 = buffer[4];
                    var status_6 = buffer[5];
                    var status_7 = buffer[6];
                    var status_8 = buffer[7];
                    var status_9 = buffer[8];
                    var status_11 = buffer[10];
                    var status_12 = buffer[11];

                    // Positions 0 to 7 of the first payload byte map one-to-one onto these eight
                    // properties, so reordering the lines changes which panel condition each
                    // property reports.
                    status.avaible_1 = IsBitSet(status_1, 0);
                    status.avaible_2 = IsBitSet(status_1, 1);
                    status.low_battery = IsBitSet(status_1, 2);
                    status.network_fault = IsBitSet(status_1, 3);
                    status.no_linetel = IsBitSet(status_1, 4);
                    status.jam_radio = IsBitSet(status_1, 5);
                    status.low_bat_wls = IsBitSet(status_1, 6);
                    status.ev_miss_wls = IsBitSet(status_1, 7);

                    // The second payload byte follows the same one-position-per-property scheme,
                    // from gsm_fault at 0 up to miss_internet at 7.
                    status.gsm_fault = IsBitSet(status_2, 0);
                    status.dusty_detector = IsBitSet(status_2, 1);
                    status.zone_fault = IsBitSet(status_2, 2);
                    status.sirenes = IsBitSet(status_2, 3);
                    status.supply = IsBitSet(status_2, 4);
                    status.radio_keyboards = IsBitSet(status_2, 5);
                    status.miss_sab = IsBitSet(status_2, 6);
                    status.miss_internet = IsBitSet(status_2, 7);

                    // Byte 4 splits its positions in two halves: 0 to 3 are over-voltage for a1,
                    // a2, a3 and the bus, and 4 to 7 are the matching under-voltage flags. Byte 5
                    // repeats the pattern for short circuit and overcharge.
                    status.over_voltage_a1 = IsBitSet(status_5, 0);
                    status.over_voltage_a2 = IsBitSet(status_5, 1);
                    status.over_voltage_a3 = IsBitSet(status_5, 2);
                    status.over_voltage_bus = IsBitSet(status_5, 3);

                    status.under_voltage_a1 = IsBitSet(status_5, 4);
                    status.under_voltage_a2 = IsBitSet(status_5, 5);
                    status.under_voltage_a3 = IsBitSet(status_5, 6);
                    status.under_voltage_bus = IsBitSet(status_5, 7);

                    status.short_circuit_a1 = IsBitSet(status_6, 0);
                    status.short_circuit_a2 = IsBitSet(status_6, 1);
                    status.short_circuit_a3 = IsBitSet(status_6, 2);
                    status.short_circuit_bus = IsBitSet(status_6, 3);

                    status.overcharge_a1 = IsBitSet(status_6, 4);
                    status.overcharge_a2 = IsBitSet(status_6, 5);
                    status.overcharge_a3 = IsBitSet(status_6, 6);
                    status.overcharge_bus = IsBitSet(status_6, 7);

                    // Byte 6 mixes tamper, connection and battery conditions, again with position
                    // 0 first.
                    status.dislodgedPanelTamper = IsBitSet(status_7, 0);
                    status.openPanelTamper = IsBitSet(status_7, 1);
                    status.internet_connection = IsBitSet(status_7, 2);
                    status.service_jumper = IsBitSet(status_7, 3);
                    status.panel_in_prog = IsBitSet(status_7, 4);
                    status.smartlogos_present = IsBitSet(status_7, 5);
                    status.res_internal_batt = IsBitSet(status_7, 6);
                    status.short_circuit_batt = IsBitSet(status_7, 7);

                    status.disconnection_batt = IsBitSet(status_8, 0);
                    status.overload_power = IsBitSet(status_8, 1);
                    status.overheating_power = IsBitSet(status_8, 2);
                    status.ground_fault = IsBitSet(status_8, 3);
                    status.programming = IsBitSet(status_8, 4);
                    // Positions 5 to 7 of byte 7 are decoded into the free_ properties like any
                    // other bit, so these properties simply mirror what the panel sends.
                    status.free_3 = IsBitSet(status_8, 5);
                    status.free_4 = IsBitSet(status_8, 6);
                    status.free_5 = IsBitSet(status_8, 7);

                    status.communicator = IsBitSet(status_9, 0);
                    status.responder = IsBitSet(status_9, 1);
                    status.teleservice_int = IsBitSet(status_9, 2);
                    status.internet = IsBitSet(status_9, 3);
                    status.installer = IsBitSet(status_9, 4);
                    status.teleservice = IsBitSet(status_9, 5);
                    status.gsm_responder = IsBitSet(status_9, 6);
                    
                    // From here the index order reverses. Byte 11 is read from position 7 down to
                    // 0, and byte 10 from 7 down to 1, leaving position 0 of byte 10 undecoded.
                    status.status_board_vox = IsBitSet(status_12, 7);

                    status.status_prog_keyboard = IsBitSet(status_12, 6);
                    status.status_service = IsBitSet(status_12, 5);
                    status.status_internet = IsBitSet(status_12, 4);
                    status.status_disarm = IsBitSet(status_12, 3);
                    status.status_just_reset = IsBitSet(status_12, 2);
                    status.status_bus_reset = IsBitSet(status_12, 1);

                    status.status_tamp_expansions = IsBitSet(status_12, 0);

                    status.status_tamp_keyboards = IsBitSet(status_11, 7);
                    status.status_tamper_proxi = IsBitSet(status_11, 6);
                    status.status_rt_open_panel = IsBitSet(status_11, 5);
                    status.status_rt_dislodged_panel = IsBitSet(status_11, 4);
                    status.status_new_hardware = IsBitSet(status_11, 3);
                    status.status_tamper_sirenes = IsBitSet(status_11, 2);
                    status.status_enabled_installer = IsBitSet(status_11, 1);

                    // Each measurement is a 16-bit little-endian pair with the high byte at the
                    // odd offset; << binds tighter than |, so the shift applies before the OR.
                    // Voltages are divided by 10.0: bytes 0x87,0x00 give 135 / 10.0 = 13.5.
                    // Currents at offsets 28 to 35 are divided by 1000.0: bytes 0xF4,0x01 give 500
                    // / 1000.0 = 0.5. Payload bytes 36 to 41 are not read.
                    status.voltage_alim = (buffer[17] << 8 | buffer[16]) / 10.0;
                    status.voltage_battery = (buffer[19] << 8 | buffer[18]) / 10.0;
                    status.voltage_aux_1 = (buffer[21] << 8 | buffer[20]) / 10.0;
                    status.voltage_aux_2 = (buffer[23] << 8 | buffer[22]) / 10.0;
                    status.voltage_aux_3 = (buffer[25] << 8 | buffer[24]) / 10.0;
                    status.voltage_bus = (buffer[27] << 8 | buffer[26]) / 10.0;
                    status.current_aux_1 = (buffer[29] << 8 | buffer[28]) / 1000.0;
                    status.current_aux_2 = (buffer[31] << 8 | buffer[30]) / 1000.0;
                    status.current_aux_3 = (buffer[33] << 8 | buffer[32]) / 1000.0;
                    status.current_bus = (buffer[35] << 8 | buffer[34]) / 1000.0;

                    // Payload bytes 42 to 47 hold the timer status bitmap and 48 to 53 the enable
                    // bitmap. Each is unpacked into an int array of MAX_NUM_TIMERS entries that
                    // hold 1 or 0.
                    byte[] temp = new byte[6];
                    Array.Copy(buffer, 42, temp, 0, 6);

                    status.status_timers = new int[Constants.MAX_NUM_TIMERS];
                    // IsBitSet position j of byte i maps to timer 8*i+j, so byte 1 position 2 sets
                    // entry 10. The break leaves only the inner loop, but every later pair gives a
                    // larger index and breaks at once, so nothing at or past MAX_NUM_TIMERS is
                    // written. If MAX_NUM_TIMERS exceeds 48, the extra entries stay 0.
                    for (int i = 0; i < 6; i++)
                        for (int j = 0; j < 8; j++)
                        {
                            if (8 * i + j >= Constants.MAX_NUM_TIMERS)
                                break;
                            if (IsBitSet(temp[i], (byte)j))
                                status.status_timers[8 * i + j] = 1;
                        }

                    temp = new byte[6];
                    Array.Copy(buffer, 48, temp, 0, 6);

                    // Same 8*i+j unpacking as status_timers, applied to the second 6-byte block.
                    status.abil_timers = new int[Constants.MAX_NUM_TIMERS];
                    for (int i = 0; i < 6; i++)
                        for (int j = 0; j < 8; j++)
                        {
                            if (8 * i + j >= Constants.MAX_NUM_TIMERS)
                                break;
                            if (IsBitSet(temp[i], (byte)j))
                                status.abil_timers[8 * i + j] = 1;
                        }

                    // OK is set only after every field has been decoded, so an exception partway
                    // through leaves the KO written by the catch.
                    status.outcome.result = Result.OK;
                }
                else {
                    // A nonzero esito reports errorID 300 and replaces the validation with NULL,
                    // and the flag and measurement properties keep their defaults.
                    status.outcome.answer.userValidation = Code_Type.NULL;
                    status.outcome.result = Result.KO;
                    status.outcome.error = new Error();
                    status.outcome.error.errorID = 300;
                    status.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn) {
                        CloseConnection();
                    }
                }
                return status;
            } catch (Exception ex) {
                // Any exception, such as a null attemps or an Array.Copy out of range, ends here.
                // It closes a connection this method opened and reports errorID 400, with the
                // HResult as text and the stack trace rather than the message as description.
                if (OpenConn) {
                    CloseConnection();
                }
                status.outcome.result = Result.KO;
                status.outcome.error = new Error();
                status.outcome.error.errorID = 400;
                status.outcome.error.errorCode = ex.HResult.ToString();
                status.outcome.error.errorDescription = ex.StackTrace;
                return status;
            }
        }
        #endregion

        #region Activate_Output 
        /// <summary>
        /// Sends a user code, an output number and a command, and reports whether the panel
        /// acknowledged them. ENABLE sends 1, DISABLE sends 0 and VALUE sends the low byte of
        /// value; any other OutputCommand leaves Comando at 0. The answer is checked in two stages:
        /// first the code verdict (errorID 200), then the transfer status and the acknowledgement
        /// byte.
        /// </summary>
        public Output Activate_Output(string Code, int numUscita, OutputCommand command, int value, bool OpenConn, Int32? attemps=1)
        {
            Output output = new Output();
            byte Comando = 0;

            try
            {
                // The query is built directly in the buffer that read_d_d_command sends from and
                // receives into: bytes 0 to 5 hold the code, 6 and 7 the output number, and 8 the
                // command.
                byte[] tx_buffer = new Byte[1000];

                System.Char[] CharCodeArray = Code.ToString().ToCharArray();
                /* Compilo il vettore unsigned char code[6] */
                for (int i = 0; i < 6; i++)
                {
                    // Each character becomes its digit value by subtracting '0' (48), and
                    // positions past the end of the code are padded with 255, so "1234" gives
                    // 1,2,3,4,255,255. Characters after the sixth are ignored.
                    if (i >= CharCodeArray.Length)
                        tx_buffer[i] = 255;
                    else
                        tx_buffer[i] = (byte)(CharCodeArray[i] - 48);
                }

                if (command == OutputCommand.ENABLE)
                    Comando = 1;
                else if (command == OutputCommand.DISABLE)
                    Comando = 0;
                else if (command == OutputCommand.VALUE)
                {
                    // In the default unchecked context the cast keeps only the low 8 bits, so a
                    // value of 300 is sent as 44.
                    Comando = (byte)value;
                }

                // The output number is sent little-endian in two bytes: 300 (0x012C) becomes 0x2C
                // then 0x01. The masks keep each part within 0 to 255, so Convert.ToByte cannot
                // overflow; bits above 16 are dropped.
                tx_buffer[6] = Convert.ToByte(numUscita & 0xFF);
                tx_buffer[7] = Convert.ToByte((numUscita & 0xFF00) >> 8);
                tx_buffer[8] = Comando;

                output.outcome = new Outcome();
                if (OpenConn)
                {
                    output.outcome = OpenConnection();
                    if (output.outcome.result == Result.KO)
                    {
                        output.outcome.result = Result.KO;
                        output.outcome.error.errorID = 100;
                        output.outcome.error = output.outcome.error;
                        return output;
                    }
                }

                int source_payload_size=0;
                int destination_payload_size=0;
                // The same read_d_d_command argument is used for both layout families here; only
                // the two sizes differ.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_3.panel_attiva_uscita_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_3.panel_attiva_uscita_answer_t));
                }
                else {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.panel_attiva_uscita_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.panel_attiva_uscita_answer_t));
                }

                byte esito = mycomm.read_d_d_command(ref tx_buffer, source_payload_size, destination_payload_size, 8, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }

                byte[] buffer = new byte[4000];
                // After the call tx_buffer holds the panel's answer, and its payload starts at
                // COMMAND_SIZE just as in the read-only methods.
                Array.Copy(tx_buffer, mycomm.COMMAND_SIZE, buffer, 0, destination_payload_size);
                output.outcome.answer = GetAnswer(buffer);

                // Payload byte 0 is the panel's verdict on the code. It is tested before esito:
                // INVALID or NOT_INITIALIZED returns at once with errorID 200 and the enum name as
                // description, and any other value marks the code VALID.
                if (buffer[0] == (byte)Code_Type.INVALID || buffer[0] == (byte)(Code_Type.NOT_INITIALIZED))
                {
                    output.outcome.answer.userValidation = (Code_Type)buffer[0];
                    output.outcome.result = Result.KO;
                    output.outcome.error = new Error();
                    output.outcome.error.errorID = 200;
                    output.outcome.error.errorDescription = Convert.ToString((Code_Type)buffer[0]);
                    return output;
                }
                else
                    output.outcome.answer.userValidation = Code_Type.VALID;

                if (esito == 0)
                {
                    // Payload byte 14 is the acknowledgement. Only the four ACK_..._OK values
                    // count as success, and the raw byte is kept in answerValue with its enum name
                    // in answerDescription.
                    if (buffer[14] == (byte)OutputCommandResult.ACK_OUTPUT_SET_OK ||
                        buffer[14] == (byte)OutputCommandResult.ACK_OUTPUT_RESET_OK ||
                        buffer[14] == (byte)OutputCommandResult.ACK_OUTPUT_SET_VALUE_OK ||
                        buffer[14] == (byte)OutputCommandResult.ACK_OUTPUT_RESET_BISTABLE_OK)
                    {
                        output.outcome.result = Result.OK;
                        output.outcome.answerValue = buffer[14];
                        output.outcome.answerDescription = Convert.ToString((OutputCommandResult)buffer[14]);
                    }
                    else
                    {
                        if (OpenConn)
                        {
                            CloseConnection();
                        }

                        output.outcome.result = Result.KO;
                        output.outcome.error = new Error();
                        // A refused command uses the raw acknowledgement byte itself as errorID.
                        // If that byte has no OutputCommandResult member, Convert.ToString yields
                        // the number as text.
                        output.outcome.error.errorID = buffer[14];
                        output.outcome.error.errorDescription = Convert.ToString((OutputCommandResult)(buffer[14]));
                    }
                }
                else
                {
                    output.outcome.answer.userValidation = Code_Type.NULL;
                    output.outcome.result = Result.KO;
                    output.outcome.error = new Error();
                    output.outcome.error.errorID = 300;
                    output.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }

                // Reached on success and also on the unacknowledged KO case; outcome.result tells
                // them apart.
                return output;
            }
            catch (Exception ex)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                // Same error mapping as the other readers: errorID 400, the HResult as errorCode
                // and the stack trace as description.
                output.outcome.result = Result.KO;
                output.outcome.error = new Error();
                output.outcome.error.errorID = 400;
                output.outcome.error.errorCode = ex.HResult.ToString();
                output.outcome.error.errorDescription = ex.StackTrace;
                return output;
            }
        }
        #endregion


        #region Get_power_values
        /// <summary>
        /// Reads the power-supply group: a 32-bit fault word, four channels of voltage and current,
        /// and the supplier's raw measurements and status register. Every decoded flag is stored as
        /// 2 when its bit is set and 1 when it is clear, so a 0 cannot come from this decoding.
        /// This method does not call GetAnswer, and on success it never touches outcome.answer.
        /// </summary>
        public PowerValues Get_Power_Values(bool OpenConn, Int32? attemps = 1)
        {
            PowerValues pw = new PowerValues();
            // general_fault_flags and Status_Register hold the raw words while they are split into
            // flags; v holds the scaled voltage of the current channel.
            UInt32 general_fault_flags = 0;
            UInt16 Status_Register = 0;
            double v;

            try
            {
                // Carries the query out and the answer back. Nothing is written into it first, so
                // the query goes out as zero bytes.
                byte[] rxHeader = new byte[4000];
                pw.outcome = new Outcome();

                if (OpenConn)
                {
                    // Same connection handling as the other readers: a KO from OpenConnection is
                    // returned with errorID 100.
                    pw.outcome = OpenConnection();
                    if (pw.outcome.result == Result.KO)
                    {
                        pw.outcome.result = Result.KO;
                        pw.outcome.error.errorID = 100;
                        pw.outcome.error = pw.outcome.error;
                        return pw;
                    }
                }

                int source_payload_size = 0;
                int destination_payload_size = 0;
                if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_3.get_power_values_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_3.get_power_values_answer_t));
                }
                else {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.get_power_values_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.get_power_values_answer_t));
                }

                byte esito = mycomm.read_d_d_command(ref rxHeader, source_payload_size, destination_payload_size, 49, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }
                
                // Payload offsets below are relative to this copy, which skips the COMMAND_SIZE
                // header.
                byte[] buffer = new byte[4000];
                Array.Copy(rxHeader, mycomm.COMMAND_SIZE, buffer, 0, destination_payload_size);


                if (esito == 0)
                {
                    // BitConverter reads the four bytes at payload offset 28 in host byte order,
                    // which is little-endian on the usual .NET platforms.
                    general_fault_flags = BitConverter.ToUInt32(buffer, 28);
                    
                    // Bits 0 to 22 map in order onto the fault properties below. Bits 23 to 29 are
                    // not decoded, and bits 30 and 31 are the mains fault and the low battery
                    // voltage.
                    if (IsBitSet32(general_fault_flags, 0))
                        pw.generalFaultFlags.res_internal_batt = 2;
                    else
                        pw.generalFaultFlags.res_internal_batt = 1;

                    if (IsBitSet32(general_fault_flags, 1))
                        pw.generalFaultFlags.short_circuit_batt = 2;
                    else
                        pw.generalFaultFlags.short_circuit_batt = 1;

                    if (IsBitSet32(general_fault_flags, 2))
                        pw.generalFaultFlags.disconnected_batt = 2;
                    else
                        pw.generalFaultFlags.disconnected_batt = 1;

                    if (IsBitSet32(general_fault_flags, 3))
                        pw.generalFaultFlags.power_overload = 2;
                    else
                        pw.generalFaultFlags.power_overload = 1;

                    if (IsBitSet32(general_fault_flags, 4))
                        pw.generalFaultFlags.power_over_heated = 2;
                    else
                        pw.generalFaultFlags.power_over_heated = 1;

                    if (IsBitSet32(general_fault_flags, 5))
                        pw.generalFaultFlags.gnd_fault = 2;
                    else
                        pw.generalFaultFlags.gnd_fault = 1;

                    if (IsBitSet32(general_fault_flags, 6))
                        pw.generalFaultFlags.overvoltage_1 = 2;
                    else
                        pw.generalFaultFlags.overvoltage_1 = 1;

                    if (IsBitSet32(general_fault_flags, 7))
                        pw.generalFaultFlags.overvoltage_2 = 2;
                    else
                        pw.generalFaultFlags.overvoltage_2 = 1;

                    if (IsBitSet32(general_fault_flags, 8))
                        pw.generalFaultFlags.overvoltage_3 = 2;
                    else
                        pw.generalFaultFlags.overvoltage_3 = 1;

                    if (IsBitSet32(general_fault_flags, 9))
                        pw.generalFaultFlags.overvoltage_bus = 2;
                    else
                        pw.generalFaultFlags.overvoltage_bus = 1;

                    if (IsBitSet32(general_fault_flags, 10))
                        pw.generalFaultFlags.undervoltage_1 = 2;
                    else
                        pw.generalFaultFlags.undervoltage_1 = 1;

                    if (IsBitSet32(general_fault_flags, 11))
                        pw.generalFaultFlags.undervoltage_2 = 2;
                    else
                        pw.generalFaultFlags.undervoltage_2 = 1;

                    if (IsBitSet32(general_fault_flags, 12))
                        pw.generalFaultFlags.undervoltage_3 = 2;
                    else
                        pw.generalFaultFlags.undervoltage_3 = 1;

                    if (IsBitSet32(general_fault_flags, 13))
                        pw.generalFaultFlags.undervoltage_bus = 2;
                    else
                        pw.generalFaultFlags.undervoltage_bus = 1;

                    if (IsBitSet32(general_fault_flags, 14))
                        pw.generalFaultFlags.short_circuit_1 = 2;
                    else
                        pw.generalFaultFlags.short_circuit_1 = 1;

                    if (IsBitSet32(general_fault_flags, 15))
                        pw.generalFaultFlags.short_circuit_2 = 2;
                    else
                        pw.generalFaultFlags.short_circuit_2 = 1;

                    if (IsBitSet32(general_fault_flags, 16))
                        pw.generalFaultFlags.short_circuit_3 = 2;
                    else
                        pw.generalFaultFlags.short_circuit_3 = 1;

                    if (IsBitSet32(general_fault_flags, 17))
                        pw.generalFaultFlags.short_circuit_bus = 2;
                    else
                        pw.generalFaultFlags.short_circuit_bus = 1;

                    if (IsBitSet32(general_fault_flags, 18))
                        pw.generalFaultFlags.overload_1 = 2;
                    else
                        pw.generalFaultFlags.overload_1 = 1;

                    if (IsBitSet32(general_fault_flags, 19))
                        pw.generalFaultFlags.overload_2 = 2;
                    else
                        pw.generalFaultFlags.overload_2 = 1;

                    if (IsBitSet32(general_fault_flags, 20))
                        pw.generalFaultFlags.overload_3 = 2;
                    else
                        pw.generalFaultFlags.overload_3 = 1;

                    if (IsBitSet32(general_fault_flags, 21))
                        pw.generalFaultFlags.overload_bus = 2;
                    else
                        pw.generalFaultFlags.overload_bus = 1;

                    if (IsBitSet32(general_fault_flags, 22))
                        pw.generalFaultFlags.not_answer_supplier = 2;
                    else
                        pw.generalFaultFlags.not_answer_supplier = 1;

                    if (IsBitSet32(general_fault_flags, 30))
                        pw.generalFaultFlags.mains_fault = 2;
                    else
                        pw.generalFaultFlags.mains_fault = 1;

                    if (IsBitSet32(general_fault_flags, 31))
                        pw.generalFaultFlags.batt_low_voltage = 2;
                    else
                        pw.generalFaultFlags.batt_low_voltage = 1;

                    // Both lists are rebuilt on every successful read and end with exactly four
                    // entries, one per channel.
                    pw.valueString = new System.Collections.Generic.List<T_ValueString>();
                    pw.controlledOut = new System.Collections.Generic.List<T_ControlledOut>();

                    for (int i = 0; i < 4; i++)
                    {
                        var currGeneralFaultFlags = new T_ValueString();
                        var currStatusFaultFlags = new T_ControlledOut();

                        // The entries are added before their fields are filled. This works because
                        // the indexer assignments below change the same objects, which C# allows
                        // only when T_ValueString and T_ControlledOut are classes.
                        pw.valueString.Add(currGeneralFaultFlags);
                        pw.controlledOut.Add(currStatusFaultFlags);

                        // Channel i reads its voltage at payload offset 32+2i and its current at
                        // 40+2i; for i = 2 that is offsets 36 and 44. A raw voltage of 125 is
                        // formatted as "12.50 V", and a raw current of 350 becomes "350 mA" while
                        // staying unscaled in currentValue.
                        v = Convert.ToDouble(BitConverter.ToUInt16(buffer, 32 + (sizeof(UInt16) * i)) / 10.0);
                        pw.controlledOut[i].currentValue = BitConverter.ToUInt16(buffer, 40 + (sizeof(UInt16) * i));
                        pw.valueString[i].volt = v.ToString("0.00") + " V";
                        pw.valueString[i].curr = pw.controlledOut[i].currentValue.ToString() + " mA";
                    }

                    // The supplier values are copied as raw UInt16 numbers with no scaling, from
                    // the even offsets 2 to 20. Offsets 0 and 22 are not read.
                    pw.supplier_answer.batt_charger_temperature = BitConverter.ToUInt16(buffer, 2);     /*Temperatura del gruppo di potenza.       */
                    pw.supplier_answer.diodes_temperature = BitConverter.ToUInt16(buffer, 4);     		/*Temperatura dei diodi interni.           */
                    pw.supplier_answer.battery_temperature = BitConverter.ToUInt16(buffer, 6);     		/*Temperatura della batteria.              */
                    pw.supplier_answer.R_BATT = BitConverter.ToUInt16(buffer, 8);    		            /*Resistenza della batteria misurata.      */
                    pw.supplier_answer.V_BATT = BitConverter.ToUInt16(buffer, 10);    		            /*Tensione di batteria riscontrata.        */
                    pw.supplier_answer.I_SOURCE_BATT = BitConverter.ToUInt16(buffer, 12);               /*Corrente sorgente a quella di batteria   */
                    pw.supplier_answer.I_CHARGE_BATT = BitConverter.ToUInt16(buffer, 14);               /*Corrente di carica istantanea della batteria*/
                    pw.supplier_answer.I_OUT = BitConverter.ToUInt16(buffer, 16);                       /*Corrente erogata verso i carichi esterni */
                    pw.supplier_answer.V_OUT = BitConverter.ToUInt16(buffer, 18);                       /*Tensione erogata ai carichi esterni */
                    pw.supplier_answer.V_SW = BitConverter.ToUInt16(buffer, 20);                             /*Tensione erogata dalle uscite switching  */

                    // Only bits 8 to 14 of this register are decoded. The lower byte is not read.
                    Status_Register = BitConverter.ToUInt16(buffer, 24);   /*Stato del gruppo di alimentazione  */

                    // Same encoding as the fault flags: 2 when the bit is set, 1 when it is clear.
                    if (IsBitSet16(Status_Register, 8))
                        pw.supplier_answer.StatusRegister.Main_RT = 2;
                    else
                        pw.supplier_answer.StatusRegister.Main_RT = 1;

                    if (IsBitSet16(Status_Register, 9))
                        pw.supplier_answer.StatusRegister.BATT_in_charge = 2;
                    else
                        pw.supplier_answer.StatusRegister.BATT_in_charge = 1;

                    if (IsBitSet16(Status_Register, 10))
                        pw.supplier_answer.StatusRegister.BATT_charger_limited = 2; /*Carica della batt. limitata per collim.termico*/
                    else
                        pw.supplier_answer.StatusRegister.BATT_charger_limited = 1;

                    if (IsBitSet16(Status_Register, 11))
                        pw.supplier_answer.StatusRegister.BATT_oversink = 2;    /*Assorbimento batt. in carica troppo alto*/
                    else
                        pw.supplier_answer.StatusRegister.BATT_oversink = 1;

                    if (IsBitSet16(Status_Register, 12))
                        pw.supplier_answer.StatusRegister.BATT_low_voltage_rt = 2;  /*Tensione batt. sotto la soglia in RT*/
                    else
                        pw.supplier_answer.StatusRegister.BATT_low_voltage_rt = 1;

                    if (IsBitSet16(Status_Register, 13))
                        pw.supplier_answer.StatusRegister.BATT_disconnect_rt = 2;   /*Alimentatore in RT disconesso batteria*/
                    else
                        pw.supplier_answer.StatusRegister.BATT_disconnect_rt = 1;

                    if (IsBitSet16(Status_Register, 14))
                        pw.supplier_answer.StatusRegister.VOUT_Reduced_by_THT = 2;  /* Tensione di uscita terminali sw ridotta*/
                    else
                        pw.supplier_answer.StatusRegister.VOUT_Reduced_by_THT = 1;

                    // Success is reported only here; every other path sets KO.
                    pw.outcome.result = Result.OK;
                }
                else
                {
                    pw.outcome.answer.userValidation = Code_Type.NULL;
                    pw.outcome.result = Result.KO;
                    pw.outcome.error = new Error();
                    pw.outcome.error.errorID = 300;
                    pw.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return pw;
            }
            catch (Exception ex)
            {
                // Any exception, including Array.Copy running out of range, closes a connection
                // opened here and reports errorID 400.
                if (OpenConn)
                {
                    CloseConnection();
                }
                pw.outcome.result = Result.KO;
                pw.outcome.error = new Error();
                pw.outcome.error.errorID = 400;
                pw.outcome.error.errorCode = ex.HResult.ToString();
                pw.outcome.error.errorDescription = ex.StackTrace;
                return pw;
            }
        }
        #endregion


        #region Panel_Information
        /// <summary>
        /// Asks the panel for its identity: a 16-byte serial number and a 16-byte
        /// firmware-and-model field, which is split into firmwareVer, model and modelEnum. The
        /// StructProgr_1_2 layouts are used for every firmware, so the result does not depend on
        /// PanelFW.
        /// </summary>
        public PanelInfo Panel_Info(bool OpenConn, Int32? attemps = 1)
        {
            PanelInfo pannel = new PanelInfo();
            try
            {
                byte[] rxHeader = new byte[4000];

                pannel.outcome = new Outcome();

                if (OpenConn)
                {
                    pannel.outcome = OpenConnection();
                    if (pannel.outcome.result == Result.KO)
                    {
                        pannel.outcome.result = Result.KO;
                        pannel.outcome.error.errorID = 100;
                        pannel.outcome.error = pannel.outcome.error;
                        return pannel;
                    }
                }

                int source_payload_size = 0;
                int destination_payload_size = 0;


                source_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.info_centrale_query_t));
                destination_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.info_centrale_answer_t));

                // The answer is read back from rxHeader like the other readers, and its payload
                // starts at COMMAND_SIZE.
                byte esito = mycomm.read_d_d_command(ref rxHeader, source_payload_size, destination_payload_size, 23, 0, 0, 0, attemps.Value);

                if (OpenConn)
                {
                    CloseConnection();
                }

                byte[] buffer = new byte[4000];
                Array.Copy(rxHeader, mycomm.COMMAND_SIZE, buffer, 0, destination_payload_size);

                // GetAnswer runs before esito is checked; on a failed read its userValidation is
                // replaced with NULL below.
                pannel.outcome.answer = GetAnswer(buffer);
                if (esito == 0)
                {
                    // Payload bytes 0 to 15 are the serial and bytes 16 to 31 the firmware/model
                    // text. Each is decoded as ASCII without trimming, and the .NET ASCII decoder
                    // turns bytes above 127 into '?'.
                    byte[] serial = new byte[16];
                    byte[] fw_model = new byte[16];

                    for (int i = 0; i < 16; i++)
                    {
                        serial[i] = buffer[i];
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        fw_model[i] = buffer[i + 16];
                    }
                    String tmp_serial = new String(Encoding.ASCII.GetChars(serial));
                    String tmp_fw_model = new String(Encoding.ASCII.GetChars(fw_model));
                    // The text is split on single spaces: a field "abc PR120" gives firmwareVer
                    // "abc", model "PR120" and Panels.PR120. A field with no space leaves all
                    // three unset, but the call still reports OK.
                    String[] fw_model_split = tmp_fw_model.Split(' ');

                    pannel.serialNumber = tmp_serial;
                    if (fw_model_split.Length >= 2)
                    {
                        pannel.firmwareVer = fw_model_split[0];
                        pannel.model = fw_model_split[1]; // PR060, PR120, PR240, PR500, SO030 
                        // Only these five exact, case-sensitive strings set modelEnum, and "SO030"
                        // maps to Panels.SOL30. Any other model text leaves modelEnum unchanged.
                        switch (pannel.model)
                        {
                            case "PR060":
                                pannel.modelEnum = Panels.PR060;
                                break;
                            case "PR120":
                                pannel.modelEnum = Panels.PR120;
                                break;
                            case "PR240":
                                pannel.modelEnum = Panels.PR240;
                                break;
                            case "PR500":
                                pannel.modelEnum = Panels.PR500;
                                break;
                            case "SO030":
                                pannel.modelEnum = Panels.SOL30;
                                break;
                        }
                    }
                    // OK depends only on esito being 0, not on whether a known model was found.
                    pannel.outcome.result = Result.OK;
                }
                else
                {
                    pannel.outcome.answer.userValidation = Code_Type.NULL;
                    pannel.outcome.result = Result.KO;
                    pannel.outcome.error = new Error();
                    pannel.outcome.error.errorID = 300;
                    pannel.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }
                return pannel;
            }
            catch (Exception ex)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                // Same errorID 400 mapping as the other readers.
                pannel.outcome.result = Result.KO;
                pannel.outcome.error = new Error();
                pannel.outcome.error.errorID = 400;
                pannel.outcome.error.errorCode = ex.HResult.ToString();
                pannel.outcome.error.errorDescription = ex.StackTrace;
                return pannel;
            }
        }
        #endregion


        #region Devices_Status
        /// <summary>
        /// Reads per-device status with the user code in the query, then hands the payload to a
        /// decoder for the firmware family. It differs from the other readers in several ways: it
        /// uses a 10000-byte buffer, passes a different read_d_d_command argument per family, and
        /// starts the payload offset_payload bytes past COMMAND_SIZE. It also takes the code
        /// verdict from the received buffer itself rather than from the payload.
        /// </summary>
        public Devices Get_Devices_Status(string Code, bool OpenConn, Int32? attemps = 1)
        {
            // Fourteen bytes after the header are skipped, so buffer[0] is the fifteenth byte
            // after COMMAND_SIZE.
            Byte offset_payload = 14;
            // Carries the packed code on the way out and the device answer on the way back.
            byte[] rxHeader = new byte[10000];
            Devices device = new Devices();

            try
            {
                System.Char[] CharCodeArray = Code.ToString().ToCharArray();
                /* Compilo il vettore unsigned char code[6] */
                for (int i = 0; i < 6; i++)
                {
                    // Same code packing as Activate_Output: each digit minus '0' goes into bytes 0
                    // to 5, with 255 for any missing position.
                    if (i >= CharCodeArray.Length)
                        rxHeader[i] = 255;
                    else
                        rxHeader[i] = (byte)(CharCodeArray[i] - 48);
                }

                device.outcome = new Outcome();

                if (OpenConn)
                {
                    device.outcome = OpenConnection();
                    if (device.outcome.result == Result.KO)
                    {
                        device.outcome.result = Result.KO;
                        device.outcome.error.errorID = 100;
                        device.outcome.error = device.outcome.error;
                        return device;
                    }
                }

                int source_payload_size = 0;
                int destination_payload_size = 0;
                if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_3.get_stato_disp_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_3.get_stato_disp_answer_t));
                }
                else {
                    source_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.get_stato_disp_query_t));
                    destination_payload_size = Marshal.SizeOf(typeof(StructProgr_1_2.get_stato_disp_answer_t));
                }

                byte esito;
                // The firmware test is repeated only to choose the read_d_d_command argument; the
                // sizes were already chosen above.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) {
                    esito = mycomm.read_d_d_command(ref rxHeader, source_payload_size, destination_payload_size, 58, 0, 0, 0, attemps.Value);
                }
                else
                {
                    esito = mycomm.read_d_d_command(ref rxHeader, source_payload_size, destination_payload_size, 27, 0, 0, 0, attemps.Value);
                }

                if (OpenConn)
                {
                    CloseConnection();
                }
                    
                byte[] buffer = new byte[4000];
                // The copy starts 14 bytes further in and still takes destination_payload_size
                // bytes. rxHeader must therefore hold COMMAND_SIZE + 14 + that size, and buffer
                // that size, or Array.Copy throws into the catch.
                Array.Copy(rxHeader, mycomm.COMMAND_SIZE + offset_payload, buffer, 0, destination_payload_size);

                // The code verdict is read from rxHeader[4], an absolute position in the received
                // buffer rather than a payload offset. As in Activate_Output, it is checked before
                // esito.
                if (rxHeader[4] == (byte)Code_Type.INVALID || rxHeader[4] == (byte)(Code_Type.NOT_INITIALIZED))
                {
                    device.outcome.answer.userValidation = (Code_Type)rxHeader[4];
                    device.outcome.result = Result.KO;
                    device.outcome.error = new Error();
                    device.outcome.error.errorID = 200;
                    device.outcome.error.errorDescription = Convert.ToString((Code_Type)rxHeader[4]);
                    return device;
                }
                else
                    device.outcome.answer.userValidation = Code_Type.VALID;

                if (esito == 0)
                {
                    if (PanelFW.Contains("3.") || PanelFW.Contains("4.")) {
                        // On success the decoder's return value replaces device entirely, so
                        // callers see the outcome the decoder builds, not the one prepared above.
                        device = this.Get_Devices_Status_prime_3(buffer);
                    }
                    else
                    {
                        device = this.Get_Devices_Status_prime_1_2(buffer);
                    }
                }
                else
                {
                    // A nonzero esito gives the same READING ERROR result as the other readers:
                    // errorID 300 and userValidation NULL.
                    device.outcome.answer.userValidation = Code_Type.NULL;
                    device.outcome.result = Result.KO;
                    device.outcome.error = new Error();
                    device.outcome.error.errorID = 300;
                    device.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn)
                    {
                        CloseConnection();
                    }
                }

                return device;
            }
            catch (Exception ex)
            {
                if (OpenConn)
                {
                    CloseConnection();
                }
                // Any exception, such as a null Code or attemps, ends here with errorID 400, the
                // HResult as errorCode and the stack trace as description.
                device.outcome.result = Result.KO;
                device.outcome.error = new Error();
                device.outcome.error.errorID = 400;
                device.outcome.error.errorCode = ex.HResult.ToString();
                device.outcome.error.errorDescription = ex.StackTrace;
                return device;
            }
        }
        #endregion
    
    }
}
