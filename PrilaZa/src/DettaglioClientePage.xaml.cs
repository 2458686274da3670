/*
 * Shows one customer's details. The constructor sizes the user image by App.dpi and installs a new
 * view model as both App.vmDettaglioCliente and the page's binding context. It then loads the
 * customer's control units into a carousel and subscribes to messages. While subscribed,
 * MessagingCenter messages open a system page or a detail page for the carousel's current unit, or
 * re-run checkVisibilita to choose between the carousel and the empty-list label. A flag stops the
 * constructor and OnAppearing from subscribing twice, and OnDisappearing removes the
 * subscriptions.
 */
using System;
using PrilaZa.Resx;
using PrilaZa.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class DettaglioClientePage : ContentPage
    {
        /// <summary>
        /// True while the three MessagingCenter subscriptions are registered; checked by
        /// SubscribeMessaging and UnSubscribeMessaging.
        /// </summary>
        bool isSottoscritto = false;
        /// <summary>
        /// Yields null until the constructor assigns the view model to BindingContext.
        /// </summary>
        DettaglioClienteViewModel ViewModel => BindingContext as DettaglioClienteViewModel;

        #region Costruttori
        public DettaglioClientePage(DataGetCustomers clienteItem)
        {
            InitializeComponent();
            int coficente = 20;

            // Three bands: dpi at or below 0.1 gives 80, below 340 (320 plus coficente) gives 64,
            // and anything higher gives 80; for example, dpi 320 gives a 64 by 64 image.
            if (App.dpi <= 0.1f) //Minima Risoluzione possibile
            {
                imgUser.HeightRequest = 80;
                imgUser.WidthRequest = 80;
            }
            else if (App.dpi < 320 + coficente)//minore dell'ipotetico dispostivo ma minore della xxxdpi
            {
                imgUser.HeightRequest = 64;
                imgUser.WidthRequest = 64;
            }
            else
            {
                imgUser.HeightRequest = 80;
                imgUser.WidthRequest = 80;
            }

            App.vmDettaglioCliente = new DettaglioClienteViewModel();
            this.BindingContext = App.vmDettaglioCliente;

            ViewModel.Cliente = clienteItem;
            myCarousel.Position = 0;
            // Runs only after Cliente is set, and passes that same customer to the command.
            ViewModel.LoadCentraliUtenteCommand.Execute(ViewModel.Cliente);
            myCarousel.ItemTemplate = new DataTemplate(typeof(CentraleView));
            myCarousel.Position = 0;
            lbMessaggio.Text = "";
            SubscribeMessaging();
        }
        #endregion
        #region Comandi UI
        /// <summary>
        /// Pushes onto the Detail navigation of the RootPage that is cast from MainPage, not onto
        /// this page's own stack.
        /// </summary>
        private async void OnModifica(object sender, EventArgs e)
        {
            CreaClientePage page = new CreaClientePage(ClientiTipoOperazione.Modifica, null, ViewModel.Cliente);
            await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
        }

        private async void OnNuovoImpianto(object sender, System.EventArgs e)
        {
            AlertPage page = new AlertPage(AlertCellaType.InstallazioneCell, ViewModel.Cliente);
            await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
        }
        #endregion
        public void PositionSelected(object sender, EventArgs e)
        {
        }
        #region Gestione Appearing
        #region Override Appearing
        protected override async void OnAppearing()
        {
            SubscribeMessaging();
            checkVisibilita();
            base.OnAppearing();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UnSubscribeMessaging();
        }

        private void SubscribeMessaging()
        {
            if (!isSottoscritto)
            {
                isSottoscritto = true;
                //Apertura Sistema
                MessagingCenter.Subscribe<string>(this, "MessageCentraleSelect", (sender) =>
                {
                    // The system page receives the LstCentrali entry at the carousel's current
                    // position.
                    Navigation.PushAsync(new SistemaMainPage(ViewModel.LstCentrali[myCarousel.Position]));
                });
                MessagingCenter.Subscribe<string>(this, "InfoCentrale", (sender) =>
                {
                    Navigation.PushAsync(new DettaglioCentralePage(ViewModel.LstCentrali[myCarousel.Position]));
                });
                // Sent with the view model as sender, so the visibility check repeats whenever
                // that message arrives.
                MessagingCenter.Subscribe<DettaglioClienteViewModel, DataGetCustomers>(this, "MessageAggiornaCentrali", (sender, arg) =>
                {
                    checkVisibilita();
                });
            }
        }

        private void checkVisibilita()
        {
            if (ViewModel.LstCentrali != null)
            {
                lbMessaggio.Text = AppResources.NessunaCentraleText;
                // A list whose only entry has IdCentrale -1 is treated like an empty list, so the
                // label shows NessunaCentraleText.
                if (ViewModel.LstCentrali.Count == 1 && ViewModel.LstCentrali[0].IdCentrale == -1)
                {
                    myCarousel.IsVisible = false;
                    lbMessaggio.IsVisible = true;
                }
                else
                {
                    lbMessaggio.IsVisible = false;
                    myCarousel.IsVisible = true;
                }
            }
            else
            {
                myCarousel.IsVisible = false;
                lbMessaggio.IsVisible = true;
            }
        }
        private void UnSubscribeMessaging()
        {
            if (isSottoscritto)
            {
                // Removes all three subscriptions and clears the flag, so the next OnAppearing
                // subscribes again.
                MessagingCenter.Unsubscribe<string>(this, "MessageCentraleSelect");
                MessagingCenter.Unsubscribe<DettaglioClienteViewModel, DataGetCustomers>(this, "MessageAggiornaCentrali");
                MessagingCenter.Unsubscribe<string>(this, "InfoCentrale");
                isSottoscritto = false;
            }
        }
        #endregion
        #endregion
    }
}
