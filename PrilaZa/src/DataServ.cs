/*
 * Enums for encryption strength and animation easing; the AES key sizes map to 1, 2 and 3, and 0
 * means none.
 */
namespace PrilaZa
{
    public enum CriptazioneTipoType
    {
        Sconosciuto = -1,
        Nessuna = 0,
        AES_128 = 1,
        AES_192 = 2,
        AES_256 = 3
    }

    public enum EasingType
    {
        BounceIn = 0,
        BounceOut,
        CubicIn,
        CubicInOut,
        CubicOut,
        Linear,
        SinIn,
        SinInOut,
        SinOut,
        SpringIn,
        SpringOut
    }
}
