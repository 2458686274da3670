/*
 * Edits one phone entry of a wizard through the view model passed in, which is also the binding
 * context. Leaving through OnClick copies every backup field back into the live phone and colours
 * its outline from the restored values: a phone being deleted or a complete entry gets the title
 * colour, and any empty field gets the error red. It then pops the root page's detail navigation
 * stack. Between OnAppearing and OnDisappearing the page listens for an "OpenEventsPage" message
 * and opens a modal events list for the phone.
 */
using AiForms.Renderers;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZa.Resx;
using PrilaZa.Views;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardNumeriTelefoniciProgrammazionePage : ContentPage
    {
        WizardNumeriTelefoniciProgrammazioneViewModel ViewModel;

        public WizardNumeriTelefoniciProgrammazionePage(WizardNumeriTelefoniciProgrammazioneViewModel vm)
        {
            InitializeComponent();

            BindingContext = vm;
            ViewModel = vm;

            Title = AppResources.ProgrammazioneText;
        }

        /// <summary>
        /// Restoring must run before the colour choice, because the checks read the restored
        /// collections and strings. For example, a restored entry with a number but an empty label
        /// turns red.
        /// </summary>
        private async void OnClick(object sender, EventArgs e)
        {
            ViewModel.Phone.Etichetta = ViewModel.Phone.BackupEtichetta;
            ViewModel.Phone.Numero = ViewModel.Phone.BackupNumero;
            ViewModel.Phone.ReceivesSMS = ViewModel.Phone.BackupReceivesSMS;

            // Clearing and re-adding keeps the same collection instance, so anything bound to it
            // keeps seeing that object.
            ViewModel.Phone.SelectedTipoChiamataItems.Clear();
            foreach (ProgrammazioneCheckboxItem item in ViewModel.Phone.BackupSelectedTipoChiamataItems)
            {
                ViewModel.Phone.SelectedTipoChiamataItems.Add(item);
            }

            ViewModel.Phone.SelectedTipoNumeroTelefonicoItems.Clear();
            foreach (ProgrammazioneCheckboxItem item in ViewModel.Phone.BackupSelectedTipoNumeroTelefonicoItems)
            {
                ViewModel.Phone.SelectedTipoNumeroTelefonicoItems.Add(item);
            }

            // DELETE PHONE
            if (ViewModel.Phone.IsBeingDeleted)
                ViewModel.Phone.OutlineColor = ((Color)(App.Current.Resources["TitleTextColor"]));

            // CHECK EMPTY SPACES
            else if (ViewModel.Phone.SelectedTipoChiamataItems.Count == 0 ||
                     ViewModel.Phone.SelectedTipoNumeroTelefonicoItems.Count == 0 ||
                     String.IsNullOrEmpty(ViewModel.Phone.Numero) || string.IsNullOrEmpty(ViewModel.Phone.Etichetta))
                ViewModel.Phone.OutlineColor = ((Color)(App.Current.Resources["RedErrorBoxColor"]));

            else
                ViewModel.Phone.OutlineColor = ((Color)(App.Current.Resources["TitleTextColor"]));

            // MainPage must be a RootPage here, or the cast throws; the pop is animated.
            await ((RootPage)App.Current.MainPage).Detail.Navigation.PopAsync(true);
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Subscribes to any PhoneItem sender, not only this page's phone; the modal always
            // edits ViewModel.Phone.
            MessagingCenter.Subscribe<PhoneItem>(this, "OpenEventsPage", async (sender) => {
                await Navigation.PushModalAsync(new NavigationPage(new WizardNumeriTelefoniciEventsListPage(ViewModel.Phone)));
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // This pairs with the subscription in OnAppearing, so each appearance adds one handler
            // and a hidden page no longer opens the modal.
            MessagingCenter.Unsubscribe<PhoneItem>(this, "OpenEventsPage");
        }
    }
}
