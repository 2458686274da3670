/*
 * Holds nothing but named integer constants: no fields, methods or state, so nothing has to be
 * called in any order. Every member declared here is a public const int. The names fall into five
 * prefix groups: spring_, d_, e_, eep_sl_ and pw_. Within a group, related names often carry
 * values a fixed step apart, and the same suffix often appears under several prefixes. Each use of
 * a const is replaced by its value when the using code is compiled, so a changed value takes
 * effect only where that code is rebuilt. C# accepts repeated values, but every name must be
 * unique within maps_sol.
 */
namespace PrilaZa.Program
{
    partial class maps_sol
    {
        /// <summary>
        /// The spring_ names start here and end at the blank line before d_ADPCMEncoder. Most of
        /// their values fall in four bands, near 268 million, 336 million, 436 million and 537
        /// million. The spring_eep_ names and spring_messaggi are far smaller. Declaration order
        /// does not follow value order, so text neighbours can be far apart in value and close
        /// values can be far apart in the text. The notes below name such runs by their values.
        /// </summary>
        public const int spring_exf_porta_nexus_sia_ip = 336137840;
        /// <summary>
        /// Ten spring_boot_ names have an unprefixed spring_ twin: pinclockmuxing, InitClkStates,
        /// pDevNameString, famHead, famCount, spifi_err, spifi_mem_size, pSpifi, lmem and
        /// OscRateIn. No twin shares its value; for example 436210512 here against 436417428 for
        /// spring_pinclockmuxing. Nothing ties a pair together, so writing one name where its twin
        /// was meant compiles without complaint and yields a different number.
        /// </summary>
        public const int spring_boot_pinclockmuxing = 436210512;
        /// <summary>
        /// This value is 16 above spring_boot_pinclockmuxing (436210528 − 436210512). Its
        /// unprefixed twin spring_InitClkStates is 436417356.
        /// </summary>
        public const int spring_boot_InitClkStates = 436210528;
        public const int spring_boot_pDevNameString = 436213104;
        /// <summary>
        /// spring_boot_pDevNameString, spring_boot_pData_128 and spring_boot_pData rise by 20 and
        /// then by 32: 436213104, 436213124 and 436213156.
        /// </summary>
        public const int spring_boot_pData_128 = 436213124;
        public const int spring_boot_pData = 436213156;
        /// <summary>
        /// spring_devCount is 108 above spring_devHead (268449492 − 268449384). The similarly named
        /// spring_famHead and spring_famCount are only 8 apart (268448724 and 268448732). Their
        /// spring_boot_ twins run the other way round: spring_boot_famCount is 268449336, below
        /// spring_boot_famHead at 268449340.
        /// </summary>
        public const int spring_devHead = 268449384;
        public const int spring_devCount = 268449492;
        /// <summary>
        /// spring_g_ep0RxBusy, spring_g_Ep0BaseHdlr, spring_g_hUsb and spring_g_defaultCdcHdlr step
        /// by 4 from 268448680 to 268448692. spring__pfEthISRHandler follows 12 later at 268448704,
        /// and spring_audio_usb_pll_freq 4 after that at 268448708.
        /// </summary>
        public const int spring_g_ep0RxBusy = 268448680;
        public const int spring_g_Ep0BaseHdlr = 268448684;
        public const int spring_g_hUsb = 268448688;
        public const int spring_g_defaultCdcHdlr = 268448692;
        public const int spring__pfEthISRHandler = 268448704;
        /// <summary>
        /// From spring_usbPLLSetup down to spring_pDevNameString, each value near 436 million is
        /// higher than the one before: 436417056, 436417080, 436417172 and on up to 436417508. The
        /// values near 268 million are interleaved between them and keep their own order.
        /// </summary>
        public const int spring_usbPLLSetup = 436417056;
        public const int spring_audio_usb_pll_freq = 268448708;
        public const int spring_periph_to_base = 436417080;
        /// <summary>
        /// spring_GPDMA_LUTPerAddr, spring_GPDMA_LUTPerWid and spring_GPDMA_LUTPerBurst are 120 and
        /// then 32 apart (436417172, 436417292, 436417324). spring_InitClkStates follows 32 after
        /// the last, at 436417356.
        /// </summary>
        public const int spring_GPDMA_LUTPerAddr = 436417172;
        public const int spring_ChannelHandlerArray = 268448716;
        public const int spring_GPDMA_LUTPerWid = 436417292;
        public const int spring_GPDMA_LUTPerBurst = 436417324;
        /// <summary>
        /// spring_i2c (268435540) ends a step-4 run with spring_k_socket_nexus_map (268435532) and
        /// spring_k_socket_nexus_plus_map (268435536), which are declared much further down. It
        /// sits here among values near 268448700.
        /// </summary>
        public const int spring_i2c = 268435540;
        /// <summary>
        /// spring_InitClkStates and spring_init_clkstates differ only in letter case and one
        /// underscore. C# treats them as two names. Their values differ by 60 (436417356 and
        /// 436417416), and a mix-up between them still compiles.
        /// </summary>
        public const int spring_InitClkStates = 436417356;
        public const int spring_init_clkstates = 436417416;
        public const int spring_pinclockmuxing = 436417428;
        public const int spring_famHead = 268448724;
        public const int spring_famCount = 268448732;
        public const int spring_pDevNameString = 436417508;
        /// <summary>
        /// The ten names from spring__pRxBuf to spring__Continue form an unbroken step-4 run from
        /// 268448884 to 268448920. spring_HardFaultRegs extends it at 268448924. C# does not reject
        /// two constants with equal values, so a value mistyped into this run would still build.
        /// </summary>
        public const int spring__pRxBuf = 268448884;
        public const int spring__TxIsPending = 268448888;
        public const int spring__TxTimeoutTimer = 268448892;
        public const int spring__pTxBuf = 268448896;
        public const int spring__BaseAddr = 268448900;
        public const int spring__TxTimeout = 268448904;
        public const int spring__TxBufLocked = 268448908;
        public const int spring__TxPendingData = 268448912;
        public const int spring__IsInited = 268448916;
        public const int spring__Continue = 268448920;
        public const int spring_HardFaultRegs = 268448924;
        /// <summary>
        /// spring__abHardwareAddrBroadcast (436417552) is 4 above spring_OS_JLINKMEM_BufferSize
        /// (436417548), which is declared much later in the spring_ list.
        /// </summary>
        public const int spring__abHardwareAddrBroadcast = 436417552;
        public const int spring__OnExitCB = 268448988;
        /// <summary>
        /// spring__Static and spring__DHCPC_Static are 20 apart (268448996 and 268449016). Further
        /// down, spring__PHY_Static and spring__PHY_DRIVER_GENERIC_Static are 16 apart (268449244
        /// and 268449260).
        /// </summary>
        public const int spring__Static = 268448996;
        public const int spring__DHCPC_Static = 268449016;
        public const int spring__ReqList = 436418924;
        public const int spring__OnExitHandlerAdded = 268449064;
        public const int spring__pfOnRx = 268449108;
        /// <summary>
        /// spring__WarnFilter, spring__LogFilter, spring__PHY_pDriver and spring__ETH_IFaceType
        /// step by 4 from 268435596 to 268435608, although they are declared apart.
        /// spring__SelectMultiplicator and spring_cloud_key follow at 268435636 and 268435640.
        /// </summary>
        public const int spring__WarnFilter = 268435596;
        public const int spring__LogFilter = 268435600;
        public const int spring__Driver = 436422348;
        public const int spring__IFaceType = 436422376;
        public const int spring__PHY_pDriver = 268435604;
        public const int spring__PHY_pAccess = 436422708;
        /// <summary>
        /// From spring__DriverStats (268449112) to spring__IFaceId (268449332), the values in this
        /// stretch rise line by line. spring__StateChangeHook (268449312) and spring_numbytes
        /// (268449320) fill the gap before spring__IFaceId, though they are declared later.
        /// spring_boot_famCount and spring_boot_famHead follow at 268449336 and 268449340.
        /// </summary>
        public const int spring__DriverStats = 268449112;
        public const int spring__PHY_Context = 268449148;
        public const int spring__RxBuffersHaveBeenReset = 268449180;
        public const int spring__pTCPWait = 268449208;
        public const int spring__OnTerminateTaskHook = 268449212;
        public const int spring__EntranceCnt = 268449224;
        public const int spring__PHY_Static = 268449244;
        /// <summary>
        /// spring__pResetAPI (436423504) is 16 above spring_IP_PHY_Driver_Generic (436423488).
        /// spring_IP_PHY_Generic is higher still, at 436423876.
        /// </summary>
        public const int spring__pResetAPI = 436423504;
        public const int spring__PHY_DRIVER_GENERIC_Static = 268449260;
        public const int spring__ETH_IFaceType = 268435608;
        public const int spring__SelectMultiplicator = 268435636;
        public const int spring__pRawProto = 268449280;
        public const int spring__IsInitialized = 268449292;
        /// <summary>
        /// spring__apfTimer and spring__aTCPStateFlag are 16 apart (436426112 and 436426128).
        /// spring_IP_TCP_Api, declared much later, is 56 below the first at 436426056.
        /// spring_IP_UDP_Api sits above both at 436426904.
        /// </summary>
        public const int spring__apfTimer = 436426112;
        public const int spring__aTCPStateFlag = 436426128;
        public const int spring__IFaceId = 268449332;
        public const int spring_cloud_key = 268435640;
        /// <summary>
        /// spring__pFirstHook, spring_OS_ProfilingExTime, spring_OutStage, spring_InStage,
        /// spring_InBufferCnt and spring__abInBuffer step by 4 from 268449496 to 268449516.
        /// spring_InRdOff then jumps 8 to 268449524, and spring__SysTimer_Settings returns to a
        /// step of 4 at 268449528.
        /// </summary>
        public const int spring__pFirstHook = 268449496;
        public const int spring_OS_ProfilingExTime = 268449500;
        /// <summary>
        /// spring_acCPU, spring_acLibMode, spring_acLibName and spring_acModel are 20, 4 and 8
        /// apart (436427232, 436427252, 436427256, 436427264). spring___ctype, declared further
        /// down, is 14 above spring_acModel at 436427278.
        /// </summary>
        public const int spring_acCPU = 436427232;
        public const int spring_acLibMode = 436427252;
        public const int spring_acLibName = 436427256;
        public const int spring_acModel = 436427264;
        public const int spring_OutStage = 268449504;
        public const int spring_InStage = 268449508;
        public const int spring_InBufferCnt = 268449512;
        public const int spring__abInBuffer = 268449516;
        public const int spring_InRdOff = 268449524;
        public const int spring__SysTimer_Settings = 268449528;
        /// <summary>
        /// spring_gfm3_sbox, spring_isbox, spring_sbox and spring_gfm2_sbox are exactly 256 apart,
        /// in declaration order: 436416032, 436416288, 436416544 and 436416800. So spring_gfm2_sbox
        /// minus spring_gfm3_sbox is 3 × 256 = 768. Each value is a separate literal, so changing
        /// one does not move the others.
        /// </summary>
        public const int spring_gfm3_sbox = 436416032;
        public const int spring_isbox = 436416288;
        public const int spring_sbox = 436416544;
        public const int spring_gfm2_sbox = 436416800;
        public const int spring__StateChangeHook = 268449312;
        public const int spring_numbytes = 268449320;
        public const int spring_impure_data = 268435744;
        public const int spring_cloud_event_task_stack = 536883768;
        public const int spring_listen_index = 268443810;
        /// <summary>
        /// spring_spifi_err, spring_cnt_x_p and spring_cnt_x_n take the three consecutive values
        /// 268449916 to 268449918. spring_rx_tx_alim_buffer follows at 268449920. The spring_boot_
        /// twin spring_boot_spifi_err is 268458540.
        /// </summary>
        public const int spring_spifi_err = 268449916;
        public const int spring_v_video_terminals = 268442448;
        public const int spring_low_zone_point = 268445708;
        public const int spring_old_out_status = 268445752;
        public const int spring_stato_aree_rt = 268444012;
        public const int spring_const_dtmf_select = 436409012;
        public const int spring_sec_timers = 268446212;
        public const int spring_zone_scomparse_wls = 268438048;
        public const int spring_cnt_x_p = 268449917;
        public const int spring_cnt_x_n = 268449918;
        public const int spring_ev_prog_utilizzati = 268443596;
        public const int spring_exf_prg_sirena = 335972532;
        public const int spring_vect_sizes_of = 436407736;
        /// <summary>
        /// The spring_iep_ values lie between 537133056 (spring_iep_serial_number) and 537149264
        /// (spring_iep_enable_sign). spring_iep_paese, spring_iep_correzione_flash,
        /// spring_iep_betalevel, spring_iep_build_number and spring_iep_mac_address step by 4 from
        /// 537133296 to 537133312. spring_iep_adjustments follows 8 later.
        /// spring_iep_spec_cloud_key, spring_iep_css_code and spring_iep_enable_sign step by 16
        /// from 537149232.
        /// </summary>
        public const int spring_iep_adjustments = 537133320;
        public const int spring_aree_proxi = 268442932;
        /// <summary>
        /// The spring_eep_ values are small beside the other spring_ names. Apart from
        /// spring_eep_prg_termostato at 0, they range from 5852 (spring_eep_queue_ev) to 130816
        /// (spring_eep_cloud_status). spring_eep_wls_sirens is 5980.
        /// spring_eep_sirene_wls_presenti, this constant and spring_eep_isteresi_temp step by 4
        /// from 5992 to 6000.
        /// </summary>
        public const int spring_eep_tastiere_wls_presenti = 5996;
        /// <summary>
        /// spring_errno, spring___heaps, spring___end_of_heap, spring_g_pUsbApi and spring_g_vCOM
        /// step by 4 from 268449880 to 268449896. They are declared in widely scattered places.
        /// </summary>
        public const int spring_errno = 268449880;
        public const int spring_string_number = 268443850;
        public const int spring_k_slan_string = 436398264;
        public const int spring_IP_Driver_LPC43xx = 436422716;
        public const int spring_vol_telefono = 268445716;
        /// <summary>
        /// spring_stack_end is 268452532. spring_stack_start, declared much later, is 4 higher at
        /// 268452536, so the end value is the lower of the two. spring_SystemCoreClock follows 4
        /// later at 268452540.
        /// </summary>
        public const int spring_stack_end = 268452532;
        public const int spring_mod_pointer = 268444716;
        public const int spring_ram_bit_banding = 536879104;
        /// <summary>
        /// spring_v_act_canale, spring_v_lettore_trovato, spring_v_check_dev_enrolled and
        /// spring_v_enroll take 268984834, 268984836, 268984840 and 268984844.
        /// spring_v_enroll_result, spring_count_prot_char and spring_comm_buffers follow at
        /// 268984888, 268984892 and 268984900. spring_voice_play_buffer sits 514 below
        /// spring_v_act_canale, at 268984320.
        /// </summary>
        public const int spring_v_check_dev_enrolled = 268984840;
        public const int spring_perif_sab_scomp = 436411756;
        public const int spring_timer_fast_zone = 268445788;
        /// <summary>
        /// spring_ibus_baudrate, spring_cnt_serv_bit, spring_time_serv_bit, spring_service_chk,
        /// spring_cnt_serv_byte, spring_n_messages, spring_n_attempts, spring_adapt_index and
        /// spring_err_dem_count fill every value from 268445738 to 268445746, one each. They are
        /// declared in a different order. spring_out_beep follows at 268445748.
        /// </summary>
        public const int spring_n_attempts = 268445744;
        public const int spring_rx_tx_alim_buffer = 268449920;
        public const int spring_buzzer_point = 268445680;
        public const int spring_disp_scomparsi = 269000612;
        public const int spring_mask_aree_rapina = 268443892;
        public const int spring_dtmf_tone_in = 268445144;
        public const int spring_uart_rx_temp_data = 268442472;
        public const int spring_loc_mess_index = 268443773;
        public const int spring_cnt_serv_byte = 268445742;
        public const int spring_exf_mac_address = 336136560;
        public const int spring_iep_build_number = 537133308;
        /// <summary>
        /// spring_timer2_freq, spring_timer3_freq, spring_timer0_freq and spring_timer1_freq are
        /// 268450060, 268450116, 268450156 and 268450516. The digit in the name therefore does not
        /// follow value order: timer1 is the highest and timer2 the lowest.
        /// </summary>
        public const int spring_timer2_freq = 268450060;
        public const int spring_automa_connessione = 268445684;
        public const int spring_boot_noName = 436211576;
        public const int spring_k_pos_num_default = 436398752;
        public const int spring_aree_ins_instant = 268443864;
        public const int spring_eep_advanced_par = 5924;
        /// <summary>
        /// spring_timer2_freq, spring_an_batt_voltage_count, spring_v_periodo_test_sia_ip,
        /// spring_last_dac_value and spring_v_sia_polling_fail step by 4 from 268450060 to
        /// 268450076.
        /// </summary>
        public const int spring_an_batt_voltage_count = 268450064;
        public const int spring_walk_test_zones = 269000508;
        public const int spring_v_periodo_test_sia_ip = 268450068;
        public const int spring_k_tmp_default = 436415208;
        public const int spring_secondi_cnt = 268443392;
        public const int spring_proxi_runtime = 268445804;
        public const int spring_eep_user_code_enable = 23260;
        public const int spring_exf_prg_sirena_wls = 336136768;
        public const int spring_loc_mess_point = 268443774;
        public const int spring_last_dac_value = 268450072;
        public const int spring_eep_aree_proxi_chiave = 23284;
        /// <summary>
        /// spring_OS_pfOnTerminate, spring_OS_pTickHook, spring_OS_pCSema and spring_OS_DummyRegs
        /// step by 4 from 268458652 to 268458664, though they are declared far apart. Some nearby
        /// spring_OS_ names break this step. For example, spring_OS_TickStep and spring_OS_InTimer
        /// are only 1 apart (268458736, 268458737).
        /// </summary>
        public const int spring_OS_pTickHook = 268458656;
        public const int spring_v_sia_polling_fail = 268450076;
        public const int spring_OS_pCSema = 268458660;
        public const int spring_n_wizard_wired_zones = 268443640;
        public const int spring_iep_enable_sign = 537149264;
        public const int spring_IP_UDP_Api = 436426904;
        /// <summary>
        /// The spring_mutex_ names spread from 268450092 (spring_mutex_exec) to 268452504
        /// (spring_mutex_ibus) with uneven gaps. For example, the gap is 40 from spring_mutex_exec
        /// to spring_mutex_eep (268450132), and another 32 to spring_mutex_flash (268450164).
        /// </summary>
        public const int spring_mutex_exec = 268450092;
        public const int spring_dummy_1 = 268450112;
        public const int spring_timer3_freq = 268450116;
        /// <summary>
        /// This is the only spring_ constant whose value is 0, and it is written in hex with extra
        /// alignment. The trailing comment repeats the name. eep_sl_rubo_spazio further down is 0
        /// as well, and C# accepts the shared value.
        /// </summary>
        public const int spring_eep_prg_termostato              = 0x0000;// spring::eep_prg_termostato
        public const int spring_OS_COM_pTask = 268458836;
        public const int spring_automa_mess = 268445688;
        public const int spring_k_def_code_numtel = 436415032;
        public const int spring_lettori_via_radio = 269000488;
        /// <summary>
        /// spring_messaggi is 1048576, which is 2 to the power 20, or 0x10_0000. It is the only
        /// spring_ value between spring_eep_cloud_status (130816) and the band near 268 million.
        /// </summary>
        public const int spring_messaggi = 1048576;
        public const int spring_IP_RAW_Global = 268452580;
        public const int spring_exf_equation_prg = 335979244;
        public const int spring_exf_prg_wifi = 336137612;
        public const int spring_mem_aree_sab = 268443876;
        public const int spring_exf_pin_codici = 335976472;
        public const int spring_aree_not_ready_stay_ev = 269000492;
        /// <summary>
        /// spring_USB_FsConfigDescriptor is 268435456, or 0x1000_0000. This is the lowest value in
        /// the band near 268 million. The next one up is spring_k_socket_nexus_map at 268435532.
        /// </summary>
        public const int spring_USB_FsConfigDescriptor = 268435456;
        public const int spring_req_reset_aree = 268443976;
        public const int spring_exf_prg_zones = 335961712;
        public const int spring_com_sia_ip_read = 268443652;
        public const int spring_IP_TCP_Stat = 268453268;
        public const int spring_k_def_macro_code_num = 436414500;
        public const int spring_adapt_index = 268445745;
        public const int spring_boot_spifi_err = 268458540;
        public const int spring_ev_offset = 268443820;
        public const int spring_mem_sab_presenti = 268446372;
        public const int spring_sl_data_sent_recv = 268450120;
        public const int spring_evt_periodico = 268443340;
        public const int spring_exf_cloud_url = 336136568;
        public const int spring_exf_prg_proxi = 335971932;
        public const int spring_ber_calc = 268443396;
        public const int spring_ack_pause = 268446064;
        public const int spring_v_previous_bs200 = 268443832;
        public const int spring_mutex_eep = 268450132;
        public const int spring_count_toni = 268446042;
        public const int spring_exf_options_all = 335969676;
        public const int spring_guasti_presenti = 268446364;
        public const int spring_k_def_aree = 436414928;
        public const int spring_k_test_hs_an_voltage = 436415992;
        public const int spring_exf_prg_bs200 = 335761168;
        public const int spring_eep_par_non_pronto = 23604;
        public const int spring_k_dati_disp = 436398036;
        public const int spring_k_lingua_nexus = 436409708;
        public const int spring_modem_bit = 268445990;
        public const int spring_tone_max_cnt = 268445976;
        /// <summary>
        /// The task-control names near 536.89 million step by exactly 84. spring__IPTCB 536889656,
        /// spring_tcb_netserial_task 536889740, spring_tcb_netdiscover_task 536889824,
        /// spring_tcb_cloud_nexus_command_task 536889908, spring_tcb_cloud_lan_command_task
        /// 536889992, spring_tcb_cloud_event_task 536890076, spring_tcb_ddns_task 536890160 and
        /// this constant at 536890244. For example, 536890160 + 84 = 536890244.
        /// spring_tcb_main_task, spring_tcb_usb_task and spring_tcb_bus_task lie in the band near
        /// 268 million instead.
        /// </summary>
        public const int spring_tcb_siaip_task = 536890244;
        public const int spring_exf_prg_generic_term = 335966992;
        public const int spring_exf_net_address = 336137304;
        public const int spring___ctype = 436427278;
        public const int spring_eep_set_lingua = 6155;
        public const int spring_var_max_number = 268443634;
        public const int spring_temporizzatori_utilizzati = 268442780;
        public const int spring_g_pUsbApi = 268449892;
        public const int spring_seno_sirena = 436408688;
        public const int spring_exf_data_on = 336137485;
        public const int spring_phone_settings = 268446080;
        public const int spring_power_faults = 268443292;
        public const int spring_attesa_ins_disins = 268443796;
        public const int spring_eep_time_cnt = 22828;
        public const int spring_eep_disp_presenti = 6176;
        /// <summary>
        /// spring_an_charge_ena_cnt_1 is 268450152. The unsuffixed spring_an_charge_ena_cnt is 686
        /// higher, at 268450838.
        /// </summary>
        public const int spring_an_charge_ena_cnt_1 = 268450152;
        /// <summary>
        /// spring__impure_ptr (268436808) is 1064 above spring_impure_data (268435744).
        /// </summary>
        public const int spring__impure_ptr = 268436808;
        public const int spring_k_socket_nexus_plus_map = 268435536;
        public const int spring_timer0_freq = 268450156;
        public const int spring_quale_dispositivo_in_guasto = 268444596;
        public const int spring_prima_parola = 268443816;
        public const int spring_aree_scenari = 268442796;
        public const int spring_k_port_setting = 436415304;
        public const int spring_SIA_SUPERV = 436408736;
        /// <summary>
        /// The *_task_stack values near 536.88 million rise in this order. spring_ddns_task_stack
        /// 536879928, spring_netdiscover_task_stack 536880952, spring_siaip_task_stack 536881720,
        /// spring_cloud_event_task_stack 536883768, spring_cloud_nexus_command_task_stack
        /// 536884792, spring_cloud_lan_command_task_stack 536885816 and spring_netserial_task_stack
        /// 536886840. The gaps between neighbours are 1024, 768, 2048, 1024, 1024 and 1024.
        /// spring__IPStack lies 2048 above the last, at 536888888.
        /// </summary>
        public const int spring_ddns_task_stack = 536879928;
        public const int spring_exf_encrypted_key = 335973444;
        public const int spring_vect_en = 436398852;
        public const int spring_k_test_zone_out = 436415976;
        public const int spring_IP_UDP_Global = 268452600;
        public const int spring_vect_desc_pointer = 436401236;
        public const int spring_count_byte_alim_rx = 268450160;
        public const int spring_string_addr = 268443852;
        /// <summary>
        /// In the 269000xxx cluster, spring_disp_sabotati, spring_disp_scomparsi and
        /// spring_disp_presenti are 20 apart each (269000592, 269000612, 269000632).
        /// spring_stato_centrale, spring_proxi_su_frutto and spring_proxi_su_tastiera step by 4
        /// from 269000580 to 269000588. The cluster runs from spring_dtmf_res_vect at 269000448 to
        /// spring_count_log_tail at 269000686.
        /// </summary>
        public const int spring_stato_centrale = 269000580;
        public const int spring_k_err_cloud = 436406880;
        public const int spring_k_vect_convert = 436408204;
        public const int spring_mutex_flash = 268450164;
        public const int spring_eep_logger_ev = 30200;
        public const int spring_eep_generic_bits = 6104;
        public const int spring_n_messages = 268445743;
        /// <summary>
        /// spring_somma_x and spring_somma_y are 2 apart (268450184 and 268450186). spring_somma_z
        /// is 14 further on, at 268450200, with spring_wrd_timers at 268450188 between them.
        /// </summary>
        public const int spring_somma_x = 268450184;
        public const int spring_comm_mem = 268959744;
        public const int spring_out_tobe_off = 268438492;
        public const int spring_eep_shared_keys = 19704;
        public const int spring_path_fm_remote = 268443760;
        public const int spring_somma_y = 268450186;
        public const int spring_voice_count = 268446065;
        public const int spring_eep_opt_per_ev = 6072;
        public const int spring_wrd_timers = 268450188;
        public const int spring_exf_guadagno_telefonico = 336137476;
        public const int spring_iep_mac_address = 537133312;
        public const int spring_exf_cid_numbers = 335967804;
        public const int spring_exf_icon_16x20 = 335740928;
        public const int spring_time_measured = 268446018;
        public const int spring_comm_buffers = 268984900;
        public const int spring_somma_z = 268450200;
        public const int spring_k_diagnostic_enable = 436408320;
        public const int spring_out_beep = 268445748;
        public const int spring_sl_bus_status_pointer = 268443372;
        public const int spring_eep_user_tast_enable = 23280;
        public const int spring_voice_next_addr = 268443780;
        public const int spring_tmp_net_services = 536879164;
        public const int spring_sysw_timers = 268450204;
        public const int spring_k_scegli_stato = 436400972;
        public const int spring_vect_sub_except = 436399904;
        public const int spring_smart_timers = 268446120;
        public const int spring_num_buzzer = 268443321;
        public const int spring_tcb_main_task = 268450208;
        public const int spring_crc16_table = 436410516;
        public const int spring_k_stato_linea = 436410052;
        public const int spring_aree_req_arming = 268444016;
        /// <summary>
        /// spring_dem_cnt_3, spring_dem_cnt_2 and spring_dem_cnt_1 take 268446014, 268446015 and
        /// 268446016, so the digit in the name falls as the value rises. spring_integra_dem_300,
        /// spring_dem_stabilize and spring_old_edge sit just below, at 268446010, 268446011 and
        /// 268446012.
        /// </summary>
        public const int spring_dem_cnt_2 = 268446015;
        public const int spring_cos2pik = 436410212;
        public const int spring_eep_path = 23424;
        public const int spring_disp_sabotati = 269000592;
        public const int spring_tast_listening = 268443813;
        public const int spring_const_cid_tones = 436408712;
        public const int spring_dem_cnt_1 = 268446016;
        public const int spring_eep_tast_queue = 26700;
        public const int spring_mutex_vox = 268450292;
        public const int spring_count_log_tail = 269000686;
        public const int spring_spifi_mem_size = 268450312;
        /// <summary>
        /// spring_StepSizeTable is 180 below spring_IndexTable (436398964 and 436399144). Among the
        /// d_ names the order is reversed: d_IndexTable is 18444 and d_StepSizeTable is 16 higher,
        /// at 18460.
        /// </summary>
        public const int spring_StepSizeTable = 436398964;
        public const int spring_read_fifo_b = 268450316;
        public const int spring_dem_cnt_3 = 268446014;
        public const int spring_radio_key_pressed = 268444662;
        public const int spring_eep_ricevitore_chiavi = 20068;
        public const int spring_eep_cloud_queue = 7700;
        public const int spring_eep_stato_timers_rt = 22756;
        public const int spring_voice_sample = 268443775;
        public const int spring_eep_options = 6164;
        public const int spring_var_gprs_num = 268443728;
        /// <summary>
        /// 0x1400_0000 is 335544320. The underscore is a digit separator, which needs C# 7.0 or
        /// later and does not change the value. The other spring_exf_ values lie above this one,
        /// from 335642624 (spring_exf_desc_default_patterns) to 336137840
        /// (spring_exf_porta_nexus_sia_ip).
        /// </summary>
        public const int spring_exf_bootloader = 0x1400_0000;
        public const int spring_alien_times = 268443624;
        public const int spring_exf_supervisione_wls = 336137480;
        public const int spring_mask_aree_no_ins_non_pronte = 268443272;
        public const int spring_eventi_guasto_galvario = 436411868;
        public const int spring_var_4051_read = 268450508;
        public const int spring_k_def_macro_tast = 436414488;
        public const int spring_pstn_tone_old_check = 268450510;
        public const int spring_pattern_sirene = 268443740;
        public const int spring_eep_video_log_data = 30128;
        public const int spring_var_n_dati_rx_alim = 268450512;
        public const int spring_code_buffer_cnt_rem = 268445128;
        public const int spring_timer1_freq = 268450516;
        public const int spring_testo_nak = 436409716;
        public const int spring_iep_betalevel = 537133304;
        public const int spring_OS_DummyRegs = 268458664;
        /// <summary>
        /// spring_tone_pointer_2 is 4 below spring_tone_pointer_1 (268445700 and 268445704). As
        /// with the dem_cnt names, a higher digit gives a lower value.
        /// </summary>
        public const int spring_tone_pointer_2 = 268445700;
        public const int spring_num_tasto_premuto = 268446374;
        public const int spring_eep_aut_tel = 30116;
        public const int spring_OS_JLINKMEM_BufferSize = 436417548;
        public const int spring_eep_opt_exp = 6032;
        public const int spring_k_clear_scomparse = 436410420;
        public const int spring_tone_pointer_1 = 268445704;
        public const int spring_aree_disins = 268443888;
        public const int spring_k_att_led = 436398120;
        public const int spring_out_on_1 = 268445756;
        public const int spring_zone_onboard = 268438696;
        public const int spring_cnt_battery_led = 268450520;
        public const int spring_k_test_hs_pin_comando = 436415968;
        public const int spring_exf_prg_codici = 335995504;
        public const int spring_OS_TickStep = 268458736;
        public const int spring_k_convert_sensitivity = 436409720;
        public const int spring_stack_start = 268452536;
        public const int spring_evt_limit = 268444580;
        public const int spring_k_vect_desc = 436398684;
        public const int spring_exf_prg_term_onboard = 335958820;
        public const int spring_stato_aut_tast = 268446388;
        public const int spring_netdiscover_buffer = 268989404;
        public const int spring_v_fast_aux2_current = 268450522;
        public const int spring_k_default_sia_pwd = 436415012;
        public const int spring_k_address_data_command = 436410436;
        public const int spring_tipo_num = 268443828;
        public const int spring_IP_ETH_Static = 268453240;
        public const int spring_tcb_usb_task = 268450524;
        public const int spring_netserial_task_stack = 536886840;
        public const int spring_tone_count_calc = 268446056;
        public const int spring_mask_aree_sab_mem = 268443904;
        public const int spring_lmem = 268450608;
        public const int spring_IP_OS_EventNet = 268453200;
        public const int spring_iep_spare = 537133364;
        public const int spring_k_dis_led = 436398032;
        public const int spring_guasti_presenti_prec = 268446360;
        public const int spring_old_edge = 268446012;
        public const int spring_k_def_type_numtel = 436414612;
        public const int spring_IBUSBufferRxTx = 268444692;
        public const int spring_seno_point_hi = 268445960;
        public const int spring_eep_out_dimmer = 19828;
        public const int spring_exf_lingua_utente = 335744288;
        public const int spring_exf_internet_verify = 336136928;
        public const int spring_conteggio_impulsi_ring = 268443812;
        public const int spring_eep_coda_tel = 27300;
        public const int spring_k_ibus_baudrate = 436408744;
        public const int spring_OS_COM_cbRx = 268459052;
        public const int spring_SupplierAnswer = 268450708;
        public const int spring_spifi_cache = 536890328;
        /// <summary>
        /// 0x2000_0000 is 536870912. It lies below the other constants near 537 million, such as
        /// spring_ram_bit_banding, which is 8192 higher at 536879104. A hex literal of 0x8000_0000
        /// or more would be a uint, and C# rejects it as an int constant at compile time. Every
        /// value here stays well below int.MaxValue (2147483647).
        /// </summary>
        public const int spring_ram_stack_usb = 0x2000_0000;
        public const int spring_exf_chiavi_serial = 335977084;
        public const int spring_eep_number_address = 24084;
        public const int spring_k_opt_macro_tast = 436414644;
        public const int spring_eep_head_tel_point = 30114;
        public const int spring_com_pc_functs = 436410180;
        public const int spring_eep_exp_wireless = 6156;
        public const int spring_k_dato_ab_zero = 436409700;
        public const int spring_k_def_macro_code = 436414964;
        public const int spring_OS_InTimer = 268458737;
        public const int spring_IndexTable = 436399144;
        public const int spring_exf_opt_zone_1 = 335957968;
        public const int spring_IBUSCounterBytes = 268444684;
        public const int spring_IP_TCP_Global = 268453284;
        public const int spring_uart_rx_temp_ora = 268442464;
        public const int spring_USB_StringDescriptor = 436397960;
        public const int spring_exf_peppe_data = 335958448;
        public const int spring__pfOnTx = 268452544;
        public const int spring_exf_lingua = 335644624;
        public const int spring_command_pointer = 268444708;
        public const int spring_exf_prg_scenari = 335975572;
        public const int spring_evt_realtime_gen = 268443612;
        public const int spring_voice_pointer = 268443778;
        public const int spring_zone_analogiche = 269000664;
        public const int spring_k_local_lan = 436415240;
        public const int spring_socket3_ip = 268442516;
        public const int spring_eep_macro_tast = 24600;
        public const int spring_siren_runtime = 268450736;
        public const int spring_isteresi_temp = 268443300;
        public const int spring_mask_aree_chime_trig = 268443928;
        public const int spring_IBUSChecksumDati = 268444689;
        public const int spring_evt_realtime = 268444020;
        public const int spring_iep_cloud_url = 537133088;
        public const int spring_time_on_su_conteggio = 268443356;
        public const int spring_code_pc = 268443284;
        public const int spring_OS_pMEMF = 268458740;
        public const int spring_exf_desc_default_patterns = 335642624;
        public const int spring_chiavi_programmate = 268442912;
        public const int spring_OS_COM_OutBufferCnt = 268458848;
        public const int spring_pulse_prot_gen = 268445772;
        public const int spring_v_check_prog_evt_rt = 268438600;
        public const int spring_IP_Global = 268452624;
        public const int spring_serial_pointer = 268444584;
        public const int spring_exf_out_dimm_evt = 335974572;
        public const int spring_sys_timers = 268450744;
        public const int spring_exf_phone_number = 335972932;
        public const int spring_act_message_tast = 268443836;
        public const int spring_tast_leds_to_update = 268445720;
        public const int spring_k_set_eep_address = 436415040;
        public const int spring_an_charge_ena_cnt = 268450838;
        public const int spring_count_pstn = 268445957;
        public const int spring_guasti_tastiere = 268444612;
        public const int spring_out_rt_act = 268438456;
        public const int spring_exf_prg_video = 335974324;
        public const int spring_tastiera_timer_in_prog = 268444667;
        public const int spring_dtmf_tones = 436410244;
        /// <summary>
        /// spring_eep_cloud_status is 130816, which is 256 below 131072 (0x2_0000). The next
        /// largest spring_eep_ values are spring_eep_count_log_head (86202) and
        /// spring_eep_count_log_tail (86200). In the 269000xxx cluster the same pair is in the
        /// other order: spring_count_log_head 269000684, spring_count_log_tail 269000686.
        /// </summary>
        public const int spring_eep_cloud_status = 130816;
        public const int spring_presc_1 = 268446062;
        public const int spring_ptr_proxi_rt = 268445800;
        public const int spring_act_addr_temperatura = 268445722;
        public const int spring_string_show = 436399160;
        public const int spring_codifica_in = 268443753;
        public const int spring_adc_setup_1 = 268450840;
        public const int spring_k_descr_agenti = 436411624;
        public const int spring_eep_mem_sab_term = 24220;
        public const int spring_tast_pointer = 268444700;
        public const int spring_ingressi = 268446036;
        public const int spring_tcb_netserial_task = 536889740;
        public const int spring_eep_user_proxi_enable = 23276;
        public const int spring_mems_config = 268450848;
        public const int spring_OS_InitCalled = 268458744;
        public const int spring_tastiera_teleass = 268445714;
        public const int spring_seno_point_lo = 268445964;
        public const int spring_OS_IntTicksInc = 268458748;
        public const int spring_boot_spifi_mem_size = 268458544;
        public const int spring_adc_setup_0 = 268450888;
        public const int spring_v_new_pwd = 268450896;
        public const int spring_cloud_command_buffer = 268988280;
        public const int spring_esito_comando_pc = 268443617;
        public const int spring_k_line_number = 436408096;
        public const int spring_eep_barcode_save = 5888;
        public const int spring_OS_pfOnTerminate = 268458652;
        public const int spring_voice_buffer = 268446876;
        /// <summary>
        /// spring_exf_periodo_test_sia_ip is 8 below spring_exf_porta_nexus_sia_ip (336137832 and
        /// 336137840). spring_exf_prg_wifi sits below both, at 336137612.
        /// </summary>
        public const int spring_exf_periodo_test_sia_ip = 336137832;
        public const int spring_eep_evt_periodico = 6116;
        public const int spring_num_macro_mess = 268445124;
        public const int spring_code_buffer = 268445132;
        public const int spring_exf_prg_timers = 335988304;
        public const int spring_k_socket_nexus_map = 268435532;
        public const int spring_state_serial_alim = 268450912;
        public const int spring_return_pc = 268443276;
        public const int spring_f_opt_per_ev = 268442792;
        public const int spring_wiz_out_1 = 268443637;
        public const int spring_var_4066_read = 268450916;
        public const int spring_exf_eventi = 336008560;
        public const int spring_time_tone_hi = 268446052;
        public const int spring_mask_aree_guasti = 268443908;
        public const int spring_prescaler_1 = 268450917;
        public const int spring_vect_menu = 436402080;
        public const int spring_exf_temporizzatori = 335978104;
        public const int spring_v_enroll_result = 268984888;
        public const int spring_v_prg_can_cloud = 268450920;
        public const int spring_testo_talmenex = 436409128;
        public const int spring_k_cnt_default = 436414940;
        public const int spring_netdiscover_task_stack = 536880952;
        public const int spring_automa_adc = 268450924;
        public const int spring_count_prot_char = 268984892;
        public const int spring_termostato_cnt = 268443751;
        public const int spring_mem_sab_term = 268438664;
        public const int spring_vect_descr = 436401284;
        public const int spring_zone_not_ready = 268437792;
        public const int spring_IP_OS_pIPTask = 268453208;
        public const int spring_SystemCoreClock = 268452540;
        public const int spring_term_adj = 269000652;
        public const int spring_user_options = 268446392;
        public const int spring_val_maggioranza = 268446008;
        public const int spring_jamming_flags = 268444592;
        public const int spring_cloud_status = 268442444;
        public const int spring_v_fast_vbus_current = 268450928;
        public const int spring_k_term_default_null = 436415228;
        public const int spring_eventi_mem = 436411956;
        public const int spring_loop_counter = 268443988;
        public const int spring_prescaler_2 = 268450930;
        public const int spring_prescaler_3 = 268450931;
        /// <summary>
        /// The spring_IP_ names near 268 million lie between 268452556 (spring_IP_ARP_Stat) and
        /// 268453332 (spring_IP_TCP_Func). spring__aDriverPool is just above, at 268453340.
        /// spring_IP_OS_EventNet, spring_IP_OS_pIPTask and spring_IP_OS_RSema are 8 and then 4
        /// apart (268453200, 268453208, 268453212).
        /// </summary>
        public const int spring_IP_MEM_Info = 268453184;
        public const int spring_encode_num_char = 268443754;
        public const int spring_zones_runtime = 268446396;
        public const int spring_proxi_to_update = 268445732;
        public const int spring_gfmul_e = 436408340;
        public const int spring_mode_mems = 268450932;
        public const int spring_com_sia_ip_write = 268443648;
        /// <summary>
        /// spring_CRP_WORD (436216572) is 764 above spring_g_pfnVectors (436215808).
        /// spring_k_software_data is another 260 above it, at 436216832.
        /// </summary>
        public const int spring_CRP_WORD = 436216572;
        public const int spring_v_cloud_errors = 268450936;
        public const int spring_evt_gen_memory = 268443608;
        public const int spring_gfmul_b = 436409164;
        public const int spring_gen_query = 268450940;
        /// <summary>
        /// spring_g_pfn_boot_vectors (436207616) is 8192 below spring_g_pfnVectors (436215808). The
        /// spring_boot_ values near 436.21 million lie between the two.
        /// </summary>
        public const int spring_g_pfn_boot_vectors = 436207616;
        public const int spring_v_fast_aux3_current = 268451984;
        public const int spring_gfmul_d = 436409420;
        public const int spring_scenario_ins_non_pronto = 268443755;
        public const int spring_mappa_toni = 436411988;
        public const int spring_aree_not_ready_away_led = 268443860;
        public const int spring_stato_indicatori = 268446340;
        public const int spring_testo_ack = 436409056;
        public const int spring_var_n_dati_tx_alim = 268451986;
        public const int spring_vect_desc_wait = 436400968;
        public const int spring_seno_hi = 436412152;
        public const int spring_num_write_eep = 268442452;
        public const int spring_req_reset_memorie_aree = 268443956;
        public const int spring_com_pc = 268443280;
        public const int spring_OS_POWER_Levels = 268458752;
        public const int spring_vect_cond_logger = 436399384;
        public const int spring_OS_STAT_SampleTime = 268459056;
        public const int spring_guasti_sab_vari = 268444000;
        public const int spring_tastiera_in_prog = 268443847;
        public const int spring_v_mac_address = 268988272;
        public const int spring_eep_cloud_queue_space = 6200;
        public const int spring_mask_aree_chime = 268443924;
        public const int spring_exf_time_mess_on_kbd = 336137478;
        public const int spring_SupplyComm = 268451988;
        public const int spring_tcb_cloud_lan_command_task = 536889992;
        public const int spring_alim_rx_tx_pointer = 268451996;
        public const int spring_IP_PHY_Driver_Generic = 436423488;
        public const int spring_preavv_time_su_aree = 268443948;
        public const int spring_k_comp_filtro = 436410204;
        public const int spring_mask_aree_zone_prova = 268443900;
        public const int spring_mutex_usb = 268452000;
        public const int spring_entry_time_scaduti = 268443936;
        public const int spring_lingua = 269000650;
        public const int spring_res_all_index = 268443815;
        public const int spring_cloud_spec_key = 268452020;
        public const int spring_dem_stabilize = 268446011;
        public const int spring_sia_num_car = 268442460;
        public const int spring_queue_count_ev_tail = 268443731;
        public const int spring_eep_path_fm_remote = 23484;
        public const int spring__IPTCB = 536889656;
        public const int spring_v_enroll = 268984844;
        public const int spring_IBUSNumCommBytes = 268444688;
        public const int spring_eep_fuso_orario = 5920;
        public const int spring_read_ricircolo_first = 268443804;
        public const int spring_k_lock_code = 436412228;
        public const int spring_sensibilita_squillo = 268443758;
        public const int spring_v_out_all_globale = 268443316;
        public const int spring_iep_spec_cloud_key = 537149232;
        public const int spring_eep_settings_tast = 23132;
        public const int spring_tcb_ddns_task = 536890160;
        public const int spring_IP_ETH_Stat = 268453260;
        public const int spring_sec_w_timers = 268452036;
        public const int spring_eep_mem_all_zone = 24252;
        public const int spring___heaps = 268449884;
        public const int spring_stato_timers_rt = 269000500;
        public const int spring_mask = 436409060;
        public const int spring_k_row_command = 436402072;
        public const int spring_vect_functs = 436407984;
        /// <summary>
        /// spring_count_dtmf, spring_cnt_y_p, spring_offset_z, spring_cnt_y_n, spring_offset_x and
        /// spring_offset_y fill every value from 268452144 to 268452149, one each, in a shuffled
        /// declaration order. spring_mask_aree_tot follows at 268452152 and spring_n_aree_tot at
        /// 268452156.
        /// </summary>
        public const int spring_count_dtmf = 268452144;
        public const int spring_sia_pos_num_seq = 268442520;
        public const int spring_quick_counter = 268445764;
        public const int spring_cnt_y_p = 268452145;
        public const int spring_k_set_leds_ready = 436408304;
        public const int spring_reg_fuso_orario = 268443641;
        public const int spring_offset_z = 268452146;
        public const int spring_out_on = 268445760;
        public const int spring_f_allsab = 436411900;
        public const int spring_proxi_su_frutto = 269000584;
        public const int spring_OS_IntMSInc = 268435736;
        public const int spring_cnt_y_n = 268452147;
        public const int spring_offset_x = 268452148;
        public const int spring_IP_DNSC_Stat = 268453160;
        public const int spring_eep_autoins_aree = 24412;
        public const int spring_offset_y = 268452149;
        public const int spring_service_ptr = 268444704;
        public const int spring_old_hi_edge = 268446002;
        public const int spring_exf_wls_keys = 335761468;
        public const int spring_mem_all_zone = 268437920;
        public const int spring_last_agente = 268444010;
        public const int spring_sia_crc = 268442458;
        public const int spring_iep_flash_size = 537133360;
        public const int spring_OS_COM_StringLen = 268458840;
        public const int spring_counter_1 = 268445948;
        public const int spring_IP_PHY_Generic = 436423876;
        public const int spring_seno_lo_singolo = 436412140;
        public const int spring_IP_RAW_Stat = 268453020;
        public const int spring_prendi_url = 268443320;
        public const int spring_exf_prg_can_cloud = 336137483;
        public const int spring_options_all = 268446020;
        public const int spring_vect_min_value = 436408104;
        public const int spring_press_enter = 268443636;
        public const int spring_mask_aree_tot = 268452152;
        public const int spring_k_firmware_sign = 436210588;
        public const int spring_ack_const = 436408600;
        public const int spring_act_mess = 268445952;
        public const int spring_exf_desc_default = 335643264;
        public const int spring_n_tentativi = 268443848;
        public const int spring_IP_TCP_Func = 268453332;
        public const int spring_SIA_DCS = 436409152;
        public const int spring_entry_time_su_aree = 268443940;
        public const int spring_term_runtime = 268438112;
        public const int spring_act_par = 268443834;
        public const int spring_vect_n_max = 436400632;
        public const int spring_scheda_vocale = 268443376;
        public const int spring_IP_UDP_Stat = 268453036;
        public const int spring_test = 268443644;
        public const int spring_ring_count = 268446063;
        public const int spring_buffer_sia_num_seq = 268442484;
        public const int spring_vect_cond_menu = 436400408;
        public const int spring_disp_presenti = 269000632;
        public const int spring_mem_sab_presenti_prec = 268446368;
        /// <summary>
        /// spring_IBUSPointerBytesRx, spring_IBUSPointerBytesTx, spring_IBUSNumBytesToRx and
        /// spring_IBUSCounterBytes step by 4 from 268444672 to 268444684. spring_IBUSNumCommBytes
        /// and spring_IBUSChecksumDati follow 1 apart (268444688, 268444689), then
        /// spring_IBUSBufferRxTx at 268444692. spring_sys_ibus_status sits 4 below the run, at
        /// 268444668.
        /// </summary>
        public const int spring_IBUSPointerBytesTx = 268444676;
        public const int spring_IP_OS_RSema = 268453212;
        public const int spring_sys_ibus_status = 268444668;
        public const int spring_k_term_default = 436412236;
        public const int spring_n_aree_tot = 268452156;
        public const int spring_w_mask = 436409016;
        public const int spring_vect_except = 436399400;
        public const int spring_adpcm_state = 268443764;
        public const int spring_v_out_sab_globale = 268443315;
        public const int spring_err_dem_count = 268445746;
        public const int spring_proxi_tast_addr = 268444663;
        public const int spring_eep_sequence_number = 7704;
        public const int spring_k_event_list = 436408768;
        public const int spring_exf_icon_out = 335969156;
        public const int spring_IP_ARP_Stat = 268452556;
        public const int spring_eep_aree_count_straord = 24416;
        public const int spring_pSpifi = 268452160;
        public const int spring_dtmf_max = 268445968;
        public const int spring_eep_zone_escluse_da_code = 22764;
        public const int spring_exp_wireless = 268443628;
        public const int spring_iep_flash_manufacturer = 537133362;
        public const int spring_OS_Version = 268435656;
        public const int spring_eep_code_2_enable = 6132;
        public const int spring_OS_Status = 268458757;
        public const int spring_fast_timers = 268446332;
        public const int spring_eep_user_enable = 22884;
        public const int spring_save_ev_type = 268445980;
        public const int spring_stato_indicatori_mirror = 268445712;
        public const int spring_periodicita = 268443332;
        public const int spring_ibus0_buffer = 268996624;
        public const int spring_mutex_int_eep = 268452164;
        public const int spring_k_ev_default = 436412328;
        public const int spring_evt_running = 268444582;
        public const int spring_ms_counter = 268445988;
        public const int spring_macro_run = 268444656;
        public const int spring_gfmul_9 = 436409796;
        public const int spring_eep_cicli_zone_rt = 22892;
        public const int spring_exf_prg_chiavi = 335985004;
        public const int spring_eep_dummy = 5944;
        public const int spring_exf_delay_fault_ac = 336137473;
        public const int spring__IPStack = 536888888;
        public const int spring_eep_opt_tast = 24720;
        public const int spring_mem_aree_disins = 268443884;
        public const int spring_vect_titles_1 = 436400744;
        public const int spring_aree_ins_away = 268443872;
        public const int spring_IBUSNumBytesToRx = 268444680;
        public const int spring_eep_aree_next_ins = 24448;
        public const int spring_exf_prg_terminals = 335958832;
        public const int spring_scenario_alien = 268446058;
        public const int spring_msg_vox_su_tastiere = 268445736;
        public const int spring_exf_num_isolatori_in_cascata = 336137481;
        public const int spring_dtmf_buffer = 268444720;
        public const int spring_ack_param = 268446068;
        public const int spring_k_address_command = 436410460;
        public const int spring_usb_task_stack = 268994576;
        public const int spring_k_set_suoni = 436408248;
        public const int spring_eep_wls_tastiere = 5948;
        public const int spring_old_lo_edge = 268446000;
        public const int spring_eep_periodicita = 6108;
        public const int spring_count_byte_alim_tx = 268452184;
        public const int spring_global_status = 268452188;
        public const int spring_fast_counter = 268445768;
        public const int spring_k_software_data = 436216832;
        public const int spring_pacchetto_speciale_sia_ip = 268443616;
        public const int spring_n_loc_messages = 268443618;
        public const int spring_loop_functs = 436411688;
        public const int spring_mutex_codatel = 268452244;
        public const int spring_IP_Debug = 268453056;
        public const int spring_pattern_attuale = 268443750;
        public const int spring_ExtRateIn = 436409732;
        public const int spring_eep_guasti_non_pronto = 6076;
        public const int spring_eventi_guasto = 436411028;
        public const int spring_USB_DeviceDescriptor = 436398012;
        public const int spring_iep_correzione_flash = 537133300;
        public const int spring___Ciob = 268449560;
        public const int spring_eventi_stoppabili = 436411716;
        public const int spring_OS_TxActive = 268458841;
        public const int spring_ddns_buffer = 536879548;
        public const int spring_ms_time_measured = 268445984;
        public const int spring_OS_Global = 268435664;
        public const int spring_SIA_DCS_AES = 436408756;
        public const int spring_seno_lo = 436412116;
        public const int spring_k_vect_desc_default = 436398616;
        public const int spring_OS_InInt = 268458758;
        public const int spring_vis_temperatura = 268443800;
        public const int spring_tastiere_attempt = 268444666;
        public const int spring_prev_value = 268443776;
        public const int spring_v_tel_beep = 268452264;
        /// <summary>
        /// spring_tast_index_1 is 2 below spring_tast_index_0 (268446384 and 268446386).
        /// spring_stato_aut_tast follows 2 later, at 268446388.
        /// </summary>
        public const int spring_tast_index_1 = 268446384;
        public const int spring_mask_stop_all_aree = 268443984;
        public const int spring_exf_pattern_sirena = 335958748;
        public const int spring_tast_index_0 = 268446386;
        public const int spring_boot_pSpifi = 268458548;
        public const int spring_time_cnt = 269000572;
        public const int spring_last_locazione = 268444008;
        public const int spring_aut_tel = 268445148;
        public const int spring_OS_Running = 268458759;
        public const int spring_eep_sirene_wls_presenti = 5992;
        public const int spring_cloud_lan_command_task_stack = 536885816;
        /// <summary>
        /// From 268443856 (spring_aree_not_ready_stay_led) to 268444000 (spring_guasti_sab_vari),
        /// every multiple of 4 is used once: 37 constants in all. The spring_mask_aree_ names from
        /// 268443892 to 268443932, the spring_req_reset_ names and spring_mask_aree_all (268443920)
        /// all fall inside this run.
        /// </summary>
        public const int spring_mask_aree_all = 268443920;
        public const int spring_exf_n_attempts = 336137471;
        public const int spring_boot_famCount = 268449336;
        public const int spring_SIA_SUPERV_AES = 436409048;
        public const int spring_queue_count = 268443732;
        public const int spring_service_chk = 268445741;
        public const int spring_aree_not_ready_stay_led = 268443856;
        public const int spring_exf_prg_tastiere = 335969980;
        public const int spring_eventi_manomiss_50131_1_tab_7 = 436410484;
        public const int spring_nv_cloud_queue = 268452268;
        public const int spring_siaip_task_stack = 536881720;
        public const int spring_old_ms_edge = 268445982;
        public const int spring_eep_id_cloud = 30192;
        public const int spring_tcb_bus_task = 268452308;
        public const int spring_listen_last = 268443808;
        public const int spring_k_analisi_guasti = 436415920;
        public const int spring_OS_IdleCnt = 268458760;
        public const int spring_num_isolatori_in_cascata = 268443792;
        public const int spring_aree_tastiere = 268443212;
        public const int spring_char_to_send = 268445992;
        public const int spring_OS_DummyRSema = 268458764;
        public const int spring_mask_aree_all_mem = 268443912;
        public const int spring_baud_rate_index = 268446009;
        public const int spring_n_squilli = 268443759;
        public const int spring_head_tel_point = 268452392;
        public const int spring_mem_guasti_zone = 268437856;
        public const int spring_sia_cnt_buffer_ip = 268442480;
        public const int spring_tast_chiamante = 268444589;
        public const int spring_exf_term_adj = 335969404;
        public const int spring_count_pstn_tone_check_up = 268452393;
        public const int spring_eep_last_modins_proxi = 24380;
        public const int spring_tast_rt = 268447900;
        public const int spring_OS_TickStepTime = 268458784;
        public const int spring_options = 268446024;
        public const int spring_k_macro_alien = 436407936;
        public const int spring_mem_sin_2 = 268446038;
        public const int spring_timer_served = 268444006;
        public const int spring_eep_manual_path = 23544;
        public const int spring_mem_sin_1 = 268446040;
        public const int spring_aree_in_reset = 268443960;
        /// <summary>
        /// spring_proxi_attivo, spring_tast_attiva, spring_radio_key_pressed,
        /// spring_proxi_tast_addr, spring_proxi_attempt, spring_expander_attempt,
        /// spring_tastiere_attempt and spring_tastiera_timer_in_prog fill every value from
        /// 268444660 to 268444667, one each.
        /// </summary>
        public const int spring_tast_attiva = 268444661;
        public const int spring_OS_pMailbox = 268458788;
        public const int spring_k_sia_ccc_strings = 436398124;
        public const int spring_ack_par_point = 268444712;
        public const int spring_num_char = 268445996;
        public const int spring_zone_incluse = 268437984;
        public const int spring_exf_sensib_squillo = 336137479;
        public const int spring_exf_add_opt_out = 335958500;
        public const int spring_queue_count_ev_head = 268443730;
        public const int spring_exf_contatori = 335977684;
        public const int spring_OS_pQHead = 268458792;
        public const int spring_req_reset_aree_glob_all = 268443972;
        public const int spring_k_sia_evt = 436398280;
        public const int spring_iic_write_monitor = 268443620;
        public const int spring_v_prg_generic_term = 268436820;
        public const int spring_eventi_servizio = 436410100;
        public const int spring_v_win = 268445864;
        public const int spring_k_nexus_string = 436398268;
        public const int spring_timer_corr = 268443384;
        public const int spring_read_sbyte = 268452396;
        public const int spring_k_prg_sirena_wls = 436414628;
        public const int spring_tcb_cloud_event_task = 536890076;
        public const int spring_wiz_tx = 268442524;
        public const int spring_codifica_out = 268443752;
        public const int spring_k_default_sia_ev_single = 436412248;
        public const int spring_OS_pRSema = 268458796;
        public const int spring_boot_famHead = 268449340;
        public const int spring_durata_toni = 268446044;
        public const int spring_eep_wls_sirens = 5980;
        public const int spring_term_onboard = 268438916;
        public const int spring_count_log_head = 269000684;
        public const int spring_exf_voice_vol = 336137477;
        public const int spring_f_tipo_term = 268438756;
        public const int spring_first_boot_disp = 268446060;
        public const int spring_OS_TicksPerMS = 268458800;
        public const int spring_tast_msg = 268443818;
        public const int spring_aree_pc = 268443288;
        /// <summary>
        /// spring_bus_task_stack, spring_main_task_stack, spring_usb_task_stack and
        /// spring_ibus0_buffer are 268989456, 268992528, 268994576 and 268996624. The gaps are
        /// 3072, 2048 and 2048.
        /// </summary>
        public const int spring_bus_task_stack = 268989456;
        public const int spring_vect_toni = 268446072;
        public const int spring_exf_bus_baudrate = 336137482;
        public const int spring_voice_index = 268443788;
        public const int spring_exp_dac = 269000480;
        public const int spring_req_stop_all_aree = 268443980;
        public const int spring_proxi_attempt = 268444664;
        public const int spring_exf_net_services = 336137036;
        public const int spring_eep_isteresi_temp = 6000;
        public const int spring_pausa_toni = 268446043;
        public const int spring_read_byte = 268452404;
        public const int spring_IP_ARP_Static = 268453096;
        public const int spring_cloud_nexus_command_task_stack = 536884792;
        public const int spring_guasti_sirene = 268444628;
        public const int spring_chksum_rem = 268445991;
        public const int spring_mask_aree_sab = 268443916;
        public const int spring_vect_titles = 436406948;
        public const int spring_mems_status = 268452424;
        public const int spring_iep_css_code = 537149248;
        public const int spring_req_reset_aree_glob_sab = 268443968;
        public const int spring_expander_attempt = 268444665;
        public const int spring_correzione_flash = 268452428;
        public const int spring_time_serv_bit = 268445740;
        public const int spring_eep_dummy_runtime = 19824;
        public const int spring_comando_esteso = 268443727;
        public const int spring_tcb_netdiscover_task = 536889824;
        public const int spring_lunghezza_sia_ip = 268442454;
        public const int spring_delay_broadcast = 268443830;
        public const int spring_k_evt_single = 436409068;
        public const int spring_const_pulse_tones = 436408716;
        public const int spring_prg_param = 268443846;
        public const int spring_k_set_leds_not_ready = 436408312;
        public const int spring_min_timers = 268446164;
        public const int spring_iep_paese = 537133296;
        public const int spring_OscRateIn = 436409148;
        public const int spring_ram_zones = 268437632;
        public const int spring_cnt_menu_vocale = 268443772;
        public const int spring_tone_count = 268446057;
        public const int spring_contatori = 268446088;
        /// <summary>
        /// spring_exf_n_messages starts an unbroken step-1 run of sixteen spring_exf_ names, from
        /// 336137470 to spring_exf_data_on at 336137485. The run includes spring_exf_n_attempts,
        /// spring_exf_n_squilli, spring_exf_voice_vol, spring_exf_bus_baudrate and
        /// spring_exf_n_lingue. spring_exf_bs200_boss follows at 336137492.
        /// </summary>
        public const int spring_exf_n_messages = 336137470;
        public const int spring_v_fast_aux1_current = 268452432;
        public const int spring_val_analog = 268445908;
        public const int spring_aree_in_stop_all = 268443964;
        public const int spring_controllo_cnt = 268443388;
        public const int spring_aree_codici = 268443012;
        public const int spring_eep_messaggio_in_prog = 6196;
        public const int spring_k_ita_descriptions = 436398772;
        public const int spring_val_analog_1 = 268445868;
        public const int spring_time_buzzer = 268443322;
        public const int spring_tastiere_vocali = 269000576;
        public const int spring_low_batt_wls = 268438080;
        public const int spring_integra_dem_300 = 268446010;
        public const int spring_reset_memorie_aree = 268443952;
        public const int spring_exf_n_lingue = 336137484;
        public const int spring_eep_out_add = 6080;
        public const int spring_eep_count_log_tail = 86200;
        public const int spring_video_mbox = 268443564;
        public const int spring_count_rewrite = 268445956;
        public const int spring_attempt_scomparsi = 268443814;
        public const int spring_proxi_wait_2 = 268445724;
        public const int spring_exf_prg_aree = 335969680;
        public const int spring_exf_bs200_boss = 336137492;
        public const int spring_out_tobe_on = 268438528;
        public const int spring_vect_prg_comm_length = 436410120;
        public const int spring_com_pointer = 268445692;
        public const int spring_eep_output_on = 22832;
        public const int spring_spm = 436409676;
        public const int spring_disp_attempt = 268443296;
        public const int spring_proxi_wait_1 = 268445728;
        public const int spring_v_act_canale = 268984834;
        public const int spring_aree_ins_stay = 268443868;
        public const int spring_OS_TS_ExecStart = 268458804;
        public const int spring_bus_lock = 268443849;
        public const int spring_main_task_stack = 268992528;
        public const int spring_net_tx_vect = 268445696;
        public const int spring_eep_last_result = 24568;
        public const int spring_boot_lmem = 268458552;
        public const int spring_view_panic = 268446344;
        public const int spring_var_prg_1 = 268443824;
        public const int spring_eep_user_timer_enable = 23252;
        public const int spring_count_squawk = 268443619;
        public const int spring_dtmf_res_vect = 269000448;
        public const int spring_eep_barcode_verify = 5884;
        public const int spring_v_check_prog_evt_aree = 268443592;
        public const int spring_proxi_su_tastiera = 269000588;
        public const int spring_v_reset = 268452434;
        public const int spring_fact_filter = 268443992;
        public const int spring_eep_stato_ins_aree = 24204;
        public const int spring_exf_n_squilli = 336137472;
        public const int spring_eep_zone_incluse = 24316;
        public const int spring_OS_CPU_Load = 268458808;
        public const int spring_k_vect_confirm = 436416020;
        public const int spring_cloud_event_buffer = 268989304;
        public const int spring_eep_count_log_head = 86202;
        public const int spring_exf_sia_ip_url = 335973924;
        public const int spring_eep_par_in_prg = 26640;
        public const int spring_eep_chiavi_abilitate = 23404;
        public const int spring_cnt_serv_bit = 268445739;
        public const int spring_out_add = 268442888;
        public const int spring_fast_z_counter = 268445776;
        public const int spring_k_logger_struct = 436411048;
        public const int spring_uscite_monostabili = 268438880;
        public const int spring_const_dec_select = 436408596;
        public const int spring_eep_proxi_badkey_counter = 20720;
        public const int spring_g_pfnVectors = 436215808;
        public const int spring_mask_aree_autoins = 268443932;
        public const int spring_OS_COM_abOutBuffer = 268458852;
        public const int spring_v_guadagno_telefonico = 268452436;
        public const int spring_tone_measure = 268445974;
        public const int spring_proxi_attivo = 268444660;
        public const int spring_vect_max_value = 436400988;
        public const int spring___end_of_heap = 268449888;
        public const int spring_OS_COM_pac = 268458844;
        public const int spring_mask_aree_zone_escluse = 268443896;
        public const int spring_mutex_registra = 268452440;
        public const int spring_tcb_cloud_nexus_command_task = 536889908;
        public const int spring_OS_DummyWaitList = 268458812;
        public const int spring_recover_disp = 268446059;
        public const int spring_exit_time_su_aree = 268443944;
        public const int spring_socket3_dport = 268442456;
        public const int spring_voice_play_buffer = 268984320;
        public const int spring_exf_ritardo_batt_bassa = 336137474;
        public const int spring_boot_port_setting = 436209896;
        public const int spring_IP_TCP_Api = 436426056;
        public const int spring_eep_queue_ev = 5852;
        public const int spring_eep_tast_badcode_counter = 20736;
        public const int spring_evt_allsab_rt = 268444376;
        public const int spring_OS_STAT_SampleDelta = 268459060;
        public const int spring_rt_ibus = 268452460;
        /// <summary>
        /// The step between each plus and minus name differs by axis. spring_cnt_x_p and
        /// spring_cnt_x_n are 1 apart (268449917, 268449918). spring_cnt_y_p and spring_cnt_y_n are
        /// 2 apart (268452145, 268452147). spring_cnt_z_p and spring_cnt_z_n are 1 apart again
        /// (268452500, 268452501).
        /// </summary>
        public const int spring_cnt_z_p = 268452500;
        public const int spring_k_test_zone_int = 436415984;
        public const int spring_tast_remota = 268444590;
        public const int spring_cnt_z_n = 268452501;
        public const int spring_time_tone_low = 268446048;
        public const int spring_count_maggioranza = 268446004;
        public const int spring_mutex_ibus = 268452504;
        public const int spring_n_wizard_wireless_zones = 268443639;
        public const int spring_tmp_dac_test = 268452524;
        public const int spring__pfGetNextChar = 268452552;
        public const int spring_voice_last = 268443784;
        public const int spring_exf_wls_devices = 335860468;
        public const int spring_ibus_baudrate = 268445738;
        public const int spring_exf_ritardo_mancanza_linea = 336137475;
        public const int spring_v_cnt_polling_time = 268452528;
        public const int spring_sl_bus_status = 268443364;
        public const int spring_out_rt_prec = 268438420;
        public const int spring_g_vCOM = 268449896;
        public const int spring_k_vect_numbers = 436398832;
        public const int spring_k_out_dimmer = 436412208;
        public const int spring_tast_chiamata = 268444588;
        public const int spring_k_row_void = 436408080;
        public const int spring_eep_stato_aree_ronda = 22868;
        public const int spring_out_rt_dac = 268438384;
        public const int spring_OS_pTLS = 268458828;
        public const int spring_v_lettore_trovato = 268984836;
        public const int spring_size_dataflash = 268443380;
        public const int spring_send_disp = 268446061;
        public const int spring_code_1 = 268445122;
        public const int spring_old_eep_funct = 268443756;
        public const int spring_exf_ricevitore_terminali = 335968884;
        public const int spring_k_test_hs_an_current = 436416012;
        public const int spring__aDriverPool = 268453340;
        public const int spring_act_icons = 268444640;
        public const int spring_IP_OS_EventRx = 268453232;
        public const int spring_timer_bit = 268445972;
        public const int spring_v_sn_chiave_acquisita = 268436812;
        public const int spring_numeri_tel_validi = 268443604;
        public const int spring_evento_camera_sporca = 268438564;
        public const int spring_exf_prg_macro = 336137420;
        public const int spring_k_sia_ip_data = 436398584;
        public const int spring_IP_Stat = 268453140;
        public const int spring_k_zone_default_1 = 436412184;
        public const int spring_zones = 268439084;
        public const int spring_OS_InitialSuspendCnt = 268458832;
        public const int spring_punt_vect_toni = 268446066;
        public const int spring_k_default_patterns = 436414540;
        public const int spring_mem_aree_all = 268443880;
        public const int spring_k_zone_default_2 = 436412196;
        public const int spring_IBUSPointerBytesRx = 268444672;
        public const int spring_count_evt_periodico = 268443324;
        public const int spring_boot_OscRateIn = 436210616;
        public const int spring_contatori_utilizzati = 268442788;
        public const int spring_k_convert_sensitivity_2 = 436409000;
        public const int spring_eep_queue_param = 20220;
        public const int spring_wait_first_run = 268443762;
        public const int spring_video_mbox_buffer = 268443484;
        public const int spring_k_max_ev_values = 436411916;
        public const int spring_k_convert_sensitivity_1 = 436409136;
        public const int spring_vect_desc_default = 436401188;
        public const int spring_tmp_net_address = 536879432;
        public const int spring_aree_not_ready_away_ev = 269000496;
        public const int spring_guasti_gsm = 268443736;
        public const int spring_eep_event_counters = 20752;
        public const int spring_iep_serial_number = 537133056;
        public const int spring_eep_chiavi_programmate = 6136;
        public const int spring_tone_max = 268445978;
        public const int spring_k_cloud_urls = 436409736;
        public const int spring_n_wizard_output = 268443638;
        public const int spring_test_mems = 268443996;
        public const int spring_v_adjustments = 268446376;
        public const int spring_k_string_fumo = 436400980;

