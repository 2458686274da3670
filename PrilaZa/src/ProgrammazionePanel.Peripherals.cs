/*
 * Moves peripheral programming between the in-memory `_ram` model and the panel's memory through
 * read_d_d and write_d_d on PortaSeriale. It covers generic terminals, radio keypads and sirens,
 * presence bitmasks for expanders, keypads and sirens, keypad programming and 16-byte
 * descriptions. Most methods return false without any transfer when PortaSeriale is 255, and every
 * method treats a nonzero transfer result as failure, reporting it through MessaggioErrore with
 * its own code and returning false. Methods taking quale use ushort.MaxValue for the whole table
 * and any other value for one entry; single-entry presence updates read the mask, set bit quale
 * and write it back, so they only add devices.
 */
using System;
using System.Threading.Tasks;
using MvvmHelpers;
using MvvmHelpers.Commands;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Text;
using Newtonsoft.Json;
using Application = Xamarin.Forms.Application;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;

namespace PrilaZa
{
    public partial class ProgrammazionePanel
    {

		#region Componenti Generici
		// Terminale Generico

		public async Task<bool> LeggiPrgGenericTerm(int quale)
		{
			// Fills prg_generic_term from the panel's generic-terminal table, three bytes per
			// logical terminal: an option byte, then sensitivity, then type_amp. With quale ==
			// ushort.MaxValue the whole table comes in one transfer; otherwise only the three
			// bytes at offset 3 * quale are read, so quale 4 reads from exf_prg_generic_term + 12.
			byte res = 255;
			byte[] temp;
			if (this.PortaSeriale==255)
				return false;

			if (quale == ushort.MaxValue)
			{
				temp = new byte[mappaRam.MAX_NUM_WLS_PGM_DATA];

				// The buffer holds MAX_NUM_WLS_PGM_DATA bytes while the loop below reads 3 *
				// MAX_NUM_TERMINALI_LOGICI of them, so the first size must be at least the second.
				res = await read_d_d(temp, mappaRam.MAX_NUM_WLS_PGM_DATA, mappaRam.exf_prg_generic_term, mappaRam.MAX_NUM_WLS_PGM_DATA, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					// An exception while decoding is only sent to crash tracking; the method still
					// returns true, keeping whatever entries were decoded before it.
					try
					{
						byte b = 0;
						for (int j = 0; j < Program.general.MAX_NUM_TERMINALI_LOGICI; j++)
						{
							// The option byte packs the video sensor in bits 0–3, the video flag
							// in bit 4 and the wireless flag in bit 5; 0x35 gives sensore_video 5,
							// is_video 1, is_wireless 1. Bits 6 and 7 are not read.
							b = temp[j * 3];
							_ram.prg_generic_term[j].generic_opt.sensore_video = Convert.ToByte(b & 0x0f);
							_ram.prg_generic_term[j].generic_opt.is_video = Convert.ToByte(Program.general.IsBitSet(b, 4) ? 1 : 0);
							_ram.prg_generic_term[j].generic_opt.is_wireless = Convert.ToByte(Program.general.IsBitSet(b, 5) ? 1 : 0);
							_ram.prg_generic_term[j].sensitivity = temp[j * 3 + 1];
							_ram.prg_generic_term[j].type_amp = temp[j * 3 + 2];
						}
					}
					catch (Exception myEx)
					{
						Crashes.TrackError(myEx);
					}
				}
				else
				{
					MessaggioErrore("{0x0097}", res, 0);
					return false;
				}
			}
			else
			{
				temp = new byte[3];

				res = await read_d_d(temp, 3, mappaRam.exf_prg_generic_term + 3 * quale, 3, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					// Same option-byte decoding as the whole-table branch, applied to the single
					// entry at index quale.
					byte b = temp[0];
					_ram.prg_generic_term[quale].generic_opt.sensore_video = Convert.ToByte(b & 0x0f);
					_ram.prg_generic_term[quale].generic_opt.is_video = Convert.ToByte(Program.general.IsBitSet(b, 4) ? 1 : 0);
					_ram.prg_generic_term[quale].generic_opt.is_wireless = Convert.ToByte(Program.general.IsBitSet(b, 5) ? 1 : 0);
					_ram.prg_generic_term[quale].sensitivity = temp[1];
					_ram.prg_generic_term[quale].type_amp = temp[2];
				}
				else
				{
					MessaggioErrore("{0x0098}", res, 0);
					return false;
				}
			}

			return true;

		}

