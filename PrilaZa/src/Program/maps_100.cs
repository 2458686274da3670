/*
 * Turns a symbol name, given as text, into an integer. getValue compares the string against a long
 * list of exact labels. For most labels it returns the current value of the member whose name is
 * the same text; for a few labels it returns a number written into the branch. The labels fall
 * into five prefix groups: spring_, d_, e_, eep_sl_ and pw_. The prefix is only part of the text
 * being matched and carries no other meaning here. Any input that matches no label, including
 * null, gives 0. The method writes only its local variable, so calls may come in any order and
 * need no setup from it.
 */
using System;

namespace PrilaZa.Program
{
    partial class maps_100 //100
    {
        //Get value by a string
        public int getValue(String sVar)
        {
            // Starting at 0 is what gives every unmatched name its result. There is no default
            // branch, so when sVar equals none of the labels the switch assigns nothing and 0 is
            // returned. The same 0 also comes back for "spring_eep_prg_termostato" and
            // "eep_sl_rubo_spazio", whose branches assign 0 directly, and for any member that
            // currently holds 0. A caller that must tell an unknown name from a real zero has to
            // check the name against these labels itself.
            int iVal = 0;
            // A C# switch on a string uses exact ordinal equality, so letter case, underscores and
            // spaces must all match. "SPRING_I2C" or " spring_i2c" find nothing and yield 0. A
            // null sVar matches no constant label and takes the same no-match path. The compiler
            // rejects duplicate case labels, so at most one branch runs. The order of the cases
            // therefore never changes the result, and a new label can be added anywhere in the
            // list.
            switch (sVar)
            {
                // Each branch of this kind reads the member spelled exactly like its label and
                // copies that value into iVal at the moment of the call, so the caller sees
                // whatever the member holds then. The target is an int, so every member read here
                // must convert to int implicitly (int, or a narrower integral type such as byte,
                // sbyte, short, ushort or char). Changing one of them to long, uint or an enum
                // stops this method compiling until its branch adds a cast.
                case "spring_boot_pinclockmuxing":
                    iVal = spring_boot_pinclockmuxing;
                    break;
                case "spring_boot_InitClkStates":
                    iVal = spring_boot_InitClkStates;
                    break;
                // "spring_boot_pDevNameString" and "spring_pDevNameString" further down differ
                // only by "boot_". Because matching is exact, each reaches only its own member. A
                // caller that leaves out the "boot_" part gets the other member's value, not 0.
                case "spring_boot_pDevNameString":
                    iVal = spring_boot_pDevNameString;
                    break;
                case "spring_boot_pData":
                    iVal = spring_boot_pData;
                    break;
                // "spring_devHead" and "spring_devCount" are separate labels from
                // "spring_famHead", "spring_famCount", "spring_boot_famHead" and
                // "spring_boot_famCount". Each of these six strings returns its own member, and
                // editing one branch leaves the others unchanged.
                case "spring_devHead":
                    iVal = spring_devHead;
                    break;
                case "spring_devCount":
                    iVal = spring_devCount;
                    break;
                case "spring_g_ep0RxBusy":
                    iVal = spring_g_ep0RxBusy;
                    break;
                case "spring_g_Ep0BaseHdlr":
                    iVal = spring_g_Ep0BaseHdlr;
                    break;
                case "spring_g_hUsb":
                    iVal = spring_g_hUsb;
                    break;
                case "spring_g_defaultCdcHdlr":
                    iVal = spring_g_defaultCdcHdlr;
                    break;
                // Labels that have two underscores after "spring", such as this one and
                // "spring__pRxBuf" below, are different strings from any spelling with one
                // underscore. A key built as "spring_" plus a name that itself starts with "_"
                // produces exactly this double underscore, and only that form matches.
                case "spring__pfEthISRHandler":
                    iVal = spring__pfEthISRHandler;
                    break;
                case "spring_usbPLLSetup":
                    iVal = spring_usbPLLSetup;
                    break;
                case "spring_audio_usb_pll_freq":
                    iVal = spring_audio_usb_pll_freq;
                    break;
                case "spring_periph_to_base":
                    iVal = spring_periph_to_base;
                    break;
                case "spring_GPDMA_LUTPerAddr":
                    iVal = spring_GPDMA_LUTPerAddr;
                    break;
                case "spring_ChannelHandlerArray":
                    iVal = spring_ChannelHandlerArray;
                    break;
                case "spring_GPDMA_LUTPerWid":
                    iVal = spring_GPDMA_LUTPerWid;
                    break;
                case "spring_GPDMA_LUTPerBurst":
                    iVal = spring_GPDMA_LUTPerBurst;
                    break;
                case "spring_i2c":
                    iVal = spring_i2c;
                    break;
                // Three labels differ only by prefix or letter case: "spring_boot_InitClkStates",
                // "spring_InitClkStates" and "spring_init_clkstates". Ordinal matching keeps them
                // apart, so a caller that lowercases names before calling reaches
                // spring_init_clkstates even when it started from spring_InitClkStates.
                case "spring_InitClkStates":
                    iVal = spring_InitClkStates;
                    break;
                case "spring_init_clkstates":
                    iVal = spring_init_clkstates;
                    break;
                // "spring_pinclockmuxing" and "spring_boot_pinclockmuxing" from the first case are
                // two separate keys with two separate members. Neither one acts as a fallback for
                // the other.
                case "spring_pinclockmuxing":
                    iVal = spring_pinclockmuxing;
                    break;
                // "spring_famHead" here and "spring_boot_famHead" near the end of the spring_
                // group each return their own member. The same holds for the two famCount labels.
                // A lookup by the shorter name never reads the boot_ member.
                case "spring_famHead":
                    iVal = spring_famHead;
                    break;
                case "spring_famCount":
                    iVal = spring_famCount;
                    break;
                case "spring_pDevNameString":
                    iVal = spring_pDevNameString;
                    break;
                case "spring__pRxBuf":
                    iVal = spring__pRxBuf;
                    break;
                case "spring__TxIsPending":
                    iVal = spring__TxIsPending;
                    break;
                case "spring__TxTimeoutTimer":
                    iVal = spring__TxTimeoutTimer;
                    break;
                case "spring__pTxBuf":
                    iVal = spring__pTxBuf;
                    break;
                case "spring__BaseAddr":
                    iVal = spring__BaseAddr;
                    break;
                case "spring__TxTimeout":
                    iVal = spring__TxTimeout;
                    break;
                case "spring__TxBufLocked":
                    iVal = spring__TxBufLocked;
                    break;
                case "spring__TxPendingData":
                    iVal = spring__TxPendingData;
                    break;
                case "spring__IsInited":
                    iVal = spring__IsInited;
                    break;
                case "spring__Continue":
                    iVal = spring__Continue;
                    break;
                case "spring_HardFaultRegs":
                    iVal = spring_HardFaultRegs;
                    break;
                case "spring__abHardwareAddrBroadcast":
                    iVal = spring__abHardwareAddrBroadcast;
                    break;
                case "spring__OnExitCB":
                    iVal = spring__OnExitCB;
                    break;
                case "spring__Static":
                    iVal = spring__Static;
                    break;
                case "spring__DHCPC_Static":
                    iVal = spring__DHCPC_Static;
                    break;
                case "spring__ReqList":
                    iVal = spring__ReqList;
                    break;
                case "spring__OnExitHandlerAdded":
                    iVal = spring__OnExitHandlerAdded;
                    break;
                case "spring__pfOnRx":
                    iVal = spring__pfOnRx;
                    break;
                case "spring__WarnFilter":
                    iVal = spring__WarnFilter;
                    break;
                case "spring__LogFilter":
                    iVal = spring__LogFilter;
                    break;
                case "spring__Driver":
                    iVal = spring__Driver;
                    break;
                case "spring__IFaceType":
                    iVal = spring__IFaceType;
                    break;
                case "spring__PHY_pDriver":
                    iVal = spring__PHY_pDriver;
                    break;
                case "spring__PHY_pAccess":
                    iVal = spring__PHY_pAccess;
                    break;
                case "spring__DriverStats":
                    iVal = spring__DriverStats;
                    break;
                case "spring__PHY_Context":
                    iVal = spring__PHY_Context;
                    break;
                case "spring__RxBuffersHaveBeenReset":
                    iVal = spring__RxBuffersHaveBeenReset;
                    break;
                case "spring__pTCPWait":
                    iVal = spring__pTCPWait;
                    break;
                case "spring__OnTerminateTaskHook":
                    iVal = spring__OnTerminateTaskHook;
                    break;
                case "spring__EntranceCnt":
                    iVal = spring__EntranceCnt;
                    break;
                case "spring__PHY_Static":
                    iVal = spring__PHY_Static;
                    break;
                case "spring__pResetAPI":
                    iVal = spring__pResetAPI;
                    break;
                case "spring__PHY_DRIVER_GENERIC_Static":
                    iVal = spring__PHY_DRIVER_GENERIC_Static;
                    break;
                case "spring__ETH_IFaceType":
                    iVal = spring__ETH_IFaceType;
                    break;
                case "spring__SelectMultiplicator":
                    iVal = spring__SelectMultiplicator;
                    break;
                case "spring__pRawProto":
                    iVal = spring__pRawProto;
                    break;
                case "spring__IsInitialized":
                    iVal = spring__IsInitialized;
                    break;
                case "spring__apfTimer":
                    iVal = spring__apfTimer;
                    break;
                case "spring__aTCPStateFlag":
                    iVal = spring__aTCPStateFlag;
                    break;
                case "spring__IFaceId":
                    iVal = spring__IFaceId;
                    break;
                case "spring_cloud_key":
                    iVal = spring_cloud_key;
                    break;
                case "spring__pFirstHook":
                    iVal = spring__pFirstHook;
                    break;
                case "spring_OS_ProfilingExTime":
                    iVal = spring_OS_ProfilingExTime;
                    break;
                case "spring_acCPU":
                    iVal = spring_acCPU;
                    break;
                case "spring_acLibMode":
                    iVal = spring_acLibMode;
                    break;
                case "spring_acLibName":
                    iVal = spring_acLibName;
                    break;
                case "spring_acModel":
                    iVal = spring_acModel;
                    break;
                case "spring_OutStage":
                    iVal = spring_OutStage;
                    break;
                case "spring_InStage":
                    iVal = spring_InStage;
                    break;
                case "spring_InBufferCnt":
                    iVal = spring_InBufferCnt;
                    break;
                case "spring__abInBuffer":
                    iVal = spring__abInBuffer;
                    break;
                case "spring_InRdOff":
                    iVal = spring_InRdOff;
                    break;
                case "spring__SysTimer_Settings":
                    iVal = spring__SysTimer_Settings;
                    break;
                case "spring_gfm3_sbox":
                    iVal = spring_gfm3_sbox;
                    break;
                case "spring_isbox":
                    iVal = spring_isbox;
                    break;
                case "spring_sbox":
                    iVal = spring_sbox;
                    break;
                case "spring_gfm2_sbox":
                    iVal = spring_gfm2_sbox;
                    break;
                case "spring__StateChangeHook":
                    iVal = spring__StateChangeHook;
                    break;
                case "spring_numbytes":
                    iVal = spring_numbytes;
                    break;
                case "spring_impure_data":
                    iVal = spring_impure_data;
                    break;
                case "spring_cloud_event_task_stack":
                    iVal = spring_cloud_event_task_stack;
                    break;
                case "spring_listen_index":
                    iVal = spring_listen_index;
                    break;
                case "spring_spifi_err":
                    iVal = spring_spifi_err;
                    break;
                case "spring_v_video_terminals":
                    iVal = spring_v_video_terminals;
                    break;
                // Near-identical names exist across groups: "spring_low_zone_point" here,
                // "d_low_zone_point" and "e_low_zone_point" later. All three read different
                // members; the shared ending gives no link between them in this method.
                case "spring_low_zone_point":
                    iVal = spring_low_zone_point;
                    break;
                // "spring_old_out_status" and "d_old_out_status" read members, while
                // "e_old_out_status" returns the fixed number 1419. The e_ key therefore gives the
                // same result whatever the object's state, unlike its two look-alikes.
                case "spring_old_out_status":
                    iVal = spring_old_out_status;
                    break;
                case "spring_stato_aree_rt":
                    iVal = spring_stato_aree_rt;
                    break;
                case "spring_const_dtmf_select":
                    iVal = spring_const_dtmf_select;
                    break;
                // "spring_sec_timers", "d_sec_timers" and "e_sec_timers" all read members, but
                // "pw_sec_timers" returns the fixed 1413. "e_SecTimers" and "pw_SecTimers", which
                // differ in case and underscores, are further separate labels that read members.
                case "spring_sec_timers":
                    iVal = spring_sec_timers;
                    break;
                case "spring_zone_scomparse_wls":
                    iVal = spring_zone_scomparse_wls;
                    break;
                case "spring_cnt_x_p":
                    iVal = spring_cnt_x_p;
                    break;
                case "spring_cnt_x_n":
                    iVal = spring_cnt_x_n;
                    break;
                case "spring_ev_prog_utilizzati":
                    iVal = spring_ev_prog_utilizzati;
                    break;
                case "spring_exf_prg_sirena":
                    iVal = spring_exf_prg_sirena;
                    break;
                case "spring_vect_sizes_of":
                    iVal = spring_vect_sizes_of;
                    break;
                case "spring_aree_proxi":
                    iVal = spring_aree_proxi;
                    break;
                case "spring_eep_tastiere_wls_presenti":
                    iVal = spring_eep_tastiere_wls_presenti;
                    break;
                case "spring_errno":
                    iVal = spring_errno;
                    break;
                case "spring_string_number":
                    iVal = spring_string_number;
                    break;
                case "spring_k_slan_string":
                    iVal = spring_k_slan_string;
                    break;
                case "spring_IP_Driver_LPC43xx":
                    iVal = spring_IP_Driver_LPC43xx;
                    break;
                case "spring_vol_telefono":
                    iVal = spring_vol_telefono;
                    break;
                case "spring_stack_end":
                    iVal = spring_stack_end;
                    break;
                case "spring_mod_pointer":
                    iVal = spring_mod_pointer;
                    break;
                case "spring_ram_bit_banding":
                    iVal = spring_ram_bit_banding;
                    break;
                case "spring_v_check_dev_enrolled":
                    iVal = spring_v_check_dev_enrolled;
                    break;
                case "spring_perif_sab_scomp":
                    iVal = spring_perif_sab_scomp;
                    break;
                // The ending "timer_fast_zone" appears under spring_, d_ and e_. Each of the three
                // labels returns its own member, and all three branches read state rather than
                // fixed numbers.
                case "spring_timer_fast_zone":
                    iVal = spring_timer_fast_zone;
                    break;
                // "spring_n_attempts", "spring_exf_n_attempts" and "eep_sl_n_attempts" are three
                // exact keys for three members. A caller has to pass the full prefixed text to
                // choose one.
                case "spring_n_attempts":
                    iVal = spring_n_attempts;
                    break;
                // "spring_rx_tx_alim_buffer" has a pw_ twin, "pw_rx_tx_alim_buffer". Both read
                // members, and each key reaches only its own member.
                case "spring_rx_tx_alim_buffer":
                    iVal = spring_rx_tx_alim_buffer;
                    break;
                case "spring_buzzer_point":
                    iVal = spring_buzzer_point;
                    break;
                case "spring_disp_scomparsi":
                    iVal = spring_disp_scomparsi;
                    break;
                case "spring_mask_aree_rapina":
                    iVal = spring_mask_aree_rapina;
                    break;
                case "spring_dtmf_tone_in":
                    iVal = spring_dtmf_tone_in;
                    break;
                case "spring_uart_rx_temp_data":
                    iVal = spring_uart_rx_temp_data;
                    break;
                case "spring_loc_mess_index":
                    iVal = spring_loc_mess_index;
                    break;
                case "spring_cnt_serv_byte":
                    iVal = spring_cnt_serv_byte;
                    break;
                case "spring_exf_mac_address":
                    iVal = spring_exf_mac_address;
                    break;
                case "spring_timer2_freq":
                    iVal = spring_timer2_freq;
                    break;
                case "spring_automa_connessione":
                    iVal = spring_automa_connessione;
                    break;
                case "spring_boot_noName":
                    iVal = spring_boot_noName;
                    break;
                case "spring_k_pos_num_default":
                    iVal = spring_k_pos_num_default;
                    break;
                case "spring_aree_ins_instant":
                    iVal = spring_aree_ins_instant;
                    break;
                case "spring_eep_advanced_par":
                    iVal = spring_eep_advanced_par;
                    break;
                case "spring_an_batt_voltage_count":
                    iVal = spring_an_batt_voltage_count;
                    break;
                case "spring_walk_test_zones":
                    iVal = spring_walk_test_zones;
                    break;
                case "spring_k_tmp_default":
                    iVal = spring_k_tmp_default;
                    break;
                case "spring_secondi_cnt":
                    iVal = spring_secondi_cnt;
                    break;
                case "spring_proxi_runtime":
                    iVal = spring_proxi_runtime;
                    break;
                case "spring_eep_user_code_enable":
                    iVal = spring_eep_user_code_enable;
                    break;
                case "spring_exf_prg_sirena_wls":
                    iVal = spring_exf_prg_sirena_wls;
                    break;
                case "spring_loc_mess_point":
                    iVal = spring_loc_mess_point;
                    break;
                case "spring_last_dac_value":
                    iVal = spring_last_dac_value;
                    break;
                case "spring_eep_aree_proxi_chiave":
                    iVal = spring_eep_aree_proxi_chiave;
                    break;
                case "spring_OS_pTickHook":
                    iVal = spring_OS_pTickHook;
                    break;
                case "spring_sl_dma_function":
                    iVal = spring_sl_dma_function;
                    break;
                case "spring_OS_pCSema":
                    iVal = spring_OS_pCSema;
                    break;
                case "spring_n_wizard_wired_zones":
                    iVal = spring_n_wizard_wired_zones;
                    break;
                case "spring_iep_enable_sign":
                    iVal = spring_iep_enable_sign;
                    break;
                case "spring_IP_UDP_Api":
                    iVal = spring_IP_UDP_Api;
                    break;
                case "spring_mutex_exec":
                    iVal = spring_mutex_exec;
                    break;
                case "spring_dummy_1":
                    iVal = spring_dummy_1;
                    break;
                case "spring_timer3_freq":
                    iVal = spring_timer3_freq;
                    break;
                case "spring_eep_prg_termostato":
                    // This branch reads no member and assigns 0 directly, so the result is 0 in
                    // every object state. Because an unknown name also gives 0, a caller cannot
                    // tell from the result alone whether "spring_eep_prg_termostato" matched.
                    // Replacing the 0 with a member read would change what callers see for this
                    // key.
                    iVal = 0;
                    break;
                case "spring_OS_COM_pTask":
                    iVal = spring_OS_COM_pTask;
                    break;
                case "spring_automa_mess":
                    iVal = spring_automa_mess;
                    break;
                case "spring_k_def_code_numtel":
                    iVal = spring_k_def_code_numtel;
                    break;
                case "spring_lettori_via_radio":
                    iVal = spring_lettori_via_radio;
                    break;
                case "spring_messaggi":
                    iVal = spring_messaggi;
                    break;
                case "spring_IP_RAW_Global":
                    iVal = spring_IP_RAW_Global;
                    break;
                case "spring_exf_equation_prg":
                    iVal = spring_exf_equation_prg;
                    break;
                case "spring_mem_aree_sab":
                    iVal = spring_mem_aree_sab;
                    break;
                case "spring_exf_pin_codici":
                    iVal = spring_exf_pin_codici;
                    break;
                case "spring_aree_not_ready_stay_ev":
                    iVal = spring_aree_not_ready_stay_ev;
                    break;
                case "spring_USB_FsConfigDescriptor":
                    iVal = spring_USB_FsConfigDescriptor;
                    break;
                case "spring_req_reset_aree":
                    iVal = spring_req_reset_aree;
                    break;
                case "spring_exf_prg_zones":
                    iVal = spring_exf_prg_zones;
                    break;
                case "spring_com_sia_ip_read":
                    iVal = spring_com_sia_ip_read;
                    break;
                case "spring_IP_TCP_Stat":
                    iVal = spring_IP_TCP_Stat;
                    break;
                case "spring_k_def_macro_code_num":
                    iVal = spring_k_def_macro_code_num;
                    break;
                case "spring_adapt_index":
                    iVal = spring_adapt_index;
                    break;
                case "spring_boot_spifi_err":
                    iVal = spring_boot_spifi_err;
                    break;
                case "spring_ev_offset":
                    iVal = spring_ev_offset;
                    break;
                case "spring_mem_sab_presenti":
                    iVal = spring_mem_sab_presenti;
                    break;
                case "spring_sl_data_sent_recv":
                    iVal = spring_sl_data_sent_recv;
                    break;
                case "spring_evt_periodico":
                    iVal = spring_evt_periodico;
                    break;
                case "spring_exf_cloud_url":
                    iVal = spring_exf_cloud_url;
                    break;
                case "spring_exf_prg_proxi":
                    iVal = spring_exf_prg_proxi;
                    break;
                case "spring_ber_calc":
                    iVal = spring_ber_calc;
                    break;
                case "spring_ack_pause":
                    iVal = spring_ack_pause;
                    break;
                case "spring_v_previous_bs200":
                    iVal = spring_v_previous_bs200;
                    break;
                case "spring_mutex_eep":
                    iVal = spring_mutex_eep;
                    break;
                case "spring_count_toni":
                    iVal = spring_count_toni;
                    break;
                case "spring_exf_options_all":
                    iVal = spring_exf_options_all;
                    break;
                case "spring_guasti_presenti":
                    iVal = spring_guasti_presenti;
                    break;
                case "spring_k_def_aree":
                    iVal = spring_k_def_aree;
                    break;
                case "spring_exf_prg_bs200":
                    iVal = spring_exf_prg_bs200;
                    break;
                case "spring_eep_par_non_pronto":
                    iVal = spring_eep_par_non_pronto;
                    break;
                case "spring_k_dati_disp":
                    iVal = spring_k_dati_disp;
                    break;
                case "spring_k_lingua_nexus":
                    iVal = spring_k_lingua_nexus;
                    break;
                case "spring_modem_bit":
                    iVal = spring_modem_bit;
                    break;
                // "spring_tone_max_cnt" and "d_tone_max_cnt" read separate members. The d_ group
                // also has "d_tone_max_cnt_out", which is a different key again because the match
                // must cover the whole string.
                case "spring_tone_max_cnt":
                    iVal = spring_tone_max_cnt;
                    break;
                case "spring_tcb_siaip_task":
                    iVal = spring_tcb_siaip_task;
                    break;
                case "spring__aPool":
                    iVal = spring__aPool;
                    break;
                case "spring_exf_prg_generic_term":
                    iVal = spring_exf_prg_generic_term;
                    break;
                case "spring_exf_net_address":
                    iVal = spring_exf_net_address;
                    break;
                // Three underscores follow "spring" in this label. A key with two underscores,
                // such as "spring__ctype", matches nothing and yields 0.
                case "spring___ctype":
                    iVal = spring___ctype;
                    break;
                case "spring_eep_set_lingua":
                    iVal = spring_eep_set_lingua;
                    break;
                case "spring_var_max_number":
                    iVal = spring_var_max_number;
                    break;
                case "spring_temporizzatori_utilizzati":
                    iVal = spring_temporizzatori_utilizzati;
                    break;
                case "spring_g_pUsbApi":
                    iVal = spring_g_pUsbApi;
                    break;
                case "spring_long_counter":
                    iVal = spring_long_counter;
                    break;
                case "spring_exf_data_on":
                    iVal = spring_exf_data_on;
                    break;
                case "spring_phone_settings":
                    iVal = spring_phone_settings;
                    break;
                case "spring_power_faults":
                    iVal = spring_power_faults;
                    break;
                case "spring_attesa_ins_disins":
                    iVal = spring_attesa_ins_disins;
                    break;
                // "spring_eep_time_cnt" and "spring_time_cnt" differ by the "eep_" part. Both read
                // members, and they are looked up independently.
                case "spring_eep_time_cnt":
                    iVal = spring_eep_time_cnt;
                    break;
                case "spring_eep_disp_presenti":
                    iVal = spring_eep_disp_presenti;
                    break;
                // "spring__impure_ptr" (two underscores) and "spring_impure_data" (one underscore)
                // are separate keys. The number of underscores decides which member is read.
                case "spring__impure_ptr":
                    iVal = spring__impure_ptr;
                    break;
                case "spring_timer0_freq":
                    iVal = spring_timer0_freq;
                    break;
                case "spring_quale_dispositivo_in_guasto":
                    iVal = spring_quale_dispositivo_in_guasto;
                    break;
                case "spring_prima_parola":
                    iVal = spring_prima_parola;
                    break;
                case "spring_aree_scenari":
                    iVal = spring_aree_scenari;
                    break;
                case "spring_k_port_setting":
                    iVal = spring_k_port_setting;
                    break;
                case "spring_ddns_task_stack":
                    iVal = spring_ddns_task_stack;
                    break;
                case "spring_exf_encrypted_key":
                    iVal = spring_exf_encrypted_key;
                    break;
                case "spring_vect_en":
                    iVal = spring_vect_en;
                    break;
                case "spring_IP_UDP_Global":
                    iVal = spring_IP_UDP_Global;
                    break;
                case "spring_vect_desc_pointer":
                    iVal = spring_vect_desc_pointer;
                    break;
                // "spring_count_byte_alim_rx" and "pw_count_byte_alim_rx" both read members, and
                // so do the matching _tx labels. The pw_ group also has "pw_count_bit_alim_rx",
                // which differs by "bit" and returns the fixed 1370.
                case "spring_count_byte_alim_rx":
                    iVal = spring_count_byte_alim_rx;
                    break;
                case "spring_string_addr":
                    iVal = spring_string_addr;
                    break;
                case "spring_stato_centrale":
                    iVal = spring_stato_centrale;
                    break;
                case "spring_k_err_cloud":
                    iVal = spring_k_err_cloud;
                    break;
                case "spring_k_vect_convert":
                    iVal = spring_k_vect_convert;
                    break;
                case "spring_mutex_flash":
                    iVal = spring_mutex_flash;
                    break;
                case "spring_eep_logger_ev":
                    iVal = spring_eep_logger_ev;
                    break;
                case "spring_eep_generic_bits":
                    iVal = spring_eep_generic_bits;
                    break;
                // The ending "n_messages" appears as "spring_n_messages", "spring_exf_n_messages"
                // and "eep_sl_n_messages". Each label reads its own member, and none of them falls
                // back to another.
                case "spring_n_messages":
                    iVal = spring_n_messages;
                    break;
                case "spring_somma_x":
                    iVal = spring_somma_x;
                    break;
                case "spring_out_tobe_off":
                    iVal = spring_out_tobe_off;
                    break;
                case "spring_eep_shared_keys":
                    iVal = spring_eep_shared_keys;
                    break;
                // "spring_path_fm_remote" and "spring_eep_path_fm_remote" further down are
                // separate keys. A caller that drops or adds "eep_" reaches the other member.
                case "spring_path_fm_remote":
                    iVal = spring_path_fm_remote;
                    break;
                case "spring_exf_porta_nexus_sia_ip":
                    iVal = spring_exf_porta_nexus_sia_ip;
                    break;
                case "spring_somma_y":
                    iVal = spring_somma_y;
                    break;
                case "spring_voice_count":
                    iVal = spring_voice_count;
                    break;
                case "spring_eep_opt_per_ev":
                    iVal = spring_eep_opt_per_ev;
                    break;
                case "spring_wrd_timers":
                    iVal = spring_wrd_timers;
                    break;
                case "spring_exf_guadagno_telefonico":
                    iVal = spring_exf_guadagno_telefonico;
                    break;
                case "spring_exf_cid_numbers":
                    iVal = spring_exf_cid_numbers;
                    break;
                case "spring_exf_icon_16x20":
                    iVal = spring_exf_icon_16x20;
                    break;
                case "spring_time_measured":
                    iVal = spring_time_measured;
                    break;
                case "spring_comm_buffers":
                    iVal = spring_comm_buffers;
                    break;
                case "spring_somma_z":
                    iVal = spring_somma_z;
                    break;
                case "spring_k_diagnostic_enable":
                    iVal = spring_k_diagnostic_enable;
                    break;
                // "spring_out_beep" and "d_out_beep" read members, while "e_out_beep" returns the
                // fixed 1406. The same 1406 is returned for "pw_u1tx_vect", so these two keys give
                // equal results in every state.
                case "spring_out_beep":
                    iVal = spring_out_beep;
                    break;
                case "spring_sl_bus_status_pointer":
                    iVal = spring_sl_bus_status_pointer;
                    break;
                case "spring_eep_user_tast_enable":
                    iVal = spring_eep_user_tast_enable;
                    break;
                case "spring_voice_next_addr":
                    iVal = spring_voice_next_addr;
                    break;
                case "spring_tmp_net_services":
                    iVal = spring_tmp_net_services;
                    break;
                case "spring_sysw_timers":
                    iVal = spring_sysw_timers;
                    break;
                case "spring_k_scegli_stato":
                    iVal = spring_k_scegli_stato;
                    break;
                case "spring_vect_sub_except":
                    iVal = spring_vect_sub_except;
                    break;
                // "spring_smart_timers" and "d_smart_timers" read members, but "e_smart_timers"
                // returns the fixed 1360, which is also the fixed result for "pw_sys0".
                case "spring_smart_timers":
                    iVal = spring_smart_timers;
                    break;
                case "spring_num_buzzer":
                    iVal = spring_num_buzzer;
                    break;
                case "spring_tcb_main_task":
                    iVal = spring_tcb_main_task;
                    break;
                case "spring_crc16_table":
                    iVal = spring_crc16_table;
                    break;
                // "spring_k_stato_linea" and "d_k_stato_linea" read members. "e_k_stato_linea"
                // returns the fixed 57344, and "pw_Vector" returns that same number.
                case "spring_k_stato_linea":
                    iVal = spring_k_stato_linea;
                    break;
                case "spring_aree_req_arming":
                    iVal = spring_aree_req_arming;
                    break;
                case "spring_dem_cnt_2":
                    iVal = spring_dem_cnt_2;
                    break;
                case "spring_cos2pik":
                    iVal = spring_cos2pik;
                    break;
                case "spring_eep_path":
                    iVal = spring_eep_path;
                    break;
                case "spring_disp_sabotati":
                    iVal = spring_disp_sabotati;
                    break;
                case "spring_tast_listening":
                    iVal = spring_tast_listening;
                    break;
                case "spring_const_cid_tones":
                    iVal = spring_const_cid_tones;
                    break;
                case "spring_dem_cnt_1":
                    iVal = spring_dem_cnt_1;
                    break;
                case "spring_eep_tast_queue":
                    iVal = spring_eep_tast_queue;
                    break;
                case "spring_mutex_vox":
                    iVal = spring_mutex_vox;
                    break;
                // Log counters come in pairs: "spring_count_log_tail" and
                // "spring_eep_count_log_tail", and likewise for the _head labels. All four read
                // members and are looked up independently.
                case "spring_count_log_tail":
                    iVal = spring_count_log_tail;
                    break;
                case "spring_spifi_mem_size":
                    iVal = spring_spifi_mem_size;
                    break;
                // "spring_StepSizeTable" and "d_StepSizeTable" share their ending but read
                // different members. The capital letters are part of both keys.
                case "spring_StepSizeTable":
                    iVal = spring_StepSizeTable;
                    break;
                case "spring_read_fifo_b":
                    iVal = spring_read_fifo_b;
                    break;
                case "spring_dem_cnt_3":
                    iVal = spring_dem_cnt_3;
                    break;
                case "spring_radio_key_pressed":
                    iVal = spring_radio_key_pressed;
                    break;
                case "spring_eep_ricevitore_chiavi":
                    iVal = spring_eep_ricevitore_chiavi;
                    break;
                case "spring_eep_cloud_queue":
                    iVal = spring_eep_cloud_queue;
                    break;
                case "spring_eep_stato_timers_rt":
                    iVal = spring_eep_stato_timers_rt;
                    break;
                case "spring_voice_sample":
                    iVal = spring_voice_sample;
                    break;
                // "spring_eep_options", "spring_options", "spring_options_all" and
                // "spring_exf_options_all" are four separate keys. A caller must pass the whole
                // text for the member it wants.
                case "spring_eep_options":
                    iVal = spring_eep_options;
                    break;
                case "spring_var_gprs_num":
                    iVal = spring_var_gprs_num;
                    break;
                case "spring_exf_bootloader":
                    iVal = spring_exf_bootloader;
                    break;
                case "spring_alien_times":
                    iVal = spring_alien_times;
                    break;
                case "spring_exf_supervisione_wls":
                    iVal = spring_exf_supervisione_wls;
                    break;
                case "spring_mask_aree_no_ins_non_pronte":
                    iVal = spring_mask_aree_no_ins_non_pronte;
                    break;
                case "spring_eventi_guasto_galvario":
                    iVal = spring_eventi_guasto_galvario;
                    break;
                case "spring_var_4051_read":
                    iVal = spring_var_4051_read;
                    break;
                case "spring_k_def_macro_tast":
                    iVal = spring_k_def_macro_tast;
                    break;
                case "spring_pstn_tone_old_check":
                    iVal = spring_pstn_tone_old_check;
                    break;
                case "spring_pattern_sirene":
                    iVal = spring_pattern_sirene;
                    break;
                case "spring_eep_video_log_data":
                    iVal = spring_eep_video_log_data;
                    break;
                case "spring_var_n_dati_rx_alim":
                    iVal = spring_var_n_dati_rx_alim;
                    break;
                case "spring_code_buffer_cnt_rem":
                    iVal = spring_code_buffer_cnt_rem;
                    break;
                case "spring_timer1_freq":
                    iVal = spring_timer1_freq;
                    break;
                case "spring_testo_nak":
                    iVal = spring_testo_nak;
                    break;
                case "spring_OS_DummyRegs":
                    iVal = spring_OS_DummyRegs;
                    break;
                case "spring_tone_pointer_2":
                    iVal = spring_tone_pointer_2;
                    break;
                case "spring_num_tasto_premuto":
                    iVal = spring_num_tasto_premuto;
                    break;
                // "spring_eep_aut_tel" and "spring_aut_tel" read different members. Adding or
                // dropping "eep_" switches which member is returned.
                case "spring_eep_aut_tel":
                    iVal = spring_eep_aut_tel;
                    break;
                case "spring_OS_JLINKMEM_BufferSize":
                    iVal = spring_OS_JLINKMEM_BufferSize;
                    break;
                case "spring_eep_opt_exp":
                    iVal = spring_eep_opt_exp;
                    break;
                case "spring_k_clear_scomparse":
                    iVal = spring_k_clear_scomparse;
                    break;
                case "spring_config_mems_init":
                    iVal = spring_config_mems_init;
                    break;
                case "spring_tone_pointer_1":
                    iVal = spring_tone_pointer_1;
                    break;
                case "spring_aree_disins":
                    iVal = spring_aree_disins;
                    break;
                case "spring_k_att_led":
                    iVal = spring_k_att_led;
                    break;
                case "spring_out_on_1":
                    iVal = spring_out_on_1;
                    break;
                case "spring_mutex_cloud":
                    iVal = spring_mutex_cloud;
                    break;
                case "spring_zone_onboard":
                    iVal = spring_zone_onboard;
                    break;
                case "spring_exf_prg_codici":
                    iVal = spring_exf_prg_codici;
                    break;
                case "spring_OS_TickStep":
                    iVal = spring_OS_TickStep;
                    break;
                case "spring_stack_start":
                    iVal = spring_stack_start;
                    break;
                case "spring_evt_limit":
                    iVal = spring_evt_limit;
                    break;
                case "spring_k_vect_desc":
                    iVal = spring_k_vect_desc;
                    break;
                case "spring_exf_prg_term_onboard":
                    iVal = spring_exf_prg_term_onboard;
                    break;
                case "spring_stato_aut_tast":
                    iVal = spring_stato_aut_tast;
                    break;
                case "spring_netdiscover_buffer":
                    iVal = spring_netdiscover_buffer;
                    break;
                case "spring_k_default_sia_pwd":
                    iVal = spring_k_default_sia_pwd;
                    break;
                case "spring_k_address_data_command":
                    iVal = spring_k_address_data_command;
                    break;
                case "spring_tipo_num":
                    iVal = spring_tipo_num;
                    break;
                case "spring_IP_ETH_Static":
                    iVal = spring_IP_ETH_Static;
                    break;
                case "spring_tcb_usb_task":
                    iVal = spring_tcb_usb_task;
                    break;
                case "spring_netserial_task_stack":
                    iVal = spring_netserial_task_stack;
                    break;
                case "spring_tone_count_calc":
                    iVal = spring_tone_count_calc;
                    break;
                case "spring_mask_aree_sab_mem":
                    iVal = spring_mask_aree_sab_mem;
                    break;
                // "spring_lmem" and "spring_boot_lmem" in the later part of the list return
                // separate members, as with the other spring_/spring_boot_ pairs.
                case "spring_lmem":
                    iVal = spring_lmem;
                    break;
                case "spring_IP_OS_EventNet":
                    iVal = spring_IP_OS_EventNet;
                    break;
                case "spring_k_dis_led":
                    iVal = spring_k_dis_led;
                    break;
                case "spring_guasti_presenti_prec":
                    iVal = spring_guasti_presenti_prec;
                    break;
                case "spring_old_edge":
                    iVal = spring_old_edge;
                    break;
                case "spring_k_def_type_numtel":
                    iVal = spring_k_def_type_numtel;
                    break;
                case "spring_IBUSBufferRxTx":
                    iVal = spring_IBUSBufferRxTx;
                    break;
                case "spring_seno_point_hi":
                    iVal = spring_seno_point_hi;
                    break;
                case "spring_eep_out_dimmer":
                    // This branch returns the literal 19828 instead of reading a member, so later
                    // changes to the object never affect it. "d_arrow_down" returns the same
                    // literal. Editing the number in one branch does not change the other.
                    iVal = 19828;
                    break;
                case "spring_exf_lingua_utente":
                    iVal = spring_exf_lingua_utente;
                    break;
                case "spring_exf_internet_verify":
                    iVal = spring_exf_internet_verify;
                    break;
                case "spring_filtro_zone":
                    iVal = spring_filtro_zone;
                    break;
                case "spring_conteggio_impulsi_ring":
                    iVal = spring_conteggio_impulsi_ring;
                    break;
                case "spring_eep_coda_tel":
                    iVal = spring_eep_coda_tel;
                    break;
                // Several baud-rate-style labels are distinct keys: "spring_k_ibus_baudrate",
                // "spring_ibus_baudrate", "spring_exf_bus_baudrate", "d_ibus_baudrate",
                // "d_k_ibus_baudrate", "e_ibus_baud_rate" and "pw_ibus_baud_rate". All of them
                // read members, and the extra underscore in the e_ and pw_ spellings is needed to
                // match.
                case "spring_k_ibus_baudrate":
                    iVal = spring_k_ibus_baudrate;
                    break;
                case "spring_OS_COM_cbRx":
                    iVal = spring_OS_COM_cbRx;
                    break;
                case "spring_SupplierAnswer":
                    iVal = spring_SupplierAnswer;
                    break;
                case "spring_spifi_cache":
                    iVal = spring_spifi_cache;
                    break;
                case "spring_ram_stack_usb":
                    iVal = spring_ram_stack_usb;
                    break;
                case "spring_exf_chiavi_serial":
                    iVal = spring_exf_chiavi_serial;
                    break;
                case "spring_eep_number_address":
                    iVal = spring_eep_number_address;
                    break;
                case "spring_k_opt_macro_tast":
                    iVal = spring_k_opt_macro_tast;
                    break;
                case "spring_eep_head_tel_point":
                    iVal = spring_eep_head_tel_point;
                    break;
                case "spring_com_pc_functs":
                    iVal = spring_com_pc_functs;
                    break;
                case "spring_eep_exp_wireless":
                    iVal = spring_eep_exp_wireless;
                    break;
                case "spring_k_def_macro_code":
                    iVal = spring_k_def_macro_code;
                    break;
                case "spring_OS_InTimer":
                    iVal = spring_OS_InTimer;
                    break;
                // "spring_IndexTable" and "d_IndexTable" read separate members. Matching does not
                // strip prefixes, so neither label stands in for the other.
                case "spring_IndexTable":
                    iVal = spring_IndexTable;
                    break;
                case "spring_exf_opt_zone_1":
                    iVal = spring_exf_opt_zone_1;
                    break;
                case "spring_IBUSCounterBytes":
                    iVal = spring_IBUSCounterBytes;
                    break;
                case "spring_IP_TCP_Global":
                    iVal = spring_IP_TCP_Global;
                    break;
                case "spring_uart_rx_temp_ora":
                    iVal = spring_uart_rx_temp_ora;
                    break;
                case "spring_USB_StringDescriptor":
                    iVal = spring_USB_StringDescriptor;
                    break;
                case "spring_exf_peppe_data":
                    iVal = spring_exf_peppe_data;
                    break;
                case "spring__pfOnTx":
                    iVal = spring__pfOnTx;
                    break;
                case "spring_exf_lingua":
                    iVal = spring_exf_lingua;
                    break;
                case "spring_command_pointer":
                    iVal = spring_command_pointer;
                    break;
                case "spring_exf_prg_scenari":
                    iVal = spring_exf_prg_scenari;
                    break;
                case "spring_evt_realtime_gen":
                    iVal = spring_evt_realtime_gen;
                    break;
                case "spring_voice_pointer":
                    iVal = spring_voice_pointer;
                    break;
                // The ending "zone_analogiche" appears under spring_, d_ and e_. Each label reads
                // its own member.
                case "spring_zone_analogiche":
                    iVal = spring_zone_analogiche;
                    break;
                case "spring_k_local_lan":
                    iVal = spring_k_local_lan;
                    break;
                case "spring_socket3_ip":
                    iVal = spring_socket3_ip;
                    break;
                case "spring_eep_macro_tast":
                    iVal = spring_eep_macro_tast;
                    break;
                // "spring_isteresi_temp" and "spring_eep_isteresi_temp" are separate keys that
                // read separate members.
                case "spring_isteresi_temp":
                    iVal = spring_isteresi_temp;
                    break;
                case "spring_mask_aree_chime_trig":
                    iVal = spring_mask_aree_chime_trig;
                    break;
                case "spring_IBUSChecksumDati":
                    iVal = spring_IBUSChecksumDati;
                    break;
                case "spring_evt_realtime":
                    iVal = spring_evt_realtime;
                    break;
                case "spring_iep_cloud_url":
                    iVal = spring_iep_cloud_url;
                    break;
                case "spring_time_on_su_conteggio":
                    iVal = spring_time_on_su_conteggio;
                    break;
                case "spring_code_pc":
                    iVal = spring_code_pc;
                    break;
                case "spring_OS_pMEMF":
                    iVal = spring_OS_pMEMF;
                    break;
                case "spring_exf_desc_default_patterns":
                    iVal = spring_exf_desc_default_patterns;
                    break;
                case "spring_chiavi_programmate":
                    iVal = spring_chiavi_programmate;
                    break;
                case "spring_OS_COM_OutBufferCnt":
                    iVal = spring_OS_COM_OutBufferCnt;
                    break;
                case "spring_pulse_prot_gen":
                    iVal = spring_pulse_prot_gen;
                    break;
                case "spring_v_check_prog_evt_rt":
                    iVal = spring_v_check_prog_evt_rt;
                    break;
                case "spring_IP_Global":
                    iVal = spring_IP_Global;
                    break;
                case "spring_serial_pointer":
                    iVal = spring_serial_pointer;
                    break;
                case "spring_exf_out_dimm_evt":
                    iVal = spring_exf_out_dimm_evt;
                    break;
                // "spring_sys_timers", "d_sys_timers" and "e_sys_timers" read members.
                // "pw_sys_timers" returns the fixed 1419, the same number returned for
                // "e_old_out_status".
                case "spring_sys_timers":
                    iVal = spring_sys_timers;
                    break;
                case "spring_exf_phone_number":
                    iVal = spring_exf_phone_number;
                    break;
                case "spring_act_message_tast":
                    iVal = spring_act_message_tast;
                    break;
                case "spring_tast_leds_to_update":
                    iVal = spring_tast_leds_to_update;
                    break;
                case "spring_k_set_eep_address":
                    iVal = spring_k_set_eep_address;
                    break;
                case "spring_count_pstn":
                    iVal = spring_count_pstn;
                    break;
                case "spring_guasti_tastiere":
                    iVal = spring_guasti_tastiere;
                    break;
                case "spring_out_rt_act":
                    iVal = spring_out_rt_act;
                    break;
                case "spring_exf_prg_video":
                    iVal = spring_exf_prg_video;
                    break;
                case "spring_tastiera_timer_in_prog":
                    iVal = spring_tastiera_timer_in_prog;
                    break;
                case "spring_dtmf_tones":
                    iVal = spring_dtmf_tones;
                    break;
                case "spring_eep_cloud_status":
                    iVal = spring_eep_cloud_status;
                    break;
                case "spring_presc_1":
                    iVal = spring_presc_1;
                    break;
                case "spring_ptr_proxi_rt":
                    iVal = spring_ptr_proxi_rt;
                    break;
                case "spring_act_addr_temperatura":
                    iVal = spring_act_addr_temperatura;
                    break;
                case "spring_string_show":
                    iVal = spring_string_show;
                    break;
                case "spring_codifica_in":
                    iVal = spring_codifica_in;
                    break;
                case "spring_adc_setup_1":
                    iVal = spring_adc_setup_1;
                    break;
                case "spring_k_descr_agenti":
                    iVal = spring_k_descr_agenti;
                    break;
                case "spring_eep_mem_sab_term":
                    iVal = spring_eep_mem_sab_term;
                    break;
                case "spring_tast_pointer":
                    iVal = spring_tast_pointer;
                    break;
                case "spring_ingressi":
                    iVal = spring_ingressi;
                    break;
                case "spring_tcb_netserial_task":
                    iVal = spring_tcb_netserial_task;
                    break;
                case "spring_eep_user_proxi_enable":
                    iVal = spring_eep_user_proxi_enable;
                    break;
                case "spring_mems_config":
                    iVal = spring_mems_config;
                    break;
                case "spring_OS_InitCalled":
                    iVal = spring_OS_InitCalled;
                    break;
                case "spring_tastiera_teleass":
                    iVal = spring_tastiera_teleass;
                    break;
                case "spring_seno_point_lo":
                    iVal = spring_seno_point_lo;
                    break;
                case "spring_OS_IntTicksInc":
                    iVal = spring_OS_IntTicksInc;
                    break;
                case "spring_boot_spifi_mem_size":
                    iVal = spring_boot_spifi_mem_size;
                    break;
                case "spring_adc_setup_0":
                    iVal = spring_adc_setup_0;
                    break;
                case "spring_v_new_pwd":
                    iVal = spring_v_new_pwd;
                    break;
                case "spring_cloud_command_buffer":
                    iVal = spring_cloud_command_buffer;
                    break;
                case "spring_esito_comando_pc":
                    iVal = spring_esito_comando_pc;
                    break;
                case "spring_k_line_number":
                    iVal = spring_k_line_number;
                    break;
                case "spring_eep_barcode_save":
                    iVal = spring_eep_barcode_save;
                    break;
                case "spring_OS_pfOnTerminate":
                    iVal = spring_OS_pfOnTerminate;
                    break;
                // "spring_voice_buffer" and "d_voice_buffer" read separate members, and so do
                // "spring_voice_index" and "d_voice_index".
                case "spring_voice_buffer":
                    iVal = spring_voice_buffer;
                    break;
                case "spring_eep_evt_periodico":
                    iVal = spring_eep_evt_periodico;
                    break;
                case "spring_num_macro_mess":
                    iVal = spring_num_macro_mess;
                    break;
                case "spring_code_buffer":
                    iVal = spring_code_buffer;
                    break;
                case "spring_exf_prg_timers":
                    iVal = spring_exf_prg_timers;
                    break;
                case "spring_k_socket_nexus_map":
                    iVal = spring_k_socket_nexus_map;
                    break;
                // "spring_state_serial_alim" has a pw_ look-alike, "pw_state_serial_alim". Both
                // read members, and each key reaches only its own.
                case "spring_state_serial_alim":
                    iVal = spring_state_serial_alim;
                    break;
                case "spring_return_pc":
                    iVal = spring_return_pc;
                    break;
                case "spring_f_opt_per_ev":
                    iVal = spring_f_opt_per_ev;
                    break;
                case "spring_wiz_out_1":
                    iVal = spring_wiz_out_1;
                    break;
                case "spring_var_4066_read":
                    iVal = spring_var_4066_read;
                    break;
                case "spring_exf_eventi":
                    iVal = spring_exf_eventi;
                    break;
                case "spring_time_tone_hi":
                    iVal = spring_time_tone_hi;
                    break;
                case "spring_mask_aree_guasti":
                    iVal = spring_mask_aree_guasti;
                    break;
                case "spring_prescaler_1":
                    iVal = spring_prescaler_1;
                    break;
                case "spring_vect_menu":
                    iVal = spring_vect_menu;
                    break;
                case "spring_exf_temporizzatori":
                    iVal = spring_exf_temporizzatori;
                    break;
                case "spring_v_enroll_result":
                    iVal = spring_v_enroll_result;
                    break;
                case "spring_v_prg_can_cloud":
                    iVal = spring_v_prg_can_cloud;
                    break;
                case "spring_testo_talmenex":
                    iVal = spring_testo_talmenex;
                    break;
                case "spring_k_cnt_default":
                    iVal = spring_k_cnt_default;
                    break;
                case "spring_netdiscover_task_stack":
                    iVal = spring_netdiscover_task_stack;
                    break;
                case "spring_automa_adc":
                    iVal = spring_automa_adc;
                    break;
                case "spring_count_prot_char":
                    iVal = spring_count_prot_char;
                    break;
                case "spring_termostato_cnt":
                    iVal = spring_termostato_cnt;
                    break;
                case "spring_mem_sab_term":
                    iVal = spring_mem_sab_term;
                    break;
                case "spring_vect_descr":
                    iVal = spring_vect_descr;
                    break;
                case "spring_zone_not_ready":
                    iVal = spring_zone_not_ready;
                    break;
                case "spring_IP_OS_pIPTask":
                    iVal = spring_IP_OS_pIPTask;
                    break;
                case "spring_SystemCoreClock":
                    iVal = spring_SystemCoreClock;
                    break;
                // "spring_term_adj" and "spring_exf_term_adj" are independent keys. "d_zones_adj"
                // and "e_zones_adj" are unrelated labels with a similar ending.
                case "spring_term_adj":
                    iVal = spring_term_adj;
                    break;
                case "spring_user_options":
                    iVal = spring_user_options;
                    break;
                case "spring_val_maggioranza":
                    iVal = spring_val_maggioranza;
                    break;
                case "spring_jamming_flags":
                    iVal = spring_jamming_flags;
                    break;
                case "spring_cloud_status":
                    iVal = spring_cloud_status;
                    break;
                case "spring_eventi_mem":
                    iVal = spring_eventi_mem;
                    break;
                case "spring_loop_counter":
                    iVal = spring_loop_counter;
                    break;
                case "spring_prescaler_2":
                    iVal = spring_prescaler_2;
                    break;
                case "spring_prescaler_3":
                    iVal = spring_prescaler_3;
                    break;
                case "spring_IP_MEM_Info":
                    iVal = spring_IP_MEM_Info;
                    break;
                case "spring_encode_num_char":
                    iVal = spring_encode_num_char;
                    break;
                case "spring_zones_runtime":
                    iVal = spring_zones_runtime;
                    break;
                case "spring_proxi_to_update":
                    iVal = spring_proxi_to_update;
                    break;
                case "spring_gfmul_e":
                    iVal = spring_gfmul_e;
                    break;
                case "spring_mode_mems":
                    iVal = spring_mode_mems;
                    break;
                case "spring_com_sia_ip_write":
                    iVal = spring_com_sia_ip_write;
                    break;
                case "spring_CRP_WORD":
                    iVal = spring_CRP_WORD;
                    break;
                case "spring_v_cloud_errors":
                    iVal = spring_v_cloud_errors;
                    break;
                case "spring_evt_gen_memory":
                    iVal = spring_evt_gen_memory;
                    break;
                case "spring_gfmul_b":
                    iVal = spring_gfmul_b;
                    break;
                case "spring_gen_query":
                    iVal = spring_gen_query;
                    break;
                case "spring_g_pfn_boot_vectors":
                    iVal = spring_g_pfn_boot_vectors;
                    break;
                case "spring_gfmul_d":
                    iVal = spring_gfmul_d;
                    break;
                case "spring_scenario_ins_non_pronto":
                    iVal = spring_scenario_ins_non_pronto;
                    break;
                case "spring_mappa_toni":
                    iVal = spring_mappa_toni;
                    break;
                case "spring_aree_not_ready_away_led":
                    iVal = spring_aree_not_ready_away_led;
                    break;
                case "spring_stato_indicatori":
                    iVal = spring_stato_indicatori;
                    break;
                case "spring_testo_ack":
                    iVal = spring_testo_ack;
                    break;
                case "spring_var_n_dati_tx_alim":
                    iVal = spring_var_n_dati_tx_alim;
                    break;
                case "spring_vect_desc_wait":
                    iVal = spring_vect_desc_wait;
                    break;
                case "spring_seno_hi":
                    iVal = spring_seno_hi;
                    break;
                case "spring_num_write_eep":
                    iVal = spring_num_write_eep;
                    break;
                case "spring_req_reset_memorie_aree":
                    iVal = spring_req_reset_memorie_aree;
                    break;
                case "spring_com_pc":
                    iVal = spring_com_pc;
                    break;
                case "spring_OS_POWER_Levels":
                    iVal = spring_OS_POWER_Levels;
                    break;
                case "spring_vect_cond_logger":
                    iVal = spring_vect_cond_logger;
                    break;
                case "spring_OS_STAT_SampleTime":
                    iVal = spring_OS_STAT_SampleTime;
                    break;
                case "spring_guasti_sab_vari":
                    iVal = spring_guasti_sab_vari;
                    break;
                case "spring_tastiera_in_prog":
                    iVal = spring_tastiera_in_prog;
                    break;
                case "spring_v_mac_address":
                    iVal = spring_v_mac_address;
                    break;
                case "spring_eep_cloud_queue_space":
                    iVal = spring_eep_cloud_queue_space;
                    break;
                case "spring_mask_aree_chime":
                    iVal = spring_mask_aree_chime;
                    break;
                case "spring_exf_time_mess_on_kbd":
                    iVal = spring_exf_time_mess_on_kbd;
                    break;
                // "spring_SupplyComm" and "pw_SupplyComm" both read members. The capital letters
                // must match in both.
                case "spring_SupplyComm":
                    iVal = spring_SupplyComm;
                    break;
                case "spring_tcb_cloud_lan_command_task":
                    iVal = spring_tcb_cloud_lan_command_task;
                    break;
                // "spring_alim_rx_tx_pointer" and "pw_alim_rx_tx_pointer" read separate members.
                // The result for one never depends on the other.
                case "spring_alim_rx_tx_pointer":
                    iVal = spring_alim_rx_tx_pointer;
                    break;
                case "spring_IP_PHY_Driver_Generic":
                    iVal = spring_IP_PHY_Driver_Generic;
                    break;
                case "spring_preavv_time_su_aree":
                    iVal = spring_preavv_time_su_aree;
                    break;
                case "spring_k_comp_filtro":
                    iVal = spring_k_comp_filtro;
                    break;
                case "spring_mask_aree_zone_prova":
                    iVal = spring_mask_aree_zone_prova;
                    break;
                case "spring_mutex_usb":
                    iVal = spring_mutex_usb;
                    break;
                case "spring_entry_time_scaduti":
                    iVal = spring_entry_time_scaduti;
                    break;
                case "spring_lingua":
                    iVal = spring_lingua;
                    break;
                case "spring_res_all_index":
                    iVal = spring_res_all_index;
                    break;
                case "spring_cloud_spec_key":
                    iVal = spring_cloud_spec_key;
                    break;
                case "spring_dem_stabilize":
                    iVal = spring_dem_stabilize;
                    break;
                case "spring_sia_num_car":
                    iVal = spring_sia_num_car;
                    break;
                case "spring_queue_count_ev_tail":
                    iVal = spring_queue_count_ev_tail;
                    break;
                case "spring_eep_path_fm_remote":
                    iVal = spring_eep_path_fm_remote;
                    break;
                case "spring__IPTCB":
                    iVal = spring__IPTCB;
                    break;
                case "spring_v_enroll":
                    iVal = spring_v_enroll;
                    break;
                case "spring_IBUSNumCommBytes":
                    iVal = spring_IBUSNumCommBytes;
                    break;
                case "spring_eep_fuso_orario":
                    iVal = spring_eep_fuso_orario;
                    break;
                case "spring_read_ricircolo_first":
                    iVal = spring_read_ricircolo_first;
                    break;
                case "spring_k_lock_code":
                    iVal = spring_k_lock_code;
                    break;
                case "spring_sensibilita_squillo":
                    iVal = spring_sensibilita_squillo;
                    break;
                case "spring_smartlan_comm":
                    iVal = spring_smartlan_comm;
                    break;
                case "spring_v_out_all_globale":
                    iVal = spring_v_out_all_globale;
                    break;
                case "spring_iep_spec_cloud_key":
                    iVal = spring_iep_spec_cloud_key;
                    break;
                case "spring_eep_settings_tast":
                    iVal = spring_eep_settings_tast;
                    break;
                case "spring_tcb_ddns_task":
                    iVal = spring_tcb_ddns_task;
                    break;
                case "spring_IP_ETH_Stat":
                    iVal = spring_IP_ETH_Stat;
                    break;
                case "spring_sec_w_timers":
                    iVal = spring_sec_w_timers;
                    break;
                case "spring_eep_mem_all_zone":
                    iVal = spring_eep_mem_all_zone;
                    break;
                // Three underscores again: "spring___heaps" here and "spring___end_of_heap"
                // further on. Both keys need exactly three underscores after "spring".
                case "spring___heaps":
                    iVal = spring___heaps;
                    break;
                case "spring_stato_timers_rt":
                    iVal = spring_stato_timers_rt;
                    break;
                case "spring_mask":
                    iVal = spring_mask;
                    break;
                case "spring_k_row_command":
                    iVal = spring_k_row_command;
                    break;
                case "spring_vect_functs":
                    iVal = spring_vect_functs;
                    break;
                case "spring_count_dtmf":
                    iVal = spring_count_dtmf;
                    break;
                case "spring_sia_pos_num_seq":
                    iVal = spring_sia_pos_num_seq;
                    break;
                // The ending "quick_counter" appears under spring_, d_ and e_. The same is true of
                // "fast_counter", "fast_z_counter" and "counter_1". Every one of these labels
                // reads its own member.
                case "spring_quick_counter":
                    iVal = spring_quick_counter;
                    break;
                case "spring_cnt_y_p":
                    iVal = spring_cnt_y_p;
                    break;
                case "spring_k_set_leds_ready":
                    iVal = spring_k_set_leds_ready;
                    break;
                case "spring_reg_fuso_orario":
                    iVal = spring_reg_fuso_orario;
                    break;
                case "spring_offset_z":
                    iVal = spring_offset_z;
                    break;
                case "spring_out_on":
                    iVal = spring_out_on;
                    break;
                case "spring_f_allsab":
                    iVal = spring_f_allsab;
                    break;
                case "spring_proxi_su_frutto":
                    iVal = spring_proxi_su_frutto;
                    break;
                case "spring_OS_IntMSInc":
                    iVal = spring_OS_IntMSInc;
                    break;
                case "spring_cnt_y_n":
                    iVal = spring_cnt_y_n;
                    break;
                case "spring_offset_x":
                    iVal = spring_offset_x;
                    break;
                case "spring_IP_DNSC_Stat":
                    iVal = spring_IP_DNSC_Stat;
                    break;
                case "spring_eep_autoins_aree":
                    iVal = spring_eep_autoins_aree;
                    break;
                case "spring_offset_y":
                    iVal = spring_offset_y;
                    break;
                case "spring_service_ptr":
                    iVal = spring_service_ptr;
                    break;
                case "spring_old_hi_edge":
                    iVal = spring_old_hi_edge;
                    break;
                case "spring_exf_wls_keys":
                    iVal = spring_exf_wls_keys;
                    break;
                case "spring_mem_all_zone":
                    iVal = spring_mem_all_zone;
                    break;
                case "spring_last_agente":
                    iVal = spring_last_agente;
                    break;
                case "spring_sia_crc":
                    iVal = spring_sia_crc;
                    break;
                case "spring_OS_COM_StringLen":
                    iVal = spring_OS_COM_StringLen;
                    break;
                // "spring_counter_1", "d_counter_1" and "e_counter_1" are three independent reads.
                case "spring_counter_1":
                    iVal = spring_counter_1;
                    break;
                case "spring_IP_PHY_Generic":
                    iVal = spring_IP_PHY_Generic;
                    break;
                case "spring_seno_lo_singolo":
                    iVal = spring_seno_lo_singolo;
                    break;
                case "spring_IP_RAW_Stat":
                    iVal = spring_IP_RAW_Stat;
                    break;
                case "spring_prendi_url":
                    iVal = spring_prendi_url;
                    break;
                case "spring_exf_prg_can_cloud":
                    iVal = spring_exf_prg_can_cloud;
                    break;
                // "spring_options_all" and "spring_exf_options_all" read different members, and
                // "spring_options" is a third, separate key.
                case "spring_options_all":
                    iVal = spring_options_all;
                    break;
                case "spring_vect_min_value":
                    iVal = spring_vect_min_value;
                    break;
                case "spring_press_enter":
                    iVal = spring_press_enter;
                    break;
                case "spring_mask_aree_tot":
                    iVal = spring_mask_aree_tot;
                    break;
                case "spring_k_firmware_sign":
                    iVal = spring_k_firmware_sign;
                    break;
                case "spring_ack_const":
                    iVal = spring_ack_const;
                    break;
                case "spring_act_mess":
                    iVal = spring_act_mess;
                    break;
                case "spring_exf_desc_default":
                    iVal = spring_exf_desc_default;
                    break;
                case "spring_n_tentativi":
                    iVal = spring_n_tentativi;
                    break;
                case "spring_IP_TCP_Func":
                    iVal = spring_IP_TCP_Func;
                    break;
                case "spring_SIA_DCS":
                    iVal = spring_SIA_DCS;
                    break;
                case "spring_entry_time_su_aree":
                    iVal = spring_entry_time_su_aree;
                    break;
                case "spring_term_runtime":
                    iVal = spring_term_runtime;
                    break;
                case "spring_act_par":
                    iVal = spring_act_par;
                    break;
                case "spring_vect_n_max":
                    iVal = spring_vect_n_max;
                    break;
                case "spring_scheda_vocale":
                    iVal = spring_scheda_vocale;
                    break;
                case "spring_IP_UDP_Stat":
                    iVal = spring_IP_UDP_Stat;
                    break;
                // "spring_test", "d_test", "e_test" and "pw_test" each read their own member.
                // Prefixes in this method keep otherwise equal names apart.
                case "spring_test":
                    iVal = spring_test;
                    break;
                case "spring_ring_count":
                    iVal = spring_ring_count;
                    break;
                case "spring_buffer_sia_num_seq":
                    iVal = spring_buffer_sia_num_seq;
                    break;
                case "spring_vect_cond_menu":
                    iVal = spring_vect_cond_menu;
                    break;
                case "spring_disp_presenti":
                    iVal = spring_disp_presenti;
                    break;
                case "spring_mem_sab_presenti_prec":
                    iVal = spring_mem_sab_presenti_prec;
                    break;
                case "spring_IBUSPointerBytesTx":
                    iVal = spring_IBUSPointerBytesTx;
                    break;
                case "spring_IP_OS_RSema":
                    iVal = spring_IP_OS_RSema;
                    break;
                case "spring_sys_ibus_status":
                    iVal = spring_sys_ibus_status;
                    break;
                case "spring_k_term_default":
                    iVal = spring_k_term_default;
                    break;
                case "spring_n_aree_tot":
                    iVal = spring_n_aree_tot;
                    break;
                case "spring_w_mask":
                    iVal = spring_w_mask;
                    break;
                case "spring_vect_except":
                    iVal = spring_vect_except;
                    break;
                case "spring_adpcm_state":
                    iVal = spring_adpcm_state;
                    break;
                case "spring_v_out_sab_globale":
                    iVal = spring_v_out_sab_globale;
                    break;
                case "spring_err_dem_count":
                    iVal = spring_err_dem_count;
                    break;
                case "spring_proxi_tast_addr":
                    iVal = spring_proxi_tast_addr;
                    break;
                case "spring_eep_sequence_number":
                    iVal = spring_eep_sequence_number;
                    break;
                case "spring_k_event_list":
                    iVal = spring_k_event_list;
                    break;
                case "spring_exf_icon_out":
                    iVal = spring_exf_icon_out;
                    break;
                case "spring_IP_ARP_Stat":
                    iVal = spring_IP_ARP_Stat;
                    break;
                case "spring_eep_aree_count_straord":
                    iVal = spring_eep_aree_count_straord;
                    break;
                // "spring_pSpifi" and "spring_boot_pSpifi" further on are separate keys. The same
                // applies to "spring_spifi_err" and "spring_boot_spifi_err", and to the two
                // spifi_mem_size labels.
                case "spring_pSpifi":
                    iVal = spring_pSpifi;
                    break;
                case "spring_dtmf_max":
                    iVal = spring_dtmf_max;
                    break;
                case "spring_eep_zone_escluse_da_code":
                    iVal = spring_eep_zone_escluse_da_code;
                    break;
                case "spring_exp_wireless":
                    iVal = spring_exp_wireless;
                    break;
                case "spring_OS_Version":
                    iVal = spring_OS_Version;
                    break;
                case "spring_eep_code_2_enable":
                    iVal = spring_eep_code_2_enable;
                    break;
                case "spring_OS_Status":
                    iVal = spring_OS_Status;
                    break;
                // "spring_fast_timers", "d_fast_timers" and "pw_fast_timers" read members, but
                // "e_fast_timers" returns the fixed 1413. The fixed 1413 is also the result for
                // "pw_sec_timers".
                case "spring_fast_timers":
                    iVal = spring_fast_timers;
                    break;
                case "spring_eep_user_enable":
                    iVal = spring_eep_user_enable;
                    break;
                case "spring_save_ev_type":
                    iVal = spring_save_ev_type;
                    break;
                case "spring_stato_indicatori_mirror":
                    iVal = spring_stato_indicatori_mirror;
                    break;
                case "spring_periodicita":
                    iVal = spring_periodicita;
                    break;
                case "spring_ibus0_buffer":
                    iVal = spring_ibus0_buffer;
                    break;
                case "spring_mutex_int_eep":
                    iVal = spring_mutex_int_eep;
                    break;
                case "spring_k_ev_default":
                    iVal = spring_k_ev_default;
                    break;
                case "spring_evt_running":
                    iVal = spring_evt_running;
                    break;
                case "spring_ms_counter":
                    iVal = spring_ms_counter;
                    break;
                case "spring_macro_run":
                    iVal = spring_macro_run;
                    break;
                case "spring_gfmul_9":
                    iVal = spring_gfmul_9;
                    break;
                case "spring_eep_cicli_zone_rt":
                    iVal = spring_eep_cicli_zone_rt;
                    break;
                case "spring_exf_prg_chiavi":
                    iVal = spring_exf_prg_chiavi;
                    break;
                case "spring_eep_dummy":
                    iVal = spring_eep_dummy;
                    break;
                case "spring_exf_delay_fault_ac":
                    iVal = spring_exf_delay_fault_ac;
                    break;
                case "spring__IPStack":
                    iVal = spring__IPStack;
                    break;
                case "spring_eep_opt_tast":
                    iVal = spring_eep_opt_tast;
                    break;
                case "spring_mem_aree_disins":
                    iVal = spring_mem_aree_disins;
                    break;
                case "spring_vect_titles_1":
                    iVal = spring_vect_titles_1;
                    break;
                case "spring_k_hss_current":
                    iVal = spring_k_hss_current;
                    break;
                case "spring_aree_ins_away":
                    iVal = spring_aree_ins_away;
                    break;
                case "spring_IBUSNumBytesToRx":
                    iVal = spring_IBUSNumBytesToRx;
                    break;
                case "spring_eep_aree_next_ins":
                    iVal = spring_eep_aree_next_ins;
                    break;
                case "spring_exf_prg_terminals":
                    iVal = spring_exf_prg_terminals;
                    break;
                case "spring_scenario_alien":
                    iVal = spring_scenario_alien;
                    break;
                case "spring_msg_vox_su_tastiere":
                    iVal = spring_msg_vox_su_tastiere;
                    break;
                case "spring_exf_num_isolatori_in_cascata":
                    iVal = spring_exf_num_isolatori_in_cascata;
                    break;
                case "spring_dtmf_buffer":
                    iVal = spring_dtmf_buffer;
                    break;
                case "spring_ack_param":
                    iVal = spring_ack_param;
                    break;
                case "spring_k_address_command":
                    iVal = spring_k_address_command;
                    break;
                case "spring_usb_task_stack":
                    iVal = spring_usb_task_stack;
                    break;
                case "spring_k_set_suoni":
                    iVal = spring_k_set_suoni;
                    break;
                case "spring_eep_wls_tastiere":
                    iVal = spring_eep_wls_tastiere;
                    break;
                case "spring_old_lo_edge":
                    iVal = spring_old_lo_edge;
                    break;
                case "spring_eep_periodicita":
                    iVal = spring_eep_periodicita;
                    break;
                case "spring_count_byte_alim_tx":
                    iVal = spring_count_byte_alim_tx;
                    break;
                case "spring_global_status":
                    iVal = spring_global_status;
                    break;
                // "spring_fast_counter", "d_fast_counter" and "e_fast_counter" each read their own
                // member.
                case "spring_fast_counter":
                    iVal = spring_fast_counter;
                    break;
                case "spring_k_software_data":
                    iVal = spring_k_software_data;
                    break;
                case "spring_pacchetto_speciale_sia_ip":
                    iVal = spring_pacchetto_speciale_sia_ip;
                    break;
                case "spring_filtro_bus_detect":
                    iVal = spring_filtro_bus_detect;
                    break;
                case "spring_n_loc_messages":
                    iVal = spring_n_loc_messages;
                    break;
                case "spring_loop_functs":
                    iVal = spring_loop_functs;
                    break;
                case "spring_mutex_codatel":
                    iVal = spring_mutex_codatel;
                    break;
                case "spring_IP_Debug":
                    iVal = spring_IP_Debug;
                    break;
                case "spring_pattern_attuale":
                    iVal = spring_pattern_attuale;
                    break;
                case "spring_ExtRateIn":
                    iVal = spring_ExtRateIn;
                    break;
                case "spring_eep_guasti_non_pronto":
                    iVal = spring_eep_guasti_non_pronto;
                    break;
                case "spring_eventi_guasto":
                    iVal = spring_eventi_guasto;
                    break;
                case "spring_USB_DeviceDescriptor":
                    iVal = spring_USB_DeviceDescriptor;
                    break;
                // Three underscores and a capital C are both part of this key. Any other spelling
                // falls through to the result 0.
                case "spring___Ciob":
                    iVal = spring___Ciob;
                    break;
                case "spring_eventi_stoppabili":
                    iVal = spring_eventi_stoppabili;
                    break;
                case "spring_OS_TxActive":
                    iVal = spring_OS_TxActive;
                    break;
                case "spring_ddns_buffer":
                    iVal = spring_ddns_buffer;
                    break;
                case "spring_ms_time_measured":
                    iVal = spring_ms_time_measured;
                    break;
                case "spring_OS_Global":
                    iVal = spring_OS_Global;
                    break;
                case "spring_SIA_DCS_AES":
                    iVal = spring_SIA_DCS_AES;
                    break;
                case "spring_seno_lo":
                    iVal = spring_seno_lo;
                    break;
                case "spring_k_vect_desc_default":
                    iVal = spring_k_vect_desc_default;
                    break;
                case "spring_sl_low_function":
                    iVal = spring_sl_low_function;
                    break;
                case "spring_OS_InInt":
                    iVal = spring_OS_InInt;
                    break;
                case "spring_vis_temperatura":
                    iVal = spring_vis_temperatura;
                    break;
                case "spring_tastiere_attempt":
                    iVal = spring_tastiere_attempt;
                    break;
                // "spring_prev_value" and "d_prev_value" are separate reads. "d_prev_calc" is
                // another, unrelated key.
                case "spring_prev_value":
                    iVal = spring_prev_value;
                    break;
                case "spring_v_tel_beep":
                    iVal = spring_v_tel_beep;
                    break;
                case "spring_tast_index_1":
                    iVal = spring_tast_index_1;
                    break;
                case "spring_mask_stop_all_aree":
                    iVal = spring_mask_stop_all_aree;
                    break;
                case "spring_exf_pattern_sirena":
                    iVal = spring_exf_pattern_sirena;
                    break;
                case "spring_tast_index_0":
                    iVal = spring_tast_index_0;
                    break;
                case "spring_boot_pSpifi":
                    iVal = spring_boot_pSpifi;
                    break;
                case "spring_time_cnt":
                    iVal = spring_time_cnt;
                    break;
                case "spring_last_locazione":
                    iVal = spring_last_locazione;
                    break;
                case "spring_aut_tel":
                    iVal = spring_aut_tel;
                    break;
                case "spring_OS_Running":
                    iVal = spring_OS_Running;
                    break;
                case "spring_eep_sirene_wls_presenti":
                    iVal = spring_eep_sirene_wls_presenti;
                    break;
                case "spring_cloud_lan_command_task_stack":
                    iVal = spring_cloud_lan_command_task_stack;
                    break;
                case "spring_mask_aree_all":
                    iVal = spring_mask_aree_all;
                    break;
                case "spring_exf_n_attempts":
                    iVal = spring_exf_n_attempts;
                    break;
                case "spring_boot_famCount":
                    iVal = spring_boot_famCount;
                    break;
                case "spring_queue_count":
                    iVal = spring_queue_count;
                    break;
                case "spring_service_chk":
                    iVal = spring_service_chk;
                    break;
                case "spring_aree_not_ready_stay_led":
                    iVal = spring_aree_not_ready_stay_led;
                    break;
                case "spring_exf_prg_tastiere":
                    iVal = spring_exf_prg_tastiere;
                    break;
                case "spring_eventi_manomiss_50131_1_tab_7":
                    iVal = spring_eventi_manomiss_50131_1_tab_7;
                    break;
                case "spring_nv_cloud_queue":
                    iVal = spring_nv_cloud_queue;
                    break;
                case "spring_siaip_task_stack":
                    iVal = spring_siaip_task_stack;
                    break;
                case "spring_old_ms_edge":
                    iVal = spring_old_ms_edge;
                    break;
                case "spring_eep_id_cloud":
                    iVal = spring_eep_id_cloud;
                    break;
                case "spring_tcb_bus_task":
                    iVal = spring_tcb_bus_task;
                    break;
                case "spring_listen_last":
                    iVal = spring_listen_last;
                    break;
                case "spring_k_analisi_guasti":
                    iVal = spring_k_analisi_guasti;
                    break;
                case "spring_OS_IdleCnt":
                    iVal = spring_OS_IdleCnt;
                    break;
                case "spring_num_isolatori_in_cascata":
                    iVal = spring_num_isolatori_in_cascata;
                    break;
                case "spring_aree_tastiere":
                    iVal = spring_aree_tastiere;
                    break;
                case "spring_char_to_send":
                    iVal = spring_char_to_send;
                    break;
                case "spring_OS_DummyRSema":
                    iVal = spring_OS_DummyRSema;
                    break;
                case "spring_mask_aree_all_mem":
                    iVal = spring_mask_aree_all_mem;
                    break;
                case "spring_baud_rate_index":
                    iVal = spring_baud_rate_index;
                    break;
                case "spring_n_squilli":
                    iVal = spring_n_squilli;
                    break;
                case "spring_head_tel_point":
                    iVal = spring_head_tel_point;
                    break;
                case "spring_mem_guasti_zone":
                    iVal = spring_mem_guasti_zone;
                    break;
                case "spring_sia_cnt_buffer_ip":
                    iVal = spring_sia_cnt_buffer_ip;
                    break;
                case "spring_tast_chiamante":
                    iVal = spring_tast_chiamante;
                    break;
                case "spring_exf_term_adj":
                    iVal = spring_exf_term_adj;
                    break;
                case "spring_count_pstn_tone_check_up":
                    iVal = spring_count_pstn_tone_check_up;
                    break;
                case "spring_eep_last_modins_proxi":
                    iVal = spring_eep_last_modins_proxi;
                    break;
                case "spring_tast_rt":
                    iVal = spring_tast_rt;
                    break;
                case "spring_OS_TickStepTime":
                    iVal = spring_OS_TickStepTime;
                    break;
                case "spring_options":
                    iVal = spring_options;
                    break;
                case "spring_k_macro_alien":
                    iVal = spring_k_macro_alien;
                    break;
                case "spring_mem_sin_2":
                    iVal = spring_mem_sin_2;
                    break;
                case "spring_timer_served":
                    iVal = spring_timer_served;
                    break;
                case "spring_eep_manual_path":
                    iVal = spring_eep_manual_path;
                    break;
                case "spring_mem_sin_1":
                    iVal = spring_mem_sin_1;
                    break;
                case "spring_aree_in_reset":
                    iVal = spring_aree_in_reset;
                    break;
                case "spring_tast_attiva":
                    iVal = spring_tast_attiva;
                    break;
                case "spring_OS_pMailbox":
                    iVal = spring_OS_pMailbox;
                    break;
                case "spring_k_sia_ccc_strings":
                    iVal = spring_k_sia_ccc_strings;
                    break;
                case "spring_ack_par_point":
                    iVal = spring_ack_par_point;
                    break;
                case "spring_num_char":
                    iVal = spring_num_char;
                    break;
                case "spring_zone_incluse":
                    iVal = spring_zone_incluse;
                    break;
                case "spring_exf_sensib_squillo":
                    iVal = spring_exf_sensib_squillo;
                    break;
                case "spring_exf_add_opt_out":
                    iVal = spring_exf_add_opt_out;
                    break;
                case "spring_queue_count_ev_head":
                    iVal = spring_queue_count_ev_head;
                    break;
                case "spring_exf_contatori":
                    iVal = spring_exf_contatori;
                    break;
                case "spring_OS_pQHead":
                    iVal = spring_OS_pQHead;
                    break;
                case "spring_req_reset_aree_glob_all":
                    iVal = spring_req_reset_aree_glob_all;
                    break;
                case "spring_k_sia_evt":
                    iVal = spring_k_sia_evt;
                    break;
                case "spring_iic_write_monitor":
                    iVal = spring_iic_write_monitor;
                    break;
                case "spring_v_prg_generic_term":
                    iVal = spring_v_prg_generic_term;
                    break;
                case "spring_eventi_servizio":
                    iVal = spring_eventi_servizio;
                    break;
                // The ending "v_win" is shared by "spring_v_win", "d_v_win" and "e_v_win". All
                // three read members.
                case "spring_v_win":
                    iVal = spring_v_win;
                    break;
                case "spring_k_nexus_string":
                    iVal = spring_k_nexus_string;
                    break;
                case "spring_timer_corr":
                    iVal = spring_timer_corr;
                    break;
                case "spring_read_sbyte":
                    iVal = spring_read_sbyte;
                    break;
                case "spring_k_prg_sirena_wls":
                    iVal = spring_k_prg_sirena_wls;
                    break;
                case "spring_tcb_cloud_event_task":
                    iVal = spring_tcb_cloud_event_task;
                    break;
                case "spring_wiz_tx":
                    iVal = spring_wiz_tx;
                    break;
                case "spring_codifica_out":
                    iVal = spring_codifica_out;
                    break;
                case "spring_k_default_sia_ev_single":
                    iVal = spring_k_default_sia_ev_single;
                    break;
                case "spring_OS_pRSema":
                    iVal = spring_OS_pRSema;
                    break;
                case "spring_boot_famHead":
                    iVal = spring_boot_famHead;
                    break;
                case "spring_durata_toni":
                    iVal = spring_durata_toni;
                    break;
                case "spring_eep_wls_sirens":
                    iVal = spring_eep_wls_sirens;
                    break;
                case "spring_term_onboard":
                    iVal = spring_term_onboard;
                    break;
                case "spring_count_log_head":
                    iVal = spring_count_log_head;
                    break;
                case "spring_exf_voice_vol":
                    iVal = spring_exf_voice_vol;
                    break;
                case "spring_f_tipo_term":
                    iVal = spring_f_tipo_term;
                    break;
                case "spring_first_boot_disp":
                    iVal = spring_first_boot_disp;
                    break;
                case "spring_OS_TicksPerMS":
                    iVal = spring_OS_TicksPerMS;
                    break;
                case "spring_tast_msg":
                    iVal = spring_tast_msg;
                    break;
                case "spring_aree_pc":
                    iVal = spring_aree_pc;
                    break;
                case "spring_bus_task_stack":
                    iVal = spring_bus_task_stack;
                    break;
                case "spring_vect_toni":
                    iVal = spring_vect_toni;
                    break;
                case "spring_exf_bus_baudrate":
                    iVal = spring_exf_bus_baudrate;
                    break;
                case "spring_voice_index":
                    iVal = spring_voice_index;
                    break;
                case "spring_exp_dac":
                    iVal = spring_exp_dac;
                    break;
                case "spring_req_stop_all_aree":
                    iVal = spring_req_stop_all_aree;
                    break;
                case "spring_proxi_attempt":
                    iVal = spring_proxi_attempt;
                    break;
                case "spring_exf_net_services":
                    iVal = spring_exf_net_services;
                    break;
                case "spring_eep_isteresi_temp":
                    iVal = spring_eep_isteresi_temp;
                    break;
                case "spring_pausa_toni":
                    iVal = spring_pausa_toni;
                    break;
                case "spring_read_byte":
                    iVal = spring_read_byte;
                    break;
                case "spring_IP_ARP_Static":
                    iVal = spring_IP_ARP_Static;
                    break;
                case "spring_cloud_nexus_command_task_stack":
                    iVal = spring_cloud_nexus_command_task_stack;
                    break;
                case "spring_guasti_sirene":
                    iVal = spring_guasti_sirene;
                    break;
                case "spring_chksum_rem":
                    iVal = spring_chksum_rem;
                    break;
                case "spring_mask_aree_sab":
                    iVal = spring_mask_aree_sab;
                    break;
                case "spring_vect_titles":
                    iVal = spring_vect_titles;
                    break;
                case "spring_mems_status":
                    iVal = spring_mems_status;
                    break;
                case "spring_iep_css_code":
                    iVal = spring_iep_css_code;
                    break;
                case "spring_req_reset_aree_glob_sab":
                    iVal = spring_req_reset_aree_glob_sab;
                    break;
                case "spring_expander_attempt":
                    iVal = spring_expander_attempt;
                    break;
                case "spring_time_serv_bit":
                    iVal = spring_time_serv_bit;
                    break;
                case "spring_eep_dummy_runtime":
                    iVal = spring_eep_dummy_runtime;
                    break;
                case "spring_comando_esteso":
                    iVal = spring_comando_esteso;
                    break;
                case "spring_tcb_netdiscover_task":
                    iVal = spring_tcb_netdiscover_task;
                    break;
                case "spring_lunghezza_sia_ip":
                    iVal = spring_lunghezza_sia_ip;
                    break;
                case "spring_delay_broadcast":
                    iVal = spring_delay_broadcast;
                    break;
                case "spring_k_evt_single":
                    iVal = spring_k_evt_single;
                    break;
                case "spring_const_pulse_tones":
                    iVal = spring_const_pulse_tones;
                    break;
                case "spring_prg_param":
                    iVal = spring_prg_param;
                    break;
                case "spring_k_set_leds_not_ready":
                    iVal = spring_k_set_leds_not_ready;
                    break;
                case "spring_min_timers":
                    iVal = spring_min_timers;
                    break;
                // "spring_OscRateIn" and "spring_boot_OscRateIn" return different members.
                // "spring_ExtRateIn" is another independent key.
                case "spring_OscRateIn":
                    iVal = spring_OscRateIn;
                    break;
                case "spring_k_hss_coefficient":
                    iVal = spring_k_hss_coefficient;
                    break;
                // "spring_ram_zones", "d_ram_zones" and "e_ram_zones" read three different
                // members.
                case "spring_ram_zones":
                    iVal = spring_ram_zones;
                    break;
                case "spring_cnt_menu_vocale":
                    iVal = spring_cnt_menu_vocale;
                    break;
                case "spring_tone_count":
                    iVal = spring_tone_count;
                    break;
                case "spring_contatori":
                    iVal = spring_contatori;
                    break;
                case "spring_exf_n_messages":
                    iVal = spring_exf_n_messages;
                    break;
                // "spring_val_analog" and "spring_val_analog_1" each have d_ and e_ look-alikes.
                // All six branches read members.
                case "spring_val_analog":
                    iVal = spring_val_analog;
                    break;
                case "spring_aree_in_stop_all":
                    iVal = spring_aree_in_stop_all;
                    break;
                case "spring_controllo_cnt":
                    iVal = spring_controllo_cnt;
                    break;
                case "spring_aree_codici":
                    iVal = spring_aree_codici;
                    break;
                case "spring_eep_messaggio_in_prog":
                    iVal = spring_eep_messaggio_in_prog;
                    break;
                case "spring_k_ita_descriptions":
                    iVal = spring_k_ita_descriptions;
                    break;
                case "spring_val_analog_1":
                    iVal = spring_val_analog_1;
                    break;
                case "spring_time_buzzer":
                    iVal = spring_time_buzzer;
                    break;
                case "spring_tastiere_vocali":
                    iVal = spring_tastiere_vocali;
                    break;
                case "spring_low_batt_wls":
                    iVal = spring_low_batt_wls;
                    break;
                case "spring_integra_dem_300":
                    iVal = spring_integra_dem_300;
                    break;
                case "spring_reset_memorie_aree":
                    iVal = spring_reset_memorie_aree;
                    break;
                case "spring_exf_n_lingue":
                    iVal = spring_exf_n_lingue;
                    break;
                case "spring_eep_out_add":
                    iVal = spring_eep_out_add;
                    break;
                case "spring_eep_count_log_tail":
                    iVal = spring_eep_count_log_tail;
                    break;
                case "spring_video_mbox":
                    iVal = spring_video_mbox;
                    break;
                // "spring_count_rewrite" and "d_count_rewrite" read members, while
                // "e_count_rewrite" and "pw_count_rewrite" both return the fixed 1412. The e_ and
                // pw_ keys therefore always agree with each other but not with the first two.
                case "spring_count_rewrite":
                    iVal = spring_count_rewrite;
                    break;
                case "spring_attempt_scomparsi":
                    iVal = spring_attempt_scomparsi;
                    break;
                case "spring_proxi_wait_2":
                    iVal = spring_proxi_wait_2;
                    break;
                case "spring_exf_prg_aree":
                    iVal = spring_exf_prg_aree;
                    break;
                // "spring_out_tobe_on" and "d_out_tobe_on" read members, but "e_out_tobe_on"
                // returns the fixed 1402. "pw_u1rx_vect" returns 1402 too. "e_out_tobe_off" reads
                // a member.
                case "spring_out_tobe_on":
                    iVal = spring_out_tobe_on;
                    break;
                case "spring_vect_prg_comm_length":
                    iVal = spring_vect_prg_comm_length;
                    break;
                case "spring_com_pointer":
                    iVal = spring_com_pointer;
                    break;
                case "spring_eep_output_on":
                    iVal = spring_eep_output_on;
                    break;
                // "spring_spm" and "d_spm" read separate members.
                case "spring_spm":
                    iVal = spring_spm;
                    break;
                case "spring_disp_attempt":
                    iVal = spring_disp_attempt;
                    break;
                case "spring_proxi_wait_1":
                    iVal = spring_proxi_wait_1;
                    break;
                case "spring_v_act_canale":
                    iVal = spring_v_act_canale;
                    break;
                case "spring_aree_ins_stay":
                    iVal = spring_aree_ins_stay;
                    break;
                case "spring_OS_TS_ExecStart":
                    iVal = spring_OS_TS_ExecStart;
                    break;
                case "spring_bus_lock":
                    iVal = spring_bus_lock;
                    break;
                case "spring_main_task_stack":
                    iVal = spring_main_task_stack;
                    break;
                case "spring_net_tx_vect":
                    iVal = spring_net_tx_vect;
                    break;
                case "spring_eep_last_result":
                    iVal = spring_eep_last_result;
                    break;
                case "spring_boot_lmem":
                    iVal = spring_boot_lmem;
                    break;
                case "spring_view_panic":
                    iVal = spring_view_panic;
                    break;
                case "spring_var_prg_1":
                    iVal = spring_var_prg_1;
                    break;
                case "spring_eep_user_timer_enable":
                    iVal = spring_eep_user_timer_enable;
                    break;
                case "spring_count_squawk":
                    iVal = spring_count_squawk;
                    break;
                case "spring_dtmf_res_vect":
                    iVal = spring_dtmf_res_vect;
                    break;
                case "spring_eep_barcode_verify":
                    iVal = spring_eep_barcode_verify;
                    break;
                case "spring_v_check_prog_evt_aree":
                    iVal = spring_v_check_prog_evt_aree;
                    break;
                case "spring_proxi_su_tastiera":
                    iVal = spring_proxi_su_tastiera;
                    break;
                case "spring_v_reset":
                    iVal = spring_v_reset;
                    break;
                case "spring_eep_stato_ins_aree":
                    iVal = spring_eep_stato_ins_aree;
                    break;
                case "spring_exf_n_squilli":
                    iVal = spring_exf_n_squilli;
                    break;
                case "spring_eep_zone_incluse":
                    iVal = spring_eep_zone_incluse;
                    break;
                case "spring_OS_CPU_Load":
                    iVal = spring_OS_CPU_Load;
                    break;
                case "spring_k_vect_confirm":
                    iVal = spring_k_vect_confirm;
                    break;
                case "spring_cloud_event_buffer":
                    iVal = spring_cloud_event_buffer;
                    break;
                case "spring_eep_count_log_head":
                    iVal = spring_eep_count_log_head;
                    break;
                case "spring_exf_sia_ip_url":
                    iVal = spring_exf_sia_ip_url;
                    break;
                case "spring_eep_par_in_prg":
                    iVal = spring_eep_par_in_prg;
                    break;
                case "spring_eep_chiavi_abilitate":
                    iVal = spring_eep_chiavi_abilitate;
                    break;
                case "spring_cnt_serv_bit":
                    iVal = spring_cnt_serv_bit;
                    break;
                case "spring_out_add":
                    iVal = spring_out_add;
                    break;
                // "spring_fast_z_counter", "d_fast_z_counter" and "e_fast_z_counter" read three
                // separate members.
                case "spring_fast_z_counter":
                    iVal = spring_fast_z_counter;
                    break;
                case "spring_k_logger_struct":
                    iVal = spring_k_logger_struct;
                    break;
                case "spring_uscite_monostabili":
                    iVal = spring_uscite_monostabili;
                    break;
                case "spring_const_dec_select":
                    iVal = spring_const_dec_select;
                    break;
                case "spring_eep_proxi_badkey_counter":
                    iVal = spring_eep_proxi_badkey_counter;
                    break;
                case "spring_g_pfnVectors":
                    iVal = spring_g_pfnVectors;
                    break;
                case "spring_mask_aree_autoins":
                    iVal = spring_mask_aree_autoins;
                    break;
                case "spring_OS_COM_abOutBuffer":
                    iVal = spring_OS_COM_abOutBuffer;
                    break;
                case "spring_v_guadagno_telefonico":
                    iVal = spring_v_guadagno_telefonico;
                    break;
                // "spring_tone_measure" and "d_tone_measure" differ only by prefix. The d_ group
                // adds "_1", "_out" and "_out_1" forms, each a distinct key.
                case "spring_tone_measure":
                    iVal = spring_tone_measure;
                    break;
                case "spring_proxi_attivo":
                    iVal = spring_proxi_attivo;
                    break;
                case "spring_vect_max_value":
                    iVal = spring_vect_max_value;
                    break;
                case "spring___end_of_heap":
                    iVal = spring___end_of_heap;
                    break;
                case "spring_OS_COM_pac":
                    iVal = spring_OS_COM_pac;
                    break;
                case "spring_mask_aree_zone_escluse":
                    iVal = spring_mask_aree_zone_escluse;
                    break;
                case "spring_tcb_cloud_nexus_command_task":
                    iVal = spring_tcb_cloud_nexus_command_task;
                    break;
                case "spring_OS_DummyWaitList":
                    iVal = spring_OS_DummyWaitList;
                    break;
                case "spring_recover_disp":
                    iVal = spring_recover_disp;
                    break;
                case "spring_exit_time_su_aree":
                    iVal = spring_exit_time_su_aree;
                    break;
                case "spring_socket3_dport":
                    iVal = spring_socket3_dport;
                    break;
                case "spring_voice_play_buffer":
                    iVal = spring_voice_play_buffer;
                    break;
                case "spring_exf_ritardo_batt_bassa":
                    iVal = spring_exf_ritardo_batt_bassa;
                    break;
                // "spring_boot_port_setting" and "spring_k_port_setting" read separate members.
                // Neither stands in for the other.
                case "spring_boot_port_setting":
                    iVal = spring_boot_port_setting;
                    break;
                case "spring_IP_TCP_Api":
                    iVal = spring_IP_TCP_Api;
                    break;
                case "spring_eep_queue_ev":
                    iVal = spring_eep_queue_ev;
                    break;
                case "spring_eep_tast_badcode_counter":
                    iVal = spring_eep_tast_badcode_counter;
                    break;
                case "spring_evt_allsab_rt":
                    iVal = spring_evt_allsab_rt;
                    break;
                case "spring_OS_STAT_SampleDelta":
                    iVal = spring_OS_STAT_SampleDelta;
                    break;
                case "spring_rt_ibus":
                    iVal = spring_rt_ibus;
                    break;
                case "spring_cnt_z_p":
                    iVal = spring_cnt_z_p;
                    break;
                case "spring_tast_remota":
                    iVal = spring_tast_remota;
                    break;
                case "spring_cnt_z_n":
                    iVal = spring_cnt_z_n;
                    break;
                case "spring_time_tone_low":
                    iVal = spring_time_tone_low;
                    break;
                case "spring_count_maggioranza":
                    iVal = spring_count_maggioranza;
                    break;
                case "spring_mutex_ibus":
                    iVal = spring_mutex_ibus;
                    break;
                case "spring_n_wizard_wireless_zones":
                    iVal = spring_n_wizard_wireless_zones;
                    break;
                case "spring_tmp_dac_test":
                    iVal = spring_tmp_dac_test;
                    break;
                case "spring__pfGetNextChar":
                    iVal = spring__pfGetNextChar;
                    break;
                case "spring_voice_last":
                    iVal = spring_voice_last;
                    break;
                case "spring_exf_wls_devices":
                    iVal = spring_exf_wls_devices;
                    break;
                case "spring_ibus_baudrate":
                    iVal = spring_ibus_baudrate;
                    break;
                case "spring_exf_ritardo_mancanza_linea":
                    iVal = spring_exf_ritardo_mancanza_linea;
                    break;
                case "spring_sl_bus_status":
                    iVal = spring_sl_bus_status;
                    break;
                case "spring_out_rt_prec":
                    iVal = spring_out_rt_prec;
                    break;
                case "spring_g_vCOM":
                    iVal = spring_g_vCOM;
                    break;
                case "spring_k_vect_numbers":
                    iVal = spring_k_vect_numbers;
                    break;
                case "spring_k_out_dimmer":
                    iVal = spring_k_out_dimmer;
                    break;
                case "spring_tast_chiamata":
                    iVal = spring_tast_chiamata;
                    break;
                case "spring_k_row_void":
                    iVal = spring_k_row_void;
                    break;
                case "spring_eep_stato_aree_ronda":
                    iVal = spring_eep_stato_aree_ronda;
                    break;
                case "spring_out_rt_dac":
                    iVal = spring_out_rt_dac;
                    break;
                case "spring_OS_pTLS":
                    iVal = spring_OS_pTLS;
                    break;
                case "spring_v_lettore_trovato":
                    iVal = spring_v_lettore_trovato;
                    break;
                case "spring_size_dataflash":
                    iVal = spring_size_dataflash;
                    break;
                case "spring_send_disp":
                    iVal = spring_send_disp;
                    break;
                case "spring_code_1":
                    iVal = spring_code_1;
                    break;
                case "spring_old_eep_funct":
                    iVal = spring_old_eep_funct;
                    break;
                case "spring_exf_ricevitore_terminali":
                    iVal = spring_exf_ricevitore_terminali;
                    break;
                case "spring__aDriverPool":
                    iVal = spring__aDriverPool;
                    break;
                case "spring_act_icons":
                    iVal = spring_act_icons;
                    break;
                case "spring_IP_OS_EventRx":
                    iVal = spring_IP_OS_EventRx;
                    break;
                // "spring_timer_bit", "d_timer_bit" and "e_timer_bit" each read their own member.
                case "spring_timer_bit":
                    iVal = spring_timer_bit;
                    break;
                case "spring_v_sn_chiave_acquisita":
                    iVal = spring_v_sn_chiave_acquisita;
                    break;
                case "spring_numeri_tel_validi":
                    iVal = spring_numeri_tel_validi;
                    break;
                case "spring_evento_camera_sporca":
                    iVal = spring_evento_camera_sporca;
                    break;
                case "spring_exf_prg_macro":
                    iVal = spring_exf_prg_macro;
                    break;
                case "spring_IP_Stat":
                    iVal = spring_IP_Stat;
                    break;
                case "spring_k_zone_default_1":
                    iVal = spring_k_zone_default_1;
                    break;
                case "spring_zones":
                    iVal = spring_zones;
                    break;
                case "spring_OS_InitialSuspendCnt":
                    iVal = spring_OS_InitialSuspendCnt;
                    break;
                case "spring_punt_vect_toni":
                    iVal = spring_punt_vect_toni;
                    break;
                case "spring_k_default_patterns":
                    iVal = spring_k_default_patterns;
                    break;
                case "spring_mem_aree_all":
                    iVal = spring_mem_aree_all;
                    break;
                case "spring_k_zone_default_2":
                    iVal = spring_k_zone_default_2;
                    break;
                case "spring_IBUSPointerBytesRx":
                    iVal = spring_IBUSPointerBytesRx;
                    break;
                case "spring_count_evt_periodico":
                    iVal = spring_count_evt_periodico;
                    break;
                case "spring_boot_OscRateIn":
                    iVal = spring_boot_OscRateIn;
                    break;
                case "spring_contatori_utilizzati":
                    iVal = spring_contatori_utilizzati;
                    break;
                case "spring_eep_queue_param":
                    iVal = spring_eep_queue_param;
                    break;
                case "spring_wait_first_run":
                    iVal = spring_wait_first_run;
                    break;
                case "spring_video_mbox_buffer":
                    iVal = spring_video_mbox_buffer;
                    break;
                case "spring_k_max_ev_values":
                    iVal = spring_k_max_ev_values;
                    break;
                case "spring_vect_desc_default":
                    iVal = spring_vect_desc_default;
                    break;
                case "spring_tmp_net_address":
                    iVal = spring_tmp_net_address;
                    break;
                case "spring_aree_not_ready_away_ev":
                    iVal = spring_aree_not_ready_away_ev;
                    break;
                case "spring_guasti_gsm":
                    iVal = spring_guasti_gsm;
                    break;
                case "spring_eep_event_counters":
                    iVal = spring_eep_event_counters;
                    break;
                case "spring_iep_serial_number":
                    iVal = spring_iep_serial_number;
                    break;
                case "spring_eep_chiavi_programmate":
                    iVal = spring_eep_chiavi_programmate;
                    break;
                // "spring_tone_max" and "d_tone_max" are separate keys. "d_tone_max_out" is
                // another.
                case "spring_tone_max":
                    iVal = spring_tone_max;
                    break;
                case "spring_correzione_FLASH":
                    iVal = spring_correzione_FLASH;
                    break;
                case "spring_k_cloud_urls":
                    iVal = spring_k_cloud_urls;
                    break;
                case "spring_n_wizard_output":
                    iVal = spring_n_wizard_output;
                    break;
                case "spring_test_mems":
                    iVal = spring_test_mems;
                    break;
                case "spring_k_string_fumo":
                    iVal = spring_k_string_fumo;
                    break;
                // From here the labels start with "d_". Prefix and name are matched together as
                // one string, so a d_ label never matches a spring_ or e_ key with the same
                // ending. A few d_ branches return fixed numbers instead of members.
                case "d_ADPCMEncoder":
                    iVal = d_ADPCMEncoder;
                    break;
                case "d_ClearRam":
                    iVal = d_ClearRam;
                    break;
                case "d_Exec_S_Command":
                    iVal = d_Exec_S_Command;
                    break;
                case "d_FiltroTasti":
                    iVal = d_FiltroTasti;
                    break;
                case "d_Font7x5":
                    iVal = d_Font7x5;
                    break;
                case "d_FrameDisplay":
                    iVal = d_FrameDisplay;
                    break;
                case "d_IBUS_refresh_timer":
                    iVal = d_IBUS_refresh_timer;
                    break;
                case "d_IBUS_reset":
                    iVal = d_IBUS_reset;
                    break;
                case "d_IbusTimeoutByte":
                    iVal = d_IbusTimeoutByte;
                    break;
                // "d_Ibus_S" and "pw_Ibus_S" read members, while "e_Ibus_S" returns the fixed
                // 1370. "d_int_S_Ibus" is a different key that also reads a member.
                case "d_Ibus_S":
                    iVal = d_Ibus_S;
                    break;
                case "d_IndexTable":
                    iVal = d_IndexTable;
                    break;
                case "d_Manage_S_Signal":
                    iVal = d_Manage_S_Signal;
                    break;
                case "d_MeasureFrequency":
                    iVal = d_MeasureFrequency;
                    break;
                case "d_NetChecksum":
                    iVal = d_NetChecksum;
                    break;
                case "d_NetPointer":
                    iVal = d_NetPointer;
                    break;
                case "d_NetRX":
                    iVal = d_NetRX;
                    break;
                case "d_NetRXForWrite":
                    iVal = d_NetRXForWrite;
                    break;
                case "d_NetRXVect":
                    iVal = d_NetRXVect;
                    break;
                case "d_NetRXWaitForEnd":
                    iVal = d_NetRXWaitForEnd;
                    break;
                case "d_NetRxQuiet":
                    iVal = d_NetRxQuiet;
                    break;
                case "d_NetTX":
                    iVal = d_NetTX;
                    break;
                case "d_NetTXVect":
                    iVal = d_NetTXVect;
                    break;
                case "d_NetTxSend":
                    iVal = d_NetTxSend;
                    break;
                case "d_NetTxSendLast":
                    iVal = d_NetTxSendLast;
                    break;
                case "d_ProxiInit":
                    iVal = d_ProxiInit;
                    break;
                case "d_RxTxBuff":
                    iVal = d_RxTxBuff;
                    break;
                case "d_S_reset":
                    iVal = d_S_reset;
                    break;
                case "d_SerialChar":
                    iVal = d_SerialChar;
                    break;
                case "d_StepSizeTable":
                    iVal = d_StepSizeTable;
                    break;
                case "d_TamperLines":
                    iVal = d_TamperLines;
                    break;
                case "d_TranspCounter":
                    iVal = d_TranspCounter;
                    break;
                // Two underscores follow "d" in the d__i4* labels, and the trailing "U" is part of
                // the key. So "d__i4div" and "d__i4divU" return different members, and "e__i4div"
                // is a third.
                case "d__i4div":
                    iVal = d__i4div;
                    break;
                case "d__i4divU":
                    iVal = d__i4divU;
                    break;
                case "d__i4modU":
                    iVal = d__i4modU;
                    break;
                case "d__i4mulU":
                    iVal = d__i4mulU;
                    break;
                case "d_actual_freq":
                    iVal = d_actual_freq;
                    break;
                case "d_address_keyp_proxi":
                    iVal = d_address_keyp_proxi;
                    break;
                case "d_address_out_of_range":
                    iVal = d_address_out_of_range;
                    break;
                case "d_adpcm_play":
                    iVal = d_adpcm_play;
                    break;
                case "d_adpcm_rec":
                    iVal = d_adpcm_rec;
                    break;
                case "d_adv_buffer":
                    iVal = d_adv_buffer;
                    break;
                case "d_altri_tasti_edit_box":
                    iVal = d_altri_tasti_edit_box;
                    break;
                case "d_altri_tasti_get_pin":
                    iVal = d_altri_tasti_get_pin;
                    break;
                case "d_analisi_tasti_tampers":
                    iVal = d_analisi_tasti_tampers;
                    break;
                case "d_apertura_pannello":
                    iVal = d_apertura_pannello;
                    break;
                case "d_apertura_pannello_2":
                    iVal = d_apertura_pannello_2;
                    break;
                case "d_arrow_down":
                    // This branch returns the literal 19828, which is also the result for
                    // "spring_eep_out_dimmer". The other arrow labels ("d_arrow_dx", "d_arrow_sx",
                    // "d_arrow_up", "d_arrow_up_down") read members.
                    iVal = 19828;
                    break;
                case "d_arrow_dx":
                    iVal = d_arrow_dx;
                    break;
                case "d_arrow_sx":
                    iVal = d_arrow_sx;
                    break;
                case "d_arrow_up":
                    iVal = d_arrow_up;
                    break;
                case "d_arrow_up_down":
                    iVal = d_arrow_up_down;
                    break;
                case "d_bit_count":
                    iVal = d_bit_count;
                    break;
                case "d_bit_count_tot":
                    iVal = d_bit_count_tot;
                    break;
                case "d_bit_detect":
                    iVal = d_bit_detect;
                    break;
                case "d_bit_detect_4100":
                    iVal = d_bit_detect_4100;
                    break;
                case "d_blink_char":
                    iVal = d_blink_char;
                    break;
                case "d_blink_runtime":
                    iVal = d_blink_runtime;
                    break;
                case "d_buzzer_com":
                    iVal = d_buzzer_com;
                    break;
                // Not every label ending in "_geb" is fixed. "d_buzzer_com_geb", "d_led_com_geb"
                // and "d_exec_geb_command" read members, whereas "d_comando_geb", "d_dato_ab_geb",
                // "d_numero_seriale_geb" and "d_status_frame_geb" return literals.
                case "d_buzzer_com_geb":
                    iVal = d_buzzer_com_geb;
                    break;
                case "d_buzzer_counter":
                    iVal = d_buzzer_counter;
                    break;
                case "d_buzzer_process":
                    iVal = d_buzzer_process;
                    break;
                case "d_buzzer_run":
                    iVal = d_buzzer_run;
                    break;
                case "d_byte_count":
                    iVal = d_byte_count;
                    break;
                case "d_calc_temperature":
                    iVal = d_calc_temperature;
                    break;
                case "d_calcolo_media_mic":
                    iVal = d_calcolo_media_mic;
                    break;
                case "d_caldaia":
                    iVal = d_caldaia;
                    break;
                case "d_carrier_1":
                    iVal = d_carrier_1;
                    break;
                case "d_carrier_autoset":
                    iVal = d_carrier_autoset;
                    break;
                case "d_carrier_duty":
                    iVal = d_carrier_duty;
                    break;
                case "d_carrier_duty_found":
                    iVal = d_carrier_duty_found;
                    break;
                case "d_carrier_max":
                    iVal = d_carrier_max;
                    break;
                case "d_celsius":
                    iVal = d_celsius;
                    break;
                case "d_check_not_sel":
                    iVal = d_check_not_sel;
                    break;
                case "d_check_sel":
                    iVal = d_check_sel;
                    break;
                case "d_chiave_falsa":
                    iVal = d_chiave_falsa;
                    break;
                case "d_colonna":
                    iVal = d_colonna;
                    break;
                // "d_comando" reads a member. "d_comando_geb", "e_comando" and "pw_comando" all
                // return the fixed 1028.
                case "d_comando":
                    iVal = d_comando;
                    break;
                case "d_comando_geb":
                    // This branch returns 1028 regardless of state. "e_comando" and "pw_comando"
                    // return the same 1028, so these three keys always give equal results while
                    // "d_comando" can differ.
                    iVal = 1028;
                    break;
                case "d_contrasto":
                    iVal = d_contrasto;
                    break;
                case "d_controllo_oggetti_grafici":
                    iVal = d_controllo_oggetti_grafici;
                    break;
                case "d_convert_bytes":
                    iVal = d_convert_bytes;
                    break;
                case "d_count_indicatori":
                    iVal = d_count_indicatori;
                    break;
                case "d_count_rewrite":
                    iVal = d_count_rewrite;
                    break;
                case "d_counter_1":
                    iVal = d_counter_1;
                    break;
                case "d_ctr_blinking":
                    iVal = d_ctr_blinking;
                    break;
                case "d_ctr_ibus_comm":
                    iVal = d_ctr_ibus_comm;
                    break;
                case "d_ctr_keypad_address":
                    iVal = d_ctr_keypad_address;
                    break;
                case "d_ctr_next_test":
                    iVal = d_ctr_next_test;
                    break;
                case "d_ctr_scrolling":
                    iVal = d_ctr_scrolling;
                    break;
                // "d_dato_ab" reads a member, but "d_dato_ab_geb", "e_dato_ab" and "pw_dato_ab"
                // return the fixed 1024.
                case "d_dato_ab":
                    iVal = d_dato_ab;
                    break;
                case "d_dato_ab_geb":
                    // This branch returns the fixed 1024, the same as "e_dato_ab" and
                    // "pw_dato_ab". Changing this number leaves those two branches as they are.
                    iVal = 1024;
                    break;
                case "d_diff":
                    iVal = d_diff;
                    break;
                case "d_diffq":
                    iVal = d_diffq;
                    break;
                case "d_display_bit_mask":
                    iVal = d_display_bit_mask;
                    break;
                case "d_display_set_inserim":
                    iVal = d_display_set_inserim;
                    break;
                case "d_display_settings":
                    iVal = d_display_settings;
                    break;
                case "d_display_show_logger":
                    iVal = d_display_show_logger;
                    break;
                case "d_disponibili":
                    iVal = d_disponibili;
                    break;
                case "d_divieto_accesso":
                    iVal = d_divieto_accesso;
                    break;
                case "d_estate":
                    iVal = d_estate;
                    break;
                case "d_exec_geb_command":
                    iVal = d_exec_geb_command;
                    break;
                case "d_exec_ka_command":
                    iVal = d_exec_ka_command;
                    break;
                case "d_exit":
                    iVal = d_exit;
                    break;
                case "d_fast_counter":
                    iVal = d_fast_counter;
                    break;
                case "d_fast_response_1":
                    iVal = d_fast_response_1;
                    break;
                case "d_fast_response_2":
                    iVal = d_fast_response_2;
                    break;
                case "d_fast_timers":
                    iVal = d_fast_timers;
                    break;
                case "d_fast_z_counter":
                    iVal = d_fast_z_counter;
                    break;
                case "d_filtra_zone":
                    iVal = d_filtra_zone;
                    break;
                case "d_filtra_zone_1":
                    iVal = d_filtra_zone_1;
                    break;
                case "d_filtra_zone_2":
                    iVal = d_filtra_zone_2;
                    break;
                case "d_firmware_rel":
                    iVal = d_firmware_rel;
                    break;
                case "d_flash_regen":
                    iVal = d_flash_regen;
                    break;
                case "d_flush":
                    iVal = d_flush;
                    break;
                case "d_formato_data_ora":
                    iVal = d_formato_data_ora;
                    break;
                case "d_formato_iso":
                    iVal = d_formato_iso;
                    break;
                case "d_formato_ita":
                    iVal = d_formato_ita;
                    break;
                case "d_formato_usa":
                    iVal = d_formato_usa;
                    break;
                case "d_frame_disp_addr":
                    iVal = d_frame_disp_addr;
                    break;
                case "d_free_space":
                    iVal = d_free_space;
                    break;
                case "d_freq_meas":
                    iVal = d_freq_meas;
                    break;
                case "d_fronte":
                    iVal = d_fronte;
                    break;
                case "d_fronte_comune":
                    iVal = d_fronte_comune;
                    break;
                case "d_fronte_comune_4100":
                    iVal = d_fronte_comune_4100;
                    break;
                case "d_fronte_comune_aggancio_4100":
                    iVal = d_fronte_comune_aggancio_4100;
                    break;
                case "d_fronte_discesa_1":
                    iVal = d_fronte_discesa_1;
                    break;
                case "d_fronte_salita_1":
                    iVal = d_fronte_salita_1;
                    break;
                case "d_gestione_uscite":
                    iVal = d_gestione_uscite;
                    break;
                case "d_get_max_value":
                    iVal = d_get_max_value;
                    break;
                case "d_get_pin_start":
                    iVal = d_get_pin_start;
                    break;
                case "d_gimme_freq":
                    iVal = d_gimme_freq;
                    break;
                case "d_glob_header":
                    iVal = d_glob_header;
                    break;
                case "d_gprs_connection":
                    iVal = d_gprs_connection;
                    break;
                case "d_gprs_connection_2":
                    iVal = d_gprs_connection_2;
                    break;
                case "d_grafic_bit_mask":
                    iVal = d_grafic_bit_mask;
                    break;
                case "d_grafic_edit_box":
                    iVal = d_grafic_edit_box;
                    break;
                case "d_grafic_edit_datetime":
                    iVal = d_grafic_edit_datetime;
                    break;
                case "d_grafic_get_pin":
                    iVal = d_grafic_get_pin;
                    break;
                case "d_grafic_icon_blinking":
                    iVal = d_grafic_icon_blinking;
                    break;
                case "d_grafic_set_display":
                    iVal = d_grafic_set_display;
                    break;
                case "d_grafic_set_inserim":
                    iVal = d_grafic_set_inserim;
                    break;
                case "d_grafic_show_logger":
                    iVal = d_grafic_show_logger;
                    break;
                case "d_header_count":
                    iVal = d_header_count;
                    break;
                // "d_ibus_baudrate" and "d_k_ibus_baudrate" differ only by "k_" and read separate
                // members. "d_k_ibus_timeout" is another separate key.
                case "d_ibus_baudrate":
                    iVal = d_ibus_baudrate;
                    break;
                case "d_icons_posizioni":
                    iVal = d_icons_posizioni;
                    break;
                case "d_incr_stack_comando":
                    iVal = d_incr_stack_comando;
                    break;
                case "d_index":
                    iVal = d_index;
                    break;
                case "d_index_volume":
                    iVal = d_index_volume;
                    break;
                case "d_indicator_dx_16x4":
                    iVal = d_indicator_dx_16x4;
                    break;
                case "d_indicator_sx_16x4":
                    iVal = d_indicator_sx_16x4;
                    break;
                case "d_indicatori_temperatura":
                    iVal = d_indicatori_temperatura;
                    break;
                case "d_info_proxi":
                    iVal = d_info_proxi;
                    break;
                case "d_info_tastiera":
                    iVal = d_info_tastiera;
                    break;
                case "d_init_IBUS":
                    iVal = d_init_IBUS;
                    break;
                case "d_init_calibrazione":
                    iVal = d_init_calibrazione;
                    break;
                case "d_init_count":
                    iVal = d_init_count;
                    break;
                case "d_init_display":
                    iVal = d_init_display;
                    break;
                case "d_init_lcd_low_level":
                    iVal = d_init_lcd_low_level;
                    break;
                case "d_init_spi":
                    iVal = d_init_spi;
                    break;
                case "d_init_startup":
                    iVal = d_init_startup;
                    break;
                case "d_input_keypad_address":
                    iVal = d_input_keypad_address;
                    break;
                case "d_input_proxy_address":
                    iVal = d_input_proxy_address;
                    break;
                case "d_int_S_Ibus":
                    iVal = d_int_S_Ibus;
                    break;
                case "d_inverno":
                    iVal = d_inverno;
                    break;
                case "d_is_a_new_display":
                    iVal = d_is_a_new_display;
                    break;
                case "d_k_ibus_baudrate":
                    iVal = d_k_ibus_baudrate;
                    break;
                case "d_k_ibus_timeout":
                    iVal = d_k_ibus_timeout;
                    break;
                // "d_k_stato_linea" reads a member, while "e_k_stato_linea" returns the fixed
                // 57344. A change in the member's value affects only the d_ key.
                case "d_k_stato_linea":
                    iVal = d_k_stato_linea;
                    break;
                case "d_key_buffer":
                    iVal = d_key_buffer;
                    break;
                case "d_key_byte":
                    iVal = d_key_byte;
                    break;
                case "d_key_write":
                    iVal = d_key_write;
                    break;
                case "d_keypad_model":
                    iVal = d_keypad_model;
                    break;
                case "d_last_usable_voice":
                    iVal = d_last_usable_voice;
                    break;
                case "d_lcd_line0":
                    iVal = d_lcd_line0;
                    break;
                case "d_lcd_line1":
                    iVal = d_lcd_line1;
                    break;
                case "d_lcd_line2":
                    iVal = d_lcd_line2;
                    break;
                case "d_lcd_line3":
                    iVal = d_lcd_line3;
                    break;
                case "d_lcd_runtime":
                    iVal = d_lcd_runtime;
                    break;
                case "d_led_com":
                    iVal = d_led_com;
                    break;
                case "d_led_com_geb":
                    iVal = d_led_com_geb;
                    break;
                case "d_led_process":
                    iVal = d_led_process;
                    break;
                case "d_line_telef":
                    iVal = d_line_telef;
                    break;
                case "d_lista_chars_editbox_alfan":
                    iVal = d_lista_chars_editbox_alfan;
                    break;
                case "d_logoinim":
                    iVal = d_logoinim;
                    break;
                case "d_low_level_buzzer":
                    iVal = d_low_level_buzzer;
                    break;
                case "d_low_zone_point":
                    iVal = d_low_zone_point;
                    break;
                case "d_luminosita":
                    iVal = d_luminosita;
                    break;
                case "d_main":
                    iVal = d_main;
                    break;
                case "d_malfunz_uscite":
                    iVal = d_malfunz_uscite;
                    break;
                case "d_mappa_icone":
                    iVal = d_mappa_icone;
                    break;
                case "d_mappa_tasti_alfanum":
                    iVal = d_mappa_tasti_alfanum;
                    break;
                case "d_mask_byte":
                    iVal = d_mask_byte;
                    break;
                case "d_mask_byte_neg":
                    iVal = d_mask_byte_neg;
                    break;
                case "d_mask_nibble":
                    iVal = d_mask_nibble;
                    break;
                case "d_mask_word":
                    iVal = d_mask_word;
                    break;
                case "d_mask_word_neg":
                    iVal = d_mask_word_neg;
                    break;
                case "d_max_adpcm":
                    iVal = d_max_adpcm;
                    break;
                case "d_measure_time":
                    iVal = d_measure_time;
                    break;
                case "d_media_tono":
                    iVal = d_media_tono;
                    break;
                case "d_media_tono_1":
                    iVal = d_media_tono_1;
                    break;
                case "d_net_rx_wait_end_command":
                    iVal = d_net_rx_wait_end_command;
                    break;
                case "d_no_communication":
                    iVal = d_no_communication;
                    break;
                case "d_not_in_config":
                    iVal = d_not_in_config;
                    break;
                // "d_numero_seriale" and "e_numero_seriale" read members. "d_numero_seriale_geb"
                // returns the fixed 1034, and "pw_numero_seriale" returns the fixed 1030.
                case "d_numero_seriale":
                    iVal = d_numero_seriale;
                    break;
                case "d_numero_seriale_geb":
                    // This branch returns the fixed 1034. "pw_PwrProgramData" returns the same
                    // number, so these two keys agree in every state.
                    iVal = 1034;
                    break;
                case "d_obj_result":
                    iVal = d_obj_result;
                    break;
                case "d_obj_size":
                    iVal = d_obj_size;
                    break;
                case "d_old_out_status":
                    iVal = d_old_out_status;
                    break;
                case "d_opzioni":
                    iVal = d_opzioni;
                    break;
                case "d_out_beep":
                    iVal = d_out_beep;
                    break;
                case "d_out_on":
                    iVal = d_out_on;
                    break;
                case "d_out_on_1":
                    iVal = d_out_on_1;
                    break;
                case "d_out_tobe_off":
                    iVal = d_out_tobe_off;
                    break;
                case "d_out_tobe_on":
                    iVal = d_out_tobe_on;
                    break;
                case "d_p_fronte_discesa":
                    iVal = d_p_fronte_discesa;
                    break;
                case "d_p_fronte_salita":
                    iVal = d_p_fronte_salita;
                    break;
                case "d_perif_scomparse":
                    iVal = d_perif_scomparse;
                    break;
                case "d_perif_scomparse_2":
                    iVal = d_perif_scomparse_2;
                    break;
                case "d_perif_tamper":
                    iVal = d_perif_tamper;
                    break;
                case "d_perif_tamper_2":
                    iVal = d_perif_tamper_2;
                    break;
                case "d_pre_1_min":
                    iVal = d_pre_1_min;
                    break;
                case "d_predsample":
                    iVal = d_predsample;
                    break;
                case "d_presc_1sec":
                    iVal = d_presc_1sec;
                    break;
                case "d_presc_30msec":
                    iVal = d_presc_30msec;
                    break;
                case "d_presc_5msec":
                    iVal = d_presc_5msec;
                    break;
                case "d_presc_buzzer_1sec":
                    iVal = d_presc_buzzer_1sec;
                    break;
                case "d_prev_calc":
                    iVal = d_prev_calc;
                    break;
                case "d_prev_value":
                    iVal = d_prev_value;
                    break;
                case "d_prg_analog_out":
                    iVal = d_prg_analog_out;
                    break;
                case "d_prg_terminal":
                    // This branch returns the fixed 1184, which is also the result for
                    // "e_temp_address". "e_prg_terminal", the same ending under e_, reads a member
                    // instead.
                    iVal = 1184;
                    break;
                case "d_prg_zone":
                    iVal = d_prg_zone;
                    break;
                case "d_processo_zone":
                    iVal = d_processo_zone;
                    break;
                case "d_prod_date_time":
                    // The fixed 65220 is returned here, and "e_prod_date_time" and
                    // "pw_prod_date_time" return that same literal. All three prod_date_time keys
                    // thus always agree.
                    iVal = 65220;
                    break;
                case "d_proxi_freq":
                    iVal = d_proxi_freq;
                    break;
                case "d_proxi_freq_def":
                    iVal = d_proxi_freq_def;
                    break;
                case "d_proxy_disabled":
                    iVal = d_proxy_disabled;
                    break;
                case "d_proxy_enabled":
                    iVal = d_proxy_enabled;
                    break;
                case "d_ptr_bit_mask":
                    iVal = d_ptr_bit_mask;
                    break;
                case "d_ptr_blink_lines":
                    iVal = d_ptr_blink_lines;
                    break;
                case "d_ptr_command":
                    iVal = d_ptr_command;
                    break;
                case "d_ptr_date_time":
                    iVal = d_ptr_date_time;
                    break;
                case "d_ptr_edit_box":
                    iVal = d_ptr_edit_box;
                    break;
                case "d_ptr_get_pin":
                    iVal = d_ptr_get_pin;
                    break;
                case "d_ptr_icon_blinking":
                    iVal = d_ptr_icon_blinking;
                    break;
                case "d_ptr_icon_catcher":
                    iVal = d_ptr_icon_catcher;
                    break;
                case "d_ptr_icon_sel_panel":
                    iVal = d_ptr_icon_sel_panel;
                    break;
                case "d_ptr_icon_selector":
                    iVal = d_ptr_icon_selector;
                    break;
                case "d_ptr_set_display":
                    iVal = d_ptr_set_display;
                    break;
                case "d_ptr_set_inserim":
                    iVal = d_ptr_set_inserim;
                    break;
                case "d_ptr_show_logger":
                    iVal = d_ptr_show_logger;
                    break;
                case "d_ptr_stato_aree":
                    iVal = d_ptr_stato_aree;
                    break;
                case "d_ptr_update_all_lines":
                    iVal = d_ptr_update_all_lines;
                    break;
                case "d_ptr_update_line":
                    iVal = d_ptr_update_line;
                    break;
                case "d_quick_counter":
                    iVal = d_quick_counter;
                    break;
                case "d_radio_not_sel":
                    iVal = d_radio_not_sel;
                    break;
                case "d_radio_sel":
                    iVal = d_radio_sel;
                    break;
                case "d_radiolina":
                    iVal = d_radiolina;
                    break;
                case "d_ram_zones":
                    iVal = d_ram_zones;
                    break;
                case "d_random_number":
                    // The fixed 65228 is returned for "d_random_number", "e_random_number" and
                    // "pw_random_number" alike. The result does not change between calls.
                    iVal = 65228;
                    break;
                case "d_refresh_display":
                    iVal = d_refresh_display;
                    break;
                case "d_revision":
                    // The fixed 65234 is returned here and for "e_revision" and "pw_revision".
                    // Editing one branch's literal leaves the other two unchanged.
                    iVal = 65234;
                    break;
                case "d_risponditore_abil":
                    iVal = d_risponditore_abil;
                    break;
                case "d_sample_counter":
                    iVal = d_sample_counter;
                    break;
                case "d_saved":
                    iVal = d_saved;
                    break;
                case "d_scansione_tasti":
                    iVal = d_scansione_tasti;
                    break;
                case "d_scrivi_banco_0":
                    iVal = d_scrivi_banco_0;
                    break;
                case "d_sec_timers":
                    iVal = d_sec_timers;
                    break;
                case "d_secondidal2000":
                    iVal = d_secondidal2000;
                    break;
                case "d_serial_number":
                    // The fixed 65216 is returned here and for "e_serial_number" and
                    // "pw_serial_number". "d_numero_seriale", a different key, reads a member.
                    iVal = 65216;
                    break;
                case "d_set_frequenza":
                    iVal = d_set_frequenza;
                    break;
                case "d_settings_tast":
                    iVal = d_settings_tast;
                    break;
                case "d_setup_line":
                    iVal = d_setup_line;
                    break;
                case "d_sgancia":
                    iVal = d_sgancia;
                    break;
                case "d_sgancia_4100":
                    iVal = d_sgancia_4100;
                    break;
                case "d_show_temperature":
                    iVal = d_show_temperature;
                    break;
                case "d_slow_flush":
                    iVal = d_slow_flush;
                    break;
                case "d_smart_timers":
                    iVal = d_smart_timers;
                    break;
                case "d_space_calc":
                    iVal = d_space_calc;
                    break;
                case "d_spm":
                    iVal = d_spm;
                    break;
                case "d_state":
                    iVal = d_state;
                    break;
                case "d_stato_cent_tast":
                    iVal = d_stato_cent_tast;
                    break;
                case "d_stato_indicatori":
                    iVal = d_stato_indicatori;
                    break;
                // "d_status_frame" reads a member. "d_status_frame_geb" and "e_status_frame" both
                // return the fixed 1030.
                case "d_status_frame":
                    iVal = d_status_frame;
                    break;
                case "d_status_frame_geb":
                    // This branch returns the fixed 1030. "e_status_frame" and "pw_numero_seriale"
                    // give the same 1030, so all three keys always agree.
                    iVal = 1030;
                    break;
                case "d_step":
                    iVal = d_step;
                    break;
                case "d_sys_0":
                    iVal = d_sys_0;
                    break;
                case "d_sys_1":
                    iVal = d_sys_1;
                    break;
                case "d_sys_2":
                    iVal = d_sys_2;
                    break;
                case "d_sys_3":
                    iVal = d_sys_3;
                    break;
                case "d_sys_4":
                    iVal = d_sys_4;
                    break;
                case "d_sys_timers":
                    iVal = d_sys_timers;
                    break;
                case "d_tappa_numero":
                    iVal = d_tappa_numero;
                    break;
                case "d_tasti_bit_mask":
                    iVal = d_tasti_bit_mask;
                    break;
                case "d_tasti_date_time":
                    iVal = d_tasti_date_time;
                    break;
                case "d_tasti_icon_selector":
                    iVal = d_tasti_icon_selector;
                    break;
                case "d_tasti_menu":
                    iVal = d_tasti_menu;
                    break;
                case "d_tasti_set_display":
                    iVal = d_tasti_set_display;
                    break;
                case "d_tasti_set_inserim":
                    iVal = d_tasti_set_inserim;
                    break;
                case "d_tasti_show_logger":
                    iVal = d_tasti_show_logger;
                    break;
                case "d_teleass_abil":
                    iVal = d_teleass_abil;
                    break;
                case "d_temperatura":
                    iVal = d_temperatura;
                    break;
                case "d_temperatura_1":
                    iVal = d_temperatura_1;
                    break;
                case "d_test":
                    iVal = d_test;
                    break;
                case "d_test_actual_freq":
                    iVal = d_test_actual_freq;
                    break;
                case "d_test_ic":
                    iVal = d_test_ic;
                    break;
                case "d_time_out_voce":
                    iVal = d_time_out_voce;
                    break;
                case "d_timeout_voce":
                    iVal = d_timeout_voce;
                    break;
                case "d_timerRB":
                    iVal = d_timerRB;
                    break;
                case "d_timerRD0":
                    iVal = d_timerRD0;
                    break;
                case "d_timerRE":
                    iVal = d_timerRE;
                    break;
                case "d_timer_bit":
                    iVal = d_timer_bit;
                    break;
                case "d_timer_fast_zone":
                    iVal = d_timer_fast_zone;
                    break;
                case "d_tipo_codifica":
                    iVal = d_tipo_codifica;
                    break;
                case "d_tit_front_tamper_enab":
                    iVal = d_tit_front_tamper_enab;
                    break;
                case "d_tit_rear_tamper_enab":
                    iVal = d_tit_rear_tamper_enab;
                    break;
                case "d_title_proxy_enabled":
                    iVal = d_title_proxy_enabled;
                    break;
                case "d_tone_max":
                    iVal = d_tone_max;
                    break;
                case "d_tone_max_cnt":
                    iVal = d_tone_max_cnt;
                    break;
                case "d_tone_max_cnt_out":
                    iVal = d_tone_max_cnt_out;
                    break;
                case "d_tone_max_out":
                    iVal = d_tone_max_out;
                    break;
                case "d_tone_measure":
                    iVal = d_tone_measure;
                    break;
                case "d_tone_measure_1":
                    iVal = d_tone_measure_1;
                    break;
                case "d_tone_measure_out":
                    iVal = d_tone_measure_out;
                    break;
                case "d_tone_measure_out_1":
                    iVal = d_tone_measure_out_1;
                    break;
                case "d_transp_read":
                    iVal = d_transp_read;
                    break;
                case "d_update_stato_aree":
                    iVal = d_update_stato_aree;
                    break;
                case "d_v_win":
                    iVal = d_v_win;
                    break;
                case "d_val_analog":
                    iVal = d_val_analog;
                    break;
                case "d_val_analog_1":
                    iVal = d_val_analog_1;
                    break;
                case "d_valori_letti":
                    iVal = d_valori_letti;
                    break;
                case "d_var_set_freq":
                    iVal = d_var_set_freq;
                    break;
                case "d_vcc_trim":
                    // The fixed 65232 is returned here and for "e_vcc_trim" and "pw_vcc_trim".
                    // This is the last fixed number in the d_ group.
                    iVal = 65232;
                    break;
                case "d_ver_count_1":
                    iVal = d_ver_count_1;
                    break;
                case "d_ver_count_2":
                    iVal = d_ver_count_2;
                    break;
                case "d_vett_funz_play":
                    iVal = d_vett_funz_play;
                    break;
                case "d_vett_funz_rec":
                    iVal = d_vett_funz_rec;
                    break;
                case "d_voice_buffer":
                    iVal = d_voice_buffer;
                    break;
                case "d_voice_energy":
                    iVal = d_voice_energy;
                    break;
                case "d_voice_energy_panel":
                    iVal = d_voice_energy_panel;
                    break;
                case "d_voice_energy_panel_1":
                    iVal = d_voice_energy_panel_1;
                    break;
                case "d_voice_index":
                    iVal = d_voice_index;
                    break;
                case "d_volume":
                    iVal = d_volume;
                    break;
                case "d_volume_liv_1":
                    iVal = d_volume_liv_1;
                    break;
                case "d_volume_liv_2":
                    iVal = d_volume_liv_2;
                    break;
                case "d_volume_liv_3":
                    iVal = d_volume_liv_3;
                    break;
                case "d_volume_liv_4":
                    iVal = d_volume_liv_4;
                    break;
                case "d_volume_liv_5":
                    iVal = d_volume_liv_5;
                    break;
                case "d_volume_liv_6":
                    iVal = d_volume_liv_6;
                    break;
                case "d_volume_steps":
                    iVal = d_volume_steps;
                    break;
                case "d_volume_voce":
                    iVal = d_volume_voce;
                    break;
                case "d_zone_analogiche":
                    iVal = d_zone_analogiche;
                    break;
                case "d_zones_adj":
                    iVal = d_zones_adj;
                    break;
                case "d_zones_init":
                    iVal = d_zones_init;
                    break;
                // "d_dummy_int" and "d_start" sit after the other d_ labels. Because case order
                // does not affect matching, their position is free. "e_dummy_int"/"e_start" and
                // "pw_dummy_int"/"pw_start" are separate keys that also read members.
                case "d_dummy_int":
                    iVal = d_dummy_int;
                    break;
                case "d_start":
                    iVal = d_start;
                    break;
                // Labels from here start with "e_". This group returns fixed numbers more often
                // than the groups above. Most of its literals also appear as results of d_ or pw_
                // labels, which is easy to miss when changing one of them.
                case "e_AddressCount":
                    iVal = e_AddressCount;
                    break;
                case "e_Blink":
                    iVal = e_Blink;
                    break;
                case "e_DispPointer":
                    iVal = e_DispPointer;
                    break;
                case "e_DutyBackSave":
                    iVal = e_DutyBackSave;
                    break;
                case "e_Exec_S_Command":
                    iVal = e_Exec_S_Command;
                    break;
                case "e_Ibus_S":
                    // "e_Ibus_S" returns the fixed 1370, the same as "pw_count_bit_alim_rx".
                    // "d_Ibus_S" and "pw_Ibus_S", which share the ending, read members.
                    iVal = 1370;
                    break;
                case "e_InitAll":
                    iVal = e_InitAll;
                    break;
                case "e_LastAddress":
                    // "e_LastAddress" returns the fixed 1410, the same as "pw_bus_checksum". The
                    // result stays the same however the object changes.
                    iVal = 1410;
                    break;
                case "e_Manage_S_Signal":
                    iVal = e_Manage_S_Signal;
                    break;
                case "e_NetChecksum":
                    iVal = e_NetChecksum;
                    break;
                case "e_NetInit":
                    iVal = e_NetInit;
                    break;
                case "e_NetPointer":
                    iVal = e_NetPointer;
                    break;
                case "e_NetRX":
                    iVal = e_NetRX;
                    break;
                case "e_NetRXForWrite":
                    iVal = e_NetRXForWrite;
                    break;
                case "e_NetRXVect":
                    iVal = e_NetRXVect;
                    break;
                case "e_NetRXWaitForEnd":
                    iVal = e_NetRXWaitForEnd;
                    break;
                case "e_NetRxQuiet":
                    iVal = e_NetRxQuiet;
                    break;
                case "e_NetTX":
                    iVal = e_NetTX;
                    break;
                case "e_NetTXVect":
                    // "e_NetTXVect" returns the fixed 1336, while "e_NetTX", "e_NetRXVect" and
                    // "d_NetTXVect" read members. "pw_disponibili" also returns 1336.
                    iVal = 1336;
                    break;
                case "e_NetTxSend":
                    iVal = e_NetTxSend;
                    break;
                case "e_NetTxSendLast":
                    iVal = e_NetTxSendLast;
                    break;
                case "e_RefreshTimer":
                    iVal = e_RefreshTimer;
                    break;
                case "e_ResetNet":
                    iVal = e_ResetNet;
                    break;
                case "e_RxTxBuff":
                    iVal = e_RxTxBuff;
                    break;
                case "e_S_reset":
                    iVal = e_S_reset;
                    break;
                case "e_SecTimers":
                    iVal = e_SecTimers;
                    break;
                case "e_TamperLines":
                    iVal = e_TamperLines;
                    break;
                case "e_TimerInit":
                    iVal = e_TimerInit;
                    break;
                case "e_TimerX":
                    iVal = e_TimerX;
                    break;
                // "e_TimerY" here reads a member, while "e_timer_y" further down returns the fixed
                // 1411. The two differ only in letter case and underscore, so ordinal matching
                // sends them to different branches. "e_k_timer_y" reads yet another member.
                case "e_TimerY":
                    iVal = e_TimerY;
                    break;
                case "e__i4div":
                    iVal = e__i4div;
                    break;
                case "e__i4mulU":
                    iVal = e__i4mulU;
                    break;
                case "e_address":
                    iVal = e_address;
                    break;
                case "e_address_counter":
                    // "e_address_counter" returns the fixed 1400, the same as "pw_bus_pointer".
                    // "e_AddressCount" and "e_address" are different keys that read members.
                    iVal = 1400;
                    break;
                case "e_analisi_tamper":
                    iVal = e_analisi_tamper;
                    break;
                case "e_broadcast_off":
                    // "e_broadcast_off" returns the fixed 62430, while "e_broadcast_on" and
                    // "pw_broadcast_off" read members. "pw_InitClk" returns the same 62430.
                    iVal = 62430;
                    break;
                case "e_broadcast_on":
                    iVal = e_broadcast_on;
                    break;
                case "e_buzzer_com":
                    iVal = e_buzzer_com;
                    break;
                case "e_buzzer_counter":
                    iVal = e_buzzer_counter;
                    break;
                case "e_buzzer_process":
                    iVal = e_buzzer_process;
                    break;
                case "e_buzzer_run":
                    iVal = e_buzzer_run;
                    break;
                case "e_clean_bad_out":
                    iVal = e_clean_bad_out;
                    break;
                case "e_comando":
                    // "e_comando" returns the fixed 1028, equal to "d_comando_geb" and
                    // "pw_comando". "d_comando" reads a member and can differ from all three.
                    iVal = 1028;
                    break;
                case "e_count_rewrite":
                    // "e_count_rewrite" returns the fixed 1412, the same as "pw_count_rewrite".
                    // "d_count_rewrite" and "spring_count_rewrite" read members.
                    iVal = 1412;
                    break;
                case "e_counter_1":
                    iVal = e_counter_1;
                    break;
                case "e_ctr_next_test":
                    iVal = e_ctr_next_test;
                    break;
                case "e_dato_ab":
                    // "e_dato_ab" returns the fixed 1024. "d_dato_ab_geb" and "pw_dato_ab" share
                    // that literal, while "d_dato_ab" reads a member.
                    iVal = 1024;
                    break;
                case "e_disponibili":
                    iVal = e_disponibili;
                    break;
                case "e_duty_out":
                    iVal = e_duty_out;
                    break;
                case "e_exec_command":
                    iVal = e_exec_command;
                    break;
                case "e_exit":
                    iVal = e_exit;
                    break;
                case "e_fast_counter":
                    iVal = e_fast_counter;
                    break;
                case "e_fast_response_0":
                    iVal = e_fast_response_0;
                    break;
                case "e_fast_response_1":
                    iVal = e_fast_response_1;
                    break;
                case "e_fast_response_2":
                    iVal = e_fast_response_2;
                    break;
                case "e_fast_response_3":
                    iVal = e_fast_response_3;
                    break;
                case "e_fast_timers":
                    // "e_fast_timers" returns the fixed 1413, while the same ending under spring_,
                    // d_ and pw_ reads members. "pw_sec_timers" also returns 1413.
                    iVal = 1413;
                    break;
                case "e_fast_z_counter":
                    iVal = e_fast_z_counter;
                    break;
                case "e_filtra_zone":
                    iVal = e_filtra_zone;
                    break;
                case "e_filtra_zone_1":
                    iVal = e_filtra_zone_1;
                    break;
                case "e_filtra_zone_2":
                    iVal = e_filtra_zone_2;
                    break;
                case "e_flash_program":
                    iVal = e_flash_program;
                    break;
                case "e_flash_regen":
                    iVal = e_flash_regen;
                    break;
                case "e_gestione_uscite":
                    iVal = e_gestione_uscite;
                    break;
                case "e_ibus_baud_rate":
                    iVal = e_ibus_baud_rate;
                    break;
                case "e_info_perif":
                    iVal = e_info_perif;
                    break;
                case "e_int_ibus_s":
                    // "e_int_ibus_s" returns the fixed 63608, the same as "pw_u0rx".
                    // "pw_int_ibus_s" and "d_int_S_Ibus" read members.
                    iVal = 63608;
                    break;
                case "e_jr_erase":
                    iVal = e_jr_erase;
                    break;
                case "e_k_baud_rate":
                    iVal = e_k_baud_rate;
                    break;
                case "e_k_int":
                    iVal = e_k_int;
                    break;
                case "e_k_int_abil":
                    iVal = e_k_int_abil;
                    break;
                case "e_k_stato_linea":
                    // "e_k_stato_linea" returns the fixed 57344, matching "pw_Vector".
                    // "spring_k_stato_linea" and "d_k_stato_linea" read members.
                    iVal = 57344;
                    break;
                case "e_k_timer_y":
                    iVal = e_k_timer_y;
                    break;
                case "e_lettura_address":
                    iVal = e_lettura_address;
                    break;
                case "e_lettura_address_low":
                    iVal = e_lettura_address_low;
                    break;
                case "e_lettura_low":
                    iVal = e_lettura_low;
                    break;
                case "e_lettura_switch":
                    iVal = e_lettura_switch;
                    break;
                case "e_low_level_buzzer":
                    iVal = e_low_level_buzzer;
                    break;
                case "e_low_zone_point":
                    iVal = e_low_zone_point;
                    break;
                case "e_main":
                    iVal = e_main;
                    break;
                case "e_malfunz_uscite":
                    iVal = e_malfunz_uscite;
                    break;
                case "e_mask":
                    iVal = e_mask;
                    break;
                case "e_mask_not":
                    iVal = e_mask_not;
                    break;
                case "e_net_functions":
                    iVal = e_net_functions;
                    break;
                case "e_net_rx_wait_end_command":
                    iVal = e_net_rx_wait_end_command;
                    break;
                // "e_numero_seriale" reads a member. By contrast, "pw_numero_seriale" returns the
                // fixed 1030 and "d_numero_seriale_geb" the fixed 1034.
                case "e_numero_seriale":
                    iVal = e_numero_seriale;
                    break;
                case "e_old_out_status":
                    // "e_old_out_status" returns the fixed 1419, the same as "pw_sys_timers". The
                    // spring_ and d_ labels with this ending read members.
                    iVal = 1419;
                    break;
                case "e_out_beep":
                    // "e_out_beep" returns the fixed 1406, matching "pw_u1tx_vect". "pw_u1tx"
                    // reads a member.
                    iVal = 1406;
                    break;
                case "e_out_on":
                    iVal = e_out_on;
                    break;
                case "e_out_on_1":
                    iVal = e_out_on_1;
                    break;
                case "e_out_tobe_off":
                    iVal = e_out_tobe_off;
                    break;
                case "e_out_tobe_on":
                    // "e_out_tobe_on" returns the fixed 1402, matching "pw_u1rx_vect". Its
                    // neighbour "e_out_tobe_off" reads a member, so the on and off keys behave
                    // differently.
                    iVal = 1402;
                    break;
                case "e_output":
                    iVal = e_output;
                    break;
                case "e_pre_1_min":
                    iVal = e_pre_1_min;
                    break;
                case "e_presc_5ms":
                    iVal = e_presc_5ms;
                    break;
                case "e_presc_buzzer_1sec":
                    iVal = e_presc_buzzer_1sec;
                    break;
                case "e_prg_analog_out":
                    iVal = e_prg_analog_out;
                    break;
                // "e_prg_terminal" reads a member. "d_prg_terminal" returns the fixed 1184, so the
                // two keys can differ.
                case "e_prg_terminal":
                    iVal = e_prg_terminal;
                    break;
                case "e_prg_zone":
                    iVal = e_prg_zone;
                    break;
                case "e_processo_zone":
                    iVal = e_processo_zone;
                    break;
                case "e_prod_date_time":
                    // "e_prod_date_time" returns the fixed 65220, as do its d_ and pw_
                    // counterparts.
                    iVal = 65220;
                    break;
                case "e_quick_counter":
                    iVal = e_quick_counter;
                    break;
                case "e_ram_zones":
                    iVal = e_ram_zones;
                    break;
                case "e_random_number":
                    // "e_random_number" returns the fixed 65228, as do "d_random_number" and
                    // "pw_random_number".
                    iVal = 65228;
                    break;
                case "e_revision":
                    // "e_revision" returns the fixed 65234, equal to the d_ and pw_ revision keys.
                    iVal = 65234;
                    break;
                case "e_sblocca_uscite":
                    iVal = e_sblocca_uscite;
                    break;
                case "e_sec_timers":
                    iVal = e_sec_timers;
                    break;
                case "e_serial_char":
                    iVal = e_serial_char;
                    break;
                case "e_serial_number":
                    // "e_serial_number" returns the fixed 65216, equal to "d_serial_number" and
                    // "pw_serial_number".
                    iVal = 65216;
                    break;
                case "e_smart_timers":
                    // "e_smart_timers" returns the fixed 1360, matching "pw_sys0". "e_sys0" and
                    // "e_sys1" read members.
                    iVal = 1360;
                    break;
                case "e_status_frame":
                    // "e_status_frame" returns the fixed 1030, shared with "d_status_frame_geb"
                    // and "pw_numero_seriale".
                    iVal = 1030;
                    break;
                case "e_sys0":
                    iVal = e_sys0;
                    break;
                case "e_sys1":
                    iVal = e_sys1;
                    break;
                case "e_sys_timers":
                    iVal = e_sys_timers;
                    break;
                case "e_tamper_bit_erase":
                    iVal = e_tamper_bit_erase;
                    break;
                case "e_temp_address":
                    // "e_temp_address" returns the fixed 1184, the same as "d_prg_terminal".
                    // "e_temp_address_1", "_2" and "_calc" read members.
                    iVal = 1184;
                    break;
                case "e_temp_address_1":
                    iVal = e_temp_address_1;
                    break;
                case "e_temp_address_2":
                    iVal = e_temp_address_2;
                    break;
                case "e_temp_address_calc":
                    iVal = e_temp_address_calc;
                    break;
                case "e_test":
                    iVal = e_test;
                    break;
                case "e_test_ic":
                    iVal = e_test_ic;
                    break;
                case "e_timer_bit":
                    iVal = e_timer_bit;
                    break;
                case "e_timer_fast_zone":
                    iVal = e_timer_fast_zone;
                    break;
                case "e_timer_w":
                    iVal = e_timer_w;
                    break;
                case "e_timer_y":
                    // "e_timer_y" returns the fixed 1411, the same as "pw_timer_a". "e_TimerY",
                    // "e_k_timer_y" and "e_timer_w" are separate keys that read members.
                    iVal = 1411;
                    break;
                case "e_v_win":
                    iVal = e_v_win;
                    break;
                case "e_val_analog":
                    iVal = e_val_analog;
                    break;
                case "e_val_analog_1":
                    iVal = e_val_analog_1;
                    break;
                case "e_valori_letti":
                    iVal = e_valori_letti;
                    break;
                case "e_vcc_trim":
                    // "e_vcc_trim" returns the fixed 65232, as do "d_vcc_trim" and "pw_vcc_trim".
                    iVal = 65232;
                    break;
                case "e_zone_analogiche":
                    iVal = e_zone_analogiche;
                    break;
                case "e_zones_adj":
                    iVal = e_zones_adj;
                    break;
                case "e_zones_init":
                    iVal = e_zones_init;
                    break;
                // "e_dummy_int" and "e_start" read members, as their d_ and pw_ counterparts do.
                case "e_dummy_int":
                    iVal = e_dummy_int;
                    break;
                case "e_start":
                    iVal = e_start;
                    break;
                // Labels from here start with "eep_sl_". Several have look-alikes elsewhere:
                // "eep_sl_n_attempts", "eep_sl_n_messages", "eep_sl_phone_number" and
                // "eep_sl_diagnostic_enable" resemble spring_ labels. Each eep_sl_ label reads its
                // own member, except "eep_sl_rubo_spazio".
                case "eep_sl_GSM_module_revision":
                    iVal = eep_sl_GSM_module_revision;
                    break;
                case "eep_sl_LIMITE_CREDITO":
                    iVal = eep_sl_LIMITE_CREDITO;
                    break;
                case "eep_sl_SIM900_volume_BALANCE":
                    iVal = eep_sl_SIM900_volume_BALANCE;
                    break;
                case "eep_sl_SIM900_volume_IN":
                    iVal = eep_sl_SIM900_volume_IN;
                    break;
                case "eep_sl_SIM900_volume_OUT":
                    iVal = eep_sl_SIM900_volume_OUT;
                    break;
                case "eep_sl_SOS_auto_SMS":
                    iVal = eep_sl_SOS_auto_SMS;
                    break;
                case "eep_sl_TEMP_REQ_CREDIT":
                    iVal = eep_sl_TEMP_REQ_CREDIT;
                    break;
                case "eep_sl_TEMP_RIT_EMERGENCY":
                    iVal = eep_sl_TEMP_RIT_EMERGENCY;
                    break;
                case "eep_sl_abs_lingua":
                    iVal = eep_sl_abs_lingua;
                    break;
                case "eep_sl_apn_name":
                    iVal = eep_sl_apn_name;
                    break;
                case "eep_sl_diagnostic_enable":
                    iVal = eep_sl_diagnostic_enable;
                    break;
                case "eep_sl_domain_name":
                    iVal = eep_sl_domain_name;
                    break;
                case "eep_sl_dummy_byte_macro":
                    iVal = eep_sl_dummy_byte_macro;
                    break;
                case "eep_sl_dummy_byte_numtel":
                    iVal = eep_sl_dummy_byte_numtel;
                    break;
                case "eep_sl_dummy_byte_sms":
                    iVal = eep_sl_dummy_byte_sms;
                    break;
                case "eep_sl_eventi":
                    iVal = eep_sl_eventi;
                    break;
                case "eep_sl_factory_data":
                    iVal = eep_sl_factory_data;
                    break;
                case "eep_sl_fat_messaggi":
                    iVal = eep_sl_fat_messaggi;
                    break;
                case "eep_sl_greeting":
                    iVal = eep_sl_greeting;
                    break;
                case "eep_sl_imei_code":
                    iVal = eep_sl_imei_code;
                    break;
                case "eep_sl_indice_sms":
                    iVal = eep_sl_indice_sms;
                    break;
                case "eep_sl_macro_sms":
                    iVal = eep_sl_macro_sms;
                    break;
                case "eep_sl_messaggi":
                    iVal = eep_sl_messaggi;
                    break;
                case "eep_sl_n_attempts":
                    iVal = eep_sl_n_attempts;
                    break;
                case "eep_sl_n_messages":
                    iVal = eep_sl_n_messages;
                    break;
                case "eep_sl_numero_telefonico":
                    iVal = eep_sl_numero_telefonico;
                    break;
                case "eep_sl_option_req_credit":
                    iVal = eep_sl_option_req_credit;
                    break;
                case "eep_sl_opzioni_generiche":
                    iVal = eep_sl_opzioni_generiche;
                    break;
                case "eep_sl_panel_codes":
                    iVal = eep_sl_panel_codes;
                    break;
                case "eep_sl_panel_info":
                    iVal = eep_sl_panel_info;
                    break;
                case "eep_sl_panel_platform_mem":
                    iVal = eep_sl_panel_platform_mem;
                    break;
                case "eep_sl_panel_revision_mem":
                    iVal = eep_sl_panel_revision_mem;
                    break;
                case "eep_sl_param_req_credit":
                    iVal = eep_sl_param_req_credit;
                    break;
                case "eep_sl_pass_apn":
                    iVal = eep_sl_pass_apn;
                    break;
                case "eep_sl_phone_number":
                    iVal = eep_sl_phone_number;
                    break;
                case "eep_sl_port":
                    iVal = eep_sl_port;
                    break;
                case "eep_sl_ricevi_deviati":
                    iVal = eep_sl_ricevi_deviati;
                    break;
                case "eep_sl_rubo_spazio":
                    // This branch assigns 0 without reading a member, just like
                    // "spring_eep_prg_termostato". Its result cannot be told apart from the result
                    // for an unknown name.
                    iVal = 0;
                    break;
                case "eep_sl_serial_number_prod_16":
                    iVal = eep_sl_serial_number_prod_16;
                    break;
                case "eep_sl_tel_options":
                    iVal = eep_sl_tel_options;
                    break;
                case "eep_sl_user_apn":
                    iVal = eep_sl_user_apn;
                    break;
                case "eep_sl_user_name":
                    iVal = eep_sl_user_name;
                    break;
                // Labels from here start with "pw_". Many fixed numbers in this group equal
                // literals in the e_ group (for example 1028, 1412, 57344 and 63608). Changing a
                // number in one group does not update its twin.
                case "pw_CreateStrings":
                    iVal = pw_CreateStrings;
                    break;
                case "pw_Exec_S_Command":
                    iVal = pw_Exec_S_Command;
                    break;
                case "pw_GeneralWarning":
                    iVal = pw_GeneralWarning;
                    break;
                // "pw_Ibus_S" reads a member, while "e_Ibus_S" returns the fixed 1370.
                // "pw_count_bit_alim_rx" returns that same 1370.
                case "pw_Ibus_S":
                    iVal = pw_Ibus_S;
                    break;
                case "pw_InitAdc":
                    iVal = pw_InitAdc;
                    break;
                case "pw_InitAll":
                    iVal = pw_InitAll;
                    break;
                case "pw_InitClk":
                    // "pw_InitClk" returns the fixed 62430, while the other pw_Init* labels (Adc,
                    // All, Ram, Tmr, Uart0, Uart1, Wdg) read members. "e_broadcast_off" also
                    // returns 62430.
                    iVal = 62430;
                    break;
                case "pw_InitRam":
                    iVal = pw_InitRam;
                    break;
                case "pw_InitTmr":
                    iVal = pw_InitTmr;
                    break;
                case "pw_InitUart0":
                    iVal = pw_InitUart0;
                    break;
                case "pw_InitUart1":
                    iVal = pw_InitUart1;
                    break;
                case "pw_InitWdg":
                    iVal = pw_InitWdg;
                    break;
                case "pw_Manage_S_Signal":
                    iVal = pw_Manage_S_Signal;
                    break;
                case "pw_PortConfigure":
                    iVal = pw_PortConfigure;
                    break;
                case "pw_PwrProgramData":
                    // "pw_PwrProgramData" returns the fixed 1034, shared with
                    // "d_numero_seriale_geb". "pw_PwrStatusComplete" and "pw_PwrStatusFlags" read
                    // members.
                    iVal = 1034;
                    break;
                case "pw_PwrStatusComplete":
                    iVal = pw_PwrStatusComplete;
                    break;
                case "pw_PwrStatusFlags":
                    iVal = pw_PwrStatusFlags;
                    break;
                case "pw_Runtime_Supplier_Manage":
                    iVal = pw_Runtime_Supplier_Manage;
                    break;
                case "pw_S_reset":
                    iVal = pw_S_reset;
                    break;
                case "pw_SecTimers":
                    iVal = pw_SecTimers;
                    break;
                case "pw_SupplyComm":
                    iVal = pw_SupplyComm;
                    break;
                case "pw_TimersGlb":
                    iVal = pw_TimersGlb;
                    break;
                case "pw_TransmitBIT0":
                    iVal = pw_TransmitBIT0;
                    break;
                case "pw_TransmitBIT1":
                    iVal = pw_TransmitBIT1;
                    break;
                case "pw_TransmitToSerialAlim":
                    iVal = pw_TransmitToSerialAlim;
                    break;
                case "pw_Vector":
                    // "pw_Vector" returns the fixed 57344, equal to "e_k_stato_linea". Other
                    // vector-like pw_ labels, such as "pw_wdt_vect" and "pw_vect_timer_a", read
                    // members.
                    iVal = 57344;
                    break;
                case "pw_alim_rx_tx_pointer":
                    iVal = pw_alim_rx_tx_pointer;
                    break;
                case "pw_bit_di_start":
                    iVal = pw_bit_di_start;
                    break;
                case "pw_bit_seriale_alim_sample":
                    iVal = pw_bit_seriale_alim_sample;
                    break;
                // "pw_broadcast_off" and "pw_broadcast_on" both read members, unlike
                // "e_broadcast_off", which is fixed at 62430.
                case "pw_broadcast_off":
                    iVal = pw_broadcast_off;
                    break;
                case "pw_broadcast_on":
                    iVal = pw_broadcast_on;
                    break;
                case "pw_bus_address":
                    iVal = pw_bus_address;
                    break;
                case "pw_bus_checksum":
                    // "pw_bus_checksum" returns the fixed 1410, the same as "e_LastAddress".
                    // "pw_bus_address" and "pw_bus_number" read members.
                    iVal = 1410;
                    break;
                case "pw_bus_number":
                    iVal = pw_bus_number;
                    break;
                case "pw_bus_pointer":
                    // "pw_bus_pointer" returns the fixed 1400, the same as "e_address_counter".
                    iVal = 1400;
                    break;
                case "pw_comando":
                    // "pw_comando" returns the fixed 1028, shared with "e_comando" and
                    // "d_comando_geb".
                    iVal = 1028;
                    break;
                case "pw_controllo_1":
                    iVal = pw_controllo_1;
                    break;
                case "pw_controllo_2":
                    iVal = pw_controllo_2;
                    break;
                case "pw_count_bit_alim_rx":
                    // "pw_count_bit_alim_rx" returns the fixed 1370, while "pw_count_bit_alim_tx"
                    // reads a member. "e_Ibus_S" shares 1370.
                    iVal = 1370;
                    break;
                case "pw_count_bit_alim_tx":
                    iVal = pw_count_bit_alim_tx;
                    break;
                case "pw_count_byte_alim_rx":
                    iVal = pw_count_byte_alim_rx;
                    break;
                case "pw_count_byte_alim_tx":
                    iVal = pw_count_byte_alim_tx;
                    break;
                case "pw_count_rewrite":
                    // "pw_count_rewrite" returns the fixed 1412, the same as "e_count_rewrite".
                    iVal = 1412;
                    break;
                case "pw_dato_ab":
                    // "pw_dato_ab" returns the fixed 1024, like "e_dato_ab" and "d_dato_ab_geb".
                    iVal = 1024;
                    break;
                case "pw_disponibili":
                    // "pw_disponibili" returns the fixed 1336, like "e_NetTXVect". "e_disponibili"
                    // and "d_disponibili" read members.
                    iVal = 1336;
                    break;
                case "pw_dummy_ram":
                    iVal = pw_dummy_ram;
                    break;
                case "pw_errori_campo":
                    iVal = pw_errori_campo;
                    break;
                case "pw_errori_centrale":
                    iVal = pw_errori_centrale;
                    break;
                case "pw_exec_command":
                    iVal = pw_exec_command;
                    break;
                case "pw_exit":
                    iVal = pw_exit;
                    break;
                // "pw_fast_timers" reads a member, while "pw_sec_timers" below returns the fixed
                // 1413. "e_fast_timers" shares that 1413.
                case "pw_fast_timers":
                    iVal = pw_fast_timers;
                    break;
                case "pw_flash_program":
                    iVal = pw_flash_program;
                    break;
                case "pw_flash_regen":
                    iVal = pw_flash_regen;
                    break;
                case "pw_fronte_di_start":
                    iVal = pw_fronte_di_start;
                    break;
                case "pw_ibus_baud_rate":
                    iVal = pw_ibus_baud_rate;
                    break;
                case "pw_ibus_rxtx_buff":
                    iVal = pw_ibus_rxtx_buff;
                    break;
                case "pw_info_perif":
                    iVal = pw_info_perif;
                    break;
                // "pw_int_ibus_s" reads a member, but "e_int_ibus_s" and "pw_u0rx" return the
                // fixed 63608.
                case "pw_int_ibus_s":
                    iVal = pw_int_ibus_s;
                    break;
                case "pw_invio_dati_alim":
                    iVal = pw_invio_dati_alim;
                    break;
                case "pw_jr_erase":
                    iVal = pw_jr_erase;
                    break;
                case "pw_k_baud_rate":
                    iVal = pw_k_baud_rate;
                    break;
                case "pw_k_tempo_controllo_bus":
                    iVal = pw_k_tempo_controllo_bus;
                    break;
                case "pw_k_timer_a":
                    iVal = pw_k_timer_a;
                    break;
                case "pw_main":
                    iVal = pw_main;
                    break;
                case "pw_mask":
                    iVal = pw_mask;
                    break;
                case "pw_mask_not":
                    iVal = pw_mask_not;
                    break;
                case "pw_net_count_fm_rx":
                    iVal = pw_net_count_fm_rx;
                    break;
                case "pw_net_functions":
                    iVal = pw_net_functions;
                    break;
                case "pw_net_rx1_Wait_for_end":
                    iVal = pw_net_rx1_Wait_for_end;
                    break;
                case "pw_net_rx1_for_write":
                    iVal = pw_net_rx1_for_write;
                    break;
                case "pw_net_rx_quiet":
                    iVal = pw_net_rx_quiet;
                    break;
                case "pw_net_tx1_send":
                    iVal = pw_net_tx1_send;
                    break;
                case "pw_net_tx1_send_last":
                    iVal = pw_net_tx1_send_last;
                    break;
                case "pw_numero_seriale":
                    // "pw_numero_seriale" returns the fixed 1030, not the 1034 of
                    // "d_numero_seriale_geb". It matches "e_status_frame" and
                    // "d_status_frame_geb".
                    iVal = 1030;
                    break;
                case "pw_output":
                    iVal = pw_output;
                    break;
                case "pw_p_serial_alim":
                    iVal = pw_p_serial_alim;
                    break;
                case "pw_pre_1_min":
                    iVal = pw_pre_1_min;
                    break;
                case "pw_prod_date_time":
                    // "pw_prod_date_time" returns the fixed 65220, the same as its d_ and e_
                    // counterparts.
                    iVal = 65220;
                    break;
                case "pw_random_number":
                    // "pw_random_number" returns the fixed 65228, like the d_ and e_ random_number
                    // keys.
                    iVal = 65228;
                    break;
                case "pw_refresh_net_timer":
                    iVal = pw_refresh_net_timer;
                    break;
                case "pw_reset_net":
                    iVal = pw_reset_net;
                    break;
                case "pw_revision":
                    // "pw_revision" returns the fixed 65234, like the d_ and e_ revision keys.
                    iVal = 65234;
                    break;
                case "pw_ricevi_dati_campo":
                    iVal = pw_ricevi_dati_campo;
                    break;
                case "pw_ricezione_campo":
                    iVal = pw_ricezione_campo;
                    break;
                case "pw_ricezione_centrale":
                    iVal = pw_ricezione_centrale;
                    break;
                case "pw_rx_tx_alim_buffer":
                    iVal = pw_rx_tx_alim_buffer;
                    break;
                case "pw_sec_timers":
                    // "pw_sec_timers" returns the fixed 1413, while "pw_SecTimers" (different
                    // case, no underscore) reads a member.
                    iVal = 1413;
                    break;
                case "pw_serial_char":
                    iVal = pw_serial_char;
                    break;
                case "pw_serial_number":
                    // "pw_serial_number" returns the fixed 65216, shared with its d_ and e_
                    // counterparts.
                    iVal = 65216;
                    break;
                case "pw_start_rx_alim_low":
                    iVal = pw_start_rx_alim_low;
                    break;
                case "pw_state_serial_alim":
                    iVal = pw_state_serial_alim;
                    break;
                case "pw_sys0":
                    // "pw_sys0" returns the fixed 1360, while "pw_sys1" reads a member.
                    // "e_smart_timers" shares 1360.
                    iVal = 1360;
                    break;
                case "pw_sys1":
                    iVal = pw_sys1;
                    break;
                case "pw_sys_timers":
                    // "pw_sys_timers" returns the fixed 1419, equal to "e_old_out_status".
                    // "pw_TimersGlb" reads a member.
                    iVal = 1419;
                    break;
                case "pw_tempo_controllo_bus":
                    iVal = pw_tempo_controllo_bus;
                    break;
                case "pw_test":
                    iVal = pw_test;
                    break;
                case "pw_timer_a":
                    // "pw_timer_a" returns the fixed 1411, matching "e_timer_y". "pw_k_timer_a"
                    // and "pw_vect_timer_a" read members.
                    iVal = 1411;
                    break;
                case "pw_u0rx":
                    // "pw_u0rx" returns the fixed 63608, equal to "e_int_ibus_s". "pw_u0tx" reads
                    // a member.
                    iVal = 63608;
                    break;
                case "pw_u0tx":
                    iVal = pw_u0tx;
                    break;
                case "pw_u1rx":
                    iVal = pw_u1rx;
                    break;
                case "pw_u1rx_vect":
                    // "pw_u1rx_vect" returns the fixed 1402, equal to "e_out_tobe_on". "pw_u1rx"
                    // reads a member.
                    iVal = 1402;
                    break;
                case "pw_u1tx":
                    iVal = pw_u1tx;
                    break;
                case "pw_u1tx_vect":
                    // "pw_u1tx_vect" returns the fixed 1406, equal to "e_out_beep". "pw_u1tx"
                    // reads a member.
                    iVal = 1406;
                    break;
                case "pw_vcc_trim":
                    // "pw_vcc_trim" returns the fixed 65232, the same as the d_ and e_ vcc_trim
                    // keys.
                    iVal = 65232;
                    break;
                case "pw_vect_timer_a":
                    iVal = pw_vect_timer_a;
                    break;
                case "pw_vect_timer_b":
                    iVal = pw_vect_timer_b;
                    break;
                case "pw_vect_timer_c":
                    iVal = pw_vect_timer_c;
                    break;
                case "pw_wdt_control":
                    iVal = pw_wdt_control;
                    break;
                case "pw_wdt_refresh":
                    iVal = pw_wdt_refresh;
                    break;
                case "pw_wdt_vect":
                    iVal = pw_wdt_vect;
                    break;
                // "pw_dummy_int" and "pw_start" read members. Their place at the end of the list
                // has no effect on matching.
                case "pw_dummy_int":
                    iVal = pw_dummy_int;
                    break;
                case "pw_start":
                    iVal = pw_start;
                    break;
            }
            // This is the only return. Whichever branch ran, or none, leaves its number in iVal,
            // and that number is returned unchanged.
            return iVal;
        }
    }
}
