/*
 * Edits one CentraleItem. The page fills a name entry and an address entry from the item and shows
 * its stored position as a pin on a map. The user can pick a new position in three ways:
 * long-pressing the map, geocoding the typed address, or reading the device location. Each path
 * keeps the chosen coordinates in _lat/_lng and sends them to App.talmenexManager for a reverse
 * lookup; on success it replaces the address text and the single pin. The toolbar save button
 * writes the entries and coordinates back into the item and runs the view model's SaveItemCommand.
 */
using PrilaZa.Resx;
using PrilaZa.Views;
using Microsoft.AppCenter.Crashes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Essentials;
using System.Globalization;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DettaglioCentralePage : ContentPage
    {
        /// <summary>
        /// Returns null until the constructor assigns BindingContext, so it can only be used after
        /// that assignment.
        /// </summary>
        DettaglioCentraleViewModel ViewModel => BindingContext as DettaglioCentraleViewModel;
        /// <summary>
        /// Holds the last location permission result from OnAppearing; the local status inside
        /// CheckPermessi is a separate variable.
        /// </summary>
        PermissionStatus status = PermissionStatus.Unknown;
        /// <summary>
        /// The currently chosen position. It starts from the item, changes on each successful pick,
        /// and is set back to 0 when a lookup fails or throws.
        /// </summary>
        private double _lat = 0;
        private double _lng = 0;
        /// <summary>
        /// True from the OnAppearing that subscribes until the next OnDisappearing. While it is
        /// true, the permission check, map setup and subscriptions are skipped.
        /// </summary>
        bool isSottoscritto = false;
        /// <summary>
        /// Set once the long-press handler is attached and never reset, so the handler stays for
        /// the page's lifetime.
        /// </summary>
        bool isLongClickAggiunto = false;
        private CentraleItem _centrale;

        public DettaglioCentralePage(CentraleItem centrale)
        {
            InitializeComponent();

            // A margin added to each dpi threshold: Small below 260, Medium below 340, Large from
            // 340 up. For example, dpi 300 fails 300 < 260 but passes 300 < 340, so it picks the
            // Medium styles.
            int scostamento = 20;

            // A dpi of 0.1 or less gets the Large styles. Only the Small branch also closes the
            // side menu, and that cast needs MainPage to be a RootPage.
            if (App.dpi <= 0.1f)
            {
                entryEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleHeader"];
                lbCerca.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                lbDisassocia.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                entryNomeImpianto.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["LargeEditorStyleText"];
            }
            else if (App.dpi < 240 + scostamento)
            {
                ((RootPage)Application.Current.MainPage).IsPresented = false;
                entryEtichetta.Style = (Style)App.current.Resources["SmallLabelStyleHeader"];
                lbCerca.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];
                lbDisassocia.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];
                entryNomeImpianto.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["SmallEditorStyleText"];
            }
            else if (App.dpi < 320 + scostamento)
            {
                entryEtichetta.Style = (Style)App.current.Resources["MediumLabelStyleHeader"];
                lbCerca.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];
                lbDisassocia.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];
                entryNomeImpianto.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                // In this branch the address field takes an entry style rather than an editor
                // style.
                entryAddress.Style = (Style)App.current.Resources["MediumEntryStyleText"];
            }
            else
            {
                entryEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleHeader"];
                lbCerca.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                lbDisassocia.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                entryNomeImpianto.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["LargeEditorStyleText"];
            }   

            // The view model must exist before ViewModel is read below. The item object is kept by
            // reference, so the save closure edits the same instance the view model holds.
            BindingContext = new DettaglioCentraleViewModel();
            _centrale = centrale;
            _lat = _centrale.Lat;
            _lng = _centrale.Lng;
            ViewModel.CentraleItem = _centrale;
            // Pressing Enter in the name field moves focus to the address field.
            entryNomeImpianto.Completed += (s, e) =>
            {
                entryAddress.Focus();
            };
            // Saving copies the entries and the last chosen coordinates into the shared item,
            // narrowing the doubles to float. If no position was chosen during this visit,
            // _lat/_lng still hold the stored values.
            ToolbarItem ti = new ToolbarItem("", "", async () =>
            {
                _centrale.Name = entryNomeImpianto.Text;
                _centrale.IndirizzoCentrale = entryAddress.Text;
                _centrale.Lng = (float)_lng;
                _centrale.Lat = (float)_lat;
                ViewModel.CentraleItem = _centrale;
                ViewModel.SaveItemCommand.Execute(null);
            },
            ToolbarItemOrder.Default, 0)
            {
                // The button is icon-only: a glyph from the MaterialOutlined font, with empty text
                // arguments.
                IconImageSource = new FontImageSource
                {
                    Glyph = "\uE161",
                    Size = 24,
                    FontFamily = "MaterialOutlined",
                    Color = Color.Black
                }
            };
            ToolbarItems.Add(ti);
        }

        /// <summary>
        /// Checks the permission and requests it only when it is not already granted, then returns
        /// the request's result for that permission. An exception from either call yields Denied,
        /// so callers only ever see a status.
        /// </summary>
        private async Task<PermissionStatus> CheckPermessi(Permission permesso, string msg)
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permesso);
                if (status != PermissionStatus.Granted)
                {
                    Dictionary<Permission, PermissionStatus> results = await CrossPermissions.Current.RequestPermissionsAsync(permesso);
                    status = results[permesso];
                }
                return status;
            }
            catch (Exception)
            {
                return PermissionStatus.Denied;
            }
        }

        /// <summary>
        /// Refreshes the entries on every appearance. While isSottoscritto is false, it also checks
        /// location permission, sets up the map, and subscribes to the two page messages.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so the entries are reset to the item's stored values,
            // including anything saved earlier.
            entryNomeImpianto.Text = _centrale.Name;
            entryAddress.Text = _centrale.IndirizzoCentrale;

            if (!isSottoscritto)
            {
                // Permission is checked again on each appearance after a disappearance, because
                // OnDisappearing clears isSottoscritto.
                status = await CheckPermessi(Permission.Location, "");

                if (status == PermissionStatus.Granted)
                {
                    // Reloading from the item discards a position that was picked but not saved
                    // before the page disappeared.
                    _lng = _centrale.Lng;
                    _lat = _centrale.Lat;

                    // A position is shown only when both values are above zero. For example,
                    // 45.4/9.2 gets a pin, but 0/0, which is left after a failed lookup, or any
                    // negative coordinate leaves the map unmoved and unpinned.
                    if (_lng > 0 && _lat > 0)
                    {
                        map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(_lat, _lng), Distance.FromMeters(5000)), true);
                        map.Pins.Clear();
                        // This first pin is tagged with the item id; pins from later picks are
                        // tagged with the address text.
                        Pin pin = new Pin()
                        {
                            Type = PinType.Place,
                            Label = _centrale.Name,
                            Address = _centrale.IndirizzoCentrale,
                            Position = new Position(_lat, _lng),
                            Rotation = 33.3f,
                            Tag = _centrale.IdCentrale
                        };
                        map.Pins.Add(pin);
                    }

                    // These settings are applied only when permission is granted.
                    map.MyLocationEnabled = true;
                    map.MapType = MapType.Street;

                    // This handler is added only once, on the first appearance with permission
                    // granted, so a long press asks the question a single time.
                    if (!isLongClickAggiunto)
                    map.MapLongClicked += async (sender, e) =>
                    {
                        ReqLocationFromCords loc = new ReqLocationFromCords();
                        // Cloning the culture and forcing '.' keeps the request's numbers
                        // dot-separated; under an Italian culture, 45.46 would otherwise format as
                        // "45,46".
                        CultureInfo culture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                        culture.NumberFormat.NumberDecimalSeparator = ".";
                        string lat = e.Point.Latitude.ToString(culture);
                        string lon = e.Point.Longitude.ToString(culture);
                        loc.latitudine = lat;
                        loc.longitudine = lon;
                        RespLocation resp = await App.talmenexManager.SendRequestLocationFromCords(loc);
                        // Status "999" triggers exactly one retry, and the second response is used
                        // whatever its status.
                        if (resp.status == "999")
                        {
                            resp = await App.talmenexManager.SendRequestLocationFromCords(loc);
                        }
                        if (resp.status == "OK")
                        {
                            // An OK response with no results does nothing and shows no message.
                            if (resp.results.Count > 0)
                            {
                                // The coordinates, address and pin change only if the user answers
                                // yes. The closure uses e and resp from this particular press.
                                await App.dialog.ShowMessage(AppResources.LocalizzaTitoloText, AppResources.LocalizzaMessaggioAText + resp.results[0].formatted_address + AppResources.LocalizzaMessaggioBText, AppResources.SiText, AppResources.NoText, (bool obj) =>
                                {
                                    if (obj)
                                    {
                                        _lng = e.Point.Longitude;
                                        _lat = e.Point.Latitude;
                                        entryAddress.Text = resp.results[0].formatted_address;
                                        map.Pins.Clear();
                                        var pin = new Pin
                                        {
                                            Type = PinType.Place,
                                            Label = entryNomeImpianto.Text,
                                            Address = entryAddress.Text,
                                            Position = new Position(_lat, _lng),
                                            Rotation = 33.3f,
                                            Tag = entryAddress.Text,
                                        };
                                        map.Pins.Add(pin);
                                    }
                                });
                            }

                        }

                        else
                        {
                            // Any status other than OK, after the possible retry, shows the
                            // server's ErrMsg.
                            await DisplayAlert(AppResources.AttenzioneText, resp.ErrMsg, AppResources.ContinuaText);
                        }
                    };//fine mappa
                    isLongClickAggiunto = true;
                }
            }

            if (!isSottoscritto)
            {
                isSottoscritto = true;
                // Both handlers flag the client and home list view models for refresh, skipping
                // whichever is null, and then pop this page.
                MessagingCenter.Subscribe<string>(this, "MessageCentraleModificata", async (sender) =>
                {
                    if (App.vmClienti != null)
                        App.vmClienti.RefreshList = true;

                    if (App.vmHome != null)
                        App.vmHome.RefreshList = true;

                    await Navigation.PopAsync();
                });

                MessagingCenter.Subscribe<string>(this, "MessageCentraleDisassociata", async (sender) =>
                {
                    if (App.vmClienti != null)
                        App.vmClienti.RefreshList = true;

                    if (App.vmHome != null)
                        App.vmHome.RefreshList = true;

                    await Navigation.PopAsync();
                });
            }
        }

        protected override void OnDisappearing()
        {
            // Unsubscribing and clearing the flag makes the next OnAppearing check permission and
            // subscribe again.
            if (isSottoscritto)
            {
                MessagingCenter.Unsubscribe<string>(this, "MessageCentraleModificata");
                MessagingCenter.Unsubscribe<string>(this, "MessageCentraleDisassociata");
                MessagingCenter.Unsubscribe<string>(this, "MessageRichiestaPermesso");
                isSottoscritto = false;
            }
            base.OnDisappearing();
        }

        /// <summary>
        /// Geocodes the typed address, then reverse-looks-up the first match so the field shows the
        /// server's formatted address. It sets IsBusy while working.
        /// </summary>
        private async void OnTrovaIndirizzo(object sender, EventArgs e)
        {
            // A null, empty or whitespace-only address returns before IsBusy is set.
            if (String.IsNullOrEmpty(entryAddress.Text?.Trim()))
            {
                return;
            }
            try
            {
                ViewModel.IsBusy = true;
                var locations = await Geocoding.GetLocationsAsync(entryAddress.Text);

                // Only the first geocoding match is used.
                var location = locations?.FirstOrDefault();
                if (location != null)
                {
                    _lat = location.Latitude;
                    _lng = location.Longitude;

                    // The map moves and the coordinates are kept even if the reverse lookup below
                    // fails or returns nothing.
                    map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(_lat, _lng), Distance.FromMeters(5000)), true);

                    ReqLocationFromCords loc = new ReqLocationFromCords();
                    CultureInfo culture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                    culture.NumberFormat.NumberDecimalSeparator = ".";
                    loc.latitudine = _lat.ToString(culture);
                    loc.longitudine = _lng.ToString(culture);
                    // This uses the same retry-once-on-"999" rule as the long-press handler, but
                    // replaces the address without asking.
                    RespLocation resp = await App.talmenexManager.SendRequestLocationFromCords(loc);
                    if (resp.status == "999")
                    {
                        resp = await App.talmenexManager.SendRequestLocationFromCords(loc);
                    }
                    if (resp.status == "OK")
                    {
                        if (resp.results.Count > 0)
                        {
                            entryAddress.Text = resp.results[0].formatted_address;
                            map.Pins.Clear();
                            var pin = new Pin
                            {
                                Type = PinType.Place,
                                Label = entryNomeImpianto.Text,
                                Address = entryAddress.Text,
                                Position = new Position(_lat, _lng),
                                Rotation = 33.3f,
                                Tag = entryAddress.Text,
                            };
                            map.Pins.Add(pin);
                        }
                    }
                }
                else
                {
                    // With no match, the coordinates are zeroed but the typed address stays.
                    // Saving now would store 0/0, which the next appearance will not pin.
                    _lat = 0;
                    _lng = 0;
                    ViewModel.IsBusy = false;
                }

            }
            catch (Exception ex)
            {
                // Any exception is reported to App Center, zeroes the coordinates, clears the
                // address, and shows the exception message.
                Crashes.TrackError(ex);
                _lat = 0;
                _lng = 0;
                entryAddress.Text = "";
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErroreGPSText + " (" + ex.Message + ")", AppResources.ContinuaText);
            }
            finally 
            { 
                // Clears the busy flag on every path, including the early else branch.
                ViewModel.IsBusy = false; 
            }
        }

        /// <summary>
        /// Reads the device position, then fills the address and pin the same way OnTrovaIndirizzo
        /// does, with no confirmation.
        /// </summary>
        private async void OnGeoLocalizza(object sender, EventArgs e)
        {
            try
            {
                ViewModel.IsBusy = true;
                // Uses medium accuracy and waits at most 10 seconds; a null result falls to the
                // else branch.
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(10)));
                if (location != null)
                {
                    _lat = location.Latitude;
                    _lng = location.Longitude;

                    map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(_lat, _lng), Distance.FromMeters(5000)), true);

                    ReqLocationFromCords loc = new ReqLocationFromCords();
                    CultureInfo culture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                    culture.NumberFormat.NumberDecimalSeparator = ".";
                    // Uses the location values directly; they equal _lat/_lng just set above.
                    loc.latitudine = location.Latitude.ToString(culture);
                    loc.longitudine = location.Longitude.ToString(culture);
                    RespLocation resp = await App.talmenexManager.SendRequestLocationFromCords(loc);
                    if (resp.status == "999")
                    {
                        resp = await App.talmenexManager.SendRequestLocationFromCords(loc);
                    }
                    if (resp.status == "OK")
                    {
                        if (resp.results.Count > 0)
                        {
                            entryAddress.Text = resp.results[0].formatted_address;
                            map.Pins.Clear();
                            var pin = new Pin
                            {
                                Type = PinType.Place,
                                Label = entryNomeImpianto.Text,
                                Address = entryAddress.Text,
                                Position = new Position(_lat, _lng),
                                Rotation = 33.3f,
                                Tag = entryAddress.Text,
                            };
                            map.Pins.Add(pin);
                        }
                    }
                }
                else
                {
                    // No position leaves the address text unchanged but zeroes the coordinates.
                    _lat = 0;
                    _lng = 0;
                    ViewModel.IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are handled like those in OnTrovaIndirizzo: tracked, coordinates zeroed,
                // address cleared and a message shown.
                Crashes.TrackError(ex);
                _lat = 0;
                _lng = 0;
                entryAddress.Text = "";
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErroreGPSText + " (" + ex.Message + ")", AppResources.ContinuaText);
            }
            finally
            {
                ViewModel.IsBusy= false; 
            }
        }
    }
}
