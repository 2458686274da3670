/*
 * Sends arming, scenario, zone-to-partition, keypad-partition and not-ready-zone requests to the
 * panel through mycomm.read_d_d_command, then decodes the raw answer bytes into result objects.
 * Each public method fills a byte buffer with the query, opens the connection itself when OpenConn
 * is true, takes the query and answer lengths from the marshalled struct sizes of the firmware
 * family (PanelFW containing "3." or "4." versus the StructProgr_1_2 layouts), sends, and copies
 * the answer from past mycomm.COMMAND_SIZE into a second buffer. When OpenConn is false the caller
 * must already hold an open connection. The public methods report every failure through outcome
 * instead of throwing. The private zone decoders rethrow into the public method's catch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace TelleVia
{
	public partial class TalmenexPrime
	{
		// Arm/Disarm the system in Scenario mode: if OpenConn is true, the connection is closed before returning
		public BaseElement Arm_Scenario(string Code, int scenario, bool force, bool OpenConn, Int32? attemps = null)
		{
			// A null attempts value becomes 1. It is passed as the last argument of
			// read_d_d_command.
			if (!attemps.HasValue) attemps = 1;
			BaseElement Res = new BaseElement();
			try
			{
				// The one buffer carries both the query and the answer: it goes by ref to
				// read_d_d_command, and the answer is then read from offset mycomm.COMMAND_SIZE.
				byte[] TempBuff = new byte[4000];

				// The code goes into bytes 2..7 as one digit value per byte (the char minus '0',
				// so '7' becomes 7), and unused positions are padded with 255. Example: "1234"
				// gives 1,2,3,4,255,255. Only the first six characters are used.
				char[] ControlNumberAsArray = Code.ToString().ToCharArray();
				for (int i = 2; i < 8; i++)
				{
					if (i >= ControlNumberAsArray.Length + 2)
						TempBuff[i] = 255;
					else
						TempBuff[i] = (byte)(ControlNumberAsArray[i - 2] - 48);
				}

				// The outcome exists before the optional connection step, so later fields can be
				// set when OpenConn is false. When OpenConn is true it is replaced by
				// OpenConnection's outcome.
				Res.outcome = new Outcome();
				if (OpenConn)
				{
					Res.outcome = OpenConnection();
					// On a failed connection the method returns CONNECTION_FAILED without sending
					// anything.
					if (Res.outcome.result == Result.KO)
					{
						Res.outcome.result = Result.KO;
						Res.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
						Res.outcome.error = Res.outcome.error;
						return Res;
					}
				}


				// Byte 0 is the scenario and byte 1 is the force flag as 1 or 0. A scenario
				// outside 0..255 makes Convert.ToByte throw, and the catch reports that as
				// EXCEPTION.
				TempBuff[0] = Convert.ToByte(scenario);
				TempBuff[1] = Convert.ToByte(force);

				int retVal = 0;
				int lenghtQuery = 0;
				int lengthRisp = 0;
				// Contains matches anywhere in the firmware string, so any version text containing
				// "3." or "4." selects the StructProgr_3 sizes. Everything else uses the
				// StructProgr_1_2 sizes.
				if (PanelFW.Contains("3.")|| PanelFW.Contains("4."))
                {
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_3.arm_scenario_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_3.arm_scenario_answer_t));
                } else
                {
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_1_2.arm_scenario_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_1_2.arm_scenario_answer_t));
				}


				// The command code also comes from a different enum per firmware family: the newer
				// one uses TalmenexPrimeCommands and the older one
				// StructProgr_1_2.TalmenexPrimeCommands.
				if (PanelFW.Contains("3.")|| PanelFW.Contains("4.")) retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp, (ulong)TalmenexPrimeCommands.INS_COMANDO_ARM_SCENARIO, 0, 0, 0, (Int32)attemps);
				else retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp, (ulong)StructProgr_1_2.TalmenexPrimeCommands.INS_COMANDO_ARM_SCENARIO, 0, 0, 0, (Int32)attemps);

				// The connection is closed before decoding, because the decoding below only
				// touches local buffers.
				if (OpenConn) CloseConnection();


				byte[] bBuffRisp = new byte[4000];

				// Only lengthRisp answer bytes are copied. The rest of the 4000-byte buffer stays
				// zero.
				Array.Copy(TempBuff, mycomm.COMMAND_SIZE, bBuffRisp, 0, lengthRisp);
				Res.outcome.answer = GetAnswer(bBuffRisp);
				// Answer byte 0 is checked for a wrong code or timeout before retVal, so a
				// rejected code is reported as WRONG_OR_TIMEOUT_CODE whatever retVal is. The
				// description is the Code_Type name.
				if (bBuffRisp[0] == (uint)Code_Type.WRONG_CODE || bBuffRisp[0] == (uint)Code_Type.TIMEOUT)
				{
					Res.outcome.answer.userValidation = (Code_Type)bBuffRisp[0];
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.WRONG_OR_TIMEOUT_CODE;
					Res.outcome.error.errorDescription = Convert.ToString((Code_Type)bBuffRisp[0]);

					return Res;
				}
				else if (retVal == 0)
				{
					// Zones enabled to be armed
					byte[] bBuffZonInser = new byte[Constants.MAX_NUM_ZONE / 8 + 1];
					// Answer byte 75 selects whether a zone list is decoded. Only the value 4
					// fills element; any other value leaves element unset while the outcome is
					// still OK.
					byte terminals = bBuffRisp[75];

					List<Zone> list = new System.Collections.Generic.List<Zone>();

					if (terminals == 4)
					{
						// The zone bitmap starts at answer byte 14 and spans MAX_NUM_ZONE/8+1
						// bytes. Bit j of byte i is zone 8*i+j, counted from 0, so byte 2 bit 3 is
						// zone 19. Zone numbers above MAX_NUM_ZONE are tagged TERM_DOUBLE.
						Array.Copy(bBuffRisp, 14, bBuffZonInser, 0, Constants.MAX_NUM_ZONE / 8 + 1);
						for (int i = 0; i < Constants.MAX_NUM_ZONE / 8 + 1; i++)
						{
							for (int j = 0; j < 8; j++)
							{
								if (IsBitSet(bBuffZonInser[i], (byte)j))
								{
									Zone zon = new Zone();
									zon.zoneID = (8 * i) + j;
									if (zon.zoneID > Constants.MAX_NUM_ZONE)
										zon.type = ZoneType.TERM_DOUBLE;
									list.Add(zon);
								}
							}
						}
						Res.element = list;
					}

					Res.outcome.result = Result.OK;
					// On success, answer byte 0 is the result value, and its RES_INS_T name is the
					// description.
					Res.outcome.answerValue = bBuffRisp[0];
					Res.outcome.answerDescription = Convert.ToString((RES_INS_T)bBuffRisp[0]);
				}
				else
				{
					// A nonzero retVal, with no code rejection in byte 0, is reported as
					// READ_ERROR.
					Res.outcome.answer.userValidation = Code_Type.NULL;
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					Res.outcome.error.errorDescription = "READING ERROR";

					// Close the connection
					if (OpenConn) CloseConnection();

					return Res;
				}
				return Res;

			}
			catch (Exception ex)
			{
				// Close the connection
				if (OpenConn) CloseConnection();

				// Any exception, such as a conversion overflow or an index outside a buffer,
				// becomes an EXCEPTION outcome: HResult goes into errorCode and the stack trace
				// into errorDescription, and nothing is rethrown.
				Res.outcome.result = Result.KO;
				Res.outcome.error = new Error();
				Res.outcome.error.errorID = ERROR_CODE.EXCEPTION;
				Res.outcome.error.errorCode = ex.HResult.ToString();
				Res.outcome.error.errorDescription = ex.StackTrace;
				return Res;
			}
		}

		// Arm a single Partition: if OpenConn is true, the connection is closed before returning
		public BaseElement Arm_Partition(string Code, int index, INS_Partitions CMD, bool OpenConn, Int32? attemps = null)
		{
			// A null attempts value becomes 1, as in scenario arming.
			if (!attemps.HasValue) attemps = 1;
			BaseElement Res = new BaseElement();
			try
			{
				// The 50-byte query holds the code in bytes 0..5 and one command byte per
				// partition from byte 6 on.
				byte[] TempBuff = new byte[50];

				// This is the same digit encoding as scenario arming but at offset 0: "12" gives
				// 1,2,255,255,255,255.
				for (int i = 0; i < 6; i++)
				{
					if (i >= Code.ToString().Length)
						TempBuff[i] = 255;
					else
						TempBuff[i] = (byte)(Code.ToString().ElementAt(i) - 48);
				}

				Res.outcome = new Outcome();
				if (OpenConn)
				{
					Res.outcome = OpenConnection();
					if (Res.outcome.result == Result.KO)
					{
						Res.outcome.result = Result.KO;
						Res.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
						Res.outcome.error = Res.outcome.error;
						return Res;
					}
				}

				// Every partition byte is zero except the one at the zero-based index, which gets
				// CMD. Example: index 2 writes CMD into TempBuff[8]. An index outside
				// MAX_NUM_PARTIZIONI throws, and the catch reports it.
				byte[] partitions = new byte[Constants.MAX_NUM_PARTIZIONI];
				partitions[index] = (byte)CMD;
				// The copy needs 6 + MAX_NUM_PARTIZIONI to fit in the 50-byte buffer.
				for (int i = 0; i < partitions.Count(); i++)
					TempBuff[i + 6] = partitions[i];

				int retVal = 0;
				int lenghtQuery = 0;
				int lengthRisp = 0;
				if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
				{
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_3.arming_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_3.arming_answer_t));
				} else
				{
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_1_2.arming_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_1_2.arming_answer_t));
				}

				// Both firmware families use the TalmenexPrimeCommands code for arming here.
				retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp,
					(ulong)TalmenexPrimeCommands.INS_COMANDO_ARMING, 0, 0, 0, (Int32)attemps);

				if (OpenConn) CloseConnection();


				byte[] bBuffRisp = new byte[4000];

				Array.Copy(TempBuff, mycomm.COMMAND_SIZE, bBuffRisp, 0, lengthRisp);
				Res.outcome.answer = GetAnswer(bBuffRisp);
				// Byte 0 is validated as in scenario arming before retVal is considered.
				if (bBuffRisp[0] == (uint)Code_Type.WRONG_CODE || bBuffRisp[0] == (uint)Code_Type.TIMEOUT)
				{
					Res.outcome.answer.userValidation = (Code_Type)bBuffRisp[0];
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.WRONG_OR_TIMEOUT_CODE;
					Res.outcome.error.errorDescription = Convert.ToString((Code_Type)bBuffRisp[0]);

					return Res;
				}
				else if (retVal == 0)
				{
					Res.outcome.result = Result.OK;
					// The arming result is taken from answer byte 14, not byte 0, since byte 0 has
					// already been read as the code validation.
					Res.outcome.answerValue = bBuffRisp[14];
					Res.outcome.answerDescription = Convert.ToString((RES_INS_T)bBuffRisp[14]);
				}
				else
				{
					Res.outcome.answer.userValidation = Code_Type.NULL;
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					Res.outcome.error.errorDescription = "READING ERROR";

					// Close the connection
					if (OpenConn) CloseConnection();

					return Res;
				}
				return Res;

			}
			catch (Exception ex)
			{
				// Close the connection
				if (OpenConn) CloseConnection();

				Res.outcome.result = Result.KO;
				Res.outcome.error = new Error();
				Res.outcome.error.errorID = ERROR_CODE.EXCEPTION;
				Res.outcome.error.errorCode = ex.HResult.ToString();
				Res.outcome.error.errorDescription = ex.StackTrace;
				return Res;
			}
		}

		// Arm several Partitions: if OpenConn is true, the connection is closed before returning
		public BaseElement Arm_Partitions(string Code, byte[] partitions, bool OpenConn, Int32? attemps = null)
		{
			if (!attemps.HasValue) attemps = 1;
			BaseElement Res = new BaseElement();
			try
			{
				// The layout matches single-partition arming: the code in bytes 0..5 and the
				// caller's per-partition command bytes from byte 6.
				byte[] TempBuff = new byte[50];

				for (int i = 0; i < 6; i++)
				{
					if (i >= Code.ToString().Length)
						TempBuff[i] = 255;
					else
						TempBuff[i] = (byte)(Code.ToString().ElementAt(i) - 48);
				}

				Res.outcome = new Outcome();
				if (OpenConn)
				{
					Res.outcome = OpenConnection();
					if (Res.outcome.result == Result.KO)
					{
						Res.outcome.result = Result.KO;
						Res.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
						Res.outcome.error = Res.outcome.error;
						return Res;
					}
				}

				// The caller's array is copied verbatim, one command byte per partition. Its
				// length is not checked, and more than 44 bytes overruns the 50-byte buffer, which
				// the catch reports.
				for (int i = 0; i < partitions.Count(); i++)
					TempBuff[i + 6] = partitions[i];


				int retVal = 0;
				int lenghtQuery = 0;
				int lengthRisp = 0;
				if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
				{
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_3.arming_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_3.arming_answer_t));
				} else
				{
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_1_2.arming_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_1_2.arming_answer_t));
				}

				retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp,
					(ulong)TalmenexPrimeCommands.INS_COMANDO_ARMING, 0, 0, 0, (Int32)attemps);

				if (OpenConn) CloseConnection();


				byte[] bBuffRisp = new byte[4000];

				Array.Copy(TempBuff, mycomm.COMMAND_SIZE, bBuffRisp, 0, lengthRisp);
				// Here GetAnswer runs only after the code check passes, so on a rejected code
				// outcome.answer is whatever the outcome already held.
				if (bBuffRisp[0] == (uint)Code_Type.WRONG_CODE || bBuffRisp[0] == (uint)Code_Type.TIMEOUT)
				{
					Res.outcome.answer.userValidation = (Code_Type)bBuffRisp[0];
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.WRONG_OR_TIMEOUT_CODE;
					Res.outcome.error.errorDescription = Convert.ToString((Code_Type)bBuffRisp[0]);

					return Res;
				}
				Res.outcome.answer = GetAnswer(bBuffRisp);


				if (retVal == 0)
				{
					Res.outcome.result = Result.OK;
					// As in single-partition arming, the result byte is answer byte 14.
					Res.outcome.answerValue = bBuffRisp[14];
					Res.outcome.answerDescription = Convert.ToString((RES_INS_T)bBuffRisp[14]);
				}
				else
				{
					Res.outcome.answer.userValidation = Code_Type.NULL;
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					Res.outcome.error.errorDescription = "READING ERROR";

					// Close the connection
					if (OpenConn) CloseConnection();

					return Res;
				}
				return Res;

			}
			catch (Exception ex)
			{
				// Close the connection
				if (OpenConn) CloseConnection();

				// Exceptions are folded into an EXCEPTION outcome exactly as in the other arming
				// methods.
				Res.outcome.result = Result.KO;
				Res.outcome.error = new Error();
				Res.outcome.error.errorID = ERROR_CODE.EXCEPTION;
				Res.outcome.error.errorCode = ex.HResult.ToString();
				Res.outcome.error.errorDescription = ex.StackTrace;
				return Res;
			}
		}

		// Get the association between system's Zones and Partitions
		public ZonesPartitions Get_Partitions_Zones(int group, bool OpenConn, Int32? attemps = null)
		{
			if (!attemps.HasValue) attemps = 1;
			ZonesPartitions Res = new ZonesPartitions();
			Res.zonesPartitions = new List<ZonePartition>();
			try
			{
				// The answer is copied into a 480-byte buffer, so a lengthRisp above 480 makes
				// Array.Copy throw, which is caught.
				byte[] TempBuff = new byte[50000];

				Res.outcome = new Outcome();
				if (OpenConn)
				{
					Res.outcome = OpenConnection();
					if (Res.outcome.result == Result.KO)
					{
						Res.outcome.result = Result.KO;
						Res.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
						Res.outcome.error = Res.outcome.error;
						return Res;
					}
				}


				// Byte 0 is the zone group. The decoders place record r of group g at position r +
				// 120*g.
				TempBuff[0] = Convert.ToByte(group);

				int lenghtQuery = 0;
				int lengthRisp = 0;
				if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
				{
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_3.get_aree_zone_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_3.get_aree_zone_answer_t));
				} else
                {
					// Older firmware accepts only groups 0..3, and a higher group is rejected
					// before anything is sent.
					if(group > 3)
                    {
						Res.outcome.result = Result.KO;
						Res.outcome.error = new Error();
						Res.outcome.error.errorDescription = "READING ERROR: Group index not included between 0 and 3";
						
						return Res;
					}
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_1_2.get_aree_zone_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_1_2.get_aree_zone_answer_t));
				}

				// The same TalmenexPrimeCommands code is used for both firmware families.
				var retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp
				, (ulong)TalmenexPrimeCommands.INS_COMANDO_GET_AREE_ZONE, 0, 0, 0, (Int32)attemps);

				byte[] bBuffRisp = new byte[480];
				Array.Copy(TempBuff, mycomm.COMMAND_SIZE, bBuffRisp, 0, lengthRisp);
				// This GetAnswer result survives only on the error path, because on success Res is
				// replaced by the decoder's own object.
				Res.outcome.answer = GetAnswer(bBuffRisp);

				if (retVal == 0)
				{
					// The decoders issue further reads (LeggiContactIDTerm, LeggiTerminaliLogici),
					// so the connection stays open through decoding and is closed only afterwards.
					if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
						Res = Get_Partitions_Zones_3(bBuffRisp, group, OpenConn);
                    else
						Res = Get_Partitions_Zones_1_2(bBuffRisp, group, OpenConn);
				}
				else
				{
					Res.outcome.answer.userValidation = Code_Type.NULL;
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					Res.outcome.error.errorDescription = "READING ERROR";

					// Close the connection
					if(OpenConn) CloseConnection();
				}

				// Close the connection
				if (OpenConn) CloseConnection();
				return Res;
			}
			catch (Exception ex)
			{
				// Close the connection
				if (OpenConn) CloseConnection();

				Res.outcome.result = Result.KO;
				Res.outcome.error = new Error();
				Res.outcome.error.errorID = ERROR_CODE.EXCEPTION;
				Res.outcome.error.errorCode = ex.HResult.ToString();
				Res.outcome.error.errorDescription = ex.StackTrace;
				return Res;
			}
		}

		/// <summary>
		/// Decodes the older-firmware answer as 4-byte records, one zone per record. Bit j of
		/// record byte c means partition 8*c+j+1: the record 0x05,0,0x80,0 gives partitions 1, 3
		/// and 24. A contact ID is attached from two further panel reads.
		/// </summary>
		private ZonesPartitions Get_Partitions_Zones_1_2(byte[] buffRisp, int group, bool OpenConn)
		{
			try
			{
				ZonesPartitions Res = new ZonesPartitions();
				Res.zonesPartitions = new List<ZonePartition>();
				int index = 0, counter = 0;
				ZonePartition zone = null;

				byte[] buff = null;
				// A nonzero return from LeggiContactIDTerm stops decoding with READ_ERROR and
				// closes the connection when OpenConn is true.
				if ((byte)LeggiContactIDTerm(ref buff) != 0)
				{
                    Res.outcome.answer.userValidation = Code_Type.NULL;
                    Res.outcome.result = Result.KO;
                    Res.outcome.error = new Error();
                    Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                    Res.outcome.error.errorDescription = "READING ERROR";

                    // Close the connection
                    if (OpenConn) CloseConnection();

                    return Res;
                }

                // Contact IDs are little-endian 16-bit pairs: bytes 0x34,0x12 give 0x1234.
                var useful = new ushort[2 * Constants.MAX_NUM_TERMINALI_FISICI];
                for (int i = 0; i < Constants.MAX_NUM_TERMINALI_FISICI * 2; i++)
					useful[i] = (ushort)(((buff[2 * i + 1]) << 8) | buff[2 * i]);

				byte[] buff_d = null;
				if ((byte)LeggiTerminaliLogici(ref buff_d) != 0)
				{
                    Res.outcome.answer.userValidation = Code_Type.NULL;
                    Res.outcome.result = Result.KO;
                    Res.outcome.error = new Error();
                    Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                    Res.outcome.error.errorDescription = "READING ERROR";

                    // Close the connection
                    if (OpenConn) CloseConnection();

					return Res;
                }

				// One byte is taken per logical terminal, at offset 11 of each
				// MAX_NUM_DATI_TERMINALI-byte record.
				byte[] vettTpLog = new byte[Constants.MAX_NUM_TERMINALI_LOGICI * 2];
				for(int i = 0; i < vettTpLog.Length; i++)
					vettTpLog[i] = buff_d[i * (int)Constants.MAX_NUM_DATI_TERMINALI + 11];

				// The loop runs over the whole 480-byte buffer, not lengthRisp, which gives 480/4
				// = 120 records and matches the stride of 120 per group.
				for (int i = 0; i < buffRisp.Count(); i++)
				{
					if (counter == 0)
					{
						zone = new ZonePartition();
						// Groups 2 and 3 yield double zones. The zone index is shifted by
						// -MAX_NUM_TERMINALI + VALORE_CONV_ZD, the terminal byte is read at the
						// unshifted position, and the contact ID also comes from the unshifted
						// position r + 120*group.
						if (group > 1)
						{
							zone.isDouble = true;
							zone.zoneIndex = (index + 120 * group) - Constants.MAX_NUM_TERMINALI + Constants.VALORE_CONV_ZD;
							// A contact ID is kept only when the terminal byte is 0, 2 or 3.
							// Otherwise it is -1.
							if (vettTpLog[zone.zoneIndex- Constants.VALORE_CONV_ZD] == 2 || vettTpLog[zone.zoneIndex - Constants.VALORE_CONV_ZD] == 0 || vettTpLog[zone.zoneIndex - Constants.VALORE_CONV_ZD] == 3)
								zone.contactID = useful[index + 120 * group]; 
							else zone.contactID = -1;
						} else
						{
							zone.zoneIndex = index + 120 * group;
							if (vettTpLog[zone.zoneIndex] == 2 || vettTpLog[zone.zoneIndex] == 0 || vettTpLog[zone.zoneIndex] == 3)
								zone.contactID = useful[zone.zoneIndex];
							else zone.contactID = -1;
						}
						index++;
					}

					for (int j = 0; j < 8; j++)
					{
						if (IsBitSet(buffRisp[i], Convert.ToByte(j)))
						{
							// Partition numbers start at 1.
							zone.partitions.Add((counter * 8) + (j + 1));
						}
					}
					counter++;
					// A record is added only after its fourth byte, so a trailing partial record
					// is dropped.
					if (counter == 4)
					{
						Res.zonesPartitions.Add(zone);
						counter = 0;
					}
				}
				Res.outcome.result = Result.OK;
				return Res;
			}
			catch (Exception)
			{
				// The exception propagates to Get_Partitions_Zones, which turns it into an
				// EXCEPTION outcome.
				throw;
			}
		}

		/// <summary>
		/// This uses the same 4-byte record decoding as the older-firmware decoder, but groups 0..7
		/// are plain zones, group 8 switches to double zones partway through, and groups above 8
		/// are double zones.
		/// </summary>
		private ZonesPartitions Get_Partitions_Zones_3(byte[] buffRisp, int group, bool OpenConn)
		{
			try
			{
				ZonesPartitions Res = new ZonesPartitions();
				Res.zonesPartitions = new List<ZonePartition>();
				int index = 0, counter = 0;
				ZonePartition zone = null;

				byte[] buff = null;
				if ((byte)LeggiContactIDTerm(ref buff) != 0)
				{
                    Res.outcome.answer.userValidation = Code_Type.NULL;
                    Res.outcome.result = Result.KO;
                    Res.outcome.error = new Error();
                    Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                    Res.outcome.error.errorDescription = "READING ERROR";

                    // Close the connection
                    if (OpenConn) CloseConnection();

                    return Res;
                }

                var useful = new ushort[2 * Constants.MAX_NUM_TERMINALI_FISICI];
				for (int i = 0; i < Constants.MAX_NUM_TERMINALI_FISICI * 2; i++)
					useful[i] = (ushort)(((buff[2 * i + 1]) << 8) | buff[2 * i]);

				byte[] buff_d = null;
				if ((byte)LeggiTerminaliLogici(ref buff_d) != 0)
				{
                    Res.outcome.answer.userValidation = Code_Type.NULL;
                    Res.outcome.result = Result.KO;
                    Res.outcome.error = new Error();
                    Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
                    Res.outcome.error.errorDescription = "READING ERROR";

                    // Close the connection
                    if (OpenConn) CloseConnection();

					return Res;
                }

				byte[] vettTpLog = new byte[Constants.MAX_NUM_TERMINALI_LOGICI * 2];
				for(int i = 0; i < vettTpLog.Length; i++)
					vettTpLog[i] = buff_d[i * Constants.MAX_NUM_DATI_TERMINALI + 11];

				for (int i = 0; i < buffRisp.Count(); i++)
				{
					if (counter == 0)
					{
						zone = new ZonePartition();
						if (group > 7)
						{
							// In group 8, records 0..44 (positions 960..1004) are plain zones, and
							// from record 45 (position 1005) they are double zones.
							if (group == 8 && index < 45)
							{
								zone.zoneIndex = index + 120 * group;
								if (vettTpLog[zone.zoneIndex] == 2 || vettTpLog[zone.zoneIndex] == 0 || vettTpLog[zone.zoneIndex] == 3)
									zone.contactID = useful[zone.zoneIndex];
								else zone.contactID = -1;
							}
							else
							{
								// In group 16, break leaves the record loop at record 90 (position
								// 2010): the zone just created is discarded and the records after
								// it are not read.
								if (group == 16 && index >= 90)
                                {
									break;
								}
								zone.isDouble = true;
								zone.zoneIndex = (index + 120 * group) - Constants.MAX_NUM_TERMINALI + Constants.VALORE_CONV_ZD;
								// As in the older decoder, the terminal type and the contact ID
								// are looked up at the unshifted position.
								if (vettTpLog[zone.zoneIndex - Constants.VALORE_CONV_ZD] == 2 || vettTpLog[zone.zoneIndex - Constants.VALORE_CONV_ZD] == 0 || vettTpLog[zone.zoneIndex - Constants.VALORE_CONV_ZD] == 3)
									zone.contactID = useful[index + 120 * group];
								else zone.contactID = -1;
							}
						} else
						{
							zone.zoneIndex = index + 120 * group;
							if (vettTpLog[zone.zoneIndex] == 2 || vettTpLog[zone.zoneIndex] == 0 || vettTpLog[zone.zoneIndex] == 3)
								zone.contactID = useful[zone.zoneIndex];
							else zone.contactID = -1;
						}
						index++;
					}

					for (int j = 0; j < 8; j++)
					{
						if (IsBitSet(buffRisp[i], Convert.ToByte(j)))
						{
							zone.partitions.Add((counter * 8) + (j + 1));
						}
					}
					counter++;
					if (counter == 4)
					{
						// Completed records are added in record order. partitions stays empty for
						// a record with no bits set.
						Res.zonesPartitions.Add(zone);
						counter = 0;
					}
				}
				Res.outcome.result = Result.OK;
				return Res;
			}
			catch (Exception)
			{
				throw;
			}
		}

		// Get enabled (active) partitions on the selected keyboard
		public Partitions Get_Partitions_Keyboard(int numTastiera, bool OpenConn, Int32? attemps = null)
		{
			if (!attemps.HasValue) attemps = 1;
			Partitions Res = new Partitions();
			Res.partitions = new List<Partition>();
			try
			{
				byte[] TempBuff = new byte[4000];

				Res.outcome = new Outcome();
				if (OpenConn)
				{
					Res.outcome = OpenConnection();
					if (Res.outcome.result == Result.KO)
					{
						Res.outcome.result = Result.KO;
						Res.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
						Res.outcome.error = Res.outcome.error;
						return Res;
					}
				}


				// The caller's keypad number counts from 1 and is sent counting from 0. Zero gives
				// -1, which Convert.ToByte rejects, so the result is an EXCEPTION outcome.
				TempBuff[0] = Convert.ToByte(numTastiera - 1);

				int lenghtQuery = 0;
				int lengthRisp = 0;
				if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
				{
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_3.get_aree_tast_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_3.get_aree_tast_answer_t));
				} else
                {
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_1_2.get_aree_tast_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_1_2.get_aree_tast_answer_t));
				}

				var retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp,
					(ulong)TalmenexPrimeCommands.INS_COMANDO_GET_AREE_TAST, 0, 0, 0, (Int32)attemps);

				// The connection is closed before decoding, because only local buffers are read
				// afterwards.
				if (OpenConn) CloseConnection();


				byte[] bBuffPart = new byte[4000];

				Array.Copy(TempBuff, mycomm.COMMAND_SIZE, bBuffPart, 0, lengthRisp);
				Res.outcome.answer = GetAnswer(bBuffPart);

				if (retVal == 0)
				{
					// Every answer byte is a bitmap: bit j of byte i is partition 8*i+j+1, so byte
					// 1 = 0x03 gives partitions 9 and 10.
					for (int i = 0; i < lengthRisp; i++)
					{
						for (int j = 0; j < 8; j++)
						{
							if (IsBitSet(bBuffPart[i], Convert.ToByte(j)))
                            {
								var temp = new Partition()
								{
									partitionId = (8 * i) + j + 1
								};
								Res.partitions.Add(temp);
							}
						}
					}
					Res.outcome.result = Result.OK;
				}
				else
				{
					Res.outcome.answer.userValidation = Code_Type.NULL;
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					Res.outcome.error.errorDescription = "READING ERROR";
					
					// Close the connection
					if(OpenConn) CloseConnection();

					return Res;
				}

				return Res;
			}
			catch (Exception ex)
			{
				// Close the connection
				if (OpenConn) CloseConnection();

				Res.outcome.result = Result.KO;
				Res.outcome.error = new Error();
				Res.outcome.error.errorID = ERROR_CODE.EXCEPTION;
				Res.outcome.error.errorCode = ex.HResult.ToString();
				Res.outcome.error.errorDescription = ex.StackTrace;
				return Res;
			}
		}

		// Get non-ready zones taking into account current system status and a possible arming mode OR scenario
		public Zones Get_NotReady_Zones(string Code, List<Partition> modo_ins, int scenario, int modo,
			bool OpenConn, Int32? attemps = null)
		{
			if (!attemps.HasValue) attemps = 1;
			Zones Res = new Zones();
			try
			{
				byte[] TempBuff = new byte[4000];
				// The code occupies bytes 18..23 with the usual digit encoding and 255 padding.
				char[] ControlNumberAsArray = Code.ToString().ToCharArray();
				for (int i = 18; i < 24; i++)
				{
					if (i >= ControlNumberAsArray.Length + 18)
						TempBuff[i] = 255;
					else
						TempBuff[i] = (byte)(ControlNumberAsArray[i - 18] - 48);
				}

				Res.outcome = new Outcome();
				if (OpenConn)
				{
					Res.outcome = OpenConnection();
					if (Res.outcome.result == Result.KO)
					{
						Res.outcome.result = Result.KO;
						Res.outcome.error.errorID = ERROR_CODE.CONNECTION_FAILED;
						Res.outcome.error = Res.outcome.error;
						return Res;
					}
				}


				int old_num_part = -1;
				int delta = 0;

				// In manual mode, byte j holds partitions 2j+1 (delta 0) and 2j+2 (delta 1), so
				// partition 5 goes to byte 2 with delta 0 and partition 6 to byte 2 with delta 1.
				// Ids outside 1..32 never match. old_num_part ensures each half-byte is tested
				// once per pass of k.
				if (modo == (int)MiscConstants.MODO_MANUAL_NONPRONTE)
				{
					if (modo_ins != null)
						for (int i = 0; i < modo_ins.Count; i++)
						{
							for (int j = 0; j < 16; j++)
							{
								for (int k = 0; k < 8; k++)
								{
									if (k > 3)
										delta = 1;
									else
										delta = 0;
									int new_num = delta + (2 * j);
									if (old_num_part != new_num)
									{
										old_num_part = new_num;
										Partition e = modo_ins[i];
										if (e.partitionId == (new_num + 1))
										{
											ImpostaNibble((byte)delta, ref TempBuff[j], (byte)e.ins_Partitions);
											delta = 0;
										}
									}
								}
							}
						}
				}
				else if (modo == (int)MiscConstants.MODO_SCENARIO_NONPRONTE)
				{
					// In scenario mode, byte 16 carries the scenario and the partition bytes stay
					// zero.
					TempBuff[16] = (byte)scenario;
				}
				else
				{
					// Any other mode is rejected as WRONG_PARAMETER before anything is sent.
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.WRONG_PARAMETER;
					Res.outcome.error.errorDescription = "READING ERROR: modo parameter cannot have values other than 0 or 1";

					// Close the connection
					if (OpenConn) CloseConnection();

					return Res;
				}
				// Byte 17 tells the panel which of the two modes the query uses.
				TempBuff[17] = (byte)modo;


				int retVal = 0;
				int lenghtQuery = 0;
				int lengthRisp = 0;
				if (PanelFW.Contains("3.")|| PanelFW.Contains("4."))
                {
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_3.get_zone_nonpronte_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_3.get_zone_nonpronte_answer_t));
				} else
                {
					lenghtQuery = Marshal.SizeOf(typeof(StructProgr_1_2.get_zone_nonpronte_query_t));
					lengthRisp = Marshal.SizeOf(typeof(StructProgr_1_2.get_zone_nonpronte_answer_t));
				}

				if (PanelFW.Contains("3.")|| PanelFW.Contains("4."))
					retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp, (ulong)TalmenexPrimeCommands.INS_COMANDO_GET_ZONE_NONPRONTE, 0, 0, 0, (Int32)attemps);
				else retVal = mycomm.read_d_d_command(ref TempBuff, lenghtQuery, lengthRisp, (ulong)StructProgr_1_2.TalmenexPrimeCommands.INS_COMANDO_GET_ZONE_NONPRONTE, 0, 0, 0, (Int32)attemps);

				if (OpenConn) CloseConnection();

				byte[] bBuffRisp = new byte[4000];
				// The copy starts 14 bytes past the command header, so bBuffRisp[0] is the first
				// byte of the not-ready bitmap. The code validation is instead read from
				// TempBuff[4].
				Array.Copy(TempBuff, mycomm.COMMAND_SIZE+14, bBuffRisp, 0, lengthRisp);
				Res.outcome.answer = GetAnswer(bBuffRisp);
				if (TempBuff[4] == (uint)Code_Type.WRONG_CODE || TempBuff[4] == (uint)Code_Type.TIMEOUT)
				{
					Res.outcome.answer.userValidation = (Code_Type)TempBuff[4];
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.WRONG_OR_TIMEOUT_CODE;
					Res.outcome.error.errorDescription = Convert.ToString((Code_Type)TempBuff[4]);

					return Res;
				}
				else if (retVal == 0)
				{
					List<Zone> list = new System.Collections.Generic.List<Zone>();
					// Bit j of byte i is not-ready zone 8*i+j, counted from 0: byte 1 = 0x01 gives
					// zone 8. Zones above MAX_NUM_ZONE are tagged TERM_DOUBLE.
					for (int i = 0; i < Constants.MAX_NUM_ZONE / 8 + 1; i++)
					{
						byte nonPronte = bBuffRisp[i];
						for (int j = 0; j < 8; j++)
						{
							if (IsBitSet(nonPronte, (byte)j))
							{
								Zone zon = new Zone();
								zon.zoneID = (8 * i) + j;
								if(zon.zoneID > Constants.MAX_NUM_ZONE)
									zon.type = ZoneType.TERM_DOUBLE;
								list.Add(zon);
							}
						}
					}
					Res.element = list;
					Res.outcome.result = Result.OK;
				}
				else
				{
					Res.outcome.answer.userValidation = Code_Type.NULL;
					Res.outcome.result = Result.KO;
					Res.outcome.error = new Error();
					Res.outcome.error.errorID = ERROR_CODE.READ_ERROR;
					Res.outcome.error.errorDescription = "READING ERROR";
					
					// Close the connection
					if (OpenConn) CloseConnection();

					return Res;
				}
				return Res;
			}
			catch (Exception ex)
			{
				// Close the connection
				if (OpenConn) CloseConnection();

				// Exceptions become an EXCEPTION outcome with HResult and the stack trace, as in
				// the other public methods.
				Res.outcome.result = Result.KO;
				Res.outcome.error = new Error();
				Res.outcome.error.errorID = ERROR_CODE.EXCEPTION;
				Res.outcome.error.errorCode = ex.HResult.ToString();
				Res.outcome.error.errorDescription = ex.StackTrace;
				return Res;
			}
		}
	}
}
