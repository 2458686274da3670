/*
 * Named integer codes for the panel protocol: channels, protocol types, functions and versions,
 * error codes, zone types and states, thermostat season and mode, Wi-Fi encryption, brands and
 * header types. Every value is explicit, and some enums give a second name to an existing value,
 * so a number cast back to the enum may print under either name.
 */
namespace TelleVia
{
    using System.ComponentModel;

    public enum TAPP_OPTIONS
    {
        funz_domotica = 0,
        funz_tapparella = 1,
        funz_smart = 2,
        funz_singolo_pulsante = 3,
        funz_singolo_pulsante_long_press = 4,
        funz_senza_pulsanti = 5,
        funz_veneziana = 6,
        funz_1_interruttore_rele = 7,
        funz_2_interruttore_rele = 8,
        funz_1_pulsante_rele = 9,
        funz_2_pulsante_rele = 10,
    }

    public enum T_EXCEPT_LOGGER
    {
        EXC_LOG_N = 0,
        EXC_LOG_1 = 1,
        EXC_LOG_2 = 2,
        EXC_LOG_3 = 3,
        EXC_LOG_4 = 4,
        EXC_LOG_5 = 5,
        EXC_LOG_6 = 6,
        EXC_LOG_7 = 7,
    }

    /// <summary>
    /// Codes start at 1, so default(T_ErrorCode), which is 0, matches no named code.
    /// </summary>
    public enum T_ErrorCode
    {
        ErrorCode_CanaleNonDisponibile = 1,
        ErrorCode_RispostaPRErrato = 2,
        ErrorCode_RispostaPTErrato = 3,
        ErrorCode_RispostaBRErrato = 4,
        ErrorCode_RispostaAGErrato = 5,
        ErrorCode_RispostaCRCErrato = 6,
        ErrorCode_VersProtSconosciuta = 7,
        ErrorCode_VersProtDeprecata = 8,
        ErrorCode_VersProtNonUsabile = 9,
        ErrorCode_RicevutoCRCErrato = 10,
        ErrorCode_RicevutoBRErrato = 11,
        ErrorCode_QueryPayloadErrato = 12,
        ErrorCode_ComandoNegatoErrato = 13,
        ErrorCode_ErroreEsecuzioneAPI = 14,
        ErrorCode_ApiIncompatibile = 15,
        ErrorCode_ComandoAPIDeprecato = 16,
    }

    public enum T_PROT_FUNCTIONS
    {
        PROT_READ = 0,
        PROT_WRITE = 1,
        PROT_COMMAND = 2,
    }

    public enum T_PROT_TYPE
    {
        /// <summary>
        /// Each value is the hexadecimal number in its name written in decimal: 0x5050 is 20560,
        /// 0x5150 is 20816, and each step of the third digit adds 256.
        /// </summary>
        PROTO_5050 = 20560,
        PROTO_5150 = 20816,
        PROTO_5250 = 21072,
        PROTO_5350 = 21328,
    }

    public enum T_PROT_VERSION
    {
        PROT_VERS = 20560,
    }

    public enum T_PROT_WHOIS
    {
        PROT_IS_OTHER = 0,
        PROT_IS_SOFTWARE = 1,
    }

    public enum ThermSeason
    {
        WINTER = 0,
        SUMMER = 1,
    }

    public enum ThermSetting
    {
        OFF = 0,
        MANUAL = 1,
        DAY = 2,
        WEEK = 3,
        ANTIFREEZE = 4,
    }

    public enum TimeUnit
    {
        SECONDS = 0,
        MINUTES = 1,
    }

    public enum WifiEncryptionMethod
    {
        OPEN = 0,
        WEP = 1,
        WPA_PSK = 2,
        WPA2_PSK = 3,
        WPA_WPA2_PSK = 4,
        WPA2_Enterprise = 5,
        /// <summary>
        /// None and WEPNotSupported are aliases of 0 and 1, so ToString on those values may return
        /// either name, and a switch cannot carry case labels for both an alias and its original.
        /// </summary>
        None = OPEN,
        WEPNotSupported = WEP,
    }

    internal enum XMLStrings
    {
        Ripristino = 0,
        cod_ut_errato = 1,
        zone_aperte = 2,
        cod_non_abili = 3,
        zone_gia = 4,
        fisico_oltre = 5,
        fisico_non_colle = 6,
        t_nullo = 7,
        zona_non_esclu = 8,
        no_aree = 9,
        zona_doppia = 10,
        uscita_gia = 11,
        fisico_oltre_1 = 12,
        terminale_fisico_non = 13,
        terminale_nullo = 14,
        uscita_non_abilitata = 15,
        aree_inserite = 16,
    }

    /// <summary>
    /// The attribute only tells tools such as designers and serializers that NULL is the default; a
    /// new ZoneStatus field or default(ZoneStatus) is still 0, which is SHORT.
    /// </summary>
    [DefaultValue(ZoneStatus.NULL)]
    public enum ZoneStatus
    {
        NULL = -1,
        SHORT = 0,
        STANDBY = 1,
        ALARM = 2,
        TAMPER = 3,
    }

    public enum ZoneType
    {
        INPUT_T = 0,
        OUTPUT_T = 1,
        IN_OUT = 2,
        TERM_DOUBLE = 3,
        TERM_NULLO = 4,
        OUT_DIMMING = 5,
        OUT_DAC = 6,
        OUT_ANALOG = 7,
        OUT_NOT_ENABLED = 8,
        STANDARD = INPUT_T,
        NORM = INPUT_T,
    }

    public enum brand_type_t
    {
        BRAND_TALMENEX = 0,
        BRAND_BRIROLIX = 1,
        BRAND_LORVIVO = 2,
        BRAND_FENVARIO = 3,
        BRAND_BRIRAREN = 4,
        /// <summary>
        /// N_PERSONALIZZAZIONI equals the number of brand entries before it, five, so it works as
        /// their count.
        /// </summary>
        N_PERSONALIZZAZIONI = 5,
    }

    public enum commChannel
    {
        CHANNEL_RS232 = 0,
        CHANNEL_NET_LOCAL = 1,
        CHANNEL_NET_PRIMELAN = 2,
        CHANNEL_RS232_PRIMELAN = 3,
        CHANNEL_GPRS_NEXUS = 4,
        CHANNEL_ALIEN = 5,
        CHANNEL_FTP_PRIMELAN = 6,
    }

    public enum smartlang_header_type_t
    {
        SMARTLANG_TYPE_BYPASS = 0,
        SMARTLANG_TYPE_LOCAL = 1,
        SMARTLANG_TYPE_RESET = 2,
        SMARTLANG_TYPE_RESTART = 3,
        SMARTLANG_TYPE_FTP = 4,
        /// <summary>
        /// 65535 is the largest ushort value, though the enum itself stays int-backed.
        /// </summary>
        SMARTLANG_TYPE_MAX = 65535,
    }
}
