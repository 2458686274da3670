/*
 * Declares the nested value types of the partial class general: two enumerations and many structs
 * that hold only public fields, with no methods or constructors. Structs nest inside one another.
 * T_Centrale carries T_TestConnessioneIP, T_net_address_t and T_net_services_t, and
 * T_net_services_t in turn carries five net_service_*_t records, so one T_Centrale value holds
 * that whole tree. Assigning any of these structs copies its numeric fields and nested structs,
 * but string and array fields still refer to the same objects. A default value has zero numbers,
 * false flags, DateTime.MinValue dates and null strings and arrays, so every array must be
 * allocated before it is indexed.
 */
using System;

namespace PrilaZa.Program
{
	public partial class general
	{
		/// <summary>
		/// The members have no explicit values, so they are numbered from 0 in declaration order on
		/// a uint base. Inserting or reordering a member shifts every later value, so any number
		/// already stored or exchanged would then decode to a different member.
		/// </summary>
		public enum EVT_TYPE : uint
		{
			/// <summary>
			/// This member has value 0, so an EVT_TYPE field that was never assigned, including one
			/// inside a default struct, reads as this member.
			/// </summary>
			TYPE_EV_ALLARME_Z_1,
			TYPE_EV_SAB_TERM_1,
			TYPE_EV_ALL_AREA_1,
			TYPE_EV_ALL_AREA_1_STAY,
			TYPE_EV_SAB_AREA_1,
			TYPE_EV_ESC_ZONA_1,
			TYPE_EV_RT_ZONA_1,
			TYPE_EV_AREA_1_NOT_READY,
			TYPE_EV_ARM_REQ_AREA_1,
			TYPE_EV_ARM_REQ_AREA_1_STAY,
			TYPE_EV_ARM_AREA_1,
			TYPE_EV_ARM_AREA_1_STAY,
			TYPE_EV_DISARM_AREA_1,
			TYPE_EV_RESET_AREA_1,
			TYPE_EV_EXIT_TIME_AREA_1,
			TYPE_EV_ENTRY_TIME_AREA_1,
			TYPE_EV_PREAVV_TIME_AREA_1,
			TYPE_EV_STRAORD_AREA_1,
			TYPE_EV_CAMPANELLO_AREA_1,
			TYPE_EV_FORZATURA_INS_AREA_1,
			TYPE_EV_MANCATO_INS_AREA_1,
			TYPE_EV_RECOGNIZED_CODE_1,
			TYPE_EV_RECOGNIZED_KEY_1,
			TYPE_EV_REC_CODE_ON_KEYPAD_1,
			TYPE_EV_REC_KEY_ON_INS_1,
			TYPE_EV_CODE_ON_PART_1,
			TYPE_EV_KEY_ON_PART_1,
			TYPE_EV_BAD_TEL_1,
			TYPE_EV_TIMER_1,
			TYPE_EV_TERMOSTATO_1,
			TYPE_EV_SCENARIO_1,
			TYPE_EV_PROGRAMMABILE_1,
			TYPE_EV_SUPERKEY_1,
			TYPE_EV_PANICO_1,
			TYPE_EV_PERIODIC_TEST_1,
			TYPE_EV_APERTURA_CENTRALE,
			TYPE_EV_STRAPPO_CENTRALE,
			TYPE_EV_GUASTO_F_ZONE,
			TYPE_EV_GUASTO_F_IBUS,
			TYPE_EV_LOW_BATTERY,
			TYPE_EV_GUASTO_RETE,
			TYPE_EV_SAB_ESPANSIONE,
			TYPE_EV_SAB_TASTIERA,
			TYPE_EV_SAB_LETTORE,
			TYPE_EV_SAB_SIRENA,
			TYPE_EV_SAB_SL_BUS,
			TYPE_EV_SAB_V_MONITOR,
			TYPE_EV_SAB_VIDEO,
			TYPE_EV_SCOMPARSA_ESPANSIONE,
			TYPE_EV_SCOMPARSA_TASTIERA,
			TYPE_EV_SCOMPARSA_LETTORE,
			TYPE_EV_SCOMPARSA_SIRENA,
			TYPE_EV_SCOMPARSA_SL_BUS,
			TYPE_EV_SCOMPARSA_V_MONITOR,
			TYPE_EV_SCOMPARSA_VIDEO,
			TYPE_EV_JAM_RADIO,
			TYPE_EV_LOW_BAT_WLS,
			TYPE_EV_SCOMPARSA_WLS,
			TYPE_EV_INSTALLER_CODE,
			TYPE_EV_BAD_CODE,
			TYPE_EV_BAD_KEY,
			TYPE_EV_GUASTO_GSM,
			TYPE_EV_NO_LINETEL,
			TYPE_EV_RESTART,
			TYPE_EV_CODA_PIENA,
			TYPE_EV_TEL_OK,
			TYPE_EV_PROGRAMMING,
			TYPE_EV_TEL_ON,
			TYPE_EV_FALLITO_SMS,
			TYPE_EV_BAD_OUT,
			TYPE_EV_CREDITO_SCARSO,
			TYPE_EV_CAMBIO_DATA_ORA,
			TYPE_EV_RES_INTERNA_BATT,
			TYPE_EV_SHORT_CIRCUIT_BATT,
			TYPE_EV_DISCONNECTED_BATT,
			TYPE_EV_POWER_OVERLOAD,
			TYPE_EV_POWER_OVER_HEATED,
			TYPE_EV_GND_FAULT,
			TYPE_EV_OVERVOLTAGE_1,
			TYPE_EV_OVERVOLTAGE_2,
			TYPE_EV_OVERVOLTAGE_3,
			TYPE_EV_OVERVOLTAGE_BUS,
			TYPE_EV_UNDERVOLTAGE_1,
			TYPE_EV_UNDERVOLTAGE_2,
			TYPE_EV_UNDERVOLTAGE_3,
			TYPE_EV_UNDERVOLTAGE_BUS,
			TYPE_EV_SHORT_CIRCUIT_1,
			TYPE_EV_SHORT_CIRCUIT_2,
			TYPE_EV_SHORT_CIRCUIT_3,
			TYPE_EV_SHORT_CIRCUIT_BUS,
			TYPE_EV_OVERLOAD_1,
			TYPE_EV_OVERLOAD_2,
			TYPE_EV_OVERLOAD_3,
			TYPE_EV_OVERLOAD_BUS,
			TYPE_EV_NO_COM_ALIMENTATORE,
			/// <summary>
			/// The two call members are adjacent, at 95 and 96, so no member is named for the
			/// positions their suffixes 1 and 15 might suggest.
			/// </summary>
			TYPE_EV_CHIAMATA_SU_NUM_1,
			TYPE_EV_CHIAMATA_SU_NUM_15,
			TYPE_EV_SYNC_DATI,
			TYPE_EV_MANCANZA_INTERNET,
			TYPE_EV_MANCANZA_GPRS,
			TYPE_EV_CAMERA_SPORCA,
			TYPE_EV_ALLARME_GLOBALE,
			TYPE_EV_SABOTAGGIO_GLOBALE,
			/// <summary>
			/// The eleven LIBERO members take values 103 through 113, and 113 is the highest value
			/// in the enum. A uint above 113 cast to EVT_TYPE has no name, and Enum.IsDefined
			/// returns false for it.
			/// </summary>
			TYPE_EV_LIBERO_10,
			TYPE_EV_LIBERO_11,
			TYPE_EV_LIBERO_12,
			TYPE_EV_LIBERO_13,
			TYPE_EV_LIBERO_14,
			TYPE_EV_LIBERO_15,
			TYPE_EV_LIBERO_16,
			TYPE_EV_LIBERO_17,
			TYPE_EV_LIBERO_18,
			TYPE_EV_LIBERO_19,
			TYPE_EV_LIBERO_20
		}

