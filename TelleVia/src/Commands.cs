namespace TelleVia
{
    // Command numbers sent by read_d_d_command (the panel's T_PROT_COMMANDS numbering).

    /// <summary>Commands of the firmware 3 and 4 layouts (StructProgr_3).</summary>
    public enum TalmenexPrimeCommands : ulong
    {
        INS_COMANDO_ARMING = 3,
        INS_COMANDO_GET_AREE_ZONE = 45,
        INS_COMANDO_GET_AREE_TAST = 46,
        INS_COMANDO_ARM_SCENARIO = 59,
        INS_COMANDO_GET_ZONE_NONPRONTE = 60,
    }

    /// <summary>Commands passed as a plain number.</summary>
    public static class E_Function_Code
    {
        public const ulong RD_TIMERS = 30;
        public const ulong WR_AT_USER_SEC = 85;
        public const ulong RD_WIFI_SCAN = 90;
        public const ulong MANAGE_WIFI = 91;
    }

    public enum ReqCode
    {
        ARM_CODE = 5,
    }

    /// <summary>Offsets in an answer.</summary>
    public enum Ans_Stru
    {
        VALIDATION_CODE_TYPE = 0,
    }

    /// <summary>Ways of arming asked of Get_NotReady_Zones.</summary>
    public enum MiscConstants
    {
        MODO_MANUAL_NONPRONTE = 0,
        MODO_SCENARIO_NONPRONTE = 1,
    }

    public static class Enumerate
    {
        public enum MessageTypes
        {
            QUERY = 0,
        }
    }
}
