/*
 * Runs a device-binding flow against a remote service, with each request built as a ReqGenerico
 * that carries the stored client id and token. ExecuteSendSerialCommand checks a 16-digit serial,
 * finds it in GetDevices and fetches its SEC result. ExecuteSendBindInstallerBeginCommand starts
 * the binding and stores the device id, wait times and PIN mode, then calls LoadAsync to start the
 * countdown. ExecuteChangeStepBindCommand moves on to code entry, either directly or through
 * ExecuteCheckStepBindCommand. ExecuteSendBindInstallerCompleteCommand sends the code and may move
 * on to the user-invite step handled by ExecuteSendBindUserBeginCommand. The commands share IsBusy
 * as a re-entry guard, and StepAssociazione, StepBind and the countdown events drive what the view
 * shows.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using PrilaZa.Resx;
using Command = Xamarin.Forms.Command;
using PrilaZa.ViewModel;
using Acr.UserDialogs;
using MvvmHelpers.Commands;
using Xamarin.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;

namespace PrilaZa
{
    public class InstallerBindCountDownViewModel : ViewModelBase
    {
        private Trip _trip;
        /// <summary>
        /// Timer shared by LoadAsync, ExecuteChangeStepBindCommand, Restart and UnloadAsync; its
        /// Ticked and Completed events update TotSeconds, Progress and ShowWarning.
        /// </summary>
        private Countdown _countdown;
        /// <summary>
        /// Wait time for the first step, in seconds. The default of 50 is replaced by TTL from a
        /// successful BindInstallerBegin, and the value is also the divisor for Progress in
        /// OnCountdownTicked.
        /// </summary>
        int SecondiAttesa = 50;
        /// <summary>
        /// Wait time loaded into the countdown when ExecuteChangeStepBindCommand moves to code
        /// entry. The default of 120 is replaced by TTL2 from BindInstallerBegin.
        /// </summary>
        int SecondiAttesaStep2 = 120;
        private int _totSeconds;
        private double _progress;
        /// <summary>
        /// Numeric step of the flow: -1 while BindInstallerBegin is pending, 0 after LoadAsync, 1
        /// after ExecuteChangeStepBindCommand, and 2 after a completed bind the user confirms.
        /// </summary>
        private int stepAssociazione;
        private string titolo = string.Empty;
        private string msgUno = string.Empty;
        private string msgDue = string.Empty;
        BindStepEnum stepBind;
        string installerCode;
        string securityCode;
        string accountUtente;
        int idCentrale;
        /// <summary>
        /// Picks the code validation rule in ExecuteSendBindInstallerCompleteCommand; it is true
        /// only when the begin response has DefaultPIN equal to 1.
        /// </summary>
        private bool isDefaultPin = true;
        /// <summary>
        /// Sent as ControlledBy in BindInstallerComplete: 2 when true, 1 when false.
        /// </summary>
        private bool propInstallatore = true;
        private bool showWarning = false;
        /// <summary>
        /// Last non-empty GetDeviceSEC result, or empty when the service answered with no data.
        /// </summary>
        private string esitoCSS;
        private ModelloCentraleType modelloCentrale;
        private int idCentraleCloud;
        /// <summary>
        /// Backing field for the lazily created SendSerialCommand.
        /// </summary>
        private Command sendSerialCommand;

        public ICommand ChangeStepBindCommand { get; }
        public ICommand ChangePropInstallatoreCommand { get; }
        public ICommand SendBindInstallerBeginCommand { get; }
        public ICommand SendBindInstallerCompleteCommand { get; }
        public ICommand SendBindUserBeginCommand { get; }
        public ICommand RestartCommand { get; }
        public ICommand CheckStepBindCommand { get; }

        /// <summary>
        /// Serial used by BindInstallerBegin and GetDeviceSEC. ExecuteSendSerialCommand reads its
        /// Length, so it must be set before that command runs.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Builds the command objects and starts on the VerificaSeriale step. InstallerCode and
        /// SecurityCode start empty rather than null, so the completion checks see empty text.
        /// </summary>
        public InstallerBindCountDownViewModel() : base()
        {
            _countdown = new Countdown();
            StepAssociazione = 0;
            IdCentrale = 0;
            // These are MvvmHelpers AsyncCommand instances wrapping the Task-returning methods;
            // the toggle below uses the Xamarin.Forms Command alias.
            ChangeStepBindCommand = new AsyncCommand(ExecuteChangeStepBindCommand);
            SendBindInstallerBeginCommand = new AsyncCommand(ExecuteSendBindInstallerBeginCommand);
            SendBindInstallerCompleteCommand = new AsyncCommand(ExecuteSendBindInstallerCompleteCommand);
            SendBindUserBeginCommand = new AsyncCommand(ExecuteSendBindUserBeginCommand);
            CheckStepBindCommand = new AsyncCommand(ExecuteCheckStepBindCommand);
            RestartCommand = new AsyncCommand(Restart);
            InstallerCode = string.Empty;
            SecurityCode = string.Empty;
            ChangePropInstallatoreCommand = new Command(ExecuteChangePropInstallatoreCommand);
            StepBind = BindStepEnum.VerificaSeriale;
        }

        public BindStepEnum StepBind
        {
            get => stepBind;
            set => SetProperty(ref stepBind, value);
        }

        public string InstallerCode
        {
            get => installerCode;
            set => SetProperty(ref installerCode, value);
        }

        public string SecurityCode
        {
            get => securityCode;
            set => SetProperty(ref securityCode, value);
        }

        public string AccountUtente
        {
            get => accountUtente;
            set => SetProperty(ref accountUtente, value);
        }

        public int IdCentrale
        {
            get => idCentrale;
            set => SetProperty(ref idCentrale, value);
        }

        public bool IsDefaultPin
        {
            get => isDefaultPin;
            set => SetProperty(ref isDefaultPin, value);
        }

        public bool PropInstallatore
        {
            get => propInstallatore;
            set => SetProperty(ref propInstallatore, value);
        }

        public bool ShowWarning
        {
            get => showWarning;
            set => SetProperty(ref showWarning, value);
        }

        public Trip MyTrip
        {
            get => _trip;
            set => SetProperty(ref _trip, value);
        }

        /// <summary>
        /// Flips the ownership choice that later becomes ControlledBy in BindInstallerComplete.
        /// </summary>
        public void ExecuteChangePropInstallatoreCommand()
        {
            PropInstallatore = !PropInstallatore;
        }

        /// <summary>
        /// Starts the bind for SerialNumber. On status 0 it stores the server's timing and device
        /// data and starts the countdown through LoadAsync. Older-firmware statuses switch the
        /// step, and any other status shows the error and navigates back.
        /// </summary>
        public async Task ExecuteSendBindInstallerBeginCommand()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                // With no cloud user id stored yet, it is fetched first through GetUserInfo. If
                // that call fails, the method returns without any message, and finally still
                // clears IsBusy.
                if (Settings.IDCloud == 0)
                {
                    ReqGenerico ReqGetUserInfo = new ReqGenerico()
                    {
                        Node = "",
                        Name = AppResources.CFBundleDisplayName,
                        ClientIP = "",
                        ClientId = Settings.ClientId,
                        Token = Settings.Token,
                        Method = "GetUserInfo"
                    };

                    RespGetUserInfo respGetUserInfo = await App.talmenexManager.SendRequestGetUserInfo(ReqGetUserInfo);

                    if (respGetUserInfo.Status == 0 && respGetUserInfo.Data != null)
                    {
                        Settings.IDCloud = respGetUserInfo.Data.Id;
                    }
                    else
                    {
                        return;
                    }
                }

                // Shows the waiting state before the request goes out, so the view shows the wait
                // message during the call.
                StepAssociazione = -1;
                StepBind = BindStepEnum.VerificaSeriale;
                MsgUno = AppResources.AttenderePregoText;
                Titolo = AppResources.Bind_Title;
                ReqGenerico req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "BindInstallerBegin",
                    Params = new Params() { Serial = SerialNumber }
                };

                var respBindInstaller = await App.talmenexManager.SendRequestBindInstallerBegin(req);

                // On success the TTL values replace the default wait times before LoadAsync reads
                // SecondiAttesa, so the countdown starts from the server's value.
                if (respBindInstaller.Status == 0)
                {
                    SecondiAttesa = respBindInstaller.Data.TTL;
                    SecondiAttesaStep2 = respBindInstaller.Data.TTL2;
                    IdCentrale = respBindInstaller.Data.DeviceId;
                    IsDefaultPin = respBindInstaller.Data.DefaultPIN == 1;
                    // The message names the device by KeyName when one is given. Otherwise it uses
                    // a fixed label chosen by whether ModelFamily is "SO".
                    if (!string.IsNullOrWhiteSpace(respBindInstaller.Data.KeyName))
                    {
                        MsgUno = AppResources.Bind_Centrale_A + " " + respBindInstaller.Data.KeyName + " " + AppResources.Bind_Centrale_B;
                    }
                    else if (respBindInstaller.Data.ModelFamily == "SO")
                    {
                        MsgUno = AppResources.Bind_Centrale_A + " Cloud_Reg " + AppResources.Bind_Centrale_B;
                    }
                    else
                    {
                        MsgUno = AppResources.Bind_Centrale_A + " FACTORY " + AppResources.Bind_Centrale_B;
                    }
                    App.isErrorAssociated = false;
                    // Resets the step to 0 and AttesaCentrale and starts the countdown from
                    // SecondiAttesa.
                    await LoadAsync();
                }
                else if (respBindInstaller.Status == 60 || respBindInstaller.Status == 57)
                {
                    // Status 60 or 57 only changes the step to VecchioFirmware; no dialog is shown
                    // and no navigation happens.
                    StepBind = BindStepEnum.VecchioFirmware;
                }
                else
                {
                    // Any other status shows ErrMsg and marks App.isErrorAssociated. Status 95
                    // then pops to the root page and other statuses pop one page.
                    await UserDialogs.Instance.AlertAsync(respBindInstaller.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText, null);
                    App.isErrorAssociated = true;
                    if (respBindInstaller.Status == 95)
                        await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PopToRootAsync();
                    else
                        await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                // The exception is reported to App Center Crashes and its message is shown; the
                // step values set earlier in the method stay as they are.
                Crashes.TrackError(ex);
                await UserDialogs.Instance.AlertAsync(ex.Message, AppResources.AttenzioneText, AppResources.ContinuaText, null);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sends the installer code for IdCentrale once it passes local checks. Only a status 0
        /// response whose data has HasUsers equal to 0 leads to the confirmation that can open the
        /// user-invite step.
        /// </summary>
        public async Task ExecuteSendBindInstallerCompleteCommand()
        {
            if (IsBusy)
                return;

            // With the default PIN, both codes are required, need at least 4 characters and must
            // match: "1234"/"1234" passes, while "1234"/"1243" or "123"/"123" show the toast.
            // Without the default PIN only InstallerCode is checked for length.
            if (IsDefaultPin &&
                (string.IsNullOrWhiteSpace(InstallerCode) || string.IsNullOrWhiteSpace(SecurityCode)
                || InstallerCode.Length < 4 || SecurityCode != InstallerCode))
            {
                var toastcfg = new ToastConfig(AppResources.VerificaValoriText);
                toastcfg.SetDuration(4000);
                UserDialogs.Instance.Toast(toastcfg);
                IsBusy = false;
                return;
            }
            else if (!IsDefaultPin && (string.IsNullOrWhiteSpace(InstallerCode) || InstallerCode.Length < 4))
            {
                var toastcfg = new ToastConfig(AppResources.VerificaValoriText);
                toastcfg.SetDuration(4000);
                UserDialogs.Instance.Toast(toastcfg);
                IsBusy = false;
                return;
            }
            try
            {
                IsBusy = true;

                ReqGenerico req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "BindInstallerComplete",
                    Params = new Params()
                    {
                        DeviceId = IdCentrale,
                        Code = InstallerCode,
                        ControlledBy = PropInstallatore ? 2 : 1
                    }
                };

                var respBindInstaller = await App.talmenexManager.SendRequestBindInstallerComplete(req);

                if (respBindInstaller.Status == 0)
                {
                    if (respBindInstaller.Data != null)
                    {
                        // A device with HasUsers equal to 0 leads to the confirmation. A nonzero
                        // HasUsers, null Data or a nonzero status each show ErrMsg and leave the
                        // step unchanged.
                        if (respBindInstaller.Data.HasUsers == 0)
                        {
                            // IsBusy is cleared before the confirmation dialog, so the view leaves
                            // its busy state while the user answers; finally clears it again.
                            IsBusy = false;
                            var answer = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                            {
                                Title = AppResources.OperazioneCompletataText,
                                CancelText = AppResources.NoText,
                                OkText = AppResources.SiText,
                                Message = AppResources.Bind_AskBind1 + System.Environment.NewLine + AppResources.Bind_AskBind2
                            });

                            // Yes moves to step 2 and CondividiUtente for inviting a user. No
                            // shows the resume notice, pops to the root page and sets
                            // App.isErrorAssociated.
                            if (answer)
                            {
                                StepAssociazione = 2;
                                StepBind = BindStepEnum.CondividiUtente;
                                MsgUno = AppResources.Bind_InviteMaster;
                                MsgDue = AppResources.Bind_ScreenOn;
                                App.isErrorAssociated = false;
                            }
                            else
                            {
                                await UserDialogs.Instance.AlertAsync(AppResources.Bind_Riprendi, AppResources.AttenzioneText, AppResources.ContinuaText);
                                await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PopToRootAsync(true);
                                App.isErrorAssociated = true;
                            }
                        }
                        else
                            await UserDialogs.Instance.AlertAsync(respBindInstaller.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText);
                    }
                    else
                        await UserDialogs.Instance.AlertAsync(respBindInstaller.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText);
                }
                else
                    await UserDialogs.Instance.AlertAsync(respBindInstaller.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await UserDialogs.Instance.AlertAsync(ex.Message, AppResources.AttenzioneText, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sends BindInstallerComplete with a fixed code and ControlledBy 2 and reacts only to
        /// status 76, which advances to code entry. Every other status is ignored.
        /// </summary>
        public async Task ExecuteCheckStepBindCommand()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                ReqGenerico req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "BindInstallerComplete",
                    Params = new Params()
                    {
                        DeviceId = IdCentrale,
                        Code = "9999",
                        ControlledBy = 2
                    }
                };

                var respBindInstaller = await App.talmenexManager.SendRequestBindInstallerComplete(req);

                if (respBindInstaller.Status == 76)
                {
                    // IsBusy must be false first, or ExecuteChangeStepBindCommand would return at
                    // its own busy check and the step would not change.
                    IsBusy = false;
                    await ExecuteChangeStepBindCommand();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only recorded, with no dialog to the user.
                Crashes.TrackError(ex);
            }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Invites AccountUtente to IdCentrale through BindUserBegin. Status 0 returns to the root
        /// page and other statuses show ErrMsg.
        /// </summary>
        public async Task ExecuteSendBindUserBeginCommand()
        {
            if (IsBusy)
                return;

            try
            {
                // An empty or whitespace account shows the toast before IsBusy is set, so no
                // request is sent.
                if (string.IsNullOrWhiteSpace(AccountUtente))
                {
                    var toastcfg = new ToastConfig(AppResources.VerificaValoriText);
                    toastcfg.SetDuration(4000);
                    UserDialogs.Instance.Toast(toastcfg);
                    IsBusy = false;
                    return;
                }

                IsBusy = true;

                ReqGenerico req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "BindUserBegin",
                    Params = new Params() { DeviceId = IdCentrale, Username = AccountUtente }
                };

                var respBind = await App.talmenexManager.SendRequestBindUserBegin(req);

                if (respBind.Status == 0)
                {
                    await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PopToRootAsync(true);
                }
                else
                {
                    await UserDialogs.Instance.AlertAsync(respBind.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText, null);
                }

            }
            catch (Exception ex)
            {
                // Instead of a dialog, the exception text is shown through MsgUno.
                Crashes.TrackError(ex);
                MsgUno = "Eccezione: " + ex.Message;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sends the same BindUserBegin request as ExecuteSendBindUserBeginCommand and handles the
        /// response the same way, but without the empty-account check.
        /// </summary>
        public async Task ExecuteComandoManualeCommand()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                ReqGenerico req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "BindUserBegin",
                    Params = new Params() { DeviceId = IdCentrale, Username = AccountUtente }
                };

                var respBind = await App.talmenexManager.SendRequestBindUserBegin(req);

                if (respBind.Status == 0)
                {
                    await ((Views.RootPage)Application.Current.MainPage).Detail.Navigation.PopToRootAsync(true);
                }
                else
                {
                    await UserDialogs.Instance.AlertAsync(respBind.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText, null);
                }

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                MsgUno = "Eccezione: " + ex.Message;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Moves from step 0 to step 1 (InvioCodice) and reloads the countdown with
        /// SecondiAttesaStep2. At any other StepAssociazione it changes nothing except clearing
        /// ShowWarning.
        /// </summary>
        public async Task ExecuteChangeStepBindCommand()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                if (StepAssociazione == 0)
                {
                    StepAssociazione = 1;
                    _countdown.SecondsToWait = SecondiAttesaStep2;
                    StepBind = BindStepEnum.InvioCodice;
                    // MsgUno is assigned twice, so it ends as Bind_InsertCode, while MsgDue keeps
                    // the screen-on hint.
                    MsgUno = AppResources.Bind_CreaCode;
                    MsgUno = AppResources.Bind_InsertCode;
                    MsgDue = AppResources.Bind_ScreenOn;
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await UserDialogs.Instance.AlertAsync(ex.Message, AppResources.AttenzioneText, AppResources.ContinuaText, null);
                ShowWarning = false;
            }
            finally
            {
                IsBusy = false;
                // ShowWarning is cleared on every exit, including when the step was not 0.
                ShowWarning = false;
            }
        }

        /// <summary>
        /// Numeric step of the flow; ExecuteChangeStepBindCommand reads it and only acts on 0.
        /// </summary>
        public int StepAssociazione
        {
            get => stepAssociazione;
            set => SetProperty(ref stepAssociazione, value);
        }

        /// <summary>
        /// Remaining seconds shown to the user. It is copied from the countdown on each tick and
        /// set to 0 on completion.
        /// </summary>
        public int TotSeconds
        {
            get => _totSeconds;
            set => SetProperty(ref _totSeconds, value);
        }

        public string Titolo
        {
            get => titolo;
            set => SetProperty(ref titolo, value);
        }

        public string MsgUno
        {
            get => msgUno;
            set => SetProperty(ref msgUno, value);
        }

        public string MsgDue
        {
            get => msgDue;
            set => SetProperty(ref msgDue, value);
        }

        /// <summary>
        /// Remaining fraction of the wait. LoadAsync sets it to 1 and OnCountdownCompleted sets it
        /// to 0.
        /// </summary>
        public double Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        /// <summary>
        /// Resets the flow to step 0 and AttesaCentrale, loads SecondiAttesa into the countdown and
        /// starts it. Each call adds one more Ticked and Completed subscription, and UnloadAsync
        /// removes one of each.
        /// </summary>
        public override Task LoadAsync()
        {
            LoadTrip();
            StepAssociazione = 0;
            StepBind = BindStepEnum.AttesaCentrale;
            _countdown.SecondsToWait = SecondiAttesa;
            // Progress begins full and the ticks lower it.
            Progress = 1;
            _countdown.Start(1);
            _countdown.Ticked += OnCountdownTicked;
            _countdown.Completed += OnCountdownCompleted;
            Titolo = AppResources.Bind_Title;
            MsgDue = AppResources.Bind_ScreenOn;
            return base.LoadAsync();
        }

        /// <summary>
        /// Unsubscribes the countdown handlers when the view unloads; the countdown itself is not
        /// stopped here.
        /// </summary>
        public override async Task UnloadAsync()
        {
            _countdown.Ticked -= OnCountdownTicked;
            _countdown.Completed -= OnCountdownCompleted;
            await base.UnloadAsync();
        }

        /// <summary>
        /// Copies the countdown's remaining seconds into TotSeconds and computes Progress as
        /// remaining over SecondiAttesa: with a TTL of 50 and 20 seconds left, Progress is 0.4.
        /// </summary>
        private void OnCountdownTicked()
        {
            double totseconds = SecondiAttesa;
            double secondsToWait = _countdown.SecondsToWait;

            TotSeconds = _countdown.SecondsToWait;
            Progress = secondsToWait / totseconds;

            // The warning is shown only during AttesaCentrale. When App.webSocket exists it is
            // shown only while the socket is disconnected; with no socket it is shown for the
            // whole AttesaCentrale step.
            bool notifyWarning = App.webSocket != null
                ? !App.webSocket.IsConnected && StepBind == BindStepEnum.AttesaCentrale
                : StepBind == BindStepEnum.AttesaCentrale;

            ShowWarning = notifyWarning;
        }

        /// <summary>
        /// Sets the displayed wait to zero and hides the warning when the countdown ends.
        /// </summary>
        private void OnCountdownCompleted()
        {
            TotSeconds = 0;
            Progress = 0;
            ShowWarning = false;
        }

        /// <summary>
        /// Builds a new Trip holding the current wait time and creation time, and sets TotSeconds
        /// to the full wait before the first tick.
        /// </summary>
        void LoadTrip()
        {
            TotSeconds = SecondiAttesa;
            var trip = new Trip();
            trip.SecondiAttesa = SecondiAttesa;
            trip.Creation = System.DateTime.Now;
            MyTrip = trip;
        }

        /// <summary>
        /// Subscribes the countdown handlers and reruns the begin request. A successful run calls
        /// LoadAsync, which subscribes them once more.
        /// </summary>
        private async Task Restart()
        {
            _countdown.Ticked += OnCountdownTicked;
            _countdown.Completed += OnCountdownCompleted;
            await ExecuteSendBindInstallerBeginCommand();
        }

        /// <summary>
        /// This property and the two that follow set their fields directly, without SetProperty, so
        /// no change notification is raised for them.
        /// </summary>
        public string EsitoCSS
        {
            get => esitoCSS;
            set => esitoCSS = value;
        }

        public ModelloCentraleType ModelloCentrale
        {
            get => modelloCentrale;
            set => modelloCentrale = value;
        }

        /// <summary>
        /// Cloud id of the device whose serial matched in GetDevices; otherwise it keeps its
        /// previous value.
        /// </summary>
        public int IdCentraleCloud
        {
            get => idCentraleCloud;
            set => idCentraleCloud = value;
        }

        /// <summary>
        /// The ??= creates the command on first access and then returns the same instance.
        /// </summary>
        public Command SendSerialCommand => sendSerialCommand ??= new Command(async () => await ExecuteSendSerialCommand());

        /// <summary>
        /// Checks the serial, finds the matching device in GetDevices to record its cloud id and
        /// model, then fetches its SEC result. GetDevices and GetDeviceSEC are each retried once on
        /// status 999.
        /// </summary>
        async Task ExecuteSendSerialCommand()
        {
            // Connectivity comes from Xamarin.Essentials. These three checks run before the IsBusy
            // guard, so their messages appear even during another request.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // The serial must be exactly 16 characters and parse as a long. "0123456789012345"
            // passes, while a 16-character value containing a letter fails the parse and shows the
            // same SEC 1 message.
            if (SerialNumber.Length != 16)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText, null);
                return;
            }

            long check = 0;
            if (!long.TryParse(SerialNumber, out check))
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText, null);
                return;
            }

            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                ReqGenerico reqGetDevices = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "GetDevices",
                    Params = new Params()
                };

                var respListaDevices = await App.talmenexManager.SendRequestGetDevices(reqGetDevices);

                // A status of 999 triggers one more identical request. The second response is used
                // whatever its status.
                if (respListaDevices.Status == 999)
                {
                    respListaDevices = await App.talmenexManager.SendRequestGetDevices(reqGetDevices);
                }

                if (respListaDevices.Status == 0)
                {
                    CentraleItem item = null;
                    // The loop stops at the first device whose SerialNumber equals the input. With
                    // no match, idCentraleCloud and modelloCentrale keep their old values and the
                    // SEC request still runs.
                    foreach (var elem in respListaDevices.Data)
                    {
                        if (elem.SerialNumber == SerialNumber)
                        {
                            item = new CentraleItem();
                            idCentraleCloud = elem.Id;
                            // Blank Name, SerialNumber or ModelNumber values are replaced by a
                            // single space.
                            if (!string.IsNullOrWhiteSpace(elem.Name))
                            {
                                item.Name = elem.Name;
                            }
                            else
                            {
                                item.Name = " ";
                            }

                            if (!string.IsNullOrWhiteSpace(elem.SerialNumber))
                            {
                                item.SerialeCentrale = elem.SerialNumber;
                            }
                            else
                            {
                                item.SerialeCentrale = " ";
                            }

                            if (!string.IsNullOrWhiteSpace(elem.ModelNumber))
                            {
                                item.ModelNumber = elem.ModelNumber;
                            }
                            else
                            {
                                item.ModelNumber = " ";
                            }

                            item.ModelFamily = elem.ModelFamily;

                            // Maps the family codes SL, PR and SO to model types; any other code,
                            // or null, becomes Sconosciuta.
                            switch (item.ModelFamily)
                            {
                                case "SL":
                                    modelloCentrale = ModelloCentraleType.SmartLiving;
                                    break;
                                case "PR":
                                    modelloCentrale = ModelloCentraleType.Prime;
                                    break;
                                case "SO":
                                    modelloCentrale = ModelloCentraleType.Sol;
                                    break;
                                default:
                                    modelloCentrale = ModelloCentraleType.Sconosciuta;
                                    break;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // Status 19 sends the token-reset message through MessagingCenter instead of
                    // showing a dialog. Every GetDevices failure returns before the SEC request.
                    if (respListaDevices.Status == 19)
                    {
                        Xamarin.Forms.MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    }
                    else
                    {
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDevices: " + respListaDevices.ErrMsg, AppResources.ContinuaText, null);
                    }
                    return;
                }

                ReqGenerico reqCSS = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "GetDeviceSEC",
                    Params = new Params() { Serial = SerialNumber }
                };

                // Sent through the generic method call, so the result is a RespBase whose Data is
                // read as a string.
                RespBase respCSS = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqCSS);

                if (respCSS.Status == 999)
                {
                    respCSS = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqCSS);
                }

                if (respCSS.Status == 0)
                {
                    // An empty SEC result clears EsitoCSS and shows the server's message. A
                    // non-empty one is stored and published on "MessageEsitoCSS" with the result
                    // as the sender.
                    if (string.IsNullOrEmpty(respCSS.Data))
                    {
                        EsitoCSS = string.Empty;
                        await App.dialog.ShowMessage(AppResources.AttenzioneText, respCSS.ErrMsg, AppResources.ContinuaText, null);
                    }
                    else
                    {
                        EsitoCSS = respCSS.Data;
                        MessagingCenter.Send<string>(respCSS.Data, "MessageEsitoCSS");
                    }
                }
                else
                {
                    // Status 19 sends the token-reset message, and 4 and 112 both show
                    // ErroreCSS1Text, with only 112 labelled SEC 1. Statuses 113 to 117 map in
                    // order to SEC 2 to SEC 6 with their matching texts, and anything else shows
                    // ErrMsg.
                    if (respCSS.Status == 19)
                    {
                        MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    }
                    else if (respCSS.Status == 4)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText, null);
                    }
                    else if (respCSS.Status == 112)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText, null);
                    }
                    else if (respCSS.Status == 113)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 2)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS2Text, AppResources.ContinuaText, null);
                    }
                    else if (respCSS.Status == 114)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 3)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS3Text, AppResources.ContinuaText, null);
                    }
                    else if (respCSS.Status == 115)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 4)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS4Text, AppResources.ContinuaText, null);
                    }
                    else if (respCSS.Status == 116)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 5)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS5Text, AppResources.ContinuaText, null);
                    }
                    else if (respCSS.Status == 117)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 6)", AppResources.Error_SEC_Text + System.Environment.NewLine + AppResources.ErroreCSS6Text, AppResources.ContinuaText, null);
                    }
                    else
                    {
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, respCSS.ErrMsg, AppResources.ContinuaText, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported to App Center Crashes and shown through UserDialogs; the
                // error paths above use App.dialog.
                Crashes.TrackError(ex);
                await UserDialogs.Instance.AlertAsync(ex.Message, AppResources.AttenzioneText, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }



}
