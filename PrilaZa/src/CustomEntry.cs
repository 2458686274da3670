using System.Windows.Input;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// An Entry with an optional image at its trailing end; tapping the image runs TrailingImageCommand.
    /// </summary>
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty TrailingImageSourceProperty = BindableProperty.Create(nameof(TrailingImageSource), typeof(ImageSource), typeof(CustomEntry), default(ImageSource));
        public static readonly BindableProperty TrailingImageCommandProperty = BindableProperty.Create(nameof(TrailingImageCommand), typeof(ICommand), typeof(CustomEntry), default(ICommand));

        public ImageSource TrailingImageSource
        {
            get { return (ImageSource)GetValue(TrailingImageSourceProperty); }
            set { SetValue(TrailingImageSourceProperty, value); }
        }

        public ICommand TrailingImageCommand
        {
            get { return (ICommand)GetValue(TrailingImageCommandProperty); }
            set { SetValue(TrailingImageCommandProperty, value); }
        }
    }
}

namespace DrateVia
{
    /// <summary>
    /// The same entry under the namespace that the customer form's XAML names.
    /// </summary>
    public class CustomEntry : PrilaZa.CustomEntry
    {
    }
}
