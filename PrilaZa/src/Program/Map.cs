/*
 * Builds a table of integer addresses and size limits for one panel model, so the rest of the
 * program can use named fields instead of raw numbers. The constructor passes the model code to
 * InizializzaRam_1_00. That method picks a lookup object by model (maps_100 for codes 0 to 2,
 * maps_sol for 3 and 4) and copies one value per field from it by string key. It then derives the
 * k_sw_str_ offsets from k_revision. After the switch, every model gets the same literal command
 * values and the MAX_ sizes, most of them products of counts held in general. Callers read the
 * public fields directly once construction returns.
 */
namespace PrilaZa.Program
{
    /// <summary>
    /// Each instance reflects the model code it was last initialised with. A field that the chosen
    /// branch does not assign keeps the C# default of 0, unless it has a field initializer.
    /// </summary>
    internal class Map
    {
		/// <summary>
		/// Assigned only in the model 3 and 4 branch, as a literal. On a fresh instance for models
		/// 0 to 2 it stays 0. If InizializzaRam_1_00 is called again with a code from 0 to 2, it
		/// keeps the value from the earlier call.
		/// </summary>
		public int eep_wls_siren_type;
		public int exf_options_all;
		public int exf_porta_nexus_sia_ip;
		public int exf_prg_can_cloud;
		public int exf_net_services;
		/// <summary>
		/// Filled in both branches from the key eep_sl_serial_number_prod_16, whose text differs
		/// from the field name. A search by field name will not find the key.
		/// </summary>
		public int ram_serial_number_prod;
		public int eep_disp_presenti;
		public int disp_scomparsi;
		public int disp_sabotati;
		public int eep_fuso_orario;
		public int eep_sl_bus_presenti;
		public int exf_prg_sirena_wls;
		public int eep_wls_sirens;
		public int eep_wls_tastiere;
		/// <summary>
		/// Filled from the key spring_exf_icon_out, so the field's eep_ prefix does not match the
		/// key's exf_ prefix.
		/// </summary>
		public int eep_icon_out;
		public int exf_add_opt_out;
		public int eep_opt_exp;
		public int eep_isteresi_temp;
		public int exf_internet_verify;
		public int eep_opt_per_ev;
		public int exf_peppe_data;
		/// <summary>
		/// Set by a field initializer from the static maps_100.spring_exf_screen, which runs before
		/// the constructor body. InizializzaRam_1_00 never touches it, so models 3 and 4 get the
		/// same value as models 0 to 2.
		/// </summary>
		public int exf_screen = maps_100.spring_exf_screen;
		public int eep_options;
		public int exf_bus_baudrate;
		public int exf_delay_fault_ac;
		public int eep_time_cnt;
		/// <summary>
		/// Read from its own key spring_time_cnt, separate from eep_time_cnt, which uses
		/// spring_eep_time_cnt.
		/// </summary>
		public int time_cnt;
		public int eep_evt_periodico;
		/// <summary>
		/// This field and exf_porta_test_sia_ip are assigned only for models 3 and 4, and stay 0 on
		/// a fresh instance for models 0 to 2.
		/// </summary>
		public int exf_periodo_test_sia_ip;
		public int exf_porta_test_sia_ip;
		public int eep_periodicita;
		public int exf_time_mess_on_kbd;
		public int exf_pin_codici;
		public int exf_icon_16x20;
		/// <summary>
		/// Filled from the key spring_exf_prg_aree even though the field carries an eep_ prefix.
		/// </summary>
		public int eep_prg_aree;
		public int exf_prg_scenari;
		public int exf_prg_macro;
		public int exf_prg_codici;
		public int exf_prg_chiavi;
		public int exf_prg_timers;
		public int exf_prg_video;
		/// <summary>
		/// Filled from the key spring_eep_prg_term; the field name adds _cent, which the key lacks.
		/// </summary>
		public int eep_prg_term_cent;
		public int exf_prg_terminals;
		public int exf_prg_term_onboard;
		/// <summary>
		/// Filled from the key spring_exf_eventi, not from a key with the field's eep_ prefix.
		/// </summary>
		public int eep_eventi;
		public int exf_phone_number;
		public int exf_n_squilli;
		public int exf_n_attempts;
		public int exf_n_messages;
		public int exf_equation_prg;
		public int exf_out_dimm_evt;
		public int exf_net_address;
		public int exf_cloud_url;
		public int iep_cloud_url;
		public int eep_count_log_head;
		public int eep_logger_ev;
		public int eep_tast_presenti;
		public int eep_tast_scomparse;
		public int eep_tast_sabotate;
		public int eep_tastiere_vocali;
		public int eep_user_tast_enable;
		public int exf_prg_tastiere;
		public int exf_prg_proxi;
		public int eep_lett_presenti;
		public int eep_lett_scomparsi;
		public int eep_lett_sabotati;
		public int eep_user_proxi_enable;
		public int eep_exp_presenti;
		public int eep_exp_scomparsi;
		public int eep_exp_sabotati;
		public int eep_exp_clonati;
		public int eep_sirene_presenti;
		public int eep_sirene_scomparsi;
		public int eep_sirene_sabotati;
		public int exf_lingua_utente;
		public int exf_prg_zones;
		public int eep_chiavi_abilitate;
		public int eep_chiavi_programmate;
		public int eep_user_code_enable;
		public int exf_voice_vol;
		public int eep_user_timer_enable;
		public int eep_video_presenti;
		public int exf_guadagno_telefonico;
		public int exf_supervisione_wls;
		public int exf_ritardo_batt_bassa;
		public int eep_guasti_non_pronto;
		public int eep_out_add;
		public int exf_pattern_sirena;
		public int eep_prg_termostato;
		public int stato_timers_rt;
		/// <summary>
		/// A literal 0x2005 set in both branches, unlike stato_timers_rt just above, which is
		/// looked up by key.
		/// </summary>
		public int stato_guasti_rt;
		public int descrizioni_aree;
		/// <summary>
		/// The only descrizioni_ field this class assigns. It is copied from k_sw_str_zone after
		/// the switch, so it equals k_revision plus 24 for models 0 to 4.
		/// </summary>
		public int descrizioni_zone;
		public int descrizioni_codici;
		public int descrizioni_proxi;
		public int descrizioni_tastiere;
		public int descrizioni_expander;
		public int descrizioni_sirene;
		public int descrizioni_sensorivideo;
		public int descrizioni_chiavi;
		public int descrizioni_numtel;
		public int descrizioni_mod_ins;
		public int descrizioni_timers;
		public int descrizioni_superkeys;
		public int descrizioni_evprogr;
		/// <summary>
		/// Base value read from the key spring_k_software_data. Every k_sw_str_ field assigned here
		/// is this base plus a fixed offset, so a change in the lookup moves all of them together.
		/// </summary>
		public int k_revision;
		public int k_sw_str_zone;
		public int k_sw_str_ev_prog;
		public int k_sw_str_aree;
		public int k_sw_str_chiavi;
		public int k_sw_str_codici;
		public int k_sw_str_expander;
		public int k_sw_str_sirene;
		public int k_sw_str_macro;
		public int k_sw_str_mod_ins;
		public int k_sw_str_numtel;
		public int k_sw_str_proxi;
		public int k_sw_str_rele;
		public int k_sw_str_tastiere;
		public int k_sw_str_timers;
		public int k_sw_str_evprog;
		public int k_sw_str_sensorivideo;
		/// <summary>
		/// Read from the key spring_zone_analogiche in both branches.
		/// </summary>
		public int zone_analogiche;
		/// <summary>
		/// The d_ and e_valori_letti values are looked up by keys equal to the field names, without
		/// the spring_ prefix.
		/// </summary>
		public int d_valori_letti;
		public int d_frame_disp_addr;
		public int d_temperatura;
		public int e_valori_letti;
		/// <summary>
		/// A literal 0x040d in both branches, not looked up like e_valori_letti above it.
		/// </summary>
		public int e_valori_letti_WR_EX;
		/// <summary>
		/// The four com_read_ values are the consecutive literals 0x2000 to 0x2003. They are
		/// repeated identically in both branches rather than taken from the lookup.
		/// </summary>
		public int com_read_stato_area;
		public int com_read_tr_zone;
		public int com_read_stato_zone1;
		public int com_read_stato_zone2;
		/// <summary>
		/// A literal 0x4005 in both branches, so it is the same for every handled model.
		/// </summary>
		public int kResetBus;
		/// <summary>
		/// All mod_ values are literals assigned after the switch, so they are set even for a model
		/// code outside 0 to 4.
		/// </summary>
		public int mod_tel_buffer;
		public int mod_dato_a;
		public int mod_status_frame;
		public int mod_cent_disconnect;
		public int mod_cent_codice;
		public int mod_num_squilli;
		public int mod_sens_squillo;
		public int mod_num_opzioni;
		public int mod_revision;
		public int eep_advanced_par;
		public int exf_sensib_squillo;
		public int exf_ritardo_mancanza_linea;
		public int stato_centrale;
		public int var_prg_1;
		public int eep_exp_wireless;
		public int exf_encrypted_key;
		public int exf_sia_ip_url;
		public int exf_prg_generic_term;
		/// <summary>
		/// This field and verificasensarruolati are set inside the branches, while ArruolaSirena
		/// and VerificaSirenaArruolata are set after the switch. For models 0 to 4 each pair ends
		/// with equal values (0x0400 and 0x0507). Only the sirena pair is set for other codes.
		/// </summary>
		public int arruolasensori;
		public int ArruolaSirena;
		public int verificasensarruolati;
		public int VerificaSirenaArruolata;
		public int walk_test_zones;
		public int tastiera_tipo;
		public int lettore_wls_sw;
		public int user_options;
		public int prova_pattern_sirena;
		public int lettori_via_radio;
		public int exf_wls_devices;
		public int exf_wls_keys;
		/// <summary>
		/// Looked up in both branches. exf_bs200_boss below is assigned only for models 3 and 4.
		/// </summary>
		public int exf_prg_bs200;
		public int exf_bs200_boss;
		public int prg_associazioni_terminali_ricevitore;
		/// <summary>
		/// The last value each branch reads, from a key equal to the field name.
		/// </summary>
		public int pw_PwrStatusComplete;
		/// <summary>
		/// The eep_sl_ fields are looked up with keys identical to their own names, so renaming a
		/// field here does not change the key passed to getValue.
		/// </summary>
		public int eep_sl_LIMITE_CREDITO;
		public int eep_sl_SIM900_volume_BALANCE;
		public int eep_sl_SIM900_volume_IN;
		public int eep_sl_SIM900_volume_OUT;
		public int eep_sl_SOS_auto_SMS;
		public int eep_sl_TEMP_REQ_CREDIT;
		public int eep_sl_eventi;
		public int eep_sl_factory_data;
		public int eep_sl_fat_messaggi;
		public int eep_sl_indice_sms;
		public int eep_sl_macro_sms;
		public int eep_sl_messaggi;
		public int eep_sl_n_attempts;
		public int eep_sl_n_messages;
		public int eep_sl_numero_telefonico;
		public int eep_sl_option_req_credit;
		public int eep_sl_opzioni_generiche;
		public int eep_sl_param_req_credit;
		public int eep_sl_phone_number;
		public int eep_sl_ricevi_deviati;
		public int eep_sl_rubo_spazio;
		public int eep_sl_tel_options;
		public int eep_sl_TEMP_RIT_EMERGENCY;
		public int exf_contatori;
		public int exf_temporizzatori;
		public int exf_prg_sirena;
		public int eep_chiavi_serial;
		public int eep_sl_apn_name;
		public int eep_sl_user_apn;
		public int eep_sl_pass_apn;
		public int eep_sl_port;
		public int eep_sl_domain_name;
		public int eep_sl_user_name;
		public int exf_cid_numbers;
		public int eep_sl_GSM_module_revision;
		public int eep_sl_imei_code;
		/// <summary>
		/// Assigned only in the model 3 and 4 branch; stays 0 on a fresh instance for models 0 to
		/// 2.
		/// </summary>
		public int exf_prg_wifi;
		/// <summary>
		/// These five sizes come from field initializers and InizializzaRam_1_00 never changes
		/// them, so they hold for every model code.
		/// </summary>
		public int SSID_NAME_SIZE = 100;
		public int WIFI_PWD_SIZE = 50;
		public int WIFI_VERIFY_URL_SIZE = 50;
		public int WIFI_SECURITY_SIZE = 4;
		public int MAC_ADDRESS_LENGTH = 6;
		public int MAX_NUM_STRUCT_ICONA;
		public int MAX_NUM_STRUCT_PARTIZIONI;
		public int MAX_NUM_STRUCT_MODI_INS;
		public int MAX_NUM_STRUCT_MACRO;
		public int MAX_NUM_STRUCT_CODICI;
		public int MAX_NUM_STRUCT_CHIAVI;
		public int MAX_NUM_STRUCT_TIMERS;
		public int MAX_NUM_STRUCT_EVENTI;
		public int MAX_NUM_STRUCT_TELEFONO;
		public int MAX_NUM_STRUCT_LOGGER;
		/// <summary>
		/// Computed after the switch as the sum of six per-kind sizes, so it depends on those being
		/// set first.
		/// </summary>
		public int MAX_NUM_DISP_PRESENTI;
		public int MAX_NUM_STRUCT_TASTIERE;
		public int MAX_NUM_STRUCT_TASTIERE_PRESENTI;
		public int MAX_NUM_STRUCT_TASTIERE_SCOMPARSE;
		public int MAX_NUM_STRUCT_TASTIERE_SABOTATE;
		public int MAX_NUM_STRUCT_TASTIERE_CLONATE;
		public int MAX_NUM_STRUCT_TASTIERE_ATTIVATI;
		public int MAX_NUM_STRUCT_PROXI;
		public int MAX_NUM_STRUCT_PROXI_PRESENTI;
		public int MAX_NUM_STRUCT_PROXI_SCOMPARSI;
		public int MAX_NUM_STRUCT_PROXI_SABOTATI;
		public int MAX_NUM_STRUCT_PROXI_CLONATI;
		public int MAX_NUM_STRUCT_PROXI_ATTIVATI;
		public int MAX_NUM_STRUCT_EXPANDER_PRESENTI;
		public int MAX_NUM_STRUCT_EXPANDER_SCOMPARSI;
		public int MAX_NUM_STRUCT_EXPANDER_SABOTATI;
		public int MAX_NUM_STRUCT_EXPANDER_CLONATI;
		public int MAX_NUM_STRUCT_SIRENE_PRESENTI;
		public int MAX_NUM_STRUCT_SIRENE_SCOMPARSI;
		public int MAX_NUM_STRUCT_SIRENE_SABOTATI;
		public int MAX_NUM_STRUCT_SIRENE_CLONATI;
		public int MAX_NUM_STRUCT_SL_PRESENTI;
		public int MAX_NUM_STRUCT_SL_SCOMPARSI;
		public int MAX_NUM_STRUCT_SL_SABOTATI;
		public int MAX_NUM_STRUCT_SL_CLONATI;
		public int MAX_NUM_STRUCT_PATTERN;
		public int MAX_NUM_DESCRIZIONI_AREE;
		public int MAX_NUM_DESCRIZIONI_ZONE;
		public int MAX_NUM_DESCRIZIONI_CODICI;
		public int MAX_NUM_DESCRIZIONI_PROXI;
		public int MAX_NUM_DESCRIZIONI_TASTIERE;
		public int MAX_NUM_DESCRIZIONI_EXPANDER;
		public int MAX_NUM_DESCRIZIONI_SIRENE;
		public int MAX_NUM_DESCRIZIONI_SENSORIVIDEO;
		public int MAX_NUM_DESCRIZIONI_CHIAVI;
		public int MAX_NUM_DESCRIZIONI_NUMTEL;
		public int MAX_NUM_DESCRIZIONI_MOD_INS;
		public int MAX_NUM_DESCRIZIONI_TIMERS;
		public int MAX_NUM_DESCRIZIONI_SUPERKEYS;
		public int MAX_NUM_DESCRIZIONI_EVPROG;
		public int MAX_STRUCT_REVISION;
		public int MAX_NUM_EXP_WIRELESS;
		public int MAX_NUM_WLS_PGM_DATA;
		public int MAX_NUM_LETTORI_VIA_RADIO;
		public int MAX_NUM_STRUCT_TEMPORIZZATORI;
		public int MAX_NUM_STRUCT_CONTATORI;
		public int MAX_NUM_STRUCT_LED_SIRENE;
		public int MAX_NUM_STRUCT_SLBUS;
		public int MAX_NUM_STRUCT_SENSORIVIDEO;
		public int MAX_NUM_STRUCT_SENSORIVIDEO_PRESENTI;
		public int MAX_NUM_STRUCT_CHIAVI_CRIPT;
		public int MAX_NUM_STRUCT_SIAIP_URL;
		public int MAX_NUM_PRG_ASSOCIAZIONI_TERMINALI_RICEVITORE;
		public int MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200;
		public int MAX_NUM_PRG_EXTRA_RICEVITORE_BS200;
		public int MAX_NUM_PRG_SENSORI_RICEVITORE_BS200;
		public int MAX_NUM_PRG_BOSS;
		/// <summary>
		/// These limits are bytes, not ints. The values assigned to them (1 and 3) fit, but any
		/// value placed here must stay within 0 to 255.
		/// </summary>
		public byte MAX_NUM_VOLUME;
		public byte MAX_NUM_LIMITE_CREDITO;
		public byte MAX_NUM_REQ_CREDITO;
		/// <summary>
		/// Declared int, unlike its byte neighbours, and it holds 364, which would not fit in a
		/// byte.
		/// </summary>
		public int MAX_NUM_PAR_REQ_CREDITO;
		public byte MAX_NUM_OPT_REQ_CREDITO;
		public int MAX_NUM_STRUCT_SMS;
		public int MAX_NUM_NUMTEL_SL;
		public int MAX_NUM_MACRO_SL;
		public int MAX_NUM_EVENTI_PROGRAMMABILI;
		public int MAX_NUM_CHIAVI_SERIAL;
		public int MAX_EEP_SL_APN_NAME;
		public int MAX_EEP_SL_USER_APN;
		public int MAX_EEP_SL_PASS_APN;
		public int MAX_EEP_SL_PORT;
		public int MAX_EEP_SL_DOMAIN_NAME;
		public int MAX_EEP_SL_USER_NAME;
		//-------------------------------------------------------
		//-------------------------------------------------------
		public Map(string Firmware, short Modello)
        {
			// All setup is delegated here. By the time it runs, field initializers such as
			// exf_screen and SSID_NAME_SIZE have already set their values.
			InizializzaRam_1_00(Modello);
		}
		//-------------------------------------------------------
		public void InizializzaRam_1_00(short Modello)
		{
			// Codes 0, 1 and 2 share the maps_100 lookup, and 3 and 4 share maps_sol. Any other
			// value matches no case: every field assigned only inside the switch keeps its
			// previous value (0 on a fresh instance), while the code after the switch still runs.
			switch (Modello)
			{
				case 0:
				case 1:
				case 2:
					// A new lookup object is created on every call. Each value in this branch
					// comes from it through getValue with a string key.
					maps_100 prg100 = new maps_100();
					exf_porta_nexus_sia_ip = prg100.getValue("spring_exf_porta_nexus_sia_ip");					
					
					exf_options_all = prg100.getValue("spring_exf_options_all");
					exf_prg_can_cloud = prg100.getValue("spring_exf_prg_can_cloud");

					exf_net_services = prg100.getValue("spring_exf_net_services");
					// Key text eep_sl_serial_number_prod_16 differs from the field name
					// ram_serial_number_prod; the maps_sol branch uses the same key.
					ram_serial_number_prod = prg100.getValue("eep_sl_serial_number_prod_16");

					eep_fuso_orario = prg100.getValue("spring_eep_fuso_orario");

					eep_disp_presenti = prg100.getValue("spring_eep_disp_presenti");
					disp_scomparsi = prg100.getValue("spring_disp_scomparsi");
					disp_sabotati = prg100.getValue("spring_disp_sabotati");

					exf_prg_sirena_wls = prg100.getValue("spring_exf_prg_sirena_wls");
					eep_wls_sirens = prg100.getValue("spring_eep_wls_sirens");
					eep_wls_tastiere = prg100.getValue("spring_eep_wls_tastiere");

					exf_out_dimm_evt = prg100.getValue("spring_exf_out_dimm_evt");
					exf_net_address = prg100.getValue("spring_exf_net_address");
					exf_cloud_url = prg100.getValue("spring_exf_cloud_url");
					iep_cloud_url = prg100.getValue("spring_iep_cloud_url");

					// The field is eep_icon_out but the key is spring_exf_icon_out; both branches
					// use this pairing.
					eep_icon_out = prg100.getValue("spring_exf_icon_out");
					exf_add_opt_out = prg100.getValue("spring_exf_add_opt_out");
					eep_opt_exp = prg100.getValue("spring_eep_opt_exp");
					eep_isteresi_temp = prg100.getValue("spring_eep_isteresi_temp");
					exf_internet_verify = prg100.getValue("spring_exf_internet_verify");
					eep_opt_per_ev = prg100.getValue("spring_eep_opt_per_ev");
					exf_peppe_data = prg100.getValue("spring_exf_peppe_data");
					eep_options = prg100.getValue("spring_eep_options");
					exf_bus_baudrate = prg100.getValue("spring_exf_bus_baudrate");
					exf_delay_fault_ac = prg100.getValue("spring_exf_delay_fault_ac");
					eep_time_cnt = prg100.getValue("spring_eep_time_cnt");
					eep_evt_periodico = prg100.getValue("spring_eep_evt_periodico");
					eep_periodicita = prg100.getValue("spring_eep_periodicita");
					exf_time_mess_on_kbd = prg100.getValue("spring_exf_time_mess_on_kbd");
					exf_pin_codici = prg100.getValue("spring_exf_pin_codici");
					exf_cid_numbers = prg100.getValue("spring_exf_cid_numbers");
					exf_icon_16x20 = prg100.getValue("spring_exf_icon_16x20");
					// Field eep_prg_aree is paired with key spring_exf_prg_aree, in both branches.
					eep_prg_aree = prg100.getValue("spring_exf_prg_aree");
					exf_prg_scenari = prg100.getValue("spring_exf_prg_scenari");
					exf_prg_macro = prg100.getValue("spring_exf_prg_macro");
					exf_prg_codici = prg100.getValue("spring_exf_prg_codici");
					exf_prg_chiavi = prg100.getValue("spring_exf_prg_chiavi");
					exf_prg_timers = prg100.getValue("spring_exf_prg_timers");
					exf_prg_video = prg100.getValue("spring_exf_prg_video");
					// Field eep_prg_term_cent is paired with key spring_eep_prg_term.
					eep_prg_term_cent = prg100.getValue("spring_eep_prg_term");
					exf_prg_terminals = prg100.getValue("spring_exf_prg_terminals");
					exf_prg_term_onboard = prg100.getValue("spring_exf_prg_term_onboard");
					exf_prg_zones = prg100.getValue("spring_exf_prg_zones");
					eep_chiavi_abilitate = prg100.getValue("spring_eep_chiavi_abilitate");
					eep_chiavi_programmate = prg100.getValue("spring_eep_chiavi_programmate");
					eep_user_code_enable = prg100.getValue("spring_eep_user_code_enable");
					exf_voice_vol = prg100.getValue("spring_exf_voice_vol");
					eep_user_timer_enable = prg100.getValue("spring_eep_user_timer_enable");
					exf_guadagno_telefonico = prg100.getValue("spring_exf_guadagno_telefonico");
					exf_supervisione_wls = prg100.getValue("spring_exf_supervisione_wls");
					exf_ritardo_batt_bassa = prg100.getValue("spring_exf_ritardo_batt_bassa");
					eep_guasti_non_pronto = prg100.getValue("spring_eep_guasti_non_pronto");
					eep_out_add = prg100.getValue("spring_eep_out_add");
					exf_pattern_sirena = prg100.getValue("spring_exf_pattern_sirena");
					eep_prg_termostato = prg100.getValue("spring_eep_prg_termostato");

					// Field eep_eventi is paired with key spring_exf_eventi.
					eep_eventi = prg100.getValue("spring_exf_eventi");
					exf_phone_number = prg100.getValue("spring_exf_phone_number");
					exf_n_squilli = prg100.getValue("spring_exf_n_squilli");
					exf_n_attempts = prg100.getValue("spring_exf_n_attempts");
					exf_n_messages = prg100.getValue("spring_exf_n_messages");
					exf_equation_prg = prg100.getValue("spring_exf_equation_prg");
					eep_count_log_head = prg100.getValue("spring_eep_count_log_head");
					eep_logger_ev = prg100.getValue("spring_eep_logger_ev");
					
					// Field eep_chiavi_serial is paired with key spring_exf_chiavi_serial.
					eep_chiavi_serial = prg100.getValue("spring_exf_chiavi_serial");
					eep_user_tast_enable = prg100.getValue("spring_eep_user_tast_enable");
					eep_user_proxi_enable = prg100.getValue("spring_eep_user_proxi_enable");
					exf_prg_tastiere = prg100.getValue("spring_exf_prg_tastiere");
					exf_prg_proxi = prg100.getValue("spring_exf_prg_proxi");

					exf_lingua_utente = prg100.getValue("spring_exf_lingua_utente");
					exf_prg_generic_term = prg100.getValue("spring_exf_prg_generic_term");

					exf_contatori = prg100.getValue("spring_exf_contatori");
					exf_temporizzatori = prg100.getValue("spring_exf_temporizzatori");
					exf_prg_sirena = prg100.getValue("spring_exf_prg_sirena");

					eep_advanced_par = prg100.getValue("spring_eep_advanced_par");
					exf_sensib_squillo = prg100.getValue("spring_exf_sensib_squillo");
					exf_ritardo_mancanza_linea = prg100.getValue("spring_exf_ritardo_mancanza_linea");
					eep_exp_wireless = prg100.getValue("spring_eep_exp_wireless");
					exf_encrypted_key = prg100.getValue("spring_exf_encrypted_key");
					exf_sia_ip_url = prg100.getValue("spring_exf_sia_ip_url");

					eep_tast_sabotate = prg100.getValue("spring_tastiere_sabotate");
					eep_tastiere_vocali = prg100.getValue("spring_tastiere_vocali");
					eep_exp_sabotati = prg100.getValue("spring_expander_sabotati");
					eep_lett_sabotati = prg100.getValue("spring_proxi_sabotati");
					eep_sirene_sabotati = prg100.getValue("spring_sirene_sabotate");

					exf_wls_devices = prg100.getValue("spring_exf_wls_devices");
					exf_wls_keys = prg100.getValue("spring_exf_wls_keys");
					exf_prg_bs200 = prg100.getValue("spring_exf_prg_bs200");

					time_cnt = prg100.getValue("spring_time_cnt");
					stato_timers_rt = prg100.getValue("spring_stato_timers_rt");

					// Each k_sw_str_ offset is k_revision plus 20 plus a step. Most steps are 4
					// apart, but rele to sirene is 8 and sirene to ev_prog is 20. For example, if
					// k_revision were 1000, k_sw_str_aree would be 1020, k_sw_str_zone 1024 and
					// k_sw_str_sensorivideo 1092.
					k_revision = prg100.getValue("spring_k_software_data");
					k_sw_str_aree = k_revision + 20;
					k_sw_str_zone = k_revision + 20 + 4;
					k_sw_str_codici = k_revision + 20 + 8;
					k_sw_str_proxi = k_revision + 20 + 12;
					k_sw_str_tastiere = k_revision + 20 + 16;
					k_sw_str_expander = k_revision + 20 + 20;
					k_sw_str_chiavi = k_revision + 20 + 24;
					k_sw_str_numtel = k_revision + 20 + 28;
					k_sw_str_mod_ins = k_revision + 20 + 32;
					k_sw_str_timers = k_revision + 20 + 36;
					k_sw_str_rele = k_revision + 20 + 40;
					// Placed 8 past k_sw_str_rele rather than 4, so the gap between rele and
					// sirene is twice the usual step.
					k_sw_str_sirene = k_revision + 20 + 48;
					// Placed 20 past k_sw_str_sirene; no field in this class is given an offset in
					// between.
					k_sw_str_ev_prog = k_revision + 20 + 68;
					k_sw_str_sensorivideo = k_revision + 20 + 72;
					
					zone_analogiche = prg100.getValue("spring_zone_analogiche");
					stato_centrale = prg100.getValue("spring_stato_centrale");
					var_prg_1 = prg100.getValue("spring_var_prg_1");
					walk_test_zones = prg100.getValue("spring_walk_test_zones");
					user_options = prg100.getValue("spring_user_options");
					lettori_via_radio = prg100.getValue("spring_lettori_via_radio");

					// From here the keys drop the spring_ prefix, and each key string equals its
					// field name.
					eep_sl_LIMITE_CREDITO = prg100.getValue("eep_sl_LIMITE_CREDITO");
					eep_sl_SIM900_volume_BALANCE = prg100.getValue("eep_sl_SIM900_volume_BALANCE");
					eep_sl_SIM900_volume_IN = prg100.getValue("eep_sl_SIM900_volume_IN");
					eep_sl_SIM900_volume_OUT = prg100.getValue("eep_sl_SIM900_volume_OUT");
					eep_sl_SOS_auto_SMS = prg100.getValue("eep_sl_SOS_auto_SMS");
					eep_sl_TEMP_REQ_CREDIT = prg100.getValue("eep_sl_TEMP_REQ_CREDIT");

					eep_sl_eventi = prg100.getValue("eep_sl_eventi");
					eep_sl_factory_data = prg100.getValue("eep_sl_factory_data");
					eep_sl_fat_messaggi = prg100.getValue("eep_sl_fat_messaggi");
					eep_sl_indice_sms = prg100.getValue("eep_sl_indice_sms");
					eep_sl_macro_sms = prg100.getValue("eep_sl_macro_sms");
					eep_sl_messaggi = prg100.getValue("eep_sl_messaggi");
					eep_sl_n_attempts = prg100.getValue("eep_sl_n_attempts");
					eep_sl_n_messages = prg100.getValue("eep_sl_n_messages");
					eep_sl_numero_telefonico = prg100.getValue("eep_sl_numero_telefonico");
					eep_sl_option_req_credit = prg100.getValue("eep_sl_option_req_credit");
					eep_sl_opzioni_generiche = prg100.getValue("eep_sl_opzioni_generiche");
					eep_sl_param_req_credit = prg100.getValue("eep_sl_param_req_credit");
					eep_sl_phone_number = prg100.getValue("eep_sl_phone_number");
					eep_sl_ricevi_deviati = prg100.getValue("eep_sl_ricevi_deviati");
					eep_sl_rubo_spazio = prg100.getValue("eep_sl_rubo_spazio");
					eep_sl_tel_options = prg100.getValue("eep_sl_tel_options");
					eep_sl_TEMP_RIT_EMERGENCY = prg100.getValue("eep_sl_TEMP_RIT_EMERGENCY");
					eep_sl_apn_name = prg100.getValue("eep_sl_apn_name");
					eep_sl_user_apn = prg100.getValue("eep_sl_user_apn");
					eep_sl_pass_apn = prg100.getValue("eep_sl_pass_apn");
					eep_sl_port = prg100.getValue("eep_sl_port");
					eep_sl_domain_name = prg100.getValue("eep_sl_domain_name");
					eep_sl_user_name = prg100.getValue("eep_sl_user_name");
					eep_sl_GSM_module_revision = prg100.getValue("eep_sl_GSM_module_revision");
					eep_sl_imei_code = prg100.getValue("eep_sl_imei_code");


					// The first four values here are looked up. The lines after them switch to
					// fixed literals that do not depend on the lookup object.
					d_valori_letti = prg100.getValue("d_valori_letti");
					d_frame_disp_addr = prg100.getValue("d_frame_disp_addr");
					d_temperatura = prg100.getValue("d_temperatura");
					e_valori_letti = prg100.getValue("e_valori_letti");
					// These literal command values are repeated, in the same order, in the model 3
					// and 4 branch. A change made in one branch must be copied to the other, or
					// the two model groups will differ.
					kResetBus = 0x4005;
					e_valori_letti_WR_EX = 0x040d;
					com_read_stato_area = 0x2000;
					com_read_tr_zone = 0x2001;
					com_read_stato_zone1 = 0x2002;
					com_read_stato_zone2 = 0x2003;
					stato_guasti_rt = 0x2005;
					tastiera_tipo = 0x0459;
					lettore_wls_sw = 0x0d94;
					arruolasensori = 0x0400;
					verificasensarruolati = 0x0507;

					// Read last in the branch; the comment names the lookup class it comes from.
					pw_PwrStatusComplete = prg100.getValue("pw_PwrStatusComplete");   // maps_100
					break;
				case 3:
				case 4:
					// Assigns every field the maps_100 branch sets, with some keys in a different
					// order. It also sets exf_periodo_test_sia_ip, exf_porta_test_sia_ip,
					// exf_bs200_boss, exf_prg_wifi and eep_wls_siren_type, which models 0 to 2
					// leave untouched.
					maps_sol prg_sol = new maps_sol();
					exf_porta_nexus_sia_ip = prg_sol.getValue("spring_exf_porta_nexus_sia_ip");
					
					exf_options_all = prg_sol.getValue("spring_exf_options_all");
					exf_net_services = prg_sol.getValue("spring_exf_net_services");
					ram_serial_number_prod = prg_sol.getValue("eep_sl_serial_number_prod_16");
					eep_fuso_orario = prg_sol.getValue("spring_eep_fuso_orario");

					eep_disp_presenti = prg_sol.getValue("spring_eep_disp_presenti");
					disp_scomparsi = prg_sol.getValue("spring_disp_scomparsi");
					disp_sabotati = prg_sol.getValue("spring_disp_sabotati");

					exf_prg_sirena_wls = prg_sol.getValue("spring_exf_prg_sirena_wls");
					eep_wls_sirens = prg_sol.getValue("spring_eep_wls_sirens");
					eep_wls_tastiere = prg_sol.getValue("spring_eep_wls_tastiere");

					exf_out_dimm_evt = prg_sol.getValue("spring_exf_out_dimm_evt");
					exf_net_address = prg_sol.getValue("spring_exf_net_address");
					exf_cloud_url = prg_sol.getValue("spring_exf_cloud_url");
					iep_cloud_url = prg_sol.getValue("spring_iep_cloud_url");

					eep_icon_out = prg_sol.getValue("spring_exf_icon_out");
					exf_add_opt_out = prg_sol.getValue("spring_exf_add_opt_out");
					eep_opt_exp = prg_sol.getValue("spring_eep_opt_exp");
					eep_isteresi_temp = prg_sol.getValue("spring_eep_isteresi_temp");
					exf_internet_verify = prg_sol.getValue("spring_exf_internet_verify");
					// Same key as in the maps_100 branch, read here after exf_internet_verify
					// rather than near the top.
					exf_prg_can_cloud = prg_sol.getValue("spring_exf_prg_can_cloud");
					eep_opt_per_ev = prg_sol.getValue("spring_eep_opt_per_ev");
					exf_peppe_data = prg_sol.getValue("spring_exf_peppe_data");
					eep_options = prg_sol.getValue("spring_eep_options");
					exf_bus_baudrate = prg_sol.getValue("spring_exf_bus_baudrate");
					exf_delay_fault_ac = prg_sol.getValue("spring_exf_delay_fault_ac");
					eep_time_cnt = prg_sol.getValue("spring_eep_time_cnt");

					eep_evt_periodico = prg_sol.getValue("spring_eep_evt_periodico");
					// This field and exf_porta_test_sia_ip on the next line appear only in this
					// branch.
					exf_periodo_test_sia_ip = prg_sol.getValue("spring_exf_periodo_test_sia_ip");
					exf_porta_test_sia_ip = prg_sol.getValue("spring_exf_porta_test_sia_ip");
					eep_periodicita = prg_sol.getValue("spring_eep_periodicita");

					exf_time_mess_on_kbd = prg_sol.getValue("spring_exf_time_mess_on_kbd");
					exf_pin_codici = prg_sol.getValue("spring_exf_pin_codici");
					exf_cid_numbers = prg_sol.getValue("spring_exf_cid_numbers");
					exf_icon_16x20 = prg_sol.getValue("spring_exf_icon_16x20");
					eep_prg_aree = prg_sol.getValue("spring_exf_prg_aree");
					exf_prg_scenari = prg_sol.getValue("spring_exf_prg_scenari");
					exf_prg_macro = prg_sol.getValue("spring_exf_prg_macro");
					exf_prg_codici = prg_sol.getValue("spring_exf_prg_codici");
					exf_prg_chiavi = prg_sol.getValue("spring_exf_prg_chiavi");
					exf_prg_timers = prg_sol.getValue("spring_exf_prg_timers");
					exf_prg_video = prg_sol.getValue("spring_exf_prg_video");
					eep_prg_term_cent = prg_sol.getValue("spring_eep_prg_term");
					exf_prg_terminals = prg_sol.getValue("spring_exf_prg_terminals");
					exf_prg_term_onboard = prg_sol.getValue("spring_exf_prg_term_onboard");
					exf_prg_zones = prg_sol.getValue("spring_exf_prg_zones");
					eep_chiavi_abilitate = prg_sol.getValue("spring_eep_chiavi_abilitate");
					eep_chiavi_programmate = prg_sol.getValue("spring_eep_chiavi_programmate");
					eep_user_code_enable = prg_sol.getValue("spring_eep_user_code_enable");
					exf_voice_vol = prg_sol.getValue("spring_exf_voice_vol");
					eep_user_timer_enable = prg_sol.getValue("spring_eep_user_timer_enable");
					exf_guadagno_telefonico = prg_sol.getValue("spring_exf_guadagno_telefonico");
					exf_supervisione_wls = prg_sol.getValue("spring_exf_supervisione_wls");
					exf_ritardo_batt_bassa = prg_sol.getValue("spring_exf_ritardo_batt_bassa");
					eep_guasti_non_pronto = prg_sol.getValue("spring_eep_guasti_non_pronto");
					eep_out_add = prg_sol.getValue("spring_eep_out_add");
					exf_pattern_sirena = prg_sol.getValue("spring_exf_pattern_sirena");
					eep_prg_termostato = prg_sol.getValue("spring_eep_prg_termostato");
					
					eep_eventi = prg_sol.getValue("spring_exf_eventi");
					exf_phone_number = prg_sol.getValue("spring_exf_phone_number");
					exf_n_squilli = prg_sol.getValue("spring_exf_n_squilli");
					exf_n_attempts = prg_sol.getValue("spring_exf_n_attempts");
					exf_n_messages = prg_sol.getValue("spring_exf_n_messages");
					exf_equation_prg = prg_sol.getValue("spring_exf_equation_prg");
					eep_count_log_head = prg_sol.getValue("spring_eep_count_log_head");
					eep_logger_ev = prg_sol.getValue("spring_eep_logger_ev");
					
					eep_chiavi_serial = prg_sol.getValue("spring_exf_chiavi_serial");
					eep_user_tast_enable = prg_sol.getValue("spring_eep_user_tast_enable");
					eep_user_proxi_enable = prg_sol.getValue("spring_eep_user_proxi_enable");
					exf_prg_tastiere = prg_sol.getValue("spring_exf_prg_tastiere");
					exf_prg_proxi = prg_sol.getValue("spring_exf_prg_proxi");

					exf_lingua_utente = prg_sol.getValue("spring_exf_lingua_utente");
					exf_prg_generic_term = prg_sol.getValue("spring_exf_prg_generic_term");

					exf_contatori = prg_sol.getValue("spring_exf_contatori");
					exf_temporizzatori = prg_sol.getValue("spring_exf_temporizzatori");
					exf_prg_sirena = prg_sol.getValue("spring_exf_prg_sirena");

					eep_advanced_par = prg_sol.getValue("spring_eep_advanced_par");
					exf_sensib_squillo = prg_sol.getValue("spring_exf_sensib_squillo");
					exf_ritardo_mancanza_linea = prg_sol.getValue("spring_exf_ritardo_mancanza_linea");
					eep_exp_wireless = prg_sol.getValue("spring_eep_exp_wireless");
					exf_encrypted_key = prg_sol.getValue("spring_exf_encrypted_key");
					exf_sia_ip_url = prg_sol.getValue("spring_exf_sia_ip_url");

					eep_tast_sabotate = prg_sol.getValue("spring_tastiere_sabotate");
					eep_tastiere_vocali = prg_sol.getValue("spring_tastiere_vocali");
					eep_exp_sabotati = prg_sol.getValue("spring_expander_sabotati");
					eep_lett_sabotati = prg_sol.getValue("spring_proxi_sabotati");
					eep_sirene_sabotati = prg_sol.getValue("spring_sirene_sabotate");

					exf_wls_devices = prg_sol.getValue("spring_exf_wls_devices");
					exf_wls_keys = prg_sol.getValue("spring_exf_wls_keys");
					exf_prg_bs200 = prg_sol.getValue("spring_exf_prg_bs200");
					// These two lookups exist only in this branch. exf_prg_bs200 above is shared
					// with models 0 to 2.
					exf_bs200_boss = prg_sol.getValue("spring_exf_bs200_boss");
					exf_prg_wifi = prg_sol.getValue("spring_exf_prg_wifi");

					time_cnt = prg_sol.getValue("spring_time_cnt");
					stato_timers_rt = prg_sol.getValue("spring_stato_timers_rt");

					// Same derivation as in the maps_100 branch; both must use identical offsets
					// or descrizioni_zone will differ between model groups.
					k_revision = prg_sol.getValue("spring_k_software_data");
					k_sw_str_aree = k_revision + 20;
					k_sw_str_zone = k_revision + 20 + 4;
					k_sw_str_codici = k_revision + 20 + 8;
					k_sw_str_proxi = k_revision + 20 + 12;
					k_sw_str_tastiere = k_revision + 20 + 16;
					k_sw_str_expander = k_revision + 20 + 20;
					k_sw_str_chiavi = k_revision + 20 + 24;
					k_sw_str_numtel = k_revision + 20 + 28;
					k_sw_str_mod_ins = k_revision + 20 + 32;
					k_sw_str_timers = k_revision + 20 + 36;
					k_sw_str_rele = k_revision + 20 + 40;
					k_sw_str_sirene = k_revision + 20 + 48;
					k_sw_str_ev_prog = k_revision + 20 + 68;
					k_sw_str_sensorivideo = k_revision + 20 + 72;

					zone_analogiche = prg_sol.getValue("spring_zone_analogiche");
					stato_centrale = prg_sol.getValue("spring_stato_centrale");
					var_prg_1 = prg_sol.getValue("spring_var_prg_1");
					walk_test_zones = prg_sol.getValue("spring_walk_test_zones");
					user_options = prg_sol.getValue("spring_user_options");
					lettori_via_radio = prg_sol.getValue("spring_lettori_via_radio");
					eep_sl_LIMITE_CREDITO = prg_sol.getValue("eep_sl_LIMITE_CREDITO");
					eep_sl_SIM900_volume_BALANCE = prg_sol.getValue("eep_sl_SIM900_volume_BALANCE");
					eep_sl_SIM900_volume_IN = prg_sol.getValue("eep_sl_SIM900_volume_IN");
					eep_sl_SIM900_volume_OUT = prg_sol.getValue("eep_sl_SIM900_volume_OUT");
					eep_sl_SOS_auto_SMS = prg_sol.getValue("eep_sl_SOS_auto_SMS");
					eep_sl_TEMP_REQ_CREDIT = prg_sol.getValue("eep_sl_TEMP_REQ_CREDIT");

					eep_sl_eventi = prg_sol.getValue("eep_sl_eventi");
					eep_sl_factory_data = prg_sol.getValue("eep_sl_factory_data");
					eep_sl_fat_messaggi = prg_sol.getValue("eep_sl_fat_messaggi");
					eep_sl_indice_sms = prg_sol.getValue("eep_sl_indice_sms");
					eep_sl_macro_sms = prg_sol.getValue("eep_sl_macro_sms");
					eep_sl_messaggi = prg_sol.getValue("eep_sl_messaggi");
					eep_sl_n_attempts = prg_sol.getValue("eep_sl_n_attempts");
					eep_sl_n_messages = prg_sol.getValue("eep_sl_n_messages");
					eep_sl_numero_telefonico = prg_sol.getValue("eep_sl_numero_telefonico");
					eep_sl_option_req_credit = prg_sol.getValue("eep_sl_option_req_credit");
					eep_sl_opzioni_generiche = prg_sol.getValue("eep_sl_opzioni_generiche");
					eep_sl_param_req_credit = prg_sol.getValue("eep_sl_param_req_credit");
					eep_sl_phone_number = prg_sol.getValue("eep_sl_phone_number");
					eep_sl_ricevi_deviati = prg_sol.getValue("eep_sl_ricevi_deviati");
					eep_sl_rubo_spazio = prg_sol.getValue("eep_sl_rubo_spazio");
					eep_sl_tel_options = prg_sol.getValue("eep_sl_tel_options");
					eep_sl_TEMP_RIT_EMERGENCY = prg_sol.getValue("eep_sl_TEMP_RIT_EMERGENCY");
					eep_sl_apn_name = prg_sol.getValue("eep_sl_apn_name");
					eep_sl_user_apn = prg_sol.getValue("eep_sl_user_apn");
					eep_sl_pass_apn = prg_sol.getValue("eep_sl_pass_apn");
					eep_sl_port = prg_sol.getValue("eep_sl_port");
					eep_sl_domain_name = prg_sol.getValue("eep_sl_domain_name");
					eep_sl_user_name = prg_sol.getValue("eep_sl_user_name");
					eep_sl_GSM_module_revision = prg_sol.getValue("eep_sl_GSM_module_revision");
					eep_sl_imei_code = prg_sol.getValue("eep_sl_imei_code");

					d_valori_letti = prg_sol.getValue("d_valori_letti");
					d_frame_disp_addr = prg_sol.getValue("d_frame_disp_addr");
					d_temperatura = prg_sol.getValue("d_temperatura");
					e_valori_letti = prg_sol.getValue("e_valori_letti");
					kResetBus = 0x4005;
					// A literal set only for models 3 and 4. It is the one fixed value in this
					// list with no counterpart in the models 0 to 2 branch.
					eep_wls_siren_type = 0x18000;
					e_valori_letti_WR_EX = 0x040d;
					com_read_stato_area = 0x2000;
					com_read_tr_zone = 0x2001;
					com_read_stato_zone1 = 0x2002;
					com_read_stato_zone2 = 0x2003;
					stato_guasti_rt = 0x2005;
					tastiera_tipo = 0x0459;
					lettore_wls_sw = 0x0d94;
					arruolasensori = 0x0400;
					verificasensarruolati = 0x0507;

					pw_PwrStatusComplete = prg_sol.getValue("pw_PwrStatusComplete");   // maps_sol
					break;
			}

			// Assigned after the switch, so these and everything below are set for any Modello,
			// including codes with no case.
			ArruolaSirena = 0x0400;
			VerificaSirenaArruolata = 0x0507;

			mod_tel_buffer = 0x0A08;
			mod_dato_a = 0x0900;
			mod_status_frame = 0x0A5A;
			mod_cent_disconnect = 0x4004;
			mod_cent_codice = 0x4002;
			mod_num_squilli = 0x0A62;
			mod_sens_squillo = 0x0A63;
			mod_num_opzioni = 0x0A5E;
			// A literal, set the same way for every model code.
			mod_revision = 0xFED0;

			prova_pattern_sirena = 0x0116;
			// A literal shared by all models; MAX_NUM_PRG_ASSOCIAZIONI_TERMINALI_RICEVITORE below
			// gives its size as 150.
			prg_associazioni_terminali_ricevitore = 0x9000;

			//-------------------------------------------------------
			MAX_NUM_STRUCT_ICONA = general.MAX_NUM_DATI_ICONA * general.MAX_NUM_ICONE;
			// Each STRUCT size is an item count from general times the per-item data count, so
			// changing either constant in general resizes the area. MAX_NUM_STRUCT_MACRO on the
			// following line is the count alone, with no per-item factor.
			MAX_NUM_STRUCT_PARTIZIONI = general.MAX_NUM_PARTIZIONI * general.MAX_NUM_DATI_PARTIZIONI;
			MAX_NUM_STRUCT_MODI_INS = general.MAX_NUM_MODI_INS * general.MAX_NUM_DATI_MODI_INS;
			MAX_NUM_STRUCT_MACRO = general.MAX_NUM_MACRO;
			MAX_NUM_STRUCT_CODICI = general.MAX_NUM_CODICI * general.MAX_NUM_DATI_CODICI;
			MAX_NUM_STRUCT_CHIAVI = general.MAX_NUM_CHIAVI * general.MAX_NUM_DATI_CHIAVI;
			MAX_NUM_STRUCT_TIMERS = general.MAX_NUM_TIMERS * general.MAX_NUM_DATI_TIMERS;
			MAX_NUM_STRUCT_EVENTI = general.MAX_NUM_EVENTI * general.MAX_NUM_DATI_EVENTI;
			MAX_NUM_STRUCT_TELEFONO = general.MAX_NUM_TELEFONO * general.MAX_NUM_DATI_TELEFONO;
			MAX_NUM_STRUCT_LOGGER = general.MAX_NUM_LOGGER * general.MAX_NUM_DATI_LOGGER;

			MAX_NUM_STRUCT_TASTIERE = general.MAX_NUM_TASTIERE * general.MAX_NUM_DATI_TASTIERE;
			// The per-state sizes for keypads, proxi, expanders, sirens and SL devices are
			// literals, not derived from the device counts in general.
			MAX_NUM_STRUCT_TASTIERE_PRESENTI = 2;
			MAX_NUM_STRUCT_TASTIERE_SCOMPARSE = 2;
			MAX_NUM_STRUCT_TASTIERE_SABOTATE = 2;
			MAX_NUM_STRUCT_TASTIERE_CLONATE = 2;
			MAX_NUM_STRUCT_TASTIERE_ATTIVATI = 2;

			MAX_NUM_STRUCT_SENSORIVIDEO_PRESENTI = 2;
			MAX_NUM_STRUCT_SLBUS = 2;

			MAX_NUM_STRUCT_PROXI = general.MAX_NUM_PROXI * general.MAX_NUM_DATI_PROXI;
			MAX_NUM_STRUCT_PROXI_PRESENTI = 4;
			MAX_NUM_STRUCT_PROXI_SCOMPARSI = 4;
			MAX_NUM_STRUCT_PROXI_SABOTATI = 4;
			MAX_NUM_STRUCT_PROXI_CLONATI = 4;
			MAX_NUM_STRUCT_PROXI_ATTIVATI = 6;

			MAX_NUM_STRUCT_EXPANDER_PRESENTI = 6;
			MAX_NUM_STRUCT_EXPANDER_SCOMPARSI = 6;
			MAX_NUM_STRUCT_EXPANDER_SABOTATI = 6;
			MAX_NUM_STRUCT_EXPANDER_CLONATI = 6;

			MAX_NUM_STRUCT_SIRENE_PRESENTI = 2;
			MAX_NUM_STRUCT_SIRENE_SCOMPARSI = 2;
			MAX_NUM_STRUCT_SIRENE_SABOTATI = 2;
			MAX_NUM_STRUCT_SIRENE_CLONATI = 2;

			MAX_NUM_STRUCT_SL_PRESENTI = 2;
			MAX_NUM_STRUCT_SL_SCOMPARSI = 2;
			MAX_NUM_STRUCT_SL_SABOTATI = 2;
			MAX_NUM_STRUCT_SL_CLONATI = 2;

			// Sum of six sizes set above: proxi 4, expander 6, tastiere 2, sirene 2, SL bus 2 and
			// sensorivideo 2, giving 18. It must stay after those assignments; placed earlier, it
			// would add zeros on a fresh instance or stale values on a repeated call.
			MAX_NUM_DISP_PRESENTI = (MAX_NUM_STRUCT_PROXI_PRESENTI + MAX_NUM_STRUCT_EXPANDER_PRESENTI + MAX_NUM_STRUCT_TASTIERE_PRESENTI + MAX_NUM_STRUCT_SIRENE_PRESENTI + MAX_NUM_STRUCT_SLBUS + MAX_NUM_STRUCT_SENSORIVIDEO_PRESENTI);
			// 19 per temporizzatore. MAX_NUM_STRUCT_CONTATORI on the next line is 70 times 3, or
			// 210, independent of general.
			MAX_NUM_STRUCT_TEMPORIZZATORI = general.MAX_NUM_TEMPORIZZATORI * 19;
			MAX_NUM_STRUCT_CONTATORI = 70 * 3;

			// 40 per sirena, and 122 per sensorivideo on the next line. The SIA IP URL area is a
			// flat 400.
			MAX_NUM_STRUCT_LED_SIRENE = general.MAX_NUM_SIRENE * 40;
			MAX_NUM_STRUCT_SENSORIVIDEO = general.MAX_NUM_SENSORIVIDEO * 122;
			MAX_NUM_STRUCT_SIAIP_URL = 400;
			// Pattern size is the siren count times the per-siren pattern data count, both from
			// general.
			MAX_NUM_STRUCT_PATTERN = general.MAX_NUM_SIRENE * general.MAX_NUM_DATI_PATTERN;

			// Every description area is the item count times 16. For example, if
			// general.MAX_NUM_PARTIZIONI were 8, this would be 128.
			MAX_NUM_DESCRIZIONI_AREE = general.MAX_NUM_PARTIZIONI * 16;
			// Sized by the logical terminal count, not by a zone count.
			MAX_NUM_DESCRIZIONI_ZONE = general.MAX_NUM_TERMINALI_LOGICI * 16;
			MAX_NUM_DESCRIZIONI_CODICI = general.MAX_NUM_CODICI * 16;
			MAX_NUM_DESCRIZIONI_PROXI = general.MAX_NUM_PROXI * 16;
			MAX_NUM_DESCRIZIONI_TASTIERE = general.MAX_NUM_TASTIERE * 16;
			MAX_NUM_DESCRIZIONI_EXPANDER = general.MAX_NUM_EXPANDER * 16;
			MAX_NUM_DESCRIZIONI_SIRENE = general.MAX_NUM_SIRENE * 16;
			MAX_NUM_DESCRIZIONI_SENSORIVIDEO = general.MAX_NUM_SENSORIVIDEO * 16;
			MAX_NUM_DESCRIZIONI_CHIAVI = general.MAX_NUM_CHIAVI * 16;
			MAX_NUM_DESCRIZIONI_NUMTEL = general.MAX_NUM_TELEFONO * 16;
			// Sized by general.MAX_NUM_TELEFONO times the per-item MAX_NUM_DATI_CHIAVI_CRIPT, and
			// set among the description sizes.
			MAX_NUM_STRUCT_CHIAVI_CRIPT = general.MAX_NUM_TELEFONO * general.MAX_NUM_DATI_CHIAVI_CRIPT;
			MAX_NUM_DESCRIZIONI_MOD_INS = general.MAX_NUM_MODI_INS * 16;
			MAX_NUM_DESCRIZIONI_TIMERS = general.MAX_NUM_TIMERS * 16;
			// A fixed 4 times 12, giving 48, not taken from general.
			MAX_NUM_DESCRIZIONI_SUPERKEYS = 4 * 12; // max partizioni x 12
			MAX_NUM_DESCRIZIONI_EVPROG = general.MAX_NUM_PROGRAMMABILE * 16;
			// A fixed 12.
			MAX_STRUCT_REVISION = 12;

			// Integer division by 8 plus one. 20 proxi give 20 / 8 + 1 = 3, and 16 also give 3.
			// The expander line below follows the same rule.
			MAX_NUM_LETTORI_VIA_RADIO = (general.MAX_NUM_PROXI / 8) + 1;
			MAX_NUM_EXP_WIRELESS = (general.MAX_NUM_EXPANDER / 8) + 1;
			// Three units per logical terminal.
			MAX_NUM_WLS_PGM_DATA = general.MAX_NUM_TERMINALI_LOGICI * 3;

			MAX_NUM_PRG_EXTRA_RICEVITORE_BS200 = 10;
			// 65 per receiver sensor, 33 per BS100/BS200 key on the next line, and 4 per receiver
			// expander for MAX_NUM_PRG_BOSS. The extra area is a flat 10.
			MAX_NUM_PRG_SENSORI_RICEVITORE_BS200 = (65 * general.MAX_NUM_SENSORI_RICEVITORE);
			MAX_NUM_PRG_CHIAVI_RICEVITORE_BS200 = (33 * general.MAX_NUM_CHIAVI_BS100_BS200);
			MAX_NUM_PRG_BOSS = (4 * general.MAX_NUM_EXPANDER_RICEVITORE);
			// A flat 150, the size matching the prg_associazioni_terminali_ricevitore value set
			// above.
			MAX_NUM_PRG_ASSOCIAZIONI_TERMINALI_RICEVITORE = 150;
			//-------------------------------------------------------
			descrizioni_zone = k_sw_str_zone;

			//-------------------------------------------------------
			MAX_NUM_LIMITE_CREDITO = 1 * 1;
			// The credit limits are written as 1 or 1 * 1 and stored in byte fields.
			// MAX_NUM_PAR_REQ_CREDITO is the int exception at 364.
			MAX_NUM_REQ_CREDITO = 1;
			MAX_NUM_PAR_REQ_CREDITO = 364;
			MAX_NUM_OPT_REQ_CREDITO = 1 * 1;
			// Fixed sizes: 7000 for SMS data and 4600 for SL phone numbers.
			MAX_NUM_STRUCT_SMS = 7000;
			MAX_NUM_NUMTEL_SL = 4600;
			// 57 times 16, giving 912.
			MAX_NUM_MACRO_SL = 57 * 16;
			// Stored in a byte field, so it must stay within 0 to 255.
			MAX_NUM_VOLUME = 3;

			// 4 per chiave. The next line uses 96 per programmable event; for example, 10
			// programmable events would give 960.
			MAX_NUM_CHIAVI_SERIAL = 4 * general.MAX_NUM_CHIAVI;
			MAX_NUM_EVENTI_PROGRAMMABILI = 96 * general.MAX_NUM_PROGRAMMABILE;
			//--------------------------------------------------------
			MAX_EEP_SL_APN_NAME = 30;
			MAX_EEP_SL_USER_APN = 30;
			MAX_EEP_SL_PASS_APN = 30;
			MAX_EEP_SL_PORT = 6;
			MAX_EEP_SL_DOMAIN_NAME = 100;
			MAX_EEP_SL_USER_NAME = 16;
		}
		//-------------------------------------------------------
	}
}