        /// <summary>
        /// Loads TastiereViaRadio from one byte per keypad: the low seven bits are lettore and bit
        /// 7 is the wireless flag, so 0x83 gives lettore 3 with is_wireless true.
        /// ScriviWLSDevice_TASTIERE writes this same layout back.
        /// </summary>
        public async Task<bool> LeggiWLSDevice_Tastiere()
		{
			byte res = 255;
			if (this.PortaSeriale == 255)
				return false;

			byte[] temp = new byte[Program.general.MAX_NUM_TASTIERE];

			res = await read_d_d(temp, Program.general.MAX_NUM_TASTIERE, mappaRam.eep_wls_tastiere, Program.general.MAX_NUM_TASTIERE, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				for (byte i = 0; i < Program.general.MAX_NUM_TASTIERE; i++)
				{
					_ram.TastiereViaRadio[i].lettore = Convert.ToByte(temp[i]& 0x7f);
					_ram.TastiereViaRadio[i].is_wireless = Program.general.IsBitSet(temp[i], 7);
				}
			}
			else
			{
				MessaggioErrore("{0x0097}", res, 0);
				return false;
			}

			return true;

		}

		/// <summary>
		/// Loads SireneViaRadio from one byte per siren, laid out like the keypad bytes, plus a
		/// separate bitmask of siren types. Both reads are issued before either result is checked,
		/// and nothing is applied to `_ram` unless both succeed.
		/// </summary>
		public async Task<bool> LeggiWLSDevice_Sirene()
		{
			byte res = 255,
				err = 255;

			if (this.PortaSeriale == 255)
				return false;

			// per contenere il valore di tipo
			int NumTipoSir = (Program.general.MAX_NUM_SIRENE / 8) + 1;
			// One type bit per siren, with the byte count taken as MAX_NUM_SIRENE / 8 plus one;
			// with 16 sirens that is 3 bytes.
			ushort iTipoSir = 0;

			byte[] temp = new byte[Program.general.MAX_NUM_SIRENE];
			byte[] temp1 = new byte[NumTipoSir];

			res = await read_d_d(temp, Program.general.MAX_NUM_SIRENE, mappaRam.eep_wls_sirens, Program.general.MAX_NUM_SIRENE, 255, 0, this.PortaSeriale);
			err = await read_d_d(temp1, NumTipoSir, mappaRam.eep_wls_siren_type, NumTipoSir, 255, 0, this.PortaSeriale);

			if (res==0 && err==0)
			{
				// Only the first two type bytes are combined, low byte first, so NumTipoSir must
				// be at least 2 and type bits exist for sirens 0–15 only; bytes {0x05, 0x00} give
				// 0x0005.
				iTipoSir = (ushort)(temp1[0] + (temp1[1] << 8));
				for (byte i = 0; i < Program.general.MAX_NUM_SIRENE; i++)
				{
					_ram.SireneViaRadio[i].lettore = Convert.ToByte(temp[i]& 0x7f);
					_ram.SireneViaRadio[i].is_wireless = Program.general.IsBitSet(temp[i], 7);
					if (_ram.SireneViaRadio[i].is_wireless)
					{
						// A set type bit maps to tipo 0 and a clear one to tipo 1, so with 0x0005
						// wireless sirens 0 and 2 get tipo 0 and the rest tipo 1. Sirens that are
						// not wireless keep their previous tipo.
						_ram.SireneViaRadio[i].tipo = Program.general.IsBitSet16(iTipoSir, i) ? (byte)0 : (byte)1;
					}
				}
			}
			else
			{
				MessaggioErrore("{0x0097}", res, 0);
				return false;
			}

			return true;
		}
		#endregion

		#region Sirene
		/// <summary>
		/// Reads the siren presence bitmask, which sits after the proxi, expander and keypad blocks
		/// of the presence area starting at eep_disp_presenti; ScriviConfigurazioneSirene uses the
		/// same offset sum for its whole-table write.
		/// </summary>
		public async Task<bool> LeggiSireneConfigurate()
		{
			byte res = 255;
			byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI];
			byte[] tempApp = new byte[8];

			if (this.PortaSeriale == 255)
				return false;

