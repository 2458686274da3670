using System;

namespace PrilaZa.Data.RemoteType.Response
{
    /// <summary>
    /// Response to an unlock-region request. Its shape matches the install-license response, but
    /// the field types differ.
    /// </summary>
    public class RespUnlockRegion : RespBase
    {

        /// <summary>
        /// Data
        /// </summary>
        public DataUnlockRegion Data { get; set; }

        /// <summary>
        /// Costruttore
        /// </summary>
        public RespUnlockRegion()
        {
            // Created up front so callers never meet a null Data.
            this.Data = new DataUnlockRegion();
        }


        public class DataUnlockRegion
        {
            /// <summary>
            /// Codice di accesso tecnico
            /// </summary>
            public string SEC { get; set; }
            /// <summary>
            /// Id installatore su cloud
            /// </summary>
            public int? InstallerId { get; set; }
            /// <summary>
            /// Non-nullable here, so a missing date comes back as DateTime.MinValue instead of
            /// null.
            /// </summary>
            public DateTime RequestDate { get; set; }
            /// <summary>
            /// lo stato dell’Installazione (1 = true, 0 = false)
            /// </summary>
            public int Installed { get; set; }
            public Responses Response { get; set; }
        }


        /// <summary>
        /// Cloud result for the region unlock. Note that the field is named StatoLicenze, not
        /// StatoLicenza as in the install response.
        /// </summary>
        public class Responses
        {
            public int Result { get; set; }
            public int Paese { get; set; }
            public int StatoLicenze { get; set; }
        }


    }
}
