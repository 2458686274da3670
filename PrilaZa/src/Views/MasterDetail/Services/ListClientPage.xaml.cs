/*
 * Lets the user assign a SIM to a client, either by tapping a client in a grouped list or by
 * entering a value in a popup. The constructor hands the SIM to the view model and binds the list
 * to its grouped clients, and each appearance reloads them. Both paths call SetOwnerSim with "C",
 * passing either the tapped client or the entered text, then show a confirmation or the returned
 * error message.
 */
using static PrilaZa.Models.Services.ManagementSimItem;
using PrilaZa.Resx;
using PrilaZa.ViewModel.MasterDetail.Services;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListClientPage : ContentPage
    {
        public ICommand TapInsertEmailCommand { get; private set; }

        ListClientViewModel viewModel = new ListClientViewModel();

        public ListClientPage(Sim sim)
        {
            TapInsertEmailCommand = new Command(async () => await InsertEmailAsync());
            InitializeComponent();

            // Set before the view model becomes the binding context, so bindings see the SIM from
            // the start.
            viewModel.Sim = sim;

            this.BindingContext = viewModel;

            listView.HasUnevenRows = true;

            listView.ItemTemplate = new DataTemplate(typeof(ClientiCell));
            listView.ItemsSource = viewModel.ClientiGrouped;

            listView.IsGroupingEnabled = true;
            // Each group's Key serves as both its header and its short index label.
            listView.GroupDisplayBinding = new Binding("Key");
            listView.GroupShortNameBinding = new Binding("Key");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so the list is refreshed also when returning from a pushed
            // page or popup.
            viewModel.LoadItemsCommand.Execute(null);
        }

        async void ListViewClient_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            DataGetCustomers clientSelected = e.Item as DataGetCustomers;

            var result = await Navigation.ShowPopupAsync(new PopUpInstaller(clientSelected));
            // Only a popup result of "1" proceeds; a null result or any other value leaves the
            // page unchanged.
            if (result != null && result.ToString() == "1")
            {
                RespBase resp = await viewModel.SetOwnerSim("C", clientSelected, null);
                // Status 0 is treated as success; any other value shows ErrMsg.
                if (resp.Status == 0)
                {
                    await DisplayAlert(" ", AppResources.PopUp_Sim_Text_8 + " " + clientSelected.Lastname + " " + clientSelected.Firstname + " " + AppResources.PopUp_Sim_Text_20, AppResources.OkText);

                    await Navigation.PushAsync(new ManagementSimPage());
                }
                else
                {
                    await DisplayAlert(AppResources.ErroreText, resp.ErrMsg, AppResources.OkText);
                }
            }
        }

        private async Task InsertEmailAsync()
        {
            var result = await Navigation.ShowPopupAsync(new PopUpInsertOwner());
            if (result != null)
            {
                // Passes the entered text as the third argument, with no client.
                RespBase resp = await viewModel.SetOwnerSim("C", null, result.ToString());
                if (resp.Status == 0)
                {
                    await Navigation.ShowPopupAsync(new PopUpConfirmation(AppResources.PopUp_Sim_Text_8 + " " + result.ToString() + " " + AppResources.PopUp_Sim_Text_20));
                }
                else
                {
                    await DisplayAlert(AppResources.ErroreText, resp.ErrMsg, AppResources.OkText);
                }
            }
        }

        async void SearchBarEvent(object sender, TextChangedEventArgs e)
        {
            string text = searchbar.Text;
        }
    }
}
