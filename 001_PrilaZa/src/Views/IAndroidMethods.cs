namespace PrilaZa.Views
{
    /// <summary>
    /// Platform hook that lets shared code ask the host to close the app.
    /// </summary>
    public interface IAndroidMethods
    {
        void CloseApp();
    }
}
