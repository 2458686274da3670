/*
 * Reads configuration blocks from the panel over the serial link in PortaSeriale and unpacks them
 * into the shared _ram model. MostraDispositiviRicevitore then copies receiver device data from
 * that model into a ProgrammazioneContainer. Every read goes through read_d_d, where a zero return
 * means success. Most readers pass any other value to MessaggioErrore with a code string and
 * return false. LeggiInformazioniEnroll runs a fixed chain of these readers and stops at the first
 * failure. Multi-byte values are built little-endian, and the description readers first fetch a
 * 4-byte pointer into mappaRam and then read the data it points to.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using static PrilaZa.Program.general;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : MvvmHelpers.BaseViewModel
    {
        /// <summary>
        /// Rebuilds prg.ProgSensori.lstSensori from the receiver buffers held in _ram. quali
        /// selects the source: 0 reads both receivers (INT from R0, then EXT from R1), 1 reads only
        /// R0, and 2 reads only R1. Any other value leaves the list empty. A buffer that is still
        /// null is skipped, so the list only shows receivers already loaded by the
        /// LeggiRicevitore_R0/R1 readers.
        /// </summary>
        public void MostraDispositiviRicevitore(byte quali, ref ProgrammazioneContainer prg)
        {
            // Clearing first means a call with nothing loaded, or an unknown quali, leaves an
            // empty list rather than the previous contents.
            prg.ProgSensori.lstSensori.Clear();
            switch (quali)
            {
                case 0:
                    {
                        if (_ram.BufferDispositivi_R0 != null)
                        {
                            // With quali 0, INT entries are added before EXT entries, so R0
                            // devices come first in the list.
                            LeggiDispositiviRicevitore(SensoriRicevitoreType.INT, ref prg);
                        }
                        if (_ram.BufferDispositivi_R1 != null)
                        {
                            LeggiDispositiviRicevitore(SensoriRicevitoreType.EXT, ref prg);
                            return;
                        }
                        break;
                    }
                case 1:
                    {
                        if (_ram.BufferDispositivi_R0 != null)
                        {
                            LeggiDispositiviRicevitore(SensoriRicevitoreType.INT, ref prg);
                            return;
                        }
                        break;
                    }
                case 2:
                    {
                        if (_ram.BufferDispositivi_R1 != null)
                        {
                            LeggiDispositiviRicevitore(SensoriRicevitoreType.EXT, ref prg);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Checks that the panel answers by reading 20 bytes from a fixed address. The result
        /// depends only on the status returned by read_d_d; the bytes read into buff are discarded
        /// and no error message is shown.
        /// </summary>
        public async Task<bool> VerificaComunicazione()
        {
            byte[] buff = new byte[20];
            bool ret = false;
            // A zero status means the read succeeded, so the method returns true; any other status
            // returns false.
            if (await read_d_d(buff, 20, 0x14000000, 20, 255, 0, PortaSeriale) == 0) //Leggo dichiarazione DATI Compatta/Evolution
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        //Lettura dichiarazioni dei dispositivi in centrale
        public async Task<bool> LeggiInformazioniEnroll(bool readOkTC)
        {
            // Starts at true so that when readOkTC is true and LeggiTerminali is skipped, the rest
            // of the chain still runs.
            bool ret = true;

            if (readOkTC == false)
            {
                // Terminals are read only when the caller has not already read them; a false
                // result here skips every later step.
                ret = await LeggiTerminali();
            }

            if (ret == true)
            {
                // From here each reader runs only if all earlier ones succeeded, so the first
                // failure ends the chain and its false result is returned. Readers that already
                // ran keep whatever they wrote into _ram.
                ret = await LeggiPrgGenericTerm(0xFFFF);

                // The expander presence mask is read before the radio interface and wireless
                // expander lookups, in this order.
                if (ret == true) { ret = await LeggiExpanderConfigurati(); }
                if (ret == true) { ret = await FindRadioInterface30(); }
                if (ret == true) { ret = await FindRadioExpander(); }

                if (ret == true) { ret = await LeggiTastiereConfigurate(); }
                // LeggiTastiere reads a keypad's type only when that keypad's bit is set in
                // _ram.DevPresenti.Tastiere, so the contents of that field at this point decide
                // how many extra type reads happen.
                if (ret == true) { ret = await LeggiTastiere(0xFFFF); }
                if (ret == true) { ret = await LeggiDescrizioniTastiere(0xFFFF); }

                if (ret == true) { ret = await LeggiSireneConfigurate(); }
                if (ret == true) { ret = await LeggiDescrizioniSirene(0xFFFF); }

                if (ret == true) 
                { 
                    // The wireless keypad and siren reads are nested so the siren read runs only
                    // after the keypad read succeeds.
                    ret = await LeggiWLSDevice_Tastiere(); 
                    if(ret == true)
                    {
                        ret = await LeggiWLSDevice_Sirene();
                    }
                    
                }
            }

            return ret;
        }


        //Leggi Chiavi seriali
        public async Task<bool> LeggiKeySerial()
        {
            byte errore = 255;
            if (PortaSeriale == 255)
            {
                return false;
            }

            // The buffer size matches the requested length, so read_d_d fills the whole table in
            // one call.
            byte[] buff = new byte[mappaRam.MAX_NUM_CHIAVI_SERIAL];
            errore = await read_d_d(buff, mappaRam.MAX_NUM_CHIAVI_SERIAL, mappaRam.eep_chiavi_serial, mappaRam.MAX_NUM_CHIAVI_SERIAL, 255, 0, PortaSeriale);

            if (errore == 0)
            {
                for (byte y = 0; y < MAX_NUM_CHIAVI; y++)
                {
                    //Trasformo in formato 'key'
                    _ram.keyserial[y].data0 = buff[y * 4];
                    // Key y takes bytes 4y to 4y+3 in order as data0 to data3. For example, key 2
                    // uses buff[8] to buff[11].
                    _ram.keyserial[y].data1 = buff[y * 4 + 1];
                    _ram.keyserial[y].data2 = buff[y * 4 + 2];
                    _ram.keyserial[y].data3 = buff[y * 4 + 3];
                }
            }
            else
            {
                // On failure no key is touched, so _ram.keyserial keeps its earlier contents.
                MessaggioErrore("{0x0175}", errore);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Loads the first receiver's device, key and extra tables, in that order, from the block
        /// selected by IndirizzoRicevitore[0]. On full success it passes the raw buffers to
        /// Carica_RicevitoreViaRadio_Da_BufferDispositivi. Each step runs only if the one before
        /// succeeded. Any exception is caught and reported with code 1.
        /// </summary>
        public async Task<bool> LeggiRicevitore_R0_BufferDispositivi_BufferChiavi()
        {
            bool ret = true;
            try
            {
                byte Errore = 255;
                // Each table is stored as consecutive per-receiver blocks, so the start is base +
                // block size × receiver address. For example, with address 2 the device table
                // starts two device-block lengths past mappaRam.exf_wls_devices.
                int NewAddress_exf_wls_devices = mappaRam.exf_wls_devices + mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 * IndirizzoRicevitore[0];
                int NewAddress_exf_wls_keys = mappaRam.exf_wls_keys + mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200 * IndirizzoRicevitore[0];
                int NewAddress_exf_prg_bs200 = mappaRam.exf_prg_bs200 + mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200 * IndirizzoRicevitore[0];
                byte[] BuffRes = new byte[mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200];
                byte[] BuffResChiavi = new byte[mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200];
                byte[] BuffPrgExtra = new byte[mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200];


                Errore = await read_d_d(BuffRes, mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200, NewAddress_exf_wls_devices, mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200, 254, 0, PortaSeriale);
                if (Errore == 0)
                {
                    // The R0 array is replaced as soon as the device read succeeds. If a later
                    // read fails, BufferDispositivi_R0 still holds the new data while
                    // BufferChiavi_R0 keeps its old value. From now on the array is no longer
                    // null, so MostraDispositiviRicevitore will list it.
                    _ram.BufferDispositivi_R0 = new t_BufferDispositivo_Ricevitore[MAX_NUM_SENSORI_RICEVITORE];
                    for (byte i = 0; i < MAX_NUM_SENSORI_RICEVITORE; i++)
                    {
                        // Each device record is 65 bytes: device i takes BuffRes[65i] to
                        // BuffRes[65i+64]. For example, device 1 starts at byte 65.
                        _ram.BufferDispositivi_R0[i].BufferDispositivo = new byte[65];
                        for (int k = 0; k < 65; k++)
                        {
                            _ram.BufferDispositivi_R0[i].BufferDispositivo[k] = BuffRes[i * 65 + k];
                        }
                        // SN joins bytes 0, 1 and 2 of the record. Each byte goes through
                        // ConvertAny2Any with arguments 10 and 16 and is left-padded to at least
                        // two characters, so a one-character result such as "A" becomes "0A"
                        // before joining.
                        _ram.BufferDispositivi_R0[i].SN = ConvertAny2Any(_ram.BufferDispositivi_R0[i].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R0[i].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R0[i].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                        // T1 to T3 come from bytes 56 to 58, Tipo from byte 3 and Progressivo from
                        // the last byte, 64.
                        _ram.BufferDispositivi_R0[i].T1 = _ram.BufferDispositivi_R0[i].BufferDispositivo[56];
                        _ram.BufferDispositivi_R0[i].T2 = _ram.BufferDispositivi_R0[i].BufferDispositivo[57];
                        _ram.BufferDispositivi_R0[i].T3 = _ram.BufferDispositivi_R0[i].BufferDispositivo[58];
                        _ram.BufferDispositivi_R0[i].Tipo = _ram.BufferDispositivi_R0[i].BufferDispositivo[3];
                        _ram.BufferDispositivi_R0[i].Progressivo = _ram.BufferDispositivi_R0[i].BufferDispositivo[64];
                    }

                    Errore = await read_d_d(BuffResChiavi, mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200, NewAddress_exf_wls_keys, mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200, 254, 0, PortaSeriale);
                    if (Errore == 0)
                    {
                        // Key records are 33 bytes each: SN from bytes 0 to 2, built as for
                        // devices, and Progressivo from byte 32.
                        _ram.BufferChiavi_R0 = new t_BufferDispositivo_Ricevitore[MAX_NUM_CHIAVI_BS100_BS200];
                        for (byte i = 0; i < MAX_NUM_CHIAVI_BS100_BS200; i++)
                        {
                            _ram.BufferChiavi_R0[i].BufferDispositivo = new byte[33];
                            for (int k = 0; k < 33; k++)
                            {
                                _ram.BufferChiavi_R0[i].BufferDispositivo[k] = BuffResChiavi[i * 33 + k];
                            }
                            _ram.BufferChiavi_R0[i].SN = ConvertAny2Any(_ram.BufferChiavi_R0[i].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferChiavi_R0[i].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferChiavi_R0[i].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                            _ram.BufferChiavi_R0[i].Progressivo = _ram.BufferChiavi_R0[i].BufferDispositivo[32];
                        }
                        // The extra block is read last. It is only passed on to
                        // Carica_RicevitoreViaRadio_Da_BufferDispositivi together with the other
                        // two raw buffers and is not unpacked here.
                        Errore = await read_d_d(BuffPrgExtra, mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200, NewAddress_exf_prg_bs200, mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200, 254, 0, PortaSeriale);
                        if (Errore == 0)
                        {
                            // _ram is passed by ref along with the receiver address, so this call
                            // can update the shared model for this receiver.
                            Carica_RicevitoreViaRadio_Da_BufferDispositivi(ref _ram, IndirizzoRicevitore[0], BuffRes, BuffResChiavi, BuffPrgExtra);
                            return true;
                        }
                        else
                        {
                            MessaggioErrore("", Errore);
                            ret = false;
                        }
                    }
                    else
                    {
                        MessaggioErrore("", Errore);
                        ret = false;
                    }
                    
                }
                else
                {
                    MessaggioErrore("", Errore);
                    ret = false;
                }
            }
            catch
            {
                // Any exception, such as an index running past a buffer shorter than the loop
                // expects, is reported with code 1 instead of the read_d_d status.
                MessaggioErrore("", 1);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Same steps and record layout as the R0 reader, but it uses IndirizzoRicevitore[1] for
        /// the block addresses and stores results in BufferDispositivi_R1 and BufferChiavi_R1.
        /// </summary>
        public async Task<bool> LeggiRicevitore_R1_BufferDispositivi_BufferChiavi()
        {
            bool ret = true;
            try
            {
                byte Errore = 255;
                int NewAddress_exf_wls_devices = mappaRam.exf_wls_devices + mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 * IndirizzoRicevitore[1];
                int NewAddress_exf_wls_keys = mappaRam.exf_wls_keys + mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200 * IndirizzoRicevitore[1];
                int NewAddress_exf_prg_bs200 = mappaRam.exf_prg_bs200 + mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200 * IndirizzoRicevitore[1];
                byte[] BuffRes = new byte[mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200];
                byte[] BuffResChiavi = new byte[mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200];
                byte[] BuffPrgExtra = new byte[mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200];

                Errore = await read_d_d(BuffRes, mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200, NewAddress_exf_wls_devices, mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200, 254, 0, PortaSeriale);
                if (Errore == 0)
                {
                    // As with R0, the device array is replaced before the key and extra reads. A
                    // later failure leaves R1 devices updated but R1 keys unchanged.
                    _ram.BufferDispositivi_R1 = new t_BufferDispositivo_Ricevitore[MAX_NUM_SENSORI_RICEVITORE];
                    for (byte i = 0; i < MAX_NUM_SENSORI_RICEVITORE; i++)
                    {
                        _ram.BufferDispositivi_R1[i].BufferDispositivo = new byte[65];
                        for (int k = 0; k < 65; k++)
                        {
                            _ram.BufferDispositivi_R1[i].BufferDispositivo[k] = BuffRes[i * 65 + k];
                        }
                        // SN is built from bytes 0 to 2 of the 65-byte record, each converted by
                        // ConvertAny2Any and padded to two characters.
                        _ram.BufferDispositivi_R1[i].SN = ConvertAny2Any(_ram.BufferDispositivi_R1[i].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R1[i].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R1[i].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                        _ram.BufferDispositivi_R1[i].T1 = _ram.BufferDispositivi_R1[i].BufferDispositivo[56];
                        _ram.BufferDispositivi_R1[i].T2 = _ram.BufferDispositivi_R1[i].BufferDispositivo[57];
                        _ram.BufferDispositivi_R1[i].T3 = _ram.BufferDispositivi_R1[i].BufferDispositivo[58];
                        _ram.BufferDispositivi_R1[i].Tipo = _ram.BufferDispositivi_R1[i].BufferDispositivo[3];
                        _ram.BufferDispositivi_R1[i].Progressivo = _ram.BufferDispositivi_R1[i].BufferDispositivo[64];
                    }

                    Errore = await read_d_d(BuffResChiavi, mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200, NewAddress_exf_wls_keys, mappaRam.MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200, 254, 0, PortaSeriale);
                    if (Errore == 0)
                    {
                        _ram.BufferChiavi_R1 = new t_BufferDispositivo_Ricevitore[MAX_NUM_CHIAVI_BS100_BS200];
                        for (byte i = 0; i < MAX_NUM_CHIAVI_BS100_BS200; i++)
                        {
                            _ram.BufferChiavi_R1[i].BufferDispositivo = new byte[33];
                            for (int k = 0; k < 33; k++)
                            {
                                _ram.BufferChiavi_R1[i].BufferDispositivo[k] = BuffResChiavi[i * 33 + k];
                            }
                            _ram.BufferChiavi_R1[i].SN = ConvertAny2Any(_ram.BufferChiavi_R1[i].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferChiavi_R1[i].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferChiavi_R1[i].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                            _ram.BufferChiavi_R1[i].Progressivo = _ram.BufferChiavi_R1[i].BufferDispositivo[32];
                        }
                        Errore = await read_d_d(BuffPrgExtra, mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200, NewAddress_exf_prg_bs200, mappaRam.MAX_NUM_PRG_EXTRA_RICEVITORE_BS200, 254, 0, PortaSeriale);
                        if (Errore == 0)
                        {
                            // Passes the second receiver's address, so the loaded data is tied to
                            // that receiver.
                            Carica_RicevitoreViaRadio_Da_BufferDispositivi(ref _ram, IndirizzoRicevitore[1], BuffRes, BuffResChiavi, BuffPrgExtra);
                            return true;
                        }
                        else
                        {
                            MessaggioErrore("", Errore);
                            ret = false;
                        }
                    }
                    else
                    {
                        MessaggioErrore("", Errore);
                        ret = false;
                    }

                }
                else
                {
                    MessaggioErrore("", Errore);
                    ret = false;
                }
            }
            catch
            {
                MessaggioErrore("", 1);
                ret = false;
            }
            return ret;
        }

        //Lettura dichiarazione Bs200
        public async Task<bool> LeggiBossRicevitori()
        {
            try
            {
                byte errore = 255;

                byte[] buff = new byte[mappaRam.MAX_NUM_PRG_BOSS];
                errore = await read_d_d(buff, mappaRam.MAX_NUM_PRG_BOSS, mappaRam.exf_bs200_boss, mappaRam.MAX_NUM_PRG_BOSS, 254, 0, PortaSeriale);

                if (errore == 0)
                {
                    for (int i = 0; i < MAX_NUM_EXPANDER_RICEVITORE; i++)
                    {
                        // Each value is 4 little-endian bytes starting at 4i. For example, bytes
                        // 0x78, 0x56, 0x34, 0x12 give 0x12345678.
                        _ram.Boss_Ricevitore_viaradio[i] = System.Convert.ToUInt32(buff[i * 4 + 3]) << 24 | System.Convert.ToUInt32(buff[i * 4 + 2]) << 16 | System.Convert.ToUInt32(buff[i * 4 + 1]) << 8 | buff[i * 4];
                    }
                    return true;
                }
                else
                {
                    MessaggioErrore("", errore);
                    return false;
                }
            }
            catch
            {
                MessaggioErrore("", 1);
                return false;
            }
        }

        //Lettura Expander Configurati
        public async Task<bool> LeggiExpanderConfigurati()
        {
            byte errore = 255;
            byte[] buff = new byte[mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI];
            byte[] buffApp = new byte[8];

            if (PortaSeriale == 255)
            {
                return false;
            }

            // In the presence area the expander block comes right after the proxi block, so its
            // address is the area start plus the proxi block size.
            int addr = mappaRam.eep_disp_presenti + mappaRam.MAX_NUM_STRUCT_PROXI_PRESENTI;
            errore = await read_d_d(buff, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, addr, mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI, 255, 0, PortaSeriale);

            if (errore == 0)
            {
                for (byte i = 0; i < mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI; i++)
                {
                    buffApp[i] = buff[i];
                }

                // BitConverter builds the ulong in the machine's byte order. The same value is
                // stored both in DevPresenti.Expander and in expander.presenti.
                _ram.DevPresenti.Expander = BitConverter.ToUInt64(buffApp, 0);
                _ram.expander.presenti = BitConverter.ToUInt64(buffApp, 0);
            }
            else
            {
                MessaggioErrore("{0x0280}", errore);
                return false;
            }

            return true;
        }


        //Legge l'interfaccia via radio
        public async Task<bool> FindRadioInterface30()
        {
            byte i, ii;
            byte errore = 255;
            byte[] buff = new byte[mappaRam.MAX_NUM_LETTORI_VIA_RADIO];
            byte[] buffApp = new byte[7];
            errore = await read_d_d(buff, mappaRam.MAX_NUM_LETTORI_VIA_RADIO, mappaRam.lettori_via_radio, mappaRam.MAX_NUM_LETTORI_VIA_RADIO, 0, 0, PortaSeriale);

            if (errore == 0)
            {
                for (i = 0; i < mappaRam.MAX_NUM_LETTORI_VIA_RADIO; i++)
                {
                    _ram.Radiointerfaces[i] = buff[i];
                }

                ASCIIEncoding enc = new ASCIIEncoding();
                for (i = 0; i < _ram.Radiointerfaces.Length; i++)
                {
                    // Whole zero bytes are skipped, because they have no set bits and need no
                    // release reads.
                    if (_ram.Radiointerfaces[i] != 0)
                    {
                        for (ii = 0; ii < 8; ii++)
                        {
                            if (IsBitSet(buff[i], ii))
                            {
                                // Bit ii of byte i gives reader index ii + 8i. For example, byte 1
                                // with bit 2 set gives index 10. That index is passed to read_d_d
                                // as the offset and is also used as the slot in RadioReleases.
                                byte Offset = System.Convert.ToByte(ii + (8 * i));
                                errore = await read_d_d(buffApp, 7, 0x00002000, 7, 1, Offset, PortaSeriale);//exf_radiorelease
                                if (errore == 0)
                                {
                                    // Of the 7 bytes read, only the 4 starting at index 2 are
                                    // kept, decoded as ASCII.
                                    _ram.RadioReleases[ii + (8 * i)] = enc.GetString(buffApp, 2, 4);
                                }
                                else
                                {
                                    MessaggioErrore("{0x0086}", errore);
                                    return false;
                                }
                            }
                        }
                    }
                }

                return true;
            }

            // Only the first bitmap read can reach this point, because release read failures
            // return earlier with their own code.
            MessaggioErrore("{0x0087}", errore);
            return false;
        }

        //Legge expander wirelees via radio
        public async Task<bool> FindRadioExpander()
        {
            byte errore = 255;
            byte[] buffexpw = new byte[40];
            byte[] buffExpw = new byte[8];
            errore = await read_d_d(buffexpw, mappaRam.MAX_NUM_EXP_WIRELESS, mappaRam.eep_exp_wireless, mappaRam.MAX_NUM_EXP_WIRELESS, 255, System.Convert.ToByte(_ram.Radiointerface), PortaSeriale);

            if (errore == 0)
            {
                for (byte i = 0; i < mappaRam.MAX_NUM_STRUCT_EXPANDER_PRESENTI; i++)
                {
                    buffExpw[i] = buffexpw[i];
                }

                // The first bytes of the read form a 64-bit mask in machine byte order, stored in
                // exp_wireless.abilitati.
                _ram.exp_wireless.abilitati = BitConverter.ToUInt64(buffExpw, 0);
            }
            else
            {
                MessaggioErrore("{0x0094}", errore);
                return false;
            }


            return true;
        }

        //Lettura tastiere
        public async Task<bool> LeggiTastiere(int quale)
        {
            byte buff = 255;
            if (PortaSeriale == 255)
            {
                return false;
            }

            if (quale == 0xFFFF)
            {
                byte[] temp = new byte[mappaRam.MAX_NUM_STRUCT_TASTIERE];
                buff = await read_d_d(temp, mappaRam.MAX_NUM_STRUCT_TASTIERE, mappaRam.exf_prg_tastiere, mappaRam.MAX_NUM_STRUCT_TASTIERE, 255, 0, PortaSeriale);

                if (buff == 0)
                {
                    byte pos = 0;
                    // Keypad i's record starts at i × MAX_NUM_DATI_TASTIERE in the full table.
                    for (byte i = 0; i < MAX_NUM_TASTIERE; i++)
                    {
                        // The area mask is the first 4 bytes, little-endian.
                        _ram.tastiere[i].aree = Convert.ToUInt32(temp[i * MAX_NUM_DATI_TASTIERE + 0]) + (Convert.ToUInt32(temp[i * MAX_NUM_DATI_TASTIERE + 1]) << 8) + (Convert.ToUInt32(temp[i * MAX_NUM_DATI_TASTIERE + 2]) << 16) + (Convert.ToUInt32(temp[i * MAX_NUM_DATI_TASTIERE + 3]) << 24);
                        pos = 4;
                        for (byte j = 0; j < MAX_NUM_F_TASTIERE; j++)
                        {
                            // Each function key uses 5 bytes: tipo, one skipped byte, a
                            // little-endian 16-bit parametro, then opzioni. The first key uses
                            // bytes 4 (tipo), 6 and 7 (parametro) and 8 (opzioni), and the next
                            // key starts at byte 9.
                            _ram.tastiere[i].tasti_funzione[j].tipo = temp[i * MAX_NUM_DATI_TASTIERE + pos];
                            pos += 2;
                            _ram.tastiere[i].tasti_funzione[j].parametro = (ushort)(temp[i * MAX_NUM_DATI_TASTIERE + pos + 0] + (temp[i * MAX_NUM_DATI_TASTIERE + pos + 1] << 8));
                            pos += 2;
                            _ram.tastiere[i].tasti_funzione[j].opzioni.opzioni = temp[i * MAX_NUM_DATI_TASTIERE + pos];
                            pos++;
                        }
                        // flags is the byte right after the last function key, at 4 + 5 ×
                        // MAX_NUM_F_TASTIERE.
                        _ram.tastiere[i].flags = temp[i * MAX_NUM_DATI_TASTIERE + pos];

                        if (IsBitSet16(_ram.DevPresenti.Tastiere, i))
                        {
                            // The type needs one extra serial read per keypad, done only for
                            // keypads marked present. A failed type read gives 0 and does not stop
                            // the loop.
                            _ram.tastiere[i].TipoTastiera = await LeggiTipoTastiera(i);
                        }
                    }
                }
                else
                {
                    MessaggioErrore("{0x0266}", buff);
                    return false;
                }
            }
            else
            {
                //Quella indicata 
                byte[] temp = new byte[MAX_NUM_DATI_TASTIERE];
                // The single record's address is the table base plus quale record lengths. For
                // example, quale 3 reads from exf_prg_tastiere + 3 × MAX_NUM_DATI_TASTIERE.
                buff = await read_d_d(temp, MAX_NUM_DATI_TASTIERE, mappaRam.exf_prg_tastiere + MAX_NUM_DATI_TASTIERE * quale, MAX_NUM_DATI_TASTIERE, 255, 0, PortaSeriale);
                byte pos = 0;
                if (buff == 0)
                {
                    // Same layout as the full-table path, but offsets start at 0 because temp
                    // holds only this keypad's record.
                    _ram.tastiere[quale].aree = Convert.ToUInt32(temp[0]) + (Convert.ToUInt32(temp[1]) << 8) + (Convert.ToUInt32(temp[2]) << 16) + (Convert.ToUInt32(temp[3]) << 24);
                    pos = 4;
                    for (byte j = 0; j < MAX_NUM_F_TASTIERE; j++)
                    {
                        _ram.tastiere[quale].tasti_funzione[j].tipo = temp[pos];
                        pos += 2;
                        _ram.tastiere[quale].tasti_funzione[j].parametro = (ushort)(temp[pos + 0] + (temp[pos + 1] << 8));
                        pos += 2;
                        _ram.tastiere[quale].tasti_funzione[j].opzioni.opzioni = temp[pos];
                        pos++;
                    }
                    _ram.tastiere[quale].flags = temp[pos];

                    if (IsBitSet16(_ram.DevPresenti.Tastiere, Convert.ToByte(quale)))
                    {
                        _ram.tastiere[quale].TipoTastiera = await LeggiTipoTastiera(Convert.ToByte(quale));
                    }
                }
                else
                {
                    MessaggioErrore("{0x0267}", buff);
                    return false;
                }
            }

            return true;
        }

        //Lettura tipo tastiera
        public async Task<byte> LeggiTipoTastiera(byte IDTastiera)
        {
            byte[] buff = new byte[1];
            byte errore = 255;

            errore = await read_d_d(buff, 1, mappaRam.tastiera_tipo, 1, 2, IDTastiera, PortaSeriale);
            if (errore == 0)
            {
                // Masking with 0x38 and shifting right by 3 keeps bits 3 to 5. For example, 0x2C
                // gives 0x28 after the mask and then 5.
                return Convert.ToByte((buff[0] & 0x38) >> 3);
            }
            else
            {
                return 0;
            }
        }

        //Lettura descrizione tastiere
        public async Task<bool> LeggiDescrizioniTastiere(int quale)
        {
            byte errore = 255;
            if (PortaSeriale == 255)
            {
                return false;
            }

            if (quale == 0xFFFF)
            {
                byte[] buff = new byte[mappaRam.MAX_NUM_DESCRIZIONI_TASTIERE];
                byte[] indi = new byte[4];

                errore = await read_d_d(indi, 4, mappaRam.k_sw_str_tastiere, 4, 0, 0, PortaSeriale);
                if (errore == 0)
                {
                    // This overwrites the shared mappaRam.descrizioni_tastiere, so later readers
                    // see the address just read from the panel. For example, bytes 00 10 02 00
                    // give 0x021000.
                    mappaRam.descrizioni_tastiere = indi[0] + (indi[1] * 256) + (indi[2] * 65536) + (indi[3] * 16777216);

                    errore = await read_d_d(buff, mappaRam.MAX_NUM_DESCRIZIONI_TASTIERE, mappaRam.descrizioni_tastiere, mappaRam.MAX_NUM_DESCRIZIONI_TASTIERE, 255, 0, PortaSeriale);
                    if (errore == 0)
                    {
                        for (byte i = 0; i < MAX_NUM_TASTIERE; i++)
                        {
                            // Keypad i's text is bytes 16i to 16i+15, decoded by MyGetString.
                            _ram.Descrizioni.tastiere[i].descrizione = MyGetString(buff, i * 16, 16);
                        }
                    }
                    else
                    {
                        MessaggioErrore("{0x0338}", errore);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0339}", errore);
                    return false;
                }
            }
            else
            {
                byte[] buff = new byte[16];
                byte[] indi = new byte[4];

                errore = await read_d_d(indi, 4, mappaRam.k_sw_str_tastiere, 4, 0, 0, PortaSeriale);
                if (errore == 0)
                {
                    mappaRam.descrizioni_tastiere = indi[0] + (indi[1] * 256) + (indi[2] * 65536) + (indi[3] * 16777216);
                    // The single description sits 16 × quale bytes past the pointer. For example,
                    // quale 3 reads from offset 48.
                    errore = await read_d_d(buff, 16, mappaRam.descrizioni_tastiere + (16 * quale), 16, 255, 0, PortaSeriale);
                    if (errore == 0)
                    {
                        _ram.Descrizioni.tastiere[quale].descrizione = MyGetString(buff, 0, 16);
                    }
                    else
                    {
                        MessaggioErrore("{0x0340}", errore);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0341}", errore);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pointer-then-data steps as the keypad description reader, using k_sw_str_sirene and
        /// storing the pointer in mappaRam.descrizioni_sirene. Descriptions are 16 bytes each, for
        /// all sirens when quale is 0xFFFF or for siren quale otherwise.
        /// </summary>
        public async Task<bool> LeggiDescrizioniSirene(int quale)
        {
            byte errore = 255;

            if (PortaSeriale == 255)
            {
                return false;
            }

            if (quale == 0xFFFF)
            {
                byte[] buff = new byte[mappaRam.MAX_NUM_DESCRIZIONI_SIRENE];
                byte[] indi = new byte[4];

                errore = await read_d_d(indi, 4, mappaRam.k_sw_str_sirene, 4, 0, 0, PortaSeriale);
                if (errore == 0)
                {
                    // The pointer is built from 4 little-endian bytes and replaces the shared
                    // mappaRam value before the descriptions are read from it.
                    mappaRam.descrizioni_sirene = indi[0] + (indi[1] * 256) + (indi[2] * 65536) + (indi[3] * 16777216);

                    errore = await read_d_d(buff, mappaRam.MAX_NUM_DESCRIZIONI_SIRENE, mappaRam.descrizioni_sirene, mappaRam.MAX_NUM_DESCRIZIONI_SIRENE, 255, 0, PortaSeriale);
                    if (errore == 0)
                    {
                        for (byte i = 0; i < MAX_NUM_SIRENE; i++)
                        {
                            // Siren i's description is bytes 16i to 16i+15 of the block.
                            _ram.Descrizioni.sirene[i].descrizione = MyGetString(buff, i * 16, 16);
                        }
                    }
                    else
                    {
                        MessaggioErrore("{0x0354}", errore);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0355}", errore);
                    return false;
                }
            }
            else
            {
                byte[] buff = new byte[16];
                byte[] indi = new byte[4];

                errore = await read_d_d(indi, 4, mappaRam.k_sw_str_sirene, 4, 0, 0, PortaSeriale);
                if (errore == 0)
                {
                    mappaRam.descrizioni_sirene = indi[0] + (indi[1] * 256) + (indi[2] * 65536) + (indi[3] * 16777216);
                    // Only the 16 bytes for this siren are read, starting 16 × quale past the
                    // pointer.
                    errore = await read_d_d(buff, 16, mappaRam.descrizioni_sirene + (16 * quale), 16, 255, 0, PortaSeriale);
                    if (errore == 0)
                    {
                        _ram.Descrizioni.sirene[quale].descrizione = MyGetString(buff, 0, 16);
                    }
                    else
                    {
                        MessaggioErrore("{0x0356}", errore);
                        return false;
                    }
                }
                else
                {
                    MessaggioErrore("{0x0357}", errore);
                    return false;
                }

            }

            return true;
        }
    }

}