        /// <summary>
        /// The d_ and e_ names begin here. Many share a suffix across the two prefixes (d_NetTX and
        /// e_NetTX, d_main and e_main), and the paired values are unrelated. On many lines the
        /// trailing comment gives the same number in hex, for example 21928 written as 0x55A8.
        /// Editing the decimal value alone leaves that comment out of step.
        /// </summary>
        public const int d_ADPCMEncoder = 21928; //0x55A8;
        /// <summary>
        /// e_AddressCount, e_LastAddress and e_timer_y take 1409, 1410 and 1411. They sit between
        /// e_NetChecksum (1408) and e_count_rewrite (1412).
        /// </summary>
        public const int e_AddressCount = 1409; //0x581;
        public const int e_Blink = 1418; //0x58a;
        public const int d_ClearRam = 51800; //0xca58;
        public const int e_DispPointer = 1328; //0x530;
        public const int e_DutyBackSave = 1420; //0x58c;
        /// <summary>
        /// d_S_reset, d_Manage_S_Signal and d_Exec_S_Command are 45750, 45796 and 45934. The e_
        /// forms are 63324, 63362 and 63492, and the pw_ forms are 57550, 57588 and 57720. The step
        /// from S_reset to Manage_S_Signal is 38 in both the e_ and pw_ sets but 46 in the d_ set.
        /// </summary>
        public const int d_Exec_S_Command = 45934; //0xb36e;
        public const int e_Exec_S_Command = 63492;
        public const int d_FiltroTasti = 2512; //0x9d0;
        public const int d_Font7x5 = 18778;
        public const int d_FrameDisplay = 1996;
        /// <summary>
        /// The Ibus_S value differs under each prefix: d_Ibus_S is 2498, e_Ibus_S 1370 and
        /// pw_Ibus_S 1426.
        /// </summary>
        public const int e_Ibus_S = 1370;//0x55a;
        public const int d_IBUS_refresh_timer = 46946; //0xb762;
        public const int d_IBUS_reset = 45662; // 0xb25e;
        /// <summary>
        /// d_ibus_baudrate, d_IbusTimeoutByte, d_NetChecksum and d_count_rewrite take the
        /// consecutive values 2835 to 2838.
        /// </summary>
        public const int d_IbusTimeoutByte = 2836; // 0xb14;
        public const int d_Ibus_S = 2498; //0x9c2;
        public const int d_IndexTable = 18444;
        public const int e_InitAll = 60958; //0xee1e;
        public const int e_LastAddress = 1410;
        public const int d_Manage_S_Signal = 45796; //0xb2e4;
        public const int e_Manage_S_Signal = 63362; // 0xf782;
        public const int d_MeasureFrequency = 44860; //0xaf3c;

