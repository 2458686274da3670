namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// SimSetInfo - payload
    /// </summary>
    class ReqSimSetInfo : ReqBase
    {
        /// <summary>
        /// ParamsSimSetInfo
        /// </summary>
        public ParamsSimSetInfo Params { get; set; }
        /// <summary>
        /// Inizializzazione
        /// </summary>
        public ReqSimSetInfo()
        {
            // Created at construction so Iccid and Name can be set directly.
            this.Params = new ParamsSimSetInfo();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSimSetInfo
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Iccid { get; set; }
            /// <summary>
            /// Name
            /// </summary>
            public string Name { get; set; }
        }
    }
}
