/*
 * Shows a popup for an alert item that lets the user search for an existing client, create a new
 * one, or cancel. The constructor sets the three option labels to a font size chosen from App.dpi.
 * Each handler records the choice in tipoOperazione: 0 for cancel, 1 for create, 2 for search. It
 * then closes the popup, and for create or search it pushes the matching page onto the navigation
 * of the RootPage's Detail, passing along the same alert item.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using PrilaZa.Views;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class AssociaEsistenteNuovoAnnullaPage : PopupPage
    {
        AlertItem _item;

        /// <summary>
        /// Public choice code. It is set before the popup is popped, so its value is already final
        /// once the popup closes.
        /// </summary>
        public int tipoOperazione = 0;
        
        
        public AssociaEsistenteNuovoAnnullaPage(AlertItem item)
        {
            InitializeComponent();
            Style labelStyle18 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 18 } }
            };

            Style labelStyle12 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 12 } }
            };

            Style labelStyle15 = new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = 15 } }
            };

            // The padding shifts the breakpoints to 260 and 340. For example, a dpi of 300 is not
            // below 260 but is below 340, so it gets size 15.
            int iPadding = 15 + 5;

            // A dpi of 0.1 or less is not compared with the breakpoints and gets size 18, the same
            // as a dpi of 340 or more.
            if (App.dpi <= 0.1f)
            {
                lbCerca.Style = labelStyle18;
                lbNuovo.Style = labelStyle18;
                lbAnnulla.Style = labelStyle18;
            }
            else if (App.dpi < 240 + iPadding)
            {
                lbCerca.Style = labelStyle12;
                lbNuovo.Style = labelStyle12;
                lbAnnulla.Style = labelStyle12;
            }
            else if (App.dpi < 320 + iPadding)
            {
                lbCerca.Style = labelStyle15;
                lbNuovo.Style = labelStyle15;
                lbAnnulla.Style = labelStyle15;
            }
            else
            {
                lbCerca.Style = labelStyle18;
                lbNuovo.Style = labelStyle18;
                lbAnnulla.Style = labelStyle18;
            }
            this.Animation = new UserAnimation();
            tipoOperazione = 0;
            this.Animation = new UserAnimation();

            _item = item;
        }

        void OnClose(object sender, System.EventArgs e)
        {
            tipoOperazione = 0;
            // The pop is not awaited, so the handler returns before the close animation ends.
            PopupNavigation.Instance.PopAsync(true);
        }

        async void OnCreaCliente (object sender, System.EventArgs e)
        {
            CreaClientePage creaPage = new CreaClientePage(ClientiTipoOperazione.AssociaCentrale, _item, null);
            tipoOperazione = 1;
            // The popup is removed before the next page is pushed. The cast requires MainPage to
            // be a RootPage, or it throws InvalidCastException.
            await PopupNavigation.Instance.PopAsync(true);
            await((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(creaPage);
        }

        async void OnCercaCliente (object sender, System.EventArgs e)
        {
            CercaClientePage cercaPage = new CercaClientePage(_item);
            tipoOperazione = 2;
            await PopupNavigation.Instance.PopAsync(true);
            await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(cercaPage);
        }

        #region Animate/style
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected virtual Task OnAppearingAnimationEnd()
        {
            // Dims the content to half opacity, and the matching method below restores full
            // opacity.
            return Content.FadeTo(0.5);
        }

        protected virtual Task OnDisappearingAnimationBegin()
        {
            return Content.FadeTo(1);
        }

        /// <summary>
        /// Override this method and return false if you don't want to close this popup page when a back button is pressed
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        #endregion
    }
}