		public struct T_AddressBook
		{
			public int ID;

			public string EMail;

			public string Nome;
		}

		/// <summary>
		/// A value-type record. Copying it shares options, DataOraEP_4 and t_ev_periodico_4 with
		/// the source, while ConnessioneIP, ServiziIP and TestConnessioneIP are copied field by
		/// field.
		/// </summary>
		public struct T_Centrale
		{
			/// <summary>
			/// Each element wraps a single byte. The array is null until assigned, and nothing here
			/// fixes its length.
			/// </summary>
			public general.T_eep_option[] options;

			/// <summary>
			/// This field is 64 bits wide, while T_Modem.Opzioni is a uint of 32 bits, so a value
			/// moved from here into T_Modem.Opzioni needs an explicit cast and loses the upper 32
			/// bits.
			/// </summary>
			public ulong Opzioni;

			public uint time_cnt;

			public byte ibus_baudrate;

			public byte ritardo_rete_OFF;

			public byte ritardo_batt_bassa;

			public byte ritardo_tel_OFF;

			public ushort guasti_non_pronto;

			/// <summary>
			/// Both DateTime fields default to DateTime.MinValue, not to the current time.
			/// </summary>
			public DateTime DataOra;

			public DateTime DataOraEP;

			/// <summary>
			/// This array and t_ev_periodico_4 are separate arrays, and nothing in these types
			/// keeps their lengths equal.
			/// </summary>
			public general.T_EventiPeriodici[] DataOraEP_4;

			public ushort t_ev_periodico;

			public ushort[] t_ev_periodico_4;

			public byte t_superv_viaradio;

			public byte t_mess_locale;

			public byte TelSquilli;

			public byte TelTentativi;

			public byte TelRipetizione;

			public string CodiceInstallatore;

			public byte VolumeTelefono;

			public byte VolumeINTelefono;

			public byte SensSquilli;

			public bool Viaradioallineato;

			public bool Wirelessmsg;

			public string Descrizione;

			public general.T_TestConnessioneIP TestConnessioneIP;

			/// <summary>
			/// Writing through a nested field, such as c.ConnessioneIP.dhcp, changes the value in
			/// place only when c is a variable, field or array element. Reached through a property
			/// or a List indexer it is a temporary copy, and the compiler rejects the assignment.
			/// </summary>
			public general.T_net_address_t ConnessioneIP;

			public general.T_net_services_t ServiziIP;

			public string SerialNumber;

			public byte fusoOrario;

			public byte ModalitaCloud;

			public byte OpzioniCloud;

			public uint PeriodoTestSiaIP_1;

			public uint PeriodoTestSiaIP_2;
		}

		/// <summary>
		/// Holds one DateTime and two bytes, each byte 0 to 255.
		/// </summary>
		public struct T_EventiPeriodici
		{
			public DateTime DataOraEP_4;
			public byte ev_per_continuo;
			public byte ev_per_in_min;
		}

