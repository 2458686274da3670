/*
 * Handles manual enrollment of devices on the panel's receivers. ArruolamentoManuale parses a
 * typed code and checks the receiver's radio interface bits. It then either adds a contact to a
 * device whose serial number is already in the receiver buffer, or registers a new device in the
 * configuration and in BufferDispositivi_R0 or _R1 and confirms it with ConfermaAutoEnroll.
 * isInseribileSNEsistente decides whether an existing device's slot is still free. KeyEnroll and
 * KeyEnroll_SN send a 254-byte key request through App.talmenexManager.PrimeCommand and return a
 * copy of the reply. DeterminaPrimaChiaveLibera reads that reply's bitmap to choose a key for
 * analog devices. All results are kept in the shared _ram image.
 */
using PrilaZa.Program;
using PrilaZa.Resx;

using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Xamarin.Forms;
using static PrilaZa.ProgrammazioneSensori;
using static PrilaZa.Program.general;

namespace PrilaZa
{
    public partial class ProgrammazionePanel
    {
        /// <summary>
        /// Tells whether a device already present in a receiver buffer can take one more contact.
        /// It returns true only when the slot chosen for that contact still holds 0xFF. The buffer
        /// is chosen by IDRic: RX0 reads BufferDispositivi_R0, and every other value reads
        /// BufferDispositivi_R1. pos must be a valid index into that array.
        /// </summary>
        public Boolean isInseribileSNEsistente(byte TipoDisp, byte IDRic, byte pos, byte TipoContatto, Boolean isDirezionale)
        {
            // Stays false unless a branch below finds a free slot, so device types other than the
            // two tested here always return false.
            Boolean iRet = false;

            if (TipoDisp == (byte)ENUM_TIPO_DISPOSITIVO.IR_ESTERNO_DIREZIONALE)
            {
                // For the directional external IR the contact number picks the slot: 0 reads P_T1,
                // 1 reads P_T2 and 2 reads P_T3. Any other contact number leaves the result false.
                switch (TipoContatto)
                {
                    case 0:
                        if (IDRic == Program.general.RX0)
                        {
                            // 0xFF marks a slot with no number assigned yet; ArruolamentoManuale
                            // writes the assigned relative number into this same slot once the
                            // contact is added.
                            if (_ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1] == 0xFF)
                            {
                                iRet = true;
                            }
                        }
                        else
                        {
                            if (_ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1] == 0xFF)
                            {
                                iRet = true;
                            }
                        }
                        break;
                    case 1:
                        if (IDRic == Program.general.RX0)
                        {
                            if (_ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2] == 0xFF)
                            {
                                iRet = true;
                            }
                        }
                        else
                        {
                            if (_ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2] == 0xFF)
                            {
                                iRet = true;
                            }
                        }
                        break;
                    case 2:
                        if (IDRic == Program.general.RX0)
                        {
                            if (_ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T3] == 0xFF)
                            {
                                iRet = true;
                            }
                        }
                        else
                        {
                            if (_ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T3] == 0xFF)
                            {
                                iRet = true;
                            }
                        }
                        break;
                }
            }
            // For the magnetic-IR device the directional flag picks the slot instead of the
            // contact number: false reads P_T1, true reads P_T2, and TipoContatto is ignored.
            if (TipoDisp == (byte)ENUM_TIPO_DISPOSITIVO.PRIME_MAGNETICO_IR)
            {
                if (!isDirezionale)
                {
                    if (IDRic == Program.general.RX0)
                    {
                        if (_ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1] == 0xFF)
                        {
                            iRet = true;
                        }
                    }
                    else
                    {
                        if (_ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1] == 0xFF)
                        {
                            iRet = true;
                        }
                    }
                }
                else
                {
                    if (IDRic == Program.general.RX0)
                    {
                        if (_ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2] == 0xFF)
                        {
                            iRet = true;
                        }
                    }
                    else
                    {
                        if (_ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2] == 0xFF)
                        {
                            iRet = true;
                        }
                    }

                }
            }
            return iRet;
        }
        /// <summary>
        /// Asks the panel, through receiver RX0, for its key-enrollment status and returns the
        /// index of the first free key, or -1 when the reply is null or no key is free.
        /// </summary>
        public async Task<Int32> DeterminaPrimaChiaveLibera()
        {
            // -1 is returned both when the enquiry reply is null and when every key's bit is set,
            // so the caller sees the same value in both cases.
            Int32 iRet = -1;
            UInt16 i;
            UInt16 iByte;
            byte iBit;
            byte[] KE;

            // The enquiry always goes to the address of receiver RX0 with key number 0, whichever
            // receiver the caller is enrolling on.
            KE = await KeyEnroll((byte)ENUM_MODO_KEY_ENROLL.MODO_ENQUIRY_ASAP, Program.general.IndirizzoRicevitore[Program.general.RX0], 0);

            if (KE == null)
                return iRet;

            // Keys are scanned in ascending order, so the lowest free index is the one returned.
            for (i = 0; i < general.MAX_NUM_CHIAVI; i++)
            {
                // The enrollment bitmap starts at reply byte 126 and holds eight keys per byte.
                // For example, key 10 is read from byte 126 + 1 = 127, bit 2. A clear bit means
                // the key is free.
                iByte = System.Convert.ToUInt16(i / 8);
                iBit = System.Convert.ToByte(i % 8);
                if (!general.IsBitSet(KE[126 + iByte], iBit))
                {
                    iRet = i;
                    break;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Sends one key-enrollment request and returns a separate copy of the 254-byte reply. It
        /// returns null when ApriConnessione does not report ESITO_OK, in which case no request is
        /// sent. It also returns null when the call comes back with a non-zero status.
        /// </summary>
        public async Task<byte[]> KeyEnroll(byte modo, byte quale_proxy, UInt16 quale_chiave)
        {
            byte[] RetArray = null;
            // res keeps this initial value unless a failure sets ESITO_KO, and the reply is
            // returned only when res equals ESITO_OK at the end.
            byte res = 0;

            byte[] OUT_Temp_KeyEnroll = null;

            Int32 TOT_SIZE_type_answer_t = 0;

            if (ApriConnessione() == (byte)Funzioni.ESITO.ESITO_OK)
            {
                // Request and reply both use a fixed size of 254 bytes. Only the first four
                // request bytes are filled and the rest stay zero.
                TOT_SIZE_type_answer_t = 254;

                byte[] ANSW = new byte[TOT_SIZE_type_answer_t];
                OUT_Temp_KeyEnroll = new byte[TOT_SIZE_type_answer_t];

                byte[] tempBuffer = new byte[254];
                tempBuffer[0] = modo;
                tempBuffer[1] = quale_proxy;
                // The key number is written low byte first: key 300 (0x012C) becomes the bytes
                // 0x2C, 0x01.
                tempBuffer[2] = (byte)quale_chiave;
                tempBuffer[3] = (byte)(quale_chiave >> 8);

                // The reply is written into ANSW through the ref argument. The terminal id, the
                // client id and token from Settings, and the programming handle are passed along
                // with the request.
                RespBase api_resp = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 80, TOT_SIZE_type_answer_t, tempBuffer, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString(), Settings.ClientId, Settings.Token, _programmazione.Handle);
             
                if (api_resp.Status == 0)
                { 
                    // On status 0 the whole reply is copied. A non-zero status instead shows the
                    // returned error message in a dialog, and the method then yields null.
                    for (var i = 0; i < (Int32)TOT_SIZE_type_answer_t; i++)
                    {
                        OUT_Temp_KeyEnroll[i] = ANSW[i];
                    }
                }
                else
                {
                   await App.dialog.ShowMessage(AppResources.EccezioneText, api_resp.ErrMsg, AppResources.ContinuaText);
                   res = (byte)Funzioni.ESITO.ESITO_KO;
                }
            }
            else
            {
                res = (byte)Funzioni.ESITO.ESITO_KO;
            }
            if (res == (byte)Funzioni.ESITO.ESITO_OK)
            {
                // Clone hands the caller its own array, separate from the working buffers used for
                // the call.
                RetArray = (byte[])OUT_Temp_KeyEnroll.Clone();
            }
            return (RetArray);
        }
        /// <summary>
        /// Builds the same request as KeyEnroll with the serial number appended. Bytes 4 to 6 carry
        /// the serial as three bytes and byte 7 is zero. Reply handling and the null results match
        /// KeyEnroll.
        /// </summary>
        public async Task<byte[]> KeyEnroll_SN(string SN, byte modo, byte quale_proxy, UInt16 quale_chiave)
        {
            byte[] RetArray = null;
            byte res = 0;
            byte SN1;
            byte SN2;
            byte SN3;
            byte EnrolSN4;
            byte[] OUT_Temp_KeyEnroll = null;

            Int32 TOT_SIZE_type_answer_t = 0;

            // SN is read as three two-character hexadecimal pairs, so it needs at least six
            // characters or Substring throws before any connection is opened. For example,
            // "1A2B3C" gives 26, 43 and 60.
            SN1 = System.Convert.ToByte(ConvertAny2Any(SN.Substring(0, 2), 16, 10));
            SN2 = System.Convert.ToByte(ConvertAny2Any(SN.Substring(2, 2), 16, 10));
            SN3 = System.Convert.ToByte(ConvertAny2Any(SN.Substring(4, 2), 16, 10));
            EnrolSN4 = 0;


            if (ApriConnessione() == (byte)Funzioni.ESITO.ESITO_OK)
            {
                TOT_SIZE_type_answer_t = 254;

                byte[] ANSW = new byte[TOT_SIZE_type_answer_t];
                OUT_Temp_KeyEnroll = new byte[TOT_SIZE_type_answer_t];

        
                byte[] tempBuffer = new byte[254];
                tempBuffer[0] = modo;
                tempBuffer[1] = quale_proxy;
                tempBuffer[2] = (byte)quale_chiave;
                tempBuffer[3] = (byte)(quale_chiave >> 8);
                // The serial bytes follow the mode, the receiver and the two key bytes, so the
                // first four request bytes keep the same layout as in KeyEnroll.
                tempBuffer[4] = SN1;
                tempBuffer[5] = SN2;
                tempBuffer[6] = SN3;
                tempBuffer[7] = EnrolSN4;

                RespBase api_resp = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 80, TOT_SIZE_type_answer_t, tempBuffer, ref ANSW, _programmazione.IdTerminaleCloud.Value.ToString(), Settings.ClientId, Settings.Token, _programmazione.Handle);

                if (api_resp.Status == 0)
                {
                    for (var i = 0; i < (Int32)TOT_SIZE_type_answer_t; i++)
                    {
                        OUT_Temp_KeyEnroll[i] = ANSW[i];
                    }
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.EccezioneText, api_resp.ErrMsg, AppResources.ContinuaText);
                    res =(byte)Funzioni.ESITO.ESITO_KO;
                }

            }
            else
            {
                res =(byte)Funzioni.ESITO.ESITO_KO;
            }
            if (res == (byte)Funzioni.ESITO.ESITO_OK)
            {
                RetArray = (byte[])OUT_Temp_KeyEnroll.Clone();
            }
            return (RetArray);

        }

        /// <summary>
        /// Enrolls one hand-typed device on receiver IDRic and returns the device number. It
        /// returns -1 when the receiver's radio technology bit is missing. It returns 0 when the
        /// serial already exists but its type is not handled or its slot is taken. Otherwise it
        /// returns the value from AggiungiDispositivoInConf, and a negative value there stops all
        /// further writes. On success the changed buffer slot is saved with
        /// SalvaDispositivo_BufferDispositivi.
        /// </summary>
        public async Task<Int16> ArruolamentoManuale(byte IDRic, string Codice, string sAree, Boolean isDirezionale, byte TipoContatto, byte InOut, Sensore sensore)
        {
            Int16 numDisp = -1;
            general.t_InfoDispositivo_Ricevitore infoDisp = new Program.general.t_InfoDispositivo_Ricevitore();

            byte pos = 0;
            byte TipoEnroll = 0;
            byte TipoDisp = 0;
            string SN = "";
            string FW = "";
            string sBrand = "";
            string sModello = "";
            string sDescrizione = "";
            Boolean bEsisteTecnologia = false;

            // Receiver 0 needs bit 3 of Radiointerfaces[1], and any other receiver needs bit 1 of
            // Radiointerfaces[0]. Without that bit nothing is parsed and -1 is returned.
            if (IDRic == 0)
            {
                if (general.IsBitSet(_ram.Radiointerfaces[1], 3))
                    bEsisteTecnologia = true;
            }
            else if (general.IsBitSet(_ram.Radiointerfaces[0], 1))
            {
                bEsisteTecnologia = true;
            }

            if (bEsisteTecnologia)
            {

                // Assumo che il codice sia composto da:
                // 2 cifre per il tipo di dispositivo (decimale per i Tipi da 0 a 9, esadecimali dal carattere A a D * in numerale byte)
                // 6 cifre per il seriale del dispositivo
                // Opzionalmente 4 cifre per la versione FW
                //* indica che Tipi con codice compreso tra 0 e 9 sono espressi in decimale, 
                //  per i tipi 10,11,12,13 sono espressi in esadecimale, ma visualizzati con caratteri da 'A' a 'D'
                Codice = Codice.PadRight(31, ' ');
                // Padding to 31 characters lets every Substring below run even on a short code,
                // with missing fields read as spaces. A type field containing any of A to D, in
                // either case, is read as hexadecimal, otherwise as decimal: "0B" gives 11 and
                // "12" gives 12. A blank or non-numeric type makes Convert.ToByte throw a
                // FormatException.
                if (Codice.Substring(0, 2).Contains("A") || Codice.Substring(0, 2).Contains("B") || Codice.Substring(0, 2).Contains("C") || Codice.Substring(0, 2).Contains("D") || Codice.Substring(0, 2).Contains("a") || Codice.Substring(0, 2).Contains("b") || Codice.Substring(0, 2).Contains("c") || Codice.Substring(0, 2).Contains("d"))
                {
                    TipoDisp = System.Convert.ToByte(ConvertAny2Any(Codice.Substring(0, 2), 16, 10));
                }
                else
                {
                    TipoDisp = System.Convert.ToByte(Codice.Substring(0, 2));
                }
                // After the type the layout is fixed: serial at positions 2 to 7, firmware at 8 to
                // 11, brand at 12 and model at 13.
                SN = Codice.Substring(2, 6);
                FW = Codice.Substring(8, 4);
                sBrand = (Codice.Substring(12, 1));
                sModello = (Codice.Substring(13, 1));
                sDescrizione = "";

                // The description (positions 14 to 29, trimmed) is read only when the padded code
                // is exactly 31 characters long, that is when the input had at most 31 characters.
                // A longer input leaves the description empty.
                if (Codice.Length == 31)
                    sDescrizione = Codice.Substring(14, 16).Trim();

                // From here the result is at least 0, which is what comes back for an existing
                // serial that cannot take another contact.
                numDisp = 0;

                SN = SN.PadLeft(6,'0');
                // pos is passed by ref. Only the existing-device branch uses the value it holds
                // afterwards, because the new-device branch overwrites it with a free slot.
                if (EsisteSerialNumber(IDRic, SN, TipoDisp, ref pos))
                {
                    // Se il dispositivo è già presente in centrale lo considero un dispositivo già arruolato.
                    // In base al tipo di dispositivo posso effettuare un aggiustamento di alcuni dati in regole sensori.
                    switch (TipoDisp)
                    {
                        case (byte)ENUM_TIPO_DISPOSITIVO.PRIME_MAGNETICO_IR:
                            // Only a free slot (0xFF) lets the extra contact be added. Otherwise
                            // the method returns 0 without changing the buffer.
                            if (isInseribileSNEsistente(TipoDisp, IDRic, pos, TipoContatto, isDirezionale))
                            {
                                numDisp = await AggiungiDispositivoInConf(IDRic, TipoDisp, isDirezionale, TipoContatto, InOut, sDescrizione, sAree, sensore);
                                if (numDisp >= 0)
                                {
                                    // Scrivo il tutto nelle variabili di modo da tenerne conto anche quando verranno fatte delle nuove scansioni
                                    // del bus di campo Prime.
                                    byte b1 = 0;
                                    // The slot stores the device number relative to the receiver's
                                    // base, 10 + address × 5. With address 1 and numDisp 17 it
                                    // holds 17 − 15 = 2. Convert.ToByte throws an
                                    // OverflowException when the difference is negative or above
                                    // 255.
                                    b1 = System.Convert.ToByte(numDisp - (10 + Program.general.IndirizzoRicevitore[IDRic] * 5));
                                    // The same directional flag that isInseribileSNEsistente
                                    // tested selects the slot written here, so the slot checked
                                    // and the slot filled are the same.
                                    if (!isDirezionale)
                                    {
                                        if (IDRic == Program.general.RX0)
                                        {
                                            _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1] = b1;
                                        }
                                        else
                                        {
                                            _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1] = b1;
                                        }
                                    }
                                    else
                                    {
                                        if (IDRic == Program.general.RX0)
                                        {
                                            _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2] = b1;
                                        }
                                        else
                                        {
                                            _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2] = b1;
                                        }
                                    }
                                    // The changed slot is persisted first, and the T1/T2 fields
                                    // below are then refreshed from the saved bytes.
                                    await SalvaDispositivo_BufferDispositivi(IDRic, pos);

                                    //SN e Tipo li scrivo per ricostruire i codici in stampa.
                                    if (IDRic == Program.general.RX0)
                                    {
                                        _ram.BufferDispositivi_R0[pos].T1 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1];
                                        _ram.BufferDispositivi_R0[pos].T2 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2];
                                    }
                                    else
                                    {
                                        _ram.BufferDispositivi_R1[pos].T1 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1];
                                        _ram.BufferDispositivi_R1[pos].T2 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2];
                                    }
                                }
                            }
                            break;
                        case (byte)ENUM_TIPO_DISPOSITIVO.IR_ESTERNO_DIREZIONALE:
                            if (isInseribileSNEsistente(TipoDisp, IDRic, pos, TipoContatto, isDirezionale))
                            {
                                numDisp = await AggiungiDispositivoInConf(IDRic, TipoDisp, isDirezionale, TipoContatto, InOut, sDescrizione, sAree, sensore);
                                if (numDisp >= 0)
                                {
                                    // Scrivo il tutto nelle variabili di modo da tenerne conto anche quando verranno fatte delle nuove scansioni
                                    // del bus di campo.
                                    byte b1 = 0;
                                    b1 = System.Convert.ToByte(numDisp - (10 + Program.general.IndirizzoRicevitore[IDRic] * 5));
                                    // Contact 0, 1 or 2 selects P_T1, P_T2 or P_T3, mirroring the
                                    // check in isInseribileSNEsistente. Any other contact number
                                    // already failed that check and never reaches this point.
                                    switch (TipoContatto)
                                    {
                                        case 0:
                                            if (IDRic == Program.general.RX0)
                                            {
                                                _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1] = b1;
                                            }
                                            else
                                            {
                                                _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1] = b1;
                                            }
                                            break;
                                        case 1:
                                            if (IDRic == Program.general.RX0)
                                            {
                                                _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2] = b1;
                                            }
                                            else
                                            {
                                                _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2] = b1;
                                            }
                                            break;
                                        case 2:
                                            if (IDRic == Program.general.RX0)
                                            {
                                                _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T3] = b1;
                                            }
                                            else
                                            {
                                                _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T3] = b1;
                                            }
                                            break;
                                    }
                                    // Persisted before all three T fields are refreshed, since
                                    // this device type can use any of its three slots.
                                    await SalvaDispositivo_BufferDispositivi(IDRic, pos);
                                    //Prepararo l'SN e Tipo a salvare per i barcode in uscita.
                                    if (IDRic == Program.general.RX0)
                                    {
                                        _ram.BufferDispositivi_R0[pos].T1 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1];
                                        _ram.BufferDispositivi_R0[pos].T2 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2];
                                        _ram.BufferDispositivi_R0[pos].T3 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T3];
                                    }
                                    else
                                    {
                                        _ram.BufferDispositivi_R1[pos].T1 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1];
                                        _ram.BufferDispositivi_R1[pos].T2 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2];
                                        _ram.BufferDispositivi_R1[pos].T3 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T3];
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // A new serial is first added to the configuration, and the device record is
                    // built only when that returns a non-negative number.
                    numDisp = await AggiungiDispositivoInConf(IDRic, TipoDisp, isDirezionale, TipoContatto, InOut, sDescrizione, sAree, sensore);
                    if (numDisp >= 0)
                    {
                        // Se il dispositivo non è presente in centrale lo considero un nuovo dispositivo da arruolare.
                        infoDisp.TipoDispositivo = TipoDisp;
                        // Each hex pair of the six-character serial becomes one byte: "1A2B3C"
                        // gives 26, 43 and 60.
                        infoDisp.SN1 = System.Convert.ToByte(ConvertAny2Any(SN.Substring(0, 2), 16, 10));
                        infoDisp.SN2 = System.Convert.ToByte(ConvertAny2Any(SN.Substring(2, 2), 16, 10));
                        infoDisp.SN3 = System.Convert.ToByte(ConvertAny2Any(SN.Substring(4, 2), 16, 10));
                        infoDisp.IndirizzoOggetto = System.Convert.ToByte(numDisp);
                        infoDisp.IndirizzoProxi = System.Convert.ToByte(IDRic);
                        infoDisp.NumeroOggetto = DeterminaNumeroDispositivo_Ricevitore(IDRic, TipoDisp);
                        infoDisp.Descrizione = sDescrizione;
                        // Each firmware character is stored as its ASCII code, not its digit
                        // value: "0105" gives 48, 49, 48 and 53. The length checks guard the four
                        // fields if fewer bytes come out.
                        byte[] MyAsciiEncoding = System.Text.Encoding.ASCII.GetBytes(FW);
                        if (MyAsciiEncoding.Length >= 1)
                            infoDisp.FW_Decina = System.Convert.ToByte(MyAsciiEncoding[0].ToString());
                        if (MyAsciiEncoding.Length >= 2)
                            infoDisp.FW_Unita = System.Convert.ToByte(MyAsciiEncoding[1].ToString());
                        if (MyAsciiEncoding.Length >= 3)
                            infoDisp.FW_Decimo = System.Convert.ToByte(MyAsciiEncoding[2].ToString());
                        if (MyAsciiEncoding.Length >= 4)
                            infoDisp.FW_Centesimo = System.Convert.ToByte(MyAsciiEncoding[3].ToString());
                        // Brand and model are single characters parsed as decimal numbers. A space
                        // left by the padding makes Convert.ToByte throw a FormatException.
                        infoDisp.Brand = System.Convert.ToByte(sBrand);
                        infoDisp.Modello = System.Convert.ToByte(sModello);

                        // The new device takes the first free slot for its type in the receiver's
                        // buffer, replacing the pos from the serial lookup.
                        pos = DeterminaPrimaPosizioneLibera_BufferDispositivi_Chiavi(IDRic, TipoDisp);
                        infoDisp.Pos = pos;
                        byte b1 = 0;
                        // Keys, the two keypads and the analog type get no relative number, so b1
                        // stays 0 for them. Every other type uses numDisp − (10 + address × 5), as
                        // in the existing-device branch.
                        if (TipoDisp != (byte)ENUM_TIPO_DISPOSITIVO.CHIAVE_PRIME && TipoDisp != (byte)ENUM_TIPO_DISPOSITIVO.TASTIERA_ART_121
                        && TipoDisp != (byte)ENUM_TIPO_DISPOSITIVO.TASTIERA_ART_126 && TipoDisp != (byte)ENUM_TIPO_DISPOSITIVO.ANALOGICO)
                        {
                            b1 = System.Convert.ToByte(numDisp - (10 + Program.general.IndirizzoRicevitore[IDRic] * 5));
                        }

                        // Unused slots are set to 255, the free marker that
                        // isInseribileSNEsistente tests, so a multi-slot device can later take
                        // another contact. Types not listed keep TipoEnroll 0 and get no T values
                        // here.
                        switch (TipoDisp)
                        {
                            case (byte)ENUM_TIPO_DISPOSITIVO.PRIME_MAGNETICO:
                                infoDisp.T1 = b1;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.GENERICO:
                                infoDisp.T1 = b1;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.IR_ESTERNO_NON_DIREZIONALE:
                                infoDisp.T1 = b1;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.SENSIBILE_ALLO_STRAPPO:
                                infoDisp.T1 = b1;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.PRIME_RADAR:
                                // T1 is first set to 255 and then overwritten with b1, so the
                                // radar ends with the same layout as the single-slot types.
                                infoDisp.T1 = 255;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                infoDisp.T1 = b1;
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.IR_ESTERNO_DIREZIONALE:
                                infoDisp.T1 = 255;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                // Contact 0, 1 or 2 puts the number in T1, T2 or T3. Any other
                                // value leaves all three at 255.
                                switch (TipoContatto)
                                {
                                    case 0:
                                        infoDisp.T1 = b1;
                                        break;
                                    case 1:
                                        infoDisp.T2 = b1;
                                        break;
                                    case 2:
                                        infoDisp.T3 = b1;
                                        break;
                                }
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.PRIME_MAGNETICO_IR:
                                if (isDirezionale)
                                {
                                    infoDisp.T1 = 255;
                                    infoDisp.T2 = b1;
                                    infoDisp.T3 = 255;
                                }
                                else
                                {
                                    infoDisp.T1 = b1;
                                    infoDisp.T2 = 255;
                                    infoDisp.T3 = 255;
                                }
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.PRIME_VETRO:
                                infoDisp.T1 = b1;
                                infoDisp.T2 = 255;
                                infoDisp.T3 = 255;
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI_PRIME;
                                break;
                            // Keys and keypads only choose the enrollment kind. Their T values are
                            // not set in this switch.
                            case (byte)ENUM_TIPO_DISPOSITIVO.CHIAVE_PRIME:
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.CHIAVI_PRIME;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.TASTIERA_ART_121:
                            case (byte)ENUM_TIPO_DISPOSITIVO.TASTIERA_ART_126:
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.SIRENE;
                                break;
                            case (byte)ENUM_TIPO_DISPOSITIVO.ANALOGICO:
                                // The analog type is also enrolled as a key. With no free key it
                                // falls back to the plain device enrollment kind and skips the key
                                // request. Otherwise it enrolls the first free key found through
                                // RX0's enquiry, sending it to this receiver's address.
                                Int32 iChiaveLibera = await DeterminaPrimaChiaveLibera();
                                if (iChiaveLibera < 0)
                                {
                                    TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI;
                                    break;
                                }
                                ushort IDChiave = (ushort)iChiaveLibera;
                                byte[] KE = await KeyEnroll_SN(SN, (byte)(ENUM_MODO_KEY_ENROLL.MODO_ADD), Program.general.IndirizzoRicevitore[IDRic], IDChiave);
                                // Description and areas are stored on the key even when
                                // KeyEnroll_SN returned null. sAree must be a decimal number that
                                // fits in a UInt32, or Convert.ToUInt32 throws.
                                if (sDescrizione.Trim() != "")
                                    _ram.Descrizioni.chiavi[IDChiave].descrizione = sDescrizione;
                                if (sAree.Trim() != "")
                                    _ram.Chiavi[IDChiave].aree = System.Convert.ToUInt32(sAree);

                                if (KE != null)
                                {
                                    // The reply's bitmap from byte 126 onward refreshes the
                                    // acquired-key table, one reply byte per element of
                                    // User_Key_Acquisite.
                                    for (var i = 0; i < _ram.User_Key_Acquisite.Length; i++)
                                    {
                                        _ram.User_Key_Acquisite[i] = KE[126 + i];
                                    }

                                    for (var i = 0; i < _ram.Chiavi.Length; i++)
                                    {
                                        // Bit 7 of each key's options mirrors that key's bit in
                                        // the bitmap at the start of the reply, eight keys per
                                        // byte. For example, key 10 reads bit 2 of KE[1].
                                        _ram.Chiavi[i].opzioni.byte_opzioni = general.SetBit(_ram.Chiavi[i].opzioni.byte_opzioni, 7, general.IsBitSet(KE[i / 8], System.Convert.ToByte(i % 8)));
                                    }
                                }
                                TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI;
                                break;
                        }
                        // Only non-analog devices are written into the receiver's device buffer.
                        // The analog branch updated the key tables instead, and its buffer slot is
                        // left unwritten.
                        if (TipoDisp != (byte)ENUM_TIPO_DISPOSITIVO.ANALOGICO)
                        {
                            //Salvo sul buffer di lavoro i dati del dispositivo arruolato.
                            if (IDRic == Program.general.RX0)
                            {
                                // The record built above is written into the slot chosen by
                                // DeterminaPrimaPosizioneLibera_BufferDispositivi_Chiavi, and the
                                // false flag is passed as is.
                                PreparaBuffer_BufferDispositivi(ref _ram.BufferDispositivi_R0[pos].BufferDispositivo, infoDisp, false);
                            }
                            else
                            {
                                PreparaBuffer_BufferDispositivi(ref _ram.BufferDispositivi_R1[pos].BufferDispositivo, infoDisp, false);
                            }
                            // Salvo il tutto in locale..
                            await SalvaDispositivo_BufferDispositivi(IDRic, pos);

                            //Prepararo l'SN e Tipo a salvare per i barcode in uscita.
                            if (IDRic == Program.general.RX0)
                            {
                                // The serial text is rebuilt from buffer bytes 0 to 2, each
                                // converted to base 16 and padded to two digits, so byte 5 becomes
                                // "05". T1 to T3, the type and the progressive number are then
                                // copied from their buffer positions.
                                _ram.BufferDispositivi_R0[pos].SN = ConvertAny2Any(_ram.BufferDispositivi_R0[pos].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R0[pos].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R0[pos].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                                _ram.BufferDispositivi_R0[pos].T1 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T1];
                                _ram.BufferDispositivi_R0[pos].T2 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T2];
                                _ram.BufferDispositivi_R0[pos].T3 = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_T3];
                                _ram.BufferDispositivi_R0[pos].Tipo = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_TIPO];
                                _ram.BufferDispositivi_R0[pos].Progressivo = _ram.BufferDispositivi_R0[pos].BufferDispositivo[general.P_PROGRESSIVO];

                            }
                            else
                            {
                                _ram.BufferDispositivi_R1[pos].SN = ConvertAny2Any(_ram.BufferDispositivi_R1[pos].BufferDispositivo[0].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R1[pos].BufferDispositivo[1].ToString(), 10, 16).PadLeft(2, '0') + ConvertAny2Any(_ram.BufferDispositivi_R1[pos].BufferDispositivo[2].ToString(), 10, 16).PadLeft(2, '0');
                                _ram.BufferDispositivi_R1[pos].T1 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T1];
                                _ram.BufferDispositivi_R1[pos].T2 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T2];
                                _ram.BufferDispositivi_R1[pos].T3 = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_T3];
                                _ram.BufferDispositivi_R1[pos].Tipo = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_TIPO];
                                _ram.BufferDispositivi_R1[pos].Progressivo = _ram.BufferDispositivi_R1[pos].BufferDispositivo[general.P_PROGRESSIVO];
                            }

                        }
                        else
                        {
                            // The analog branch already chose DISPOSITIVI in both of its outcomes,
                            // so this assignment keeps that kind.
                            TipoEnroll = (byte)ENUM_TIPO_ENROLL.DISPOSITIVI;
                        }

                        // Every new device that gets here, analog included, is confirmed with the
                        // receiver's address, the device type, the enrollment kind and the slot
                        // chosen above. The existing-serial branch never makes this call.
                        await ConfermaAutoEnroll(Program.general.IndirizzoRicevitore[IDRic], 0, TipoDisp, TipoEnroll, pos);
                    }
                }
            }

            return (numDisp);
        }

    }
}
