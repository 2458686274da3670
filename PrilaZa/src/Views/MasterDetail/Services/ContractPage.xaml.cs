/*
 * Shows a SIM contract for the user to accept or decline. The constructor copies the ICCID and the
 * read and update flags into a view model, which becomes the binding context. Accepting sends the
 * contract state through the view model: a zero status shows a confirmation popup and returns to
 * the root page, and any other status shows the returned error message. Declining returns to the
 * root without calling the view model, and the link command opens a legal page in the browser.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel.MasterDetail.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Services
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContractPage : ContentPage
    {
        public ICommand AcceptCommand { get; private set; }
        public ICommand NotAcceptCommand { get; private set; }
        public ICommand TapLinkCommand { get; private set; }

        /// <summary>
        /// The view model is created with the page, so the constructor can set its properties
        /// before bindings read them.
        /// </summary>
        private ContractSimViewModel viewModel = new ContractSimViewModel();

        public ContractPage(string iccid, bool readContract, bool updateContract)
        {
            viewModel.Read = readContract;
            viewModel.UpdateContract = updateContract;
            viewModel.Iccid = iccid;

            AcceptCommand = new Command(async () =>
            {
                await OnExecuteAsync();
            });

            TapLinkCommand = new Command(async () =>
            {
                await Browser.OpenAsync("https://portal.example/legal");
            });

            NotAcceptCommand = new Command(async () =>
            {
                await Navigation.PopToRootAsync();
            });
            InitializeComponent();
            BindingContext = viewModel;
        }

        private async Task OnExecuteAsync()
        {
            var resp = await viewModel.SetContractState();
            // Only status zero counts as success; the page stays open on any other value so the
            // user can retry.
            if (resp.Status == 0)
            {
                await Navigation.ShowPopupAsync(new PopUpConfirmation(AppResources.PopUp_Sim_Text_7));
                await Navigation.PopToRootAsync();
            }
            else
            {
                await DisplayAlert(" ", resp.ErrMsg, " ");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not only the first.
            viewModel.SetEnabledCheck();
        }
    }
}
