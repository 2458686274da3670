namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// RegisterImei - payload
    /// </summary>
    class ReqRegisterImei : ReqBase
    {
        /// <summary>
        /// ParamsRegisterImei
        /// </summary>
        public ParamsRegisterImei Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqRegisterImei()
        {
            // Params always exists, so Imei and Info can be assigned directly after construction.
            this.Params = new ParamsRegisterImei();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsRegisterImei
        {
            /// <summary>
            /// Imei
            /// </summary>
            public string Imei { get; set; }
            /// <summary>
            /// Info
            /// </summary>
            public string Info { get; set; }
        }
    }
}
