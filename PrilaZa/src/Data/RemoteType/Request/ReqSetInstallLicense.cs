namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// SetInstallLicense - payload
    /// </summary>
    class ReqSetInstallLicense : ReqBase
    {
        /// <summary>
        /// ParamsInstallLicense
        /// </summary>
        public ParamsInstallLicense Params { get; set; }

        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqSetInstallLicense()
        {
            // Created at construction so the caller only needs to set Serial and the optional
            // fields.
            this.Params = new ParamsInstallLicense();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsInstallLicense
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Serial { get; set; }
            /// <summary>
            /// Left null when the caller does not choose a license type or language.
            /// </summary>
            public LicenseType? LicenseType { get; set; }
            public int? LanguageId { get; set; }
        }
    }
}
