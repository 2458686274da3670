/*
 * A page for one phone entry's programming that binds to the view model it is given and uses that
 * model's Phone in both handlers. OnClick throws away edits by copying the Backup values back onto
 * Phone, recolours its outline to match its state, and pops the page. While the page is visible,
 * an "OpenEventsPage" message opens the events list for that Phone as a modal page.
 */
using PrilaZa.Resx;
using PrilaZa.Views;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardNumeriContactIDProgrammazionePage : ContentPage
    {
        /// <summary>
        /// Same instance as BindingContext.
        /// </summary>
        WizardNumeriContactIDProgrammazioneViewModel ViewModel;
        public WizardNumeriContactIDProgrammazionePage(WizardNumeriContactIDProgrammazioneViewModel vm)
        {
            InitializeComponent();

            this.BindingContext = vm;

            this.ViewModel = vm;

            this.Title = AppResources.ProgrammazioneText;
        }

        async void OnClick(object sender, EventArgs e)
        {
            this.ViewModel.Phone.Etichetta = this.ViewModel.Phone.BackupEtichetta;
            this.ViewModel.Phone.Numero = this.ViewModel.Phone.BackupNumero;
            this.ViewModel.Phone.CodiceCliente = this.ViewModel.Phone.BackupCodiceCliente;
            this.ViewModel.Phone.ReceivesSMS = this.ViewModel.Phone.BackupReceivesSMS;
            // Clearing and refilling keeps the same collection instance instead of assigning a new
            // one.
            this.ViewModel.Phone.SelectedTipoChiamataItems.Clear();
            foreach(var item in this.ViewModel.Phone.BackupSelectedTipoChiamataItems)
            {
                this.ViewModel.Phone.SelectedTipoChiamataItems.Add(item);
            }

            // Deletion wins. Otherwise the error colour is set if there are no call types or if
            // Numero, Etichetta or CodiceCliente is null or empty.
            if (this.ViewModel.Phone.IsBeingDeleted)
            {
                this.ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }
            else if (this.ViewModel.Phone.SelectedTipoChiamataItems.Count == 0 || String.IsNullOrEmpty(this.ViewModel.Phone.Numero) || String.IsNullOrEmpty(this.ViewModel.Phone.Etichetta) || String.IsNullOrEmpty(this.ViewModel.Phone.CodiceCliente))
            {
                this.ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }
            else
            {
                this.ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }

            // Pops from RootPage's Detail navigation stack, not this page's Navigation, and throws
            // if MainPage is not a RootPage.
            await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Removing any earlier handler first stops repeated appearances from stacking
            // duplicate handlers.
            MessagingCenter.Unsubscribe<PhoneItem>(this, "OpenEventsPage");
            MessagingCenter.Subscribe<PhoneItem>(this, "OpenEventsPage", async (sender) => {
                // Opens the events list for this page's Phone, whichever PhoneItem sent the
                // message.
                await this.Navigation.PushModalAsync(new NavigationPage(new WizardNumeriTelefoniciEventsListPage(this.ViewModel.Phone)));
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Stops the message from opening the events page while this page is hidden.
            MessagingCenter.Unsubscribe<PhoneItem>(this, "OpenEventsPage");
        }


    }
}
