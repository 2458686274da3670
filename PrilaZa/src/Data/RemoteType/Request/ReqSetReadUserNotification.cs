/*
 * Request payload for marking user notifications as read: the constructor fills Params, whose id
 * and date bounds are all nullable and start as null, so each one is optional.
 */
using System;

namespace PrilaZa.Data.RemoteType.Request
{
    class ReqSetReadUserNotification : ReqBase
    {
        /// <summary>
        /// Params
        /// </summary>
        public ParamsSetNotificatin Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqSetReadUserNotification()
        {
            this.Params = new ParamsSetNotificatin();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsSetNotificatin
        {
            public string Platform { get; set; }
            public int? StartId { get; set; }
            /// <summary>
            /// Unlike the fetch request, this takes an end id and no read, reverse or limit fields.
            /// </summary>
            public int? EndId { get; set; }
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }
        }
    }
}
