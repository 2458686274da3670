/*
 * Shows a searchable list of SIMs bound to a ManagementSimViewModel, which the page creates once
 * and keeps. Choosing a SIM, through SelectCommand or the SimDetailTapped selection handler,
 * pushes a SimDetailPage with that SIM and the view model's Panel, and any exception is shown in
 * an alert. TapNewSimCommand pushes the scan page for a new SIM. Each search bar text change is
 * forwarded to SimSearch.
 */
using static PrilaZa.Models.Services.ManagementSimItem;
using PrilaZa.Resx;
using MvvmHelpers;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace PrilaZa.Views
{
    public partial class ManagementSimPage : ContentPage
    {
        private ManagementSimViewModel viewModel = new ManagementSimViewModel();
        public ICommand SelectCommand { get; }
        public ICommand TapNewSimCommand { get; private set; }

        public ManagementSimPage()
        {
            TapNewSimCommand = new Command(async () =>
            {
                await Navigation.PushAsync(new PrilaZa.Views.MasterDetail.Services.NewSimScanPage());
            }
            );

            SelectCommand = new Command<Sim>(async (sim) =>
            {
                try
                {
                    await Navigation.PushAsync(new Views.MasterDetail.Services.SimDetailPage(sim, viewModel.Panel));
                }
                catch (Exception e)
                {
                    await DisplayAlert(AppResources.ErroreText, e.Message, AppResources.OkText);
                }
            });

            InitializeComponent();

            this.BindingContext = viewModel;


            // A raises each dpi threshold by 20, so the bands are small below 260, medium below
            // 340 and large otherwise; for example, 300 dpi gets the medium style. A dpi of 0.1 or
            // less, including zero, also gets the large style.
            var A = 20;
            if (App.dpi <= 0.1f)
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
            else if (App.dpi < 240 + A)
                searchbar.Style = (Style)App.current.Resources["SmallSearchBarStyleText"];
            else if (App.dpi < 320 + A)
                searchbar.Style = (Style)App.current.Resources["MediumSearchBarStyleText"];
            else
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
        }

        private bool isAlreadyLoad;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The first appearance only sets the flag, and every later one, such as coming back
            // from a pushed page, calls Refresh.
            if (isAlreadyLoad)
                viewModel.Refresh();
            else
                isAlreadyLoad = true;
        }

        private async void SimDetailTapped(object sender, SelectionChangedEventArgs e)
        {
            // Only the first selected item is used, and an item that is not a Sim gives null.
            Sim sim = e.CurrentSelection[0] as Sim;
            try
            {
                await Navigation.PushAsync(new Views.MasterDetail.Services.SimDetailPage(sim, viewModel.Panel));
            }catch(Exception ex)
            {
                await DisplayAlert(AppResources.ErroreText,ex.Message, AppResources.OkText);
            }
        }

        private async void SearchBarEvent(object sender, TextChangedEventArgs e)
        {
            string searchString = searchbar.Text;
            await viewModel.SimSearch(searchString);
        }

        protected override void OnDisappearing()
        {
            if (viewModel.isAlreadyGetIDCloud == true)
            {
                viewModel.isAlreadyGetIDCloud = false;
            }
            base.OnDisappearing();
        }
    }
}
