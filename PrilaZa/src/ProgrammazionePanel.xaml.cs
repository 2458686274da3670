/*
 * Moves the panel's terminal, zone and output programming between device memory and the in-memory
 * _ram model, over the serial port in PortaSeriale. Each private Leggi* helper reads one block
 * with read_d_d at a mappaRam address into a fresh RetValuePanel, where res 0 means success.
 * LeggiTerminali calls these helpers in a fixed order and unpacks the buffers into _ram only after
 * every read has succeeded. ScriviTerminali does the reverse: it packs _ram into the same byte
 * layouts and writes them with write_d_d, each write only after the earlier ones returned 0. Both
 * methods report the first failing step through MessaggioErrore and return false.
 */
using MvvmHelpers;
using System;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PrilaZa
{
	public partial class ProgrammazionePanel : BaseViewModel
	{
		/// <summary>
		/// Reads 4 bytes per physical terminal from exf_cid_numbers. LeggiTerminali later splits
		/// them into two little-endian 16-bit values per terminal. The buffer is exactly the
		/// requested length, so res alone tells the caller whether temp holds usable data.
		/// </summary>
		private async Task<RetValuePanel> LeggiContactIDTerm()
		{
			RetValuePanel ret = new RetValuePanel();

			ret.res = 0;
			ret.temp = new byte[4 * PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI];
			ret.res = await read_d_d(ret.temp, 4 * PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI, mappaRam.exf_cid_numbers, 4 * PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI, 0xFF, 0, PortaSeriale);

			return ret;
		}
		/// <summary>
		/// Reads MAX_NUM_TERMINALI_LOGICI + 3 bytes from exf_add_opt_out into a buffer sized
		/// MAX_NUM_TERMINALI_LOGICI + MAX_NUM_USCITE_FISSE. The whole buffer is kept as
		/// _ram.VettoreAltreOpzioniUscite, and ScriviTerminali writes back the same
		/// MAX_NUM_TERMINALI_LOGICI + 3 bytes.
		/// </summary>
		private async Task<RetValuePanel> LeggiOpzioniUscite()
        {
			RetValuePanel ret = new RetValuePanel();

			ret.res = 0;
			ret.temp = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + PrilaZa.Program.general.MAX_NUM_USCITE_FISSE];
			ret.res = await read_d_d(ret.temp, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + 3, mappaRam.exf_add_opt_out, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + 3, 0xFF, 0, PortaSeriale);

			return ret;
		}
		/// <summary>
		/// Reads one byte per logical terminal plus one per fixed output from eep_icon_out. The
		/// buffer becomes _ram.VettoreIconeUscite, and ScriviTerminali writes back only its first
		/// MAX_NUM_TERMINALI_LOGICI + 3 bytes.
		/// </summary>
		private async Task<RetValuePanel> LeggiIconeUscite()
		{
			RetValuePanel ret = new RetValuePanel();

			ret.res = 0;
			ret.temp = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + PrilaZa.Program.general.MAX_NUM_USCITE_FISSE];
			ret.res = await read_d_d(ret.temp, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + PrilaZa.Program.general.MAX_NUM_USCITE_FISSE, mappaRam.eep_icon_out, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + PrilaZa.Program.general.MAX_NUM_USCITE_FISSE, 0xFF, 0, PortaSeriale);

			return ret;
		}
		/// <summary>
		/// Reads the fixed-output descriptions in two steps: first a 4-byte address stored at
		/// k_sw_str_rele, then 16 bytes per output at that address. If the pointer read fails, its
		/// code is returned and temp stays unset.
		/// </summary>
		private async Task<RetValuePanel> LeggiUsciteDescr()
        {
			RetValuePanel ret = new RetValuePanel();
			byte[] wRet = new byte[4];
			int wInd = 0;

			ret.res = 0;
			wRet = new byte[4];
			wInd = 0;
            ret.res = await read_d_d(wRet, 4, mappaRam.k_sw_str_rele, 4, 0, 0, PortaSeriale);
			if (ret.res != 0) return ret;
			// Assembles the address little-endian. For example, bytes 0x00, 0x10, 0x02, 0x00 give
			// 0x0 + 0x1000 + 0x20000 + 0 = 0x00021000.
			wInd = wRet[0] + (wRet[1] << 8) + (wRet[2] << 16) + (wRet[3] << 24);
			ret.temp = new byte[PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 16];
			ret.res = await read_d_d(ret.temp, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 16, wInd, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 16, 0xFF, 0, PortaSeriale);

			return ret;
		}
		/// <summary>
		/// Reads MAX_NUM_DATI_ZONE bytes for each of 2 × MAX_NUM_TERMINALI_LOGICI zones from
		/// exf_prg_zones. This is the same layout ScriviTerminali builds in temp4.
		/// </summary>
		private async Task<RetValuePanel> LeggiZone()
		{
			RetValuePanel ret = new RetValuePanel();

			ret.res = 0;
			ret.temp = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * PrilaZa.Program.general.MAX_NUM_DATI_ZONE];
			ret.res = await read_d_d(ret.temp, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * PrilaZa.Program.general.MAX_NUM_DATI_ZONE, mappaRam.exf_prg_zones, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * PrilaZa.Program.general.MAX_NUM_DATI_ZONE, 0xFF, 0, PortaSeriale);

			return ret;
		}
		/// <summary>
		/// Reads two bytes per fixed output from exf_prg_term_onboard: the monostable time first,
		/// then the output options byte.
		/// </summary>
		private async Task<RetValuePanel> LeggiUsciteFisse()
		{
			RetValuePanel ret = new RetValuePanel();

			ret.res = 0;
			ret.temp = new byte[PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 2]; 
			ret.res = await read_d_d(ret.temp, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 2, mappaRam.exf_prg_term_onboard, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 2, 0xFF, 0, PortaSeriale);

			return ret;
		}
		/// <summary>
		/// Reads the eight blocks in a fixed order, each only if every earlier one returned res 0,
		/// so the first failure stops further serial traffic. The &amp; operators evaluate every
		/// comparison, but these are plain int checks with no calls. _ram is changed only when all
		/// eight reads succeeded; otherwise the first failing step is reported and false is
		/// returned.
		/// </summary>
		public async Task<Boolean> LeggiTerminali()
        {
			int Conta = 0;
			byte[] temp0 = null;
			byte[] temp1 = null;
			byte[] temp2 = null;
			byte[] temp3 = null;
			byte[] temp4 = null;
			byte[] temp6 = null;
			byte[] temp7 = null;
			byte[] temp8 = null;
			RetValuePanel ret = new RetValuePanel();
			RetValuePanel ret1 = new RetValuePanel();
			RetValuePanel ret2 = new RetValuePanel();
			RetValuePanel ret3 = new RetValuePanel();
			RetValuePanel ret4 = new RetValuePanel();
			RetValuePanel ret5 = new RetValuePanel();
			RetValuePanel ret6 = new RetValuePanel();
			RetValuePanel ret7 = new RetValuePanel();

			ret = await LeggiTerminaliLogici();
			if (ret.res == 0)
			{
				ret1 = await LeggiTerminaliDescr();
			}
			if (ret.res == 0 & ret1.res == 0)
			{
				ret2 = await LeggiZone();
			}
			if (ret.res == 0 & ret1.res == 0 & ret2.res == 0)
			{
				ret3 = await LeggiUsciteFisse();
			}
			if (ret.res == 0 & ret1.res == 0 & ret2.res == 0 & ret3.res == 0)
			{
				ret4 = await LeggiUsciteDescr();
			}
			if (ret.res == 0 & ret1.res == 0 & ret2.res == 0 & ret3.res == 0 & ret4.res == 0)
			{
				ret5 = await LeggiContactIDTerm();
			}
			if (ret.res == 0 & ret1.res == 0 & ret2.res == 0 & ret3.res == 0 & ret4.res == 0 & ret5.res == 0)
			{
				ret6 = await LeggiOpzioniUscite();
			}
			if (ret.res == 0 & ret1.res == 0 & ret2.res == 0 & ret3.res == 0 & ret4.res == 0 & ret5.res == 0 & ret6.res == 0)
			{
				ret7 = await LeggiIconeUscite();
			}			
			if (ret.res == 0 & ret1.res == 0 & ret2.res == 0 & ret3.res == 0 & ret4.res == 0 & ret5.res == 0 & ret6.res == 0 & ret7.res == 0)
			{
				temp0 = ret.temp;					// TERMINALI LOGICI
				temp1 = ret1.temp;					// DESCRIZIONI TERMINALI LOGICI
				temp2 = ret2.temp;					// ZONE
				temp3 = ret3.temp;					// USCITE FISSE
				temp4 = ret4.temp;					// DESCRIZIONI USCITE FISSE
				temp6 = ret5.temp;					// VETTORE CANALI CONTACT ID)
				temp7 = ret6.temp;					// VETTORE OPZIONI USCITE
				temp8 = ret7.temp;					// VETTORE ICONE USCITE

				for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI; Conta++)
				{
					// Record Conta of temp0 starts at Conta × MAX_NUM_DATI_TERMINALI. Bytes 0-4
					// are the thresholds and bytes 5-11 are the remaining fields, in the same
					// order ScriviTerminali writes them.
					_ram.Terminali[Conta].soglie[0] = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 0];
					_ram.Terminali[Conta].soglie[1] = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 1];
					_ram.Terminali[Conta].soglie[2] = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 2];
					_ram.Terminali[Conta].soglie[3] = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 3];
					_ram.Terminali[Conta].soglie[4] = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 4];
					_ram.Terminali[Conta].bilanciamento = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 5];
					_ram.Terminali[Conta].livelli_1 = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 6];
					_ram.Terminali[Conta].livelli_2 = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 7];
					_ram.Terminali[Conta].livelli_3 = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 8];
					_ram.Terminali[Conta].tempo_mono = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 9];
					_ram.Terminali[Conta].opt_out.opzioni = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 10];
					_ram.Terminali[Conta].tipo_term = temp0[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 11];
				}

				// Descriptions and zones share one loop over 2 × MAX_NUM_TERMINALI_LOGICI entries,
				// because both blocks hold twice as many records as there are logical terminals.
				// An exception here ends the loop without a message: entries not yet reached keep
				// their previous values, and the method continues and can still return true.
				try
				{
					for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2; Conta++)
					{
						_ram.vettdescrizioni_par[Conta] = temp1[Conta];
						// Each description is the 16-byte slice starting at Conta × 16, decoded by
						// MyGetString; the same string goes to both Descrizioni.logici and
						// descrizioni_par.
						_ram.Descrizioni.logici[Conta].descrizione = MyGetString(temp1, Conta * 16, 16);
						_ram.descrizioni_par[Conta] = MyGetString(temp1, Conta * 16, 16);
						// Aree is rebuilt little-endian from the first four zone bytes. For
						// example, 0x01, 0x00, 0x00, 0x80 give 0x80000001.
						_ram.Zone[Conta].Aree = Convert.ToUInt32(temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 0]);
						_ram.Zone[Conta].Aree += Convert.ToUInt32(temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 1]) << 8;
						_ram.Zone[Conta].Aree += Convert.ToUInt32(temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 2]) << 16;
						_ram.Zone[Conta].Aree += Convert.ToUInt32(temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 3]) << 24;
						_ram.Zone[Conta].tipo_zona = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 4];
						_ram.Zone[Conta].opzioni = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 5];
						_ram.Zone[Conta].opzioni1 = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 6];
						_ram.Zone[Conta].cicli = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 7];
						_ram.Zone[Conta].durata = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 8];
						_ram.Zone[Conta].sensibilita = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 9];
						_ram.Zone[Conta].impulsi = temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 10];
					}
				}
				catch
				{
				}

				// Output record Conta takes temp3 bytes 2 × Conta and 2 × Conta + 1, plus the
				// 16-byte description slice at Conta × 16 of temp4.
				for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_USCITE_FISSE; Conta++)
				{
					_ram.Uscite[Conta].tempo_mono = temp3[Conta * 2];
					_ram.Uscite[Conta].opt_out.opzioni = temp3[Conta * 2 + 1];
					_ram.Descrizioni.uscitefisse[Conta].descrizione = MyGetString(temp4, Conta * 16, 16);
				}

				// Clone gives _ram its own copies of the option and icon buffers, not the arrays
				// returned by the reads.
				_ram.VettoreAltreOpzioniUscite = (byte[])(temp7.Clone());
				_ram.VettoreIconeUscite = (byte[])(temp8.Clone());
				// Stores two 16-bit entries per physical terminal, low byte first. For example,
				// bytes 0x34, 0x12 give 0x1234. ScriviTerminali splits them back in the same way.
				for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI * 2; Conta++)
				{
					_ram.VettoreContactIDTerminaliFisici[Conta] = (ushort)((temp6[2 * Conta + 1] << 8) | temp6[2 * Conta]);
				}
			}
			else
			{
				// Checks run in read order, so the message names the first step that failed; the
				// later ret values were never filled by a read. The options and icons reads share
				// code {0x0737} with the Contact ID read.
				if (ret.res != 0)
				{
					MessaggioErrore("{0x0226}", ret.res, 0);
				}
				else if (ret1.res != 0)
				{
					MessaggioErrore("{0x0227}", ret1.res, 0);
				}
				else if (ret2.res != 0)
				{
					MessaggioErrore("{0x0228}", ret2.res, 0);
				}
				else if (ret3.res != 0)
				{
					MessaggioErrore("{0x0229}", ret3.res, 0);
				}
				else if (ret4.res != 0)
				{
					MessaggioErrore("{0x0736}", ret4.res, 0);
				}
				else if (ret5.res != 0)
				{
					MessaggioErrore("{0x0737}", ret5.res, 0);
				}
				else if (ret6.res != 0)
				{
					MessaggioErrore("{0x0737}", ret6.res, 0);
				}
				else if (ret7.res != 0)
				{
					MessaggioErrore("{0x0737}", ret7.res, 0);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Packs _ram into the same byte layouts LeggiTerminali unpacks and writes them block by
		/// block, each write only when every earlier one returned 0. All result codes start at
		/// 0xFF, so a step that never ran counts as failed in the final check. Returns false
		/// without a message when PortaSeriale is 0xFF.
		/// </summary>
		public async Task<bool> ScriviTerminali()
        {
			byte bres1 = 0xFF;
			byte bres2 = 0xFF;
			byte bres3 = 0xFF;
			byte bres4 = 0xFF;
			byte bres5 = 0xFF;
			byte bres6 = 0xFF;
			byte bres7 = 0xFF;
			byte bres8 = 0xFF;
			byte bres9 = 0xFF;
			int Conta = 0;
			int wInd = 0;
			byte[] wRet = new byte[4];
			// Buffer sizes match the read side: MAX_NUM_DATI_TERMINALI bytes per terminal, 16
			// bytes per description, MAX_NUM_DATI_ZONE bytes per zone, 2 bytes per fixed output
			// and 4 bytes per physical terminal.
			byte[] temp2 = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI];
			byte[] temp3 = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * 16];
			byte[] temp4 = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * PrilaZa.Program.general.MAX_NUM_DATI_ZONE];
			byte[] temp5 = new byte[PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 2];
			byte[] temp6 = new byte[PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 16];
			byte[] temp7 = new byte[PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI * 4];
			byte[] byteDescrizione = new byte[16];
			byte[] temp8 = new byte[16];
			byte[] temp9 = new byte[16];

			if (PortaSeriale == 0xFF)
			{
				return false;
			}

			for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI; Conta++)
			{
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 0] = _ram.Terminali[Conta].soglie[0];
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 1] = _ram.Terminali[Conta].soglie[1];
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 2] = _ram.Terminali[Conta].soglie[2];
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 3] = _ram.Terminali[Conta].soglie[3];
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 4] = _ram.Terminali[Conta].soglie[4];
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 5] = _ram.Terminali[Conta].bilanciamento;
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 6] = _ram.Terminali[Conta].livelli_1;
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 7] = _ram.Terminali[Conta].livelli_2;
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 8] = _ram.Terminali[Conta].livelli_3;
				// A tempo_mono of 0x80 is sent as 0x00, and every other value is sent unchanged.
				// The same rule applies below to zone sensibilita and to output tempo_mono.
				if (_ram.Terminali[Conta].tempo_mono == 0x80)
				{
					temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 9] = 0x00;
				}
				else
				{
					temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 9] = _ram.Terminali[Conta].tempo_mono;
				}
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 10] = _ram.Terminali[Conta].opt_out.opzioni;
				temp2[Conta * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI + 11] = _ram.Terminali[Conta].tipo_term;
			}
			for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2; Conta++)
			{
				// PadRight brings shorter descriptions up to 16 characters. Only the first 16
				// bytes returned by MyGetBytes are copied, so each record in temp3 is exactly 16
				// bytes long.
				byteDescrizione = MyGetBytes(_ram.Descrizioni.logici[Conta].descrizione.PadRight(16, ' '));
				for (var j = 0; j < 16; j++)
				{
					temp3[Conta * 16 + j] = byteDescrizione[j];
				}
				// Splits Aree little-endian, the reverse of LeggiTerminali. For example,
				// 0x80000001 becomes 0x01, 0x00, 0x00, 0x80.
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE] = (byte)((_ram.Zone[Conta].Aree & 0x000000FF));
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 1] = (byte)((_ram.Zone[Conta].Aree & 0x0000FF00) >> 8);
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 2] = (byte)((_ram.Zone[Conta].Aree & 0x00FF0000) >> 16);
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 3] = (byte)((_ram.Zone[Conta].Aree & 0xFF000000) >> 24);
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 4] = _ram.Zone[Conta].tipo_zona;
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 5] = _ram.Zone[Conta].opzioni;
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 6] = _ram.Zone[Conta].opzioni1;
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 7] = _ram.Zone[Conta].cicli;
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 8] = _ram.Zone[Conta].durata;
				if (_ram.Zone[Conta].sensibilita == 0x80)
				{
					temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 9] = 0x00;
				}
				else
				{
					temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 9] = _ram.Zone[Conta].sensibilita;
				}
				temp4[Conta * PrilaZa.Program.general.MAX_NUM_DATI_ZONE + 10] = _ram.Zone[Conta].impulsi;
			}
			for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_USCITE_FISSE; Conta++)
			{
				if (_ram.Uscite[Conta].tempo_mono == 0x80)
				{
					temp5[Conta * 2] = 0x00;
				}
				else
				{
					temp5[Conta * 2] = _ram.Uscite[Conta].tempo_mono;
				}
				temp5[Conta * 2 + 1] = _ram.Uscite[Conta].opt_out.opzioni;
				byteDescrizione = MyGetBytes(_ram.Descrizioni.uscitefisse[Conta].descrizione.PadRight(16, ' '));
				for (var j = 0; j < 16; j++)
				{
					temp6[Conta * 16 + j] = byteDescrizione[j];
				}
			}
			// Each 16-bit Contact ID value goes out low byte first, two values per physical
			// terminal, filling the 4 × MAX_NUM_TERMINALI_FISICI bytes of temp7.
			for (Conta = 0; Conta < PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI * 2; Conta++)
			{
				temp7[2 * Conta + 1] = (byte)(_ram.VettoreContactIDTerminaliFisici[Conta] >> 8);
				temp7[2 * Conta] = (byte)(_ram.VettoreContactIDTerminaliFisici[Conta]);
			}
			// The option and icon vectors are sent as they were read, but only their first
			// MAX_NUM_TERMINALI_LOGICI + 3 bytes are written.
			temp8 = (byte[])(_ram.VettoreAltreOpzioniUscite.Clone());
			temp9 = (byte[])(_ram.VettoreIconeUscite.Clone());

			bres1 = await write_d_d(temp2, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI, mappaRam.exf_prg_terminals, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * PrilaZa.Program.general.MAX_NUM_DATI_TERMINALI, 0xFF, 0, PortaSeriale);
			if (bres1 == 0)
			{
				// Logical-terminal descriptions go to the address stored at k_sw_str_zone, read as
				// a 4-byte little-endian pointer. If this pointer read fails, bres2 stays 0xFF, so
				// the error branch reports {0x0237} rather than {0x0238}.
				bres3 = await read_d_d(wRet, 4, mappaRam.k_sw_str_zone, 4, 0, 0, PortaSeriale);
				if (bres3 == 0)
				{
					wInd = wRet[0] + (wRet[1] << 8) + (wRet[2] << 16) + (wRet[3] << 24);
					bres2 = await write_d_d(temp3, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * 16, wInd, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * 16, 0xFF, 0, PortaSeriale);
				}
			}
			// From here on, each write needs every earlier result to be 0. bres3 is left out of
			// the conditions because a failed pointer read already keeps bres2 or bres6 at 0xFF.
			if (bres1 == 0 & bres2 == 0)
			{
				bres4 = await write_d_d(temp4, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * PrilaZa.Program.general.MAX_NUM_DATI_ZONE, mappaRam.exf_prg_zones, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI * 2 * PrilaZa.Program.general.MAX_NUM_DATI_ZONE, 0xFF, 0, PortaSeriale);
			}
			if (bres1 == 0 & bres2 == 0 & bres4 == 0)
			{
				bres5 = await write_d_d(temp5, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 2, mappaRam.exf_prg_term_onboard, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 2, 0xFF, 0, PortaSeriale);
			}
			if (bres1 == 0 & bres2 == 0 & bres4 == 0 & bres5 == 0 )
			{
				// The output descriptions use the pointer at k_sw_str_rele, as in
				// LeggiUsciteDescr. The result of this pointer read goes into bres3, and the
				// write runs only if it returned 0.
				bres3 = await read_d_d(wRet, 4, mappaRam.k_sw_str_rele, 4, 0, 0, PortaSeriale);
				if (bres3 == 0)
				{
					wInd = wRet[0] + (wRet[1] << 8) + (wRet[2] << 16) + (wRet[3] << 24);
					bres6 = await write_d_d(temp6, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 16, wInd, PrilaZa.Program.general.MAX_NUM_USCITE_FISSE * 16, 0xFF, 0, PortaSeriale);
				}
			}
			if (bres1 == 0 & bres2 == 0 & bres4 == 0 & bres5 == 0 & bres6 == 0)
			{
				bres7 = await write_d_d(temp7, PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI * 4, mappaRam.exf_cid_numbers, PrilaZa.Program.general.MAX_NUM_TERMINALI_FISICI * 4, 0xFF, 0, PortaSeriale);
			}
			if (bres1 == 0 & bres2 == 0 & bres4 == 0 & bres5 == 0 & bres6 == 0 & bres7 == 0)
			{
				bres8 = await write_d_d(temp8, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + 3, mappaRam.exf_add_opt_out, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + 3, 0xFF, 0, PortaSeriale);
			}
			if (bres1 == 0 & bres2 == 0 & bres4 == 0 & bres5 == 0 & bres6 == 0 & bres7 == 0 & bres8 == 0)
			{
				bres9 = await write_d_d(temp9, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + 3, mappaRam.eep_icon_out, PrilaZa.Program.general.MAX_NUM_TERMINALI_LOGICI + 3, 0xFF, 0, PortaSeriale);
			}
			if (bres1 == 0 & bres2 == 0 & bres4 == 0 & bres5 == 0 & bres6 == 0 & bres7 == 0 & bres8 == 0 & bres9 == 0)
			{
				return true;
			}
			else
			{
				// The first nonzero code in write order is reported. The bres3 branch is reached
				// only when bres1 and bres2 are both 0, which means the second pointer read, at
				// k_sw_str_rele, failed.
				if (bres1 != 0)
				{
					MessaggioErrore("{0x0236}", bres1, 0);
				}
				else if (bres2 != 0)
				{
					MessaggioErrore("{0x0237}", bres2, 0);
				}
				else if (bres3 != 0)
				{
					MessaggioErrore("{0x0238}", bres3, 0);
				}
				else if (bres4 != 0)
				{
					MessaggioErrore("{0x0239}", bres4, 0);
				}
				else if (bres5 != 0)
				{
					MessaggioErrore("{0x0239}", bres5, 0);
				}
				else if (bres6 != 0)
				{
					MessaggioErrore("{0x0738}", bres6, 0);
				}
				else if (bres7 != 0)
				{
					MessaggioErrore("{0x0738}", bres7, 0);
				}
				else if (bres8 != 0)
				{
					MessaggioErrore("{0x0738}", bres8, 0);
				}
				else if (bres9 != 0)
				{
					MessaggioErrore("{0x0738}", bres9, 0);
				}
				return false;
			}
		}

		/// <summary>
		/// Refreshes device data only after VerificaComunicazione and then LeggiInformazioniEnroll
		/// succeed; readOkTC is passed to LeggiInformazioniEnroll. quali picks the receivers: 0
		/// reads both R0 and R1, 1 reads only R0, 2 reads only R1, and any other value reads
		/// neither, though LeggiBossRicevitori still runs. Always returns true, whether or not the
		/// checks passed, and the results of the receiver reads are not examined.
		/// </summary>
		private async Task<bool> RicaricaDispositivi(byte quali, bool readOkTC)
		{
			if (await VerificaComunicazione())
			{
				if (await LeggiInformazioniEnroll(readOkTC))
				{
					switch (quali)
					{
						case 0:
							//Lettura ricevitore radio 0 da 0 a N
							await LeggiRicevitore_R0_BufferDispositivi_BufferChiavi();
							//Lettura ricevitore radio 1 da 0 a N
							await LeggiRicevitore_R1_BufferDispositivi_BufferChiavi();
							break;
						case 1:
							//Lettura ricevitore radio 0 da 0 a N
							await LeggiRicevitore_R0_BufferDispositivi_BufferChiavi();
							break;
						case 2:
							//Lettura ricevitore radio 1 da 0 a N
							await LeggiRicevitore_R1_BufferDispositivi_BufferChiavi();
							break;
					}
					await LeggiBossRicevitori();
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a firmware version string from the four ASCII bytes at Buf[50..53], each of which
		/// must be neither 0 nor 255. Otherwise, or when Buf is null, the result is an empty
		/// string. Buf must hold at least 54 bytes.
		/// </summary>
		private string ValutaIndicazioneFirmware(byte[] Buf)
		{
			string Fir = "";

			if (Buf != null)
			{
				byte[] tempByte = new byte[4];

				if (Buf[50] != 0 && Buf[51] != 0 && Buf[52] != 0 && Buf[53] != 0 &&
					Buf[50] != 255 && Buf[51] != 255 && Buf[52] != 255 && Buf[53] != 255)
				{
					tempByte[0] = Buf[50];
					tempByte[1] = Buf[51];
					tempByte[2] = Buf[52];
					tempByte[3] = Buf[53];

					Fir = System.Text.Encoding.ASCII.GetString(tempByte);
					// Formats the result as two digits, a dot and two digits, with one leading
					// zero removed. For example, "0123" becomes "01.23" and then "1.23", while
					// "1205" stays "12.05".
					Fir = Fir.Substring(0, 2) + "." + Fir.Substring(2, 2);
					if (Fir.Substring(0, 1) == "0")
					{
						Fir = Fir.Substring(1);
					}
				}
			}
			return Fir;
		}
	}
}
