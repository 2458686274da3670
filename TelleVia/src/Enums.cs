/*
 * Declares the named values used for devices, panels, connections, command results, log rows and
 * fields, event types and command codes. None of the types has behaviour. What matters is each
 * member's number, which comes from its position unless an initializer sets it, so inserting a
 * member shifts every implicit value after it. Several enums give one value two or more names, and
 * comparisons and switches treat those aliases as the same member. Four enums carry a DefaultValue
 * attribute naming a NULL member at -1, while some others put NULL at 0.
 */
using System.ComponentModel;

namespace TelleVia
{
    /// <summary>
    /// Members take 0 to 12 in declaration order, READER 0 and STAZ_ALIMENTAZIONE 12; adding a
    /// member anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum DeviceType
    {
        READER,
        EXPANSION,
        KEYBOARD,
        SIRENE,
        COMMGSM,
        VIDEO,
        SLBUZ,
        SENSORE,
        SONDA_TEMP,
        TAPPARELLE,
        FLEX10_R,
        NEBBIOGENO,
        STAZ_ALIMENTAZIONE,
    }

    /// <summary>
    /// Values run 0 to 3 in declaration order, and an unset field of this type holds the first
    /// member.
    /// </summary>
    public enum Clienti
    {
        CLIENTI_ITALIANI,
        CLIENTI_LORVIVO,
        CLIENTI_AUSTRALIA,
        CLIENTI_BRIROLIX
    }

    /// <summary>
    /// Numbers differ from DeviceType for matching names, for example KEYBOARD is 1 here but 2
    /// there, SIRENE 4 against 3, VIDEO 7 against 5, so a cast by value between the two enums does
    /// not carry the meaning across.
    /// </summary>
    public enum DeviceBerType
    {
        PROXI,
        KEYBOARD,
        EXPANDER,
        KEYBOARD_ABILITY,
        SIRENE,
        ISOLATOR,
        SL_BUS,
        VIDEO
    }

    /// <summary>
    /// LANG_ITA is 0 and LANG_AFR 14; casting an integer outside 0 to 14 still compiles and gives
    /// an unnamed value, so any range check is up to the caller.
    /// </summary>
    public enum Languages
    {
        LANG_ITA, //italian
        LANG_ENG, //english
        LANG_GRE, //greek
        LANG_TED, //tedesco
        LANG_SPA, //spagnolo
        LANG_POR, //portoghese
        LANG_OLA, //olandese
        LANG_FRA, //francese
        LANG_POL, //polacco
        LANG_RUS, //russo
        LANG_UNG, //ungherese
        LANG_CEC, //ceco
        LANG_CRO, //croato
        LANG_LIT, //lituano
        LANG_AFR  //african
    }

    /// <summary>
    /// ENABLE is 0, DISABLE 1 and VALUE 2.
    /// </summary>
    public enum OutputCommand
    {
        ENABLE,
        DISABLE,
        VALUE
    };

    /// <summary>
    /// DefaultValue is only metadata: default(Result) and any unassigned Result field are still 0,
    /// which is OK, so NULL appears only where code assigns it.
    /// </summary>
    [DefaultValue(Result.NULL)]
    public enum Result
    {
        OK,
        KO,
        NULL = -1,
        /// <summary>
        /// SUCCESS is the same value as OK, 0, so the two compare equal, and ToString on 0 may
        /// print either name.
        /// </summary>
        SUCCESS = OK,
    }

    public enum Panels
    {
        PR060,
        PR120,
        PR240,
        PR500,
        SOL30,
        SOL60
    };

    /// <summary>
    /// LAN equals PRIMELAN (2) and ONBOARD_LAN equals ONBOARD (1), so a switch can list only one
    /// name of each pair; two case labels for the same value do not compile.
    /// </summary>
    public enum ConnectionType
    {
        SERIAL,
        ONBOARD,
        PRIMELAN,
        // GPRS is a link OpenConnection does not open ("Connection type not supported").
        GPRS = 3,
        LAN = PRIMELAN,
        ONBOARD_LAN = ONBOARD,
    };

