/*
 * Declares the numeric codes the app uses for wired terminal kinds, arming modes, time units,
 * home-automation outputs, per-panel limits, panel sections, network states, QR scan modes,
 * wireless enrollment and notifications. The values are explicit or follow declaration order, so
 * reordering members changes stored or exchanged numbers.
 */
namespace PrilaZa
{
    public enum TerminaleCablatoTipoType
    {
        Sconosciuto = 0,
        In = 1,
        Out = 2,
        InOut = 3
    }

    public enum TerminaleCablatoTipoGruppo
    {
        Sconosciuto = 0,
        Ingresso = 1,
        Uscita   = 2,
        IO       = 3,
        Doppio   = 4
    }

    public enum TerminaleCablatoTipoInserimentoType
    {
        Sconosciuto = 0,
        /// <summary>
        /// Immediata has the same value 0 as Sconosciuto, so a 0 cannot tell them apart.
        /// </summary>
        Immediata   = 0,
        Ritardata   = 1,
        /// <summary>
        /// Values jump from 1 to 4, with no members for 2 or 3.
        /// </summary>
        VentiquattroH = 4
    }

    public enum UnitaMisuraType 
    {
        Sconosciuto = 0,
        Secondi = 1,
        Minuti = 2
    }

    public enum TipoUscitaDomotica
    {
        Sconosciuta = -1,
        TIPIZZAZIONE_USCITA_GENERICA = 0,
        /// <summary>
        /// Implicit values continue from GENERICA = 0, so INTRUSIONE ends up as 9; Sconosciuta sits
        /// outside that range at -1.
        /// </summary>
        TIPIZZAZIONE_USCITA_VARCHI,
        TIPIZZAZIONE_USCITA_ILLUMINAZIONE,
        TIPIZZAZIONE_USCITA_AVVOLGIBILI,
        TIPIZZAZIONE_USCITA_IRRIGAZIONE,
        TIPIZZAZIONE_USCITA_CLIMATIZZAZIONE,
        TIPIZZAZIONE_USCITA_ELETTRODOMESTICI,
        TIPIZZAZIONE_USCITA_SEGNALAZIONE,
        TIPIZZAZIONE_USCITA_INCENDIO,
        TIPIZZAZIONE_USCITA_INTRUSIONE
    }

    /// <summary>
    /// The values are numeric limits read by casting, e.g. (int)SCENARI_SOL gives 30.
    /// </summary>
    public enum WIZ_MAX_SCENARI_CENTRALE
    {
        SCENARI_PRIME = 100,
        SCENARI_SOL = 30
    }

    public enum WIZ_MAX_AREE_CENTRALE
    {
        AREE_PRIME = 100,
        AREE_SOL   = 5
    }

    /// <summary>
    /// Same limits as WIZ_MAX_AREE_CENTRALE.
    /// </summary>
    public enum WIZ_MAX_AREE_CENTRALE_MOBILE
    {
        AREE_PRIME = 100,
        AREE_SOL = 5
    }

    public enum WIZ_MAX_TELEFONI_CENTRALE
    {
        TEL_PRIME = 15,
        TEL_SOL = 15
    }

    public enum WIZ_MAX_TC_CENTRALE 
    {
        TC_PRIME = 100,
        TC_SOL   = 2
    }

    public enum TipoSezioneCentraleType
    {
        Centrale = 0,
        /// <summary>
        /// Implicit numbering makes Sconosciuta 4, not 0.
        /// </summary>
        Aree,
        Sensori,
        Telefoni,
        Sconosciuta
    }

    public enum TerminaleNetworkStatus
    {
        /// <summary>
        /// DISABLED is 0, so it is the default value of an unset field.
        /// </summary>
        DISABLED,
        DEAD,
        UNREACHABLE,
        TEMPORARY_UNREACHABLE,
        OK
    }

    public enum TipoScansioneQRCodeType
    {
        SEC,
        TIPO_CENTRALE,
        SENSWIRELESS,
        WIRELESS_RICERCA,
        SENSWIRELESS_CENTRALE,
        SERIALE
    }

    public enum WLS_ENROLL
    {
        /// <summary>
        /// Codes are explicit and start at 2, with a jump from 13 to 25.
        /// </summary>
        ENROLL_IR100 = 2,
        ENROLL_MC300 = 3,
        ENROLL_RADIOCHIAVE_KF100 = 4,
        ENROLL_SIRENA_SMARTY_W = 5,
        ENROLL_TASTIERA_ARIA = 6,
        ENROLL_SIRENA_HEDERA = 7,
        ENROLL_FD100 = 8,
        ENROLL_DT200T = 9,
        ENROLL_MC200 = 10,
        ENROLL_XDT200W = 11,
        ENROLL_UT100W_OTT100 = 12,
        ENROLL_XIR200W = 13,
        ENROLL_XDT500W = 25
    }

    /// <summary>
    /// Tipologia di notifica
    /// </summary>
    public enum TipoNotificaType
    {
        Standard = 0,
        NOT_Testo = 1,
        NOT_HTML = 2,
        NOT_URL = 3,
        /// <summary>
        /// 666 lies well outside the 0–3 range used by the known kinds.
        /// </summary>
        NOT_Sconosciuta = 666
    }
}