        public const int d_NetChecksum = 2837; // 0xb15
        public const int e_NetChecksum = 1408; //0x580;

        /// <summary>
        /// In both sets the NetPointer, NetRXVect and NetTXVect values are spaced 2 and then 4
        /// apart. The d_ value is exactly 1158 above its e_ partner in each of the three pairs:
        /// 2488 − 1330, 2490 − 1332 and 2494 − 1336. d_RxTxBuff and e_RxTxBuff do not follow this
        /// offset (2480 − 1316 = 1164).
        /// </summary>
        public const int d_NetPointer = 2488; //0x9b8;
        public const int e_NetInit = 63212; //0xf6ec;
        public const int e_NetPointer = 1330; //0x532;
        /// <summary>
        /// d_NetRX and d_NetTX are 10 apart (46070 and 46080), as are e_NetRX and e_NetTX (63626
        /// and 63636). e_NetRxQuiet keeps the e_ step at 63646. d_NetRxQuiet sits 18 after d_NetTX,
        /// at 46098, with d_timerRE between them at 46090.
        /// </summary>
        public const int d_NetRX = 46070; //0xb3f6;
        public const int d_NetRXForWrite = 46568; // 0xb5e8;
        public const int e_NetRXForWrite = 63856; // 0xf970;
        public const int d_NetRXVect = 2490; // 0x9ba;
        public const int e_NetRXVect = 1332; // 0x534;
        /// <summary>
        /// d_net_rx_wait_end_command is 18 above d_NetRXWaitForEnd (46702 − 46684).
        /// e_net_rx_wait_end_command is 22 above e_NetRXWaitForEnd (63950 − 63928). The offset
        /// therefore differs between the two sets.
        /// </summary>
        public const int d_NetRXWaitForEnd = 46684; //0xb65c;
        public const int e_NetRXWaitForEnd = 63928;
        public const int d_NetRxQuiet = 46098; //0xb412;
        public const int e_NetRxQuiet = 63646;
        public const int d_NetTX = 46080; //0xb400;
        public const int d_NetTXVect = 2494;
        public const int e_NetTXVect = 1336; // 0x538;
        /// <summary>
        /// d_NetTxSendLast is 98 above d_NetTxSend (46838 − 46740). e_NetTxSendLast is 64 above
        /// e_NetTxSend (64052 − 63988).
        /// </summary>
        public const int d_NetTxSend =  46740; // 0xb694
        public const int e_NetTxSend = 63988;
        public const int d_NetTxSendLast = 46838; // 0xb6f6;
        public const int e_NetTxSendLast = 64052; //0xfa34;
        public const int e_NetRX = 63626;
        public const int e_NetTX = 63636;
        /// <summary>
        /// e_TimerY, e_RefreshTimer and e__i4div are 12 apart each (64148, 64160, 64172), though
        /// declared in a different order.
        /// </summary>
        public const int e_RefreshTimer = 64160; // 0xFAA0;
        public const int e_ResetNet = 63268;

