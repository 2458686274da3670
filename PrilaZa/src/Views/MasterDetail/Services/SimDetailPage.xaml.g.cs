namespace PrilaZa.Views.MasterDetail.Services{
    using static PrilaZa.Models.Services.ManagementSimItem;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xamarin.CommunityToolkit.Extensions;
    using Xamarin.Forms;
    
    
    public partial class SimDetailPage : global::Xamarin.Forms.ContentPage {
        
        public bool isNewSim = false;

        public System.Windows.Input.ICommand BindOwnerCommand { get; private set; }
        public System.Windows.Input.ICommand CancelCommand { get; private set; }
        public System.Windows.Input.ICommand InfoNameCommand { get; private set; }
        public System.Windows.Input.ICommand TapTouchDisplayCommand { get; private set; }
        public System.Windows.Input.ICommand AcceptCommand { get; private set; }
        public System.Windows.Input.ICommand RevocationClientinvitationCommand { get; private set; }
        public System.Windows.Input.ICommand RevocationContractCommand { get; private set; }
        public System.Windows.Input.ICommand ReadContractCommand { get; private set; }

        private ViewModel.MasterDetail.Services.SimDetailViewModel viewModel = new ViewModel.MasterDetail.Services.SimDetailViewModel();

        private bool isAlreadyLoad = false;

        /// <summary>Costruttore SimDetailPage</summary>
        /// <param name="iccid">Iccid della SIM</param>
        public SimDetailPage(string iccid)
        {
            viewModel.IsLoading = true;

            isNewSim = true;

            BindOwnerCommand = new Command<string>(async (arg) => 
            {
                await SetOwner(arg);
            });

            InfoNameCommand = new Command(async () => await GetInfoName(true));

            TapTouchDisplayCommand = new Command(async () => await GetInfoName(false));

            CancelCommand = new Command(async () => await Navigation.PopToRootAsync());

            AcceptCommand = new Command(async () => await Navigation.PushAsync(new ContractPage(iccid, true, true)));

            RevocationClientinvitationCommand = new Command(async () => await ResetOwner());

            RevocationContractCommand = new Command(async () => await CancelContract());

            ReadContractCommand = new Command(async () => await Navigation.PushAsync(new ContractPage(iccid, true, false)));

            viewModel.Iccid = iccid;

            viewModel.IsVis = false;

            InitializeComponent();

            this.BindingContext = viewModel;
        }

        /// <summary>Costruttore SimDetailPage</summary>
        /// <param name="sim">Oggetto Sim</param>
        public SimDetailPage(Sim sim, List<DataGetDevicesExtended> panelList)
        {
            viewModel.IsLoading = false;

            isNewSim = false;

            BindOwnerCommand = new Command<string>(async (arg) =>
            {
                await SetOwner(arg);
            });

            InfoNameCommand = new Command(async () => await GetInfoName(true));

            TapTouchDisplayCommand = new Command(async () => await GetInfoName(false));

            CancelCommand = new Command(async () => await Navigation.PopToRootAsync());

            AcceptCommand = new Command(async () => await Navigation.PushAsync(new ContractPage(sim.Iccid, true, true)));

            RevocationClientinvitationCommand = new Command(async () => await ResetOwner());

            RevocationContractCommand = new Command(async () => await CancelContract());

            ReadContractCommand = new Command(async () => await Navigation.PushAsync(new ContractPage(sim.Iccid, true, false)));

            InitializeComponent();


            viewModel.Sim = sim;

            viewModel.SimName = viewModel.Sim.Name;

            viewModel.Panel = panelList;

            viewModel.Iccid = sim.Iccid;

            viewModel.IsVis = false;

            this.BindingContext = viewModel;
        }

        private async Task SetOwner(string choice)
        {
            try
            {
                switch (choice)
                {
                    case "1":

                        var info = await Navigation.ShowPopupAsync(new PopUpInstaller(PopUpInfoType.Intestazione));

                        if (info != null && info.ToString() == "1")
                        {
                            RespBase msg = await viewModel.SetOwnerSim("I");

                            if (msg.Status == 0)
                            {
                                await Navigation.ShowPopupAsync(new PopUpConfirmation(PrilaZa.Resx.AppResources.PopUp_Sim_Text_5));
                                viewModel.RefreshCommand.Execute(null);
                            }
                            else
                            {
                                await DisplayAlert(PrilaZa.Resx.AppResources.ErroreText, msg.ErrMsg, PrilaZa.Resx.AppResources.OkText);
                                viewModel.RefreshCommand.Execute(null);
                            }
                        }


                        break;

                    default:
                        await Navigation.PushAsync(new ListClientPage(viewModel.Sim));
                        break;
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert(PrilaZa.Resx.AppResources.ErroreText, ex.Message, PrilaZa.Resx.AppResources.OkText);
            }
        }

        /// <summary>Mostra o nasconde iccid completo</summary>
        /// <param name="buttonClicked">True se la richiesta arriva dal pulsante</param>
        public async Task GetInfoName(bool buttonClicked)
        {
            if (viewModel.IsVis == false)
            {
                if (buttonClicked)
                {
                    viewModel.IsVis = true;
                }
            }
            else
            {
                viewModel.IsVis = false;
            }
        }

        /// <summary>Override funzione di apertura pagina</summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (isNewSim)
            {
                try
                {
                    await FunctionIsNewSim();
                }
                catch (Exception ex)
                {
                    await DisplayAlert(PrilaZa.Resx.AppResources.ErroreText, ex.Message, PrilaZa.Resx.AppResources.OkText);
                }
                viewModel.IsLoading = false;
                isNewSim = false;
            }

            if (isAlreadyLoad)
            {
                
                viewModel.RefreshCommand.Execute(null);
            }
            else
            {
                isAlreadyLoad = true;
            }
        }

        /// <summary>Override funzione di chiusura pagina</summary>
        protected async override void OnDisappearing()
        {
            base.OnDisappearing();

            //Modifica del nome della sim  una volta lasciata la pagina
            if (viewModel.SimName != viewModel.Sim.Name)
            {
                viewModel.Sim.Name = viewModel.SimName;
                RespBase msg = await viewModel.SetNameSim();

                if (msg.Status != 0)
                {
                    await DisplayAlert("Errore", msg.ErrMsg, "OK");
                }
            }
        }

        /// <summary>Funzione per lasciare la SIM. Un popup chiede conferma </summary>
        public async Task ResetOwner()
        {
            try
            {
                var choice = await Navigation.ShowPopupAsync(new PopUpInstaller(PopUpInfoType.RevocaInvito));

                if (choice != null)
                {
                    RespBase msg = new RespBase();

                    switch (choice as string)
                    {
                        case "1":
                            

                            msg = await viewModel.ResetOwner();

                            if (msg.Status == 0)
                            {
                                
                                await Navigation.ShowPopupAsync(new PopUpConfirmation(PrilaZa.Resx.AppResources.PopUp_Sim_Text_19));
                                viewModel.RefreshCommand.Execute(null);
                            }
                            else
                            {
                                await DisplayAlert(PrilaZa.Resx.AppResources.ErroreText,
                                              "Lo stato della SIM è cambiato, non è più in fase di accettazione.",
                                              PrilaZa.Resx.AppResources.OkText);
                                await Navigation.PopToRootAsync();
                            }
                            break;


                        case "0":
                            break;


                        default:
                            break;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public async Task CancelContract()
        {
            try
            {
                var choice = await Navigation.ShowPopupAsync(new PopUpInstaller(PopUpInfoType.RevocaContratto));


                if (choice != null)
                {
                    switch (choice.ToString())
                    {
                        case "1":

                                RespBase msg = await viewModel.CancelContract();

                                if (msg.Status == 0)
                                {
                                    await Navigation.ShowPopupAsync(new PopUpConfirmation(PrilaZa.Resx.AppResources.PopUp_Sim_Text_6));
                                    viewModel.RefreshCommand.Execute(null);
                                }


                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert(PrilaZa.Resx.AppResources.ErroreText, ex.Message, PrilaZa.Resx.AppResources.OkText);
            }
        }

        private async Task FunctionIsNewSim()
        {
            await viewModel.GetGetCustomersInfo();
            await viewModel.GetSimInfo();
        }

    }
}
