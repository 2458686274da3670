/*
 * Enums shared with cloud traffic: country and language ids, license kinds, binding steps and
 * status codes. Most numbering is implicit, so a member's position fixes its code.
 */
namespace PrilaZa
{
    public enum LanguageId
    {
        /// <summary>
        /// Members count from 0, and NUM_TOTALE_PAESI ends up at 35, the number of members before
        /// it, so it is a count rather than a country.
        /// </summary>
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
        /// The four spare slots hold codes 31 to 34.
        /// </summary>
        PAESE_LIBERO_1, // spazio libero 1
        PAESE_LIBERO_2, // spazio libero 2
        PAESE_LIBERO_3, // spazio libero 3
        PAESE_LIBERO_4, // spazio libero 4
        NUM_TOTALE_PAESI
    }

    public enum LicenseType
    {
        /// <summary>
        /// Codes run from 0 to 9 in order; the first five share their numbers with
        /// LicensesType.I_Vox to I_ZONES100.
        /// </summary>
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
    
    public enum BindStepEnum
    {
        /// <summary>
        /// Steps count from 0 to 5 in declaration order.
        /// </summary>
        VerificaSeriale,
        AttesaCentrale,
        InvioCodice,
        CondividiUtente,
        Fine,
        VecchioFirmware
    }

    /// <summary>
    /// Status codes of the cloud answers that RestService turns into a localized message.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// Values mix hex and decimal notation; for example, ERR_PASSWORD 57 is 0x39, between
        /// ERR_CK_ADDRESS 0x38 and ERR_USER_EXIST 0x3A, and ERR_NEW_USER 60 is 0x3C. An integer
        /// with no member here still casts to ResultCode without error.
        /// </summary>
        SECURITY_ERROR = 4,
        NOT_UPLOADED = 0x08,
        ERR_WRITE = 0x10,
        ERR_UPLOAD = 0x11,
        NOT_VALID = 0x12,
        TEAM = 31,
        ERR_NODE_SIZE = 0x30,
        ERR_DATABASE = 0x31,
        NOT_VALID_JSON = 0x32,
        ERR_NOT_FOUND_CLIENT = 0x33,
        ERR_CK_USERNAME = 0x35,
        ERR_DEVICE_ADDRESS = 0x36,
        ERR_USER_NOT_PRESENT = 0x37,
        ERR_CK_ADDRESS = 0x38,
        ERR_PASSWORD = 57,
        ERR_USER_EXIST = 0x3A,
        ERR_CLIENT_ID = 0x3B,
        ERR_NEW_USER = 60,
        LICENSE_NOT_FOUND = 72,
        CANNOT_UNLOCK_REGION = 73,
        PANEL_NOT_RAGG = 74,
        DEV_NOBINDREQ = 75,
        DEV_DEFAULTPIN = 76,
        DEV_MASTEREXISTS = 77,
        DEV_NOMASTER = 78,
        DEV_NOPINS = 79,
        DISTRIBUTORE = 114
    }

    /// <summary>
    /// Status of a cloud answer: 0 success, 19 session no longer valid.
    /// </summary>
    public enum StatusResponse
    {
        Ok = 0,
        AuthKo = 19
    }

    /// <summary>
    /// Uses the same two numbers as StatusResponse, 0 and 19.
    /// </summary>
    public enum SuccessCode
    {
        Success = 0,
        InvalidToken = 19
    }

    /// <summary>
    /// NetworkStatus of a device in the cloud lists; 4 is on line (see CentraleNetworkStatus.OK).
    /// </summary>
    public enum Deviceonline
    {
        /// <summary>
        /// The only member; it has the same value as CentraleNetworkStatus.OK.
        /// </summary>
        Online = 4
    }

    public enum NetworkStatus
    {
        Assente = 4
    }
}
