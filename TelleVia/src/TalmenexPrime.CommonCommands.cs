/*
 * Talmenex panel commands that share one pattern: each builds a request buffer, optionally opens
 * the connection, runs the exchange, closes the connection and turns the reply bytes into a result
 * object. The exchanges go through mycomm.read_d_d_command, which takes the buffer by ref, and the
 * reply is read from it starting at mycomm.COMMAND_SIZE. Each result carries an outcome with OK or
 * KO and an error number: 100 when opening fails, 200 for a rejected user code, 300 when the
 * exchange reports nonzero, 400 for a caught exception, and 500 for a rejected old password. When
 * OpenConn is false, the caller must already hold an open connection and is left to close it.
 * Where the layout depends on firmware, a PanelFW containing "3." or "4." selects the
 * StructProgr_3 sizes, and any other value selects StructProgr_1_2. The logger helpers at the end
 * marshal raw byte rows into structures and back.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Net;

namespace TelleVia
{
    public partial class TalmenexPrime
    {

        #region Lettura Materiale Periferico

        /// <summary>
        ///  Legge il materiale periferico in ingresso.
        /// </summary>
        /// <param name="OpenConn"></param>
        /// <returns></returns>
        // THIS COMMAND IS COMMON TO TALMENEX PANELS.    
        private Devices Get_Peripheral(bool OpenConn, int? attemps = null)
        {
            // Builds one Device per slot for six classes: readers, expansions, keyboards, sirens,
            // flashing sirens and video. Each class reads two blocks of Answer that are 18 bytes
            // apart: a first block at bytes 0-17, whose size sets how many bytes are scanned, and
            // a presence block at bytes 18-35.
            if (!attemps.HasValue) attemps = 1;

            Devices devices = new Devices();
            try
            {
                byte[] Answer = new byte[4000];

                devices.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    // The outcome from OpenConnection replaces the fresh one, so on failure its
                    // own error object is returned with only errorID overwritten to 100.
                    devices.outcome = this.OpenConnection();
                    if (devices.outcome.result == Result.KO)
                    {
                        devices.outcome.result = Result.KO;
                        devices.outcome.error.errorID = 100;
                        devices.outcome.error = devices.outcome.error;
                        return devices;
                    }
                }
                int Risultato = 0;

                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();
                if (Risultato == 0)
                {
                //Sensori presenti sul SYS--------------------------------
                byte[] RetBytesReaders = new byte[4];
                // Readers take 4 bytes, so there are up to 32 slots, trimmed to
                // Constants.MAX_NUM_PROXI.
                Array.Copy(Answer, 0, RetBytesReaders, 0, 4);

                byte[] RetBytesPresentReaders = new byte[4];
                Array.Copy(Answer, 18, RetBytesPresentReaders, 0, 4);

                for (int i = 0; i < RetBytesReaders.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // Each byte covers 8 slots. Byte i=1 with bit j=3 gives number 11 and
                        // deviceID 12, so IDs are 1-based. Slots at or beyond the class maximum
                        // are dropped, so each class yields the smaller of 8 × bytes and its
                        // maximum.
                        int number = 8 * i + j;
                        if (number < Constants.MAX_NUM_PROXI)
                        {
                            Device device = new Device();
                            device.deviceID = number + 1;
                            // present mirrors only the presence bit as tested by IsBitSet, and the
                            // device is added whether or not the bit is set.
                            device.present = Convert.ToBoolean(IsBitSet(RetBytesPresentReaders[i], Convert.ToByte(j)));
                            device.type = DeviceType.READER;
                            devices.Add(device);
                        }
                    }
                }

                //Sensori presenti sui SYS--------------------------------

                //Espansioni presenti sul SYS-----------------------------
                byte[] RetBytesExps = new byte[6];
                // Expansions use 6 bytes, which gives up to 48 slots, capped by
                // Constants.MAX_NUM_EXPANDER.
                Array.Copy(Answer, 4, RetBytesExps, 0, 6);

                byte[] RetBytesPresentExps = new byte[6];
                Array.Copy(Answer, 22, RetBytesPresentExps, 0, 6);

                for (int i = 0; i < RetBytesExps.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int number = 8 * i + j;
                        if (number < Constants.MAX_NUM_EXPANDER)
                        {
                            Device device = new Device();
                            device.deviceID = number + 1;
                            device.present = Convert.ToBoolean(IsBitSet(RetBytesPresentExps[i], Convert.ToByte(j)));
                            device.type = DeviceType.EXPANSION;
                            devices.Add(device);
                        }
                    }
                }
                //Espansioni presenti sul SYS-----------------------------

                //Tastiere presenti sul SYS-------------------------------
                byte[] RetBytesKeyboards = new byte[2];
                // Keyboards use 2 bytes, which gives up to 16 slots, capped by
                // Constants.MAX_NUM_TASTIERE.
                Array.Copy(Answer, 10, RetBytesKeyboards, 0, 2);

                byte[] RetBytesPresentKeyboards = new byte[2];
                Array.Copy(Answer, 28, RetBytesPresentKeyboards, 0, 2);

                for (int i = 0; i < RetBytesKeyboards.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int number = 8 * i + j;
                        if (number < Constants.MAX_NUM_TASTIERE)
                        {
                            Device device = new Device();
                            device.deviceID = number + 1;
                            device.present = Convert.ToBoolean(IsBitSet(RetBytesPresentKeyboards[i], Convert.ToByte(j)));
                            device.type = DeviceType.KEYBOARD;
                            devices.Add(device);
                        }
                    }
                }
                //Tastiere presenti sul SYS-------------------------------

                //Sirene presenti sul SYS---------------------------------
                byte[] RetBytesSirens = new byte[2];
                // Sirens use 2 bytes, which gives up to 16 slots, capped by
                // Constants.MAX_NUM_SIRENE.
                Array.Copy(Answer, 12, RetBytesSirens, 0, 2);

                byte[] RetBytesPresentSirens = new byte[2];
                Array.Copy(Answer, 30, RetBytesPresentSirens, 0, 2);

                for (int i = 0; i < RetBytesSirens.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int number = 8 * i + j;
                        if (number < Constants.MAX_NUM_SIRENE)
                        {
                            Device device = new Device();
                            device.deviceID = number + 1;
                            device.present = Convert.ToBoolean(IsBitSet(RetBytesPresentSirens[i], Convert.ToByte(j)));
                            device.type = DeviceType.SIRENE;
                            devices.Add(device);
                        }
                    }
                }
                //Sirene presenti sul SYS---------------------------------

                //Sirene Lampenti presenti sul SYS-----------------------------
                byte[] RetBytesSlBuz = new byte[2];
                Array.Copy(Answer, 14, RetBytesSlBuz, 0, 2);

                byte[] RetBytesPresentSlBuz = new byte[2];
                Array.Copy(Answer, 32, RetBytesPresentSlBuz, 0, 2);

                for (int i = 0; i < RetBytesSlBuz.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int number = 8 * i + j;
                        // Flashing sirens share the MAX_NUM_SIRENE cap with ordinary sirens rather
                        // than having a limit of their own.
                        if (number < Constants.MAX_NUM_SIRENE)
                        {
                            Device device = new Device();
                            device.deviceID = number + 1;
                            device.present = Convert.ToBoolean(IsBitSet(RetBytesPresentSlBuz[i], Convert.ToByte(j)));
                            device.type = DeviceType.SLBUZ;
                            devices.Add(device);
                        }
                    }
                }
                //Sirene Lampenti presenti sul SYS-----------------------------

                //Video presenti sul SYS---------------------------------
                byte[] RetBytesVideo = new byte[2];
                // Video devices use 2 bytes, which gives up to 16 slots, capped by
                // Constants.MAX_NUM_VIDEO.
                Array.Copy(Answer, 16, RetBytesVideo, 0, 2);

                byte[] RetBytesPresentVideo = new byte[2];
                Array.Copy(Answer, 34, RetBytesPresentVideo, 0, 2);

                for (int i = 0; i < RetBytesVideo.Length; i++)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        int number = 8 * i + j;
                        if (number < Constants.MAX_NUM_VIDEO)
                        {
                            Device device = new Device();
                            device.deviceID = number + 1;
                            device.type = DeviceType.VIDEO;
                            device.present = Convert.ToBoolean(IsBitSet(RetBytesPresentVideo[i], Convert.ToByte(j)));
                            devices.Add(device);
                        }
                    }
                }

                //Video presenti sul SYS---------------------------------
                devices.outcome.result = Result.OK;
                }
                else
                {
                // On a nonzero result no devices are listed, and the outcome is KO with error 300.
                devices.outcome.answer.userValidation = Code_Type.NULL;

                    devices.outcome.result = Result.KO;

                    devices.outcome.error = new Error();
                    devices.outcome.error.errorID = 300;
                    devices.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();


                }
                return devices;

            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                // Any exception becomes a KO outcome with error 400. The HResult goes to
                // errorCode, and the stack trace, not the message, goes to errorDescription; the
                // same handling repeats in the other commands.
                devices.outcome.result = Result.KO;
                devices.outcome.error = new Error();
                devices.outcome.error.errorID = 400;
                devices.outcome.error.errorCode = ex.HResult.ToString();
                devices.outcome.error.errorDescription = ex.StackTrace;
                return devices;
            }
        }
        #endregion

        #region Lettura temporizzatori

        /// <summary>
        ///  Legge lo stato dei temporizzatori.
        /// </summary>
        /// <param name="OpenConn"></param>
        /// <returns></returns>
        // THIS COMMAND IS COMMON TO TALMENEX PANELS. 
        public Timers Get_Timers(string Code, bool OpenConn, int? attemps = null)
        {
            // Sends the user code with RD_TIMERS and turns the activated and enabled bitmaps of
            // the reply into a list of Timer objects. attemps, 1 when omitted, is passed to
            // read_d_d_command as its attempt count.
            if (!attemps.HasValue) attemps = 1;

            Timers timers = new Timers();
            try
            {
                // Query serves as both request and reply buffer, because read_d_d_command takes it
                // by ref and the reply is read back from it.
                byte[] Query = new byte[4000];

                //Creo il codice utente

                char[] paddedToken = Code.ToString().ToCharArray();

                //Riempio fino a 6 posizioni
                for (int i = 0; i < 6; i++)
                {
                    // Each character becomes its digit value by subtracting ASCII '0', and unused
                    // positions get 0xFF, so "123" gives 01 02 03 FF FF FF. Characters past the
                    // sixth are ignored, and a non-digit such as 'A' gives 0x11. A null Code
                    // throws and ends in the catch with error 400.
                    if (i < paddedToken.Length) Query[i] = (byte)(paddedToken[i] - 0x30);
                    else Query[i] = 0xFF;

                   
                }

                timers.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    timers.outcome = this.OpenConnection();
                    if (timers.outcome.result == Result.KO)
                    {
                        timers.outcome.result = Result.KO;
                        timers.outcome.error.errorID = 100;

                        timers.outcome.error = timers.outcome.error;
                        return timers;
                    }
                }

                int sizeStructQuery = 0;
                int sizeStructAnswer = 0;

                // Reply size depends on firmware: PanelFW containing "3." or "4." uses the
                // StructProgr_3 structures, and anything else uses StructProgr_1_2.
                if (PanelFW.Contains("3.") || PanelFW.Contains("4."))
                {
                    sizeStructQuery = Marshal.SizeOf(typeof(StructProgr_3.get_timers_query_t));
                    sizeStructAnswer = Marshal.SizeOf(typeof(StructProgr_3.get_timers_answer_t));
                }
                else
                {
                    sizeStructQuery = Marshal.SizeOf(typeof(StructProgr_1_2.get_timers_query_t));
                    sizeStructAnswer = Marshal.SizeOf(typeof(StructProgr_1_2.get_timers_answer_t));
                }

                // A return of 0 means the exchange succeeded; the code and the bitmaps are parsed
                // only after the connection is closed.
                int Risultato = this.mycomm.read_d_d_command(ref Query, sizeStructQuery, sizeStructAnswer, E_Function_Code.RD_TIMERS, 0, 0, 0, attemps.Value);

                //Se serve chiudo la connessione
                if (OpenConn == true)
                {
                    this.CloseConnection();
                }

                // The reply is copied from Query after mycomm.COMMAND_SIZE bytes, sizeStructAnswer
                // long, so Answer[0] is the first reply byte, which holds the code validation.
                byte[] Answer = new byte[4000];
                //Prelevo solo la risposta (senza comando e risultato)
                Array.Copy(Query, mycomm.COMMAND_SIZE, Answer, 0, sizeStructAnswer);

                // The GetAnswer result becomes outcome.answer, and the checks below then set its
                // userValidation.
                timers.outcome.answer = GetAnswer(Answer);

                if (OpenConn == true)
                {
                    this.CloseConnection();
                }

                //Esito richiesta
                if (Answer[0] == Convert.ToByte(Code_Type.WRONG) || Answer[0] == Convert.ToByte(Code_Type.TREMENDA)) //Codice sbagliato
                {
                    // A first reply byte equal to Code_Type.WRONG or Code_Type.TREMENDA rejects
                    // the code. That value becomes both userValidation and errorDescription, with
                    // error 200, and no timers are parsed. This check runs before Risultato is
                    // looked at.
                    timers.outcome.answer.userValidation = (Code_Type)Answer[0];

                    timers.outcome.result = Result.KO;
                    timers.outcome.error = new Error();
                    timers.outcome.error.errorID = 200;
                    timers.outcome.error.errorDescription = Convert.ToString((Code_Type)Answer[0]);

                    return timers;
                }


                // Any other first byte counts as a valid code. If the exchange itself failed, the
                // else branch below resets userValidation to NULL.
                timers.outcome.answer.userValidation = Code_Type.VALID;
                if (Risultato == 0)
                {
                    byte[] Timer_Enabled = new byte[6];
                    byte[] Timer_Activated = new byte[6];

                    // The enabled bitmap is at reply bytes 20-25 and the activated bitmap at bytes
                    // 14-19. The timer at list position k reads bit k%8 of byte k/8 in both.
                    Array.Copy(Answer, 20, Timer_Enabled, 0, 6);
                    Array.Copy(Answer, 14, Timer_Activated, 0, 6);

                    int nMax = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        // The cap check runs once per byte, before that byte's eight timers are
                        // added, and tests nMax, which advances in steps of 8, for equality with
                        // MAX_NUM_TIMERS.
                        if (nMax == Constants.MAX_NUM_TIMERS) break;
                        for (int j = 0; j < 8; j++)
                        {
                            Timer timer = new Timer();

                            timer.Activated = Convert.ToBoolean(IsBitSet(Timer_Activated[i], Convert.ToByte(j)));
                            timer.Enabled = Convert.ToBoolean(IsBitSet(Timer_Enabled[i], Convert.ToByte(j)));

                            timers.Add(timer);
                            nMax += 1;
                        }
                    }

                    timers.outcome.result = Result.OK;
                }
                else//ERRORE DI LETTURA
                {
                    // A failed exchange returns no timers, with KO, error 300 and userValidation
                    // set back to NULL.
                    timers.outcome.answer.userValidation = Code_Type.NULL;

                    timers.outcome.result = Result.KO;
                    timers.outcome.error = new Error();
                    timers.outcome.error.errorID = 300;
                    timers.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();
                }
                return timers;

            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                timers.outcome.result = Result.KO;
                timers.outcome.error = new Error();
                timers.outcome.error.errorID = 400;
                timers.outcome.error.errorCode = ex.HResult.ToString();
                timers.outcome.error.errorDescription = ex.StackTrace;

                return timers;
            }
        }

        #endregion      

        #region Get LOGGER and RULES Info

        /// <summary>
        /// Ritorna le informazioni sulla centrale.
        /// </summary>
        /// <param name="OpenConn"></param>
        /// <returns></returns>
        // THIS COMMAND IS COMMON TO TALMENEX PANELS. 
        private PanelInfo Get_Logger_Rules(bool OpenConn, int? attemps = null)
        {
            // Opens and closes the connection when OpenConn is set and reports OK, so the returned
            // PanelInfo has only its outcome filled in here.
            if (!attemps.HasValue) attemps = 1;

            PanelInfo panelInfo = new PanelInfo();
            try
            {
                panelInfo.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    panelInfo.outcome = this.OpenConnection();
                    if (panelInfo.outcome.result == Result.KO)
                    {
                        panelInfo.outcome.result = Result.KO;
                        panelInfo.outcome.error.errorID = 100;

                        panelInfo.outcome.error = panelInfo.outcome.error;
                        return panelInfo;
                    }
                }
                int Risultato = 0;

                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                if (Risultato == 0)
                {
                    panelInfo.outcome.result = Result.OK;
                }
                else
                {
                    // This branch is taken only for a nonzero Risultato. It gives KO with error
                    // 300.
                    panelInfo.outcome.answer.userValidation = Code_Type.NULL;

                    panelInfo.outcome.result = Result.KO;
                    panelInfo.outcome.error = new Error();
                    panelInfo.outcome.error.errorID = 300;
                    panelInfo.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();
                }
                return panelInfo;

            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();
                panelInfo.outcome.result = Result.KO;
                panelInfo.outcome.error = new Error();
                panelInfo.outcome.error.errorID = 400;
                panelInfo.outcome.error.errorCode = ex.HResult.ToString();
                panelInfo.outcome.error.errorDescription = ex.StackTrace;
                return panelInfo;
            }
        }
        #endregion

        #region Cambio password

        /// <summary>
        /// Cambio password
        /// </summary>
        /// <param name="oldPass">Vecchia password</param>
        /// <param name="newPass">Nuova password</param>
        /// <param name="OpenConn"></param>
        /// <returns></returns>
        // THIS COMMAND IS COMMON TO TALMENEX PANELS.       
        private BaseElement Set_Pwd(string oldPass, string newPass, bool OpenConn, int? attemps = null)
        {
            // Lays the old and new passwords into the buffer as two 16-byte ASCII fields, then
            // maps a first buffer byte of 0x01 to error 500, the wrong old password.
            if (!attemps.HasValue) attemps = 1;

            BaseElement baseElement = new BaseElement();

            try
            {
                byte[] Answer = new byte[4000];
                baseElement.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    baseElement.outcome = this.OpenConnection();
                    if (baseElement.outcome.result == Result.KO)
                    {
                        baseElement.outcome.result = Result.KO;
                        baseElement.outcome.error.errorID = 100;

                        baseElement.outcome.error = baseElement.outcome.error;
                        return baseElement;
                    }
                }

                byte[] bytesOldPass = new byte[16];
                byte[] bytesNewPass = new byte[16];
                // Encoding.ASCII turns non-ASCII characters into '?' and throws on a null string,
                // which lands in the catch as error 400.
                byte[] bytesOldPassEnc = Encoding.ASCII.GetBytes(oldPass);
                byte[] bytesNewPassEnc = Encoding.ASCII.GetBytes(newPass);

                // Each field is zero-padded and cut at 16 bytes, so "abc" gives 61 62 63 followed
                // by 13 zero bytes, and a 20-character password keeps only its first 16.
                for (int i = 0; i < 16; i++)
                {
                    if (i >= bytesOldPassEnc.Length) bytesOldPass[i] = 0;
                    else bytesOldPass[i] = bytesOldPassEnc[i];
                }

                for (int i = 0; i < 16; i++)
                {
                    if (i >= bytesNewPassEnc.Length) bytesNewPass[i] = 0;
                    else bytesNewPass[i] = bytesNewPassEnc[i];
                }

                // The old password goes at bytes 0-15 and the new one at bytes 16-31.
                Array.Copy(bytesOldPass, Answer, 16);
                Array.Copy(bytesNewPass, 0, Answer, 16, 16);

                //Salvo il risultato del comando
                int Risultato = 0;

                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                if (Risultato == 0)
                {
                    // A first byte of 0x01 gives KO with error 500, and any other value gives OK.
                    if (Answer[0] == 0x01)
                    {
                        baseElement.outcome.answer.userValidation = Code_Type.NULL;

                        baseElement.outcome.result = Result.KO;
                        baseElement.outcome.error = new Error();
                        baseElement.outcome.error.errorID = 500;
                        baseElement.outcome.error.errorDescription = "READING ERROR: the old password entered is not correct";

                        //Se serve chiudo la connessione
                        if (OpenConn == true)
                            this.CloseConnection();
                    }
                    else
                        baseElement.outcome.result = Result.OK;
                }
                else
                {
                    // A nonzero Risultato gives KO with error 300.
                    baseElement.outcome.answer.userValidation = Code_Type.NULL;

                    baseElement.outcome.result = Result.KO;
                    baseElement.outcome.error = new Error();
                    baseElement.outcome.error.errorID = 300;
                    baseElement.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();
                }
                return baseElement;

            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();
                baseElement.outcome.result = Result.KO;
                baseElement.outcome.error = new Error();
                baseElement.outcome.error.errorID = 400;
                baseElement.outcome.error.errorCode = ex.HResult.ToString();
                baseElement.outcome.error.errorDescription = ex.StackTrace;
                return baseElement;
            }
        }
        #endregion

        /// <summary>
        /// Cerca un utente per PIN e lo modifica
        /// </summary>
        /// <param name="oldPin">PIN da cercare nel database </param>
        /// <param name="newPin">NEW-PIN da sostituire al vecchio PIN se il vecchio è presente nel DATABASE</param>
        /// <param name="isInstaller">0 non è da interpretare, altrimenti NON MODIFICA più i campi che ha mofificato, ma solo OldPin con NewPin</param>
        /// <param name="index">Se 0xFFFF viene cercata la tabella valida, in caso contrario quella con indice index</param>
        /// <param name="OpenConn"></param>
        /// <returns> INDICE TABELLA RISPOSTA ERRATA o ESITO RICHIESTA WRONG CODE --> se la tabella non contiene PIN presente, se il nuovo PIN è già presente in MEMORIA: il ritorno sarà UN NEGATIVO</returns>
        // THIS COMMAND IS COMMON TO TALMENEX PANELS. 
        public BaseElement Change_Pin(string oldPin, string newPin, int isInstaller, bool OpenConn, int? index = null, int? attempts = null)
        {
            // Sends WR_AT_USER_SEC with the old PIN, the new PIN and the installer flag, and on
            // success returns in element the Int32 read from reply bytes 2-5.
            if (!attempts.HasValue) attempts = 1;

            byte[] Dati = new byte[4000];

            BaseElement baseElement = new BaseElement();
            try
            {
                // When no index is given, 0xFFFF is sent.
                if (!index.HasValue) index = 0xFFFF;

                // BitConverter writes the int into bytes 0-3 in host byte order, and the old PIN
                // then overwrites bytes 2-3. On a little-endian host only the low 16 bits of index
                // are sent: 0xFFFF stays FF FF, and 0x10005 is sent as 05 00.
                byte[] Init = BitConverter.GetBytes(index.Value);
                Array.Copy(Init, 0, Dati, 0, Init.Length);

                //--PIN CODE--
                //Creo il codice utente  
                byte[] bytes = Encoding.ASCII.GetBytes(oldPin);
                // Old PIN digits go at bytes 2-7, each reduced by ASCII '0' and padded with 0xFF,
                // so "1234" gives 01 02 03 04 FF FF. Digits past the sixth are ignored.
                for (int i = 0; i < 6; i++)
                {
                    if (i >= bytes.Length) Dati[i + 2] = 0xFF;
                    else Dati[i + 2] = (byte)(bytes[i] - 0x30);
                }
                //--PIN CODE--

                //--NEW-PIN CODE--
                //Creo il codice utente  
                byte[] bytesNewPin = Encoding.ASCII.GetBytes(newPin);
                // The new PIN goes at bytes 8-13 with the same encoding. isInstaller is then
                // stored at byte 14, cast to byte, so only its low 8 bits are sent.
                for (int i = 0; i < 6; i++)
                {
                    if (i >= bytesNewPin.Length) Dati[i + 8] = 0xFF;
                    else Dati[i + 8] = (byte)(bytesNewPin[i] - 0x30);
                }
                //--NEW-PIN CODE--

                Dati[14] = (byte)isInstaller;

                baseElement.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    baseElement.outcome = this.OpenConnection();
                    if (baseElement.outcome.result == Result.KO)
                    {
                        baseElement.outcome.result = Result.KO;
                        baseElement.outcome.error.errorID = 100;

                        baseElement.outcome.error = baseElement.outcome.error;
                        return baseElement;
                    }
                }

                int sizeStructQuery = 0;
                int sizeStructAnswer = 0;

                // Sizes always come from StructProgr_3, whatever PanelFW holds.
                sizeStructQuery = Marshal.SizeOf(typeof(StructProgr_3.change_pin_query_t));
                sizeStructAnswer = Marshal.SizeOf(typeof(StructProgr_3.change_pin_answer_t));

                // Comando per la scrittura
                byte Risultato = this.mycomm.read_d_d_command(ref Dati, sizeStructQuery, sizeStructAnswer, E_Function_Code.WR_AT_USER_SEC, 0, 0, 0, attempts.Value);

                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                byte[] tempbyte = new byte[4000];
                //Prelevo solo la risposta (senza comando e risultato)
                Array.Copy(Dati, this.mycomm.COMMAND_SIZE, tempbyte, 0, sizeStructAnswer);
                
                int IndiceOut;

                // The reply starts after COMMAND_SIZE, and the result is the Int32 at reply bytes
                // 2-5 in host byte order. It is read before Risultato is checked but stored in
                // element only on success.
                IndiceOut = BitConverter.ToInt32(tempbyte, 2);
                                    
                // Risultato is a byte here. Zero gives OK, and any other value gives KO with error
                // 300 and no element.
                if (Risultato == 0)
                {
                    baseElement.outcome.result = Result.OK;
                    baseElement.element = IndiceOut;
                }
                else
                {
                    baseElement.outcome.result = Result.KO;
                    baseElement.outcome.error = new Error();
                    baseElement.outcome.error.errorID = 300;
                    baseElement.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();
                }
                return baseElement;
            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();
                baseElement.outcome.result = Result.KO;
                baseElement.outcome.error = new Error();
                baseElement.outcome.error.errorID = 400;
                baseElement.outcome.error.errorCode = ex.HResult.ToString();
                baseElement.outcome.error.errorDescription = ex.StackTrace;
                return baseElement;
            }
        }




        #region WifiNetworks
        public WifiNetworks Get_Wifi_Networks(int timeout, bool OpenConn, int? attempts = null)
        {
            // Asks the panel to scan for Wi-Fi networks with RD_WIFI_SCAN and parses the textual
            // list in the reply into WifiNetwork objects. timeout is sent as-is, and attempts, 1
            // when omitted, is passed to read_d_d_command.
            if (!attempts.HasValue) attempts = 1;

            int Risultato = 0;
            byte[] Query = new byte[4000];
            WifiNetworks wifiNetworks = new WifiNetworks();

            try
            {
                // timeout goes into Query bytes 0-3 in host byte order; on a little-endian host,
                // 5000 gives 88 13 00 00.
                byte[] tempbyte = BitConverter.GetBytes(timeout);            

                for (int i = 0; i < 4; i++)
                {
                    if (i >= tempbyte.Length) Query[i] = 0xFF;
                    else Query[i] = tempbyte[i];
                }


                wifiNetworks.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    wifiNetworks.outcome = this.OpenConnection();
                    if (wifiNetworks.outcome.result == Result.KO)
                    {
                        wifiNetworks.outcome.result = Result.KO;
                        wifiNetworks.outcome.error.errorID = 100;

                        wifiNetworks.outcome.error = wifiNetworks.outcome.error;
                        return wifiNetworks;
                    }
                }

                Risultato = 0;

                int sizeStructQuery = 0;
                int sizeStructAnswer = 0;

                sizeStructQuery = Marshal.SizeOf(typeof(StructProgr_3.get_wifi_nets_query_t));
                sizeStructAnswer = Marshal.SizeOf(typeof(StructProgr_3.get_wifi_nets_answer_t));

                Risultato = this.mycomm.read_d_d_command(ref Query, sizeStructQuery, sizeStructAnswer, E_Function_Code.RD_WIFI_SCAN, 0, 0, 0, attempts.Value);

                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();


                byte[] Answer = new byte[4000];
                //Prelevo solo la risposta (senza comando e risultato)
                Array.Copy(Query, this.mycomm.COMMAND_SIZE, Answer, 0, sizeStructAnswer);


                // Reply layout is an Int32 at bytes 0-3, followed by 800 bytes of ASCII scan text.
                byte[] num_byte = new byte[4];
                byte[] RetrBuffer= new byte[800];
                for (int i = 0; i < 4; i++)
                    num_byte[i] = Answer[i];

                for (int i = 0; i < 800; i++)
                    RetrBuffer[i] = Answer[i + 4];

                int totalFound = BitConverter.ToInt32(num_byte, 0);
                // Zero bytes in the 800-byte field become '\0' characters, so unused trailing
                // space stays attached to the last entry's text.
                string stringedBuff = new string(Encoding.ASCII.GetChars(RetrBuffer));

                //Struttura di ritorno
                if (Risultato == 0)
                {
                    // Each entry follows the marker "+CWLAP:(" and holds comma-separated fields:
                    // encryption number, quoted SSID, strength and quoted MAC, possibly followed
                    // by more. RemoveEmptyEntries drops the empty piece before a leading marker.
                    // For +CWLAP:(3,"Home",-60,"m") the parse gives encryption 3, ssid Home,
                    // strength -60 and macAddress m.
                    string[] splittedBuff = stringedBuff.Split(new[] { "+CWLAP:(" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string tempStrNet in splittedBuff)
                    {
                        string[] splittedNet = tempStrNet.Split(',');

                        WifiNetwork network = new WifiNetwork();

                        // A malformed entry with too few fields or a non-numeric value makes the
                        // indexing or Convert throw. The whole scan then ends in the catch with
                        // error 400 and no networks.
                        network.encryptionMethod = (WifiEncryptionMethod)Convert.ToInt32(splittedNet[0]);
                        network.ssid = splittedNet[1].Replace("\"", "").Replace("\"", "");
                        network.strength = Convert.ToInt64(splittedNet[2]);

                        // If the fourth field contains ')', the text before it is kept; otherwise
                        // more fields follow, and only the quotes are stripped.
                        int temp = splittedNet[3].IndexOf(')');
                        if (temp < 0)
                        {
                            network.macAddress = splittedNet[3].Replace("\"", "");
                        }
                        else
                        {
                            network.macAddress = splittedNet[3].Substring(0, temp).Replace("\"", "");
                        }
                        wifiNetworks.Add(network);
                    }

                    // OK is reported whenever the exchange succeeded, even if no entries were
                    // found.
                    wifiNetworks.outcome.result = Result.OK;
                }
                else
                {
                    wifiNetworks.outcome.result = Result.KO;
                    wifiNetworks.outcome.error = new Error();
                    wifiNetworks.outcome.error.errorID = 300;
                    wifiNetworks.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();
                }
                return wifiNetworks;
            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                wifiNetworks.outcome.result = Result.KO;
                wifiNetworks.outcome.error = new Error();
                wifiNetworks.outcome.error.errorID = 400;
                wifiNetworks.outcome.error.errorCode = ex.HResult.ToString();
                wifiNetworks.outcome.error.errorDescription = ex.StackTrace;
                return wifiNetworks;
            }
        }


        public BaseElement Manage_Wifi(ushort function, ushort power, string ssid, string pass, string bssid, bool OpenConn, bool dhcp = true, string ip = "", string subnet = "", string gateway = "", string dns = "", int? attempts = null)
        {
            // Packs a Wi-Fi configuration request for MANAGE_WIFI and, on success, returns in
            // element the Int32 at the start of the reply.
            if (!attempts.HasValue) attempts = 1;

            byte[] Query = new byte[4000];

            BaseElement baseElement = new BaseElement();

            try
            {
                // Request layout: function at bytes 0-1 and power at 2-3 in host byte order, SSID
                // at 4-103, password at 104-153 and eight zero bytes at 154-161. After those come
                // the IPv4 address, subnet, gateway and DNS at 162, 166, 170 and 174, and the
                // config flags at 178.
                byte[] tempfunction = BitConverter.GetBytes(function);
                byte[] temppower = BitConverter.GetBytes(power);

                byte[] tempssid = new byte[100];
                byte[] bytesSsid = Encoding.ASCII.GetBytes(ssid);
                // The SSID is ASCII, truncated to 100 bytes and zero-padded; the password below is
                // handled the same way with 50 bytes.
                for (int i = 0; i < 100; i++)
                {
                    if (i > bytesSsid.Length - 1) tempssid[i] = 0x0;
                    else tempssid[i] = bytesSsid[i];
                }

                byte[] temppass = new byte[50];
                byte[] tempbpass = Encoding.ASCII.GetBytes(pass);
                for (int i = 0; i < 50; i++)
                {
                    if (i > tempbpass.Length - 1) temppass[i] = 0x0;
                    else temppass[i] = tempbpass[i];
                }

                byte[] tempbssid = new byte[8];
                for (int i = 0; i < 8; i++)
                {
                    tempbssid[i] = 0x0;
                }

                Array.Copy(tempfunction, Query, 2);
                Array.Copy(temppower, 0, Query, 2, 2);
                Array.Copy(tempssid, 0, Query, 4, 100);
                Array.Copy(temppass, 0, Query, 104, 50);
                Array.Copy(tempbssid, 0, Query, 154, 8);


                // config bit 0 marks DHCP. With DHCP the four address fields stay zero because
                // Query is freshly allocated.
                byte config = 0;

                if (dhcp)
                {
                    config = SetBit(config, 0, true);
                }
                else
                {
                    // Each static address is written only when its string is non-empty, and an
                    // empty one leaves four zero bytes. ip, subnet and gateway are tested with
                    // Length, so null throws into the catch as error 400, while dns also accepts
                    // null.
                    if (ip.Length > 0)
                    {
                        // IPAddress.Parse throws on malformed text, which is caught as error 400.
                        // GetAddressBytes yields the most significant byte first, and the reversal
                        // stores a.b.c.d as d c b a.
                        IPAddress address = IPAddress.Parse(ip);
                        byte[] ipBytes = address.GetAddressBytes();

                        Array.Reverse(ipBytes);
                        Array.Copy(ipBytes, 0, Query, 162, 4);
                    }

                    if (subnet.Length > 0)
                    {
                        IPAddress address = IPAddress.Parse(subnet);
                        byte[] ipBytes = address.GetAddressBytes();

                        Array.Reverse(ipBytes);
                        Array.Copy(ipBytes, 0, Query, 166, 4);
                    }

                    if (gateway.Length > 0)
                    {
                        IPAddress address = IPAddress.Parse(gateway);
                        byte[] ipBytes = address.GetAddressBytes();

                        Array.Reverse(ipBytes);
                        Array.Copy(ipBytes, 0, Query, 170, 4);
                    }

                    if (!string.IsNullOrEmpty(dns))
                    {
                        IPAddress address = IPAddress.Parse(dns);
                        byte[] ipBytes = address.GetAddressBytes();

                        Array.Reverse(ipBytes);
                        Array.Copy(ipBytes, 0, Query, 174, 4);
                    }
                }
                // config is written even when static addressing leaves it 0.
                Query[178] = config;

                baseElement.outcome = new Outcome();

                //Se serve apro la connessione
                if (OpenConn == true)
                {
                    baseElement.outcome = this.OpenConnection();
                    if (baseElement.outcome.result == Result.KO)
                    {
                        baseElement.outcome.result = Result.KO;
                        baseElement.outcome.error.errorID = 100;

                        baseElement.outcome.error = baseElement.outcome.error;
                        return baseElement;
                    }
                }

                int sizeStructQuery = 0;
                int sizeStructAnswer = 0;

                sizeStructQuery = Marshal.SizeOf(typeof(StructProgr_3.manage_wifi_query_t));
                sizeStructAnswer = Marshal.SizeOf(typeof(StructProgr_3.manage_wifi_answer_t));

                byte Risultato = this.mycomm.read_d_d_command(ref Query, sizeStructQuery, sizeStructAnswer, E_Function_Code.MANAGE_WIFI, 0, 0, 0, attempts.Value);

                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();

                byte[] tempbyte = new byte[4000];
                //Prelevo solo la risposta (senza comando e risultato)
                Array.Copy(Query, this.mycomm.COMMAND_SIZE, tempbyte, 0, sizeStructAnswer);

                int IndiceOut;

                // The result is the Int32 at reply byte 0 in host byte order, stored in element
                // only when Risultato is 0.
                IndiceOut = BitConverter.ToInt32(tempbyte, 0);

                if (Risultato == 0)
                {
                    baseElement.outcome.result = Result.OK;
                    baseElement.element = IndiceOut;
                }
                else
                {
                    baseElement.outcome.result = Result.KO;
                    baseElement.outcome.error = new Error();
                    baseElement.outcome.error.errorID = 300;
                    baseElement.outcome.error.errorDescription = "READING ERROR";

                    //Se serve chiudo la connessione
                    if (OpenConn == true)
                        this.CloseConnection();
                }
                return baseElement;
            }
            catch (Exception ex)
            {
                //Se serve chiudo la connessione
                if (OpenConn == true)
                    this.CloseConnection();
                baseElement.outcome.result = Result.KO;
                baseElement.outcome.error = new Error();
                baseElement.outcome.error.errorID = 400;
                baseElement.outcome.error.errorCode = ex.HResult.ToString();
                baseElement.outcome.error.errorDescription = ex.StackTrace;
                return baseElement;
            }
        }

        #endregion

        #region Unit Logger

        //Decodifica la stringa nella struct
        private void DecodificaElementoLogger(int NRiga, byte[,] MatLogger, byte[] FilterLogger, byte[] MaxEvValues, int SizeOfElement, ref t_logger Elementologger)
        {
            //Elemento di uscita
            t_logger_original Logger = new t_logger_original();

            // Decodes row NRiga of MatLogger into Elementologger. The row is marshalled into
            // t_logger_original, and interpretazione_logger fills vettore with out_logger_t items.
            // Those items are then serialized and Base64-encoded into retStringRec, which
            // RiempiRigaLoggerDaRetString parses back into the other fields.
            out_logger_t[] vettore = new out_logger_t[NRetStr_Logger];
            for (int j = 0; j < vettore.Length; j++)
            {
                vettore[j] = new out_logger_t();
                // indice and tipo start at 0xFF in every slot, so slots left untouched by
                // interpretazione_logger keep these values in the output.
                vettore[j].indice = 0xFF;
                vettore[j].tipo = 0xFF;
            }

            // Copies the first SizeOfElement bytes of the row. SizeOfElement must not exceed the
            // row length of MatLogger and must be at least the marshalled size of
            // t_logger_original.
            byte[] TempByBuf = new byte[SizeOfElement];
            for (int i = 0; i < SizeOfElement; i++)
            {
                TempByBuf[i] = MatLogger[NRiga, i];
            }

            Logger = ByteArrayToStructure<t_logger_original>(TempByBuf);

            // Rows whose event_number exceeds the firmware limit are skipped and leave
            // Elementologger unchanged. The limit is 10000 when PanelFW contains "3." or "4." and
            // 2841 otherwise.
            if (PanelFW.Contains("3.") || PanelFW.Contains("4.") )
            {               
                if (Logger.event_number > 10000) return;
            }
            else
            {
                if (Logger.event_number > 2841) return;
            }

            int SizeOfStruct = Marshal.SizeOf(typeof(t_filter_logger));
            // FilterLogger is cut into consecutive t_filter_logger records, where jj counts bytes
            // within the current record and kk indexes the record. A trailing partial record is
            // dropped: with a record size of 4 and 10 bytes, two records are built and the last 2
            // bytes ignored.
            t_filter_logger[] Filter = new t_filter_logger[FilterLogger.Length / SizeOfStruct];
            byte[] Temp = new byte[SizeOfStruct];
            int jj = 0;
            int kk = 0;
            for (int i = 0; i < FilterLogger.Length; i++)
            {
                if (jj <= SizeOfStruct - 1)
                {
                    Temp[jj] = FilterLogger[i];
                    if (jj == SizeOfStruct - 1)
                    {
                        jj = 0;
                        Filter[kk] = ByteArrayToStructure<t_filter_logger>(Temp);
                        kk = kk + 1;
                        // A new Temp array is allocated for each record before the next bytes are
                        // copied in.
                        Temp = new byte[SizeOfStruct];
                    }
                    else jj = jj + 1;
                }
            }

            // Each byte of MaxEvValues is widened to a ushort without changing its value.
            ushort[] Max_ev = new ushort[MaxEvValues.Length];
            for (int i = 0; i < MaxEvValues.Length; i++)
            {
                Max_ev[i] = MaxEvValues[i];
            }

            interpretazione_logger(Logger, 0x7fffffff, Filter, vettore, Max_ev);

            int SizeOfStructOutLoger = Marshal.SizeOf(typeof(out_logger_t));
            // RetrStr has NRetStr_Logger slots of NByteRetStr_Logger bytes, and item i is copied
            // at i × the marshalled size of out_logger_t. That size times the item count must fit
            // in RetrStr, or Array.Copy throws.
            byte[] RetrStr = new byte[NRetStr_Logger * NByteRetStr_Logger];
            byte[] TempRet = new byte[SizeOfStructOutLoger];

            for (int i = 0; i < vettore.Length; i++)
            {
                for (int j = 0; j < TempRet.Length; j++)
                {
                    TempRet[j] = 0xff;
                }

                TempRet = StructureToByteArray(vettore[i], SizeOfStructOutLoger);
                Array.Copy(TempRet, 0, RetrStr, (i * SizeOfStructOutLoger), SizeOfStructOutLoger);
            }


            // The Base64 string is both kept in retStringRec and used as the only input for
            // refilling Elementologger.
            Elementologger.retStringRec = Convert.ToBase64String(RetrStr, Base64FormattingOptions.None);

            //Riscontruisco i parametri
            RiempiRigaLoggerDaRetString(Elementologger.retStringRec, ref Elementologger);
        }

        //Trasforma un array di byte in una struttura
        internal T ByteArrayToStructure<T>(byte[] bytes) where T : struct
        {
            T stuff;
            // Pins the array so the garbage collector cannot move it while PtrToStructure reads
            // Marshal.SizeOf(T) bytes from its address, so the array must be at least that long.
            // The finally frees the handle even if marshalling throws.
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                stuff = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
            return stuff;
        }


        //Scrive una struttura L in un array di byte di lunghezza len
        internal byte[] StructureToByteArray(object obj, int lenght)
        {
            int len = lenght;

            byte[] arr = new byte[len];

            // The unmanaged block is exactly lenght bytes long, so lenght must be at least the
            // marshalled size of obj's type; the logger caller passes
            // Marshal.SizeOf(out_logger_t).
            IntPtr ptr = Marshal.AllocHGlobal(len);

            Marshal.StructureToPtr(obj, ptr, true);

            // Copies the marshalled bytes back into a managed array before the unmanaged block is
            // released.
            Marshal.Copy(ptr, arr, 0, len);

            Marshal.FreeHGlobal(ptr);

            return arr;

        }

        #endregion
    }
}