    /// <summary>
    /// NULL is 0 here, so an unset value reads as NULL, unlike Result, where 0 is OK.
    /// </summary>
    public enum INS_Partitions
    {
        NULL, //!< Valore non definito
        AWAY, //!< Assente
        STAY, //!< Permanenza
        INSTANT, //!< Parzializzazione
        DISARM //!< Disinserimento
    }

    /// <summary>
    /// CLOSED through OPEN hold 0 to 4 in order, so QUARTER_2 is 2 and a test such as value &lt;=
    /// OPEN selects exactly those five; NONE, CODE_NOT_ENABLED and NOT_PRESENT follow at 5, 6 and
    /// 7.
    /// </summary>
    public enum AZIONE
    {
        CLOSED=0,
        QUARTER_1,
        QUARTER_2,
        QUARTER_3,
        OPEN,
        NONE,
        CODE_NOT_ENABLED, //! lettore ricerca con codice non abilitato
        NOT_PRESENT //! lettore non presente        
    }

    /// <summary>
    /// STANDBY is 0, so an unset value reads as STANDBY.
    /// </summary>
    public enum RT_Partitions
    {
        STANDBY,
        ALARM, //!< Allarme
        TAMPER //!< Sabotaggio
    }

    public enum DeviceEnrolling
    {
        COMMAND_COMPLETED,
        ENROLLING_ERROR,
        COMMAND_IN_PROGRESS
    }

    /// <summary>
    /// As with Result, the attribute leaves default(Code_Type) at 0, which is VALID, not NULL; NULL
    /// is -1 and VALID through DISABLED run 0 to 3.
    /// </summary>
    [DefaultValue(Code_Type.NULL)]
    public enum Code_Type
    {
        NULL = -1,
        VALID,
        ALL,
        NOT_IDENTIFIED,
        DISABLED,
        // The same two refusals under the names the answers' checks use.
        WRONG_CODE = NOT_IDENTIFIED, TIMEOUT = DISABLED,
        /// <summary>
        /// Every alias on these lines is 2 or 3, so TREMENDA == TIMEOUT is true, both being 3; case
        /// labels for two aliases of one value clash, and Enum.GetName on 2 or 3 may return any of
        /// the names.
        /// </summary>
        INVALID = NOT_IDENTIFIED, NOT_INITIALIZED = DISABLED,
        WRONG = NOT_IDENTIFIED, TREMENDA = DISABLED,
        USER_NOT_VALID = NOT_IDENTIFIED, MASTER_NOT_VALID = DISABLED,
        ERR_CODE = NOT_IDENTIFIED, ERR_COMMUNICATION = DISABLED,
    };

    /// <summary>
    /// NULL is declared last but set to -1, while the others count from 0, ALREADY_BYPASSED to
    /// TERMINAL_NOT_VALID at 5; default(BypassingZoneResult) is therefore ALREADY_BYPASSED,
    /// whatever the attribute says.
    /// </summary>
    [DefaultValue(BypassingZoneResult.NULL)]
    public enum BypassingZoneResult
    {
        ALREADY_BYPASSED,                //result inibizione
        ALREADY_UNBYPASSED,              //result diniibizione
        BYPASS_DONE,                     //result inibizione
        UNBYPASS_DONE,                   //result diniibizione
        NOT_BYPASSED,                    //result inibizione
        TERMINAL_NOT_VALID,              //result inibizione
        NULL = -1,
    }

