/*
 * Platform contract returning the app version, app name, platform and device id as strings.
 */
namespace PrilaZa
{
    public interface IAppInfo
    {
        string GetVersion();
        string GetAppName();
        string GetPlatform();
        string GetDeviceID();
    }
}