			int Addr = mappaRam.eep_disp_presenti + mappaRam.MAX_NUM_STRUCT_PROXI_PRESENTI + mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI + mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI;
			res = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				// The bytes go into a zeroed 8-byte buffer before ToUInt16, so this needs
				// MAX_NUM_STRUCT_SIRENE_PRESENTI to be at most 8, and only the first two bytes
				// reach DevPresenti.Sirene.
				for (byte i = 0; i < mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI; i++)
				{
					tempApp[i] = temp[i];
				}

				_ram.DevPresenti.Sirene = BitConverter.ToUInt16(tempApp, 0);
			}
			else
			{
				MessaggioErrore("{0x0288}", res, 0);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Updates the siren presence bitmask. The whole-table path writes DevPresenti.Sirene to
		/// the presence area; the single path reads the mask from eep_sirene_presenti, sets bit
		/// quale and writes it back there, leaving the other bits as read.
		/// </summary>
		public async Task<bool> ScriviConfigurazioneSirene(int quale)
		{
			byte res = 255;

			if (this.PortaSeriale == 255)
				return false;

			if (quale == ushort.MaxValue)
			{
				byte[] NewValue = new byte[mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI];
				byte[] Temp = new byte[2];

				// GetBytes yields two bytes for the ushort, so the copy loop needs
				// MAX_NUM_STRUCT_SIRENE_PRESENTI to be at most 2.
				Temp = BitConverter.GetBytes(_ram.DevPresenti.Sirene);
				for (byte i = 0; i < mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI; i++)
				{
					NewValue[i] = Temp[i];
				}

				int Addr = mappaRam.eep_disp_presenti + mappaRam.MAX_NUM_STRUCT_PROXI_PRESENTI + mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI + mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI;
				res = await write_d_d(NewValue, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0291}", res, 1);
				return false;
			}

			byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI];
			byte[] tempApp = new byte[2];

			res = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, mappaRam.eep_sirene_presenti, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, 255, 0, this.PortaSeriale);
			ushort App = 0;
			if (res==0)
			{
				for (byte j = 0; j < mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI; j++)
				{
					tempApp[j] = temp[j];
				}
				App = BitConverter.ToUInt16(tempApp, 0);
			}
			else
			{
				MessaggioErrore("{0x0292}", res, 0);
				return false;
			}

			// A stored mask 0x0003 with quale 4 becomes 0x0013; setting a bit that is already set
			// leaves the mask unchanged. The byte cast means quale must be below 256.
			App = Program.general.SetBit16(App, (byte)quale, true);
			tempApp = BitConverter.GetBytes(App);

			for (byte k = 0; k < mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI; k++)
			{
				temp[k] = tempApp[k];
			}

