/*
 * Lets the user pick a customer to associate with the device from the alert item. The view model
 * loads the customers, the search bar filters them by name, and picking one asks for confirmation
 * before the view model's bind command runs with the chosen customer and device. When the
 * completion message arrives, the summary page opens modally and this page leaves the stack. The
 * message subscription is added in OnAppearing and removed in OnDisappearing.
 */
using PrilaZa.Resx;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CercaClientePage : ContentPage
    {
        AlertItem _item;
        /// <summary>
        /// Tracks whether the message subscription is active, so it is never added twice or removed
        /// when absent.
        /// </summary>
        bool isSottoscritto = false;

        /// <summary>
        /// Null if the binding context is ever replaced by another type, which the checks in
        /// OnAppearing allow for.
        /// </summary>
        private CercaClienteViewModel ViewModel => BindingContext as CercaClienteViewModel;

        public CercaClientePage(AlertItem item)
        {
            InitializeComponent();
            _item = item;

            BindingContext = new CercaClienteViewModel();

            listView.HasUnevenRows = true;
            // Each row is a plain TextCell bound to the customer's Nominativo.
            DataTemplate d = new DataTemplate(typeof(TextCell));
            d.SetBinding(TextCell.TextProperty, "Nominativo");
            listView.ItemTemplate = d;
            listView.ItemSelected += OnSelectCliente;

            // Typing and pressing search both run the same filter on the current text.
            searchbar.TextChanged += (sender, e) => FilterLocations(searchbar.Text);
            searchbar.SearchButtonPressed += (sender, e) => FilterLocations(searchbar.Text);
        }

        async void OnSelectCliente(object sender, SelectedItemChangedEventArgs e)
        {
            DataGetCustomers cliente = e.SelectedItem as DataGetCustomers;
            // Clearing the selection raises this event with a null item, which is ignored here.
            if (cliente == null)
                return;

            // Only on confirmation does the callback store the customer and the device and
            // customer ids on the view model, then execute the bind command.
            await App.dialog.ShowMessage(AppResources.AssociaImpiantoTitoloText, AppResources.MsgAssociaImpiantoParte1Text + $" '{_item.Title}' " + AppResources.MsgAssociaImpiantoParte2Text + $" '{cliente.Nominativo}'. " + AppResources.MsgAssociaImpiantoParte3Text,
                                         AppResources.OkText, AppResources.NoText, obj => { if (obj) { ViewModel.Cliente = cliente; ViewModel.IdCentrale = _item.DeviceId; ViewModel.IdUtente = cliente.Id.Value; ViewModel.BindUtenteCentraleEsistenteCommand.Execute(null); } });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Loading runs only once per page lifetime while items are empty, so returning from a
            // modal page does not reload.
            if (ViewModel != null &&
                ViewModel.CanLoadMore &&
                !ViewModel.IsBusy &&
                ViewModel.ClientiItems.Count == 0)
                ViewModel.LoadItemsCommand.Execute(null);

            if (!isSottoscritto)
            {
                isSottoscritto = true;
                MessagingCenter.Subscribe<string>(this, "MessageBindUtenteEsistenteCentraleEffettuato", async (sender) => {
                    ResocontoAssociazioneFullPage rac = new ResocontoAssociazioneFullPage(_item.DeviceId, ViewModel.Cliente.Id.Value, _item.Title, ViewModel.Cliente.Nominativo);
                    await Navigation.PushModalAsync(rac);
                    // The page is removed only after the summary is pushed, so this page is no
                    // longer in the navigation stack behind the summary.
                    Navigation.RemovePage(this);
                });
            }
        }

        protected override void OnDisappearing()
        {
            if (isSottoscritto)
            {
                MessagingCenter.Unsubscribe<string>(this, "MessageBindUtenteEsistenteCentraleEffettuato");
                isSottoscritto = false;
            }
            base.OnDisappearing();
        }

        public void FilterLocations(string filter)
        {
            if (ViewModel.ClientiItems == null)
                return;

            // Blank text restores the full list. Otherwise a case-insensitive substring match on
            // Nominativo is used, so "ros" matches "Rossi".
            if (string.IsNullOrWhiteSpace(filter))
                listView.ItemsSource = ViewModel.ClientiItems;
            else
                listView.ItemsSource = ViewModel.ClientiItems.Where(x => x.Nominativo.ToLower().Contains(filter.ToLower()));
        }
    }
}
