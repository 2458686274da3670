/*
 * Creates, edits and deletes the customer held in ClienteItem, and can link a newly created
 * customer to a device. Each server call builds a request from Settings.ClientId and
 * Settings.Token and sends it through App.talmenexManager, repeating it once on status 999. It
 * then splits on status 0 (success), 19 (a token reset broadcast) or anything else (an error
 * dialog). The association flow depends on call order. SavePerAssociazioneItemCommand stores the
 * new customer's id in IdUtente, and BindUtenteCentraleNuovoCommand then sends that id together
 * with IdCentrale. Results reach other screens through MessagingCenter messages and through view
 * models held on App.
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
    public class CreaClienteViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Stays 0 until a create-for-association save stores the server-assigned id here.
        /// </summary>
        private int idUtente = 0;
        /// <summary>
        /// Starts as an empty customer with no Id, which the save command treats as a creation.
        /// Assigning a customer with a non-zero Id makes save send an edit instead.
        /// </summary>
        private DataGetCustomers clienteItem = new DataGetCustomers();
        #endregion

        #region .Ctors
        public CreaClienteViewModel() : base(null)
        {
            Title = AppResources.NuovoClienteText;
        }
        #endregion

        #region Properties
        public DataGetCustomers ClienteItem { get => clienteItem; set { clienteItem = value; OnPropertyChanged(nameof(ClienteItem)); } }
        /// <summary>
        /// Raises no change notification. The save command writes it and the bind command reads it,
        /// both inside this view model.
        /// </summary>
        public int IdUtente { get => idUtente; set { idUtente = value; } }
        #endregion

        #region Commands

        Command deleteCommand;
        public Command DeleteCommand =>
                       deleteCommand ??
                           (deleteCommand = new Command(async () => await ExecuteDeleteItemCommand()));

        /// <summary>
        /// Asks for confirmation first. All server work happens inside the dialog callback, and
        /// only when the answer is yes.
        /// </summary>
        async Task ExecuteDeleteItemCommand()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
                return;
            }

            // Only IsBusy is checked here; the flag itself is set inside the callback, after
            // confirmation.
            if (IsBusy)
                return;

            await App.dialog.ShowMessage(AppResources.EliminaUtenteText, AppResources.EliminaUtenteMsgText, AppResources.SiText, AppResources.NoText,

                async result =>
                {
                    if (result)
                    {
                        IsBusy = true;
                        try
                        {
                            ReqDeleteCustomer req = new ReqDeleteCustomer();
                            req.Node = "";
                            req.Name = AppResources.CFBundleDisplayName;
                            req.ClientIP = "";
                            req.ClientId = Settings.ClientId;
                            req.Token = Settings.Token;
                            req.Method = "DeleteCustomer";
                            req.Params = new ParamsDeleteCustomer();
                            // Id is a nullable int, and .Value needs it to be set. Otherwise it
                            // throws InvalidOperationException, which the catch below logs and
                            // shows.
                            req.Params.CustomerId = clienteItem.Id.Value;

                            var risp = await App.talmenexManager.SendRequestDeleteCustomer(req);
                            // One repeat on status 999, as in the other calls of this file.
                            if (risp.Status == 999)
                            {
                                risp = await App.talmenexManager.SendRequestDeleteCustomer(req);
                            }

                            if (risp.Status == 0)
                            {
                                // The MessageUtenteEliminato broadcast is passed as the dialog's
                                // callback rather than sent directly, so its timing follows that
                                // dialog.
                                await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.EliminaUtenteConfermaText, AppResources.ContinuaText,
                                    () =>
                                    {
                                        MessagingCenter.Send<string>("UtenteCreato", "MessageUtenteEliminato");
                                    });
                            }
                            else if (risp.Status == 19)
                            {
                                MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                                // The callback has no finally block, so the busy flag is cleared
                                // here before leaving.
                                IsBusy = false;
                                return;
                            }
                            else
                            {
                                await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "DeleteCustomer: " + risp.ErrMsg, AppResources.ContinuaText,
                                        null);
                            }
                        }
                        catch (Exception ex)
                        {
                            Crashes.TrackError(ex);
                            await App.dialog.ShowMessage(AppResources.EccezioneText, "CreaClienteVM ExecuteDeleteItemCommand: " + ex.Message, AppResources.ContinuaText,
                                            null);
                        }
                        // Clears the flag after success, after the error dialog and after the
                        // exception path. A "no" answer never set it.
                        IsBusy = false;
                    }
                }
                );
        }

        /// <summary>
        /// Both save commands share ExecuteSaveItemCommand. This one passes true, so a newly
        /// created customer is kept for association instead of showing a confirmation dialog.
        /// </summary>
        Command savePerAssociazioneItemCommand;
        public Command SavePerAssociazioneItemCommand =>
                       savePerAssociazioneItemCommand ??
                           (savePerAssociazioneItemCommand = new Command(async () => await ExecuteSaveItemCommand(true)));

        Command saveItemCommand;
        public Command SaveItemCommand =>
                       saveItemCommand ??
                           (saveItemCommand = new Command(async () => await ExecuteSaveItemCommand(false)));

        /// <summary>
        /// isCreazionePerAssociazione only matters when the item has no Id yet (null or 0). Edits
        /// take the same path whatever its value.
        /// </summary>
        async Task ExecuteSaveItemCommand(bool isCreazionePerAssociazione)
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
                ReqSetCustomer req = new ReqSetCustomer();
                req.Node = "";
                req.Name = AppResources.CFBundleDisplayName;
                req.ClientIP = "";
                req.ClientId = Settings.ClientId;
                req.Token = Settings.Token;
                req.Method = "SetCustomer";
                req.Params = new ParamsSetCustomer();
                // The nullable Id is passed straight through, so a new customer is sent with a
                // null CustomerId.
                req.Params.CustomerId = clienteItem.Id;

                // First and last name are required. The check runs after IsBusy has been set, so
                // each failing branch must clear the flag itself before returning.
                if (string.IsNullOrEmpty(clienteItem.Firstname))
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.VerificaValoriText, AppResources.ContinuaText, null);
                    IsBusy = false;
                    return;
                }

                if (string.IsNullOrEmpty(clienteItem.Lastname))
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.VerificaValoriText, AppResources.ContinuaText, null);
                    IsBusy = false;
                    return;
                }

                req.Params.Firstname = clienteItem.Firstname;
                req.Params.Lastname = clienteItem.Lastname;

                // Optional fields are copied only when they are non-empty, so a blank entry leaves
                // the matching Params field unassigned by this code.
                if (!string.IsNullOrEmpty(clienteItem.Email))
                {
                    req.Params.Email = clienteItem.Email;
                }

                if (!string.IsNullOrEmpty(clienteItem.Company))
                {
                    req.Params.Company = clienteItem.Company;
                }

                if (!string.IsNullOrEmpty(clienteItem.Address))
                {
                    req.Params.Address = clienteItem.Address;
                }

                if (!string.IsNullOrEmpty(clienteItem.City))
                {
                    req.Params.City = clienteItem.City;
                }

                if (!string.IsNullOrEmpty(clienteItem.ZipCode))
                {
                    req.Params.ZipCode = clienteItem.ZipCode;
                }

                if (!string.IsNullOrEmpty(clienteItem.Province))
                {
                    req.Params.Province = clienteItem.Province;
                }

                if (!string.IsNullOrEmpty(clienteItem.Country))
                {
                    req.Params.Country = clienteItem.Country;
                }

                if (!string.IsNullOrEmpty(clienteItem.Phone))
                {
                    req.Params.Phone = clienteItem.Phone;
                }

                if (!string.IsNullOrEmpty(clienteItem.Mobile))
                {
                    req.Params.Mobile = clienteItem.Mobile;
                }

                if (!string.IsNullOrEmpty(clienteItem.Vat))
                {
                    req.Params.Vat = clienteItem.Vat;
                }

                var risp = await App.talmenexManager.SendRequestSetCustomer(req);
                if (risp.Status == 999)
                {
                    risp = await App.talmenexManager.SendRequestSetCustomer(req);
                }

                if (risp.Status == 0)
                {
                    // Creation versus edit is decided from the local item, not from the response.
                    // An Id of null or 0 means the server has just created the customer, and
                    // risp.Data carries its new id.
                    if (clienteItem.Id == null || clienteItem.Id == 0)
                    {
                        //creazione
                        if (isCreazionePerAssociazione)
                        {
                            //creazione per associazione
                            IdUtente = risp.Data.Value;
                            // Example: if the server returns Data 57, IdUtente becomes 57 and the
                            // message goes out with the sender string "57".
                            // BindUtenteCentraleNuovoCommand then sends CustomerId 57.
                            MessagingCenter.Send<string>(Convert.ToString(risp.Data.Value), "MessageUtenteCreatoPerAssociazione");
                        }
                        else
                        {
                            //creazione normale
                            await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.CreaUtenteConfermaText, AppResources.ContinuaText,
                                                        () =>
                                                        {
                                                            // Plain creation and edit both broadcast
                                                            // MessageUtenteModificato; only the sender string
                                                            // differs, "UtenteCreato" or "UtenteModificato".
                                                            MessagingCenter.Send<string>("UtenteCreato", "MessageUtenteModificato");
                                                        });
                        }
                    }
                    else
                    {
                        //modifica
                        await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.ModificaUtenteConfermaText, AppResources.ContinuaText,
                                                    () =>
                                                    {
                                                        MessagingCenter.Send<string>("UtenteModificato", "MessageUtenteModificato");
                                                    });
                    }
                }
                else if (risp.Status == 19)
                {
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    // As in the other methods of this file, there is no finally block, so the flag
                    // is reset by hand.
                    IsBusy = false;
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "SetCustomer: " + risp.ErrMsg, AppResources.ContinuaText,
                                                    null);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "CreaClienteVM ExecuteSaveItemCommand: " + ex.Message, AppResources.ContinuaText,
                                                null);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Device id for the association. It must be assigned before BindUtenteCentraleNuovoCommand
        /// runs, or 0 is sent.
        /// </summary>
        private int idCentrale = 0;
        public int IdCentrale { get => idCentrale; set { idCentrale = value; OnPropertyChanged(nameof(IdCentrale)); } }

        Command bindUtenteCentraleNuovoCommand;
        public Command BindUtenteCentraleNuovoCommand =>
                       bindUtenteCentraleNuovoCommand ??
                           (bindUtenteCentraleNuovoCommand = new Command(async () => await ExecuteBindUtenteCentraleNuovoCommand()));

        /// <summary>
        /// Works like the existing-customer bind in CercaClienteViewModel, but reads IdUtente from
        /// the preceding create-for-association save. If that save did not run or did not succeed,
        /// IdUtente keeps its previous value, which is 0 on a fresh instance.
        /// </summary>
        async Task ExecuteBindUtenteCentraleNuovoCommand()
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
                ReqGenerico reqAssocia = new ReqGenerico();
                reqAssocia.Node = "";
                reqAssocia.Name = AppResources.CFBundleDisplayName;
                reqAssocia.ClientIP = "";
                reqAssocia.ClientId = Settings.ClientId;
                reqAssocia.Token = Settings.Token;
                reqAssocia.Method = "SetCustomerDevice";
                reqAssocia.Params = new Params();
                reqAssocia.Params.DeviceId = IdCentrale;
                reqAssocia.Params.CustomerId = IdUtente;
                var risp = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);

                if (risp.Status == 999)
                {
                    risp = await App.talmenexManager.SendMetodoGenerico("SetCustomerDevice", reqAssocia);
                }

                if (risp.Status == 0)
                {
                    // Null checks because these app-wide view models may not have been created.
                    // Home is only flagged, the alert list is refreshed now, and the customer
                    // detail reloads its devices.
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

                    // Uses a different message name from the existing-customer bind, which sends
                    // MessageBindUtenteEsistenteCentraleEffettuato.
                    MessagingCenter.Send<string>("Ok", "MessageBindNuovoUtenteCentraleEffettuato");
                }
                else if (risp.Status == 19)
                {
                    MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    IsBusy = false;
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "SetCustomerDevice: " + risp.ErrMsg, AppResources.ContinuaText,
                                                    null);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteSaveItemCommand: " + ex.Message, AppResources.ContinuaText,
                                                null);
            }
            // Reached after success, after the error dialog and after the exception path.
            IsBusy = false;
        }
        #endregion
    }
}
