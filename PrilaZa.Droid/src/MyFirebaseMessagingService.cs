using Firebase.Messaging;
using PrilaZa.Droid;

/// <summary>
/// The push service. Firebase hands it a new registration token, which goes to
/// MainActivity.Register (stored in Settings and sent to the cloud).
/// </summary>
public class MyFirebaseMessagingService : FirebaseMessagingService
{
    /// <summary>
    /// The content type of a cloud notification (the "ContentType" extra), as TipoNotificaType.
    /// </summary>
    public enum TipoNotificaCloudType
    {
        Standard = 0,
        NOT_Testo = 1,
        NOT_HTML = 2,
        NOT_URL = 3
    }

    public override void OnNewToken(string token)
    {
        base.OnNewToken(token);
        MainActivity.instance.Register(token);
    }
}
