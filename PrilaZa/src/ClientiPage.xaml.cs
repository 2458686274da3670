/*
 * Shows customers in groups, lets the user filter them by name, open one customer's detail page or
 * start creating a new customer. The constructor builds both commands, picks a search bar style
 * from App.dpi, then creates a fresh view model, stores it in App.vmClienti and binds it to the
 * page. Search text events then rerun the filter. OnAppearing reloads through the view model's
 * load command when a refresh is flagged or the list is still empty.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageCircle.Forms.Plugin.Abstractions;

using PrilaZa.Helpers;
using MvvmHelpers;

using ImageCircle.Forms.Plugin;
using PrilaZa.Resx;
using PrilaZa.Views;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClientiPage : ContentPage
    {

        ClientiViewModel ViewModel => BindingContext as ClientiViewModel;

        public ICommand SelectCommand { get; }
        public ICommand NewCustomerCommand { get; }

        public ClientiPage()
        {

            // Any failure while building or pushing the detail page is shown as an alert rather
            // than thrown.
            SelectCommand = new Command<DataGetCustomers>(async (DataGetCustomers cliente) => {
                try
                {
                    DettaglioClientePage dcp = new DettaglioClientePage(cliente);
                    await Navigation.PushAsync(dcp);
                }
                catch(Exception x)
                {
                    await DisplayAlert("Errore", x.Message, "OK");
                }
            });

            NewCustomerCommand = new Command(async () => {
                // Opens the create page in insertion mode with no existing data, pushed onto the
                // root page's Detail navigation instead of this page's own stack.
                CreaClientePage cp = new CreaClientePage(ClientiTipoOperazione.Inserimento, null, null);
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(cp);
            });


            InitializeComponent();
            // The thresholds are offset by 20. For example, dpi 250 is below 260 and gets Small,
            // 300 gets Medium, and 400 gets Large. A dpi at or below 0.1 also falls back to Large.
            int addsize = 20;
            if(App.dpi <= 0.1)
            {
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
            }else if(App.dpi< (240+addsize))
            {
                searchbar.Style = (Style)App.current.Resources["SmallSearchBarStyleText"];
            }else if(App.dpi<(320+addsize))
            {
                searchbar.Style = (Style)App.current.Resources["MediumSearchBarStyleText"];
            }else{
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
            }

            App.vmClienti = new ClientiViewModel();
            this.BindingContext = App.vmClienti;

            // Both typing and pressing the search button rerun the same filter on the current
            // text.
            searchbar.TextChanged += (sender, e) => 
            {
                FilterLocations(searchbar.Text);
            };
            searchbar.SearchButtonPressed += (sender, e) =>
            {
                FilterLocations(searchbar.Text);
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            App.isProgrammingAccessPoint = false;
            bool bLoad = false;
            // A flagged refresh always reloads. Otherwise a load runs only when nothing is grouped
            // yet, more can be loaded and no load is in progress.
            if(ViewModel.RefreshList == true)
            {
                bLoad = true;
            }else if (ViewModel != null && ViewModel.CanLoadMore && !ViewModel.IsBusy && ViewModel.ClientiGrouped.Count <= 0)
            {
                bLoad = true;
            }
            if(bLoad == true)
                ViewModel.LoadItemsCommand.Execute(null);
        }


        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {

                if (Navigation.NavigationStack.Count == 1)
                {
                    // OnBackButtonPressed must return at once, so the confirmation is awaited in a
                    // queued main-thread action.
                    Device.BeginInvokeOnMainThread(async () => {
                        if (await DisplayAlert(AppResources.AttenzioneText, AppResources.ChiudiAppText, AppResources.SiText, AppResources.NoText))
                        {
                            DependencyService.Get<IAndroidMethods>().CloseApp();
                        }
                    });
                }
                else
                {
                    Navigation.PopAsync(true);
                }
            }
            // Returning true consumes the back press on every platform.
            return true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public void FilterLocations(string filter)
        {
            // Whole groups are kept if any member's Nominativo contains the filter, ignoring case.
            // For example, "ros" keeps a group holding "Rossi" together with all of that group's
            // other members. Blank text restores the full grouped list.
            listView.ItemsSource = string.IsNullOrWhiteSpace(filter) ? ViewModel.ClientiGrouped
                : ViewModel.ClientiGrouped.Where(o => o.Any(p => p.Nominativo.ToLower().Contains(filter.ToLower())));
        }
    }
}
