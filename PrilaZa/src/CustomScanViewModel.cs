/*
 * Handles the result of a barcode scan. The first detected code is classified by its length,
 * looked up through App.talmenexManager and App.db, and the outcome is reported only through the
 * three Action callbacks, which default to empty delegates. A 14-character code is treated as a
 * wireless product and ends in a sensor dialog showing its label or description. A 16-character
 * code goes through device-info and region-unlock calls and ends in a SEC dialog or an error
 * dialog. ExecuteGetSECCentraleCommand fetches a device's SEC code with a generic GetDeviceSEC
 * request; it is reached through GetSECCentraleCommand and from the 16-character path. The scan
 * handler clears ScanEnabled on entry, and IsBusy keeps SEC requests from overlapping.
 */
using System;
using System.Threading.Tasks;
using BarcodeScanner.Mobile.Core;
using Xamarin.Forms;
using Xamarin.Essentials;
using Microsoft.AppCenter.Crashes;
using PrilaZa.ViewModel;
using PrilaZa.Resx;
using PrilaZa.Data.RemoteType.Response;
using System.Linq;

namespace PrilaZa
{
    /// <summary>
    /// View model for the custom scan page; it holds no scan data between calls, only the two flags
    /// and the lazily built commands.
    /// </summary>
    public class CustomScanViewModel : ViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Comando di richiesta del codice SEC della centrale
        /// </summary>
        private Command getSECCentraleCommand;

        /// <summary>
        /// Comando di scansione codice quando viene inquadrato
        /// </summary>
        private Command onDetectedCommand;

        /// <summary>
        /// Comando per accendere flash del terminale
        /// </summary>
        private Command toggleFlashCommand;

        /// <summary>
        /// Attributo di Scansione abilitata
        /// </summary>
        private bool scanEnabled = true;

        /// <summary>
        /// Attributo di scansione flash
        /// </summary>
        private bool flashEnabled;

        /// <summary>
        /// idBad centrali per evitare la visualizzazione del popup che dice che la scansione della centrale non è cibnfermata
        /// </summary>
        private int SECBADCOUNTRY = 119;
        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Costruttore CustomScanViewModel
        /// </summary>
        public CustomScanViewModel() : base(null)
        {

        }

        /// <summary>
        /// Mostro i dialog di aggiuntaSensore
        /// </summary>
        public Action<string> OnShowSensorDialog = delegate (string dialogMessage)
        {
        };

        /// <summary>
        /// mostro i dialog dei codici SEC
        /// </summary>
        public Action<string, string,int> OnShowSecDetectedDialog = delegate (string serialNumber,string dialogMessage, int bind)
        {
        };

        /// <summary>
        /// Azione di mostra dialog di errore
        /// </summary>
        public Action<string, string> OnShowErrorDialog = delegate (string title, string errorMessage)
        {
        };

        #endregion

        #region Properties


        /// <summary>
        /// Comando di richiesta del codice SEC della centrale
        /// </summary>
        public Command GetSECCentraleCommand => getSECCentraleCommand ?? (getSECCentraleCommand = new Command<string>(async (sn) => await ExecuteGetSECCentraleCommand(sn)));

        /// <summary>
        /// Comando che viene eseguito quando vengono rilevati codici a barre
        /// </summary>
        public Command OnDetectedCommand => onDetectedCommand ??
                   (onDetectedCommand = new Command<OnDetectedEventArg>(async result => await ExecuteOnDetectedCommand(result)));

        /// <summary>
        /// Comando da eseguire quando viene acceso il flash
        /// </summary>
        public Command ToggleFlashCommand => toggleFlashCommand ??
                   (toggleFlashCommand = new Command(() => ToggleFlash()));

        /// <summary>
        /// Attributo di abilitazione della scansione
        /// </summary>
        public bool ScanEnabled
        {
            // The setter raises PropertyChanged only when the value really changes, so assigning
            // the same value twice notifies once.
            get => scanEnabled;
            set
            {
                if (scanEnabled == value) return;
                scanEnabled = value;
                OnPropertyChanged(nameof(ScanEnabled));
            }
        }

