/*
 * A client list page that styles its search bar by screen density, creates a view model kept on
 * App and binds a grouped list to it, and loads data on appearing when the view model permits.
 * Search text filters the groups by name, a toolbar item pushes a creation page onto the root
 * page's detail navigation, and the Android back button either offers to close the app or pops a
 * page.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BarcodeScanner.Mobile;
using PrilaZa.Resx;
using PrilaZa.Views;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClientiPageCopia : ContentPage
    {
        ClientiViewModelCopia ViewModel => BindingContext as ClientiViewModelCopia;

        public ClientiPageCopia()
        {
            InitializeComponent();
            // Every density threshold is shifted up by 20: dpi 250 is below 260 and gets the small
            // style, while dpi 300 is below 340 and gets the medium one.
            int deviceID = 20;

            // A density of 0.1 or less gets the same large style as the top range.
            if (App.dpi <= 0.1f)
            {
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];

            }
            else if (App.dpi < 240 + deviceID)
            {
                searchbar.Style = (Style)App.current.Resources["SmallSearchBarStyleText"];
            }
            else if (App.dpi < 320 + deviceID)
            {
                searchbar.Style = (Style)App.current.Resources["MediumSearchBarStyleText"];
            }
            else
            {
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
            }

            App.vmClientiCopia = new ClientiViewModelCopia();
            this.BindingContext = App.vmClientiCopia;

            listView.HasUnevenRows = true;
            listView.ItemTemplate = new DataTemplate(typeof(ClientiCell));
            // ViewModel reads BindingContext, so this line must follow the assignment above or it
            // would see null.
            listView.ItemsSource = this.ViewModel.ClientiGrouped;
            listView.IsGroupingEnabled = true;
            // Each group's Key supplies both its header text and its short name in the index.
            listView.GroupDisplayBinding = new Binding("Key");
            listView.GroupShortNameBinding = new Binding("Key");

            ToolbarItems.Add(new ToolbarItem(AppResources.AggiungiText, "", async () =>
            {
                var page = new CreaClientePage(ClientiTipoOperazione.Inserimento, null, null);
              
              
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
            }));

            searchbar.TextChanged += (sender, e) => FilterLocations(searchbar.Text);
            searchbar.SearchButtonPressed += (sender, e) => FilterLocations(searchbar.Text);
            listView.ItemTapped += (object sender, ItemTappedEventArgs args) =>
            {
                CentraleItem copiaItem = new CentraleItem();
                copiaItem.SerialeCentrale = "";
                copiaItem.IdCentrale = -1;
                // Clearing the selection removes the highlight, so the same row can be tapped
                // again.
                listView.SelectedItem = null;
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            var viewModel = this.ViewModel;
            // When RefreshList is set, the page always loads; otherwise it loads only if the view
            // model can load more, is not busy and has no groups yet.
            if (!ViewModel.RefreshList && (viewModel == null || !viewModel.CanLoadMore || viewModel.IsBusy || ViewModel.ClientiGrouped.Count > 0))
            {
                return;
            }
            
            viewModel.LoadItemsCommand.Execute(null);
          
        }

        protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == "Android")
            {
                if (Navigation.NavigationStack.Count == 1)
                {


                    // OnBackButtonPressed must return at once, so the awaited alert runs in a
                    // main-thread callback.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool answer = await DisplayAlert(AppResources.AttenzioneText, AppResources.ChiudiAppText, AppResources.SiText, AppResources.NoText);
                        if (answer == true)
                        {
                            var droidService = Xamarin.Forms.DependencyService.Get<IAndroidMethods>();
                            droidService.CloseApp();
                        }
                    });
                }
                else
                {


                    Navigation.PopAsync(true);


                }
            }

            // Returning true consumes the back press on every platform, so default back navigation
            // never runs.
            return true;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

        }

        public void FilterLocations(string filter)
        {
            if (this.ViewModel.ClientiGrouped == null)
            {
                return;
            }
           
            if (string.IsNullOrWhiteSpace(filter))
            {
                listView.ItemsSource = this.ViewModel.ClientiGrouped;
                return;
            }


            // Whole groups are kept when any client's Nominativo contains the filter
            // case-insensitively, so filter "ros" keeps a group holding "Rossi" with all its
            // members.
            listView.ItemsSource = this.ViewModel.ClientiGrouped.Where(o => o.Any(p => p.Nominativo.ToLower().Contains(filter.ToLower())));
                                       
        }
   
        
    }
}
