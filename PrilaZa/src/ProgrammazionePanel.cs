/*
 * Talks to a remote control unit through App.talmenexManager: it checks whether a cloud unit is
 * unlocked, reads icon records and scenario icon ids, and verifies the installer PIN.
 * CheckPinInstallatore is the setup step. It maps model and terminal count to a numeric type,
 * opens a direct connection, and builds the address map and the _ram image for that type and
 * firmware. It then compares the stored installer PIN and closes the connection on every exit. The
 * private helpers walk the event table in _ram and number every event slot in order, to list which
 * events notify a given phone or drive a given output. They read _ram and the bounds and limits
 * imported statically from general, so that state must be built before they run.
 */
using Acr.UserDialogs;
using PrilaZa.Program;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static PrilaZa.Program.general;

namespace PrilaZa
{
    public partial class ProgrammazionePanel : BaseViewModel
    {
        private IRestService restService;

        /// <summary>
        /// Container accepted by CheckPinInstallatore once the direct connection has opened; kept
        /// for later calls on this panel.
        /// </summary>
        private ProgrammazioneContainer _programmazione;

        /// <summary>
        /// Error text that calls made during CheckPinInstallatore may leave behind. It is cleared
        /// at the start, used instead of the generic resource message when non-empty, and emptied
        /// again once reported.
        /// </summary>
        private string err_mess;

        #region "VARIABILI GESTIONE ICONE SMART HOME"

        private const byte BUS_API_XVI300_REQUEST_FILE_BY_EVENT = 0;

        private const byte BUS_API_XVI300_READ_FILE_BY_EVENT_512 = 1;

        private const byte BUS_API_XVI300_READ_FILE_BY_EVENT_1024 = 2;

        private const byte BUS_API_XVI300_READ_FILE = 3;

        #endregion "VARIABILI GESTIONE ICONE SMART HOME"

        #region "Revisioni FW"

        private const string REV_10 = "1.00";
        private const string REV_109 = "1.09";

        private const string REV_20 = "2.00";
        private const string REV_209 = "2.09";

        private const string REV_21 = "2.10";
        private const string REV_219 = "2.19";

        private const string REV_30 = "3.00";
        private const string REV_309 = "3.09";

        private const string REV_40 = "4.00";
        private const string REV_409 = "4.09";

        private const string REV_50 = "5.00";
        private const string REV_509 = "5.09";

        #endregion "Revisioni FW"

        /// <summary>
        /// Image of the unit's programming, rebuilt for the current model and firmware by
        /// CheckPinInstallatore; the event-index helpers read evento4, OutAddrOn, OutAddrOff and
        /// uscite_dimmer_eventi from it.
        /// </summary>
        public PrilaZa.Program.general.Tag_RAM_Globale _ram;

        /// <summary>
        /// Address map built for the same model and firmware; the single-icon path of LeggiIcone
        /// reads exf_prg_scenari from it, so that path needs CheckPinInstallatore to have run
        /// first.
        /// </summary>
        private PrilaZa.Program.Map mappaRam;

        /// <summary>
        /// LeggiIcone refuses to read when this holds 0xFF and otherwise passes it to every
        /// read_d_d call.
        /// </summary>
        private byte PortaSeriale;

        private byte _ShowPopup;

        private int fd;

        private string[] vettapp;

        private byte[] ipaddress;

        private int porta;

        private byte[] User;

        private byte[] Pass;

        private const int CMD_AREA_INSERIMENTI_ADDRESS = 8198;

        private const int CMD_AREA_RESETAREA_ADDRESS = 8200;

        private const int CMD_ZONA_INCESC_ADDRESS = 8201;
        private const int CMD_USCITA_ATTDIS_ADDRESS = 8199;

        // DAC DIMMING
        private const int CMD_DAC_DIMMING_ADDRESS = 1024;

        private const byte CMD_AREA_INSERIMENTI = 1;

        private const byte CMD_COMANDO_AREA_INSERIMENTOTOTALE = 1;

        private const byte CMD_COMANDO_AREA_INSERIMENTOPARZIALE = 2;

        private const byte CMD_COMANDO_AREA_INSERIMENTOISTANTANEO = 3;

        private const byte CMD_COMANDO_AREA_DISINSERIEMNTO = 4;

        private const byte CMD_COMANDO_AREA_RESET = 5;

        private const byte CMD_AREA_RESETAREA = 2;

        private const byte CMD_ZONA_INCESC = 3;

        private const byte CMD_COMANDO_ZONA_INCLUSIONE = 0x0;

        private const byte CMD_COMANDO_ZONA_ESCLUSIONE = 0x1;

        private const byte CMD_USCITA_ATTDIS = 4;

        private const byte CMD_COMANDO_USCITA_DISATTIVAZIONE = 0;

        private const byte CMD_COMANDO_USCITA_ATTIVAZIONE = 1;

