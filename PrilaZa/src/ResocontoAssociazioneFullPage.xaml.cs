/*
 * Lets the user fix a position, either by geocoding a typed address or by reading the device GPS,
 * and shows it as a formatted address. In both cases the coordinates go to App.talmenexManager,
 * and the first result's formatted_address replaces the text in txIndirizzo. The two handlers keep
 * the coordinates in _lat and _long, with 0 meaning no position. OnClose reads those fields and
 * the address text and either passes everything to the view model's SaveItemCommand or simply pops
 * the modal page. Both constructors choose label and editor font styles from App.dpi before
 * anything is shown.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;


namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResocontoAssociazioneFullPage : ContentPage
    {
        private string _nomeCentrale;
        private string _nomeCliente;
        private int _idCentrale;
        private int _idUtente;
        /// <summary>
        /// These hold the last resolved position. Every failure path resets them to 0, and OnClose
        /// treats a value of 0.1 or less as no position.
        /// </summary>
        private double _long;
        private double _lat;

        /// <summary>
        /// The as cast yields null when BindingContext is unset or holds another type. The event
        /// handlers then fail on their first IsBusy assignment.
        /// </summary>
        ResocontoAssociazioneViewModel ViewModel => (BindingContext as ResocontoAssociazioneViewModel);


        /// <summary>
        /// Builds the page with fixed names and ids. It does not assign a BindingContext.
        /// </summary>
        public ResocontoAssociazioneFullPage()
        {
            InitializeComponent();

            // Setting App.dpi to 200 before the chain below reads it makes this constructor always
            // take the under-260 branch.
            App.dpi = 200.0;
            // The margin widens each threshold by 20, so the bands end at 260 and 340 instead of
            // 240 and 320.
            int dpiMargin = 20;


            // The suffix in each style name does not match the size it sets. For example,
            // labelLarge24 sets 30 and labelLarge16 sets 20, so the Value is what decides the
            // rendered size.
            var labelLarge24 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 30 },
                }
            };
            
            var labelMedium20 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 25 },
                }
            };


            var etichettaTestoStyle = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };
            
            var entryFontStyle = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 20 },
                }
            };


            var labelLarge20 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 25 },
                }
            };
            
            var labelMedium18 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };


            var etichettaTestoStyle18 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 18 },
                }
            };
            
            var entryFontStyle18 = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 18 },
                }
            };


            var labelLarge16 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };
            
            var labelMedium14 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 17 },
                }
            };


            var etichettaTestoStyle14 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 14 },
                }
            };
            
            var entryFontStyle14 = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 14 },
                }
            };


            // The dpi bands are: 0.1 or less gets the large set; below 260 gets the small set;
            // below 340 gets the medium set; anything higher gets the large set again. With
            // App.dpi = 200 the second branch applies, so labels get 17, names get 20 and the
            // editor gets SmallEditorStyleText.
            if (App.dpi <= 0.1)
            {
                lbEtichetta1.Style = labelMedium20;
                lbEtichetta2.Style = labelMedium20;

                lbNomeCliente.Style = labelLarge24;
                lbNomeCentrale.Style = labelLarge24;

                txIndirizzo.Style = (Style)App.current.Resources["LargeEditorStyleText"];
 
            }
            else if (App.dpi < (240+dpiMargin))
            {
                lbEtichetta1.Style = labelMedium14;
                lbEtichetta2.Style = labelMedium14;

                lbNomeCliente.Style = labelLarge16;
                lbNomeCentrale.Style = labelLarge16;

                txIndirizzo.Style = (Style)App.current.Resources["SmallEditorStyleText"];
            }
            else if (App.dpi < (320 + dpiMargin))
            {
                lbEtichetta1.Style = labelMedium18;
                lbEtichetta2.Style = labelMedium18;

                lbNomeCliente.Style = labelLarge20;
                lbNomeCentrale.Style = labelLarge20;

                txIndirizzo.Style = (Style)App.current.Resources["MediumEntryStyleText"];
            }
            else
            { 
                lbEtichetta1.Style = labelMedium20;
                lbEtichetta2.Style = labelMedium20;
                
                lbNomeCliente.Style = labelLarge24;
                lbNomeCentrale.Style = labelLarge24;

                txIndirizzo.Style = (Style)App.current.Resources["LargeEditorStyleText"];
            }

            // Fixed values fill the fields, so OnClose would save ids 1 and 2 if it ran on a page
            // built this way.
            _nomeCliente = "nome cliente";
            _nomeCentrale = "nome centrale";
            _idCentrale = 1;
            _idUtente = 2;

            lbNomeCentrale.Text = _nomeCentrale;
            lbNomeCliente.Text = _nomeCliente;

        }


        /// <summary>
        /// Receives the ids and display names, applies the same dpi-based styling as the other
        /// constructor, and binds a new view model built with this page's Navigation.
        /// </summary>
        public ResocontoAssociazioneFullPage(int idCentrale, int idUtente, string nomeCentrale, string nomeCliente)
        {
            InitializeComponent();

            // Unlike the parameterless constructor, this one leaves App.dpi untouched, so the
            // style branch depends on whatever value it already holds.
            int dpiMargin = 20;


            var labelLarge24 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 30 },
                }
            };

            var labelMedium20 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 25 },
                }
            };


            var etichettaTestoStyle = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };

            var entryFontStyle = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 20 },
                }
            };


            var labelLarge20 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 25 },
                }
            };

            var labelMedium18 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };


            var etichettaTestoStyle18 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 18 },
                }
            };

            var entryFontStyle18 = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 18 },
                }
            };


            var labelLarge16 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };

            var labelMedium14 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 17 },
                }
            };


            var etichettaTestoStyle14 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 14 },
                }
            };

            var entryFontStyle14 = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 14 },
                }
            };


            // Same dpi bands as the other constructor: 260 and 340 are the cut-offs, and 0.1 or
            // below falls back to the large styles.
            if (App.dpi <= 0.1)
            {
                lbEtichetta1.Style = labelMedium20;
                lbEtichetta2.Style = labelMedium20;

                lbNomeCliente.Style = labelLarge24;
                lbNomeCentrale.Style = labelLarge24;

                txIndirizzo.Style = (Style)App.current.Resources["LargeEditorStyleText"];

            }
            else if (App.dpi < (240 + dpiMargin))
            {
                lbEtichetta1.Style = labelMedium14;
                lbEtichetta2.Style = labelMedium14;

                lbNomeCliente.Style = labelLarge16;
                lbNomeCentrale.Style = labelLarge16;

                txIndirizzo.Style = (Style)App.current.Resources["SmallEditorStyleText"];
            }
            else if (App.dpi < (320 + dpiMargin))
            {
                lbEtichetta1.Style = labelMedium18;
                lbEtichetta2.Style = labelMedium18;

                lbNomeCliente.Style = labelLarge20;
                lbNomeCentrale.Style = labelLarge20;

                txIndirizzo.Style = (Style)App.current.Resources["MediumEntryStyleText"];
            }
            else
            {
                lbEtichetta1.Style = labelMedium20;
                lbEtichetta2.Style = labelMedium20;

                lbNomeCliente.Style = labelLarge24;
                lbNomeCentrale.Style = labelLarge24;

                txIndirizzo.Style = (Style)App.current.Resources["LargeEditorStyleText"];
            }


            // These fields are copied into the view model only when OnClose saves.
            _nomeCliente = nomeCliente;
            _nomeCentrale = nomeCentrale;
            _idCentrale = idCentrale;
            _idUtente = idUtente;

            // The view model receives this page's Navigation, so its save command can act on the
            // same navigation stack.
            BindingContext = new ResocontoAssociazioneViewModel(Navigation);

            lbNomeCentrale.Text = _nomeCentrale;
            lbNomeCliente.Text = _nomeCliente;

        }



        protected override void OnAppearing()
        {
            base.OnAppearing();

        }


        /// <summary>
        /// Turns the typed address into coordinates and then back into a formatted address from the
        /// service. Any exception clears the text and the coordinates and is reported both to App
        /// Center and in a dialog.
        /// </summary>
        private async void OnTrovaIndirizzo(object sender, EventArgs e)
        {
            try
            {
                ViewModel.IsBusy = true;

                // A null or blank address returns early. The finally block still clears IsBusy on
                // these paths.
                if (txIndirizzo.Text == null)
                    return;

                if (txIndirizzo.Text.Trim().Length <= 0)
                    return;

                // Xamarin.Essentials geocoding may return several matches; only the first one is
                // used.
                var location = await Geocoding.GetLocationsAsync(txIndirizzo.Text);

                var local = location?.FirstOrDefault();

                // When no match is found, the coordinates are zeroed, so a previous position is
                // not kept for OnClose.
                if (local == null)
                {
                    _lat = 0;
                    _long = 0;
                    ViewModel.IsBusy = false;

                    return;
                }

                _lat = local.Latitude;
                _long = local.Longitude;

                ReqLocationFromCords loc = new ReqLocationFromCords();

                // Cloning the current culture and forcing "." as the decimal separator means a
                // latitude like 45.07 is sent as "45.07", not "45,07", under cultures such as
                // Italian.
                CultureInfo invC = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                invC.NumberFormat.NumberDecimalSeparator = ".";
                loc.latitudine = _lat.ToString(invC);
                loc.longitudine = _long.ToString(invC);

                // A "999" status triggers exactly one more identical request. Whatever that second
                // reply says is what gets evaluated.
                RespLocation myRichiesta = await App.talmenexManager.SendRequestLocationFromCords(loc);

                if (myRichiesta.status == "999")
                    myRichiesta = await App.talmenexManager.SendRequestLocationFromCords(loc); //ripetizione per risolvere problema su GeoPicker

                // The typed text is replaced only on status "OK" with at least one result.
                // Otherwise the user's own text stays, while _lat and _long keep the geocoded
                // values.
                if (myRichiesta.status == "OK")
                {
                    if (myRichiesta.results.Count > 0)
                        txIndirizzo.Text = myRichiesta.results[0].formatted_address;
                }
            }
            catch (Exception ex)
            {
                // Zeroing the coordinates and clearing the text here means OnClose will not save
                // this failed attempt.
                Crashes.TrackError(ex);
                _lat = 0;
                _long = 0;

                txIndirizzo.Text = "";
                await App.dialog.ShowMessage(AppResources.AttenzioneText, " (" + ex.Message + ")", AppResources.ContinuaText, null);
            }
            finally
            {
                // Runs on every exit, including the early returns and the exception path, so the
                // busy indicator never stays on.
                ViewModel.IsBusy = false;
            }
        }


        /// <summary>
        /// Reads the device position instead of geocoding text, then fills txIndirizzo from the
        /// same service call used by OnTrovaIndirizzo.
        /// </summary>
        private async void OnGeoLocalizza(object sender, EventArgs e)
        {
            try
            {
                ViewModel.IsBusy = true;

                // Requests medium accuracy and waits at most 10 seconds. A timeout or a missing
                // permission surfaces as either a null result or an exception.
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium, TimeSpan.FromSeconds(10)));

                // With no position returned, the coordinates are zeroed and the address text is
                // left as it was.
                if (location == null)
                {
                    _lat = 0;
                    _long = 0;
                    ViewModel.IsBusy = false;

                    return;
                }

                _lat = location.Latitude;
                _long = location.Longitude;

                ReqLocationFromCords loc = new ReqLocationFromCords();

                // The same "." separator rule as in OnTrovaIndirizzo applies, so the service
                // receives coordinates like "7.68".
                CultureInfo invC = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                invC.NumberFormat.NumberDecimalSeparator = ".";
                loc.latitudine = location.Latitude.ToString(invC);
                loc.longitudine = location.Longitude.ToString(invC);

                // The request is retried once on "999", exactly as in the geocoding handler.
                RespLocation myRichiesta = await App.talmenexManager.SendRequestLocationFromCords(loc);

                if (myRichiesta.status == "999")
                    myRichiesta = await App.talmenexManager.SendRequestLocationFromCords(loc); //ripetizione per risolvere problema su GeoPicker

                if (myRichiesta.status == "OK")
                {
                    if (myRichiesta.results.Count > 0)
                        txIndirizzo.Text = myRichiesta.results[0].formatted_address;
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                _lat = 0;
                _long = 0;

                txIndirizzo.Text = "";
                // The message starts with the GPS error text, which separates this failure from
                // the address lookup one.
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErroreGPSText + " (" + ex.Message + ")", AppResources.ContinuaText, null);
            }
            finally
            {
                ViewModel.IsBusy = false;
            }
        }


        /// <summary>
        /// Saves when there is either a usable position or some address text; otherwise it closes
        /// the modal page without saving.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            // Both coordinates must exceed 0.1. With _lat = 45.07 and _long = 7.68 the page saves
            // even if the text is blank, but a western or southern position such as a negative
            // longitude saves only if the address text is non-blank.
            if ( (_long>0.1 && _lat>0.1) || ( (txIndirizzo.Text != null) && (txIndirizzo.Text.Trim().Length > 0)))
            {
                // The address is trimmed before saving, and null becomes an empty string.
                ViewModel.Indirizzo = txIndirizzo.Text != null ? txIndirizzo.Text.Trim() : "";
                ViewModel.Longitudine = _long;
                ViewModel.Latitudine = _lat;
                ViewModel.IdCentrale = _idCentrale;
                ViewModel.IdUtente = _idUtente;
                // After the save command runs, the method returns without popping the page itself.
                ViewModel.SaveItemCommand.Execute(null);
                return;
            }

            // The pop is not awaited, so the method returns before the modal page has finished
            // closing.
            Navigation.PopModalAsync(true);

        }
    }
}