		/// <summary>
		/// gw_port is an int, wider than the ushort port fields elsewhere in this file, so it
		/// accepts values above 65535 that those fields cannot hold. The three string arrays are
		/// independent, and each is null until assigned.
		/// </summary>
		public struct T_KONNEX
		{
			public bool Enabled;
			public string gw_ip;
			public int gw_port;
			public string gw_knx;
			public int code;
			public int polling;
			public int hb;
			public string[] commenti;
			public string[] Centrale2KNX;
			public string[] KNX2Centrale;
		}

		/// <summary>
		/// Mixes byte counters with a 32-bit Opzioni. NTel, SerialPort and Revision are strings and
		/// stay null until set.
		/// </summary>
		public struct T_Modem
		{
			public byte n_squilli;

			public uint Opzioni;

			public string NTel;

			public byte Richiamata;

			public string SerialPort;

			public byte PktLen;

			public string Revision;

			public byte SensSquillo;

			public byte Tentativi;

			public byte TipoModem;
		}

		public struct T_PatternSirena
		{
			public byte att_sel_suono_sirena;

			public byte att_durata_sirena;

			public byte att_livello_sirena;

			public byte att_sel_lamp_flash;

			public byte att_durata_flash;

			public byte Opzioni1;

			public byte Opzioni2;
		}

		/// <summary>
		/// Many numeric-looking settings here are strings, for example MailServerPort,
		/// WebServerPort, SSLPort, Timeout and MailTimeout, while Port and PortModbus are ints.
		/// Code that needs the numbers must parse the strings and deal with null or non-numeric
		/// text.
		/// </summary>
		public struct T_SmartLan
		{
			public string Mac;

			public string BootProto;

			public int Protocollo;

			public string Media;

			public string IP;

			public string Netmask;

			public string Broadcast;

			public string Gateway;

			public string DNS;

			public string Server;

			public string From;

			public int Port;

			public string NomeUtente;

			public string Password;

			public string ObjectEmailMessage;

			public string MailServerAddress;

			public string MailServerNomeUtente;

			public string MailServerPassword;

			public string MailServerPort;

			public string MailSender;

			public string MailChkAuth;

			public string MailTLSSSL;

			public string MailTimeout;

			/// <summary>
			/// The three arrays AddressBook, EMailA and EMailR are each null until allocated.
			/// Copying a T_SmartLan shares them rather than duplicating them.
			/// </summary>
			public general.T_AddressBook[] AddressBook;

			public general.T_SmartLan_Email[] EMailA;

			public general.T_SmartLan_Email[] EMailR;

			public byte DynDNSType;

			public string DynDNSDomainName;

			public string DynDNSUsername;

			public string DynDNSPassword;

			public string DynDNSRefresh;

			public string WebServerPort;

			public string SSLPort;

			public bool bSchedaLetta;

			public string VersioneHW;

			public string Timeout;

			public string MailSTARTTLS;

			public bool SyncNTP;

			public string ServerNTP;

			public string TimeNTP;

			public bool AbilitazioneUPNP;

			/// <summary>
			/// PortModbus and CodeModbus are ints, while net_service_modbus_t holds ushort.
			/// Narrowing needs a cast, and in an unchecked context 70000 becomes 4464 (70000 minus
			/// 65536).
			/// </summary>
			public bool EnabledModbus;

			public int PortModbus;

			public int CodeModbus;

			/// <summary>
			/// A nested struct whose three string arrays are shared by reference when the enclosing
			/// T_SmartLan is copied.
			/// </summary>
			public general.T_KONNEX KNX;
		}

		/// <summary>
		/// Mode is a byte and Address is an int. Body, Attachment, IDWebCam, Preset1, Preset2 and
		/// Store are strings that are null in a default value.
		/// </summary>
		public struct T_SmartLan_Email
		{
			public int ID;

			public bool Sel;

			public byte Mode;

			public int Address;

			public string Body;

			public bool InsLog;

			public string Attachment;

			public string IDWebCam;

			public string Preset1;

			public string Preset2;

			public string Store;
		}

		/// <summary>
		/// Keeps the address as a string, while T_net_address_t keeps it as a uint. The three
		/// ushort fields each range from 0 to 65535.
		/// </summary>
		public struct T_TestConnessioneIP
		{
			public string IPAddress;

			public ushort Porta;

			public ushort Intervallo;

			public ushort Tentativi;
		}

		/// <summary>
		/// A one-byte wrapper. An array of it holds one byte per element but cannot be passed where
		/// a byte[] is expected.
		/// </summary>
		public struct T_eep_option
		{
			public byte option;
		}

		/// <summary>
		/// The four addressing fields are 32-bit uints, which is enough for one IPv4 address each.
		/// The byte order of the packed value is not set by this type, so converting to or from the
		/// string forms used by T_SmartLan must agree on an order.
		/// </summary>
		public struct T_net_address_t
		{
			public uint IPAddress;

			public uint Subnet_mask;

			public uint gateway;

			public uint dns;

			public ushort com_port;

			public ushort web_port;

			public ushort ssl_port;

			/// <summary>
			/// A byte rather than a bool, so it can carry values other than 0 and 1.
			/// </summary>
			public byte dhcp;

			public string UserName;

			public string Password;
		}

		/// <summary>
		/// Every member is a struct, so a default T_net_services_t is fully formed: enabled flags
		/// and ports are zero and the string fields are null.
		/// </summary>
		public struct T_net_services_t
		{
			public general.net_service_ddns_t ddns;

			public general.net_service_ntp_t ntp;