        private const byte CMD_VIARADIO_ENROLL = 5;

        private const byte CMD_VIARADIO_DISENROLL = 6;

        private const byte CMD_VIARADIO_CHECK_ENROLLING = 7;

        private const byte CMD_VIARADIO_EXIT_ENROLL = 8;

        // DAC DIMMING
        private const byte CMD_DAC_DIMMING = 0x7F;

        private const int CMD_READ_ESITO_COM_PC = 8196;

        private const int MAX_PIN_LENGHT = 6;
        private const int COM_VIDEO_ADDR = 16399;

        private const int COM_VIDEO_ADDR_END = 16400;
        public const string Separatore1 = "###";

        // separatore per split altro
        public const string Separatore2 = "#@#";

        /// <summary>
        /// 33 * 32 = 1056 bytes.
        /// </summary>
        private const int BUFFER_CENTRALE = 33 * 32;
        private const int BUFFER_VIDEO = 512;

        // LBOUND e UBOUND INDIRIZZI DI MEMORIA
        private const int ADDRS_BUFFER_TESTATA = 2;

        private const int ADDRS_BUFFER_1 = 3;
        private const int ADDRS_BUFFER_2 = 4;

        // VARIABILI OFFSET - riportati sulla base del tipo di centrale
        private const int OFFSET_IBUS = 0;

        private const int OFFSET_HEAD = 8;

        public const byte EEPROM_NOPRG = 0xFD;

        public const byte EEPROM = 0xFF;

        public const byte EEFLASH = 0xFE;

        public const byte RAM = 0;

        public const byte PROXY = 1;

        public const byte TASTIERA = 2;

        public const byte EXPANDER = 3;

        public const byte SIRENA = 5;

        public const byte ISOLATORE = 6;

        public const byte NEXUS = 7;

        public const byte SENSVIDEO = 8;

        public const byte NEXUS_EEPROM = 107;

        public const byte POWER = 11;

        /// <summary>
        /// 32768 bytes; unlike the constants around it, this is a mutable instance field.
        /// </summary>
        private int MAX_SIZE_PKT_CLOUD = 32768;

        public ProgrammazionePanel(IRestService service)
        {
            restService = service;
        }

        /// <summary>
        /// Asks the cloud whether unit idCentraleCloud is unlocked and reports the answer in Data
        /// as "OK" or "KO". When the cloud is asked, Status and the other fields come from the
        /// PrimeCommand response; offline, a fresh RespBase is returned.
        /// </summary>
        public async Task<RespBase> VerificaBloccoCentrale(int idCentraleCloud)
        {
            bool isSbloccata = true;
            // With no internet access and Settings.IsInternetRequired off, the cloud check is
            // skipped and the unit counts as unlocked, so offline use is not blocked.
            if (!Settings.IsInternetRequired && Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return new RespBase() { Data="OK"};
            }
            
            // COM CLOUD PER VERIFICA SE CENTRALE CLOUD è SBLOCCATA
            byte[] par = new byte[1];
            // One zero-filled parameter byte goes out and one answer byte comes back; ANSW is
            // passed by ref so PrimeCommand can fill it.
            int numPar = 1;
            byte[] ANSW = new byte[numPar];

            var resp = await App.talmenexManager.PrimeCommand("_MyPers.prime_Url_Api_Cloud", 34, numPar, par, ref ANSW, idCentraleCloud.ToString(), Settings.ClientId, Settings.Token, null);
            // Only a successful call whose answer byte equals CLOUD_ANSW_UNLOGGED_CENTRALE marks
            // the unit as locked; any other answer byte leaves it unlocked.
            if (resp.Status == 0)
            {
                if (ANSW[0] == (int)ResponseStatus.CLOUD_ANSW_UNLOGGED_CENTRALE)
                {
                    isSbloccata = false;
                }
            }
            else
            {
                // A failed call is shown to the user as unit-not-found and is also reported as KO.
                MessaggioErrore("", (int)ResponseStatus.RESPONSE_PRIME_CENTRALE_NOT_FOUND, 0);
                isSbloccata = false;
            }

            if (isSbloccata)
            {
                resp.Data = "OK";
            }
            else
            {
                resp.Data = "KO";
            }

            return resp;
        }

