/*
 * Backs the wizard summary screen that lists the panel's phone-number slots as PhoneItem rows and
 * lets the user add, clear, retype and open each one. AddPhonesAsync builds the rows from a list
 * of NumeroTelefonico records. It turns each record into a TelefoniItem, ContactIDItem or
 * SIAIPItem with one checkbox per call type, and keeps the list so later adds can take the next
 * record not yet shown. Clearing a row only marks it IsBeingDeleted and empties it, and the add
 * command reuses such rows before it takes a new record. Tapping a row copies its values into
 * Backup fields and pushes the matching programming page. Type changes go through a
 * MessagingCenter request and reply, and a popup returns the SIA IP polling times as a
 * '|'-separated string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using PrilaZa.ViewModel;
using PrilaZa.Views;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using static PrilaZa.ProgrammazioneNumeriTelefonici;

namespace PrilaZa
{
    /// <summary>
    /// The methods that finish an operation reset IsBusy to false, including after an error. No
    /// code in this class sets IsBusy to true.
    /// </summary>
    public class WizardNumeriTelefoniciRiassuntoViewModel : ViewModelBaseWizard
    {
        #region Properties
        /// <summary>
        /// Upper bound on rows, used only to decide IsAddVisible. It starts at 0, and with 0 the
        /// Count + 1 &gt;= limit test in AddPhoneAsync is always true, so any row added before a
        /// caller sets MaxTelefoniConfigurabili hides the add button.
        /// </summary>
        int _maxTelefoniConfigurabili;
        /// <summary>
        /// Re-entry guard shared by ExecuteSettingsCommand and ExecuteTypeSelectionCommand. While
        /// either one has it set, a call to either of them does nothing.
        /// </summary>
        bool isPopupped;
        bool _isAddVisible;
        bool _isRemoveVisible;
        bool _showAnimation;
        /// <summary>
        /// Polling times passed to the SIA IP settings popup and written back by CallbackMethod.
        /// The constructor starts both at 10.
        /// </summary>
        public int? SIAP_PollingTimeLAN { get; set; }
        public int? SIAP_PollingTimeNexus { get; set; }
        /// <summary>
        /// Set in CallbackMethod to whether the matching polling time is above zero, and passed to
        /// the settings popup together with the times.
        /// </summary>
        public bool IsAttivoPollingLAN { get; set; }
        public bool IsAttivoPollingNexus { get; set; }
        /// <summary>
        /// Popup open for the SIA IP polling settings. CallbackMethod unhooks itself from it and
        /// sets this field to null once the popup reports its values.
        /// </summary>
        WizardSettingsSIAPPage settingPage;

        /// <summary>
        /// Rows shown by the summary list. Cleared rows stay in the collection with IsBeingDeleted
        /// set, so Count includes them. Row i is built from telList[i], and the add command relies
        /// on this when it reads telList[Count] as the next record.
        /// </summary>
        ObservableCollection<PhoneItem> wizardSectionTelefoniItems = new ObservableCollection<PhoneItem>();
        public ObservableCollection<PhoneItem> WizardSectionTelefoniItems
        {
            get => wizardSectionTelefoniItems;
            // Replacing the whole collection raises PropertyChanged so bindings switch to the new
            // instance. Changes inside the collection are reported by ObservableCollection itself.
            set
            {
                wizardSectionTelefoniItems = value;
                OnPropertyChanged("WizardSectionTelefoniItems");
            }
        }
        /// <summary>
        /// Empties the rows but keeps the same collection instance, so bindings stay attached.
        /// telList is not touched.
        /// </summary>
        public void refreshListButtons()
        {
            WizardSectionTelefoniItems.Clear();
        }
        /// <summary>
        /// The setter raises no change notification. A new value only matters at the next add, when
        /// IsAddVisible is computed again.
        /// </summary>
        public int MaxTelefoniConfigurabili
        {
            get => _maxTelefoniConfigurabili;
            set
            {
                _maxTelefoniConfigurabili = value;
            }
        }
        /// <summary>
        /// Bindable flag, false at construction. No code in this class sets it later.
        /// </summary>
        public bool ShowAnimation
        {
            get
            {
                return _showAnimation;
            }
            set
            {
                _showAnimation = value;
                RaisePropertyChanged(() => ShowAnimation);
            }
        }
        /// <summary>
        /// Starts false and becomes true when a row is added through AddPhoneAsync or the add
        /// command.
        /// </summary>
        public bool IsRemoveVisible
        {
            get
            {
                return _isRemoveVisible;
            }
            set
            {
                _isRemoveVisible = value;
                RaisePropertyChanged(() => IsRemoveVisible);
            }
        }
        /// <summary>
        /// Computed again on every add from the row count and MaxTelefoniConfigurabili. It is set
        /// back to true after a row is cleared, because the cleared slot can be reused.
        /// </summary>
        public bool IsAddVisible
        {
            get
            {
                return _isAddVisible;
            }
            set
            {
                _isAddVisible = value;
                RaisePropertyChanged(() => IsAddVisible);
            }
        }
        Command settingsCommand;
        public Command SettingsCommand
        {
            // Created on first read and cached, so every binding gets the same instance. The
            // command has no CanExecute, so a second tap during a run is stopped by isPopupped
            // instead.
            get { return settingsCommand ?? (settingsCommand = new Command(async () => await ExecuteSettingsCommand())); }
        }
        #endregion
        #region Init
        /// <summary>
        /// Starting state: an empty list, no popup open, a limit of 0, add shown and remove hidden.
        /// Both SIA IP polling times start at 10 but are marked inactive until CallbackMethod runs.
        /// </summary>
        public WizardNumeriTelefoniciRiassuntoViewModel()
        {
            refreshListButtons();
            isPopupped = false;
            _maxTelefoniConfigurabili = 0;
            _isAddVisible = true;
            _isRemoveVisible = false;
            _showAnimation = false;
            IsAttivoPollingLAN = false;
            IsAttivoPollingNexus = false;
            SIAP_PollingTimeLAN = 10;
            SIAP_PollingTimeNexus = 10;
        }
        #endregion

        #region Settings SIAP
        /// <summary>
        /// Opens the SIA IP settings popup with the current polling values and hooks CallbackMethod
        /// to receive the edited ones. The popup is pushed on the Detail navigation of the main
        /// page, so Application.Current.MainPage must be a RootPage. Any exception, including a
        /// failed cast, ends in the empty catch and shows nothing to the user.
        /// </summary>
        private async Task ExecuteSettingsCommand()
        {
            try
            {
                if (!isPopupped)
                {
                    // Set before the await, so a second tap while the push is running is ignored.
                    isPopupped = true;
                    settingPage = new WizardSettingsSIAPPage(SIAP_PollingTimeLAN, SIAP_PollingTimeNexus, IsAttivoPollingLAN, IsAttivoPollingNexus);
                    // CallbackMethod removes this subscription itself once it has run.
                    settingPage.CallbackEvent += CallbackMethod;
                    await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushPopupAsync(settingPage);
                    isPopupped = false;
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Type selection
        /// <summary>
        /// Replaces the row at index with an empty row of the chosen type and keeps only its label.
        /// The old row's number, call types and other settings are dropped. It is called from the
        /// handler in SubscribeToTypeEditSelection with the index that EditElementType sent.
        /// Example: choosing SIAIP for a Vocale row at index 2 removes that TelefoniItem and
        /// inserts a new SIAIPItem at index 2 with the same Etichetta.
        /// </summary>
        public async Task ExecuteTypeSelectionCommand(int index, NumeroTelefonicoTipoType type)
        {
            try
            {
                if (!isPopupped)
                {
                    isPopupped = true;
                    // index must be a valid position in the list. Otherwise the indexer throws and
                    // the catch below reports the error.
                    PhoneItem temp = WizardSectionTelefoniItems[index];
                    //Rimuovo l'item di index selezionato da lista e lo inserisco
                    //in seconda posizione lasciando tutto il resto della lista uguale
                    WizardSectionTelefoniItems.Remove(temp);

                    PhoneItem newItem = null;
                    string etichetta = temp.Etichetta;
                    //Vocale
                    if (type == NumeroTelefonicoTipoType.Vocale || type == NumeroTelefonicoTipoType.Sconosciuto)
                    {
                        // Sconosciuto is the SMS-only type. It uses a TelefoniItem whose
                        // ReceivesSMS and BackupReceivesSMS are both set to true, while Vocale
                        // keeps the TelefoniItem defaults.
                        newItem = new TelefoniItem();
                        if (type == NumeroTelefonicoTipoType.Sconosciuto)
                        {
                            newItem.NumberType = NumeroTelefonicoTipoType.Sconosciuto;
                            newItem.ReceivesSMS = true;
                            newItem.BackupReceivesSMS = true;
                        }
                    }
                    //SIA IP
                    else if (type == NumeroTelefonicoTipoType.SIAIP)
                    {
                        newItem = new SIAIPItem();
                    }
                    //Contact ID
                    else if (type == NumeroTelefonicoTipoType.ContactID)
                    {
                        newItem = new ContactIDItem();
                    }
                    newItem.Etichetta = etichetta;
                    // The new row goes back in at the same index, so row order is kept, and so is
                    // the pairing between rows and telList entries.
                    WizardSectionTelefoniItems.Insert(index, newItem);

                    isPopupped = false;
                }
            }
            catch (Exception ex)
            {
                // Errors go to App Center and are also shown in a dialog with the method name and
                // the exception message.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteTypeSelectionCommand ex: " + ex.Message, AppResources.ContinuaText);
            }
            // Runs whether or not an exception occurred.
            IsBusy = false;
        }
        #endregion

        #region Callback Setting
        /// <summary>
        /// Receives the popup result as the string "LAN|Nexus" holding two integers. Example:
        /// "30|0" sets SIAP_PollingTimeLAN to 30 with LAN polling active, and SIAP_PollingTimeNexus
        /// to 0 with Nexus polling inactive. A payload that is not a string, has fewer than two
        /// parts or holds non-numeric text throws here, before the handler is unhooked.
        /// </summary>
        void CallbackMethod(object sender, Object e)
        {
            String[] pollingTimes = ((String)e).Split('|');
            SIAP_PollingTimeLAN = Convert.ToInt32(pollingTimes[0]);
            SIAP_PollingTimeNexus = Convert.ToInt32(pollingTimes[1]);
            // Zero or a negative time counts as polling switched off.
            IsAttivoPollingLAN = (SIAP_PollingTimeLAN > 0) ? true : false;
            IsAttivoPollingNexus = (SIAP_PollingTimeNexus > 0) ? true : false;
            // Unhooking stops any further event from that popup from reaching this view model.
            settingPage.CallbackEvent -= CallbackMethod;
            settingPage = null;
        }
        #endregion

        #region Add
        /// <summary>
        /// Builds the first rows from telList. The list is kept by reference for the add command,
        /// so records it changes are the caller's objects. Every entry up to and including the last
        /// visible one becomes a row, including invisible entries in between. Later entries are
        /// left for the add command. Example: visibility [true, false, true, false, false] gives
        /// lastVisibleIndex 2 and rows for entries 0, 1 and 2. If no entry is visible,
        /// FindLastIndex returns -1 and no row is added. Rows are appended to whatever the
        /// collection already holds.
        /// </summary>
        public async Task AddPhonesAsync(List<NumeroTelefonico> telList)
        {
            this.telList = telList;

            // Find index of last visible NumeroTelefonico.
            int lastVisibleIndex = telList.FindLastIndex(t => t.IsVisible);

            // Only add the visible ones.
            for (int i = 0; i <= lastVisibleIndex; i++)
            {
                // Awaited one at a time, so rows are appended in list order and row i stays paired
                // with telList[i].
                await AddPhoneAsync(telList[i], false);
            }
        }

        /// <summary>
        /// Records the rows came from. It starts empty, so until AddPhonesAsync runs, the add
        /// command's new-slot path finds no entry at telList[Count].
        /// </summary>
        List<NumeroTelefonico> telList = new List<NumeroTelefonico>();
        // Creates next #Tel from list.
        async Task AddPhoneAsync(NumeroTelefonico tel, bool isNew)
        {
            // Turns one record into a row and appends it. The branch depends on
            // TipoNumeroTelefonico, and for Sconosciuto also on ReceivesSMS. SMS-only and Vocale
            // records become a TelefoniItem, the ContactID family a ContactIDItem, SIAIP a
            // SIAIPItem, and anything else an empty Sconosciuto TelefoniItem. isNew is true for a
            // slot the user just added. Only rows loaded with isNew false get the TitleTextColor
            // outline.
            try
            {
                // Count is read before this row is added, so Count + 1 is the size after it.
                // Example with a limit of 8: 7 rows gives 7 + 1 >= 8, which hides the add button
                // once the eighth row is in. With 6 rows it stays visible.
                if (WizardSectionTelefoniItems.Count + 1 >= _maxTelefoniConfigurabili)
                {
                    IsAddVisible = false;
                }
                else
                {
                    IsAddVisible = true;
                }

                // Any added row makes removal available.
                IsRemoveVisible = true;

                //NON RIMUOVERE TELEFONO SE ISNEW: altrimenti con più telefoni, se aggiungo un nuovo telefono va in crash.

                //Telefono, smsonly
                if (tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Sconosciuto && tel.ReceivesSMS == true)
                {

                    // SMS-only record: Sconosciuto with ReceivesSMS true. A Sconosciuto record
                    // with ReceivesSMS false matches no branch but the last one and becomes an
                    // empty row.
                    TelefoniItem prog = new TelefoniItem();
                    prog.Etichetta = tel.Descrizione;
                    prog.Descrizione = tel.Descrizione;
                    prog.Numero = tel.Numero;
                    prog.NumberType = NumeroTelefonicoTipoType.Sconosciuto;
                    prog.OriginalEventIndexes = tel.OriginalEventIndexes;
                    prog.ReceivesSMS = tel.ReceivesSMS;
                    prog.IsBeingDeleted = false;

                    // Creates one checkbox item per call type of the record. Each call type takes
                    // the record's matching flag: Allarmi maps to Alarm, Sabotaggi to Tamper,
                    // Guasti to Fault, Inserimenti to Arming, Disinserimenti to Disarming,
                    // Esclusioni to Bypassing, Emergenza to Emergency and Periodici to Periodic.
                    // The Restore variants use the Restore flag. A call type outside these sixteen
                    // keeps the default AreEventsMatching of a new Info_Telefono.
                    foreach (var item in tel.LstTipologieChiamateNumeroTelefonico)
                    {
                        var prog1 = new ProgrammazioneCheckboxItem();
                        prog1.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog1.Info_Tel.TipoChiamata = item;
                        //Allarmi
                        if (item == NumeroTelefonicoTipologieChiamateType.Allarmi)
                        {
                            // The ifs are separate rather than else-if. Each tests a different
                            // value, so at most one of them assigns for a given call type.
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmEventsMatching;
                        }
                        //AllarmiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.AllarmiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmRestoreEventsMatching;
                        }
                        //Sabotaggi
                        if (item == NumeroTelefonicoTipologieChiamateType.Sabotaggi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperEventsMatching;
                        }
                        //SabotaggiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.SabotaggiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperRestoreEventsMatching;
                        }
                        //Guasti
                        if (item == NumeroTelefonicoTipologieChiamateType.Guasti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultEventsMatching;
                        }
                        //GuastiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.GuastiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultRestoreEventsMatching;
                        }
                        //Inserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Inserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingEventsMatching;
                        }
                        //InserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.InserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingRestoreEventsMatching;
                        }
                        //Disinserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Disinserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingEventsMatching;
                        }
                        //DisinserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingRestoreEventsMatching;
                        }
                        //Esclusioni
                        if (item == NumeroTelefonicoTipologieChiamateType.Esclusioni)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingEventsMatching;
                        }
                        //EsclusioniRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EsclusioniRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingRestoreEventsMatching;
                        }
                        //Emergenza
                        if (item == NumeroTelefonicoTipologieChiamateType.Emergenza)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyEventsMatching;
                        }
                        //EmergenzaRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EmergenzaRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyRestoreEventsMatching;
                        }
                        //Periodici
                        if (item == NumeroTelefonicoTipologieChiamateType.Periodici)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicEventsMatching;
                        }
                        //PeriodiciRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.PeriodiciRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicRestoreEventsMatching;
                        }

                        // Checkbox label built from localized texts. An unlisted call type gets an
                        // empty label.
                        prog1.Descrizione = GetCallTypeDescription(item);
                        prog.SelectedTipoChiamataItems.Add(prog1);
                    }
                    // The label field's placeholder is the localized label word, a space, and the
                    // record's Descrizione.
                    prog.PlaceHolderEtichetta = AppResources.EtichettaText + " " + prog.Descrizione;
                    prog.PlaceHolderNumero = AppResources.NumeroTelefonicoText;

                    // Loaded rows get the TitleTextColor outline from the application resources.
                    // Rows created by the add command keep the item's default outline.
                    if (!isNew)
                        prog.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    WizardSectionTelefoniItems.Add(prog);
                }
                //Telefono
                else if (tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Vocale)
                {

                    // Voice number: same fields and call-type mapping as the SMS-only branch, with
                    // NumberType set to Vocale.
                    TelefoniItem prog = new TelefoniItem();
                    prog.Etichetta = tel.Descrizione;
                    prog.Descrizione = tel.Descrizione;
                    prog.Numero = tel.Numero;
                    prog.NumberType = NumeroTelefonicoTipoType.Vocale;
                    prog.OriginalEventIndexes = tel.OriginalEventIndexes;
                    prog.IsBeingDeleted = false;
                    prog.ReceivesSMS = tel.ReceivesSMS;
                    foreach (var item in tel.LstTipologieChiamateNumeroTelefonico)
                    {
                        var prog1 = new ProgrammazioneCheckboxItem();
                        prog1.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog1.Info_Tel.TipoChiamata = item;
                        //Allarmi
                        if (item == NumeroTelefonicoTipologieChiamateType.Allarmi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmEventsMatching;
                        }
                        //AllarmiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.AllarmiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmRestoreEventsMatching;
                        }
                        //Sabotaggi
                        if (item == NumeroTelefonicoTipologieChiamateType.Sabotaggi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperEventsMatching;
                        }
                        //SabotaggiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.SabotaggiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperRestoreEventsMatching;
                        }
                        //Guasti
                        if (item == NumeroTelefonicoTipologieChiamateType.Guasti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultEventsMatching;
                        }
                        //GuastiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.GuastiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultRestoreEventsMatching;
                        }
                        //Inserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Inserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingEventsMatching;
                        }
                        //InserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.InserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingRestoreEventsMatching;
                        }
                        //Disinserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Disinserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingEventsMatching;
                        }
                        //DisinserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingRestoreEventsMatching;
                        }
                        //Esclusioni
                        if (item == NumeroTelefonicoTipologieChiamateType.Esclusioni)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingEventsMatching;
                        }
                        //EsclusioniRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EsclusioniRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingRestoreEventsMatching;
                        }
                        //Emergenza
                        if (item == NumeroTelefonicoTipologieChiamateType.Emergenza)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyEventsMatching;
                        }
                        //EmergenzaRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EmergenzaRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyRestoreEventsMatching;
                        }
                        //Periodici
                        if (item == NumeroTelefonicoTipologieChiamateType.Periodici)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicEventsMatching;
                        }
                        //PeriodiciRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.PeriodiciRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicRestoreEventsMatching;
                        }
                        prog1.Descrizione = GetCallTypeDescription(item);
                        prog.SelectedTipoChiamataItems.Add(prog1);
                    }
                    prog.PlaceHolderEtichetta = AppResources.EtichettaText + " " + prog.Descrizione;
                    prog.PlaceHolderNumero = AppResources.NumeroTelefonicoText;

                    if (!isNew)
                        prog.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    WizardSectionTelefoniItems.Add(prog);
                }
                //ContactID
                else if (tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.ContactID || tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Ademco10
                                                                                         || tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Ademco14
                                                                                         || tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Franklin
                                                                                         || tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Radionics
                                                                                         || tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.Scantronic)
                {

                    // ContactID and the Ademco10, Ademco14, Franklin, Radionics and Scantronic
                    // formats all become a ContactIDItem. The row's NumberType is ContactID for
                    // every one of them. CodiceCliente is copied as well as the number.
                    ContactIDItem prog = new ContactIDItem();
                    prog.Etichetta = tel.Descrizione;
                    prog.Descrizione = tel.Descrizione;
                    prog.Numero = tel.Numero;
                    prog.CodiceCliente = tel.CodiceCliente;
                    prog.OriginalEventIndexes = tel.OriginalEventIndexes;
                    prog.NumberType = NumeroTelefonicoTipoType.ContactID;
                    prog.IsBeingDeleted = false;
                    prog.ReceivesSMS = tel.ReceivesSMS;
                    // Same call-type-to-flag mapping as in the branches above.
                    foreach (var item in tel.LstTipologieChiamateNumeroTelefonico)
                    {
                        var prog1 = new ProgrammazioneCheckboxItem();
                        prog1.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog1.Info_Tel.TipoChiamata = item;

                        //Allarmi
                        if (item == NumeroTelefonicoTipologieChiamateType.Allarmi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmEventsMatching;
                        }
                        //AllarmiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.AllarmiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmRestoreEventsMatching;
                        }
                        //Sabotaggi
                        if (item == NumeroTelefonicoTipologieChiamateType.Sabotaggi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperEventsMatching;
                        }
                        //SabotaggiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.SabotaggiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperRestoreEventsMatching;
                        }
                        //Guasti
                        if (item == NumeroTelefonicoTipologieChiamateType.Guasti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultEventsMatching;
                        }
                        //GuastiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.GuastiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultRestoreEventsMatching;
                        }
                        //Inserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Inserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingEventsMatching;
                        }
                        //InserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.InserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingRestoreEventsMatching;
                        }
                        //Disinserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Disinserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingEventsMatching;
                        }
                        //DisinserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingRestoreEventsMatching;
                        }
                        //Esclusioni
                        if (item == NumeroTelefonicoTipologieChiamateType.Esclusioni)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingEventsMatching;
                        }
                        //EsclusioniRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EsclusioniRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingRestoreEventsMatching;
                        }
                        //Emergenza
                        if (item == NumeroTelefonicoTipologieChiamateType.Emergenza)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyEventsMatching;
                        }
                        //EmergenzaRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EmergenzaRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyRestoreEventsMatching;
                        }
                        //Periodici
                        if (item == NumeroTelefonicoTipologieChiamateType.Periodici)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicEventsMatching;
                        }
                        //PeriodiciRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.PeriodiciRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicRestoreEventsMatching;
                        }
                        // Same label and placeholder rules as the other branches.
                        prog1.Descrizione = GetCallTypeDescription(item);
                        prog.SelectedTipoChiamataItems.Add(prog1);
                    }
                    prog.PlaceHolderEtichetta = AppResources.EtichettaText + " " + prog.Descrizione;
                    prog.PlaceHolderNumero = AppResources.NumeroTelefonicoText;

                    if (!isNew)
                        prog.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    WizardSectionTelefoniItems.Add(prog);
                }
                //SIAIP
                else if (tel.TipoNumeroTelefonico == NumeroTelefonicoTipoType.SIAIP)
                {
                    // SIA IP record: Numero holds the receiver address, which EntryHelper.IpToForm
                    // splits into the IP and port that the row keeps in separate fields.
                    SIAIPItem prog = new SIAIPItem();
                    prog.Etichetta = tel.Descrizione;
                    prog.Descrizione = tel.Descrizione;
                    (string ip_, string port_) ip_port = EntryHelper.IpToForm(tel.Numero);
                    // IP and port are stored as the strings returned by IpToForm.
                    string ip = ip_port.ip_;
                    string port = ip_port.port_;
                    prog.IP = ip;
                    prog.Port = port;
                    prog.CodiceCliente = tel.CodiceCliente;
                    prog.IsPollingEnabled = tel.IsPollingEnabled;
                    prog.AlternaCanaliEnabled = tel.IsAlternaCanaliEnabled;
                    // The Nexus port, the polling flag and the channel-alternation flag are copied
                    // only for SIA IP rows.
                    prog.PortNexus = tel.PortaNexus;
                    prog.OriginalEventIndexes = tel.OriginalEventIndexes;
                    prog.NumberType = NumeroTelefonicoTipoType.SIAIP;
                    prog.IsBeingDeleted = false;
                    prog.ReceivesSMS = tel.ReceivesSMS;

                    //Canali
                    prog.SelectedCanaleItems.Clear();
                    // SelectedCanaleItems was emptied just above, so the row ends up with one
                    // channel checkbox. It is Nexus when the record says Nexus, and Lan for Lan or
                    // any other value.
                    var prog5 = new ProgrammazioneCheckboxItem();
                    if (tel.TipoCanale == CanaleTipoType.Lan)
                    {
                        prog5.Descrizione = "Lan";
                        prog5.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog5.Info_Tel.CanaleTipo = CanaleTipoType.Lan;
                    }
                    else if (tel.TipoCanale == CanaleTipoType.Nexus)
                    {
                        prog5.Descrizione = "Nexus";
                        prog5.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog5.Info_Tel.CanaleTipo = CanaleTipoType.Nexus;
                    }
                    else
                    {
                        prog5.Descrizione = "Lan";
                        prog5.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog5.Info_Tel.CanaleTipo = CanaleTipoType.Lan;
                    }
                    prog.SelectedCanaleItems.Add(prog5);
                    // Same call-type-to-flag mapping as in the branches above.
                    foreach (var item in tel.LstTipologieChiamateNumeroTelefonico)
                    {
                        var prog1 = new ProgrammazioneCheckboxItem();
                        prog1.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                        prog1.Info_Tel.TipoChiamata = item;
                        //Allarmi
                        if (item == NumeroTelefonicoTipologieChiamateType.Allarmi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmEventsMatching;
                        }
                        //AllarmiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.AllarmiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.AlarmRestoreEventsMatching;
                        }
                        //Sabotaggi
                        if (item == NumeroTelefonicoTipologieChiamateType.Sabotaggi)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperEventsMatching;
                        }
                        //SabotaggiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.SabotaggiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.TamperRestoreEventsMatching;
                        }
                        //Guasti
                        if (item == NumeroTelefonicoTipologieChiamateType.Guasti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultEventsMatching;
                        }
                        //GuastiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.GuastiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.FaultRestoreEventsMatching;
                        }
                        //Inserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Inserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingEventsMatching;
                        }
                        //InserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.InserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.ArmingRestoreEventsMatching;
                        }
                        //Disinserimenti
                        if (item == NumeroTelefonicoTipologieChiamateType.Disinserimenti)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingEventsMatching;
                        }
                        //DisinserimentiRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.DisarmingRestoreEventsMatching;
                        }
                        //Esclusioni
                        if (item == NumeroTelefonicoTipologieChiamateType.Esclusioni)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingEventsMatching;
                        }
                        //EsclusioniRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EsclusioniRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.BypassingRestoreEventsMatching;
                        }
                        //Emergenza
                        if (item == NumeroTelefonicoTipologieChiamateType.Emergenza)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyEventsMatching;
                        }
                        //EmergenzaRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.EmergenzaRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.EmergencyRestoreEventsMatching;
                        }
                        //Periodici
                        if (item == NumeroTelefonicoTipologieChiamateType.Periodici)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicEventsMatching;
                        }
                        //PeriodiciRestore
                        if (item == NumeroTelefonicoTipologieChiamateType.PeriodiciRestore)
                        {
                            prog1.Info_Tel.AreEventsMatching = tel.PeriodicRestoreEventsMatching;
                        }
                        prog1.Descrizione = GetCallTypeDescription(item);
                        prog.SelectedTipoChiamataItems.Add(prog1);
                    }
                    prog.PlaceHolderEtichetta = AppResources.EtichettaText + " " + prog.Descrizione;
                    prog.PlaceHolderNumero = AppResources.NumeroTelefonicoText;

                    if (!isNew)
                        prog.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    WizardSectionTelefoniItems.Add(prog);
                }
                //Altro
                else
                {
                    // Fallback for any other type, including Sconosciuto without SMS. It builds an
                    // empty Sconosciuto TelefoniItem with only the label and placeholders, and no
                    // number or call types.
                    TelefoniItem prog = new TelefoniItem();
                    prog.Etichetta = tel.Descrizione;
                    prog.Descrizione = tel.Descrizione;
                    prog.NumberType = NumeroTelefonicoTipoType.Sconosciuto;
                    prog.PlaceHolderEtichetta = AppResources.EtichettaText + " " + prog.Descrizione;
                    prog.PlaceHolderNumero = AppResources.NumeroTelefonicoText;
                    if (!isNew)
                        prog.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    WizardSectionTelefoniItems.Add(prog);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AddPhoneAsync ex: " + ex.Message, AppResources.ContinuaText);
            }
            // Runs whether or not an exception occurred.
            IsBusy = false;
        }

        #endregion

        #region Get Type Desc
        /// <summary>
        /// Maps a call type to its localized label. A Restore variant reuses the base label and
        /// appends a space and the localized Restore word. Example: AllarmiRestore gives
        /// EventoAllarmiText + " " + Restore_Text.
        /// </summary>
        string GetCallTypeDescription(NumeroTelefonicoTipologieChiamateType type)
        {
            switch (type)
            {
                case NumeroTelefonicoTipologieChiamateType.Allarmi:
                    return AppResources.EventoAllarmiText;
                case NumeroTelefonicoTipologieChiamateType.AllarmiRestore:
                    return AppResources.EventoAllarmiText + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Sabotaggi:
                    return AppResources.EventoSabotaggiText;
                case NumeroTelefonicoTipologieChiamateType.SabotaggiRestore:
                    return AppResources.EventoSabotaggiText + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Guasti:
                    return AppResources.EventoGuastiText;
                case NumeroTelefonicoTipologieChiamateType.GuastiRestore:
                    return AppResources.EventoGuastiText + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Inserimenti:
                    return AppResources.EventoInserimentiText;
                case NumeroTelefonicoTipologieChiamateType.InserimentiRestore:
                    return AppResources.EventoInserimentiText + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Disinserimenti:
                    return AppResources.EventoDisinserimentiText;
                case NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore:
                    return AppResources.EventoDisinserimentiText + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Esclusioni:
                    return AppResources.EventoEsclusioniText;
                case NumeroTelefonicoTipologieChiamateType.EsclusioniRestore:
                    return AppResources.EventoEsclusioniText + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Periodici:
                    return AppResources.EventiPeriodici_Text;
                case NumeroTelefonicoTipologieChiamateType.PeriodiciRestore:
                    return AppResources.EventiPeriodici_Text + " " + AppResources.Restore_Text;
                case NumeroTelefonicoTipologieChiamateType.Emergenza:
                    return AppResources.EventiEmergenza_Text;
                case NumeroTelefonicoTipologieChiamateType.EmergenzaRestore:
                    return AppResources.EventiEmergenza_Text + " " + AppResources.Restore_Text;
            }
            // Reached for any value not listed above, because the switch has no default case.
            return string.Empty;
        }
        #endregion
        #region AddItemLista
        /// <summary>
        /// Adds a slot of the chosen type. A row cleared by the remove command is reused first, in
        /// place and keeping its label. Only when no row is cleared does it take telList[Count],
        /// the first record not yet shown, set its type and append it through AddPhoneAsync with
        /// isNew true.
        /// </summary>
        public async Task ExecuteAddItemListaCommand(NumeroTelefonicoTipoType type)
        {
            try
            {
                // Same count+1 rule as in AddPhoneAsync, but a reused cleared slot adds no row, and
                // adding stays possible while another cleared slot remains after this one is reused.
                // It is checked again there on the new-slot path.
                int cleared = WizardSectionTelefoniItems.Count(s => s.IsBeingDeleted);
                // Example with a limit of 8: 8 rows with one cleared gives 8 + 0 >= 8 and 1 < 2,
                // so add is hidden because the last free slot is about to be used. With two
                // cleared, add stays visible. With 7 rows and none cleared, 7 + 1 >= 8 hides it.
                if (WizardSectionTelefoniItems.Count + (cleared > 0 ? 0 : 1) >= _maxTelefoniConfigurabili && cleared < 2)
                {
                    IsAddVisible = false;
                }
                else
                {
                    IsAddVisible = true;
                }
                IsRemoveVisible = true;

                // The first cleared row in list order is the one reused.
                PhoneItem phone = WizardSectionTelefoniItems.FirstOrDefault(s => s.IsBeingDeleted);
                int index; PhoneItem newItem; string etichetta;
                if (phone != null)
                {
                    index = WizardSectionTelefoniItems.IndexOf(phone);
                    // Removing the row and reinserting at the same index keeps row order. The
                    // replacement starts empty apart from its label.
                    WizardSectionTelefoniItems.RemoveAt(index);

                    newItem = null;
                    etichetta = phone.Etichetta;
                    //Vocale
                    if (type == NumeroTelefonicoTipoType.Vocale || type == NumeroTelefonicoTipoType.Sconosciuto)
                    {
                        newItem = new TelefoniItem();
                        if (type == NumeroTelefonicoTipoType.Sconosciuto)
                        {
                            newItem.NumberType = NumeroTelefonicoTipoType.Sconosciuto;
                            newItem.ReceivesSMS = true;
                            newItem.BackupReceivesSMS = true;
                        }
                    }
                    //SIA IP
                    else if (type == NumeroTelefonicoTipoType.SIAIP)
                    {
                        newItem = new SIAIPItem();
                    }
                    //Contact ID
                    else if (type == NumeroTelefonicoTipoType.ContactID)
                    {
                        newItem = new ContactIDItem();
                    }
                    newItem.Etichetta = etichetta;
                    // The new row must not keep the deleted mark. Otherwise taps and type edits
                    // would skip it, and the next add would reuse it again.
                    newItem.IsBeingDeleted = false;
                    WizardSectionTelefoniItems.Insert(index, newItem);
                }
                else
                {
                    // The row count equals the number of records already shown, so this is the
                    // next record. If telList has no entry there, the indexer throws and the catch
                    // reports it. The record in the caller's list is changed in place.
                    NumeroTelefonico prog = telList[WizardSectionTelefoniItems.Count];
                    prog.TipoNumeroTelefonico = type;
                    // SMS-only needs ReceivesSMS true to reach the SMS branch of AddPhoneAsync.
                    // Without it the record would fall through to the empty fallback row.
                    if (type == NumeroTelefonicoTipoType.Sconosciuto)
                    {
                        prog.ReceivesSMS = true;
                    }
                    prog.IsBeingDeleted = false;
                    // With isNew true the outline keeps its default. AddPhoneAsync then computes
                    // IsAddVisible again with the plain Count + 1 rule.
                    await AddPhoneAsync(prog, true);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
            }
            IsBusy = false;
        }
        #endregion
        #region Remove item
        Command removeItemListaCommand;
        public Command RemoveItemListaCommand
        {
            // Created on first read. The binding must pass the PhoneItem of the row to clear.
            get { return removeItemListaCommand ?? (removeItemListaCommand = new Command<PhoneItem>(async (p) => await ExecuteRemoveItemListaCommand(p))); }
        }
        /// <summary>
        /// Asks for confirmation and, on yes, clears the row in place instead of removing it. The
        /// row is marked IsBeingDeleted, emptied through Clear and outlined, and stays in the list
        /// so the add command can reuse its position. The index is looked up before the dialog and
        /// used in the callback. If phone is not in the list, IndexOf returns -1 and the indexer
        /// throws before the dialog opens.
        /// </summary>
        public async Task ExecuteRemoveItemListaCommand(PhoneItem phone)
        {
            //Remove the last item: IndexOutofBoundsException (Java)
            if (WizardSectionTelefoniItems.Count == 0)
            {
                return;
            }
            int index = WizardSectionTelefoniItems.IndexOf(phone);
            // The name is read now for the confirmation question, which shows it in single quotes.
            string name = WizardSectionTelefoniItems[index].Etichetta;
            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ConfermaRimozioneText + " " + "'" + name + "'" + "?", AppResources.SiText, AppResources.NoText, async (obj) =>
            {
                if (obj)
                {
                    try
                    {
                        // The list can change while the dialog is open, so emptiness is checked
                        // again here.
                        if (WizardSectionTelefoniItems.Count > 0)
                        {
                            // The mark makes Handle_ItemTappedAsync and EditElementType ignore the
                            // row, and lets the add command pick it for reuse.
                            WizardSectionTelefoniItems[index].IsBeingDeleted = true;
                            WizardSectionTelefoniItems[index].Clear();
                            WizardSectionTelefoniItems[index].OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                        }
                        // Add is shown again because a cleared row can be reused whatever the
                        // limit.
                        IsAddVisible = true;
                        if (WizardSectionTelefoniItems.Count == 0)
                        {
                            IsRemoveVisible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteRemoveItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
                    }
                    // Reset only when the user confirmed.
                    IsBusy = false;
                }
            });
        }
        #endregion
        #region OnTypeSelectCommand Method
        Command onTypeSelectCommand;
        public Command OnTypeSelectCommand
        {
            // Only starts the edit. The chosen type arrives later through the message handler set
            // up by EditElementType.
            get { return onTypeSelectCommand ?? (onTypeSelectCommand = new Command<PhoneItem>((item) =>
                {
                    EditElementType(item);
                })); }
        }
        #endregion
        #region Dropdown item selection
        Command itemTappedCommand;
        public Command ItemTappedCommand
        {
            // Created on first read. The binding must pass the tapped PhoneItem.
            get { return itemTappedCommand ?? (itemTappedCommand = new Command<PhoneItem>(async (item) => await Handle_ItemTappedAsync(item))); }
        }
        /// <summary>
        /// Opens the programming page that matches the row's runtime type, after copying the row's
        /// current values into its Backup fields. The Backup lists receive the same checkbox
        /// objects, not copies, and each is first marked IsSelected. Cleared rows do nothing, and a
        /// PhoneItem of any other type matches no branch and opens nothing.
        /// </summary>
        async Task Handle_ItemTappedAsync(PhoneItem e)
        {
            #region isBeingDeleted
            if (e.IsBeingDeleted) return;
            #endregion
            #region TelefoniItem
            if (e is TelefoniItem)
            {
                TelefoniItem comune = e as TelefoniItem;
                //Backup
                comune.BackupEtichetta = comune.Etichetta;
                comune.BackupNumero = comune.Numero;
                comune.BackupReceivesSMS = comune.ReceivesSMS;
                // Backup lists are rebuilt from scratch on each open, so they hold exactly the
                // current selection.
                comune.BackupSelectedTipoChiamataItems.Clear();
                
                foreach (var tipoBackup in comune.SelectedTipoChiamataItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedTipoChiamataItems.Add(tipoBackup);
                }
                comune.BackupSelectedTipoNumeroTelefonicoItems.Clear();
                foreach (var tipoBackup in comune.SelectedTipoNumeroTelefonicoItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedTipoNumeroTelefonicoItems.Add(tipoBackup);
                }

                // The page's view model receives this row object itself.
                WizardNumeriTelefoniciProgrammazionePage page = new WizardNumeriTelefoniciProgrammazionePage(new WizardNumeriTelefoniciProgrammazioneViewModel(comune));
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
            }
            #endregion
            #region ContactIDItem
            else if (e is ContactIDItem)
            {
                ContactIDItem comune = e as ContactIDItem;
                //Backup
                comune.BackupEtichetta = comune.Etichetta;
                comune.BackupNumero = comune.Numero;
                // ContactID rows also back up CodiceCliente, which the voice rows do not have.
                comune.BackupCodiceCliente = comune.CodiceCliente;
                comune.BackupReceivesSMS = comune.ReceivesSMS;
                comune.BackupSelectedTipoChiamataItems.Clear();
                foreach (var tipoBackup in comune.SelectedTipoChiamataItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedTipoChiamataItems.Add(tipoBackup);
                }
                comune.BackupSelectedTipoNumeroTelefonicoItems.Clear();
                foreach (var tipoBackup in comune.SelectedTipoNumeroTelefonicoItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedTipoNumeroTelefonicoItems.Add(tipoBackup);
                }

                WizardNumeriContactIDProgrammazionePage page = new WizardNumeriContactIDProgrammazionePage(new WizardNumeriContactIDProgrammazioneViewModel(comune));
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
            }
            #endregion
            #region SIAIPItem
            else if (e is SIAIPItem)
            {
                SIAIPItem comune = e as SIAIPItem;
                // SIA IP key handling. If the screen was not confirmed and the key is shown as
                // hex, Key still holds the hex form the last open gave it (a cancelled page changes
                // only BackupKey), so Key is turned back to ASCII from itself.
                comune.isFirstTime = true;
                if(!comune.isScreenConfermato)
                { 
                    if (comune.ShowHexValue)
                    { 
                        comune.Key = EntryHelper.HexToAscii(comune.Key);  // converto l'hex nell'Ascii nella nuova variabile.
                    }
                }                   

                //Backup
                comune.BackupEtichetta = comune.Etichetta;
                comune.BackupReceivesSMS = comune.ReceivesSMS;
                comune.BackupIP = comune.IP;
                comune.BackupPort = comune.Port;
                comune.BackupPortNexus = comune.PortNexus;
                comune.BackupCodiceCliente = comune.CodiceCliente;
                // Every SIA IP setting is backed up, including key length, encryption flag and key
                // display mode. The Key backup taken here is overwritten after the page is
                // created.
                comune.BackupMaxLenghtKey = comune.MaxLenghtKey;
                comune.BackupIsPollingEnabled = comune.IsPollingEnabled;
                comune.BackupAlternaCanaliEnabled = comune.AlternaCanaliEnabled;
                comune.BackupIsCriptato = comune.IsCriptato;
                comune.BackupShowHexValue = comune.ShowHexValue; // se false la chiave sarà mostrata in ASCII, se vera in hex
                comune.BackupKey = comune.Key;

                comune.BackupSelectedCanaleItems.Clear();
                foreach (var tipoBackup in comune.SelectedCanaleItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedCanaleItems.Add(tipoBackup);
                }
                comune.BackupSelectedEncryptionItems.Clear();
                foreach (var tipoBackup in comune.SelectedEncryptionItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedEncryptionItems.Add(tipoBackup);
                }
                comune.BackupSelectedTipoChiamataItems.Clear();
                foreach (var tipoBackup in comune.SelectedTipoChiamataItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedTipoChiamataItems.Add(tipoBackup);
                }
                comune.BackupSelectedTipoNumeroTelefonicoItems.Clear();
                foreach (var tipoBackup in comune.SelectedTipoNumeroTelefonicoItems)
                {
                    tipoBackup.IsSelected = true;
                    comune.BackupSelectedTipoNumeroTelefonicoItems.Add(tipoBackup);
                }

                // The view model is built before Key is converted below, so it sees the key as it
                // stood after the optional hex-to-ASCII step. The row then holds the form chosen
                // by ShowHexValue, and BackupKey is reset to match. isScreenConfermato is cleared,
                // so the next open runs the hex-to-ASCII step again unless the flag has been set
                // true in the meantime.
                WizardNumeriSIAIPProgrammazionePage page = new WizardNumeriSIAIPProgrammazionePage(new WizardNumeriSIAIPProgrammazioneViewModel(comune));
                comune.Key = comune.ConvertKey(comune.ShowHexValue);
                comune.BackupKey = comune.Key;
                comune.isScreenConfermato = false;
                await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
            }
            #endregion
        }
        #endregion 
        #region Edit type selection
        /// <summary>
        /// Starts a type change for a row. It sends "WizardOpenPhonesSheetEdit" with the row's
        /// index, then subscribes for the answer. Cleared rows are ignored. If item is not in the
        /// list, the index sent is -1.
        /// </summary>
        public void EditElementType(PhoneItem item)
        {
            #region isBeingDeleted
            if (item.IsBeingDeleted) return;
            #endregion
            int selectedIndex = WizardSectionTelefoniItems.IndexOf(item);
            // The index comes back in the reply as Item1 and ExecuteTypeSelectionCommand uses it
            // as is, so rows must not move between the request and the reply.
            MessagingCenter.Send(this, "WizardOpenPhonesSheetEdit", selectedIndex);

            // The subscription is made after the send, so a reply sent synchronously from inside
            // that Send call would find no subscriber.
            SubscribeToTypeEditSelection();
        }
        #endregion
        void SubscribeToTypeEditSelection()
        {
            //Open sheet Task. USED WizardOpenPhonesSheetEdit.
            MessagingCenter.Subscribe<WizardContainerPage, (int, string)>(this, "WizardPhoneTypeEditedSelected", async (sender, arg) =>
            {
                // Matching is on localized strings, so the sender must send exactly the same
                // AppResources text.
                if (arg.Item2 == AppResources.ProgOnlySMS_Text)
                {
                    await ExecuteTypeSelectionCommand(arg.Item1, NumeroTelefonicoTipoType.Sconosciuto);
                }
                else if (arg.Item2 == AppResources.VocaleText)
                {
                    await ExecuteTypeSelectionCommand(arg.Item1, NumeroTelefonicoTipoType.Vocale);
                }
                else if (arg.Item2 == AppResources.ContactIDText)
                {
                    await ExecuteTypeSelectionCommand(arg.Item1, NumeroTelefonicoTipoType.ContactID);
                }
                else if (arg.Item2 == AppResources.SIAIPText)
                {
                    await ExecuteTypeSelectionCommand(arg.Item1, NumeroTelefonicoTipoType.SIAIP);
                }
                // Unsubscribing comes after the await, so the listener stays registered while the
                // type change runs.
                MessagingCenter.Unsubscribe<WizardContainerPage, (int, string)>(this, "WizardPhoneTypeEditedSelected");
            });
        }
    }
}
