namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// Request paired with RespUnlockRegion; it identifies the device by Serial alone.
    /// </summary>
    public class ReqUnlockRegion : ReqBase
    {
        /// <summary>
        /// Params
        /// </summary>
        public ParamsUnlockRegion Params { get; set; }

        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqUnlockRegion()
        {
            // Created at construction so the caller only needs to set Serial.
            this.Params = new ParamsUnlockRegion();
        }

        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsUnlockRegion
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Serial { get; set; }
        }
    }
}
