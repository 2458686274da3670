/*
 * Looks up a scanned panel in the cloud device list and exposes its model, terminal count, cloud
 * id, firmware and name as bindable properties, but only when it is found, is supported, and
 * either passes VerificaBloccoCentrale or is unlocked. SerialeScansionato must be set before
 * LoadItemsCommand runs, because ExecuteLoadItemsCommand matches it against each device's serial.
 * ExecuteGetDeviceCSS and ExecuteSendCSSCommand are called only on the unlock path the user
 * confirms. GetDevices, GetDeviceSEC and the CSS command are each retried once on status 999, and
 * any rejection clears the result and sends WizardMoveToPrevCommand through MessagingCenter.
 */
using BarcodeScanner.Mobile;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardScansioneRisultatoViewModel : ViewModelBaseWizard
    {
        #region Costruttore

        /// <summary>
        /// The supported-model list is kept for the whole life of the instance; InitVar resets the
        /// other values set here but never this list.
        /// </summary>
        public WizardScansioneRisultatoViewModel(List<ModelloCentraleType> lstCentraliSupportate)
        {
            _modelloCentrale = ModelloCentraleType.Sconosciuta;
            _idTerminaleCloud = null;
            _lstCentraliSupportate = lstCentraliSupportate;
            _numeroTerminaliCentrale = NumeroTerminaliCentraleType.Sconosciuto;

            IsBusy = false;
        }

        #endregion Costruttore

        #region Metodi

        /// <summary>
        /// Puts the scan result back to its unknown state before a new lookup. It does not clear
        /// CentraleItems, SerialeScansionato, the firmware fields or DescrizioneCentrale, and it
        /// writes the three backing fields directly, so bound views get no change notification for
        /// them.
        /// </summary>
        public void InitVar()
        {
            _modelloCentrale = ModelloCentraleType.Sconosciuta;
            _idTerminaleCloud = null;
            _numeroTerminaliCentrale = NumeroTerminaliCentraleType.Sconosciuto;

            IsBusy = false;
        }

        #endregion Metodi


        #region VAR

        /// <summary>
        /// Models the caller allows; a found panel whose TipoCentrale is not in this list is
        /// rejected.
        /// </summary>
        private List<ModelloCentraleType> _lstCentraliSupportate;
        private string _serialeScansionato;
        private string _firmwareVersionMajor;
        private string _firmwareVersionMinor;
        /// <summary>
        /// Null until a matching device is accepted; then set from that device's cloud Id.
        /// </summary>
        private int? _idTerminaleCloud;
        private ModelloCentraleType _modelloCentrale;
        private NumeroTerminaliCentraleType _numeroTerminaliCentrale;
        /// <summary>
        /// Holds at most one item after a lookup, because the search stops at the first serial
        /// match.
        /// </summary>
        private ObservableCollection<ProgrammazioneCellaItem> _centraleItems = new ObservableCollection<ProgrammazioneCellaItem>();
        private HomeItem selectedCentrale;
        private string _descrizioneCentrale;
        private Command loadItemsCommand;
        #endregion VAR


        #region Property


        /// <summary>
        /// Setting it raises no change notification; ExecuteLoadItemsCommand compares it with each
        /// device's SerialNumber using case-sensitive string equality.
        /// </summary>
        public string SerialeScansionato
        {
            get { return _serialeScansionato; }
            set
            { _serialeScansionato = value; }
        }

        public string FirmwareVersionMajor
        {
            get { return _firmwareVersionMajor; }
            set
            {
                _firmwareVersionMajor = value;
                RaisePropertyChanged(() => FirmwareVersionMajor);
            }
        }

        public string FirmwareVersionMinor
        {
            get { return _firmwareVersionMinor; }
            set
            {
                _firmwareVersionMinor = value;
                RaisePropertyChanged(() => FirmwareVersionMinor);
            }
        }

        public int? IdTerminaleCloud
        {
            get { return _idTerminaleCloud; }
            set
            {
                _idTerminaleCloud = value;
                RaisePropertyChanged(() => IdTerminaleCloud);
            }
        }

        public ModelloCentraleType ModelloCentrale
        {
            get { return _modelloCentrale; }
            set
            {
                _modelloCentrale = value;
                RaisePropertyChanged(() => ModelloCentrale);
            }
        }

        public NumeroTerminaliCentraleType NumeroTerminaliCentrale
        {
            get { return _numeroTerminaliCentrale; }
            set
            {
                _numeroTerminaliCentrale = value;
                RaisePropertyChanged(() => NumeroTerminaliCentrale);
            }
        }

        public ObservableCollection<ProgrammazioneCellaItem> CentraleItems
        {
            get { return _centraleItems; }
            set { _centraleItems = value; OnPropertyChanged("CentraleItems"); }
        }
        public HomeItem SelectedCentrale
        {
            get { return selectedCentrale; }
            set { selectedCentrale = value; OnPropertyChanged("SelectedCentrale"); }
        }

        public string DescrizioneCentrale
        {
            get { return _descrizioneCentrale; }
            set
            {
                _descrizioneCentrale = value;
                RaisePropertyChanged(() => DescrizioneCentrale);
            }
        }

        public Command LoadItemsCommand
        {
            // Created once on first read; the async lambda lets Execute return before the lookup
            // ends, so the IsBusy check in ExecuteLoadItemsCommand is what stops a second
            // invocation from starting an overlapping lookup.
            get { return loadItemsCommand ?? (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand())); }
        }
        /// <summary>
        /// Fetches the device list with GetDevices, picks the device whose serial equals
        /// SerialeScansionato, builds a ProgrammazioneCellaItem from it, checks model support and
        /// the block state, and only then copies its values into the bindable properties.
        /// </summary>
        private async Task ExecuteLoadItemsCommand()
        {
            // Checked before the IsBusy guard and outside try, so this early return leaves IsBusy
            // untouched.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // Cleared first so a lookup that finds nothing leaves the list empty rather than
                // showing an earlier result.
                CentraleItems.Clear();

                // Authenticates with the stored ClientId and Token from Settings; Params is sent
                // empty.
                ReqGenerico reqGetDevices = new ReqGenerico();
                reqGetDevices.Node = "";
                reqGetDevices.Name = AppResources.CFBundleDisplayName;
                reqGetDevices.ClientIP = "";
                reqGetDevices.ClientId = Settings.ClientId;
                reqGetDevices.Token = Settings.Token;
                reqGetDevices.Method = "GetDevices";
                reqGetDevices.Params = new Params();
                RespGetDevices respGetDevices = await App.talmenexManager.SendRequestGetDevices(reqGetDevices);

                // Only one retry; if it also returns 999, neither the 0 nor the 19 branch runs and
                // the method ends without any message.
                if (respGetDevices.Status == 999)
                {
                    // Errore Senza Ritorno : fa il retry
                    respGetDevices = await App.talmenexManager.SendRequestGetDevices(reqGetDevices);
                }

                if (respGetDevices.Status == 0)
                {
                    // Created once before the loop and filled only on a match, so after the loop
                    // it holds the matched device's data whenever CentraleItems has one entry.
                    ProgrammazioneCellaItem CentraleItem = new ProgrammazioneCellaItem();

                    foreach (DataGetDevices lstGetDevice in respGetDevices.Data)
                    {
                        // C# == on strings is ordinal and case-sensitive, so a serial differing
                        // only in letter case does not match.
                        if (lstGetDevice.SerialNumber == SerialeScansionato)
                        {

                            CentraleItem.IdTerminaleCloud = lstGetDevice.Id;
                            CentraleItem.SerialNumber = lstGetDevice.SerialNumber;
                            CentraleItem.PathImage = "ic_centrale_dk.png";
                            CentraleItem.NomeCentrale = lstGetDevice.Name;

                            string tipoCentrale = string.Empty;

                            CentraleItem.ModelFamily = lstGetDevice.ModelFamily; // SL oppure PR oppure SOL
                            // Unknown families fall to Sconosciuta, which is rejected below unless
                            // the supported list contains Sconosciuta.
                            switch (CentraleItem.ModelFamily)
                            {
                                case "SL":
                                    CentraleItem.TipoCentrale = ModelloCentraleType.SmartLiving;
                                    tipoCentrale = AppResources.SmartLivingText;
                                    break;
                                case "PR":
                                    CentraleItem.TipoCentrale = ModelloCentraleType.Prime;
                                    tipoCentrale = AppResources.PrimeText;
                                    break;
                                case "SOL":
                                    CentraleItem.TipoCentrale = ModelloCentraleType.Sol;
                                    tipoCentrale = AppResources.SolText;
                                    break;
                                default:
                                    CentraleItem.TipoCentrale = ModelloCentraleType.Sconosciuta;
                                    tipoCentrale = AppResources.SconosciutaText;
                                    break;
                            }

                            CentraleItem.ModelNumber = lstGetDevice.ModelNumber;
                            // Each ModelNumber string maps to one terminal-count member, e.g.
                            // "1050" gives Cinquanta and "10100" gives Cento; any other string
                            // gives Sconosciuto.
                            switch (CentraleItem.ModelNumber)
                            {
                                case "30":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Trenta;
                                    break;
                                case "60":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Sessanta;
                                    break;
                                case "1050":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Cinquanta;
                                    break;
                                case "10100":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Cento;
                                    break;
                                case "505":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Cinque;
                                    break;
                                case "515":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Quindici;
                                    break;
                                case "240":
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.DuecentoQuaranta;
                                    break;
                                default:
                                    CentraleItem.NumeroTerminali = NumeroTerminaliCentraleType.Sconosciuto;
                                    break;
                            }

                            // Uses the enum's integer value, not its name: for ModelFamily "SL"
                            // and ModelNumber "30" the text is SmartLivingText, " - ", the integer
                            // of Trenta, then TerminaliText.
                            CentraleItem.SottoDescrizione = $"{tipoCentrale} - {(int)CentraleItem.NumeroTerminali} {AppResources.TerminaliText}";

                            CentraleItem.FirmwareVersionMajor = lstGetDevice.FirmwareVersionMajor;
                            CentraleItem.FirmwareVersionMinor = lstGetDevice.FirmwareVersionMinor;
                            // Cast straight from the service's integer, so a value with no named
                            // member still becomes a TerminaleNetworkStatus and simply differs
                            // from OK.
                            CentraleItem.NetworkStatus = (TerminaleNetworkStatus)lstGetDevice.NetworkStatus;

                            CentraleItems.Add(CentraleItem);
                            // Stops at the first match, so any later device with the same serial
                            // in the response is ignored.
                            break; //trovato
                        }
                    }

                    // With the break above, Count is only 0 or 1 here.
                    if (CentraleItems.Count == 1)
                    {
                        if (!_lstCentraliSupportate.Contains(CentraleItem.TipoCentrale))
                        {
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ProgrammazioneNotSupportedText, AppResources.ContinuaText, null);
                            CentraleItems.Clear();
                            // Sends the wizard back a step; the finally block still resets IsBusy
                            // after this return.
                            MessagingCenter.Send("Ok", "WizardMoveToPrevCommand");
                            return;
                        }

                        // Verifico la connettività della Centrale
                        if (CentraleItem.NetworkStatus != TerminaleNetworkStatus.OK)
                        {
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ProgrammazioneNotInCloudText, AppResources.ContinuaText, null);
                            // 06/10/20 : Lo permetto lo stesso
                        }

                        // Citofonia HW5
                        ProgrammazionePanel ProgPanel = new ProgrammazionePanel(App.talmenexManager.GetService());
                        // Any Data other than the exact string "OK" leads into the unlock path;
                        // IsValid starts false so every branch that does not reach a successful
                        // send rejects the panel.
                        RespBase respVerificaBloccoCentrale = await ProgPanel.VerificaBloccoCentrale(CentraleItem.IdTerminaleCloud);
                        if (respVerificaBloccoCentrale.Data != "OK")
                        {
                            bool IsValid = false;
                            // Status 0 with a non-OK answer offers the user an unlock; any other
                            // status only shows the service's ErrMsg and rejects.
                            if (respVerificaBloccoCentrale.Status == 0)
                            {
                                // Declining leaves IsValid false, so the panel is rejected just as
                                // on an error.
                                if (await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(
                                new Acr.UserDialogs.ConfirmConfig
                                {
                                    Message = AppResources.ProgErrHW5_Text + Environment.NewLine + AppResources.WishUnlockText,
                                    OkText = AppResources.SiText,
                                    CancelText = AppResources.NoText,
                                    Title = AppResources.Warning_SEC
                                }))
                                {
                                    // Vuole sbloccare
                                    RespBase respGetDeviceCSS = await ExecuteGetDeviceCSS(SerialeScansionato);
                                    if (respGetDeviceCSS.Status == 0 && string.IsNullOrEmpty(respGetDeviceCSS.Data))
                                        await App.dialog.ShowMessage(AppResources.AttenzioneText, respGetDeviceCSS.ErrMsg, AppResources.ContinuaText, null);

                                    // The CSS value obtained above is sent to the panel by its
                                    // cloud id; only a Status of 0 from this call marks the panel
                                    // as valid.
                                    RespBase respSendCSSCommand = await ExecuteSendCSSCommand(CentraleItem.IdTerminaleCloud, respGetDeviceCSS.Data);
                                    if (respSendCSSCommand.Status != 0)
                                        await App.dialog.ShowMessage(AppResources.AttenzioneText, respSendCSSCommand.ErrMsg, AppResources.ContinuaText, null);
                                    else
                                        IsValid = true;
                                }
                            }
                            else
                                await App.dialog.ShowMessage(AppResources.AttenzioneText, respVerificaBloccoCentrale.ErrMsg, AppResources.ContinuaText, null);

                            // Same rejection as for an unsupported model: clear the list and move
                            // the wizard back.
                            if (!IsValid)
                            {
                                CentraleItems.Clear();
                                MessagingCenter.Send("Ok", "WizardMoveToPrevCommand");
                                return;
                            }
                        }

                        // Reached only when the panel is supported and either returned "OK" or was
                        // unlocked; these setters raise notifications, unlike the field writes in
                        // InitVar.
                        ModelloCentrale = CentraleItem.TipoCentrale;
                        NumeroTerminaliCentrale = CentraleItem.NumeroTerminali;
                        IdTerminaleCloud = CentraleItem.IdTerminaleCloud;
                        FirmwareVersionMajor = CentraleItem.FirmwareVersionMajor;
                        FirmwareVersionMinor = CentraleItem.FirmwareVersionMinor;
                        DescrizioneCentrale = CentraleItem.NomeCentrale;

                        CentraleItem.IsSelected = true;
                        CentraleItem.Opacita = "1";
                    }
                    else if (CentraleItems.Count == 0)
                        await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ProgrammazioneUnknownText, AppResources.ContinuaText, null);

                }
                else if (respGetDevices.Status == 19)
                {
                    // 29/06/20 token Scaduto:: reinitTutto
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    // Broadcasts MessageWShRefreshSetPrefsToResetToken and stops; any status other
                    // than 0 and 19 after the retry ends the method with no message.
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the helper calls, is reported to App Center
                // Crashes and shown with its message; finally then clears IsBusy.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);

                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText, null);
            }
            finally
            {
                // Also runs after every return inside try, so a rejected panel does not leave the
                // command blocked.
                IsBusy = false;
            }
        }
        /// <summary>
        /// Requests the panel's CSS value by serial through the generic GetDeviceSEC method,
        /// retrying once on status 999. It has no try block, so any exception reaches the caller's
        /// catch.
        /// </summary>
        private async Task<RespBase> ExecuteGetDeviceCSS(string Seriale)
        {
            ReqGenerico reqGetDevice = new ReqGenerico();
            reqGetDevice.Node = "";
            reqGetDevice.Name = AppResources.CFBundleDisplayName;
            reqGetDevice.ClientIP = "";
            reqGetDevice.ClientId = Settings.ClientId;
            reqGetDevice.Token = Settings.Token;
            reqGetDevice.Method = "GetDeviceSEC";
            reqGetDevice.Params = new Params();
            // Unlike GetDevices, this request carries the serial in Params.
            reqGetDevice.Params.Serial = Seriale;

            RespBase respGetDeviceCSS = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqGetDevice);

            if (respGetDeviceCSS.Status == 999)
            {
                // Errore Senza Ritorno : fa il retry
                respGetDeviceCSS = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqGetDevice);
            }

            return respGetDeviceCSS;
        }

        /// <summary>
        /// Sends the CSS value to the panel identified by IdCentraleCloud and returns a RespBase
        /// instead of throwing. Status starts at -1, so missing connectivity or an exception yields
        /// a non-zero status with ErrMsg set, which the caller treats as failure.
        /// </summary>
        private async Task<RespBase> ExecuteSendCSSCommand(int IdCentraleCloud, string CSS)
        {
            RespBase respBase = new RespBase();
            respBase.Status = -1;

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                respBase.ErrMsg = AppResources.NoConnessioneText;
                return respBase;
            }

            try
            {
                respBase = await App.talmenexManager.ExecuteSendCSSCommand(IdCentraleCloud, CSS);

                // One retry only; if the retry throws, respBase still holds the first response
                // with Status 999, which is non-zero too.
                if (respBase.Status == 999)
                {
                    // Errore Senza Ritorno : fa il retry
                    respBase = await App.talmenexManager.ExecuteSendCSSCommand(IdCentraleCloud, CSS);
                }

                return respBase;
            }
            catch (Exception ex)
            {
                // The error is recorded, then its message is returned in ErrMsg for the caller to
                // show.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);

                respBase.ErrMsg = ex.Message;
                return respBase;
            }
        }
        #endregion Property
    }
}