        /// <summary>
        /// Attributo di abilitazione flash
        /// </summary>
        public bool FlashEnabled
        {
            // Same equality guard as ScanEnabled: repeated assignments of an unchanged value raise
            // no notification.
            get => flashEnabled;
            set
            {
                if (flashEnabled == value) return;
                flashEnabled = value;
                OnPropertyChanged(nameof(FlashEnabled));
            }
        }
        #endregion

        #region Methods

        private void ToggleFlash()
        {
            // Goes through the property rather than the field, so each toggle raises
            // PropertyChanged; false becomes true and true becomes false.
            FlashEnabled = !FlashEnabled;
        }

        /// <summary>
        /// Gestico l'evento che codice a barre è stato rilevato
        /// </summary>
        /// <param name="arg">Evento.</param>
        public async Task ExecuteOnDetectedCommand(OnDetectedEventArg arg)
        {
            // FirstOrDefault returns null when the result list is empty; the code then stays
            // empty and is rejected by the length check below with an error dialog.
            var first = arg.BarcodeResults.FirstOrDefault();
            // Starts from the empty string so the length checks below never see null; with no
            // result, or a null DisplayValue, the length is 0 and the code falls to the final
            // error branch.
            string codeResult = string.Empty;
            codeResult = first?.DisplayValue ?? string.Empty;
            // Cleared before the first await, so anything bound to ScanEnabled sees scanning off
            // while this code is processed. Only the two "nothing to show" sensor paths set it
            // back to true; every dialog and exception path leaves it false.
            ScanEnabled = false;
            try
            {
                //Pannello
                if (codeResult.Length == 14)
                {
                    // Called synchronously; a product whose Seriale is null or empty is dropped
                    // without any dialog, and scanning is re-enabled.
                    var sensore = App.talmenexManager.GetProdottoWireless(codeResult, true, true);
                    if (string.IsNullOrEmpty(sensore.Seriale))
                    {
                        ScanEnabled = true;
                        return;
                    }
                    // Each app brand accepts one product brand code: TALMENEX needs "0", DORVEREX
                    // needs "2", BRIROLIX needs "1". For example, a TALMENEX build scanning a
                    // product with Brand "2" gets ErroreCSS1Text and stops here.
                    if (Constants.Brand.Equals(Constants.TALMENEX, StringComparison.CurrentCultureIgnoreCase) && sensore.Brand != "0")
                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.ErroreCSS1Text); return; }
                    if (Constants.Brand.Equals(Constants.DORVEREX, StringComparison.CurrentCultureIgnoreCase) && sensore.Brand != "2")
                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.ErroreCSS1Text); return; }
                    if (Constants.Brand.Equals(Constants.BRIROLIX, StringComparison.CurrentCultureIgnoreCase) && sensore.Brand != "1")
                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.ErroreCSS1Text); return; }

                    // cerco prima nel database etichetta
                    string info = string.Empty;
                    // The label stored in the local database for this serial takes precedence over
                    // the product description.
                    WirelessInfo wirelessInfo = await App.db.GetAsyncSensoreBySeriale(sensore.Seriale);
                    if (wirelessInfo != null)
                    {
                        info = wirelessInfo.Etichetta;
                    }
                    // Falls back to the product's Descrizione when there is no database row or its
                    // Etichetta is null or empty.
                    if (info == String.Empty || info==null)
                    {
                        if (sensore != null)
                        {
                            info =sensore.Descrizione;
                        }
                    }
                    // If both the label and the description are empty, no dialog is shown and
                    // scanning resumes instead.
                    if (!string.IsNullOrEmpty(info))
                    {
                        OnShowSensorDialog(info);
                        return;
                    }
                    else
                    {
                        ScanEnabled = true;
                        return;
                    }
                }
                //CSS
                else if (codeResult.Length == 16)
                {
                    // Any Status other than 0 skips every unlock branch and shows
                    // Alert_PopUp_Scan_Text_14 with the status in brackets, e.g. "...[5]".
                    RespGetDeviceUnlockInfo r = await App.talmenexManager.GetDeviceInfo(codeResult);
                    if (r.Status == 0)
                    {
                        // CanUnlockSEC is checked first; the region unlock at 230 is tried only
                        // when it is false and CanUnlockRegions is 1.
                        if (r.Data.CanUnlockSEC)
                        {
                            RespUnlockRegion result = new RespUnlockRegion();
                            // Here SetUnlockRegion gets only the serial; the region branch below
                            // also passes r.Data.Region.Id.
                            result = await App.talmenexManager.SetUnlockRegion(codeResult);
                            if (result.Status == 0)
                            {
                                // Installed == 0 shows an error titled with the bare serial, whose
                                // message has the SEC from the response appended.
                                if (result.Data.Installed == 0)
                                { OnShowErrorDialog(codeResult, AppResources.Alert_PopUp_Scan_Text_2 + result.Data.SEC); }
                                else if (result.Data.Response != null)
                                {
                                    // Result 1 raises a warning and then still continues to the
                                    // bind check, so two dialogs can be raised one after another.
                                    if (result.Data.Response.Result == 1)
                                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_3); }
                                    if (r.Data.CanDoNewBind == 1)
                                    {
                                        // When a new bind is allowed, Result 3 selects
                                        // Alert_PopUp_Scan_Text_11; any other Result selects
                                        // Alert_PopUp_Scan_Text_4. Both pass bind flag 1.
                                        if (result.Data.Response.Result == 3)
                                        { OnShowSecDetectedDialog(codeResult, AppResources.Alert_PopUp_Scan_Text_11, 1); }
                                        else
                                        { OnShowSecDetectedDialog(codeResult, AppResources.Alert_PopUp_Scan_Text_4, 1); }
                                    }
                                    else
                                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_5); }
                                }
                                else
                                { OnShowSecDetectedDialog(codeResult, AppResources.OkText, 1); }
                            }
                            else
                            { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + result.Status.ToString() + "]"); }
                        }
                        else if (r.Data.CanUnlockRegions == 1)
                        {
                            // Unlocks using the region id from the device info; the error dialogs
                            // in this branch are titled with the serial, prefixed by SNText when
                            // Installed is 0.
                            RespUnlockRegion result = await App.talmenexManager.SetUnlockRegion(codeResult, r.Data.Region.Id);
                            if (result.Status == 0)
                            {
                                if (result.Data.Installed == 0)
                                { OnShowErrorDialog(AppResources.SNText + " " + codeResult, AppResources.Alert_PopUp_Scan_Text_2 + result.Data.SEC); }
                                else
                                {
                                    // Response may be null here; Result is read only when it
                                    // is present.
                                    if (result.Data.Response != null && result.Data.Response.Result == 1)
                                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_3); }
                                    // Unlike the branch above, a Result of 3 is not checked here;
                                    // a permitted bind always uses Alert_PopUp_Scan_Text_4.
                                    if (r.Data.CanDoNewBind == 1)
                                    { OnShowSecDetectedDialog(codeResult, AppResources.Alert_PopUp_Scan_Text_4, 1); }
                                    else
                                    { OnShowErrorDialog(codeResult, AppResources.Alert_PopUp_Scan_Text_5); }
                                }
                            }
                            else
                            { OnShowErrorDialog(codeResult, AppResources.Alert_PopUp_Scan_Text_14 + "[" + result.Status.ToString() + "]"); }
                        }
                        else
                        {
                            // Reached when neither unlock option applies. With a region and
                            // Settings.Language "it", the SEC code is fetched and shown by
                            // ExecuteGetSECCentraleCommand with bind flag 0; otherwise the serial
                            // itself is the dialog message, with bind flag 1.
                            if (r.Data.Region != null)
                            { 
                                if (Settings.Language == "it")
                                    await ExecuteGetSECCentraleCommand(codeResult);
                                else
                                    OnShowSecDetectedDialog(codeResult, codeResult, 1);
                            }
                            else
                            { OnShowSecDetectedDialog(codeResult, codeResult, 1); }
                        }
                    }
                    else
                    { OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Alert_PopUp_Scan_Text_14 + "[" + r.Status.ToString() + "]"); }
                }
                else
                {
                    // Any length other than 14 or 16, including 0 from an empty scan, ends here,
                    // e.g. a 15-character code.
                    OnShowErrorDialog(AppResources.AttenzioneText, AppResources.ErroreCSS1Text);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups or unlock calls is reported to App Center and its
                // message is shown; ScanEnabled stays false.
                Crashes.TrackError(ex);
                OnShowErrorDialog(AppResources.AttenzioneText, ex.Message);
            }
        }

        
        /// <summary>
        /// Called both from GetSECCentraleCommand and from the scan handler; in both cases the
        /// outcome is reported only through the dialog callbacks.
        /// </summary>
        public async Task ExecuteGetSECCentraleCommand(string SerialNumber)
        {
            // Connectivity is checked before the busy guard, so an offline device gets the dialog
            // even while a request is running.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                OnShowErrorDialog(AppResources.AttenzioneText, AppResources.NoConnessioneText);
                return;
            }
            // A second call while one is in flight returns silently; the finally block at 345
            // clears the flag on every path after it is set.
            if (IsBusy)
                return;
            IsBusy = true;

            try
            {
                // The request carries the stored ClientId and Token from Settings, and the serial
                // is its only parameter.
                ReqGenerico req = new ReqGenerico();
                req.Node = "";
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "GetDeviceSEC";
                req.Params = new Params();
                req.Params.Serial = SerialNumber;
                RespBase r = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", req);
                // An expired-token status triggers exactly one resend of the same request object;
                // the second response is then handled by the checks below like any other status.
                if (r.Status == Constants.STATUS_RESPONSE_SEC_EXPIRED_TOKEN)
                {
                    r = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", req);
                }
                // Status SECBADCOUNTRY is accepted like OK, but without the SEC code.
                if (r.Status == Constants.STATUS_RESPONSE_OK || r.Status == SECBADCOUNTRY)
                {
                    // For example, an OK response produces "CodSicurezzaText SECText: <r.Data>"
                    // followed by a new line and Bind_Join; status 119 produces only Bind_Join.
                    string bindText = ((r.Status == SECBADCOUNTRY) ? AppResources.Bind_Join : AppResources.CodSicurezzaText + " " + AppResources.SECText + ": " + r.Data + Environment.NewLine + AppResources.Bind_Join);


                    OnShowSecDetectedDialog(SerialNumber, bindText, 0);

                }
                else if (r.Status == Constants.STATUS_RESPONSE_SEC_BAD_ARGUMENT)
                {
                    // A bad-argument status shows no dialog; it only sends the
                    // "MessageWShRefreshSetPrefsToResetToken" message with sender "AA" to any
                    // subscriber.
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                }
                else
                {
                    // Each known SEC error has its own title suffix, "(SEC 1)" to "(SEC 6)", and
                    // its own ErroreCSS text; any other status shows the server's ErrMsg.
                    if (r.Status == Constants.STATUS_RESPONSE_SEC_UNABLE_TO_GET_PSW)
                        OnShowErrorDialog(AppResources.AttenzioneText, AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text);
                    else if (r.Status == Constants.STATUS_RESPONSE_SEC_TIMETOOFAST)
                        OnShowErrorDialog(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text);
                    else if (r.Status == Constants.STATUS_RESPONSE_SEC_TIMETOOSLOW)
                        OnShowErrorDialog(AppResources.AttenzioneText + " (SEC 2)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS2Text);
                    else if (r.Status == Constants.STATUS_RESPONSE_SEC_UNDEFINED)
                        OnShowErrorDialog(AppResources.AttenzioneText + " (SEC 3)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS3Text);
                    else if (r.Status == Constants.STATUS_RESPONSE_SEC_SYSTEM_LIMIT)
                        OnShowErrorDialog(AppResources.AttenzioneText + " (SEC 4)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS4Text);
                    else if (r.Status == Constants.STATUS_RESPONSE_SEC_GENERAL_ERROR)
                        OnShowErrorDialog(AppResources.AttenzioneText + " (SEC 5)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS5Text);
                    else if (r.Status == Constants.STATUS_RESPONSE_SEC_PARAM_ERROR)
                        OnShowErrorDialog(AppResources.AttenzioneText + " (SEC 6)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS6Text);
                    else
                        OnShowErrorDialog(AppResources.AttenzioneText, r.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported to App Center, and their message is shown in the error
                // dialog.
                Crashes.TrackError(ex);
                OnShowErrorDialog(AppResources.AttenzioneText, ex.Message);
            }
            finally
            {
                // Runs after both success and exceptions, so a failed request never leaves the
                // view model stuck busy.
                IsBusy = false;
            }
        }
        #endregion
    }
}