        /// <summary>
        /// Reads icon records and scenario icon ids. quale 65535 reads all 80 icons and all 30
        /// scenario ids; any other value reads only icon quale and scenario quale. On any failed
        /// read Status stays -1, and whatever was already collected stays in the lists.
        /// </summary>
        public async Task<RespIcone> LeggiIcone(int quale, int idCentraleCloud)
        {
            int MAX_NUM_ICONE = 80;
            int MAX_NUM_DATI_ICONA = 42;
            int spring_exf_exe_icone = 335740928;
            // 80 icons × 42 bytes = 3360 bytes, read as one block.
            int tot_mem = MAX_NUM_DATI_ICONA * MAX_NUM_ICONE;

            byte MAX_NUM_MODI_INS = 30;
            byte MAX_NUM_DATI_MODI_INS = 18;
            int spring_exf_prg_scenari = 335975572;
            // 30 scenario records × 18 bytes = 540 bytes.
            int MAX_NUM_STRUCT_MODI_INS = MAX_NUM_MODI_INS * MAX_NUM_DATI_MODI_INS;

            // DICHIARO RISPOSTA DI RITORNO
            RespIcone respIco = new RespIcone();
            respIco.Status = -1;
            respIco.Icona = new List<byte[]>();
            // Idicona is cleared rather than reassigned, so a new RespIcone must already hold a
            // non-null list there.
            respIco.Idicona.Clear();

            byte[] v_iBuffer = null;
            byte chk = 0xff; // DICHIARAZIONE VARIABILE CHECKSUM, SE 0 tutto bene, altrimenti errore

            // Checked before any read, so the lists stay empty and Status stays -1.
            if (PortaSeriale == 0xFF)
            {
                return respIco;
            }

            // lettura totale
            if (quale == 65535)
            {
                //acquisisco le 80 icone + idicona modi inserimento
                byte[] tutte = new byte[tot_mem];

                // read_d_d fills the buffer. A return of 0 counts as success; any other value is
                // passed to MessaggioErrore and ends the method.
                chk = await read_d_d(tutte, tot_mem, spring_exf_exe_icone, tot_mem, 255, 0, PortaSeriale, idCentraleCloud);
                if (chk == 0)
                {
                    for (byte i = 0; i < MAX_NUM_ICONE; i++)
                    {
                        v_iBuffer = new byte[MAX_NUM_DATI_ICONA];
                        for (byte k = 0; k < MAX_NUM_DATI_ICONA; k++)
                        {
                            // Icon i occupies bytes i*42 to i*42+41 of the block; icon 2, for
                            // example, spans bytes 84 to 125.
                            v_iBuffer[k] = tutte[(i * (MAX_NUM_DATI_ICONA)) + k];
                        }
                        respIco.Icona.Add(v_iBuffer);
                    }
                }
                else
                {
                    MessaggioErrore("{0x0257}", chk, 0);
                    return respIco;
                }
                //scenari
                byte[] tutteModiIns = new byte[MAX_NUM_STRUCT_MODI_INS];
                chk = await read_d_d(tutteModiIns, MAX_NUM_STRUCT_MODI_INS, spring_exf_prg_scenari, MAX_NUM_STRUCT_MODI_INS, 255, 0, PortaSeriale, idCentraleCloud);
                if (chk == 0)
                {
                    for (byte i = 0; i < MAX_NUM_MODI_INS; i++)
                    {
                        // The id is the second-to-last byte of each 18-byte record: index 16 for
                        // scenario 0, 34 for scenario 1, and 538 for scenario 29.
                        respIco.Idicona.Add(tutteModiIns[((i + 1) * MAX_NUM_DATI_MODI_INS) - 2]);
                    }
                }
                else
                {
                    MessaggioErrore("{0x0127}", chk, 0);
                    return respIco;
                }
            }
            else
            {
                //acquisisco singola icona + idicona modi inserimento
                byte[] tutteModiIns = new byte[MAX_NUM_DATI_ICONA];
                // Icon quale starts 42*quale bytes past the icon base, so quale 3 starts 126 bytes
                // in; quale is not range-checked here.
                chk = await read_d_d(tutteModiIns, MAX_NUM_DATI_ICONA, spring_exf_exe_icone + (MAX_NUM_DATI_ICONA * quale), MAX_NUM_DATI_ICONA, 255, 0, PortaSeriale, idCentraleCloud);
                if (chk == 0)
                {
                    v_iBuffer = new byte[MAX_NUM_DATI_ICONA];
                    for (byte k = 0; k < MAX_NUM_DATI_ICONA; k++)
                    {
                        v_iBuffer[k] = tutteModiIns[k];
                    }
                    respIco.Icona.Add(v_iBuffer);
                }
                else
                {
                    MessaggioErrore("{0x0258}", chk, 0);
                    return respIco;
                }

                //acquisisco singola puntatore icona
                byte[] tutteIcone = new byte[MAX_NUM_DATI_MODI_INS];
                // The base comes from mappaRam.exf_prg_scenari and steps 18 bytes per scenario, so
                // quale 2 starts 36 bytes past it.
                chk = await read_d_d(tutteIcone, MAX_NUM_DATI_MODI_INS, (int)mappaRam.exf_prg_scenari + (MAX_NUM_DATI_MODI_INS * quale), MAX_NUM_DATI_MODI_INS, 255, 0, PortaSeriale, idCentraleCloud);
                if (chk == 0)
                {
                    // Byte 16 of the record, the same position the full read takes from each
                    // record.
                    respIco.Idicona.Add(tutteIcone[MAX_NUM_DATI_MODI_INS - 2]);
                }
                else
                {
                    MessaggioErrore("{0x0128}", chk, 0);
                    return respIco;
                }
            }
            // Status 0 means every read in the chosen path returned 0.
            respIco.Status = 0;
            return respIco;
        }

