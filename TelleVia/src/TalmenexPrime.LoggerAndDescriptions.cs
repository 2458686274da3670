/*
 * Reads a control panel's event logger and the description tables needed to label its entries,
 * using the `mycomm` link for every exchange. `Read_Logger` first sends two commands to learn
 * where the logger tables sit and how large they are, then reads those memory areas with
 * `read_d_d`. It loads the zone, partition, code and other label lists through the
 * `Get_..._Descriptions` wrappers, and then walks the circular logger buffer into a `t_logger`
 * array. Each wrapper forwards a table address, a text length and an element count to
 * `Get_Descrizione` or `Get_Descrizioni`. Callers either let a method open and close its own
 * connection with `OpenConn` true, or open one themselves and pass false.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace TelleVia
{
    public partial class TalmenexPrime
    {
        //---------------------------------------------------------------
        //---------------------------- LOGGER ---------------------------
        //---------------------------------------------------------------

        public Logger Read_Logger(bool OpenConn, int numEventiDaLeggere, int? attemps = 1)
        {
            // `Read_Logger` returns up to `numEventiDaLeggere` decoded entries in `loggers`,
            // together with an outcome whose `errorID` tells which stage failed: 100 for opening
            // the connection, 300 for the dark logger reads, `READ_ERROR` for the description
            // table read.
            Logger returnOutcome = new Logger();

            // Status byte returned by the `read_d_d` of the dark logger area; 0 counts as success
            // further down.
            byte dark_logger;
            // Receives the whole answer to command 31, of which the fixed 24-byte rules block
            // starting at byte 4 is extracted.
            byte[] my_leggi_dark_query = new byte[50];
            byte[] Get_logger_rules_answer = new byte[24];
            byte[] leggi_logger_answer = new byte[100];
            byte[] ptrLogger = new byte[16];

            uint AddrDarkLoggerStartLevel2 = 0;           //Punto di partenza area dark logger liv2
            uint darkLoggerRecordLen;                     //Numero di byte da leggere per dark logger liv2
            uint AddrDarkTabStartLevel2 = 0;              //Punto di partenza per la definizione pattern gestione dark logger liv2
            uint darkTabRecordLen;                        //Numero di byte da leggere per la dfinizione pattern dark logger liv2
            // These five values are decoded from the 16-byte pointer block returned by command 18.
            ushort num_max_logger = 0;
            ushort dim_logger = 0;
            ushort num_logger = 0;
            uint AddrLoggerStart = 0;
            uint loggerLen = 0;
            int index_i;

            returnOutcome.outcome = new Outcome();

            // With `OpenConn` false the caller must already hold an open connection, because every
            // read below goes through `mycomm` without checking.
            if(OpenConn == true)
            {
                returnOutcome.outcome = OpenConnection();
                if (returnOutcome.outcome.result == Result.KO)
                {
                    returnOutcome.outcome.result = Result.KO;
                    // On this early return `loggers` is never assigned, so callers must test
                    // `result` before touching it.
                    returnOutcome.outcome.error.errorID = 100;
                    returnOutcome.outcome.error = returnOutcome.outcome.error;
                    return returnOutcome;
                }
            }


            #region odl geting and logger description table

            int sizeQuery;
            int sizeAnswer;

            // This is a substring test, so any firmware string containing "3." or "4." anywhere
            // selects the `StructProgr_3` layout sizes. Only the query and answer sizes change
            // between layouts; the receive buffers keep their fixed lengths.
            if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
            {
                sizeQuery  = Marshal.SizeOf(typeof(StructProgr_3.get_logger_rules_query_t));
                sizeAnswer = Marshal.SizeOf(typeof(StructProgr_3.get_logger_rules_answer_t));
            }
            else
            {
                sizeQuery  = Marshal.SizeOf(typeof(StructProgr_1_2.get_logger_rules_query_t));
                sizeAnswer = Marshal.SizeOf(typeof(StructProgr_1_2.get_logger_rules_answer_t));
            }

            // Command 31 returns the logger rules; the result of the call is not inspected, so the
            // parsing below always runs on whatever the buffer holds.
            mycomm.read_d_d_command(ref my_leggi_dark_query, sizeQuery, sizeAnswer, 31ul, 0, 0, 0, attemps.Value);
            // The payload starts at byte 4 of the answer. Only the first 16 of the 24 copied bytes
            // are decoded below.
            Array.Copy(my_leggi_dark_query, 4, Get_logger_rules_answer, 0, 24);

            // Each field is a little-endian 32-bit value: bytes 00 10 02 00 give 0x00000000 +
            // 0x1000 + 0x20000 = 0x00021000.
            AddrDarkLoggerStartLevel2 = Get_logger_rules_answer[0] + ((uint)Get_logger_rules_answer[1] << 8) + ((uint)Get_logger_rules_answer[2] << 16) + ((uint)Get_logger_rules_answer[3] << 24);
            darkLoggerRecordLen       = Get_logger_rules_answer[4] + ((uint)Get_logger_rules_answer[5] << 8) + ((uint)Get_logger_rules_answer[6] << 16) + ((uint)Get_logger_rules_answer[7] << 24);
            AddrDarkTabStartLevel2    = Get_logger_rules_answer[8] + ((uint)Get_logger_rules_answer[9] << 8) + ((uint)Get_logger_rules_answer[10] << 16) + ((uint)Get_logger_rules_answer[11] << 24);
            darkTabRecordLen          = Get_logger_rules_answer[12] + ((uint)Get_logger_rules_answer[13] << 8) + ((uint)Get_logger_rules_answer[14] << 16) + ((uint)Get_logger_rules_answer[15] << 24);

            if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
            {
                sizeQuery  = Marshal.SizeOf(typeof(StructProgr_3.leggi_logger_query_t));
                sizeAnswer = Marshal.SizeOf(typeof(StructProgr_3.leggi_logger_answer_t));
            }
            else
            {
                sizeQuery  = Marshal.SizeOf(typeof(StructProgr_1_2.leggi_logger_query_t));
                sizeAnswer = Marshal.SizeOf(typeof(StructProgr_1_2.leggi_logger_answer_t));
            }

            // Command 18 returns the logger pointer block, read with the same firmware-dependent
            // sizes chosen just above.
            mycomm.read_d_d_command(ref leggi_logger_answer, sizeQuery, sizeAnswer, 18ul, 0, 0, 0, attemps.Value);
            // Here the payload offset is `mycomm.COMMAND_SIZE` rather than the literal 4 used for
            // the rules answer.
            Array.Copy(leggi_logger_answer, mycomm.COMMAND_SIZE, ptrLogger, 0, 16);

            // 16-bit little-endian counters, for example bytes 2C 01 give 0x2C + (0x01 << 8) =
            // 300.
            num_max_logger = (ushort)(ptrLogger[0] + (ptrLogger[1] << 8));
            dim_logger     = (ushort)(ptrLogger[2] + (ptrLogger[3] << 8));
            num_logger     = (ushort)(ptrLogger[4] + (ptrLogger[5] << 8));
            // The start address is at bytes 6 to 9 and the per-entry length is at bytes 10 to 13,
            // both little-endian.
            AddrLoggerStart = ptrLogger[6] + ((uint)ptrLogger[7] << 8) + ((uint)ptrLogger[8] << 16) + ((uint)ptrLogger[9] << 24);
            loggerLen       = ptrLogger[10] + ((uint)ptrLogger[11] << 8) + ((uint)ptrLogger[12] << 16) + ((uint)ptrLogger[13] << 24);

            // The buffer sizes come straight from the panel's answer. Later `Convert.ToInt32`
            // calls throw `OverflowException` if a length exceeds `int.MaxValue`.
            byte[] darkLogger     = new byte[darkLoggerRecordLen]; 
            byte[] loggerDescrTab = new byte[darkTabRecordLen]; 


            // A negative `numEventiDaLeggere` makes this allocation throw `OverflowException`.
            // Slots that no decode reaches keep the placeholder values set further down.
            t_logger[] tLogger = new t_logger[numEventiDaLeggere]; 

            // Device 255 is not one of the `ConvertiIndirizzoPeriferica` cases, so the address is
            // left as reported by the panel.
            dark_logger = read_d_d(darkLogger, Convert.ToInt32(darkLoggerRecordLen), AddrDarkLoggerStartLevel2, Convert.ToInt32(darkLoggerRecordLen), (byte)255, 0);
            var result = read_d_d(loggerDescrTab, Convert.ToInt32(darkTabRecordLen), AddrDarkTabStartLevel2, Convert.ToInt32(darkTabRecordLen), (byte)255, 0);
            // Both areas must read back with status 0. Otherwise the method reports errorID 300
            // and decodes nothing.
            if (dark_logger == 0 && result == 0)
            {
                //Lettura delle labels delle zone
                _zone         = Get_Zones_Descriptions(false).element as string[];
                // All label lists are read with `OpenConn` false, so they reuse the connection
                // held by this method or the caller. The `as` cast yields null if an element is
                // not a `string[]`.
                _aree         = Get_Partitions_Descriptions(false).element as string[];
                _codici       = Get_Codes_Descriptions(false).element as string[];
                _chiavi       = Get_Keys_Descriptions(false).element as string[];
                _telefono     = Get_NumTel_Descriptions(false).element as string[];
                _proxi        = Get_Proxis_Descriptions(false).element as string[];
                _expander     = Get_Expanders_Descriptions(false).element as string[];
                _tastiere     = Get_Keyboards_Descriptions(false).element as string[];
                _modins       = Get_Scenarios_Descriptions(false).element as string[];
                _sirene       = Get_Sirenes_Descriptions(false).element as string[];
                _timers       = Get_Timers_Descriptions(false).element as string[];
                _eventiprogrammabili = Get_EvProg_Descriptions(false).element as string[];
                _eventi       = Get_Events_Descriptions(false).element as string[];
                // The emergency, panic and periodic labels are fixed texts built here instead of
                // being read from the panel.
                _superkeys    = new string[3];
                _superkeys[0] = "EMERGENCY 1";
                _superkeys[1] = "EMERGENCY 2";
                _superkeys[2] = "EMERGENCY 3";

                _eventipanico = new string[15];
                _eventipanico[0]  = "PANIC 1";
                _eventipanico[1]  = "PANIC 2";
                _eventipanico[2]  = "PANIC 3";
                _eventipanico[3]  = "PANIC 4";
                _eventipanico[4]  = "PANIC 5";
                _eventipanico[5]  = "PANIC 6";
                _eventipanico[6]  = "PANIC 7";
                _eventipanico[7]  = "PANIC 8";
                _eventipanico[8]  = "PANIC 9";
                _eventipanico[9]  = "PANIC 10";
                _eventipanico[10] = "PANIC 11";
                _eventipanico[11] = "PANIC 12";
                _eventipanico[12] = "PANIC 13";
                _eventipanico[13] = "PANIC 14";
                _eventipanico[14] = "PANIC 15";

                _eventiperiodici = new string[4];
                _eventiperiodici[0] = "PERIODIC 1";
                _eventiperiodici[1] = "PERIODIC 2";
                _eventiperiodici[2] = "PERIODIC 3";
                _eventiperiodici[3] = "PERIODIC 4";
                #endregion
                #region Old/dark logger tables and description
                
                // The descriptions table holds `num_logger` entries of `loggerLen` bytes each; for
                // example, 200 entries of 16 bytes gives 3200 bytes read from `AddrLoggerStart`.
                int loggerDescrTableLen = num_logger * Convert.ToInt32(loggerLen);

                byte[] ptrLoggerDescrizioni = new byte[loggerDescrTableLen];
                result = read_d_d(ptrLoggerDescrizioni, loggerDescrTableLen, AddrLoggerStart, loggerDescrTableLen, (byte)255, 0);

                if (result == 0)
                {
                    //inizzializzo la struttura in modo tale da ricercare il corretto numero di eventi
                    for (int i = 0; i < numEventiDaLeggere; i++)
                    {
                        // Every output slot gets a fresh element with `logger_Type` 255, zero
                        // numbers and empty descriptions before decoding. Any slot left undecoded
                        // is returned exactly like this.
                        t_logger logElm;
                        logElm                     = new t_logger();
                        logElm.event_Time          = 0;
                        logElm.logger_Type         = 255;
                        logElm.eventType           = 0;
                        logElm.numEvent            = 0;
                        logElm.att_Rip             = 0;
                        logElm.retStringRec        = "";
                        logElm.LOG_DESCR_ZONE      = "";
                        logElm.LOG_DESCR_PARTITION = "";
                        logElm.LOG_DESCR_CODE      = "";
                        logElm.LOG_DESCR_KEY       = "";
                        logElm.LOG_DESCR_TEL       = "";
                        logElm.LOG_DESCR_TIME_T    = "";
                        logElm.LOG_DESCR_SUPT      = "";
                        logElm.LOG_DESCR_EXP       = "";
                        logElm.LOG_DESCR_KEYB      = "";
                        logElm.LOG_DESCR_PROX      = "";
                        logElm.LOG_DESCR_SIRE      = "";
                        logElm.LOG_DESCR_TERM      = "";
                        logElm.LOG_DESCR_SCEN      = "";
                        logElm.LOG_DESCR_EVEP      = "";
                        logElm.LOG_DESCR_PANI      = "";
                        logElm.LOG_DESCR_PERT      = "";
                        tLogger[i] = logElm;
                    }
                    
                    // The flat buffer is reshaped into `loggerLen` rows of `num_logger` bytes.
                    // With `num_logger` = 3, byte 4 of the buffer lands at `logTab[1, 1]`, because
                    // 4 = 1 * 3 + 1.
                    byte[,] logTab = new byte[loggerLen, num_logger];

                    for (index_i = 0; index_i < loggerLen; index_i++)
                    {
                        for (int j = 0; j < num_logger; j++)
                        {
                            logTab[index_i, j] = ptrLoggerDescrizioni[(index_i * num_logger) + j];
                        }
                    }
                    // `numEvManaged` counts the decoded entries. Every decode writes to
                    // `tLogger[numEvManaged]`, so the output fills from slot 0 with no gaps.
                    int numEvManaged = 0;

                    // When `dim_logger` is nonzero, the walk wraps past index 0 to the top of the
                    // `MAX_NUM_LOGGER` range. When it is zero, only indices below `num_max_logger`
                    // are read.
                    if (dim_logger > 0)
                    {
                        // The walk goes downward from `num_max_logger - 1`. With `num_max_logger`
                        // = 5, entries 4, 3, 2, 1, 0 go to `tLogger[0]` to `tLogger[4]`.
                        for (index_i = num_max_logger - 1; index_i >=0 ; index_i--)
                        {
                            int index;
                            // `index` rises from 0 as `index_i` falls, so it always equals the
                            // count of entries already decoded.
                            index = num_max_logger - index_i - 1;
                            // `DecodificaElementoLogger` receives the source index, the reshaped
                            // table, both dark buffers and `num_logger`, and writes into the
                            // output slot by ref.
                            DecodificaElementoLogger((int)index_i, logTab, darkLogger, loggerDescrTab, num_logger, ref tLogger[index]);
                            numEvManaged++;

                            // The check comes after the decode, so at least one entry is decoded
                            // whenever `num_max_logger` is above 0.
                            if (numEvManaged >= numEventiDaLeggere)
                                break;
                        }
                        int index2 = 0;
                        // This loop runs only if the first loop consumed all `num_max_logger`
                        // entries. It then continues from `MAX_NUM_LOGGER - 1` down to
                        // `num_max_logger + 1`.
                        for (int i = (int)(Constants.MAX_NUM_LOGGER - 1); i > num_max_logger; i--)
                        {
                            if (numEvManaged >= numEventiDaLeggere)
                                break;

                            // The slot index continues where the first loop stopped. For example,
                            // with `num_max_logger` = 5 the first wrapped entry goes to
                            // `tLogger[5]`.
                            int index = num_max_logger + index2;

                            DecodificaElementoLogger(i, logTab, darkLogger, loggerDescrTab, num_logger, ref tLogger[index]);
                            numEvManaged++;
                            index2++;
                            if (numEvManaged >= numEventiDaLeggere)
                                break;
                        }

                    }
                    else
                    {
                        // Without wrap, entry `num_max_logger - 1 - index_i` goes to slot
                        // `index_i`, stopping at `num_max_logger` or at the requested count,
                        // whichever comes first.
                        for (index_i = 0; index_i < num_max_logger; index_i++)
                        {
                            DecodificaElementoLogger(num_max_logger - index_i - 1, logTab, darkLogger, loggerDescrTab, num_logger, ref tLogger[index_i]);
                            numEvManaged++;

                            if (numEvManaged >= numEventiDaLeggere)
                                break;
                        }
                    }
                    // OK is reported even if fewer entries exist than were requested; the rest
                    // keep their placeholders.
                    returnOutcome.outcome.result = Result.OK;
                }
                else
                {
                    // Failure of the descriptions table read is reported as `READ_ERROR`.
                    // `tLogger` is still returned with its placeholder slots.
                    returnOutcome.outcome.answer.userValidation = Code_Type.NULL;
                    returnOutcome.outcome.result = Result.KO;
                    returnOutcome.outcome.error = new Error();
                    returnOutcome.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                    returnOutcome.outcome.error.errorDescription = "READING ERROR";
                }
                #endregion
            }
            else
            {
                // ErrorID 300 marks a failed read of the dark logger or the dark table area.
                returnOutcome.outcome.answer.userValidation = Code_Type.NULL;
                returnOutcome.outcome.result = Result.KO;
                returnOutcome.outcome.error = new Error();
                returnOutcome.outcome.error.errorID = 300;
                returnOutcome.outcome.error.errorDescription = "READING ERROR";
                if(OpenConn == true)
                    CloseConnection();

            }         
            // Only a connection that this call opened is closed; with `OpenConn` false the caller
            // keeps ownership of it.
            if(OpenConn == true)
                CloseConnection();

            // `loggers` is assigned on every path except the connection failure return above.
            returnOutcome.loggers = tLogger;
            return returnOutcome;

        }

        #region method decodeMemoryLogger

        /// <summary>
        /// Reads `len` bytes at `AddrStart` into `Punt` through `mycomm.read_d_d`, using `len` as
        /// both the request size and the answer size. It returns the status byte of that call,
        /// which `Read_Logger` treats as success when it is 0.
        /// </summary>
        private byte read_d_d(byte[] Punt, int len, ulong AddrStart, int Num, byte Device, byte num_dev,int? attemps = 1)
        {
            ConvertiIndirizzoPeriferica(Convert.ToUInt64(AddrStart), Device, num_dev);
            uint receiveLen = Convert.ToUInt32(len);
            int size = len;
            int receivelen = len;

            // `attemps` must not be null, since `.Value` throws `InvalidOperationException` on a
            // null `int?`.
            return mycomm.read_d_d(ref Punt, size, receivelen, AddrStart, 0, 0, 0, attemps.Value);
        }

       
        
        /// <summary>
        /// Maps a device code and a device number onto a 64-bit address. It adds a per-device-type
        /// block of 0x10000000000, a base of 0x100000000, one 0x100000000 step per device number,
        /// and a flash offset for code 107.
        /// </summary>
        private static UInt64 ConvertiIndirizzoPeriferica(UInt64 AddrStart, int Device, int numDevice)
        {

            UInt64 retIndirizzo = 0;
            UInt64 OffsetHigh   = 0;
            UInt64 OffsetLow    = 0;
            UInt64 FlashOffset  = 0;
            UInt64 aeeOffset    = 0x10000000000;
            UInt64 rfOffset     = 0x100000000;
            UInt64 Offset_Off   = 0x100000000;
            UInt64 Num_SpOffset = 0x3E8000;
            int Sp_num          = -1;

            // Codes 1, 2, 3, 5, 6, 7, 8 and 11 map to the same `Sp_num`. Code 107 reuses `Sp_num`
            // 7 but adds the 0x3E8000 flash offset. Any other code leaves `Sp_num` at -1.
            switch (Device)
            {
                case 1:
                    Sp_num = 1;
                    break;

                case 2:
                    Sp_num = 2;
                    break;

                case 3:
                    Sp_num = 3;
                    break;

                case 5:
                    Sp_num = 5;
                    break;

                case 6:
                    Sp_num = 6;
                    break;

                case 7:
                    FlashOffset = 0x0;
                    Sp_num = 7;
                    break;

                case 107:
                    FlashOffset = Num_SpOffset;
                    Sp_num = 7;
                    break;

                case 8:
                    Sp_num = 8;
                    break;

                case 11:
                    Sp_num = 11;
                    break;

                default:
                    break;
            }

            if (Sp_num > 0)
            {
                // Example: Device 2, `numDevice` 1, `AddrStart` 0x100 gives 1 * 0x10000000000 +
                // 0x100000000 + 0x100000000 + 0x100 = 0x10200000100.
                OffsetHigh = (UInt64)(Sp_num - 1) * aeeOffset + rfOffset;
                // A negative `numDevice` makes `Convert.ToUInt64` throw `OverflowException`.
                OffsetLow = Convert.ToUInt64(numDevice) * Offset_Off;
                retIndirizzo = AddrStart + OffsetHigh + OffsetLow + FlashOffset;
            }
            else
            {
                // Unknown device codes, such as the 255 used by `Read_Logger`, return the address
                // unchanged.
                retIndirizzo = AddrStart;
            }
            return retIndirizzo;
        }

        #endregion

        #region Get_...Descriptions

		#region GetPartitions

		/// <summary>
		/// Reads one partition description by `index` from the `aree` table; the text length is
		/// `MAX_LENGHT_DESCRIZIONI_AREE` and the count is `MAX_NUM_PARTIZIONI`. Only the address,
		/// length, count, index and `OpenConn` reach `Get_Descrizione`.
		/// </summary>
		public BaseElement Get_Partition_Description(int index, bool OpenConn, int? attemps = 1)
		{
			string[] retString = new string[Constants.MAX_NUM_PARTIZIONI];

			uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_AREE;
			int strlen = MAX_LENGHT_DESCRIZIONI_AREE;
			int arrayElem = Constants.MAX_NUM_PARTIZIONI;
			return Get_Descrizione(tabellaIndirizzi.aree, maxlenght, strlen, arrayElem, index, OpenConn);
		}//END METHOD

		/// <summary>
		/// Reads all partition descriptions in one `Get_Descrizioni` call with the same table,
		/// length and count as the single-item version.
		/// </summary>
		public BaseElement Get_Partitions_Descriptions(bool OpenConn, int? attemps = 1)
		{
			BaseElement returnValue = new BaseElement();
			string[] retString = new string[Constants.MAX_NUM_PARTIZIONI];

			uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_AREE;
			int strlen = MAX_LENGHT_DESCRIZIONI_AREE;
			int arrayElem = Constants.MAX_NUM_PARTIZIONI;
			return Get_Descrizioni(tabellaIndirizzi.aree, maxlenght, strlen, arrayElem, OpenConn);
		}//END METHOD
		#endregion

		#region GetZones
		/// <summary>
		/// Zone descriptions use twice the zone count and twice the description length, so indices
		/// run from 0 to `MAX_NUM_ZONE * 2 - 1`.
		/// </summary>
		public BaseElement Get_Zone_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_ZONE * 2];

            uint maxlenght = (uint)(MAX_LENGHT_DESCRIZIONI_ZONE * 2);
            int strlen = MAX_LENGHT_DESCRIZIONI_ZONE * 2;
            int arrayElem = Constants.MAX_NUM_ZONE * 2;
            return Get_Descrizione(tabellaIndirizzi.zone, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads the full zone table with the doubled length and count, matching
		/// `Get_Zone_Description`.
		/// </summary>
		public BaseElement Get_Zones_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            string[] retString = new string[Constants.MAX_NUM_ZONE * 2];

            uint maxlenght = (uint)(MAX_LENGHT_DESCRIZIONI_ZONE * 2);
            int strlen = MAX_LENGHT_DESCRIZIONI_ZONE * 2;
            int arrayElem = Constants.MAX_NUM_ZONE * 2;

            return Get_Descrizioni(tabellaIndirizzi.zone, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetOutputs
		/// <summary>
		/// Reads one output description from the `out_rele` table, passing `MAX_NUM_ZONE * 2` as
		/// the element count.
		/// </summary>
		public BaseElement Get_Output_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_USCITE_FISSE]; 

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_USCITE;
            int strlen = MAX_LENGHT_DESCRIZIONI_USCITE;
            int arrayElem = Constants.MAX_NUM_ZONE * 2;

            return Get_Descrizione(tabellaIndirizzi.out_rele, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads all output descriptions, with `MAX_NUM_USCITE_FISSE` as the element count.
		/// </summary>
		public BaseElement Get_Outputs_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            string[] retString = new string[Constants.MAX_NUM_USCITE_FISSE];

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_USCITE;
            int strlen = MAX_LENGHT_DESCRIZIONI_USCITE;
            int arrayElem = Constants.MAX_NUM_USCITE_FISSE;

            return Get_Descrizioni(tabellaIndirizzi.out_rele, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetCodes
		/// <summary>
		/// Reads one user code description by index from the `codici` table.
		/// </summary>
		public BaseElement Get_Code_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_CODICI];

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_CODICI;
            int strlen = MAX_LENGHT_DESCRIZIONI_CODICI;
            int arrayElem = Constants.MAX_NUM_CODICI;

            return Get_Descrizione(tabellaIndirizzi.codici, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads the whole `codici` description table in one call.
		/// </summary>
		public BaseElement Get_Codes_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_CODICI;
            int strlen = MAX_LENGHT_DESCRIZIONI_CODICI;
            int arrayElem = Constants.MAX_NUM_CODICI;

            return Get_Descrizioni(tabellaIndirizzi.codici, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region Get_PROXIs
		/// <summary>
		/// Reads one proximity-reader description by index from the `proxi` table.
		/// </summary>
		public BaseElement Get_Proxi_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_PROXI];	

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_PROXI;
            int strlen = MAX_LENGHT_DESCRIZIONI_PROXI;
            int arrayElem = Constants.MAX_NUM_PROXI;
            return Get_Descrizione(tabellaIndirizzi.proxi, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads all `proxi` descriptions in one call.
		/// </summary>
		public BaseElement Get_Proxis_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_PROXI;
            int strlen        = MAX_LENGHT_DESCRIZIONI_PROXI;
            int arrayElem     = Constants.MAX_NUM_PROXI;
            return Get_Descrizioni(tabellaIndirizzi.proxi, maxlenght, strlen, arrayElem, OpenConn);
                    }//END METHOD
		#endregion

		#region GetKeyboard
		/// <summary>
		/// Reads one keyboard description; its index counts from the start of the `tastiere` table.
		/// </summary>
		public BaseElement Get_Keyboard_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_TASTIERE];

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int strlen     = MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int arrayElem  = Constants.MAX_NUM_TASTIERE;	
            return Get_Descrizione(tabellaIndirizzi.tastiere, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads only the first `MAX_NUM_TASTIERE` elements of the `tastiere` table.
		/// </summary>
		public BaseElement	Get_Keyboards_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int strlen = MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int arrayElem = Constants.MAX_NUM_TASTIERE;

            return Get_Descrizioni(tabellaIndirizzi.tastiere, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetSonda
		/// <summary>
		/// Probe descriptions share the `tastiere` table and follow the keyboard entries, so the
		/// index is shifted: probe 0 is read as element `MAX_NUM_TASTIERE`.
		/// </summary>
		public BaseElement Get_Sonda_Description(int index, bool OpenConn, int? attemps = 1)
        {
            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int strlen = MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int arrayElem = Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA;
            return Get_Descrizione(tabellaIndirizzi.tastiere, maxlenght, strlen, arrayElem, index + Constants.MAX_NUM_TASTIERE, OpenConn);
        }//END METHOD

        /// <summary>
        /// Reads the combined keyboard-and-probe table and returns only the probe part, in a new
        /// `BaseElement` whose only set field is `element`.
        /// </summary>
        public BaseElement Get_Sonde_Descriptions(bool OpenConn, int? attemps = 1)
        {

            BaseElement returnValue = new BaseElement();

            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int strlen        = MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int arrayElem     = Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA;

            // If the returned element is not a `string[]`, `tmpString` is null and the
            // `Array.Copy` below throws `ArgumentNullException`.
            string[] tmpString = Get_Descrizioni(tabellaIndirizzi.tastiere, maxlenght, strlen, arrayElem, OpenConn).element as string[];

            string[] retString = new string[Constants.MAX_NUM_SONDATERMICA];
            // Copies `MAX_NUM_SONDATERMICA` names starting at element 30 of the combined table.
            Array.Copy(tmpString, 30, retString, 0, (int)Constants.MAX_NUM_SONDATERMICA);
            returnValue.element = retString;

            return returnValue;
        }//END METHOD
		

        /// <summary>
        /// Returns the combined table unsplit: keyboard names first, then probe names.
        /// </summary>
        public BaseElement Get_Keyboards_Sonde_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int strlen        = MAX_LENGHT_DESCRIZIONI_TASTIERE;
            int arrayElem     = Constants.MAX_NUM_TASTIERE + Constants.MAX_NUM_SONDATERMICA;
            return Get_Descrizioni(tabellaIndirizzi.tastiere, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetExpander
		/// <summary>
		/// Reads one expander description by index from the `expander` table.
		/// </summary>
		public BaseElement Get_Expander_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_EXPANDER];

            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_EXPANDER;
            int strlen = MAX_LENGHT_DESCRIZIONI_EXPANDER;
            int arrayElem = Constants.MAX_NUM_EXPANDER;
            return Get_Descrizione(tabellaIndirizzi.expander, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads all `expander` descriptions in one call.
		/// </summary>
		public BaseElement Get_Expanders_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            
            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_EXPANDER;
            int strlen = MAX_LENGHT_DESCRIZIONI_EXPANDER;
            int arrayElem = Constants.MAX_NUM_EXPANDER;
            return Get_Descrizioni(tabellaIndirizzi.expander, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetKeys
		/// <summary>
		/// Reads one key description by index from the `chiavi` table.
		/// </summary>
		public BaseElement Get_Key_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_CHIAVI];
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_CHIAVI;
            int strlen        = MAX_LENGHT_DESCRIZIONI_CHIAVI;
            int arrayElem     = Constants.MAX_NUM_CHIAVI;
            return Get_Descrizione(tabellaIndirizzi.chiavi, maxlenght, strlen, arrayElem, index, OpenConn);       
        }//END METHOD

		/// <summary>
		/// Reads all `chiavi` descriptions in one call.
		/// </summary>
		public BaseElement Get_Keys_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            
            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_CHIAVI;
            int strlen = MAX_LENGHT_DESCRIZIONI_CHIAVI;
            int arrayElem = Constants.MAX_NUM_CHIAVI;
            return Get_Descrizioni(tabellaIndirizzi.chiavi, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetNumTel
		/// <summary>
		/// Reads one phone-number description by index from the `numtel` table.
		/// </summary>
		public BaseElement Get_NumTel_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_TELEFONO];
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_NUMTEL;
            int strlen        = MAX_LENGHT_DESCRIZIONI_NUMTEL;
            int arrayElem     = Constants.MAX_NUM_TELEFONO;
            return Get_Descrizione(tabellaIndirizzi.numtel, maxlenght, strlen, arrayElem, index, OpenConn);
        }//END METHOD

		/// <summary>
		/// Reads all `numtel` descriptions in one call.
		/// </summary>
		public BaseElement Get_NumTel_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            
            uint maxlenght = (uint)MAX_LENGHT_DESCRIZIONI_NUMTEL;
            int strlen = MAX_LENGHT_DESCRIZIONI_NUMTEL;
            int arrayElem = Constants.MAX_NUM_TELEFONO;
            return Get_Descrizioni(tabellaIndirizzi.numtel, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetScenario
		/// <summary>
		/// Reads one scenario description by index from the `scenari` table.
		/// </summary>
		public BaseElement Get_Scenario_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_SCENARI];

            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_SCENARI;
            int strlen        = MAX_LENGHT_DESCRIZIONI_SCENARI;
            int arrayElem     = Constants.MAX_NUM_SCENARI;
            return Get_Descrizione(tabellaIndirizzi.scenari, maxlenght, strlen, arrayElem, index, OpenConn);     
        }//END METHOD

		/// <summary>
		/// Reads all `scenari` descriptions in one call.
		/// </summary>
		public BaseElement Get_Scenarios_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_SCENARI;
            int strlen        = MAX_LENGHT_DESCRIZIONI_SCENARI;
            int arrayElem     = Constants.MAX_NUM_SCENARI;
            return Get_Descrizioni(tabellaIndirizzi.scenari, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD              
		#endregion

		#region GetTimers
		/// <summary>
		/// Reads one timer description by index from the `timers` table.
		/// </summary>
		public BaseElement Get_Timer_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_TIMERS];

            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_TIMERS;
            int strlen        = MAX_LENGHT_DESCRIZIONI_TIMERS;
            int arrayElem     = Constants.MAX_NUM_TIMERS;
            return Get_Descrizione(tabellaIndirizzi.timers, maxlenght, strlen, arrayElem, index, OpenConn);        
        }//END METHOD

        /// <summary>
        /// Reads all `timers` descriptions in one call.
        /// </summary>
        public BaseElement Get_Timers_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            string[] retString = new string[Constants.MAX_NUM_TIMERS];
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_TIMERS;
            int strlen        = MAX_LENGHT_DESCRIZIONI_TIMERS;
            int arrayElem     = Constants.MAX_NUM_TIMERS;
            return Get_Descrizioni(tabellaIndirizzi.timers, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD      
		#endregion

		#region GetSirene
		/// <summary>
		/// Reads one siren description by index from the `sirene` table.
		/// </summary>
		public BaseElement Get_Sirene_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_SIRENE];
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_SIRENE;
            int strlen        = MAX_LENGHT_DESCRIZIONI_SIRENE;
            int arrayElem     = Constants.MAX_NUM_SIRENE;
            return Get_Descrizione(tabellaIndirizzi.sirene, maxlenght, strlen, arrayElem, index, OpenConn);        
        }//END METHOD

		/// <summary>
		/// Reads all `sirene` descriptions in one call.
		/// </summary>
		public BaseElement Get_Sirenes_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_SIRENE;
            int strlen        = MAX_LENGHT_DESCRIZIONI_SIRENE;
            int arrayElem     = Constants.MAX_NUM_SIRENE;

            return Get_Descrizioni(tabellaIndirizzi.sirene, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetPatterns
		/// <summary>
		/// Reads one pattern entry from the `patterns` table, using the siren description length
		/// and `MAX_NUM_DATI_PATTERN` as the count.
		/// </summary>
		public BaseElement Get_Pattern_Description(int index, bool OpenConn, int? attemps = 1)
        {
            string[] retString = new string[Constants.MAX_NUM_DATI_PATTERN];
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_SIRENE;
            int strlen        = MAX_LENGHT_DESCRIZIONI_SIRENE;
            int arrayElem     = Constants.MAX_NUM_DATI_PATTERN;
            return Get_Descrizione(tabellaIndirizzi.patterns, maxlenght, strlen, arrayElem, index, OpenConn);        
        }//END METHOD

        /// <summary>
        /// Reads all pattern entries with the same length and count as the single-item version.
        /// </summary>
        public BaseElement Get_Patterns_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_SIRENE;
            int strlen        = MAX_LENGHT_DESCRIZIONI_SIRENE;
            int arrayElem     = Constants.MAX_NUM_DATI_PATTERN;
            return Get_Descrizioni(tabellaIndirizzi.patterns, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD             
		#endregion

		#region GetEvProg
		/// <summary>
		/// Reads all programmable event descriptions from the `ev_prog` table, with
		/// `MAX_NUM_PROGRAMMABILE` as the count.
		/// </summary>
		public BaseElement Get_EvProg_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();
            uint maxlenght    = (uint)MAX_LENGHT_DESCRIZIONI_EVPROG;
            int strlen        = MAX_LENGHT_DESCRIZIONI_EVPROG;
            int arrayElem     = Constants.MAX_NUM_PROGRAMMABILE;
            return Get_Descrizioni(tabellaIndirizzi.ev_prog, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion

		#region GetEvents
		/// <summary>
		/// Reads the event texts from the `men_ev_allarme_z_1` table, with the literal 2000 as both
		/// length arguments and 114 as the element count.
		/// </summary>
		public BaseElement Get_Events_Descriptions(bool OpenConn, int? attemps = 1)
        {
            BaseElement returnValue = new BaseElement();

            uint maxlenght = (uint)2000;
            int strlen = 2000;
            int arrayElem = 114;
            return Get_Descrizioni(tabellaIndirizzi.men_ev_allarme_z_1, maxlenght, strlen, arrayElem, OpenConn);
        }//END METHOD
		#endregion
		#endregion
	}//End class method
}
