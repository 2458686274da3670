/*
 * Enums for a sensor's receiver side and its zone kind, with the zone kind stored as a byte.
 */
namespace PrilaZa
{
    public enum SensoriRicevitoreType
    {
        Sconosciuto = 0,
        INT = 1,
        EXT = 2
    }
    
    public enum SensoriTipoZonaType : byte
    {
        Sconosciuto = 0,
        Immediata = (byte)0,
        Ritardata = (byte)1,
        Ore24 = (byte)4
    }
}
