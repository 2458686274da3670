/*
 * Shows a scanned code, hands it to the view model, and sizes three labels from App.dpi. While the
 * page is visible it listens for the "MessageEsitoCSS" message and opens EsitoCSSPage with the
 * view model's result. The button only forwards to the view model's SendSerialCommand.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RispostaScanPage : ContentPage
    {
        /// <summary>
        /// Keeps the subscription to at most one, even though OnAppearing runs again each time the
        /// page returns to view, and tells OnDisappearing whether there is anything to remove.
        /// </summary>
        bool isSottoscritto;

        /// <summary>
        /// Gives null if BindingContext holds any other type, so every use below relies on the view
        /// model set in the constructor.
        /// </summary>
        private RispostaScanViewModel ViewModel => BindingContext as RispostaScanViewModel;

        public RispostaScanPage(string codice)
        {
            InitializeComponent();
            // Must come before the next line, otherwise ViewModel is still null.
            BindingContext = new RispostaScanViewModel();
            ViewModel.Seriale = codice;

            lbRispostaScan.Text = codice;

            Style labelSizeMed = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 22 } }
            };
            Style labelSizeMicro = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 18 } }
            };
            Style labelSizeMed2 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 20 } }
            };
            Style labelSizeMicro2 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 18 } }
            };
            Style labelSizeMicro3 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 18 } }
            };
            Style labelSizeMicro4 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 15 } }
            };
            int bias = 20;
            // Example: App.dpi 300 is not <= 0.1 and not < 260 but is < 340, giving sizes
            // 20/18/18. A dpi of 0.1 or less gets the same 22/18/18 as the final branch.
            if (App.dpi <= 0.1f)
            {
                lbRispostaScan.Style = labelSizeMed;
                lbRichiediCodice.Style = labelSizeMicro;
                lbButton.Style = labelSizeMicro;
            }
            else if (App.dpi < 240 + bias)
            {
                lbRispostaScan.Style = labelSizeMicro3;
                lbRichiediCodice.Style = labelSizeMicro4;
                lbButton.Style = labelSizeMicro4;
            }
            else if (App.dpi < 320 + bias)
            {
                lbRispostaScan.Style = labelSizeMed2;
                lbRichiediCodice.Style = labelSizeMicro2;
                lbButton.Style = labelSizeMicro2;
            }
            else
            {
                lbRispostaScan.Style = labelSizeMed;
                lbRichiediCodice.Style = labelSizeMicro;
                lbButton.Style = labelSizeMicro;
            }
        }

        #region EVENTS

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (!isSottoscritto)
            {
                isSottoscritto = true;

                // The string payload is ignored; the handler reads EsitoCSS from the view model
                // and navigates only when it is non-empty.
                MessagingCenter.Subscribe<string>(this, "MessageEsitoCSS", async (sender) =>
                {
                    if (!string.IsNullOrEmpty(ViewModel.EsitoCSS))
                    {
                        var pagina = new EsitoCSSPage(ViewModel.EsitoCSS, ViewModel.IdCentraleCloud, ViewModel.ModelloCentrale);
                        await Navigation.PushAsync(pagina);
                    }
                });
            }
        }

        protected override void OnDisappearing()
        {
            if (isSottoscritto)
            {
                // Removed while hidden, for example under the pushed EsitoCSSPage, so a later
                // message cannot push a second page from here.
                MessagingCenter.Unsubscribe<string>(this, "MessageEsitoCSS");
                isSottoscritto = false;
            }

            base.OnDisappearing();
        }

        private void OnRichiediCodice(object sender, EventArgs e)
        {
            // The command is run with a null parameter.
            ViewModel.SendSerialCommand.Execute(null);
        }

        #endregion
    }
}