			public general.net_service_upnp_t upnp;

			public general.net_service_cloud_t cloud;

			public general.net_service_modbus_t modbus;
		}

		/// <summary>
		/// Eight byte fields, each 0 to 255, plus the four-byte t_opt_area held inline.
		/// </summary>
		public struct T_prg_aree
		{
			public byte tempo_uscita;

			public byte tempo_ingresso;

			public byte tempo_ingresso2;

			public byte tempo_preavviso;

			public byte tempo_and;

			public byte tempo_ronda;

			public byte timer;

			public byte free1;

			public byte free2;

			public general.t_opt_area opzioni;

			public bool inWizard;
		}

		/// <summary>
		/// Values are assigned in four runs, and several names share a value. Because of this,
		/// Enum.ToString on a shared value may return any of its names, and a switch cannot list
		/// two of these names as separate cases when their values are equal.
		/// </summary>
		public enum WLS_ENROLL_T
		{
			/// <summary>
			/// The SW run counts up from 1, ending with ENROLL_SIREN_SW at 13.
			/// </summary>
			ENROLL_PIR_SW = 1,
			ENROLL_REED_SW,
			ENROLL_IO_1_SW,
			ENROLL_IO_2_SW,
			ENROLL_SMOKE_SW,
			ENROLL_SMALL_REED_SW,
			ENROLL_CURTAIN_SW,
			ENROLL_CURTAIN_DIR_1_SW,
			ENROLL_DT_SW,
			ENROLL_ST_SW,
			ENROLL_EXT_SW,
			ENROLL_KEYPAD_SW,
			ENROLL_SIREN_SW,
			/// <summary>
			/// Restarting at 2, the FW run covers eleven names up to ENROLL_EXT_FW at 12, so each
			/// FW name equals the SW name one position later, for example ENROLL_PIR_FW equals
			/// ENROLL_REED_SW.
			/// </summary>
			ENROLL_PIR_FW = 2,
			ENROLL_REED_FW,
			ENROLL_IO_1_FW,
			ENROLL_IO_2_FW,
			ENROLL_SMOKE_FW,
			ENROLL_SMALL_REED_FW,
			ENROLL_CURTAIN_FW,
			ENROLL_CURTAIN_DIR_1_FW,
			ENROLL_DT_FW,
			ENROLL_ST_FW,
			ENROLL_EXT_FW,
			/// <summary>
			/// The FW_EN run starts at 0 and ends with ENROLL_SIREN_FW_EN at 12. ENROLL_PIR_FW_EN
			/// is the only name with value 0, so a default WLS_ENROLL_T prints as that name.
			/// </summary>
			ENROLL_PIR_FW_EN = 0,
			ENROLL_REED_FW_EN,
			ENROLL_IO_1_FW_EN,
			ENROLL_IO_2_FW_EN,
			ENROLL_SMOKE_FW_EN,
			ENROLL_SMALL_REED_FW_EN,
			ENROLL_CURTAIN_FW_EN,
			ENROLL_CURTAIN_DIR_1_FW_EN,
			ENROLL_DT_FW_EN,
			ENROLL_ST_FW_EN,
			ENROLL_EXT_FW_EN,
			ENROLL_KEYPAD_FW_EN,
			ENROLL_SIREN_FW_EN,
			/// <summary>
			/// Here every value is explicit except ENROLL_REED_HW, which follows PIR_HW as 3. That
			/// makes REED_HW, IO_1_HW and IO_2_HW all 3, and CURTAIN_HW and CURTAIN_DIR_1_HW both
			/// 9.
			/// </summary>
			ENROLL_PIR_HW = 2,
			ENROLL_REED_HW,
			ENROLL_IO_1_HW = 3,
			ENROLL_IO_2_HW = 3,
			ENROLL_SMOKE_HW = 8,
			ENROLL_SMALL_REED_HW = 10,
			ENROLL_CURTAIN_HW = 9,
			ENROLL_CURTAIN_DIR_1_HW = 9,
			ENROLL_DT_HW = 11,
			ENROLL_ST_HW = 13,
			ENROLL_EXT_HW = 12,
			ENROLL_KEYPAD_HW = 6,
			ENROLL_SIREN_HW = 7
		}

		/// <summary>
		/// A single 64-bit field. Its width limits whatever it encodes to 64 bits.
		/// </summary>
		public struct eep_exp_wireless
		{
			public ulong abilitati;
		}

		public struct net_service_cloud_t
		{
			public byte enabled;
		}

		public struct net_service_ddns_t
		{
			public byte proto;

			public string domain;

			public string user;

			public string pass;

			public uint refresh;
		}

		/// <summary>
		/// Sel is a bool, and port and code are ushort, 0 to 65535.
		/// </summary>
		public struct net_service_modbus_t
		{
			public bool Sel;

			public ushort port;

			public ushort code;
		}

		/// <summary>
		/// refresh is a uint, while the T_SmartLan fields of similar name are strings, so moving a
		/// value from there to here requires parsing.
		/// </summary>
		public struct net_service_ntp_t
		{
			public bool Sel;

			public string server;

			public uint refresh;
		}

		public struct net_service_upnp_t
		{
			public byte enabled;
		}

		/// <summary>
		/// Eight independent bytes, each 0 to 255, with no packing into bits at this level.
		/// </summary>
		public struct opzioni_tel
		{
			public byte send_sms;

			public byte nexus_polling;

			public byte sia_ip_polling;

