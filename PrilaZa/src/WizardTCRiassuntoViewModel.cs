/*
 * Backs the wizard's summary of the panel's two wired terminal slots, T1 and T2 (physical indexes
 * 0 and 1), and keeps them consistent with one shared pool of output activation events.
 * AddTCsAsync turns each panel terminal model into a TerminaleCablatoItem through AddTCAsync,
 * splits the items into two TCGroup objects by PhysicalIndex and rebuilds each terminal's event
 * lists against the pool. A tap on a terminal snapshots its current choices into the Backup*
 * fields and opens the programming page on it. A tap on a group sends a message to open a type
 * sheet and waits for one reply, which ExecuteTypeSelection turns into a disabled, input, output
 * or input/output group. An event type in the pool marked IsSelected counts as taken by an output,
 * so other outputs do not offer it.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using CarouselView.FormsPlugin.Abstractions;
using Rg.Plugins.Popup.Services;
using BarcodeScanner.Mobile;
using PrilaZa.Views;

namespace PrilaZa
{
    /// <summary>
    /// View model of the wired-terminal summary step. Its state is the flat item list, the two
    /// groups built from it, the area source and the shared event pool, all owned by this instance
    /// and edited in place.
    /// </summary>
    public class WizardTCRiassuntoViewModel : ViewModelBaseWizard
    {
        #region
        /// <summary>
        /// Flat list of every terminal item built by AddTCAsync. The groups are filtered from it,
        /// so an item appears both here and in its group.
        /// </summary>
        private ObservableCollection<TerminaleCablatoItem> wizardSectionTCIItems = new ObservableCollection<TerminaleCablatoItem>();
        /// <summary>
        /// Stored without change notification, so bindings do not see later writes.
        /// </summary>
        private int _maxTCConfigurabili;
        /// <summary>
        /// Replacing the collection raises WizardSectionTCItems. Methods that change its contents
        /// use the field directly, relying on the collection's own change events.
        /// </summary>
        public ObservableCollection<TerminaleCablatoItem> WizardSectionTCItems
        {
            get { return wizardSectionTCIItems; }
            set
            {
                wizardSectionTCIItems = value;
                OnPropertyChanged("WizardSectionTCItems");
            }
        }
        /// <summary>
        /// Empties the item list in place rather than swapping in a new collection, so existing
        /// bindings keep the same instance. AddTCsAsync clears only the groups, so earlier items
        /// stay here and are grouped again unless this runs first.
        /// </summary>
        public void refreshListButtons()
        {
            wizardSectionTCIItems.Clear();
        }

        /// <summary>
        /// Holds the two groups: entry 0 for T1 and entry 1 for T2. ExecuteTypeSelection indexes
        /// into it directly.
        /// </summary>
        private ObservableCollection<TCGroup> wizardSectionTCGroups = new ObservableCollection<TCGroup>();
        public ObservableCollection<TCGroup> WizardSectionTCGroups
        {
            get { return wizardSectionTCGroups; }
            set
            {
                wizardSectionTCGroups = value;
                OnPropertyChanged("WizardSectionTCGroups");
            }
        }

        /// <summary>
        /// Plain get and set over the backing field, with no notification and no use elsewhere in
        /// this class.
        /// </summary>
        public int MaxTCConfigurabili
        {
            get => _maxTCConfigurabili;
            set => _maxTCConfigurabili = value;
        }
        bool _showAnimation;
        /// <summary>
        /// Raises change notification through the expression-based helper, unlike the other
        /// properties, which pass the name as a string.
        /// </summary>
        public bool ShowAnimation
        {
            get => _showAnimation;
            set
            {
                _showAnimation = value;
                RaisePropertyChanged(() => ShowAnimation);
            }
        }
        /// <summary>
        /// Area choices copied into each new input terminal that ExecuteTypeSelection creates. The
        /// same AreeItem objects are added to each terminal, not copies.
        /// </summary>
        List<AreeItem> lst_IN_AreeItems = new List<AreeItem>();//source Aree
        public List<AreeItem> Lst_IN_AreeItems
        {
            get { return lst_IN_AreeItems; }
            set
            {
                lst_IN_AreeItems = value;
            }
        }

        //Eventi Terminali Cablati shared content (no animazioni cerchietto)
        private ObservableCollection<ProgrammazioneCheckboxItem> lst_OUT_EventiItemsLiberi = new ObservableCollection<ProgrammazioneCheckboxItem>();//source Eventi con quantità 1 unità
        /// <summary>
        /// One entry per event type. When an entry is marked IsSelected, that event is taken by an
        /// output terminal, and the other outputs stop offering it. AddTCAsync, AddTCsAsync and
        /// ExecuteTypeSelection all read or set this flag.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_EventiItemsLiberi
        {
            get { return lst_OUT_EventiItemsLiberi; }
            set
            {
                lst_OUT_EventiItemsLiberi = value;
            }
        }

        /// <summary>
        /// Last list handed to AddTCsAsync. It is stored but not read again in this class.
        /// </summary>
        private List<ProgrammazioneTerminaliCablati.TerminaleCablato> terminali = new List<ProgrammazioneTerminaliCablati.TerminaleCablato>();

        /// <summary>
        /// Re-entry guard for ExecuteTypeSelection. It is true while a type change is in progress,
        /// and a second call made during that time returns without doing anything.
        /// </summary>
        bool isPopupped = false;
        #endregion
        /// <summary>
        /// Starts with an empty item list and a free pool. The pool gets six entries, one per event
        /// type: alarms, tampers, faults, armings, disarmings and bypasses.
        /// </summary>
        public WizardTCRiassuntoViewModel()
        {
            refreshListButtons();
            _maxTCConfigurabili = 0;
            _showAnimation = false;
            isPopupped = false;

            //Eventi Terminali Cablati shared content (no animazioni cerchietto)
            ProgrammazioneCheckboxItem itemCT = new ProgrammazioneCheckboxItem();
            // Each entry carries a localized label and its event type inside Info_CT. The lookups
            // in this class match entries only on that type, never on the label.
            itemCT.Descrizione = AppResources.EventoAllarmiText;
            itemCT.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            itemCT.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Allarmi;
            itemCT.IsSelected = false;
            Lst_OUT_EventiItemsLiberi.Add(itemCT);
            itemCT = new ProgrammazioneCheckboxItem();
            itemCT.Descrizione = AppResources.EventoSabotaggiText;
            itemCT.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            itemCT.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Sabotaggi;
            itemCT.IsSelected = false;
            Lst_OUT_EventiItemsLiberi.Add(itemCT);
            itemCT = new ProgrammazioneCheckboxItem();
            itemCT.Descrizione = AppResources.EventoGuastiText;
            itemCT.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            itemCT.IsSelected = false;
            itemCT.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Guasti;
            Lst_OUT_EventiItemsLiberi.Add(itemCT);
            itemCT = new ProgrammazioneCheckboxItem();
            itemCT.Descrizione = AppResources.EventoInserimentiText;
            itemCT.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            itemCT.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Inserimenti;
            Lst_OUT_EventiItemsLiberi.Add(itemCT);
            itemCT = new ProgrammazioneCheckboxItem();
            itemCT.Descrizione = AppResources.EventoDisinserimentiText;
            itemCT.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            itemCT.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Disinserimenti;
            itemCT.IsSelected = false;
            Lst_OUT_EventiItemsLiberi.Add(itemCT);
            itemCT = new ProgrammazioneCheckboxItem();
            itemCT.Descrizione = AppResources.EventoEsclusioniText;
            itemCT.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            itemCT.IsSelected = false;
            itemCT.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Esclusioni;
            Lst_OUT_EventiItemsLiberi.Add(itemCT);
        }

        /// <summary>
        /// Rebuilds both groups from the given panel terminals. Each terminal is added in order,
        /// and then the event lists are reconciled against the pool. It needs the pool as it was
        /// left by earlier passes, because AddTCAsync offers only the events that are still free.
        /// </summary>
        public async Task AddTCsAsync(List<ProgrammazioneTerminaliCablati.TerminaleCablato> terminali)
        {
            // Only the groups are reset here. The two groups are always recreated below, so the
            // group list ends with exactly two entries.
            WizardSectionTCGroups.Clear();

            this.terminali = terminali;
            foreach (ProgrammazioneTerminaliCablati.TerminaleCablato TerminaleCablato in terminali)
            {
                // Items are added one after another, so each AddTCAsync call sees the pool as the
                // earlier calls left it.
                await AddTCAsync(TerminaleCablato);
            }
            // The type of a slot comes from its first item. IsInputOutput wins over the input
            // flag, and the input flag wins over the output flag. An empty slot, or an item with
            // none of the three, stays Sconosciuto and takes the disabled label.
            List<TerminaleCablatoItem> tcGroup0 = WizardSectionTCItems.Where(s => s.PhysicalIndex == 0).ToList();
            string tcGroup0Label = AppResources.DisabledText;
            TerminaleCablatoTipoGruppo tcGroup0Type = TerminaleCablatoTipoGruppo.Sconosciuto;
            if (tcGroup0.Count > 0)
            {
                // For example, if both items at index 0 have IsInputOutput set, T1 becomes IO and
                // is labelled as input/output, even though one of the two items is an output.
                if (tcGroup0.First().IsInputOutput)
                {
                    tcGroup0Type = TerminaleCablatoTipoGruppo.IO;
                    tcGroup0Label = AppResources.TerminalIOText;
                }
                else if (tcGroup0.First().SelectedTipoTerminaleIngresso)
                {
                    tcGroup0Type = TerminaleCablatoTipoGruppo.Ingresso;
                    tcGroup0Label = AppResources.TerminalZoneText;
                }
                else if (tcGroup0.First().SelectedTipoTerminaleUscita)
                {
                    tcGroup0Type = TerminaleCablatoTipoGruppo.Uscita;
                    tcGroup0Label = AppResources.TerminalOutputText;
                }
            }
            // Same rule as above, applied to physical index 1 (T2).
            List<TerminaleCablatoItem> tcGroup1 = WizardSectionTCItems.Where(s => s.PhysicalIndex == 1).ToList();
            string tcGroup1Label = AppResources.DisabledText;
            TerminaleCablatoTipoGruppo tcGroup1Type = TerminaleCablatoTipoGruppo.Sconosciuto;
            if (tcGroup1.Count > 0)
            {
                if (tcGroup1.First().IsInputOutput)
                {
                    tcGroup1Type = TerminaleCablatoTipoGruppo.IO;
                    tcGroup1Label = AppResources.TerminalIOText;
                }
                else if (tcGroup1.First().SelectedTipoTerminaleIngresso)
                {
                    tcGroup1Type = TerminaleCablatoTipoGruppo.Ingresso;
                    tcGroup1Label = AppResources.TerminalZoneText;
                }
                else if (tcGroup1.First().SelectedTipoTerminaleUscita)
                {
                    tcGroup1Type = TerminaleCablatoTipoGruppo.Uscita;
                    tcGroup1Label = AppResources.TerminalOutputText;
                }
            }

            // The labels T1 and T2 and the indexes 0 and 1 fix the order of the groups.
            // ExecuteTypeSelection and the type sheet rely on that index.
            WizardSectionTCGroups.Add(new TCGroup("T1", 0, tcGroup0Type, tcGroup0Label, tcGroup0));
            WizardSectionTCGroups.Add(new TCGroup("T2", 1, tcGroup1Type, tcGroup1Label, tcGroup1));
            foreach (var group in WizardSectionTCGroups)
            {
                foreach (TerminaleCablatoItem terminal in group)
                {
                    // Both the editable list and the display list are rebuilt from scratch from
                    // the terminal's available events on every pass.
                    terminal.Lst_OUT_EventiItems.Clear();
                    terminal.Display_Lst_OUT_EventiItems.Clear();
                    // An available event is kept if the pool still has a free entry of the same
                    // type, or if the terminal's saved snapshot already holds that type. This way,
                    // an event this terminal owns is not hidden just because the pool marks it as
                    // taken.
                    foreach (ProgrammazioneCheckboxItem item in terminal.Lst_OUT_AvailableEventiItems)
                    {
                        ProgrammazioneCheckboxItem itemOntheOtherTC = Lst_OUT_EventiItemsLiberi.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato && a.IsSelected == false);
                        ProgrammazioneCheckboxItem itemAlreadySelected = terminal.BackupSelected_OUT_EventiItems.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);
                        if (itemOntheOtherTC != null || itemAlreadySelected != null)// riaggiungendo l'item ricaricato dalle opportunità libere e riamane attivo 
                        {//si vede sulla tabella e si rimane consistenti con l'evento settato (anche ai movimenti successivi tra T1 e T2)
                            terminal.Lst_OUT_EventiItems.Add(item);
                            terminal.Display_Lst_OUT_EventiItems.Add(item);
                        }
                    }
                }
                // Second pass over the same group. It runs after all the lists are rebuilt and
                // brings the pool back in line with each terminal's saved snapshot.
                foreach (TerminaleCablatoItem terminal in group)
                {
                    //sincronizzazione prioritaria nel caso in cui lista del Riepilogo TC c'è un evento non più disponibile e presente temporeamente su Prog TC
                    foreach (ProgrammazioneCheckboxItem item in terminal.Lst_OUT_EventiItems)
                    {
                        // The pool is matched on type alone, whatever its flag. The result is used
                        // without a null check, so every event type kept above needs an entry in
                        // the pool, which holds only the six types added in the constructor.
                        ProgrammazioneCheckboxItem itemLibero = Lst_OUT_EventiItemsLiberi.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);
                        // If the saved snapshot lacks this event, the pool entry is freed, so a
                        // choice made on the programming page but not saved goes back to the pool.
                        // If the snapshot has it, the entry is marked taken.
                        if (terminal.BackupSelected_OUT_EventiItems.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato) == null)// sincronizzare la nuova selezione
                        {
                            itemLibero.IsSelected = false;//disattivare su lista eventi liberi evento riselezionato su prog TC (rimasto disattivato a causa di una selezione precedente non salvata)
                        }
                        else
                        {
                            itemLibero.IsSelected = true;
                        }
                        // The checkbox is ticked only for events in the live selection. Being in
                        // the snapshot alone does not tick it.
                        if (terminal.Selected_OUT_EventiItems.Contains(item))
                        {
                            item.IsSelected = true;
                        }
                    }
                }
            }
        }

        #region Commands
        /// <summary>
        /// Each read builds a fresh Command that runs Handle_ItemTappedAsync on the tapped item, so
        /// the public property hands out a new instance every time it is read.
        /// </summary>
        Command itemTappedCommand
        {//https://forums.xamarin.com/discussion/19856/how-to-implement-a-command-binding-for-tap-gesture-on-list-view-items
            get
            {
                return new Command<TerminaleCablatoItem>(async t => await Handle_ItemTappedAsync(t));
            }
            set { itemTappedCommand = value; }
        }
        /// <summary>
        /// Bound by the view for taps on a terminal row. The command parameter must be a
        /// TerminaleCablatoItem.
        /// </summary>
        public Command ItemTappedCommand
        {
            get { return itemTappedCommand; }
            set
            {
                itemTappedCommand = value;
                OnPropertyChanged("ItemTappedCommand");
            }
        }

        /// <summary>
        /// Each read builds a fresh Command that forwards the tapped TCGroup to
        /// Handle_GroupTypeAsync.
        /// </summary>
        Command groupTypeCommand
        {//https://forums.xamarin.com/discussion/19856/how-to-implement-a-command-binding-for-tap-gesture-on-list-view-items
            get
            {
                return new Command<TCGroup>(async g => await Handle_GroupTypeAsync(g));
            }
            set { groupTypeCommand = value; }
        }
        /// <summary>
        /// Bound by the view for taps on a group header. The command parameter must be a TCGroup.
        /// </summary>
        public Command GroupTypeCommand
        {
            get { return groupTypeCommand; }
            set
            {
                groupTypeCommand = value;
                OnPropertyChanged("GroupTypeCommand");
            }
        }

        /// <summary>
        /// Contains no await, so it runs synchronously and only opens the type sheet.
        /// </summary>
        async Task Handle_GroupTypeAsync(TCGroup group)
        {
            EditElementType(group);
        }

        /// <summary>
        /// Saves a snapshot of the terminal before opening its programming page. AddTCsAsync later
        /// treats BackupSelected_OUT_EventiItems as the terminal's saved events when it reconciles
        /// the pool.
        /// </summary>
        async Task Handle_ItemTappedAsync(TerminaleCablatoItem terminal)
        {
            TerminaleCablatoItem terminale = terminal;
            // The scalar fields are copied first, and then each Backup list is cleared and
            // refilled from its live list, so the snapshot never mixes old and new entries.
            terminale.BackupEtichetta = terminale.Etichetta;
            terminale.BackupValue_OUT_Uscita = terminale.Value_OUT_Uscita;
            terminale.BackupSelectedTipoTerminaleIngresso = terminale.SelectedTipoTerminaleIngresso;
            terminale.BackupSelectedTipoTerminaleUscita = terminale.SelectedTipoTerminaleUscita;
            terminale.BackupSelectedTipoTerminale.Clear();
            terminale.BackupSelected_IN_AreeItems.Clear();
            terminale.BackupSelected_IN_BilanciamentoItems.Clear();
            terminale.BackupSelected_IN_TempiAttivazioneItems.Clear();
            terminale.BackupSelected_IN_OpzioniItems.Clear();
            terminale.BackupSelected_OUT_TipoUscitaItems.Clear();
            terminale.BackupSelected_OUT_UnitaMisuraItems.Clear();
            terminale.BackupSelected_OUT_EventiItems.Clear();
            // The references are copied into the backup lists, so the backup lists hold the same
            // objects as the live selections rather than copies.
            foreach (var SelectedItem in terminale.SelectedTipoTerminale) terminale.BackupSelectedTipoTerminale.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_IN_AreeItems) terminale.BackupSelected_IN_AreeItems.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_IN_BilanciamentoItems) terminale.BackupSelected_IN_BilanciamentoItems.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_IN_TempiAttivazioneItems) terminale.BackupSelected_IN_TempiAttivazioneItems.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_IN_OpzioniItems) terminale.BackupSelected_IN_OpzioniItems.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_OUT_TipoUscitaItems) terminale.BackupSelected_OUT_TipoUscitaItems.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_OUT_UnitaMisuraItems) terminale.BackupSelected_OUT_UnitaMisuraItems.Add(SelectedItem);
            foreach (var SelectedItem in terminale.Selected_OUT_EventiItems) terminale.BackupSelected_OUT_EventiItems.Add(SelectedItem);

            // The page receives this view model, which lets it reach the shared pool and the
            // groups.
            WizardTCProgrammazionePage view = new WizardTCProgrammazionePage(terminale, this);

            // Navigation assumes the main page is a RootPage with a navigation-capable Detail
            // page. With any other main page the cast throws.
            await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(view);
        }

        /// <summary>
        /// Converts one panel terminal model into a list item and appends it to
        /// WizardSectionTCItems. Input and output terminals fill different fields. Any other
        /// TipoTeminaleCablato fills only the common fields.
        /// </summary>
        async Task AddTCAsync(ProgrammazioneTerminaliCablati.TerminaleCablato terminale)
        {
            // Any exception is reported and shown in a dialog. The item is then not added, and
            // IsBusy is still reset afterwards.
            try
            {
                TerminaleCablatoItem terminaleCablatoItem = new TerminaleCablatoItem();
                terminaleCablatoItem.Etichetta = terminale.Descrizione;
                terminaleCablatoItem.Descrizione = terminale.Descrizione;
                // The placeholder is the localized label prefix, a space, and the terminal's
                // description.
                terminaleCablatoItem.PlaceHolder = AppResources.EtichettaText + " " + terminaleCablatoItem.Etichetta;
                terminaleCablatoItem.IsInputOutput = terminale.isInputOutput;
                terminaleCablatoItem.PhysicalIndex = terminale.PhysicalIndex;
                // ----------------------    tipo terminale cablato     --------------------------------
                if (terminale.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                {
                    // Both the live and the backup type flags are set, so the item starts with
                    // nothing left to revert.
                    terminaleCablatoItem.SelectedTipoTerminaleIngresso = true;
                    terminaleCablatoItem.BackupSelectedTipoTerminaleIngresso = true;

                    terminaleCablatoItem.SelectedTipoTerminaleUscita = false;
                    terminaleCablatoItem.BackupSelectedTipoTerminaleUscita = false;

                    // Selects every entry in the item's type options whose type is In. Unlike the
                    // output branch below, no backup type list is filled here.
                    terminaleCablatoItem.SelectedTipoTerminale.Clear();
                    foreach (ProgrammazioneCheckboxItem item in terminaleCablatoItem.LstTipoTerminale)
                    {
                        if (item.Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                        {
                            terminaleCablatoItem.SelectedTipoTerminale.Add(item);
                        }
                    }

                    // ----------------------   tipo bilanciamento  --------------------------------
                    terminaleCablatoItem.Selected_IN_BilanciamentoItems.Clear();
                    // Picks the balancing entry whose code equals the model's. If nothing matches,
                    // the selection stays empty.
                    foreach (ProgrammazioneCheckboxItem item in terminaleCablatoItem.Lst_IN_BilanciamentoItems)
                    {
                        if (terminale.IN_TipoBilanciamento == item.Info_CT.IN_TipoBilanciamento)
                        {
                            terminaleCablatoItem.Selected_IN_BilanciamentoItems.Add(item);
                        }
                    }

                    // ----------------------   terminale cablato temporaneo   --------------------------------
                    terminaleCablatoItem.Selected_IN_TempiAttivazioneItems.Clear();
                    // Picks the activation-time entry that matches the model's insertion type, in
                    // the same way.
                    foreach (ProgrammazioneCheckboxItem item in terminaleCablatoItem.Lst_IN_TempiAttivazioneItems)
                    {
                        if (terminale.IN_TipoInserimentoTerminaleCablato == item.Info_CT.IN_TipoInserimentoTerminaleCablato)
                        {
                            terminaleCablatoItem.Selected_IN_TempiAttivazioneItems.Add(item);
                        }
                    }

                    // ----------------------    terminale cablato opzioni     --------------------------------
                    terminaleCablatoItem.Selected_IN_OpzioniItems.Clear();
                    // For each option set in the model, every checkbox with that option code is
                    // added. An option with no matching checkbox adds nothing.
                    foreach (TerminaleCablatoOpzioni item in terminale.LstIN_OpzioniTerminaleCablato)
                    {
                        foreach (ProgrammazioneCheckboxItem optionInItem in terminaleCablatoItem.Lst_IN_OpzioniItems)
                        {
                            if (optionInItem.Info_CT.IN_OpzioniTerminaleCablato == item)
                            {
                                terminaleCablatoItem.Selected_IN_OpzioniItems.Add(optionInItem);
                            }
                        }
                    }

                    // ----------------------    trasformazione aree mqtt -> Programmazione Terminali Cablati (compatibili con centrale)   ------------------------    

                    terminaleCablatoItem.Lst_IN_AreeItems.Clear();
                    terminaleCablatoItem.Selected_IN_AreeItems.Clear();
                    // A new AreeItem is created for each area in the model. The model's
                    // IsSelezionata flag decides whether that area also joins the selection.
                    foreach (ProgrammazioneAree.Aree item in terminale.LstIN_AreeAssociate)
                    {
                        AreeItem areaItem = new AreeItem();
                        areaItem.Etichetta = item.Descrizione;
                        areaItem.Descrizione = item.Descrizione;
                        terminaleCablatoItem.Lst_IN_AreeItems.Add(areaItem);
                        if (item.IsSelezionata)
                        {
                            terminaleCablatoItem.Selected_IN_AreeItems.Add(areaItem);
                        }
                    }

                }
                else if (terminale.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                {
                    // Output branch. The flags and the type selection mirror the input branch, but
                    // here BackupSelectedTipoTerminale is filled as well.
                    terminaleCablatoItem.SelectedTipoTerminaleIngresso = false;
                    terminaleCablatoItem.BackupSelectedTipoTerminaleIngresso = false;

                    terminaleCablatoItem.SelectedTipoTerminaleUscita = true;
                    terminaleCablatoItem.BackupSelectedTipoTerminaleUscita = true;


                    terminaleCablatoItem.SelectedTipoTerminale.Clear();
                    foreach (ProgrammazioneCheckboxItem item in terminaleCablatoItem.LstTipoTerminale)
                    {
                        if (item.Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                        {
                            terminaleCablatoItem.SelectedTipoTerminale.Add(item);
                            terminaleCablatoItem.BackupSelectedTipoTerminale.Add(item);
                        }
                    }

                    // ----------------------    stato uscita    --------------------------------
                    terminaleCablatoItem.Selected_OUT_TipoUscitaItems.Clear();
                    // Selects the output-state entry that matches the model's stable type. Only a
                    // monostable state enables the timer fields below.
                    foreach (ProgrammazioneCheckboxItem item in terminaleCablatoItem.Lst_OUT_TipoUscitaItems)
                    {
                        if (item.Info_CT.OUT_TipoStabileTerminaleCablato == terminale.OUT_TipoStabileTerminaleCablato)
                        {
                            terminaleCablatoItem.Selected_OUT_TipoUscitaItems.Add(item);
                            // A monostable output enables the time field and selects the matching
                            // unit of measure. Stable outputs leave the time fields untouched.
                            if (item.Info_CT.OUT_TipoStabileTerminaleCablato == TerminaleCablatoStabileType.Monostabile)
                            {
                                terminaleCablatoItem.TempoAbilitato = true;
                                foreach (ProgrammazioneCheckboxItem itemUdm in terminaleCablatoItem.Lst_OUT_UnitaMisuraItems)
                                {
                                    if (itemUdm.Info_CT.OUT_UnitaMisura == terminale.OUT_UnitaMisura)
                                    {
                                        terminaleCablatoItem.Selected_OUT_UnitaMisuraItems.Add(itemUdm);
                                        terminaleCablatoItem.BackupSelected_OUT_UnitaMisuraItems.Add(itemUdm);
                                        if (itemUdm.Info_CT.OUT_UnitaMisura == UnitaMisuraType.Minuti)
                                        {
                                            // In minutes, the stored time is divided by 60, so a
                                            // stored 120 shows as 2. Every other unit shows the
                                            // stored value unchanged.
                                            terminaleCablatoItem.Value_OUT_Uscita = terminale.OUT_TempoMonostabile / 60;
                                            terminaleCablatoItem.BackupValue_OUT_Uscita = terminale.OUT_TempoMonostabile / 60;
                                        }
                                        else
                                        {
                                            terminaleCablatoItem.Value_OUT_Uscita = terminale.OUT_TempoMonostabile;
                                            terminaleCablatoItem.BackupValue_OUT_Uscita = terminale.OUT_TempoMonostabile;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // ----------------------    eventi attivazione - Lst_OUT_AvailableEventiItems  --------------------------------
                    terminaleCablatoItem.Lst_OUT_AvailableEventiItems.Clear();
                    // Builds the events this output may offer. It creates a new checkbox per event
                    // type and keeps only the types whose pool entry exists and is free.
                    foreach (TerminaleCablatoTipoEventi item in terminale.OUT_LstEventiDisponibiliTerminaleCablato)
                    {
                        ProgrammazioneCheckboxItem itemc = new ProgrammazioneCheckboxItem();
                        itemc.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
                        itemc.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato = item;
                        // There is no default branch. A type outside these six keeps no label,
                        // finds no pool entry and is skipped.
                        switch (item)
                        {
                            case TerminaleCablatoTipoEventi.Allarmi:
                                itemc.Descrizione = AppResources.EventoAllarmiText;
                                break;
                            case TerminaleCablatoTipoEventi.Sabotaggi:
                                itemc.Descrizione = AppResources.EventoSabotaggiText;
                                break;
                            case TerminaleCablatoTipoEventi.Inserimenti:
                                itemc.Descrizione = AppResources.EventoInserimentiText;
                                break;
                            case TerminaleCablatoTipoEventi.Guasti:
                                itemc.Descrizione = AppResources.EventoGuastiText;
                                break;
                            case TerminaleCablatoTipoEventi.Disinserimenti:
                                itemc.Descrizione = AppResources.EventoDisinserimentiText;
                                break;
                            case TerminaleCablatoTipoEventi.Esclusioni:
                                itemc.Descrizione = AppResources.EventoEsclusioniText;
                                break;
                        }
                        // When the pool already marks a type as taken at this moment, the event is
                        // left out of this terminal's choices altogether.
                        ProgrammazioneCheckboxItem result = Lst_OUT_EventiItemsLiberi.FirstOrDefault(c => c.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item);
                        if (result != null)
                        {
                            if (result.IsSelected == false)
                            {
                                terminaleCablatoItem.Lst_OUT_AvailableEventiItems.Add(itemc);
                            }
                        }
                    }

                    // Passed through from the model without change.
                    terminaleCablatoItem.OriginalEventIndexes = terminale.OriginalEventIndexes;
                    // ----------------------    eventi attivazione - Selected_OUT_EventiItems  --------------------------------
                    terminaleCablatoItem.Selected_OUT_EventiItems.Clear();
                    // Each activation event of the model ticks the matching offered checkbox. An
                    // activation event that was not offered above is silently dropped.
                    foreach (TerminaleCablatoTipoEventi item in terminale.OUT_LstEventiAttivazioneTerminaleCablato)
                    {
                        foreach (ProgrammazioneCheckboxItem itemd in terminaleCablatoItem.Lst_OUT_AvailableEventiItems)
                        {
                            if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item)
                            {
                                itemd.IsSelected = true;
                                // The matching flag is copied from the model field that belongs to
                                // each event type.
                                if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Allarmi)
                                {
                                    itemd.Info_CT.AreEventsMatching = terminale.alarmEventsMatching;
                                }
                                if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Sabotaggi)
                                {
                                    itemd.Info_CT.AreEventsMatching = terminale.tamperEventsMatching;
                                }
                                if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Inserimenti)
                                {
                                    itemd.Info_CT.AreEventsMatching = terminale.armingEventsMatching;
                                }
                                if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Disinserimenti)
                                {
                                    itemd.Info_CT.AreEventsMatching = terminale.disarmingEventsMatching;
                                }
                                if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Guasti)
                                {
                                    itemd.Info_CT.AreEventsMatching = terminale.faultEventsMatching;
                                }
                                if (itemd.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == TerminaleCablatoTipoEventi.Esclusioni)
                                {
                                    itemd.Info_CT.AreEventsMatching = terminale.bypassingEventsMatching;
                                }
                                // The event is added both to the live selection and to the
                                // snapshot, so a freshly loaded terminal counts its events as
                                // saved when AddTCsAsync reconciles.
                                terminaleCablatoItem.Selected_OUT_EventiItems.Add(itemd);
                                terminaleCablatoItem.BackupSelected_OUT_EventiItems.Add(itemd);
                            }
                        }

                    }
                }
                // The outline colour comes from the application resource named TitleTextColor. A
                // missing key throws and is caught below.
                terminaleCablatoItem.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                WizardSectionTCItems.Add(terminaleCablatoItem);
            }
            catch (Exception ex)
            {
                // The error is sent to App Center and shown with the operation name and the
                // message.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText, null);
            }
            // Reset on both success and failure.
            IsBusy = false;
        }

        /// <summary>
        /// Applies the type chosen on the sheet to the group at the given index (0 for T1, 1 for
        /// T2). It replaces the group's terminals with fresh ones and frees any events the old
        /// output held. An index outside the two groups throws and is caught below.
        /// </summary>
        public async Task ExecuteTypeSelection(int index, TerminaleCablatoTipoGruppo type)
        {
            try
            {
                // Calls made while another one is in progress return at once, doing nothing.
                if (!isPopupped)
                {
                    isPopupped = true;
                    TCGroup group = WizardSectionTCGroups[index];
                    // Choosing the current type changes nothing and releases the guard.
                    if (group.Type == type)
                    {
                        isPopupped = false;
                        return;
                    }
                    // Disabling empties the group; events taken by its output are released in the
                    // shared list.
                    if (type == TerminaleCablatoTipoGruppo.Sconosciuto)
                    {
                        group.Type = TerminaleCablatoTipoGruppo.Sconosciuto;
                        group.TypeLabel = AppResources.DisabledText;
                        // Disabling frees the pool entries for every event selected on the group's
                        // output terminals. It then empties the group, leaving the Sconosciuto
                        // type and the disabled label.
                        foreach (TerminaleCablatoItem terminal in group.Where(t => t.SelectedTipoTerminaleUscita))
                        {
                            foreach (ProgrammazioneCheckboxItem ev in terminal.Selected_OUT_EventiItems)
                            {
                                ProgrammazioneCheckboxItem result = Lst_OUT_EventiItemsLiberi.FirstOrDefault(s => s.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == ev.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);
                                if (result != null) result.IsSelected = false;
                            }
                        }
                        group.Clear();
                        isPopupped = false;
                        return;
                    }

                    // prendere come nome etichetta quello eventualmente precedente, se il gruppo non è disabilitato
                    string terminalName = String.Empty;
                    // Keeps the label of the group's first terminal. An empty group gets a
                    // generated name instead.
                    if (group.Count > 0)
                    {
                        terminalName = group.First().Etichetta;
                    }
                    else
                    {
                        // Pads index + 1 to two digits, so index 0 gives the localized terminal
                        // text followed by 01.
                        terminalName = AppResources.TerminaleText + Convert.ToString(index + 1).PadLeft(2, '0');
                    }

                    // When the group had an output, its selected events go back to the pool before
                    // the old terminals are discarded, so the new terminals can offer them again.
                    if (group.Type == TerminaleCablatoTipoGruppo.Uscita || group.Type == TerminaleCablatoTipoGruppo.IO)
                    {
                        foreach (TerminaleCablatoItem terminal in group)
                        {
                            if (terminal.SelectedTipoTerminaleUscita)
                            {
                                //eseguo il loop solo sul terminale con tipo terminale uscita
                                foreach (ProgrammazioneCheckboxItem ev in terminal.Selected_OUT_EventiItems)
                                {
                                    ProgrammazioneCheckboxItem result = Lst_OUT_EventiItemsLiberi.FirstOrDefault(s => s.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == ev.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);

                                    if (result != null)
                                    {
                                        result.IsSelected = false;//il terminale non è più uscita anche se è stato precedentemente configurato,
                                        //per cui si cancellano le selezioni precedentemente salvate o momentaneamente selezionate (su entrata prog TC)
                                    }
                                }
                            }
                        }
                    }

                    if (type == TerminaleCablatoTipoGruppo.Ingresso)
                    {
                        group.Type = TerminaleCablatoTipoGruppo.Ingresso;
                        group.TypeLabel = AppResources.TerminalZoneText;
                        // The group is emptied and rebuilt with a single input terminal.
                        group.Clear();
                        TerminaleCablatoItem item = new TerminaleCablatoItem();
                        item.Etichetta = terminalName;
                        item.Descrizione = terminalName;
                        item.PhysicalIndex = index;
                        item.SelectedTipoTerminaleIngresso = true;
                        item.BackupSelectedTipoTerminaleIngresso = true;

                        item.SelectedTipoTerminaleUscita = false;
                        item.BackupSelectedTipoTerminaleUscita = false;

                        item.SelectedTipoTerminale.Clear();
                        foreach (ProgrammazioneCheckboxItem itemType in item.LstTipoTerminale)
                        {
                            if (itemType.Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                            {
                                item.SelectedTipoTerminale.Add(itemType);
                            }
                        }

                        item.Lst_IN_AreeItems.Clear();
                        item.Selected_IN_AreeItems.Clear();
                        // The new input gets every area from the view model's source list and no
                        // selected area.
                        foreach (AreeItem areaItem in Lst_IN_AreeItems)
                        {
                            item.Lst_IN_AreeItems.Add(areaItem);
                        }

                        group.Add(item);
                    }
                    else if (type == TerminaleCablatoTipoGruppo.Uscita)
                    {
                        group.Type = TerminaleCablatoTipoGruppo.Uscita;
                        group.TypeLabel = AppResources.TerminalOutputText;
                        group.Clear();
                        TerminaleCablatoItem item = new TerminaleCablatoItem();
                        item.Etichetta = terminalName;
                        item.Descrizione = terminalName;
                        item.PhysicalIndex = index;
                        item.SelectedTipoTerminaleIngresso = false;
                        item.BackupSelectedTipoTerminaleIngresso = false;

                        item.SelectedTipoTerminaleUscita = true;
                        item.BackupSelectedTipoTerminaleUscita = true;

                        item.SelectedTipoTerminale.Clear();
                        foreach (ProgrammazioneCheckboxItem itemType in item.LstTipoTerminale)
                        {
                            if (itemType.Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                            {
                                item.SelectedTipoTerminale.Add(itemType);
                            }
                        }

                        item.Lst_OUT_AvailableEventiItems.Clear();
                        item.Display_Lst_OUT_EventiItems.Clear();
                        // The new output offers every event that is currently free in the pool.
                        // The checkbox built here is not used. The entries added to both lists are
                        // the pool's own objects, so a tick on this terminal changes the pool
                        // entry directly.
                        foreach (ProgrammazioneCheckboxItem itemEv in Lst_OUT_EventiItemsLiberi)
                        {
                            if (itemEv.IsSelected == false)
                            {
                                ProgrammazioneCheckboxItem itemc = new ProgrammazioneCheckboxItem();
                                itemc.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
                                itemc.Info_CT.TipoTeminaleCablato = itemEv.Info_CT.TipoTeminaleCablato;
                                itemc.Descrizione = itemEv.Descrizione;
                                item.Lst_OUT_AvailableEventiItems.Add(itemEv);
                                item.Display_Lst_OUT_EventiItems.Add(itemEv);
                            }
                        }

                        group.Add(item);
                    }
                    else if (type == TerminaleCablatoTipoGruppo.IO)
                    {
                        // Input/output creates two terminals that share one name and index, with
                        // IsInputOutput set on both. The input comes first and the output second.
                        group.Type = TerminaleCablatoTipoGruppo.IO;
                        group.TypeLabel = AppResources.TerminalIOText;
                        group.Clear();
                        TerminaleCablatoItem item = new TerminaleCablatoItem();
                        item.Etichetta = terminalName;
                        item.Descrizione = terminalName;
                        item.PhysicalIndex = index;
                        item.IsInputOutput= true;
                        // Only the live flags are set for this input part. Its backup flags keep
                        // whatever TerminaleCablatoItem starts with.
                        item.SelectedTipoTerminaleIngresso = true;
                        item.SelectedTipoTerminaleUscita = false;

                        item.SelectedTipoTerminale.Clear();
                        foreach (ProgrammazioneCheckboxItem itemType in item.LstTipoTerminale)
                        {
                            if (itemType.Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.In)
                            {
                                item.SelectedTipoTerminale.Add(itemType);
                            }
                        }

                        item.Lst_IN_AreeItems.Clear();
                        item.Selected_IN_AreeItems.Clear();
                        foreach (AreeItem areaItem in Lst_IN_AreeItems)
                        {
                            item.Lst_IN_AreeItems.Add(areaItem);
                        }

                        // The output part follows the same steps as the plain output above,
                        // offering the pool events that are free at this point.
                        TerminaleCablatoItem item1 = new TerminaleCablatoItem();
                        item1.Etichetta = terminalName;
                        item1.Descrizione = terminalName ;
                        item1.PhysicalIndex = index;
                        item1.IsInputOutput = true;
                        item1.SelectedTipoTerminaleIngresso = false;
                        item1.BackupSelectedTipoTerminaleIngresso = false;

                        item1.SelectedTipoTerminaleUscita = true;
                        item1.BackupSelectedTipoTerminaleUscita = true;

                        item1.SelectedTipoTerminale.Clear();
                        foreach (ProgrammazioneCheckboxItem itemType in item1.LstTipoTerminale)
                        {
                            if (itemType.Info_CT.TipoTeminaleCablato == TerminaleCablatoTipoType.Out)
                            {
                                item1.SelectedTipoTerminale.Add(itemType);
                            }
                        }

                        item1.Lst_OUT_AvailableEventiItems.Clear();
                        item1.Display_Lst_OUT_EventiItems.Clear();
                        foreach (ProgrammazioneCheckboxItem itemEv in Lst_OUT_EventiItemsLiberi)
                        {
                            if (itemEv.IsSelected == false)
                            {
                                ProgrammazioneCheckboxItem itemc = new ProgrammazioneCheckboxItem();
                                itemc.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
                                itemc.Info_CT.TipoTeminaleCablato = itemEv.Info_CT.TipoTeminaleCablato;
                                itemc.Descrizione = itemEv.Descrizione;
                                item1.Lst_OUT_AvailableEventiItems.Add(itemEv);
                                item1.Display_Lst_OUT_EventiItems.Add(itemEv);
                            }
                        }

                        // The input is added before the output. AddTCsAsync reads a group's type
                        // from its first item, and in both cases IsInputOutput makes that type IO.
                        group.Add(item);
                        group.Add(item1);
                    }
                    // The guard is released only on this path and the early returns.
                    isPopupped = false;
                }
            }
            catch (Exception ex)
            {
                // The error is reported to App Center and shown with the operation name.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteTypeSelectionCommand ex: " + ex.Message, AppResources.ContinuaText, null);
            }
            // Reset after both the success path and the error path.
            IsBusy = false;
        }
        /// <summary>
        /// Asks the container page to open the type sheet for this group's index, and then listens
        /// for its answer.
        /// </summary>
        public  void EditElementType(TCGroup item)
        {
            
            // The payload is only the group index. The reply comes back with that same index.
            MessagingCenter.Send(this, "WizardOpenTerminalTypeSheet", item.Index);
            // The subscription is made after the send. Each opening of the sheet adds one
            // listener, and that listener removes itself after the first reply.
            SubscribeToTypeSelection();

        }

        /// <summary>
        /// Listens once for the type sheet's reply from WizardContainerPage. The reply is a tuple
        /// of the group index and the action text.
        /// </summary>
        void SubscribeToTypeSelection()
        {
            MessagingCenter.Subscribe<WizardContainerPage, (int index, string action)>(this, "WizardTerminalTypeSelected", async (sender, args) =>
            {
                // The action is compared with the localized labels, so the sheet must send the
                // same resource strings. Zone means input, output means output, IO means
                // input/output and the delete label means disable.
                if (args.action == AppResources.TerminalZoneText)
                {
                    await ExecuteTypeSelection(args.index, TerminaleCablatoTipoGruppo.Ingresso);
                }
                else if (args.action == AppResources.TerminalOutputText)
                {
                    await ExecuteTypeSelection(args.index, TerminaleCablatoTipoGruppo.Uscita);
                }
                else if (args.action == AppResources.TerminalIOText)
                {
                    await ExecuteTypeSelection(args.index, TerminaleCablatoTipoGruppo.IO);
                }
                else if (args.action == AppResources.EliminaText)
                {
                    await ExecuteTypeSelection(args.index, TerminaleCablatoTipoGruppo.Sconosciuto);
                }
                // Unsubscribes after every reply, including one whose action matches no label, so
                // a later sheet gets a fresh listener from EditElementType.
                MessagingCenter.Unsubscribe<WizardContainerPage, (int index, string action)>(this, "WizardTerminalTypeSelected");
            });
        }
        #endregion

    }
}
