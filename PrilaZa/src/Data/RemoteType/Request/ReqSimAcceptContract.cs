namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// SimAcceptContract - payload
    /// </summary>
    class ReqSimAcceptContract : ReqBase
    {
        /// <summary>
        /// ParamsSimAcceptContract
        /// </summary>
        public ParamsSimAcceptContract Params { get; set; }

        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqSimAcceptContract()
        {
            // Params always exists, so only Iccid needs to be assigned before sending.
            this.Params = new ParamsSimAcceptContract();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSimAcceptContract
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Iccid { get; set; }
        }
    }
}