			public byte free2;

			public byte free3;

			public byte free4;

			public byte free5;

			public byte free6;
		}

		/// <summary>
		/// Keeps SN as a string, while t_InfoDispositivo_Ricevitore and t_prg_chiavi_ricevitore
		/// split it into three bytes, SN1 to SN3. Converting between the two forms is left to the
		/// code that fills them.
		/// </summary>
		public struct t_BufferDispositivo_Ricevitore
		{
			public string SN;

			public byte Tipo;

			public byte Progressivo;

			public byte T1;

			public byte T2;

			public byte T3;

			/// <summary>
			/// Null until assigned. Its length is not fixed here.
			/// </summary>
			public byte[] BufferDispositivo;
		}

		/// <summary>
		/// Every field except Descrizione is a byte, so each numeric part, including the four FW_
		/// parts, ranges from 0 to 255.
		/// </summary>
		public struct t_InfoDispositivo_Ricevitore
		{
			public byte TipoDispositivo;

			public byte SN1;

			public byte SN2;

			public byte SN3;

			public byte T1;

			public byte T2;

			public byte T3;

			public byte Pos;

			public byte NumeroOggetto;

			public byte IndirizzoOggetto;

			public byte IndirizzoProxi;

			public byte FW_Decina;

			public byte FW_Unita;

			public byte FW_Decimo;

			public byte FW_Centesimo;

			public byte Brand;

			public byte Modello;

			public string Descrizione;
		}

		/// <summary>
		/// Aree is a 32-bit uint, and TipoDispositivo and TipoZona are strings rather than enum
		/// values.
		/// </summary>
		public struct t_ListaWirelessWizard
		{
			public bool InUse;

			public string TipoDispositivo;

			public string Descrizione;

			public string SerialNumber;

			public byte Ricevitore;

			public string TipoZona;

			public uint Aree;

			public byte Sensibilita;
		}

		public struct t_altri_par_nexus
		{
			public byte LimiteCredito;

			public byte intervallorichcre;

			public byte tempritemergency;

			public byte opzioni_generiche;

			public byte ricevi_deviati;
		}

		public struct t_associazioni_terminali
		{
			public byte Terminale1;

			public byte Terminale2;

			public byte Terminale3;
		}

		public struct t_att_led
		{
			public ushort evento_polarita;
		}

		public struct t_att_num
		{
			public ushort num;
		}

		public struct t_att_rip
		{
			public ushort num;

			public ushort NotificaACloud;
		}

		/// <summary>
		/// Four separate bytes data0 to data3 instead of one array, so the struct has fixed size
		/// and needs no allocation.
		/// </summary>
		public struct t_chiavi_serial
		{
			public byte data0;

			public byte data1;

			public byte data2;

			public byte data3;
		}

		public struct t_code_option
		{
			public byte byte_opzioni;
		}

		/// <summary>
		/// The three byte arrays are each null until allocated, and nothing here ties their lengths
		/// together.
		/// </summary>
		public struct t_credit_check
		{
			public byte credit_byte;

			public byte[] num_e_mess_richiesta;

			public byte[] numero_risposta;

			public byte[] messaggio_risposta;
		}

		/// <summary>
		/// Wraps one string so that description lists can be typed as t_descr[]. A new array's
		/// elements all start with a null descrizione.
		/// </summary>
		public struct t_descr
		{
			public string descrizione;
		}

		/// <summary>
		/// Holds sixteen independent t_descr arrays, each null until allocated.
		/// </summary>
		public struct t_descr_software
		{
			public general.t_descr[] mess_liberi;

			public general.t_descr[] mess_modiins;

			public general.t_descr[] mess_macro;

			public general.t_descr[] mess_base;

			public general.t_descr[] mess_casellavocale;

			public general.t_descr[] mess_zone;

			public general.t_descr[] mess_partizioni;

			public general.t_descr[] mess_codici;

			public general.t_descr[] mess_chiavi;

			public general.t_descr[] mess_tastiere;

			public general.t_descr[] mess_proxi;

			public general.t_descr[] mess_supertasti;

			public general.t_descr[] mess_base2;

			public general.t_descr[] mess_utente;

			public general.t_descr[] mess_evento;

			public general.t_descr[] mess_liberi2;
		}

		/// <summary>
		/// Holds nineteen t_descr arrays, each null until allocated and sized independently.
		/// </summary>
		public struct t_descr_user
		{
			public general.t_descr[] aree;

			public general.t_descr[] timers;

			public general.t_descr[] telefono;

			public general.t_descr[] modins;

			public general.t_descr[] macro;

			public general.t_descr[] chiavi;

			public general.t_descr[] codici;

			public general.t_descr[] zone;

			public general.t_descr[] fisici;

			public general.t_descr[] logici;

			public general.t_descr[] tastiere;

			public general.t_descr[] proxi;

			public general.t_descr[] expander;

			public general.t_descr[] sirene;

			public general.t_descr[] superkeys;

			public general.t_descr[] uscitefisse;

			public general.t_descr[] smartlink;

			public general.t_descr[] sensorivideo;

			public general.t_descr[] eventiprogrammabili;
		}

		/// <summary>
		/// The field widths differ: Tastiere, Sirene and SensoriVideo are 16 bits, Expander and
		/// Proxi are 64 bits, and SmartLink and Nexus are 8 bits.
		/// </summary>
		public struct t_dev_presenti
		{
			public ushort Tastiere;

			public ulong Expander;

