/*
 * Service hub page whose commands open SIM management or, after a camera permission check, the
 * license scanner; licenses reload on each appearance.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using PrilaZa.Views;
using PrilaZa.Helpers;
using PrilaZa.Views.MasterDetail.Services;

namespace PrilaZa
{
    public partial class ServicesPage : ContentPage
    {
        public ICommand NavigateSimCommand { get; }
        public ICommand NavigateLicensesCommand { get; }
        ServicesPageViewModel viewModel = new ServicesPageViewModel();

        public ServicesPage()
        {
            NavigateSimCommand = new Command(async () =>
            {
                await Navigation.PushAsync(new ManagementSimPage());
            });

            // Closes the master menu, then pushes onto the Detail stack; MainPage must be a
            // RootPage for these casts.
            NavigateLicensesCommand = new Command(async () =>
            {
                ((RootPage)Xamarin.Forms.Application.Current.MainPage).IsPresented = false;

                // On refusal the menu stays closed and nothing opens.
                if (await Utils.CheckCameraPermission())
                {
                    await ((RootPage)Xamarin.Forms.Application.Current.MainPage).Detail.Navigation.PushAsync(new ScanPanelLicensePage());
                }
            });

            InitializeComponent();
            BindingContext = viewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Also runs when returning from the scanner, refetching licenses.
            await viewModel.GetLicenses();
        }
    }
}
