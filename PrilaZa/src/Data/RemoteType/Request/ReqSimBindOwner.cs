namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// SimBindOwner - payload
    /// </summary>
    class ReqSimBindOwner : ReqBase
    {
        /// <summary>
        /// ParamsSimBindOwner
        /// </summary>
        public ParamsSimBindOwner Params { get; set; }
        /// <summary>
        /// Inizializzazione
        /// </summary>
        public ReqSimBindOwner()
        {
            // Created at construction, so Self defaults to 0 unless the caller sets it.
            this.Params = new ParamsSimBindOwner();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSimBindOwner
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Iccid { get; set; }
            public string Username { get; set; }
            /// <summary>
            /// A non-nullable int, so it is always sent, as 0 when not set.
            /// </summary>
            public int Self { get; set; }
        }
    }
}