        public const int d_ProxiInit = 25804;
        public const int d_RxTxBuff = 2480;
        public const int e_RxTxBuff = 1316; //0x524;
        public const int d_S_reset = 45750;
        public const int e_S_reset = 63324; // 0x0000f75c;
        public const int e_SecTimers = 61436;
        public const int d_SerialChar = 2478;
        public const int d_StepSizeTable = 18460; //0x481c;
        public const int d_TamperLines = 2506; //0x9ca;
        public const int e_TamperLines = 1340; // 0x53c;
        public const int e_TimerInit = 60890;
        public const int e_TimerX = 61118;
        public const int e_TimerY = 64148; // 0xfa94
        /// <summary>
        /// In the d_ set the __i4 names rise as __i4div 55782, __i4divU 55914, __i4modU 55992 and
        /// __i4mulU 56068. The e_ set has only e__i4div (64172) and e__i4mulU (64304), which are
        /// 132 apart.
        /// </summary>
        public const int e__i4div   = 64172; // 0xfaac
        public const int d__i4div   = 55782; // 0xd9e6
        public const int d__i4divU  = 55914; // 0xda6a;
        public const int e__i4mulU  = 64304; // 0xfb30
        public const int d__i4modU  = 55992; // 0xdab8;
        public const int d__i4mulU  = 56068; // 0xdb04;
        public const int d_actual_freq = 1038; // 0x40e;
        public const int d_address_keyp_proxi = 21106; // 0x5272;
        public const int d_address_out_of_range = 50720; // 0xc660;
        public const int e_address = 1401;
        public const int e_address_counter = 1400;
        public const int d_adpcm_play = 21736; // 0x54e8;
        public const int d_adpcm_rec = 21582; // 0x544e;
        public const int d_adv_buffer = 1224; // 0x4c8;
        public const int d_altri_tasti_edit_box = 21310;
        public const int d_altri_tasti_get_pin = 20934;
        public const int d_analisi_tasti_tampers = 53566; // 0xd13e;
        public const int e_analisi_tamper = 62106;
        /// <summary>
        /// Sixteen d_ names step by exactly 12 from d_teleass_abil (19902) to d_divieto_accesso
        /// (20082). They include the unsuffixed and _2 pairs for perif_scomparse, gprs_connection,
        /// perif_tamper and apertura_pannello, followed by d_inverno, d_estate and d_caldaia. For
        /// example, 20022 + 12 = 20034 for d_apertura_pannello_2.
        /// </summary>
        public const int d_apertura_pannello = 20022; // 0x4e36;
        public const int d_apertura_pannello_2 = 20034; // 0x4e42;
        /// <summary>
        /// d_check_sel, d_check_not_sel, d_radio_sel and d_radio_not_sel step by 10 from 19788 to
        /// 19818. d_arrow_down, d_arrow_up and d_arrow_up_down then step by 8 from 19828.
        /// d_arrow_dx is 14 later at 19858, and d_arrow_sx and d_volume continue by 8 to 19874.
        /// </summary>
        public const int d_arrow_down = 19828;
        public const int d_arrow_dx = 19858;
        public const int d_arrow_sx = 19866;
        public const int d_arrow_up = 19836;
        public const int d_arrow_up_down = 19844;
        public const int d_bit_count = 2847; // 0xb1f;
        public const int d_bit_count_tot = 2849; // 0xb21;
        public const int d_bit_detect = 26548; // 0x67b4;
        public const int d_bit_detect_4100 = 25640; // 0x6428;
        public const int d_blink_char = 2460; // 0x99c;
        public const int d_blink_runtime = 2784; // 0xae0;
        /// <summary>
        /// e_broadcast_on, e_broadcast_off, e_jr_erase and e_tamper_bit_erase step by 6 from 62424
        /// to 62442.
        /// </summary>
        public const int e_broadcast_off = 62430;
        public const int e_broadcast_on = 62424;
        public const int d_buzzer_com = 1875; // 0x753;
        public const int d_buzzer_com_geb = 1061; // 0x425;
        public const int d_buzzer_counter = 2817; // 0xb01;
        public const int d_buzzer_process = 53318; // 0xd046;
        public const int d_buzzer_run = 2468; // 0x9a4;
        public const int e_buzzer_com = 1107; // 0x453;
        public const int e_buzzer_counter = 1407; // 0x57f;
        public const int e_buzzer_process = 62652; // 0xf4bc;
        public const int e_buzzer_run = 1238; // 0x4d6;
        public const int d_byte_count = 2848; // 0xb20;
        public const int d_calc_temperature = 51544; // 0xc958;
        public const int d_calcolo_media_mic = 44088; // 0xac38;
        public const int d_caldaia = 20070; //0x4e66;
        public const int d_carrier_1 = 25890;
        /// <summary>
        /// d_carrier_autoset, d_p_fronte_salita, d_p_fronte_discesa and d_prev_calc step by 4 from
        /// 2564 to 2576. After them, d_freq_meas, d_proxi_freq, d_proxi_freq_def, d_measure_time,
        /// d_var_set_freq and d_key_write step by 2 from 2578 to 2588.
        /// </summary>
        public const int d_carrier_autoset = 2564; //0xa04;
        /// <summary>
        /// Every value from 2842 (d_carrier_duty) to 2874 (d_index) is used by exactly one d_ name:
        /// 33 consecutive constants. They include the out_ names, the tone_ *_out names and
        /// d_opzioni. d_voice_index and d_voice_buffer sit apart from them, at 2896 and 2898.
        /// </summary>
        public const int d_carrier_duty = 2842; // 0xb1a;
        public const int d_carrier_duty_found = 2843; // 0xb1b;
        public const int d_carrier_max = 2844; // 0xb1c;
        public const int d_celsius = 21194; // 0x52ca;
        public const int d_check_not_sel = 19798;
        public const int d_check_sel = 19788;
        public const int d_chiave_falsa = 19938; // 0x4de2;
        public const int e_clean_bad_out = 62510;
        public const int d_colonna = 2815; // 0xaff;
        /// <summary>
        /// The plain d_ form is 80 above its _geb form in three pairs: d_dato_ab 1104 and
        /// d_dato_ab_geb 1024, d_comando 1108 and d_comando_geb 1028, and d_status_frame 1110 and
        /// d_status_frame_geb 1030. In each of these pairs the _geb value equals the e_ value.
        /// d_numero_seriale (1122) and d_numero_seriale_geb (1034) do not follow the 80 offset.
        /// </summary>
        public const int d_comando = 1108; // 0x454;
        public const int d_comando_geb = 1028; // 0x404;
        public const int e_comando = 1028;
        public const int d_contrasto = 21301;
        public const int d_controllo_oggetti_grafici = 39346;
        public const int d_convert_bytes = 36202;
        public const int d_count_indicatori = 2810; // 0xafa;
        public const int d_count_rewrite = 2838; // 0xb16;
        public const int e_count_rewrite = 1412; // 0x584;
        public const int d_counter_1 = 2861; // 0xb2d;
        public const int e_counter_1 = 1390;
        public const int d_ctr_blinking = 27424; // 0x6b20;
        public const int d_ctr_ibus_comm = 49204; // 0xc034;
        public const int d_ctr_keypad_address = 49820; // 0xc29c;
        public const int d_ctr_next_test = 45572; // 0xb204;
        public const int e_ctr_next_test = 61936; // 0xf1f0
        public const int d_ctr_scrolling = 27968; // 0x6d40;
        public const int d_dato_ab = 1104; // 0x450;
        public const int e_dato_ab = 1024; // 0x400;
        public const int d_dato_ab_geb = 1024; // 0x400;
        /// <summary>
        /// d_secondidal2000, d_diff, d_step, d_predsample, d_diffq and d_state step by 4 from 2758
        /// to 2778. d_temperatura_1 sits 2 below the run, at 2756.
        /// </summary>
        public const int d_diff = 2762; // 0xacA;
        public const int d_diffq = 2774; // 0xad6;
        public const int d_display_bit_mask = 36252; // 0x8d9c;
        public const int d_display_set_inserim = 38512; // 0x9670;
        public const int d_display_settings = 39304; // 0x9988;
        public const int d_display_show_logger = 38768; // 0x9770;
        public const int d_disponibili = 1040;
        public const int e_disponibili = 1086;
        public const int d_divieto_accesso = 20082;
        public const int e_duty_out = 1396;
        public const int d_estate = 20058; // 0x4e5a;
        public const int d_exec_geb_command = 46970; // 0xb77a;
        public const int d_exec_ka_command = 47138; // 0xb822;
        public const int e_exec_command = 62236;
        public const int d_exit = 56300; // 0xdbec;
        public const int e_exit = 64370; // 0xfb72;
        public const int d_fast_counter = 2868; // 0xb34;
        public const int e_fast_counter = 1417; // 0x589;
        /// <summary>
        /// d_fast_response_1 and d_fast_response_2 are 26 apart (24738, 24764). e_fast_response_0
        /// to e_fast_response_3 keep the same step of 26, from 60434 to 60512.
        /// </summary>
        public const int d_fast_response_1 = 24738; // 0x60a2;
        public const int d_fast_response_2 = 24764; // 0x60bc;
        public const int e_fast_response_0 = 60434;
        public const int e_fast_response_1 = 60460;
        public const int e_fast_response_2 = 60486;
        public const int e_fast_response_3 = 60512;
        public const int d_fast_timers = 2819; // 0xb03;
        public const int e_fast_timers = 1413; // 0x585;
        public const int d_fast_z_counter = 2714; // 0xa9a;
        public const int e_fast_z_counter = 1232; // 0x4d0;
        /// <summary>
        /// d_filtra_zone, d_filtra_zone_1 and d_filtra_zone_2 step by 46 (22818, 22864, 22910).
        /// e_filtra_zone, e_filtra_zone_1 and e_filtra_zone_2 step by the same 46 (57768, 57814,
        /// 57860).
        /// </summary>
        public const int d_filtra_zone = 22818; // 0x5922;
        public const int d_filtra_zone_1 = 22864; // 0x5950;
        public const int d_filtra_zone_2 = 22910; // 0x597e;
        public const int e_filtra_zone = 57768;
        public const int e_filtra_zone_1 = 57814;
        public const int e_filtra_zone_2 = 57860;
        public const int d_firmware_rel = 21344;
        public const int d_flash_regen = 50782; // 0xC65e;
        public const int e_flash_program = 62518;
        public const int e_flash_regen = 62888; // 0xf5a8;
        /// <summary>
        /// Every value from 2809 (d_formato_data_ora) to 2820 (d_sys_timers) is used by exactly one
        /// d_ name. The run includes the three d_presc_ names, d_timer_bit and d_fast_timers.
        /// </summary>
        public const int d_formato_data_ora = 2809; // 0xaf9;
        /// <summary>
        /// d_formato_ita, d_formato_usa, d_formato_iso and d_mappa_icone step by 16, from 20804 to
        /// 20852.
        /// </summary>
        public const int d_formato_iso = 20836; // 0x00005164;
        public const int d_formato_ita = 20804; // 0x00005144;
        public const int d_formato_usa = 20820; // 0x00005154;
        /// <summary>
        /// d_frame_disp_addr is 65200, the start of the d_ values above 65000. Five names carry the
        /// same value under the d_, e_ and pw_ prefixes: serial_number 65216, prod_date_time 65220,
        /// random_number 65228, vcc_trim 65232 and revision 65234. d_is_a_new_display sits last, at
        /// 65238.
        /// </summary>
        public const int d_frame_disp_addr = 65200;
        public const int d_free_space = 1130;
        public const int d_freq_meas = 2578; // $a12;
        public const int d_fronte = 2846; // b1e;
        public const int d_fronte_comune = 26526; // 0x679e;
        public const int d_fronte_comune_4100 = 25362; // 0x6312;
        public const int d_fronte_comune_aggancio_4100 = 25388; // 0x632c;
        public const int d_fronte_discesa_1 = 26484; // 0x6774;
        public const int d_fronte_salita_1 = 26366; // 0x66fe;
        public const int d_gestione_uscite = 24974; // 0x618e;
        public const int e_gestione_uscite = 60048;
        public const int d_get_max_value = 51472; // 0xc910;
        public const int d_get_pin_start = 43610; // 0xaa5a;
        public const int d_gimme_freq = 25780;
        public const int d_glob_header = 2851;
        public const int d_gprs_connection = 19974; // 0x4e06;
        public const int d_gprs_connection_2 = 19986; // 0x4e12;
        public const int d_grafic_bit_mask = 41178; // 0xa0da;
        public const int d_grafic_edit_box = 39444;
        public const int d_grafic_edit_datetime = 41480; // 0xa208;
        public const int d_grafic_get_pin = 41786; // 0xa33a;
        public const int d_grafic_icon_blinking = 42346; // 0xa56a;
        public const int d_grafic_set_display = 43110; // 0xa866;
        public const int d_grafic_set_inserim = 42414;
        public const int d_grafic_show_logger = 42844; // 0xa75c;
        public const int d_header_count = 2850; // 0xb22;
        public const int d_ibus_baudrate = 2835; // 0xb13;
        public const int e_ibus_baud_rate = 1421; // 0x58d;
        public const int e_info_perif = 1378; // 0x562;
        public const int e_int_ibus_s = 63608;
        public const int e_jr_erase = 62436;
        /// <summary>
        /// e_k_stato_linea at 57344 starts a group that runs up to e_k_timer_y at 57467. Its value
        /// equals pw_Vector, also 57344. e_k_int and e_k_int_abil are 8 apart (57392, 57400), and
        /// e_k_baud_rate and e_k_timer_y are 3 apart (57464, 57467).
        /// </summary>
        public const int e_k_baud_rate = 57464; // 0xe078;
        public const int e_k_int = 57392; // x0000e030;
        public const int e_k_int_abil = 57400; //0x0000e038;
        public const int e_k_stato_linea = 57344;
        public const int e_k_timer_y = 57467;
        /// <summary>
        /// e_sys1 (1186) is 1 above e_sys0 (1185), which is declared later. pw_sys0 and pw_sys1 are
        /// 1360 and 1361. d_sys_0 to d_sys_4 step by 1 from 1991 to 1995, and d_FrameDisplay
        /// follows at 1996.
        /// </summary>
        public const int e_sys1    = 1186;
        public const int d_icons_posizioni = 21102;
        public const int d_incr_stack_comando = 48786; // 0x0000be92;
        public const int d_index = 2874; // 0x00000B3A;
        public const int d_index_volume = 2873; // 0x00000B39;
        public const int d_indicator_dx_16x4 = 19894;
        public const int d_indicator_sx_16x4 = 19886;
        public const int d_indicatori_temperatura = 54366; // 0x0000D45E;
        public const int d_info_proxi = 3668; // 0x00000E54;
        public const int d_info_tastiera = 3678; // 0x00000E5E;
        public const int d_init_IBUS  = 45622;
        public const int d_init_calibrazione = 25724; // 0x0000647C;
        public const int d_init_count = 2871; // 0x00000B37;
        public const int d_init_display = 26710; // 0x00006856;
        public const int d_init_lcd_low_level = 26902; // 0x00006916;
        public const int d_init_spi = 27068; // 0x000069BC;
        public const int d_init_startup = 44440;
        public const int d_input_keypad_address = 21401;
        public const int d_input_proxy_address = 21481;
        public const int d_int_S_Ibus = 46054; // 0x0000B3E6;
        public const int d_inverno = 20046; // 0x00004E4E;
        public const int d_is_a_new_display = 65238;
        public const int d_k_ibus_baudrate = 21398;
        public const int d_k_ibus_timeout = 21395;
        public const int d_k_stato_linea = 18638;
        public const int d_key_buffer = 1066; // 0x0000042A;
        public const int d_key_byte = 2852; // 0x00000B24;
        public const int d_key_write = 2588; // 0x00000A1C;
        public const int d_keypad_model = 21327;
        public const int d_last_usable_voice = 2622; // 0x00000A3E;
        /// <summary>
        /// d_lcd_line0 to d_lcd_line3 step by 20, from 2380 to 2440. d_blink_char keeps the step at
        /// 2460.
        /// </summary>
        public const int d_lcd_line0 = 2380; // 0x0000094C;
        public const int d_lcd_line1 = 2400; // 0x00000960;
        public const int d_lcd_line2 = 2420; // 0x00000974;
        public const int d_lcd_line3 = 2440; // 0x00000988;
        public const int d_lcd_runtime = 1918; // 0x0000077E;
        /// <summary>
        /// d_led_com and d_buzzer_com are 1880 and 1875. Their _geb forms are 1060 and 1061, so the
        /// _geb values are adjacent but in the opposite order. e_buzzer_com is 1107.
        /// </summary>
        public const int d_led_com = 1880; //0x00000758;
        public const int d_led_com_geb = 1060; // 0x00000424;
        public const int d_led_process = 52824; // 0x0000CE58;
        public const int e_lettura_address = 61974;
        public const int e_lettura_address_low = 61240;
        public const int e_lettura_low = 61374;
        public const int e_lettura_switch = 1394;
        public const int d_line_telef = 19926; // 0x00004DD6;
        public const int d_lista_chars_editbox_alfan = 34662; // 0x00008766;
        public const int d_logoinim = 20418; // 0x00004FC2;
        public const int d_low_level_buzzer = 53268; // 0x0000D014;
        public const int e_low_level_buzzer = 62592;
        public const int d_low_zone_point = 2650; // 0x00000A5A;
        public const int e_low_zone_point = 1242; // 0x000004DA;
        public const int d_luminosita = 21290;
        public const int d_main = 43846; // 0x0000AB46;
        public const int e_main = 60726; // 0x0000ED36;
        public const int d_malfunz_uscite = 1874; // 0x00000752;
        public const int e_malfunz_uscite = 1106;
        public const int d_mappa_icone = 20852; // 0x00005174;
        public const int d_mappa_tasti_alfanum = 20958; // 0x000051DE;
        /// <summary>
        /// d_mask_byte, d_mask_byte_neg and d_mask_word step by 8 (18686, 18694, 18702), and
        /// d_mask_word_neg is 32 above d_mask_word, at 18734. e_mask and e_mask_not are also 8
        /// apart (57448 and 57456), as are pw_mask and pw_mask_not (57379 and 57387).
        /// </summary>
        public const int d_mask_byte = 18686;
        public const int d_mask_byte_neg = 18694;
        public const int d_mask_nibble = 18442; // 0x0000480A;
        public const int d_mask_word = 18702;
        public const int d_mask_word_neg = 18734;
        public const int e_mask = 57448;
        public const int e_mask_not = 57456;
        public const int d_max_adpcm = 2626; // 0x00000A42;
        public const int d_measure_time = 2584;
        public const int d_media_tono = 2634; // 0x00000A4A;
        public const int d_media_tono_1 = 2638; // 0x00000A4E;
        public const int e_net_functions = 57412;
        public const int d_net_rx_wait_end_command = 46702;
        public const int e_net_rx_wait_end_command = 63950;
        public const int d_no_communication = 21361;
        public const int d_not_in_config = 21378;
        public const int d_numero_seriale = 1122; // 0x00000462;
        public const int d_numero_seriale_geb = 1034; // 0x0000040A;
        public const int e_numero_seriale = 1042;
        public const int d_obj_result = 1138; // 0x00000472;
        public const int d_obj_size = 21114; // 0x0000527A;
        /// <summary>
        /// d_old_out_status (2863) sits directly below d_out_tobe_on (2864). e_old_out_status is
        /// 1419, well above e_out_tobe_on at 1402. The names out_tobe_on, out_tobe_off, out_on and
        /// out_on_1 keep the same order and a step of 1 in both sets: 2864 to 2867 and 1402 to
        /// 1405.
        /// </summary>
        public const int d_old_out_status = 2863; // 0x00000B2F;
        public const int e_old_out_status = 1419; // 0x0000058B;
        public const int d_opzioni = 2860; // 0x00000B2C;
        public const int d_out_beep = 2870; // 0x00000B36;
        public const int e_out_beep = 1406; // 0x0000057E;
        public const int d_out_on = 2866; // 0x00000B32;
        public const int e_out_on = 1404; // 0x0000057C;
        public const int d_out_on_1 = 2867; // 0x00000B33;
        public const int e_out_on_1 = 1405; // 0x0000057D;
        public const int d_out_tobe_off = 2865; // 0x00000B31;
        public const int e_out_tobe_off = 1403; // 0x0000057B;
        public const int d_out_tobe_on = 2864; // 0x00000B30;
        public const int e_out_tobe_on = 1402; // 0x0000057A;
        public const int e_output = 1391; // 0x0000056F;
        public const int d_p_fronte_discesa = 2572; // 0x00000A0C;
        public const int d_p_fronte_salita = 2568; // 0x00000A08;
        public const int d_perif_scomparse = 19950; // 0x00004DEE;
        public const int d_perif_scomparse_2 = 19962; // 0x00004DFA;
        public const int d_perif_tamper = 19998; // 0x00004E1E;
        public const int d_perif_tamper_2 = 20010; // 0x00004E2A;
        public const int d_pre_1_min = 2862; // 0x00000B2E;
        public const int e_pre_1_min = 1389; // 0x0000056D;
        public const int d_predsample = 2770; // 0x00000AD2;
        public const int d_presc_1sec = 2814; // 0x00000AFE;
        public const int d_presc_30msec = 2813; // 0x00000AFD;
        public const int d_presc_5msec = 2812; // 0x00000AFC;
        public const int e_presc_5ms = 1393; // 0x00000571;
        public const int d_presc_buzzer_1sec = 2818; // 0x00000B02;
        public const int e_presc_buzzer_1sec = 1395; // 0x00000573;
        public const int d_prev_calc = 2576; // 0x00000A10;
        public const int d_prev_value = 2624; // 0x00000A40;
        public const int d_prg_analog_out = 1881; // 0x00000759;
        public const int e_prg_analog_out = 1112; // 0x00000458;
        public const int d_prg_terminal = 1184; // 0x000004A0;
        public const int e_prg_terminal = 1113; // 0x00000459;
        public const int d_prg_zone = 1206; // 0x000004B6;
        public const int e_prg_zone = 1056; // 0x00000420;
        public const int d_processo_zone = 22958; // 0x000059AE;
        public const int e_processo_zone = 58088;
        /// <summary>
        /// d_prod_date_time, e_prod_date_time and pw_prod_date_time are all 65220. Each is a
        /// separate literal, so changing one leaves the other two at 65220.
        /// </summary>
        public const int d_prod_date_time = 65220;
        public const int e_prod_date_time = 65220;
        public const int d_proxi_freq = 2580; // 0x00000A14;
        public const int d_proxi_freq_def = 2582; // 0x00000A16;
        public const int d_proxy_disabled = 21460;
        public const int d_proxy_enabled = 21439;
        /// <summary>
        /// The fifteen d_ptr_ names from d_ptr_update_all_lines (1888) to d_ptr_stato_aree (1916)
        /// step by exactly 2. d_lcd_runtime follows at 1918. d_ptr_command is not part of this run;
        /// its value is 1134.
        /// </summary>
        public const int d_ptr_bit_mask = 1898; // 0x0000076A;
        public const int d_ptr_blink_lines = 1892; // 0x00000764;
        public const int d_ptr_command = 1134; // 0x0000046E;
        public const int d_ptr_date_time = 1894; // 0x00000766;
        public const int d_ptr_edit_box = 1896; // 0x00000768;
        public const int d_ptr_get_pin = 1900; // 0x0000076C;
        public const int d_ptr_icon_blinking = 1908; // 0x00000774;
        public const int d_ptr_icon_catcher = 1904; // 0x00000770;
        public const int d_ptr_icon_sel_panel = 1906; // 0x00000772;
        public const int d_ptr_icon_selector = 1902; // 0x0000076E;
        public const int d_ptr_set_display = 1914; // 0x0000077A;
        public const int d_ptr_set_inserim = 1910; // 0x00000776;
        public const int d_ptr_show_logger = 1912; // 0x00000778;
        public const int d_ptr_stato_aree = 1916; // 0x0000077C;
        public const int d_ptr_update_all_lines = 1888; // 0x00000760;
        public const int d_ptr_update_line = 1890; // 0x00000762;
        public const int d_quick_counter = 2869; // 0x00000B35;
        public const int e_quick_counter = 1392; // 0x00000570;
        public const int d_radio_not_sel = 19818; // 0x00004D6A;
        public const int d_radio_sel = 19808; // 0x00004D60;
        public const int d_radiolina = 20404; // 0x00004FB4;
        public const int d_ram_zones = 2672; // 0x00000A70;
        public const int e_ram_zones = 1246;
        public const int d_random_number = 65228;
        public const int e_random_number = 65228;
        public const int d_refresh_display = 27098; // 0x000069da;
        public const int d_revision = 65234;
        public const int e_revision = 65234;
        public const int d_risponditore_abil = 19914; // 0x00004dca
        /// <summary>
        /// d_sample_counter, d_time_out_voce, d_last_usable_voice, d_prev_value, d_max_adpcm,
        /// d_tone_max, d_tone_measure, d_tone_measure_1 and d_media_tono step by 2 from 2618 to
        /// 2634. d_media_tono_1, d_voice_energy_panel_1 and d_voice_energy then step by 4, to 2646.
        /// </summary>
        public const int d_sample_counter = 2618; // 0x00000A3a;
        public const int d_saved = 2724; // 0x00000aa4;
        public const int e_sblocca_uscite = 62506;
        public const int d_scansione_tasti = 52946;
        public const int d_scrivi_banco_0 = 25710;
        /// <summary>
        /// Letter case makes separate names. e_sec_timers (1346) and e_SecTimers (61436) are
        /// different constants, and so are pw_sec_timers (1413) and pw_SecTimers (61704).
        /// </summary>
        public const int d_sec_timers = 2472; // 0x000009a8;
        public const int e_sec_timers = 1346; // 0x00000542;
        public const int d_secondidal2000 = 2758; // 0x00000ac6;
        public const int d_serial_number = 65216;
        public const int e_serial_number = 65216;
        public const int e_serial_char = 1188;
        public const int d_set_frequenza = 25684;
        public const int d_settings_tast = 1126; // 0x00000466;
        public const int d_setup_line = 29072; // 0x00007190;
        public const int d_sgancia = 26592; // 0x000067e0;
        public const int d_sgancia_4100 = 25336; // 0x000062f8;
        public const int d_show_temperature = 55436; // 0x0000d88c;
        public const int d_slow_flush = 43446; // 0x0000A9B6;
        /// <summary>
        /// d_timer_fast_zone, d_fast_z_counter and d_smart_timers take 2712, 2714 and 2716. In the
        /// e_ set, e_timer_fast_zone and e_fast_z_counter are 4 apart (1228, 1232), and
        /// e_smart_timers is far off at 1360.
        /// </summary>
        public const int d_smart_timers = 2716; // 0x00000A9C;
        public const int e_smart_timers = 1360; // 0x00000550;
        public const int d_space_calc = 22614; // 0x00005856;
        public const int d_spm = 21170; // 0x000052B2;
        public const int d_state = 2778; // 0x00000ADA;
        public const int d_stato_cent_tast = 2811; // 0x00000AFB;
        public const int d_stato_indicatori = 1136; // 0x00000470;
        public const int d_status_frame = 1110; // 0x00000456;
        public const int e_status_frame = 1030; // 0x00000406;
        public const int d_status_frame_geb = 1030; // 0x00000406;
        public const int d_step = 2766; // 0x00000Ace;
        public const int e_sys0 = 1185; //0x000004a1;
        public const int d_sys_0 = 1991; // 0x000007C7;
        public const int d_sys_1 = 1992; // 0x000007C8;
        public const int d_sys_2 = 1993; // 0x000007C9;
        public const int d_sys_3 = 1994; // 0x000007CA;
        public const int d_sys_4 = 1995; // 0x000007CB;
        public const int d_sys_timers = 2820; // 0x00000B04;
        public const int e_sys_timers = 1352; // 0x00000548;
        public const int d_tappa_numero = 36180; // 0x00008d54;
        public const int e_tamper_bit_erase = 62442;
        public const int d_tasti_bit_mask = 20936;
        public const int d_tasti_date_time = 21315;
        /// <summary>
        /// d_tasti_menu is 20928. d_tasti_icon_selector, d_tasti_set_inserim and
        /// d_tasti_set_display step by 6 from 20942 to 20954. d_mappa_tasti_alfanum follows 4
        /// later, at 20958.
        /// </summary>
        public const int d_tasti_icon_selector = 20942;
        public const int d_tasti_menu = 20928;
        public const int d_tasti_set_display = 20954; // 0x000051DA;
        public const int d_tasti_set_inserim = 20948; // 0x000051D4;
        public const int d_tasti_show_logger = 21322;
        public const int d_teleass_abil = 19902; // 0x00004DBE;
        /// <summary>
        /// Every value from 1389 (e_pre_1_min) to 1413 (e_fast_timers) is used by exactly one e_
        /// name: 25 constants. It includes e_temp_address_1, e_temp_address_2, e_temp_address_calc,
        /// e_address_counter and e_address. After a gap, e_timer_bit to e_test fill 1416 to 1422.
        /// e_temp_address itself is 1184, outside both runs.
        /// </summary>
        public const int e_temp_address = 1184;// 0x000004a0;
        public const int e_temp_address_1 = 1397;
        public const int e_temp_address_2 = 1398;
        public const int e_temp_address_calc = 1399;
        public const int d_temperatura = 1882; // 0x0000075a;
        public const int d_temperatura_1 = 2756; // 0x00000ac4;
        public const int d_test = 2872; // 0x00000b38;
        public const int e_test = 1422; // 0x0000058e;
        public const int d_test_actual_freq = 2720;
        public const int d_test_ic = 44898; // 0x0000af62;
        public const int e_test_ic = 61564;
        public const int d_time_out_voce = 2620; // 0x00000a3c;
        public const int e_timer_bit = 1416; // 0x00000588;
        public const int d_timer_bit = 2816; // 0x00000b00;
        public const int e_timer_fast_zone = 1228; // 0x000004cc;
        public const int d_timer_fast_zone = 2712; // 0x00000a98;
        public const int e_timer_w = 1226; // 0x000004ca;
        public const int e_timer_y = 1411; // 0x00000583;
        public const int d_timeout_voce = 21540;
        public const int d_timerRB = 51390; // 0x0000C8BE;
        public const int d_timerRD0 = 51066; // 0x0000C77A;
        public const int d_timerRE = 46090;
        public const int d_tipo_codifica = 2856; // 0x00000B28;
        public const int d_tit_front_tamper_enab = 21519;
        public const int d_tit_rear_tamper_enab = 21498;
        public const int d_title_proxy_enabled = 21418;
        public const int d_tone_max = 2628; // 0x00000A44;
        public const int d_tone_max_cnt = 2855; // 0x00000B27;
        public const int d_tone_max_cnt_out = 2858; // 0x00000B2A;
        public const int d_tone_max_out = 2857; // 0x00000B29;
        public const int d_tone_measure = 2630; // 0x00000A46;
        public const int d_tone_measure_1 = 2632; // 0x00000A48;
        public const int d_tone_measure_out = 2859; // 0x00000B2B;
        public const int d_tone_measure_out_1 = 2648; // 0x00000A58;
        public const int d_transp_read = 26064; // 0x000065d0;
        public const int d_TranspCounter = 2845;
        public const int d_update_stato_aree = 34894; // 0x0000884e;
        public const int d_v_win = 2670; // 0x00000a6e;
        public const int e_v_win = 1236; // 0x4d4;
        public const int d_val_analog = 2654; // 0x00000a5e;
        public const int d_val_analog_1 = 2662; // 0x00000a66;
        public const int d_valori_letti = 1220; // 0x000004c4;
        public const int e_valori_letti = 1046; // 0x00000416;
        public const int d_var_set_freq = 2586; // 0x00000a1a;
        public const int d_vcc_trim = 65232;
        public const int d_ver_count_1 = 2853; // 0x00000b25;
        public const int d_ver_count_2 = 2854; // 0x00000b26;
        /// <summary>
        /// d_vett_funz_play and d_vett_funz_rec are 6 apart (18432 and 18438), and d_mask_nibble
        /// follows 4 later at 18442. d_vett_funz_play is the lowest of the d_ values in the 18000s.
        /// </summary>
        public const int d_vett_funz_play = 18432; // 0x00004800;
        public const int d_vett_funz_rec = 18438; // 0x00004806;
        public const int d_voice_buffer = 2898; // 0x00000b52;
        public const int d_voice_energy = 2646; // 0x00000A56;
        public const int d_voice_energy_panel = 1132; // 0x0000046c;
        public const int d_voice_energy_panel_1 = 2642; // 0x00000A52;
        public const int d_voice_index = 2896; // 0x00000b50;
        public const int d_volume = 19874;
        /// <summary>
        /// d_volume_liv_1 to d_volume_liv_6 step by 34, from 20200 to 20370, and d_radiolina keeps
        /// the step at 20404. For example, 20336 + 34 = 20370.
        /// </summary>
        public const int d_volume_liv_1 = 20200;
        public const int d_volume_liv_2 = 20234; // 0x00004f0a;
        public const int d_volume_liv_3 = 20268; // 0x00004f2c;
        public const int d_volume_liv_4 = 20302; // 0x00004f4e;
        public const int d_volume_liv_5 = 20336; // 0x00004f70;
        public const int d_volume_liv_6 = 20370; // 0x00004f92;
        public const int d_volume_steps = 18766;
        public const int d_volume_voce = 2722; // 0x00000aa2;
        public const int d_zone_analogiche = 2700; // 0x00000a8c;
        public const int d_zones_adj = 1218; // 0x000004c2;
        public const int d_zones_init = 22678;
        /// <summary>
        /// In all three sets the dummy_int value is 2 above exit: d_ 56300 and 56302, e_ 64370 and
        /// 64372, pw_ 64324 and 64326. The step from start to exit is 38 in the e_ and pw_ sets
        /// (64332 to 64370, 64286 to 64324) but 146 in the d_ set (56154 to 56300). d_flush sits 2
        /// above d_dummy_int, at 56304.
        /// </summary>
        public const int d_dummy_int = 56302;
        public const int d_flush = 56304;
        public const int e_dummy_int = 64372; // 0xfb74;
        public const int e_start = 64332; // x0000fb4c;
        public const int d_start = 56154; // 0x0000db5a
        /// <summary>
        /// e_val_analog_1 is 12 above e_val_analog (1190, 1202). d_val_analog_1 is 8 above
        /// d_val_analog (2654, 2662).
        /// </summary>
        public const int e_val_analog = 1190; // 0x000004a6;
        public const int e_val_analog_1 = 1202; // 0x000004b2;
        public const int e_vcc_trim = 65232;
        public const int e_zone_analogiche = 1214; // 0x000004be;
        public const int e_zones_adj = 1168; // 0x00000490;
        public const int e_zones_init = 57624; // 0x0000e118;

