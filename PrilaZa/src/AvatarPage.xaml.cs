/*
 * Shows a customer's details in a popup page bound to a fresh AvatarViewModel, choosing header,
 * subheader and button styles from the app's resources according to App.dpi. The constructor must
 * call InitializeComponent before any style is assigned, because the named controls come from it.
 * The login handler, the close handler and background taps all end in the same step, which pops
 * every open popup.
 */
using System;
using ImageCircle.Forms.Plugin.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class AvatarPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        private AvatarViewModel ViewModel => BindingContext as AvatarViewModel;

        public AvatarPage(DataGetCustomers customer)
        {
            InitializeComponent();

            var vm = new AvatarViewModel();
            this.BindingContext = vm;

            // Raises both density thresholds by 20, to 260 and 340. For example, a dpi of 300 is
            // not below 260 but is below 340, so it gets the Medium styles.
            int deltaEsteticaAndroid = 20;

            // A dpi of 0.1 or less takes the same Large styles as the densest screens.
            if (App.dpi <= 0.1f)
            {
                CallButton2.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                EmailButton2.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                lbNominativo.Style = (Style)App.current.Resources["LargeLabelStyleHeader"];
                lbIndirizzo.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                lbCitta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];

                ModificaButton.Style = (Style)App.current.Resources["LargeButtonStyle"];
            }
            else if (App.dpi < 240 + deltaEsteticaAndroid)
            {
                CallButton2.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];
                EmailButton2.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];
                lbNominativo.Style = (Style)App.current.Resources["SmallLabelStyleHeader"];
                lbIndirizzo.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];
                lbCitta.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];

                ModificaButton.Style = (Style)App.current.Resources["SmallButtonStyle"];
            }
            else if (App.dpi < 320 + deltaEsteticaAndroid)
            {
                CallButton2.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];
                EmailButton2.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];
                lbNominativo.Style = (Style)App.current.Resources["MediumLabelStyleHeader"];
                lbIndirizzo.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];
                lbCitta.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];

                ModificaButton.Style = (Style)App.current.Resources["MediumButtonStyle"];
            }
            else
            {
                CallButton2.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                EmailButton2.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                lbNominativo.Style = (Style)App.current.Resources["LargeLabelStyleHeader"];
                lbIndirizzo.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                lbCitta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];

                ModificaButton.Style = (Style)App.current.Resources["LargeButtonStyle"];
                AnnullaButton.Style = (Style)App.current.Resources["LargeButtonStyle"];

            }

            // The customer is stored only after the view model becomes the BindingContext, since
            // ViewModel reads it from there.
            this.ViewModel.Cliente = customer;
        }

        async void OnLogin(object sender, EventArgs e)
        {
            CloseAllPopup();
        }


        void OnCloseButtonTapped(object sender, EventArgs e)
        {
            CloseAllPopup();
        }

        /// <summary>
        /// Returning false leaves the closing to CloseAllPopup rather than the popup's own
        /// background handling.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it, and control returns to them before
        /// the popups are gone. It removes every popup on the stack, not only this page.
        /// </summary>
        async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync();
        }

    }
}
