/*
 * Enums describing a control panel: model, terminal count and language. Two model enums list the
 * same names with different numbers, so a value must be translated by name, not cast from one enum
 * to the other.
 */
namespace PrilaZa
{
    public enum ModelloCentraleType
    {
        Sconosciuta = 0,
        Sol = 1,
        Prime = 2,
        SmartLiving = 3
    }

    /// <summary>
    /// Same model names as ModelloCentraleType but renumbered: Sol is 1 there and 2 here, Prime 2
    /// there and 1 here, SmartLiving 3 there and 0 here.
    /// </summary>
    public enum ModelloCentraleTypeP2P
    {
        Sconosciuta = -1,
        SmartLiving = 0,
        Prime = 1,
        Sol = 2,
        Ovvio = 3 
    }

    public enum NumeroTerminaliCentraleType
    {
        Sconosciuto = 0,
        /// <summary>
        /// Each value equals the count in its name, so casting to int yields the number of
        /// terminals; for example, Trenta gives 30.
        /// </summary>
        Cinque = 5,
        Dieci = 10,
        Quindici = 15,
        Trenta = 30,
        Quaranta = 40,
        Quarantacinque = 45,
        Cinquanta = 50,
        Sessanta = 60,
        Settantacinque = 75,
        Novanta = 90,
        Cento = 100,
        CentoVenti = 120,
        DuecentoQuaranta = 240,
    }
    
    public enum CentraleLingua
    {
        /// <summary>
        /// Values follow declaration order from 0 up to LANG_FIN at 28, so inserting a member would
        /// shift every later code.
        /// </summary>
        LANG_ITA = 0,
        LANG_ENG,
        LANG_GRE,
        LANG_TED,
        LANG_SPA,
        LANG_POR,
        LANG_OLA,
        LANG_FRA,
        LANG_POL,
        LANG_RUS,
        LANG_UNG,
        LANG_CEC,
        LANG_CRO,
        LANG_LIT,
        LANG_AFR,
        LANG_RUM,
        LANG_BUL,
        LANG_CEC_STIM,	// CECO Traduzioni originali talmenex (diverso da quello nuovo)
        LANG_EST,
        LANG_LET,
        LANG_LIT_STIM,
        LANG_RUS_STIM,	// RUSSO Traduzioni originali talmenex (diverso da quello nuovo)
        LANG_SLK,
        LANG_UCR,
        LANG_UNG_STIM,	// UNGHERESE Traduzioni originali talmenex (diverso da quello nuovo)
        LANG_SLO,
        LANG_CRO_STIM,
        LANG_SER,
        LANG_FIN		// FINLANDESE
    };
}
