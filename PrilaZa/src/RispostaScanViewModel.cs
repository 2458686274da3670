/*
 * Checks the 16-character serial held in Seriale, finds the matching device among the account's
 * cloud devices, then asks the remote service for that device's SEC code and shows it or an error
 * dialog. SendSerialCommand runs ExecuteSendSerialCommand, which checks connectivity and serial
 * format before setting IsBusy, then sends GetDevices followed by GetDeviceSEC in that order. The
 * GetDevices step stores the matching device's cloud id and model family in this view model. The
 * SEC step stores the code in EsitoCSS and broadcasts it through MessagingCenter. Seriale must be
 * set before the command runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using PrilaZa.Data.RemoteType.Response;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class RispostaScanViewModel : ViewModelBase
    {
        /// <summary>
        /// Last SEC code received. It is set to empty when a successful reply carries no code.
        /// </summary>
        private string esitoCSS;
        private string seriale;
        /// <summary>
        /// Starts as Sconosciuta and changes only when GetDevices returns a device with the same
        /// serial.
        /// </summary>
        private ModelloCentraleType modelloCentrale;
        /// <summary>
        /// Cloud id of the device matched by serial. It keeps its old value when no device matches.
        /// </summary>
        private int idCentraleCloud;

        public RispostaScanViewModel() : base()
        {
            Title = AppResources.RispostaScannerTitleText;
            modelloCentrale = ModelloCentraleType.Sconosciuta;
        }



        /// <summary>
        /// These properties raise no change notification. They are plain storage read and written
        /// by the command.
        /// </summary>
        public string EsitoCSS
        {
            get => esitoCSS;
            set { esitoCSS = value; }
        }
        
        public string Seriale
        {
            get => seriale;
            set { seriale = value; }
        }

        public ModelloCentraleType ModelloCentrale
        {
            get => modelloCentrale;
            set { modelloCentrale = value; }
        }
        public int IdCentraleCloud
        {
            get => idCentraleCloud;
            set { idCentraleCloud = value; }
        }

        private Command sendSerialCommand;
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public Command SendSerialCommand => sendSerialCommand ?? (sendSerialCommand = new Command(async () => await ExecuteSendSerialCommand()));


        private async Task ExecuteSendSerialCommand()
        {
            // The network check comes first, so without Internet no validation or request runs.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // Connectivity issue.
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }
            // The serial must be exactly 16 characters. A 15-character serial gets the SEC 1 error
            // dialog.
            if (seriale.Length != 16)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText);
                return;
            }
            long n = 0;
            // The serial must also parse as an Int64, so a 16-character value containing a letter
            // fails here with the same dialog.
            if (!Int64.TryParse(seriale, out n))
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText);
                return;
            }

            // Checked only after validation, so invalid-input dialogs still appear while a request
            // is running.
            if (IsBusy)
                return;
            IsBusy = true;

            try
            {

                // Request for every device on the account, sent with the stored client id and
                // token.
                ReqGenerico req = new ReqGenerico();
                req.Node = "";
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "GetDevices";
                req.Params = new Params();

                RespGetDevices respReq = await App.talmenexManager.SendRequestGetDevices(req);
                // A status of 999 triggers exactly one retry with the same request. The retry's
                // result is used whatever it is.
                if (respReq.Status == 999)
                {
                    respReq = await App.talmenexManager.SendRequestGetDevices(req);
                }
                // Ottiene tutte le centrali Cloud per l'account corrente
                ObservableCollection<CentraleItem> listaCentrali = new ObservableCollection<CentraleItem>();

                if (respReq.Status == 0)
                {
                    CentraleItem item = null;
                    // Only the first device with the same serial is used; the loop breaks after
                    // it. If none matches, the code still goes on to the SEC request.
                    foreach (DataGetDevices dati in respReq.Data)
                    {
                        if (dati.SerialNumber == seriale)
                        {
                            item = new CentraleItem();
                            idCentraleCloud = dati.Id;
                            // Blank or missing values are replaced by a single space.
                            if (!string.IsNullOrWhiteSpace(dati.Name))
                            {
                                item.Name = dati.Name;
                            }
                            else
                            {
                                item.Name = " ";
                            }
                            if (!string.IsNullOrWhiteSpace(dati.SerialNumber))
                            {
                                item.SerialeCentrale = dati.SerialNumber;
                            }
                            else
                            {
                                item.SerialeCentrale = " ";
                            }
                            if (!string.IsNullOrWhiteSpace(dati.ModelNumber))
                            {
                                item.ModelNumber = dati.ModelNumber;
                            }
                            else
                            {
                                item.ModelNumber = " ";
                            }
                            item.ModelFamily = dati.ModelFamily;
                            // Maps the family code: "SL" to SmartLiving, "PR" to Prime, "SO" to
                            // Sol, and anything else to Sconosciuta.
                            switch(item.ModelFamily)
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
                else if(respReq.Status == 19)
                {
                    // api refresh token
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    // After the token-reset message is sent, the command stops with no dialog. The
                    // finally block still clears IsBusy.
                    return;
                }
                else
                {
                    // errore
                    // Mostra il dialog con la risposta negativa
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDevices: " + respReq.ErrMsg, AppResources.ContinuaText);
                    // Any other status shows the server's ErrMsg prefixed with "GetDevices: " and
                    // ends the command.
                    return;
                }

                ReqGenerico reqCSS = new ReqGenerico();
                reqCSS.Node = "";
                reqCSS.Name = AppResources.CFBundleDisplayName;
                reqCSS.ClientIP = "";
                reqCSS.ClientId = Settings.ClientId;
                reqCSS.Token = Settings.Token;
                reqCSS.Method = "GetDeviceSEC";
                reqCSS.Params = new Params();
                // The SEC request is keyed by the validated serial.
                reqCSS.Params.Serial = seriale;

                RespBase respCSS = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqCSS);
                // Same single retry on 999 as for GetDevices.
                if (respCSS.Status == 999)
                {
                    respCSS = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqCSS);
                }
                // Per testare se il Cloud Server e' raggiungibile, vedo se ottengo il dato
                // Non serve controllare se il dato e' null, vengo cmq nel controllo else e
                // alla prossima uscita il dato e' di nuovo null
                
                if (respCSS.Status == 0)
                {
                    // Success with no code clears EsitoCSS and shows the server's ErrMsg instead.
                    if (string.IsNullOrEmpty(respCSS.Data))
                    {
                       EsitoCSS = string.Empty;
                       await App.dialog.ShowMessage(AppResources.AttenzioneText, respCSS.ErrMsg, AppResources.ContinuaText);
                    }
                    else
                    {
                        EsitoCSS = respCSS.Data;
                        // Broadcasts under "MessageEsitoCSS" with the code itself as the sender.
                        MessagingCenter.Send<string>(respCSS.Data, "MessageEsitoCSS");
                    }

                }
                else if (respCSS.Status == 19)
                {
                    // api refresh token
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                {
                    // Each status picks its own dialog. 112 to 117 map to SEC 1 to SEC 6 with the
                    // matching ErroreCSS text; for example, 115 shows "(SEC 4)" with
                    // ErroreCSS4Text. Status 4 uses the SEC 1 text with no suffix.
                    if (respCSS.Status == 4)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText);
                    }
                    else if (respCSS.Status == 112)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText);
                    }
                    else if (respCSS.Status == 113)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 2)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS2Text, AppResources.ContinuaText);
                    }
                    else if (respCSS.Status == 114)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 3)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS3Text, AppResources.ContinuaText);
                    }
                    else if (respCSS.Status == 115)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 4)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS4Text, AppResources.ContinuaText);
                    }
                    else if (respCSS.Status == 116)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 5)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS5Text, AppResources.ContinuaText);
                    }
                    else if (respCSS.Status == 117)
                    {
                        await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 6)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS6Text, AppResources.ContinuaText);
                    }
                    else
                    {
                        // errore
                        // Mostra il dialog con la risposta negativa
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, respCSS.ErrMsg, AppResources.ContinuaText);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is reported to App Center Crashes, then its message is shown.
                Crashes.TrackError(e, null);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSendSerialCommand: " + e.Message, AppResources.ContinuaText);
            }
            finally
            {
                // Runs on every path after IsBusy was set, including the early returns, so the
                // command can run again.
                IsBusy = false;
            }
        }
    }
}
