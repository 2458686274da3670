/*
 * Request payload for fetching user notifications, in the same shape as the other request classes:
 * the constructor fills Params, and the caller then sets its filters. Every filter except Platform
 * is nullable and starts as null.
 */
using System;

namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// Request - payload
    /// </summary>
    class ReqGetUserNotification : ReqBase
    {
        /// <summary>
        /// Params
        /// </summary>
        public ParamsGetNotificatin Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqGetUserNotification()
        {
            // Params is never null after construction, so a caller can write request.Params.Limit
            // = 10 directly.
            this.Params = new ParamsGetNotificatin();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsGetNotificatin
        {
            public string Platform { get; set; }
            public int? StartId { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public int? Reverse { get; set; }
            public int? Read { get; set; }
            public int? Limit { get; set; }
        }
    }
}
