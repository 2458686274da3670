/*
 * A popup page that shows a client name and a control-unit name and lets the user enter an address
 * by hand or fill it from the device's GPS position. The position is turned into an address
 * through App.talmenexManager. On close, the address, the coordinates and the two ids are copied
 * into a ResocontoAssociazioneViewModel. The constructor picks font sizes from App.dpi and stores
 * the ids and names. OnGeoLocalizza fills _lat/_long and the address box, which OnClose reads
 * later. OnAnnulla pops the popup without touching the view model.
 */
using System;
using System.Globalization;
using System.Threading;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

using Xamarin.Essentials;

using Rg.Plugins.Popup.Services;

using PrilaZa.Resx;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResocontoAssociazioneOldPage : PopupPage
    {
        #region [ Private ]

        private string _nomeCentrale;
        private string _nomeCliente;
        private Int32 _idCentrale;
        private Int32 _idUtente;
        /// <summary>
        /// Only OnGeoLocalizza sets these two fields, and it resets them to 0 when no location
        /// arrives or an error occurs, so OnClose passes 0 unless a fix succeeded.
        /// </summary>
        private Double _long;
        private Double _lat;

        /// <summary>
        /// The constructor assigns a ResocontoAssociazioneViewModel as BindingContext, so this cast
        /// resolves to that instance while the page is in use.
        /// </summary>
        private ResocontoAssociazioneViewModel ViewModel => BindingContext as ResocontoAssociazioneViewModel;
        #endregion

        #region [ Costruttori ]
        public ResocontoAssociazioneOldPage(Int32 idCentrale, Int32 idUtente, string nomeCentrale, string nomeCliente)
        {
            InitializeComponent ();

            // The view model gets this page's Navigation, so it can navigate from the popup's own
            // stack.
            BindingContext = new ResocontoAssociazioneViewModel(Navigation);

            // Every style below sets only the font size; they form three size tiers chosen by the
            // dpi checks further down.
            var bigTextLarge = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 30 },
                }
            };

            var bigText = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 25 },
                }
            };
            var mediumText = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };

            var bigTextLargeEntry = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 20 },
                }
            };

            var bigTextLarge_1 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 25 },
                }
            };

            var bigText_1 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };

            var mediumText_1 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 18 },
                }
            };

            var bigTextLargeEntry_1 = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 18 },
                }
            };

            var mediumText_2 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 20 },
                }
            };

            var smallText_1 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 17 },
                }
            };
            var extraSmallText_1 = new Style(typeof(Label))
            {
                Setters = {
                    new Setter { Property = Label.FontSizeProperty, Value = 14 },
                }
            };

            var bigTextLargeEntry_2 = new Style(typeof(Entry))
            {
                Setters = {
                    new Setter { Property = Entry.FontSizeProperty, Value = 14 },
                }
            };


            // The offset of 20 moves the tier limits to 260 and 340. For example, dpi 250 gets
            // labels 17, names 20, entry and buttons 14; dpi 300 gets 20, 25 and 18; dpi 400 gets
            // 25, 30 and 20.
            int GestioneGrafica = 20;
            // A dpi at or below 0.1 gets the same largest tier as the final else branch.
            if (App.dpi <= 0.1f)
            {
                lbEtichetta1.Style = bigText;
                lbEtichetta2.Style = bigText;
                lbNomeCliente.Style = bigTextLarge;
                lbNomeCentrale.Style = bigTextLarge;
                txIndirizzo.Style = bigTextLargeEntry;
                prevBtn.Style = mediumText;
                nextBtn.Style = mediumText;


            }
            else if(App.dpi < 240+ GestioneGrafica)
            {
                lbEtichetta1.Style = smallText_1;
                lbEtichetta2.Style = smallText_1;
                lbNomeCliente.Style = mediumText_2;
                lbNomeCentrale.Style = mediumText_2;
                txIndirizzo.Style = bigTextLargeEntry_2;

                prevBtn.Style = extraSmallText_1;
                nextBtn.Style = extraSmallText_1;
            }
            else if (App.dpi < 320+ GestioneGrafica)
            {
                lbEtichetta1.Style = bigText_1;
                lbEtichetta2.Style = bigText_1;
                lbNomeCliente.Style = bigTextLarge_1;
                lbNomeCentrale.Style = bigTextLarge_1;
                txIndirizzo.Style = bigTextLargeEntry_1;

                prevBtn.Style = mediumText_1;
                nextBtn.Style = mediumText_1;
            }
            else
            {
                lbEtichetta1.Style = bigText;
                lbEtichetta2.Style = bigText;
                lbNomeCliente.Style = bigTextLarge;
                lbNomeCentrale.Style = bigTextLarge;
                txIndirizzo.Style = bigTextLargeEntry;
                prevBtn.Style = mediumText;
                nextBtn.Style = mediumText;
            }




            // The ids are kept in fields because OnClose copies them into the view model later.
            _nomeCliente = nomeCliente;
            _nomeCentrale = nomeCentrale;
            _idCentrale = idCentrale;
            _idUtente = idUtente;

            lbNomeCentrale.Text = _nomeCentrale;
            lbNomeCliente.Text = _nomeCliente;

        }


        #endregion

        #region [ Gestisce l'evento in Apparizione ]
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        #endregion

        #region [ Gestisce l'evento del click per la localizzazione ]
        private async void OnGeoLocalizza(object sender, EventArgs e)
        {
            try
            {
                // The finally block clears IsBusy on every path, including the early return below.
                ViewModel.IsBusy = true;
                var location = await Geolocation.GetLocationAsync();

                // With no location, the coordinates are reset but the address box keeps whatever
                // text it already had.
                if(location == null)
                {
                    _lat = 0;
                    _long = 0;
                    ViewModel.IsBusy = false;
                    return;
                }
                _lat = location.Latitude;
                _long = location.Longitude;


                ReqLocationFromCords req = new ReqLocationFromCords();
                // The current culture is cloned so that its decimal separator can be forced to "."
                // without changing the thread's culture. A latitude of 45.5 is then sent as "45.5"
                // even where the culture writes "45,5".
                CultureInfo myCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                myCulture.NumberFormat.NumberDecimalSeparator = ".";
                req.latitudine = location.Latitude.ToString(myCulture);
                req.longitudine = location.Longitude.ToString(myCulture);
                RespLocation resp = await App.talmenexManager.SendRequestLocationFromCords(req);
                // Only the first result is used; if the status is not "OK" or the list is empty,
                // the address box stays unchanged while the new coordinates are still kept.
                if(resp.status == "OK" && resp.results.Count > 0)
                {
                    txIndirizzo.Text = resp.results[0].formatted_address;
                }
                    
            }
            catch (Exception ex)
            {
                // Any exception, from GPS or from the address request, clears both coordinates and
                // the address and shows the exception message in a dialog.
                _lat = 0;
                _long = 0;
                txIndirizzo.Text = "";
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErroreGPSText + " ("+ ex.Message + ")", AppResources.ContinuaText, null);
            }
            finally
            {
                ViewModel.IsBusy = false;
            }
        }
        #endregion

        private void OnClose(object sender, EventArgs e)
        {
            // A null entry text becomes an empty address; otherwise surrounding spaces are trimmed
            // before the value is stored.
            if (txIndirizzo.Text != null)
            {
                ViewModel.Indirizzo = txIndirizzo.Text.Trim();
            }
            else
            {
                ViewModel.Indirizzo = "";
            }
            // The coordinates are copied as they are, so they may be 0 even when the user typed an
            // address by hand.
            ViewModel.Longitudine = _long;
            ViewModel.Latitudine = _lat;
            ViewModel.IdCentrale = _idCentrale;
            ViewModel.IdUtente = _idUtente;
        }

        private async void OnAnnulla(object sender, EventArgs e)
        {
            // Cancelling only removes the topmost popup, so the view model keeps whatever values
            // it held before.
            await PopupNavigation.PopAsync();
        }
    }
}
