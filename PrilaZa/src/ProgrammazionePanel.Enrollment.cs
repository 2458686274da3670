/*
 * Enrolls a wireless device on one of two receivers from a typed code, then writes its record to
 * the panel and confirms it to the cloud service. ArruolamentoManualeNuovoQR parses the code and
 * checks whether the serial is already present. A known serial only gets one more T slot, while a
 * new one gets a full 65-byte record built by PreparaBuffer_BufferDispositivi. Records live in
 * _ram.BufferDispositivi_R0 or _R1 (receiver 0 versus any other), and the mirrored fields SN,
 * T1–T3, Tipo and Progressivo are re-read from the bytes after each write. The order is: add to
 * the configuration, pick a slot, build the buffer, write it with
 * SalvaDispositivo_BufferDispositivi, refresh the mirrors, then call ConfermaAutoEnroll.
 */
using PrilaZa.Program;
using static PrilaZa.Program.general;
using MvvmHelpers;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using PrilaZa.Resx;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        /// <summary>
        /// Returns -1 when the selected receiver's radio interface bit is off. Otherwise it returns
        /// the value from AggiungiDispositivoInConf, or 0 when the serial already exists but its
        /// type or state does not allow re-entry. A negative value from AggiungiDispositivoInConf
        /// skips every buffer update and the cloud confirmation. IDRic 0 selects the R0 arrays and
        /// any other value selects R1, while IndirizzoRicevitore[IDRic] gives the address used in
        /// memory offsets and in the confirmation.
        /// </summary>
        public async Task<short> ArruolamentoManualeNuovoQR(byte IDRic, string Codice, string sAree, bool isDirezionale, byte TipoContatto/*=0 per magnetico 1 per pir 2 per vetrobreak o altro sensore NC*/, byte InOut, ProgrammazioneSensori.Sensore sensore)
        {
            short numDisp = -1;
            t_InfoDispositivo_Ricevitore infoDisp= new t_InfoDispositivo_Ricevitore();
            bool chiaveAbilitata = false;
            byte pos = 0;
            byte TipoEnroll = 0;
            byte TipoDisp = 0;
            string SN = "";
            string sBrand = "";
            string sDescrizione = "";
            bool go = false;
            // Receiver 0 is gated by bit 3 of Radiointerfaces[1], and every other IDRic by bit 1
            // of Radiointerfaces[0].
            if (IDRic == 0)
            {
                if (Program.general.IsBitSet(_ram.Radiointerfaces[1], 3))
                {
                    go = true;
                }
            }
            else
            {
                if (Program.general.IsBitSet(_ram.Radiointerfaces[0], 1))
                {
                    go = true;
                }
            }

            if (go)
            {
                // Padding lets every Substring below run on a short code. Any code of 31
                // characters or fewer ends up exactly 31 long, and a longer code keeps its length.
                Codice = Codice.PadRight(31, ' ');
                //determino il tipo di dispositivo
                if (Codice.Substring(0, 2).Contains("A") || Codice.Substring(0, 2).Contains("B") || Codice.Substring(0, 2).Contains("C") || Codice.Substring(0, 2).Contains("D") || Codice.Substring(0, 2).Contains("a") || Codice.Substring(0, 2).Contains("b") || Codice.Substring(0, 2).Contains("c") || Codice.Substring(0, 2).Contains("d"))
                {
                    TipoDisp = Convert.ToByte(Program.general.ConvertAny2Any(Codice.Substring(0, 2), 16, 10));
                }
                else
                {
                    TipoDisp = Convert.ToByte(Codice.Substring(0, 2));
                }

                // Characters 2–7 are the serial and character 8 is the brand digit.
                SN = Codice.Substring(2, 6);
                sBrand = Codice.Substring(8, 1);

                sDescrizione = "";
                // True for every code that was 31 characters or shorter, so the description is
                // characters 9–24 trimmed. A longer code skips this and keeps an empty
                // description.
                if (Codice.Length == 31)
                {
                    sDescrizione = Codice.Substring(9, 16).Trim();
                }

                // From here 0 is the result for an existing serial whose type is neither 9 nor 3,
                // or whose extra slot is refused by isInseribileSNEsistente.
                numDisp = 0;
                SN = SN.PadLeft(6, '0');

                byte _numDisp;
                // On a match EsisteSerialNumber sets pos to the slot already holding this serial,
                // and the re-entry branches below write into that slot.
                if (EsisteSerialNumber(IDRic, SN, TipoDisp, ref pos)) //caso RIENTRO
                {
                    //ERRCTM caso Contatto Task 366
                    if (TipoDisp == 9)//rientro serie 3
                    {
                        if (isInseribileSNEsistente(TipoDisp, IDRic, pos, TipoContatto, isDirezionale))
                        {
                            numDisp = await AggiungiDispositivoInConf(IDRic, TipoDisp, isDirezionale, TipoContatto, InOut, sDescrizione, sAree, sensore);

                            if (numDisp >= 0)
                            {
                                _numDisp = 0;
                                // The configuration number is turned into a receiver-relative
                                // index. For example numDisp 17 on receiver address 1 gives 17 −
                                // (10 + 5) = 2. Convert.ToByte throws OverflowException when the
                                // difference falls outside 0–255.
                                _numDisp = Convert.ToByte(numDisp - (10 + PrilaZa.Program.general.IndirizzoRicevitore[IDRic] * 5));
                                // Non-directional goes to byte 56 and directional to byte 57; the
                                // other byte keeps its earlier value.
                                if (!isDirezionale)
                                {
                                    if (IDRic == 0)
                                    {
                                        _ram.BufferDispositivi_R0[pos].BufferDispositivo[56] = _numDisp;
                                    }
                                    else
                                    {
                                        _ram.BufferDispositivi_R1[pos].BufferDispositivo[56] = _numDisp;
                                    }
                                }
                                else
                                {
                                    if (IDRic == 0)
                                    {
                                        _ram.BufferDispositivi_R0[pos].BufferDispositivo[57] = _numDisp;
                                    }
                                    else
                                    {
                                        _ram.BufferDispositivi_R1[pos].BufferDispositivo[57] = _numDisp;
                                    }
                                }
                                // The record is written first, and T1/T2 are then copied from the
                                // written bytes so the mirrors match what the panel holds.
                                await SalvaDispositivo_BufferDispositivi(IDRic, pos);
                                if (IDRic == 0)
                                {
                                    _ram.BufferDispositivi_R0[pos].T1 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[56];
                                    _ram.BufferDispositivi_R0[pos].T2 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[57];
                                }
                                else
                                {
                                    _ram.BufferDispositivi_R1[pos].T1 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[56];
                                    _ram.BufferDispositivi_R1[pos].T2 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[57];
                                }
                            }
                        }
                    }
                    else if (TipoDisp == 3) //caso contatto ERRCTM Task 366
                    {
                        if (isInseribileSNEsistente(TipoDisp, IDRic, pos, TipoContatto, isDirezionale))
                        {
                            numDisp = await AggiungiDispositivoInConf(IDRic, TipoDisp, isDirezionale, TipoContatto, InOut, sDescrizione, sAree, sensore);

                            if (numDisp >= 0)
                            {

                                _numDisp = 0;
                                _numDisp = Convert.ToByte(numDisp - (10 + PrilaZa.Program.general.IndirizzoRicevitore[IDRic] * 5));
                                // TipoContatto 0, 1 and 2 map to bytes 56, 57 and 58. Any other
                                // value changes no byte, but the record is still saved and the
                                // mirrors refreshed.
                                switch (TipoContatto)
                                {
                                    case 0:
                                        if (IDRic == 0)
                                        {
                                            _ram.BufferDispositivi_R0[pos].BufferDispositivo[56] = _numDisp;
                                        }
                                        else
                                        {
                                            _ram.BufferDispositivi_R1[pos].BufferDispositivo[56] = _numDisp;
                                        }
                                        break;
                                    case 1:
                                        if (IDRic == 0)
                                        {
                                            _ram.BufferDispositivi_R0[pos].BufferDispositivo[57] = _numDisp;
                                        }
                                        else
                                        {
                                            _ram.BufferDispositivi_R1[pos].BufferDispositivo[57] = _numDisp;
                                        }
                                        break;
                                    case 2:
                                        if (IDRic == 0)
                                        {
                                            _ram.BufferDispositivi_R0[pos].BufferDispositivo[58] = _numDisp;
                                        }
                                        else
                                        {
                                            _ram.BufferDispositivi_R1[pos].BufferDispositivo[58] = _numDisp;
                                        }
                                        break;
                                }
                                await SalvaDispositivo_BufferDispositivi(IDRic, pos);

                                // All three mirrors are refreshed because any of the three bytes
                                // may have changed.
                                if (IDRic == 0)
                                {
                                    _ram.BufferDispositivi_R0[pos].T1 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[56];
                                    _ram.BufferDispositivi_R0[pos].T2 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[57];
                                    _ram.BufferDispositivi_R0[pos].T3 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[58];
                                }
                                else
                                {
                                    _ram.BufferDispositivi_R1[pos].T1 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[56];
                                    _ram.BufferDispositivi_R1[pos].T2 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[57];
                                    _ram.BufferDispositivi_R1[pos].T3 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[58];
                                }

                            }
                        }
                    }  
                }
                else
                {
                    // A new serial: the device is first added to the configuration, and only a
                    // non-negative number leads to building its record.
                    numDisp = await AggiungiDispositivoInConf(IDRic, TipoDisp, isDirezionale, TipoContatto, InOut, sDescrizione, sAree, sensore);
                    if (numDisp >= 0)
                    {
                        //aggiorno buffer_dispositivi con le info dell'espresso

                        infoDisp.TipoDispositivo = TipoDisp;
                        // The six serial characters become three bytes from hex pairs, so "1A2B3C"
                        // gives 26, 43 and 60.
                        infoDisp.SN1 = Convert.ToByte(Program.general.ConvertAny2Any(SN.Substring(0, 2), 16, 10));
                        infoDisp.SN2 = Convert.ToByte(Program.general.ConvertAny2Any(SN.Substring(2, 2), 16, 10));
                        infoDisp.SN3 = Convert.ToByte(Program.general.ConvertAny2Any(SN.Substring(4, 2), 16, 10));
                        // le altre informazioni possanao essere prese dal default
                        infoDisp.IndirizzoOggetto = Convert.ToByte(numDisp);
                        infoDisp.IndirizzoProxi = Convert.ToByte(IDRic);
                        // The count is taken before the new record is written, so the new device
                        // is not included in it.
                        infoDisp.NumeroOggetto = DeterminaNumeroDispositivo_Ricevitore(IDRic, TipoDisp);// dovrebbe essere unique number
                        infoDisp.Descrizione = sDescrizione;
                        // The brand character must be a decimal digit. The space left by padding a
                        // short code makes Convert.ToByte throw FormatException.
                        infoDisp.Brand = Convert.ToByte(sBrand);
                        // Returns 0 both when slot 0 is free and when no slot is free.
                        pos = DeterminaPrimaPosizioneLibera_BufferDispositivi_Chiavi(IDRic, TipoDisp);
                        infoDisp.Pos = pos;

                        _numDisp = 0;
                        // For these four types _numDisp stays 0, because their T bytes are not
                        // filled from the offset.
                        if (TipoDisp != (byte)e_TipoDispositivo.Tastierino && TipoDisp != (byte)e_TipoDispositivo.ModuloIngressi && TipoDisp != (byte)e_TipoDispositivo.GestoreUscite && TipoDisp != (byte)e_TipoDispositivo.Chiave)
                        {
                            _numDisp = Convert.ToByte(numDisp - (10 + PrilaZa.Program.general.IndirizzoRicevitore[IDRic] * 5));
                        }


                        // Places _numDisp into the T slot for the type and picks the TipoEnroll
                        // sent in the confirmation. Types not listed keep TipoEnroll 0 and the T
                        // values of a fresh infoDisp.
                        switch (TipoDisp)
                        {
                            case 2://Sensore Volumetrico espresso
                            case 12:
                            case 13:
                                infoDisp.T1 = _numDisp;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = 2;//Per protocollo Cento bisogna inviare TipoEnroll=2
                                break;
                            case 10:
                                infoDisp.T1 = _numDisp;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = 2;//Per protocollo Cento bisogna inviare TipoEnroll=2
                                break;
                            // T1 is first set to 255 and then to _numDisp, so the result matches
                            // the volumetric cases.
                            case 8://SIRENA INDIRIZZATA
                                infoDisp.T1 = 255;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                infoDisp.T1 = _numDisp;
                                TipoEnroll = 2;//Per protocollo Cento bisogna inviare TipoEnroll=2
                                break;
                            // All three slots start at 255, and TipoContatto picks the single one
                            // that gets _numDisp. An out-of-range TipoContatto leaves all three at
                            // 255.
                            case 3://RIVELATORE APERTURA INDIRIZZATO
                                infoDisp.T1 = 255;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                switch (TipoContatto)
                                {
                                    case 0:
                                        infoDisp.T1 = _numDisp;
                                        break;
                                    case 1:
                                        infoDisp.T2 = _numDisp;
                                        break;
                                    case 2:
                                        infoDisp.T3 = _numDisp;
                                        break;
                                    default:
                                        break;
                                }                               

                                TipoEnroll = 2;//Per protocollo Cento bisogna inviare TipoEnroll=2
                                break;
                            // Directional PIRs use T2 and non-directional ones T1, the same bytes
                            // the re-entry branch writes.
                            case 9: //RIVELATORE PIR INDIRIZZATO
                                if (isDirezionale)
                                {
                                    infoDisp.T1 = 255;
                                    infoDisp.T2 = _numDisp;
                                    infoDisp.T3 = 255;
                                }
                                else
                                {
                                    infoDisp.T1 = _numDisp;
                                    infoDisp.T2 = 255;
                                    infoDisp.T3 = 255;
                                }
                                TipoEnroll = 2;//Per protocollo Cento bisogna inviare TipoEnroll=2
                                break;
                            case 11: //SIRENA INDIRIZZATA
                                infoDisp.T1 = _numDisp;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = 2;//Per protocollo Cento bisogna inviare TipoEnroll=2
                                break;
                            // No T values are set for modules; PreparaBuffer_BufferDispositivi
                            // overwrites bytes 56–63 for types 5, 6 and 7 anyway.
                            case 6: //MODULO USCITA
                                TipoEnroll = 4;
                                break;
                            case 7://MODULO CARICO SCARICO
                            case 5://MODULO USCITE
                                TipoEnroll = 8;
                                break;
                            case 4://CHIAVE
                                   //Per la chiave si devono inviare gli Shared Secret perchè il PIN verrà calcolato dal sistema
                                Int32 iChiaveLibera = await DeterminaPrimaChiaveLibera();
                                if (iChiaveLibera < 0)
                                    break;
                                ushort IDChiave = (ushort)iChiaveLibera;

                                // The returned buffer holds the enabled-key bitmap from offset 0
                                // and the acquired user key bytes from offset 126.
                                byte[] buffer = await KeyEnroll_SN(SN, 3, PrilaZa.Program.general.IndirizzoRicevitore[IDRic], IDChiave);

                                // The stored description and areas change only when the inputs are
                                // not blank. sAree is parsed as a decimal UInt32.
                                if (sDescrizione.Trim() != "") { _ram.Descrizioni.chiavi[IDChiave].descrizione = sDescrizione; }
                                if (sAree.Trim() != "") { _ram.Chiavi[IDChiave].aree = Convert.ToUInt32(sAree); }

                                // The buffer must hold at least 126 + User_Key_Acquisite.Length
                                // bytes or the copy throws.
                                for (int i = 0; i < _ram.User_Key_Acquisite.Length; i++)
                                {
                                    _ram.User_Key_Acquisite[i] = buffer[126 + i];
                                }

                                // Key i is enabled when bit i%8 of buffer[i/8] is set, so key 10
                                // reads bit 2 of buffer[1]. The result goes into bit 7 of the
                                // options byte for every key, not only the new one.
                                for (int i = 0; i < _ram.Chiavi.Length; i++)
                                {
                                    chiaveAbilitata = Program.general.IsBitSet(buffer[i / 8], Convert.ToByte(i % 8));
                                    _ram.Chiavi[i].opzioni.byte_opzioni = Program.general.SetBit(_ram.Chiavi[i].opzioni.byte_opzioni, 7, chiaveAbilitata);
                                }
                                TipoEnroll = 1;// nel caso si volesse fare un enroll manuale di un tastierino bisogna inviare comunque TipoEnroll = 0x01,                                              mentre per le chiavi vanno inviati i segreti
                                break;

                        }
                        // Keys get no 65-byte device record; every other type has its record
                        // built, saved and mirrored.
                        if(TipoDisp != (byte)e_TipoDispositivo.Chiave)
                        {
                            if (IDRic == 0)
                            {
                                // The ref call replaces the slot's byte array with a new 65-byte
                                // one, so earlier contents of that slot are not kept.
                                PreparaBuffer_BufferDispositivi(ref _ram.BufferDispositivi_R0[pos].BufferDispositivo, infoDisp, true);
                            }
                            else
                            {
                                PreparaBuffer_BufferDispositivi(ref _ram.BufferDispositivi_R1[pos].BufferDispositivo, infoDisp, true);
                            }

                            // The write goes to the memory block of IndirizzoRicevitore[IDRic], at
                            // slot pos.
                            await SalvaDispositivo_BufferDispositivi(IDRic, pos);

                            if (IDRic == 0)
                            {
                                // The serial mirror is rebuilt from bytes 0–2, each as a two-digit
                                // hex string padded with '0'. For example 26, 43 and 5 give
                                // "1A2B05".
                                _ram.BufferDispositivi_R0[pos].SN = Program.general.ConvertAny2Any(_ram.BufferDispositivi_R0[pos].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') +
                                    Program.general.ConvertAny2Any(_ram.BufferDispositivi_R0[pos].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') +
                                        Program.general.ConvertAny2Any(_ram.BufferDispositivi_R0[pos].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                                _ram.BufferDispositivi_R0[pos].T1 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[56];
                                _ram.BufferDispositivi_R0[pos].T2 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[57];
                                _ram.BufferDispositivi_R0[pos].T3 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[58];
                                // Tipo is byte 3 as written, which carries the 16 flag added for
                                // new QR records. Progressivo is byte 64, the slot index, which is
                                // no longer 255, so the free-slot search stops treating this slot
                                // as free.
                                _ram.BufferDispositivi_R0[pos].Tipo = _ram.BufferDispositivi_R0[pos].BufferDispositivo[3];
                                _ram.BufferDispositivi_R0[pos].Progressivo = _ram.BufferDispositivi_R0[pos].BufferDispositivo[64];

                            }
                            else
                            {
                                _ram.BufferDispositivi_R1[pos].SN = Program.general.ConvertAny2Any(_ram.BufferDispositivi_R1[pos].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') +
                                    Program.general.ConvertAny2Any(_ram.BufferDispositivi_R1[pos].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') +
                                        Program.general.ConvertAny2Any(_ram.BufferDispositivi_R1[pos].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                                _ram.BufferDispositivi_R1[pos].T1 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[56];
                                _ram.BufferDispositivi_R1[pos].T2 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[57];
                                _ram.BufferDispositivi_R1[pos].T3 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[58];
                                _ram.BufferDispositivi_R1[pos].Tipo = _ram.BufferDispositivi_R1[pos].BufferDispositivo[3];
                                _ram.BufferDispositivi_R1[pos].Progressivo = _ram.BufferDispositivi_R1[pos].BufferDispositivo[64];
                            }
                        }
                        else
                        {                            
                            // Keys are always confirmed with TipoEnroll 1, whatever the switch
                            // left.
                            TipoEnroll = 1;
                        }

                        //invio dati dispositivo a sistema centrale
                        await ConfermaAutoEnroll(PrilaZa.Program.general.IndirizzoRicevitore[IDRic], 0, TipoDisp, TipoEnroll, pos);
                    }
                }
            }
            else
            {
                numDisp = -1;
            }
            if (numDisp == 0) { numDisp = 0; }
            return numDisp;
        }

        /// <summary>
        /// Returns 255 when ApriConnessione does not return 0 and nothing is sent. It returns 0
        /// when the cloud command succeeds, and 1 after showing the error message on failure.
        /// </summary>
        public async Task<byte> ConfermaAutoEnroll(byte IDRic, byte TipoOp, byte TipoDisp, byte TipoEnroll, byte Posizione)
        {
            byte[] inData;
            byte[] outData;
            byte status = 255;
            int lenIn = 26;
            int lenOut = 4;
            // One byte per eight keys plus one, so for example 64 keys would give 9 bytes. This is
            // the width of the key bitmap that comes before the device bitmap.
            int numOctKey = Convert.ToInt32((Program.general.MAX_NUM_CHIAVI_BS100_BS200 / 8) + 1);
            if (ApriConnessione() == 0)
            {
                inData = new byte[lenIn];
                outData = new byte[lenOut];
                inData[0] = IDRic;
                inData[1] = TipoOp;
                inData[2] = TipoEnroll;
                // Layout: byte 0 address, byte 1 operation, byte 2 enroll type, then the key
                // bitmap from byte 3 and the device bitmap after it. Only one bit is set; key
                // position 10 sets bit 2 of inData[4], and device position 10 sets bit 2 of
                // inData[4 + numOctKey]. The index has to stay below lenIn (26).
                if (TipoDisp == 4) // Chiave
                {

                    inData[3 + Posizione / 8] = Program.general.SetBit(inData[3 + Posizione / 8], Convert.ToByte(Posizione % 8), true);

                }
                else // Dispositivo
                {
                    inData[3 + numOctKey + Posizione / 8] = Program.general.SetBit(inData[3 + numOctKey + Posizione / 8], Convert.ToByte(Posizione % 8), true);
                }
                // Sends command 81 with the whole input array, and the reply of lenOut bytes comes
                // back through outData. Only resp.Status decides the result.
                var resp = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 81, lenOut, inData, ref outData, _programmazione.IdTerminaleCloud.Value.ToString() ?? "", Settings.ClientId, Settings.Token, _programmazione.Handle);
                if (resp.Status == 0)
                {
                    status = 0;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.EccezioneText, resp.ErrMsg, AppResources.ContinuaText, null);
                    status = 1;
                }
            }
            return status;
        }

        /// <summary>
        /// Writes the same 65-byte BufferDispositivi entry as SalvaDispositivo_BufferDispositivi,
        /// but the offset uses qualeRicevitore itself instead of
        /// IndirizzoRicevitore[qualeRicevitore]. For receiver 1 and slot 2 the target is
        /// exf_wls_devices + MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 + 130.
        /// </summary>
        public async Task<bool> SalvaDispositivo_BufferChiavi(byte qualeRicevitore, byte qualeDispositivo)
        {
            bool esito = true;
            try
            {
                byte resw = 255;
                int pos = mappaRam.exf_wls_devices + mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 * qualeRicevitore + 65 * qualeDispositivo;

                if (qualeRicevitore == 0)
                {
                    resw = await write_d_d(_ram.BufferDispositivi_R0[qualeDispositivo].BufferDispositivo, 65, pos, 65, 254, 0, PortaSeriale);
                }
                else
                {
                    resw = await write_d_d(_ram.BufferDispositivi_R1[qualeDispositivo].BufferDispositivo, 65, pos, 65, 254, 0, PortaSeriale);
                }

                // A write code of 0 means success. Any other code is passed to MessaggioErrore and
                // the method returns false, and an exception is reported as code 1.
                if (resw == 0)
                {
                    esito = true;
                }
                else
                {
                    MessaggioErrore("", resw);
                    esito = false;
                }
            }
            catch
            {
                MessaggioErrore("", 1);
                esito = false;
            }
            return esito;
        }
        public async Task<bool> SalvaDispositivo_BufferDispositivi(byte qualeRicevitore, byte qualeDispositivo)
        {
            bool esito = true;
            try
            {
                byte resw = 255;
                // The array is chosen by index (0 versus any other) but the memory block by
                // IndirizzoRicevitore, so a receiver whose address differs from its index writes
                // into a different block. For address 1 and slot 3 the offset is exf_wls_devices +
                // MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 + 195.
                int pos = mappaRam.exf_wls_devices + mappaRam.MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 * Program.general.IndirizzoRicevitore[qualeRicevitore] + 65 * qualeDispositivo;
                if (qualeRicevitore == 0)
                {
                    resw = await write_d_d(_ram.BufferDispositivi_R0[qualeDispositivo].BufferDispositivo, 65, pos, 65, 254, 0, PortaSeriale);
                }
                else
                {
                    resw = await write_d_d(_ram.BufferDispositivi_R1[qualeDispositivo].BufferDispositivo, 65, pos, 65, 254, 0, PortaSeriale);
                }

                // Same result handling as the key variant: 0 is success, and any other code or an
                // exception is reported and returns false.
                if (resw == 0)
                {
                    esito = true;
                }
                else
                {
                    MessaggioErrore("", resw);
                    esito = false;
                }
            }
            catch
            {
                MessaggioErrore("", 1);
                esito = false;
            }
            return esito;
        }

        /// <summary>
        /// Builds a fresh 33-byte key record and hands it back through ref, replacing the caller's
        /// array. It returns false only if an exception is thrown.
        /// </summary>
        public bool PreparaBuffer_BufferChiavi(ref byte[] MyBuffer, t_InfoDispositivo_Ricevitore InfoDispositivo)
        {
            bool esito = true;
            try
            {
                MyBuffer = new byte[33];
                for (byte i = 0; i <= 31; i++)
                {
                    MyBuffer[i] = 0;
                }
                MyBuffer[32] = 255;
                MyBuffer[0] = InfoDispositivo.SN1;
                MyBuffer[1] = InfoDispositivo.SN2;
                MyBuffer[2] = InfoDispositivo.SN3;
                MyBuffer[3] = 0;
                // Bytes 16–19 get the same fixed values for every key; only the serial and Pos
                // vary.
                MyBuffer[16] = 5;
                MyBuffer[17] = 186;
                MyBuffer[18] = 0;
                MyBuffer[19] = 0;
                MyBuffer[32] = InfoDispositivo.Pos;//posizione in Buffer_Dispositivi
            }
            catch
            {
                esito = false;
            }
            return esito;
        }

        /// <summary>
        /// Builds a fresh 65-byte device record and hands it back through ref. Bytes 0–2 hold the
        /// serial, 3 the type, 4–29 per-type parameters, 54 the brand for modules, 56–58 the T
        /// slots and 64 the slot index. It returns false only if an exception is thrown.
        /// </summary>
        public bool PreparaBuffer_BufferDispositivi(ref byte[] MyBuffer, t_InfoDispositivo_Ricevitore InfoDispositivo, bool isNewQR = false)
        {
            bool esito = true;
            try
            {
                MyBuffer = new byte[65];
                // Bytes 0–55 start at 0 and bytes 56–64 at 0xFF, so T slots and Pos that are never
                // assigned read 255, the same value used to mark free slots.
                for (byte i = 0; i <= 55; i++)// Reset buffer 
                {
                    MyBuffer[i] = 0x00;
                }
                for (byte i = 56; i < 65; i++)// Reset buffer 
                {
                    MyBuffer[i] = 0xFF;
                }

                MyBuffer[0] = InfoDispositivo.SN1;
                MyBuffer[1] = InfoDispositivo.SN2;
                MyBuffer[2] = InfoDispositivo.SN3;
                MyBuffer[3] = InfoDispositivo.TipoDispositivo;
                int flag = 16;
                // With isNewQR the type byte gets bit value 16 added, so type 9 is stored as 25.
                int newTipo = InfoDispositivo.TipoDispositivo | flag;
                if (isNewQR) MyBuffer[3] = (byte)newTipo;
                // For types 5, 6 and 7 these three bytes are overwritten again in the switch
                // below.
                MyBuffer[56] = InfoDispositivo.T1;
                MyBuffer[57] = InfoDispositivo.T2;
                MyBuffer[58] = InfoDispositivo.T3;



                // Byte 64 becomes the Progressivo mirror that the free-slot search tests against
                // 255.
                MyBuffer[64] = InfoDispositivo.Pos;
                // Fills the fixed default parameters for each type. Type 4 and unknown types keep
                // only the common fields.
                switch (InfoDispositivo.TipoDispositivo)
                {
                    case 2://Sensore Volumetrico 2
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 1;
                        MyBuffer[6] = 0;
                        MyBuffer[7] = 30;
                        MyBuffer[8] = 64;
                        MyBuffer[9] = 64;
                        MyBuffer[10] = 14;
                        MyBuffer[11] = 1;
                        break;
                    case 3://RIVELATORE APERTURA INDIRIZZATO
                        // Type 3 always stores 19, which equals 3 | 16, so the type byte is the
                        // same whether or not isNewQR is set.
                        MyBuffer[3] = 19;
                        MyBuffer[4] = 65;
                        MyBuffer[5] = 50;
                        MyBuffer[6] = 255;
                        MyBuffer[7] = 0;
                        MyBuffer[8] = 0;
                        MyBuffer[9] = 1;
                        MyBuffer[10] = 0;
                        MyBuffer[11] = 1;
                        MyBuffer[12] = 1;
                        MyBuffer[13] = 0;
                        MyBuffer[14] = 1;
                        MyBuffer[15] = 20;
                        MyBuffer[16] = 30;
                        MyBuffer[17] = 1;//numero di allarmi da inserire
                        MyBuffer[18] = 16;
                        MyBuffer[19] = 56;
                        MyBuffer[20] = 91;
                        MyBuffer[21] = 9;
                        MyBuffer[22] = 85;
                        MyBuffer[23] = 16;
                        MyBuffer[24] = 56;
                        MyBuffer[25] = 91;
                        MyBuffer[26] = 9;
                        MyBuffer[27] = 85;//dalla versione 12.2 sarebbe 85 se fosse esente da postuma
                        MyBuffer[28] = 255;
                        MyBuffer[29] = 255;
                        break;
                    case 6:
                        // The output module carries its own address in byte 5, its number in byte
                        // 11 and its receiver index in byte 13. Bytes 56–57 are replaced by number
                        // and address, and 58–63 are filled with 253.
                        MyBuffer[4] = 50;
                        MyBuffer[5] = Convert.ToByte(InfoDispositivo.IndirizzoOggetto);
                        MyBuffer[6] = 2;
                        MyBuffer[7] = 0;
                        MyBuffer[8] = 8;
                        MyBuffer[9] = 25;
                        MyBuffer[10] = 1;
                        MyBuffer[11] = InfoDispositivo.NumeroOggetto;
                        Random MyRand = new Random();
                        // Random.Next excludes its upper bound, so this byte is 0–254. A new
                        // Random is created on each call.
                        MyBuffer[12] = Convert.ToByte(MyRand.Next(0, 255));//random number
                        MyBuffer[13] = InfoDispositivo.IndirizzoProxi;
                        MyBuffer[54] = InfoDispositivo.Brand;
                        MyBuffer[56] = InfoDispositivo.NumeroOggetto;
                        MyBuffer[57] = Convert.ToByte(InfoDispositivo.IndirizzoOggetto);
                        MyBuffer[58] = 253;
                        MyBuffer[59] = 253;
                        MyBuffer[60] = 253;
                        MyBuffer[61] = 253;
                        MyBuffer[62] = 253;
                        MyBuffer[63] = 253;
                        break;
                    case 7://MODULO CARICO SCARICO
                        // The load/unload module fills bytes 58–63 with 254 after its own number
                        // and address.
                        MyBuffer[4] = 60;
                        MyBuffer[5] = 0x0F;
                        MyBuffer[6] = 80;
                        MyBuffer[7] = 25;
                        MyBuffer[8] = 7;
                        MyBuffer[9] = 85;
                        MyBuffer[10] = 180;
                        MyBuffer[11] = 0;
                        MyBuffer[12] = 0;
                        MyBuffer[13] = 0;
                        MyBuffer[14] = 0;
                        MyBuffer[15] = 0;
                        MyBuffer[16] = 0x00;

                        MyBuffer[54] = InfoDispositivo.Brand; // Byte di brand
                        MyBuffer[56] = InfoDispositivo.NumeroOggetto;
                        MyBuffer[57] = Convert.ToByte(InfoDispositivo.IndirizzoOggetto);
                        MyBuffer[58] = 254;
                        MyBuffer[59] = 254;
                        MyBuffer[60] = 254;
                        MyBuffer[61] = 254;
                        MyBuffer[62] = 254;
                        MyBuffer[63] = 254;
                        break;
                    case 5://MODULO USCITE
                        // The output-module record fills bytes 58–63 with 252 after its own number
                        // and address.
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 0x0F;
                        MyBuffer[6] = 0x06;
                        MyBuffer[7] = 85;
                        MyBuffer[8] = 180;
                        MyBuffer[9] = 0;
                        MyBuffer[10] = 0;
                        MyBuffer[11] = 0;
                        MyBuffer[12] = 0;
                        MyBuffer[13] = 0;
                        MyBuffer[14] = 0;
                        MyBuffer[15] = 0;
                        MyBuffer[16] = 0x00;

                        MyBuffer[54] = InfoDispositivo.Brand; // Byte di brand
                        MyBuffer[56] = InfoDispositivo.NumeroOggetto;
                        MyBuffer[57] = Convert.ToByte(InfoDispositivo.IndirizzoOggetto);
                        MyBuffer[58] = 252;
                        MyBuffer[59] = 252;
                        MyBuffer[60] = 252;
                        MyBuffer[61] = 252;
                        MyBuffer[62] = 252;
                        MyBuffer[63] = 252;
                        break;
                    case 8://SIRENA INDIRIZZATA
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 1;
                        MyBuffer[6] = 2;
                        MyBuffer[7] = 0;
                        MyBuffer[8] = 0;
                        break;
                    case 9: //RIVELATORE PIR INDIRIZZATO
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 1;
                        MyBuffer[6] = 0;
                        MyBuffer[7] = 30;
                        MyBuffer[8] = 20;
                        MyBuffer[9] = 1;
                        MyBuffer[10] = 30;
                        MyBuffer[11] = 64;
                        MyBuffer[12] = 10;
                        MyBuffer[13] = 10;
                        MyBuffer[14] = 5;
                        MyBuffer[15] = 5;
                        break;
                    case 10://SIRENA PERIFERICA
                        MyBuffer[4] = 64;
                        MyBuffer[5] = 50;
                        MyBuffer[6] = 255;
                        MyBuffer[7] = 0;
                        MyBuffer[8] = 0;
                        MyBuffer[9] = 1;
                        MyBuffer[10] = 30;
                        MyBuffer[11] = 1;
                        MyBuffer[12] = 1;
                        MyBuffer[13] = 30;
                        MyBuffer[14] = 1;
                        MyBuffer[15] = 59;
                        MyBuffer[16] = 0;
                        break;
                    case 11://SIRENA INDIRIZZATA
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 1;
                        MyBuffer[6] = 0;
                        MyBuffer[7] = 20;
                        MyBuffer[8] = 30;
                        MyBuffer[9] = 14;
                        MyBuffer[10] = 1;
                        MyBuffer[11] = 64;
                        MyBuffer[12] = 7;
                        MyBuffer[13] = 7;
                        MyBuffer[14] = 7;
                        MyBuffer[15] = 7;
                        break;
                    case 12://SENSORE VOLUMETRICO ANTIMASK PER RTE
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 1;
                        MyBuffer[6] = 0;
                        MyBuffer[7] = 30;
                        MyBuffer[8] = 20;
                        MyBuffer[9] = 1;
                        MyBuffer[10] = 30;
                        MyBuffer[11] = 64;
                        MyBuffer[12] = 0;
                        MyBuffer[13] = 0;
                        MyBuffer[14] = 0;
                        MyBuffer[15] = 5;
                        break;
                    case 13://RILEVATORE DI VIBRAZIONE
                        MyBuffer[4] = 50;
                        MyBuffer[5] = 1;
                        MyBuffer[6] = 0;
                        MyBuffer[7] = 30;
                        MyBuffer[8] = 20;
                        MyBuffer[9] = 1;
                        MyBuffer[10] = 30;
                        MyBuffer[11] = 64;
                        MyBuffer[12] = 10;
                        MyBuffer[13] = 0;
                        MyBuffer[14] = 0;
                        MyBuffer[15] = 5;
                        break;
                    case 4:
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                esito = false;
            }
            return esito;
        }

        /// <summary>
        /// Scans one receiver's key or device table for the first slot that looks free. It returns
        /// 0 when none is found or when an exception is thrown, which is the same value as a free
        /// slot 0.
        /// </summary>
        public byte DeterminaPrimaPosizioneLibera_BufferDispositivi_Chiavi(byte IDRic, byte TipoDisp)
        {
            byte temp = 0;
            try
            {
                if (IDRic == 0)
                {
                    if (TipoDisp == (byte)e_TipoDispositivo.Chiave)
                    {
                        for (byte i = 0; i < Program.general.MAX_NUM_CHIAVI_BS100_BS200; i++)
                        {
                            // A key slot counts as free when its Progressivo is 255 or its serial
                            // is "FFFFFF". The non-short-circuit | evaluates both tests.
                            if (_ram.BufferChiavi_R0[i].Progressivo == 255 | _ram.BufferChiavi_R0[i].SN == "FFFFFF")
                            {
                                temp = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (byte i = 0; i < Program.general.MAX_NUM_SENSORI_RICEVITORE; i++)
                        {
                            // A device slot counts as free when Progressivo is 255, or when the
                            // serial is "FFFFFF" and Tipo is 255 together.
                            if (_ram.BufferDispositivi_R0[i].Progressivo == 255 | (_ram.BufferDispositivi_R0[i].SN == "FFFFFF" & _ram.BufferDispositivi_R0[i].Tipo == 255))
                            {
                                temp = i;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (TipoDisp == 4)
                    {
                        for (byte i = 0; i < Program.general.MAX_NUM_CHIAVI_BS100_BS200; i++)
                        {
                            if (_ram.BufferChiavi_R1[i].Progressivo == 255 | _ram.BufferChiavi_R1[i].SN == "FFFFFF")
                            {
                                temp = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (byte i = 0; i < Program.general.MAX_NUM_SENSORI_RICEVITORE; i++)
                        {
                            if (_ram.BufferDispositivi_R1[i].Progressivo == 255 | (_ram.BufferDispositivi_R1[i].SN == "FFFFFF" & _ram.BufferDispositivi_R1[i].Tipo == 255))
                            {
                                temp = i;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                temp = 0;
            }
            return temp;
        }
        /// <summary>
        /// Counts the entries whose stored Tipo equals the given value exactly. Receivers other
        /// than 0 and 1 give 0. Because the comparison is exact, an entry stored as 25 (9 with the
        /// 16 flag) is not counted when asking for 9.
        /// </summary>
        public byte DeterminaNumeroDispositivo_Ricevitore(byte qualeRicevitore, byte TipoDispositivo)
        {
            byte num = 0;
            if (qualeRicevitore == 0)
            {
                for (byte i = 0; i < _ram.BufferDispositivi_R0.Length; i++)
                {
                    if (_ram.BufferDispositivi_R0[i].Tipo == TipoDispositivo)
                    {
                        num += 1;
                    }
                }

            }
            else if (qualeRicevitore == 1)
            {
                for (byte i = 0; i < _ram.BufferDispositivi_R1.Length; i++)
                {
                    if (_ram.BufferDispositivi_R1[i].Tipo == TipoDispositivo)
                    {
                        num += 1;
                    }
                }
            }
            return num;
        }
    }
}