    public enum OutputCommandResult
    {
        OUTPUT_ACTIVATED,               // comando attivazione
        OUTPUT_DEACTIVATED,             // comando disattivazione
        OUTPUT_ALREADY_ACTIVATED,       // comando attivazione
        OUTPUT_ALREADY_DEACTIVATED,     // comando disattivazione
        OUTPUT_DISABLED_ON_CODE,        // comando attivazione
        OUTPUT_TERMINAL_NOT_VALID,      // comando attivazione, disattivazione
        OUTPUT_TERMINAL_IS_NOT_OUTPUT,  // attivazione, disattivazione, valore
        /// <summary>
        /// The ACK names reuse the first two values: SET_OK and SET_VALUE_OK are both 0, RESET_OK
        /// and RESET_BISTABLE_OK both 1, so a result of 0 cannot tell a plain set from a value set.
        /// </summary>
        ACK_OUTPUT_SET_OK = OUTPUT_ACTIVATED,
        ACK_OUTPUT_RESET_OK = OUTPUT_DEACTIVATED,
        ACK_OUTPUT_SET_VALUE_OK = OUTPUT_ACTIVATED,
        ACK_OUTPUT_RESET_BISTABLE_OK = OUTPUT_DEACTIVATED,
    }

    /// <summary>
    /// NULL is -1 and the four commands take 0 to 3, the two bypass members before the two unbypass
    /// ones; default(BypassingZoneCommand) is ZONE_BYPASS_FIRST.
    /// </summary>
    [DefaultValue(BypassingZoneCommand.NULL)]
    public enum BypassingZoneCommand
    {
        NULL = -1,
        ZONE_BYPASS_FIRST,                //bypass
        ZONE_BYPASS_SECOND,               //bypass
        ZONE_UNBYPASS_FIRST,              //unbypass
        ZONE_UNBYPASS_SECOND             //unbypass
    }

    /// <summary>
    /// NULL at 0 makes an unfilled result read as neither ACTIVABLE nor NOT_ACTIVABLE.
    /// </summary>
    public enum ScenarioActivable
    {
        NULL,
        ACTIVABLE,          //lo scenario è attivabile in quanto tutte le casistiche sono verificate
        NOT_ACTIVABLE,      //lo scenario non è attivabile in quanto almeno na casistica non è verificata
    }

    #region "DDNS"

    public enum DDNS_PROTO
    {
        DDNS_NO_PROTO,
        DDNS_TALMENEX,
        DDNS_DYNDNS,
        DDNS_NOIP,
        DDNS_FREEDNS,
        DDNS_CAMSEC
    };
    #endregion

    /// <summary>
    /// Same layout as ScenarioActivable: NULL 0, ACTIVATED 1, NOT_ACTIVATED 2.
    /// </summary>
    public enum ScenarioActivation
    {
        NULL, //! Valore non definito
        ACTIVATED, //!< Attivato
        NOT_ACTIVATED //!< Non attivato
    }

    /// <summary>
    /// Internal like STOP_ACTION below, so visible only inside this assembly; COMMAND_EXECUTED is 0
    /// and REJECTED 1.
    /// </summary>
    internal enum STOP_ACTION_ANSW_TYPE_T
    {
        COMMAND_EXECUTED,
        REJECTED,
    }

    /**
     * \brief Comando STOP
     */
    internal enum STOP_ACTION
    {
        /// <summary>
        /// Values are set explicitly to 0 through 3, equal to their positions, so reordering the
        /// members keeps each number.
        /// </summary>
        STOP_ACTION_NO_ACTION = 0,         //!< Non deve essere eseguita nessuna azione
        STOP_ACTION_STOP_ALARMS = 1,       //!< Deve essere eseguito il comando STOP ALARMS
        STOP_ACTION_STOP_TELEPHONE = 2,    //!< Deve essere eseguito il comando STOP TELEPHONE
        STOP_ACTION_RESET_MEMORY = 3       //!< Deve essere eseguito il comando RESET MEMORY
    }

    /// <summary>
    /// RES_RESET_DONE is 0 and RES_RESET_NO_PARTITION 1.
    /// </summary>
    public enum ResetMemResult
    {
        RES_RESET_DONE,          //result reset
        RES_RESET_NO_PARTITION,  //result reset: eseguibile solo sulla partizione 1
    }

