namespace PrilaZa.Views
{
    /// <summary>
    /// Platform hook that lets shared code ask the host to close the app or open its Wi-Fi settings.
    /// </summary>
    public interface IAndroidMethods
    {
        void CloseApp();
        void OpenWifiSettings();
    }
}
