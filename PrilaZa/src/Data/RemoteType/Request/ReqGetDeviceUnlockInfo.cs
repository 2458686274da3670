namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// GetDeviceUnlockInfo - payload
    /// </summary>
    class ReqGetDeviceUnlockInfo : ReqBase
    {
        /// <summary>
        /// ParamsGetDeviceUnlockInfo
        /// </summary>
        public ParamsGetDeviceUnlockInfo Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqGetDeviceUnlockInfo()
        {
            // Params always exists, so an unset Serial is sent as null inside it rather than
            // Params being missing.
            this.Params = new ParamsGetDeviceUnlockInfo();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsGetDeviceUnlockInfo
        {
            /// <summary>
            /// Serial
            /// </summary>
            public string Serial { get; set; }
        }
    }
}
