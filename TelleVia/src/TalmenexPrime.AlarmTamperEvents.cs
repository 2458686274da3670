/*
 * Reads per-terminal zone and tamper flags from the control panel and wraps them, or an error, in
 * a ListZoneAllSabEv result. The user code is packed into a shared byte buffer, sent with
 * read_d_d_command, and the same buffer comes back holding the answer. The connection is opened
 * and closed only when OpenConn is true; otherwise the caller must already have it open. Error IDs
 * tell failures apart: 100 for connection, 200 for user validation, 300 for a failed read, 400 for
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Runtime.InteropServices;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        #region Terminals_Lights
        #region ControlPanel
        private ListZoneAllSabEv Get_Alarm_Tamper_Events(string Code, bool OpenConn, int? attemps = null)
        {
            // A missing attempt count means a single try, which is passed to read_d_d_command.
            if (!attemps.HasValue)
                attemps = 1;

            ListZoneAllSabEv listZoneAllSabEv = new ListZoneAllSabEv();
            // Number of bytes in the answer header, from offset 4, that GetAnswer decodes.
            byte result_size = 14;

            try
            {
                // The buffer is passed by ref, so it carries the code out and the panel's reply
                // back.
                byte[] UserCode = new byte[1024];

                // Each digit becomes its numeric value and unused slots up to six become 255; for
                // example, "1234" gives 1,2,3,4,255,255.
                for (int i = 0; i < 6; i++)
                {
                    if (i < Code.ToString().Length)
                        UserCode[i] = (byte)(Code.ToString().ElementAt(i) - '0');
                    else
                        UserCode[i] = 255;
                }

                listZoneAllSabEv.outcome = new Outcome();
                if (OpenConn == true)
                {
                    listZoneAllSabEv.outcome = this.OpenConnection();
                    if (listZoneAllSabEv.outcome.result == Result.KO)
                    {
                        listZoneAllSabEv.outcome.result = Result.KO;
                        listZoneAllSabEv.outcome.error.errorID = 100;
                        listZoneAllSabEv.outcome.error = listZoneAllSabEv.outcome.error;
                        return listZoneAllSabEv;
                    }
                }

                int size_query = 0, size_answer = 0;
                // Sizes come from the firmware 3.x layouts; for other firmware strings both stay
                // 0.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    //insat_3.x
                    size_query = Marshal.SizeOf(typeof(StructProgr_3.get_ev_all_sab_rt_query_t));
                    size_answer = Marshal.SizeOf(typeof(StructProgr_3.get_ev_all_sab_rt_answer_t));
                }


                // A return of 0 means success; anything else takes the reading-error branch.
                byte ret_com = mycomm.read_d_d_command(ref UserCode, size_query, size_answer, 88UL, 0, 0, 0, (int)attemps);




                // Closing here, before parsing, is safe because the reply is already in UserCode.
                if (OpenConn == true)
                    CloseConnection();

                if (ret_com == 0)
                {
                    byte[] data_returned = new byte[754];

                    // The payload starts after the header and command bytes and is copied into a
                    // 754-byte array split into two 377-byte halves.
                    Array.Copy(UserCode, result_size + mycomm.COMMAND_SIZE, data_returned, 0, size_answer);

                    byte[] result_array = new byte[result_size];
                    Array.Copy(UserCode, 4, result_array, 0, result_size);
                    listZoneAllSabEv.outcome.answer = GetAnswer(result_array);
                    // A status byte of 2 or 3 marks a rejected user code, and the first payload
                    // byte gives its Code_Type.
                    if (UserCode[4] == 3 ||
                        UserCode[4] == 2)
                    {
                        listZoneAllSabEv.outcome.answer.userValidation = (Code_Type)data_returned[0];
                        listZoneAllSabEv.outcome.result = Result.KO;
                        listZoneAllSabEv.outcome.error = new Error();
                        listZoneAllSabEv.outcome.error.errorID = 200;
                        listZoneAllSabEv.outcome.error.errorDescription = Convert.ToString((Code_Type)data_returned[0]);
                        return listZoneAllSabEv;
                    }

                    ListZoneAllSabEv zonec = new ListZoneAllSabEv();
                    zonec.zonesCodeAbil = new List<ZoneAllSabEv>();
                    zonec.zonesAllSabEv = new List<ZoneAllSabEv>();
                    int counter = 0;
                    // The first half fills zonesCodeAbil with one entry per terminal. The counter
                    // always equals i % 8, giving the bit within the byte; for example, terminal
                    // 10 reads zone1 from byte 1, bit 2.
                    for (int i = 0; i < Constants.MAX_NUM_TERMINALI; i++)
                    {
                        if (counter == 8)
                        {
                            counter = 0;
                        }
                        ZoneAllSabEv za = new ZoneAllSabEv();
                        if (IsBitSet(data_returned[i / 8], (byte)counter))   //zone1
                        {
                            za.zona1 = true;
                        }
                        if (IsBitSet(data_returned[((i + Constants.MAX_NUM_TERMINALI) / 8) - 1], (byte)counter))   //zone2
                        {
                            za.zona2 = true;
                        }
                        if (IsBitSet(data_returned[((i + Constants.MAX_NUM_TERMINALI + Constants.MAX_NUM_TERMINALI) / 8) - 1], (byte)counter))   //tamper
                        {
                            za.sabotaggio = true;
                        }


                        zonec.zonesCodeAbil.Add(za);
                        counter++;
                    }
                    counter = 0;
                    // The second loop reads the same three bit blocks shifted by 377 bytes and
                    // fills zonesAllSabEv.
                    for (int i = 0; i < Constants.MAX_NUM_TERMINALI; i++)
                    {
                        if (counter == 8)
                        {
                            counter = 0;
                        }
                        ZoneAllSabEv za = new ZoneAllSabEv();
                        if (IsBitSet(data_returned[i / 8 + 377], (byte)counter))   //zone1
                        {
                            za.zona1 = true;
                        }
                        if (IsBitSet(data_returned[((i + Constants.MAX_NUM_TERMINALI) / 8) + 377 - 1], (byte)counter))   //zone2
                        {
                            za.zona2 = true;
                        }
                        if (IsBitSet(data_returned[((i + Constants.MAX_NUM_TERMINALI + Constants.MAX_NUM_TERMINALI) / 8) + 377 - 1], (byte)counter))   //tamper
                        {
                            za.sabotaggio = true;
                        }
                        zonec.zonesAllSabEv.Add(za);
                        counter++;
                    }

                    // The freshly built object replaces the one that held the header outcome.
                    listZoneAllSabEv = zonec;
                    listZoneAllSabEv.outcome.result = Result.OK;

                }
                else
                {
                    listZoneAllSabEv.outcome.answer.userValidation = Code_Type.NULL;
                    listZoneAllSabEv.outcome.result = Result.KO;
                    listZoneAllSabEv.outcome.error = new Error();
                    listZoneAllSabEv.outcome.error.errorID = 300;
                    listZoneAllSabEv.outcome.error.errorDescription = "READING ERROR";
                    if (OpenConn == true)
                        this.CloseConnection();
                }

                return listZoneAllSabEv;
            }
            catch (Exception ex)
            {
                if (OpenConn == true)
                    this.CloseConnection();

                listZoneAllSabEv.outcome.result = Result.KO;
                listZoneAllSabEv.outcome.error = new Error();
                listZoneAllSabEv.outcome.error.errorID = 400;
                listZoneAllSabEv.outcome.error.errorCode = ex.HResult.ToString();
                listZoneAllSabEv.outcome.error.errorDescription = ex.StackTrace;
                return listZoneAllSabEv;
            }
        }
        #endregion
        #endregion //Terminals_Lights

        #region private_data

        /// <summary>
        /// These fields are static, so every TalmenexPrime instance shares them.
        /// </summary>
        private static int NRetStr_Logger = 20;
        private static int NByteRetStr_Logger = 6;
        private static bool BitPositionInverted = false;

        #endregion //private_data
    }
}
