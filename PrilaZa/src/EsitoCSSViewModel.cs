using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using PrilaZa.ViewModel;
using PrilaZa.Resx;

namespace PrilaZa
{
    /// <summary>
    /// View model for the page that sends a panel's CSS code to the cloud and shows the server's
    /// answer.
    /// </summary>
    public class EsitoCSSViewModel : ViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Comando ok
        /// </summary>
        private Command sendCSSCommand;

        /// <summary>
        /// Variabile che rappresenta id della centrale
        /// </summary>
        private int idCentraleCloud;

        /// <summary>
        /// Variabile per mostrare il pulsante di unlock
        /// </summary>
        private bool showUnlock;

        /// <summary>
        /// Proprietà utilizzata dal model per settare il numero del CSS
        /// </summary>
        private string css;
        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Costruttore che consente di impostare le proprietà di base di progressivo di questo view model
        /// </summary>
        public EsitoCSSViewModel() : base(null)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Azione da eseguire quando viene premuto il tasto OK nella pagina EsitoCSS, uso la command per rendere cliccabile o meno il pulsante
        /// </summary>
        public Command SendCSSCommand => sendCSSCommand ?? (sendCSSCommand = new Command(async () => await ExecuteSendCSSCommand(true)));

        /// <summary>
        /// Input che consente di settare a questo viewmodel, in questo caso l'id della centrale
        /// </summary>
        public int IdCentraleCloud
        {
            get => idCentraleCloud;
            // Plain field setter with no change notification. It must be set before the command
            // runs, because the send call reads it.
            set => idCentraleCloud = value;
        }

        /// <summary>
        /// Proprietà bindata alla visibilità del pulsante di unlock
        /// </summary>
        public bool ShowUnlock
        {
            get => showUnlock;
            set
            {
                // The notification is raised on every set, even when the value has not changed.
                showUnlock = value;
                OnPropertyChanged(nameof(ShowUnlock));
            }
        }

        /// <summary>
        /// Proprietà utilizzata per ospitare il valore da mostrare nella pagina binded
        /// </summary>
        public string CSS
        {
            get => css;
            set
            {
                css = value;
                OnPropertyChanged(nameof(CSS));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Invia il codice CSS della centrale
        /// </summary>
        private async Task ExecuteSendCSSCommand(bool GoToHomePage)
        {
            //controllo la connessione
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // Without internet the method returns before IsBusy is set, so the busy flag stays
                // clear.
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // A second tap while a send is running is ignored.
            if (IsBusy)
                return;
            IsBusy = true;

            try
            {
                try
                {
                    // CSS goes to the server exactly as bound from the page; it is not checked
                    // here.
                    var r = await App.talmenexManager.ExecuteSendCSSCommand(IdCentraleCloud, CSS);
                    if (r.Status == Constants.STATUS_RESPONSE_OK)
                    {
                        await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, r.Data, AppResources.ContinuaText, null);
                        // Navigation to the home page is requested by message only after a success
                        // and after the user closes the dialog. The command always passes true.
                        if (GoToHomePage)
                            MessagingCenter.Send(Constants.APP_MESSAGING_KEY, Constants.VAR_GOTO_HOMEPAGE_MESSAGE);
                    }
                    else
                    {
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, r.ErrMsg, AppResources.ContinuaText, null);
                    }
                }
                catch (Exception ex)
                {
                    // The inner catch handles the error, so the outer block only serves to clear
                    // IsBusy.
                    Crashes.TrackError(ex);
                    await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSendCSSCommand: " + ex.Message, AppResources.ContinuaText, null);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion
    }
}
