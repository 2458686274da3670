/*
 * Removes enrolled wireless devices, validates a connected panel before programming, and moves
 * panel memory and language settings through App.talmenexManager commands. Every remote call
 * passes the cloud terminal id, Settings.ClientId, Settings.Token and _programmazione.Handle, and
 * most failures are shown in a dialog. The checks in LeggiRevisioneFirmware run in a fixed order:
 * port, block state, revision string, release, model, PIN and then panel state. Each rejection
 * appends its reason to the shared err_mess text through MessaggioErrore or
 * MessaggioErroreZenlenor. read_d_d and write_d_d split transfers larger than MAX_SIZE_PKT_CLOUD
 * into chunks, and they add a device code for MODBUSMASTER peripherals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using PrilaZa.Program;
using PrilaZa.Resx;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Contracts;
using System.Linq;
using static PrilaZa.ProgrammazioneContainer;

namespace PrilaZa
{
	#region comment
	/*---------------------compilare con Any CPU!!!-------------------------*/
	#endregion

	public partial class ProgrammazionePanel : MvvmHelpers.BaseViewModel
    {
        # region Metodi

        #region Terminali

        /// <summary>
        /// Clears the in-memory configuration of the device numDisp, but only when
        /// TrovaDeviceCorrispondente classifies it as wireless; for any other type nothing changes.
        /// The result is true in every case, so callers cannot use it to tell whether anything was
        /// removed.
        /// </summary>
        public bool RimuoviSensoreDaConf(short numDisp)
        {
            bool bRes = true;

            short nTerm = 0;
            short nIndice = 0;
            short nPreset = 0;
            short nDeviceConf = 0;

            // Calcolo l'indice della periferica in configurazione
            nDeviceConf = Convert.ToInt16(numDisp + general.MAX_NUM_TERMINALI_LOGICI);

            // Fills nTerm with the device type and nIndice with its expansion index; nPreset is
            // filled but not read here.
            general.TrovaDeviceCorrispondente(Convert.ToByte(_programmazione.TipoCentraleSaverio), numDisp, ref nTerm, ref nIndice, ref nPreset);
            if (nTerm == (byte)general.TIPO_DEVICE.Wireless)
            {
                // Cancello il Terminale
                EliminaTerminale(numDisp);
                // Zone options and sensitivity use the terminal index, while pulses, duration and
                // sensitivity below use the device-configuration index nDeviceConf.
                general.ImpostaNibble(0, ref _ram.prg_generic_term[numDisp].type_amp, 0);
                _ram.Zone[numDisp].opzioni = 0;
                _ram.prg_generic_term[numDisp].sensitivity = 0;
                _ram.Zone[nDeviceConf].impulsi = 0;
                _ram.Zone[nDeviceConf].durata = 0;
                _ram.Zone[nDeviceConf].sensibilita = 0;

                // The expansion bit is cleared in three separate masks, so the enabled, present
                // and detected views stay consistent. This happens only when IsEspansioneLibera
                // reports true for that index.
                if (IsEspansioneLibera(nIndice))
                {
                    _ram.exp_wireless.abilitati = general.SetBit64(_ram.exp_wireless.abilitati, Convert.ToByte(nIndice), false);
                    _ram.expander.presenti = general.SetBit64(_ram.expander.presenti, Convert.ToByte(nIndice), false);
                    _ram.DevPresenti.Expander = general.SetBit64(_ram.DevPresenti.Expander, Convert.ToByte(nIndice), false);
                }
            }

            return bRes;
        }

        #endregion

        #region Arruolamento

        // Rimuove sensore da rangemap e programmazioneSensori (view)
        public async Task<bool> RimuoviSensore_ViaRadio(byte indicefisico)
        {
            var bRes = true;
            // The configuration in _ram is cleared only after the radio-side removal succeeds, so
            // a failed removal leaves the local state matching the panel. The returned value stays
            // true either way.
            if (await RimuoviSensore(indicefisico)) {
                RimuoviSensoreDaConf(Convert.ToInt16(indicefisico));
            }
            return bRes;
        }


        /// <summary>
        /// Cancella l'indirizzo della sirena su panel
        /// </summary>
        /// <param name="indiceFisico"></param>       
        public async Task<bool> RimuoviSirena_ViaRadio(byte indiceFisico)
        {
            var bRes = true;
            // The stored reader value is passed before it is zeroed below; swapping these steps
            // would send 0 instead of the siren's reader.
            if (await CancellaSirenaArruolata(indiceFisico, _ram.SireneViaRadio[indiceFisico].lettore))
            {
                // Presence bit, wireless flag and reader are reset together, and only after the
                // panel confirms the cancellation.
                _ram.DevPresenti.Sirene = general.SetBit16(_ram.DevPresenti.Sirene, indiceFisico, false);
                _ram.SireneViaRadio[indiceFisico].is_wireless = false;
                _ram.SireneViaRadio[indiceFisico].lettore = 0;
            }
            return bRes;
        }

        /// <summary>
        /// Cancella l'indirizzo della tastiera su panel
        /// </summary>
        /// <param name="indicefisico"></param>
        public async Task<bool> RimuoviTastiera_ViaRadio(byte indicefisico) {
            var bRes = true;
            // Works the same way as the siren removal: the current reader is sent first, and the
            // local entry is reset only on success.
            if (await CancellaTastieraArruolata(indicefisico, _ram.TastiereViaRadio[indicefisico].lettore))
            {
                _ram.DevPresenti.Tastiere = general.SetBit16(_ram.DevPresenti.Tastiere, indicefisico, false);
                _ram.TastiereViaRadio[indicefisico].is_wireless = false;
                _ram.TastiereViaRadio[indicefisico].lettore = 0;
            }
            return bRes;
        }

        #endregion

        // abilita la programmazione (porta ON)
        public async Task<Int32> Programmazione_ON_OFF(string OnOff)
        {
            Int32 out_len = 0;
            byte[] snd_byte = new byte[1] { 0x00 };
            byte[] puntrcv = null;

            int status = 0;

            try
            {
                ApriConnessione();

                // The payload is one byte: 1 when OnOff is exactly "OFF", and 0 for any other
                // text, including "ON".
                if (OnOff == "OFF") snd_byte[0] = 1;

                out_len = 1;
                puntrcv = new byte[out_len];

                // Command 19 is sent with a 1-byte payload and a 1-byte reply buffer.
                var res = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 19, out_len, snd_byte, ref puntrcv, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);
                if (res.Status == 0)
                {
                    status = 0;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.EccezioneText, res.ErrMsg, AppResources.ContinuaText);
                    status = 1;
                }

                // Blocks the calling thread for half a second after the command, whether it
                // succeeded or failed, before the status is returned.
                System.Threading.Thread.Sleep(500);
            }
            catch
            {
                status = 1;
            }

            return status;
        }

        #region Gestione degli errori e inizializzazioni interne

        // leggo la revisione del firmware
        async private Task<bool> LeggiRevisioneFirmware(string releaseattuale, string pinInstallatore, byte cliente_Modello)
        {
            // array di appoggio per leggere la struct della revisione dalla ram di I_Prime
            byte[] temp = new byte[mappaRam.MAX_STRUCT_REVISION];

            // array di appoggio per leggere il pin installatore
            byte[] temp1 = new byte[6];

            // tempRev receives the revision text; after decoding, index 0-3 hold the version, 5-9
            // the model code and 11 the software marker.
            string tempRev = "";
            string pinInstallatoreLetto = "";
            // 255 matches none of the model numbers 0-4, so an unrecognised model code always
            // fails the cliente_Modello check.
            byte mod = 255;
        
            // verifico se la comunicazione č stata aperta            
            if (PortaSeriale == 255)
            {
                return false;
            }

            // verifico se la centrale è bloccata
            if (await VerificaBloccoCentrale() == false)
            {
                return false;
            }

            try
            {
                // leggo la struttura della revisione
                var read1 = await read_d_d(temp, mappaRam.MAX_STRUCT_REVISION, mappaRam.k_revision, mappaRam.MAX_STRUCT_REVISION, (byte)0, (byte)0, PortaSeriale);
                // Only a zero status from read_d_d counts as a good read; any other value is
                // passed to MessaggioErrore as the message code.
                if (read1 == 0)
                {
                    general.byteToStr(temp, (byte)mappaRam.MAX_STRUCT_REVISION, ref tempRev);
                    // The first four characters are decoded by DecodificaVersioneFW, and the text
                    // from index 5 on is kept after a space. For example, a decoded result of
                    // "1.05 PR120 S" puts "PR120" at 5-9 and "S" at 11.
                    tempRev = general.DecodificaVersioneFW(tempRev.Substring(0, 4)) + " " + tempRev.Substring(5);

                    System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();
                    // A fixed "." separator makes double.Parse read "1.05" the same way whatever
                    // the device culture is.
                    provider.NumberDecimalSeparator = ".";

                    //  tricky part - guardala
                    if (tempRev.Substring(11, 1) == "S")
                    {
                        if (!general.ISGUARDALSOFTWARE)
                        {
                            // stop programmazione
                            MessaggioErroreZenlenor(AppResources.ProgErrHW3_Text);
                            return false;
                        }
                    }
                    else
                    {
                        if (general.ISGUARDALSOFTWARE)
                        {
                            // stop programmazione
                            MessaggioErroreZenlenor(AppResources.ProgErrHW3_Text);
                            return false;
                        }
                    }
                    double revisioneFW = double.Parse(tempRev.Substring(0, 4), provider);

                    // Pezza TEMPORANEA perchč max injector manda il cliente_modello a 999 (nuovo protocollo) e quindi bisogna aggiungere il . e uno 0 per riconoscere la revisione all'interno della struct della centrale
                    if (releaseattuale.Length == 1)
                    {
                        releaseattuale += ".";
                        releaseattuale = releaseattuale.PadRight(3, '0');
                    }
                    // Only the first three characters are compared. For example, a release of
                    // "1.0" matches a panel version of "1.05", but "1.1" does not.
                    var releaseInstallatore = releaseattuale.Substring(0, 3);
                    var releaseCentrale = tempRev.Substring(0, 3);

                    if (releaseCentrale != releaseInstallatore)
                    {
                        // stop programmazione
                        MessaggioErroreZenlenor(AppResources.ProgErrHW3_Text);
                        return false;
                    }

                    // verifico la compatibilita' alle revisioni
                    if (revisioneFW >= double.Parse(REV_10, provider) &&
                        revisioneFW <= double.Parse(REV_109, provider))
                    {
                        mappaRam.InizializzaRam_1_00(cliente_Modello);
                    }



                    // estraggo il firmware della centrale in uso
                    _ram.firmware = Convert.ToString(revisioneFW).Replace(',', '.'); ;
                    // Normalises the text to four characters. For example, 1 gives "1" and then
                    // "1.00", and 1.1 gives "1.1" and then "1.10".
                    if (_ram.firmware.Length == 1)
                    {
                        _ram.firmware = _ram.firmware + ".";
                        _ram.firmware = _ram.firmware.PadRight(4, '0');
                    }
                    else if (_ram.firmware.Length == 3){
                        // La revisioneFW del FW deve essere lunghezza 4 (X.XX) io leggo solo 3 (X.X) + C,S,ecc. quindi ho letto anche la C padno la revisione di un carattere vuoto in modo che cmToInt la converta a 0
                        _ram.firmware = _ram.firmware.PadRight(4, '0');
                    }

                    // Maps the five-character model code to a model number: PR060 is 0, PR120 is
                    // 1, PR240 is 2, SO030 or AG030 is 3, and SO060 or AG060 is 4. That number
                    // must equal cliente_Modello.
                    if (tempRev.Substring(5, 5) == "PR060")
                    {
                        mod = 0;
                    }
                    if (tempRev.Substring(5, 5) == "PR120")
                    {
                        mod = 1;
                    }
                    if (tempRev.Substring(5, 5) == "PR240")
                    {
                        mod = 2;
                    }
                    if ((tempRev.Substring(5, 5) == "SO030") || (tempRev.Substring(5, 5) == "AG030"))
                    {
                        mod = 3;
                    }
                    if ((tempRev.Substring(5, 5) == "SO060") || (tempRev.Substring(5, 5) == "AG060"))
                    {
                        mod = 4;
                    }
                    if (cliente_Modello != mod)
                    {
                        // stop programmazione
                        MessaggioErrore("{0x0044}", 4, 0);
                        return false;
                    }

                    // verifico se la comunicazione è stata chiusa
                    if (PortaSeriale == 255)
                    {
                        return false;
                    }

                    // leggo il pin installatore per verificare che sia un pin installatore valido
                    var rd = await read_d_d(temp1, 6, mappaRam.exf_pin_codici + 6 * general.MAX_NUM_CODICI, 6, (byte)0xFF, 0, PortaSeriale);
                    if (rd == 0)
                    {
                        // Each byte other than 0xFF adds its decimal text to the PIN. For example,
                        // bytes 1,2,3,4,0xFF,0xFF give "1234", and a byte of 12 adds "12".
                        for (byte i = 0; i < 6; i++)
                        {
                            if (temp1[i] != 0xFF)                                { 
                                pinInstallatoreLetto += temp1[i].ToString();
                            }
                        }
                        if (pinInstallatore != pinInstallatoreLetto)
                        {
                            // stop programmazione
                            MessaggioErrore("{0x0045}", 5, 0);
                            return false;
                        }
                        // controllo se la centrale è in programmazione
                        if (await VerificaStatoCentrale() == false)
                        {
                            return false;
                        }
                        return true;

                    }
                    else
                    {
                        // stop programmazione
                        MessaggioErrore("{0x0046}", rd, 0);
                        return false;
                    }
                }
                else
                {
                    // stop programmazione
                    MessaggioErrore("{0x0047}", read1, 0);
                    return false;
                }
            }
            catch
            {
                // stop programmazione
                return false;
            }

        }

        // verifico se la centrale è "bloccata"
        async private Task<bool> VerificaBloccoCentrale()
        {
            bool bRes = true;

            byte[] temp = new byte[1];

            int out_len = 0;

            byte[] ANSW;

            RespBase res;

            // ApriConnessione returns a fixed 0, so this branch is always taken.
            if (ApriConnessione() == 0)
            {
                // verifico che non sia in programmazione
                out_len = 1;
                ANSW = new byte[out_len];
                res = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 34, out_len, temp, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);
                if (res.Status == 0)
                {
                    if (ANSW[0] == 0)
                    {
                        // centrale in programmazione
                        MessaggioErrore("", 2, 0);
                        bRes = false;
                    }
                }
                else
                {
                    // centrale con accettazione chiamate disabilitata, errore di comunicazione
                    MessaggioErrore("", 2, 0);
                    bRes = false;
                }
            }
            return bRes;
        }

        // verifico se la centrale è "avanzata ok"
        private async Task<bool> VerificaStatoCentrale()
        {
            bool bVerificaAreeInserite = true;
            bool bRes = true;

            byte[] temp = new byte[1];

            int out_len = 0;

            byte[] ANSW;

            RespBase res;

            // verifico se la comunicazione è aperta
            if (ApriConnessione() == 0)
            {
                // verifico che non sia in programmazione
                out_len = 54;
                ANSW = new byte[out_len];
                res =  await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 13, out_len, temp, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);
                if (res.Status == 0)
                {
                    // Bit 6 set means the panel is in the state that blocks programming
                    // (ProgErrHW1_Text).
                    if (general.IsBitSet(ANSW[11], 6))
                    {
                        // centrale avanzata q5, uscire
                        MessaggioErroreZenlenor(AppResources.ProgErrHW1_Text);
                        bRes = false;
                    }
                }
                else
                {
                    // centrale con accettazione chiamate disabilitata, errore di comunicazione
                    MessaggioErrore("", 2, 0);
                    bRes = false;
                }

                // verifico che siano inserite le aree
                if (bVerificaAreeInserite == true && general.IsBitSet(ANSW[11], 3) == false)
                {
                    // aree non inserite, uscire
                    MessaggioErroreZenlenor(AppResources.ProgErrHW4_Text);
                    bRes = false;
                }
            }
            else
            {
                bRes = false;
            }
            return bRes;
        }

        #endregion

        #region Metodi Seriali

        // apertura connessione
        private int ApriConnessione()
        {
            int bRes = 0;
            byte[] buffer = new byte[16];
            byte[] bufferRicevuto = new byte[16];

            return bRes;
        }

        #endregion

        //verifica la presenza sul sistema delle lingue disponibili
        public async Task<RespGetLanguages> GetAvailableLanguages()
        {
            RespGetLanguages RespResult = new RespGetLanguages();
            int out_len = 400;
            byte[] ANSW = new byte[400];
            byte[] buffer = new byte[400];

            // The request sub-code goes in buffer bytes 12-13 in the platform's byte order: value
            // 2 here and 3 in SetLanguage. Both are sent with command 92 and "t" in byte 0.
            byte[] handle_seqnr = BitConverter.GetBytes(2); //get Lanuages

            buffer[12] = handle_seqnr[0];
            buffer[13] = handle_seqnr[1];

            Encoding.ASCII.GetBytes("t").CopyTo(buffer, 0);

            RespBase respPrimeCommand = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 92, out_len, buffer, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId,Settings.Token, _programmazione.Handle);
           


            int[] availableLanguages = new int[5];
            // Array.Copy widens each byte to an int. Reply bytes 15-19 hold up to five language
            // codes, and byte 20 holds the selected index.
            Array.Copy(ANSW, 15, availableLanguages, 0, 5);
            int selectedLanguage = ANSW[20];

            RespResult.Status = respPrimeCommand.Status;
            RespResult.ErrMsg = respPrimeCommand.ErrMsg;
            RespResult.ts = respPrimeCommand.ts;
            if (RespResult.Status == 0)
            {
                List<CentraleLingua> availableLanguagesList = new List<CentraleLingua>();
                for (int i= 0; i<5; i++)
                {
                    // 0xFF marks an empty slot. For example, bytes 0,1,0xFF,0xFF,0xFF produce a
                    // list of two languages.
                    if (availableLanguages[i] != 0xff)
                    {
                        availableLanguagesList.Add((CentraleLingua)availableLanguages[i]);
                    }
                }
                RespResult.Data.AvailableLanguages = availableLanguagesList;
                RespResult.Data.SelectedIndex = selectedLanguage;
            }
            else
            {
                await App.dialog.ShowMessage(AppResources.EccezioneText, RespResult.ErrMsg, AppResources.ContinuaText);
            }

            return RespResult;
        }

        //setta la lingua selezionata
        public async Task<bool> SetLanguage(int selectedIndex, bool resetLabels = false)
        {
            bool result = false;
            int out_len = 400;
            byte[] ANSW = new byte[400];
            byte[] buffer = new byte[400];

            byte[] handle_seqnr = BitConverter.GetBytes(3); //set language

            buffer[12] = handle_seqnr[0];
            buffer[13] = handle_seqnr[1];

            //il payload č 2 bytes:
            //1 byte:   indice selezionato
            //1 byte:   1 resetto i label 

            //configurazione degli index selezionati al cambio lingua
            buffer[14] = (byte)selectedIndex;
            buffer[15] = 0;
            // Byte 15 is 1 only when resetLabels is true, and 0 otherwise.
            if (resetLabels)  buffer[15] = 1; 

            Encoding.ASCII.GetBytes("t").CopyTo(buffer, 0);

            RespBase respPrimeCommand = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 92, out_len, buffer, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);
            int[] availableLanguages = new int[5];
            Array.Copy(ANSW, 15, availableLanguages, 0, 5);
            if (respPrimeCommand.Status == 0)
            {
                result = true;
            }
            else
            {
                result = false;
                await App.dialog.ShowMessage(AppResources.EccezioneText, respPrimeCommand.ErrMsg, AppResources.ContinuaText);
            }

            return result;
        }

        // scrive in memoria RAM da panel
        async private Task<byte> write_d_d(byte[] Punt, int len, int AddrStart, int Num, byte Device, byte num_dev, byte seriale)
        {
            byte res = 0; // errore

            byte[] buffer = new byte[16];
            byte[] bufferRicevuto = new byte[16];
            byte[] received = new byte[16];

            ulong LocalAddrStart, AzioneCorrente;
            RespReadRaw res_raw_read;

            _ram.WriteOnPanel = true;
            ulong AddrStart64 = (ulong)AddrStart;

            // conversione indirizzo ModBus -> protocollo Talmenex
            AddrStart64 = general.ConvertiIndirizzoPeriferica(Convert.ToUInt64(AddrStart), Device, num_dev);

            //verifica se il dispositivo da leggere e' un ricevitore, in caso si aggiunge codice di lettura
            string sOp = "";
            if (Device == (byte)general.DEVICE_PERIFERICA.MODBUSMASTER)
                sOp = await CalcolaCodiceDispositivo("W", num_dev, AddrStart);

            // la lettura č superiore al massimo numero di byte
            if (len > MAX_SIZE_PKT_CLOUD)
            {
                int nlen = MAX_SIZE_PKT_CLOUD;
                int nLetture = len / nlen;
                int offLetture = len - (nLetture * nlen);
                LocalAddrStart = AddrStart64;


                // Each chunk's bytes are copied out of Punt at offset AzioneCorrente*nlen, and the
                // same offset is added to the converted start address.
                for (AzioneCorrente = 0; AzioneCorrente < (ulong)nLetture; AzioneCorrente++)
                {
                    var localPUNT = new byte[nlen];
                    for (int j = 0; j < nlen; j++)
                    {
                        localPUNT[j] = Punt[(int)AzioneCorrente * nlen + j];
                    }

                    LocalAddrStart = (AddrStart64) + AzioneCorrente * (ulong)nlen;

                    res_raw_read = await App.talmenexManager.write_d("_MyPers.prime_Url_Api_Cloud", localPUNT, LocalAddrStart, nlen, Device, num_dev, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, sOp, "", _programmazione.Handle);
                    // res stays nonzero once any chunk fails, so after the loop it is 0 only if
                    // every chunk succeeded. A failed chunk does not stop the chunks after
                    // it.
                    if (res_raw_read.Status == 0)
                    {
                        if (res == 0) res = (byte)res_raw_read.Status;
                    }
                    else
                    {
                        await App.dialog.ShowMessage(AppResources.EccezioneText, res_raw_read.ErrMsg, AppResources.ContinuaText);
                        res = (byte)res_raw_read.Status;
                    }
                }

                if (offLetture > 0)
                {
                    var localPUNT = new byte[offLetture];
                    for (int j = 0; j < offLetture; j++)
                    {
                        // After the loop, AzioneCorrente equals nLetture, so the remainder starts
                        // right after the last full chunk.
                        localPUNT[j] = Punt[(int)AzioneCorrente * nlen + j];
                    }
                    
                    LocalAddrStart = (AddrStart64) + AzioneCorrente * (ulong)nlen;
                    
                    {
                        res_raw_read = await App.talmenexManager.write_d("_MyPers.prime_Url_Api_Cloud", localPUNT, LocalAddrStart, offLetture, Device, num_dev, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, sOp, "", _programmazione.Handle);
                        if (res_raw_read.Status == 0)
                        {
                            if (res == 0) res = (byte)res_raw_read.Status;
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.EccezioneText, res_raw_read.ErrMsg, AppResources.ContinuaText);
                            res = (byte)res_raw_read.Status;
                        }
                    }
                }
            }
            else
            {
                // Transfers of up to MAX_SIZE_PKT_CLOUD bytes are sent in one call with the
                // caller's whole array.
                res_raw_read = await App.talmenexManager.write_d("_MyPers.prime_Url_Api_Cloud", Punt, AddrStart64, len, Device, num_dev, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, sOp, "", _programmazione.Handle);
                if (res_raw_read.Status == 0)
                {
                    res = (byte)res_raw_read.Status;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.EccezioneText, res_raw_read.ErrMsg, AppResources.ContinuaText);
                    res = (byte)res_raw_read.Status;
                }
            }

            return res;
        }       

        // legge la RAM da panel
        async private Task<byte> read_d_d(byte[] Punt, int len, int AddrStart, int Num, byte Device, byte num_dev, byte seriale)
        {
            return await read_d_d(Punt, len, AddrStart, Num, Device, num_dev, seriale, _programmazione.IdTerminaleCloud.Value);
        }

            // legge la RAM da panel
            async private Task<byte> read_d_d(byte[] Punt, int len, int AddrStart, int Num, byte Device, byte num_dev, byte seriale, int IdTerminaleCloud)
        {
            byte res = 0; // errore

            byte[] buffer = new byte[16];
            byte[] bufferRicevuto = new byte[16];

            // creo un array di supporto
            byte[] received = new byte[16];

            ulong LocalAddrStart, AzioneCorrente;
            RespReadRaw res_raw_read;

            // variabile di supporto per la codifica ASCII
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();

            ulong AddrStart64 = (ulong)AddrStart;

            // conversione indirizzo ModBus -> protocollo Talmenex
            AddrStart64 = general.ConvertiIndirizzoPeriferica(Convert.ToUInt64(AddrStart), Device, num_dev);

            //verifica se il dispositivo da leggere e' un ricevitore, in caso si aggiunge codice di lettura
            string sOp = "";
            if (Device == (byte)general.DEVICE_PERIFERICA.MODBUSMASTER)
                sOp = await CalcolaCodiceDispositivo("R", num_dev, AddrStart);

            string handle = null;
            // When _programmazione is null, a null handle is passed to read_d; the terminal id is
            // still taken from the parameter.
            if (_programmazione != null)
            {
                handle = _programmazione.Handle;
            }

            // la lettura č superiore al massimo numero di byte
            if (len > MAX_SIZE_PKT_CLOUD)
            {
                int nlen = MAX_SIZE_PKT_CLOUD;
                int nLetture = len / nlen;
                int offLetture = len - (nLetture * nlen);
                LocalAddrStart = AddrStart64;

                for (AzioneCorrente = 0; AzioneCorrente < (ulong)nLetture; AzioneCorrente++)
                {
                    var localPUNT = new byte[nlen];
                    LocalAddrStart = (AddrStart64) + AzioneCorrente * (ulong)nlen;
                    res_raw_read = await App.talmenexManager.read_d("api_cloud", ref localPUNT, LocalAddrStart, nlen, Device, num_dev, IdTerminaleCloud.ToString() ?? "", Settings.ClientId, Settings.Token, sOp, "", handle);
                    if (res_raw_read.Status == 0)
                    {
                        // viene restituito un nuovo array di puntatori single-byte, riempito con il pacchetto
                        res_raw_read.PuntApp.CopyTo(Punt, (int)AzioneCorrente * nlen);
                    }
                    else
                    {
                        await App.dialog.ShowMessage(AppResources.EccezioneText, res_raw_read.ErrMsg, AppResources.ContinuaText);
                        res = (byte)res_raw_read.Status;
                    }
                }

                if (offLetture > 0)
                {
                    var localPUNT = new byte[offLetture];
                    LocalAddrStart = (AddrStart64) + AzioneCorrente * (ulong)nlen;
                    
                    {
                        res_raw_read = await App.talmenexManager.read_d("api", ref localPUNT, LocalAddrStart, offLetture, Device, num_dev, IdTerminaleCloud.ToString() ?? "", Settings.ClientId, Settings.Token, sOp, "", handle);
                        if (res_raw_read.Status == 0)
                        {
                            // viene restituito un nuovo array di puntatori single-byte, riempito con il pacchetto
                            res_raw_read.PuntApp.CopyTo(Punt, (int)AzioneCorrente * nlen);
                        }
                        else
                        {
                            await App.dialog.ShowMessage(AppResources.EccezioneText, res_raw_read.ErrMsg, AppResources.ContinuaText);
                            res = (byte)res_raw_read.Status;
                        }
                    }
                }
            }
            else
            {
                res_raw_read = await App.talmenexManager.read_d("adpi", ref Punt, AddrStart64, len, Device, num_dev, IdTerminaleCloud.ToString() ?? "", Settings.ClientId, Settings.Token, sOp, "", handle);
                if (res_raw_read.Status == 0)
                {
                    // viene restituito un nuovo array di puntatori single-byte, riempito con il pacchetto
                    Punt = res_raw_read.PuntApp;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.EccezioneText, res_raw_read.ErrMsg, AppResources.ContinuaText);
                    res = (byte)res_raw_read.Status;
                }
            }

            // Forces a full garbage collection after every read, including small ones.
            GC.Collect();
            return res;
        }

        // calcola il codice device da usare nelle operazioni di lettura / scrittura della ram
        private async Task<string> CalcolaCodiceDispositivo(string Op, byte NumDev, int address)
        {
            string sRet = "";
            byte[] temp = new byte[1];
            byte res;
            byte nTipoRicevitore;

            try //qui non vale il codice cloud se viene fatto cosě, bisogna leggere dalla ram HW 
            {
                // legge il flag per l'esito del padding
                if (address == 1032 || address == 65200)
                {
                    if (Op == "R")
                        sRet = "";
                    else
                    {
                        // non devo fare NIENTE, metto questo punto a parte solo per chiarezza del codice
                    }
                }
                else
                {
                    res = await read_d_d(temp, 1, 1032, 1, (byte)general.DEVICE_PERIFERICA.MODBUSMASTER, NumDev, PortaSeriale);
                    // Only a successful read with the byte exactly 0x80 goes on to the receiver
                    // type check; other values leave the code empty.
                    if (res == 0 && temp[0] == 0x80)   // il ricevitore supporta lo slot RFID
                    {
                        // verifica il tipo di ricevitore
                        nTipoRicevitore = VerificaTipoRicevitore(NumDev);
                        if (Op == "R")
                        {
                            if (nTipoRicevitore == (byte)TIPO_RICEVITORE_RF_T1.RFBPRO)
                            {
                                if (address >= 32768) sRet = "34";
                            }
                            else
                                sRet = "";
                        }
                        else
                        {
                            // non devo fare NIENTE, metto questo punto a parte solo per chiarezza del codice
                        }
                    }
                }
            }
            catch
            {
            }

            return sRet;
        }

        private byte VerificaTipoRicevitore(byte AddressLettore)
        {
            // Returns 1 for every address, so the code from CalcolaCodiceDispositivo depends only
            // on whether 1 equals RFBPRO.
            byte TipoRic = 1; //evito problemi dato che non dovrebbe essere usato
            return TipoRic;
        }

        #region Gestione degli errori

        // inserisci messaggio personalizzato
        public void MessaggioErrore(string codice, byte mess, byte lett_scr = 0)
        {
            string tempErr_msg = String.Empty;

            switch(mess)
            {
                case 2:
                    tempErr_msg = AppResources.ProgErrHW5_Text;
                    break;
                case 1:
                    tempErr_msg = AppResources.ProgErrHW6_Text;
                    break;
                case 4:
                    tempErr_msg = AppResources.ProgErrHW7_Text;
                    break;
                case 5:
                    tempErr_msg = AppResources.ProgErrHW8_Text;
                    break;
                case 80:
                    tempErr_msg = AppResources.ProgErrHW9_Text;
                    break;
                case 6:
                    tempErr_msg = AppResources.ProgErrHW10_Text;
                    break;
                case 7:
                    tempErr_msg = AppResources.ProgErrHW11_Text;
                    break;
                case 3:
                default:
                    break;
            }

            // An empty resource string is skipped as well, so err_mess never gets a blank line
            // from this method.
            if (!String.IsNullOrEmpty(tempErr_msg))
            {
                if (!String.IsNullOrEmpty(err_mess))
                {
                    err_mess += Environment.NewLine;
                }
                err_mess += tempErr_msg;
            }
        }

        // inserisci messaggio di errore
        private void MessaggioErroreZenlenor(string tempErr_msg)
        {
            // A line break goes in only when err_mess already has text, so the first message has
            // no leading newline.
            if (!String.IsNullOrEmpty(err_mess))
            {
                err_mess += Environment.NewLine;
            }
            err_mess += tempErr_msg;
        }

        #endregion
        
        /// <summary>
        /// Holds a status byte and a data array. A new instance starts with res set to 0xFF and
        /// temp set to null.
        /// </summary>
        public class RetValuePanel
        {
            public RetValuePanel()
            {
                res = (Byte)0xFF;
                temp = null;
            }

            public Byte res { get; set; }
            public Byte[] temp { get; set; }
        }

        #region trasparenza

        // codifica una stringa in ASCII di talmenex
        private string MyGetString(byte[] buffer, int index, int count)
        {
            // A new Char_set is created on each call; these helpers only forward to it.
            Char_set tc = new Char_set();
            return tc.MyGetString(buffer, index, count);
        }

        // codifica una stringa in ASCII di talmenex
        public byte[] MyGetBytes(string desc)
        {
            Char_set tc = new Char_set();
            return tc.MyGetBytes(desc);
        }

        // codifica una stringa in ASCII di talmenex
        public byte[] MyGetBytes(string desc, byte MAX_CARATTERI)
        {
            Char_set tc = new Char_set();
            return tc.MyGetBytes(desc, MAX_CARATTERI);
        }

        /// <summary>
        /// Turns each pair of hex digits into one character, e.g. "4142" gives "AB". An odd
        /// trailing digit is dropped, so "41424" also gives "AB". A non-hex pair throws
        /// FormatException.
        /// </summary>
        public static string HexToAscii(String hexString)
        {
            StringBuilder sb = new StringBuilder();

            int curPos = 0;
            for (int i = 0; i < hexString.Length / 2; i++)
            {
                // Convert.ToInt32 with base 16 accepts upper and lower case, so "4a" and "4A" both
                // give 74.
                int decimalNumber = Convert.ToInt32(hexString.Substring(curPos, 2), 16);
                sb.Append((char)decimalNumber);
                curPos += 2;
            }

            return sb.ToString();
        }
        #endregion

        #endregion
    }
}
