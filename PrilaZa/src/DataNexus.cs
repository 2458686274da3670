/*
 * Enums for a cellular module: fault flags, module generation, panel network status and radio
 * access technology.
 */
using System;

namespace PrilaZa
{
    /// <summary>
    /// Each fault is its own bit, so several combine in one value; for example, LOW_SIGNAL |
    /// SIM_ERROR is 1 + 8 = 9. There is no zero member, so 0 means no flag is set.
    /// </summary>
    [Flags]
    public enum NexusFault
    {
        LOW_SIGNAL = 1,
        BATTEY_LOW = 2,
        GPRS_FAULT = 4,
        SIM_ERROR = 8,
        NO_SIGNAL = 16,
        NO_OPERATOR = 32,
        GSM_FAULT = 64,
        ROAMING = 128
    }

    public enum NexusModel
    {
        ModGSM = 0,
        Mod2G = 1,
        Mod3G = 2,
        Mod4G = 3
    }

    public enum CentraleNetworkStatus
    {
        DISABLED = 0,
        DEAD = 1,
        UNREACHABLE = 2,
        TEMPORARY_UNREACHABLE = 3,
        OK = 4
    }

    public enum RadioAccessTechnology
    {
        GSM = 0,
        GSM_COMPACT = 1,
        UTRAN = 2,
        GSM_EDGE = 3,
        UTRAN_HSDPA = 4,
        UTRAN_HSUPA = 5,
        UTRAN_HSDPA_HSUPA = 6,
        E_UTRAN = 7 // 4g
    }
}
