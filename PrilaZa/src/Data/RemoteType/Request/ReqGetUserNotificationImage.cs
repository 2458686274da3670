namespace PrilaZa.Data.RemoteType.Request
{
    /// <summary>
    /// Request - payload
    /// </summary>
    class ReqGetUserNotificationImage : ReqBase
    {
        /// <summary>
        /// Params
        /// </summary>
        public ParamsGetNotificatinImage Params { get; set; }
        /// <summary>
        /// Inizializzo
        /// </summary>
        public ReqGetUserNotificationImage()
        {
            // NotificationId defaults to 0 if the caller never sets it.
            this.Params = new ParamsGetNotificatinImage();
        }
        /// <summary>
        /// Classe parametri
        /// </summary>
        public class ParamsGetNotificatinImage
        {
            public int NotificationId { get; set; }
        }
    }
}