    /// <summary>
    /// RES_INS_DONE is 0 and the other five members are 1 to 5, so a single comparison with
    /// RES_INS_DONE separates it from all of them.
    /// </summary>
    public enum RES_INS_T
    {
        RES_INS_DONE,                   //result inserimento
        RES_INS_FAIL,                   //result inserimento
        RES_INS_CODE_NOT_IDENTIFIED,    //result inserimento
        RES_INS_CODE_DISABLED,          //result inserimento
        RES_INS_NOT_READY_ZONES,        //result inserimento
        RES_INS_NOT_MATCH_PARTITIONS,   //result inserimento

    }

    /// <summary>
    /// LOG_RIGA_1 is 0, so row n has value n-1; LOG_RIGA_N is 20, one past LOG_RIGA_20 and equal to
    /// the number of row members.
    /// </summary>
    public enum OUT_LOGGER_RIGHE_T
    {
        LOG_RIGA_1,
        LOG_RIGA_2,
        LOG_RIGA_3,
        LOG_RIGA_4,
        LOG_RIGA_5,
        LOG_RIGA_6,
        LOG_RIGA_7,
        LOG_RIGA_8,
        LOG_RIGA_9,
        LOG_RIGA_10,
        LOG_RIGA_11,
        LOG_RIGA_12,
        LOG_RIGA_13,
        LOG_RIGA_14,
        LOG_RIGA_15,
        LOG_RIGA_16,
        LOG_RIGA_17,
        LOG_RIGA_18,
        LOG_RIGA_19,
        LOG_RIGA_20,
        LOG_RIGA_N
    }

    /// <summary>
    /// Members run 0 to 25 by position, LOG_DESCR_ZONA 0 and LOG_DESCR_REMOTO 25.
    /// </summary>
    public enum OUT_LOGGER_TIPI_T
    {
        LOG_DESCR_ZONA,                           //! ##ZO
        LOG_DESCR_AREA,                           //! #AR
        LOG_DESCR_CODE,                           //! ##CD
        LOG_DESCR_KEY,                            //! #CH
        LOG_DESCR_TEL,                            //! #TL
        LOG_DESCR_TIME_T,                         //! #TM
        LOG_DESCR_SUPT,                           //! #SU
        LOG_DESCR_EXP,                            //! #XP
        LOG_DESCR_TAST,                           //! #TA
        LOG_DESCR_PROX,                           //! #PX
        LOG_DESCR_SIRE,                           //! #SR
        LOG_DESCR_TERM,                           //! ##TM
        LOG_DESCR_SCEN,                           //! #SC
        LOG_DESCR_EVEP,                           //! #EV
        LOG_DESCR_PANI,                           //! #PN
        LOG_DESCR_PERT,                           //! #PT
        LOG_DESCR_GUASTO_GSM,                     //! #\<V028 messaggio unificato e utilizzato per g sensor
        /// <summary>
        /// Removing the three DISPONIBILE members at 17 to 19 would shift LOG_DESCR_ATT_RIP and
        /// every later member down by three.
        /// </summary>
        LOG_DESCR_DISPONIBILE_2,                  //! rimane per sviluppi futuri. Precedente messaggio era LOG_DESCR_UBYPASS. Si usa LOG_DESCR_ATT_RIP
        LOG_DESCR_DISPONIBILE_3,                  //! rimane per sviluppi futuri: precedente messaggio LOG_DESCR_GEN_BRIP
        LOG_DESCR_DISPONIBILE_4,                  //!< rimane per sviluppi futuri: precedente messaggio LOG_DESCR_USCITA\</V028
        LOG_DESCR_ATT_RIP,                        //! #BY, #UBY
        LOG_DESCR_TIPO_EVENTO,                    //! #EVVAR
        LOG_DESCR_NUMERO,                         //! #N 
        LOG_DESCR_DATETIME,                       //! #DATE-TIME
        LOG_DESCR_NUM_EVENTO,                     //! #NUMEVENTO
        LOG_DESCR_REMOTO,                         //! #REMOTO
        /// <summary>
        /// LOG_DESCR_NULL is 0xFFFF, far above 25, so it never equals any other member of this
        /// enum.
        /// </summary>
        LOG_DESCR_NULL = 0xFFFF                   //! Da valutare caso per caso
    };

