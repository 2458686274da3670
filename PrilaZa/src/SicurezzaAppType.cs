/*
 * App lock modes; 0 is unknown, and the real choices take 1 to 3.
 */
namespace PrilaZa
{
    public enum SicurezzaAppType
    {
        Sconosciuta = 0,
        Nessuno = 1,
        Password = 2,
        Fingerprint = 3,
    }
}
