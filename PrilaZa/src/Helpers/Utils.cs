/*
 * Static helpers: GetBit tests one bit of an int, and CheckCameraPermission checks camera
 * permission through Xamarin.Essentials, asks for it if needed, and reports any exception to App
 * Center Crashes.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace PrilaZa.Helpers
{
    public class Utils
    {
        public static bool GetBit(int thebyte, int position)
        {
            // Splits the int into four bytes, least significant first, then picks the byte that
            // holds the position and shifts within it. For example, thebyte 0x0100 with position 8
            // uses bytes[1]=1 and a shift of 0, giving true; position 40 shifts bytes[3] by 16,
            // giving false.
            byte[] bytes = new byte[4];
            bytes[0] = (byte)(thebyte & 0xFF);
            bytes[1] = (byte)((thebyte >> 8) & 0xFF);
            bytes[2] = (byte)((thebyte >> 16) & 0xFF);
            bytes[3] = (byte)((thebyte >> 24) & 0xFF);

            if (position < 8)
                return 1 == ((bytes[0] >> position) & 1);
            else if (position < 16)
                return 1 == ((bytes[1] >> position-8) & 1);
            else if (position < 24)
                return 1 == ((bytes[2] >> position-16) & 1);
            else
                return 1 == ((bytes[3] >> position-24) & 1);
        }

        public static async Task<bool> CheckCameraPermission()
        {
            // Check if camera permissions are given
            try
            {
                var cameraPermission = await Permissions.CheckStatusAsync<Permissions.Camera>();
                if (cameraPermission != PermissionStatus.Granted)
                {
                    // The request is made only when the permission is not already granted, and its
                    // result decides the return value.
                    cameraPermission = await Permissions.RequestAsync<Permissions.Camera>();

                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        // On Android the method waits one second after the request before
                        // returning.
                        await Task.Delay(1000);
                    }

                    if (cameraPermission == PermissionStatus.Granted)
                        return true;
                    return false;

                }
                return true;
            }catch(Exception ex)
            {
                // Any exception is logged and treated the same as a denied permission.
                Crashes.TrackError(ex);
                return false;

            }

        }

    }
}
