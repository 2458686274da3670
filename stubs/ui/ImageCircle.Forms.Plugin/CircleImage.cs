// Stands in for ImageCircle.Forms.Plugin: CircleImage is a Xamarin.Forms Image with the border and
// fill the app sets (a renderer would draw it round).
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleImage), Color.White);
        public static readonly BindableProperty FillColorProperty = BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(CircleImage), Color.Transparent);

        public float BorderThickness { get; set; }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public Color FillColor { get => (Color)GetValue(FillColorProperty); set => SetValue(FillColorProperty, value); }
    }
}

namespace ImageCircle.Forms.Plugin.Droid
{
    public static class ImageCircleRenderer
    {
        // The Android renderer hook; the host draws the image as it is.
        public static void Init() { }
    }
}