    /// <summary>
    /// The uint base keeps every value non-negative; all members are implicit, numbered by position
    /// from TYPE_EV_ALLARME_Z_1 at 0, so inserting one renumbers each later event type.
    /// </summary>
    public enum EVT_TYPE : uint
    {
        TYPE_EV_ALLARME_Z_1,
        TYPE_EV_SAB_TERM_1,
        TYPE_EV_ALL_AREA_1,
        TYPE_EV_ALL_AREA_1_STAY,
        TYPE_EV_SAB_AREA_1,
        TYPE_EV_ESC_ZONA_1,
        TYPE_EV_RT_ZONA_1,
        TYPE_EV_AREA_1_NOT_READY,             //! non pronte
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

        TYPE_EV_RES_INTERNA_BATT,       //! resistenza interna batteria elevata
        TYPE_EV_SHORT_CIRCUIT_BATT,     //! cortocircuito batteria
        TYPE_EV_DISCONNECTED_BATT,      //! batteria scollegata
        TYPE_EV_POWER_OVERLOAD,         //! sovraccarico generale
        TYPE_EV_POWER_OVER_HEATED,      //! surriscaldamento generale
        TYPE_EV_GND_FAULT,              //! masse verso terra

        TYPE_EV_OVERVOLTAGE_1,          //! sovratensione uscita 1
        TYPE_EV_OVERVOLTAGE_2,          //! sovratensione uscita 2
        TYPE_EV_OVERVOLTAGE_3,          //! sovratensione uscita 3
        TYPE_EV_OVERVOLTAGE_BUS,        //! sovratensione bus

        TYPE_EV_UNDERVOLTAGE_1,         //! sottotensione uscita 1
        TYPE_EV_UNDERVOLTAGE_2,         //! sottotensione uscita 2
        TYPE_EV_UNDERVOLTAGE_3,         //! sottotensione uscita 3
        TYPE_EV_UNDERVOLTAGE_BUS,       //! sottotensione bus

        TYPE_EV_SHORT_CIRCUIT_1,        //! cortocircuito uscita 1
        TYPE_EV_SHORT_CIRCUIT_2,        //! cortocircuito uscita 2
        TYPE_EV_SHORT_CIRCUIT_3,        //! cortocircuito uscita 3
        TYPE_EV_SHORT_CIRCUIT_BUS,      //! cortocircuito bus

        TYPE_EV_OVERLOAD_1,             //! sovraccarico uscita 1
        TYPE_EV_OVERLOAD_2,             //! sovraccarico uscita 2
        TYPE_EV_OVERLOAD_3,             //! sovraccarico uscita 3
        TYPE_EV_OVERLOAD_BUS,           //! sovraccarico bus

        TYPE_EV_NO_COM_ALIMENTATORE,

        TYPE_EV_CHIAMATA_SU_NUM_1,
        TYPE_EV_CHIAMATA_SU_NUM_15,

        TYPE_EV_SYNC_DATI,

        TYPE_EV_MANCANZA_INTERNET,
        TYPE_EV_MANCANZA_GPRS,

        TYPE_EV_CAMERA_SPORCA,      //! camera sporca
        TYPE_EV_ALLARME_GLOBALE,    //! Allarme
        TYPE_EV_SABOTAGGIO_GLOBALE, //! Sabotaggio
        /// <summary>
        /// Renaming one of the LIBERO members at the tail keeps every value before it unchanged,
        /// whereas inserting above them shifts them all.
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

    /// <summary>
    /// DONE is 0, so an unset result reads as DONE.
    /// </summary>
    public enum DeviceEnrollingResult
    {
        DONE,
        FAILED,
        ALREADY_ENROLLING,
        FORCED_STOP_ENROLLING
    }