        /// <summary>
        /// The eep_sl_ names start here. Their values run from 0 (eep_sl_rubo_spazio) to 65736
        /// (eep_sl_messaggi). Several are sums of powers of two: eep_sl_macro_sms 32768 (0x8000),
        /// eep_sl_indice_sms 40960 (0xA000), eep_sl_greeting 61440 (0xF000) and eep_sl_fat_messaggi
        /// 65536 (0x1_0000).
        /// </summary>
        public const int eep_sl_GSM_module_revision = 12;
        /// <summary>
        /// eep_sl_LIMITE_CREDITO, eep_sl_ricevi_deviati, eep_sl_opzioni_generiche,
        /// eep_sl_n_attempts, eep_sl_n_messages and eep_sl_tel_options fill every value from 4465
        /// to 4470, one each. eep_sl_phone_number follows 4 later, at 4474.
        /// </summary>
        public const int eep_sl_LIMITE_CREDITO = 4465;
        /// <summary>
        /// The three volume names here and eep_sl_TEMP_REQ_CREDIT, eep_sl_option_req_credit and
        /// eep_sl_param_req_credit fill every value from 4096 to 4101, one each.
        /// </summary>
        public const int eep_sl_SIM900_volume_BALANCE = 4096;
        public const int eep_sl_SIM900_volume_IN = 4097;
        public const int eep_sl_SIM900_volume_OUT = 4098;
        /// <summary>
        /// eep_sl_SOS_auto_SMS is 5015 and eep_sl_eventi is 4939. eep_sl_panel_codes (5156) is 1
        /// above eep_sl_TEMP_RIT_EMERGENCY (5155).
        /// </summary>
        public const int eep_sl_SOS_auto_SMS = 5015;
        public const int eep_sl_TEMP_REQ_CREDIT = 4099;
        public const int eep_sl_TEMP_RIT_EMERGENCY = 5155;
        /// <summary>
        /// eep_sl_factory_data, eep_sl_abs_lingua and eep_sl_GSM_module_revision take 10, 11 and
        /// 12. eep_sl_imei_code follows 30 later, at 42.
        /// </summary>
        public const int eep_sl_abs_lingua = 11;
        /// <summary>
        /// eep_sl_greeting, eep_sl_apn_name, eep_sl_user_apn, eep_sl_pass_apn and eep_sl_port step
        /// by 30 from 61440 to 61560. eep_sl_domain_name is 6 above eep_sl_port (61566), and
        /// eep_sl_user_name is 100 above that (61666).
        /// </summary>
        public const int eep_sl_apn_name = 61470;
        public const int eep_sl_diagnostic_enable = 12240;
        public const int eep_sl_domain_name = 61566;
        /// <summary>
        /// eep_sl_dummy_byte_numtel is 5060 above eep_sl_numero_telefonico (17348 − 12288).
        /// eep_sl_dummy_byte_macro is 1900 above eep_sl_macro_sms (34668 − 32768).
        /// eep_sl_dummy_byte_sms is 9800 above eep_sl_indice_sms (50760 − 40960).
        /// </summary>
        public const int eep_sl_dummy_byte_macro = 34668;
        public const int eep_sl_dummy_byte_numtel = 17348;
        public const int eep_sl_dummy_byte_sms = 50760;
        public const int eep_sl_eventi = 4939;
        public const int eep_sl_factory_data = 10;
        /// <summary>
        /// eep_sl_fat_messaggi (65536) and eep_sl_messaggi (65736, 200 higher) are the only eep_sl_
        /// values above 65535. They do not fit in a ushort, while the other eep_sl_ values do.
        /// </summary>
        public const int eep_sl_fat_messaggi = 65536;
        public const int eep_sl_greeting = 61440;
        public const int eep_sl_imei_code = 42;
        public const int eep_sl_indice_sms = 40960;
        public const int eep_sl_macro_sms = 32768;
        public const int eep_sl_messaggi = 65736;
        public const int eep_sl_n_attempts = 4468;
        public const int eep_sl_n_messages = 4469;
        public const int eep_sl_numero_telefonico = 12288;
        public const int eep_sl_option_req_credit = 4100; // 0x1004
        public const int eep_sl_opzioni_generiche = 4467;
        public const int eep_sl_panel_codes = 5156;
        /// <summary>
        /// eep_sl_panel_info, eep_sl_diagnostic_enable, eep_sl_serial_number_prod_16 and
        /// eep_sl_panel_revision_mem step by 16 from 12224 to 12272. eep_sl_panel_platform_mem
        /// follows 2 later, and eep_sl_numero_telefonico follows at 12288.
        /// </summary>
        public const int eep_sl_panel_info = 12224;
        public const int eep_sl_panel_platform_mem = 12274;
        public const int eep_sl_panel_revision_mem = 12272;
        public const int eep_sl_param_req_credit = 4101;
        public const int eep_sl_pass_apn = 61530;
        public const int eep_sl_phone_number = 4474;
        public const int eep_sl_port = 61560;
        public const int eep_sl_ricevi_deviati = 4466;
        /// <summary>
        /// eep_sl_rubo_spazio is 0, the lowest eep_sl_ value, 10 below eep_sl_factory_data.
        /// </summary>
        public const int eep_sl_rubo_spazio = 0;
        public const int eep_sl_serial_number_prod_16 = 12256;
        public const int eep_sl_tel_options = 4470;
        public const int eep_sl_user_apn = 61500;
        public const int eep_sl_user_name = 61666;