			public ulong Proxi;

			public ushort Sirene;

			public ushort SensoriVideo;

			public byte SmartLink;

			public byte Nexus;
		}

		public struct t_ep_expander_presenti
		{
			public ulong presenti;
		}

		public struct t_ev_data
		{
			public byte data;
		}

		public struct t_ev_opt
		{
			public ushort opzioni;
		}

		public struct t_ev_sms
		{
			public byte index;
		}

		/// <summary>
		/// Mixes ushort and byte fields. Only descrizione is a reference, so copying a t_evento
		/// duplicates everything except that string.
		/// </summary>
		public struct t_evento
		{
			public string descrizione;

			public ushort numtelOn_classCode;

			public ushort numtelOff_loggable;

			public byte mess_att_rip_auto;

			public byte messaggio_tipo;

			public byte messaggio_a;

			public byte messaggio_b;

			public byte uscita_on;

			public byte uscita_off;

			public byte event_code_att;

			public byte event_code_rip;

			public ushort output_added_on;

			public byte output_added_off;

			public byte scelta_sia;

			public byte pattern_sirena;
		}

		/// <summary>
		/// Has the same single ushort layout as t_evento_temp, but the two are distinct types with
		/// no conversion between them.
		/// </summary>
		public struct t_evento_cont
		{
			public ushort evento_fronte;
		}

		public struct t_evento_programmabile
		{
			public string evprog;

			public string Nota;
		}

		public struct t_evento_temp
		{
			public ushort evento_fronte;
		}

		public struct t_exception
		{
			public byte mese_start;

			public byte giorno_start;

			public byte mese_stop;

			public byte giorno_stop;

			public general.t_timerange giorno;
		}

		public struct t_gprs
		{
			public string APN_NAME;

			public string USER_APN;

			public string PASS_APN;

			public string PORT;

			public string DOMAIN_NAME;

			public string USER_NAME;
		}

		/// <summary>
		/// Holds 108 byte arrays: three skins times nine indices (0 to 8) times S or G times JPG or
		/// GIF. All are null until assigned, and copying the struct shares every one of them.
		/// </summary>
		public struct t_grafica_alien
		{
			public byte[] Skin1_0_S_JPG;

			public byte[] Skin1_1_S_JPG;

			public byte[] Skin1_2_S_JPG;

			public byte[] Skin1_3_S_JPG;

			public byte[] Skin1_4_S_JPG;

			public byte[] Skin1_5_S_JPG;

			public byte[] Skin1_6_S_JPG;

			public byte[] Skin1_7_S_JPG;

			public byte[] Skin1_8_S_JPG;

			public byte[] Skin2_0_S_JPG;

			public byte[] Skin2_1_S_JPG;

			public byte[] Skin2_2_S_JPG;

			public byte[] Skin2_3_S_JPG;

			public byte[] Skin2_4_S_JPG;

			public byte[] Skin2_5_S_JPG;

			public byte[] Skin2_6_S_JPG;

			public byte[] Skin2_7_S_JPG;

			public byte[] Skin2_8_S_JPG;

			public byte[] Skin3_0_S_JPG;

			public byte[] Skin3_1_S_JPG;

			public byte[] Skin3_2_S_JPG;

			public byte[] Skin3_3_S_JPG;

			public byte[] Skin3_4_S_JPG;

			public byte[] Skin3_5_S_JPG;

			public byte[] Skin3_6_S_JPG;

			public byte[] Skin3_7_S_JPG;

			public byte[] Skin3_8_S_JPG;

			public byte[] Skin1_0_G_JPG;

			public byte[] Skin1_1_G_JPG;

			public byte[] Skin1_2_G_JPG;

			public byte[] Skin1_3_G_JPG;

			public byte[] Skin1_4_G_JPG;

			public byte[] Skin1_5_G_JPG;

			public byte[] Skin1_6_G_JPG;

			public byte[] Skin1_7_G_JPG;

			public byte[] Skin1_8_G_JPG;

			public byte[] Skin2_0_G_JPG;

			public byte[] Skin2_1_G_JPG;

			public byte[] Skin2_2_G_JPG;

			public byte[] Skin2_3_G_JPG;

			public byte[] Skin2_4_G_JPG;

			public byte[] Skin2_5_G_JPG;

			public byte[] Skin2_6_G_JPG;

			public byte[] Skin2_7_G_JPG;

			public byte[] Skin2_8_G_JPG;

			public byte[] Skin3_0_G_JPG;

			public byte[] Skin3_1_G_JPG;

			public byte[] Skin3_2_G_JPG;

			public byte[] Skin3_3_G_JPG;

			public byte[] Skin3_4_G_JPG;

			public byte[] Skin3_5_G_JPG;

			public byte[] Skin3_6_G_JPG;

			public byte[] Skin3_7_G_JPG;

			public byte[] Skin3_8_G_JPG;

			public byte[] Skin1_0_S_GIF;

			public byte[] Skin1_1_S_GIF;

			public byte[] Skin1_2_S_GIF;

			public byte[] Skin1_3_S_GIF;

			public byte[] Skin1_4_S_GIF;

			public byte[] Skin1_5_S_GIF;

			public byte[] Skin1_6_S_GIF;

			public byte[] Skin1_7_S_GIF;

			public byte[] Skin1_8_S_GIF;

			public byte[] Skin2_0_S_GIF;

			public byte[] Skin2_1_S_GIF;

			public byte[] Skin2_2_S_GIF;

