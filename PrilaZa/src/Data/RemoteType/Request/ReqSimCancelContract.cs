namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// SimCancelContract - payload
    /// </summary>
    class ReqSimCancelContract : ReqBase
    {
        /// <summary>
        /// ParamsSimCancelContract
        /// </summary>
        public ParamsSimCancelContract Params { get; set; }

        /// <summary>
        /// Inizializzazione
        /// </summary>
        public ReqSimCancelContract()
        {
            // Params always exists, so only Iccid needs to be assigned before sending.
            this.Params = new ParamsSimCancelContract();
        }

        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSimCancelContract
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Iccid { get; set; }
        }
    }
}
