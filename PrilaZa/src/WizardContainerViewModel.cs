/*
 * Drives a multi-page setup wizard that gathers a panel's programming into one
 * ProgrammazioneContainer and sends it, either through ProgrammazionePanel or, on the access-point
 * route, through the Wi-Fi confirm page's view model. The pages are backed by child view models
 * created in InitProgrammazione and exposed as bindable properties. NextWizardCommand validates
 * the page at CurrentPosition, copies its input into the container or into later pages, picks the
 * next page and pushes it onto StackViste, while PrevWizardCommand pops that history. The page
 * index also indexes MsgWizard, and after each move the history length is written as a page
 * counter into the page view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrilaZa.Models.Programmazione;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using static PrilaZa.WizardContainerViewModel;

namespace PrilaZa
{
    /// <summary>
    /// Three fields carry data between pages. progContainer collects what will be sent.
    /// backupProgContainer keeps the copy taken right after the panel read in the PIN step.
    /// checksContainer keeps the read result that is used when loading sensors and when sending. A
    /// page that reads one of these must come after the page that fills it, and
    /// ExecuteNextWizardCommand keeps that order because it chooses every next page itself.
    /// </summary>
    public class WizardContainerViewModel : ViewModelBaseWizard
    {
        #region Vars
        /// <summary>
        /// Holds a PosWizard value as an int. It is both the page shown and the index used into
        /// MsgWizard.
        /// </summary>
        int _currentPosition;
        /// <summary>
        /// Intro pages. Step 1 supplies the panel model, step 2 the terminal count, step 3 the
        /// cloud, access-point or LAN choice, and step 4 the cloud panel picked from a list. Next
        /// copies each answer into progContainer and into the later intro pages.
        /// </summary>
        WizardIntroStep1ViewModel _wizardIntroStep1ViewModel;
        WizardIntroStep2ViewModel _wizardIntroStep2ViewModel;
        WizardIntroStep3ViewModel _wizardIntroStep3ViewModel;
        WizardIntroStep4ViewModel _wizardIntroStep4ViewModel;

        /// <summary>
        /// Scan pages. The scan view model's Risposta and the result view model's IdTerminaleCloud
        /// decide whether the scan route goes on to the PIN page or goes back.
        /// </summary>
        WizardScansioneViewModel _wizardScansioneViewModel;
        WizardScansioneRisultatoViewModel _wizardScansioneRisultatoViewModel;

        /// <summary>
        /// PIN entry page. The entered PIN is checked by the panel and, once accepted, is kept in
        /// progContainer.PinAttuale.
        /// </summary>
        WizardPINViewModel _wizPinVM;
        /// <summary>
        /// Each _askProgramma* field is a yes/no page whose nullable IsProgrammazioneRichiesta
        /// stays null until the user answers. Next rejects the page while it is null, and uses true
        /// or false to choose between the edit page and the next question.
        /// </summary>
        WizardAskConfermaProgrammareViewModel _askProgrammaPIN;
        WizardModificaPINViewModel _wizModificaPinVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaDescrizione;
        WizardDescrizioneCentraleViewModel _wizDescrizioneCentraleVM;

        WizardAskConfermaProgrammareViewModel _askProgrammaLingua;
        WizardLanguageViewModel _wizLangVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaWifi;
        WizardWifiViewModel _wizWifiVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaAree;
        /// <summary>
        /// Area summary. It is rebuilt from progContainer when the area question is answered, and
        /// its items are converted back into progContainer.ProgAree before the wizard moves on.
        /// </summary>
        WizardResocontoAreeViewModel _wizAreeResocontoVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaTC;
        /// <summary>
        /// Wired-terminal summary. Its items are grouped in WizardSectionTCGroups, which Next walks
        /// to rebuild ProgTerminaliCablati.
        /// </summary>
        WizardTCRiassuntoViewModel _wizTCRiassuntoVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaScenari;
        /// <summary>
        /// Scenario summary. It holds one ScenarioItem per scenario, each with one area entry per
        /// area position, and the area steps refresh those entries by index when areas change.
        /// </summary>
        WizardScenariRiassuntoViewModel _wizScenariRiassuntoVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaTelefoni;
        /// <summary>
        /// Phone summary. Its items are PhoneItem subclasses (TelefoniItem, ContactIDItem or
        /// SIAIPItem), and the class of each item decides which fields Next copies into the phone
        /// list.
        /// </summary>
        WizardNumeriTelefoniciRiassuntoViewModel _wizNumeriTelefoniciRiassuntoVM;
        WizardAskConfermaProgrammareViewModel _askProgrammaSensori;
        WizardSensoreScansioneViewModel _wizSensoreScansioneVM;
        WizardSensoreScansioneRisultatoViewModel _wizSensoreScansioneRisultatoVM;
        WizardSensoreProgrammazioneViewModel _wizSensoreProgrammazioneVM;
        /// <summary>
        /// Sensor summary. It receives the wireless limit from the terminal count, the cloud flag,
        /// the external receiver flag and the area items. Its items become ProgSensori.lstSensori
        /// entries at the sensor step.
        /// </summary>
        WizardSensoreRiassuntoViewModel _wizSensoreRiassunto;

        /// <summary>
        /// Final summary page. It is handed progContainer and loaded when the wizard enters the
        /// send page. Its WizardResocontoItems count decides whether sending may start.
        /// </summary>
        WizardResocontoProgrammazioneViewModel _wizResocontoProgrammazioneVM;
        /// <summary>
        /// Serial entry on the access-point route. The serial typed here is passed, together with
        /// the panel model, to the instructions page.
        /// </summary>
        WizardSerialInputViewModel _wizSerialVM;

        /// <summary>
        /// Access-point route pages, in order: instructions, connection test, network list, network
        /// password, and the confirm page that performs the Wi-Fi programming.
        /// </summary>
        WizardAccessPointInstructionsViewModel _wizAPInstructionsVM;
        WizardP2PConnectionTestViewModel _wizP2PConnectionTestVM;

        WizardAskConfermaProgrammareViewModel _askProgrammaWifiAccessPoint;
        WizardAccessPointWifiListViewModel _wizAPWifiListVM;
        WizardAccessPointWifiPasswordViewModel _wizAPWifiPassVM;
        WizardConfermaProgrammaAPViewModel _wizAPConfirmVM;

        /// <summary>
        /// Set in the PIN step from the panel's language list. When true, the panel read is skipped
        /// and the language page leads straight to the send summary.
        /// </summary>
        public bool needsLanguageProgramming = false;
        /// <summary>
        /// Page titles indexed by CurrentPosition, so the entry order must match PosWizard's values
        /// one to one: 31 entries for 31 members. For example, Sei_PIN_Modifica has value 7 and
        /// shows Wiz_ModCodice_Text, and Ventiquattro_AP_Confirm has value 30 and shows the last
        /// entry. The text is copied into MainMessage after each move.
        /// </summary>
        public String[] MsgWizard = { AppResources.Wiz_QualeCentrale_Text,
            AppResources.Wiz_RisScansione_Text,
            AppResources.Wiz_QuantiTerminali_Text,
            AppResources.Wiz_AskProgMethod_Text,
            AppResources.Wiz_SelCentrale_Text,
            AppResources.Wiz_InsCodice_Text,
            AppResources.Wiz_AskModCodice_Text,
            AppResources.Wiz_ModCodice_Text,
            AppResources.Wiz_AskModDescrizione_Text,
            AppResources.Wiz_ModDescrizione_Text,
            AppResources.Wiz_AskLanguage_Text,
            AppResources.Wiz_ChangeLanguage_Text,
            AppResources.Wiz_AskWifi_Text,
            AppResources.Wiz_Wifi_Text,
            AppResources.Wiz_AskAree_Text,
            AppResources.Wiz_Aree_Text,
            AppResources.Wiz_AskScenari_Text,
            AppResources.Wiz_Scenari_Text,
            AppResources.Wiz_AskTC_Text,
            AppResources.Wiz_TC_Text,
            AppResources.Wiz_AskNumTel_Text,
            AppResources.Wiz_NumTel_Text,
            AppResources.Wiz_AskWireless_Text,
            AppResources.Wiz_Wireless_Text,
            AppResources.Wiz_AskInvia_Text,
            AppResources.Wiz_AskSerial,
            AppResources.Wiz_APInstructions_Title,
            AppResources.Wiz_APConnection_Test,
            AppResources.Wiz_APWifi_List,
            AppResources.Wiz_APWifi_Password,
            AppResources.Wiz_AskInvia_Text
        };
        /// <summary>
        /// Models offered on the selection page and the scan result page. Only Sol is listed.
        /// </summary>
        List<ModelloCentraleType> LstCentraliSupportate = new List<ModelloCentraleType>() { ModelloCentraleType.Sol };
        /// <summary>
        /// Values are implicit and sequential from 0 to 30, so the number word in a name is not its
        /// value once steps share a word. Sei_PIN_Modifica is 7, Tredici_TC_Riassunto is 19 and
        /// Diciotto_InviaProgrammazione is 24. Adding or moving a member shifts every later value,
        /// and MsgWizard must be changed to match.
        /// </summary>
        public enum PosWizard
        {
            ///<summary>Centrale_Selezione</summary>
            Zero_Centrale_Selezione,
            ///<summary>Centrale_RisultatoScansione</summary>
            Uno_Centrale_RisultatoScansione,
            ///<summary>Centrale_Terminali</summary>
            Due_Centrale_Terminali,
            ///<summary>Centrale_Cloud</summary>
            Tre_Centrale_Cloud,
            ///<summary>Centrale_Select</summary>
            Quattro_Centrale_Select,
            ///<summary>PIN</summary>
            Cinque_PIN,
            ///<summary>ASK_PIN_Programmi</summary>
            Sei_ASK_PIN_Programmi,
            ///<summary>PIN_Modifica</summary>
            Sei_PIN_Modifica,
            ///<summary>ASK_Desc_Programmi</summary>
            Sette_ASK_Desc_Programmi,
            ///<summary>Descrizione</summary>
            Sette_Descrizione,
            ///<summary>ASK_Lingua_Programmi</summary>
            Otto_ASK_Lingua_Programmi,
            ///<summary>Lingua_Modifica</summary>
            Otto_Lingua_Modifica,
            ///<summary>ASK_Wifi_Programmi</summary>
            Nove_ASK_Wifi_Programmi,
            ///<summary>Wifi_Modifica</summary>
            Nove_Wifi_Modifica,
            ///<summary>ASK_Aree_Programmi</summary>
            Dieci_ASK_Aree_Programmi,
            ///<summary>Aree_Resoconto</summary>
            Dieci_Aree_Resoconto,
            ///<summary>ASK_Scenari</summary>
            Undici_ASK_Scenari,
            ///<summary>Scenari_Riassunto</summary>
            Undici_Scenari_Riassunto,
            ///<summary>ASK_TC_Programmi</summary>
            Dodici_ASK_TC_Programmi,
            ///<summary>TC_Riassunto</summary>
            Tredici_TC_Riassunto,
            ///<summary>ASK_NumTel_Programmi</summary>
            Quattordici_ASK_NumTel_Programmi,
            ///<summary>NumTel_Riassunto</summary>
            Quindici_NumTel_Riassunto,
            ///<summary>ASK_Sensori_Programmi</summary>
            Sedici_ASK_Sensori_Programmi,
            ///<summary>Sensori_Riassunto</summary>
            Diciassette_Sensori_Riassunto,
            ///<summary>InviaProgrammazione</summary>
            Diciotto_InviaProgrammazione,
            ///<summary>InserisciSeriale</summary>
            Diciannove_InserisciSeriale,
            ///<summary>AccessPoint_Instructions</summary>
            Venti_AccessPoint_Instructions,
            ///<summary>P2P_Connection_Test</summary>
            Ventuno_P2P_Connection_Test,
            ///<summary>AP_Wifi_List</summary>
            Ventidue_AP_Wifi_List,
            ///<summary>AP_Wifi_Password</summary>
            Ventitre_AP_Wifi_Password,
            ///<summary>AP_Confirm</summary>
            Ventiquattro_AP_Confirm
        }
        /// <summary>
        /// History of visited page indices, starting as [0]. Next appends the page it lands on,
        /// Prev removes the last entry and returns to the new last one, and Count is the page
        /// counter. Example: selection, terminal count, cloud choice, panel list gives [0, 2, 3, 4]
        /// and counter "4".
        /// </summary>
        List<int> _stackViste = new List<int>();
        bool _isLastPage;
        bool _isFirstPage;
        bool _showNext;
        /// <summary>
        /// Reset to true at the start of each Next and Prev. Set false whenever a page's input is
        /// rejected, so the view can flag it.
        /// </summary>
        bool _isValid;
        /// <summary>
        /// Set true on entering a summary page whose list is empty, and reset to false at the start
        /// of each Next.
        /// </summary>
        bool _isShowZoom;
        /// <summary>
        /// Progress text shown while sending. It is filled from messages received during the send
        /// and cleared when the send ends.
        /// </summary>
        string _onProgrammazioneMessage;
        string _mainMessage;
        string _scanImageName;
        string _inviaVisualizzaText;
        ObservableCollection<DataTemplate> lstWizard = new ObservableCollection<DataTemplate>();
        #endregion

        #region Proprietà
        /// <summary>
        /// The programming being built. Pages write into it and the send command reads it. Starting
        /// a new wizard and the test command replace it with a fresh instance.
        /// </summary>
        ProgrammazioneContainer progContainer = null;
        /// <summary>
        /// Copy of progContainer taken after the panel's programming is read in the PIN step. When
        /// the user declines to change areas, the area question restores ProgAree from it.
        /// </summary>
        ProgrammazioneContainer backupProgContainer;
        /// <summary>
        /// Result of the panel read, deserialized from JSON in the PIN step. Its
        /// hasExternalTransceiver feeds the sensor pages, and the whole object goes to
        /// InviaProgrammazioneAsync. When language programming is needed, it is a new instance with
        /// only needsLanguageProgramming set.
        /// </summary>
        ChecksContainer checksContainer; // Sensori
        public bool _swipeEnabled = false;
        bool _isReading;
        /// <summary>
        /// Created on first use from App.talmenexManager.GetService(). Each call site checks for
        /// null first, so whichever step runs first creates the instance and later steps reuse it.
        /// </summary>
        private ProgrammazionePanel progPnl;
        private bool _isProgrammazioneInviata;
        /// <summary>
        /// Starts true. The PIN step replaces it with the value read from the panel, and it is then
        /// copied to the sensor summary.
        /// </summary>
        public bool hasExternalTransceiver = true;
        /// <summary>
        /// Backing field for ShowSendViewProgram. It is recomputed whenever IsLastPage or
        /// IsProgrammazioneInviata changes.
        /// </summary>
        bool _showSendViewProgram;

        public string Title { get; set; }

        /// <summary>
        /// True while the wizard waits for the panel to return its languages or its programming.
        /// The change is raised by property name.
        /// </summary>
        public bool IsReading
        {
            get { return _isReading; }
            set
            {
                _isReading = value;
                OnPropertyChanged("IsReading");
            }
        }
        #endregion

        #region Costruttore
        /// <summary>
        /// Sets the title and builds a fresh wizard through InitProgrammazione, so a new instance
        /// opens on the panel selection page.
        /// </summary>
        public WizardContainerViewModel()
        {
            Title = AppResources.ProgrammazioneText;
            InitProgrammazione();
        }

        /// <summary>
        /// Puts the wizard back on its first page. It resets the page flags, restarts the history
        /// at [0], creates new page view models, sets the opening title and a new container, and
        /// renumbers. Answers from a previous run are lost because the pages get fresh view models.
        /// </summary>
        void InitProgrammazione()
        {
            IsLastPage = false;
            IsFirstPage = true;
            ShowNext = false;
            IsValid = true;
            IsShowZoom = false;
            IsReading = false;
            // Set after IsLastPage so that both setters recompute ShowSendViewProgram, and it ends
            // up false.
            IsProgrammazioneInviata = false;
            _stackViste = new List<int>();
            // The first page is kept in the history so that going back from a later page can land
            // on the selection page.
            _stackViste.Add((int)PosWizard.Zero_Centrale_Selezione);
            _wizardScansioneViewModel = new WizardScansioneViewModel();
            _wizardScansioneRisultatoViewModel = new WizardScansioneRisultatoViewModel(LstCentraliSupportate);
            _wizardIntroStep1ViewModel = new WizardIntroStep1ViewModel(LstCentraliSupportate);
            _wizardIntroStep2ViewModel = new WizardIntroStep2ViewModel();
            _wizardIntroStep3ViewModel = new WizardIntroStep3ViewModel();
            _wizardIntroStep4ViewModel = new WizardIntroStep4ViewModel();
            _askProgrammaPIN = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaDescrizione = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaLingua = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaWifi = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaAree = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaScenari = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaTC = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaTelefoni = new WizardAskConfermaProgrammareViewModel();
            _askProgrammaSensori = new WizardAskConfermaProgrammareViewModel();

            _askProgrammaWifiAccessPoint = new WizardAskConfermaProgrammareViewModel();

            _wizPinVM = new WizardPINViewModel();
            _wizModificaPinVM = new WizardModificaPINViewModel();
            _wizDescrizioneCentraleVM = new WizardDescrizioneCentraleViewModel();
            _wizLangVM = new WizardLanguageViewModel();
            _wizWifiVM = new WizardWifiViewModel();
            _wizAreeResocontoVM = new WizardResocontoAreeViewModel();
            _wizScenariRiassuntoVM = new WizardScenariRiassuntoViewModel();
            _wizTCRiassuntoVM = new WizardTCRiassuntoViewModel();
            _wizNumeriTelefoniciRiassuntoVM = new WizardNumeriTelefoniciRiassuntoViewModel();
            _wizSensoreScansioneVM = new WizardSensoreScansioneViewModel();
            _wizSensoreScansioneRisultatoVM = new WizardSensoreScansioneRisultatoViewModel();
            _wizSensoreRiassunto = new WizardSensoreRiassuntoViewModel();
            _wizResocontoProgrammazioneVM = new WizardResocontoProgrammazioneViewModel();
            _wizSerialVM = new WizardSerialInputViewModel();

            _wizAPInstructionsVM = new WizardAccessPointInstructionsViewModel();
            _wizP2PConnectionTestVM = new WizardP2PConnectionTestViewModel();
            _wizAPWifiListVM = new WizardAccessPointWifiListViewModel();
            _wizAPWifiPassVM = new WizardAccessPointWifiPasswordViewModel();
            _wizAPConfirmVM = new WizardConfermaProgrammaAPViewModel();

            MainMessage = AppResources.Wiz_QualeCentrale_Text;
            InviaVisualizzaText = AppResources.Invia_Text;
            ScanImageName = "ic_scan.png";
            progContainer = new ProgrammazioneContainer();
            // The history has one entry at this point, so every page counter reads "1".
            AggiornaNumerazione();
        }
        #endregion

        #region Scene

        /// <summary>
        /// Returns the live container, not a copy. Changes the caller makes are what will be sent.
        /// </summary>
        public ProgrammazioneContainer GetProgContainer()
        {
            return progContainer;
        }

        public string ScanImageName
        {
            get { return _scanImageName; }
            set
            {
                _scanImageName = value;
                RaisePropertyChanged(() => ScanImageName);
            }
        }

        public string InviaVisualizzaText
        {
            get { return _inviaVisualizzaText; }
            set
            {
                _inviaVisualizzaText = value;
                RaisePropertyChanged(() => InviaVisualizzaText);
            }
        }
        /// <summary>
        /// The setter replaces the whole history and notifies. Next and Prev change _stackViste in
        /// place, which raises no change for this property.
        /// </summary>
        public List<int> StackViste
        {
            get { return _stackViste; }
            set
            {
                _stackViste = value;
                RaisePropertyChanged(() => StackViste);
            }
        }

        /// <summary>
        /// Holds a PosWizard value as an int. It indexes MsgWizard after every move, so a value
        /// outside 0 to 30 throws there.
        /// </summary>
        public int CurrentPosition
        {
            get { return _currentPosition; }
            set
            {
                _currentPosition = value;
                RaisePropertyChanged(() => CurrentPosition);
            }
        }

        public bool SwipeEnabled
        {
            get { return _swipeEnabled; }
            set
            {
                _swipeEnabled = value;
                RaisePropertyChanged(() => SwipeEnabled);
            }
        }

        /// <summary>
        /// Besides notifying, it recomputes ShowSendViewProgram. Last page with nothing sent yet
        /// gives true; last page after a send gives false.
        /// </summary>
        public bool IsLastPage
        {
            get { return _isLastPage; }
            set
            {
                _isLastPage = value;
                RaisePropertyChanged(() => IsLastPage);
                ShowSendViewProgram = _isLastPage && !IsProgrammazioneInviata;
            }
        }

        /// <summary>
        /// True only on the selection page. InitProgrammazione, a new wizard and going back to page
        /// 0 set it; leaving page 0 through Next clears it.
        /// </summary>
        public bool IsFirstPage
        {
            get { return _isFirstPage; }
            set
            {
                _isFirstPage = value;
                RaisePropertyChanged(() => IsFirstPage);
            }
        }

        /// <summary>
        /// Prev hides ShowNext on pages 0, 2 and 3. Next hides it on the send summary, the network
        /// list and the access-point confirm page, and shows it again on the cloud choice and
        /// password routes.
        /// </summary>
        public bool ShowNext
        {
            get { return _showNext; }
            set
            {
                _showNext = value;
                RaisePropertyChanged(() => ShowNext);
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool IsShowZoom
        {
            get { return _isShowZoom; }
            set
            {
                _isShowZoom = value;
                RaisePropertyChanged(() => IsShowZoom);
            }
        }

        /// <summary>
        /// Set after a successful send on either route and cleared by a new wizard. Like
        /// IsLastPage, it recomputes ShowSendViewProgram.
        /// </summary>
        public bool IsProgrammazioneInviata
        {
            get { return _isProgrammazioneInviata; }
            set
            {
                _isProgrammazioneInviata = value;
                RaisePropertyChanged(() => IsProgrammazioneInviata);
                ShowSendViewProgram = _isLastPage && !IsProgrammazioneInviata;
            }
        }

        /// <summary>
        /// The setter is public, but any later change of IsLastPage or IsProgrammazioneInviata
        /// overwrites the value with their combination.
        /// </summary>
        public bool ShowSendViewProgram
        {
            get { return _showSendViewProgram; }
            set
            {
                this._showSendViewProgram = value;
                RaisePropertyChanged(() => ShowSendViewProgram);
            }
        }
        /// <summary>
        /// Title for the current page. Next and Prev set it to MsgWizard[CurrentPosition] after
        /// each move.
        /// </summary>
        public string MainMessage
        {
            get => _mainMessage;
            set
            {
                _mainMessage = value;
                RaisePropertyChanged(() => MainMessage);
            }
        }

        public string OnProgrammazioneMessage
        {
            get => _onProgrammazioneMessage;
            set
            {
                _onProgrammazioneMessage = value;
                RaisePropertyChanged(() => OnProgrammazioneMessage);
            }
        }

        Command newWizardCommand;
        /// <summary>
        /// Created on first access and then cached. The other commands use the same lazy pattern.
        /// </summary>
        public Command NewWizardCommand => newWizardCommand ?? (newWizardCommand = new Command(async () => await ExecuteNewWizardCommand()));

        /// <summary>
        /// Starts over. It clears the scan response, resets the page flags, and rebuilds the page
        /// view models and the container through InitProgrammazione. Any error is tracked and
        /// shown, and IsBusy is cleared whichever way the method exits.
        /// </summary>
        async Task ExecuteNewWizardCommand()
        {
            try
            {
                IsBusy = true;

                CurrentPosition = 0;
                IsFirstPage = true;
                // Clears the scan response so that the scan route does not reuse an earlier
                // result.
                WizardScansioneViewModel.Risposta = String.Empty;
                IsLastPage = false;
                ShowNext = false;
                IsProgrammazioneInviata = false;
                progContainer = new ProgrammazioneContainer();
                InitProgrammazione();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage("Errore ExecutePrevWizardCommand", ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        Command positionSelectedCommand;
        public Command PositionSelectedCommand => positionSelectedCommand ?? (positionSelectedCommand = new Command(async () => await ExecutePositionSelectedCommand()));

        /// <summary>
        /// Refreshes the ShowAnimation flags of the five summary pages. All five are switched off,
        /// then only the page at CurrentPosition may get it back, and only when its list is empty.
        /// Example: on the scenario summary with no scenarios, ShowAnimation is true there and
        /// false on the other four. Exceptions are swallowed, and IsBusy is cleared in the finally.
        /// </summary>
        async Task ExecutePositionSelectedCommand()
        {
            await Task.Run(() =>
            {
                IsBusy = true;
                // The flags are switched off first so that leaving a summary page stops its
                // animation, even when the new page is not a summary.
                _wizTCRiassuntoVM.ShowAnimation = false;
                _wizNumeriTelefoniciRiassuntoVM.ShowAnimation = false;
                _wizScenariRiassuntoVM.ShowAnimation = false;
                _wizSensoreRiassunto.ShowAnimation = false;
                _wizAreeResocontoVM.ShowAnimation = false;
                try
                {
                    switch (CurrentPosition)
                    {
                        case ((int)PosWizard.Dieci_Aree_Resoconto):
                            // Example: with three area items the flag stays false; with none it
                            // becomes true.
                            _wizAreeResocontoVM.ShowAnimation = !(_wizAreeResocontoVM.WizardSectionAreeItems.Count > 0);
                            break;
                        case ((int)PosWizard.Undici_Scenari_Riassunto):
                            _wizScenariRiassuntoVM.ShowAnimation = !(_wizScenariRiassuntoVM.WizardSectionScenariItems.Count > 0);
                            break;
                        case ((int)PosWizard.Tredici_TC_Riassunto):
                            _wizTCRiassuntoVM.ShowAnimation = !(_wizTCRiassuntoVM.WizardSectionTCItems.Count > 0);
                            break;
                        case ((int)PosWizard.Quindici_NumTel_Riassunto):
                            _wizNumeriTelefoniciRiassuntoVM.ShowAnimation = !(_wizNumeriTelefoniciRiassuntoVM.WizardSectionTelefoniItems.Count > 0);
                            break;
                        case ((int)PosWizard.Diciassette_Sensori_Riassunto):
                            _wizSensoreRiassunto.ShowAnimation = !(_wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Count > 0);
                            break;
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    IsBusy = false;
                }
            });
        }
        #endregion

        #region Comandi
        Command prevWizardCommand;
        public Command PrevWizardCommand => prevWizardCommand ?? (prevWizardCommand = new Command(async () => await ExecutePrevWizardCommand()));

        /// <summary>
        /// Goes back one page. It drops the current page from the history, shows the previous
        /// entry, then resets ShowNext, the title and the page counters. The try block contains no
        /// await, so a call through PrevWizardCommand.Execute finishes the move before Execute
        /// returns.
        /// </summary>
        async Task ExecutePrevWizardCommand()
        {
            IsValid = true;
            IsLastPage = false;
            IsBusy = true;

            try
            {
                // Needs at least two entries. With only [0], the list becomes empty, the next
                // lookup uses index -1, and the throw is caught and shown. Example: [0, 2, 3]
                // becomes [0, 2] and the wizard returns to page 2.
                _stackViste.RemoveAt(_stackViste.Count - 1);
                CurrentPosition = _stackViste[_stackViste.Count - 1];
                // ShowNext is hidden on the selection, terminal count and cloud choice pages, and
                // shown on every other page reached by going back.
                if (CurrentPosition != ((int)PosWizard.Zero_Centrale_Selezione) && CurrentPosition != ((int)PosWizard.Due_Centrale_Terminali) && CurrentPosition != ((int)PosWizard.Tre_Centrale_Cloud))
                {
                    ShowNext = true;
                }
                else
                {
                    ShowNext = false;
                }

                // Returning to the selection page clears the scan response and marks the first
                // page.
                if (CurrentPosition == ((int)PosWizard.Zero_Centrale_Selezione))
                {
                    WizardScansioneViewModel.Risposta = String.Empty;
                    IsFirstPage = true;
                }
                else if (CurrentPosition == ((int)PosWizard.Dieci_Aree_Resoconto))
                {
                    int numAree = progContainer.ProgAree.LstAree.Count;
                }
                // The title is looked up in MsgWizard by index, then every page counter is set to
                // the shortened history length.
                MainMessage = MsgWizard[CurrentPosition];
                AggiornaNumerazione();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage("Errore ExecutePrevWizardCommand", ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Extracts one 4-bit half of a byte: hi_lo 0 gives the low nibble, and any other value
        /// gives the high nibble. Example: data 0xA7 gives 0x07 for hi_lo 0 and 0x0A for hi_lo 1.
        /// </summary>
        public static byte RestituisciNibble(byte hi_lo, byte data)
        {
            if (hi_lo == 0)
                return ((byte)(data & 0x0F));
            else
                return ((byte)((data & 0xF0) >> 4));
        }

        Command nextWizardCommand;
        public Command NextWizardCommand => nextWizardCommand ?? (nextWizardCommand = new Command(async () => await ExecuteNextWizardCommand()));

        /// <summary>
        /// Validates the page at CurrentPosition, copies its input into progContainer or into later
        /// pages, and picks the next page. A rejection returns early, which skips the title change,
        /// the history push and the renumbering at the end, so the wizard does not move; the scan
        /// result page goes back instead. Accepted pages fall through to the common tail. Errors
        /// thrown by any step, panel calls included, are tracked and shown, and IsBusy is cleared
        /// in the finally.
        /// </summary>
        async Task ExecuteNextWizardCommand()
        {
            IsBusy = true;
            // Zoom and validity are reset on every press. The branch for the next page turns zoom
            // back on when that page's list is empty.
            IsShowZoom = false;
            IsValid = true;
            try
            {
                switch (CurrentPosition)
                {
                    #region Zero_Centrale_Selezione
                    // Model selection: an unknown model is rejected. The chosen model is stored
                    // and passed to steps 2 to 4, and the terminal count is reset to unknown so
                    // that step 2 must be answered for this model. The wizard then jumps to the
                    // terminal count page, skipping the scan result page.
                    case ((int)PosWizard.Zero_Centrale_Selezione):
                        if (_wizardIntroStep1ViewModel.ModelloCentrale != ModelloCentraleType.Sconosciuta)
                        {
                            progContainer.TipoCentrale = _wizardIntroStep1ViewModel.ModelloCentrale;
                            _wizardIntroStep2ViewModel.NumeroTerminali = NumeroTerminaliCentraleType.Sconosciuto;
                            _wizardIntroStep4ViewModel.TipoCentraleRequired = progContainer.TipoCentrale;
                            _wizardIntroStep2ViewModel.ModelloCentrale = progContainer.TipoCentrale;
                            _wizardIntroStep3ViewModel.SetModel(progContainer.TipoCentrale);
                            // Loads the terminal count options for the model just set, so
                            // ModelloCentrale must be assigned before this call.
                            _wizardIntroStep2ViewModel.LoadItemsCommand.Execute(null);

                            CurrentPosition = (int)PosWizard.Due_Centrale_Terminali;
                            IsFirstPage = false;
                        }
                        else
                        {
                            IsValid = false;
                            return;
                        }
                        break;
                    #endregion

                    #region Uno_Centrale_RisultatoScansione
                    // Scan result: needs a non-empty scan response and a cloud terminal id. With
                    // both, the scanned model, terminal count, firmware, serial and description
                    // are copied and the wizard goes to the PIN page. Otherwise it goes back one
                    // page instead of marking this page invalid.
                    case ((int)PosWizard.Uno_Centrale_RisultatoScansione):

                        if (!String.IsNullOrEmpty(_wizardScansioneViewModel.Risposta))
                        {
                            if (_wizardScansioneRisultatoViewModel.IdTerminaleCloud != null)
                            {
                                // The enclosing branch already requires a non-null id, so this
                                // sets isCloud to true for every scanned panel.
                                progContainer.isCloud = _wizardScansioneRisultatoViewModel.IdTerminaleCloud != null;
                                _wizSensoreRiassunto.IsOnCloud = progContainer.isCloud;
                                _wizDescrizioneCentraleVM.Descrizione = _wizardScansioneRisultatoViewModel.DescrizioneCentrale;
                                progContainer.TipoCentrale = _wizardScansioneRisultatoViewModel.ModelloCentrale;
                                progContainer.NumeroTerminali = _wizardScansioneRisultatoViewModel.NumeroTerminaliCentrale;
                                progContainer.IdTerminaleCloud = _wizardScansioneRisultatoViewModel.IdTerminaleCloud;
                                progContainer.VersioneFirmwareMajor = _wizardScansioneRisultatoViewModel.FirmwareVersionMajor;
                                progContainer.VersioneFirmwareMinor = _wizardScansioneRisultatoViewModel.FirmwareVersionMinor;
                                progContainer.Seriale = _wizardScansioneRisultatoViewModel.SerialeScansionato;
                                InviaVisualizzaText = AppResources.Invia_Text;

                                // The wireless limit follows the terminal count only for Sol;
                                // Prime and any other model get 0. For Sol the value is the
                                // integer value of the NumeroTerminali enum.
                                switch (progContainer.TipoCentrale)
                                {
                                    case ModelloCentraleType.Sol:
                                        _wizSensoreRiassunto.MaxWirelessConfigurabili = (int)progContainer.NumeroTerminali;
                                        break;
                                    case ModelloCentraleType.Prime:
                                        _wizSensoreRiassunto.MaxWirelessConfigurabili = 0;
                                        break;
                                    default:
                                        _wizSensoreRiassunto.MaxWirelessConfigurabili = 0;
                                        break;
                                }


                                CurrentPosition = (int)PosWizard.Cinque_PIN;
                            }
                            else
                            {
                                // Going back pops this page from the history. The return then
                                // skips the push at the end, so the history does not gain an
                                // entry.
                                PrevWizardCommand.Execute(null);
                                return;
                            }
                        }
                        else
                        {
                            PrevWizardCommand.Execute(null);
                            return;
                        }

                        break;
                    #endregion

                    #region Due_Centrale_Terminali
                    // Terminal count: an unknown count is rejected. The count goes to the
                    // container and to step 4, and sets the sensor summary's wireless limit with
                    // the same model rule as the scan route.
                    case ((int)PosWizard.Due_Centrale_Terminali):
                        if (_wizardIntroStep2ViewModel.NumeroTerminali != NumeroTerminaliCentraleType.Sconosciuto)
                        {
                            WizardIntroStep3ViewModel.CountPage = Convert.ToString(_stackViste.Count + 1);
                            progContainer.NumeroTerminali = _wizardIntroStep2ViewModel.NumeroTerminali;
                            _wizardIntroStep4ViewModel.NumeroTerminaliRequired = progContainer.NumeroTerminali;
                            switch (progContainer.TipoCentrale)
                            {
                                case ModelloCentraleType.Sol:
                                    _wizSensoreRiassunto.MaxWirelessConfigurabili = (int)progContainer.NumeroTerminali;
                                    break;
                                case ModelloCentraleType.Prime:
                                    _wizSensoreRiassunto.MaxWirelessConfigurabili = 0;
                                    break;
                                default:
                                    _wizSensoreRiassunto.MaxWirelessConfigurabili = 0;
                                    break;
                            }

                            CurrentPosition = (int)PosWizard.Tre_Centrale_Cloud;
                        }
                        else
                        {
                            IsValid = false;
                            return;
                        }

                        break;
                    #endregion

                    #region Tre_Centrale_Cloud
                    // Connection choice: IsOnCloud is a nullable answer, and null is rejected. Any
                    // earlier cloud id and serial are cleared, then one of three routes follows.
                    // Cloud goes to the panel list. Access point goes to serial entry. LAN marks
                    // sensors for programming and jumps straight to the sensor summary with
                    // InviaVisualizzaText set to Visualizza_Text.
                    case ((int)PosWizard.Tre_Centrale_Cloud):
                        if (_wizardIntroStep3ViewModel.IsOnCloud != null)
                        {
                            progContainer.progType = _wizardIntroStep3ViewModel.ProgType;
                            progContainer.isCloud = (bool)_wizardIntroStep3ViewModel.IsOnCloud;
                            _wizSensoreRiassunto.IsOnCloud = (bool)_wizardIntroStep3ViewModel.IsOnCloud;

                            // Cleared so that a panel picked on an earlier pass through the list
                            // is not carried into a new choice.
                            progContainer.IdTerminaleCloud = null;
                            _wizardIntroStep4ViewModel.IdTerminaleCloud = null;
                            progContainer.Seriale = String.Empty;
                            ShowNext = true;

                            if ((bool)_wizardIntroStep3ViewModel.IsOnCloud)
                            {
                                InviaVisualizzaText = AppResources.Invia_Text;
                                CurrentPosition = (int)PosWizard.Quattro_Centrale_Select;
                                // Asks the step 4 list to refresh. The message carries "Ok" as the
                                // sender and the list view as the argument.
                                MessagingCenter.Send("Ok", "WizardStep4RefreshList", _wizardIntroStep4ViewModel.ListView);
                            }
                            else
                            {
                                // On the non-cloud branch IsAccessPoint must hold a value: casting
                                // a null bool? throws, and the outer catch shows the error.
                                if ((bool)_wizardIntroStep3ViewModel.IsAccessPoint) // Access point
                                {
                                    InviaVisualizzaText = AppResources.Invia_Text;
                                    CurrentPosition = (int)PosWizard.Diciannove_InserisciSeriale;
                                }
                                else //LAN
                                {
                                    InviaVisualizzaText = AppResources.Visualizza_Text;
                                    progContainer.IdTerminaleCloud = null;
                                    // The LAN route skips the question pages, so the sensor answer
                                    // and ProgSensori.IsProgrammata are set here. The sensor step
                                    // rejects a null IsProgrammata.
                                    _askProgrammaSensori.IsProgrammazioneRichiesta = true;
                                    progContainer.ProgSensori.IsProgrammata = true;
                                    IsShowZoom = _wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Count == 0;
                                    CurrentPosition = (int)PosWizard.Diciassette_Sensori_Riassunto;
                                }
                            }
                        }
                        else
                        {
                            IsValid = false;
                            return;
                        }
                        break;
                    #endregion

                    #region Quattro_Centrale_Select
                    // Cloud panel selection: a panel must be picked. Its id, title and serial are
                    // stored, then the panel's block state is checked. An unblocked panel must
                    // match the model chosen on page 0, and it supplies the terminal count and
                    // firmware. A blocked panel can be unlocked by fetching a code with
                    // ExecuteGetDeviceCSS and sending it with ExecuteSendCSSCommand. Every failure
                    // shows a message and stays on this page.
                    case ((int)PosWizard.Quattro_Centrale_Select):
                        if (_wizardIntroStep4ViewModel.IdTerminaleCloud != null)
                        {
                            progContainer.IdTerminaleCloud = _wizardIntroStep4ViewModel.IdTerminaleCloud;
                            // Prefills the description page with the title of the panel picked
                            // from the list.
                            _wizDescrizioneCentraleVM.Descrizione = _wizardIntroStep4ViewModel.SelectedWizardItem.Title;
                            progContainer.Seriale = _wizardIntroStep4ViewModel.SerialNumberSelected;

                            if (progPnl == null) progPnl = new ProgrammazionePanel(App.talmenexManager.GetService());

                            // Any Data value other than "OK" is handled as blocked. Status then
                            // tells whether the block query itself succeeded (0) or failed; on
                            // failure its ErrMsg is shown.
                            RespBase respBlock = await progPnl.VerificaBloccoCentrale((int)progContainer.IdTerminaleCloud);
                            if (respBlock.Data != "OK")
                            {
                                //Terminale bloccato
                                IsValid = false;
                                // Declining the unlock prompt leaves IsValid false and stays on
                                // this page.
                                if (respBlock.Status == 0)
                                {
                                    if (await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                                    {
                                        Message = AppResources.ProgErrHW5_Text + Environment.NewLine + AppResources.WishUnlockText,
                                        OkText = AppResources.SiText,
                                        CancelText = AppResources.NoText,
                                        Title = AppResources.Warning_SEC
                                    }))
                                    {
                                        RespBase respCss = await ExecuteGetDeviceCSS(progContainer.Seriale);

                                        // A non-zero status from the code request ends the step
                                        // with a message chosen by that status. Status 19 instead
                                        // sends the token reset message and returns without a
                                        // dialog.
                                        if (respCss.Status != 0)
                                        {
                                            if (respCss.Status == 19)//Sessione scaduta
                                            {
                                                MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                                                return;
                                            }

                                            if (respCss.Status == 4)
                                            {
                                                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText);
                                                return;
                                            }
                                            else
                                            {
                                                if (respCss.Status == 112)
                                                {
                                                    //Codice ID2: '112' - URW licenza disattivata
                                                    await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 1)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS1Text, AppResources.ContinuaText);
                                                    return;
                                                }
                                                else if (respCss.Status == 113)
                                                {
                                                    //Codice ID2: '113' - URW licenza attivata
                                                    await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 2)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS2Text, AppResources.ContinuaText);
                                                    return;
                                                }
                                                else if (respCss.Status == 114)
                                                {
                                                    //Codice ID2: '114' - URW identificativo errato
                                                    await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 3)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS3Text, AppResources.ContinuaText);
                                                    return;
                                                }
                                                else if (respCss.Status == 115)
                                                {
                                                    //Codice ID2: '115' - URW problema di licenza non specificato
                                                    await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 4)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS4Text, AppResources.ContinuaText);
                                                    return;
                                                }
                                                else if (respCss.Status == 116)
                                                {
                                                    //Codice ID2: '116' - URW licenza scaduta
                                                    await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 5)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS5Text, AppResources.ContinuaText);
                                                    return;
                                                }
                                                else if (respCss.Status == 117)
                                                {
                                                    //Codice ID2: '117' - URW licenza limite raggiunto
                                                    await App.dialog.ShowMessage(AppResources.AttenzioneText + " (SEC 6)", AppResources.Error_SEC_Text + Environment.NewLine + AppResources.ErroreCSS6Text, AppResources.ContinuaText);
                                                    return;
                                                }
                                                else
                                                {
                                                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText, respCss.ErrMsg, AppResources.ContinuaText);
                                                    return;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // Status 0 with empty Data leaves nothing to send, so
                                            // the ErrMsg is shown and the step stops.
                                            if (String.IsNullOrEmpty(respCss.Data))
                                            {
                                                await App.dialog.ShowMessage(AppResources.AttenzioneText, respCss.ErrMsg, AppResources.ContinuaText);
                                                return;
                                            }
                                        }

                                        // The fetched code is sent to the panel by cloud id. Only
                                        // Status 0 lets the wizard continue to the PIN page, with
                                        // IsValid restored.
                                        RespBase respSendCss = await ExecuteSendCSSCommand((int)progContainer.IdTerminaleCloud, respCss.Data);

                                        if (respSendCss.Status != 0)
                                        {
                                            await App.dialog.ShowMessage(AppResources.AttenzioneText, respSendCss.ErrMsg, AppResources.ContinuaText);
                                            return;
                                        }
                                        IsValid = true;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    await App.dialog.ShowMessage(AppResources.AttenzioneText, respBlock.ErrMsg, AppResources.ContinuaText);
                                    return;
                                }
                            }
                            else
                            {
                                //Terminale sbloccato
                                if (progContainer.TipoCentrale == _wizardIntroStep4ViewModel.TipoCentraleSelected)
                                {
                                    progContainer.NumeroTerminali = _wizardIntroStep4ViewModel.NumeroTerminaliSelected;
                                    progContainer.VersioneFirmwareMinor = _wizardIntroStep4ViewModel.FirmwareVersionMinorSelected;
                                    progContainer.VersioneFirmwareMajor = _wizardIntroStep4ViewModel.FirmwareVersionMajorSelected;

                                }
                                else
                                {
                                    IsValid = false;
                                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErrTipoCentrale_Text, AppResources.ContinuaText);
                                    return;
                                }
                            }
                            CurrentPosition = (int)PosWizard.Cinque_PIN;
                        }
                        else
                        {
                            IsValid = false;
                            return;
                        }
                        break;
                    #endregion

                    #region Cinque_PIN
                    // PIN: must be non-blank and at least 4 characters long. The panel work runs
                    // only when Settings.IsInternetRequired is true. Otherwise none of it runs,
                    // CurrentPosition stays on this page, and the common tail still appends this
                    // page to the history.
                    case ((int)PosWizard.Cinque_PIN):
                        {
                            if (String.IsNullOrWhiteSpace(_wizPinVM.PIN))
                            {
                                IsValid = false;
                                return;
                            }
                            if (_wizPinVM.PIN.Length < 4)
                            {
                                IsValid = false;
                                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErrNumeroCifre_Text, AppResources.ContinuaText);
                                return;
                            }
                            if (Settings.IsInternetRequired)
                            {
                                try
                                {
                                    IsBusy = true;
                                    if (progPnl == null) progPnl = new ProgrammazionePanel(App.talmenexManager.GetService());
                                    // Open handles are closed before the PIN check, which goes
                                    // through progPnl together with the current container.
                                    await App.talmenexManager.DirectCloseAllHandles();


                                    RespBase respConfPin = await progPnl.CheckPinInstallatore(_wizPinVM.PIN, progContainer);

                                    // Any non-zero status is reported as a wrong PIN, whatever its
                                    // cause.
                                    if (respConfPin.Status != 0)
                                    {
                                        IsBusy = false;

                                        IsValid = false;
                                        await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ProgErrPINErrato_Text, AppResources.ContinuaText);
                                        return;
                                    }
                                    // Stored only after the panel accepts it. The PIN change step
                                    // compares the new values against _wizPinVM.PIN.
                                    progContainer.PinAttuale = _wizPinVM.PIN;

                                    // Only firmware 2.4 or later is asked for its languages (see
                                    // IsFirmwareHigherThan). Older firmware never needs language
                                    // programming here.
                                    if (IsFirmwareHigherThan(2, 4))
                                    {
                                        IsReading = true;
                                        RespGetLanguages respLang;

                                        respLang = await progPnl.GetAvailableLanguages();
                                        IsReading = false;

                                        if (respLang.Status == 0)
                                        {
                                            this.WizardLanguageViewModel.SetLanguages(respLang.Data.AvailableLanguages, respLang.Data.SelectedIndex);

                                            // A selected index outside the list means the panel
                                            // has no valid language yet. Example: with 3
                                            // languages, index 3 or -1 sets the flag, and index 0
                                            // to 2 clears it.
                                            if (respLang.Data.SelectedIndex > respLang.Data.AvailableLanguages.Count - 1 || respLang.Data.SelectedIndex < 0)
                                            {
                                                needsLanguageProgramming = true;
                                            }
                                            else
                                            {
                                                needsLanguageProgramming = false;
                                            }
                                        }
                                        else
                                        {
                                            needsLanguageProgramming = false;
                                            // A failed language read is thrown into the outer
                                            // catch, so the wizard stays on the PIN page and shows
                                            // the error.
                                            throw new Exception(respLang.ErrMsg);
                                        }
                                    }
                                    else
                                    {
                                        needsLanguageProgramming = false;
                                    }

                                    // The programming is read only when no language programming is
                                    // needed. ReadProgrammingAsync receives progContainer, and the
                                    // response Data is parsed as a ChecksContainer.
                                    if (!needsLanguageProgramming)
                                    {
                                        IsReading = true;
                                        RespBase respProg = await progPnl.ReadProgrammingAsync(progContainer);

                                        if (respProg.Status != 0)
                                        {
                                            IsReading = false;
                                            throw new Exception(respProg.ErrMsg);
                                        }

                                        checksContainer = JsonConvert.DeserializeObject<ChecksContainer>(respProg.Data); // Sensori

                                        IsReading = false;
                                        hasExternalTransceiver = checksContainer.hasExternalTransceiver;
                                        _wizSensoreRiassunto.hasExternalReceiver = hasExternalTransceiver;
                                    }
                                    else
                                    {
                                        checksContainer = new ChecksContainer();
                                        checksContainer.needsLanguageProgramming = true;
                                    }

                                    // The backup is taken after the read, so it holds the panel's
                                    // state before any edits. The area question uses it to undo
                                    // area changes.
                                    backupProgContainer = new ProgrammazioneContainer(progContainer);
                                }
                                finally
                                {
                                    IsBusy = false;
                                }

                                // Missing language: language programming is forced and the wizard
                                // jumps to the language page, where selecting a language leads
                                // straight to sending.
                                if (needsLanguageProgramming)
                                {
                                    progContainer.ProgLingua.IsProgrammata = true;
                                    _askProgrammaLingua.IsProgrammazioneRichiesta = true;
                                    CurrentPosition = (int)PosWizard.Otto_Lingua_Modifica;
                                }
                                else
                                {
                                    // The trimmed PIN is compared with "9999" to pick the route.
                                    // Equal leads to the question about changing the PIN; any
                                    // other PIN skips it with IsAggiornaPIN false.
                                    if (_wizPinVM.PIN.Trim() == "9999")
                                    {
                                        CurrentPosition = (int)PosWizard.Sei_ASK_PIN_Programmi;
                                    }
                                    else
                                    {
                                        _askProgrammaPIN.IsProgrammazioneRichiesta = false;
                                        progContainer.IsAggiornaPIN = false;
                                        CurrentPosition = (int)PosWizard.Sette_ASK_Desc_Programmi;
                                    }
                                }
                            }
                            break;
                        }
                    #endregion

                    #region Sei_ASK_PIN_Programmi
                    // PIN change question: null is rejected. The answer becomes IsAggiornaPIN and
                    // chooses between the PIN change page and the description question.
                    case ((int)PosWizard.Sei_ASK_PIN_Programmi):
                        if (_askProgrammaPIN.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        else if (_askProgrammaPIN.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            progContainer.IsAggiornaPIN = (bool)_askProgrammaPIN.IsProgrammazioneRichiesta;
                            CurrentPosition = (int)PosWizard.Sei_PIN_Modifica;
                        }
                        else
                        {
                            //modifica = false
                            progContainer.IsAggiornaPIN = (bool)_askProgrammaPIN.IsProgrammazioneRichiesta;
                            CurrentPosition = (int)PosWizard.Sette_ASK_Desc_Programmi;
                        }

                        break;
                    #endregion

                    #region Sei_PIN_Modifica
                    // New PIN: both fields must be non-blank, the new one at least 4 characters,
                    // the two equal, and different from the current PIN after trimming. Example:
                    // with current "1234", a new "1234 " confirmed as "1234 " passes the match
                    // check but fails the last one. The accepted value becomes PinAggiornato.
                    case ((int)PosWizard.Sei_PIN_Modifica):


                        if (String.IsNullOrWhiteSpace(_wizModificaPinVM.PINAggiornato) || String.IsNullOrWhiteSpace(_wizModificaPinVM.PINVerificaAggiornato))
                        {
                            IsValid = false;
                            return;
                        }
                        if (_wizModificaPinVM.PINAggiornato.Length < 4)
                        {
                            IsValid = false;
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErrNumeroCifre_Text, AppResources.ContinuaText);
                            return;
                        }
                        if (_wizModificaPinVM.PINAggiornato != _wizModificaPinVM.PINVerificaAggiornato)
                        {
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErrCodiciNonCorrispondono_Text, AppResources.ContinuaText);
                            IsValid = false;
                            return;
                        }
                        if (_wizPinVM.PIN.Trim() == _wizModificaPinVM.PINAggiornato.Trim())
                        {
                            IsValid = false;
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErrPINUguali_Text, AppResources.ContinuaText);
                            return;
                        }
                        progContainer.PinAggiornato = _wizModificaPinVM.PINAggiornato;
                        CurrentPosition = (int)PosWizard.Sette_ASK_Desc_Programmi;
                        break;
                    #endregion

                    #region Sette_ASK_Desc_Programmi
                    // Description question: null is rejected. Yes goes to the description page. No
                    // skips it and goes to the language question on firmware 2.4 or later,
                    // otherwise to the Wi-Fi question. This test repeats IsFirmwareHigherThan(2,
                    // 4) inline, and both parse the version strings with int.Parse, so a missing
                    // version throws.
                    case ((int)PosWizard.Sette_ASK_Desc_Programmi):
                        if (_askProgrammaDescrizione.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        else if (_askProgrammaDescrizione.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            progContainer.IsAggiornaDescrizione = _askProgrammaDescrizione.IsProgrammazioneRichiesta;
                            CurrentPosition = (int)PosWizard.Sette_Descrizione;
                        }
                        else
                        {
                            //modifica = false
                            progContainer.IsAggiornaDescrizione = _askProgrammaDescrizione.IsProgrammazioneRichiesta;
                            if (int.Parse(progContainer.VersioneFirmwareMajor) == 2)
                            {
                                if (int.Parse(progContainer.VersioneFirmwareMinor) >= 4)
                                {
                                    //va a lingua
                                    CurrentPosition = (int)PosWizard.Otto_ASK_Lingua_Programmi;
                                }
                                else
                                {
                                    //va a wifi
                                    CurrentPosition = (int)PosWizard.Nove_ASK_Wifi_Programmi;
                                }
                            }
                            else if (int.Parse(progContainer.VersioneFirmwareMajor) > 2)
                            {
                                //va a lingua
                                CurrentPosition = (int)PosWizard.Otto_ASK_Lingua_Programmi;
                            }
                            else
                            {
                                //va a wifi
                                CurrentPosition = (int)PosWizard.Nove_ASK_Wifi_Programmi;
                            }
                        }
                        break;
                    #endregion

                    #region Sette_Descrizione
                    // Description: must be non-blank. It is stored as NomeCentrale, then the same
                    // firmware rule picks the language question or the Wi-Fi question.
                    case ((int)PosWizard.Sette_Descrizione):
                        if (String.IsNullOrWhiteSpace(_wizDescrizioneCentraleVM.Descrizione))
                        {
                            IsValid = false;
                            return;
                        }

                        progContainer.NomeCentrale = _wizDescrizioneCentraleVM.Descrizione;

                        if (IsFirmwareHigherThan(2, 4))
                        {
                            CurrentPosition = (int)PosWizard.Otto_ASK_Lingua_Programmi;
                        }
                        else
                        {
                            CurrentPosition = (int)PosWizard.Nove_ASK_Wifi_Programmi;
                        }
                        break;
                    #endregion

                    #region Otto_ASK_Lingua_Programmi
                    // Language question: null is rejected. On yes, the available languages are
                    // read again so the language page shows the panel's list and its current
                    // choice.
                    case ((int)PosWizard.Otto_ASK_Lingua_Programmi):
                        if (_askProgrammaLingua.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        progContainer.ProgLingua.IsProgrammata = (bool)_askProgrammaLingua.IsProgrammazioneRichiesta;
                        if ((bool)_askProgrammaLingua.IsProgrammazioneRichiesta == true)
                        {
                            RespGetLanguages respLingue = await progPnl.GetAvailableLanguages();
                            this.WizardLanguageViewModel.SetLanguages(respLingue.Data.AvailableLanguages, respLingue.Data.SelectedIndex);
                            CurrentPosition = (int)PosWizard.Otto_Lingua_Modifica;
                        }
                        else
                        {

                            CurrentPosition = (int)PosWizard.Nove_ASK_Wifi_Programmi;
                        }
                        break;
                    #endregion

                    #region Otto_Lingua_Modifica
                    // Language: a negative SelectedIndex means nothing is picked. When the PIN
                    // step forced language programming, the summary is loaded and the wizard ends
                    // on the send page. Otherwise it continues to the Wi-Fi question.
                    case ((int)PosWizard.Otto_Lingua_Modifica):
                        if (this.WizardLanguageViewModel.SelectedIndex < 0)
                        {
                            IsValid = false;
                            return;
                        }

                        progContainer.ProgLingua.SelectedIndex = this.WizardLanguageViewModel.SelectedIndex;

                        if (needsLanguageProgramming)
                        {
                            _wizResocontoProgrammazioneVM.ProgContainer = this.progContainer;
                            _wizResocontoProgrammazioneVM.LoadItemsCommand.Execute(null);
                            CurrentPosition = (int)PosWizard.Diciotto_InviaProgrammazione;
                            IsLastPage = true;
                            ShowNext = false;
                        }
                        else
                        {
                            CurrentPosition = (int)PosWizard.Nove_ASK_Wifi_Programmi;
                        }
                        break;
                    #endregion

                    #region Nove_ASK_Wifi_Programmi
                    // Wi-Fi question: null is rejected. On yes, the Wi-Fi page is prefilled from
                    // the container so existing values can be edited.
                    case ((int)PosWizard.Nove_ASK_Wifi_Programmi):
                        if (_askProgrammaWifi.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        progContainer.ProgWifi.IsProgrammata = (bool)_askProgrammaWifi.IsProgrammazioneRichiesta;
                        if ((bool)_askProgrammaWifi.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            _wizWifiVM.Ssid = progContainer.ProgWifi.Ssid;
                            _wizWifiVM.Password = progContainer.ProgWifi.Password;

                            CurrentPosition = (int)PosWizard.Nove_Wifi_Modifica;
                        }
                        else
                        {
                            CurrentPosition = (int)PosWizard.Dieci_ASK_Aree_Programmi;
                        }
                        break;
                    #endregion

                    #region Nove_Wifi_Modifica
                    // Wi-Fi settings: the SSID must be non-blank. The password is stored as
                    // entered, including when it is empty.
                    case ((int)PosWizard.Nove_Wifi_Modifica):
                        if (String.IsNullOrWhiteSpace(_wizWifiVM.Ssid))
                        {
                            IsValid = false;
                            return;
                        }

                        progContainer.ProgWifi.Ssid = _wizWifiVM.Ssid;
                        progContainer.ProgWifi.Password = _wizWifiVM.Password;

                        CurrentPosition = (int)PosWizard.Dieci_ASK_Aree_Programmi;
                        break;
                    #endregion

                    #region Dieci_ASK_Aree_Programmi
                    // Area question: null is rejected. A no restores ProgAree from the backup
                    // taken after the panel read, which discards edits made on an earlier pass.
                    // Then the area limit is set by model, and the area summary and the area lists
                    // of the sensor, scenario and wired-terminal pages are rebuilt. The wizard
                    // goes to the area summary on yes, or to the scenario question on no.
                    case ((int)PosWizard.Dieci_ASK_Aree_Programmi):
                        if (_askProgrammaAree.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        else if (_askProgrammaAree.IsProgrammazioneRichiesta == false)
                        {
                            // Caso di reset: ce lo riportiamo dalla scansione iniziale.
                            progContainer.ProgAree = new ProgrammazioneAree(backupProgContainer.ProgAree);
                        }

                        // Area limits by model: Sol 5, Prime 100, any other model 0.
                        switch (progContainer.TipoCentrale)
                        {
                            case ModelloCentraleType.Sol:
                                _wizAreeResocontoVM.MaxAreeConfigurabili = 5;
                                break;
                            case ModelloCentraleType.Prime:
                                _wizAreeResocontoVM.MaxAreeConfigurabili = 100;
                                break;
                            default:
                                _wizAreeResocontoVM.MaxAreeConfigurabili = 0;
                                break;
                        }
                        progContainer.ProgAree.IsProgrammata = (bool)_askProgrammaAree.IsProgrammazioneRichiesta;
                        // Zoom is shown when the area summary is empty at this point.
                        IsShowZoom = _wizAreeResocontoVM.WizardSectionAreeItems.Count == 0;

                        bool IsAreeAggiornate = _wizAreeResocontoVM.IsAreeAggiornate;
                        // Questo flag indica se aree modificate sul Db dopo l'ultima programmazione. Aggiorniamo le duplicazioni.
                        _wizAreeResocontoVM.IsAreeAggiornate = false;

                        ProgrammazioneAree.Aree temparea;
                        // When the container has areas, every page holding area lists is refilled
                        // from them. The area summary is refilled through AddAreaAsync, the sensor
                        // page gets the same AreeItem objects, the scenario page gets new items
                        // built from descriptions, and the wired-terminal page gets new AreeItem
                        // copies. With no areas these lists are left as they were.
                        if (progContainer.ProgAree.LstAree.Count > 0)
                        {
                            _wizAreeResocontoVM.WizardSectionAreeItems.Clear();

                            foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                            {
                                await _wizAreeResocontoVM.AddAreaAsync(item);
                            }

                            _wizSensoreRiassunto.Lst_IN_AreeItems.Clear();

                            foreach (AreeItem item in _wizAreeResocontoVM.WizardSectionAreeItems)
                            {
                                _wizSensoreRiassunto.Lst_IN_AreeItems.Add(item);
                            }

                            _wizScenariRiassuntoVM.LstAreeItems.Clear();

                            foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                            {
                                _wizScenariRiassuntoVM.LstAreeItems.Add(new ScenarioAreeItem(item.Descrizione));
                            }

                            _wizTCRiassuntoVM.Lst_IN_AreeItems.Clear();

                            foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                            {
                                _wizTCRiassuntoVM.Lst_IN_AreeItems.Add(new AreeItem(item));
                            }
                        }
                        // The container's areas are then rebuilt from the summary items, so
                        // ProgAree holds exactly what the summary shows. Example: two areas read
                        // from the panel give two AreeItem objects, which become two new Aree
                        // entries.
                        progContainer.ProgAree.LstAree.Clear();
                        temparea = null;
                        foreach (AreeItem item in _wizAreeResocontoVM.WizardSectionAreeItems)
                        {
                            temparea = GetAreaFromAreeItem(item);
                            progContainer.ProgAree.LstAree.Add(temparea);
                        }

                        // For each area index i, every other page's per-area entry at that index
                        // is refreshed to the current area while earlier choices are kept. Each
                        // scenario and each wireless sensor must already have an entry at index i,
                        // or the list indexer throws.
                        for (int i = 0; i < progContainer.ProgAree.LstAree.Count; i++)
                        {
                            ProgrammazioneAree.Aree area = progContainer.ProgAree.LstAree[i];
                            foreach (ScenarioItem scena in _wizScenariRiassuntoVM.WizardSectionScenariItems)
                            {
                                // Preserviamo le scelte che eventualmente ho già fatto.
                                ProgrammazioneCheckboxItem oldCheck = scena.LstAreeItems[i].BackupSelectedTipoInserimentoItems.First();
                                scena.LstAreeItems[i] = new ScenarioAreeItem(area.Descrizione);
                                scena.LstAreeItems[i].BackupSelectedTipoInserimentoItems.Add(oldCheck);
                                scena.LstAreeItems[i].SelectedTipoInserimentoItems.Add(oldCheck);
                            }

                            foreach (ProgrammazioneTerminaliCablati.TerminaleCablato item in progContainer.ProgTerminaliCablati.LstTerminaliCablati)
                            {
                                // Selections are kept by position. A wired terminal with areas [A,
                                // B, C] and B selected remembers index 1, and after the rebuild
                                // the new copy at index 1 is selected again. If the area count
                                // drops to 2, a selection at index 2 is dropped.
                                List<int> OldSelections = new List<int>();
                                for (int j = 0; j < item.LstIN_AreeAssociate.Count; j++)
                                {
                                    if (item.LstIN_AreeAssociate[j].IsSelezionata)
                                    {
                                        OldSelections.Add(j);
                                    }
                                }

                                item.LstIN_AreeAssociate.Clear();
                                for (int j = 0; j < progContainer.ProgAree.LstAree.Count; j++)
                                {
                                    item.LstIN_AreeAssociate.Add(new ProgrammazioneAree.Aree(progContainer.ProgAree.LstAree[j]));

                                    if (OldSelections.Contains(j))
                                    {
                                        item.LstIN_AreeAssociate[j].IsSelezionata = true;
                                    }
                                }
                            }

                            foreach (SensoreItem item in _wizSensoreRiassunto.WizardSectionSensoriWirelessItems)
                            {
                                // Replaces the sensor's membership entry at index i with an item
                                // built from the current area.
                                item.LstAreaAppartenenzaItems[i] = new AreeItem(area);
                            }
                        }

                        if (!(bool)_askProgrammaAree.IsProgrammazioneRichiesta)
                        {
                            CurrentPosition = (int)PosWizard.Undici_ASK_Scenari;
                        }
                        else
                        {
                            CurrentPosition = (int)PosWizard.Dieci_Aree_Resoconto;
                        }

                        break;
                    #endregion

                    #region Dieci_Aree_Resoconto
                    // Area summary: items outlined in RedErrorBoxColor block the step, and items
                    // outlined in RedWarningBoxColor need the user's confirmation. Both colors are
                    // read from application resources, so the keys must exist there. The container
                    // and the area lists are then rebuilt in the reverse order used by the area
                    // question, and the wizard goes to the scenario question.
                    case ((int)PosWizard.Dieci_Aree_Resoconto):
                        var listAree = _wizAreeResocontoVM.WizardSectionAreeItems.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedErrorBoxColor"]).ToList();
                        if (listAree.Count > 0)
                        {
                            IsValid = false;
                            return;
                        }

                        listAree = _wizAreeResocontoVM.WizardSectionAreeItems.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedWarningBoxColor"]).ToList();
                        if (listAree.Count > 0)
                        {
                            IsValid = false;
                            if (!await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                            {
                                Message = AppResources.WizDefault,
                                OkText = AppResources.SiText,
                                CancelText = AppResources.AnnullaText,
                                Title = AppResources.AttenzioneText
                            }))
                            {
                                return;
                            }
                        }
                        bool IsAreeAggiornate2 = _wizAreeResocontoVM.IsAreeAggiornate;
                        // Questo flag indica se aree modificate sul Db dopo l'ultima programmazione. Aggiorniamo le duplicazioni.
                        _wizAreeResocontoVM.IsAreeAggiornate = false;
                        // Here the summary items are the source: their values overwrite the
                        // container's areas before the summary is refilled from the container.
                        progContainer.ProgAree.LstAree.Clear();
                        ProgrammazioneAree.Aree temparea2 = null;
                        foreach (AreeItem item in _wizAreeResocontoVM.WizardSectionAreeItems)
                        {
                            temparea2 = GetAreaFromAreeItem(item);
                            progContainer.ProgAree.LstAree.Add(temparea2);
                        }


                        if (progContainer.ProgAree.LstAree.Count > 0)
                        {
                            _wizAreeResocontoVM.WizardSectionAreeItems.Clear();

                            foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                            {
                                await _wizAreeResocontoVM.AddAreaAsync(item);
                            }

                            _wizSensoreRiassunto.Lst_IN_AreeItems.Clear();

                            foreach (AreeItem item in _wizAreeResocontoVM.WizardSectionAreeItems)
                            {
                                _wizSensoreRiassunto.Lst_IN_AreeItems.Add(item);
                            }

                            _wizScenariRiassuntoVM.LstAreeItems.Clear();

                            foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                            {
                                _wizScenariRiassuntoVM.LstAreeItems.Add(new ScenarioAreeItem(item.Descrizione));
                            }

                            _wizTCRiassuntoVM.Lst_IN_AreeItems.Clear();

                            foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                            {
                                _wizTCRiassuntoVM.Lst_IN_AreeItems.Add(new AreeItem(item));
                            }
                        }
                        for (int i = 0; i < progContainer.ProgAree.LstAree.Count; i++)
                        {
                            ProgrammazioneAree.Aree area = progContainer.ProgAree.LstAree[i];
                            foreach (ScenarioItem scena in _wizScenariRiassuntoVM.WizardSectionScenariItems)
                            {
                                // Preserviamo le scelte che eventualmente ho già fatto.
                                ProgrammazioneCheckboxItem oldCheck = scena.LstAreeItems[i].SelectedTipoInserimentoItems.First();
                                scena.LstAreeItems[i] = new ScenarioAreeItem(area.Descrizione);
                                scena.LstAreeItems[i].BackupSelectedTipoInserimentoItems.Add(oldCheck);
                                scena.LstAreeItems[i].SelectedTipoInserimentoItems.Add(oldCheck);
                            }

                            foreach (ProgrammazioneTerminaliCablati.TerminaleCablato item in progContainer.ProgTerminaliCablati.LstTerminaliCablati)
                            {
                                List<int> OldSelections = new List<int>();
                                for (int j = 0; j < item.LstIN_AreeAssociate.Count; j++)
                                {
                                    if (item.LstIN_AreeAssociate[j].IsSelezionata)
                                    {
                                        OldSelections.Add(j);
                                    }
                                }

                                item.LstIN_AreeAssociate.Clear();
                                for (int j = 0; j < progContainer.ProgAree.LstAree.Count; j++)
                                {
                                    item.LstIN_AreeAssociate.Add(new ProgrammazioneAree.Aree(progContainer.ProgAree.LstAree[j]));

                                    if (OldSelections.Contains(j))
                                    {
                                        item.LstIN_AreeAssociate[j].IsSelezionata = true;
                                    }
                                }
                            }

                            foreach (SensoreItem item in _wizSensoreRiassunto.WizardSectionSensoriWirelessItems)
                            {
                                item.LstAreaAppartenenzaItems[i] = new AreeItem(area);
                            }
                        }

                        if (!(bool)_askProgrammaAree.IsProgrammazioneRichiesta)
                        {
                            CurrentPosition = (int)PosWizard.Undici_ASK_Scenari;
                        }
                        else
                        {
                            CurrentPosition = (int)PosWizard.Undici_ASK_Scenari;
                        }


                        break;
                    #endregion

                    #region Undici_ASK_Scenari
                    // Scenario question: null is rejected. On yes, the scenario limit is set by
                    // model (Sol 30, Prime 100, otherwise 0), icons are loaded when internet is
                    // required or available, missing area items are filled, and the container's
                    // scenarios are loaded into the summary. On no, only IsProgrammata is stored
                    // and the wired-terminal question follows.
                    case ((int)PosWizard.Undici_ASK_Scenari):
                        if (_askProgrammaScenari.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        if ((bool)_askProgrammaScenari.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            switch (progContainer.TipoCentrale)
                            {
                                case ModelloCentraleType.Sol:
                                    _wizScenariRiassuntoVM.MaxScenariConfigurabili = 30;
                                    break;
                                case ModelloCentraleType.Prime:
                                    _wizScenariRiassuntoVM.MaxScenariConfigurabili = 100;
                                    break;
                                default:
                                    _wizScenariRiassuntoVM.MaxScenariConfigurabili = 0;
                                    break;
                            }
                            progContainer.ProgScenari.IsProgrammata = (bool)_askProgrammaScenari.IsProgrammazioneRichiesta;


                            if ((!Settings.IsInternetRequired) && (Connectivity.NetworkAccess != NetworkAccess.Internet))
                            {
                                _wizScenariRiassuntoVM.LstIcone = new List<byte[]>();
                                _wizScenariRiassuntoVM.Idicona = new List<byte>();
                            }
                            else
                            {
                                try
                                {
                                    IsBusy = true;
                                    if (progPnl == null) progPnl = new ProgrammazionePanel(App.talmenexManager.GetService());

                                    int intIcone = 65535;
                                    // Needs a cloud id, because the cast from the nullable
                                    // IdTerminaleCloud throws on null. A non-zero status leaves
                                    // the icon lists as they were.
                                    RespIcone respLang = await progPnl.LeggiIcone(intIcone, (int)progContainer.IdTerminaleCloud);
                                    if (respLang.Status == 0)
                                    {
                                        this.WizardScenariRiassuntoViewModel.LstIcone = respLang.Icona;
                                        this.WizardScenariRiassuntoViewModel.Idicona = respLang.Idicona;
                                    }
                                }
                                finally
                                {
                                    IsBusy = false;
                                }
                            }
                            // Fills the area summary and the scenario area list only when the
                            // container has areas but the summary is still empty. Each area item's
                            // label becomes the scenario area name.
                            if (progContainer.ProgAree.LstAree.Count > 0 && _wizAreeResocontoVM.WizardSectionAreeItems.Count <= 0)
                            {
                                foreach (ProgrammazioneAree.Aree item in progContainer.ProgAree.LstAree)
                                {
                                    await _wizAreeResocontoVM.AddAreaAsync(item);
                                }

                                ScenarioAreeItem temp = null;
                                foreach (AreeItem item in _wizAreeResocontoVM.WizardSectionAreeItems)
                                {
                                    temp = new ScenarioAreeItem(item.Etichetta);
                                    _wizScenariRiassuntoVM.LstAreeItems.Add(temp);
                                }
                            }

                            // With no scenarios in the container, the summary keeps whatever items
                            // it already holds.
                            if (progContainer.ProgScenari.LstScenari.Count > 0)
                            {
                                _wizScenariRiassuntoVM.WizardSectionScenariItems.Clear();

                                await _wizScenariRiassuntoVM.AddScenariosAsync(progContainer.ProgScenari.LstScenari);
                            }

                            IsShowZoom = _wizScenariRiassuntoVM.WizardSectionScenariItems.Count == 0;

                            CurrentPosition = (int)PosWizard.Undici_Scenari_Riassunto;
                        }
                        else
                        {
                            progContainer.ProgScenari.IsProgrammata = (bool)_askProgrammaScenari.IsProgrammazioneRichiesta;
                            CurrentPosition = (int)PosWizard.Dodici_ASK_TC_Programmi;
                        }
                        break;
                    #endregion

                    #region Undici_Scenari_Riassunto
                    // Scenario summary: error outlines block the step, and warning outlines need
                    // confirmation. Each scenario item becomes a Scenari with its label, icon id
                    // and one AreaScenario per area. An area with no inserting type selected
                    // rejects the page.
                    case ((int)PosWizard.Undici_Scenari_Riassunto):
                        var list = _wizScenariRiassuntoVM.WizardSectionScenariItems.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedErrorBoxColor"]).ToList();
                        if (list.Count > 0)
                        {
                            IsValid = false;
                            return;
                        }

                        list = _wizScenariRiassuntoVM.WizardSectionScenariItems.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedWarningBoxColor"]).ToList();
                        if (list.Count > 0)
                        {
                            IsValid = false;
                            if (!await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                            {
                                Message = AppResources.WizDefault,
                                OkText = AppResources.SiText,
                                CancelText = AppResources.AnnullaText,
                                Title = AppResources.AttenzioneText
                            }))
                            {
                                return;
                            }
                        }

                        // Scenario records are built from scratch, so any field of the old
                        // container entry that the summary item does not supply is not kept.
                        ProgrammazioneScenari.Scenari tempScene = null;
                        for (int index = 0; index < _wizScenariRiassuntoVM.WizardSectionScenariItems.Count; index++)
                        {
                            ScenarioItem item = _wizScenariRiassuntoVM.WizardSectionScenariItems[index];

                            tempScene = new ProgrammazioneScenari.Scenari();
                            tempScene.Descrizione = item.Etichetta;
                            tempScene.IdIcona = item.IdIcona;

                            foreach (ScenarioAreeItem area in item.LstAreeItems)
                            {
                                if (area.SelectedTipoInserimentoItems.Count <= 0)
                                {
                                    IsValid = false;
                                    return;
                                }
                                tempScene.LstAreeAssociate.Add(GetAreaFromScenarioAreeItem(area));
                            }

                            // Written back by index. Scenarios beyond those in the container are
                            // appended.
                            if (index < progContainer.ProgScenari.LstScenari.Count)
                                progContainer.ProgScenari.LstScenari[index] = tempScene;
                            else
                                progContainer.ProgScenari.LstScenari.Add(tempScene);
                        }
                        CurrentPosition = (int)PosWizard.Dodici_ASK_TC_Programmi;
                        break;
                    #endregion

                    #region Dodici_ASK_TC_Programmi
                    // Wired-terminal question: null is rejected. On yes, the limit is set by model
                    // (Sol 2, Prime 100, otherwise 0) and the summary is reloaded from the
                    // container, replacing any items it held. On no, only IsProgrammata is stored.
                    case ((int)PosWizard.Dodici_ASK_TC_Programmi):
                        if (_askProgrammaTC.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        if ((bool)_askProgrammaTC.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            switch (progContainer.TipoCentrale)
                            {
                                case ModelloCentraleType.Sol:
                                    _wizTCRiassuntoVM.MaxTCConfigurabili = 2;
                                    break;
                                case ModelloCentraleType.Prime:
                                    _wizTCRiassuntoVM.MaxTCConfigurabili = 100;
                                    break;
                                default:
                                    _wizTCRiassuntoVM.MaxTCConfigurabili = 0;
                                    break;
                            }
                            progContainer.ProgTerminaliCablati.IsProgrammata = (bool)_askProgrammaTC.IsProgrammazioneRichiesta;

                            _wizTCRiassuntoVM.WizardSectionTCItems.Clear();

                            await _wizTCRiassuntoVM.AddTCsAsync(progContainer.ProgTerminaliCablati.LstTerminaliCablati);

                            IsShowZoom = _wizTCRiassuntoVM.WizardSectionTCItems.Count == 0;
                            CurrentPosition = (int)PosWizard.Tredici_TC_Riassunto;
                        }
                        else
                        {

                            progContainer.ProgTerminaliCablati.IsProgrammata = (bool)_askProgrammaTC.IsProgrammazioneRichiesta;
                            CurrentPosition = (int)PosWizard.Quattordici_ASK_NumTel_Programmi;
                        }
                        break;
                    #endregion

                    #region Tredici_TC_Riassunto
                    // Wired-terminal summary: items in every group are checked for error and
                    // warning outlines, as on the other summaries. The container's list is then
                    // cleared and, when IsProgrammata is true, refilled from the summary items.
                    // With false or null it stays empty.
                    case ((int)PosWizard.Tredici_TC_Riassunto):
                        List<TerminaleCablatoItem> listErr = new List<TerminaleCablatoItem>();
                        foreach (TCGroup item in _wizTCRiassuntoVM.WizardSectionTCGroups)
                        {
                            listErr.AddRange(item.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedErrorBoxColor"]).ToList());
                        }

                        if (listErr.Count > 0)
                        {
                            IsValid = false;
                            return;
                        }

                        List<TerminaleCablatoItem> listWarn = new List<TerminaleCablatoItem>();
                        foreach (TCGroup item in _wizTCRiassuntoVM.WizardSectionTCGroups)
                        {
                            listWarn.AddRange(item.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedWarningBoxColor"]).ToList());
                        }

                        if (listWarn.Count > 0)
                        {
                            IsValid = false;
                            if (!await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                            {
                                Message = AppResources.WizDefault,
                                OkText = AppResources.SiText,
                                CancelText = AppResources.AnnullaText,
                                Title = AppResources.AttenzioneText
                            }))
                            {
                                return;
                            }
                        }

                        progContainer.ProgTerminaliCablati.LstTerminaliCablati.Clear();
                        if (progContainer.ProgTerminaliCablati.IsProgrammata.HasValue)
                        {
                            if ((bool)progContainer.ProgTerminaliCablati.IsProgrammata)
                            {
                                ProgrammazioneTerminaliCablati.TerminaleCablato temp = null;
                                foreach (TCGroup g in _wizTCRiassuntoVM.WizardSectionTCGroups)
                                {
                                    foreach (TerminaleCablatoItem item in g)
                                    {
                                        // Each terminal record is built new from its summary item,
                                        // carrying over its label, physical index and input/output
                                        // flag.
                                        temp = new ProgrammazioneTerminaliCablati.TerminaleCablato();
                                        temp.Descrizione = item.Etichetta;

                                        temp.isInputOutput = item.IsInputOutput;
                                        temp.PhysicalIndex = item.PhysicalIndex;
                                        // Only items with a selected terminal type reach the
                                        // container, and an item with none is dropped. Example:
                                        // three items, one of them without a type, give two
                                        // container entries.
                                        if (item.SelectedTipoTerminale.Count > 0)
                                        {
                                            if (item.SelectedTipoTerminale[0].Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                                            {
                                                temp.TipoTeminaleCablato = TerminaleCablatoTipoType.In;
                                                // Associated areas are written only when at least
                                                // one is selected. In that case every input area is
                                                // written, with IsSelezionata marking the chosen
                                                // ones. Example: areas A, B, C with B selected give
                                                // three entries, and only B is flagged.
                                                if (item.Selected_IN_AreeItems.Count > 0)
                                                {
                                                    foreach (AreeItem ite in item.Lst_IN_AreeItems)
                                                    {
                                                        ProgrammazioneAree.Aree par = GetAreaFromAreeItem(ite);
                                                        par.IsSelezionata = item.Selected_IN_AreeItems.Contains(ite);
                                                        temp.LstIN_AreeAssociate.Add(par);
                                                    }
                                                }

                                                // Balance and activation time each take the first
                                                // selected option. Options take every selected one.
                                                if (item.Selected_IN_BilanciamentoItems.Count > 0)
                                                {
                                                    temp.IN_TipoBilanciamento = item.Selected_IN_BilanciamentoItems[0].Info_CT.IN_TipoBilanciamento;
                                                }

                                                if (item.Selected_IN_TempiAttivazioneItems.Count > 0)
                                                {
                                                    temp.IN_TipoInserimentoTerminaleCablato = item.Selected_IN_TempiAttivazioneItems[0].Info_CT.IN_TipoInserimentoTerminaleCablato;
                                                }

                                                foreach (ProgrammazioneCheckboxItem ite in item.Selected_IN_OpzioniItems)
                                                {
                                                    temp.LstIN_OpzioniTerminaleCablato.Add(ite.Info_CT.IN_OpzioniTerminaleCablato);
                                                }
                                            }
                                            else if (item.SelectedTipoTerminale[0].Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                                            {
                                                temp.TipoTeminaleCablato = TerminaleCablatoTipoType.Out;
                                                // Output: the monostable time comes from
                                                // Value_OUT_Uscita, the stable type and the unit
                                                // from the first selected option of each, and the
                                                // events from all selected ones.
                                                temp.OUT_TempoMonostabile = item.Value_OUT_Uscita;

                                                if (item.Selected_OUT_TipoUscitaItems.Count > 0)
                                                {
                                                    temp.OUT_TipoStabileTerminaleCablato = item.Selected_OUT_TipoUscitaItems[0].Info_CT.OUT_TipoStabileTerminaleCablato;
                                                }
                                                if (item.Selected_OUT_UnitaMisuraItems.Count > 0)
                                                {
                                                    temp.OUT_UnitaMisura = item.Selected_OUT_UnitaMisuraItems[0].Info_CT.OUT_UnitaMisura;
                                                }

                                                foreach (ProgrammazioneCheckboxItem ite in item.Selected_OUT_EventiItems)
                                                {

                                                    // An event whose AreEventsMatching is false clears
                                                    // the matching flag for its own kind and copies the
                                                    // item's OriginalEventIndexes. The flags of kinds
                                                    // not listed here are left unchanged.
                                                    if (!ite.Info_CT.AreEventsMatching)
                                                    {
                                                        if (ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Allarmi)
                                                        {
                                                            temp.alarmEventsMatching = false;
                                                        }

                                                        if (ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Sabotaggi)
                                                        {
                                                            temp.tamperEventsMatching = false;
                                                        }

                                                        if (ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Guasti)
                                                        {
                                                            temp.faultEventsMatching = false;
                                                        }

                                                        if (ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Inserimenti)
                                                        {
                                                            temp.armingEventsMatching = false;
                                                        }

                                                        if (ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Disinserimenti)
                                                        {
                                                            temp.disarmingEventsMatching = false;
                                                        }

                                                        if (ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Esclusioni)
                                                        {
                                                            temp.bypassingEventsMatching = false;
                                                        }

                                                        temp.OriginalEventIndexes = item.OriginalEventIndexes;
                                                    }

                                                    temp.OUT_LstEventiAttivazioneTerminaleCablato.Add(ite.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);
                                                }
                                            }
                                            progContainer.ProgTerminaliCablati.LstTerminaliCablati.Add(temp);
                                        }
                                    }
                                }
                            }
                        }

                        CurrentPosition = (int)PosWizard.Quattordici_ASK_NumTel_Programmi;
                        break;
                    #endregion

                    #region Quattordici_ASK_NumTel_Programmi
                    // Phone question: null is rejected. On yes, the limit is 15 for Sol and Prime
                    // and 0 otherwise. When the container has numbers, the summary is given a new
                    // collection filled from them. On no, only IsProgrammata is stored and the
                    // sensor question follows.
                    case ((int)PosWizard.Quattordici_ASK_NumTel_Programmi):
                        if (_askProgrammaTelefoni.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        if ((bool)_askProgrammaTelefoni.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            switch (progContainer.TipoCentrale)
                            {
                                case ModelloCentraleType.Sol:
                                    _wizNumeriTelefoniciRiassuntoVM.MaxTelefoniConfigurabili = 15;
                                    break;
                                case ModelloCentraleType.Prime:
                                    _wizNumeriTelefoniciRiassuntoVM.MaxTelefoniConfigurabili = 15;
                                    break;
                                default:
                                    _wizNumeriTelefoniciRiassuntoVM.MaxTelefoniConfigurabili = 0;
                                    break;
                            }
                            progContainer.ProgNumeriTelefonici.IsProgrammata = (bool)_askProgrammaTelefoni.IsProgrammazioneRichiesta;

                            // With no numbers in the container, the summary keeps its existing
                            // collection and items.
                            if (progContainer.ProgNumeriTelefonici.LstNumeriTelefonici.Count > 0)
                            {
                                _wizNumeriTelefoniciRiassuntoVM.WizardSectionTelefoniItems = new ObservableCollection<PhoneItem>();
                                await _wizNumeriTelefoniciRiassuntoVM.AddPhonesAsync(progContainer.ProgNumeriTelefonici.LstNumeriTelefonici);
                            }

                            IsShowZoom = _wizNumeriTelefoniciRiassuntoVM.WizardSectionTelefoniItems.Count == 0;
                            CurrentPosition = (int)PosWizard.Quindici_NumTel_Riassunto;
                        }
                        else
                        {
                            progContainer.ProgNumeriTelefonici.IsProgrammata = (bool)_askProgrammaTelefoni.IsProgrammazioneRichiesta;
                            CurrentPosition = (int)PosWizard.Sedici_ASK_Sensori_Programmi;
                        }
                        break;
                    #endregion

                    #region Quindici_NumTel_Riassunto
                    // Phone summary: any item whose outline is not TitleTextColor blocks the step,
                    // so warning outlines also reject it here, with no confirmation offered. The
                    // container list is cleared before IsProgrammata is checked, then refilled
                    // from the summary items.
                    case ((int)PosWizard.Quindici_NumTel_Riassunto):
                        List<PhoneItem> tempPhones = _wizNumeriTelefoniciRiassuntoVM.WizardSectionTelefoniItems.
                            Where(f => f.OutlineColor != (Color)Application.Current.Resources["TitleTextColor"]).ToList();
                        if (tempPhones.Count > 0)
                        {
                            IsValid = false;
                            return;
                        }

                        progContainer.ProgNumeriTelefonici.LstNumeriTelefonici.Clear();
                        if (progContainer.ProgNumeriTelefonici.IsProgrammata == null)
                        {
                            IsValid = false;
                            return;
                        }
                        if ((bool)progContainer.ProgNumeriTelefonici.IsProgrammata)
                        {
                            //modifica = true
                            progContainer.ProgNumeriSIAIP.PeriodoPollingSIAIP_LAN = _wizNumeriTelefoniciRiassuntoVM.SIAP_PollingTimeLAN;
                            progContainer.ProgNumeriSIAIP.PeriodoPollingSIAIP_Nexus = _wizNumeriTelefoniciRiassuntoVM.SIAP_PollingTimeNexus;
                            progContainer.ProgNumeriSIAIP.IsAttivoPollingNexus = _wizNumeriTelefoniciRiassuntoVM.IsAttivoPollingNexus;
                            progContainer.ProgNumeriSIAIP.IsAttivoPollingLAN = _wizNumeriTelefoniciRiassuntoVM.IsAttivoPollingLAN;

                            // Polling periods of null and of 0 both count as unset. With both the
                            // LAN and Nexus periods unset, any SIAIPItem with polling enabled
                            // blocks the step. Example: LAN 0, Nexus null and one polling
                            // SIAIPItem gives the message; a LAN period of 30 lets the step pass.
                            if (((progContainer.ProgNumeriSIAIP.PeriodoPollingSIAIP_LAN == null) ||
                                (progContainer.ProgNumeriSIAIP.PeriodoPollingSIAIP_LAN == 0)) &&
                                ((progContainer.ProgNumeriSIAIP.PeriodoPollingSIAIP_Nexus == null) ||
                                (progContainer.ProgNumeriSIAIP.PeriodoPollingSIAIP_Nexus == 0)))
                            {
                                if (_wizNumeriTelefoniciRiassuntoVM.WizardSectionTelefoniItems.Where(s => s is SIAIPItem && ((SIAIPItem)s).IsPollingEnabled).Count() > 0)
                                {
                                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.SIAIP_MissPolling_Text, AppResources.ContinuaText);
                                    IsValid = false;
                                    return;
                                }
                            }

                            // One NumeroTelefonico is built per summary item, in summary order.
                            ProgrammazioneNumeriTelefonici.NumeroTelefonico temp = null;
                            foreach (PhoneItem item in _wizNumeriTelefoniciRiassuntoVM.WizardSectionTelefoniItems)
                            {
                                temp = new ProgrammazioneNumeriTelefonici.NumeroTelefonico();

                                //Copio descrizione
                                temp.Descrizione = item.Etichetta;
                                //Copio SMS
                                temp.ReceivesSMS = item.ReceivesSMS;

                                // A deleted item keeps only its description, SMS flag, number type
                                // and call filters, with IsBeingDeleted set. Its address fields
                                // are not copied.
                                if (item.IsBeingDeleted)
                                {
                                    temp.IsBeingDeleted = true;
                                }
                                else
                                {
                                    // The fields copied depend on the item's class. TelefoniItem
                                    // gives the number; ContactIDItem gives the number and
                                    // customer code; SIAIPItem gives the address, ports, channel,
                                    // key and polling settings.
                                    if (item is TelefoniItem)
                                    {
                                        temp.Numero = ((TelefoniItem)item).Numero;
                                    }
                                    else if (item is ContactIDItem)
                                    {
                                        temp.Numero = ((ContactIDItem)item).Numero;
                                        temp.CodiceCliente = ((ContactIDItem)item).CodiceCliente;
                                    }
                                    else if (item is SIAIPItem)
                                    {
                                        // A null IsURL is stored as false.
                                        if (((SIAIPItem)item).IsURL == null)
                                        {
                                            temp.IsURL = false;
                                        }
                                        else
                                        {
                                            temp.IsURL = (bool)((SIAIPItem)item).IsURL;
                                        }

                                        temp.IndirizzoIP_URL = ((SIAIPItem)item).IP;
                                        // The channel type is taken from the first selected
                                        // channel item.
                                        temp.TipoCanale = ((SIAIPItem)item).SelectedCanaleItems.FirstOrDefault().Info_Tel.CanaleTipo;
                                        temp.Porta = ((SIAIPItem)item).Port;
                                        temp.PortaNexus = ((SIAIPItem)item).PortNexus;
                                        temp.IsAlternaCanaliEnabled = ((SIAIPItem)item).AlternaCanaliEnabled;
                                        temp.IsPollingEnabled = ((SIAIPItem)item).IsPollingEnabled;
                                        temp.Chiave = ((SIAIPItem)item).Key;
                                        temp.ChiaveLenght = ((SIAIPItem)item).MaxLenghtKey;
                                        temp.IsHex = ((SIAIPItem)item).ShowHexValue;
                                        temp.CodiceCliente = ((SIAIPItem)item).CodiceCliente;
                                    }
                                }

                                //Copio il tipo di numero telefonico
                                if (item.SelectedTipoNumeroTelefonicoItems.Count > 0)
                                {
                                    // The first selected type is taken, but an item whose
                                    // NumberType is Sconosciuto is stored as Sconosciuto
                                    // regardless.
                                    temp.TipoNumeroTelefonico = item.SelectedTipoNumeroTelefonicoItems[0].Info_Tel.NumeroTipo;
                                }
                                if (item.NumberType == NumeroTelefonicoTipoType.Sconosciuto)
                                {
                                    temp.TipoNumeroTelefonico = NumeroTelefonicoTipoType.Sconosciuto;
                                }

                                //Copio Filtro 1
                                foreach (ProgrammazioneCheckboxItem opt in item.SelectedTipoChiamataItems)
                                {
                                    temp.LstTipologieChiamateNumeroTelefonico.Add(opt.Info_Tel.TipoChiamata);
                                }

                                // Same event-matching rule as for wired outputs. Each non-matching
                                // call kind, for events and for their restores, clears its own
                                // flag and copies OriginalEventIndexes.
                                foreach (ProgrammazioneCheckboxItem opt in item.SelectedTipoChiamataItems)
                                {
                                    if (!opt.Info_Tel.AreEventsMatching)
                                    {
                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Allarmi)
                                        {
                                            temp.AlarmEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Sabotaggi)
                                        {
                                            temp.TamperEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Guasti)
                                        {
                                            temp.FaultEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Inserimenti)
                                        {
                                            temp.ArmingEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Disinserimenti)
                                        {
                                            temp.DisarmingEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Esclusioni)
                                        {
                                            temp.BypassingEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Emergenza)
                                        {
                                            temp.EmergencyEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Periodici)
                                        {
                                            temp.PeriodicEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.AllarmiRestore)
                                        {
                                            temp.AlarmRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.SabotaggiRestore)
                                        {
                                            temp.TamperRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.GuastiRestore)
                                        {
                                            temp.FaultRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.InserimentiRestore)
                                        {
                                            temp.ArmingRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore)
                                        {
                                            temp.DisarmingRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.EsclusioniRestore)
                                        {
                                            temp.BypassingRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.EmergenzaRestore)
                                        {
                                            temp.EmergencyRestoreEventsMatching = false;
                                        }

                                        if (opt.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.PeriodiciRestore)
                                        {
                                            temp.PeriodicRestoreEventsMatching = false;
                                        }

                                        temp.OriginalEventIndexes = item.OriginalEventIndexes;
                                    }
                                }

                                progContainer.ProgNumeriTelefonici.LstNumeriTelefonici.Add(temp);
                            }
                        }

                        CurrentPosition = (int)PosWizard.Sedici_ASK_Sensori_Programmi;
                        break;
                    #endregion

                    #region Sedici_ASK_Sensori_Programmi
                    // Sensor question: null is rejected. On yes, the summary is reloaded from the
                    // container when the container has sensors. On no, the wizard loads the final
                    // summary and ends on the send page.
                    case ((int)PosWizard.Sedici_ASK_Sensori_Programmi):
                        if (_askProgrammaSensori.IsProgrammazioneRichiesta == null)
                        {
                            IsValid = false;
                            return;
                        }
                        if ((bool)_askProgrammaSensori.IsProgrammazioneRichiesta == true)
                        {
                            //modifica = true
                            progContainer.ProgSensori.IsProgrammata = (bool)_askProgrammaSensori.IsProgrammazioneRichiesta;
                            // Zoom is decided before the reload, from the items the summary held
                            // on entry.
                            IsShowZoom = _wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Count == 0;
                            if (progContainer.ProgSensori.lstSensori.Count > 0)
                            {
                                _wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Clear();
                                // Uses the external transceiver flag from the checksContainer read
                                // in the PIN step, so that step must have read the panel first.
                                await _wizSensoreRiassunto.AddSensorsAsync(progContainer.ProgSensori.lstSensori, checksContainer.hasExternalTransceiver);
                            }
                            CurrentPosition = (int)PosWizard.Diciassette_Sensori_Riassunto;
                        }
                        else
                        {
                            IsLastPage = true;
                            ShowNext = false;
                            progContainer.ProgSensori.IsProgrammata = (bool)_askProgrammaSensori.IsProgrammazioneRichiesta;
                            _wizResocontoProgrammazioneVM.ProgContainer = this.progContainer;
                            _wizResocontoProgrammazioneVM.LoadItemsCommand.Execute(null);
                            CurrentPosition = (int)PosWizard.Diciotto_InviaProgrammazione;
                        }
                        break;
                    #endregion

                    #region Diciassette_Sensori_Riassunto
                    // Sensor summary: error outlines block the step. On cloud panels, any MC300
                    // sensor (CodiceInterno 3) that is not being deleted and has no MC300 type
                    // selected blocks the step with its labels listed, and warning outlines need
                    // confirmation. A non-cloud panel needs at least one sensor. The container's
                    // sensor list is then rebuilt, the final summary is loaded, and the wizard
                    // ends on the send page.
                    case ((int)PosWizard.Diciassette_Sensori_Riassunto):
                        var Selsensori = _wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedErrorBoxColor"]).ToList();
                        if (Selsensori.Count > 0)
                        {
                            IsValid = false;
                            return;
                        }

                        if (progContainer.isCloud)
                        {
                            var listMCM300 = _wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Where(f => f.CodiceInterno == 3 && f.SelectedMC300TipoItems.Count == 0 && !f.IsBeingDeleted).ToList();
                            if (listMCM300.Count > 0)
                            {
                                // Example: two untyped MC300 sensors labelled A and B give
                                // "MC300Error ", then a new line and A, then a new line and B.
                                StringBuilder builder = new StringBuilder();
                                foreach (var item in listMCM300)
                                {
                                    builder.Append(Environment.NewLine);
                                    builder.Append(item.Etichetta);
                                }

                                IsValid = false;
                                await App.dialog.ShowMessage(AppResources.AttenzioneText, "MC300Error" + " " + builder, AppResources.ContinuaText);
                                return;
                            }

                            var Selsensori2 = _wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Where(f => f.OutlineColor == (Color)Application.Current.Resources["RedWarningBoxColor"]).ToList();
                            if (Selsensori2.Count > 0)
                            {
                                IsValid = false;

                                if (!await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                                {
                                    Message = AppResources.WizDefault,
                                    OkText = AppResources.SiText,
                                    CancelText = AppResources.AnnullaText,
                                    Title = AppResources.AttenzioneText
                                }))
                                {
                                    return;
                                }
                            }
                        }

                        if ((!progContainer.isCloud) && (_wizSensoreRiassunto.WizardSectionSensoriWirelessItems.Count == 0))
                        {
                            IsValid = false;
                            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.AlmenoUnWirelessText, AppResources.ContinuaText);
                            return;
                        }


                        // The list is cleared before IsProgrammata is checked, so a null value
                        // leaves it empty and rejects the page.
                        progContainer.ProgSensori.lstSensori.Clear();
                        if (progContainer.ProgSensori.IsProgrammata == null)
                        {
                            IsValid = false;
                            return;
                        }
                        if ((bool)progContainer.ProgSensori.IsProgrammata)
                        {
                            //modifica = true
                            ProgrammazioneSensori.Sensore temp = null;
                            // Every item is copied, deleted and updated ones included, so their
                            // IsBeingDeleted and IsBeingUpdated flags reach the send.
                            foreach (SensoreItem item in _wizSensoreRiassunto.WizardSectionSensoriWirelessItems)
                            {
                                // Settings are copied field by field. A setting added to both
                                // SensoreItem and Sensore needs its own line here before it
                                // reaches the send.
                                temp = new ProgrammazioneSensori.Sensore();
                                temp.Descrizione = item.Etichetta;
                                temp.Brand = item.Brand;
                                temp.Codifica = item.Codifica;
                                temp.CodiceInterno = item.CodiceInterno;
                                temp.Modello = item.Modello;
                                temp.Seriale = item.Seriale;
                                temp.VersioneFirmwareMajor = item.VersioneFirmwareMajor;
                                temp.VersioneFirmwareMinor = item.VersioneFirmwareMinor;
                                temp.IsBeingDeleted = item.IsBeingDeleted;
                                temp.IsBeingUpdated = item.IsBeingUpdated;
                                temp.IndiceOggetto = item.IndiceOggetto;
                                temp.DetectorType = item.DetectorType;
                                temp.BypassTamper = item.BypassTamper;
                                temp.BypassSupervision = item.BypassSupervision;
                                temp.Sensitivity = item.Sensitivity;
                                temp.Microwave = item.Microwave;
                                temp.Inclination = item.Inclination;
                                temp.Duration = item.Duration;
                                temp.Antimask = item.Antimask;
                                temp.Bilanciamento = item.Bilanciamento;
                                temp.BroadcastRF = item.BroadcastRF;
                                temp.UsaLEDSensore = item.UsaLEDSensore;
                                temp.DisabilitaAdAreaInserita = item.DisabilitaAdAreaInserita;
                                temp.IsProva = item.IsProva;
                                temp.IsAutoEscNoReinc = item.IsAutoEscNoReinc;
                                temp.IsNonEscludibile = item.IsNonEscludibile;
                                temp.IsUltimaDiUscita = item.IsUltimaDiUscita;
                                temp.IsNoInsSeNonPronta = item.IsNoInsSeNonPronta;
                                temp.IsReincAlDisins = item.IsReincAlDisins;
                                temp.IsZonaGuasto = item.IsZonaGuasto;
                                temp.Sabotaggio = item.Sabotaggio;
                                temp.Impulsi = item.Impulsi;
                                temp.Cicli = item.Cicli;
                                temp.CicliDouble = item.CicliDouble;
                                temp.Tempo = item.Tempo;
                                temp.TempoUnitIsSeconds = item.TempoUnitIsSeconds;
                                temp.DurationUnitIsMs = item.DurationUnitIsMs;
                                temp.DurationSensitivity = item.DurationSensitivity;
                                temp.IsProvaDouble = item.IsProvaDouble;
                                temp.IsAutoEscNoReincDouble = item.IsAutoEscNoReincDouble;
                                temp.IsNonEscludibileDouble = item.IsNonEscludibileDouble;
                                temp.IsUltimaDiUscitaDouble = item.IsUltimaDiUscitaDouble;
                                temp.IsNoInsSeNonProntaDouble = item.IsNoInsSeNonProntaDouble;
                                temp.IsReincAlDisinsDouble = item.IsReincAlDisinsDouble;
                                temp.IsZonaGuastoDouble = item.IsZonaGuastoDouble;
                                temp.IsInternaDouble = item.IsInternaDouble;
                                temp.IsCampanelloDouble = item.IsCampanelloDouble;
                                temp.IsAutoescludibileDouble = item.IsAutoescludibileDouble;
                                temp.IsRapinaDouble = item.IsRapinaDouble;
                                temp.IsNewCode = item.IsNewCode;



                                if (temp.CodiceInterno == 10) // Sensore radio MC200
                                {
                                    temp.MC200SensoreTipo = item.SelectedMC200Type;
                                }

                                // Zone type, receiver and time unit each take the first selected
                                // option. With an empty selection they are not set here.
                                if (item.SelectedTipoZonaItems.Count > 0)
                                {
                                    temp.TipoZonaSensore = item.SelectedTipoZonaItems[0].Info_SenWls.TipoZonaSensore;
                                }

                                if (item.SelectedTransreceiverItems.Count > 0)
                                {
                                    temp.TipoRicevitoreSensore = item.SelectedTransreceiverItems[0].Info_SenWls.TipoRicevitoreSensore;
                                }

                                if (item.SelectedUnitaMisuraItems.Count > 0)
                                {
                                    temp.TimeUnit = item.SelectedUnitaMisuraItems[0].Info_SenWls.TimeUnit;
                                }

                                // Model-specific types: CodiceInterno 3 takes the MC300 type and 9
                                // takes the DT200T type, each from the first selected option. The
                                // code 10 check above is separate and stores SelectedMC200Type
                                // directly.
                                if (temp.CodiceInterno == 3)
                                {
                                    //Solo MC300
                                    if (item.SelectedMC300TipoItems.Count > 0)
                                    {
                                        temp.MC300SensoreTipo = item.SelectedMC300TipoItems[0].Info_SenWls.MC300SensoreTipo;
                                    }
                                }

                                else if (temp.CodiceInterno == 9)
                                {
                                    if (item.SelectedDT200TSensoreTipoItems.Count > 0)
                                    {
                                        temp.DT200TSensoreTipo = item.SelectedDT200TSensoreTipoItems[0].Info_SenWls.DT200TSensoreTipo;
                                    }
                                }



                                // Area membership follows the wired-terminal rule. It is written
                                // only when at least one area is selected, and then every area is
                                // written with IsSelezionata marking the chosen ones.
                                if (item.SelectedAreaAppartenenzaItems.Count > 0)
                                {
                                    foreach (AreeItem ite in item.LstAreaAppartenenzaItems)
                                    {
                                        ProgrammazioneAree.Aree par = GetAreaFromAreeItem(ite);
                                        par.IsSelezionata = item.SelectedAreaAppartenenzaItems.Contains(ite);
                                        temp.LstAree.Add(par);
                                    }
                                }

                                foreach (ProgrammazioneCheckboxItem opt in item.Selected_IN_OpzioniItems)
                                {
                                    temp.OpzioniSensori.Add(opt.Info_SenWls.OpzioniSensori);
                                }
                                progContainer.ProgSensori.lstSensori.Add(temp);
                            }
                        }

                        // The final summary reads the container just built. It must be loaded here
                        // because sending checks its item count.
                        _wizResocontoProgrammazioneVM.ProgContainer = this.progContainer;
                        _wizResocontoProgrammazioneVM.LoadItemsCommand.Execute(null);

                        CurrentPosition = (int)PosWizard.Diciotto_InviaProgrammazione;
                        IsLastPage = true;
                        ShowNext = false;
                        MainMessage = " ";
                        break;
                    #endregion

                    #region Venti_AccessPoint_Instructions
                    // Serial entry on the access-point route: the serial and the panel model are
                    // passed to the instructions page, and the serial is not checked here.
                    case ((int)PosWizard.Diciannove_InserisciSeriale):
                        this.WizardAccessPointInstructionsViewModel.SetAccessPoint(this.WizardSerialInputViewModel.Serial, this.progContainer.TipoCentrale);
                        CurrentPosition = (int)PosWizard.Venti_AccessPoint_Instructions;
                        break;
                    #endregion

                    #region Ventuno_P2P_Connection_Test
                    case ((int)PosWizard.Venti_AccessPoint_Instructions):
                        CurrentPosition = (int)PosWizard.Ventuno_P2P_Connection_Test;
                        break;
                    #endregion

                    #region Ventidue_AP_Wifi_List
                    // Connection test: the first press only starts the test and stays on this page
                    // with IsValid false. Later presses need a successful test and a correct PIN.
                    // They then pass the password, PIN, IP address and port to the network list
                    // and start its network scan.
                    case ((int)PosWizard.Ventuno_P2P_Connection_Test):
                        if (!this.WizardP2PConnectionTestViewModel.TestLaunched)
                        {
                            this.WizardP2PConnectionTestViewModel.OnTestStarted();
                            IsValid = false;
                            return;
                        }

                        if (!this.WizardP2PConnectionTestViewModel.IsTestSuccessful ||
                            !this.WizardP2PConnectionTestViewModel.IsPinCorrect)
                        {
                            IsValid = false;
                            return;
                        }

                        WizardAccessPointWifiListViewModel.Password = this.WizardP2PConnectionTestViewModel.Password;
                        WizardAccessPointWifiListViewModel.Pin = this.WizardP2PConnectionTestViewModel.Pin;
                        WizardAccessPointWifiListViewModel.IPAddress = this.WizardP2PConnectionTestViewModel.IPAddress;
                        WizardAccessPointWifiListViewModel.Port = this.WizardP2PConnectionTestViewModel.Port;

                        WizardAccessPointWifiListViewModel.GetNetworks();
                        CurrentPosition = (int)PosWizard.Ventidue_AP_Wifi_List;
                        ShowNext = false;
                        break;
                    #endregion

                    #region Ventitre_AP_Wifi_Password
                    // Network list: a network must be selected. An encrypted network goes to the
                    // password page with its image, SSID and MAC address. An open one skips that
                    // page and goes straight to the confirm page with the connection data, which
                    // becomes the last page.
                    case ((int)PosWizard.Ventidue_AP_Wifi_List):
                        if (WizardAccessPointWifiListViewModel.SelectedNetwork == null)
                        {
                            IsValid = false;
                            return;
                        }

                        if (WizardAccessPointWifiListViewModel.SelectedNetwork.IsEncrypted)
                        {
                            WizardAccessPointWifiPasswordViewModel.WifiImage = this.WizardAccessPointWifiListViewModel.SelectedNetwork.ImageSource;
                            WizardAccessPointWifiPasswordViewModel.WifiSsid = this.WizardAccessPointWifiListViewModel.SelectedNetwork.Ssid;
                            WizardAccessPointWifiPasswordViewModel.WifiBssid = this.WizardAccessPointWifiListViewModel.SelectedNetwork.MacAddress;
                            ShowNext = true;
                            CurrentPosition = (int)PosWizard.Ventitre_AP_Wifi_Password;
                        }
                        else
                        {
                            WizardConfermaProgrammaAPViewModel.IPAddress = this.WizardP2PConnectionTestViewModel.IPAddress;
                            WizardConfermaProgrammaAPViewModel.Port = this.WizardP2PConnectionTestViewModel.Port;
                            WizardConfermaProgrammaAPViewModel.Password = this.WizardP2PConnectionTestViewModel.Password;
                            WizardConfermaProgrammaAPViewModel.WifiSsid = this.WizardAccessPointWifiListViewModel.SelectedNetwork.Ssid;
                            WizardConfermaProgrammaAPViewModel.WifiBssid = this.WizardAccessPointWifiListViewModel.SelectedNetwork.MacAddress;

                            IsLastPage = true;
                            ShowNext = false;
                            CurrentPosition = (int)PosWizard.Ventiquattro_AP_Confirm;
                        }
                        break;
                    #endregion

                    #region Ventiquattro_AP_Confirm
                    // Network password: copies the connection data and the selected network,
                    // together with the Wi-Fi password and the DHCP or static address settings
                    // entered on the password page.
                    case ((int)PosWizard.Ventitre_AP_Wifi_Password):

                        WizardConfermaProgrammaAPViewModel.IPAddress = this.WizardP2PConnectionTestViewModel.IPAddress;
                        WizardConfermaProgrammaAPViewModel.Port = this.WizardP2PConnectionTestViewModel.Port;
                        WizardConfermaProgrammaAPViewModel.Password = this.WizardP2PConnectionTestViewModel.Password;
                        WizardConfermaProgrammaAPViewModel.WifiSsid = this.WizardAccessPointWifiListViewModel.SelectedNetwork.Ssid;
                        WizardConfermaProgrammaAPViewModel.WifiBssid = this.WizardAccessPointWifiListViewModel.SelectedNetwork.MacAddress;

                        WizardConfermaProgrammaAPViewModel.WifiPass = WizardAccessPointWifiPasswordViewModel.WifiPass;
                        WizardConfermaProgrammaAPViewModel.UseDHCP = WizardAccessPointWifiPasswordViewModel.UseDHCP;
                        WizardConfermaProgrammaAPViewModel.WifiIpAddress = WizardAccessPointWifiPasswordViewModel.IpAddress;
                        WizardConfermaProgrammaAPViewModel.SubnetMask = WizardAccessPointWifiPasswordViewModel.SubnetMask;
                        WizardConfermaProgrammaAPViewModel.Gateway = WizardAccessPointWifiPasswordViewModel.Gateway;
                        WizardConfermaProgrammaAPViewModel.Dns = WizardAccessPointWifiPasswordViewModel.Dns;

                        IsLastPage = true;
                        ShowNext = false;
                        CurrentPosition = (int)PosWizard.Ventiquattro_AP_Confirm;
                        break;
                    #endregion
                    default:
                        break;
                }

                // Common tail for every page that did not return early, the default case included:
                // title by index, history push, renumbering.
                MainMessage = MsgWizard[CurrentPosition];
                _stackViste.Add(CurrentPosition);
                AggiornaNumerazione();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.ErroreText, ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region Esegui Validazioni (deprecated)

        /// <summary>
        /// Converts a summary AreeItem into an Aree: label, entry and exit times, and each unit
        /// from the first selected entry or exit unit option. With no option selected, that unit is
        /// not set here. IsSelezionata is left for the caller to set.
        /// </summary>
        ProgrammazioneAree.Aree GetAreaFromAreeItem(AreeItem item)
        {
            ProgrammazioneAree.Aree area = new ProgrammazioneAree.Aree();

            area.Descrizione = item.Etichetta;
            area.TempoIngresso = item.ValueIngresso;
            area.TempoUscita = item.ValueUscita;

            if (item.SelectedUnitaMisuraIngressoItems.Count > 0)
            {
                area.UnitaMisuraIngresso = item.SelectedUnitaMisuraIngressoItems[0].Info_AREE.UnitaMisura;
            }

            if (item.SelectedUnitaMisuraUscitaItems.Count > 0)
            {
                area.UnitaMisuraUscita = item.SelectedUnitaMisuraUscitaItems[0].Info_AREE.UnitaMisura;
            }

            return area;
        }

        /// <summary>
        /// Same conversion for a scenario's area entry. The inserting type comes from the first
        /// selected option and is not set when none is selected.
        /// </summary>
        ProgrammazioneScenari.AreaScenario GetAreaFromScenarioAreeItem(ScenarioAreeItem item)
        {
            ProgrammazioneScenari.AreaScenario area = new ProgrammazioneScenari.AreaScenario();

            area.Descrizione = item.Etichetta;
            area.TempoIngresso = item.ValueIngresso;
            area.TempoUscita = item.ValueUscita;

            if (item.SelectedTipoInserimentoItems.Count > 0)
            {
                area.TipoInserimento = item.SelectedTipoInserimentoItems[0].Info_Scena.TipoInserimento;
            }

            return area;
        }

        public bool Validate()
        {
            switch (CurrentPosition)
            {
                case ((int)PosWizard.Zero_Centrale_Selezione):
                    return _wizardIntroStep1ViewModel.ModelloCentrale != ModelloCentraleType.Sconosciuta;
                case ((int)PosWizard.Uno_Centrale_RisultatoScansione):
                    return true;
                case ((int)PosWizard.Due_Centrale_Terminali):
                    return false;
                case ((int)PosWizard.Tre_Centrale_Cloud):
                    return true;
                case ((int)PosWizard.Quattro_Centrale_Select):
                    return false;
                default:
                    return false;
            }

        }
        #endregion

        /// <summary>
        /// True when the firmware is at least verMaj.verMin: the same major with a minor at or
        /// above verMin, or a higher major. Example with (2, 4): "2"/"04" is true, "2"/"03" false,
        /// "3"/"00" true, "1"/"09" false. Versions are strings parsed with int.Parse, so a null or
        /// non-numeric version throws.
        /// </summary>
        public bool IsFirmwareHigherThan(int verMaj, int verMin)
        {
            if (int.Parse(progContainer.VersioneFirmwareMajor) == verMaj)
            {
                if (int.Parse(progContainer.VersioneFirmwareMinor) >= verMin)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (int.Parse(progContainer.VersioneFirmwareMajor) > verMaj)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Renumbers without changing the title.
        /// </summary>
        public void AggiornaNumerazione()
        {
            AggiornaNumerazione(false);
        }
        /// <summary>
        /// Writes the history length as a string page counter into the page view models, so the
        /// counter counts pages visited rather than showing the page index. Example: the
        /// access-point route gives history [0, 2, 3, 25] and counter "4" on the serial page. When
        /// aggiornaEtichetta is true, the title is also reset from MsgWizard.
        /// </summary>
        public void AggiornaNumerazione(bool aggiornaEtichetta)
        {
            string countP = Convert.ToString(StackViste.Count);
            WizardPINViewModel.CountPage = countP;
            _wizardScansioneViewModel.CountPage = countP;
            WizardIntroStep1ViewModel.CountPage = countP;
            WizardIntroStep2ViewModel.CountPage = countP;
            WizardIntroStep3ViewModel.CountPage = countP;
            WizardIntroStep4ViewModel.CountPage = countP;
            WizardModificaPINViewModel.CountPage = countP;
            _wizTCRiassuntoVM.CountPage = countP;
            _wizAreeResocontoVM.CountPage = countP;
            _wizWifiVM.CountPage = countP;
            _wizSensoreRiassunto.CountPage = countP;
            _wizSensoreScansioneVM.CountPage = countP;
            _wizardScansioneRisultatoViewModel.CountPage = countP;
            WizardDescrizioneCentraleViewModel.CountPage = countP;

            _wizResocontoProgrammazioneVM.CountPage = countP;
            WizardConfermaProgrammazioneTCViewModel.CountPage = countP;
            WizardConfermaProgrammazionePINViewModel.CountPage = countP;
            WizardConfermaProgrammazioneAreeViewModel.CountPage = countP;
            WizardConfermaProgrammazioneSensoriViewModel.CountPage = countP;
            WizardConfermaProgrammazioneTelefoniViewModel.CountPage = countP;
            WizardConfermaProgrammazioneDescrizioneViewModel.CountPage = countP;
            WizardConfermaProgrammazioneScenariViewModel.CountPage = countP;
            WizardConfermaProgrammazioneWifiViewModel.CountPage = countP;
            WizardConfermaProgrammazioneWifiAccessPointViewModel.CountPage = countP;
            WizardConfermaProgrammazioneLinguaViewModel.CountPage = countP;
            _wizNumeriTelefoniciRiassuntoVM.CountPage = countP;
            _wizLangVM.CountPage = countP;
            _wizScenariRiassuntoVM.CountPage = countP;
            _wizSensoreScansioneRisultatoVM.CountPage = countP;
            _wizSerialVM.CountPage = countP;

            _wizAPInstructionsVM.CountPage = countP;
            _wizP2PConnectionTestVM.CountPage = countP;
            _wizAPWifiListVM.CountPage = countP;
            _wizAPWifiPassVM.CountPage = countP;
            _wizAPConfirmVM.CountPage = countP;

            if (aggiornaEtichetta) MainMessage = MsgWizard[CurrentPosition];
        }

        async Task ExecuteDeleteAvatarCommand()
        {

            IsBusy = true;

            try
            {
                if (_wizardIntroStep1ViewModel.ModelloCentrale == ModelloCentraleType.Sconosciuta)
                {

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage("Errore DeleteAvatar", ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #region Props view programmazione
        /// <summary>
        /// Bindable wrappers around the page fields. Next reads the same backing fields, so an
        /// instance assigned through a setter is also what Next uses afterwards.
        /// </summary>
        public WizardIntroStep1ViewModel WizardIntroStep1ViewModel
        {
            get { return _wizardIntroStep1ViewModel; }
            set
            {
                _wizardIntroStep1ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep1ViewModel);
            }
        }

        //Scegli terminali
        public WizardIntroStep2ViewModel WizardIntroStep2ViewModel
        {
            get { return _wizardIntroStep2ViewModel; }
            set
            {
                _wizardIntroStep2ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep2ViewModel);
            }
        }
        //Centrale online/offline
        public WizardIntroStep3ViewModel WizardIntroStep3ViewModel
        {
            get { return _wizardIntroStep3ViewModel; }
            set
            {
                _wizardIntroStep3ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep3ViewModel);
            }
        }
        public WizardIntroStep4ViewModel WizardIntroStep4ViewModel
        {
            get { return _wizardIntroStep4ViewModel; }
            set
            {
                _wizardIntroStep4ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep4ViewModel);
            }
        }

        public WizardScansioneViewModel WizardScansioneViewModel
        {
            get { return _wizardScansioneViewModel; }
            set
            {
                _wizardScansioneViewModel = value;
                RaisePropertyChanged(() => WizardScansioneViewModel);
            }
        }
        public WizardScansioneRisultatoViewModel WizardScansioneRisultatoViewModel
        {
            get { return _wizardScansioneRisultatoViewModel; }
            set
            {
                _wizardScansioneRisultatoViewModel = value;
                RaisePropertyChanged(() => WizardScansioneRisultatoViewModel);
            }
        }

        //PIN
        public WizardPINViewModel WizardPINViewModel
        {
            get { return _wizPinVM; }
            set
            {
                _wizPinVM = value;
                RaisePropertyChanged(() => WizardPINViewModel);
            }
        }
        public WizardModificaPINViewModel WizardModificaPINViewModel
        {
            get { return _wizModificaPinVM; }
            set
            {
                _wizModificaPinVM = value;
                RaisePropertyChanged(() => WizardModificaPINViewModel);
            }
        }
        //Descrizione
        public WizardDescrizioneCentraleViewModel WizardDescrizioneCentraleViewModel
        {
            get { return _wizDescrizioneCentraleVM; }
            set
            {
                _wizDescrizioneCentraleVM = value;
                RaisePropertyChanged(() => WizardDescrizioneCentraleViewModel);
            }
        }

        //Lingua
        public WizardLanguageViewModel WizardLanguageViewModel
        {
            get { return _wizLangVM; }
            set
            {
                _wizLangVM = value;
                RaisePropertyChanged(() => WizardLanguageViewModel);
            }
        }


        //Wifi
        public WizardWifiViewModel WizardWifiViewModel
        {
            get { return _wizWifiVM; }
            set
            {
                _wizWifiVM = value;
                RaisePropertyChanged(() => WizardWifiViewModel);
            }
        }

        //Aree
        public WizardResocontoAreeViewModel WizardResocontoAreeViewModel
        {
            get { return _wizAreeResocontoVM; }
            set
            {
                _wizAreeResocontoVM = value;
                RaisePropertyChanged(() => WizardResocontoAreeViewModel);
            }
        }

        //TC
        public WizardTCRiassuntoViewModel WizardTCRiassuntoViewModel
        {
            get { return _wizTCRiassuntoVM; }
            set
            {
                _wizTCRiassuntoVM = value;
                RaisePropertyChanged(() => WizardTCRiassuntoViewModel);
            }
        }

        //Telefoni
        public WizardNumeriTelefoniciRiassuntoViewModel WizardNumeriTelefoniciRiassuntoViewModel
        {
            get { return _wizNumeriTelefoniciRiassuntoVM; }
            set
            {
                _wizNumeriTelefoniciRiassuntoVM = value;
                RaisePropertyChanged(() => WizardNumeriTelefoniciRiassuntoViewModel);
            }
        }
        //Scenari
        public WizardScenariRiassuntoViewModel WizardScenariRiassuntoViewModel
        {
            get { return _wizScenariRiassuntoVM; }
            set
            {
                _wizScenariRiassuntoVM = value;
                RaisePropertyChanged(() => WizardScenariRiassuntoViewModel);
            }
        }

        //Sensori
        public WizardSensoreScansioneViewModel WizardSensoreScansioneViewModel
        {
            get { return _wizSensoreScansioneVM; }
            set
            {
                _wizSensoreScansioneVM = value;
                RaisePropertyChanged(() => WizardSensoreScansioneViewModel);
            }
        }
        //Sensori 2
        public WizardSensoreScansioneRisultatoViewModel WizardSensoreScansioneRisultatoViewModel
        {
            get { return _wizSensoreScansioneRisultatoVM; }
            set
            {
                _wizSensoreScansioneRisultatoVM = value;
                RaisePropertyChanged(() => WizardSensoreScansioneRisultatoViewModel);
            }
        }
        //Sensori 3
        public WizardSensoreProgrammazioneViewModel WizardSensoreProgrammazioneViewModel
        {
            get { return _wizSensoreProgrammazioneVM; }
            set
            {
                _wizSensoreProgrammazioneVM = value;
                RaisePropertyChanged(() => WizardSensoreProgrammazioneViewModel);
            }
        }
        //Sensori 4
        public WizardSensoreRiassuntoViewModel WizardSensoreRiassuntoViewModel
        {
            get { return _wizSensoreRiassunto; }
            set
            {
                _wizSensoreRiassunto = value;
                RaisePropertyChanged(() => WizardSensoreRiassuntoViewModel);
            }
        }
        //Resoconto
        public WizardResocontoProgrammazioneViewModel WizardResocontoProgrammazioneViewModel
        {
            get { return _wizResocontoProgrammazioneVM; }
            set
            {
                _wizResocontoProgrammazioneVM = value;
                RaisePropertyChanged(() => WizardResocontoProgrammazioneViewModel);
            }
        }

        //Seriale
        public WizardSerialInputViewModel WizardSerialInputViewModel
        {
            get { return _wizSerialVM; }
            set
            {
                _wizSerialVM = value;
                RaisePropertyChanged(() => _wizSerialVM);
            }
        }

        //Conferma
        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazionePINViewModel
        {
            // Each WizardConfermaProgrammazione*ViewModel property exposes one of the
            // _askProgramma* yes/no pages under that section's name.
            get { return _askProgrammaPIN; }
            set
            {
                _askProgrammaPIN = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazionePINViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneDescrizioneViewModel
        {
            get { return _askProgrammaDescrizione; }
            set
            {
                _askProgrammaDescrizione = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneDescrizioneViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneLinguaViewModel
        {
            get { return _askProgrammaLingua; }
            set
            {
                _askProgrammaLingua = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneLinguaViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneWifiViewModel
        {
            get { return _askProgrammaWifi; }
            set
            {
                _askProgrammaWifi = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneWifiViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneAreeViewModel
        {
            get { return _askProgrammaAree; }
            set
            {
                _askProgrammaAree = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneAreeViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneTCViewModel
        {
            get { return _askProgrammaTC; }
            set
            {
                _askProgrammaTC = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneTCViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneTelefoniViewModel
        {
            get { return _askProgrammaTelefoni; }
            set
            {
                _askProgrammaTelefoni = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneTelefoniViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneScenariViewModel
        {
            get { return _askProgrammaScenari; }
            set
            {
                _askProgrammaScenari = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneScenariViewModel);
            }
        }

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneSensoriViewModel
        {
            get { return _askProgrammaSensori; }
            set
            {
                _askProgrammaSensori = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneSensoriViewModel);
            }
        }

        public WizardAccessPointInstructionsViewModel WizardAccessPointInstructionsViewModel
        {
            get { return _wizAPInstructionsVM; }
            set
            {
                _wizAPInstructionsVM = value;
                RaisePropertyChanged(() => WizardAccessPointInstructionsViewModel);
            }
        }

        public WizardP2PConnectionTestViewModel WizardP2PConnectionTestViewModel
        {
            get { return _wizP2PConnectionTestVM; }
            set
            {
                _wizP2PConnectionTestVM = value;
                RaisePropertyChanged(() => WizardP2PConnectionTestViewModel);
            }
        }


        //AccessPointWifi

        public WizardAskConfermaProgrammareViewModel WizardConfermaProgrammazioneWifiAccessPointViewModel
        {
            get { return _askProgrammaWifiAccessPoint; }
            set
            {
                _askProgrammaWifiAccessPoint = value;
                RaisePropertyChanged(() => WizardConfermaProgrammazioneWifiAccessPointViewModel);
            }
        }

        public WizardAccessPointWifiListViewModel WizardAccessPointWifiListViewModel
        {
            get { return _wizAPWifiListVM; }
            set
            {
                _wizAPWifiListVM = value;
                RaisePropertyChanged(() => WizardAccessPointWifiListViewModel);
            }
        }

        public WizardAccessPointWifiPasswordViewModel WizardAccessPointWifiPasswordViewModel
        {
            get { return _wizAPWifiPassVM; }
            set
            {
                _wizAPWifiPassVM = value;
                RaisePropertyChanged(() => WizardAccessPointWifiPasswordViewModel);
            }
        }

        public WizardConfermaProgrammaAPViewModel WizardConfermaProgrammaAPViewModel
        {
            get { return _wizAPConfirmVM; }
            set
            {
                _wizAPConfirmVM = value;
                RaisePropertyChanged(() => WizardConfermaProgrammaAPViewModel);
            }
        }

        public ObservableCollection<DataTemplate> LstWizard
        {
            get { return lstWizard; }
            set
            {
                lstWizard = value;
                OnPropertyChanged("LstWizard");
            }
        }

        #endregion

        #region Send CSS
        /// <summary>
        /// Sends an unlock code to a cloud panel. It starts from a Status -1 response and returns
        /// that response with NoConnessioneText when the device has no internet. When the first
        /// status is 999, it calls the manager once more. If a call throws, the error is tracked
        /// and returned in ErrMsg: a throw from the first call returns the -1 response, and a throw
        /// from the retry returns the 999 response.
        /// </summary>
        private async Task<RespBase> ExecuteSendCSSCommand(int IdCentraleCloud, string CSS)
        {
            RespBase resp = new RespBase();
            resp.Status = -1;

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                resp.ErrMsg = AppResources.NoConnessioneText;
                return resp;
            }

            try
            {
                resp = await App.talmenexManager.ExecuteSendCSSCommand(IdCentraleCloud, CSS);

                if (resp.Status == 999)
                {
                    resp = await App.talmenexManager.ExecuteSendCSSCommand(IdCentraleCloud, CSS);
                }

                return resp;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                resp.ErrMsg = ex.Message;
                return resp;
            }
        }
        #endregion

        #region GetDeviceCSS
        /// <summary>
        /// Asks the cloud service for a panel's unlock code by serial, through the generic method
        /// GetDeviceSEC with the stored client id and token. A 999 status is retried once. There is
        /// no connectivity check or catch here, so failures propagate to the page handler, which
        /// shows them.
        /// </summary>
        private async Task<RespBase> ExecuteGetDeviceCSS(string Seriale)
        {
            ReqGenerico reqCSS = new ReqGenerico();
            reqCSS.Node = String.Empty;
            reqCSS.Name = AppResources.CFBundleDisplayName;
            reqCSS.ClientIP = String.Empty;
            reqCSS.ClientId = Settings.ClientId;
            reqCSS.Token = Settings.Token;
            reqCSS.Method = "GetDeviceSEC";

            reqCSS.Params = new Params();
            reqCSS.Params.Serial = Seriale;

            RespBase resp = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqCSS);
            if (resp.Status == 999)
            {
                resp = await App.talmenexManager.SendMetodoGenerico("GetDeviceSEC", reqCSS);
            }

            return resp;
        }
        #endregion

        #region Test Programmazione Cloud
        Command testProgrammazioneCloudCommand;
        public Command TestProgrammazioneCloudCommand => testProgrammazioneCloudCommand ?? (testProgrammazioneCloudCommand = new Command(async () => await ExecuteTestProgrammazioneCloudCommand()));

        /// <summary>
        /// Replaces the container with a fixed sample: a cloud Sol panel with two areas and one
        /// MC300 sensor that belongs only to the second area. It then runs the normal send routine
        /// on that sample, which still requires a loaded summary list.
        /// </summary>
        async Task ExecuteTestProgrammazioneCloudCommand()
        {
            progContainer = new ProgrammazioneContainer();
            progContainer.TipoCentrale = ModelloCentraleType.Sol; //SOL
            progContainer.NumeroTerminali = NumeroTerminaliCentraleType.Sessanta; //60
            progContainer.VersioneFirmwareMajor = "1"; //1
            progContainer.VersioneFirmwareMinor = "00"; //00
            progContainer.isCloud = true;
            progContainer.IdTerminaleCloud = 178;
            progContainer.PinAttuale = "9999";

            //Aree
            progContainer.ProgAree.IsProgrammata = true;

            ProgrammazioneAree.Aree a1 = new ProgrammazioneAree.Aree();
            a1.Descrizione = "AREA MAT1";
            a1.UnitaMisuraIngresso = UnitaMisuraType.Secondi;
            a1.UnitaMisuraUscita = UnitaMisuraType.Secondi;
            a1.TempoIngresso = 10;
            a1.TempoUscita = 15;
            progContainer.ProgAree.LstAree.Add(a1);

            ProgrammazioneAree.Aree a2 = new ProgrammazioneAree.Aree();
            a2.Descrizione = "AREA MAT2";
            a2.UnitaMisuraIngresso = UnitaMisuraType.Minuti;
            a2.UnitaMisuraUscita = UnitaMisuraType.Minuti;
            a2.TempoIngresso = 1;
            a2.TempoUscita = 2;
            progContainer.ProgAree.LstAree.Add(a2);

            //Sensori
            progContainer.ProgSensori.IsProgrammata = true;

            ProgrammazioneSensori.Sensore s1 = new ProgrammazioneSensori.Sensore();
            s1.TipoRicevitoreSensore = SensoriRicevitoreType.INT;
            s1.TipoZonaSensore = SensoriTipoZonaType.Ore24;
            s1.Descrizione = "MC300 1 Mat";
            s1.Codifica = "03";
            s1.CodiceInterno = 3;
            s1.Seriale = "405613";
            s1.VersioneFirmwareMajor = "00";
            s1.VersioneFirmwareMinor = "00";
            s1.Brand = "0";
            s1.Modello = "0";
            s1.MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoCorto;
            s1.DT200TSensoreTipo = DT200TTipoSensoreType.Tenda;
            ProgrammazioneAree.Aree at1 = new ProgrammazioneAree.Aree();
            // The sensor's area list mirrors the container's two areas by value, with only the
            // second flagged as selected.
            at1.Descrizione = progContainer.ProgAree.LstAree[0].Descrizione;
            at1.TempoIngresso = progContainer.ProgAree.LstAree[0].TempoIngresso;
            at1.TempoUscita = progContainer.ProgAree.LstAree[0].TempoUscita;
            at1.UnitaMisuraIngresso = progContainer.ProgAree.LstAree[0].UnitaMisuraIngresso;
            at1.UnitaMisuraUscita = progContainer.ProgAree.LstAree[0].UnitaMisuraUscita;
            at1.IsSelezionata = false;
            ProgrammazioneAree.Aree at2 = new ProgrammazioneAree.Aree();
            at2.Descrizione = progContainer.ProgAree.LstAree[1].Descrizione;
            at2.TempoIngresso = progContainer.ProgAree.LstAree[1].TempoIngresso;
            at2.TempoUscita = progContainer.ProgAree.LstAree[1].TempoUscita;
            at2.UnitaMisuraIngresso = progContainer.ProgAree.LstAree[1].UnitaMisuraIngresso;
            at2.UnitaMisuraUscita = progContainer.ProgAree.LstAree[1].UnitaMisuraUscita;
            at2.IsSelezionata = true;
            s1.LstAree.Add(at1);
            s1.LstAree.Add(at2);

            progContainer.ProgSensori.lstSensori.Add(s1);

            await ExecuteComandoProgrammazioneCommand();
        }
        #endregion

        #region Invia Programmazione
        Command eseguiComandoProgrammazioneCommand;
        public Command EseguiComandoProgrammazioneCommand => eseguiComandoProgrammazioneCommand ?? (eseguiComandoProgrammazioneCommand = new Command(async () => await ExecuteComandoProgrammazioneCommand()));

        /// <summary>
        /// Sends the container to the panel. It refuses when the summary list is empty, listens for
        /// progress and item-done messages during the send, needs internet, ignores a call while
        /// busy, and treats a negative status as a failure. On success it marks the programming
        /// sent, which sets ShowSendViewProgram false. The finally clears the subscriptions, the
        /// progress text and IsBusy, whichever way the method exits.
        /// </summary>
        async Task ExecuteComandoProgrammazioneCommand()
        {
            IsValid = _wizResocontoProgrammazioneVM.WizardResocontoItems.Count > 0; // all ok anche se la progContainer non fosse valorizzata, controllo solo la lista
            if (!IsValid)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ErrProgNoNecessaria_Text, AppResources.ContinuaText);
                return;
            }

            if (progPnl == null) progPnl = new ProgrammazionePanel(App.talmenexManager.GetService());
            try
            {
                // Progress messages carry their text as the sender, and each one replaces
                // OnProgrammazioneMessage.
                MessagingCenter.Subscribe<string, string>(this, "AggiornaMessaggioSenderMessage", (sender, args) =>
                {
                    OnProgrammazioneMessage = sender;
                });
                // Item-done messages carry an item Id as the sender text, and the first summary
                // item with that Id gets opacity "1". Example: "3" marks item 3; non-numeric text
                // or an unknown Id changes nothing.
                MessagingCenter.Subscribe<string, string>(this, "CambiaAlfaResocontoMessage", (sender, args) =>
                {
                    int val = 0;
                    if (Int32.TryParse(sender, out val))
                    {
                        var selector = _wizResocontoProgrammazioneVM.WizardResocontoItems.Where(x => x.Id != null && x.Id == val);
                        if (selector != null && selector.Count() > 0)
                        {
                            selector.ElementAt(0).StartImageOpacita = "1";
                        }
                    }
                });

                // Checked after subscribing, so an early return here still goes through the
                // finally and unsubscribes.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                    return;
                }

                if (IsBusy) return;

                IsBusy = true;

                RespBase respProg = await progPnl.InviaProgrammazioneAsync(progContainer, checksContainer);
                // Only a negative status counts as a failure; 0 and positive values count as sent.
                if (respProg.Status < 0)
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, respProg.ErrMsg, AppResources.ContinuaText);
                    return;
                }

                IsProgrammazioneInviata = true;

                await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.ProgCompletata_Text, AppResources.ContinuaText);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteComandoProgrammazioneCommand: " + ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                OnProgrammazioneMessage = String.Empty;
                MessagingCenter.Unsubscribe<string>(this, "AggiornaMessaggioSenderMessage");
                MessagingCenter.Unsubscribe<string, string>(this, "CambiaAlfaResocontoMessage");
                IsBusy = false;
            }


        }
        #endregion

        #region Invia Programmazione Access Point
        Command eseguiProgrammazioneAccessPointCommand;
        public Command EseguiProgrammazioneAccessPointCommand => eseguiProgrammazioneAccessPointCommand ?? (eseguiProgrammazioneAccessPointCommand = new Command(async () => await ExecuteProgrammazioneAccessPointCommand()));

        /// <summary>
        /// Sends the Wi-Fi settings gathered on the access-point pages through the confirm page's
        /// ManageWifi. Any non-zero status shows ErrMsg. Status 0 marks the programming sent and
        /// shows the completion text followed by the two access-point notes.
        /// </summary>
        async Task ExecuteProgrammazioneAccessPointCommand()
        {
            try
            {
                if (IsBusy) return;

                IsBusy = true;

                RespManageWifi respProg = await this.WizardConfermaProgrammaAPViewModel.ManageWifi();
                if (respProg.Status != 0)
                {
                    await App.dialog.ShowMessage(AppResources.AttenzioneText, respProg.ErrMsg, AppResources.ContinuaText);
                    return;
                }

                IsProgrammazioneInviata = true;

                await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.ProgCompletata_Text + "\n" + AppResources.Wiz_APWifi_Send_Confirm + "\n" + AppResources.Wiz_APWifi_Send_Confirm_Two, AppResources.ContinuaText);

            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteProgrammazioneAccessPointCommand: " + ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                OnProgrammazioneMessage = String.Empty;
                IsBusy = false;
            }


        }
        #endregion

    }
}
