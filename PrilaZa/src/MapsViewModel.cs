/*
 * Loads the user's control units from the server with a GetDevices request and turns each returned
 * device into a CentraleItem with display texts, colours and, when it has both coordinates, a map
 * pin, collecting them in CentraleItems. LoadCentraliUtenteCommand drives the load: it checks
 * connectivity, uses IsBusy to refuse overlapping runs, and sends a MessageVisualizzaPin message
 * once the whole list is built. The four filter commands do no work themselves; they call
 * replaceable Action fields, so whoever holds the view model decides what each filter button does.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using MvvmHelpers;
using PrilaZa.ViewModel;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;

namespace PrilaZa
{
    public class MapsViewModel : ViewModelBase
    {
        /// <summary>
        /// These start as empty lambdas so the Select commands can invoke them before any handler
        /// is assigned; assigning null instead would make the matching command throw when executed.
        /// </summary>
        public System.Action OnAllClicked = () => { };
        public System.Action OnFaultsClicked = () => { };
        public System.Action OnMaintenanceClicked = () => { };
        public System.Action OnOfflineClicked = () => { };

        private bool showLoading;

        private EventiCellaType tipoCella;

        private Command selectAllCommand;
        private Command selectFaultsCommand;
        private Command selectMaintenanceCommand;
        private Command selectOfflineCommand;
        private Command loadCentraliUtenteCommand;

        /// <summary>
        /// Created once and filled in place with Clear and Add, so a bound view receives collection
        /// change events; the CentraleItems setter swaps the instance without raising a property
        /// change.
        /// </summary>
        private ObservableCollection<CentraleItem> centraleItems = new ObservableCollection<CentraleItem>();

        public MapsViewModel() : base()
        {
            Title = AppResources.MappaButton;
        }

        public bool ShowLoading
        {
            get => showLoading;
            set
            {
                // Notifies only on a real change, whereas TipoCella below notifies even when the
                // same value is set again.
                if (showLoading == value)
                    return;
                showLoading = value;
                OnPropertyChanged(nameof(ShowLoading));
            }
        }

        public EventiCellaType TipoCella
        {
            get => tipoCella;
            set
            {
                tipoCella = value;
                OnPropertyChanged(nameof(TipoCella));
            }
        }

        /// <summary>
        /// Each command is created on first access and cached, so every binding gets the same
        /// instance; the lambda reads OnAllClicked at execute time, so reassigning that field later
        /// still takes effect.
        /// </summary>
        public Command SelectAllCommand => selectAllCommand ?? (selectAllCommand = new Command(() => OnAllClicked()));

        public Command SelectFaultsCommand => selectFaultsCommand ?? (selectFaultsCommand = new Command(() => OnFaultsClicked()));

        public Command SelectMaintenanceCommand => selectMaintenanceCommand ?? (selectMaintenanceCommand = new Command(() => OnMaintenanceClicked()));

        public Command SelectOfflineCommand => selectOfflineCommand ?? (selectOfflineCommand = new Command(() => OnOfflineClicked()));

        public ObservableCollection<CentraleItem> CentraleItems { get => centraleItems; set => centraleItems = value; }

        private async Task ExecuteloadCentraliUtenteCommand()
        {
            // Connectivity is checked before the busy flag, so an offline tap shows the warning
            // even while a load is running, and the list is left untouched.
            if(Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // Stops a second load from interleaving with one in progress; the finally block resets
            // the flag on every path out of the try, including the AuthKo return.
            if (IsBusy)
                return;
            IsBusy = true;

            try
            {
                    // Cleared before the request, so after a failed or rejected response the list
                    // is empty rather than still showing the previous devices.
                    CentraleItems.Clear();
                    
                    ReqGenerico req = new ReqGenerico();
                    req.Node = "";
                    req.Name = AppResources.CFBundleDisplayName;
                    req.ClientIP = "";
                    req.ClientId = Settings.ClientId;
                    req.Token = Settings.Token;
                    req.Method = "GetDevices";
                    req.Params = new Params();

                    RespGetDevices responseSRD = await App.talmenexManager.SendRequestGetDevices(req);

                // A status of 999 earns exactly one repeat of the identical request; if the repeat
                // also returns 999, that status goes on to the branches below.
                if (responseSRD.Status == 999)
                {
                    responseSRD = await App.talmenexManager.SendRequestGetDevices(req);
                }

                if (responseSRD.Status == (int)StatusResponse.Ok)
                    {
                        CentraleItem ai = null;

                        foreach (DataGetDevices di in responseSRD.Data)
                        {
                            ai = new CentraleItem();

                            // Blank or null text fields become a single space, so bound labels
                            // always receive a non-empty string.
                            if (!string.IsNullOrWhiteSpace(di.Name))
                                ai.Name = di.Name;
                            else
                                ai.Name = " ";
                            if (!string.IsNullOrWhiteSpace(di.Address))
                                ai.IndirizzoCentrale = di.Address;
                            else
                                ai.IndirizzoCentrale = " ";
                            if (!string.IsNullOrWhiteSpace(di.SerialNumber))
                                ai.SerialeCentrale = di.SerialNumber;
                            else
                                ai.SerialeCentrale = " ";
                            if (!string.IsNullOrWhiteSpace(di.ModelNumber))
                                ai.ModelNumber = di.ModelNumber;
                            else
                                ai.ModelNumber = " ";

                            ai.IdCentrale = di.Id;
                            ai.NetworkStatus = di.NetworkStatus;
                            ai.LastCommunicationDate = di.LastCommunicationDate;
                            ai.FirmwareVersionMajor = di.FirmwareVersionMajor;
                            ai.FirmwareVersionMinor = di.FirmwareVersionMinor;
                            ai.MaintEventDescription = di.MaintEventDescription;
                            ai.Description = di.Description;

                            // For example, major 2 and minor 5 give the Versione text followed by
                            // " 2.5".
                            ai.MessageInfo = AppResources.VersioneText + " " + di.FirmwareVersionMajor + "." + di.FirmwareVersionMinor;
                            ai.FillColorInfo = "#5ca3ce";

                            int altreArea;
                            // A null or empty list means no alarm. Otherwise the message is the
                            // first area's name plus the count of remaining areas: three areas
                            // with the first named Ingresso give "Ingresso (2)", one area gives
                            // just its name, and a blank first name gives " - " whatever the
                            // count.
                            if (di.AlarmedAreas == null || di.AlarmedAreas.Count == 0)
                            {
                                ai.IsAllarmePresente = false;

                                ai.FillColorAllarme = "Transparent";
                                ai.MessageAllarme = AppResources.NoAllarmeText;
                            }
                            else
                            {
                                ai.IsAllarmePresente = true;

                                ai.FillColorAllarme = "#b4161b";
                                if (!string.IsNullOrWhiteSpace(di.AlarmedAreas[0].Name))
                                {
                                    altreArea = di.AlarmedAreas.Count - 1;
                                    if (altreArea > 0)
                                        ai.MessageAllarme = di.AlarmedAreas[0].Name + " (" + altreArea + ")";
                                    else
                                        ai.MessageAllarme = di.AlarmedAreas[0].Name;
                                }
                                else
                                    ai.MessageAllarme = " - ";
                            }

                            int altroGuasto;
                            // Same rule as the alarm areas, applied to the fault strings: two
                            // faults with first "F1" give "F1 (1)".
                            if (di.FaultList == null || di.FaultList.Count == 0)
                            {
                                ai.IsGuastoPresente = false;

                                ai.FillColorGuasti = "Transparent";
                                ai.MessageGuasti = AppResources.NoGuastoText;
                            }
                            else
                            {
                                ai.IsGuastoPresente = true;

                                ai.FillColorGuasti = "#ffc136";
                                if (!string.IsNullOrWhiteSpace(di.FaultList[0]))
                                {
                                    altroGuasto = di.FaultList.Count - 1;
                                    if (altroGuasto > 0)
                                        ai.MessageGuasti = di.FaultList[0] + " (" + altroGuasto + ")";
                                    else
                                        ai.MessageGuasti = di.FaultList[0];
                                }
                                else
                                    ai.MessageGuasti = " - ";
                            }

                            // Maintenance is judged only by whether the description is non-blank,
                            // and that description becomes the message as is.
                            if (string.IsNullOrWhiteSpace(di.MaintEventDescription))
                            {
                                ai.IsManutenzionePresente = false;

                                ai.FillColorManutenzione = "Transparent";
                                
                                ai.MessageManutenzione = AppResources.NoManutenzioneText;
                            }
                            else
                            {
                                ai.IsManutenzionePresente = true;

                                ai.FillColorManutenzione = "#aec602";

                                ai.MessageManutenzione = di.MaintEventDescription;
                            }

                            // True whenever NetworkStatus differs from Assente; it selects the
                            // first pin branch below.
                            ai.CentraleScomparsa = !(di.NetworkStatus == (int)NetworkStatus.Assente);

                            // A device missing either coordinate gets no pin and keeps default Lat
                            // and Lng, but is still added to the list.
                            if (di.Lat != null && di.Lng != null)
                            {
                                // A blank name is replaced by SistemaCentraleText followed by the
                                // id; this label is used only on the pin.
                                string nomeCentrale = string.IsNullOrWhiteSpace(di.Name) ? AppResources.SistemaCentraleText + di.Id : di.Name;
                                // This case wins over faults and maintenance: such a device gets a
                                // red Generic pin even when it also has faults.
                                if (ai.CentraleScomparsa)
                                {
                                    ai.centralePin = new Xamarin.Forms.GoogleMaps.Pin
                                    {
                                        Type = PinType.Generic,
                                        Label = nomeCentrale,
                                        Address = ai.IndirizzoCentrale,
                                        Tag = di.Id
                                    };

                                    ai.centralePin.Position = new Position(di.Lat.Value, di.Lng.Value);
                                    ai.centralePin.Icon = BitmapDescriptorFactory.DefaultMarker(Color.Red);
                                }
                                else if (ai.IsGuastoPresente || ai.IsManutenzionePresente)
                                {
                                    // Fault and maintenance messages are appended in that order,
                                    // e.g. name Casa with fault F1 and maintenance M gives "Casa
                                    // (F1) (M)".
                                    if (ai.IsGuastoPresente)
                                        nomeCentrale += " (" + ai.MessageGuasti + ")";
                                    if (ai.IsManutenzionePresente)
                                        nomeCentrale += " (" + ai.MessageManutenzione + ")";

                                    ai.centralePin = new Xamarin.Forms.GoogleMaps.Pin
                                    {
                                        Type = PinType.Place,
                                        Label = nomeCentrale,
                                        Address = ai.IndirizzoCentrale,
                                        Tag = di.Id
                                    };

                                    ai.centralePin.Position = new Position(di.Lat.Value, di.Lng.Value);
                                    // A custom blue marker is set only for maintenance without a
                                    // fault; a faulted device keeps the default icon of a Place
                                    // pin.
                                    if (!ai.IsGuastoPresente && ai.IsManutenzionePresente)
                                    {
                                        ai.centralePin.Icon = BitmapDescriptorFactory.DefaultMarker(Color.FromRgb(45, 154, 235));
                                    }
                                }
                                else
                                {
                                    // No flag set: a green Generic pin.
                                    ai.centralePin = new Xamarin.Forms.GoogleMaps.Pin
                                    {
                                        Type = PinType.Generic,
                                        Label = nomeCentrale,
                                        Address = ai.IndirizzoCentrale,
                                        Tag = di.Id
                                    };

                                    ai.centralePin.Position = new Position(di.Lat.Value, di.Lng.Value);
                                    ai.centralePin.Icon = BitmapDescriptorFactory.DefaultMarker(Color.Green);
                                }

                                ai.Lat = di.Lat.Value;
                                ai.Lng = di.Lng.Value;
                            }

                            CentraleItems.Add(ai);
                        }

                        // Sent only on the Ok path after the loop, so a subscriber reading
                        // CentraleItems finds the complete list.
                        MessagingCenter.Send("VisualizzaPin", "MessageVisualizzaPin");
                    }
                    else if (responseSRD.Status == (int)StatusResponse.AuthKo)
                    {
                        // An AuthKo status is handed on through MessagingCenter instead of a
                        // dialog; the list stays empty.
                        MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                        return;
                    }
                    else
                        await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "GetDevices: " + responseSRD.ErrMsg, AppResources.ContinuaText, null);
            }
            catch(Exception ex)
            {
                // Any exception, even one partway through the loop, is reported to App Center and
                // shown; items added before it stay in the list and no pin message is sent.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage("Errore GetDevices", ex.Message, AppResources.ContinuaText, null);
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// The async lambda makes execution fire-and-forget: Execute returns before the load ends,
        /// and the method catches its own exceptions.
        /// </summary>
        public Command LoadCentraliUtenteCommand => loadCentraliUtenteCommand ?? (loadCentraliUtenteCommand = new Command(async () => await ExecuteloadCentraliUtenteCommand()));
    }
}