        /// <summary>
        /// The pw_ names start here. Several reuse a d_ or e_ suffix with a different value, for
        /// example pw_main 62598 against e_main 60726 and d_main 43846.
        /// </summary>
        public const int pw_CreateStrings = 60480;
        public const int pw_Exec_S_Command = 57720;
        public const int pw_GeneralWarning = 60458;
        public const int pw_Ibus_S = 1426;
        /// <summary>
        /// pw_InitRam is the lowest of the pw_Init names, at 62040. pw_InitUart1 (62204) sits below
        /// pw_InitUart0 (62286). pw_InitClk, pw_InitAll, pw_InitAdc, pw_InitWdg and pw_InitTmr rise
        /// from 62430 to 62538, just below pw_main at 62598.
        /// </summary>
        public const int pw_InitAdc = 62492;
        public const int pw_InitAll = 62462;
        public const int pw_InitClk = 62430;
        public const int pw_InitRam = 62040;
        public const int pw_InitTmr = 62538;
        public const int pw_InitUart0 = 62286;
        public const int pw_InitUart1 = 62204;
        public const int pw_InitWdg = 62512;
        public const int pw_Manage_S_Signal = 57588;
        public const int pw_PortConfigure = 62330;
        /// <summary>
        /// pw_dato_ab, pw_comando, pw_numero_seriale and pw_PwrProgramData take 1024, 1028, 1030
        /// and 1034. pw_PwrStatusFlags and pw_PwrStatusComplete sit 2 apart, at 1072 and 1074.
        /// </summary>
        public const int pw_PwrProgramData = 1034;
        public const int pw_PwrStatusComplete = 1074;
        public const int pw_PwrStatusFlags = 1072;
        public const int pw_Runtime_Supplier_Manage = 58238;
        public const int pw_S_reset = 57550;
        public const int pw_SecTimers = 61704;
        public const int pw_SupplyComm = 1381;
        public const int pw_TimersGlb = 1388;
        /// <summary>
        /// pw_TransmitBIT0, pw_TransmitBIT1 and pw_TransmitToSerialAlim step by 10, from 58550 to
        /// 58570.
        /// </summary>
        public const int pw_TransmitBIT0 = 58550;
        public const int pw_TransmitBIT1 = 58560;
        public const int pw_TransmitToSerialAlim = 58570;
        public const int pw_Vector = 57344;
        public const int pw_alim_rx_tx_pointer = 1375;
        /// <summary>
        /// pw_start_rx_alim_low, pw_vect_timer_c, pw_fronte_di_start, pw_bit_di_start and
        /// pw_bit_seriale_alim_sample rise as 57958, 58010, 58054, 58078 and 58126. All are below
        /// pw_Runtime_Supplier_Manage at 58238.
        /// </summary>
        public const int pw_bit_di_start = 58078;
        public const int pw_bit_seriale_alim_sample = 58126;
        /// <summary>
        /// pw_broadcast_on, pw_broadcast_off, pw_jr_erase and pw_flash_program step by 6 from 62994
        /// to 63012. The first three are exactly 570 above their e_ forms; for example, 62994 −
        /// 62424 = 570. pw_flash_program does not keep that offset: it is 494 above e_flash_program
        /// (62518).
        /// </summary>
        public const int pw_broadcast_off = 63000;
        public const int pw_broadcast_on = 62994;
        /// <summary>
        /// pw_controllo_1, pw_controllo_2, pw_tempo_controllo_bus, pw_bus_address, pw_bus_number,
        /// pw_wdt_control and pw_test step by 2 from 1435 to 1447. pw_info_perif follows 1 later,
        /// at 1448.
        /// </summary>
        public const int pw_bus_address = 1441;
        public const int pw_bus_checksum = 1410;
        public const int pw_bus_number = 1443;
        public const int pw_bus_pointer = 1400;
        public const int pw_comando = 1028;
        public const int pw_controllo_1 = 1435;
        public const int pw_controllo_2 = 1437;
        /// <summary>
        /// pw_pre_1_min, pw_output, pw_count_bit_alim_rx, pw_count_byte_alim_rx,
        /// pw_count_bit_alim_tx, pw_count_byte_alim_tx, pw_state_serial_alim and
        /// pw_alim_rx_tx_pointer fill every value from 1368 to 1375, one each. pw_p_serial_alim
        /// follows at 1377.
        /// </summary>
        public const int pw_count_bit_alim_rx = 1370;
        public const int pw_count_bit_alim_tx = 1372;
        public const int pw_count_byte_alim_rx = 1371;
        public const int pw_count_byte_alim_tx = 1373;
        public const int pw_count_rewrite = 1412;
        public const int pw_dato_ab = 1024;
        public const int pw_disponibili = 1336;
        public const int pw_dummy_ram = 1470;
        public const int pw_errori_campo = 1365;
        public const int pw_errori_centrale = 1363;
        public const int pw_exec_command = 63388;
        public const int pw_exit = 64324;
        public const int pw_fast_timers = 1423;
        public const int pw_flash_program = 63012;
        public const int pw_flash_regen = 63048;
        public const int pw_fronte_di_start = 58054;
        public const int pw_ibus_baud_rate = 1434;
        public const int pw_ibus_rxtx_buff = 1458;
        public const int pw_info_perif = 1448;
        public const int pw_int_ibus_s = 57848;
        public const int pw_invio_dati_alim = 63036;
        public const int pw_jr_erase = 63006;
        public const int pw_k_baud_rate = 57367;
        public const int pw_k_tempo_controllo_bus = 57373;
        public const int pw_k_timer_a = 57370;
        public const int pw_main = 62598;
        public const int pw_mask = 57379;
        public const int pw_mask_not = 57387;
        /// <summary>
        /// pw_net_count_fm_rx and pw_net_rx1_for_write are 8 apart (63986, 63994), as are
        /// pw_net_rx1_Wait_for_end and pw_net_tx1_send (64056, 64064). pw_net_tx1_send_last is 90
        /// above pw_net_tx1_send, at 64154.
        /// </summary>
        public const int pw_net_count_fm_rx = 63986;
        public const int pw_net_functions = 57352;
        public const int pw_net_rx1_Wait_for_end = 64056;
        public const int pw_net_rx1_for_write = 63994;
        public const int pw_net_rx_quiet = 63776;
        public const int pw_net_tx1_send = 64064;
        public const int pw_net_tx1_send_last = 64154;
        public const int pw_numero_seriale = 1030;
        public const int pw_output = 1369;
        public const int pw_p_serial_alim = 1377;
        public const int pw_pre_1_min = 1368;
        public const int pw_prod_date_time = 65220;
        public const int pw_random_number = 65228;
        /// <summary>
        /// pw_vect_timer_a, pw_refresh_net_timer and pw_start are 12 apart each (64262, 64274,
        /// 64286).
        /// </summary>
        public const int pw_refresh_net_timer = 64274;
        public const int pw_reset_net = 63446;
        public const int pw_revision = 65234;
        public const int pw_ricevi_dati_campo = 63692;
        public const int pw_ricezione_campo = 1364;
        /// <summary>
        /// pw_sys0, pw_sys1, pw_ricezione_centrale, pw_errori_centrale, pw_ricezione_campo,
        /// pw_errori_campo and pw_serial_char fill every value from 1360 to 1366, one each.
        /// </summary>
        public const int pw_ricezione_centrale = 1362;
        public const int pw_rx_tx_alim_buffer = 1198;
        public const int pw_sec_timers = 1413;
        public const int pw_serial_char = 1366;
        public const int pw_serial_number = 65216;
        public const int pw_start_rx_alim_low = 57958;
        public const int pw_state_serial_alim = 1374;
        public const int pw_sys0 = 1360;
        public const int pw_sys1 = 1361;
        public const int pw_sys_timers = 1419;
        public const int pw_tempo_controllo_bus = 1439;
        public const int pw_test = 1447;
        /// <summary>
        /// pw_timer_a, pw_count_rewrite and pw_sec_timers take 1411, 1412 and 1413. pw_sys_timers
        /// and pw_fast_timers follow at 1419 and 1423.
        /// </summary>
        public const int pw_timer_a = 1411;
        /// <summary>
        /// pw_u0rx is 63608, the same value as e_int_ibus_s. The two are separate literals.
        /// pw_u1rx, pw_u0tx and pw_u1tx are 63502, 63552 and 63682.
        /// </summary>
        public const int pw_u0rx = 63608;
        public const int pw_u0tx = 63552;
        public const int pw_u1rx = 63502;
        /// <summary>
        /// pw_u1rx_vect and pw_u1tx_vect are 4 apart (1402, 1406). They sit between pw_bus_pointer
        /// (1400) and pw_bus_checksum (1410).
        /// </summary>
        public const int pw_u1rx_vect = 1402;
        public const int pw_u1tx = 63682;
        public const int pw_u1tx_vect = 1406;
        public const int pw_vcc_trim = 65232;
        /// <summary>
        /// The pw_vect_timer_ values fall as the letter rises: a is 64262, b is 61838 and c is
        /// 58010.
        /// </summary>
        public const int pw_vect_timer_a = 64262;
        public const int pw_vect_timer_b = 61838;
        public const int pw_vect_timer_c = 58010;
        public const int pw_wdt_control = 1445;
        /// <summary>
        /// pw_wdt_refresh and pw_wdt_vect are 22 apart (61792, 61814). pw_vect_timer_b follows 24
        /// later, at 61838. pw_wdt_control is far below them, at 1445.
        /// </summary>
        public const int pw_wdt_refresh = 61792;
        public const int pw_wdt_vect = 61814;
        public const int pw_dummy_int = 64326;
        public const int pw_start = 64286;
    }
}
