/*
 * Reads each phone-number entry, its stored key text and its 16-bit port value from the panel over
 * the serial link, and decodes them into _ram.NumeriTel and _ram.portaNexus. It also fetches the
 * phone descriptions through a pointer read from k_sw_str_numtel, and writes the panel's phone
 * settings back with write_d_d. The read methods take either 65535, meaning one bulk read covering
 * every phone, or a single index, meaning one record read at its computed address. Each method
 * returns false without touching the link when PortaSeriale is 0xff, and treats a transfer result
 * of 0 as success. Any other result goes to MessaggioErrore with a code string before the method
 * returns false.
 */
using System;
using System.Text;
using MvvmHelpers;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Essentials;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Security.Cryptography;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        /// <summary>
        /// Reads and decodes phone entries; quale is 65535 for all phones or an index below
        /// MAX_NUM_TELEFONO. Each record is MAX_NUM_DATI_TELEFONO bytes long. With C =
        /// MAX_NUM_CIFRE_TELEFONO, it holds C digit bytes, then tipo at C, listen_time at C+1, six
        /// customer-code bytes at C+2..C+7, an option bitfield at C+8, the encryption selector at
        /// C+9 and four area bytes at C+10..C+13. Nothing in _ram changes unless all three reads
        /// return 0.
        /// </summary>
        private async Task<Boolean> LeggiTelefono(int quale)
        {
            // All three results start at 0xff, so the combined success check fails unless each
            // read actually reports 0.
            byte res = 0xff;
            byte res1 = 0xff;
            byte res44 = 0xff;
            // Declared outside the phone loop, so it keeps its value from one phone to the next; a
            // selector outside 0..3 leaves the previous phone's length, or 0 for the first phone.
            int ByteCount = 0;
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();

            if (PortaSeriale == 0xff)
            {
                return false;
            }

            if (quale == 65535)// vuol dire che li deve leggerli tutti
            {
                // The bulk buffers must be large enough for the indexing below: SingoloTel needs
                // MAX_NUM_TELEFONO * MAX_NUM_DATI_TELEFONO bytes, and ChiaveTel needs n * 32 + 32
                // bytes for the last phone.
                byte[] SingoloTel = new byte[mappaRam.MAX_NUM_STRUCT_TELEFONO];
                byte[] ChiaveTel = new byte[mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT];
                // Two bytes per phone, one port value each.
                byte[] PortaNexus = new byte[2 * Program.general.MAX_NUM_TELEFONO];

               
                // All three areas are read before any result is checked, so a failed first read
                // still costs the other two transfers.
                res = (byte)await this.read_d_d(SingoloTel, mappaRam.MAX_NUM_STRUCT_TELEFONO, mappaRam.exf_phone_number, mappaRam.MAX_NUM_STRUCT_TELEFONO, 0xff, 0x00, this.PortaSeriale);
             
                res1 = (byte)await this.read_d_d(ChiaveTel, mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT, mappaRam.exf_encrypted_key, mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT, 0xff, 0x00, this.PortaSeriale);
               
                res44 = (byte)await this.read_d_d(PortaNexus, 2 * Program.general.MAX_NUM_TELEFONO, mappaRam.exf_porta_nexus_sia_ip, 2 * Program.general.MAX_NUM_TELEFONO, 0xff, 0x00, this.PortaSeriale);
              
                // Decoding happens only if all three reads succeed; otherwise the single error
                // code below reports res, the phone-block result, even when only the key or port
                // read failed.
                if (res == 0 && res1 == 0 && res44 == 0)
                {
                    // cicla su tutte le strutture dei telefoni
                    for (byte n = 0; n < Program.general.MAX_NUM_TELEFONO; n++)
                    {
                        this._ram.NumeriTel[n].numero = "";

                        // cicla sui caratteri possibili
                        for (byte z = 0; z < Program.general.MAX_NUM_CIFRE_TELEFONO; z++)
                        {
                            // A 0xff byte ends the number early; a 0x00 byte is skipped instead.
                            // For example, the bytes '1','2',0x00,'3',0xff give "123".
                            if (SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + z] == 0xff)
                            {
                                break;
                            }
                            if (SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + z] != 0xff && SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + z] != 0x00)
                            {
                                this._ram.NumeriTel[n].numero += Convert.ToChar(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + z]).ToString();
                            }
                        }
                        this._ram.NumeriTel[n].numero = this._ram.NumeriTel[n].numero.Trim();

                        // tipo and listen_time are stored as raw bytes, straight after the digit
                        // field.
                        this._ram.NumeriTel[n].data.tipo = SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO];

                        
                        this._ram.NumeriTel[n].data.listen_time = SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 1];

                        this._ram.NumeriTel[n].data.codice_cliente = "";

                        // cicla sui 6 byte del codice cliente
                        for (byte k = 0; k < 6; k++)
                        {
                            // The decimal text of each of the six bytes is passed to
                            // ConvertAny2Any with 10 and 16, and the returned pieces are
                            // concatenated in byte order.
                            this._ram.NumeriTel[n].data.codice_cliente += Program.general.ConvertAny2Any(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 2 + k].ToString(), 10, 16);
                        }

                        // Bulk mode only trims the code, whereas the single-entry path left-pads
                        // it to six characters with '0'.
                        this._ram.NumeriTel[n].data.codice_cliente = this._ram.NumeriTel[n].data.codice_cliente.Trim();
                        // Each bit of the option byte, from bit 0 to bit 7, goes to its own 0/1
                        // field; for example, an option byte of 0x05 sets send_sms and
                        // sia_ip_polling.
                        this._ram.NumeriTel[n].data.opzioni.send_sms = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 0));
                        this._ram.NumeriTel[n].data.opzioni.nexus_polling = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 1));
                        this._ram.NumeriTel[n].data.opzioni.sia_ip_polling = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 2));
                        this._ram.NumeriTel[n].data.opzioni.free2 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 3));
                        this._ram.NumeriTel[n].data.opzioni.free3 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 4));
                        this._ram.NumeriTel[n].data.opzioni.free4 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 5));
                        this._ram.NumeriTel[n].data.opzioni.free5 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 6));
                        this._ram.NumeriTel[n].data.opzioni.free6 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 7));
                        this._ram.NumeriTel[n].data.criptazione = SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 1];
                        // Maps the selector to the number of key characters to take: 1 gives 16, 2
                        // gives 24 and 3 gives 32, while 0 gives an empty key.
                        switch (this._ram.NumeriTel[n].data.criptazione)
                        {
                            case 0x00:
                                ByteCount = 0;
                                break;
                            case 0x01:
                                ByteCount = 16;
                                break;
                            case 0x02:
                                ByteCount = 24;
                                break;
                            case 0x03:
                                ByteCount = 32;
                                break;
                        }
                        // Keys sit in 32-byte slots in the bulk buffer, so phone 2 starts at
                        // offset 64; the slot is decoded as ASCII text.
                        this._ram.NumeriTel[n].data.chiave = enc.GetString(ChiaveTel, n * 32, ByteCount);
                        this._ram.NumeriTel[n].data.Esa = false;


                        // The four area bytes form a little-endian 32-bit mask; for example, the
                        // bytes 0x01, 0x02, 0x00, 0x00 give 0x00000201 (513).
                        this._ram.NumeriTel[n].aree =
                          Convert.ToUInt32(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 2]) +
                          (Convert.ToUInt32(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 3]) << 8) +
                          (Convert.ToUInt32(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 4]) << 16) +
                          (Convert.ToUInt32(SingoloTel[n * Program.general.MAX_NUM_DATI_TELEFONO + Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 5]) << 24);

                        // The port is little-endian: bytes 0x50, 0x00 give 80.
                        this._ram.portaNexus[n].portaNexus = (ushort)(PortaNexus[n * 2] + (PortaNexus[(n * 2) + 1] << 8));


                    }
                }
                else
                {
                    // Any failed read in bulk mode is reported as {0x0205} with res.
                    MessaggioErrore("{0x0205}", res, 0);
                    return false;
                }
            }

            else // devo leggere un numero telefonico per volta
            {
                // un numero telefonico per volta
                byte[] SingoloTel = new byte[Program.general.MAX_NUM_DATI_TELEFONO];
                // Sized like the bulk key area, but only MAX_NUM_DATI_CHIAVI_CRIPT bytes are read
                // into it; decoding starts at offset 0.
                byte[] ChiaveTel = new byte[mappaRam.MAX_NUM_STRUCT_CHIAVI_CRIPT];
                byte[] PortaNexus = new byte[2];

                // Each of the three areas is addressed by its base address plus quale times its
                // per-entry size; for example, the port of phone 3 is read from
                // exf_porta_nexus_sia_ip + 6.
                res = (byte)await this.read_d_d(SingoloTel, Program.general.MAX_NUM_DATI_TELEFONO, mappaRam.exf_phone_number + (quale * Program.general.MAX_NUM_DATI_TELEFONO), Program.general.MAX_NUM_DATI_TELEFONO, 0xff, 0x00, this.PortaSeriale);
                
                res1 = (byte)await this.read_d_d(ChiaveTel, Program.general.MAX_NUM_DATI_CHIAVI_CRIPT, mappaRam.exf_encrypted_key + (quale * Program.general.MAX_NUM_DATI_CHIAVI_CRIPT), Program.general.MAX_NUM_DATI_CHIAVI_CRIPT, 0xff, 0x00, this.PortaSeriale);
               
                res44 = (byte)await this.read_d_d(PortaNexus, 2, mappaRam.exf_porta_nexus_sia_ip + (quale * 2), 2, 0xff, 0x00, this.PortaSeriale);
               
                // The decoding below mirrors the bulk path but with offsets relative to a single
                // record.
                if (res == 0 && res1 == 0 && res44 == 0)
                {
                    this._ram.NumeriTel[quale].numero = "";

                    // cicla sui caratteri possibili
                    for (byte z = 0; z < Program.general.MAX_NUM_CIFRE_TELEFONO; z++)
                    {
                        if (SingoloTel[z] == 0xff)
                        {
                            break;
                        }
                        if (SingoloTel[z] != 0xff && SingoloTel[z] != 0x00)
                        {
                            this._ram.NumeriTel[quale].numero += Convert.ToChar(SingoloTel[z]).ToString();
                        }
                    }
                    this._ram.NumeriTel[quale].numero = this._ram.NumeriTel[quale].numero.Trim();

                    this._ram.NumeriTel[quale].data.tipo = SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO];

                   
                    this._ram.NumeriTel[quale].data.listen_time = SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 1];

                    this._ram.NumeriTel[quale].data.codice_cliente = "";

                    // cicla sui 6 byte del codice cliente
                    for (byte k = 0; k < 6; k++)
                    {
                        this._ram.NumeriTel[quale].data.codice_cliente += Program.general.ConvertAny2Any(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 2 + k].ToString(), 10, 16);
                    }

                    // Unlike bulk mode, the code is left-padded to at least six characters with
                    // '0' rather than trimmed.
                    this._ram.NumeriTel[quale].data.codice_cliente = this._ram.NumeriTel[quale].data.codice_cliente.PadLeft(6, '0');

                    this._ram.NumeriTel[quale].data.opzioni.send_sms = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 0));
                    this._ram.NumeriTel[quale].data.opzioni.nexus_polling = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 1));
                    this._ram.NumeriTel[quale].data.opzioni.sia_ip_polling = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 2));
                    this._ram.NumeriTel[quale].data.opzioni.free2 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 3));
                    this._ram.NumeriTel[quale].data.opzioni.free3 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 4));
                    this._ram.NumeriTel[quale].data.opzioni.free4 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 5));
                    this._ram.NumeriTel[quale].data.opzioni.free5 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 6));
                    this._ram.NumeriTel[quale].data.opzioni.free6 = Convert.ToByte(Program.general.IsBitSet(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8], 7));
                    this._ram.NumeriTel[quale].data.criptazione = SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 1];
                    // ByteCount is still 0 here if the selector is outside 0..3, because this call
                    // reads only one entry.
                    switch (this._ram.NumeriTel[quale].data.criptazione)
                    {
                        case 0x00:
                            ByteCount = 0;
                            break;
                        case 0x01:
                            ByteCount = 16;
                            break;
                        case 0x02:
                            ByteCount = 24;
                            break;
                        case 0x03:
                            ByteCount = 32;
                            break;
                    }
                    this._ram.NumeriTel[quale].data.chiave = enc.GetString(ChiaveTel, 0, ByteCount);
                    this._ram.NumeriTel[quale].data.Esa = false;


                    this._ram.NumeriTel[quale].aree =
                      Convert.ToUInt32(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 2]) +
                      (Convert.ToUInt32(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 3]) << 8) +
                      (Convert.ToUInt32(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 4]) << 16) +
                      (Convert.ToUInt32(SingoloTel[Program.general.MAX_NUM_CIFRE_TELEFONO + 8 + 5]) << 24);

                    this._ram.portaNexus[quale].portaNexus = (ushort)(PortaNexus[0] + (PortaNexus[1] << 8));
                    

                }
                else
                {
                    // Any failed read for a single entry is reported as {0x0206}.
                    MessaggioErrore("{0x0206}", res, 0);
                    return false;
                }
            }
            return true;
            }

        // 0x0370 = descrizioni_numtel ; 0x0371 = k_sw_str_numtel ;
        // 0x0372 = descrizioni_numtel ; 0x0373 = k_sw_str_numtel ;
        private async Task<Boolean> LeggiDescrizioniNumtel(int quale)
        {
            // Reads the 16-byte text descriptions of phones into _ram.Descrizioni.telefono. The
            // description area's address is not fixed: it is first read as a 4-byte little-endian
            // pointer from k_sw_str_numtel and then stored in mappaRam.descrizioni_numtel, which
            // any other code using that field will see. quale follows the same convention as in
            // LeggiTelefono, with 65535 meaning every phone.
            byte res = 0xff;

            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            if (PortaSeriale == 0xff)
            {
                return false;
            }

            if (quale == 65535)// vuol dire che li deve leggerli tutti
            {
                byte[] SingoloTel = new byte[mappaRam.MAX_NUM_DESCRIZIONI_NUMTEL];
                byte[] temp = new byte[4];

                
                // The pointer must be read before the descriptions, because their address comes
                // from it.
                res = (byte)await this.read_d_d(temp, 4, mappaRam.k_sw_str_numtel, 4, 0x00, 0x00, this.PortaSeriale);

                if (res == 0)
                {
                    // Assembles the pointer low byte first; for example, the bytes 00 10 02 00
                    // give 0x00021000.
                    mappaRam.descrizioni_numtel = temp[0] + (temp[1] << 8) + (temp[2] << 16) + (temp[3] << 24);
                    res =  (byte)await this.read_d_d(SingoloTel, mappaRam.MAX_NUM_DESCRIZIONI_NUMTEL, 
                            mappaRam.descrizioni_numtel, mappaRam.MAX_NUM_DESCRIZIONI_NUMTEL, 0xff, 0x00, this.PortaSeriale);

                    if (res == 0)
                    {
                        // cicla su tutti i telefoni
                        for (byte n = 0; n < Program.general.MAX_NUM_TELEFONO; n++)
                        {
                            // Phone n's description occupies bytes n*16 to n*16+15; MyGetString
                            // turns each slice into text.
                            _ram.Descrizioni.telefono[n].descrizione = MyGetString(SingoloTel, n * 16, 16);
                        }
                    }
                    else
                    {
                        // {0x0370} means the description block failed after the pointer was read
                        // successfully; {0x0371} means the pointer itself failed.
                        MessaggioErrore("{0x0370}", res, 00);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0371}", res, 00);
                    return false;
                }
            }
            else // devo leggere un numero telefonico per volta
            {
                // un numero telefonico per volta
                byte[] SingoloTel = new byte[16];
                byte[] temp = new byte[4];

               
                res = (byte)await this.read_d_d(temp, 4, mappaRam.k_sw_str_numtel, 4, 0x00, 0x00, this.PortaSeriale);

                if (res == 0)
                {
                    mappaRam.descrizioni_numtel = temp[0] + (temp[1] << 8) + (temp[2] << 16) + (temp[3] << 24);
                    // A single description lies 16 * quale bytes past the freshly read pointer.
                    res = (byte)await this.read_d_d(SingoloTel, 16,
                            mappaRam.descrizioni_numtel + 16 * quale, 16, 0xff, 0x00, this.PortaSeriale);
                    if (res == 0)
                    {
                        _ram.Descrizioni.telefono[quale].descrizione = MyGetString(SingoloTel, 0, 16);
                    }
                    else
                    {
                        MessaggioErrore("{0x0372}", res, 00);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0373}", res, 00);
                    return false;
                }
            

            }
            return true;
        }





        /// <summary>
        /// Writes the panel's phone settings from _ram.Centrale. The ring-count write must succeed
        /// before the attempt count is written. That write in turn gates the remaining four writes:
        /// message repetitions, output volume, input gain and the two SIA-IP test periods.
        /// </summary>
        public async Task<Boolean> ScriviInfoTelefono()
        {
            byte res = 0xff;
            byte res1 = 0xff;
            byte res2 = 0xff;
            byte c = 0xff;
            // One-byte buffers for the writes; oo is reused for the first three values, which
            // works because each write is awaited before the buffer is overwritten.
            byte[] oo = new byte[1];
            byte[] uu = new byte[1];
            byte[] ii = new byte[1];
            byte[] intv = new byte[8];
            if (PortaSeriale == 0xff)
            {
                return false;
            }


        
            oo[0] = this._ram.Centrale.TelSquilli;
            // A failure here stops the method at once and is reported as {0x0210}.
            res = (byte)await this.write_d_d(oo, 1, mappaRam.exf_n_squilli, 1, 0xff, 0x00, this.PortaSeriale);
            if (res == 0)
            {
                oo[0] = this._ram.Centrale.TelTentativi;
                // A failure of the attempt count is reported as {0x0209}, and nothing after it is
                // written.
                res = (byte)await this.write_d_d(oo, 1, mappaRam.exf_n_attempts, 1, 0xff, 0x00, this.PortaSeriale);
                if (res == 0)
                {
                  
                    oo[0] = this._ram.Centrale.TelRipetizione;
                    // Repetitions, volume, gain and the test periods are written one after another
                    // with no checks in between, so every one of them is attempted even if an
                    // earlier one fails.
                    res = (byte)await this.write_d_d(oo, 1, mappaRam.exf_n_messages, 1, 0xff, 0x00, this.PortaSeriale);
                 
                    uu[0] = this._ram.Centrale.VolumeTelefono;
                    res1 = (byte)await this.write_d_d(uu, 1, mappaRam.exf_voice_vol, 1, 0xff, 0x00, this.PortaSeriale);
                   
                    ii[0] = this._ram.Centrale.VolumeINTelefono;
                    res2 = (byte)await this.write_d_d(ii, 1, mappaRam.exf_guadagno_telefonico, 1, 0xff, 0x00, this.PortaSeriale);
            
                    // periodi di test SIA-IP
                    intv[3] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_1 >> 24);
                    // Each period is split into four bytes, low byte first; for example,
                    // 0x00000E10 is written as 10 0E 00 00. Period 1 fills bytes 0..3 and period 2
                    // fills bytes 4..7, and all eight go out in one write.
                    intv[2] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_1 >> 16);
                    intv[1] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_1 >> 8);
                    intv[0] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_1 >> 0);

                    intv[7] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_2 >> 24);
                    intv[6] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_2 >> 16);
                    intv[5] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_2 >> 8);
                    intv[4] = (byte)(this._ram.Centrale.PeriodoTestSiaIP_2 >> 0);
                    c = (byte)await this.write_d_d(intv, 8, mappaRam.exf_periodo_test_sia_ip, 8, 0xff, 0x00, this.PortaSeriale);
                    // Uses the non-short-circuit & on bool values, so all four results are
                    // evaluated; any non-zero result fails the call.
                    if ((res == 0) & (res1 == 0) & (res2 == 0) & (c == 0))
                    {
                        return true;
                    }
                    else
                    {
                        // The reported value is res, the repetition-write result, so a failure in
                        // the volume, gain or period write is reported with a res that may be 0.
                        MessaggioErrore("{0x0208}", res, 1);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0209}", res, 1);
                    return false;
                }
            }
            else
            {
                MessaggioErrore("{0x0210}", res, 1);
                return false;
            }


        }




        }



}
