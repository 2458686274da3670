/*
 * Builds the default in-memory image of a panel's whole configuration, covering panel-wide
 * settings, IP and SmartLan services, devices, areas, timers, phone numbers, codes, keys, zones,
 * events, keypads, radio receivers, SmartLink tables, descriptions and voice messages. The
 * constructor first hands the panel type and firmware to InizializzaVariabili, then creates every
 * object and array below in a fixed order. Arrays get their fixed maximum sizes, and most have
 * each element constructed, so later code can write nested fields without allocating them first.
 * The last step reads the voice-message buffer, so that buffer must be allocated before the final
 * loop runs.
 */
using System;

namespace PrilaZa.Program
{

    public partial class general
    {
        public partial class Tag_RAM_Globale
        {
			/// <summary>
			/// Panel type and firmware are used only to forward them to InizializzaVariabili.
			/// Everything else below is a fixed default that does not depend on them.
			/// </summary>
			public Tag_RAM_Globale(byte TipoCentrale, string Firmware)
            {
                WriteOnPanel = false;
                // This runs before Centrale, Modem, SmartLan and the arrays are created. Any value
                // it puts in a field that this constructor assigns afterwards is replaced by the
                // default below.
                InizializzaVariabili(TipoCentrale, Firmware);
                //variabili generali
                Centrale = new T_Centrale();

                //inizializzazione vettori
                Centrale.options = new T_eep_option[SIZE_DATAMESS];
                // Centrale starts with zero options and zero delays. Nonzero panel-wide defaults
                // begin with the bus baud-rate setting.
                Centrale.Opzioni = 0;
                Centrale.ritardo_rete_OFF = 0;
                Centrale.ritardo_batt_bassa = 0;
				Centrale.ritardo_tel_OFF = 0;
				Centrale.ibus_baudrate = 1;// 115200 valore di default
                Centrale.DataOra = DateTime.Now;
                Centrale.DataOraEP = DateTime.Now;

                Centrale.DataOraEP_4 = new T_EventiPeriodici[4];
                Centrale.DataOraEP_4[0].DataOraEP_4 = DateTime.Now;
                Centrale.DataOraEP_4[0].ev_per_continuo = 0;
                Centrale.DataOraEP_4[0].ev_per_in_min = 0;
                Centrale.DataOraEP_4[1].DataOraEP_4 = DateTime.Now;
                Centrale.DataOraEP_4[1].ev_per_continuo = 0;
                Centrale.DataOraEP_4[1].ev_per_in_min = 0;
                Centrale.DataOraEP_4[2].DataOraEP_4 = DateTime.Now;
                Centrale.DataOraEP_4[2].ev_per_continuo = 0;
                Centrale.DataOraEP_4[2].ev_per_in_min = 0;
                Centrale.DataOraEP_4[3].DataOraEP_4 = DateTime.Now;
                Centrale.DataOraEP_4[3].ev_per_continuo = 0;
                Centrale.DataOraEP_4[3].ev_per_in_min = 0;

                Centrale.TestConnessioneIP = new T_TestConnessioneIP();
                Centrale.ConnessioneIP = new T_net_address_t();
                // DHCP is on by default, yet a full static address set is still filled in. That
                // way the values are ready if DHCP is later switched off.
                Centrale.ConnessioneIP.dhcp = 1;
                Centrale.ConnessioneIP.com_port = 6004;
                Centrale.ConnessioneIP.ssl_port = 443;
                Centrale.ConnessioneIP.web_port = 80;
                // Each address is packed into one uint with the first dotted octet in the top
                // byte. For example, 192<<24 | 168<<16 | 1<<8 | 98 gives 0xC0A80162, which reads
                // as 192.168.1.98.
                Centrale.ConnessioneIP.IPAddress = 192u << 24 | 168u << 16 | 1u << 8 | 98u;
                Centrale.ConnessioneIP.Subnet_mask = 255u << 24 | 255u << 16 | 255u << 8 | 0u;
                Centrale.ConnessioneIP.gateway = 192u << 24 | 168u << 16 | 1u << 8 | 1u;
                Centrale.ConnessioneIP.dns = 192u << 24 | 168u << 16 | 1u << 8 | 1u;
                Centrale.ConnessioneIP.Password = "pass";

                // Each network-service sub-object is created empty, so callers can set ddns, ntp,
                // upnp, cloud or modbus fields without checking for null.
                Centrale.ServiziIP = new T_net_services_t();
                Centrale.ServiziIP.ddns = new net_service_ddns_t();

                Centrale.ServiziIP.ntp = new net_service_ntp_t();

                Centrale.ServiziIP.upnp = new net_service_upnp_t();

                Centrale.ServiziIP.cloud = new net_service_cloud_t();

                Centrale.ServiziIP.modbus = new net_service_modbus_t();

                Centrale.t_ev_periodico = 0;
                // These are the periodic-event periods, kept by index in parallel with DataOraEP_4
                // above. All four start at zero.
                Centrale.t_ev_periodico_4 = new ushort[4];
                Centrale.t_ev_periodico_4[0] = 0;
                Centrale.t_ev_periodico_4[1] = 0;
                Centrale.t_ev_periodico_4[2] = 0;
                Centrale.t_ev_periodico_4[3] = 0;
                Centrale.t_superv_viaradio = 12;
                Centrale.t_mess_locale = 1;
                Centrale.TelSquilli = 1;
                Centrale.TelRipetizione = 1;
                Centrale.TelTentativi = 1;
                Centrale.VolumeTelefono = SIZE_DATAMESS;
                Centrale.VolumeINTelefono = 25;
                Centrale.SensSquilli = 50;
                Centrale.CodiceInstallatore = "9999";
                Centrale.Wirelessmsg = false;
                Centrale.Descrizione = "";
                Centrale.ModalitaCloud = 0;
                Centrale.OpzioniCloud = 1;

                // Modem defaults are plain literals. The strings start empty rather than null, so
                // they can be read straight away.
                Modem = new T_Modem();
                Modem.NTel = "";
                Modem.n_squilli = 2;
                Modem.Opzioni = 5122;
                Modem.Richiamata = 0;
                Modem.SerialPort = "";
                Modem.PktLen = 64;
                Modem.SensSquillo = 50;
                Modem.Revision = "";
                Modem.Tentativi = 5;
                Modem.TipoModem = 0;
                SmartLan = new T_SmartLan();
                SmartLan.AddressBook = new T_AddressBook[20];
                SmartLan.EMailA = new T_SmartLan_Email[MAX_NUM_EVENTI];
                SmartLan.EMailR = new T_SmartLan_Email[MAX_NUM_EVENTI];
                SmartLan.Mac = "";
                SmartLan.BootProto = "";
                SmartLan.Protocollo = 0;
                SmartLan.Media = "";
                SmartLan.IP = "";
                SmartLan.Netmask = "";
                SmartLan.Broadcast = "";
                SmartLan.Gateway = "";
                SmartLan.DNS = "";
                SmartLan.Server = "";
                SmartLan.From = "";
                SmartLan.Port = 5004;
                SmartLan.NomeUtente = "";
                SmartLan.Password = "";
                SmartLan.ObjectEmailMessage = "";
                //Inizializzo la struttura del DynDNS
                SmartLan.DynDNSType = 0;
                SmartLan.DynDNSDomainName = "";
                SmartLan.DynDNSUsername = "";
                SmartLan.DynDNSPassword = "";
                SmartLan.DynDNSRefresh = "";

                // SmartLan keeps its ports and timeouts as text. This is separate from the numeric
                // ports in Centrale.ConnessioneIP, so both sets hold a default of 80 and 443.
                SmartLan.WebServerPort = "80";
                SmartLan.SSLPort = "443";
                SmartLan.Timeout = "10";
                SmartLan.MailSTARTTLS = "off";
                SmartLan.bSchedaLetta = false;
                //inizializzo interfaccia radio. in questo modo se non arrivano risposte dalla centrale non utilizza al suo posto quella di default (la prima interfaccia)
                Radiointerface = 0xff;
                SmartLan.MailServerAddress = "";
                SmartLan.MailServerNomeUtente = "";
                SmartLan.MailServerPassword = "";
                SmartLan.MailServerPort = "25";
                SmartLan.MailSender = "";
                SmartLan.MailChkAuth = "off";
                SmartLan.MailTLSSSL = "off";
                SmartLan.MailTimeout = "60";
                for (Int16 indx = 0; indx < 20; indx++)
                {
                    SmartLan.AddressBook[indx].ID = (Int16)(indx + 1);
                    SmartLan.AddressBook[indx].EMail = "";
                    SmartLan.AddressBook[indx].Nome = "";
                }
                SmartLan.ServerNTP = "";
                SmartLan.TimeNTP = "";
                SmartLan.AbilitazioneUPNP = false;
                SmartLan.EnabledModbus = false;
                SmartLan.PortModbus = 502;
                SmartLan.CodeModbus = 0;
                //konnex
                SmartLan.KNX=new T_KONNEX();
                SmartLan.KNX.Enabled = false;
                SmartLan.KNX.gw_ip = "1.1.1.1";
                SmartLan.KNX.gw_port = 3671;
                SmartLan.KNX.gw_knx = "0.0.0";
                SmartLan.KNX.code = 0;
                SmartLan.KNX.polling = 1000;
                SmartLan.KNX.hb = 30000;


                //devices presenti
                DevPresenti = new t_dev_presenti();
                DevScomparsi = new t_dev_presenti();
                DevSabotati = new t_dev_presenti();
                DevClonati = new t_dev_presenti();
                DevAttivati = new t_dev_presenti();

                WifiSettings = new t_prg_wifi();

                // Each area is constructed and starts outside the wizard. The loop counter is a
                // byte, so MAX_NUM_PARTIZIONI must stay at 255 or less, or the loop never ends;
                // the same holds for every byte-counted loop below.
                Aree = new T_prg_aree[MAX_NUM_PARTIZIONI];
                for (byte indx = 0; indx < MAX_NUM_PARTIZIONI; indx++)
                {
                    Aree[indx] = new T_prg_aree();
                    Aree[indx].inWizard = false;
                }

                // Each timer gets its own exception list and one time range per weekday, all
                // constructed. Its area mask starts at zero.
                Timers = new t_prg_timers[MAX_NUM_TIMERS];

                for (byte indx = 0; indx < MAX_NUM_TIMERS; indx++)
                {
                    Timers[indx] = new t_prg_timers();
                    Timers[indx].exceptions = new t_exception[MAX_NUM_EXCEPTIONS];
                    Timers[indx].week_days = new t_timerange[MAX_NUM_DAYSOFWEEK];
                    for (byte indy = 0; indy < MAX_NUM_EXCEPTIONS; indy++)
                    {
                        Timers[indx].exceptions[indy] = new t_exception();
                    }
                    for (byte indy = 0; indy < MAX_NUM_DAYSOFWEEK; indy++)
                    {
                        Timers[indx].week_days[indy] = new t_timerange();
                    }

                    Timers[indx].Aree = 0;
                }

                // The phone-number table and portaNexus both have MAX_NUM_TELEFONO entries. The
                // four SIA IP URL strings start empty, not null.
                NumeriTel = new t_numtel[MAX_NUM_TELEFONO];
			portaNexus = new t_p2sianumtel[MAX_NUM_TELEFONO];
			sia_ip_url = new string[4];
                for (byte ind = 0; ind < sia_ip_url.Length; ind++)
                {
                    sia_ip_url[ind] = "";
                }
                for (byte indx = 0; indx < MAX_NUM_TELEFONO; indx++)
                {
                    NumeriTel[indx] = new t_numtel();
                }

                // Each icon gets its own data buffer of MAX_NUM_DATI_ICONA bytes, written through
                // the element's DatiIco field.
                Icona = new t_icona[MAX_NUM_ICONE];
                for (byte indx = 0; indx < MAX_NUM_ICONE; indx++)
                {
                    Icona[indx] = new t_icona();
                    Icona[indx].DatiIco.dati = new byte[MAX_NUM_DATI_ICONA];
                }

                ModoIns = new t_prg_mod_ins[MAX_NUM_MODI_INS];
                for (byte x = 0; x < MAX_NUM_MODI_INS; x++)
                {
                    ModoIns[x] = new t_prg_mod_ins();
                    // Each arming mode stores its area settings in (MAX_NUM_PARTIZIONI / 2) + 1
                    // bytes, which is room for two areas per byte plus one. For example, 16 areas
                    // give 9 bytes.
                    ModoIns[x].modo = new byte[(MAX_NUM_PARTIZIONI / 2) + 1];
                }

                Macro = new t_macro[MAX_NUM_MACRO];

                for (byte indx = 0; indx < MAX_NUM_MACRO; indx++)
                {
                    Macro[indx] = new t_macro();
                }
                // Each key gets its options object and four separate macro codes, so none of the
                // four macros share an instance.
                Chiavi = new t_prg_chiavi[MAX_NUM_CHIAVI];

                for (byte indx = 0; indx < MAX_NUM_CHIAVI; indx++)
                {
                    Chiavi[indx] = new t_prg_chiavi();
                    Chiavi[indx].opzioni = new t_opzioni_chiavi();
                    Chiavi[indx].macro_chiave = new t_macro_code();
                    Chiavi[indx].macro_chiave1 = new t_macro_code();
                    Chiavi[indx].macro_chiave2 = new t_macro_code();
                    Chiavi[indx].macro_chiave3 = new t_macro_code();

                }

                // Each user code gets its function-key, generic-key and output-enable arrays at
                // fixed sizes. The elements inside those arrays are left at their defaults.
                Codici = new t_prg_codici[MAX_NUM_CODICI];
                for (byte indx = 0; indx < MAX_NUM_CODICI; indx++)
                {
                    Codici[indx] = new t_prg_codici();
                    Codici[indx].tasti_funzione = new t_macro_code[MAX_TASTI_FUNZIONE];
                    Codici[indx].tasti_generici = new t_macro_code[MAX_TASTI_GENERICI];
                    Codici[indx].out_enable = new byte[MAX_NUM_MASK_USCITE];
                }
                // Each generic logical terminal gets its own options object, so writes to
                // generic_opt never hit null.
                prg_generic_term = new t_prg_generic_term[MAX_NUM_TERMINALI_LOGICI];
                for (int indx = 0; indx < MAX_NUM_TERMINALI_LOGICI; indx++)
                {
                    prg_generic_term[indx] = new t_prg_generic_term();
                    prg_generic_term[indx].generic_opt = new t_prg_generic_term_opt();
                }
                // Each terminal gets a threshold array of MAX_NUM_SOGLIE bytes and starts outside
                // the wizard.
                Terminali = new t_prg_terminals[MAX_NUM_TERMINALI];
                for (int indx = 0; indx < MAX_NUM_TERMINALI; indx++)
                {
                    Terminali[indx] = new t_prg_terminals();
                    Terminali[indx].soglie = new byte[MAX_NUM_SOGLIE];
                    Terminali[indx].inWizard = false;
                }

                // The output array is allocated at MAX_NUM_USCITE_FISSE, with its elements left at
                // their defaults.
                Uscite = new t_prg_uscite[MAX_NUM_USCITE_FISSE];

                VettoreOpzioniEspansioni = new byte[MAX_NUM_EXPANDER];
                VettoreIsteresi = new byte[MAX_NUM_TASTIERE];

                // The first half of this array covers the physical terminals and the second half
                // holds a second set of the same count.
                VettoreContactIDTerminaliFisici = new UInt16[2 * MAX_NUM_TERMINALI_FISICI];

                VettoreAltreOpzioniUscite = new byte[MAX_NUM_TERMINALI_LOGICI + MAX_NUM_USCITE_FISSE];

                // Indexes below MAX_NUM_TERMINALI_FISICI get IDs 1 to N, and indexes in the second
                // half get IDs from 501 upward. With N = 64, for example, index 0 maps to 1, index
                // 63 to 64, index 64 to 501 and index 127 to 564.
                for (int indx = 0; indx < VettoreContactIDTerminaliFisici.Length; indx++)
                {
                    if (indx < MAX_NUM_TERMINALI_FISICI)
                    {
                        VettoreContactIDTerminaliFisici[indx] = Convert.ToUInt16(indx + 1);
                    }
                    else
                    {
                        VettoreContactIDTerminaliFisici[indx] = Convert.ToUInt16(500 + (indx - MAX_NUM_TERMINALI_FISICI) + 1);
                    }
                }

                VettoreIconeUscite = new byte[MAX_NUM_TERMINALI_LOGICI + MAX_NUM_USCITE_FISSE];

                // Every output slot, logical or fixed, starts with icon value 4.
                for (int indx = 0; indx < (MAX_NUM_TERMINALI_LOGICI + MAX_NUM_USCITE_FISSE); indx++)
                {
                    VettoreIconeUscite[indx] = 4;
                }

                // This mask holds one bit per code in (MAX_NUM_CODICI / 8) + 1 bytes, and 0xFF
                // sets every bit. For example, 100 codes give 13 bytes, which covers 104 bits.
                User_Code_Enable = new byte[((MAX_NUM_CODICI / 8) + 1)];
                for (int indx = 0; indx < User_Code_Enable.Length; indx++) { User_Code_Enable[indx] = 0xFF; }

                // The key mask uses the same sizing and starts with every bit set. The
                // acquired-key mask below uses the same size but starts with every bit clear.
                User_Key_Enable = new byte[((MAX_NUM_CHIAVI / 8) + 1)];
                for (int indx = 0; indx < User_Key_Enable.Length; indx++) { User_Key_Enable[indx] = 0xff; }

                User_Key_Acquisite = new byte[((MAX_NUM_CHIAVI / 8) + 1)];
                for (int indx = 0; indx < User_Key_Acquisite.Length; indx++) { User_Key_Acquisite[indx] = 0; }

                // The zone table has room for the normal zones plus the doubled ones, and each
                // entry is constructed.
                Zone = new t_prg_zones[MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING];
                for (int indx = 0; indx < MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; indx++)
                {
                    Zone[indx] = new t_prg_zones();
                }

                eventi = new t_evento[MAX_NUM_EVENTI];

                //inizializzazione eventi 4
                evento4 = new t_struct_evento_4[MAX_NUM_EVENTI];

                for (int indx = 0; indx < MAX_NUM_EVENTI; indx++)
                {
                    evento4[indx] = new t_struct_evento_4();
                }

                // One loop fills both e-mail tables and constructs each event, so all three arrays
                // must have MAX_NUM_EVENTI entries. The two tables differ only in Mode, which is 0
                // for EMailA and 1 for EMailR. IDs are 1-based, so index 0 gets ID 1.
                for (int indx = 0; indx < MAX_NUM_EVENTI; indx++)
                {
                    SmartLan.EMailA[indx].ID = (Int16)(indx + 1);
                    SmartLan.EMailA[indx].Sel = false;
                    SmartLan.EMailA[indx].Mode = 0;
                    SmartLan.EMailA[indx].Address = 0;
                    SmartLan.EMailA[indx].Body = "";
                    SmartLan.EMailA[indx].InsLog = false;
                    SmartLan.EMailA[indx].Attachment = "";
                    SmartLan.EMailA[indx].IDWebCam = "";
                    SmartLan.EMailA[indx].Preset1 = "";
                    SmartLan.EMailA[indx].Preset2 = "";

                    SmartLan.EMailR[indx].ID = (Int16)(indx + 1);
                    SmartLan.EMailR[indx].Sel = false;
                    SmartLan.EMailR[indx].Mode = 1;
                    SmartLan.EMailR[indx].Address = 0;
                    SmartLan.EMailR[indx].Body = "";
                    SmartLan.EMailR[indx].InsLog = false;
                    SmartLan.EMailR[indx].Attachment = "";
                    SmartLan.EMailR[indx].IDWebCam = "";
                    SmartLan.EMailR[indx].Preset1 = "";
                    SmartLan.EMailR[indx].Preset2 = "";

                    eventi[indx] = new t_evento();
                }

                // Each keypad gets MAX_NUM_F_TASTIERE function-key macros, and each macro is
                // constructed separately.
                tastiere = new t_prg_tastiere[MAX_NUM_TASTIERE];
                for (byte indx = 0; indx < MAX_NUM_TASTIERE; indx++)
                {
                    tastiere[indx] = new t_prg_tastiere();
                    tastiere[indx].tasti_funzione = new t_macro_tast[MAX_NUM_F_TASTIERE];
                    for (byte indy = 0; indy < MAX_NUM_F_TASTIERE; indy++)
                    {
                        tastiere[indx].tasti_funzione[indy] = new t_macro_tast();

                    }

                }

                proxi = new t_prg_proxi[MAX_NUM_PROXI];
                for (byte indx = 0; indx < MAX_NUM_PROXI; indx++)
                {
                    proxi[indx] = new t_prg_proxi();
                }

                logger = new t_logger[MAX_NUM_LOGGER];
                for (int indx = 0; indx < MAX_NUM_LOGGER; indx++)
                {
                    logger[indx] = new t_logger();
                }

                // There is one radio receiver per proximity slot. The association table is sized
                // by the sensor count, not the key count.
                Ricevitore_viaradio = new t_ricevitore[MAX_NUM_PROXI];
                for (int indx = 0; indx < MAX_NUM_PROXI; indx++)
                {
                    Ricevitore_viaradio[indx] = new t_ricevitore();
                    Ricevitore_viaradio[indx].prg_chiavi_ricevitore = new t_prg_chiavi_ricevitore[(int)MAX_NUM_CHIAVI_BS100_BS200];
                    Ricevitore_viaradio[indx].prg_sensori_ricevitore = new t_prg_sensori_ricevitore[(int)MAX_NUM_SENSORI_RICEVITORE];
                    Ricevitore_viaradio[indx].associazioni_terminali = new t_associazioni_terminali[(int)general.MAX_NUM_SENSORI_RICEVITORE];
                }
                // This array holds one uint per receiver expander.
                Boss_Ricevitore_viaradio = new uint[MAX_NUM_EXPANDER_RICEVITORE];

                // The SmartLink tables use fixed counts of 200, 30, 50 and 100, and each is
                // counted with a byte loop. The numbers get 20-byte buffers, and the macros get
                // two 4-byte parameter buffers each.
                NumTelSmartlink = new t_numtel_smartlink[200];
                for (byte indx = 0; indx < 200; indx++)
                {
                    NumTelSmartlink[indx] = new t_numtel_smartlink();
                    NumTelSmartlink[indx].numero = new byte[20];
                    NumTelSmartlink[indx].opzioni = new t_numtel_smartlink_opz();
                }

                MacroSmartLink = new t_macro_smartlink[30];
                for (byte indx = 0; indx < 30; indx++)
                {
                    MacroSmartLink[indx] = new t_macro_smartlink();
                    MacroSmartLink[indx].parametro = new byte[4];
                    MacroSmartLink[indx].paramtro2 = new byte[4];
                }

                smsSmartLink = new t_sms_smartlink[50];
                for (byte indx = 0; indx < 50; indx++)
                {
                    smsSmartLink[indx] = new t_sms_smartlink();
                }
                messaggiSmartLink = new t_messaggi_smartlink[100];
                for (byte indx = 0; indx < 100; indx++)
                {
                    messaggiSmartLink[indx] = new t_messaggi_smartlink();
                }

                // There are four credit-check entries, each with fixed request, reply-number and
                // reply-message buffers of 40, 20 and 30 bytes.
                controllocredito = new t_credit_check[4];
                for (byte indx = 0; indx < 4; indx++)
                {
                    controllocredito[indx] = new t_credit_check();
                    controllocredito[indx].num_e_mess_richiesta = new byte[40];
                    controllocredito[indx].numero_risposta = new byte[20];
                    controllocredito[indx].messaggio_risposta = new byte[30];
                }

                altripar = new t_altri_par_nexus();
                smartlinkvolume = new t_smartlink_volume();

                // Programmable events start with empty text and an empty note, so string reads
                // never see null.
                eventoprogr = new t_evento_programmabile[MAX_NUM_PROGRAMMABILE];
                for (byte indx = 0; indx < MAX_NUM_PROGRAMMABILE; indx++)
                {
                    eventoprogr[indx] = new t_evento_programmabile();
                    eventoprogr[indx].evprog = "";
                    eventoprogr[indx].Nota = "";
                }

                // Each timer-relay gets four start events and four reset events. The counters
                // below get the same structure but are sized by SIZE_DATAMESS.
                temporizzatori = new t_prg_temporizz[MAX_NUM_TEMPORIZZATORI];
                for (byte indx = 0; indx < MAX_NUM_TEMPORIZZATORI; indx++)
                {
                    temporizzatori[indx] = new t_prg_temporizz();
                    temporizzatori[indx].evento_di_start = new t_evento_temp[4];
                    temporizzatori[indx].evento_reset = new t_evento_temp[4];
                }

                contatori = new t_prg_contatore[SIZE_DATAMESS];
                for (byte indx = 0; indx < SIZE_DATAMESS; indx++)
                {
                    contatori[indx] = new t_prg_contatore();
                    contatori[indx].evento_di_start = new t_evento_cont[4];
                    contatori[indx].evento_reset = new t_evento_cont[4];
                }

                // Each siren gets arrays of five entries for the red LED, the green LED and the
                // siren-off settings.
                sirenaled = new t_prg_sirena_led[MAX_NUM_SIRENE];
                for (byte indx = 0; indx < MAX_NUM_SIRENE; indx++)
                {
                    sirenaled[indx] = new t_prg_sirena_led();
                    sirenaled[indx].led_rosso = new t_att_led[5];
                    sirenaled[indx].led_verde = new t_att_led[5];
                    sirenaled[indx].sirena_off = new t_att_led[5];
					sirenaled[indx].sirena_off = new t_att_led[5];
                }

                // There is one serial record per key, parallel to Chiavi by index.
                keyserial = new t_chiavi_serial[MAX_NUM_CHIAVI];
                for (byte indx = 0; indx < MAX_NUM_CHIAVI; indx++)
                {
                    keyserial[indx] = new t_chiavi_serial();
                }

                gprs = new t_gprs();

                // Each category of software message text gets its own array, sized by the matching
                // MESS_ constant.
                descSoft = new t_descr_software();
                descSoft.mess_liberi = new t_descr[MESS_LIBERI];
                descSoft.mess_modiins = new t_descr[MESS_MODIINS];
                descSoft.mess_macro = new t_descr[MESS_MACRO];
                descSoft.mess_base = new t_descr[MESS_BASE];
                descSoft.mess_casellavocale = new t_descr[MESS_CASELLAVOCALE];
                descSoft.mess_zone = new t_descr[MESS_ZONE];
                descSoft.mess_partizioni = new t_descr[MESS_PARTIZIONI];
                descSoft.mess_codici = new t_descr[MESS_CODICI];
                descSoft.mess_chiavi = new t_descr[MESS_CHIAVI];
                descSoft.mess_tastiere = new t_descr[MESS_TASTIERE];
                descSoft.mess_proxi = new t_descr[MESS_PROXI];
                descSoft.mess_supertasti = new t_descr[MESS_SUPERTASTI];
                descSoft.mess_base2 = new t_descr[MESS_BASE2];
                descSoft.mess_utente = new t_descr[MESS_UTENTE];
                descSoft.mess_evento = new t_descr[MESS_EVENTO];
                descSoft.mess_liberi2 = new t_descr[MESS_LIBERI2];

                // The user description tables are sized to match the objects they describe. The
                // zone table is sized by terminal count, and the logical table is twice the
                // logical count to match descrizioni_par.
                Descrizioni = new t_descr_user();

                Descrizioni.aree = new t_descr[MAX_NUM_PARTIZIONI];
                Descrizioni.timers = new t_descr[MAX_NUM_TIMERS];
                Descrizioni.telefono = new t_descr[MAX_NUM_TELEFONO];
                Descrizioni.modins = new t_descr[MAX_NUM_MODI_INS];
                Descrizioni.macro = new t_descr[MAX_NUM_MACRO];
                Descrizioni.chiavi = new t_descr[MAX_NUM_CHIAVI];
                Descrizioni.codici = new t_descr[MAX_NUM_CODICI];
                Descrizioni.zone = new t_descr[MAX_NUM_TERMINALI];
                Descrizioni.fisici = new t_descr[MAX_NUM_TERMINALI_FISICI];
                Descrizioni.logici = new t_descr[MAX_NUM_TERMINALI_LOGICI * 2];
                Descrizioni.tastiere = new t_descr[MAX_NUM_TASTIERE];
                Descrizioni.proxi = new t_descr[MAX_NUM_PROXI];
                Descrizioni.expander = new t_descr[MAX_NUM_EXPANDER];
                Descrizioni.sirene = new t_descr[MAX_NUM_SIRENE];
                Descrizioni.sensorivideo = new t_descr[MAX_NUM_SENSORIVIDEO];
                Descrizioni.superkeys = new t_descr[3];
                Descrizioni.uscitefisse = new t_descr[MAX_NUM_USCITE_FISSE];
                Descrizioni.smartlink = new t_descr[MAX_NUM_SMARTLINK];
                Descrizioni.eventiprogrammabili = new t_descr[MAX_NUM_PROGRAMMABILE];
                // The voice buffer must exist before the final loop, which reads bytes from it for
                // each message.
                MessaggiVocali.buffmsg = new byte[SIZE_DATA_FLASH];
                MessaggiVocali.messaggi = new t_messaggi[MAX_NUM_MESSAGGI];
                OutAddrOn = new byte[16];
                OutAddrOff = new byte[8];
                // The siren patterns and siren programs each have a backup copy of the same size.
                PatternSirene = new T_PatternSirena[SIZE_DATAMESS];
                PatternSireneBKP = new T_PatternSirena[SIZE_DATAMESS];
                PrgSirena = new byte[16];
                PrgSirenaBKP = new byte[16];
                PrgSirena_VR = new t_prgsirena_vr[MAX_NUM_SIRENE];
                PrgSirenaBKP_VR = new t_prgsirena_vr[MAX_NUM_SIRENE];
                SireneViaRadio = new t_wls_device[MAX_NUM_SIRENE];
                // All sirens start as not wireless with reader 0. Each siren also gets its own
                // 16-byte program in both the working copy and the backup copy.
                for (byte indx = 0; indx < MAX_NUM_SIRENE; indx++)
                {
                    SireneViaRadio[indx].is_wireless = false;
                    SireneViaRadio[indx].lettore = 0;
                    PrgSirena_VR[indx].prgsirena = new byte[16];
                    PrgSirenaBKP_VR[indx].prgsirena = new byte[16];
                }
                TastiereViaRadio = new t_wls_device[MAX_NUM_TASTIERE];
                for (byte indx = 0; indx < MAX_NUM_TASTIERE; indx++)
                {
                    TastiereViaRadio[indx].is_wireless = false;
                    TastiereViaRadio[indx].lettore = 0;
                }
                // All video sensors start not enrolled, at address 0.
                SensoriVideoArruolati = new t_sensvideo_arruolati[MAX_NUM_SENSORIVIDEO];
                for (byte indx = 0; indx < MAX_NUM_SENSORIVIDEO; indx++)
                {
                    SensoriVideoArruolati[indx].is_arruolato = false;
                    SensoriVideoArruolati[indx].indirizzo = 0;
                }
                Radiointerfaces = new byte[MAX_NUM_PROXI / 8 + 1];
                RadioTypes = new string[MAX_NUM_PROXI];
                RadioReleases = new string[MAX_NUM_PROXI];
                descrizioni_par = new string[MAX_NUM_TERMINALI_LOGICI * 2];  //descrizioni anche x terminali opzionali espansioni
				// The byte buffer holds 16 bytes for each of twice the physical terminals.
				vettdescrizioni_par= new byte[MAX_NUM_TERMINALI_FISICI * 2 * 16];
                for (byte i = 0; i < Radiointerfaces.Length; i++)
                {
                    Radiointerfaces[i] = 0;
                }
                // Each message takes a SIZE_DATAMESS-byte slot in buffmsg. The loop reads bytes 8
                // and 9 of each slot as a low byte and a high byte. For example, for message 2 it
                // reads buffmsg[2*SIZE_DATAMESS+8] + 256 * buffmsg[2*SIZE_DATAMESS+9]. The buffer
                // must therefore be at least MAX_NUM_MESSAGGI * SIZE_DATAMESS bytes long.
                for (int indx = 0; indx < MAX_NUM_MESSAGGI; indx++)
                {
                    MessaggiVocali.messaggi[indx].TipoCodifica = Convert.ToByte(MessaggiVocali.buffmsg[(indx * SIZE_DATAMESS) + 8] + (MessaggiVocali.buffmsg[(indx * SIZE_DATAMESS) + 9] * 256));
                }
            }
        }
    }
}
