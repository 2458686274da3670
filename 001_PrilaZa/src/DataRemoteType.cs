namespace PrilaZa
{
    /// <summary>
    /// Implicit values from 0. NUM_TOTALE_PAESI is 35, the count of the members before it, so it
    /// must stay last.
    /// </summary>
    public enum LanguageId
    {
        PAESE_ITALIA = 0,
        PAESE_SPAGNA,
        PAESE_OLANDA,
        PAESE_GRECIA,
        PAESE_DEFAULT,
        PAESE_INGHILTERRA,
        PAESE_AUSTRIA,
        PAESE_PORTOGALLO,
        PAESE_FRANCIA,
        PAESE_POLONIA_POLACCO,
        PAESE_POLONIA_RUSSO,
        PAESE_UNGHERIA,
        PAESE_REPUBBLICA_CECA,
        PAESE_CROAZIA,
        PAESE_LITUANIA,
        PAESE_ITALIA_BRIROLIX,
        PAESE_TUNISIA,
        PAESE_SUDAMERICA,
        PAESE_ITALIA_LORVIVO,
        PAESE_SPAGNA_INGLESE,
        PAESE_AUSTRALIA,
        PAESE_OLANDA_INGLESE,
        PAESE_SUDAFRICA,
        PAESE_SPAGNA_FENVARIO,
        PAESE_ITALIA_BRIRAREN,
        PAESE_POLONIA_RUSSO_INGLESE,
        PAESE_TALTALIA,
        PAESE_SPAGNA_BRAROVO,
        PAESE_SPAGNA_CATALANO, // Catalan
        PAESE_SPAGNA_DORRIZA,
        PAESE_FINLANDIA, // FINLANDESE
        /// <summary>
        /// The LIBERO slots keep the positions that follow them fixed.
        /// </summary>
        PAESE_LIBERO_1, // spazio libero 1
        PAESE_LIBERO_2, // spazio libero 2
        PAESE_LIBERO_3, // spazio libero 3
        PAESE_LIBERO_4, // spazio libero 4
        NUM_TOTALE_PAESI
    }

    /// <summary>
    /// Implicit 0 to 9. The first five correspond in order to the sizes in LicensesType.
    /// </summary>
    public enum LicenseType
    {
        LICENSE_VOX = 0,
        LICENSE_ZONE_40X,
        LICENSE_ZONE_60X,
        LICENSE_ZONE_80X,
        LICENSE_ZONE_100X,
        LICENSE_ZONE_120,
        LICENSE_ZONE_240,
        LICENSE_ZONE_500,
        LICENSE_FREE_1,
        LICENSE_FREE_2,
    }
    
    /// <summary>
    /// Members run in step order, with VecchioFirmware placed after Fine.
    /// </summary>
    public enum BindStepEnum
    {
        VerificaSeriale,
        AttesaCentrale,
        InvioCodice,
        CondividiUtente,
        Fine,
        VecchioFirmware
    }
}
