/*
 * Moves phone numbers, their encryption keys and per-number port values, phone descriptions and
 * the event table between _ram and the panel's memory through read_d_d and write_d_d on
 * PortaSeriale. The write methods pack these into fixed-size byte records at offsets of the form
 * index × record size + field offset, and LeggiEventi unpacks the event records the same way. A
 * transfer status of 0x00 means success, and any failure is reported through MessaggioErrore with
 * a code string, with false returned. The phone write also rewrites some fields in _ram as it
 * packs them, so the model changes even when a transfer then fails.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using MvvmHelpers;
using MvvmHelpers.Commands;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using MvvmHelpers.Interfaces;
using Acr.UserDialogs;
using BarcodeScanner.Mobile;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using PrilaZa.Program;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        #region Lettura e Scrittura Eprom

        /// <summary>
        /// Writes phone data to the panel. When quale is 0xffff, every slot is sent in three bulk
        /// transfers. Any other value sends only that slot's record, key and port, at addresses
        /// scaled by the slot. The result is true only when all three write_d_d calls return 0x00.
        /// </summary>
        private async Task<bool> ScriviTelefono(int quale)
        {
            // res è quello del numero di telefono
            // res1 è quello della chiave di criptazione
            // c è quello della porta nexus
            byte res = 0xff;
            byte res1 = 0xff;
            byte c = 0xff;

            // ASCIIEncoding turns each key character into one byte, so a character outside ASCII
            // is sent as '?' instead of its own code.
            ASCIIEncoding ascii = new ASCIIEncoding();

            // A PortaSeriale of 0xff means no port. The method returns false at once, with no
            // message and with _ram unchanged.
            if (PortaSeriale == 0xff)
                return false;
            // 0xffff is the all-slots sentinel. Any other value is used directly as an index into
            // NumeriTel and portaNexus, so callers must pass a valid slot.
            if (quale == 0xffff)
            {
                // temp holds all phone records back to back, MAX_NUM_DATI_TELEFONO bytes each.
                // temp1 holds all keys at MAX_NUM_DATI_CHIAVI_CRIPT bytes each, and temp2 holds
                // two bytes per port.
                byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_TELEFONO];
                byte[] temp1 = new byte[mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT];
                byte[] temp2 = new byte[2 * general.MAX_NUM_TELEFONO];
                byte[] Chiavetta = new byte[general.MAX_NUM_DATI_CHIAVI_CRIPT];
                for (byte i = 0; i < general.MAX_NUM_TELEFONO; i++)
                {
                    // The digit area is prefilled with 0xff, so positions after a short number
                    // stay 0xff. For example, "1234" leaves every byte after the fourth at 0xff.
                    for (byte k = 0; k < general.MAX_NUM_CIFRE_TELEFONO; k++)
                        temp[i * general.MAX_NUM_DATI_TELEFONO + k] = (byte)0xff;

                    // Each character of numero is stored as its character code.
                    // Convert.ToByte(char) throws for codes above 255, and the digits must fit
                    // within MAX_NUM_CIFRE_TELEFONO.
                    for (byte j = 0; j < _ram.NumeriTel[i].numero.Length; j++)
                        temp[i * general.MAX_NUM_DATI_TELEFONO + j] = Convert.ToByte(_ram.NumeriTel[i].numero[j]);

                    // After the digits each record holds tipo, listen_time, six code bytes, one
                    // option byte, criptazione and four area bytes, in that order.
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO] = _ram.NumeriTel[i].data.tipo;
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 1] = _ram.NumeriTel[i].data.listen_time;

                    // For tipo 8 or 11 the customer code is padded on the left with zeros, and for
                    // any other tipo on the right. "123" becomes "000123" or "123000". The padded
                    // text is stored back into _ram, and a code already six or more characters
                    // long is left as is, with only its first six characters sent.
                    if (_ram.NumeriTel[i].data.tipo == 8 || _ram.NumeriTel[i].data.tipo == 11)
                        _ram.NumeriTel[i].data.codice_cliente = _ram.NumeriTel[i].data.codice_cliente.PadLeft(6, '0');
                    else
                        _ram.NumeriTel[i].data.codice_cliente = _ram.NumeriTel[i].data.codice_cliente.PadRight(6, '0');

                    // Each of the six code characters goes through general.ConvertAny2Any with 16
                    // and 10, and the returned text is parsed by Convert.ToByte. That text must be
                    // a decimal value from 0 to 255, or the conversion throws.
                    for (byte k = 0; k < 6; k++)
                        temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 2 +
                            k] = Convert.ToByte(general.ConvertAny2Any(_ram.NumeriTel[i].data.codice_cliente[k].ToString(), 16, 10));

                    // The option byte is cleared before the eight flags are applied, so no bit
                    // survives from an earlier slot. Convert.ToBoolean treats any non-zero flag
                    // value as true.
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] = 0;
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 0,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.send_sms));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 1,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.nexus_polling));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 2,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.sia_ip_polling));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 3,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.free2));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 4,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.free3));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 5,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.free4));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 6,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.free5));
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8] =
                        general.SetBit(temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8], 7,
                            Convert.ToBoolean(_ram.NumeriTel[i].data.opzioni.free6));

                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8 + 1] = _ram.NumeriTel[i].data.criptazione;
                    // aree is split low byte first. For example, 0x00010203 is stored as 03 02 01
                    // 00.
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8 + 2] = (byte)(_ram.NumeriTel[i].aree & 0x000000ff);
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8 + 3] = (byte)((_ram.NumeriTel[i].aree & 0x0000ff00) >> 8);
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8 + 4] = (byte)((_ram.NumeriTel[i].aree & 0x00ff0000) >> 16);
                    temp[i * general.MAX_NUM_DATI_TELEFONO + general.MAX_NUM_CIFRE_TELEFONO + 8 + 5] = (byte)((_ram.NumeriTel[i].aree & 0xff000000) >> 24);
                    // With criptazione at 0, the key in _ram is replaced by a fixed default text
                    // and Esa is cleared. That also keeps the hex conversion below from running on
                    // it.
                    if (_ram.NumeriTel[i].data.criptazione == 0)
                    {
                        _ram.NumeriTel[i].data.chiave = "Talmenex SmartLivingTalmenex SmartLiving";
                        _ram.NumeriTel[i].data.Esa = false;
                    }
                    // When Esa is set the key is held as hex text and is turned into raw
                    // characters before sending. The converted key replaces the hex text in _ram
                    // and Esa is cleared, as a read leaves them, so a second write sends it as is.
                    if (_ram.NumeriTel[i].data.Esa)
                    {
                        _ram.NumeriTel[i].data.chiave = HexToAscii(_ram.NumeriTel[i].data.chiave);
                        _ram.NumeriTel[i].data.Esa = false;
                    }
                    // The key is padded with spaces to MAX_NUM_DATI_CHIAVI_CRIPT characters. If it
                    // is longer, the copy loop below takes only the first
                    // MAX_NUM_DATI_CHIAVI_CRIPT bytes.
                    Chiavetta = ascii.GetBytes(_ram.NumeriTel[i].data.chiave.PadRight(general.MAX_NUM_DATI_CHIAVI_CRIPT, ' '));

                    for (byte k = 0; k < general.MAX_NUM_DATI_CHIAVI_CRIPT; k++)
                        temp1[general.MAX_NUM_DATI_CHIAVI_CRIPT * i + k] = Chiavetta[k];

                    // Each port is stored low byte first, at index 2·i, with the high byte at
                    // 2·i+1. Port 0x1F90 becomes 90 1F.
                    temp2[i * 2 + 1] = (byte)(_ram.portaNexus[i].portaNexus >> 8);
                    temp2[i * 2] = (byte)(_ram.portaNexus[i].portaNexus & 0xff);

                }
                // All three bulk writes run in order even if an earlier one fails. Each write
                // starts at its region's base address and covers the whole region.
                res = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_TELEFONO, mappaRam.exf_phone_number,
                    mappaRam.MAX_NUM_STRUCT_TELEFONO, 0xff, 0, PortaSeriale);
                res1 = await write_d_d(temp1, mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT, mappaRam.exf_encrypted_key,
                    mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT, 0xff, 0, PortaSeriale);
                c = await write_d_d(temp2, Convert.ToInt32(2 * general.MAX_NUM_TELEFONO), mappaRam.exf_porta_nexus_sia_ip,
                    Convert.ToInt32(2 * general.MAX_NUM_TELEFONO), 0xff, 0, PortaSeriale);
                // Success needs all three statuses at 0x00. The message for code 0x0213 carries
                // only res, the status of the phone-record write.
                if (res == 0x00 && res1 == 0x00 && c == 0x00)
                    return true;
                else
                {
                    MessaggioErrore("{0x0213}", res, 1);
                    return false;
                }
            }
            else
            {
                // Builds a single record with the same field layout as the bulk branch. Here temp
                // is indexed from zero instead of from i × MAX_NUM_DATI_TELEFONO.
                byte[] temp = new byte[general.MAX_NUM_DATI_TELEFONO];
                byte[] Chiavetta1 = new byte[general.MAX_NUM_DATI_CHIAVI_CRIPT];
                byte[] temp2 = new byte[2];

                for (byte i1 = 0; i1 < general.MAX_NUM_CIFRE_TELEFONO; i1++)
                    temp[i1] = 0xff;

                for (byte i1 = 0; i1 < _ram.NumeriTel[quale].numero.Length; i1++)
                    temp[i1] = Convert.ToByte(_ram.NumeriTel[quale].numero[i1]);

                temp[general.MAX_NUM_CIFRE_TELEFONO] = _ram.NumeriTel[quale].data.tipo;
                temp[general.MAX_NUM_CIFRE_TELEFONO + 1] = _ram.NumeriTel[quale].data.listen_time;

                // The same padding rule as in the bulk branch applies here, and the padded code is
                // again written back into _ram.
                if (_ram.NumeriTel[quale].data.tipo == 8 || _ram.NumeriTel[quale].data.tipo == 11)
                    _ram.NumeriTel[quale].data.codice_cliente = _ram.NumeriTel[quale].data.codice_cliente.PadLeft(6, '0');
                else
                    _ram.NumeriTel[quale].data.codice_cliente = _ram.NumeriTel[quale].data.codice_cliente.PadRight(6, '0');

                for (byte i1 = 0; i1 < 6; i1++)
                    temp[general.MAX_NUM_CIFRE_TELEFONO + 2 + i1] = Convert.ToByte(general.ConvertAny2Any(_ram.NumeriTel[quale].data.codice_cliente[i1].ToString(), 16, 10));

                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] = 0;
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 0,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.send_sms));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 1,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.nexus_polling));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 2,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.sia_ip_polling));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 3,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.free2));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 4,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.free3));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 5,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.free4));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 6,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.free5));
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8] =
                    general.SetBit(temp[general.MAX_NUM_CIFRE_TELEFONO + 8], 7,
                        Convert.ToBoolean(_ram.NumeriTel[quale].data.opzioni.free6));

                temp[general.MAX_NUM_CIFRE_TELEFONO + 8 + 1] = _ram.NumeriTel[quale].data.criptazione;
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8 + 2] = (byte)((_ram.NumeriTel[quale].aree) & 0x000000ff);
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8 + 3] = (byte)(((_ram.NumeriTel[quale].aree) & 0x0000ff00) >> 8);
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8 + 4] = (byte)(((_ram.NumeriTel[quale].aree) & 0x00ff0000) >> 16);
                temp[general.MAX_NUM_CIFRE_TELEFONO + 8 + 5] = (byte)(((_ram.NumeriTel[quale].aree) & 0xff000000) >> 24);

                // The default-key substitution and the Esa conversion match the bulk branch, so
                // writing one slot or all slots leaves the same key text in _ram.
                if (_ram.NumeriTel[quale].data.criptazione == 0)
                {
                    _ram.NumeriTel[quale].data.chiave = "Talmenex SmartLivingTalmenex SmartLiving";
                    _ram.NumeriTel[quale].data.Esa = false;
                }
                if (_ram.NumeriTel[quale].data.Esa)
                {
                    _ram.NumeriTel[quale].data.chiave = HexToAscii(_ram.NumeriTel[quale].data.chiave);
                    _ram.NumeriTel[quale].data.Esa = false;
                }
                Chiavetta1 = ascii.GetBytes(_ram.NumeriTel[quale].data.chiave.PadRight(general.MAX_NUM_DATI_CHIAVI_CRIPT, ' '));

                temp2[1] = (byte)(_ram.portaNexus[quale].portaNexus >> 8);
                temp2[0] = (byte)(_ram.portaNexus[quale].portaNexus & 0xff);
                // The slot's record goes to exf_phone_number + quale × MAX_NUM_DATI_TELEFONO. For
                // quale 2, that is two records past the base.
                res = await write_d_d(temp, general.MAX_NUM_DATI_TELEFONO, mappaRam.exf_phone_number + quale * general.MAX_NUM_DATI_TELEFONO,
                    general.MAX_NUM_DATI_TELEFONO, 0xff, 0, PortaSeriale);
                // The key is written at exf_encrypted_key + quale × MAX_NUM_DATI_CHIAVI_CRIPT,
                // matching its position in the bulk key region.
                res1 = await write_d_d(Chiavetta1, general.MAX_NUM_DATI_CHIAVI_CRIPT, mappaRam.exf_encrypted_key + quale * general.MAX_NUM_DATI_CHIAVI_CRIPT,
                    general.MAX_NUM_DATI_CHIAVI_CRIPT, 0xff, 0, PortaSeriale);
                // The port pair goes to exf_porta_nexus_sia_ip + 2 × quale. For quale 3, that is 6
                // bytes past the base.
                c = await write_d_d(temp2, 2, mappaRam.exf_porta_nexus_sia_ip + quale * 2, 2, 0xff, 0, PortaSeriale);
                if (res == 0x00 && res1 == 0x00 && c == 0x00)
                    return true;
                else
                {
                    // Code 0x0214 marks a single-slot failure, as opposed to 0x0213 for the bulk
                    // write.
                    MessaggioErrore("{0x0214}", res, 1);
                    return false;
                }
            }
        }
        /// <summary>
        /// Writes the 16-byte phone descriptions. Their address is not a constant: a 4-byte pointer
        /// is first read from k_sw_str_numtel and cached in mappaRam.descrizioni_numtel, and only
        /// then is the write sent there. quale 0xffff writes all slots, and any other value writes
        /// one slot.
        /// </summary>
        private async Task<bool> ScriviDescrizioniNumtel(int quale)
        {
            byte c = 0xff;

            ASCIIEncoding ascii = new ASCIIEncoding();

            if (PortaSeriale == 0xff)
                return false;
            if (quale == 0xffff)
            {
                byte[] temp = new byte[mappaRam.MAX_NUM_DESCRIZIONI_NUMTEL];
                byte[] Chiavetta = new byte[16];
                for (byte i = 0; i < general.MAX_NUM_TELEFONO; i++)
                {
                    // MyGetBytes supplies the bytes for each description. Exactly 16 of them are
                    // copied per slot, so its result must hold at least 16 bytes.
                    Chiavetta = MyGetBytes(_ram.Descrizioni.telefono[i].descrizione, 16);
                    System.Console.WriteLine("Writing phone description: " + _ram.Descrizioni.telefono[i].descrizione);
                    for (byte k = 0; k < 16; k++)
                        temp[16 * i + k] = Chiavetta[k];
                }

                byte[] add = new byte[4];
                // The pointer is read before every write instead of reusing a cached value, so the
                // write always targets the address the panel reports now.
                c = await read_d_d(add, 4, mappaRam.k_sw_str_numtel, 4, (byte)0, (byte)0, PortaSeriale);
                if (c == 0x00)
                {
                    // The four pointer bytes are combined low byte first. For example, 00 10 02 00
                    // gives 0x00021000.
                    mappaRam.descrizioni_numtel = add[0] + (add[1] << 8) + (add[2] << 16) + (add[3] << 24);
                    c = await write_d_d(temp, mappaRam.MAX_NUM_DESCRIZIONI_NUMTEL, mappaRam.descrizioni_numtel,
                        mappaRam.MAX_NUM_DESCRIZIONI_NUMTEL, 0xff, 0, PortaSeriale);
                    if (c == 0x00)
                        return true;
                    else
                    {
                        // 0x0374 reports a failed description write, and 0x0375 below reports a
                        // failed pointer read. Either way, nothing is written past the failure.
                        MessaggioErrore("{0x0374}", c, 1);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0375}", c, 1);
                    return false;
                }
            }
            else
            {
                byte[] Chiavetta = new byte[16];
                Chiavetta = MyGetBytes(_ram.Descrizioni.telefono[quale].descrizione, 16);


                byte[] temp = new byte[4];
                // The single-slot path performs the same pointer read first. Here temp holds only
                // the four pointer bytes.
                c = await read_d_d(temp, 4, mappaRam.k_sw_str_numtel, 4, (byte)0, (byte)0, PortaSeriale);
                if (c == 0x00)
                {
                    mappaRam.descrizioni_numtel = temp[0] + (temp[1] << 8) + (temp[2] << 16) + (temp[3] << 24);
                    // One description lands at the pointer + 16 × quale. For quale 3, that is the
                    // pointer + 48.
                    c = await write_d_d(Chiavetta, 16, mappaRam.descrizioni_numtel + 16 * quale,
                        16, 0xff, 0, PortaSeriale);
                    if (c == 0x00)
                        return true;
                    else
                    {
                        // 0x0376 and 0x0377 are the single-slot counterparts of 0x0374 and 0x0375.
                        MessaggioErrore("{0x0376}", c, 1);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0377}", c, 1);
                    return false;
                }
            }

        }
        /// <summary>
        /// Reads the event table, then 16 output-address bytes at eep_out_add and 8 more at
        /// eep_out_add + 16. It copies them into _ram only when all three reads succeed. An
        /// exception is sent to App Center Crashes and reported as 0x0192.
        /// </summary>
        private async Task<bool> LeggiEventi()
        {
            byte res = 0xff;
            byte res1 = 0xff;
            byte c = 0xff;
            byte[] temp1 = new byte[16];
            byte[] temp2 = new byte[8];
            try
            {
                if (PortaSeriale == 0xff)
                    return false;



                byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_EVENTI];
                // All three reads are attempted even if an earlier one fails. The result is
                // checked only afterwards.
                res = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_EVENTI, mappaRam.eep_eventi,
                    mappaRam.MAX_NUM_STRUCT_EVENTI, 0xff, 0, PortaSeriale);
                res1 = await read_d_d(temp1, 16, mappaRam.eep_out_add, 16, 0xff, 0, PortaSeriale);
                c = await read_d_d(temp2, 8, mappaRam.eep_out_add + 16, 8, 0xff, 0, PortaSeriale);
                // _ram is updated only on full success, so a failed read leaves the previous
                // events and output addresses in place.
                if (res == 0x00 && res1 == 0x00 && c == 0x00)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        _ram.OutAddrOn[i] = temp1[i];
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        _ram.OutAddrOff[i] = temp2[i];

                    }
                    for (int i = 0; i < general.MAX_NUM_EVENTI; i++)
                    {
                        // Each event occupies MAX_NUM_DATI_EVENTI bytes, and its 16-bit fields are
                        // stored low byte first. For example, bytes 05 01 give numtel_on.num
                        // 0x0105, or 261.
                        _ram.evento4[i].numtel_on.num = (ushort)(temp[i * general.MAX_NUM_DATI_EVENTI] + (temp[i * general.MAX_NUM_DATI_EVENTI + 1] << 8));
                        _ram.evento4[i].numtel_off.num = (ushort)(temp[i * general.MAX_NUM_DATI_EVENTI + 2] + (temp[i * general.MAX_NUM_DATI_EVENTI + 3] << 8));
                        _ram.evento4[i].ev_opt.opzioni = (ushort)(temp[i * general.MAX_NUM_DATI_EVENTI + 4] + (temp[i * general.MAX_NUM_DATI_EVENTI + 5] << 8));
                        _ram.evento4[i].ev_data.data = temp[i * general.MAX_NUM_DATI_EVENTI + 6];
                        _ram.evento4[i].mess_tipo = temp[i * general.MAX_NUM_DATI_EVENTI + 7];
                        _ram.evento4[i].mess_a = temp[i * general.MAX_NUM_DATI_EVENTI + 8];
                        _ram.evento4[i].mess_b = temp[i * general.MAX_NUM_DATI_EVENTI + 9];
                        _ram.evento4[i].uscita_on = temp[i * general.MAX_NUM_DATI_EVENTI + 10];
                        _ram.evento4[i].uscita_off = temp[i * general.MAX_NUM_DATI_EVENTI + 11];
                        _ram.evento4[i].event_code_att = temp[i * general.MAX_NUM_DATI_EVENTI + 12];
                        _ram.evento4[i].event_code_rip = temp[i * general.MAX_NUM_DATI_EVENTI + 13];
                        // Bytes 14 to 16 of each record are not read. output_added_on and
                        // output_added_off are instead reset to 0 on every read.
                        _ram.evento4[i].output_added_on = 0;
                        _ram.evento4[i].output_added_off = 0;
                        _ram.evento4[i].scelta_sia = temp[i * general.MAX_NUM_DATI_EVENTI + 17];
                        _ram.evento4[i].ev_sms.index = temp[i * general.MAX_NUM_DATI_EVENTI + 18];
                        _ram.evento4[i].uscita_on_dimmer = temp[i * general.MAX_NUM_DATI_EVENTI + 19];
                        _ram.evento4[i].uscita_off_dimmer = temp[i * general.MAX_NUM_DATI_EVENTI + 20];
                        _ram.evento4[i].macro_type = temp[i * general.MAX_NUM_DATI_EVENTI + 21];
                        _ram.evento4[i].macro_param = temp[i * general.MAX_NUM_DATI_EVENTI + 22];
                    }
                }
                else
                {
                    // A transfer failure is reported as 0x0190, and an exception as 0x0192.
                    MessaggioErrore("{0x0190}", 1);
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(err);
                MessaggioErrore("{0x0192}", 1);
                return false;
            }
        }
        /// <summary>
        /// Writes the events back in the layout LeggiEventi reads, splitting 16-bit fields low byte
        /// first. The 24 output-address bytes are written only after the event table write
        /// succeeds.
        /// </summary>
        private async Task<bool> ScriviEventi()
        {
            byte res = 0xff;
            byte res1 = 0xff;
            byte res2 = 0xff;
            byte[] temp1 = new byte[16];
            byte[] temp2 = new byte[8];
            if (PortaSeriale == 0xff)
                return false;

            byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_EVENTI];
            for (int i = 0; i < general.MAX_NUM_EVENTI; i++)
            {
                // numtel_on.num 261 (0x0105) is stored as 05 then 01, the reverse of how
                // LeggiEventi combines it.
                temp[i * general.MAX_NUM_DATI_EVENTI] = (byte)(_ram.evento4[i].numtel_on.num & 0xff);
                temp[i * general.MAX_NUM_DATI_EVENTI + 1] = (byte)((_ram.evento4[i].numtel_on.num & 0xff00) >> 8);
                temp[i * general.MAX_NUM_DATI_EVENTI + 2] = (byte)(_ram.evento4[i].numtel_off.num & 0xff);
                temp[i * general.MAX_NUM_DATI_EVENTI + 3] = (byte)((_ram.evento4[i].numtel_off.num & 0xff00) >> 8);
                temp[i * general.MAX_NUM_DATI_EVENTI + 4] = (byte)(_ram.evento4[i].ev_opt.opzioni & 0xff);
                temp[i * general.MAX_NUM_DATI_EVENTI + 5] = (byte)((_ram.evento4[i].ev_opt.opzioni & 0xff00) >> 8);
                temp[i * general.MAX_NUM_DATI_EVENTI + 6] = (byte)_ram.evento4[i].ev_data.data;
                temp[i * general.MAX_NUM_DATI_EVENTI + 7] = (byte)_ram.evento4[i].mess_tipo;
                temp[i * general.MAX_NUM_DATI_EVENTI + 8] = (byte)_ram.evento4[i].mess_a;
                temp[i * general.MAX_NUM_DATI_EVENTI + 9] = (byte)_ram.evento4[i].mess_b;
                temp[i * general.MAX_NUM_DATI_EVENTI + 10] = (byte)_ram.evento4[i].uscita_on;
                temp[i * general.MAX_NUM_DATI_EVENTI + 11] = (byte)_ram.evento4[i].uscita_off;
                temp[i * general.MAX_NUM_DATI_EVENTI + 12] = (byte)_ram.evento4[i].event_code_att;
                temp[i * general.MAX_NUM_DATI_EVENTI + 13] = (byte)_ram.evento4[i].event_code_rip;
                temp[i * general.MAX_NUM_DATI_EVENTI + 14] = 0;// out_code_add ----- Defunct
                temp[i * general.MAX_NUM_DATI_EVENTI + 15] = 0;// out_code_delay----- Defunct
                temp[i * general.MAX_NUM_DATI_EVENTI + 16] = 0;// out_code_type----- Defunct
                temp[i * general.MAX_NUM_DATI_EVENTI + 17] = _ram.evento4[i].scelta_sia;
                temp[i * general.MAX_NUM_DATI_EVENTI + 18] = (byte)_ram.evento4[i].ev_sms.index;
                temp[i * general.MAX_NUM_DATI_EVENTI + 19] = (byte)_ram.evento4[i].uscita_on_dimmer;
                temp[i * general.MAX_NUM_DATI_EVENTI + 20] = (byte)_ram.evento4[i].uscita_off_dimmer;
                temp[i * general.MAX_NUM_DATI_EVENTI + 21] = (byte)_ram.evento4[i].macro_type;
                temp[i * general.MAX_NUM_DATI_EVENTI + 22] = (byte)_ram.evento4[i].macro_param;
            }
            // OutAddrOn fills the first 16 bytes at eep_out_add, and OutAddrOff fills the 8 bytes
            // that follow.
            for (int i = 0; i < 16; i++)
            {
                temp1[i] = (byte)_ram.OutAddrOn[i];
            }
            for (int i = 0; i < 8; i++)
            {
                temp2[i] = (byte)_ram.OutAddrOff[i];
            }
            res = await write_d_d(temp, mappaRam.MAX_NUM_STRUCT_EVENTI, mappaRam.eep_eventi, mappaRam.MAX_NUM_STRUCT_EVENTI, 0xff, 0, PortaSeriale);
            // If the table write fails, res1 and res2 keep their initial 0xff. The check below
            // then returns false without sending the output addresses.
            if (res == 0x00)
            {
                res1 = await write_d_d(temp1, 16, mappaRam.eep_out_add, 16, 0xff, 0, PortaSeriale);
                res2 = await write_d_d(temp2, 8, mappaRam.eep_out_add + 16, 8, 0xff, 0, PortaSeriale);

            }
            // Success needs all three statuses at 0x00. The message for code 0x0197 carries only
            // res, the event table status.
            if (res == 0x00 && res1 == 0x00 & res2 == 0x00)
                return true;
            else
            {
                MessaggioErrore("{0x0197}", res, 1);
                return false;
            }
        }
        #endregion
    }
 
}
