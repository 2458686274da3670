/*
 * Lists LAN interface kinds; Sconosciuta is -1, so SmartLanG is 0.
 */
namespace PrilaZa
{
    public enum TipoLanType
    {
        Sconosciuta = -1,
        SmartLanG,
        SmartLanSI,
        PrimeOnBoard,
        PrimeLan,
        SolLan ,
        OvvioOnBoard
    }
}
