/*
 * Sends the address and optional coordinates of device IdCentrale to the server, then closes the
 * modal page through the navigation given to the constructor. SizeImage gives the view an image
 * size chosen from the screen density in App.dpi. The save command sends SetDeviceInfo and retries
 * once on status 999. It pops the modal page whether the server accepts or rejects the request,
 * but not when an exception is thrown.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;

namespace PrilaZa
{
    public class ResocontoAssociazioneViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// The save command pops this navigation's modal stack, both on success and on a server
        /// error.
        /// </summary>
        private INavigation naviga;
        private int sizeImage;

        private int idCentrale = 0;
        private int idUtente = 0;
        private double longitudine = 0;
        private double latitudine = 0;
        private string indirizzo;
        #endregion

        #region .Ctors
        public ResocontoAssociazioneViewModel(INavigation nav) : base(null)
        {
            Title = AppResources.ResocontoAssociazioneTitleText;
            naviga= nav;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Recomputed on every read, with each density threshold raised by 20. For example, dpi 250
        /// is below 260 and gives 80, dpi 320 is below 340 and gives 120, and dpi 400 gives 150. A
        /// dpi at or below 0.1, such as 0, also gives 150.
        /// </summary>
        public int SizeImage {
            get
            {
                int plus = 20;
                if (App.dpi <= 0.1f)
                {
                    sizeImage = 150;
                }
                else if (App.dpi < 240 + plus)
                {
                    sizeImage = 80;
                }
                else if (App.dpi < 320 + plus)
                {
                    sizeImage = 120;
                }
                else
                {
                    sizeImage = 150;
                }

                return sizeImage;
            }

        }

        public int IdCentrale { get => idCentrale; set { idCentrale = value; OnPropertyChanged(nameof(IdCentrale)); } }

        public int IdUtente { get => idUtente; set { idUtente = value; OnPropertyChanged(nameof(IdUtente)); } }

        public double Longitudine { get => longitudine; set { longitudine = value; OnPropertyChanged(nameof(Longitudine)); } }

        public double Latitudine { get => latitudine; set { latitudine = value; OnPropertyChanged(nameof(Latitudine)); } }

        public string Indirizzo { get => indirizzo; set { indirizzo = value; OnPropertyChanged(nameof(Indirizzo)); } }
        #endregion

        #region Commands
        Command saveItemCommand;
        public Command SaveItemCommand =>
                       saveItemCommand ??
                           (saveItemCommand = new Command(async () => await ExecuteSaveItemCommand()));

        async Task ExecuteSaveItemCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                ReqSetDeviceInfo req = new ReqSetDeviceInfo();
                req.Node = "";
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "SetDeviceInfo";
                req.Params = new ParamsSetDeviceInfo();
                req.Params.DeviceId = IdCentrale;
                req.Params.Address = Indirizzo;
                // Lat and Lng are set only when Latitudine is greater than zero, so with the
                // initial 0 neither is assigned. Both values are narrowed from double to float.
                if (Latitudine > 0 && Latitudine > 0)
                {
                    req.Params.Lat = (float)Latitudine;
                    req.Params.Lng = (float)Longitudine;
                }

                var risp = await App.talmenexManager.SendRequestSetDeviceInfo(req);
                // One repeat of the same request on status 999.
                if (risp.Status == 999)
                {
                    risp = await App.talmenexManager.SendRequestSetDeviceInfo(req);
                }

                // There is no separate status 19 branch here, so every non-zero status shows the
                // error dialog.
                if (risp.Status == 0)
                {
                    if (App.vmHome != null)
                    {
                        App.vmHome.RefreshList = true;
                    }

                    if (App.vmAlert != null)
                    {
                        App.vmAlert.RefreshList = true;
                        App.vmAlert.RefreshItemsCommand.Execute(null);
                    }

                    if (App.vmDettaglioCliente != null)
                    {
                        App.vmDettaglioCliente.LoadCentraliUtenteCommand.Execute(null);
                    }

                    // The page is closed only after the dependent views have been asked to
                    // refresh.
                    await naviga.PopModalAsync(true);
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.CentraleAssociataErroreDescrizioneText + ": " + risp.ErrMsg, AppResources.ContinuaText,
                                                    null);
                    // The page is closed on a server error too, once the error dialog call has
                    // returned.
                    await naviga.PopModalAsync(true);
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the modal page open; only the dialog is shown.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSaveItemCommand: " + ex.Message, AppResources.ContinuaText,
                                                null);
            }
            // Reset after every path that got past the busy check.
            IsBusy = false;
        }
        #endregion
    }
}
