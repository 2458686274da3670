/*
 * Enums for network status, programming mode, panel protocol command codes and cloud zone kinds,
 * plus a second namespace with return-key kinds. The command codes are the least regular: they run
 * without gaps from 0 to 52, then jump to scattered values up to 0xffff. So they fit in 16 bits
 * but cannot be enumerated by counting.
 */
namespace PrilaZa
{
    public enum NetWorkStatusType
    {
        /// <summary>
        /// Shares the values 0 to 4 with CentraleNetworkStatus and adds Unknown at -1.
        /// </summary>
        Disabled = 0,
        Dead = 1,
        Unreachable = 2,
        Temporarily_Unreachable = 3,
        Ok = 4,
        Unknown = -1
    }

    public enum ProgrammingType
    {
        /// <summary>
        /// Sconosciuto is 0, so a default-initialized value reads as Sconosciuto; the modes follow
        /// at 1 to 3.
        /// </summary>
        Sconosciuto = 0,
        Cloud,
        AccessPoint,
        QRCode
    }

    public enum T_PROT_COMMANDS
    {
        /// <summary>
        /// Codes 0 to 52 are consecutive, with each command taking one more than the line above.
        /// </summary>
        COMMAND_PROT_FIRMWARE_UPDATE = 0,
        COMMAND_PROT_PANEL_STATUS = 1,
        COMMAND_PROT_RELOAD_DATA = 2,
        COMMAND_PROT_API_ARM_PARTITION = 3,
        COMMAND_PROT_API_GET_CODE_TYPE = 4,
        COMMAND_PROT_API_GET_SCENARIO = 5,
        COMMAND_PROT_API_GET_AREE = 6,
        COMMAND_PROT_API_GET_TERMINAL_STATUS = 7,
        COMMAND_PROT_API_ATTIVA_USCITE = 8,
        COMMAND_PROT_API_BYPASS_ZONE = 9,
        COMMAND_PROT_API_SET_TIME = 10,
        COMMAND_PROT_API_GET_TIME = 11,
        COMMAND_PROT_API_ARM_SCENARIO = 12,
        COMMAND_PROT_API_GET_STATUS = 13,
        COMMAND_STOP_BUS_ON_PANEL = 14,
        COMMAND_RESTART_BUS_ON_PANEL = 15,
        COMMAND_PROT_API_RESET_MEMORY = 16,
        COMMAND_PROT_API_READ_PARAMETRI = 17,
        COMMAND_PROT_API_LEGGI_LOGGER = 18,
        COMMAND_PROT_API_PROGRAMMING_SESSION = 19,
        COMMAND_PROT_API_READ_NET_TEST = 20,
        COMMAND_PROT_API_SMARTLAN_RESULT = 21,
        COMMAND_PROT_API_GET_DATI_SIA_IP = 22,
        COMMAND_PROT_API_INFO_CENTRALE = 23,
        COMMAND_PROT_API_READ_SIA_KEY = 24,
        COMMAND_PROT_API_SL_SOCKET_DATA_END = 25,
        COMMAND_PROT_API_GET_ZONE_NONPRONTE = 26,
        COMMAND_PROT_API_GET_STATO_DISP = 27,
        COMMAND_PROT_API_GET_KEYB_FB = 28,
        COMMAND_PROT_API_GET_KEYB_KEY = 29,
        COMMAND_PROT_API_GET_TIMERS = 30,
        COMMAND_PROT_API_GET_LOGGER_RULES = 31,
        COMMAND_PROT_API_BUS_ADV = 32,
        COMMAND_PROT_API_ENABLE_PANEL = 33,
        COMMAND_PROT_API_GET_ENABLE_STATUS = 34,
        COMMAND_PROT_API_GET_BER = 35,
        COMMAND_PROT_API_ENROLL_DEVICE = 36,
        COMMAND_PROT_API_CHECK_DEVICE_ENROLLING = 37,
        COMMAND_PROT_API_DELETE_WLS_DEVICE = 38,
        COMMAND_PROT_API_GET_XVI300_DATA = 39,
        COMMAND_PROT_API_GET_XVI300_READY = 40,
        COMMAND_PROT_API_GET_PERIPHERAL = 41,
        COMMAND_PROT_API_CLOUD_SET_STATUS = 42,
        COMMAND_PROT_API_GET_DATI_TERMOSTATO = 43,
        COMMAND_PROT_API_GET_LINGUA = 44,
        COMMAND_PROT_API_GET_AREE_ZONE = 45,
        COMMAND_PROT_API_GET_AREE_TAST = 46,
        COMMAND_PROT_API_SET_PWD = 47,
        COMMAND_PROT_API_WALK_TEST = 48,
        COMMAND_PROT_API_GET_POWER_VALUES = 49,
        COMMAND_PROT_API_SET_PROXI_ADDR = 50,
        COMMAND_PROT_API_ENROLL_DISP = 51,
        COMMAND_PROT_API_PROCEDURE_DI_TEST = 52,
        /// <summary>
        /// After 52 the codes jump to 80, 81 and 92, so 53 to 79 and the values between them match
        /// no member.
        /// </summary>
        COMMAND_PROT_API_KEY_ENROLL = 80,
        COMMAND_PROT_API_WLS_CONFIRM_AUTO_ENROLL = 81,
        COMMAND_PROT_API_LANG_CODE_MANAGE = 92,
        /// <summary>
        /// The last three fill the top of the 16-bit range: 0xfffd is 65533, 0xfffe is 65534 and
        /// 0xffff is 65535, the highest code.
        /// </summary>
        COMMAND_PROT_CLEAR_SIGN = 0xfffd,
        COMMAND_PROT_ERASE_MEMORY = 0xfffe,
        COMMAND_PROT_LAST = 0xffff
    }

    public enum CloudZonaTypeType
    {
        /// <summary>
        /// Members 1 to 8 are written partly in hex, where 0X3 is 3 and 0X8 is 8; Tapparella at
        /// 0x3E8 is 1000, well apart from the others.
        /// </summary>
        Input = 1,
        Input_Double = 2, // --> input/output e fisicamente unico
        Output = 0X3, // --> Relè M,1,2 per prime e OC1,OC2 per SOL + Uscita BusAdv
        Rele_OC1_OC2 = 0X4, // --> Uscita BusAdv sicurezza
        Flex5_dimming = 0X5,
        Flex5_DAC = 0X6,
        Flex5_Analog = 0X7,
        Input_Output = 0X8, // --> input/output e fisicamente doppio
        Tapparella = 0x3E8
    }
}

namespace DrateVia
{
    /// <summary>
    /// This enum lives in the DrateVia namespace, not PrilaZa, so PrilaZa code needs a using
    /// directive or a qualified name. Members count from Default at 0 to Continue at 11.
    /// </summary>
    public enum ReturnKeyTypes
    {
        Default,
        Go,
        Google,
        Join,
        Next,
        Route,
        Search,
        Send,
        Yahoo,
        Done,
        EmergencyCall,
        Continue
    }
}
