/*
 * Popup dimensions in Xamarin.Forms device-independent units. Tiny and Small are fixed squares.
 * Medium and Large take a share of the main display, converted from pixels by dividing by Density,
 * and each read rebuilds the Size from the display info current at that moment.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa.Controls
{
    static class PopupSize
    {
        public static Size Tiny => new Size(100, 100);
        public static Size Small => new Size(300, 300);
        /// <summary>
        /// Example: a 1080 x 1920 pixel screen at density 3 is 360 x 640 units, so Medium is 252 x
        /// 384 and Large, at 0.9 and 0.8, is 324 x 512.
        /// </summary>
        public static Size Medium => new Size(0.7 * (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density), 0.6 * (DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density));
        public static Size Large => new Size(0.9 * (DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density), 0.8 * (DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density));
    }
}