        // ******************************************************************************
        // Function   : CheckPinInstallatore
        // Parametri  : pinInserito
        // Note       : effettua il controllo del pin installatore dopo aver trasferito i dati di programmazione
        // ******************************************************************************
        public async Task<RespBase> CheckPinInstallatore(string pinInserito, ProgrammazioneContainer programmazione)
        {
            // Drops error text left by an earlier call, so only messages raised during this call
            // are reported.
            err_mess = string.Empty;

            RespBase res = new RespBase();
            res.Status = -1;
            try
            {
                // 255 means no supported model. It stays 255 for SmartLiving and for any terminal
                // count not listed under Prime or Sol.
                byte tipoCentrale = 255;
                string firmware = programmazione.VersioneFirmwareMajor;
                #region "Determinazione tipo centrale"

                // codice per riconoscere il tipo di centrale corretto per
                // i successivi accessi in EEPROM.
                switch (programmazione.TipoCentrale)
                {
                    case ModelloCentraleType.Prime:
                        switch (programmazione.NumeroTerminali)
                        {
                            case NumeroTerminaliCentraleType.Sessanta:
                                tipoCentrale = 0;
                                break;

                            case NumeroTerminaliCentraleType.CentoVenti:
                                tipoCentrale = 1;
                                break;

                            case NumeroTerminaliCentraleType.DuecentoQuaranta:
                                tipoCentrale = 2;
                                break;
                        }
                        break;

                    case ModelloCentraleType.Sol:
                        switch (programmazione.NumeroTerminali)
                        {
                            case NumeroTerminaliCentraleType.Trenta:
                                tipoCentrale = 3;
                                break;

                            case NumeroTerminaliCentraleType.Sessanta:
                                tipoCentrale = 4;
                                break;
                        }
                        break;

                    case ModelloCentraleType.SmartLiving:
                        break;
                }

                // Written back before the check, so a rejected model leaves 255 in
                // TipoCentraleSaverio.
                programmazione.TipoCentraleSaverio = tipoCentrale;

                // Returning here still runs the finally block, which calls DirectClose only if
                // programmazione.Handle is not blank.
                if (tipoCentrale == 255)
                {
                    res.Status = -1;
                    res.ErrMsg = Resx.AppResources.ProgErrModello_Text;
                    return res;
                }

                #endregion "Determinazione tipo centrale"
                // IdTerminaleCloud is read with .Value, so a null id throws
                // InvalidOperationException, and the catch block turns that into an error
                // response.
                var respOpen = await App.talmenexManager.DirectOpen(programmazione.IdTerminaleCloud.Value.ToString());
                if (respOpen.Status != 0)
                {
                    res.Status = -1;
                    // Reports err_mess when a call has set it, otherwise the generic read-failure
                    // text.
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = Resx.AppResources.ProgErrLetturaKO_Text;
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return res;
                }

                // From here on, the finally block closes this handle on every exit (success, wrong
                // PIN or exception) and then blanks it.
                programmazione.Handle = respOpen.Data;

                _programmazione = programmazione;

                // ================================================================================
                // inizializzazioni costanti e variabili per il tipo modello di centrale corrente.
                new PrilaZa.Program.general(tipoCentrale, firmware);

                // Map, Tag_RAM_Globale and Inizializza all take the same model code and firmware
                // string, so _ram and mappaRam describe the connected unit before the PIN is read.
                mappaRam = new PrilaZa.Program.Map(firmware, tipoCentrale);
                _ram = new PrilaZa.Program.general.Tag_RAM_Globale(tipoCentrale, firmware);
                // Inizializza receives _ram by ref, so it may fill or replace the instance just
                // built.
                general.Inizializza(ref _ram, tipoCentrale);

                // ================================================================================

                //gestione pin installatore
                string PinIns = await LeggiPinCodici(MAX_NUM_CODICI);
                // Whitespace around the stored PIN is dropped, but the PIN typed by the user is
                // compared as given, using exact, case-sensitive string equality.
                PinIns = PinIns.Trim();

                if (PinIns != pinInserito)
                {
                    res.Status = -1;
                    if (string.IsNullOrEmpty(err_mess))
                    {
                        res.ErrMsg = Resx.AppResources.ProgErrPINErrato_Text;
                    }
                    else
                    {
                        res.ErrMsg = err_mess;
                        err_mess = string.Empty;
                    }

                    return res;
                }
            }
            catch (Exception ex)
            {
                // The exception is sent to App Center Crashes, and its message is appended to any
                // pending err_mess.
                Crashes.TrackError(ex);
                if (string.IsNullOrEmpty(err_mess))
                {
                    res.ErrMsg = "Errore: " + ex.Message;
                }
                else
                {
                    res.ErrMsg = err_mess + Environment.NewLine + "Errore: " + ex.Message;
                    err_mess = string.Empty;
                }

                res.Status = -1;
                return res;
            }
            finally
            {
                // The guard keeps DirectClose from being called when the open failed or the method
                // returned before opening.
                if (programmazione != null && !string.IsNullOrWhiteSpace(programmazione.Handle))
                {
                    await App.talmenexManager.DirectClose(programmazione.Handle);
                    programmazione.Handle = string.Empty;
                }
            }
            // Reached only when the model was recognised, the connection opened and the PIN
            // matched.
            res.Status = 0;
            return res;
        }