			public byte[] Skin2_3_S_GIF;

			public byte[] Skin2_4_S_GIF;

			public byte[] Skin2_5_S_GIF;

			public byte[] Skin2_6_S_GIF;

			public byte[] Skin2_7_S_GIF;

			public byte[] Skin2_8_S_GIF;

			public byte[] Skin3_0_S_GIF;

			public byte[] Skin3_1_S_GIF;

			public byte[] Skin3_2_S_GIF;

			public byte[] Skin3_3_S_GIF;

			public byte[] Skin3_4_S_GIF;

			public byte[] Skin3_5_S_GIF;

			public byte[] Skin3_6_S_GIF;

			public byte[] Skin3_7_S_GIF;

			public byte[] Skin3_8_S_GIF;

			public byte[] Skin1_0_G_GIF;

			public byte[] Skin1_1_G_GIF;

			public byte[] Skin1_2_G_GIF;

			public byte[] Skin1_3_G_GIF;

			public byte[] Skin1_4_G_GIF;

			public byte[] Skin1_5_G_GIF;

			public byte[] Skin1_6_G_GIF;

			public byte[] Skin1_7_G_GIF;

			public byte[] Skin1_8_G_GIF;

			public byte[] Skin2_0_G_GIF;

			public byte[] Skin2_1_G_GIF;

			public byte[] Skin2_2_G_GIF;

			public byte[] Skin2_3_G_GIF;

			public byte[] Skin2_4_G_GIF;

			public byte[] Skin2_5_G_GIF;

			public byte[] Skin2_6_G_GIF;

			public byte[] Skin2_7_G_GIF;

			public byte[] Skin2_8_G_GIF;

			public byte[] Skin3_0_G_GIF;

			public byte[] Skin3_1_G_GIF;

			public byte[] Skin3_2_G_GIF;

			public byte[] Skin3_3_G_GIF;

			public byte[] Skin3_4_G_GIF;

			public byte[] Skin3_5_G_GIF;

			public byte[] Skin3_6_G_GIF;

			public byte[] Skin3_7_G_GIF;

			public byte[] Skin3_8_G_GIF;
		}

		public struct t_icon_16x20
		{
			public byte[] dati;
		}

		public struct t_icona
		{
			public string descrizione;

			public general.t_icon_16x20 DatiIco;
		}

		public struct t_image_alien
		{
			public byte[] img;
		}

		/// <summary>
		/// Event_Time and the two event numbers are uints. The seventeen string fields are null in
		/// a default value.
		/// </summary>
		public struct t_logger
		{
			public uint Event_Time;

			public byte Logger_Type;

			/// <summary>
			/// A uint, the same underlying type as EVT_TYPE, so a cast between them keeps the
			/// value. Numbers above 113 have no named member.
			/// </summary>
			public uint TipoEvento;

			public uint NumEvento;

			public byte Att_Rip;

			public string RetStringRec;

			public string LOG_DESCR_ZONA;

			public string LOG_DESCR_AREA;

			public string LOG_DESCR_CODE;

			public string LOG_DESCR_KEY;

			public string LOG_DESCR_TEL;

			public string LOG_DESCR_TIME_T;

			public string LOG_DESCR_SUPT;

			public string LOG_DESCR_EXP;

			public string LOG_DESCR_TAST;

			public string LOG_DESCR_PROX;

			public string LOG_DESCR_SIRE;

			public string LOG_DESCR_TERM;

			public string LOG_DESCR_SCEN;

			public string LOG_DESCR_EVEP;

			public string LOG_DESCR_PANI;

			public string LOG_DESCR_PERT;
		}

		public struct t_macro
		{
			public byte icona;
		}

		public struct t_macro_code
		{
			public ushort tipo;

			public ushort parametro;
		}

		/// <summary>
		/// Has two separate parameter arrays, parametro and paramtro2, each null until allocated.
		/// </summary>
		public struct t_macro_smartlink
		{
			public string descrizione;

			public byte tipo_macro;

			public byte[] parametro;

			public byte tipo_macro2;

			public byte[] paramtro2;

			public uint evento;

			public byte conferma;

			public string DescrizioneEvento;
		}

		public struct t_macro_tast
		{
			public ushort tipo;

			public ushort parametro;

			public general.t_macro_tast_opt opzioni;
		}

		public struct t_macro_tast_opt
		{
			public byte opzioni;
		}

		/// <summary>
		/// PosX, PosY, SizeH and SizeW are ints here but uints in t_mapobject_ALIEN. A negative int
		/// cast to uint wraps, so -1 becomes 4294967295.
		/// </summary>
		public struct t_mapobject
		{
			public int IDSoluzione;

			public bool Presente;

			public int IDMap;

			public string Type;

			public string Img;

			public int PosX;

			public int PosY;

			public int SizeH;

			public int SizeW;

			public int Link;

			public string sLink;

			public int Panel;

			public int Agent;

			/// <summary>
			/// Ten independent byte arrays, File through File10, all null by default. FileName is a
			/// single string.
			/// </summary>
			public byte[] File;

			public byte[] File2;

			public byte[] File3;

			public byte[] File4;

			public byte[] File5;

			public byte[] File6;

			public byte[] File7;

			public byte[] File8;

			public byte[] File9;

			public byte[] File10;

			public string FileName;
		}

		/// <summary>
		/// Par is held inline. stati is an array that is null until allocated and is shared when
		/// the struct is copied.
		/// </summary>
		public struct t_mapobject_ALIEN
		{
			public int IDSoluzione;

