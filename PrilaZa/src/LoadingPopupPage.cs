using PrilaZa.Resx;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// The popup shown while the menu loads: a running indicator and the loading text.
    /// </summary>
    public class LoadingPopupPage : PopupPage
    {
        public LoadingPopupPage()
        {
            Content = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Children = { new ActivityIndicator { IsRunning = true }, new Label { Text = AppResources.LoadingText } }
            };
        }
    }
}