        /// <summary>
        /// Returns the 1-based positions, in walk order over every event slot, of events whose on
        /// or off phone mask has bit IDTelefono set.
        /// </summary>
        private List<int> GetEventIndexesForPhone(byte IDTelefono)
        {
            int i = 0;
            int gruppo = 0;
            List<int> resp = new List<int>();

            bool contiene = false;
            // Each of the MAX_NUM_INT_EVENTI kinds yields either one slot or a range of slots.
            // gruppo counts every slot visited, matching or not, so positions stay tied to the
            // walk.
            for (int ie = 0; ie < MAX_NUM_INT_EVENTI; ie++)
            {
                i = (int)ie;

                short lI = 0;
                short uI = 0;
                short lgI = 0;
                short ugI = 0;

                // lI..uI bound the item index j for this kind, and lgI is added to j to reach the
                // item's record in evento4.
                DeterminaLUBound1_NoMSC((int)i, ref lI, ref uI);
                DeterminaLUBound_NoMSC((int)i, ref lgI, ref ugI);

                contiene = false;
                // Bounds of 0 and 0 mark a kind with a single record, read from evento4 at the
                // running counter gruppo.
                if (lI == 0 && uI == 0)
                {
                    if (IsBitSet16(_ram.evento4[gruppo].numtel_on.num, IDTelefono))
                    {
                        contiene = true;
                    }
                    if (IsBitSet16(_ram.evento4[gruppo].numtel_off.num, IDTelefono))
                    {
                        contiene = true;
                    }

                    // Incremented before being added, so the first slot is reported as position 1.
                    gruppo++;
                    if (contiene)
                    {
                        resp.Add(gruppo);
                    }
                }
                else
                {
                    for (var j = lI; j < uI; j++)
                    {
                        contiene = false;
                        // Items that fail isZona_dett are not checked but still advance gruppo.
                        if (isZona_dett(_ram, (int)i, (int)j))
                        {
                            if (IsBitSet16(_ram.evento4[j + lgI].numtel_on.num, IDTelefono))
                            {
                                contiene = true;
                            }

                            if (i == (int)IDX_ALLARME_ZONA ||
                                i == (int)IDX_ESCLUSIONE_ZONA)
                            {
                                // For zone alarm and zone exclusion, a double item has a second
                                // record MAX_NUM_ZONE places further on, and the phone bits in
                                // that record count too.
                                if (isDouble(_ram, j) && IsBitSet16(_ram.evento4[j + lgI + MAX_NUM_ZONE].numtel_on.num, IDTelefono))
                                {
                                    contiene = true;
                                }
                            }

                            if (IsBitSet16(_ram.evento4[j + lgI].numtel_off.num, IDTelefono))
                            {
                                contiene = true;
                            }

                            if (i == (int)IDX_ALLARME_ZONA ||
                                i == (int)IDX_ESCLUSIONE_ZONA)
                            {
                                if (isDouble(_ram, j) && IsBitSet16(_ram.evento4[j + lgI + MAX_NUM_ZONE].numtel_off.num, IDTelefono))
                                {
                                    contiene = true;
                                }
                            }
                        }

                        // Example: if the first kind has a single record and the second spans j 0
                        // to 2, those slots get positions 1, 2, 3 and 4.
                        gruppo++;
                        if (contiene)
                        {
                            resp.Add(gruppo);
                        }
                    }
                }
            }
            return resp;
        }

