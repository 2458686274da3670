/*
 * Loads and shows the home screen's four counts (allarmi, guasti, installazioni, utenti) and
 * handles navigation from their buttons. LoadItemsCommand runs ExecuteLoadItemsCommand. It first
 * shows and clears any pending App.notifica. It then either fills the counts offline (zeros, or
 * fixed demo numbers) or calls CountNewEvents, GetDevices and GetCustomers, in that order, through
 * App.talmenexManager. The counts are held in the Tot* values, where -1 marks one that was not
 * obtained. Their setters raise no notification, so the view only changes when refreshListButtons
 * copies them into the bound Occorrenze* strings. NavigateCommand pushes the matching page onto
 * the RootPage's Detail navigation stack.
 */
using System;
using System.Threading.Tasks;
using System.Text;
using Xamarin.Forms;
using Acr.UserDialogs;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Xamarin.Essentials;
using PrilaZa.Views;
using System.Linq;
using Xamarin.Forms.Internals;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class HomeViewModel : ViewModel.ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool refreshList;
        private double altezzaCella;

        /// <summary>
        /// Each Occorrenze* string is the displayed form of the matching tot* count, and the two
        /// are brought back in step only by refreshListButtons or refreshNumberButtons.
        /// </summary>
        private string occorrenzeGuasti;
        private int totGuasti;

        private string occorrenzeAllarmi;
        private int totAllarmi;

        private string occorrenzeInstallazioni;
        private int totInstallazioni;

        private string occorrenzeUtenti;
        private int totUtenti;

        /// <summary>
        /// Set true once the online load gets through all three requests, even when some of them
        /// failed and show ErroreText, and also in demo mode. Set false when offline with internet
        /// required, or on an exception. Left unchanged when a request returns status 19.
        /// </summary>
        public bool LoadSuccess = false;

        private Command loadItemsCommand;

        private Command<string> navigateCommand;

        public HomeViewModel() : base()
        {
            Title = AppResources.CFBundleDisplayName;
        }

        /// <summary>
        /// The online load sets this false before it sends its first request.
        /// </summary>
        public bool RefreshList
        {
            get { return refreshList; }
            set
            {
                SetProperty(ref refreshList, value);
            }
        }

        public double AltezzaCella { get { return altezzaCella; } set { altezzaCella = value; OnPropertyChanged("AltezzaCella"); } }
        public string OccorrenzeGuasti { get { return occorrenzeGuasti; } set { occorrenzeGuasti = value; OnPropertyChanged("OccorrenzeGuasti"); } }

        /// <summary>
        /// The setter raises no PropertyChanged, so a new value reaches the UI only after
        /// refreshListButtons or refreshNumberButtons updates OccorrenzeGuasti; the same holds for
        /// TotAllarmi, TotInstallazioni and TotUtenti.
        /// </summary>
        public int TotGuasti { get { return totGuasti; } set { totGuasti = value; } }
        public string OccorrenzeAllarmi { get { return occorrenzeAllarmi; } set { occorrenzeAllarmi = value; OnPropertyChanged("OccorrenzeAllarmi"); } }

        public int TotAllarmi { get { return totAllarmi; } set { totAllarmi = value; } }

        public string OccorrenzeInstallazioni { get { return occorrenzeInstallazioni; } set { occorrenzeInstallazioni = value; OnPropertyChanged("OccorrenzeInstallazioni"); } }

        public int TotInstallazioni
        {
            get { return totInstallazioni; }
            set
            {
                totInstallazioni = value;

            }
        }

        public string OccorrenzeUtenti { get { return occorrenzeUtenti; } set { occorrenzeUtenti = value; OnPropertyChanged("OccorrenzeUtenti"); } }
        public int TotUtenti
        {
            get { return totUtenti; }
            set
            {
                totUtenti = value;

            }
        }
        /// <summary>
        /// Formats the chosen type's count, giving "Err" for -1 and otherwise the number
        /// (TotAllarmi 3 gives "3"). It then calls refreshListButtons, which rewrites all four
        /// strings, so every final text, the chosen one included, comes from there, with ErroreText
        /// for -1.
        /// </summary>
        public void refreshNumberButtons(AlertCellaType tipo)
        {
            switch (tipo)
            {
                case AlertCellaType.AllarmeCell:
                    if (TotAllarmi == -1)
                    {
                        OccorrenzeAllarmi = "Err";
                    }
                    else
                    {
                        OccorrenzeAllarmi = Convert.ToString(TotAllarmi);
                    }
                    break;
                case AlertCellaType.ClientiTotaliCell:
                    if (TotUtenti == -1)
                    {
                        OccorrenzeUtenti = "Err";
                    }
                    else
                    {
                        OccorrenzeUtenti = Convert.ToString(TotUtenti);
                    }
                    break;
                case AlertCellaType.GuastiCell:
                    if (TotGuasti == -1)
                    {
                        OccorrenzeGuasti = "Err";
                    }
                    else
                    {
                        OccorrenzeGuasti = Convert.ToString(TotGuasti);
                    }
                    break;
                case AlertCellaType.InstallazioneCell:
                    if (TotInstallazioni == -1)
                    {
                        OccorrenzeInstallazioni = "Err";
                    }
                    else
                    {
                        OccorrenzeInstallazioni = Convert.ToString(TotInstallazioni);
                    }
                    break;
            }
            refreshListButtons();
        }
        /// <summary>
        /// Rebuilds all four display strings from the counts. Example: after a load where only
        /// GetDevices failed, TotInstallazioni is still -1 and shows ErroreText, while TotAllarmi 2
        /// shows "2".
        /// </summary>
        public void refreshListButtons()
        {
            if (TotAllarmi == -1)
            {
                OccorrenzeAllarmi = AppResources.ErroreText;
            }
            else
            {
                OccorrenzeAllarmi = Convert.ToString(TotAllarmi);
            }
            if (TotGuasti == -1)
            {
                OccorrenzeGuasti = AppResources.ErroreText;
            }
            else
            {
                OccorrenzeGuasti = Convert.ToString(TotGuasti);
            }
            if (TotInstallazioni == -1)
            {
                OccorrenzeInstallazioni = AppResources.ErroreText;
            }
            else
            {
                OccorrenzeInstallazioni = Convert.ToString(TotInstallazioni);
            }
            if (TotUtenti == -1)
            {
                OccorrenzeUtenti = AppResources.ErroreText;
            }
            else
            {
                OccorrenzeUtenti = Convert.ToString(TotUtenti);
            }
        }

        /// <summary>
        /// Created on first access and then reused, so every binding receives the same Command
        /// instance.
        /// </summary>
        public Command LoadItemsCommand
        {
            get
            {
                return loadItemsCommand ??
                    (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));
            }
        }

        /// <summary>
        /// The command parameter is the string key that NavigateAsync switches on.
        /// </summary>
        public Command<string> NavigateCommand
        {
            get
            {
                return navigateCommand ??
                    (navigateCommand = new Command<string>(async (string type) => await NavigateAsync(type)));
            }
        }

        /// <summary>
        /// Key "1" opens AlertPage for AllarmeCell, "2" for GuastiCell and "3" for
        /// InstallazioneCell, while "4" opens ClientiPage; any other key does nothing. Requires
        /// Application.Current.MainPage to be a RootPage, because the cast fails otherwise.
        /// </summary>
        private async Task NavigateAsync(string type)
        {
            switch (type)
            {
                case "1":
                    await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(new AlertPage(AlertCellaType.AllarmeCell));
                    break;
                case "2":
                    await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(new AlertPage(AlertCellaType.GuastiCell));
                    break;
                case "3":
                    await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(new AlertPage(AlertCellaType.InstallazioneCell));
                    break;
                case "4":
                    await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(new ClientiPage());
                    break;
            }
        }

        /// <summary>
        /// Steps run in a fixed order: pending notification, connectivity check, busy guard, then
        /// the three requests. Because the connectivity branch comes before the IsBusy guard, the
        /// offline dialog and the reset of the counts happen even while a load is already running.
        /// </summary>
        private async Task ExecuteLoadItemsCommand()
        {
            // A pending App.notifica is shown once, with its id_token and access_token as the
            // dialog's first two arguments. It is then cleared so later loads skip it.
            if(App.notifica != null)
            {
                await App.dialog.ShowMessage(App.notifica.id_token, App.notifica.access_token, AppResources.ContinuaText, null);
                App.notifica = null;
            }

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // With internet required, every count becomes 0 rather than -1, so the buttons
                // show 0 instead of ErroreText, and LoadSuccess is false.
                if (Settings.IsInternetRequired)
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                    totGuasti = 0;
                    totAllarmi = 0;
                    totInstallazioni = 0;
                    totUtenti = 0;
                    IsBusy = false;
                    LoadSuccess = false;
                    refreshListButtons();
                    return;
                }
                else
                {
                    // Otherwise fixed demo counts are displayed: 2 allarmi, 5 guasti, 7
                    // installazioni and 2 utenti.
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, "DEMO ENABLED", AppResources.ContinuaText, null);
                    totGuasti = 5;
                    totAllarmi = 2;
                    totInstallazioni = 7;
                    totUtenti = 2;
                    IsBusy = false;
                    LoadSuccess = true;
                    refreshListButtons();
                    return;
                }
            }

            // Stops a second online load from starting while one is running; the finally block
            // clears IsBusy again.
            if (IsBusy)
                return;

            RefreshList = false;
            IsBusy = true;
            // Every count starts at -1, so any request that does not succeed leaves its button
            // showing ErroreText.
            totGuasti = -1;
            totAllarmi = -1;
            totInstallazioni = -1;
            totUtenti = -1;
            StringBuilder msgErrore = new StringBuilder();
            try
            {
                ReqGenerico req = new ReqGenerico();
                req.Node = string.Empty;
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = string.Empty;

                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "CountNewEvents";
                req.Params = new Params();

                // A Status of 999 gets exactly one retry with the same request object, and the
                // second response is then judged like the first. The other two requests follow the
                // same pattern.
                RespCountNewEvents resp1 = await App.talmenexManager.SendRequestCountNewEventsAsync(req);
                if (resp1.Status == 999)
                    resp1 = await App.talmenexManager.SendRequestCountNewEventsAsync(req);
                if (resp1.Status == 0)
                {
                    if (resp1.Data != null)
                    {
                        // counter_2 feeds the guasti count and counter_1 the allarmi count; a null
                        // Data counts as zero for both.
                        totGuasti = resp1.Data.counter_2;
                        totAllarmi = resp1.Data.counter_1;
                    }
                    else
                    {
                        totGuasti = 0;
                        totAllarmi = 0;
                    }
                }
                else if (resp1.Status == 19)
                {
                    // Status 19 sends MessageWShRefreshSetPrefsToResetToken and ends the whole
                    // load. The later requests are skipped, refreshListButtons is not called and
                    // LoadSuccess keeps its previous value, while finally still clears IsBusy.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                    msgErrore.Append("CountNewEvents: " + resp1.ErrMsg + Environment.NewLine);


                // Any status other than 0 or 19 adds one line to msgErrore, and the load goes on
                // to the next request.
                ReqGenerico req3 = new ReqGenerico();
                req3.Node = string.Empty;
                req3.Name = AppResources.CFBundleDisplayName;
                req3.ClientIP = string.Empty;

                req3.ClientId = Settings.ClientId;
                req3.Token = Settings.Token;
                req3.Method = "GetDevices";
                req3.Params = new Params();
                // CustomerId is sent as 0. totInstallazioni becomes the number of entries in the
                // returned Data.
                req3.Params.CustomerId = 0;

                RespGetDevices resp3 = await App.talmenexManager.SendRequestGetDevices(req3);
                if (resp3.Status == 999)
                    resp3 = await App.talmenexManager.SendRequestGetDevices(req3);
                if (resp3.Status == 0)
                {
                    if (resp3.Data != null)
                    {
                        totInstallazioni = resp3.Data.Count;
                    }
                    else
                        totInstallazioni = 0;
                }
                else if (resp3.Status == 19)
                {
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                    msgErrore.Append("GetDevices 3: " + resp3.ErrMsg + Environment.NewLine);

                ReqGenerico req4 = new ReqGenerico();
                req4.Node = string.Empty;
                req4.Name = AppResources.CFBundleDisplayName;
                req4.ClientIP = string.Empty;

                req4.ClientId = Settings.ClientId;
                req4.Token = Settings.Token;
                req4.Method = "GetCustomers";
                req4.Params = new Params();

                // totUtenti becomes the number of entries returned by GetCustomers.
                RespGetCustomers resp4 = await App.talmenexManager.SendRequestGetCustomers(req4);
                if (resp4.Status == 999)
                    resp4 = await App.talmenexManager.SendRequestGetCustomers(req4);
                if (resp4.Status == 0)
                {
                    if (resp4.Data != null)
                    {
                        totUtenti = resp4.Data.Count;
                    }
                    else
                        totUtenti = 0;
                }
                else if (resp4.Status == 19)
                {
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                    msgErrore.Append("GetCustomers 4: " + resp4.ErrMsg);
                // Reached whenever no request returned status 19, even if msgErrore holds
                // failures. Example: if only GetCustomers fails, three buttons show numbers and
                // utenti shows ErroreText. A single dialog then lists "GetCustomers 4: " with its
                // ErrMsg.
                LoadSuccess = true;
                refreshListButtons();
                if (msgErrore.Length > 0)
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, msgErrore.ToString(), AppResources.ContinuaText, null);
                }
            }
            catch (Exception ex)
            {
                // On an exception refreshListButtons is not called, so the displayed strings keep
                // their earlier values even though the counts may now be -1.
                LoadSuccess = false;
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "HomeViewModel ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText, null);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Marks notification id as read on the server. It passes "android" or "ios" for the
        /// running platform and an empty string on any other platform.
        /// </summary>
        public async Task SetReadNotification(int id)
        {
            string type;
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    type = "android";
                    break;
                case Device.iOS:
                    type = "ios";
                    break;
                default:
                    type = string.Empty;
                    break;
            }
            await App.talmenexManager.SetReadNotificationBroad(type, id);
        }
    }
}