    /// <summary>
    /// Enabling.ENABLED and GetEnableStatusResult.ENABLED are both 0, so a cast between the two
    /// types maps ENABLED to ENABLED and DISABLED to NOT_ENABLED.
    /// </summary>
    public enum Enabling
    {
        ENABLED,
        DISABLED
    }

    /// <summary>
    /// STOP_PROGRAMMING is 0 and START_PROGRAMMING 1, the opposite order from ProgSession, where
    /// the start member is 0.
    /// </summary>
    public enum ProgrammingProxi
    {
        STOP_PROGRAMMING,
        START_PROGRAMMING
    }

    public enum ProgSession
    {
        PROG_SESSION_START,
        PROG_SESSION_STOP
    }

    public enum GetEnableStatusResult
    {
        ENABLED,
        NOT_ENABLED
    }

    /// <summary>
    /// OFF is 0 and ON 1, the same numbers as LedStatus.OFF and LedStatus.ON.
    /// </summary>
    public enum ONOFF
    {
        OFF,
        ON
    }

    public enum LedColors
    {
        RED,
        YELLOW,
        BLUE,
        GREEN
    }

    /**
    * \brief Stato del led
    */
    public enum LedStatus
    {
        /// <summary>
        /// OFF and ON match ONOFF at 0 and 1; the two flashing states follow at 2 and 3.
        /// </summary>
        OFF,                //!< spento
        ON,                 //!< acceso
        SLOWFLASHING,       //!< lampeggio lento
        FASTFLASHING        //!< lampeggio veloce
    }

    /// <summary>
    /// OK is 0 as in Result, but NULL here is 2, not -1.
    /// </summary>
    public enum FrameBufferResult
    {
        OK,
        ERROR,
        NULL
    }

    /// <summary>
    /// Members up to COMMAND_PROT_API_GET_ZONE_DA_AREE take 0 to 68 by position; inserting one
    /// above it shifts every later implicit code.
    /// </summary>
    public enum Commands
    {
        COMMAND_PROT_FIRMWARE_UPDATE,
        COMMAND_PROT_PANEL_STATUS,
        COMMAND_PROT_RELOAD_DATA,

        COMMAND_PROT_API_ARM_PARTITION,
        COMMAND_PROT_API_GET_CODE_TYPE,
        COMMAND_PROT_API_GET_SCENARIO,
        COMMAND_PROT_API_GET_AREE,
        COMMAND_PROT_API_GET_TERMINAL_STATUS,
        COMMAND_PROT_API_ATTIVA_USCITE,
        COMMAND_PROT_API_BYPASS_ZONE,
        COMMAND_PROT_API_SET_TIME,
        COMMAND_PROT_API_GET_TIME,
        COMMAND_PROT_API_ARM_SCENARIO,
        COMMAND_PROT_API_GET_STATUS,
        COMMAND_STOP_BUS_ON_PANEL,
        COMMAND_RESTART_BUS_ON_PANEL,

        COMMAND_PROT_API_RESET_MEMORY,

        COMMAND_PROT_API_READ_PARAMETRI,
        COMMAND_PROT_API_LEGGI_LOGGER,

        COMMAND_PROT_API_PROGRAMMING_SESSION,
        COMMAND_PROT_API_READ_NET_TEST,

        COMMAND_PROT_API_SMARTLAN_RESULT,
        COMMAND_PROT_API_GET_DATI_SIA_IP,
        COMMAND_PROT_API_INFO_CENTRALE,
        COMMAND_PROT_API_READ_SIA_KEY,

        COMMAND_PROT_API_SL_SOCKET_DATA_END,

        COMMAND_PROT_API_GET_ZONE_NONPRONTE,
        COMMAND_PROT_API_GET_STATO_DISP,

