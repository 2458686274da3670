namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// CancelBindOwner - payload
    /// </summary>
    class ReqCancelBindOwner : ReqBase
    {
        /// <summary>
        /// ParamsSimCancelBindOwner
        /// </summary>
        public ParamsSimCancelBindOwner Params { get; set; }
        /// <summary>
        /// Inizializzazione
        /// </summary>
        public ReqCancelBindOwner()
        {
            // Created at construction so the caller only needs to set Iccid before sending.
            this.Params = new ParamsSimCancelBindOwner();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSimCancelBindOwner
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Iccid { get; set; }
        }
    }
}
