namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// GetInstallLicense - payload
    /// </summary>
    class ReqGetInstallLicense : ReqBase
    {
        /// <summary>
        /// ParamsInstallLicense
        /// </summary>
        public ParamsInstallLicense Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqGetInstallLicense()
        {
            // Created at construction so the caller only needs to fill in Serial before sending.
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
        }
    }
}
