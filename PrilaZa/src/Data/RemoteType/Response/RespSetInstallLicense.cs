using System;

namespace PrilaZa.Data.RemoteType.Response
{
    /// <summary>
    /// SetInstallLicense - response
    /// </summary>
    public class RespSetInstallLicense : RespBase
    {
        /// <summary>
        /// Data
        /// </summary>
        public DataSetLicensesList Data { get; set; }
        /// <summary>
        /// Inizializzazione
        /// </summary>
        public RespSetInstallLicense()
        {
            // Data is created up front so callers can read its fields without a null check, even
            // before the response body fills it in.
            this.Data = new DataSetLicensesList();
        }

        /// <summary>
        /// Nested payload of the install result. The license flag here is a bool, unlike
        /// RespUnlockRegion, which carries it as an int.
        /// </summary>
        public class DataSetLicensesList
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
            /// Data di richiesta
            /// </summary>
            public DateTime? RequestDate { get; set; }
            /// <summary>
            /// lo stato dell’Installazione (1 = true, 0 = false)
            /// </summary>
            public bool Installed { get; set; }
            /// <summary>
            /// Risposta
            /// </summary>
            public ResponseCloud Response { get; set; }
        }

        /// <summary>
        /// Result returned by the cloud for the install request. StatoLicenza is unsigned here but
        /// signed in the unlock-region response.
        /// </summary>
        public class ResponseCloud
        {
            public int Result { get; set; }
            public int Paese { get; set; }
            public uint StatoLicenza { get; set; }
        }
    }
}
