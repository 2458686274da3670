/*
 * Turns a variable name given as a string into an integer. One switch matches the name against a
 * fixed list of labels; most labels copy the member of maps_sol that has the same name, and a few
 * return a number written into the case itself. The labels form prefix families (spring_,
 * spring__, d_, e_, eep_sl_, pw_), and every label is its own entry: there is no fallback between
 * families, between spellings or between cases. The method assigns nothing but its local result,
 * so there is no required call order, and repeated calls return whatever the members hold at that
 * moment. A name that matches no label, null included, gives 0, the same result as a member
 * holding 0 or a case that returns the literal 0.
 */
namespace PrilaZa.Program
{
    partial class maps_sol
    {
        /// <summary>
        /// Calcola il valore della variabile passata come parametro.
        /// </summary>
        /// <param name="sVar"> Nome della variabile da calcolare. </param>
        /// <returns>Valore della variabile calcolata.</returns>
        public int getValue(string sVar)
        {
            // Starts at 0 because the switch has no default branch. Any string that matches no
            // label, null included, leaves this value in place, and it becomes the result. A
            // caller cannot tell such a miss apart from a matched member that holds 0, so telling
            // an unknown name from a zero value takes a check outside this method.
            int ret = 0;
            // C# compares a switch string with ordinal, case-sensitive equality, so
            // "Spring_devHead", or "spring_devHead" with a trailing space, matches nothing and
            // returns 0; a name must be spelled exactly as in a label. A null argument matches no
            // label and does not throw. Labels in one switch must all differ, so each name
            // resolves through exactly one case, and the order of the cases never changes a
            // result.
            switch (sVar)
            {
                // Each ordinary case copies the current value of the same-named member into ret.
                // C# accepts this assignment only when the member's type converts to int
                // implicitly, so no narrowing cast happens anywhere in the switch. The label is a
                // plain string and does not follow a rename of the member: after a rename, callers
                // using the new name get 0 until a matching label is added.
                case "spring_exf_porta_nexus_sia_ip":
                    ret = spring_exf_porta_nexus_sia_ip;
                    break;
                // The boot-prefixed name and spring_pinclockmuxing further down are two separate
                // labels that read two separate members. A lookup of one never returns the value
                // of the other.
                case "spring_boot_pinclockmuxing":
                    ret = spring_boot_pinclockmuxing;
                    break;
                // Three labels differ only in prefix or letter case: this one,
                // spring_InitClkStates and spring_init_clkstates. Because matching is
                // case-sensitive, each reaches its own member, so the caller's capitalisation
                // decides which value comes back.
                case "spring_boot_InitClkStates":
                    ret = spring_boot_InitClkStates;
                    break;
                // Pairs with spring_pDevNameString further down. The two names read different
                // members, so a value set under one name is never visible through the other.
                case "spring_boot_pDevNameString":
                    ret = spring_boot_pDevNameString;
                    break;
                // Labels match whole strings only. spring_boot_pData_128 and spring_boot_pData on
                // the next case are unrelated entries, and a shortened form such as
                // "spring_boot_pDa" matches neither and gives 0.
                case "spring_boot_pData_128":
                    ret = spring_boot_pData_128;
                    break;
                case "spring_boot_pData":
                    ret = spring_boot_pData;
                    break;
                case "spring_devHead":
                    ret = spring_devHead;
                    break;
                case "spring_devCount":
                    ret = spring_devCount;
                    break;
                case "spring_g_ep0RxBusy":
                    ret = spring_g_ep0RxBusy;
                    break;
                case "spring_g_Ep0BaseHdlr":
                    ret = spring_g_Ep0BaseHdlr;
                    break;
                case "spring_g_hUsb":
                    ret = spring_g_hUsb;
                    break;
                case "spring_g_defaultCdcHdlr":
                    ret = spring_g_defaultCdcHdlr;
                    break;
                // The double underscore after "spring" is part of the label.
                // "spring_pfEthISRHandler", written with a single underscore, matches no case and
                // returns 0.
                case "spring__pfEthISRHandler":
                    ret = spring__pfEthISRHandler;
                    break;
                case "spring_usbPLLSetup":
                    ret = spring_usbPLLSetup;
                    break;
                case "spring_audio_usb_pll_freq":
                    ret = spring_audio_usb_pll_freq;
                    break;
                case "spring_periph_to_base":
                    ret = spring_periph_to_base;
                    break;
                case "spring_GPDMA_LUTPerAddr":
                    ret = spring_GPDMA_LUTPerAddr;
                    break;
                case "spring_ChannelHandlerArray":
                    ret = spring_ChannelHandlerArray;
                    break;
                case "spring_GPDMA_LUTPerWid":
                    ret = spring_GPDMA_LUTPerWid;
                    break;
                case "spring_GPDMA_LUTPerBurst":
                    ret = spring_GPDMA_LUTPerBurst;
                    break;
                case "spring_i2c":
                    ret = spring_i2c;
                    break;
                case "spring_InitClkStates":
                    ret = spring_InitClkStates;
                    break;
                case "spring_init_clkstates":
                    ret = spring_init_clkstates;
                    break;
                case "spring_pinclockmuxing":
                    ret = spring_pinclockmuxing;
                    break;
                // spring_famHead and spring_famCount are separate from spring_boot_famHead and
                // spring_boot_famCount near the end of the spring family. Each of the four names
                // reads its own member.
                case "spring_famHead":
                    ret = spring_famHead;
                    break;
                case "spring_famCount":
                    ret = spring_famCount;
                    break;
                case "spring_pDevNameString":
                    ret = spring_pDevNameString;
                    break;
                // The spring__ block (two underscores) is distinct from the spring_ labels with
                // one. Close names inside it are separate entries too: spring__IsInited here and
                // spring__IsInitialized further down each read their own member.
                case "spring__pRxBuf":
                    ret = spring__pRxBuf;
                    break;
                case "spring__TxIsPending":
                    ret = spring__TxIsPending;
                    break;
                case "spring__TxTimeoutTimer":
                    ret = spring__TxTimeoutTimer;
                    break;
                case "spring__pTxBuf":
                    ret = spring__pTxBuf;
                    break;
                case "spring__BaseAddr":
                    ret = spring__BaseAddr;
                    break;
                case "spring__TxTimeout":
                    ret = spring__TxTimeout;
                    break;
                case "spring__TxBufLocked":
                    ret = spring__TxBufLocked;
                    break;
                case "spring__TxPendingData":
                    ret = spring__TxPendingData;
                    break;
                case "spring__IsInited":
                    ret = spring__IsInited;
                    break;
                case "spring__Continue":
                    ret = spring__Continue;
                    break;
                case "spring_HardFaultRegs":
                    ret = spring_HardFaultRegs;
                    break;
                case "spring__abHardwareAddrBroadcast":
                    ret = spring__abHardwareAddrBroadcast;
                    break;
                case "spring__OnExitCB":
                    ret = spring__OnExitCB;
                    break;
                case "spring__Static":
                    ret = spring__Static;
                    break;
                // spring__Static, spring__DHCPC_Static, spring__PHY_Static and
                // spring__PHY_DRIVER_GENERIC_Static are four separate labels. A lookup of the
                // plain spring__Static name does not include or combine the other three.
                case "spring__DHCPC_Static":
                    ret = spring__DHCPC_Static;
                    break;
                case "spring__ReqList":
                    ret = spring__ReqList;
                    break;
                case "spring__OnExitHandlerAdded":
                    ret = spring__OnExitHandlerAdded;
                    break;
                case "spring__pfOnRx":
                    ret = spring__pfOnRx;
                    break;
                case "spring__WarnFilter":
                    ret = spring__WarnFilter;
                    break;
                case "spring__LogFilter":
                    ret = spring__LogFilter;
                    break;
                case "spring__Driver":
                    ret = spring__Driver;
                    break;
                // spring__IFaceType and spring__ETH_IFaceType further down are separate entries,
                // and so are spring__IFaceId and spring__IFaceType. Each returns only its own
                // member's value.
                case "spring__IFaceType":
                    ret = spring__IFaceType;
                    break;
                case "spring__PHY_pDriver":
                    ret = spring__PHY_pDriver;
                    break;
                case "spring__PHY_pAccess":
                    ret = spring__PHY_pAccess;
                    break;
                case "spring__DriverStats":
                    ret = spring__DriverStats;
                    break;
                case "spring__PHY_Context":
                    ret = spring__PHY_Context;
                    break;
                case "spring__RxBuffersHaveBeenReset":
                    ret = spring__RxBuffersHaveBeenReset;
                    break;
                case "spring__pTCPWait":
                    ret = spring__pTCPWait;
                    break;
                case "spring__OnTerminateTaskHook":
                    ret = spring__OnTerminateTaskHook;
                    break;
                case "spring__EntranceCnt":
                    ret = spring__EntranceCnt;
                    break;
                case "spring__PHY_Static":
                    ret = spring__PHY_Static;
                    break;
                case "spring__pResetAPI":
                    ret = spring__pResetAPI;
                    break;
                case "spring__PHY_DRIVER_GENERIC_Static":
                    ret = spring__PHY_DRIVER_GENERIC_Static;
                    break;
                case "spring__ETH_IFaceType":
                    ret = spring__ETH_IFaceType;
                    break;
                case "spring__SelectMultiplicator":
                    ret = spring__SelectMultiplicator;
                    break;
                case "spring__pRawProto":
                    ret = spring__pRawProto;
                    break;
                case "spring__IsInitialized":
                    ret = spring__IsInitialized;
                    break;
                case "spring__apfTimer":
                    ret = spring__apfTimer;
                    break;
                case "spring__aTCPStateFlag":
                    ret = spring__aTCPStateFlag;
                    break;
                case "spring__IFaceId":
                    ret = spring__IFaceId;
                    break;
                // Three key-like names exist as separate labels: spring_cloud_key here,
                // spring_cloud_spec_key and spring_iep_spec_cloud_key further down. None of them
                // derives its result from another.
                case "spring_cloud_key":
                    ret = spring_cloud_key;
                    break;
                case "spring__pFirstHook":
                    ret = spring__pFirstHook;
                    break;
                case "spring_OS_ProfilingExTime":
                    ret = spring_OS_ProfilingExTime;
                    break;
                case "spring_acCPU":
                    ret = spring_acCPU;
                    break;
                case "spring_acLibMode":
                    ret = spring_acLibMode;
                    break;
                case "spring_acLibName":
                    ret = spring_acLibName;
                    break;
                case "spring_acModel":
                    ret = spring_acModel;
                    break;
                case "spring_OutStage":
                    ret = spring_OutStage;
                    break;
                case "spring_InStage":
                    ret = spring_InStage;
                    break;
                case "spring_InBufferCnt":
                    ret = spring_InBufferCnt;
                    break;
                case "spring__abInBuffer":
                    ret = spring__abInBuffer;
                    break;
                case "spring_InRdOff":
                    ret = spring_InRdOff;
                    break;
                case "spring__SysTimer_Settings":
                    ret = spring__SysTimer_Settings;
                    break;
                // The four table names here (gfm3_sbox, isbox, sbox, gfm2_sbox) and the
                // spring_gfmul_ names further down each resolve to their own member. Each lookup
                // yields the single int that member holds.
                case "spring_gfm3_sbox":
                    ret = spring_gfm3_sbox;
                    break;
                case "spring_isbox":
                    ret = spring_isbox;
                    break;
                case "spring_sbox":
                    ret = spring_sbox;
                    break;
                case "spring_gfm2_sbox":
                    ret = spring_gfm2_sbox;
                    break;
                case "spring__StateChangeHook":
                    ret = spring__StateChangeHook;
                    break;
                case "spring_numbytes":
                    ret = spring_numbytes;
                    break;
                case "spring_impure_data":
                    ret = spring_impure_data;
                    break;
                case "spring_cloud_event_task_stack":
                    ret = spring_cloud_event_task_stack;
                    break;
                case "spring_listen_index":
                    ret = spring_listen_index;
                    break;
                // Pairs with spring_boot_spifi_err further down, which reads a different member. A
                // caller has to pick the prefix that matches the value wanted.
                case "spring_spifi_err":
                    ret = spring_spifi_err;
                    break;
                case "spring_v_video_terminals":
                    ret = spring_v_video_terminals;
                    break;
                case "spring_low_zone_point":
                    ret = spring_low_zone_point;
                    break;
                case "spring_old_out_status":
                    ret = spring_old_out_status;
                    break;
                case "spring_stato_aree_rt":
                    ret = spring_stato_aree_rt;
                    break;
                case "spring_const_dtmf_select":
                    ret = spring_const_dtmf_select;
                    break;
                case "spring_sec_timers":
                    ret = spring_sec_timers;
                    break;
                case "spring_zone_scomparse_wls":
                    ret = spring_zone_scomparse_wls;
                    break;
                // The counters come in _p and _n pairs per axis: x here, y and z further down.
                // Each of the six labels is independent, and the switch does nothing to relate a
                // pair's two values.
                case "spring_cnt_x_p":
                    ret = spring_cnt_x_p;
                    break;
                case "spring_cnt_x_n":
                    ret = spring_cnt_x_n;
                    break;
                case "spring_ev_prog_utilizzati":
                    ret = spring_ev_prog_utilizzati;
                    break;
                case "spring_exf_prg_sirena":
                    ret = spring_exf_prg_sirena;
                    break;
                case "spring_vect_sizes_of":
                    ret = spring_vect_sizes_of;
                    break;
                case "spring_iep_adjustments":
                    ret = spring_iep_adjustments;
                    break;
                case "spring_aree_proxi":
                    ret = spring_aree_proxi;
                    break;
                case "spring_eep_tastiere_wls_presenti":
                    ret = spring_eep_tastiere_wls_presenti;
                    break;
                case "spring_errno":
                    ret = spring_errno;
                    break;
                case "spring_string_number":
                    ret = spring_string_number;
                    break;
                case "spring_k_slan_string":
                    ret = spring_k_slan_string;
                    break;
                case "spring_IP_Driver_LPC43xx":
                    ret = spring_IP_Driver_LPC43xx;
                    break;
                case "spring_vol_telefono":
                    ret = spring_vol_telefono;
                    break;
                case "spring_stack_end":
                    ret = spring_stack_end;
                    break;
                case "spring_mod_pointer":
                    ret = spring_mod_pointer;
                    break;
                case "spring_ram_bit_banding":
                    ret = spring_ram_bit_banding;
                    break;
                case "spring_v_check_dev_enrolled":
                    ret = spring_v_check_dev_enrolled;
                    break;
                case "spring_perif_sab_scomp":
                    ret = spring_perif_sab_scomp;
                    break;
                case "spring_timer_fast_zone":
                    ret = spring_timer_fast_zone;
                    break;
                // Three attempt counts exist as separate labels: spring_n_attempts here,
                // spring_exf_n_attempts and eep_sl_n_attempts further down. Changing one member
                // does not change what the other two names return.
                case "spring_n_attempts":
                    ret = spring_n_attempts;
                    break;
                case "spring_rx_tx_alim_buffer":
                    ret = spring_rx_tx_alim_buffer;
                    break;
                case "spring_buzzer_point":
                    ret = spring_buzzer_point;
                    break;
                case "spring_disp_scomparsi":
                    ret = spring_disp_scomparsi;
                    break;
                case "spring_mask_aree_rapina":
                    ret = spring_mask_aree_rapina;
                    break;
                case "spring_dtmf_tone_in":
                    ret = spring_dtmf_tone_in;
                    break;
                case "spring_uart_rx_temp_data":
                    ret = spring_uart_rx_temp_data;
                    break;
                case "spring_loc_mess_index":
                    ret = spring_loc_mess_index;
                    break;
                case "spring_cnt_serv_byte":
                    ret = spring_cnt_serv_byte;
                    break;
                case "spring_exf_mac_address":
                    ret = spring_exf_mac_address;
                    break;
                case "spring_iep_build_number":
                    ret = spring_iep_build_number;
                    break;
                // The timer frequency labels are scattered out of numeric order: timer2 here, then
                // timer3, timer0 and timer1 later. Order has no effect on matching, so a new label
                // can go anywhere in the switch as long as it repeats no existing one.
                case "spring_timer2_freq":
                    ret = spring_timer2_freq;
                    break;
                case "spring_automa_connessione":
                    ret = spring_automa_connessione;
                    break;
                case "spring_boot_noName":
                    ret = spring_boot_noName;
                    break;
                case "spring_k_pos_num_default":
                    ret = spring_k_pos_num_default;
                    break;
                case "spring_aree_ins_instant":
                    ret = spring_aree_ins_instant;
                    break;
                case "spring_eep_advanced_par":
                    ret = spring_eep_advanced_par;
                    break;
                case "spring_an_batt_voltage_count":
                    ret = spring_an_batt_voltage_count;
                    break;
                case "spring_walk_test_zones":
                    ret = spring_walk_test_zones;
                    break;
                case "spring_v_periodo_test_sia_ip":
                    ret = spring_v_periodo_test_sia_ip;
                    break;
                case "spring_k_tmp_default":
                    ret = spring_k_tmp_default;
                    break;
                case "spring_secondi_cnt":
                    ret = spring_secondi_cnt;
                    break;
                case "spring_proxi_runtime":
                    ret = spring_proxi_runtime;
                    break;
                case "spring_eep_user_code_enable":
                    ret = spring_eep_user_code_enable;
                    break;
                case "spring_exf_prg_sirena_wls":
                    ret = spring_exf_prg_sirena_wls;
                    break;
                case "spring_loc_mess_point":
                    ret = spring_loc_mess_point;
                    break;
                case "spring_last_dac_value":
                    ret = spring_last_dac_value;
                    break;
                case "spring_eep_aree_proxi_chiave":
                    ret = spring_eep_aree_proxi_chiave;
                    break;
                case "spring_OS_pTickHook":
                    ret = spring_OS_pTickHook;
                    break;
                case "spring_v_sia_polling_fail":
                    ret = spring_v_sia_polling_fail;
                    break;
                case "spring_OS_pCSema":
                    ret = spring_OS_pCSema;
                    break;
                case "spring_n_wizard_wired_zones":
                    ret = spring_n_wizard_wired_zones;
                    break;
                case "spring_iep_enable_sign":
                    ret = spring_iep_enable_sign;
                    break;
                case "spring_IP_UDP_Api":
                    ret = spring_IP_UDP_Api;
                    break;
                case "spring_mutex_exec":
                    ret = spring_mutex_exec;
                    break;
                case "spring_dummy_1":
                    ret = spring_dummy_1;
                    break;
                case "spring_timer3_freq":
                    ret = spring_timer3_freq;
                    break;
                case "spring_eep_prg_termostato":
                    // The literal 0 is returned in place of a member read, so this name gives the
                    // same result as an unknown name. For example, "spring_eep_prg_termostato" and
                    // the misspelt "spring_eep_prg_termostat" both return 0.
                    ret = 0; // eep_prg_termostato - NON GESTIRE EEPROM!
                    break;
                case "spring_OS_COM_pTask":
                    ret = spring_OS_COM_pTask;
                    break;
                case "spring_automa_mess":
                    ret = spring_automa_mess;
                    break;
                case "spring_k_def_code_numtel":
                    ret = spring_k_def_code_numtel;
                    break;
                case "spring_lettori_via_radio":
                    ret = spring_lettori_via_radio;
                    break;
                case "spring_messaggi":
                    ret = spring_messaggi;
                    break;
                case "spring_IP_RAW_Global":
                    ret = spring_IP_RAW_Global;
                    break;
                case "spring_exf_equation_prg":
                    ret = spring_exf_equation_prg;
                    break;
                case "spring_exf_prg_wifi":
                    ret = spring_exf_prg_wifi;
                    break;
                case "spring_mem_aree_sab":
                    ret = spring_mem_aree_sab;
                    break;
                case "spring_exf_pin_codici":
                    ret = spring_exf_pin_codici;
                    break;
                case "spring_aree_not_ready_stay_ev":
                    ret = spring_aree_not_ready_stay_ev;
                    break;
                case "spring_USB_FsConfigDescriptor":
                    ret = spring_USB_FsConfigDescriptor;
                    break;
                case "spring_req_reset_aree":
                    ret = spring_req_reset_aree;
                    break;
                case "spring_exf_prg_zones":
                    ret = spring_exf_prg_zones;
                    break;
                case "spring_com_sia_ip_read":
                    ret = spring_com_sia_ip_read;
                    break;
                case "spring_IP_TCP_Stat":
                    ret = spring_IP_TCP_Stat;
                    break;
                case "spring_k_def_macro_code_num":
                    ret = spring_k_def_macro_code_num;
                    break;
                case "spring_adapt_index":
                    ret = spring_adapt_index;
                    break;
                // Pairs with spring_spifi_err earlier and reads a different member. The same holds
                // for spring_boot_spifi_mem_size and spring_spifi_mem_size.
                case "spring_boot_spifi_err":
                    ret = spring_boot_spifi_err;
                    break;
                case "spring_ev_offset":
                    ret = spring_ev_offset;
                    break;
                case "spring_mem_sab_presenti":
                    ret = spring_mem_sab_presenti;
                    break;
                case "spring_sl_data_sent_recv":
                    ret = spring_sl_data_sent_recv;
                    break;
                // Three related names are separate entries: spring_evt_periodico here,
                // spring_eep_evt_periodico and spring_count_evt_periodico further down. Each
                // returns its own member.
                case "spring_evt_periodico":
                    ret = spring_evt_periodico;
                    break;
                case "spring_exf_cloud_url":
                    ret = spring_exf_cloud_url;
                    break;
                case "spring_exf_prg_proxi":
                    ret = spring_exf_prg_proxi;
                    break;
                case "spring_ber_calc":
                    ret = spring_ber_calc;
                    break;
                case "spring_ack_pause":
                    ret = spring_ack_pause;
                    break;
                case "spring_v_previous_bs200":
                    ret = spring_v_previous_bs200;
                    break;
                case "spring_mutex_eep":
                    ret = spring_mutex_eep;
                    break;
                case "spring_count_toni":
                    ret = spring_count_toni;
                    break;
                // The exf-prefixed name and spring_options_all further down are distinct labels.
                // So are spring_options and spring_eep_options; none of them falls back to
                // another.
                case "spring_exf_options_all":
                    ret = spring_exf_options_all;
                    break;
                case "spring_guasti_presenti":
                    ret = spring_guasti_presenti;
                    break;
                case "spring_k_def_aree":
                    ret = spring_k_def_aree;
                    break;
                case "spring_k_test_hs_an_voltage":
                    ret = spring_k_test_hs_an_voltage;
                    break;
                case "spring_exf_prg_bs200":
                    ret = spring_exf_prg_bs200;
                    break;
                case "spring_eep_par_non_pronto":
                    ret = spring_eep_par_non_pronto;
                    break;
                case "spring_k_dati_disp":
                    ret = spring_k_dati_disp;
                    break;
                case "spring_k_lingua_nexus":
                    ret = spring_k_lingua_nexus;
                    break;
                case "spring_modem_bit":
                    ret = spring_modem_bit;
                    break;
                case "spring_tone_max_cnt":
                    ret = spring_tone_max_cnt;
                    break;
                case "spring_tcb_siaip_task":
                    ret = spring_tcb_siaip_task;
                    break;
                case "spring_exf_prg_generic_term":
                    ret = spring_exf_prg_generic_term;
                    break;
                case "spring_exf_net_address":
                    ret = spring_exf_net_address;
                    break;
                case "spring___ctype":
                    ret = spring___ctype;
                    break;
                case "spring_eep_set_lingua":
                    ret = spring_eep_set_lingua;
                    break;
                case "spring_var_max_number":
                    ret = spring_var_max_number;
                    break;
                case "spring_temporizzatori_utilizzati":
                    ret = spring_temporizzatori_utilizzati;
                    break;
                case "spring_g_pUsbApi":
                    ret = spring_g_pUsbApi;
                    break;
                case "spring_seno_sirena":
                    ret = spring_seno_sirena;
                    break;
                case "spring_exf_data_on":
                    ret = spring_exf_data_on;
                    break;
                case "spring_phone_settings":
                    ret = spring_phone_settings;
                    break;
                case "spring_power_faults":
                    ret = spring_power_faults;
                    break;
                case "spring_attesa_ins_disins":
                    ret = spring_attesa_ins_disins;
                    break;
                case "spring_eep_time_cnt":
                    ret = spring_eep_time_cnt;
                    break;
                case "spring_eep_disp_presenti":
                    // Unlike spring_eep_prg_termostato, this eeprom-named case still reads its
                    // member, so the result follows whatever that member holds.
                    // spring_disp_presenti further down reads a different member.
                    ret = spring_eep_disp_presenti; // ddr_dur_eep_disp_presenti() - non gestire eeprom
                    break;
                case "spring_an_charge_ena_cnt_1":
                    ret = spring_an_charge_ena_cnt_1;
                    break;
                case "spring__impure_ptr":
                    ret = spring__impure_ptr;
                    break;
                case "spring_k_socket_nexus_plus_map":
                    ret = spring_k_socket_nexus_plus_map;
                    break;
                // timer0 sits between timer3 and timer1. Each frequency name returns only its own
                // member, and "spring_timer_freq" without a digit matches nothing.
                case "spring_timer0_freq":
                    ret = spring_timer0_freq;
                    break;
                case "spring_quale_dispositivo_in_guasto":
                    ret = spring_quale_dispositivo_in_guasto;
                    break;
                case "spring_prima_parola":
                    ret = spring_prima_parola;
                    break;
                case "spring_aree_scenari":
                    ret = spring_aree_scenari;
                    break;
                case "spring_k_port_setting":
                    ret = spring_k_port_setting;
                    break;
                case "spring_SIA_SUPERV":
                    ret = spring_SIA_SUPERV;
                    break;
                case "spring_ddns_task_stack":
                    ret = spring_ddns_task_stack;
                    break;
                case "spring_exf_encrypted_key":
                    ret = spring_exf_encrypted_key;
                    break;
                case "spring_vect_en":
                    ret = spring_vect_en;
                    break;
                case "spring_k_test_zone_out":
                    ret = spring_k_test_zone_out;
                    break;
                case "spring_IP_UDP_Global":
                    ret = spring_IP_UDP_Global;
                    break;
                case "spring_vect_desc_pointer":
                    ret = spring_vect_desc_pointer;
                    break;
                case "spring_count_byte_alim_rx":
                    ret = spring_count_byte_alim_rx;
                    break;
                case "spring_string_addr":
                    ret = spring_string_addr;
                    break;
                case "spring_stato_centrale":
                    ret = spring_stato_centrale;
                    break;
                case "spring_k_err_cloud":
                    ret = spring_k_err_cloud;
                    break;
                case "spring_k_vect_convert":
                    ret = spring_k_vect_convert;
                    break;
                case "spring_mutex_flash":
                    ret = spring_mutex_flash;
                    break;
                case "spring_eep_logger_ev":
                    ret = spring_eep_logger_ev;
                    break;
                case "spring_eep_generic_bits":
                    ret = spring_eep_generic_bits;
                    break;
                case "spring_n_messages":
                    ret = spring_n_messages;
                    break;
                case "spring_somma_x":
                    ret = spring_somma_x;
                    break;
                case "spring_comm_mem":
                    ret = spring_comm_mem;
                    break;
                case "spring_out_tobe_off":
                    ret = spring_out_tobe_off;
                    break;
                case "spring_eep_shared_keys":
                    ret = spring_eep_shared_keys;
                    break;
                // Pairs with spring_eep_path_fm_remote further down. The two labels read separate
                // members, so the eep-prefixed name is not an alias of this one.
                case "spring_path_fm_remote":
                    ret = spring_path_fm_remote;
                    break;
                case "spring_somma_y":
                    ret = spring_somma_y;
                    break;
                case "spring_voice_count":
                    ret = spring_voice_count;
                    break;
                case "spring_eep_opt_per_ev":
                    ret = spring_eep_opt_per_ev;
                    break;
                case "spring_wrd_timers":
                    ret = spring_wrd_timers;
                    break;
                case "spring_exf_guadagno_telefonico":
                    ret = spring_exf_guadagno_telefonico;
                    break;
                case "spring_iep_mac_address":
                    ret = spring_iep_mac_address;
                    break;
                case "spring_exf_cid_numbers":
                    ret = spring_exf_cid_numbers;
                    break;
                case "spring_exf_icon_16x20":
                    ret = spring_exf_icon_16x20;
                    break;
                case "spring_time_measured":
                    ret = spring_time_measured;
                    break;
                case "spring_comm_buffers":
                    ret = spring_comm_buffers;
                    break;
                case "spring_somma_z":
                    ret = spring_somma_z;
                    break;
                case "spring_k_diagnostic_enable":
                    ret = spring_k_diagnostic_enable;
                    break;
                case "spring_out_beep":
                    ret = spring_out_beep;
                    break;
                case "spring_sl_bus_status_pointer":
                    ret = spring_sl_bus_status_pointer;
                    break;
                case "spring_eep_user_tast_enable":
                    ret = spring_eep_user_tast_enable;
                    break;
                case "spring_voice_next_addr":
                    ret = spring_voice_next_addr;
                    break;
                case "spring_tmp_net_services":
                    ret = spring_tmp_net_services;
                    break;
                case "spring_sysw_timers":
                    ret = spring_sysw_timers;
                    break;
                case "spring_k_scegli_stato":
                    ret = spring_k_scegli_stato;
                    break;
                case "spring_vect_sub_except":
                    ret = spring_vect_sub_except;
                    break;
                case "spring_smart_timers":
                    ret = spring_smart_timers;
                    break;
                case "spring_num_buzzer":
                    ret = spring_num_buzzer;
                    break;
                case "spring_tcb_main_task":
                    ret = spring_tcb_main_task;
                    break;
                case "spring_crc16_table":
                    ret = spring_crc16_table;
                    break;
                case "spring_k_stato_linea":
                    ret = spring_k_stato_linea;
                    break;
                case "spring_aree_req_arming":
                    ret = spring_aree_req_arming;
                    break;
                case "spring_dem_cnt_2":
                    ret = spring_dem_cnt_2;
                    break;
                case "spring_cos2pik":
                    ret = spring_cos2pik;
                    break;
                // spring_eep_path is a separate label from spring_eep_path_fm_remote and
                // spring_eep_manual_path. Matching is exact, so this name does not cover the
                // longer ones.
                case "spring_eep_path":
                    ret = spring_eep_path;
                    break;
                case "spring_disp_sabotati":
                    ret = spring_disp_sabotati;
                    break;
                case "spring_tast_listening":
                    ret = spring_tast_listening;
                    break;
                case "spring_const_cid_tones":
                    ret = spring_const_cid_tones;
                    break;
                case "spring_dem_cnt_1":
                    ret = spring_dem_cnt_1;
                    break;
                case "spring_eep_tast_queue":
                    ret = spring_eep_tast_queue;
                    break;
                case "spring_mutex_vox":
                    ret = spring_mutex_vox;
                    break;
                // The log counters exist twice over: spring_count_log_tail and
                // spring_count_log_head, plus spring_eep_count_log_tail and
                // spring_eep_count_log_head. Each of the four names returns its own member.
                case "spring_count_log_tail":
                    ret = spring_count_log_tail;
                    break;
                case "spring_spifi_mem_size":
                    ret = spring_spifi_mem_size;
                    break;
                // spring_StepSizeTable and d_StepSizeTable in the d family are separate labels
                // reading separate members. The same is true of spring_IndexTable and
                // d_IndexTable.
                case "spring_StepSizeTable":
                    ret = spring_StepSizeTable;
                    break;
                case "spring_read_fifo_b":
                    ret = spring_read_fifo_b;
                    break;
                case "spring_dem_cnt_3":
                    ret = spring_dem_cnt_3;
                    break;
                case "spring_radio_key_pressed":
                    ret = spring_radio_key_pressed;
                    break;
                case "spring_eep_ricevitore_chiavi":
                    ret = spring_eep_ricevitore_chiavi; // eep_ricevitore_chiavi() - non gestire eeprom
                    break;
                case "spring_eep_cloud_queue":
                    ret = spring_eep_cloud_queue;
                    break;
                // Pairs with spring_stato_timers_rt further down. The eep-prefixed name reads its
                // own member and is not derived from the runtime one.
                case "spring_eep_stato_timers_rt":
                    ret = spring_eep_stato_timers_rt;
                    break;
                case "spring_voice_sample":
                    ret = spring_voice_sample;
                    break;
                // spring_eep_options, spring_options, spring_options_all and
                // spring_exf_options_all are four distinct labels. Which value a caller gets
                // depends only on the exact name passed.
                case "spring_eep_options":
                    ret = spring_eep_options;
                    break;
                case "spring_var_gprs_num":
                    ret = spring_var_gprs_num;
                    break;
                case "spring_exf_bootloader":
                    ret = spring_exf_bootloader;
                    break;
                case "spring_alien_times":
                    ret = spring_alien_times;
                    break;
                case "spring_exf_supervisione_wls":
                    ret = spring_exf_supervisione_wls;
                    break;
                case "spring_mask_aree_no_ins_non_pronte":
                    ret = spring_mask_aree_no_ins_non_pronte;
                    break;
                case "spring_eventi_guasto_galvario":
                    ret = spring_eventi_guasto_galvario;
                    break;
                case "spring_var_4051_read":
                    ret = spring_var_4051_read;
                    break;
                case "spring_k_def_macro_tast":
                    ret = spring_k_def_macro_tast;
                    break;
                case "spring_pstn_tone_old_check":
                    ret = spring_pstn_tone_old_check;
                    break;
                case "spring_pattern_sirene":
                    ret = spring_pattern_sirene;
                    break;
                case "spring_eep_video_log_data":
                    ret = spring_eep_video_log_data; // eep_video_log_data() - non gestire eeprom
                    break;
                case "spring_var_n_dati_rx_alim":
                    ret = spring_var_n_dati_rx_alim;
                    break;
                case "spring_code_buffer_cnt_rem":
                    ret = spring_code_buffer_cnt_rem;
                    break;
                // Last of the four timer frequency labels (timer0 to timer3). Any other digit,
                // such as "spring_timer4_freq", falls through to the initial 0.
                case "spring_timer1_freq":
                    ret = spring_timer1_freq;
                    break;
                case "spring_testo_nak":
                    ret = spring_testo_nak;
                    break;
                case "spring_iep_betalevel":
                    ret = spring_iep_betalevel;
                    break;
                case "spring_OS_DummyRegs":
                    ret = spring_OS_DummyRegs;
                    break;
                // spring_tone_pointer_2 comes before spring_tone_pointer_1 in the switch. Order is
                // irrelevant: each name maps to its own member.
                case "spring_tone_pointer_2":
                    ret = spring_tone_pointer_2;
                    break;
                case "spring_num_tasto_premuto":
                    ret = spring_num_tasto_premuto;
                    break;
                case "spring_eep_aut_tel":
                    // Pairs with spring_aut_tel further down. Both carry an eeprom note, yet both
                    // read members, and they read different ones, so the two names can return
                    // different values.
                    ret = spring_eep_aut_tel; // eep_aut_tel() - non gestire eeprom
                    break;
                case "spring_OS_JLINKMEM_BufferSize":
                    ret = spring_OS_JLINKMEM_BufferSize;
                    break;
                case "spring_eep_opt_exp":
                    ret = spring_eep_opt_exp;
                    break;
                case "spring_k_clear_scomparse":
                    ret = spring_k_clear_scomparse;
                    break;
                case "spring_tone_pointer_1":
                    ret = spring_tone_pointer_1;
                    break;
                case "spring_aree_disins":
                    ret = spring_aree_disins;
                    break;
                case "spring_k_att_led":
                    ret = spring_k_att_led;
                    break;
                case "spring_out_on_1":
                    ret = spring_out_on_1;
                    break;
                case "spring_zone_onboard":
                    ret = spring_zone_onboard;
                    break;
                case "spring_cnt_battery_led":
                    ret = spring_cnt_battery_led;
                    break;
                case "spring_k_test_hs_pin_comando":
                    ret = spring_k_test_hs_pin_comando;
                    break;
                case "spring_exf_prg_codici":
                    ret = spring_exf_prg_codici;
                    break;
                case "spring_OS_TickStep":
                    ret = spring_OS_TickStep;
                    break;
                case "spring_k_convert_sensitivity":
                    ret = spring_k_convert_sensitivity;
                    break;
                case "spring_stack_start":
                    ret = spring_stack_start;
                    break;
                case "spring_evt_limit":
                    ret = spring_evt_limit;
                    break;
                case "spring_k_vect_desc":
                    ret = spring_k_vect_desc;
                    break;
                case "spring_exf_prg_term_onboard":
                    ret = spring_exf_prg_term_onboard;
                    break;
                case "spring_stato_aut_tast":
                    ret = spring_stato_aut_tast;
                    break;
                case "spring_netdiscover_buffer":
                    ret = spring_netdiscover_buffer;
                    break;
                case "spring_v_fast_aux2_current":
                    ret = spring_v_fast_aux2_current; // misura_aux2() - non gestire fast_response_1
                    break;
                case "spring_k_default_sia_pwd":
                    ret = spring_k_default_sia_pwd;
                    break;
                case "spring_k_address_data_command":
                    ret = spring_k_address_data_command;
                    break;
                case "spring_tipo_num":
                    ret = spring_tipo_num;
                    break;
                case "spring_IP_ETH_Static":
                    ret = spring_IP_ETH_Static;
                    break;
                case "spring_tcb_usb_task":
                    ret = spring_tcb_usb_task;
                    break;
                case "spring_netserial_task_stack":
                    ret = spring_netserial_task_stack;
                    break;
                case "spring_tone_count_calc":
                    ret = spring_tone_count_calc;
                    break;
                case "spring_mask_aree_sab_mem":
                    ret = spring_mask_aree_sab_mem;
                    break;
                case "spring_lmem":
                    ret = spring_lmem;
                    break;
                case "spring_IP_OS_EventNet":
                    ret = spring_IP_OS_EventNet;
                    break;
                case "spring_iep_spare":
                    ret = spring_iep_spare;
                    break;
                case "spring_k_dis_led":
                    ret = spring_k_dis_led;
                    break;
                case "spring_guasti_presenti_prec":
                    ret = spring_guasti_presenti_prec;
                    break;
                case "spring_old_edge":
                    ret = spring_old_edge;
                    break;
                case "spring_k_def_type_numtel":
                    ret = spring_k_def_type_numtel;
                    break;
                case "spring_IBUSBufferRxTx":
                    ret = spring_IBUSBufferRxTx;
                    break;
                case "spring_seno_point_hi":
                    ret = spring_seno_point_hi;
                    break;
                case "spring_eep_out_dimmer":
                    // Returns the fixed literal 19828 and not a member, so nothing in the class
                    // changes this result; editing this literal is the only way to change it. The
                    // same literal is returned for d_arrow_down in the d family.
                    // spring_k_out_dimmer further down is a separate label that does read a
                    // member.
                    ret = 19828;
                    break;
                case "spring_exf_lingua_utente":
                    ret = spring_exf_lingua_utente;
                    break;
                case "spring_exf_internet_verify":
                    ret = spring_exf_internet_verify;
                    break;
                case "spring_conteggio_impulsi_ring":
                    ret = spring_conteggio_impulsi_ring;
                    break;
                case "spring_eep_coda_tel":
                    ret = spring_eep_coda_tel; // eep_coda_tel() - non gestire eeprom
                    break;
                // Several baud-rate names are separate entries: spring_k_ibus_baudrate here,
                // spring_ibus_baudrate and spring_exf_bus_baudrate further down, plus
                // d_k_ibus_baudrate, d_ibus_baudrate, e_ibus_baud_rate and pw_ibus_baud_rate. Note
                // the underscore in "baud_rate" for the e and pw forms.
                case "spring_k_ibus_baudrate":
                    ret = spring_k_ibus_baudrate;
                    break;
                case "spring_OS_COM_cbRx":
                    ret = spring_OS_COM_cbRx;
                    break;
                case "spring_SupplierAnswer":
                    ret = spring_SupplierAnswer;
                    break;
                case "spring_spifi_cache":
                    ret = spring_spifi_cache;
                    break;
                case "spring_ram_stack_usb":
                    ret = spring_ram_stack_usb;
                    break;
                case "spring_exf_chiavi_serial":
                    ret = spring_exf_chiavi_serial;
                    break;
                case "spring_eep_number_address":
                    ret = spring_eep_number_address; // eep_number_address() - non gestire eeprom
                    break;
                case "spring_k_opt_macro_tast":
                    ret = spring_k_opt_macro_tast;
                    break;
                case "spring_eep_head_tel_point":
                    // Pairs with spring_head_tel_point further down, which also reads its own
                    // member. Both names carry the same eeprom note, but they are separate
                    // lookups.
                    ret = spring_eep_head_tel_point; // eep_head_tel_point() - non gestire eeprom
                    break;
                case "spring_com_pc_functs":
                    ret = spring_com_pc_functs;
                    break;
                case "spring_eep_exp_wireless":
                    // Pairs with spring_exp_wireless further down, a separate label with its own
                    // member, even though both carry eeprom notes.
                    ret = spring_eep_exp_wireless; // eep_exp_wireless() - non gestire eeprom
                    break;
                case "spring_k_dato_ab_zero":
                    ret = spring_k_dato_ab_zero;
                    break;
                case "spring_k_def_macro_code":
                    ret = spring_k_def_macro_code;
                    break;
                case "spring_OS_InTimer":
                    ret = spring_OS_InTimer;
                    break;
                // spring_IndexTable here and d_IndexTable in the d family are independent. A
                // lookup never crosses families, so the d_ name is needed for the d_ value.
                case "spring_IndexTable":
                    ret = spring_IndexTable;
                    break;
                case "spring_exf_opt_zone_1":
                    ret = spring_exf_opt_zone_1;
                    break;
                case "spring_IBUSCounterBytes":
                    ret = spring_IBUSCounterBytes;
                    break;
                case "spring_IP_TCP_Global":
                    ret = spring_IP_TCP_Global;
                    break;
                case "spring_uart_rx_temp_ora":
                    ret = spring_uart_rx_temp_ora;
                    break;
                case "spring_USB_StringDescriptor":
                    ret = spring_USB_StringDescriptor;
                    break;
                case "spring_exf_peppe_data":
                    ret = spring_exf_peppe_data;
                    break;
                case "spring__pfOnTx":
                    ret = spring__pfOnTx;
                    break;
                case "spring_exf_lingua":
                    ret = spring_exf_lingua;
                    break;
                case "spring_command_pointer":
                    ret = spring_command_pointer;
                    break;
                case "spring_exf_prg_scenari":
                    ret = spring_exf_prg_scenari;
                    break;
                case "spring_evt_realtime_gen":
                    ret = spring_evt_realtime_gen;
                    break;
                case "spring_voice_pointer":
                    ret = spring_voice_pointer;
                    break;
                case "spring_zone_analogiche":
                    ret = spring_zone_analogiche;
                    break;
                case "spring_k_local_lan":
                    ret = spring_k_local_lan;
                    break;
                case "spring_socket3_ip":
                    ret = spring_socket3_ip;
                    break;
                case "spring_eep_macro_tast":
                    ret = spring_eep_macro_tast;
                    break;
                case "spring_siren_runtime":
                    ret = spring_siren_runtime;
                    break;
                // Pairs with spring_eep_isteresi_temp further down, which reads a different
                // member.
                case "spring_isteresi_temp":
                    ret = spring_isteresi_temp;
                    break;
                case "spring_mask_aree_chime_trig":
                    ret = spring_mask_aree_chime_trig;
                    break;
                case "spring_IBUSChecksumDati":
                    ret = spring_IBUSChecksumDati;
                    break;
                case "spring_evt_realtime":
                    ret = spring_evt_realtime;
                    break;
                case "spring_iep_cloud_url":
                    ret = spring_iep_cloud_url;
                    break;
                case "spring_time_on_su_conteggio":
                    ret = spring_time_on_su_conteggio;
                    break;
                case "spring_code_pc":
                    ret = spring_code_pc;
                    break;
                case "spring_OS_pMEMF":
                    ret = spring_OS_pMEMF;
                    break;
                case "spring_exf_desc_default_patterns":
                    ret = spring_exf_desc_default_patterns;
                    break;
                // Pairs with spring_eep_chiavi_programmate further down. Only the exact name
                // decides which of the two members is read.
                case "spring_chiavi_programmate":
                    ret = spring_chiavi_programmate;
                    break;
                case "spring_OS_COM_OutBufferCnt":
                    ret = spring_OS_COM_OutBufferCnt;
                    break;
                case "spring_pulse_prot_gen":
                    ret = spring_pulse_prot_gen;
                    break;
                case "spring_v_check_prog_evt_rt":
                    ret = spring_v_check_prog_evt_rt;
                    break;
                case "spring_IP_Global":
                    ret = spring_IP_Global;
                    break;
                case "spring_serial_pointer":
                    ret = spring_serial_pointer;
                    break;
                case "spring_exf_out_dimm_evt":
                    ret = spring_exf_out_dimm_evt;
                    break;
                case "spring_sys_timers":
                    ret = spring_sys_timers;
                    break;
                case "spring_exf_phone_number":
                    ret = spring_exf_phone_number;
                    break;
                case "spring_act_message_tast":
                    ret = spring_act_message_tast;
                    break;
                case "spring_tast_leds_to_update":
                    ret = spring_tast_leds_to_update;
                    break;
                case "spring_k_set_eep_address":
                    ret = spring_k_set_eep_address;
                    break;
                case "spring_an_charge_ena_cnt":
                    ret = spring_an_charge_ena_cnt;
                    break;
                case "spring_count_pstn":
                    ret = spring_count_pstn;
                    break;
                case "spring_guasti_tastiere":
                    ret = spring_guasti_tastiere;
                    break;
                case "spring_out_rt_act":
                    ret = spring_out_rt_act;
                    break;
                case "spring_exf_prg_video":
                    ret = spring_exf_prg_video;
                    break;
                case "spring_tastiera_timer_in_prog":
                    ret = spring_tastiera_timer_in_prog;
                    break;
                case "spring_dtmf_tones":
                    ret = spring_dtmf_tones;
                    break;
                case "spring_eep_cloud_status":
                    ret = spring_eep_cloud_status;
                    break;
                // spring_presc_1 and spring_prescaler_1 further down are distinct labels, and
                // spring_prescaler_2 and spring_prescaler_3 follow later. "spring_presc_2" matches
                // nothing.
                case "spring_presc_1":
                    ret = spring_presc_1;
                    break;
                case "spring_ptr_proxi_rt":
                    ret = spring_ptr_proxi_rt;
                    break;
                case "spring_act_addr_temperatura":
                    ret = spring_act_addr_temperatura;
                    break;
                case "spring_string_show":
                    ret = spring_string_show;
                    break;
                case "spring_codifica_in":
                    ret = spring_codifica_in;
                    break;
                case "spring_adc_setup_1":
                    ret = spring_adc_setup_1;
                    break;
                case "spring_k_descr_agenti":
                    ret = spring_k_descr_agenti;
                    break;
                // Pairs with spring_mem_sab_term further down. Each returns its own member.
                case "spring_eep_mem_sab_term":
                    ret = spring_eep_mem_sab_term;
                    break;
                case "spring_tast_pointer":
                    ret = spring_tast_pointer;
                    break;
                case "spring_ingressi":
                    ret = spring_ingressi;
                    break;
                case "spring_tcb_netserial_task":
                    ret = spring_tcb_netserial_task;
                    break;
                case "spring_eep_user_proxi_enable":
                    ret = spring_eep_user_proxi_enable; // eep_user_proxi_enable() - non gestire eeprom
                    break;
                case "spring_mems_config":
                    ret = spring_mems_config;
                    break;
                case "spring_OS_InitCalled":
                    ret = spring_OS_InitCalled;
                    break;
                case "spring_tastiera_teleass":
                    ret = spring_tastiera_teleass;
                    break;
                case "spring_seno_point_lo":
                    ret = spring_seno_point_lo;
                    break;
                case "spring_OS_IntTicksInc":
                    ret = spring_OS_IntTicksInc;
                    break;
                case "spring_boot_spifi_mem_size":
                    ret = spring_boot_spifi_mem_size;
                    break;
                case "spring_adc_setup_0":
                    ret = spring_adc_setup_0;
                    break;
                case "spring_v_new_pwd":
                    ret = spring_v_new_pwd;
                    break;
                case "spring_cloud_command_buffer":
                    ret = spring_cloud_command_buffer;
                    break;
                case "spring_esito_comando_pc":
                    ret = spring_esito_comando_pc;
                    break;
                case "spring_k_line_number":
                    ret = spring_k_line_number;
                    break;
                case "spring_eep_barcode_save":
                    ret = spring_eep_barcode_save; // eep_barcode_save() - non gestire eeprom
                    break;
                case "spring_OS_pfOnTerminate":
                    ret = spring_OS_pfOnTerminate;
                    break;
                case "spring_voice_buffer":
                    ret = spring_voice_buffer;
                    break;
                case "spring_exf_periodo_test_sia_ip":
                    ret = spring_exf_periodo_test_sia_ip;
                    break;
                case "spring_eep_evt_periodico":
                    ret = spring_eep_evt_periodico; // eep_evt_periodico() - non gestire eeprom
                    break;
                case "spring_num_macro_mess":
                    ret = spring_num_macro_mess;
                    break;
                case "spring_code_buffer":
                    ret = spring_code_buffer;
                    break;
                case "spring_exf_prg_timers":
                    ret = spring_exf_prg_timers;
                    break;
                case "spring_k_socket_nexus_map":
                    ret = spring_k_socket_nexus_map;
                    break;
                case "spring_state_serial_alim":
                    ret = spring_state_serial_alim;
                    break;
                case "spring_return_pc":
                    ret = spring_return_pc;
                    break;
                case "spring_f_opt_per_ev":
                    ret = spring_f_opt_per_ev;
                    break;
                case "spring_wiz_out_1":
                    ret = spring_wiz_out_1;
                    break;
                case "spring_var_4066_read":
                    ret = spring_var_4066_read;
                    break;
                case "spring_exf_eventi":
                    ret = spring_exf_eventi;
                    break;
                case "spring_time_tone_hi":
                    ret = spring_time_tone_hi;
                    break;
                case "spring_mask_aree_guasti":
                    ret = spring_mask_aree_guasti;
                    break;
                case "spring_prescaler_1":
                    ret = spring_prescaler_1;
                    break;
                case "spring_vect_menu":
                    ret = spring_vect_menu;
                    break;
                case "spring_exf_temporizzatori":
                    ret = spring_exf_temporizzatori;
                    break;
                case "spring_v_enroll_result":
                    ret = spring_v_enroll_result;
                    break;
                case "spring_v_prg_can_cloud":
                    ret = spring_v_prg_can_cloud;
                    break;
                case "spring_testo_talmenex":
                    ret = spring_testo_talmenex;
                    break;
                case "spring_k_cnt_default":
                    ret = spring_k_cnt_default;
                    break;
                case "spring_netdiscover_task_stack":
                    ret = spring_netdiscover_task_stack;
                    break;
                case "spring_automa_adc":
                    ret = spring_automa_adc;
                    break;
                case "spring_count_prot_char":
                    ret = spring_count_prot_char;
                    break;
                case "spring_termostato_cnt":
                    ret = spring_termostato_cnt;
                    break;
                case "spring_mem_sab_term":
                    ret = spring_mem_sab_term;
                    break;
                case "spring_vect_descr":
                    ret = spring_vect_descr;
                    break;
                case "spring_zone_not_ready":
                    ret = spring_zone_not_ready;
                    break;
                case "spring_IP_OS_pIPTask":
                    ret = spring_IP_OS_pIPTask;
                    break;
                case "spring_SystemCoreClock":
                    ret = spring_SystemCoreClock;
                    break;
                case "spring_term_adj":
                    ret = spring_term_adj;
                    break;
                case "spring_user_options":
                    ret = spring_user_options;
                    break;
                case "spring_val_maggioranza":
                    ret = spring_val_maggioranza;
                    break;
                case "spring_jamming_flags":
                    ret = spring_jamming_flags;
                    break;
                case "spring_cloud_status":
                    ret = spring_cloud_status;
                    break;
                case "spring_v_fast_vbus_current":
                    // The four fast current readings are separate labels: vbus here, then aux3,
                    // aux1 and aux2 spread through the switch. Each reads its own member.
                    ret = spring_v_fast_vbus_current; // misura_vbus() - non gestire timer fast_response_0
                    break;
                case "spring_k_term_default_null":
                    ret = spring_k_term_default_null;
                    break;
                case "spring_eventi_mem":
                    ret = spring_eventi_mem;
                    break;
                case "spring_loop_counter":
                    ret = spring_loop_counter;
                    break;
                // spring_prescaler_2 and spring_prescaler_3 sit next to each other, while
                // spring_prescaler_1 is earlier. The three names are independent entries.
                case "spring_prescaler_2":
                    ret = spring_prescaler_2;
                    break;
                case "spring_prescaler_3":
                    ret = spring_prescaler_3;
                    break;
                case "spring_IP_MEM_Info":
                    ret = spring_IP_MEM_Info;
                    break;
                case "spring_encode_num_char":
                    ret = spring_encode_num_char;
                    break;
                case "spring_zones_runtime":
                    ret = spring_zones_runtime;
                    break;
                case "spring_proxi_to_update":
                    ret = spring_proxi_to_update;
                    break;
                case "spring_gfmul_e":
                    ret = spring_gfmul_e;
                    break;
                case "spring_mode_mems":
                    ret = spring_mode_mems;
                    break;
                case "spring_com_sia_ip_write":
                    ret = spring_com_sia_ip_write;
                    break;
                case "spring_CRP_WORD":
                    ret = spring_CRP_WORD;
                    break;
                case "spring_v_cloud_errors":
                    ret = spring_v_cloud_errors;
                    break;
                case "spring_evt_gen_memory":
                    ret = spring_evt_gen_memory;
                    break;
                case "spring_gfmul_b":
                    ret = spring_gfmul_b;
                    break;
                case "spring_gen_query":
                    ret = spring_gen_query;
                    break;
                case "spring_g_pfn_boot_vectors":
                    ret = spring_g_pfn_boot_vectors;
                    break;
                case "spring_v_fast_aux3_current":
                    ret = spring_v_fast_aux3_current; // misura_aux3() - non gestire timer fast_response_3
                    break;
                case "spring_gfmul_d":
                    ret = spring_gfmul_d;
                    break;
                case "spring_scenario_ins_non_pronto":
                    ret = spring_scenario_ins_non_pronto;
                    break;
                case "spring_mappa_toni":
                    ret = spring_mappa_toni;
                    break;
                case "spring_aree_not_ready_away_led":
                    ret = spring_aree_not_ready_away_led;
                    break;
                case "spring_stato_indicatori":
                    ret = spring_stato_indicatori;
                    break;
                case "spring_testo_ack":
                    ret = spring_testo_ack;
                    break;
                case "spring_var_n_dati_tx_alim":
                    ret = spring_var_n_dati_tx_alim;
                    break;
                case "spring_vect_desc_wait":
                    ret = spring_vect_desc_wait;
                    break;
                case "spring_seno_hi":
                    ret = spring_seno_hi;
                    break;
                case "spring_num_write_eep":
                    ret = spring_num_write_eep; // num_write_eep() - non gestire eeprom
                    break;
                case "spring_req_reset_memorie_aree":
                    ret = spring_req_reset_memorie_aree;
                    break;
                case "spring_com_pc":
                    ret = spring_com_pc;
                    break;
                case "spring_OS_POWER_Levels":
                    ret = spring_OS_POWER_Levels;
                    break;
                case "spring_vect_cond_logger":
                    ret = spring_vect_cond_logger;
                    break;
                case "spring_OS_STAT_SampleTime":
                    ret = spring_OS_STAT_SampleTime;
                    break;
                case "spring_guasti_sab_vari":
                    ret = spring_guasti_sab_vari;
                    break;
                case "spring_tastiera_in_prog":
                    ret = spring_tastiera_in_prog;
                    break;
                case "spring_v_mac_address":
                    ret = spring_v_mac_address;
                    break;
                case "spring_eep_cloud_queue_space":
                    ret = spring_eep_cloud_queue_space; // eep_cloud_queue_space() - non gestire eeprom
                    break;
                case "spring_mask_aree_chime":
                    ret = spring_mask_aree_chime;
                    break;
                case "spring_exf_time_mess_on_kbd":
                    ret = spring_exf_time_mess_on_kbd;
                    break;
                case "spring_SupplyComm":
                    ret = spring_SupplyComm;
                    break;
                case "spring_tcb_cloud_lan_command_task":
                    ret = spring_tcb_cloud_lan_command_task;
                    break;
                case "spring_alim_rx_tx_pointer":
                    ret = spring_alim_rx_tx_pointer;
                    break;
                case "spring_IP_PHY_Driver_Generic":
                    ret = spring_IP_PHY_Driver_Generic;
                    break;
                case "spring_preavv_time_su_aree":
                    ret = spring_preavv_time_su_aree;
                    break;
                case "spring_k_comp_filtro":
                    ret = spring_k_comp_filtro;
                    break;
                case "spring_mask_aree_zone_prova":
                    ret = spring_mask_aree_zone_prova;
                    break;
                case "spring_mutex_usb":
                    ret = spring_mutex_usb;
                    break;
                case "spring_entry_time_scaduti":
                    ret = spring_entry_time_scaduti;
                    break;
                case "spring_lingua":
                    ret = spring_lingua;
                    break;
                case "spring_res_all_index":
                    ret = spring_res_all_index;
                    break;
                case "spring_cloud_spec_key":
                    ret = spring_cloud_spec_key;
                    break;
                case "spring_dem_stabilize":
                    ret = spring_dem_stabilize;
                    break;
                case "spring_sia_num_car":
                    ret = spring_sia_num_car;
                    break;
                case "spring_queue_count_ev_tail":
                    ret = spring_queue_count_ev_tail;
                    break;
                case "spring_eep_path_fm_remote":
                    // The eep_ and plain forms of path_fm_remote read separate members, so a
                    // caller using one name does not see the other's value.
                    ret = spring_eep_path_fm_remote; // eep_path_fm_remote() - non gestire eeprom
                    break;
                case "spring__IPTCB":
                    ret = spring__IPTCB;
                    break;
                case "spring_v_enroll":
                    ret = spring_v_enroll;
                    break;
                case "spring_IBUSNumCommBytes":
                    ret = spring_IBUSNumCommBytes;
                    break;
                case "spring_eep_fuso_orario":
                    ret = spring_eep_fuso_orario; // eep_fuso_orario() - non gestire eeprom
                    break;
                case "spring_read_ricircolo_first":
                    ret = spring_read_ricircolo_first;
                    break;
                case "spring_k_lock_code":
                    ret = spring_k_lock_code;
                    break;
                case "spring_sensibilita_squillo":
                    ret = spring_sensibilita_squillo;
                    break;
                case "spring_v_out_all_globale":
                    ret = spring_v_out_all_globale;
                    break;
                case "spring_iep_spec_cloud_key":
                    ret = spring_iep_spec_cloud_key;
                    break;
                case "spring_eep_settings_tast":
                    ret = spring_eep_settings_tast; // eep_settings_tast() - non gestire eeprom
                    break;
                case "spring_tcb_ddns_task":
                    ret = spring_tcb_ddns_task;
                    break;
                case "spring_IP_ETH_Stat":
                    ret = spring_IP_ETH_Stat;
                    break;
                case "spring_sec_w_timers":
                    ret = spring_sec_w_timers;
                    break;
                case "spring_eep_mem_all_zone":
                    // Pairs with spring_mem_all_zone a little further down. The two names return
                    // separate members.
                    ret = spring_eep_mem_all_zone; // eep_mem_all_zone() - non gestire eeprom
                    break;
                case "spring___heaps":
                    ret = spring___heaps;
                    break;
                case "spring_stato_timers_rt":
                    ret = spring_stato_timers_rt;
                    break;
                case "spring_mask":
                    ret = spring_mask;
                    break;
                case "spring_k_row_command":
                    ret = spring_k_row_command;
                    break;
                case "spring_vect_functs":
                    ret = spring_vect_functs;
                    break;
                case "spring_count_dtmf":
                    ret = spring_count_dtmf;
                    break;
                case "spring_sia_pos_num_seq":
                    ret = spring_sia_pos_num_seq;
                    break;
                case "spring_quick_counter":
                    ret = spring_quick_counter;
                    break;
                case "spring_cnt_y_p":
                    ret = spring_cnt_y_p;
                    break;
                case "spring_k_set_leds_ready":
                    ret = spring_k_set_leds_ready;
                    break;
                case "spring_reg_fuso_orario":
                    ret = spring_reg_fuso_orario;
                    break;
                // The offset labels come in the order z, x, y, and the names are spread apart.
                // Each axis has its own label and member.
                case "spring_offset_z":
                    ret = spring_offset_z;
                    break;
                case "spring_out_on":
                    ret = spring_out_on;
                    break;
                case "spring_f_allsab":
                    ret = spring_f_allsab;
                    break;
                case "spring_proxi_su_frutto":
                    ret = spring_proxi_su_frutto;
                    break;
                case "spring_OS_IntMSInc":
                    ret = spring_OS_IntMSInc;
                    break;
                case "spring_cnt_y_n":
                    ret = spring_cnt_y_n;
                    break;
                case "spring_offset_x":
                    ret = spring_offset_x;
                    break;
                case "spring_IP_DNSC_Stat":
                    ret = spring_IP_DNSC_Stat;
                    break;
                case "spring_eep_autoins_aree":
                    ret = spring_eep_autoins_aree; // eep_autoins_aree() - non gestire eeprom
                    break;
                case "spring_offset_y":
                    ret = spring_offset_y;
                    break;
                case "spring_service_ptr":
                    ret = spring_service_ptr;
                    break;
                case "spring_old_hi_edge":
                    ret = spring_old_hi_edge;
                    break;
                case "spring_exf_wls_keys":
                    ret = spring_exf_wls_keys;
                    break;
                // Pairs with spring_eep_mem_all_zone just above. They are independent entries.
                case "spring_mem_all_zone":
                    ret = spring_mem_all_zone;
                    break;
                case "spring_last_agente":
                    ret = spring_last_agente;
                    break;
                case "spring_sia_crc":
                    ret = spring_sia_crc;
                    break;
                case "spring_iep_flash_size":
                    ret = spring_iep_flash_size;
                    break;
                case "spring_OS_COM_StringLen":
                    ret = spring_OS_COM_StringLen;
                    break;
                case "spring_counter_1":
                    ret = spring_counter_1;
                    break;
                case "spring_IP_PHY_Generic":
                    ret = spring_IP_PHY_Generic;
                    break;
                case "spring_seno_lo_singolo":
                    ret = spring_seno_lo_singolo;
                    break;
                case "spring_IP_RAW_Stat":
                    ret = spring_IP_RAW_Stat;
                    break;
                case "spring_prendi_url":
                    ret = spring_prendi_url;
                    break;
                case "spring_exf_prg_can_cloud":
                    ret = spring_exf_prg_can_cloud;
                    break;
                case "spring_options_all":
                    ret = spring_options_all;
                    break;
                case "spring_vect_min_value":
                    ret = spring_vect_min_value;
                    break;
                case "spring_press_enter":
                    ret = spring_press_enter;
                    break;
                case "spring_mask_aree_tot":
                    ret = spring_mask_aree_tot;
                    break;
                case "spring_k_firmware_sign":
                    ret = spring_k_firmware_sign;
                    break;
                case "spring_ack_const":
                    ret = spring_ack_const;
                    break;
                case "spring_act_mess":
                    ret = spring_act_mess;
                    break;
                case "spring_exf_desc_default":
                    ret = spring_exf_desc_default;
                    break;
                case "spring_n_tentativi":
                    ret = spring_n_tentativi;
                    break;
                case "spring_IP_TCP_Func":
                    ret = spring_IP_TCP_Func;
                    break;
                case "spring_SIA_DCS":
                    ret = spring_SIA_DCS;
                    break;
                case "spring_entry_time_su_aree":
                    ret = spring_entry_time_su_aree;
                    break;
                case "spring_term_runtime":
                    ret = spring_term_runtime;
                    break;
                case "spring_act_par":
                    ret = spring_act_par;
                    break;
                case "spring_vect_n_max":
                    ret = spring_vect_n_max;
                    break;
                case "spring_scheda_vocale":
                    ret = spring_scheda_vocale;
                    break;
                case "spring_IP_UDP_Stat":
                    ret = spring_IP_UDP_Stat;
                    break;
                case "spring_test":
                    ret = spring_test;
                    break;
                case "spring_ring_count":
                    ret = spring_ring_count;
                    break;
                case "spring_buffer_sia_num_seq":
                    ret = spring_buffer_sia_num_seq;
                    break;
                case "spring_vect_cond_menu":
                    ret = spring_vect_cond_menu;
                    break;
                // Pairs with spring_eep_disp_presenti earlier. The plain name reads a different
                // member from the eep-prefixed one.
                case "spring_disp_presenti":
                    ret = spring_disp_presenti;
                    break;
                case "spring_mem_sab_presenti_prec":
                    ret = spring_mem_sab_presenti_prec;
                    break;
                case "spring_IBUSPointerBytesTx":
                    ret = spring_IBUSPointerBytesTx;
                    break;
                case "spring_IP_OS_RSema":
                    ret = spring_IP_OS_RSema;
                    break;
                case "spring_sys_ibus_status":
                    ret = spring_sys_ibus_status;
                    break;
                case "spring_k_term_default":
                    ret = spring_k_term_default;
                    break;
                case "spring_n_aree_tot":
                    ret = spring_n_aree_tot;
                    break;
                case "spring_w_mask":
                    ret = spring_w_mask;
                    break;
                case "spring_vect_except":
                    ret = spring_vect_except;
                    break;
                case "spring_adpcm_state":
                    ret = spring_adpcm_state;
                    break;
                case "spring_v_out_sab_globale":
                    ret = spring_v_out_sab_globale;
                    break;
                case "spring_err_dem_count":
                    ret = spring_err_dem_count;
                    break;
                case "spring_proxi_tast_addr":
                    ret = spring_proxi_tast_addr;
                    break;
                case "spring_eep_sequence_number":
                    ret = spring_eep_sequence_number; // eep_sequence_number() - non gestire eeprom
                    break;
                case "spring_k_event_list":
                    ret = spring_k_event_list;
                    break;
                case "spring_exf_icon_out":
                    ret = spring_exf_icon_out;
                    break;
                case "spring_IP_ARP_Stat":
                    ret = spring_IP_ARP_Stat;
                    break;
                case "spring_eep_aree_count_straord":
                    ret = spring_eep_aree_count_straord; // eep_aree_count_straord() - non gestire eeprom
                    break;
                case "spring_pSpifi":
                    ret = spring_pSpifi;
                    break;
                case "spring_dtmf_max":
                    ret = spring_dtmf_max;
                    break;
                case "spring_eep_zone_escluse_da_code":
                    ret = spring_eep_zone_escluse_da_code; // eep_zone_escluse_da_code() - non gestire eeprom
                    break;
                case "spring_exp_wireless":
                    // Pairs with spring_eep_exp_wireless earlier; the two names are separate
                    // lookups.
                    ret = spring_exp_wireless; // exp_wireless() - non gestire eeprom
                    break;
                case "spring_iep_flash_manufacturer":
                    ret = spring_iep_flash_manufacturer;
                    break;
                case "spring_OS_Version":
                    ret = spring_OS_Version;
                    break;
                case "spring_eep_code_2_enable":
                    ret = spring_eep_code_2_enable; // eep_code_2_enable() - non gestire eeprom
                    break;
                case "spring_OS_Status":
                    ret = spring_OS_Status;
                    break;
                case "spring_fast_timers":
                    ret = spring_fast_timers;
                    break;
                case "spring_eep_user_enable":
                    ret = spring_eep_user_enable; // eep_user_enable(void) - non gestire eeprom
                    break;
                case "spring_save_ev_type":
                    ret = spring_save_ev_type;
                    break;
                case "spring_stato_indicatori_mirror":
                    ret = spring_stato_indicatori_mirror;
                    break;
                // Pairs with spring_eep_periodicita further down, which reads a different member.
                case "spring_periodicita":
                    ret = spring_periodicita;
                    break;
                case "spring_ibus0_buffer":
                    ret = spring_ibus0_buffer;
                    break;
                case "spring_mutex_int_eep":
                    ret = spring_mutex_int_eep;
                    break;
                case "spring_k_ev_default":
                    ret = spring_k_ev_default;
                    break;
                case "spring_evt_running":
                    ret = spring_evt_running;
                    break;
                case "spring_ms_counter":
                    ret = spring_ms_counter;
                    break;
                case "spring_macro_run":
                    ret = spring_macro_run;
                    break;
                case "spring_gfmul_9":
                    ret = spring_gfmul_9;
                    break;
                case "spring_eep_cicli_zone_rt":
                    ret = spring_eep_cicli_zone_rt; // eep_cicli_zone_rt(void) - non gestire eeprom
                    break;
                case "spring_exf_prg_chiavi":
                    ret = spring_exf_prg_chiavi;
                    break;
                case "spring_eep_dummy":
                    // Three dummy names are separate labels: spring_eep_dummy here,
                    // spring_eep_dummy_runtime further down and spring_dummy_1 earlier. Each
                    // returns its own member.
                    ret = spring_eep_dummy; // eep_dummy() - non gestire eeprom
                    break;
                case "spring_exf_delay_fault_ac":
                    ret = spring_exf_delay_fault_ac;
                    break;
                case "spring__IPStack":
                    ret = spring__IPStack;
                    break;
                case "spring_eep_opt_tast":
                    ret = spring_eep_opt_tast; // eep_opt_tast() - non gestire eeprom
                    break;
                case "spring_mem_aree_disins":
                    ret = spring_mem_aree_disins;
                    break;
                case "spring_vect_titles_1":
                    ret = spring_vect_titles_1;
                    break;
                case "spring_aree_ins_away":
                    ret = spring_aree_ins_away;
                    break;
                case "spring_IBUSNumBytesToRx":
                    ret = spring_IBUSNumBytesToRx;
                    break;
                case "spring_eep_aree_next_ins":
                    ret = spring_eep_aree_next_ins; // eep_aree_next_ins(void) - non gestire eeprom
                    break;
                case "spring_exf_prg_terminals":
                    ret = spring_exf_prg_terminals;
                    break;
                case "spring_scenario_alien":
                    ret = spring_scenario_alien;
                    break;
                case "spring_msg_vox_su_tastiere":
                    ret = spring_msg_vox_su_tastiere;
                    break;
                case "spring_exf_num_isolatori_in_cascata":
                    ret = spring_exf_num_isolatori_in_cascata;
                    break;
                case "spring_dtmf_buffer":
                    ret = spring_dtmf_buffer;
                    break;
                case "spring_ack_param":
                    ret = spring_ack_param;
                    break;
                case "spring_k_address_command":
                    ret = spring_k_address_command;
                    break;
                case "spring_usb_task_stack":
                    ret = spring_usb_task_stack;
                    break;
                case "spring_k_set_suoni":
                    ret = spring_k_set_suoni;
                    break;
                case "spring_eep_wls_tastiere":
                    ret = spring_eep_wls_tastiere; // eep_wls_tastiere(void) - non gestire eeprom
                    break;
                case "spring_old_lo_edge":
                    ret = spring_old_lo_edge;
                    break;
                case "spring_eep_periodicita":
                    ret = spring_eep_periodicita;
                    break;
                case "spring_count_byte_alim_tx":
                    ret = spring_count_byte_alim_tx;
                    break;
                case "spring_global_status":
                    ret = spring_global_status;
                    break;
                case "spring_fast_counter":
                    ret = spring_fast_counter;
                    break;
                case "spring_k_software_data":
                    ret = spring_k_software_data;
                    break;
                case "spring_pacchetto_speciale_sia_ip":
                    ret = spring_pacchetto_speciale_sia_ip;
                    break;
                case "spring_n_loc_messages":
                    ret = spring_n_loc_messages;
                    break;
                case "spring_loop_functs":
                    ret = spring_loop_functs;
                    break;
                case "spring_mutex_codatel":
                    ret = spring_mutex_codatel;
                    break;
                case "spring_IP_Debug":
                    ret = spring_IP_Debug;
                    break;
                case "spring_pattern_attuale":
                    ret = spring_pattern_attuale;
                    break;
                case "spring_ExtRateIn":
                    ret = spring_ExtRateIn;
                    break;
                case "spring_eep_guasti_non_pronto":
                    ret = spring_eep_guasti_non_pronto;// eep_guasti_non_pronto(void) - non gestire eeprom
                    break;
                case "spring_eventi_guasto":
                    ret = spring_eventi_guasto;
                    break;
                case "spring_USB_DeviceDescriptor":
                    ret = spring_USB_DeviceDescriptor;
                    break;
                case "spring_iep_correzione_flash":
                    // Pairs with spring_correzione_flash further down. Both notes name the same
                    // source function, yet the two labels read different members.
                    ret = spring_iep_correzione_flash; // iep_correzione_flash(void) - non gestire eeprom
                    break;
                case "spring___Ciob":
                    ret = spring___Ciob;
                    break;
                case "spring_eventi_stoppabili":
                    ret = spring_eventi_stoppabili;
                    break;
                case "spring_OS_TxActive":
                    ret = spring_OS_TxActive;
                    break;
                case "spring_ddns_buffer":
                    ret = spring_ddns_buffer;
                    break;
                case "spring_ms_time_measured":
                    ret = spring_ms_time_measured;
                    break;
                case "spring_OS_Global":
                    ret = spring_OS_Global;
                    break;
                // spring_SIA_DCS_AES and spring_SIA_DCS are distinct labels, as are
                // spring_SIA_SUPERV_AES and spring_SIA_SUPERV. The AES suffix selects a different
                // member; it is not a flag applied to the same one.
                case "spring_SIA_DCS_AES":
                    ret = spring_SIA_DCS_AES;
                    break;
                case "spring_seno_lo":
                    ret = spring_seno_lo;
                    break;
                case "spring_k_vect_desc_default":
                    ret = spring_k_vect_desc_default;
                    break;
                case "spring_OS_InInt":
                    ret = spring_OS_InInt;
                    break;
                case "spring_vis_temperatura":
                    ret = spring_vis_temperatura;
                    break;
                case "spring_tastiere_attempt":
                    ret = spring_tastiere_attempt;
                    break;
                case "spring_prev_value":
                    ret = spring_prev_value;
                    break;
                case "spring_v_tel_beep":
                    ret = spring_v_tel_beep;
                    break;
                case "spring_tast_index_1":
                    ret = spring_tast_index_1;
                    break;
                case "spring_mask_stop_all_aree":
                    ret = spring_mask_stop_all_aree;
                    break;
                case "spring_exf_pattern_sirena":
                    ret = spring_exf_pattern_sirena;
                    break;
                case "spring_tast_index_0":
                    ret = spring_tast_index_0;
                    break;
                case "spring_boot_pSpifi":
                    ret = spring_boot_pSpifi;
                    break;
                case "spring_time_cnt":
                    ret = spring_time_cnt;
                    break;
                case "spring_last_locazione":
                    ret = spring_last_locazione;
                    break;
                case "spring_aut_tel":
                    // This plain-named case carries the same eeprom note as spring_eep_aut_tel,
                    // but it is a separate label reading a separate member.
                    ret = spring_aut_tel; // eep_aut_tel(void) - non gestire eeprom
                    break;
                case "spring_OS_Running":
                    ret = spring_OS_Running;
                    break;
                case "spring_eep_sirene_wls_presenti":
                    ret = spring_eep_sirene_wls_presenti; // eep_sirene_wls_presenti(void) - non gestire eeprom
                    break;
                case "spring_cloud_lan_command_task_stack":
                    ret = spring_cloud_lan_command_task_stack;
                    break;
                case "spring_mask_aree_all":
                    ret = spring_mask_aree_all;
                    break;
                // One of three attempt-count names, along with spring_n_attempts and
                // eep_sl_n_attempts, each resolving on its own.
                case "spring_exf_n_attempts":
                    ret = spring_exf_n_attempts;
                    break;
                // The boot form of famCount, independent of spring_famCount earlier.
                case "spring_boot_famCount":
                    ret = spring_boot_famCount;
                    break;
                case "spring_SIA_SUPERV_AES":
                    ret = spring_SIA_SUPERV_AES;
                    break;
                case "spring_queue_count":
                    ret = spring_queue_count;
                    break;
                case "spring_service_chk":
                    ret = spring_service_chk;
                    break;
                case "spring_aree_not_ready_stay_led":
                    ret = spring_aree_not_ready_stay_led;
                    break;
                case "spring_exf_prg_tastiere":
                    ret = spring_exf_prg_tastiere;
                    break;
                case "spring_eventi_manomiss_50131_1_tab_7":
                    ret = spring_eventi_manomiss_50131_1_tab_7;
                    break;
                case "spring_nv_cloud_queue":
                    ret = spring_nv_cloud_queue;
                    break;
                case "spring_siaip_task_stack":
                    ret = spring_siaip_task_stack;
                    break;
                case "spring_old_ms_edge":
                    ret = spring_old_ms_edge;
                    break;
                case "spring_eep_id_cloud":
                    ret = spring_eep_id_cloud; // eep_id_cloud(void) - non gestire eeprom
                    break;
                case "spring_tcb_bus_task":
                    ret = spring_tcb_bus_task;
                    break;
                case "spring_listen_last":
                    ret = spring_listen_last;
                    break;
                case "spring_k_analisi_guasti":
                    ret = spring_k_analisi_guasti;
                    break;
                case "spring_OS_IdleCnt":
                    ret = spring_OS_IdleCnt;
                    break;
                case "spring_num_isolatori_in_cascata":
                    ret = spring_num_isolatori_in_cascata;
                    break;
                case "spring_aree_tastiere":
                    ret = spring_aree_tastiere;
                    break;
                case "spring_char_to_send":
                    ret = spring_char_to_send;
                    break;
                case "spring_OS_DummyRSema":
                    ret = spring_OS_DummyRSema;
                    break;
                case "spring_mask_aree_all_mem":
                    ret = spring_mask_aree_all_mem;
                    break;
                case "spring_baud_rate_index":
                    ret = spring_baud_rate_index;
                    break;
                case "spring_n_squilli":
                    ret = spring_n_squilli;
                    break;
                case "spring_head_tel_point":
                    // The plain form of head_tel_point, separate from spring_eep_head_tel_point
                    // earlier.
                    ret = spring_head_tel_point; // eep_head_tel_point(void) - non gestire eeprom
                    break;
                case "spring_mem_guasti_zone":
                    ret = spring_mem_guasti_zone;
                    break;
                case "spring_sia_cnt_buffer_ip":
                    ret = spring_sia_cnt_buffer_ip;
                    break;
                case "spring_tast_chiamante":
                    ret = spring_tast_chiamante;
                    break;
                case "spring_exf_term_adj":
                    ret = spring_exf_term_adj;
                    break;
                case "spring_count_pstn_tone_check_up":
                    ret = spring_count_pstn_tone_check_up;
                    break;
                case "spring_eep_last_modins_proxi":
                    ret = spring_eep_last_modins_proxi; // eep_last_modins_proxi(void) - non gestire eeprom
                    break;
                case "spring_tast_rt":
                    ret = spring_tast_rt;
                    break;
                case "spring_OS_TickStepTime":
                    ret = spring_OS_TickStepTime;
                    break;
                // The plain options name. It does not include spring_options_all,
                // spring_eep_options or spring_exf_options_all.
                case "spring_options":
                    ret = spring_options;
                    break;
                case "spring_k_macro_alien":
                    ret = spring_k_macro_alien;
                    break;
                case "spring_mem_sin_2":
                    ret = spring_mem_sin_2;
                    break;
                case "spring_timer_served":
                    ret = spring_timer_served;
                    break;
                case "spring_eep_manual_path":
                    ret = spring_eep_manual_path; // eep_manual_path(void) - non gestire eeprom
                    break;
                case "spring_mem_sin_1":
                    ret = spring_mem_sin_1;
                    break;
                case "spring_aree_in_reset":
                    ret = spring_aree_in_reset;
                    break;
                case "spring_tast_attiva":
                    ret = spring_tast_attiva;
                    break;
                case "spring_OS_pMailbox":
                    ret = spring_OS_pMailbox;
                    break;
                case "spring_k_sia_ccc_strings":
                    ret = spring_k_sia_ccc_strings;
                    break;
                case "spring_ack_par_point":
                    ret = spring_ack_par_point;
                    break;
                case "spring_num_char":
                    ret = spring_num_char;
                    break;
                // Pairs with spring_eep_zone_incluse further down, which reads a different member.
                case "spring_zone_incluse":
                    ret = spring_zone_incluse;
                    break;
                case "spring_exf_sensib_squillo":
                    ret = spring_exf_sensib_squillo;
                    break;
                case "spring_exf_add_opt_out":
                    ret = spring_exf_add_opt_out;
                    break;
                case "spring_queue_count_ev_head":
                    ret = spring_queue_count_ev_head;
                    break;
                case "spring_exf_contatori":
                    ret = spring_exf_contatori;
                    break;
                case "spring_OS_pQHead":
                    ret = spring_OS_pQHead;
                    break;
                case "spring_req_reset_aree_glob_all":
                    ret = spring_req_reset_aree_glob_all;
                    break;
                case "spring_k_sia_evt":
                    ret = spring_k_sia_evt;
                    break;
                case "spring_iic_write_monitor":
                    ret = spring_iic_write_monitor;
                    break;
                case "spring_v_prg_generic_term":
                    ret = spring_v_prg_generic_term;
                    break;
                case "spring_eventi_servizio":
                    ret = spring_eventi_servizio;
                    break;
                case "spring_v_win":
                    ret = spring_v_win;
                    break;
                case "spring_k_nexus_string":
                    ret = spring_k_nexus_string;
                    break;
                case "spring_timer_corr":
                    ret = spring_timer_corr;
                    break;
                case "spring_read_sbyte":
                    ret = spring_read_sbyte;
                    break;
                case "spring_k_prg_sirena_wls":
                    ret = spring_k_prg_sirena_wls;
                    break;
                case "spring_tcb_cloud_event_task":
                    ret = spring_tcb_cloud_event_task;
                    break;
                case "spring_wiz_tx":
                    ret = spring_wiz_tx;
                    break;
                case "spring_codifica_out":
                    ret = spring_codifica_out;
                    break;
                case "spring_k_default_sia_ev_single":
                    ret = spring_k_default_sia_ev_single;
                    break;
                case "spring_OS_pRSema":
                    ret = spring_OS_pRSema;
                    break;
                // The boot form of famHead, independent of spring_famHead earlier.
                case "spring_boot_famHead":
                    ret = spring_boot_famHead;
                    break;
                case "spring_durata_toni":
                    ret = spring_durata_toni;
                    break;
                case "spring_eep_wls_sirens":
                    ret = spring_eep_wls_sirens; // eep_wls_sirens(void) - non gestire eeprom
                    break;
                case "spring_term_onboard":
                    ret = spring_term_onboard;
                    break;
                // The head counterpart of spring_count_log_tail. Together with the two eep_ forms,
                // these are four separate lookups.
                case "spring_count_log_head":
                    ret = spring_count_log_head;
                    break;
                case "spring_exf_voice_vol":
                    ret = spring_exf_voice_vol;
                    break;
                case "spring_f_tipo_term":
                    ret = spring_f_tipo_term;
                    break;
                case "spring_first_boot_disp":
                    ret = spring_first_boot_disp;
                    break;
                case "spring_OS_TicksPerMS":
                    ret = spring_OS_TicksPerMS;
                    break;
                case "spring_tast_msg":
                    ret = spring_tast_msg;
                    break;
                case "spring_aree_pc":
                    ret = spring_aree_pc;
                    break;
                case "spring_bus_task_stack":
                    ret = spring_bus_task_stack;
                    break;
                case "spring_vect_toni":
                    ret = spring_vect_toni;
                    break;
                // The exf form of the bus baud rate. "spring_exf_ibus_baudrate" is not a label and
                // returns 0.
                case "spring_exf_bus_baudrate":
                    ret = spring_exf_bus_baudrate;
                    break;
                case "spring_voice_index":
                    ret = spring_voice_index;
                    break;
                case "spring_exp_dac":
                    ret = spring_exp_dac; // exp_dac() - non gestire eeporm
                    break;
                case "spring_req_stop_all_aree":
                    ret = spring_req_stop_all_aree;
                    break;
                case "spring_proxi_attempt":
                    ret = spring_proxi_attempt;
                    break;
                case "spring_exf_net_services":
                    ret = spring_exf_net_services;
                    break;
                case "spring_eep_isteresi_temp":
                    ret = spring_eep_isteresi_temp; // eep_isteresi_temp(void) - non gestire eeprom
                    break;
                case "spring_pausa_toni":
                    ret = spring_pausa_toni;
                    break;
                case "spring_read_byte":
                    ret = spring_read_byte;
                    break;
                case "spring_IP_ARP_Static":
                    ret = spring_IP_ARP_Static;
                    break;
                case "spring_cloud_nexus_command_task_stack":
                    ret = spring_cloud_nexus_command_task_stack;
                    break;
                case "spring_guasti_sirene":
                    ret = spring_guasti_sirene;
                    break;
                case "spring_chksum_rem":
                    ret = spring_chksum_rem;
                    break;
                case "spring_mask_aree_sab":
                    ret = spring_mask_aree_sab;
                    break;
                case "spring_vect_titles":
                    ret = spring_vect_titles;
                    break;
                case "spring_mems_status":
                    ret = spring_mems_status;
                    break;
                case "spring_iep_css_code":
                    ret = spring_iep_css_code;
                    break;
                case "spring_req_reset_aree_glob_sab":
                    ret = spring_req_reset_aree_glob_sab;
                    break;
                case "spring_expander_attempt":
                    ret = spring_expander_attempt;
                    break;
                case "spring_correzione_flash":
                    // The plain form of correzione_flash, separate from
                    // spring_iep_correzione_flash earlier, though both notes cite the same source.
                    ret = spring_correzione_flash; // iep_correzione_flash(void) - non gestire eeprom
                    break;
                case "spring_time_serv_bit":
                    ret = spring_time_serv_bit;
                    break;
                case "spring_eep_dummy_runtime":
                    // Runtime variant of spring_eep_dummy, with its own label and member.
                    ret = spring_eep_dummy_runtime; // eep_dummy_runtime() - non gestire eeprom
                    break;
                case "spring_comando_esteso":
                    ret = spring_comando_esteso;
                    break;
                case "spring_tcb_netdiscover_task":
                    ret = spring_tcb_netdiscover_task;
                    break;
                case "spring_lunghezza_sia_ip":
                    ret = spring_lunghezza_sia_ip;
                    break;
                case "spring_delay_broadcast":
                    ret = spring_delay_broadcast;
                    break;
                case "spring_k_evt_single":
                    ret = spring_k_evt_single;
                    break;
                case "spring_const_pulse_tones":
                    ret = spring_const_pulse_tones;
                    break;
                case "spring_prg_param":
                    ret = spring_prg_param;
                    break;
                case "spring_k_set_leds_not_ready":
                    ret = spring_k_set_leds_not_ready;
                    break;
                case "spring_min_timers":
                    ret = spring_min_timers;
                    break;
                case "spring_iep_paese":
                    ret = spring_iep_paese;
                    break;
                case "spring_OscRateIn":
                    ret = spring_OscRateIn;
                    break;
                case "spring_ram_zones":
                    ret = spring_ram_zones;
                    break;
                case "spring_cnt_menu_vocale":
                    ret = spring_cnt_menu_vocale;
                    break;
                case "spring_tone_count":
                    ret = spring_tone_count;
                    break;
                case "spring_contatori":
                    ret = spring_contatori;
                    break;
                case "spring_exf_n_messages":
                    ret = spring_exf_n_messages;
                    break;
                case "spring_v_fast_aux1_current":
                    // The existing note pairs aux1 with fast_response_2, just as aux2 is paired
                    // with fast_response_1 and aux3 with fast_response_3; each current name still
                    // reads only its own member here.
                    ret = spring_v_fast_aux1_current; // misura_aux1() - non gestire timer fast_response_2
                    break;
                case "spring_val_analog":
                    ret = spring_val_analog;
                    break;
                case "spring_aree_in_stop_all":
                    ret = spring_aree_in_stop_all;
                    break;
                case "spring_controllo_cnt":
                    ret = spring_controllo_cnt;
                    break;
                case "spring_aree_codici":
                    ret = spring_aree_codici;
                    break;
                case "spring_eep_messaggio_in_prog":
                    ret = spring_eep_messaggio_in_prog;
                    break;
                case "spring_k_ita_descriptions":
                    ret = spring_k_ita_descriptions;
                    break;
                case "spring_val_analog_1":
                    ret = spring_val_analog_1;
                    break;
                case "spring_time_buzzer":
                    ret = spring_time_buzzer;
                    break;
                case "spring_tastiere_vocali":
                    ret = spring_tastiere_vocali;
                    break;
                case "spring_low_batt_wls":
                    ret = spring_low_batt_wls;
                    break;
                case "spring_integra_dem_300":
                    ret = spring_integra_dem_300;
                    break;
                case "spring_reset_memorie_aree":
                    ret = spring_reset_memorie_aree;
                    break;
                case "spring_exf_n_lingue":
                    ret = spring_exf_n_lingue;
                    break;
                case "spring_eep_out_add":
                    // Pairs with spring_out_add further down; the two names read different
                    // members.
                    ret = spring_eep_out_add; // eep_out_add(void) - non gestire eeprom
                    break;
                case "spring_eep_count_log_tail":
                    // The eep form of the log tail counter, separate from spring_count_log_tail.
                    ret = spring_eep_count_log_tail; // eep_count_log_tail(void) - non gestire eeprom
                    break;
                case "spring_video_mbox":
                    ret = spring_video_mbox;
                    break;
                case "spring_count_rewrite":
                    ret = spring_count_rewrite;
                    break;
                case "spring_attempt_scomparsi":
                    ret = spring_attempt_scomparsi;
                    break;
                case "spring_proxi_wait_2":
                    ret = spring_proxi_wait_2;
                    break;
                case "spring_exf_prg_aree":
                    ret = spring_exf_prg_aree;
                    break;
                case "spring_exf_bs200_boss":
                    ret = spring_exf_bs200_boss;
                    break;
                case "spring_out_tobe_on":
                    ret = spring_out_tobe_on;
                    break;
                case "spring_vect_prg_comm_length":
                    ret = spring_vect_prg_comm_length;
                    break;
                case "spring_com_pointer":
                    ret = spring_com_pointer;
                    break;
                case "spring_eep_output_on":
                    ret = spring_eep_output_on; // eep_output_on(void) - non gestire eeprom
                    break;
                case "spring_spm":
                    ret = spring_spm;
                    break;
                case "spring_disp_attempt":
                    ret = spring_disp_attempt;
                    break;
                case "spring_proxi_wait_1":
                    ret = spring_proxi_wait_1;
                    break;
                case "spring_v_act_canale":
                    ret = spring_v_act_canale;
                    break;
                case "spring_aree_ins_stay":
                    ret = spring_aree_ins_stay;
                    break;
                case "spring_OS_TS_ExecStart":
                    ret = spring_OS_TS_ExecStart;
                    break;
                case "spring_bus_lock":
                    ret = spring_bus_lock;
                    break;
                case "spring_main_task_stack":
                    ret = spring_main_task_stack;
                    break;
                case "spring_net_tx_vect":
                    ret = spring_net_tx_vect;
                    break;
                case "spring_eep_last_result":
                    ret = spring_eep_last_result; // eep_last_result(void) - non gestire eeprom
                    break;
                case "spring_boot_lmem":
                    ret = spring_boot_lmem;
                    break;
                case "spring_view_panic":
                    ret = spring_view_panic;
                    break;
                case "spring_var_prg_1":
                    ret = spring_var_prg_1;
                    break;
                case "spring_eep_user_timer_enable":
                    ret = spring_eep_user_timer_enable; // eep_user_timer_enable(void) - non gestire eeprom
                    break;
                case "spring_count_squawk":
                    ret = spring_count_squawk;
                    break;
                case "spring_dtmf_res_vect":
                    ret = spring_dtmf_res_vect;
                    break;
                case "spring_eep_barcode_verify":
                    ret = spring_eep_barcode_verify; // eep_barcode_verify(void) - non gestire eeprom
                    break;
                case "spring_v_check_prog_evt_aree":
                    ret = spring_v_check_prog_evt_aree;
                    break;
                case "spring_proxi_su_tastiera":
                    ret = spring_proxi_su_tastiera;
                    break;
                case "spring_v_reset":
                    ret = spring_v_reset;
                    break;
                case "spring_fact_filter":
                    ret = spring_fact_filter;
                    break;
                case "spring_eep_stato_ins_aree":
                    ret = spring_eep_stato_ins_aree; // eep_stato_ins_aree() - non gestire eeprom
                    break;
                case "spring_exf_n_squilli":
                    ret = spring_exf_n_squilli;
                    break;
                case "spring_eep_zone_incluse":
                    // The eep form of zone_incluse, separate from spring_zone_incluse earlier.
                    ret = spring_eep_zone_incluse; // eep_zone_incluse(void) - non gestire eeprom
                    break;
                case "spring_OS_CPU_Load":
                    ret = spring_OS_CPU_Load;
                    break;
                case "spring_k_vect_confirm":
                    ret = spring_k_vect_confirm;
                    break;
                case "spring_cloud_event_buffer":
                    ret = spring_cloud_event_buffer;
                    break;
                case "spring_eep_count_log_head":
                    ret = spring_eep_count_log_head; // eep_count_log_head(void) - non gestire eeprom
                    break;
                case "spring_exf_sia_ip_url":
                    ret = spring_exf_sia_ip_url;
                    break;
                case "spring_eep_par_in_prg":
                    ret = spring_eep_par_in_prg; // eep_par_in_prg(void) - non gestire eeprom
                    break;
                case "spring_eep_chiavi_abilitate":
                    ret = spring_eep_chiavi_abilitate; // eep_chiavi_abilitate(void) - non gestire eeprom
                    break;
                case "spring_cnt_serv_bit":
                    ret = spring_cnt_serv_bit;
                    break;
                case "spring_out_add":
                    // The plain form of out_add, separate from spring_eep_out_add earlier, though
                    // both carry eeprom notes.
                    ret = spring_out_add; // out_add(void) - non gestire eeprom
                    break;
                case "spring_fast_z_counter":
                    ret = spring_fast_z_counter;
                    break;
                case "spring_k_logger_struct":
                    ret = spring_k_logger_struct;
                    break;
                case "spring_uscite_monostabili":
                    ret = spring_uscite_monostabili;
                    break;
                case "spring_const_dec_select":
                    ret = spring_const_dec_select;
                    break;
                case "spring_eep_proxi_badkey_counter":
                    ret = spring_eep_proxi_badkey_counter; // eep_proxi_badkey_counter(void) - non gestire eeprom
                    break;
                case "spring_g_pfnVectors":
                    ret = spring_g_pfnVectors;
                    break;
                case "spring_mask_aree_autoins":
                    ret = spring_mask_aree_autoins;
                    break;
                case "spring_OS_COM_abOutBuffer":
                    ret = spring_OS_COM_abOutBuffer;
                    break;
                case "spring_v_guadagno_telefonico":
                    ret = spring_v_guadagno_telefonico;
                    break;
                case "spring_tone_measure":
                    ret = spring_tone_measure;
                    break;
                case "spring_proxi_attivo":
                    ret = spring_proxi_attivo;
                    break;
                case "spring_vect_max_value":
                    ret = spring_vect_max_value;
                    break;
                case "spring___end_of_heap":
                    ret = spring___end_of_heap;
                    break;
                case "spring_OS_COM_pac":
                    ret = spring_OS_COM_pac;
                    break;
                case "spring_mask_aree_zone_escluse":
                    ret = spring_mask_aree_zone_escluse;
                    break;
                case "spring_mutex_registra":
                    ret = spring_mutex_registra;
                    break;
                case "spring_tcb_cloud_nexus_command_task":
                    ret = spring_tcb_cloud_nexus_command_task;
                    break;
                case "spring_OS_DummyWaitList":
                    ret = spring_OS_DummyWaitList;
                    break;
                case "spring_recover_disp":
                    ret = spring_recover_disp;
                    break;
                case "spring_exit_time_su_aree":
                    ret = spring_exit_time_su_aree;
                    break;
                case "spring_socket3_dport":
                    ret = spring_socket3_dport;
                    break;
                case "spring_voice_play_buffer":
                    ret = spring_voice_play_buffer;
                    break;
                case "spring_exf_ritardo_batt_bassa":
                    ret = spring_exf_ritardo_batt_bassa;
                    break;
                case "spring_boot_port_setting":
                    ret = spring_boot_port_setting;
                    break;
                case "spring_IP_TCP_Api":
                    ret = spring_IP_TCP_Api;
                    break;
                case "spring_eep_queue_ev":
                    ret = spring_eep_queue_ev; // eep_queue_ev(void) - non gestire eeprom
                    break;
                case "spring_eep_tast_badcode_counter":
                    ret = spring_eep_tast_badcode_counter; // eep_tast_badcode_counter(void) - non gestire eeprom
                    break;
                case "spring_evt_allsab_rt":
                    ret = spring_evt_allsab_rt;
                    break;
                case "spring_OS_STAT_SampleDelta":
                    ret = spring_OS_STAT_SampleDelta;
                    break;
                case "spring_rt_ibus":
                    ret = spring_rt_ibus;
                    break;
                case "spring_cnt_z_p":
                    ret = spring_cnt_z_p;
                    break;
                case "spring_k_test_zone_int":
                    ret = spring_k_test_zone_int;
                    break;
                case "spring_tast_remota":
                    ret = spring_tast_remota;
                    break;
                case "spring_cnt_z_n":
                    ret = spring_cnt_z_n;
                    break;
                case "spring_time_tone_low":
                    ret = spring_time_tone_low;
                    break;
                case "spring_count_maggioranza":
                    ret = spring_count_maggioranza;
                    break;
                case "spring_mutex_ibus":
                    ret = spring_mutex_ibus;
                    break;
                case "spring_n_wizard_wireless_zones":
                    ret = spring_n_wizard_wireless_zones;
                    break;
                case "spring_tmp_dac_test":
                    ret = spring_tmp_dac_test;
                    break;
                case "spring__pfGetNextChar":
                    ret = spring__pfGetNextChar;
                    break;
                case "spring_voice_last":
                    ret = spring_voice_last;
                    break;
                case "spring_exf_wls_devices":
                    ret = spring_exf_wls_devices;
                    break;
                case "spring_ibus_baudrate":
                    ret = spring_ibus_baudrate;
                    break;
                case "spring_exf_ritardo_mancanza_linea":
                    ret = spring_exf_ritardo_mancanza_linea;
                    break;
                case "spring_v_cnt_polling_time":
                    ret = spring_v_cnt_polling_time;
                    break;
                case "spring_sl_bus_status":
                    ret = spring_sl_bus_status;
                    break;
                case "spring_out_rt_prec":
                    ret = spring_out_rt_prec;
                    break;
                case "spring_g_vCOM":
                    ret = spring_g_vCOM;
                    break;
                case "spring_k_vect_numbers":
                    ret = spring_k_vect_numbers;
                    break;
                case "spring_k_out_dimmer":
                    // Unlike spring_eep_out_dimmer, which returns the fixed literal 19828, this
                    // k-prefixed name reads a member, so changes to that member show up here.
                    ret = spring_k_out_dimmer;
                    break;
                case "spring_tast_chiamata":
                    ret = spring_tast_chiamata;
                    break;
                case "spring_k_row_void":
                    ret = spring_k_row_void;
                    break;
                case "spring_eep_stato_aree_ronda":
                    ret = spring_eep_stato_aree_ronda; // eep_stato_aree_ronda(void) - non gestire eeprom
                    break;
                case "spring_out_rt_dac":
                    ret = spring_out_rt_dac;
                    break;
                case "spring_OS_pTLS":
                    ret = spring_OS_pTLS;
                    break;
                case "spring_v_lettore_trovato":
                    ret = spring_v_lettore_trovato;
                    break;
                case "spring_size_dataflash":
                    ret = spring_size_dataflash;
                    break;
                case "spring_send_disp":
                    ret = spring_send_disp;
                    break;
                case "spring_code_1":
                    ret = spring_code_1;
                    break;
                case "spring_old_eep_funct":
                    ret = spring_old_eep_funct; // eep_old_eep_funct(void) - non gestire eeprom
                    break;
                case "spring_exf_ricevitore_terminali":
                    ret = spring_exf_ricevitore_terminali;
                    break;
                case "spring_k_test_hs_an_current":
                    ret = spring_k_test_hs_an_current;
                    break;
                case "spring__aDriverPool":
                    ret = spring__aDriverPool;
                    break;
                case "spring_act_icons":
                    ret = spring_act_icons;
                    break;
                case "spring_IP_OS_EventRx":
                    ret = spring_IP_OS_EventRx;
                    break;
                case "spring_timer_bit":
                    ret = spring_timer_bit;
                    break;
                case "spring_v_sn_chiave_acquisita":
                    ret = spring_v_sn_chiave_acquisita;
                    break;
                case "spring_numeri_tel_validi":
                    ret = spring_numeri_tel_validi;
                    break;
                case "spring_evento_camera_sporca":
                    ret = spring_evento_camera_sporca;
                    break;
                case "spring_exf_prg_macro":
                    ret = spring_exf_prg_macro;
                    break;
                case "spring_k_sia_ip_data":
                    ret = spring_k_sia_ip_data;
                    break;
                case "spring_IP_Stat":
                    ret = spring_IP_Stat;
                    break;
                case "spring_k_zone_default_1":
                    // spring_k_zone_default_1 and spring_k_zone_default_2 further down are
                    // separate labels. There is no "spring_k_zone_default" without a digit.
                    ret = spring_k_zone_default_1;
                    break;
                case "spring_zones":
                    ret = spring_zones;
                    break;
                case "spring_OS_InitialSuspendCnt":
                    ret = spring_OS_InitialSuspendCnt;
                    break;
                case "spring_punt_vect_toni":
                    ret = spring_punt_vect_toni;
                    break;
                case "spring_k_default_patterns":
                    ret = spring_k_default_patterns;
                    break;
                case "spring_mem_aree_all":
                    ret = spring_mem_aree_all;
                    break;
                case "spring_k_zone_default_2":
                    ret = spring_k_zone_default_2;
                    break;
                case "spring_IBUSPointerBytesRx":
                    ret = spring_IBUSPointerBytesRx;
                    break;
                case "spring_count_evt_periodico":
                    ret = spring_count_evt_periodico;
                    break;
                case "spring_boot_OscRateIn":
                    ret = spring_boot_OscRateIn;
                    break;
                case "spring_contatori_utilizzati":
                    ret = spring_contatori_utilizzati;
                    break;
                case "spring_k_convert_sensitivity_2":
                    // spring_k_convert_sensitivity exists as three labels: plain, _1 and _2. Each
                    // reads its own member.
                    ret = spring_k_convert_sensitivity_2;
                    break;
                case "spring_eep_queue_param":
                    ret = spring_eep_queue_param; // eep_queue_param(void) - non gestire eeprom
                    break;
                case "spring_wait_first_run":
                    ret = spring_wait_first_run;
                    break;
                case "spring_video_mbox_buffer":
                    ret = spring_video_mbox_buffer;
                    break;
                case "spring_k_max_ev_values":
                    ret = spring_k_max_ev_values;
                    break;
                case "spring_k_convert_sensitivity_1":
                    ret = spring_k_convert_sensitivity_1;
                    break;
                case "spring_vect_desc_default":
                    ret = spring_vect_desc_default;
                    break;
                case "spring_tmp_net_address":
                    ret = spring_tmp_net_address;
                    break;
                case "spring_aree_not_ready_away_ev":
                    ret = spring_aree_not_ready_away_ev;
                    break;
                case "spring_guasti_gsm":
                    ret = spring_guasti_gsm;
                    break;
                case "spring_eep_event_counters":
                    ret = spring_eep_event_counters; // eep_event_counters(void) - non gestire eeprom
                    break;
                case "spring_iep_serial_number":
                    ret = spring_iep_serial_number;
                    break;
                case "spring_eep_chiavi_programmate":
                    ret = spring_eep_chiavi_programmate; // eep_chiavi_programmate(void) - non gestire eeprom
                    break;
                case "spring_tone_max":
                    ret = spring_tone_max;
                    break;
                case "spring_k_cloud_urls":
                    ret = spring_k_cloud_urls;
                    break;
                case "spring_n_wizard_output":
                    ret = spring_n_wizard_output;
                    break;
                case "spring_test_mems":
                    ret = spring_test_mems;
                    break;
                case "spring_v_adjustments":
                    ret = spring_v_adjustments; // eep_adjustments(void) - non gestire eeporm
                    break;
                case "spring_k_string_fumo":
                    // Last label of the spring families; the d_ family follows. Names in different
                    // families never resolve to each other's members.
                    ret = spring_k_string_fumo;
                    break;
                case "d_ADPCMEncoder":
                    // The d_ family starts here and runs up to d_start. Its labels follow their
                    // own spellings: for example d_sys_0 carries an underscore before the digit,
                    // while the e family uses e_sys0 without one.
                    ret = d_ADPCMEncoder;
                    break;
                case "d_ClearRam":
                    ret = d_ClearRam;
                    break;
                case "d_Exec_S_Command":
                    ret = d_Exec_S_Command;
                    break;
                case "d_FiltroTasti":
                    ret = d_FiltroTasti;
                    break;
                case "d_Font7x5":
                    ret = d_Font7x5;
                    break;
                case "d_FrameDisplay":
                    ret = d_FrameDisplay;
                    break;
                case "d_IBUS_refresh_timer":
                    ret = d_IBUS_refresh_timer;
                    break;
                case "d_IBUS_reset":
                    ret = d_IBUS_reset;
                    break;
                case "d_IbusTimeoutByte":
                    ret = d_IbusTimeoutByte;
                    break;
                case "d_Ibus_S":
                    ret = d_Ibus_S;
                    break;
                case "d_IndexTable":
                    // The d form of IndexTable, independent of spring_IndexTable.
                    ret = d_IndexTable;
                    break;
                case "d_Manage_S_Signal":
                    ret = d_Manage_S_Signal;
                    break;
                case "d_MeasureFrequency":
                    ret = d_MeasureFrequency;
                    break;
                case "d_NetChecksum":
                    ret = d_NetChecksum;
                    break;
                case "d_NetPointer":
                    ret = d_NetPointer;
                    break;
                case "d_NetRX":
                    ret = d_NetRX;
                    break;
                case "d_NetRXForWrite":
                    ret = d_NetRXForWrite;
                    break;
                case "d_NetRXVect":
                    ret = d_NetRXVect;
                    break;
                case "d_NetRXWaitForEnd":
                    ret = d_NetRXWaitForEnd;
                    break;
                case "d_NetRxQuiet":
                    ret = d_NetRxQuiet;
                    break;
                case "d_NetTX":
                    ret = d_NetTX;
                    break;
                case "d_NetTXVect":
                    ret = d_NetTXVect;
                    break;
                case "d_NetTxSend":
                    ret = d_NetTxSend;
                    break;
                case "d_NetTxSendLast":
                    ret = d_NetTxSendLast;
                    break;
                case "d_ProxiInit":
                    ret = d_ProxiInit;
                    break;
                case "d_RxTxBuff":
                    ret = d_RxTxBuff;
                    break;
                case "d_S_reset":
                    ret = d_S_reset;
                    break;
                case "d_SerialChar":
                    ret = d_SerialChar;
                    break;
                case "d_StepSizeTable":
                    // The d form of StepSizeTable, independent of spring_StepSizeTable.
                    ret = d_StepSizeTable;
                    break;
                case "d_TamperLines":
                    ret = d_TamperLines;
                    break;
                case "d_TranspCounter":
                    ret = d_TranspCounter;
                    break;
                case "d__i4div":
                    // The d family has four division and multiply helper labels (d__i4div,
                    // d__i4divU, d__i4modU, d__i4mulU). The e family has only e__i4div and
                    // e__i4mulU, so "e__i4divU" returns 0.
                    ret = d__i4div;
                    break;
                case "d__i4divU":
                    ret = d__i4divU;
                    break;
                case "d__i4modU":
                    ret = d__i4modU;
                    break;
                case "d__i4mulU":
                    ret = d__i4mulU;
                    break;
                case "d_actual_freq":
                    ret = d_actual_freq;
                    break;
                case "d_address_keyp_proxi":
                    ret = d_address_keyp_proxi;
                    break;
                case "d_address_out_of_range":
                    ret = d_address_out_of_range;
                    break;
                case "d_adpcm_play":
                    ret = d_adpcm_play;
                    break;
                case "d_adpcm_rec":
                    ret = d_adpcm_rec;
                    break;
                case "d_adv_buffer":
                    ret = d_adv_buffer;
                    break;
                case "d_altri_tasti_edit_box":
                    ret = d_altri_tasti_edit_box;
                    break;
                case "d_altri_tasti_get_pin":
                    ret = d_altri_tasti_get_pin;
                    break;
                case "d_analisi_tasti_tampers":
                    ret = d_analisi_tasti_tampers;
                    break;
                case "d_apertura_pannello":
                    ret = d_apertura_pannello;
                    break;
                case "d_apertura_pannello_2":
                    ret = d_apertura_pannello_2;
                    break;
                case "d_arrow_down":
                    // Returns the fixed literal 19828 and reads no member, while d_arrow_dx,
                    // d_arrow_sx, d_arrow_up and d_arrow_up_down all read members.
                    // spring_eep_out_dimmer returns the same literal, so changing one of these two
                    // cases does not change the other.
                    ret = 19828;
                    break;
                case "d_arrow_dx":
                    ret = d_arrow_dx;
                    break;
                case "d_arrow_sx":
                    ret = d_arrow_sx;
                    break;
                case "d_arrow_up":
                    ret = d_arrow_up;
                    break;
                case "d_arrow_up_down":
                    ret = d_arrow_up_down;
                    break;
                case "d_bit_count":
                    ret = d_bit_count;
                    break;
                case "d_bit_count_tot":
                    ret = d_bit_count_tot;
                    break;
                case "d_bit_detect":
                    ret = d_bit_detect;
                    break;
                case "d_bit_detect_4100":
                    ret = d_bit_detect_4100;
                    break;
                case "d_blink_char":
                    ret = d_blink_char;
                    break;
                case "d_blink_runtime":
                    ret = d_blink_runtime;
                    break;
                case "d_buzzer_com":
                    // d_buzzer_com and d_buzzer_com_geb are two labels that both read members,
                    // unlike several other _geb names in this family that return literals.
                    ret = d_buzzer_com;
                    break;
                case "d_buzzer_com_geb":
                    ret = d_buzzer_com_geb;
                    break;
                case "d_buzzer_counter":
                    ret = d_buzzer_counter;
                    break;
                case "d_buzzer_process":
                    ret = d_buzzer_process;
                    break;
                case "d_buzzer_run":
                    ret = d_buzzer_run;
                    break;
                case "d_byte_count":
                    ret = d_byte_count;
                    break;
                case "d_calc_temperature":
                    ret = d_calc_temperature;
                    break;
                case "d_calcolo_media_mic":
                    ret = d_calcolo_media_mic;
                    break;
                case "d_caldaia":
                    ret = d_caldaia;
                    break;
                case "d_carrier_1":
                    ret = d_carrier_1;
                    break;
                case "d_carrier_autoset":
                    ret = d_carrier_autoset;
                    break;
                case "d_carrier_duty":
                    ret = d_carrier_duty;
                    break;
                case "d_carrier_duty_found":
                    ret = d_carrier_duty_found;
                    break;
                case "d_carrier_max":
                    ret = d_carrier_max;
                    break;
                case "d_celsius":
                    ret = d_celsius;
                    break;
                case "d_check_not_sel":
                    ret = d_check_not_sel;
                    break;
                case "d_check_sel":
                    ret = d_check_sel;
                    break;
                case "d_chiave_falsa":
                    ret = d_chiave_falsa;
                    break;
                case "d_colonna":
                    ret = d_colonna;
                    break;
                case "d_comando":
                    // The plain d_comando reads a member, while d_comando_geb on the next case
                    // returns a literal. The two names can therefore give unrelated results.
                    ret = d_comando;
                    break;
                case "d_comando_geb":
                    // Returns the fixed literal 1028, not a member. e_comando and pw_comando
                    // return the same literal, so the three families agree only as long as all
                    // three cases are edited together.
                    ret = 1028;
                    break;
                case "d_contrasto":
                    ret = d_contrasto;
                    break;
                case "d_controllo_oggetti_grafici":
                    ret = d_controllo_oggetti_grafici;
                    break;
                case "d_convert_bytes":
                    ret = d_convert_bytes;
                    break;
                case "d_count_indicatori":
                    ret = d_count_indicatori;
                    break;
                case "d_count_rewrite":
                    ret = d_count_rewrite;
                    break;
                case "d_counter_1":
                    ret = d_counter_1;
                    break;
                case "d_ctr_blinking":
                    ret = d_ctr_blinking;
                    break;
                case "d_ctr_ibus_comm":
                    ret = d_ctr_ibus_comm;
                    break;
                case "d_ctr_keypad_address":
                    ret = d_ctr_keypad_address;
                    break;
                case "d_ctr_next_test":
                    ret = d_ctr_next_test;
                    break;
                case "d_ctr_scrolling":
                    ret = d_ctr_scrolling;
                    break;
                case "d_dato_ab":
                    // The plain d_dato_ab reads a member; its _geb form returns a literal.
                    ret = d_dato_ab;
                    break;
                case "d_dato_ab_geb":
                    // Returns the fixed literal 1024. e_dato_ab and pw_dato_ab return the same
                    // literal, and d_dato_ab just above reads a member instead.
                    ret = 1024;
                    break;
                case "d_diff":
                    ret = d_diff;
                    break;
                case "d_diffq":
                    ret = d_diffq;
                    break;
                case "d_display_bit_mask":
                    ret = d_display_bit_mask;
                    break;
                case "d_display_set_inserim":
                    ret = d_display_set_inserim;
                    break;
                case "d_display_settings":
                    ret = d_display_settings;
                    break;
                case "d_display_show_logger":
                    ret = d_display_show_logger;
                    break;
                case "d_disponibili":
                    ret = d_disponibili;
                    break;
                case "d_divieto_accesso":
                    ret = d_divieto_accesso;
                    break;
                case "d_estate":
                    ret = d_estate;
                    break;
                case "d_exec_geb_command":
                    ret = d_exec_geb_command;
                    break;
                case "d_exec_ka_command":
                    ret = d_exec_ka_command;
                    break;
                case "d_exit":
                    ret = d_exit;
                    break;
                case "d_fast_counter":
                    ret = d_fast_counter;
                    break;
                case "d_fast_response_1":
                    // The d family has only fast_response_1 and fast_response_2.
                    // "d_fast_response_0" and "d_fast_response_3" match nothing and return 0,
                    // while the e family has all four, 0 to 3.
                    ret = d_fast_response_1;
                    break;
                case "d_fast_response_2":
                    ret = d_fast_response_2;
                    break;
                case "d_fast_timers":
                    ret = d_fast_timers;
                    break;
                case "d_fast_z_counter":
                    ret = d_fast_z_counter;
                    break;
                case "d_filtra_zone":
                    ret = d_filtra_zone;
                    break;
                case "d_filtra_zone_1":
                    ret = d_filtra_zone_1;
                    break;
                case "d_filtra_zone_2":
                    ret = d_filtra_zone_2;
                    break;
                case "d_firmware_rel":
                    ret = d_firmware_rel;
                    break;
                case "d_flash_regen":
                    ret = d_flash_regen;
                    break;
                case "d_flush":
                    ret = d_flush;
                    break;
                case "d_formato_data_ora":
                    ret = d_formato_data_ora;
                    break;
                case "d_formato_iso":
                    ret = d_formato_iso;
                    break;
                case "d_formato_ita":
                    ret = d_formato_ita;
                    break;
                case "d_formato_usa":
                    ret = d_formato_usa;
                    break;
                case "d_frame_disp_addr":
                    ret = d_frame_disp_addr;
                    break;
                case "d_free_space":
                    ret = d_free_space;
                    break;
                case "d_freq_meas":
                    ret = d_freq_meas;
                    break;
                case "d_fronte":
                    ret = d_fronte;
                    break;
                case "d_fronte_comune":
                    ret = d_fronte_comune;
                    break;
                case "d_fronte_comune_4100":
                    ret = d_fronte_comune_4100;
                    break;
                case "d_fronte_comune_aggancio_4100":
                    ret = d_fronte_comune_aggancio_4100;
                    break;
                case "d_fronte_discesa_1":
                    ret = d_fronte_discesa_1;
                    break;
                case "d_fronte_salita_1":
                    ret = d_fronte_salita_1;
                    break;
                case "d_gestione_uscite":
                    ret = d_gestione_uscite;
                    break;
                case "d_get_max_value":
                    ret = d_get_max_value;
                    break;
                case "d_get_pin_start":
                    ret = d_get_pin_start;
                    break;
                case "d_gimme_freq":
                    ret = d_gimme_freq;
                    break;
                case "d_glob_header":
                    ret = d_glob_header;
                    break;
                case "d_gprs_connection":
                    ret = d_gprs_connection;
                    break;
                case "d_gprs_connection_2":
                    ret = d_gprs_connection_2;
                    break;
                case "d_grafic_bit_mask":
                    ret = d_grafic_bit_mask;
                    break;
                case "d_grafic_edit_box":
                    ret = d_grafic_edit_box;
                    break;
                case "d_grafic_edit_datetime":
                    ret = d_grafic_edit_datetime;
                    break;
                case "d_grafic_get_pin":
                    ret = d_grafic_get_pin;
                    break;
                case "d_grafic_icon_blinking":
                    ret = d_grafic_icon_blinking;
                    break;
                case "d_grafic_set_display":
                    ret = d_grafic_set_display;
                    break;
                case "d_grafic_set_inserim":
                    ret = d_grafic_set_inserim;
                    break;
                case "d_grafic_show_logger":
                    ret = d_grafic_show_logger;
                    break;
                case "d_header_count":
                    ret = d_header_count;
                    break;
                case "d_ibus_baudrate":
                    // d_ibus_baudrate and d_k_ibus_baudrate further down are distinct labels
                    // reading distinct members.
                    ret = d_ibus_baudrate;
                    break;
                case "d_icons_posizioni":
                    ret = d_icons_posizioni;
                    break;
                case "d_incr_stack_comando":
                    ret = d_incr_stack_comando;
                    break;
                case "d_index":
                    ret = d_index;
                    break;
                case "d_index_volume":
                    ret = d_index_volume;
                    break;
                case "d_indicator_dx_16x4":
                    ret = d_indicator_dx_16x4;
                    break;
                case "d_indicator_sx_16x4":
                    ret = d_indicator_sx_16x4;
                    break;
                case "d_indicatori_temperatura":
                    ret = d_indicatori_temperatura;
                    break;
                case "d_info_proxi":
                    ret = d_info_proxi;
                    break;
                case "d_info_tastiera":
                    ret = d_info_tastiera;
                    break;
                case "d_init_IBUS":
                    ret = d_init_IBUS;
                    break;
                case "d_init_calibrazione":
                    ret = d_init_calibrazione;
                    break;
                case "d_init_count":
                    ret = d_init_count;
                    break;
                case "d_init_display":
                    ret = d_init_display;
                    break;
                case "d_init_lcd_low_level":
                    ret = d_init_lcd_low_level;
                    break;
                case "d_init_spi":
                    ret = d_init_spi;
                    break;
                case "d_init_startup":
                    ret = d_init_startup;
                    break;
                case "d_input_keypad_address":
                    ret = d_input_keypad_address;
                    break;
                case "d_input_proxy_address":
                    ret = d_input_proxy_address;
                    break;
                case "d_int_S_Ibus":
                    // The d spelling "d_int_S_Ibus" reads a member. The e family's "e_int_ibus_s"
                    // is a different label that returns the literal 63608.
                    ret = d_int_S_Ibus;
                    break;
                case "d_inverno":
                    ret = d_inverno;
                    break;
                case "d_is_a_new_display":
                    ret = d_is_a_new_display;
                    break;
                case "d_k_ibus_baudrate":
                    ret = d_k_ibus_baudrate;
                    break;
                case "d_k_ibus_timeout":
                    ret = d_k_ibus_timeout;
                    break;
                case "d_k_stato_linea":
                    // d_k_stato_linea reads a member, spring_k_stato_linea reads another, and
                    // e_k_stato_linea returns the fixed literal 57344.
                    ret = d_k_stato_linea;
                    break;
                case "d_key_buffer":
                    ret = d_key_buffer;
                    break;
                case "d_key_byte":
                    ret = d_key_byte;
                    break;
                case "d_key_write":
                    ret = d_key_write;
                    break;
                case "d_keypad_model":
                    ret = d_keypad_model;
                    break;
                case "d_last_usable_voice":
                    ret = d_last_usable_voice;
                    break;
                case "d_lcd_line0":
                    // The four LCD line labels run from 0 to 3. Each is separate, and
                    // "d_lcd_line4" returns 0.
                    ret = d_lcd_line0;
                    break;
                case "d_lcd_line1":
                    ret = d_lcd_line1;
                    break;
                case "d_lcd_line2":
                    ret = d_lcd_line2;
                    break;
                case "d_lcd_line3":
                    ret = d_lcd_line3;
                    break;
                case "d_lcd_runtime":
                    ret = d_lcd_runtime;
                    break;
                case "d_led_com":
                    // d_led_com and d_led_com_geb both read members, unlike d_comando_geb and
                    // d_dato_ab_geb, which return literals.
                    ret = d_led_com;
                    break;
                case "d_led_com_geb":
                    ret = d_led_com_geb;
                    break;
                case "d_led_process":
                    ret = d_led_process;
                    break;
                case "d_line_telef":
                    ret = d_line_telef;
                    break;
                case "d_lista_chars_editbox_alfan":
                    ret = d_lista_chars_editbox_alfan;
                    break;
                case "d_logoinim":
                    ret = d_logoinim;
                    break;
                case "d_low_level_buzzer":
                    ret = d_low_level_buzzer;
                    break;
                case "d_low_zone_point":
                    ret = d_low_zone_point;
                    break;
                case "d_luminosita":
                    ret = d_luminosita;
                    break;
                case "d_main":
                    ret = d_main;
                    break;
                case "d_malfunz_uscite":
                    ret = d_malfunz_uscite;
                    break;
                case "d_mappa_icone":
                    ret = d_mappa_icone;
                    break;
                case "d_mappa_tasti_alfanum":
                    ret = d_mappa_tasti_alfanum;
                    break;
                case "d_mask_byte":
                    ret = d_mask_byte;
                    break;
                case "d_mask_byte_neg":
                    ret = d_mask_byte_neg;
                    break;
                case "d_mask_nibble":
                    ret = d_mask_nibble;
                    break;
                case "d_mask_word":
                    ret = d_mask_word;
                    break;
                case "d_mask_word_neg":
                    ret = d_mask_word_neg;
                    break;
                case "d_max_adpcm":
                    ret = d_max_adpcm;
                    break;
                case "d_measure_time":
                    ret = d_measure_time;
                    break;
                case "d_media_tono":
                    ret = d_media_tono;
                    break;
                case "d_media_tono_1":
                    ret = d_media_tono_1;
                    break;
                case "d_net_rx_wait_end_command":
                    ret = d_net_rx_wait_end_command;
                    break;
                case "d_no_communication":
                    ret = d_no_communication;
                    break;
                case "d_not_in_config":
                    ret = d_not_in_config;
                    break;
                case "d_numero_seriale":
                    // The plain d_numero_seriale reads a member; the _geb form on the next case
                    // returns a literal.
                    ret = d_numero_seriale;
                    break;
                case "d_numero_seriale_geb":
                    // Returns the fixed literal 1034. pw_PwrProgramData returns the same literal,
                    // while pw_numero_seriale returns 1030, so numero_seriale names across the
                    // families do not share one value.
                    ret = 1034;
                    break;
                case "d_obj_result":
                    ret = d_obj_result;
                    break;
                case "d_obj_size":
                    ret = d_obj_size;
                    break;
                case "d_old_out_status":
                    ret = d_old_out_status;
                    break;
                case "d_opzioni":
                    ret = d_opzioni;
                    break;
                case "d_out_beep":
                    ret = d_out_beep;
                    break;
                case "d_out_on":
                    ret = d_out_on;
                    break;
                case "d_out_on_1":
                    ret = d_out_on_1;
                    break;
                case "d_out_tobe_off":
                    ret = d_out_tobe_off;
                    break;
                case "d_out_tobe_on":
                    ret = d_out_tobe_on;
                    break;
                case "d_p_fronte_discesa":
                    ret = d_p_fronte_discesa;
                    break;
                case "d_p_fronte_salita":
                    ret = d_p_fronte_salita;
                    break;
                case "d_perif_scomparse":
                    ret = d_perif_scomparse;
                    break;
                case "d_perif_scomparse_2":
                    ret = d_perif_scomparse_2;
                    break;
                case "d_perif_tamper":
                    ret = d_perif_tamper;
                    break;
                case "d_perif_tamper_2":
                    ret = d_perif_tamper_2;
                    break;
                case "d_pre_1_min":
                    ret = d_pre_1_min;
                    break;
                case "d_predsample":
                    ret = d_predsample;
                    break;
                case "d_presc_1sec":
                    ret = d_presc_1sec;
                    break;
                case "d_presc_30msec":
                    ret = d_presc_30msec;
                    break;
                case "d_presc_5msec":
                    ret = d_presc_5msec;
                    break;
                case "d_presc_buzzer_1sec":
                    ret = d_presc_buzzer_1sec;
                    break;
                case "d_prev_calc":
                    ret = d_prev_calc;
                    break;
                case "d_prev_value":
                    ret = d_prev_value;
                    break;
                case "d_prg_analog_out":
                    ret = d_prg_analog_out;
                    break;
                case "d_prg_terminal":
                    // Returns the fixed literal 1184 while d_prg_zone and d_prg_analog_out read
                    // members. In the e family, e_prg_terminal reads a member and e_temp_address
                    // returns the same 1184.
                    ret = 1184;
                    break;
                case "d_prg_zone":
                    ret = d_prg_zone;
                    break;
                case "d_processo_zone":
                    ret = d_processo_zone;
                    break;
                case "d_prod_date_time":
                    // Returns the fixed literal 65220. e_prod_date_time and pw_prod_date_time
                    // return the same literal; changing one case without the others makes the
                    // families give different results for the same suffix.
                    ret = 65220;
                    break;
                case "d_proxi_freq":
                    ret = d_proxi_freq;
                    break;
                case "d_proxi_freq_def":
                    ret = d_proxi_freq_def;
                    break;
                case "d_proxy_disabled":
                    ret = d_proxy_disabled;
                    break;
                case "d_proxy_enabled":
                    ret = d_proxy_enabled;
                    break;
                case "d_ptr_bit_mask":
                    ret = d_ptr_bit_mask;
                    break;
                case "d_ptr_blink_lines":
                    ret = d_ptr_blink_lines;
                    break;
                case "d_ptr_command":
                    ret = d_ptr_command;
                    break;
                case "d_ptr_date_time":
                    ret = d_ptr_date_time;
                    break;
                case "d_ptr_edit_box":
                    ret = d_ptr_edit_box;
                    break;
                case "d_ptr_get_pin":
                    ret = d_ptr_get_pin;
                    break;
                case "d_ptr_icon_blinking":
                    ret = d_ptr_icon_blinking;
                    break;
                case "d_ptr_icon_catcher":
                    ret = d_ptr_icon_catcher;
                    break;
                case "d_ptr_icon_sel_panel":
                    ret = d_ptr_icon_sel_panel;
                    break;
                case "d_ptr_icon_selector":
                    ret = d_ptr_icon_selector;
                    break;
                case "d_ptr_set_display":
                    ret = d_ptr_set_display;
                    break;
                case "d_ptr_set_inserim":
                    ret = d_ptr_set_inserim;
                    break;
                case "d_ptr_show_logger":
                    ret = d_ptr_show_logger;
                    break;
                case "d_ptr_stato_aree":
                    ret = d_ptr_stato_aree;
                    break;
                case "d_ptr_update_all_lines":
                    ret = d_ptr_update_all_lines;
                    break;
                case "d_ptr_update_line":
                    ret = d_ptr_update_line;
                    break;
                case "d_quick_counter":
                    ret = d_quick_counter;
                    break;
                case "d_radio_not_sel":
                    ret = d_radio_not_sel;
                    break;
                case "d_radio_sel":
                    ret = d_radio_sel;
                    break;
                case "d_radiolina":
                    ret = d_radiolina;
                    break;
                case "d_ram_zones":
                    ret = d_ram_zones;
                    break;
                case "d_random_number":
                    // Returns the fixed literal 65228, matching e_random_number and
                    // pw_random_number. Each call returns this literal and nothing computed.
                    ret = 65228;
                    break;
                case "d_refresh_display":
                    ret = d_refresh_display;
                    break;
                case "d_revision":
                    // Returns the fixed literal 65234, the same as e_revision and pw_revision.
                    ret = 65234;
                    break;
                case "d_risponditore_abil":
                    ret = d_risponditore_abil;
                    break;
                case "d_sample_counter":
                    ret = d_sample_counter;
                    break;
                case "d_saved":
                    ret = d_saved;
                    break;
                case "d_scansione_tasti":
                    ret = d_scansione_tasti;
                    break;
                case "d_scrivi_banco_0":
                    ret = d_scrivi_banco_0;
                    break;
                case "d_sec_timers":
                    ret = d_sec_timers;
                    break;
                case "d_secondidal2000":
                    ret = d_secondidal2000;
                    break;
                case "d_serial_number":
                    // Returns the fixed literal 65216, the same as e_serial_number and
                    // pw_serial_number. The d_numero_seriale label is separate and reads a member.
                    ret = 65216;
                    break;
                case "d_set_frequenza":
                    ret = d_set_frequenza;
                    break;
                case "d_settings_tast":
                    ret = d_settings_tast;
                    break;
                case "d_setup_line":
                    ret = d_setup_line;
                    break;
                case "d_sgancia":
                    ret = d_sgancia;
                    break;
                case "d_sgancia_4100":
                    ret = d_sgancia_4100;
                    break;
                case "d_show_temperature":
                    ret = d_show_temperature;
                    break;
                case "d_slow_flush":
                    ret = d_slow_flush;
                    break;
                case "d_smart_timers":
                    ret = d_smart_timers;
                    break;
                case "d_space_calc":
                    ret = d_space_calc;
                    break;
                case "d_spm":
                    ret = d_spm;
                    break;
                case "d_state":
                    ret = d_state;
                    break;
                case "d_stato_cent_tast":
                    ret = d_stato_cent_tast;
                    break;
                case "d_stato_indicatori":
                    ret = d_stato_indicatori;
                    break;
                case "d_status_frame":
                    ret = d_status_frame;
                    break;
                case "d_status_frame_geb":
                    // Returns the fixed literal 1030, the same as e_status_frame and
                    // pw_numero_seriale. d_status_frame just above reads a member.
                    ret = 1030;
                    break;
                case "d_step":
                    ret = d_step;
                    break;
                case "d_sys_0":
                    // d_sys_0 to d_sys_4 are five separate labels. The e family uses "e_sys0" and
                    // "e_sys1" without the underscore, so "d_sys0" matches nothing and returns 0.
                    ret = d_sys_0;
                    break;
                case "d_sys_1":
                    ret = d_sys_1;
                    break;
                case "d_sys_2":
                    ret = d_sys_2;
                    break;
                case "d_sys_3":
                    ret = d_sys_3;
                    break;
                case "d_sys_4":
                    ret = d_sys_4;
                    break;
                case "d_sys_timers":
                    ret = d_sys_timers;
                    break;
                case "d_tappa_numero":
                    ret = d_tappa_numero;
                    break;
                case "d_tasti_bit_mask":
                    ret = d_tasti_bit_mask;
                    break;
                case "d_tasti_date_time":
                    ret = d_tasti_date_time;
                    break;
                case "d_tasti_icon_selector":
                    ret = d_tasti_icon_selector;
                    break;
                case "d_tasti_menu":
                    ret = d_tasti_menu;
                    break;
                case "d_tasti_set_display":
                    ret = d_tasti_set_display;
                    break;
                case "d_tasti_set_inserim":
                    ret = d_tasti_set_inserim;
                    break;
                case "d_tasti_show_logger":
                    ret = d_tasti_show_logger;
                    break;
                case "d_teleass_abil":
                    ret = d_teleass_abil;
                    break;
                case "d_temperatura":
                    ret = d_temperatura;
                    break;
                case "d_temperatura_1":
                    ret = d_temperatura_1;
                    break;
                case "d_test":
                    ret = d_test;
                    break;
                case "d_test_actual_freq":
                    ret = d_test_actual_freq;
                    break;
                case "d_test_ic":
                    ret = d_test_ic;
                    break;
                case "d_time_out_voce":
                    // d_time_out_voce and d_timeout_voce on the next case differ only by an
                    // underscore and read separate members.
                    ret = d_time_out_voce;
                    break;
                case "d_timeout_voce":
                    ret = d_timeout_voce;
                    break;
                case "d_timerRB":
                    ret = d_timerRB;
                    break;
                case "d_timerRD0":
                    ret = d_timerRD0;
                    break;
                case "d_timerRE":
                    ret = d_timerRE;
                    break;
                case "d_timer_bit":
                    ret = d_timer_bit;
                    break;
                case "d_timer_fast_zone":
                    ret = d_timer_fast_zone;
                    break;
                case "d_tipo_codifica":
                    ret = d_tipo_codifica;
                    break;
                case "d_tit_front_tamper_enab":
                    ret = d_tit_front_tamper_enab;
                    break;
                case "d_tit_rear_tamper_enab":
                    ret = d_tit_rear_tamper_enab;
                    break;
                case "d_title_proxy_enabled":
                    ret = d_title_proxy_enabled;
                    break;
                case "d_tone_max":
                    ret = d_tone_max;
                    break;
                case "d_tone_max_cnt":
                    ret = d_tone_max_cnt;
                    break;
                case "d_tone_max_cnt_out":
                    ret = d_tone_max_cnt_out;
                    break;
                case "d_tone_max_out":
                    ret = d_tone_max_out;
                    break;
                case "d_tone_measure":
                    ret = d_tone_measure;
                    break;
                case "d_tone_measure_1":
                    ret = d_tone_measure_1;
                    break;
                case "d_tone_measure_out":
                    ret = d_tone_measure_out;
                    break;
                case "d_tone_measure_out_1":
                    ret = d_tone_measure_out_1;
                    break;
                case "d_transp_read":
                    ret = d_transp_read;
                    break;
                case "d_update_stato_aree":
                    ret = d_update_stato_aree;
                    break;
                case "d_v_win":
                    ret = d_v_win;
                    break;
                case "d_val_analog":
                    ret = d_val_analog;
                    break;
                case "d_val_analog_1":
                    ret = d_val_analog_1;
                    break;
                case "d_valori_letti":
                    ret = d_valori_letti;
                    break;
                case "d_var_set_freq":
                    ret = d_var_set_freq;
                    break;
                case "d_vcc_trim":
                    // Returns the fixed literal 65232, the same as e_vcc_trim and pw_vcc_trim.
                    ret = 65232;
                    break;
                case "d_ver_count_1":
                    ret = d_ver_count_1;
                    break;
                case "d_ver_count_2":
                    ret = d_ver_count_2;
                    break;
                case "d_vett_funz_play":
                    ret = d_vett_funz_play;
                    break;
                case "d_vett_funz_rec":
                    ret = d_vett_funz_rec;
                    break;
                case "d_voice_buffer":
                    ret = d_voice_buffer;
                    break;
                case "d_voice_energy":
                    ret = d_voice_energy;
                    break;
                case "d_voice_energy_panel":
                    ret = d_voice_energy_panel;
                    break;
                case "d_voice_energy_panel_1":
                    ret = d_voice_energy_panel_1;
                    break;
                case "d_voice_index":
                    ret = d_voice_index;
                    break;
                case "d_volume":
                    ret = d_volume;
                    break;
                case "d_volume_liv_1":
                    // Six volume level labels, 1 to 6, each read their own member; d_volume,
                    // d_volume_steps and d_volume_voce are further separate entries.
                    ret = d_volume_liv_1;
                    break;
                case "d_volume_liv_2":
                    ret = d_volume_liv_2;
                    break;
                case "d_volume_liv_3":
                    ret = d_volume_liv_3;
                    break;
                case "d_volume_liv_4":
                    ret = d_volume_liv_4;
                    break;
                case "d_volume_liv_5":
                    ret = d_volume_liv_5;
                    break;
                case "d_volume_liv_6":
                    ret = d_volume_liv_6;
                    break;
                case "d_volume_steps":
                    ret = d_volume_steps;
                    break;
                case "d_volume_voce":
                    ret = d_volume_voce;
                    break;
                case "d_zone_analogiche":
                    ret = d_zone_analogiche;
                    break;
                case "d_zones_adj":
                    ret = d_zones_adj;
                    break;
                case "d_zones_init":
                    ret = d_zones_init;
                    break;
                case "d_dummy_int":
                    // d_dummy_int and d_start close the d family. The e and pw families end with
                    // labels of the same suffixes, each reading its own family's member.
                    ret = d_dummy_int;
                    break;
                case "d_start":
                    ret = d_start;
                    break;
                case "e_AddressCount":
                    // The e_ family starts here. e_AddressCount reads a member, while
                    // e_address_counter further down returns the literal 1400, so the two similar
                    // names give unrelated results.
                    ret = e_AddressCount;
                    break;
                case "e_Blink":
                    ret = e_Blink;
                    break;
                case "e_DispPointer":
                    ret = e_DispPointer;
                    break;
                case "e_DutyBackSave":
                    ret = e_DutyBackSave;
                    break;
                case "e_Exec_S_Command":
                    ret = e_Exec_S_Command;
                    break;
                case "e_Ibus_S":
                    // Returns the fixed literal 1370, while d_Ibus_S and pw_Ibus_S read members.
                    // pw_count_bit_alim_rx returns the same 1370.
                    ret = 1370;
                    break;
                case "e_InitAll":
                    ret = e_InitAll;
                    break;
                case "e_LastAddress":
                    // Returns the fixed literal 1410, the same as pw_bus_checksum.
                    ret = 1410;
                    break;
                case "e_Manage_S_Signal":
                    ret = e_Manage_S_Signal;
                    break;
                case "e_NetChecksum":
                    ret = e_NetChecksum;
                    break;
                case "e_NetInit":
                    ret = e_NetInit;
                    break;
                case "e_NetPointer":
                    ret = e_NetPointer;
                    break;
                case "e_NetRX":
                    ret = e_NetRX;
                    break;
                case "e_NetRXForWrite":
                    ret = e_NetRXForWrite;
                    break;
                case "e_NetRXVect":
                    // e_NetRXVect reads a member, but e_NetTXVect further down returns a literal,
                    // so the receive and transmit names are not handled alike.
                    ret = e_NetRXVect;
                    break;
                case "e_NetRXWaitForEnd":
                    ret = e_NetRXWaitForEnd;
                    break;
                case "e_NetRxQuiet":
                    ret = e_NetRxQuiet;
                    break;
                case "e_NetTX":
                    ret = e_NetTX;
                    break;
                case "e_NetTXVect":
                    // Returns the fixed literal 1336, the same as pw_disponibili. e_disponibili
                    // and d_disponibili read members.
                    ret = 1336;
                    break;
                case "e_NetTxSend":
                    ret = e_NetTxSend;
                    break;
                case "e_NetTxSendLast":
                    ret = e_NetTxSendLast;
                    break;
                case "e_RefreshTimer":
                    ret = e_RefreshTimer;
                    break;
                case "e_ResetNet":
                    ret = e_ResetNet;
                    break;
                case "e_RxTxBuff":
                    ret = e_RxTxBuff;
                    break;
                case "e_S_reset":
                    ret = e_S_reset;
                    break;
                case "e_SecTimers":
                    // e_SecTimers and e_sec_timers further down differ only in case and
                    // underscores. Both read members, but different ones.
                    ret = e_SecTimers;
                    break;
                case "e_TamperLines":
                    ret = e_TamperLines;
                    break;
                case "e_TimerInit":
                    ret = e_TimerInit;
                    break;
                case "e_TimerX":
                    ret = e_TimerX;
                    break;
                case "e_TimerY":
                    // e_TimerY reads a member, while e_timer_y further down returns the literal
                    // 1411. For example, "e_TimerY" follows its member and "e_timer_y" is fixed at
                    // 1411.
                    ret = e_TimerY;
                    break;
                case "e__i4div":
                    // Only two of the four d family helper labels have e counterparts: e__i4div
                    // here and e__i4mulU next.
                    ret = e__i4div;
                    break;
                case "e__i4mulU":
                    ret = e__i4mulU;
                    break;
                case "e_address":
                    ret = e_address;
                    break;
                case "e_address_counter":
                    // Returns the fixed literal 1400, the same as pw_bus_pointer. e_AddressCount
                    // and e_address read members.
                    ret = 1400;
                    break;
                case "e_analisi_tamper":
                    ret = e_analisi_tamper;
                    break;
                case "e_broadcast_off":
                    // Returns the fixed literal 62430, while e_broadcast_on on the next case reads
                    // a member and pw_broadcast_off reads a member too. pw_InitClk returns the
                    // same 62430.
                    ret = 62430;
                    break;
                case "e_broadcast_on":
                    ret = e_broadcast_on;
                    break;
                case "e_buzzer_com":
                    ret = e_buzzer_com;
                    break;
                case "e_buzzer_counter":
                    ret = e_buzzer_counter;
                    break;
                case "e_buzzer_process":
                    ret = e_buzzer_process;
                    break;
                case "e_buzzer_run":
                    ret = e_buzzer_run;
                    break;
                case "e_clean_bad_out":
                    ret = e_clean_bad_out;
                    break;
                case "e_comando":
                    // Returns the fixed literal 1028, as d_comando_geb and pw_comando do.
                    ret = 1028;
                    break;
                case "e_count_rewrite":
                    // Returns the fixed literal 1412, the same as pw_count_rewrite.
                    // d_count_rewrite and spring_count_rewrite read members.
                    ret = 1412;
                    break;
                case "e_counter_1":
                    ret = e_counter_1;
                    break;
                case "e_ctr_next_test":
                    ret = e_ctr_next_test;
                    break;
                case "e_dato_ab":
                    // Returns the fixed literal 1024, the same as d_dato_ab_geb and pw_dato_ab.
                    ret = 1024;
                    break;
                case "e_disponibili":
                    ret = e_disponibili;
                    break;
                case "e_duty_out":
                    ret = e_duty_out;
                    break;
                case "e_exec_command":
                    ret = e_exec_command;
                    break;
                case "e_exit":
                    ret = e_exit;
                    break;
                case "e_fast_counter":
                    ret = e_fast_counter;
                    break;
                case "e_fast_response_0":
                    // The e family has fast_response_0 to fast_response_3, four labels, while the
                    // d family has only 1 and 2.
                    ret = e_fast_response_0;
                    break;
                case "e_fast_response_1":
                    ret = e_fast_response_1;
                    break;
                case "e_fast_response_2":
                    ret = e_fast_response_2;
                    break;
                case "e_fast_response_3":
                    ret = e_fast_response_3;
                    break;
                case "e_fast_timers":
                    // Returns the fixed literal 1413, the same as pw_sec_timers. e_fast_counter
                    // and e_fast_z_counter read members.
                    ret = 1413;
                    break;
                case "e_fast_z_counter":
                    ret = e_fast_z_counter;
                    break;
                case "e_filtra_zone":
                    ret = e_filtra_zone;
                    break;
                case "e_filtra_zone_1":
                    ret = e_filtra_zone_1;
                    break;
                case "e_filtra_zone_2":
                    ret = e_filtra_zone_2;
                    break;
                case "e_flash_program":
                    ret = e_flash_program;
                    break;
                case "e_flash_regen":
                    ret = e_flash_regen;
                    break;
                case "e_gestione_uscite":
                    ret = e_gestione_uscite;
                    break;
                case "e_ibus_baud_rate":
                    ret = e_ibus_baud_rate;
                    break;
                case "e_info_perif":
                    ret = e_info_perif;
                    break;
                case "e_int_ibus_s":
                    // Returns the fixed literal 63608, the same as pw_u0rx.
                    ret = 63608;
                    break;
                case "e_jr_erase":
                    ret = e_jr_erase;
                    break;
                case "e_k_baud_rate":
                    ret = e_k_baud_rate;
                    break;
                case "e_k_int":
                    ret = e_k_int;
                    break;
                case "e_k_int_abil":
                    ret = e_k_int_abil;
                    break;
                case "e_k_stato_linea":
                    // Returns the fixed literal 57344, the same as pw_Vector. d_k_stato_linea and
                    // spring_k_stato_linea read members.
                    ret = 57344;
                    break;
                case "e_k_timer_y":
                    ret = e_k_timer_y;
                    break;
                case "e_lettura_address":
                    ret = e_lettura_address;
                    break;
                case "e_lettura_address_low":
                    ret = e_lettura_address_low;
                    break;
                case "e_lettura_low":
                    ret = e_lettura_low;
                    break;
                case "e_lettura_switch":
                    ret = e_lettura_switch;
                    break;
                case "e_low_level_buzzer":
                    ret = e_low_level_buzzer;
                    break;
                case "e_low_zone_point":
                    ret = e_low_zone_point;
                    break;
                case "e_main":
                    ret = e_main;
                    break;
                case "e_malfunz_uscite":
                    ret = e_malfunz_uscite;
                    break;
                case "e_mask":
                    ret = e_mask;
                    break;
                case "e_mask_not":
                    ret = e_mask_not;
                    break;
                case "e_net_functions":
                    ret = e_net_functions;
                    break;
                case "e_net_rx_wait_end_command":
                    ret = e_net_rx_wait_end_command;
                    break;
                case "e_numero_seriale":
                    ret = e_numero_seriale;
                    break;
                case "e_old_out_status":
                    // Returns the fixed literal 1419, the same as pw_sys_timers.
                    ret = 1419;
                    break;
                case "e_out_beep":
                    // Returns the fixed literal 1406, the same as pw_u1tx_vect.
                    ret = 1406;
                    break;
                case "e_out_on":
                    ret = e_out_on;
                    break;
                case "e_out_on_1":
                    ret = e_out_on_1;
                    break;
                case "e_out_tobe_off":
                    ret = e_out_tobe_off;
                    break;
                case "e_out_tobe_on":
                    // Returns the fixed literal 1402, while e_out_tobe_off just above reads a
                    // member. pw_u1rx_vect returns the same 1402.
                    ret = 1402;
                    break;
                case "e_output":
                    ret = e_output;
                    break;
                case "e_pre_1_min":
                    ret = e_pre_1_min;
                    break;
                case "e_presc_5ms":
                    ret = e_presc_5ms;
                    break;
                case "e_presc_buzzer_1sec":
                    ret = e_presc_buzzer_1sec;
                    break;
                case "e_prg_analog_out":
                    ret = e_prg_analog_out;
                    break;
                case "e_prg_terminal":
                    // Unlike d_prg_terminal, which returns the literal 1184, the e form reads a
                    // member.
                    ret = e_prg_terminal;
                    break;
                case "e_prg_zone":
                    ret = e_prg_zone;
                    break;
                case "e_processo_zone":
                    ret = e_processo_zone;
                    break;
                case "e_prod_date_time":
                    // Returns the fixed literal 65220, shared with d_prod_date_time and
                    // pw_prod_date_time.
                    ret = 65220;
                    break;
                case "e_quick_counter":
                    ret = e_quick_counter;
                    break;
                case "e_ram_zones":
                    ret = e_ram_zones;
                    break;
                case "e_random_number":
                    // Returns the fixed literal 65228, shared with d_random_number and
                    // pw_random_number.
                    ret = 65228;
                    break;
                case "e_revision":
                    // Returns the fixed literal 65234, shared with d_revision and pw_revision.
                    ret = 65234;
                    break;
                case "e_sblocca_uscite":
                    ret = e_sblocca_uscite;
                    break;
                case "e_sec_timers":
                    ret = e_sec_timers;
                    break;
                case "e_serial_char":
                    ret = e_serial_char;
                    break;
                case "e_serial_number":
                    // Returns the fixed literal 65216, while e_numero_seriale reads a member.
                    ret = 65216;
                    break;
                case "e_smart_timers":
                    // Returns the fixed literal 1360, the same as pw_sys0.
                    ret = 1360;
                    break;
                case "e_status_frame":
                    // Returns the fixed literal 1030, the same as d_status_frame_geb and
                    // pw_numero_seriale.
                    ret = 1030;
                    break;
                case "e_sys0":
                    // e_sys0 and e_sys1 are the only e system labels; "e_sys2" returns 0.
                    ret = e_sys0;
                    break;
                case "e_sys1":
                    ret = e_sys1;
                    break;
                case "e_sys_timers":
                    ret = e_sys_timers;
                    break;
                case "e_tamper_bit_erase":
                    ret = e_tamper_bit_erase;
                    break;
                case "e_temp_address":
                    // Returns the fixed literal 1184, while e_temp_address_1, e_temp_address_2 and
                    // e_temp_address_calc read members.
                    ret = 1184;
                    break;
                case "e_temp_address_1":
                    ret = e_temp_address_1;
                    break;
                case "e_temp_address_2":
                    ret = e_temp_address_2;
                    break;
                case "e_temp_address_calc":
                    ret = e_temp_address_calc;
                    break;
                case "e_test":
                    ret = e_test;
                    break;
                case "e_test_ic":
                    ret = e_test_ic;
                    break;
                case "e_timer_bit":
                    ret = e_timer_bit;
                    break;
                case "e_timer_fast_zone":
                    ret = e_timer_fast_zone;
                    break;
                case "e_timer_w":
                    ret = e_timer_w;
                    break;
                case "e_timer_y":
                    // Returns the fixed literal 1411, the same as pw_timer_a. e_TimerY and
                    // e_k_timer_y read members.
                    ret = 1411;
                    break;
                case "e_v_win":
                    ret = e_v_win;
                    break;
                case "e_val_analog":
                    ret = e_val_analog;
                    break;
                case "e_val_analog_1":
                    ret = e_val_analog_1;
                    break;
                case "e_valori_letti":
                    ret = e_valori_letti;
                    break;
                case "e_vcc_trim":
                    // Returns the fixed literal 65232, shared with d_vcc_trim and pw_vcc_trim.
                    ret = 65232;
                    break;
                case "e_zone_analogiche":
                    ret = e_zone_analogiche;
                    break;
                case "e_zones_adj":
                    ret = e_zones_adj;
                    break;
                case "e_zones_init":
                    ret = e_zones_init;
                    break;
                case "e_dummy_int":
                    // e_dummy_int and e_start close the e family.
                    ret = e_dummy_int;
                    break;
                case "e_start":
                    ret = e_start;
                    break;
                case "eep_sl_GSM_module_revision":
                    // The eep_sl_ family starts here. Its names carry no spring prefix, so
                    // "spring_eep_sl_port" matches nothing and returns 0.
                    ret = eep_sl_GSM_module_revision;
                    break;
                case "eep_sl_LIMITE_CREDITO":
                    ret = eep_sl_LIMITE_CREDITO;
                    break;
                case "eep_sl_SIM900_volume_BALANCE":
                    ret = eep_sl_SIM900_volume_BALANCE;
                    break;
                case "eep_sl_SIM900_volume_IN":
                    ret = eep_sl_SIM900_volume_IN;
                    break;
                case "eep_sl_SIM900_volume_OUT":
                    ret = eep_sl_SIM900_volume_OUT;
                    break;
                case "eep_sl_SOS_auto_SMS":
                    ret = eep_sl_SOS_auto_SMS;
                    break;
                case "eep_sl_TEMP_REQ_CREDIT":
                    ret = eep_sl_TEMP_REQ_CREDIT;
                    break;
                case "eep_sl_TEMP_RIT_EMERGENCY":
                    ret = eep_sl_TEMP_RIT_EMERGENCY;
                    break;
                case "eep_sl_abs_lingua":
                    ret = eep_sl_abs_lingua;
                    break;
                case "eep_sl_apn_name":
                    ret = eep_sl_apn_name;
                    break;
                case "eep_sl_diagnostic_enable":
                    ret = eep_sl_diagnostic_enable;
                    break;
                case "eep_sl_domain_name":
                    ret = eep_sl_domain_name;
                    break;
                case "eep_sl_dummy_byte_macro":
                    ret = eep_sl_dummy_byte_macro;
                    break;
                case "eep_sl_dummy_byte_numtel":
                    ret = eep_sl_dummy_byte_numtel;
                    break;
                case "eep_sl_dummy_byte_sms":
                    ret = eep_sl_dummy_byte_sms;
                    break;
                case "eep_sl_eventi":
                    ret = eep_sl_eventi;
                    break;
                case "eep_sl_factory_data":
                    ret = eep_sl_factory_data;
                    break;
                case "eep_sl_fat_messaggi":
                    ret = eep_sl_fat_messaggi;
                    break;
                case "eep_sl_greeting":
                    ret = eep_sl_greeting;
                    break;
                case "eep_sl_imei_code":
                    ret = eep_sl_imei_code;
                    break;
                case "eep_sl_indice_sms":
                    ret = eep_sl_indice_sms;
                    break;
                case "eep_sl_macro_sms":
                    ret = eep_sl_macro_sms;
                    break;
                case "eep_sl_messaggi":
                    ret = eep_sl_messaggi;
                    break;
                case "eep_sl_n_attempts":
                    // The eep_sl form of n_attempts, independent of spring_n_attempts and
                    // spring_exf_n_attempts.
                    ret = eep_sl_n_attempts;
                    break;
                case "eep_sl_n_messages":
                    ret = eep_sl_n_messages;
                    break;
                case "eep_sl_numero_telefonico":
                    ret = eep_sl_numero_telefonico;
                    break;
                case "eep_sl_option_req_credit":
                    ret = eep_sl_option_req_credit;
                    break;
                case "eep_sl_opzioni_generiche":
                    ret = eep_sl_opzioni_generiche;
                    break;
                case "eep_sl_panel_codes":
                    ret = eep_sl_panel_codes;
                    break;
                case "eep_sl_panel_info":
                    ret = eep_sl_panel_info;
                    break;
                case "eep_sl_panel_platform_mem":
                    ret = eep_sl_panel_platform_mem;
                    break;
                case "eep_sl_panel_revision_mem":
                    ret = eep_sl_panel_revision_mem;
                    break;
                case "eep_sl_param_req_credit":
                    ret = eep_sl_param_req_credit;
                    break;
                case "eep_sl_pass_apn":
                    ret = eep_sl_pass_apn;
                    break;
                case "eep_sl_phone_number":
                    ret = eep_sl_phone_number;
                    break;
                case "eep_sl_port":
                    ret = eep_sl_port;
                    break;
                case "eep_sl_ricevi_deviati":
                    ret = eep_sl_ricevi_deviati;
                    break;
                case "eep_sl_rubo_spazio":
                    // Because the literal 0 is returned, this name cannot be told apart from an
                    // unknown name by its result.
                    ret = 0; // eep_sl_rubo_spazio --> non presente nel linguaggio MuPLC
                    break;
                case "eep_sl_serial_number_prod_16":
                    ret = eep_sl_serial_number_prod_16;
                    break;
                case "eep_sl_tel_options":
                    ret = eep_sl_tel_options;
                    break;
                case "eep_sl_user_apn":
                    ret = eep_sl_user_apn;
                    break;
                case "eep_sl_user_name":
                    ret = eep_sl_user_name;
                    break;
                case "pw_CreateStrings":
                    // The pw_ family starts here and runs to pw_start. It contains more
                    // fixed-literal cases than member reads among its address-like names.
                    ret = pw_CreateStrings;
                    break;
                case "pw_Exec_S_Command":
                    ret = pw_Exec_S_Command;
                    break;
                case "pw_GeneralWarning":
                    ret = pw_GeneralWarning;
                    break;
                case "pw_Ibus_S":
                    // pw_Ibus_S reads a member, while e_Ibus_S returns the literal 1370.
                    ret = pw_Ibus_S;
                    break;
                case "pw_InitAdc":
                    ret = pw_InitAdc;
                    break;
                case "pw_InitAll":
                    ret = pw_InitAll;
                    break;
                case "pw_InitClk":
                    // Returns the fixed literal 62430, the same as e_broadcast_off.
                    ret = 62430;
                    break;
                case "pw_InitRam":
                    ret = pw_InitRam;
                    break;
                case "pw_InitTmr":
                    ret = pw_InitTmr;
                    break;
                case "pw_InitUart0":
                    ret = pw_InitUart0;
                    break;
                case "pw_InitUart1":
                    ret = pw_InitUart1;
                    break;
                case "pw_InitWdg":
                    ret = pw_InitWdg;
                    break;
                case "pw_Manage_S_Signal":
                    ret = pw_Manage_S_Signal;
                    break;
                case "pw_PortConfigure":
                    ret = pw_PortConfigure;
                    break;
                case "pw_PwrProgramData":
                    // Returns the fixed literal 1034, the same as d_numero_seriale_geb.
                    ret = 1034;
                    break;
                case "pw_PwrStatusComplete":
                    ret = pw_PwrStatusComplete;
                    break;
                case "pw_PwrStatusFlags":
                    ret = pw_PwrStatusFlags;
                    break;
                case "pw_Runtime_Supplier_Manage":
                    ret = pw_Runtime_Supplier_Manage;
                    break;
                case "pw_S_reset":
                    ret = pw_S_reset;
                    break;
                case "pw_SecTimers":
                    ret = pw_SecTimers;
                    break;
                case "pw_SupplyComm":
                    // pw_SupplyComm and spring_SupplyComm are in different families and read
                    // different members.
                    ret = pw_SupplyComm;
                    break;
                case "pw_TimersGlb":
                    ret = pw_TimersGlb;
                    break;
                case "pw_TransmitBIT0":
                    ret = pw_TransmitBIT0;
                    break;
                case "pw_TransmitBIT1":
                    ret = pw_TransmitBIT1;
                    break;
                case "pw_TransmitToSerialAlim":
                    ret = pw_TransmitToSerialAlim;
                    break;
                case "pw_Vector":
                    // Returns the fixed literal 57344, the same as e_k_stato_linea.
                    ret = 57344;
                    break;
                case "pw_alim_rx_tx_pointer":
                    // pw_alim_rx_tx_pointer and spring_alim_rx_tx_pointer are separate labels.
                    ret = pw_alim_rx_tx_pointer;
                    break;
                case "pw_bit_di_start":
                    ret = pw_bit_di_start;
                    break;
                case "pw_bit_seriale_alim_sample":
                    ret = pw_bit_seriale_alim_sample;
                    break;
                case "pw_broadcast_off":
                    // pw_broadcast_off reads a member here, while e_broadcast_off returns the
                    // literal 62430, so the same suffix gives different kinds of result in the two
                    // families.
                    ret = pw_broadcast_off;
                    break;
                case "pw_broadcast_on":
                    ret = pw_broadcast_on;
                    break;
                case "pw_bus_address":
                    ret = pw_bus_address;
                    break;
                case "pw_bus_checksum":
                    // Returns the fixed literal 1410, the same as e_LastAddress.
                    ret = 1410;
                    break;
                case "pw_bus_number":
                    ret = pw_bus_number;
                    break;
                case "pw_bus_pointer":
                    // Returns the fixed literal 1400, the same as e_address_counter.
                    ret = 1400;
                    break;
                case "pw_comando":
                    // Returns the fixed literal 1028, shared with d_comando_geb and e_comando.
                    ret = 1028;
                    break;
                case "pw_controllo_1":
                    ret = pw_controllo_1;
                    break;
                case "pw_controllo_2":
                    ret = pw_controllo_2;
                    break;
                case "pw_count_bit_alim_rx":
                    // Returns the fixed literal 1370, while pw_count_bit_alim_tx on the next case
                    // reads a member. e_Ibus_S returns the same 1370.
                    ret = 1370;
                    break;
                case "pw_count_bit_alim_tx":
                    ret = pw_count_bit_alim_tx;
                    break;
                case "pw_count_byte_alim_rx":
                    // pw_count_byte_alim_rx and spring_count_byte_alim_rx are separate labels, and
                    // so are the tx forms.
                    ret = pw_count_byte_alim_rx;
                    break;
                case "pw_count_byte_alim_tx":
                    ret = pw_count_byte_alim_tx;
                    break;
                case "pw_count_rewrite":
                    // Returns the fixed literal 1412, the same as e_count_rewrite.
                    ret = 1412;
                    break;
                case "pw_dato_ab":
                    // Returns the fixed literal 1024, shared with d_dato_ab_geb and e_dato_ab.
                    ret = 1024;
                    break;
                case "pw_disponibili":
                    // Returns the fixed literal 1336, while d_disponibili and e_disponibili read
                    // members. e_NetTXVect returns the same 1336.
                    ret = 1336;
                    break;
                case "pw_dummy_ram":
                    ret = pw_dummy_ram;
                    break;
                case "pw_errori_campo":
                    ret = pw_errori_campo;
                    break;
                case "pw_errori_centrale":
                    ret = pw_errori_centrale;
                    break;
                case "pw_exec_command":
                    ret = pw_exec_command;
                    break;
                case "pw_exit":
                    ret = pw_exit;
                    break;
                case "pw_fast_timers":
                    ret = pw_fast_timers;
                    break;
                case "pw_flash_program":
                    ret = pw_flash_program;
                    break;
                case "pw_flash_regen":
                    ret = pw_flash_regen;
                    break;
                case "pw_fronte_di_start":
                    ret = pw_fronte_di_start;
                    break;
                case "pw_ibus_baud_rate":
                    ret = pw_ibus_baud_rate;
                    break;
                case "pw_ibus_rxtx_buff":
                    ret = pw_ibus_rxtx_buff;
                    break;
                case "pw_info_perif":
                    ret = pw_info_perif;
                    break;
                case "pw_int_ibus_s":
                    ret = pw_int_ibus_s;
                    break;
                case "pw_invio_dati_alim":
                    ret = pw_invio_dati_alim;
                    break;
                case "pw_jr_erase":
                    ret = pw_jr_erase;
                    break;
                case "pw_k_baud_rate":
                    ret = pw_k_baud_rate;
                    break;
                case "pw_k_tempo_controllo_bus":
                    ret = pw_k_tempo_controllo_bus;
                    break;
                case "pw_k_timer_a":
                    ret = pw_k_timer_a;
                    break;
                case "pw_main":
                    ret = pw_main;
                    break;
                case "pw_mask":
                    ret = pw_mask;
                    break;
                case "pw_mask_not":
                    ret = pw_mask_not;
                    break;
                case "pw_net_count_fm_rx":
                    ret = pw_net_count_fm_rx;
                    break;
                case "pw_net_functions":
                    ret = pw_net_functions;
                    break;
                case "pw_net_rx1_Wait_for_end":
                    ret = pw_net_rx1_Wait_for_end;
                    break;
                case "pw_net_rx1_for_write":
                    ret = pw_net_rx1_for_write;
                    break;
                case "pw_net_rx_quiet":
                    ret = pw_net_rx_quiet;
                    break;
                case "pw_net_tx1_send":
                    ret = pw_net_tx1_send;
                    break;
                case "pw_net_tx1_send_last":
                    ret = pw_net_tx1_send_last;
                    break;
                case "pw_numero_seriale":
                    // Returns the fixed literal 1030, while e_numero_seriale and d_numero_seriale
                    // read members and d_numero_seriale_geb returns 1034.
                    ret = 1030;
                    break;
                case "pw_output":
                    ret = pw_output;
                    break;
                case "pw_p_serial_alim":
                    ret = pw_p_serial_alim;
                    break;
                case "pw_pre_1_min":
                    ret = pw_pre_1_min;
                    break;
                case "pw_prod_date_time":
                    // Returns the fixed literal 65220, shared with the d and e prod_date_time
                    // names.
                    ret = 65220;
                    break;
                case "pw_random_number":
                    // Returns the fixed literal 65228, shared with the d and e random_number
                    // names.
                    ret = 65228;
                    break;
                case "pw_refresh_net_timer":
                    ret = pw_refresh_net_timer;
                    break;
                case "pw_reset_net":
                    ret = pw_reset_net;
                    break;
                case "pw_revision":
                    // Returns the fixed literal 65234, shared with the d and e revision names.
                    ret = 65234;
                    break;
                case "pw_ricevi_dati_campo":
                    ret = pw_ricevi_dati_campo;
                    break;
                case "pw_ricezione_campo":
                    ret = pw_ricezione_campo;
                    break;
                case "pw_ricezione_centrale":
                    ret = pw_ricezione_centrale;
                    break;
                case "pw_rx_tx_alim_buffer":
                    // pw_rx_tx_alim_buffer and spring_rx_tx_alim_buffer are separate labels with
                    // separate members.
                    ret = pw_rx_tx_alim_buffer;
                    break;
                case "pw_sec_timers":
                    // Returns the fixed literal 1413, the same as e_fast_timers, while
                    // pw_SecTimers reads a member.
                    ret = 1413;
                    break;
                case "pw_serial_char":
                    ret = pw_serial_char;
                    break;
                case "pw_serial_number":
                    // Returns the fixed literal 65216, shared with the d and e serial_number
                    // names.
                    ret = 65216;
                    break;
                case "pw_start_rx_alim_low":
                    ret = pw_start_rx_alim_low;
                    break;
                case "pw_state_serial_alim":
                    // pw_state_serial_alim and spring_state_serial_alim are separate labels.
                    ret = pw_state_serial_alim;
                    break;
                case "pw_sys0":
                    // Returns the fixed literal 1360, while pw_sys1 reads a member. e_smart_timers
                    // returns the same 1360.
                    ret = 1360;
                    break;
                case "pw_sys1":
                    ret = pw_sys1;
                    break;
                case "pw_sys_timers":
                    // Returns the fixed literal 1419, the same as e_old_out_status.
                    ret = 1419;
                    break;
                case "pw_tempo_controllo_bus":
                    ret = pw_tempo_controllo_bus;
                    break;
                case "pw_test":
                    ret = pw_test;
                    break;
                case "pw_timer_a":
                    // Returns the fixed literal 1411, while pw_k_timer_a and pw_vect_timer_a read
                    // members. e_timer_y returns the same 1411.
                    ret = 1411;
                    break;
                case "pw_u0rx":
                    // Returns the fixed literal 63608, while pw_u0tx reads a member. e_int_ibus_s
                    // returns the same 63608.
                    ret = 63608;
                    break;
                case "pw_u0tx":
                    ret = pw_u0tx;
                    break;
                case "pw_u1rx":
                    // pw_u1rx reads a member, while pw_u1rx_vect on the next case returns a
                    // literal.
                    ret = pw_u1rx;
                    break;
                case "pw_u1rx_vect":
                    // Returns the fixed literal 1402, the same as e_out_tobe_on.
                    ret = 1402;
                    break;
                case "pw_u1tx":
                    ret = pw_u1tx;
                    break;
                case "pw_u1tx_vect":
                    // Returns the fixed literal 1406, the same as e_out_beep; pw_u1tx just above
                    // reads a member.
                    ret = 1406;
                    break;
                case "pw_vcc_trim":
                    // Returns the fixed literal 65232, shared with the d and e vcc_trim names.
                    ret = 65232;
                    break;
                case "pw_vect_timer_a":
                    // The three timer vector labels, a to c, each read a member, while pw_timer_a
                    // returns a literal.
                    ret = pw_vect_timer_a;
                    break;
                case "pw_vect_timer_b":
                    ret = pw_vect_timer_b;
                    break;
                case "pw_vect_timer_c":
                    ret = pw_vect_timer_c;
                    break;
                case "pw_wdt_control":
                    ret = pw_wdt_control;
                    break;
                case "pw_wdt_refresh":
                    ret = pw_wdt_refresh;
                    break;
                case "pw_wdt_vect":
                    ret = pw_wdt_vect;
                    break;
                case "pw_dummy_int":
                    // pw_dummy_int and pw_start close the last family. A new label added after
                    // them works the same as any other, since case order does not affect matching.
                    ret = pw_dummy_int;
                    break;
                case "pw_start":
                    ret = pw_start;
                    break;
            }
            // The method has one exit. Every case ends in break, so control arrives here with the
            // value a matched case assigned, or with the initial 0 when nothing matched.
            return ret;
        }
    }
}