        COMMAND_PROT_API_GET_KEYB_FB,
        COMMAND_PROT_API_GET_KEYB_KEY,
        COMMAND_PROT_API_GET_TIMERS,
        COMMAND_PROT_API_GET_LOGGER_RULES,

        COMMAND_PROT_API_BUS_ADV,
        /** Command Api for Tbus V006
            *---------------------------------------------------------------------------------------*/
        COMMAND_PROT_API_ENABLE_PANEL,
        COMMAND_PROT_API_GET_ENABLE_STATUS,
        COMMAND_PROT_API_GET_BER,
        COMMAND_PROT_API_ENROLL_DEVICE,
        COMMAND_PROT_API_CHECK_DEVICE_ENROLLING,
        COMMAND_PROT_API_DELETE_WLS_DEVICE,
        COMMAND_PROT_API_GET_XVI300_DATA,
        COMMAND_PROT_API_GET_XVI300_READY,
        COMMAND_PROT_API_GET_PERIPHERAL,
        COMMAND_PROT_API_CLOUD_SET_STATUS,
        COMMAND_PROT_API_GET_DATI_TERMOSTATO,
        COMMAND_PROT_API_GET_LINGUA,

        COMMAND_PROT_API_GET_AREE_ZONE,
        COMMAND_PROT_API_GET_AREE_TAST,

        COMMAND_PROT_API_SET_PWD,

        COMMAND_PROT_API_WALK_TEST,

        COMMAND_PROT_API_GET_POWER_VALUES,

        COMMAND_PROT_API_SET_PROXI_ADDR,

        COMMAND_PROT_API_ENROLL_DISP,

        COMMAND_PROT_API_PROCEDURE_DI_TEST,

        COMMAND_PROT_API_GET_PRESENZA_BUS,

        COMMAND_PROT_API_GET_TASK_STATUS,
        COMMAND_PROT_API_GEN_READ_WRITE,
        COMMAND_PROT_API_GET_ID_ZONA,
        COMMAND_PROT_API_STOP_ACTIONS,

        COMMAND_PROT_API_GET_STATO_DISP_1,
        COMMAND_PROT_API_ARM_SCENARIO_1,
        COMMAND_PROT_API_GET_ZONE_NONPRONTE_1,
        COMMAND_PROT_API_WALK_TEST_1,
        COMMAND_PROT_API_GET_DATI_TERMOSTATO_1,

        COMMAND_PROT_API_GET_RANDOM_TERMINAL,
        COMMAND_PROT_API_DATI_APP,
        COMMAND_PROT_API_ATTIVA_USCITE_MULTIPLE,

        COMMAND_PROT_API_WIFI_COMM,
        COMMAND_PROT_API_GET_RANDOM_TERMINAL_80,

        COMMAND_PROT_API_GET_ZONE_DA_AREE,

        /// <summary>
        /// From here every value is explicit and no member holds 69 to 79; KEY_ENROLL at 80 comes
        /// after 85 and the two WIFI members at 90 and 91 after 0xFFFF, so declaration order does
        /// not follow the numbers.
        /// </summary>
        COMMAND_PROT_API_WLS_CONFIRM_AUTO_ENROLL = 81,
        COMMAND_PROT_API_USB_PASSANTE_WIFI = 82,

        COMMAND_PROT_API_CHANGE_PIN = 85,
        COMMAND_PROT_API_KEY_ENROLL = 80,
        COMMAND_PROT_API_GET_EV_ALL_SAB_RT = 88,

        COMMAND_PROT_CLEAR_SIGN = 0xFFFD,
        COMMAND_PROT_ERASE_MEMORY = 0xFFFE,
        /// <summary>
        /// COMMAND_PROT_LAST holds the largest value, 0xFFFF, yet members follow it, so it is
        /// neither the last declared nor a count of members.
        /// </summary>
        COMMAND_PROT_LAST = 0xFFFF,

        COMMAND_PROT_API_GET_WIFI_NETS = 90,
        COMMAND_PROT_API_AP_WIFI_MANAGE = 91
    }
}
