namespace PrilaZa
{
    /// <summary>
    /// The app's brand, the brands a scanned product may carry, the statuses of the security-code
    /// (SEC) request and the message that takes the app back to its home page.
    /// </summary>
    public static class Constants
    {
        public const string TALMENEX = "TALMENEX";
        public const string DORVEREX = "DORVEREX";
        public const string BRIROLIX = "BRIROLIX";
        public const string Brand = TALMENEX;

        public const int STATUS_RESPONSE_OK = 0;
        public const int STATUS_RESPONSE_SEC_UNABLE_TO_GET_PSW = 4;
        public const int STATUS_RESPONSE_SEC_BAD_ARGUMENT = 19;
        public const int STATUS_RESPONSE_SEC_EXPIRED_TOKEN = 27;
        public const int STATUS_RESPONSE_SEC_TIMETOOFAST = 112;
        public const int STATUS_RESPONSE_SEC_TIMETOOSLOW = 113;
        public const int STATUS_RESPONSE_SEC_UNDEFINED = 114;
        public const int STATUS_RESPONSE_SEC_SYSTEM_LIMIT = 115;
        public const int STATUS_RESPONSE_SEC_GENERAL_ERROR = 116;
        public const int STATUS_RESPONSE_SEC_PARAM_ERROR = 117;

        /// <summary>
        /// Sender and message of MessagingCenter.Send that App subscribes to ("GoToHomePageMessage").
        /// </summary>
        public const string APP_MESSAGING_KEY = "AA";
        public const string VAR_GOTO_HOMEPAGE_MESSAGE = "GoToHomePageMessage";
    }
}
