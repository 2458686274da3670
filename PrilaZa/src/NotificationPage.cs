using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// The page of a notification opened from a push; App and MainActivity keep a reference to it.
    /// </summary>
    public class NotificationPage : ContentPage
    {
    }
}
