/*
 * Turns the panel's event log into readable rows. Read_Logger optionally opens the connection and
 * asks the panel for the log's memory layout with commands 0x1F and 0x12. It then reads the data
 * block, the element table and the rule table, loads the description tables into fields such as
 * _zone and _eventi, and passes each rule row to DecodificaElementoLogger to fill a t_logger
 * array. interpretazione_logger works on one raw record: it picks a filter entry through
 * get_event_type and fills up to twenty typed (tipo, indice) slots. RiempiRigaLoggerDaRetString
 * reads such slots back from a Base64 packet and looks each one up in the description fields, so
 * those fields must be loaded first, as Read_Logger does.
 */
using System;

namespace TelleVia
{
	public partial class TalmenexPrime
	{
		/// <summary>
		/// Returns 0 without touching strings when the record is filtered out by area; otherwise it
		/// returns 1 after filling slots by position: 0 activation (tipo 20), 1 event type (tipo
		/// 21), 2 agent, 3 location, 4 area, 5 time (tipo 23), 6 event number (tipo 24) and 7 code
		/// or key. strings needs at least 20 entries.
		/// </summary>
		private byte interpretazione_logger(t_logger_original loc_logger, uint mask, t_filter_logger[] ptr_filter_logger, out_logger_t[] strings, ushort[] max_ev_values)
		{
			byte d_index;
			byte event_type;
			byte b;
			ushort loc_aux;
			ushort bitagente;

			t_filter_logger tFilterLogger;
			tFilterLogger = new t_filter_logger();
			// A zero area mask on the record means it is never filtered. For example, a record
			// mask of 0x04 against a mask of 0x03 shares no bit, so the method returns 0.
			if ((loc_logger.mask_aree_log.mask != 0) && ((mask & loc_logger.mask_aree_log.mask) == 0))
			{
				return 0;
			}

			// Only tipo is reset, and indice keeps whatever the caller's array held. A slot
			// therefore counts as empty only through tipo 0xFFFF.
			loc_aux = 0;
			while (loc_aux < 20)
			{
				strings[loc_aux].tipo = 0xFFFF;
				loc_aux++;
			}

			// The filter entry chosen here drives every later choice, through its agente,
			// locazione, str_prg and eccezioni fields.
			event_type = get_event_type(loc_logger.event_number, max_ev_values, ptr_filter_logger);
			tFilterLogger = ptr_filter_logger[event_type];

			// Builds the agent number from the record's data, with agente_2 placed from bit 9
			// upward. For example, agente 5 with agente_2 1 gives 5 | 512 = 517.
			bitagente = (ushort)(loc_logger.data.agente | (loc_logger.mask_aree_log.agente_2 << 9));

			strings[0].indice = 0;
			strings[0].tipo = 20;
			if (loc_logger.data.activation == 0x00)
			{
				strings[0].indice = 1;
			}

			// Slot 1 stores the index of the filter entry, which also serves as the event type.
			strings[1].indice = event_type;
			strings[1].tipo = 21;

			// When the filter's agente is zero, this step leaves slots 2 and 4 empty, although the
			// location step below can still set slot 2.
			if (tFilterLogger.agente != 0)
			{
				// If the '3' is the last of the eccezioni field
				// Get the Agent from the bitagente from the struct
				if (tFilterLogger.eccezioni == 3)
				{
					// The agent is relative to the bit agente in the data structure
					// Even with str_prg equals to '2'
					strings[2].tipo = 22;
					// Exception 3 stores a one-based agent index, so bitagente 0 becomes 1.
					strings[2].indice = (ushort)(bitagente + 1);
				}
				else
				{
					// The filter's agente is one-based and is turned into the tipo used for slot
					// 2.
					d_index = (byte)(tFilterLogger.agente - 1);
					// With str_prg 2, the record's area goes to slot 4 as a partition (tipo 1),
					// and the agent is handled by the location step instead.
					if (tFilterLogger.str_prg == 2)
					{
						strings[4].tipo = 1;
						strings[4].indice = loc_logger.data.area;
					}
					else
					{
						// Exception 7 shifts the tipo by 16, so filter agente 3 gives tipo 18.
						if (tFilterLogger.eccezioni == 7)
							d_index += 16;
						strings[2].tipo = d_index;
						strings[2].indice = bitagente;
					}
				}
			}
			// With str_prg 2, the location step uses the filter's agente and the record's
			// bitagente in place of the filter's locazione and the record's locazione.
			b = tFilterLogger.str_prg == 2 ? tFilterLogger.agente : tFilterLogger.locazione;
			loc_aux = tFilterLogger.str_prg == 2 ? bitagente : loc_logger.locazione;
			switch (b)
			{
				// A selector of 0 or 15 sets no location slot.
				case 0:
				case 15:
					break;

				default:
					// A location value of 511 also leaves slot 3 empty.
					if (loc_aux != 511)
					{
						// The selector is one-based like agente, so slot 3 gets tipo b - 1. Its
						// indice is not set in this step for exceptions 1 and 4, nor for
						// exceptions 5 and 6 when the location is 255.
						strings[3].tipo = (ushort)(b - 1);

						if (tFilterLogger.eccezioni == 1)
						{
							// Exception 1 classifies locazione by consecutive ranges built from
							// max_ev_values[9], [10] and [6]. With 64, 16 and 8, locazione 70
							// falls in 64..79 and gives tipo 3. The range tests come first, so 254
							// and 255 are reached only when they lie past the summed ranges. Any
							// other value past the ranges keeps the slot 2 tipo set by the agent
							// step.
							if (loc_logger.locazione < max_ev_values[9]) //ZONE
								strings[2].tipo = 2;
							else if (loc_logger.locazione < (max_ev_values[9] + max_ev_values[10])) //EVENTI
								strings[2].tipo = 3;
							else if (loc_logger.locazione < (max_ev_values[9] + max_ev_values[10] + max_ev_values[6])) //TASTIERE
								strings[2].tipo = 5;
							else if (loc_logger.locazione == 255) //SISTEMA
								strings[2].tipo = 0;
							else if (loc_logger.locazione == 254) // TRASMETTITORE
							{
								strings[2].tipo = 2;
								strings[3].tipo = 25;
							}
							// Within exception 1, slot 2 takes bitagente whatever type was chosen
							// above. A bitagente of 255 clears the slot.
							strings[2].indice = bitagente;
							if (bitagente == 255) //SISTEMA
								strings[2].tipo = 0xffff;

						}
						else if (tFilterLogger.eccezioni == 2)
						{
							// tmp becomes the index within its own table. With max_ev_values[9] at
							// 64, locazione 70 gives tipo 9 and indice 6, while locazione 10 gives
							// tipo 8 and indice 10. A value past both ranges keeps tipo b - 1 and
							// the raw locazione.
							ushort tmp = loc_logger.locazione;
							if (loc_logger.locazione < max_ev_values[9]) //ZONE
								strings[3].tipo = 8; //CODICI
							else if (loc_logger.locazione < (max_ev_values[9] + max_ev_values[10]))
							{ //EVENTI
								strings[3].tipo = 9; //CHIAVI
								tmp -= (max_ev_values[9]);
							}
							strings[3].indice = tmp;
							// Location 255 overrides only the tipo, setting it to 25; the indice
							// computed above stays.
							if (loc_logger.locazione == 255) //SISTEMA
								strings[3].tipo = 25;
						}
						else if (tFilterLogger.eccezioni == 4)
						{
							strings[2].tipo = 0xffff;
						}
						else if ((tFilterLogger.eccezioni == 5) && (loc_logger.locazione == 255))
						{
							strings[3].tipo = 25;
						}
						else if ((tFilterLogger.eccezioni == 6) && (loc_logger.locazione == 255))
						{
							strings[2].tipo = 0xffff;
						}
						else
						{
							strings[3].indice = loc_logger.locazione;
						}
					}
					break;
			}
			// Time and event number are written for every record that passes the area filter, even
			// when the location step was skipped.
			strings[5].tipo = 23;
			strings[5].indice = loc_logger.event_time;

			strings[6].tipo = 24;
			strings[6].indice = loc_logger.event_number;

			// Exception 1 also fills slot 7. A locazione below max_ev_values[9] stays a tipo 8
			// index, while anything at or above it is rebased as tipo 9 (70 with 64 gives 6).
			// Location 255 empties the slot regardless of the range.
			if (tFilterLogger.eccezioni == 1)
			{
				strings[7].tipo = 8;
				strings[7].indice = loc_logger.locazione;
				if (loc_logger.locazione >= max_ev_values[9])
				{
					strings[7].tipo = 9;
					strings[7].indice = (ushort)(loc_logger.locazione - max_ev_values[9]);
				}
				if (loc_logger.locazione == 255)
					strings[7].tipo = 0xffff;
			}

			// Empties any slot whose indice is at or above the Constants limit for its tipo.
			// Afterward, every remaining tipo 0 to 15 slot has an indice below its limit. Tipos 20
			// to 25 and 0xFFFF pass unchecked.
			loc_aux = 0;
			while (loc_aux < 20)
			{
				if ((strings[loc_aux].tipo == 0) && (strings[loc_aux].indice >= Constants.MAX_NUM_ZONE))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 1) && (strings[loc_aux].indice >= Constants.MAX_NUM_PARTIZIONI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 2) && (strings[loc_aux].indice >= Constants.MAX_NUM_CODICI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 3) && (strings[loc_aux].indice >= Constants.MAX_NUM_CHIAVI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 4) && (strings[loc_aux].indice >= Constants.MAX_NUM_TELEFONO))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 5) && (strings[loc_aux].indice >= Constants.MAX_NUM_TIMERS))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 6) && (strings[loc_aux].indice >= Constants.MESS_SUPERTASTI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 7) && (strings[loc_aux].indice >= Constants.MAX_NUM_EXPANDER))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 8) && (strings[loc_aux].indice >= Constants.MAX_NUM_TASTIERE))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 9) && (strings[loc_aux].indice >= Constants.MAX_NUM_PROXI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 10) && (strings[loc_aux].indice >= Constants.MAX_NUM_SIRENE))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 11) && (strings[loc_aux].indice >= Constants.MAX_NUM_TERMINALI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 12) && (strings[loc_aux].indice >= Constants.MAX_NUM_SCENARI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 13) && (strings[loc_aux].indice >= Constants.MAX_NUM_PROGRAMMABILE_EVENTI))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 14) && (strings[loc_aux].indice >= Constants.N_EVENTI_PANICO))
					strings[loc_aux].tipo = 0xFFFF;
				if ((strings[loc_aux].tipo == 15) && (strings[loc_aux].indice >= Constants.N_EV_PERIODICI))
					strings[loc_aux].tipo = 0xFFFF;
				loc_aux++;
			}
			return 1;
		}

		/// <summary>
		/// Returns the first n for which ptr_filter_logger[n].num &lt;= event &lt;
		/// ptr_filter_logger[n + 1].num, so the array needs max_ev_values[36] + 1 entries. With
		/// nums 0, 10 and 25, event 12 gives type 1. If no range matches, the result is
		/// max_ev_values[36].
		/// </summary>
		internal byte get_event_type(ushort _event, ushort[] max_ev_values, t_filter_logger[] ptr_filter_logger)
		{
			byte ev_type = 0;

			for (ev_type = 0; ev_type < max_ev_values[36]; ev_type++)
			{
				if ((_event >= ptr_filter_logger[ev_type].num) && (_event < ptr_filter_logger[ev_type + 1].num))
					break;
			}

			return ev_type;
		}

		/// <summary>
		/// Decodes a Base64 packet of NRetStr_Logger records, each NByteRetStr_Logger bytes long
		/// (at least 6), into the fields of Elementologger. Each record starts with tipo as a
		/// little-endian 16-bit value, followed by indice as a little-endian 32-bit value. For
		/// example, bytes 05 00 03 01 00 00 give tipo 5 and indice 259.
		/// </summary>
		private void RiempiRigaLoggerDaRetString(string retStrings, ref t_logger Elementologger)
		{
			var outLogger = new out_logger_t[NRetStr_Logger];

			byte[] dataRetStrings;
			dataRetStrings = Convert.FromBase64String(retStrings);

			for (int i = 0; i < NRetStr_Logger; i++)
			{
				out_logger_t k;

				k = default(out_logger_t);
				k.tipo = (ushort)(dataRetStrings[i * NByteRetStr_Logger] + (dataRetStrings[i * NByteRetStr_Logger + 1] << 8));
				k.indice = (uint)(dataRetStrings[i * NByteRetStr_Logger + 2] + (dataRetStrings[i * NByteRetStr_Logger + 3] << 8) + (dataRetStrings[i * NByteRetStr_Logger + 4] << 16)
												+ (dataRetStrings[i * NByteRetStr_Logger + 5] << 24));

				outLogger[i] = k;
			}

			// Records are applied in order, so when two valid records share a tipo, the later one
			// wins. A tipo that matches no case leaves the fields unchanged.
			for (int i = 0; i < outLogger.Length; i++)
			{
				// Set to 0 on every pass, which differs from the 0xFF that Read_Logger gives to
				// rows it has not decoded.
				Elementologger.logger_Type = 0;

				try
				{
					// Each lookup has its own try block, so an exception blanks only that one
					// description and later lookups still run.
					if ((outLogger[i].indice < _zone.Length) && (outLogger[i].tipo == 0)) //TYPE_ZONE
						Elementologger.LOG_DESCR_ZONE = _zone[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_ZONE = "";
				}
				try
				{
					if (outLogger[i].indice < _aree.Length && (outLogger[i].tipo == 1)) //TYPE_PARTITION
					{
						Elementologger.LOG_DESCR_PARTITION = _aree[outLogger[i].indice];
					}
				}
				catch
				{
					Elementologger.LOG_DESCR_PARTITION = "";
				}
				try
				{
					if (outLogger[i].indice < _codici.Length && (outLogger[i].tipo == 2)) //TYPE_CODE
						Elementologger.LOG_DESCR_CODE = _codici[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_CODE = "";
				}
				try
				{
					if (outLogger[i].indice < _chiavi.Length && (outLogger[i].tipo == 3)) //TYPE_KEY
						Elementologger.LOG_DESCR_KEY = _chiavi[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_KEY = "";
				}
				try
				{
					if (outLogger[i].indice < _telefono.Length && (outLogger[i].tipo == 4)) //TYPE_TEL
						Elementologger.LOG_DESCR_TEL = _telefono[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_TEL = "";
				}
				try
				{
					if (outLogger[i].indice < _timers.Length && (outLogger[i].tipo == 5)) //TYPE_TIME_T
						Elementologger.LOG_DESCR_TIME_T = _timers[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_TIME_T = "";
				}
				try
				{
					if (outLogger[i].indice < _superkeys.Length && (outLogger[i].tipo == 6))
						Elementologger.LOG_DESCR_SUPT = _superkeys[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_SUPT = "";
				}
				try
				{
					if (outLogger[i].indice < _expander.Length && (outLogger[i].tipo == 7)) //TYPE_EXP
						Elementologger.LOG_DESCR_EXP = _expander[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_EXP = "";
				}
				try
				{
					if (outLogger[i].indice < _tastiere.Length && (outLogger[i].tipo == 8)) //TYPE_KEYB
						Elementologger.LOG_DESCR_KEYB = _tastiere[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_KEYB = "";
				}
				try
				{
					if (outLogger[i].indice < _proxi.Length && (outLogger[i].tipo == 9)) //TYPE_PROX
						Elementologger.LOG_DESCR_PROX = _proxi[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_PROX = "";
				}
				try
				{
					if (outLogger[i].indice < _sirene.Length && (outLogger[i].tipo == 10)) //TYPE_SIRE
						Elementologger.LOG_DESCR_SIRE = _sirene[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_SIRE = "";
				}
				try
				{
					if (outLogger[i].indice < _zone.Length && (outLogger[i].tipo == 11))
						Elementologger.LOG_DESCR_TERM = _zone[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_TERM = "";
				}
				try
				{
					if (outLogger[i].indice < _modins.Length && (outLogger[i].tipo == 12)) //TYPE_SCEN
						Elementologger.LOG_DESCR_SCEN = _modins[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_SCEN = "";
				}
				try
				{
					// Tipos 13 to 15 have no length test. An index past the table throws, and the
					// catch sets the description to an empty string.
					if (outLogger[i].tipo == 13) // programmable event
						Elementologger.LOG_DESCR_EVEP = _eventiprogrammabili[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_EVEP = "";
				}
				try
				{
					if (outLogger[i].tipo == 14) //TYPE_PANIC 
						Elementologger.LOG_DESCR_PANI = _eventipanico[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_PANI = "";
				}
				try
				{
					if (outLogger[i].tipo == 15) //TYPE_PERIODIC_EVENT //periodic events
						Elementologger.LOG_DESCR_PERT = _eventiperiodici[outLogger[i].indice];
				}
				catch
				{
					Elementologger.LOG_DESCR_PERT = "";
				}


				// These four cases are outside any try block. An event-type index outside _eventi,
				// or an activation indice above 255 passed to Convert.ToByte, throws out of this
				// method.
				if (outLogger[i].tipo == 23)
				{
					Elementologger.event_Time = outLogger[i].indice;
					Elementologger.event_TimeDate = SecondsToDateTime(1, Elementologger.event_Time);
				}
				if (outLogger[i].tipo == 21)
				{
					Elementologger.eventType = outLogger[i].indice;
					Elementologger.eventTypeDescr = _eventi[outLogger[i].indice];
				}
				if (outLogger[i].tipo == 24)
					Elementologger.numEvent = outLogger[i].indice;
				if (outLogger[i].tipo == 20)
					Elementologger.att_Rip = Convert.ToByte(outLogger[i].indice);
			}
		}

		/// <summary>
		/// Reads the whole event log from the panel. attemps defaults to 1 and is passed to both
		/// read_d_d_command calls. When OpenConn is true, the method opens the connection itself,
		/// and a failed open returns at once with errorID 100 and no loggers.
		/// </summary>
		public Logger Read_Logger(bool OpenConn, int? attemps = null)
		{
			if (attemps == null)
				attemps = 1;
			Logger outLogger = new Logger();
			byte r = 0xFF;
			byte rRules;
			byte[] rs485Data = new byte[50];
			byte[] panelDataSint = new byte[24];
			byte[] panelDataParam = new byte[100];
			byte[] panelDatarule = new byte[16];
			uint rule_elemaddr = 0;
			uint rule_elemsize = 0;
			uint elem_table_addr = 0;
			uint elem_table_size = 0;
			ushort rule_header_columns = 0;
			ushort rule_header_rows = 0;
			ushort rule_header_elem_size = 0;
			uint rule_elem_table_addr = 0;
			uint elem_table_rows = 0;

			outLogger.outcome = new Outcome();

			if (OpenConn)
			{
				outLogger.outcome = OpenConnection();
				if (outLogger.outcome.result == Result.KO)
				{
					outLogger.outcome.result = Result.KO;
					outLogger.outcome.error.errorID = 100;
					return outLogger;
				}
			}

			byte[] ElemTable;
			byte[] DatiLogger;
			byte[] tabelLogger;
			byte[,] LoggerRules;
			int readSize_;
			int answSize_;

			int i = 0;
			int ind = 0;
			// Firmware strings containing "3." or "4." use the StructProgr_3 layouts, and all
			// others use StructProgr_1_2. The query and answer sizes therefore follow the panel's
			// firmware.
			if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
			{
				readSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.get_logger_rules_query_t));
				answSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.get_logger_rules_answer_t));
			}
			else
			{
				readSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_1_2.get_logger_rules_query_t));
				answSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_1_2.get_logger_rules_answer_t));
			}
			// Command 0x1F returns the log's memory layout. The 24 bytes from offset 4 hold four
			// little-endian 32-bit values: data block address, data block size, element table
			// address and element table size. The last 8 of those bytes are not used.
			mycomm.read_d_d_command(ref rs485Data, readSize_, answSize_, 0x1F, 0, 0, 0, (int)attemps);

			Array.Copy(rs485Data, 4, panelDataSint, 0, 24);
			rule_elemaddr = (uint)(panelDataSint[0] + (panelDataSint[1] << 8) + (panelDataSint[2] << 16) + (panelDataSint[3] << 24));
			rule_elemsize = (uint)(panelDataSint[4] + (panelDataSint[5] << 8) + (panelDataSint[6] << 16) + (panelDataSint[7] << 24));
			elem_table_addr = (uint)(panelDataSint[8] + (panelDataSint[9] << 8) + (panelDataSint[10] << 16) + (panelDataSint[11] << 24));
			elem_table_size = (uint)(panelDataSint[12] + (panelDataSint[13] << 8) + (panelDataSint[14] << 16) + (panelDataSint[15] << 24));
			if (this.PanelFW.Contains("3.") || this.PanelFW.Contains("4."))
			{
				readSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.leggi_logger_query_t));
				answSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_3.leggi_logger_answer_t));
			}
			else
			{
				readSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_1_2.leggi_logger_query_t));
				answSize_ = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StructProgr_1_2.leggi_logger_answer_t));
			}
			// Command 0x12 returns the log header after COMMAND_SIZE bytes. It holds columns, rows
			// and element size as 16-bit values, then the rule table address and the row count as
			// 32-bit values, all little-endian. The last two of the 16 bytes are not used.
			mycomm.read_d_d_command(ref panelDataParam, readSize_, answSize_, 0x12, 0, 0, 0, (int)attemps);
			Array.Copy(panelDataParam, mycomm.COMMAND_SIZE, panelDatarule, 0, 16);
			rule_header_columns = (ushort)(panelDatarule[0] + (panelDatarule[1] << 8));
			rule_header_rows = (ushort)(panelDatarule[2] + (panelDatarule[3] << 8));
			rule_header_elem_size = (ushort)(panelDatarule[4] + (panelDatarule[5] << 8));
			rule_elem_table_addr = (uint)(panelDatarule[6] + (panelDatarule[7] << 8) + (panelDatarule[8] << 16) + (panelDatarule[9] << 24));
			elem_table_rows = (uint)(panelDatarule[10] + (panelDatarule[11] << 8) + (panelDatarule[12] << 16) + (panelDatarule[13] << 24));

			// Every buffer is sized from the panel's answers. elencoLogger is returned even on
			// failure; after a failed first read it holds only default entries.
			ElemTable = new byte[elem_table_size];
			DatiLogger = new byte[rule_elemsize];
			t_logger[] elencoLogger = new t_logger[elem_table_rows];

			rRules = read_d_d(DatiLogger, System.Convert.ToInt32(rule_elemsize), rule_elemaddr, System.Convert.ToInt32(rule_elemsize), 255, 0, null);

			r = read_d_d(ElemTable, System.Convert.ToInt32(elem_table_size), elem_table_addr, System.Convert.ToInt32(elem_table_size), 255, 0, null);
			// Descriptions are loaded only when both reads return 0. Any other result leads to
			// errorID 300.
			if ((rRules == 0) && (r == 0))
			{
				// RiempiRigaLoggerDaRetString looks up its descriptions in these fields by tipo
				// and indice.
				_zone = (string[])this.Get_Zones_Descriptions(false).element;
				_aree = (string[])this.Get_Partitions_Descriptions(false).element;
				_codici = (string[])this.Get_Codes_Descriptions(false).element;
				_chiavi = (string[])this.Get_Keys_Descriptions(false).element;
				_telefono = (string[])this.Get_NumTel_Descriptions(false).element;
				_proxi = (string[])this.Get_Proxis_Descriptions(false).element;
				_expander = (string[])this.Get_Expanders_Descriptions(false).element;
				_tastiere = (string[])this.Get_Keyboards_Descriptions(false).element;
				_modins = (string[])this.Get_Scenarios_Descriptions(false).element;
				_sirene = (string[])this.Get_Sirenes_Descriptions(false).element;
				_timers = (string[])this.Get_Timers_Descriptions(false).element;
				_eventiprogrammabili = (string[])this.Get_EvProg_Descriptions(false).element;
				_eventi = (string[])this.Get_Events_Descriptions(false).element;

				// Superkeys
				_superkeys = new string[3];
				// Superkeys, panic events and periodic events use fixed labels instead of panel
				// data. Their array lengths of 3, 15 and 4 bound the indexes that lookups can
				// resolve.
				_superkeys[0] = "EMERGENCY 1";
				_superkeys[1] = "EMERGENCY 2";
				_superkeys[2] = "EMERGENCY 3";

				// Panic events
				_eventipanico = new string[15];
				_eventipanico[0] = "PANIC 1";
				_eventipanico[1] = "PANIC 2";
				_eventipanico[2] = "PANIC 3";
				_eventipanico[3] = "PANIC 4";
				_eventipanico[4] = "PANIC 5";
				_eventipanico[5] = "PANIC 6";
				_eventipanico[6] = "PANIC 7";
				_eventipanico[7] = "PANIC 8";
				_eventipanico[8] = "PANIC 9";
				_eventipanico[9] = "PANIC 10";
				_eventipanico[10] = "PANIC 11";
				_eventipanico[11] = "PANIC 12";
				_eventipanico[12] = "PANIC 13";
				_eventipanico[13] = "PANIC 14";
				_eventipanico[14] = "PANIC 15";
				// Periodic events
				_eventiperiodici = new string[4];
				_eventiperiodici[0] = "PERIODIC 1";
				_eventiperiodici[1] = "PERIODIC 2";
				_eventiperiodici[2] = "PERIODIC 3";
				_eventiperiodici[3] = "PERIODIC 4";

				int readSize;
				// The rule table holds elem_table_rows rows of rule_header_elem_size bytes each.
				// For example, 200 rows of 8 bytes make a 1600-byte read.
				readSize = rule_header_elem_size * System.Convert.ToInt32(elem_table_rows);
				tabelLogger = new byte[readSize];
				r = read_d_d(tabelLogger, readSize, rule_elem_table_addr, readSize, 255, 0, null);
				if (r == 0)
				{
					for (i = 0; i < elem_table_rows; i++)// Inizializzo a vuoto tutte le righe del logger
					{
						var LoggerRX = new t_logger();
						LoggerRX.event_Time = 0;
						// Every row starts blank with logger_Type 0xFF, and rows that no decoding
						// reaches keep this value.
						LoggerRX.logger_Type = 0xFF;
						LoggerRX.eventType = 0;
						LoggerRX.numEvent = 0;
						LoggerRX.att_Rip = 0;
						LoggerRX.retStringRec = "";
						LoggerRX.LOG_DESCR_ZONE = "";
						LoggerRX.LOG_DESCR_PARTITION = "";
						LoggerRX.LOG_DESCR_CODE = "";
						LoggerRX.LOG_DESCR_KEY = "";
						LoggerRX.LOG_DESCR_TEL = "";
						LoggerRX.LOG_DESCR_TIME_T = "";
						LoggerRX.LOG_DESCR_SUPT = "";
						LoggerRX.LOG_DESCR_EXP = "";
						LoggerRX.LOG_DESCR_KEYB = "";
						LoggerRX.LOG_DESCR_PROX = "";
						LoggerRX.LOG_DESCR_SIRE = "";
						LoggerRX.LOG_DESCR_TERM = "";
						LoggerRX.LOG_DESCR_SCEN = "";
						LoggerRX.LOG_DESCR_EVEP = "";
						LoggerRX.LOG_DESCR_PANI = "";
						LoggerRX.LOG_DESCR_PERT = "";
						elencoLogger[i] = LoggerRX;
					}

					// Reshapes the flat table into one row per log entry, so
					// DecodificaElementoLogger can address it by row and column.
					LoggerRules = new byte[elem_table_rows, rule_header_elem_size];
					for (int rowCount = 0; (rowCount < elem_table_rows); rowCount++)
					{
						for (int colCount = 0; (colCount < rule_header_elem_size); colCount++)
						{
							LoggerRules[rowCount, colCount] = tabelLogger[rowCount * rule_header_elem_size + colCount];
						}
					}

					// A non-zero rule_header_rows makes rule_header_columns a rotation point: rows
					// from it to the end come first, followed by the rows before it. With 100
					// rows, Constants.MAX_NUM_LOGGER at 100 and columns at 30, rows 30..99 go to
					// 0..69 and rows 0..29 go to 70..99. The two loops' targets line up only when
					// elem_table_rows equals Constants.MAX_NUM_LOGGER.
					if (rule_header_rows > 0)
					{
						for (ind = rule_header_columns; ind < elem_table_rows; ind++)
						{
							i = ind - rule_header_columns;
							DecodificaElementoLogger(ind, LoggerRules, DatiLogger, ElemTable, rule_header_elem_size, ref elencoLogger[i]);
						}
						for (ind = 0; ind < rule_header_columns; ind++)
						{
							i = Constants.MAX_NUM_LOGGER - rule_header_columns + ind;
							DecodificaElementoLogger(ind, LoggerRules, DatiLogger, ElemTable, rule_header_elem_size, ref elencoLogger[i]);
						}
					}
					else
					{
						// Otherwise only the first rule_header_columns rows are decoded, each in
						// its own position, and the remaining rows stay blank.
						for (ind = 0; ind < rule_header_columns; ind++)
						{
							DecodificaElementoLogger(ind, LoggerRules, DatiLogger, ElemTable, rule_header_elem_size, ref elencoLogger[ind]);
						}
					}
					outLogger.outcome.result = Result.OK;
				}
				else
				{
					// A failed rule-table read reports READ_ERROR. The rows were already
					// initialized, so loggers holds only blank entries.
					outLogger.outcome.answer.userValidation = Code_Type.NULL;
					outLogger.outcome.result = Result.KO;
					outLogger.outcome.error = new Error();
					outLogger.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					outLogger.outcome.error.errorDescription = "READING ERROR";
				}
			}
			else
			{
				outLogger.outcome.answer.userValidation = Code_Type.NULL;
				outLogger.outcome.result = Result.KO;
				outLogger.outcome.error = new Error();
				outLogger.outcome.error.errorID = 300;
				outLogger.outcome.error.errorDescription = "READING ERROR";
				if (OpenConn)
					CloseConnection();
			}

			if (OpenConn)
				CloseConnection();

			// loggers is assigned on every path that gets past the connection step, whether the
			// result is OK or KO.
			outLogger.loggers = elencoLogger;
			return outLogger;
		}
	}

}
