namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// ReqSimBindInstaller - payload
    /// </summary>
    class ReqSimBindInstaller : ReqBase
    {
        /// <summary>
        /// ParamsSimBindInstaller
        /// </summary>
        public ParamsSimBindInstaller Params { get; set; }
        /// <summary>
        /// Inizializzazione
        /// </summary>
        public ReqSimBindInstaller()
        {
            // Created at construction so the caller only needs to set Iccid.
            this.Params = new ParamsSimBindInstaller();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSimBindInstaller
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Iccid { get; set; }
        }
    }
}