			public bool Presente;

			public int IDMap;

			public string Type;

			public string type_string;

			public uint color_type_string;

			public uint PosX;

			public uint PosY;

			public uint SizeH;

			public uint SizeW;

			public int Link;

			public int Panel;

			public general.t_parametri Par;

			public general.t_stati[] stati;
		}

		public struct t_maps
		{
			public int IDSoluzione;

			public bool Presente;

			public int IDMap;

			public string Img;

			public byte[] File;

			public string FileName;
		}

		/// <summary>
		/// Has the same field names, types and order as t_maps, yet it is a separate type, so
		/// values must be copied field by field.
		/// </summary>
		public struct t_maps_ALIEN
		{
			public int IDSoluzione;

			public bool Presente;

			public int IDMap;

			public string Img;

			public byte[] File;

			public string FileName;
		}

		public struct t_messaggi
		{
			public byte NMsg;

			public string Descrizione;

			public byte TipoCodifica;

			public string Note;

			public string TTS;
		}

		public struct t_messaggi_smartlink
		{
			public string messaggio;
		}

		/// <summary>
		/// The messages array and buffmsg are separate arrays, and nothing here links their
		/// lengths.
		/// </summary>
		public struct t_messaggi_vocali
		{
			public general.t_messaggi[] messaggi;

			public byte[] buffmsg;
		}

		/// <summary>
		/// The nested t_numtel_data, and the opzioni_tel inside it, are copied with the struct. The
		/// numero, codice_cliente and chiave strings are shared.
		/// </summary>
		public struct t_numtel
		{
			public string numero;

			public general.t_numtel_data data;

			public uint aree;
		}

		public struct t_numtel_data
		{
			public byte tipo;

			public byte listen_time;

			public string codice_cliente;

			public general.opzioni_tel opzioni;

			public byte criptazione;

			public string chiave;

			public bool Esa;
		}

		public struct t_numtel_smartlink
		{
			public string nome;

			public byte[] numero;

			public byte macro_index;

			public byte code_index;

			public general.t_numtel_smartlink_opz opzioni;
		}

		public struct t_numtel_smartlink_opz
		{
			public byte deviazione;

			public byte lista_nera_in;

			public byte lista_nera_out;

			public byte rifiuta;
		}

		/// <summary>
		/// Four byte fields, each 0 to 255.
		/// </summary>
		public struct t_opt_area
		{
			public byte free;

			public byte autoreset;

			public byte self_arm;

			public byte reset_tel;
		}

		public struct t_opt_out
		{
			public byte opzioni;
		}

		public struct t_opt_tempo
		{
			public byte free;
		}

		public struct t_opt_tmp
		{
			public byte on_su_conteggio;
		}

		public struct t_opzioni_chiavi
		{
			public byte byte_opzioni;
		}

		public struct t_p2sianumtel
		{
			public ushort portaNexus;
		}

		/// <summary>
		/// Five 32-bit uint fields with no arrays, so a copy is fully independent of its source.
		/// </summary>
		public struct t_parametri
		{
			public uint par_0;

			public uint par_1;

			public uint par_2;

			public uint par_3;

			public uint com;
		}

		public struct t_pre_post_trigger
		{
			public byte n_frames;

			public byte frames_rate;

			public byte risoluzione;

			public byte qualita;

			public byte zoom;

			public byte audio;
		}

		/// <summary>
		/// Has four t_macro_code slots held inline (macro_chiave and macro_chiave1 to 3), each made
		/// of two ushorts, so they exist even in a default value.
		/// </summary>
		public struct t_prg_chiavi
		{
			public uint aree;

			public general.t_macro_code macro_chiave;

			public general.t_opzioni_chiavi opzioni;

			public byte timer;

			public bool abilitato;

			public general.t_macro_code macro_chiave1;

			public general.t_macro_code macro_chiave2;

			public general.t_macro_code macro_chiave3;
		}

		public struct t_prg_chiavi_ricevitore
		{
			public byte SN1;

			public byte SN2;

			public byte SN3;

			public byte Mode;
		}

		/// <summary>
		/// tasti_funzione, tasti_generici and out_enable are arrays that are null until allocated,
		/// while opzioni is held inline.
		/// </summary>
		public struct t_prg_codici
		{
			public uint aree;

			public ushort menu_abilitati;

			public general.t_macro_code[] tasti_funzione;

			public general.t_macro_code[] tasti_generici;

			public general.t_code_option opzioni;

			public byte timer;

			public byte[] out_enable;

			public string pin;

			public byte out_loc_enable;

			public byte tipo_cod_utente;
		}

		/// <summary>
		/// The two t_evento_cont arrays are independent and null by default. num_impulsi and
		/// tempo_autoreset are ushort, 0 to 65535.
		/// </summary>
		public struct t_prg_contatore
		{
			public ushort num_impulsi;

			public ushort tempo_autoreset;

			public general.t_evento_cont[] evento_di_start;

			public general.t_evento_cont[] evento_reset;

			public general.t_opt_tempo opzioni;
		}

		/// <summary>
		/// sensitivity and type_amp are bytes. inviato is a bool that is false in a default value.
		/// </summary>
		public struct t_prg_generic_term
		{
			public general.t_prg_generic_term_opt generic_opt;

			public byte sensitivity;

			public byte type_amp;

			public bool inviato;
		}
	}
}
