/*
 * Drives the side menu of the flyout root: it binds a MenuModel, shows the app version, keeps user
 * details current and starts scanning. OnAppearing registers handlers for two profile messages and
 * OnDisappearing removes them, with isSottoscritto pairing the two calls. The scan action closes
 * the menu, checks camera permission, then opens the scanner in a different way on each platform.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using PrilaZa.Helpers;
using PrilaZa.Resx;

namespace PrilaZa.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        PopupPage loadingPage;
        MenuModel ViewModel => BindingContext as MenuModel;
        /// <summary>
        /// True only between OnAppearing and OnDisappearing, so Subscribe is not repeated and
        /// Unsubscribe runs only after a Subscribe.
        /// </summary>
        bool isSottoscritto = false;
        public MenuPage(RootPage root)
        {
            // Used only by the iOS scan path, which navigates through the root.
            this.root = root;
            InitializeComponent();

            BindingContext = new MenuModel();
            ListViewMenu.ItemTemplate = new DataTemplate(typeof(MenuCell));

            if (Device.RuntimePlatform == "Android" && loadingPage == null)
            {
                loadingPage = new LoadingPopupPage();
            }

            lbVersione.Text = AppResources.VersioneText + ": " + DependencyService.Get<IPhoneCall>().Version;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Messages sent while the page was hidden had no subscriber, so the details are reloaded.
            bool eraNascosta = !isSottoscritto;

            if (!isSottoscritto)
            {
                isSottoscritto = true;

                // Both handlers react the same way, reloading user info whatever the sender.
                MessagingCenter.Subscribe<ProfiloPage>(
                this,
                "MessageAvatarUpdated",
                async (sender) =>
                {
                    await ViewModel.ExecuteGetUserInfoCommand();
                });

                MessagingCenter.Subscribe<ProfiloViewModel>(
                this,
                "MessageUserRefreshed",
                async (sender) =>
                {
                    await ViewModel.ExecuteGetUserInfoCommand();
                });
            }

            // The load is skipped while a request runs, when no more can be loaded, or once the
            // user details are already loaded while the subscriptions stayed registered.
            if (ViewModel == null || !ViewModel.CanLoadMore || ViewModel.IsBusy || (ViewModel.DetailUtenteCaricati && !eraNascosta))
                return;

            // Example: if the page is hidden and shown again, OnDisappearing cleared the flag, so
            // eraNascosta is true and details reload even if already loaded, unless the model is
            // busy or CanLoadMore is false.
            await ViewModel.ExecuteGetUserInfoCommand();
        }

        protected override void OnDisappearing()
        {
            if (isSottoscritto)
            {
                MessagingCenter.Unsubscribe<ProfiloPage>(this, "MessageAvatarUpdated");
                MessagingCenter.Unsubscribe<ProfiloViewModel>(this, "MessageUserRefreshed");
                isSottoscritto = false;
            }

            base.OnDisappearing();
        }

        RootPage root;

        async void OnScanCommand(object sender, EventArgs e)
        {
            (Application.Current.MainPage as RootPage).IsPresented = false;

            // The menu is closed before the permission check; if permission is refused, nothing
            // else happens.
            var permission = await Utils.CheckCameraPermission();
            if(permission)
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    await root.NavigateAsync(MenuType.Scan);
                }

                if (Device.RuntimePlatform == "Android")
                {
                    // Android pushes its own page onto the flyout detail's navigation stack
                    // instead of going through root; other platforms open nothing.
                    var page = new CustomScanPage();
                    await (Application.Current.MainPage as FlyoutPage)?.Detail.Navigation.PushAsync(page);
                }
            }
        }
    }
}
