namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// DeleteLicenses - payload
    /// </summary>
    public class ReqDeleteLicenses : ReqBase
    {
        /// <summary>
        /// ParamsDeleteLicenses
        /// </summary>
        public ParamsDeleteLicenses Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqDeleteLicenses()
        {
            // DeviceId is a non-nullable int, so an unset value is sent as 0, not omitted.
            this.Params = new ParamsDeleteLicenses();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsDeleteLicenses
        {
            /// <summary>
            /// Id del dispositivo
            /// </summary>
            public int DeviceId { get; set; }
        }
    }
}
