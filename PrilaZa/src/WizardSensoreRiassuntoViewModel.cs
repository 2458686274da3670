/*
 * Manages the list of wireless sensors on a wizard summary step. Sensors read from a panel enter
 * through AddSensorsAsync, which copies each Sensore into a new SensoreItem marked IsBeingUpdated.
 * New sensors enter through AddItemSensoreListaCommand as an already built SensoreItem. Both paths
 * share _currentId for the numbered description, _maxWirelessConfigurabili for hiding the add
 * button, and Lst_IN_AreeItems for area choices in cloud mode, so these should be set before any
 * add. RemoveItemListaCommand asks for confirmation, then marks panel-read sensors as deleted or
 * removes new ones outright.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using PrilaZa.Views;
using Microsoft.AppCenter.Crashes;
using static PrilaZa.ProgrammazioneSensori;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardSensoreRiassuntoViewModel : ViewModelBaseWizard
    {
        /// <summary>
        /// These back the add and remove button visibility and the cloud flag. They start as true,
        /// false and false.
        /// </summary>
        private bool _isAddVisible, _isRemoveVisible, _isOnCloud;

        /// <summary>
        /// This is incremented on every add that gets past its checks and is never decreased on
        /// removal or clear. After three adds and one removal, the next sensor is numbered 4.
        /// </summary>
        private int _currentId; // the "suffix" added to a new item, e.g. "Sensore 1", "Sensore 2" ...

        private bool _showAnimation;

        /// <summary>
        /// AddSensorsAsync overwrites this public field, but each add uses the flag passed to it,
        /// not the field.
        /// </summary>
        public bool hasExternalReceiver = true;

        /// <summary>
        /// This is the cap used to hide the add button. With the default of 0, every add hides it.
        /// </summary>
        private int _maxWirelessConfigurabili;

        public WizardSensoreRiassuntoViewModel()
        {
            // Field initializers run before the constructor body, so the collection already exists
            // when refreshListButtons clears it.
            _currentId = 0; // set the default value    
            refreshListButtons();
            _isAddVisible = true;
            _isRemoveVisible = false;
            _isOnCloud = false;

            _maxWirelessConfigurabili = 0;

            _showAnimation = false;
        }

        ObservableCollection<SensoreItem> wizardSectionSensoriWirelessItems = new ObservableCollection<SensoreItem>();
        /// <summary>
        /// Replacing the collection raises a notification. Adds and removals act on the existing
        /// instance through its own collection events.
        /// </summary>
        public ObservableCollection<SensoreItem> WizardSectionSensoriWirelessItems
        {
            get { return wizardSectionSensoriWirelessItems; }
            set
            {
                wizardSectionSensoriWirelessItems = value;
                OnPropertyChanged("WizardSectionSensoriWirelessItems");
            }
        }

        /// <summary>
        /// Setting this raises no notification. The cap is read only when an item is added.
        /// </summary>
        public int MaxWirelessConfigurabili
        {
            get { return _maxWirelessConfigurabili; }
            set { _maxWirelessConfigurabili = value; }
        }

        /// <summary>
        /// This only empties the list. It does not reset _currentId or the button visibility.
        /// </summary>
        public void refreshListButtons()
        {
            WizardSectionSensoriWirelessItems.Clear();
        }

        public bool ShowAnimation
        {
            get => _showAnimation;
            set
            {
                _showAnimation = value;
                RaisePropertyChanged(() => ShowAnimation);
            }
        }

        public bool IsRemoveVisible
        {
            get => _isRemoveVisible;
            set
            {
                _isRemoveVisible = value;
                RaisePropertyChanged(() => IsRemoveVisible);
            }
        }

        public bool IsAddVisible
        {
            get => _isAddVisible;
            set
            {
                _isAddVisible = value;
                RaisePropertyChanged(() => IsAddVisible);
            }
        }

        public bool IsOnCloud
        {
            get => _isOnCloud;
            set
            {
                _isOnCloud = value;
                RaisePropertyChanged(() => IsOnCloud);
            }
        }

        /// <summary>
        /// These are the area choices copied into each sensor's area list in cloud mode. The setter
        /// stores the list reference as given.
        /// </summary>
        private List<AreeItem> lst_IN_AreeItems = new List<AreeItem>();

        public List<AreeItem> Lst_IN_AreeItems
        {
            get { return lst_IN_AreeItems; }
            set
            {
                lst_IN_AreeItems = value;
            }
        }

        private Command addItemSensoreListaCommand;
        /// <summary>
        /// The command parameter is cast to SensoreItem inside the handler. A wrong type throws
        /// there and is caught by that method's error dialog.
        /// </summary>
        public Command AddItemSensoreListaCommand =>
            addItemSensoreListaCommand ?? (addItemSensoreListaCommand = new Command(async (obj) => await ExecuteAddItemListaCommand(obj)));

        /// <summary>
        /// Specific method used ONLY to add Sensors of @List
        /// </summary>
        /// <param name="wirelessList"></param>
        /// <param name="hasExternalReceiver"></param>
        /// <returns></returns>
        public async Task AddSensorsAsync(List<Sensore> wirelessList, bool hasExternalReceiver)
        {
            // Sensors are added one at a time in list order. Each add is awaited before the next,
            // so _currentId and the button states advance in sequence.
            this.hasExternalReceiver = hasExternalReceiver;
            foreach (Sensore sensore in wirelessList)
            {
                await AddSensorAsync(sensore, hasExternalReceiver);
            }
        }

        /// <summary>
        /// Maps one panel-read Sensore onto a new SensoreItem, picks the matching options from the
        /// item's lists, and appends it. The item's Descrizione is always overwritten with the
        /// numbered text, whatever the sensor carried.
        /// </summary>
        private async Task AddSensorAsync(Sensore sensor, bool hasExternalTransceiver)
        {
            try
            {
                // SE ho raggiunto quota zone e/o aree, non posso andare oltre, quindi disabilito il tasto per aggiungere
                if (WizardSectionSensoriWirelessItems.Count + 1 >= _maxWirelessConfigurabili)
                {
                    // Example: with a cap of 4 and 3 items listed, 3 + 1 >= 4 hides the add
                    // button. The same test is repeated after the item is built.
                    IsAddVisible = false;
                }
                else
                {
                    IsAddVisible = true;
                }

                IsRemoveVisible = true;

                // The lookups below search lists that belong to this new item, so they can run
                // only after it is built.
                SensoreItem sensoreItem = new SensoreItem(IsOnCloud, hasExternalTransceiver);

                sensoreItem.Etichetta = sensor.Descrizione;
                sensoreItem.Seriale = sensor.Seriale;
                sensoreItem.CodiceInterno = sensor.CodiceInterno;

                // Marking the item as panel-read makes removal flag it as deleted instead of
                // dropping it from the list.
                sensoreItem.IsBeingUpdated = true;

                sensoreItem.Bilanciamento = sensor.Bilanciamento;
                sensoreItem.IndiceOggetto = sensor.IndiceOggetto;

                sensoreItem.BypassTamper = sensor.BypassTamper;
                sensoreItem.BypassSupervision = sensor.BypassSupervision;

                // Backup fields receive the same values as the editable ones, keeping a copy of
                // what was read.
                sensoreItem.BackupSelectedMC200Type = sensor.MC200SensoreTipo;
                sensoreItem.SelectedMC200Type = sensor.MC200SensoreTipo;
                sensoreItem.DetectorType = sensor.DetectorType;

                sensoreItem.Impulsi = sensor.Impulsi;
                sensoreItem.Cicli = sensor.Cicli;

                sensoreItem.Tempo = sensor.Tempo;

                sensoreItem.TempoUnitIsSeconds = sensor.TempoUnitIsSeconds;

                sensoreItem.DurationUnitIsMs = sensor.DurationUnitIsMs;
                sensoreItem.Duration = sensor.Duration;
                sensoreItem.DurationSensitivity = sensor.DurationSensitivity;

                // If no zone type entry matches, the selection stays empty. Zone type gets no
                // backup selection.
                ProgrammazioneCheckboxItem tipoZonaItem = sensoreItem.LstTipoZonaItems.FirstOrDefault(s => s.Info_SenWls.TipoZonaSensore == sensor.TipoZonaSensore);
                if (tipoZonaItem != null) sensoreItem.SelectedTipoZonaItems.Add(tipoZonaItem);

                // Imposto gli item dei MC-COMBO, senza Backup
                ProgrammazioneCheckboxItem unitaMisuraItem = sensoreItem.LstUnitaMisuraItems.FirstOrDefault(s => s.Info_SenWls.TimeUnit == sensor.TimeUnit);
                // Unit, receiver and MC300 type each select the first matching entry in both the
                // current and backup selections. When nothing matches, both stay empty.
                if (unitaMisuraItem != null)
                {
                    sensoreItem.SelectedUnitaMisuraItems.Add(unitaMisuraItem);
                    sensoreItem.BackupSelectedUnitaMisuraItems.Add(unitaMisuraItem);
                }

                ProgrammazioneCheckboxItem transreceiverItem = sensoreItem.LstTransreceiverItems.FirstOrDefault(s => s.Info_SenWls.TipoRicevitoreSensore == sensor.TipoRicevitoreSensore);
                if (transreceiverItem != null)
                {
                    sensoreItem.SelectedTransreceiverItems.Add(transreceiverItem);
                    sensoreItem.BackupSelectedTransreceiverItems.Add(transreceiverItem);
                }

                ProgrammazioneCheckboxItem mc300TipoItem = sensoreItem.LstMC300Tipo.FirstOrDefault(s => s.Info_SenWls.MC300SensoreTipo == sensor.MC300SensoreTipo);
                if (mc300TipoItem != null)
                {
                    sensoreItem.SelectedMC300TipoItems.Add(mc300TipoItem);
                    sensoreItem.BackupSelectedMC300TipoItems.Add(mc300TipoItem);
                }
                // fine Imposto gli item dei MC-COMBO, senza Backup

                // SensoreProgrammazioneItemVM
                sensoreItem.Sensitivity = sensor.Sensitivity;
                sensoreItem.BackupSensitivity = sensor.Sensitivity;

                sensoreItem.Inclination = sensor.Inclination;
                sensoreItem.BackupInclination = sensor.Inclination;

                sensoreItem.Microwave = sensor.Microwave;
                sensoreItem.BackupMicrowave = sensor.Microwave;

                sensoreItem.DurationSensitivity = sensor.DurationSensitivity;
                sensoreItem.BackupDurationSensitivity = sensor.DurationSensitivity;

                sensoreItem.Duration = sensor.Duration;

                sensoreItem.Antimask = sensor.Antimask;
                sensoreItem.BackupAntimask = sensor.Antimask;

                sensoreItem.Sabotaggio = sensor.Sabotaggio;
                sensoreItem.UsaLEDSensore = sensor.UsaLEDSensore;
                sensoreItem.DisabilitaAdAreaInserita = sensor.DisabilitaAdAreaInserita;
                sensoreItem.BroadcastRF = sensor.BroadcastRF;

                sensoreItem.IsProva = sensor.IsProva;
                sensoreItem.IsNonEscludibile = sensor.IsNonEscludibile;
                sensoreItem.IsAutoEscNoReinc = sensor.IsAutoEscNoReinc;
                sensoreItem.IsNoInsSeNonPronta = sensor.IsNoInsSeNonPronta;
                sensoreItem.IsUltimaDiUscita = sensor.IsUltimaDiUscita;
                sensoreItem.IsZonaGuasto = sensor.IsZonaGuasto;
                sensoreItem.IsReincAlDisins = sensor.IsReincAlDisins;
                sensoreItem.IsInternaDouble = sensor.IsInternaDouble;
                sensoreItem.IsRapinaDouble = sensor.IsRapinaDouble;
                sensoreItem.IsAutoescludibileDouble = sensor.IsAutoescludibileDouble;
                sensoreItem.IsCampanelloDouble = sensor.IsCampanelloDouble;
                sensoreItem.IsProvaDouble = sensor.IsProvaDouble;
                sensoreItem.IsNoInsSeNonProntaDouble = sensor.IsNoInsSeNonProntaDouble;
                sensoreItem.IsNonEscludibileDouble = sensor.IsNonEscludibileDouble;
                sensoreItem.IsReincAlDisinsDouble = sensor.IsReincAlDisinsDouble;
                sensoreItem.IsUltimaDiUscitaDouble = sensor.IsUltimaDiUscitaDouble;
                sensoreItem.IsZonaGuastoDouble = sensor.IsZonaGuastoDouble;
                sensoreItem.IsAutoEscNoReincDouble = sensor.IsAutoEscNoReincDouble;

                sensoreItem.CicliDouble = sensor.CicliDouble;

                // gestione OPZIONI del sensore
                foreach (TerminaleCablatoOpzioni option in sensor.OpzioniSensori)
                {
                    // Each option read from the sensor selects the matching checkbox item. Options
                    // with no matching item are skipped.
                    ProgrammazioneCheckboxItem item = sensoreItem.Lst_IN_OpzioniItems.FirstOrDefault(s => s.Info_SenWls.OpzioniSensori == option);
                    if (item != null) sensoreItem.Selected_IN_OpzioniItems.Add(item);
                }
                // fine gestione OPZIONI del sensore

                _currentId++;

                // Keeps the limit result set at the top, so the add button is hidden once the
                // maximum is reached.
                IsAddVisible = WizardSectionSensoriWirelessItems.Count + 1 < _maxWirelessConfigurabili; // if Number of Sensos is < 4, the user can add more!
                IsRemoveVisible = true; // if Number of Sensos is > 0, the user can remove some!

                // DESCRIZIONE viene presa dalla letura del sensore, ma nel CASO in cui sia vuota
                sensoreItem.Descrizione = AppResources.SensoreText + " " + _currentId;

                // In cloud mode, the item's area list is refilled from Lst_IN_AreeItems. The
                // sensor's area flags are then applied by position.
                if (IsOnCloud)
                {
                    // Clear areas first of all
                    sensoreItem.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Clear();

                    // NOTA: copio da lst_IN_OpzioniItems per NON mantenere il riferimento tra le liste
                    foreach (AreeItem AreaItem in Lst_IN_AreeItems) // chiave
                        sensoreItem.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Add(AreaItem);

                    // Mostro selezione LETTA da device
                    if (sensor.LstAree.Count > 0)
                    {
                        for (int i = 0; i < sensor.LstAree.Count; ++i)
                        {
                            // Area flags map by index onto the refilled list. For example, flags
                            // [true, false, true] select areas 0 and 2. A sensor with more area
                            // entries than Lst_IN_AreeItems throws on indexing, and the catch
                            // reports it.
                            if (sensor.LstAree[i].IsSelezionata == true)
                            {
                                sensoreItem.SelectedAreaAppartenenzaItems.Add(sensoreItem.SensoreProgrammazioneVM.LstAreaAppartenenzaItems[i]);
                                sensoreItem.BackupSelectedAreaAppartenenzaItems.Add(sensoreItem.SensoreProgrammazioneVM.LstAreaAppartenenzaItems[i]);
                            }
                        }
                    }                     
                }
                // Panel-read items use the title text color as their outline.
                sensoreItem.OutlineColor = (Color) Application.Current.Resources["TitleTextColor"];

                // The item is appended last, so a failure above leaves the list unchanged. The
                // button states and possibly _currentId have already changed by then.
                WizardSectionSensoriWirelessItems.Add(sensoreItem);
            }
            catch (Exception ex)
            {
                // This method never sets IsBusy to true, yet it clears it on both paths.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AddSensorAsync ex: " + ex.Message, AppResources.ContinuaText);
            }
            // Let's say you're done
            IsBusy = false;
        }

        /// <summary>
        /// Appends a SensoreItem built elsewhere. It rejects duplicate serials, numbers the
        /// description, and in cloud mode assigns default areas, MC300 type and receiver.
        /// </summary>
        private async Task ExecuteAddItemListaCommand(object obj)
        {
            try
            {
                // SE ho raggiunto quota zone e/o aree, non posso andare oltre, quindi disabilito il tasto per aggiungere
                if (WizardSectionSensoriWirelessItems.Count + 1 >= _maxWirelessConfigurabili)
                {
                    IsAddVisible = false;
                }
                else
                {
                    IsAddVisible = true;
                }

                IsRemoveVisible = true;

                // A parameter that is not a SensoreItem throws InvalidCastException, which the
                // catch below reports.
                SensoreItem sensore = (SensoreItem)obj;

                // ATTENZIONE: Non faccio inserire nella lista radiocomandi
                // che hanno il medesimo seriale! Non posso permetterlo, devo
                // ottimizzare la gestione trammite seriale
                IEnumerable<SensoreItem> query = WizardSectionSensoriWirelessItems.Where(arg => arg.Seriale == sensore.Seriale);
                // Serials must be unique, except for CodiceInterno 3, which allows up to three
                // entries with the same serial. With two existing code-3 entries a third is
                // accepted, and a fourth is refused. The query is deferred, so each Count()
                // re-filters the current list. All its uses happen before the new item is added.
                if (sensore.CodiceInterno != 3 && query.Count() > 0
                    || sensore.CodiceInterno == 3 && query.Count() == 3) //3 moduli wireless sul bus
                    return;

                //SE l'utente ha premuto il + allora devo aggiungere...
                _currentId++;

                IsAddVisible = WizardSectionSensoriWirelessItems.Count + 1 < _maxWirelessConfigurabili; // if Number of Sensos is < 4, the user can add more!
                IsRemoveVisible = true; // if Number of Sensos is > 0, the user can remove some!

                // The incoming description is replaced with the numbered text.
                sensore.Descrizione = AppResources.SensoreText + " " + _currentId;

                // NOTA: copio da lst_IN_OpzioniItems per NON mantenere il riferimento tra le liste
                if (IsOnCloud)
                {
                    // Clear areas first of all
                    sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Clear();

                    // NOTA: copio da lst_IN_OpzioniItems per NON mantenere il riferimento tra le liste
                    foreach (AreeItem AreaItem in Lst_IN_AreeItems) // chiave
                        sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Add(AreaItem);
                    // Mostro selezione LETTA da device
                    if (sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Count > 0)
                    {
                        // By default the first area is selected. CodiceInterno 4 also gets the
                        // second area when at least two exist.
                        sensore.SelectedAreaAppartenenzaItems.Add(sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems[0]);
                        sensore.BackupSelectedAreaAppartenenzaItems.Add(sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems[0]);
                        if (sensore.CodiceInterno == 4 && sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Count > 1)
                        {
                            //rapina silenziosa aggiungo anche aggiungo un'area come i transceiver
                            sensore.SelectedAreaAppartenenzaItems.Add(sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems[1]);
                            sensore.BackupSelectedAreaAppartenenzaItems.Add(sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems[1]);
                        }
                    }

                    // primo sensore aggiunto imposto magnetico lato lungo di default
                    if (sensore.CodiceInterno == 3 && query.Count() == 0
                        && sensore.LstMC300Tipo.Count > 1 && sensore.LstMC300Tipo[1].Info_SenWls.MC300SensoreTipo == MC300TipoSensoreType.ContattoMagneticoLatoLungo)
                    {
                        // This applies to the first code-3 entry for a serial, when the second
                        // MC300 option is the long-side magnetic contact. That option is then
                        // preselected in both the current and backup selections.
                        sensore.SelectedMC300TipoItems.Add(sensore.LstMC300Tipo[1]);
                        sensore.BackupSelectedMC300TipoItems.Add(sensore.LstMC300Tipo[1]);
                    }

                    // dovrà essere messo comunque dove qa+ è dovuto essere aggiunto extra mc300
                    if (sensore.CodiceInterno == 3 && query.Count() > 0)
                    {
                        // Later code-3 entries copy the receiver type from the first existing
                        // entry with the same serial. That entry must have at least one current
                        // and one backup receiver selected, or First() throws and the catch
                        // reports it.
                        sensore.SelectedTransreceiverItems.Clear();
                        sensore.SelectedTransreceiverItems.Add((sensore.LstTransreceiverItems.FirstOrDefault(t => t.Info_SenWls.TipoRicevitoreSensore == query.First().SelectedTransreceiverItems.First().Info_SenWls.TipoRicevitoreSensore)));
                        sensore.BackupSelectedTransreceiverItems.Clear();
                        sensore.BackupSelectedTransreceiverItems.Add((sensore.LstTransreceiverItems.FirstOrDefault(t => t.Info_SenWls.TipoRicevitoreSensore == query.First().BackupSelectedTransreceiverItems.First().Info_SenWls.TipoRicevitoreSensore)));

                        // This marks the item as an additional module that shares an existing
                        // serial.
                        sensore.IsExtraMC300 = true;
                    }

                }
                if (IsOnCloud && sensore.SensoreProgrammazioneVM.LstAreaAppartenenzaItems.Count > 0)
                {
                    // New cloud items with areas get a red outline. Otherwise the outline keeps
                    // whatever the item already had.
                    sensore.OutlineColor = (Color)Application.Current.Resources["RedWarningBoxColor"];
                }
                WizardSectionSensoriWirelessItems.Add(sensore);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
            }
            // Let's say you're done
            IsBusy = false;
        }

        private Command removeItemListaCommand;
        public Command RemoveItemListaCommand =>
                removeItemListaCommand ?? (removeItemListaCommand = new Command<SensoreItem>(async (SensoreItem s) => await ExecuteRemoveItemListaCommand(s)));

        public async Task ExecuteRemoveItemListaCommand(SensoreItem sensore)
        {
            // An empty list returns before any dialog is shown.
            if (WizardSectionSensoriWirelessItems.Count == 0)
                return;

            // The sensor must be in the list. IndexOf returns -1 for an absent item, and the
            // indexer then throws before the dialog opens.
            int index = WizardSectionSensoriWirelessItems.IndexOf(sensore);
            string etichetta = WizardSectionSensoriWirelessItems[index].Etichetta;

            // The index is captured before the dialog and reused in the callback, which runs only
            // with the user's answer.
            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ConfermaRimozioneText + " '" + etichetta + "'?", AppResources.SiText, AppResources.NoText, async (obj) =>
            {
                if (obj)
                {
                    try
                    {
                        if (WizardSectionSensoriWirelessItems.Count > 0)
                        {
                            // If this sensor was already programmed, when i remove it i simply mark it as deleted!
                            if (WizardSectionSensoriWirelessItems[index].IsBeingUpdated)
                            {
                                // A panel-read sensor stays in the list, flagged as deleted and
                                // reset to the title outline, so Count does not drop.
                                WizardSectionSensoriWirelessItems[index].IsBeingDeleted = true;
                                WizardSectionSensoriWirelessItems[index].OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                            }
                            else
                                WizardSectionSensoriWirelessItems.RemoveAt(index);
                        }
                        // After a confirmed removal the add button is shown again without checking
                        // the cap.
                        IsAddVisible = true; // if Number of Sensos is < 4, the user can add more!

                        // The remove button is hidden only when the list is truly empty. A list
                        // holding only deleted-flagged items keeps the button visible.
                        if (WizardSectionSensoriWirelessItems.Count == 0)
                        {
                            IsRemoveVisible = false; // Hide the icon, if the counter is 0 there is nothing to remove :)
                        }
                    }
                    catch (Exception ex)
                    {
                        Crashes.TrackError(ex);
                        await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
                    }
                    // Let's say you're done
                    IsBusy = false;
                }
            });
        }
    }
}
