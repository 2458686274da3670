/*
 * Shows a map of CentraleItem pins that can be filtered, and helps the user navigate to a tapped
 * pin. The view model's filter events and the message "MessageVisualizzaPin" both call showTipo,
 * which rebuilds the map pins from the view model's items. Each time the page appears, and when
 * the toolbar button is tapped, it gets the device location and reloads the items. The location is
 * stored in _lat and _long, and the iOS directions link uses it as its start point. The message
 * subscription is made when the page appears and removed when it disappears.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using PrilaZa.Views;

namespace PrilaZa
{
    public partial class MapsPage : ContentPage
    {
        /// <summary>
        /// Holds the last location fix from OnGeoLocalizza. It is set to 0,0 when no location is
        /// returned, and an earlier value is kept when the lookup throws.
        /// </summary>
        double _lat;
        double _long;
        /// <summary>
        /// Stops a second subscription when OnAppearing runs more than once. OnDisappearing clears
        /// it so the next appearance subscribes again.
        /// </summary>
        bool isSottoscritto = false;

        MapsViewModel ViewModel => BindingContext as MapsViewModel;

        public MapsPage()
        {
            InitializeComponent();
            this.BindingContext = new MapsViewModel();

            this.ViewModel.OnAllClicked += () =>
            {
                showTipo(EventiCellaType.TuttiCell);
            };

            this.ViewModel.OnFaultsClicked += () =>
            {
                showTipo(EventiCellaType.GuastiCell);
            };

            this.ViewModel.OnMaintenanceClicked += () =>
            {
                showTipo(EventiCellaType.ManutenzioneCell);
            };

            this.ViewModel.OnOfflineClicked += () =>
            {
                showTipo(EventiCellaType.OfflineCell);
            };

            ToolbarItems.Add(new ToolbarItem(AppResources.AggiornaText, "", async () =>
            {
                // The location lookup is awaited first, so the map is centred before the reload
                // starts. In OnAppearing the two run at the same time instead.
                await OnGeoLocalizza();
                this.ViewModel.LoadCentraliUtenteCommand.Execute(null);
            }, ToolbarItemOrder.Default, 0));

            map.InfoWindowClicked += async (object sender, InfoWindowClickedEventArgs e) =>
            {
                if (await DisplayAlert(AppResources.AttenzioneText, AppResources.NavigatoreText, AppResources.OkText, AppResources.NoText))
                {
                    // The culture is cloned so the current culture is left unchanged. Under a
                    // comma-decimal culture, 45.46 would print as "45,46" and break the coordinate
                    // pair in the query.
                    var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                    culture.NumberFormat.NumberDecimalSeparator = ".";
                    switch (Device.RuntimePlatform)
                    {
                        case Device.iOS:
                            // The start point comes from the stored fix, so with no fix it is 0,0.
                            // The Android link gives only the destination.
                            Device.OpenUri(new Uri(string.Format($"http://maps.apple.com/?daddr={e.Pin.Position.Latitude.ToString(culture)},{e.Pin.Position.Longitude.ToString(culture)}&saddr={_lat.ToString(culture)},{_long.ToString(culture)}").Replace(" ", "%20")));
                            break;
                        case Device.Android:
                            Device.OpenUri(new Uri(string.Format($"http://maps.google.com/maps?daddr={e.Pin.Position.Latitude.ToString(culture)},{e.Pin.Position.Longitude.ToString(culture)}").Replace(" ", "%20")));
                            break;
                    }
                }
            };
        }

        private void showTipo(EventiCellaType tipo)
        {
            System.Collections.Generic.IEnumerable<CentraleItem> list = null;
            // The filter is saved so the message handler can apply it again after a reload.
            this.ViewModel.TipoCella = tipo;
            switch (tipo)
            {
                case EventiCellaType.GuastiCell:
                    list = this.ViewModel.CentraleItems.Where(x => x.IsGuastoPresente);
                    break;
                case EventiCellaType.ManutenzioneCell:
                    list = this.ViewModel.CentraleItems.Where(x => x.IsManutenzionePresente);
                    break;
                case EventiCellaType.OfflineCell:
                    list = this.ViewModel.CentraleItems.Where(x => x.CentraleScomparsa);
                    break;
                default:
                    list = this.ViewModel.CentraleItems;
                    break;
            }
            // All pins are removed before the filtered ones are added. Items whose centralePin is
            // null are skipped, so a filter can leave the map empty.
            map.Pins.Clear();
            foreach (var item in list)
            {
                if (item.centralePin != null)
                {
                    map.Pins.Add(item.centralePin);
                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            App.isProgrammingAccessPoint = false;
            // The task is discarded rather than awaited. Errors are caught and reported inside
            // OnGeoLocalizza.
            _ = OnGeoLocalizza();
            this.ViewModel.LoadCentraliUtenteCommand.Execute(null);
            if (!isSottoscritto)
            {
                isSottoscritto = true;
                MessagingCenter.Subscribe<string>(this, "MessageVisualizzaPin", (sender) =>
                {
                    // The reloaded panels replace the pins, under the filter chosen.
                    showTipo(ViewModel.TipoCella);
                });
            }
        }

        protected override void OnDisappearing()
        {
            if (isSottoscritto)
            {
                MessagingCenter.Unsubscribe<string>(this, "MessageVisualizzaPin");
                isSottoscritto = false;
            }
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                if (Navigation.NavigationStack.Count == 1)
                {
                    // The dialog runs later on the main thread, so the method can return at once.
                    // Returning true marks the back press as handled on every platform.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (await DisplayAlert(AppResources.AttenzioneText, AppResources.ChiudiAppText, AppResources.SiText, AppResources.NoText))
                        {
                            DependencyService.Get<IAndroidMethods>().CloseApp();
                        }
                    });
                }
                else
                {
                    Navigation.PopAsync(true);
                }
            }
            return true;
        }

        private async Task OnGeoLocalizza()
        {
            try
            {
                ViewModel.ShowLoading = true;
                // This asks for high accuracy and waits up to 10 seconds.
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.High, TimeSpan.FromSeconds(10)));

                if (location == null)
                {
                    _lat = 0.0;
                    _long = 0.0;
                    ViewModel.ShowLoading = false;
                    return;
                }

                _lat = location.Latitude;
                _long = location.Longitude;

                // Centres the map on the fix with a 5000 m radius, with animation.
                map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(_lat, _long), Distance.FromMeters(5000)), true);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex, null);
                await DisplayAlert(AppResources.AttenzioneText, AppResources.ErroreGPSText + " (" + ex.Message + ")", AppResources.ContinuaText);
            }
            finally
            {
                // Runs on every path, so the loading state is cleared even after the error dialog
                // closes.
                ViewModel.ShowLoading = false;
            }
        }
    }
}
