/*
 * Enums for programming-report sections, numbered 0 to 8, and for per-area scenario states, where
 * Inserita_Totale to Disinserito take 1 to 4.
 */
namespace PrilaZa
{
    public enum ProgrammazioneResocontoIdType
    {
        PIN = 0,
        Lingua = 1,
        Descrizione = 2,
        Aree = 3,
        Wifi = 4,
        Scenari = 5,
        TC = 6,
        Telefoni = 7,
        Sensori = 8
    }

    public enum ScenarioAreaStatoType
    {
        Sconosciuto,
        Non_Modificare = 0,
        Inserita_Totale,
        Inserita_Parziale,
        Istantaneo,
        Disinserito
    }
}
