/*
 * Moves alarm-panel key settings and key descriptions between the in-memory `_ram` image and
 * device memory over the open serial port, and edits terminal slots. Each key transfer takes
 * `quale`: 0xFFFF means every key in one block transfer, and any other value is one key index
 * whose address is offset from the block base. Key records and descriptions go through `read_d_d`
 * and `write_d_d` with addresses from `mappaRam`. The description base address is re-read from a
 * 4-byte pointer before each description transfer and cached in `mappaRam.descrizioni_chiavi`.
 * Terminal insertion and deletion only rewrite `_ram`, and radio enrol or remove commands go
 * through the cloud manager's `PrimeCommand`.
 */
using System;
using System.Text;
using Xamarin.Forms;
using System.Threading.Tasks;
using MvvmHelpers;
using PrilaZa.Views;
using System.Resources;
using PrilaZa.Program;
using SkiaSharp;
using Xamarin.Essentials;
using System.Net.Http;
using Newtonsoft.Json;
using Microsoft.AppCenter.Crashes;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        /// <summary>
        /// Reads the enable flags and the record of one key or of all keys into `_ram.Chiavi` and
        /// returns true on success. Both reads are attempted even if the first fails. On failure
        /// the error shows only the record read's code, with 0 as the last argument, as on every
        /// read path here.
        /// </summary>
        public async Task<bool> LeggiChiavi(int quale)
        {
            byte Lret = 255;
            byte Lret1 = 255;
            if (PortaSeriale == 255) // se non c'è nessuna porta aperta esco
                return false;
            // For all keys, the record block and the enable bitmap are each read in a single
            // transfer.
            if (quale == 0XFFFF)
            {
                byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_CHIAVI];
                // The bitmap holds one bit per key plus one spare byte. With 64 keys that would be
                // 64/8+1 = 9 bytes.
                byte[] temp1 = new byte[(general.MAX_NUM_CHIAVI / 8) + 1];
                Lret1 = await read_d_d(temp1, general.MAX_NUM_CHIAVI / 8 + 1, mappaRam.eep_chiavi_abilitate, (general.MAX_NUM_CHIAVI / 8) + 1, 0xff, 0, PortaSeriale);

                Lret = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_CHIAVI, mappaRam.exf_prg_chiavi, mappaRam.MAX_NUM_STRUCT_CHIAVI, 0xff, 0, PortaSeriale);

                if ((Lret == 0) && (Lret1 == 0))
                {

                    // Each key owns a MAX_NUM_DATI_CHIAVI-byte record at offset
                    // i*MAX_NUM_DATI_CHIAVI. Multi-byte fields are little-endian. Bytes 5, 9, 13
                    // and 17 are skipped on read, and the write paths fill them with 0.
                    for (byte i = 0; i < general.MAX_NUM_CHIAVI; i++)
                    {
                        _ram.Chiavi[i].abilitato = VerificaAbilitazioneChiave(temp1, i);
                        // Area mask from bytes 0–3, low byte first. For example, bytes
                        // 0x01,0x02,0x00,0x00 give 0x0201 = 513.
                        _ram.Chiavi[i].aree = ((uint)temp[(i * general.MAX_NUM_DATI_CHIAVI + 0)]) + ((uint)temp[(i * general.MAX_NUM_DATI_CHIAVI + 1)] << 8) + ((uint)temp[(i * general.MAX_NUM_DATI_CHIAVI + 2)] << 16) + ((uint)temp[(i * general.MAX_NUM_DATI_CHIAVI + 3)] << 24);
                        _ram.Chiavi[i].macro_chiave.tipo = temp[(i * general.MAX_NUM_DATI_CHIAVI + 4)];
                        // Each macro is a type byte followed by a 16-bit parameter two bytes
                        // later. The four macros sit at offsets 4, 8, 12 and 16.
                        _ram.Chiavi[i].macro_chiave.parametro = (ushort)(temp[(i * general.MAX_NUM_DATI_CHIAVI + 6)] + (temp[(i * general.MAX_NUM_DATI_CHIAVI + 7)] << 8));
                        _ram.Chiavi[i].macro_chiave1.tipo = temp[(i * general.MAX_NUM_DATI_CHIAVI + 8)];
                        _ram.Chiavi[i].macro_chiave1.parametro = (ushort)(temp[(i * general.MAX_NUM_DATI_CHIAVI + 10)] + (temp[(i * general.MAX_NUM_DATI_CHIAVI + 11)] << 8));
                        _ram.Chiavi[i].macro_chiave2.tipo = temp[(i * general.MAX_NUM_DATI_CHIAVI + 12)];
                        _ram.Chiavi[i].macro_chiave2.parametro = (ushort)(temp[(i * general.MAX_NUM_DATI_CHIAVI + 14)] + (temp[(i * general.MAX_NUM_DATI_CHIAVI + 15)] << 8));
                        _ram.Chiavi[i].macro_chiave3.tipo = temp[(i * general.MAX_NUM_DATI_CHIAVI + 16)];
                        _ram.Chiavi[i].macro_chiave3.parametro = (ushort)(temp[(i * general.MAX_NUM_DATI_CHIAVI + 18)] + (temp[(i * general.MAX_NUM_DATI_CHIAVI + 19)] << 8));
                        // Options byte at offset 20 and timer at offset 21 close the record.
                        _ram.Chiavi[i].opzioni.byte_opzioni = temp[i * general.MAX_NUM_DATI_CHIAVI + 20];
                        _ram.Chiavi[i].timer = temp[i * general.MAX_NUM_DATI_CHIAVI + 21];
                    }
                }
                else
                {
                    MessaggioErrore("{0x0170}", Lret, 0);
                    return false;
                }
            }
            else
            {
                // For a single key, only the bitmap byte that holds its bit and its own record are
                // read.
                byte[] temp1 = new byte[general.MAX_NUM_DATI_CHIAVI];
                byte[] temp = new byte[1];
                // Key `quale` is bit quale%8 of bitmap byte quale/8. For example, key 13 is bit 5
                // of byte 1.
                Lret1 = await read_d_d(temp, 1, mappaRam.eep_chiavi_abilitate + quale / 8, 1, 0xff, 0, PortaSeriale);

                // Record address is the block base plus quale*MAX_NUM_DATI_CHIAVI, matching the
                // offsets used by the all-keys path.
                Lret = await read_d_d(temp1, general.MAX_NUM_DATI_CHIAVI, mappaRam.exf_prg_chiavi + (quale * general.MAX_NUM_DATI_CHIAVI), general.MAX_NUM_DATI_CHIAVI, 0xff, 0, PortaSeriale);


                if ((Lret == 0) && (Lret1 == 0))
                {
                    _ram.Chiavi[quale].abilitato = general.IsBitSet(temp[0], Convert.ToByte(quale % 8));
                    _ram.Chiavi[quale].aree = ((uint)temp1[0]) + ((uint)temp1[1] << 8) + ((uint)temp1[2] << 16) + ((uint)temp1[3] << 24);
                    _ram.Chiavi[quale].macro_chiave.tipo = temp1[4];
                    _ram.Chiavi[quale].macro_chiave.parametro = (ushort)(temp1[6] + (temp1[7] << 8));
                    _ram.Chiavi[quale].macro_chiave1.tipo = temp1[8];
                    _ram.Chiavi[quale].macro_chiave1.parametro = (ushort)(temp1[10] + (temp1[11] << 8));
                    _ram.Chiavi[quale].macro_chiave2.tipo = temp1[12];
                    _ram.Chiavi[quale].macro_chiave2.parametro = (ushort)(temp1[14] + (temp1[15] << 8));
                    _ram.Chiavi[quale].macro_chiave3.tipo = temp1[16];
                    _ram.Chiavi[quale].macro_chiave3.parametro = (ushort)(temp1[18] + (temp1[19] << 8));
                    _ram.Chiavi[quale].opzioni.byte_opzioni = temp1[20];
                    _ram.Chiavi[quale].timer = temp1[21];
                }
                else
                {
                    MessaggioErrore("{0x0171}", Lret, 0);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the enable bit of key `i` from a full bitmap, with the same byte/bit split as
        /// the single-key path.
        /// </summary>
        private bool VerificaAbilitazioneChiave(byte[] temp1, byte i)
        {
            byte vn = Convert.ToByte(i / 8);
            byte bt = Convert.ToByte(i % 8);
            return general.IsBitSet(temp1[vn], bt);
        }
        /// <summary>
        /// Reads the 16-byte descriptions of one key or of all keys into `_ram.Descrizioni.chiavi`.
        /// The 4-byte pointer at `k_sw_str_chiavi` is read first, because the descriptions live at
        /// the address it holds. If the pointer read fails, no description is read.
        /// </summary>
        public async Task<bool> LeggiDescrizioniChiavi(int quale)
        {
            byte Lret = 255;
            ASCIIEncoding AE = new ASCIIEncoding();
            if (PortaSeriale == 255) // se non c'è nessuna porta aperta esco
                return false;
            if (quale == 0XFFFF)
            {
                byte[] buff = new byte[mappaRam.MAX_NUM_DESCRIZIONI_CHIAVI];
                byte[] add = new byte[4];

                // The pointer read passes 0 instead of 0xff as its fifth argument, unlike the data
                // reads.
                Lret = await read_d_d(add, 4, mappaRam.k_sw_str_chiavi, 4, 0, 0, PortaSeriale);
                if (Lret == 0)
                {
                    // Little-endian pointer, stored in `mappaRam.descrizioni_chiavi` so that later
                    // description transfers in this class use it.
                    mappaRam.descrizioni_chiavi = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);

                    Lret = await read_d_d(buff, mappaRam.MAX_NUM_DESCRIZIONI_CHIAVI, mappaRam.descrizioni_chiavi, mappaRam.MAX_NUM_DESCRIZIONI_CHIAVI, 0xff, 0, PortaSeriale);
                    if (Lret == 0)
                    {

                        for (byte i = 0; i < general.MAX_NUM_CHIAVI; i++)
                        {
                            // Description of key i occupies bytes i*16 to i*16+15 of the block.
                            _ram.Descrizioni.chiavi[i].descrizione = MyGetString(buff, i * 16, 16);
                        }
                    }
                    else
                    {
                        MessaggioErrore("{0x0362}", Lret, 0);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0363}", Lret, 0);
                    return false;
                }
            }
            else
            {
                // Here `add` holds the 16-byte description and `buff` holds the 4-byte pointer,
                // the reverse of the all-keys branch.
                byte[] add = new byte[16];
                byte[] buff = new byte[4];

                Lret = await read_d_d(buff, 4, mappaRam.k_sw_str_chiavi, 4, 0, 0, PortaSeriale);
                if (Lret == 0)
                {
                    mappaRam.descrizioni_chiavi = buff[0] + (buff[1] << 8) + (buff[2] << 16) + (buff[3] << 24);

                    // Single description address is base + 16*quale. For example, key 5 starts at
                    // base + 80.
                    Lret = await read_d_d(add, 16, mappaRam.descrizioni_chiavi + (16 * quale), 16, 0xff, 0, PortaSeriale);
                    if (Lret == 0)
                    {
                        _ram.Descrizioni.chiavi[quale].descrizione = MyGetString(add, 0, 16);
                    }
                    else
                    {
                        MessaggioErrore("{0x0364}", Lret, 0);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0365}", Lret, 0);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the enable flags and the record of one key or of all keys from `_ram.Chiavi` to
        /// the device and returns true only if both writes succeed. Bit 7 of record byte 10 is
        /// never taken from `_ram`. It is copied from the record currently on the device, so the
        /// value in memory is overwritten by what the device holds. Errors report only the record
        /// write's code, with 1 as the last argument, as on every write path here.
        /// </summary>
        public async Task<bool> ScriviChiavi(int quale)
        {
            byte Lret = 255;
            byte Lret1 = 255;
            if (PortaSeriale == 255) // se non c'è nessuna porta aperta esco
                return false;
            if (quale == 0XFFFF)
            {
                byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_CHIAVI];
                byte[] temp1 = new byte[(general.MAX_NUM_CHIAVI / 8) + 1];
                // `temp2` receives the records currently on the device, only to recover bit 7 of
                // byte 10 of each key.
                byte[] temp2 = new byte[mappaRam.MAX_NUM_STRUCT_CHIAVI];

                // Serializes each key into the same layout that LeggiChiavi parses, with the spare
                // bytes set to 0.
                for (byte i = 0; i < general.MAX_NUM_CHIAVI; i++)
                {
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 0] = (byte)(_ram.Chiavi[i].aree & 0x000000ff);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 1] = (byte)((_ram.Chiavi[i].aree & 0x0000ff00) >> 8);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 2] = (byte)((_ram.Chiavi[i].aree & 0x00ff0000) >> 16);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 3] = (byte)((_ram.Chiavi[i].aree & 0xff000000) >> 24);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 4] = (byte)_ram.Chiavi[i].macro_chiave.tipo;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 5] = 0;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 6] = (byte)(_ram.Chiavi[i].macro_chiave.parametro & 0xff);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 7] = (byte)((_ram.Chiavi[i].macro_chiave.parametro & 0xff00) >> 8);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 8] = (byte)_ram.Chiavi[i].macro_chiave1.tipo;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 9] = 0;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 10] = (byte)(_ram.Chiavi[i].macro_chiave1.parametro & 0xff);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 11] = (byte)((_ram.Chiavi[i].macro_chiave1.parametro & 0xff00) >> 8);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 12] = (byte)_ram.Chiavi[i].macro_chiave2.tipo;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 13] = 0;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 14] = (byte)(_ram.Chiavi[i].macro_chiave2.parametro & 0xff);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 15] = (byte)((_ram.Chiavi[i].macro_chiave2.parametro & 0xff00) >> 8);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 16] = (byte)_ram.Chiavi[i].macro_chiave3.tipo;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 17] = 0;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 18] = (byte)(_ram.Chiavi[i].macro_chiave3.parametro & 0xff);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 19] = (byte)((_ram.Chiavi[i].macro_chiave3.parametro & 0xff00) >> 8);
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 20] = _ram.Chiavi[i].opzioni.byte_opzioni;
                    temp[i * general.MAX_NUM_DATI_CHIAVI + 21] = _ram.Chiavi[i].timer;
                    // `temp1` starts zeroed and every key's bit is set or cleared from
                    // `abilitato`, so the whole bitmap is rebuilt from `_ram`.
                    temp1[i / 8] = general.SetBit(temp1[i / 8], Convert.ToByte(i % 8), _ram.Chiavi[i].abilitato);
                }
                // If this read fails, the preserving step is skipped and byte 10 is written
                // exactly as built from `_ram`.
                Lret = await read_d_d(temp2, mappaRam.MAX_NUM_STRUCT_CHIAVI, mappaRam.exf_prg_chiavi, mappaRam.MAX_NUM_STRUCT_CHIAVI, 0xff, 0, PortaSeriale);
                if (Lret == 0x00)
                {
                    for (int i = 0; i < general.MAX_NUM_CHIAVI; i++)
                    {
                        // Byte 10 is the low byte of `macro_chiave1.parametro`, so bit 7 of that
                        // parameter keeps the device's value.
                        temp[i * general.MAX_NUM_DATI_CHIAVI + 10] = general.SetBit(temp[i * general.MAX_NUM_DATI_CHIAVI + 10], 7, general.IsBitSet(temp2[i * general.MAX_NUM_DATI_CHIAVI + 10], 7));

                    }

                }
                // Records are written before the bitmap. A failed record write does not stop the
                // bitmap write.
                Lret = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_CHIAVI, mappaRam.exf_prg_chiavi, mappaRam.MAX_NUM_STRUCT_CHIAVI, 0xff, 0, PortaSeriale);

                Lret1 = await write_d_d(temp1, general.MAX_NUM_CHIAVI / 8 + 1, mappaRam.eep_chiavi_abilitate, (general.MAX_NUM_CHIAVI / 8) + 1, 0xff, 0, PortaSeriale);

                if ((Lret == 0) && (Lret1 == 0))
                {
                    return true;
                }
                else
                {
                    MessaggioErrore("{0x0172}", Lret, 1);
                    return false;
                }
            }
            else
            {
                // Single-key write: `temp` holds one bitmap byte, `temp2` the new record and
                // `temp3` the record currently on the device.
                byte[] temp = new byte[1];
                byte[] temp2 = new byte[general.MAX_NUM_DATI_CHIAVI];
                byte[] temp3 = new byte[general.MAX_NUM_DATI_CHIAVI];

                temp2[0] = (byte)(_ram.Chiavi[quale].aree & 0x000000ff);
                temp2[1] = (byte)((_ram.Chiavi[quale].aree & 0x0000ff00) >> 8);
                temp2[2] = (byte)((_ram.Chiavi[quale].aree & 0x00ff0000) >> 16);
                temp2[3] = (byte)((_ram.Chiavi[quale].aree & 0xff000000) >> 24);
                temp2[4] = (byte)_ram.Chiavi[quale].macro_chiave.tipo;
                temp2[5] = 0;
                temp2[6] = (byte)(_ram.Chiavi[quale].macro_chiave.parametro & 0xff);
                temp2[7] = (byte)((_ram.Chiavi[quale].macro_chiave.parametro & 0xff00) >> 8);
                temp2[8] = (byte)_ram.Chiavi[quale].macro_chiave1.tipo;
                temp2[9] = 0;
                temp2[10] = (byte)(_ram.Chiavi[quale].macro_chiave1.parametro & 0xff);
                temp2[11] = (byte)((_ram.Chiavi[quale].macro_chiave1.parametro & 0xff00) >> 8);
                temp2[12] = (byte)_ram.Chiavi[quale].macro_chiave2.tipo;
                temp2[13] = 0;
                temp2[14] = (byte)(_ram.Chiavi[quale].macro_chiave2.parametro & 0xff);
                temp2[15] = (byte)((_ram.Chiavi[quale].macro_chiave2.parametro & 0xff00) >> 8);
                temp2[16] = (byte)_ram.Chiavi[quale].macro_chiave3.tipo;
                temp2[17] = 0;
                temp2[18] = (byte)(_ram.Chiavi[quale].macro_chiave3.parametro & 0xff);
                temp2[19] = (byte)((_ram.Chiavi[quale].macro_chiave3.parametro & 0xff00) >> 8);
                temp2[20] = _ram.Chiavi[quale].opzioni.byte_opzioni;
                temp2[21] = _ram.Chiavi[quale].timer;

                // The bitmap byte is read, modified and written back so that the other seven keys
                // sharing it keep their bits. If this read fails, nothing is written and Lret1
                // stays 255, so the method returns false.
                if (await read_d_d(temp, 1, mappaRam.eep_chiavi_abilitate + quale / 8, 1, 0xff, 0, PortaSeriale) == 0x00)
                {
                    temp[0] = general.SetBit(temp[0], Convert.ToByte(quale % 8), _ram.Chiavi[quale].abilitato);
                    Lret1 = await write_d_d(temp, 1, mappaRam.eep_chiavi_abilitate + quale / 8, 1, 0xff, 0, PortaSeriale);

                }
                // Same bit-7 preservation as the all-keys path. If this read fails, byte 10 is
                // written as built.
                if (await read_d_d(temp3, general.MAX_NUM_DATI_CHIAVI, mappaRam.exf_prg_chiavi + (quale * general.MAX_NUM_DATI_CHIAVI), general.MAX_NUM_DATI_CHIAVI, 0xff, 0, PortaSeriale) == 0x00)
                {
                    temp2[10] = general.SetBit(temp2[10], 7, general.IsBitSet(temp3[10], 7));
                }

                // The record write happens even when the bitmap update did not.
                Lret = await write_d_d(temp2, general.MAX_NUM_DATI_CHIAVI, mappaRam.exf_prg_chiavi + (quale * general.MAX_NUM_DATI_CHIAVI), general.MAX_NUM_DATI_CHIAVI, 0xff, 0, PortaSeriale);


                if ((Lret == 0) && (Lret1 == 0))
                {
                    return true;
                }
                else
                {
                    MessaggioErrore("{0x0173}", Lret, 1);
                    return false;
                }

            }

        }



        /// <summary>
        /// Writes the 16-byte descriptions of one key or of all keys to the device at the address
        /// held by the pointer at `k_sw_str_chiavi`. The pointer is read first, and the
        /// descriptions are not written if that read fails. The method returns true only when the
        /// description write succeeds.
        /// </summary>
        public async Task<bool> ScriviDescrizioniChiavi(int quale)
        {
            byte Lret = 255;
            ASCIIEncoding AE = new ASCIIEncoding();

            if (PortaSeriale == 255) // se non c'è nessuna porta aperta esco
                return false;
            if (quale == 0XFFFF)
            {
                byte[] buff = new byte[mappaRam.MAX_NUM_DESCRIZIONI_CHIAVI];

                byte[] add = new byte[16];
                // Packs every description into one buffer before touching the device. Key i fills
                // bytes 16*i to 16*i+15.
                for (byte i = 0; i < general.MAX_NUM_CHIAVI; i++)
                {
                    // MyGetBytes is asked for 16 bytes, and exactly 16 are copied per key.
                    add = MyGetBytes(_ram.Descrizioni.chiavi[i].descrizione, 16);
                    for (byte z = 0; z < 16; z++)
                    { buff[16 * i + z] = add[z]; }
                }


                // Reuses `add` as the 4-byte pointer buffer once packing is done.
                add = new byte[4];
                Lret = await read_d_d(add, 4, mappaRam.k_sw_str_chiavi, 4, 0, 0, PortaSeriale);
                if (Lret == 0)
                {
                    mappaRam.descrizioni_chiavi = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);

                    // The whole block is written at the pointer address in one transfer.
                    Lret = await write_d_d(buff, mappaRam.MAX_NUM_DESCRIZIONI_CHIAVI, mappaRam.descrizioni_chiavi, mappaRam.MAX_NUM_DESCRIZIONI_CHIAVI, 0xff, 0, PortaSeriale);
                    if (Lret == 0)
                    {
                        return true;
                    }
                    else
                    {
                        MessaggioErrore("{0x0366}", Lret, 1);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0367}", Lret, 1);
                    return false;
                }
            }
            else
            {

                byte[] add = new byte[16];
                byte[] buff = new byte[4];


                // Single description converted to 16 bytes, then written at base + 16*quale after
                // the pointer is read.
                add = MyGetBytes(_ram.Descrizioni.chiavi[quale].descrizione, 16);

                Lret = await read_d_d(buff, 4, mappaRam.k_sw_str_chiavi, 4, 0, 0, PortaSeriale);
                if (Lret == 0)
                {
                    mappaRam.descrizioni_chiavi = buff[0] + (buff[1] << 8) + (buff[2] << 16) + (buff[3] << 24);

                    Lret = await write_d_d(add, 16, mappaRam.descrizioni_chiavi + (16 * quale), 16, 0xff, 0, PortaSeriale);
                    if (Lret == 0)
                    {
                        return true;
                    }
                    else
                    {
                        MessaggioErrore("{0x0368}", Lret, 1);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0369}", Lret, 1);
                    return false;
                }

            }

        }

        /// <summary>
        /// Places a terminal of type `TipoTerm` in physical slot `IndiceFisico` and resets
        /// everything tied to that index in `_ram`: descriptions, the voice message, terminal, zone
        /// and event data, output options, dimmer references and macros. Nothing is sent to the
        /// device, and the method returns true in every case.
        /// </summary>
        private bool InserisciTerminale(short IndiceFisico, byte TipoTerm)
        {
            _ram.Terminali[IndiceFisico].tipo_term = TipoTerm;

            // Logical slot n takes the physical description, and slot n + MAX_NUM_TERMINALI_LOGICI
            // takes the same text with "D" appended.
            _ram.Descrizioni.logici[IndiceFisico].descrizione = _ram.Descrizioni.fisici[IndiceFisico].descrizione;
            _ram.Descrizioni.logici[IndiceFisico + general.MAX_NUM_TERMINALI_LOGICI].descrizione = _ram.Descrizioni.fisici[IndiceFisico].descrizione + "D";

            // Only indices below 100 have a voice message. Its index is the ordinal from
            // DeterminaOrdinaleMsg(30) plus IndiceFisico.
            if (IndiceFisico < 100)
            {
                // agg. descrizione terminale ai messaggi vocali
                _ram.MessaggiVocali.messaggi[(general.DeterminaOrdinaleMsg(30) + IndiceFisico)].TTS = _ram.Descrizioni.fisici[IndiceFisico].descrizione;
            }

            general.PulisciTerminale(ref _ram, IndiceFisico);

            general.PulisciZona(ref _ram, IndiceFisico);
            // Four event entries are cleared, each at its event base plus this index.
            // TipoCentraleSaverio is passed through to select how they are cleared.
            general.PulisciEvento(ref _ram, general.ALLARME_ZONA + IndiceFisico, IndiceFisico, _programmazione.TipoCentraleSaverio);
            general.PulisciEvento(ref _ram, general.SABOTAGGIO_TERMINALE + IndiceFisico, IndiceFisico, _programmazione.TipoCentraleSaverio);
            general.PulisciEvento(ref _ram, general.ESCLUSIONE_ZONA + IndiceFisico, IndiceFisico, _programmazione.TipoCentraleSaverio);
            general.PulisciEvento(ref _ram, general.TEMPOREALE_ZONA + IndiceFisico, IndiceFisico, _programmazione.TipoCentraleSaverio);

            // Output extra options go back to 0 and the output icon goes back to 4, the same
            // defaults EliminaTerminale applies.
            _ram.VettoreAltreOpzioniUscite[IndiceFisico] = 0;
            _ram.VettoreIconeUscite[IndiceFisico] = 4;

            // Any dimmer event step that drives this output is detached: its output becomes 0xFF
            // and its value 0.
            for (int i = 0; i < _ram.uscite_dimmer_eventi.Length; i++)
            {
                for (int j = 0; j < _ram.uscite_dimmer_eventi[i].out_dimm_evt.Length; j++)
                {
                    if (_ram.uscite_dimmer_eventi[i].out_dimm_evt[j].uscita == IndiceFisico)
                    {
                        _ram.uscite_dimmer_eventi[i].out_dimm_evt[j].uscita = 0xFF;
                        _ram.uscite_dimmer_eventi[i].out_dimm_evt[j].valore = 0;
                    }
                }
            }

            for (int i = 0; i < _ram.evento4.Length; i++)
            {
                // Only macros of types 2, 3, 4, 5, 12 and 13 are reset when their parameter equals
                // this index. Other macro types with the same parameter are left alone.
                if (_ram.evento4[i].macro_type == 4 || _ram.evento4[i].macro_type == 5 || _ram.evento4[i].macro_type == 2 || _ram.evento4[i].macro_type == 3 ||
                    _ram.evento4[i].macro_type == 12 || _ram.evento4[i].macro_type == 13)
                {
                    if (_ram.evento4[i].macro_param == IndiceFisico)
                    {
                        _ram.evento4[i].macro_type = 0;
                        _ram.evento4[i].macro_param = 0;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the index of the first terminal with `tipo_term` 4, searching from the
        /// receiver's start slot to the end of `_ram.Terminali`. It returns -1 if none is found and
        /// 0 if anything throws, for example an out-of-range `IDRicevitore`.
        /// </summary>
        public int DeterminaPrimoTerminaleLibero(byte IDRicevitore)
        {
            int PrimoTerminaleLibero = -1;
            try
            {
                // Start slot is 10 + 5 * receiver address. For example, address 2 starts the
                // search at slot 20.
                for (int i = (10 + (general.IndirizzoRicevitore[IDRicevitore] * 5)); i < _ram.Terminali.Length; i++)
                {

                    // Type 4 is the value EliminaTerminale writes when it clears a slot, so it
                    // marks a free terminal.
                    if (_ram.Terminali[i].tipo_term == 4)
                    {
                        PrimoTerminaleLibero = i;
                        break;
                    }
                }
            }
            catch { PrimoTerminaleLibero = 0; }

            return PrimoTerminaleLibero;
        }

        /// <summary>
        /// Sends a radio enrol or remove command through the cloud command manager and maps the
        /// first answer byte to the return code. It returns 0x01 when the connection cannot be
        /// opened or any exception is thrown. A `CmdType` other than 0x05, 0x06, 0x07 or 0x08
        /// returns 0x00, and so does an answer byte outside the listed cases.
        /// </summary>
        public async Task<byte> EseguiComando_VIARADIO(byte CmdType, byte Lettore, byte Dispositivo, byte isKeyPad, byte isSirena, byte Sensore, byte TipoTerminale)
        {
            byte bRes = 0x00;
            byte[] ANSWP = new byte[1];
            byte[] Value;
            int nByte = 0;
            byte[] ANSW;

            try
            {
                switch (CmdType)
                {
                    //Arruolamento in modalità di default
                    case (byte)0x05:
                        // ApriConnessione must return 0 before any command is sent. Any other
                        // value gives 0x01 without sending.
                        if (ApriConnessione() == 0)
                        {
                            nByte = 2;
                            ANSW = new byte[nByte];
                            // Payload is 15 bytes. Unset positions stay 0, and the terminal type
                            // goes in the last byte.
                            Value = new byte[15];

                            Value[0] = Lettore;
                            Value[1] = Dispositivo;
                            Value[2] = isKeyPad;
                            Value[3] = isSirena;
                            Value[4] = Sensore;
                            Value[14] = TipoTerminale;

                            // The answer buffer is passed by ref and is read only after the
                            // awaited call returns.
                            await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 36, nByte, Value, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);

                            if (bRes == 0x00)
                            {
                                // Answer 0x00 means success, 0x01 no result, 0x02 network error
                                // and 0x03 timeout, as the inline comments state.
                                switch (ANSW[0])
                                {
                                    case 0x00:
                                        bRes = 0x00; //arruolamento andato a buon fine
                                        break;
                                    case 0x01:
                                        bRes = 0x01; //arruolamento terminato senza esito
                                        break;
                                    case 0x02:
                                        bRes = 0x02; //errore di rete
                                        break;
                                    case 0x03:
                                        bRes = 0x03; //timeout
                                        break;
                                }
                            }
                            else
                                bRes = 0x01;
                        }
                        else
                            bRes = 0x01;
                        break;

                    //Arruolamento in modalità speciale
                    case (byte)0x08:
                        if (ApriConnessione() == 0)
                        {
                            nByte = 2;
                            ANSW = new byte[nByte];
                            Value = new byte[15];

                            Value[0] = Lettore;
                            // Special enrolment sends 0xFF in place of the device number and does
                            // not set the terminal type, so byte 14 stays 0.
                            Value[1] = 0xFF;
                            Value[2] = isKeyPad;
                            Value[3] = isSirena;
                            Value[4] = Sensore;

                            await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 36, nByte, Value, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);

                            if (bRes == 0x00)
                            {
                                switch (ANSW[0])
                                {
                                    case 0x00:
                                        bRes = 0x00; //arruolamento andato a buon fine
                                        break;
                                    case 0x01:
                                        bRes = 0x01; //arruolamento terminato senza esito
                                        break;
                                    case 0x02:
                                        bRes = 0x02; //errore di rete
                                        break;
                                    case 0x03:
                                        bRes = 0x03; //timeout
                                        break;
                                }
                            }
                            else
                                bRes = 0x01;
                        }
                        else
                            bRes = 0x01;
                        break;

                    // Cancella il device
                    case (byte)0x06:
                        // Removal of one device by receiver and device number uses command number
                        // 38. Only answers 0x00 and 0x01 are mapped.
                        if (ApriConnessione() == 0)
                        {
                            nByte = 2;
                            ANSW = new byte[nByte];
                            Value = new byte[15];

                            Value[0] = Lettore;
                            Value[1] = Dispositivo;
                            Value[2] = isKeyPad;
                            Value[3] = isSirena;
                            Value[4] = Sensore;
                            Value[5] = 0x00;
                            Value[6] = 0x00;

                            await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 38, nByte, Value, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);

                            if (bRes == 0x00)
                            {
                                switch (ANSW[0])
                                {
                                    case 0x00:
                                        bRes = 0x00; //rimozione andata a buon fine
                                        break;
                                    case 0x01:
                                        bRes = 0x01; //rimozione non andata a buon fine
                                        break;
                                }
                            }
                            else
                                bRes = 0x01;
                        }
                        else
                            bRes = 0x01;
                        break;

                    //Rimozione del device
                    case (byte)0x07:
                        if (ApriConnessione() == 0)
                        {
                            // This command sends a 1-byte zero payload with a 1-byte answer buffer
                            // and uses command number 37.
                            nByte = 1;
                            ANSW = new byte[nByte];
                            Value = new byte[1];

                            await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 37, nByte, Value, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);

                            // In this case an answer of 0x02 is passed through unchanged.
                            if (bRes == 0x00)
                            {
                                switch (ANSW[0])
                                {
                                    case 0x00:
                                        bRes = 0x00; //rimozione andata a buon fine
                                        break;
                                    case 0x01:
                                        bRes = 0x01; //nessuna rimozione avvenuta
                                        break;
                                    case 0x02:
                                        bRes = 0x02;
                                        break;
                                }
                            }
                        }
                        else
                            bRes = 0x01;
                        break;
                }
                return bRes;
            }
            catch
            {
                // Any exception in building the payload, sending, or reading the answer becomes
                // 0x01.
                return 0x01;
            }
        }

        /// <summary>
        /// Frees physical slot `IndiceFisico` in `_ram` only, with no device traffic. It resets
        /// output defaults and the contact ID, detaches dimmer steps and clears matching macros,
        /// the same cleanup as InserisciTerminale. Descriptions, zones and events are not touched
        /// here.
        /// </summary>
        public void EliminaTerminale(short IndiceFisico)
        {
            // Only slots below 100 are marked free with type 4. Higher indices keep their type and
            // only get the cleanup below.
            if (IndiceFisico < 100)
            {
                _ram.Terminali[IndiceFisico].tipo_term = 4;
            }
            _ram.VettoreAltreOpzioniUscite[IndiceFisico] = 0;
            _ram.VettoreIconeUscite[IndiceFisico] = 4;
            // Contact ID returns to the one-based slot number. For example, index 7 gets 8.
            _ram.VettoreContactIDTerminaliFisici[IndiceFisico] = Convert.ToUInt16(IndiceFisico + 1);

            for (int i = 0; i < _ram.uscite_dimmer_eventi.Length; i++)
            {
                for (int j = 0; j < _ram.uscite_dimmer_eventi[i].out_dimm_evt.Length; j++)
                {
                    if (_ram.uscite_dimmer_eventi[i].out_dimm_evt[j].uscita == IndiceFisico)
                    {
                        _ram.uscite_dimmer_eventi[i].out_dimm_evt[j].uscita = 0xFF;
                        _ram.uscite_dimmer_eventi[i].out_dimm_evt[j].valore = 0;
                    }
                }
            }

            for (int i = 0; i < _ram.evento4.Length; i++)
            {
                if (_ram.evento4[i].macro_type == 4 || _ram.evento4[i].macro_type == 5 || _ram.evento4[i].macro_type == 2 || _ram.evento4[i].macro_type == 3 ||
                    _ram.evento4[i].macro_type == 12 || _ram.evento4[i].macro_type == 13)
                {
                    if (_ram.evento4[i].macro_param == IndiceFisico)
                    {
                        _ram.evento4[i].macro_type = 0;
                        _ram.evento4[i].macro_param = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only if all five terminal slots of expansion `Esp` have type 4.
        /// </summary>
        private bool IsEspansioneLibera(short Esp)
        {
            bool bEsitoRicerca = true;
            // Expansion blocks start at slot 10 and are 5 wide. For example, Esp = 1 checks slots
            // 15 to 19.
            short idx = Convert.ToInt16(10 + (5 * Esp));

            for (byte h = 0; h < 5; h++)
            {
                if (_ram.Terminali[idx + h].tipo_term != 4)
                {
                    bEsitoRicerca = false;
                    break;
                }
            }
            return bEsitoRicerca;
        }

        /// <summary>
        /// Removes a sensor by sending command 0x06 with receiver 0xFF, neither keypad nor siren,
        /// and sensor and type 0xFF. Only a 0x00 reply counts as success.
        /// </summary>
        public async Task<bool> RimuoviSensore(byte indicefisco)
        {
            if (await EseguiComando_VIARADIO(0x06, 0xFF, indicefisco, 0, 0, 0xFF, 0xFF) == 0x00)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes a key through KeyEnroll with command 4. Success means the 16-bit little-endian
        /// result in bytes 252–253 of the reply is zero. For example, 0x00,0x00 gives true and
        /// 0x01,0x00 gives false.
        /// </summary>
        public async Task<bool> RimuoviChiave(UInt16 IDChiave) //param value = id_chiave
        {
            bool bRes = false;

            byte[] res = await KeyEnroll(4, 0, IDChiave);
            // The reply must be at least 254 bytes long for these two indices.
            UInt16 uRes = (UInt16)(res[252] + (res[253] << 8));
            if (uRes == 0)
                bRes = true;

            return bRes;
        }

        /// <summary>
        /// Deletes an enrolled siren on the given receiver by sending 0x06 with the siren flag set.
        /// Only a 0x00 reply returns true.
        /// </summary>
        public async Task<bool> CancellaSirenaArruolata(byte IndiceSirena, byte Ricevitore)
        {
            if (await EseguiComando_VIARADIO(0x06, Ricevitore, IndiceSirena, 0, 1, 0xFF, 0xFF) == 0x00)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes an enrolled keypad on the given receiver by sending 0x06 with the keypad flag
        /// set. Only a 0x00 reply returns true.
        /// </summary>
        public async Task<bool> CancellaTastieraArruolata(byte IndirizzoTastiera, byte Ricevitore)
        {
            if (await EseguiComando_VIARADIO(0x06, Ricevitore, IndirizzoTastiera, 1, 0, 0xFF, 0xFF) == 0x00)
            {
                return true;
            }
            return false;
        }
    }
}
