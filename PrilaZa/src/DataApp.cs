/*
 * Enums for app cells, panel models, connection kinds and wired-terminal settings; members without
 * an explicit value count up by one from the member before them.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// Cells count from GuastiCell at 0 to ShareCell at 5.
    /// </summary>
    public enum AlertCellaType
    {
        GuastiCell = 0,
        AllarmeCell,
        InstallazioneCell,
        ClientiTotaliCell,
        OffLineCell,
        ShareCell
    }

    public enum PanelsCentrali
    {
        /// <summary>
        /// The two negative codes sit below the real models, which run from PR060 at 0 to PR500 at
        /// 8.
        /// </summary>
        SlivingGenerica   = -2,
        Sconosciuta   = -1,
        PR060      = 0,
        PR120      = 1,
        PR240      = 2,
        SL515      = 3,
        SL1050     = 4,
        SL10100    = 5,
        SL505      = 6,
        SOL30      = 7,
        PR500      = 8
    }

    public enum ConnessioneCentraleType
    {
        Sconosciuta = -1,
        P2P = 0,
        /// <summary>
        /// Takes 1, one more than P2P.
        /// </summary>
        Cloud
    }

    public enum TerminaleCablatoStabileType
    {
        Sconosciuto = 0,
        Monostabile,
        Bistabile
    }
    public enum TerminaleCablatoTipoBilanciamento
    {
        /// <summary>
        /// Sconosciuto is parked at 999 so the real kinds keep 0 to 3: Normalmente_Chiuso is 1,
        /// Bilanciato 2 and Doppio_Bilanciamento 3.
        /// </summary>
        Sconosciuto = 999,
        Normalmente_Aperto = 0,
        Normalmente_Chiuso,
        Bilanciato,
        Doppio_Bilanciamento
    };

    public enum TerminaleCablatoOpzioni
    {
        /// <summary>
        /// Values are spaced 0, 1, 3 and 10, so they cannot be walked by incrementing.
        /// </summary>
        Interna = 0,
        Autoescludibile = 1,
        Campanello = 3,
        Rapina = 10
    }
}