			res = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, mappaRam.eep_sirene_presenti, mappaRam.MAX_NUM_STRUCT_SIRENE_PRESENTI, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				return true;
			}

			MessaggioErrore("{0x0293}", res, 1);
			return false;

		}


		/// <summary>
		/// Inverse of LeggiWLSDevice_Sirene: each siren's lettore with bit 7 carrying the wireless
		/// flag, plus the type bitmask where tipo 0 sets the siren's bit. Both writes are attempted
		/// before either result is checked, so the first can land while the second fails.
		/// </summary>
		public async Task<bool> ScriviWLSDevice_SIRENE()
		{
			byte res = 255,
				err = 255;

			if (this.PortaSeriale == 255)
				return false;

			// x contenere il tipo
			int NumTipoSir = (Program.general.MAX_NUM_SIRENE / 8) + 1;
			ushort iTipoSir = 0;

			byte[] temp = new byte[Program.general.MAX_NUM_SIRENE];
			byte[] temp1 = new byte[NumTipoSir];

			for (byte i = 0; i < Program.general.MAX_NUM_SIRENE; i++)
			{
				temp[i] = _ram.SireneViaRadio[i].lettore;
				temp[i] = Program.general.SetBit(temp[i], 7, _ram.SireneViaRadio[i].is_wireless);
				iTipoSir = Program.general.SetBit16(iTipoSir, i, _ram.SireneViaRadio[i].tipo == 0);
			}

			res = await write_d_d(temp, Program.general.MAX_NUM_SIRENE, mappaRam.eep_wls_sirens, Program.general.MAX_NUM_SIRENE, 255, 0, this.PortaSeriale);
			// Type bits are stored low byte first, matching the decoding in LeggiWLSDevice_Sirene;
			// type bytes past the second stay zero.
			temp1[1] = (byte)(iTipoSir >> 8);
			temp1[0] = (byte)(iTipoSir);

			err = await write_d_d(temp1, NumTipoSir, mappaRam.eep_wls_siren_type, NumTipoSir, 255, 0, this.PortaSeriale);

			if (res==0 && err==0)
			{
				return true;
			}
			MessaggioErrore("{0x0099}", res, 1);
			return false;
		}

		/// <summary>
		/// Writes 16-byte siren descriptions. The description area's address is held on the panel
		/// at k_sw_str_sirene, so each call first reads that 4-byte pointer, caches it in
		/// mappaRam.descrizioni_sirene and writes relative to it.
		/// </summary>
		public async Task<bool> ScriviDescrizioniSirene(int quale)
		{
			byte res = 255;
			byte[] Temp;

			if (this.PortaSeriale == 255)
				return false;

			if (quale == ushort.MaxValue)
			{
				byte[] NewValue = new byte[mappaRam.MAX_NUM_DESCRIZIONI_SIRENE];
				Temp = new byte[16];

				// Entry i fills bytes 16 * i to 16 * i + 15, so MAX_NUM_DESCRIZIONI_SIRENE must be
				// at least 16 * MAX_NUM_SIRENE.
				for (byte i = 0; i < Program.general.MAX_NUM_SIRENE; i++)
				{
					// MyGetBytes is asked for 16 bytes, and the copy below reads exactly 16 from
					// its result.
					Temp = MyGetBytes( _ram.Descrizioni.sirene[i].descrizione, 16);
					for (byte k = 0; k < 16; k++)
					{
						NewValue[16 * i + k] = Temp[k];
					}
				}

				byte[] Address = new byte[4];

				res = await read_d_d(Address, 4, mappaRam.k_sw_str_sirene, 4, 0, 0, this.PortaSeriale);
				if (res==0)
				{
					// The pointer is assembled low byte first: bytes {0x00, 0x10, 0x02, 0x00} give
					// 0x00021000.
					mappaRam.descrizioni_sirene =Address[0] + (Address[1] << 8) + (Address[2] << 16) + (Address[3] << 24);
					res = await write_d_d(NewValue, mappaRam.MAX_NUM_DESCRIZIONI_SIRENE, mappaRam.descrizioni_sirene, mappaRam.MAX_NUM_DESCRIZIONI_SIRENE, 255, 0, this.PortaSeriale);
					if (res==0)
					{
						return true;
					}

					MessaggioErrore("{0x0358}", res, 1);
					return false;
				}
				else
				{
					MessaggioErrore("{0x0359}", res, 1);
					return false;
				}
			}



			Temp = new byte[16];

			Temp = MyGetBytes(_ram.Descrizioni.sirene[quale].descrizione, 16);

			byte[] FindAddr = new byte[4];

			res = await read_d_d(FindAddr, 4, mappaRam.k_sw_str_sirene, 4, 0, 0, this.PortaSeriale);

			if (res==0)
			{
				mappaRam.descrizioni_sirene = FindAddr[0] + (FindAddr[1] << 8) + (FindAddr[2] << 16) + (FindAddr[3] << 24);

				// One description starts at the pointer plus 16 * quale, so quale 3 writes from
				// offset 48.
				res = await write_d_d(Temp, 16, mappaRam.descrizioni_sirene + (16 * quale), 16, 255, 0, this.PortaSeriale);


				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0360}", res, 1);
				return false;
			}

			MessaggioErrore("{0x0361}", res, 1);
			return false;


		}

		#endregion
		#region EXPANDER

		/// <summary>
		/// Updates the expander presence mask, which follows the proxi block in the presence area.
		/// The whole-table path writes the leading MAX_NUM_STRUCT_EXPANDER_PRESENTI bytes of
		/// DevPresenti.Expander; the single path reads the mask, sets bit quale and writes the same
		/// byte count back.
		/// </summary>
		public async Task<bool> ScriviConfigurazioneExpander(int quale)
		{
			byte res = 255;
			int Addr = mappaRam.eep_disp_presenti + mappaRam.MAX_NUM_STRUCT_PROXI_PRESENTI;

			if (this.PortaSeriale == 255)
				return false;

			if (quale == ushort.MaxValue)
			{
				byte[] NewValue = new byte[mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI];
				byte[] Temp = new byte[8];

				Temp = BitConverter.GetBytes(_ram.DevPresenti.Expander);
				for(byte i=0;i < mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI;i++)
				{
					NewValue[i] = Temp[i];
				}

				res = await write_d_d(NewValue, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0281}", res, 1);
				return false;
			}

			byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI];
			byte[] tempApp = new byte[8];

			res = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, 255, 0, this.PortaSeriale);
			ulong App = 0;
			if (res==0)
			{
				for (byte j = 0; j < mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI; j++)
				{
					tempApp[j] = temp[j];
				}
				// Bytes 6 and 7 are cleared before conversion, so only bits 0–47 of the mask read
				// from the panel reach App.
				tempApp[6] = 0;
				tempApp[7] = 0;
				App = BitConverter.ToUInt64(tempApp, 0);
			}
			else
			{
				MessaggioErrore("{0x0282}", res, 0);
				return false;
			}

			// A mask 0x01 with quale 2 becomes 0x05; only the first
			// MAX_NUM_STRUCT_EXPANDER_PRESENTI bytes of the result are copied out for the write.
			App = Program.general.SetBit64(App, (byte)quale, true);
			tempApp = BitConverter.GetBytes(App);

			for (byte k = 0; k < mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI; k++)
			{
				temp[k] = tempApp[k];
			}

			res = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				return true;
			}

			MessaggioErrore("{0x0283}", res, 1);
			return false;

		}

		/// <summary>
		/// Updates the mask of enabled radio expanders at eep_exp_wireless, transferring the
		/// leading MAX_NUM_EXP_WIRELESS bytes of a 64-bit value in either path.
		/// </summary>
		public async Task<bool> ScriviRadioExpander(int quale)
		{
			byte res = 255;
			byte[] temp = new byte[8];

			if (quale == ushort.MaxValue)
			{
				temp = BitConverter.GetBytes(_ram.exp_wireless.abilitati);
				res = await write_d_d(temp, mappaRam.MAX_NUM_EXP_WIRELESS, mappaRam.eep_exp_wireless, mappaRam.MAX_NUM_EXP_WIRELESS, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0089}", res, 0);
				return false;
			}

			// The buffer starts zeroed and ToUInt64 reads all 8 bytes of it, so
			// MAX_NUM_EXP_WIRELESS must be at most 8.
			res = await read_d_d(temp, mappaRam.MAX_NUM_EXP_WIRELESS, mappaRam.eep_exp_wireless, mappaRam.MAX_NUM_EXP_WIRELESS, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				ulong App = 0;
				App = BitConverter.ToUInt64(temp, 0);

				// Convert.ToByte throws OverflowException for quale outside 0–255 instead of
				// wrapping as the byte casts in the other methods do.
				App = Program.general.SetBit64(App, Convert.ToByte(quale), true);
				temp = BitConverter.GetBytes(App);


				res = await write_d_d(temp, mappaRam.MAX_NUM_EXP_WIRELESS, mappaRam.eep_exp_wireless, mappaRam.MAX_NUM_EXP_WIRELESS, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0090}", res, 0);
				return false;
			}

			MessaggioErrore("{0x0091}", res, 0);
			return false;

		}


		#endregion

		#region Tastiere
		/// <summary>
		/// Reads the keypad presence mask, placed after the proxi and expander blocks, as two bytes
		/// low first; {0x05, 0x00} marks keypads 0 and 2 present.
		/// </summary>
		public async Task<bool> LeggiTastiereConfigurate()
		{
			byte res = 255;
			byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI];

			if (this.PortaSeriale == 255)
				return false;

			int Addr = mappaRam.eep_disp_presenti + mappaRam.MAX_NUM_STRUCT_PROXI_PRESENTI + mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI;
			res = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				_ram.DevPresenti.Tastiere = (ushort)(temp[0] + (temp[1] << 8));
			}
			else
			{
				MessaggioErrore("{0x0262}", res, 0);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Serialises keypad programming into fixed-size records at exf_prg_tastiere: four bytes of
		/// aree low first, then five bytes per function key (tipo, a zero byte, parametro low,
		/// parametro high, opzioni), then flags. Each record takes MAX_NUM_DATI_TASTIERE bytes,
		/// which must be at least 4 + 5 * MAX_NUM_F_TASTIERE + 1; two function keys would need 15.
		/// </summary>
		public async Task<bool> ScriviTastiere(int quale)
		{
			byte res = 255;

			if (this.PortaSeriale == 255)
				return false;

			if (quale == ushort.MaxValue)
			{
				// NewValue must hold MAX_NUM_TASTIERE records of MAX_NUM_DATI_TASTIERE bytes each
				// within MAX_NUM_STRUCT_TASTIERE.
				byte[] NewValue = new byte[mappaRam.MAX_NUM_STRUCT_TASTIERE];
				byte j, k;

				for (byte i = 0; i < Program.general.MAX_NUM_TASTIERE; i++)
				{
					j = 0;
					// j is the offset inside keypad i's record; records start at multiples of
					// MAX_NUM_DATI_TASTIERE, so any bytes a record does not fill stay zero.
					NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE] = (byte)(_ram.tastiere[i].aree >> 0 & 0xff);
					j++;
					NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = (byte)(_ram.tastiere[i].aree >> 8 & 0xff);
					j++;
					NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = (byte)(_ram.tastiere[i].aree >> 16 & 0xff);
					j++;
					NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = (byte)(_ram.tastiere[i].aree >> 24 & 0xff);
					j++;

					for (k = 0; k < Program.general.MAX_NUM_F_TASTIERE; k++)
					{
						NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = (byte)_ram.tastiere[i].tasti_funzione[k].tipo;
						j++;
						// The second byte of each key slot is written as zero, and the cast above
						// keeps only tipo's low byte.
						NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = 0;
						j++;
						NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = (byte)_ram.tastiere[i].tasti_funzione[k].parametro;
						j++;
						NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = (byte)(_ram.tastiere[i].tasti_funzione[k].parametro >> 8);
						j++;
						NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = _ram.tastiere[i].tasti_funzione[k].opzioni.opzioni;
						j++;
					}
					NewValue[i * Program.general.MAX_NUM_DATI_TASTIERE + j] = _ram.tastiere[i].flags;
				}

				res = await write_d_d(NewValue, mappaRam.MAX_NUM_STRUCT_TASTIERE, mappaRam.exf_prg_tastiere, mappaRam.MAX_NUM_STRUCT_TASTIERE, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0268}", res, 1);
				return false;
			}

			// Single keypad: same record layout, written at exf_prg_tastiere +
			// MAX_NUM_DATI_TASTIERE * quale so it covers exactly one record of the whole-table
			// layout.
			byte[] Temp = new byte[Program.general.MAX_NUM_DATI_TASTIERE];
			byte Kk = 0;

			Temp[0] = (byte)(_ram.tastiere[quale].aree >> 0 & 0xff);
			Kk++;
			Temp[Kk] = (byte)(_ram.tastiere[quale].aree >> 8 & 0xff);
			Kk++;
			Temp[Kk] = (byte)(_ram.tastiere[quale].aree >> 16 & 0xff);
			Kk++;
			Temp[Kk] = (byte)(_ram.tastiere[quale].aree >> 24 & 0xff);
			Kk++;

			for (byte k = 0; k < Program.general.MAX_NUM_F_TASTIERE; k++)
			{
				Temp[Kk] = (byte)_ram.tastiere[quale].tasti_funzione[k].tipo;
				Kk++;
				Temp[Kk] = 0;
				Kk++;
				Temp[Kk] = (byte)_ram.tastiere[quale].tasti_funzione[k].parametro;
				Kk++;
				Temp[Kk] = (byte)(_ram.tastiere[quale].tasti_funzione[k].parametro >> 8);
				Kk++;
				Temp[Kk] = _ram.tastiere[quale].tasti_funzione[k].opzioni.opzioni;
				Kk++;
			}
			Temp[Kk] = _ram.tastiere[quale].flags;

			res = await write_d_d(Temp, Program.general.MAX_NUM_DATI_TASTIERE, mappaRam.exf_prg_tastiere + (Program.general.MAX_NUM_DATI_TASTIERE * quale), Program.general.MAX_NUM_DATI_TASTIERE, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				return true;
			}

			MessaggioErrore("{0x0269}", res, 1);
			return false;
		}

		/// <summary>
		/// Writes keypad descriptions the same way as ScriviDescrizioniSirene, using the pointer at
		/// k_sw_str_tastiere and caching it in mappaRam.descrizioni_tastiere; entries are 16 bytes,
		/// so keypad 2 starts 32 bytes past the pointer.
		/// </summary>
		public async Task<bool> ScriviDescrizioniTastiere(int quale)
		{
			byte res = 255;
			byte[] Temp;

			if(this.PortaSeriale==255)
				return false;

			if (quale == ushort.MaxValue)
			{
				byte[] NewValue = new byte[mappaRam.MAX_NUM_DESCRIZIONI_TASTIERE];
				Temp = new byte[16];

				for (byte i = 0; i < Program.general.MAX_NUM_TASTIERE; i++)
				{
					Temp = MyGetBytes( _ram.Descrizioni.tastiere[i].descrizione, 16);
					for (byte k = 0; k < 16; k++)
					{
						NewValue[16 * i + k] = Temp[k];
					}
				}

				byte[] Address = new byte[4];

				res = await read_d_d(Address, 4, mappaRam.k_sw_str_tastiere, 4, 0, 0, this.PortaSeriale);
				if (res==0)
				{
					// The pointer bytes combine low first into an int; a top byte of 0x80 or more
					// lands in the sign bit and gives a negative address.
					mappaRam.descrizioni_tastiere =Address[0] + (Address[1] << 8) + (Address[2] << 16) + (Address[3] << 24);
					res = await write_d_d(NewValue, mappaRam.MAX_NUM_DESCRIZIONI_TASTIERE, mappaRam.descrizioni_tastiere, mappaRam.MAX_NUM_DESCRIZIONI_TASTIERE, 255, 0, this.PortaSeriale);
					if (res==0)
					{
						return true;
					}
					MessaggioErrore("{0x0342}", res, 1);
					return false;
				}
				else
				{
					MessaggioErrore("{0x0343}", res, 1);
					return false;
				}
			}

			Temp = new byte[16];
			Temp = MyGetBytes( _ram.Descrizioni.tastiere[quale].descrizione,16);

			byte[] FindAddr = new byte[4];

			res = await read_d_d(FindAddr, 4, mappaRam.k_sw_str_tastiere, 4, 0, 0, this.PortaSeriale);

			if (res==0)
			{
				mappaRam.descrizioni_tastiere = FindAddr[0] + (FindAddr[1] << 8) + (FindAddr[2] << 16) + (FindAddr[3] << 24);
				res = await write_d_d(Temp, 16, mappaRam.descrizioni_tastiere + (16 * quale), 16, 255, 0, this.PortaSeriale);

				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0344}", res, 1);
				return false;
			}

			MessaggioErrore("{0x0345}", res, 1);
			return false;


		}

		/// <summary>
		/// Inverse of LeggiPrgGenericTerm: each terminal's option byte starts from sensore_video,
		/// bit 4 follows is_video and bit 5 follows is_wireless, then sensitivity and type_amp
		/// follow. sensore_video 2 with is_video 1 and is_wireless 0 gives 0x12.
		/// </summary>
		public async Task<bool> ScriviPrgGenericTerm(int quale)
		{
			byte res = 255;
			byte Temp = 0;
			byte[] NewValue;
			int i;

			if (this.PortaSeriale == 255)
				return false;

			if (quale == ushort.MaxValue)
			{
				NewValue = new byte[mappaRam.MAX_NUM_WLS_PGM_DATA];

				for (i = 0; i < Program.general.MAX_NUM_TERMINALI_LOGICI; i++)
				{
					Temp = 0;
					Temp = _ram.prg_generic_term[i].generic_opt.sensore_video;
					// Only a stored value of exactly 1 counts as set; any other is_video or
					// is_wireless value is passed as false.
					Temp = Program.general.SetBit(Temp,4, (_ram.prg_generic_term[i].generic_opt.is_video == 1));
					Temp = Program.general.SetBit(Temp,5, (_ram.prg_generic_term[i].generic_opt.is_wireless == 1));
					NewValue[(i * 3) + 0] = Temp;
					NewValue[(i * 3) + 1] = _ram.prg_generic_term[i].sensitivity;
					NewValue[(i * 3) + 2] = _ram.prg_generic_term[i].type_amp;
				}
				if (this.PortaSeriale == 255)
					return false;

				res = await write_d_d(NewValue, mappaRam.MAX_NUM_WLS_PGM_DATA, mappaRam.exf_prg_generic_term, mappaRam.MAX_NUM_WLS_PGM_DATA, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0099}", res, 1);
				return false;
			}

			NewValue = new byte[3];

			if (this.PortaSeriale == 255)
				return false;


			// Get Data
			Temp = 0;
			Temp = _ram.prg_generic_term[quale].generic_opt.sensore_video;	// 0 -> 3
			Temp = Program.general.SetBit(Temp,4, (_ram.prg_generic_term[quale].generic_opt.is_video == 1));	// 0 = not video; 1 = video
			Temp = Program.general.SetBit(Temp,5, (_ram.prg_generic_term[quale].generic_opt.is_wireless == 1));	// 0 = not wireless; 1 = wireless
			NewValue[0] = Temp;
			NewValue[1] = _ram.prg_generic_term[quale].sensitivity;
			NewValue[2] = _ram.prg_generic_term[quale].type_amp;

			if (this.PortaSeriale == 255)
				return false;

			// One terminal's three bytes go to exf_prg_generic_term + 3 * quale, the offset
			// LeggiPrgGenericTerm reads for that terminal.
			res = await write_d_d(NewValue, 3, mappaRam.exf_prg_generic_term + (3 * quale), 3, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				return true;
			}

			MessaggioErrore("{0x0100}", res, 1);
			return false;
		}
		/// <summary>
		/// Inverse of LeggiWLSDevice_Tastiere: one byte per keypad, lettore with bit 7 carrying the
		/// wireless flag.
		/// </summary>
		public async Task<bool> ScriviWLSDevice_TASTIERE()
		{
			byte res = 255;

			if (this.PortaSeriale == 255)
				return false;

			byte[] temp = new byte[Program.general.MAX_NUM_TASTIERE];

			for (byte i = 0; i < Program.general.MAX_NUM_TASTIERE; i++)
			{
				temp[i] = _ram.TastiereViaRadio[i].lettore;
				temp[i] = Program.general.SetBit(temp[i], 7, _ram.TastiereViaRadio[i].is_wireless);
			}

			res = await write_d_d(temp, Program.general.MAX_NUM_TASTIERE, mappaRam.eep_wls_tastiere, Program.general.MAX_NUM_TASTIERE, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				return true;
			}
			MessaggioErrore("{0x0099}", res, 1);
			return false;
		}

		/// <summary>
		/// Keypad presence mask, two bytes low first, at the address LeggiTastiereConfigurate
		/// reads. The whole-table path writes DevPresenti.Tastiere; the single path reads the mask,
		/// sets bit quale and writes it back, so 0x0005 with quale 1 becomes 0x0007.
		/// </summary>
		public async Task<bool> ScriviConfigurazioneTastiere(int quale)
		{
			byte res = 255;
			int Addr = mappaRam.eep_disp_presenti + mappaRam.MAX_NUM_STRUCT_PROXI_PRESENTI + mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI;

			if (this.PortaSeriale == 255)
				return false;

			if (quale == ushort.MaxValue)
			{
				byte[] NewValue = new byte[mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI];
				// Only bytes 0 and 1 are filled; any further bytes of the block are written as
				// zero.
				NewValue[0] = (byte)(_ram.DevPresenti.Tastiere & 0xff);
				NewValue[1] = (byte)((_ram.DevPresenti.Tastiere & 0xff00) >> 8);

				res = await write_d_d(NewValue, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, 255, 0, this.PortaSeriale);
				if (res==0)
				{
					return true;
				}

				MessaggioErrore("{0x0263}", res, 1);
				return false;
			}

			byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI];

			res = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, 255, 0, this.PortaSeriale);
			ushort App = 0;
			if (res==0)
			{
				App = (ushort)(temp[0] + (temp[1] << 8));
			}
			else
			{
				MessaggioErrore("{0x0264}", res, 0);
				return false;
			}

			App = Program.general.SetBit16(App, (byte)quale, true);
			temp[0] = (byte)(App & 0xff);
			temp[1] = (byte)((App & 0xff00) >> 8);

			res = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, Addr, mappaRam.MAX_NUM_STRUCT_TASTIERE_PRESENTI, 255, 0, this.PortaSeriale);
			if (res==0)
			{
				return true;
			}

			MessaggioErrore("{0x0265}", res, 1);
			return false;
		}




		#endregion




    }
}
