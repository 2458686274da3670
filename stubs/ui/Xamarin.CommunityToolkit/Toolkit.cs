// Stands in for Xamarin.CommunityToolkit: TouchEffect runs its command on a tap, a Popup is shown as a
// modal page holding its content until Dismiss, the two converters convert, SafeAreaEffect is kept.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Effects
{
    public class TouchEffect
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null, propertyChanged: Attach);
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);
        public static readonly BindableProperty NativeAnimationProperty = BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);
        public static object GetCommandParameter(BindableObject view) => view.GetValue(CommandParameterProperty);
        public static bool GetNativeAnimation(BindableObject view) => (bool)view.GetValue(NativeAnimationProperty);

        // A tap on the view runs the command with the parameter as they are at the time of the tap.
        static readonly Command Tap = new Command<View>(view =>
        {
            var command = GetCommand(view);
            var parameter = GetCommandParameter(view);
            if (command?.CanExecute(parameter) == true)
                command.Execute(parameter);
        });

        static void Attach(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is View view && !view.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.Command == Tap))
                view.GestureRecognizers.Add(new TapGestureRecognizer { Command = Tap, CommandParameter = view });
        }
    }

    // There are no unsafe screen areas on this host, so the setting changes no padding.
    public static class SafeAreaEffect
    {
        public static readonly BindableProperty SafeAreaProperty = BindableProperty.CreateAttached("SafeArea", typeof(bool), typeof(SafeAreaEffect), false);
        public static bool GetSafeArea(BindableObject view) => (bool)view.GetValue(SafeAreaProperty);
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    public class IsNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null || value is string s && s.Length == 0;
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value == null || value is string s && s.Length == 0);
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Popup<T> : VisualElement
    {
        TaskCompletionSource<T> result;
        internal ContentPage Page;

        public View Content { get; set; }
        [TypeConverter(typeof(SizeTypeConverter))]
        public Size Size { get; set; }
        public Color Color { get; set; }
        public LayoutOptions VerticalOptions { get; set; }
        public LayoutOptions HorizontalOptions { get; set; }

        internal Task<T> Shown(ContentPage page)
        {
            Page = page;
            result = new TaskCompletionSource<T>();
            return result.Task;
        }

        public void Dismiss(T result) => Device.BeginInvokeOnMainThread(async () =>
        {
            if (Page.Navigation.ModalStack.LastOrDefault() == Page)
                await Page.Navigation.PopModalAsync();
            this.result.TrySetResult(result);
        });
    }

    public class Popup : Popup<object> { }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class NavigationExtensions
    {
        // The popup's content goes on a modal page (the popup's bindings and names follow it); the
        // task ends with the value given to Dismiss, or with none when back closes the popup.
        public static Task<T> ShowPopupAsync<T>(this INavigation navigation, Popup<T> popup)
        {
            var page = new PopupHost { Content = popup.Content, BackgroundColor = popup.Color, Resources = popup.Resources, Back = () => popup.Dismiss(default) };
            page.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: popup));
            Xamarin.Forms.Internals.NameScope.SetNameScope(page, Xamarin.Forms.Internals.NameScope.GetNameScope(popup));
            var shown = popup.Shown(page);
            // As the toolkit's own, the popup goes over the app's window, whichever page asks for it.
            Device.BeginInvokeOnMainThread(() => Application.Current.MainPage.Navigation.PushModalAsync(page));
            return shown;
        }

        class PopupHost : ContentPage
        {
            public System.Action Back;
            protected override bool OnBackButtonPressed()
            {
                Back();
                return true;
            }
        }
    }
}