        /// <summary>
        /// Walks the same event slots and returns two lists of 1-based positions. gruppo holds the
        /// slots judged to exist; addr holds those among them that drive output IDUscita in any
        /// way. addr is always a subset of gruppo, because the output checks run only for kept
        /// slots.
        /// </summary>
        private (List<int> gruppo, List<int> addr) GetEventIndexesForOutput(int IDUscita)
        {
            int i;
            int gruppo = 0;

            List<int> resp = new List<int>();

            List<int> addrResp = new List<int>();

            // IDUscita is turned into the stored form. 0 becomes 1 and 7 becomes 8, while -k
            // becomes MAX_NUM_ZONE + k, so -2 maps to MAX_NUM_ZONE + 2.
            if (IDUscita < 0)
            {
                IDUscita = MAX_NUM_ZONE + (IDUscita * -1);
            }
            else
            {
                IDUscita = IDUscita + 1;
            }

            bool contiene = false;
            bool contiene2 = false;

            for (int ie = 0; ie < MAX_NUM_INT_EVENTI; ie++)
            {
                i = ie;

                short lI = 0;
                short uI = 0;
                short lgI = 0;
                short ugI = 0;

                // Unlike GetEventIndexesForPhone, the bounds here come from DeterminaLUBound and
                // DeterminaLUBound1.
                DeterminaLUBound((int)i, ref lgI, ref ugI);
                DeterminaLUBound1((int)i, ref lI, ref uI);

                #region "Eventi complessivi"

                // A single-record kind is always kept in gruppo; its outputs are checked only when
                // the counter lies outside EVE_ZONA_F1..EVE_EXTRA.
                if (lI == 0 && uI == 0)
                {
                    contiene = true;
                    contiene2 = false;
                    if (!(gruppo >= (int)event_type.EVE_ZONA_F1 && gruppo <= (int)event_type.EVE_EXTRA))
                    {
                        // Convert.ToByte throws OverflowException if the mapped IDUscita is above
                        // 255.
                        if (Convert.ToByte(IDUscita) == _ram.evento4[gruppo].uscita_on)
                        {
                            contiene2 = true;
                        }

                        // The checks in order: the direct on output, the extra outputs in the on
                        // mask, dimmer outputs and the macro parameter, then the direct off
                        // output, the extra outputs in the off mask and the restore dimmer
                        // outputs. Any one match is enough.
                        if (isAltraUscitaAttivazione(_ram.OutAddrOn, _ram.evento4[gruppo].output_added_on, Convert.ToByte(IDUscita)))
                        {
                            contiene2 = true;
                        }

                        if (isUscitaDimmingAttivazione(_ram.uscite_dimmer_eventi, _ram.evento4[gruppo].uscita_on_dimmer, Convert.ToByte(IDUscita)))
                        {
                            contiene2 = true;
                        }

                        if (isUscitaMacro(_ram.evento4[gruppo].macro_param, _ram.evento4[gruppo].macro_type, Convert.ToByte(IDUscita)))
                        {
                            contiene2 = true;
                        }

                        if (Convert.ToByte(IDUscita) == _ram.evento4[gruppo].uscita_off)
                        {
                            contiene2 = true;
                        }

                        if (isAltraUscitaRipristino(_ram.OutAddrOff, _ram.evento4[gruppo].output_added_off, Convert.ToByte(IDUscita)))
                        {
                            contiene2 = true;
                        }

                        if (isUscitaDimmingRipristino(_ram.uscite_dimmer_eventi, _ram.evento4[gruppo].uscita_off_dimmer, Convert.ToByte(IDUscita)))
                        {
                            contiene2 = true;
                        }
                    }

                    // Incremented before adding, as in the phone walk, so positions start at 1.
                    gruppo++;
                    if (contiene)
                    {
                        resp.Add(gruppo);
                    }

                    if (contiene2)
                    {
                        addrResp.Add(gruppo);
                    }
                }

                #endregion "Eventi complessivi"
                else
                {
                    for (var j = lI; j < uI; j++)
                    {
                        contiene = true;
                        contiene2 = false;

                        // Per-kind filters: zone kinds keep j only when isZona agrees; the other
                        // listed kinds keep j while it is below the count for that item type;
                        // kinds not listed keep every j.
                        if (i == (int)IDX_ALLARME_ZONA ||
                            i == (int)IDX_SABOTAGGIO_TERMINALE ||
                            i == (int)IDX_ESCLUSIONE_ZONA ||
                            i == (int)IDX_TEMPOREALE_ZONE)
                        {
                            if (isZona(_ram, j))
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_ALLARME_PARTIZIONE_INS_TOTALE ||
                                i == (int)IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE ||
                                i == (int)IDX_SABOTAGGIO_PARTIZIONE ||
                                i == (int)IDX_PARTIZIONE_NON_PRONTA_INS ||
                                i == (int)IDX_RICHIESTA_INS_PARTIZIONE ||
                                i == (int)IDX_RICHIESTA_INS_PARTIZIONE_STAY ||
                                i == (int)IDX_INSERIMENTO_EFF_PART ||
                                i == (int)IDX_INSERIMENTO_EFF_PART_STAY ||
                                i == (int)IDX_DISARM_AREA ||
                                i == (int)IDX_RESET_PARTIZIONE ||
                                i == (int)IDX_TEMPO_DI_USCITA_PARTIZIONE ||
                                i == (int)IDX_TEMPO_DI_INGRESSO_PARTIZIONE ||
                                i == (int)IDX_TEMPO_DI_PREAVVISO_PARTIZIONE ||
                                i == (int)IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE ||
                                i == (int)IDX_CAMPANELLO_PARTIZIONE ||
                                i == (int)IDX_FORZINS_PARTIZIONE ||
                                i == (int)IDX_MANCATO_INS_AREA ||
                                i == (int)IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE ||
                                i == (int)IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE)
                        {
                            if (j < MAX_NUM_PARTIZIONI)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_RICONOSCIMENTO_CODICE_UTENTE)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_CODICI)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_RICONOSCIMENTO_CHIAVE_VALIDA)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_CHIAVI)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA ||
                                i == (int)IDX_TERMOSTATO_TASTIERA)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_TASTIERE)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_PROXI)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_TELEFONATA_FALLITA)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_TELEFONO)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_TIMER)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_TIMERS)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_SCENARIO)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_MODI_INS)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_PROGRAMMABILE)
                        {
                            if (j < PrilaZa.Program.general.MAX_NUM_PROGRAMMABILE)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_SUPERTASTO)
                        {
                            // Fixed limits of 3, 15 and 4 apply to these three kinds instead of
                            // named counts.
                            if (j < 3)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_PANICO)
                        {
                            if (j < 15)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }
                        else if (i == (int)IDX_TEST_PERIODICI)
                        {
                            if (j < 4)
                            {
                                contiene = true;
                            }
                            else
                            {
                                contiene = false;
                            }
                        }

                        if (contiene)
                        {
                            // Kept items must also pass EsisteEvento, which is given j + lI.
                            contiene = PrilaZa.Program.general.EsisteEvento(j + lI);
                        }

                        if (contiene)
                        {
                            if (Convert.ToByte(IDUscita) == _ram.evento4[j + lgI].uscita_on)
                            {
                                contiene2 = true;
                            }

                            if (isAltraUscitaAttivazione(_ram.OutAddrOn, _ram.evento4[j + lgI].output_added_on, Convert.ToByte(IDUscita)))
                            {
                                contiene2 = true;
                            }

                            if (isUscitaDimmingAttivazione(_ram.uscite_dimmer_eventi, _ram.evento4[j + lgI].uscita_on_dimmer, Convert.ToByte(IDUscita)))
                            {
                                contiene2 = true;
                            }

                            if (isUscitaMacro(_ram.evento4[j + lgI].macro_param, _ram.evento4[j + lgI].macro_type, Convert.ToByte(IDUscita)))
                            {
                                contiene2 = true;
                            }

                            // For zone alarm, zone exclusion and real-time zone kinds, a double
                            // item's second record at +MAX_NUM_ZONE is checked for on outputs as
                            // well.
                            if ((i == (int)IDX_ALLARME_ZONA ||
                                i == (int)IDX_ESCLUSIONE_ZONA ||
                                i == (int)IDX_TEMPOREALE_ZONE) && isDouble(_ram, j))
                            {
                                if (Convert.ToByte(IDUscita) == _ram.evento4[j + lgI + MAX_NUM_ZONE].uscita_on)
                                {
                                    contiene2 = true;
                                }

                                if (isAltraUscitaAttivazione(_ram.OutAddrOn, _ram.evento4[j + lgI + MAX_NUM_ZONE].output_added_on, Convert.ToByte(IDUscita)))
                                {
                                    contiene2 = true;
                                }

                                if (isUscitaDimmingAttivazione(_ram.uscite_dimmer_eventi, _ram.evento4[j + lgI + MAX_NUM_ZONE].uscita_on_dimmer, Convert.ToByte(IDUscita)))
                                {
                                    contiene2 = true;
                                }

                                if (isUscitaMacro(_ram.evento4[j + lgI + MAX_NUM_ZONE].macro_param, _ram.evento4[j + lgI + MAX_NUM_ZONE].macro_type, Convert.ToByte(IDUscita)))
                                {
                                    contiene2 = true;
                                }
                            }

                            if (Convert.ToByte(IDUscita) == _ram.evento4[j + lgI].uscita_off)
                            {
                                contiene2 = true;
                            }

                            if (isAltraUscitaRipristino(_ram.OutAddrOff, _ram.evento4[j + lgI].output_added_off, Convert.ToByte(IDUscita)))
                            {
                                contiene2 = true;
                            }

                            if (isUscitaDimmingRipristino(_ram.uscite_dimmer_eventi, _ram.evento4[j + lgI].uscita_off_dimmer, Convert.ToByte(IDUscita)))
                            {
                                contiene2 = true;
                            }

                            // The same second-record check for double items, here for off outputs.
                            if ((i == (int)IDX_ALLARME_ZONA ||
                                i == (int)IDX_ESCLUSIONE_ZONA ||
                                i == (int)IDX_TEMPOREALE_ZONE) && isDouble(_ram, j))
                            {
                                if (Convert.ToByte(IDUscita) == _ram.evento4[j + lgI + MAX_NUM_ZONE].uscita_off)
                                {
                                    contiene2 = true;
                                }

                                if (isAltraUscitaRipristino(_ram.OutAddrOff, _ram.evento4[j + lgI + MAX_NUM_ZONE].output_added_off, Convert.ToByte(IDUscita)))
                                {
                                    contiene2 = true;
                                }

                                if (isUscitaDimmingRipristino(_ram.uscite_dimmer_eventi, _ram.evento4[j + lgI + MAX_NUM_ZONE].uscita_off_dimmer, Convert.ToByte(IDUscita)))
                                {
                                    contiene2 = true;
                                }
                            }
                        }

                        // Counted even when the slot was filtered out, keeping positions in step
                        // with the walk.
                        gruppo++;

                        if (contiene)
                        {
                            resp.Add(gruppo);
                        }

                        if (contiene2)
                        {
                            addrResp.Add(gruppo);
                        }
                    }
                }
            }
            return (resp, addrResp);
        }

        /// <summary>
        /// Bit i of the 16-bit mask selects slot i of OutAddrOn, and the output matches if any
        /// selected slot holds IDUscita; mask 0x0005, for example, checks slots 0 and 2. Because
        /// &amp;&amp; stops at a clear bit, only slots with their bit set are read.
        /// </summary>
        private bool isAltraUscitaAttivazione(byte[] OutAddrOn, ushort output_added_on, byte IDUscita)
        {
            for (byte i = 0; i < 16; i++)
            {
                if (IsBitSet16(output_added_on, i) && OutAddrOn[i] == IDUscita)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// UscitaOnDimmer 0 means no dimmer entry; otherwise it is a 1-based index into the dimmer
        /// table. IDUscita arrives in the caller's shifted form and is lowered by one before being
        /// compared with each out_dimm_evt uscita, so mapped 5 is looked for as 4 in entry
        /// UscitaOnDimmer - 1.
        /// </summary>
        private bool isUscitaDimmingAttivazione(PrilaZa.Program.general.t_prg_out_dimmer[] OutAddrOn, ushort UscitaOnDimmer, int IDUscita)
        {
            if (UscitaOnDimmer > 0)
            {
                IDUscita -= 1;
                for (byte i = 0; i < OutAddrOn[UscitaOnDimmer - 1].out_dimm_evt.Length; i++)
                {
                    if (OutAddrOn[UscitaOnDimmer - 1].out_dimm_evt[i].uscita == IDUscita)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only macro types 2, 3, 4, 5, 12 and 13 carry an output in MacroParam, which is compared
        /// against IDUscita - 1; no other type ever matches.
        /// </summary>
        private bool isUscitaMacro(byte MacroParam, byte MacroType, int IDUscita)
        {
            switch (MacroType)
            {
                case 4:
                case 5:
                case 2:
                case 3:
                case 12:
                case 13:
                    IDUscita = IDUscita - 1;
                    if (MacroParam == IDUscita)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Restore counterpart of isAltraUscitaAttivazione, using an 8-bit mask over OutAddrOff
        /// slots 0 to 7.
        /// </summary>
        private bool isAltraUscitaRipristino(byte[] OutAddrOff, byte output_added_off, byte IDUscita)
        {
            for (byte i = 0; i < 8; i++)
            {
                if (IsBitSet(output_added_off, i) && OutAddrOff[i] == IDUscita)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Works as isUscitaDimmingAttivazione, except that mapped ids MAX_NUM_ZONE + 1 to + 3,
        /// which come from caller ids -1 to -3, are lowered by MAX_NUM_ZONE + 1 to give 0, 1 and 2.
        /// Any other id is lowered by one.
        /// </summary>
        private bool isUscitaDimmingRipristino(PrilaZa.Program.general.t_prg_out_dimmer[] OutAddrOff, ushort UscitaOffDimmer, int IDUscita)
        {
            if (UscitaOffDimmer > 0)
            {
                if (IDUscita == (MAX_NUM_ZONE + 1) || IDUscita == (MAX_NUM_ZONE + 2) || IDUscita == (MAX_NUM_ZONE + 3))
                {
                    IDUscita -= MAX_NUM_ZONE + 1;
                }
                else
                {
                    IDUscita -= 1;
                }

                for (byte i = 0; i < OutAddrOff[UscitaOffDimmer - 1].out_dimm_evt.Length; i++)
                {
                    if (OutAddrOff[UscitaOffDimmer - 1].out_dimm_evt[i].uscita == IDUscita)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
