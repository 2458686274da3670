/*
 * Holds the choice lists and current selections for one wizard step that sets a terminal's type
 * and its input or output settings. The constructor clears both terminal-type flags and fills six
 * lists with fixed entries. Each entry pairs a localized AppResources string with its own
 * Info_TerminaleCablato, and one enum field on it is set. Views read and bind the public
 * properties. Every setter stores the value and passes the property's name to OnPropertyChanged
 * from ViewModelBaseWizard. The refresh methods clear and refill the existing collection objects,
 * so views bound to them update through collection events rather than property notifications.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using System.Collections.ObjectModel;

namespace PrilaZa
{
    public class WizardTCProgrammazioneViewModel : ViewModelBaseWizard
    {
        //--------------------------- DATA MODEL ---------------------------
        #region -------------------Internal vars-------------------
        private  bool isInputOutput;
        #endregion

        #region -------------------Public Vars-------------------
        /// <summary>
        /// A flag that nothing in this class reads or sets. The constructor does not touch it, so
        /// it starts false.
        /// </summary>
        public bool IsInputOutput
        {
            get
            {
                return isInputOutput;
            }
            set
            {
                isInputOutput = value;
                // The string must match the property name exactly, or bindings on IsInputOutput
                // will not refresh. Rename both together. Like every setter here, it notifies even
                // when the new value equals the old one.
                OnPropertyChanged("IsInputOutput");
            }
        }
        #endregion


        //--------------------------- VIEW MODEL ---------------------------
        #region -------------------Internal Vars-------------------
        private ObservableCollection<ProgrammazioneCheckboxItem>  lstTipoTerminale = new ObservableCollection<ProgrammazioneCheckboxItem>();
        /// <summary>
        /// The Ingresso and Uscita flags are independent bools. Nothing in this class keeps them
        /// mutually exclusive, so both can be true, or both false, at the same time.
        /// </summary>
        private bool selectedTipoTerminaleIngresso;
        private bool selectedTipoTerminaleUscita;

        /// <summary>
        /// Each option list has a matching Selected_ field that holds a reference to one of its
        /// items. Nothing here checks that the selected item is still in the list.
        /// </summary>
        private ObservableCollection<ProgrammazioneCheckboxItem> lst_IN_TempiAttivazioneItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ProgrammazioneCheckboxItem selected_IN_TempiAttivazioneItems;

        private ObservableCollection<ProgrammazioneCheckboxItem> lst_IN_OpzioniItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ProgrammazioneCheckboxItem selected_IN_OpzioniItems;

        private ObservableCollection<ProgrammazioneCheckboxItem> lst_OUT_TipoUscitaItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ProgrammazioneCheckboxItem selected_OUT_TipoUscitaItems;

        private ObservableCollection<ProgrammazioneCheckboxItem> lst_OUT_UnitaMisuraItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ProgrammazioneCheckboxItem selected_OUT_UnitaMisuraItems;

        /// <summary>
        /// Three separate event collections. The constructor fills none of them, and no code in
        /// this class adds to them, so all three start empty.
        /// </summary>
        private ObservableCollection<ProgrammazioneCheckboxItem> lst_OUT_EventiItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ObservableCollection<ProgrammazioneCheckboxItem> display_Lst_OUT_EventiItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ObservableCollection<ProgrammazioneCheckboxItem> lst_OUT_AvailableEventiItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ProgrammazioneCheckboxItem selected_OUT_EventiItems;

        /// <summary>
        /// The area list uses AreeItem rather than ProgrammazioneCheckboxItem. It is not filled
        /// here either, so it starts empty.
        /// </summary>
        private ObservableCollection<AreeItem> lst_IN_AreeItems = new ObservableCollection<AreeItem>();

        private ObservableCollection<ProgrammazioneCheckboxItem> lst_IN_BilanciamentoItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        private ProgrammazioneCheckboxItem selected_IN_BilaciamentoItems;
        #endregion

        #region -------------------Public Vars-------------------
        /// <summary>
        /// Sets up the initial state before any binding reads it. The flags start false, the
        /// selections start null, and the six fixed lists are filled. The event and area lists are
        /// left empty.
        /// </summary>
        public WizardTCProgrammazioneViewModel()
        {
            // Both flags already default to false. These assignments go through the fields, not
            // the properties, so no change notification is raised during construction.
            selectedTipoTerminaleUscita = false;
            selectedTipoTerminaleIngresso = false;
            // Each refresh call works on the collection instance created by its field initializer.
            // The order of these calls does not matter, because no list depends on another.
            refreshTipoTerminaleItems();
            refreshLst_OUT_TipoUscitaItems();
            refreshLst_OUT_UnitaMisuraItems();
            refreshLst_IN_BilanciamentoItems();
            refreshLst_IN_TempiAttivazioneItems();
            refreshLst_IN_OpzioniItems();
        }
        #endregion


        #region -------------------TipoTerminaleItems-------------------

        /// <summary>
        /// The setter swaps in a whole new collection and notifies. A later call to
        /// refreshTipoTerminaleItems then clears and fills that new collection, not the original
        /// one.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoTerminale
        {
            get { return lstTipoTerminale; }
            set
            {
                lstTipoTerminale = value;
                OnPropertyChanged("LstTipoTerminale");
            }
        }
        /// <summary>
        /// Rebuilds the list as exactly two entries: index 0 is In and index 1 is Out. Any earlier
        /// contents are dropped first, so calling it twice never duplicates entries.
        /// </summary>
        public void refreshTipoTerminaleItems()
        {
            // Clearing in place keeps the same collection object, so bound views stay attached and
            // receive a reset followed by two adds.
            LstTipoTerminale.Clear();

            // Each entry gets a fresh Info_TerminaleCablato, so no two items share state. Only
            // TipoTeminaleCablato is set; every other field keeps its default value.
            ProgrammazioneCheckboxItem item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.InText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.TipoTeminaleCablato = TerminaleCablatoTipoType.In;
            LstTipoTerminale.Add(item);
            
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.OutText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.TipoTeminaleCablato = TerminaleCablatoTipoType.Out;
            LstTipoTerminale.Add(item); 
        }
        /// <summary>
        /// True when the In choice is ticked. It is stored apart from LstTipoTerminale, so ticking
        /// an entry in that list does not change this flag within this class.
        /// </summary>
        public bool SelectedTipoTerminaleIngresso
        {
            get
            {
                return selectedTipoTerminaleIngresso;
            }
            set
            {
                selectedTipoTerminaleIngresso = value;
                OnPropertyChanged("SelectedTipoTerminaleIngresso");
            }
        }
        /// <summary>
        /// True when the Out choice is ticked. Like the Ingresso flag, it is a plain stored bool
        /// with no link to the list entries.
        /// </summary>
        public bool SelectedTipoTerminaleUscita
        {
            get
            {
                return selectedTipoTerminaleUscita;
            }
            set
            {
                selectedTipoTerminaleUscita = value;
                OnPropertyChanged("SelectedTipoTerminaleUscita");
            }
        }

        #endregion

        #region -------------------IN_TempiAttivazioneItems-------------------

        /// <summary>
        /// The list of activation-time options: Immediata, Ritardata and H24, in that order at
        /// indexes 0, 1 and 2.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_TempiAttivazioneItems
        {
            get { return lst_IN_TempiAttivazioneItems; }
            set
            {
                lst_IN_TempiAttivazioneItems = value;
                OnPropertyChanged("Lst_IN_TempiAttivazioneItems");
            }
        }
        /// <summary>
        /// Refills the activation-time list from scratch. The new items are new objects, so a
        /// reference kept in Selected_IN_TempiAttivazioneItems will no longer match any item after
        /// a refresh.
        /// </summary>
        public void refreshLst_IN_TempiAttivazioneItems()
        {
            Lst_IN_TempiAttivazioneItems.Clear();

            ProgrammazioneCheckboxItem item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.ImmediataText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            // The first entry carries the enum value Sconosciuto rather than a value of its own.
            // Code that reads IN_TipoInserimentoTerminaleCablato sees Sconosciuto when this entry
            // is chosen.
            item.Info_CT.IN_TipoInserimentoTerminaleCablato = TerminaleCablatoTipoInserimentoType.Sconosciuto;
            Lst_IN_TempiAttivazioneItems.Add(item);
            
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.RitardataText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_TipoInserimentoTerminaleCablato = TerminaleCablatoTipoInserimentoType.Ritardata;
            Lst_IN_TempiAttivazioneItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.H24Text;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_TipoInserimentoTerminaleCablato = TerminaleCablatoTipoInserimentoType.VentiquattroH;
            Lst_IN_TempiAttivazioneItems.Add(item);
        }
        /// <summary>
        /// Holds the chosen activation-time item by reference. It starts null and is not cleared
        /// when the list is refreshed.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_IN_TempiAttivazioneItems
        {
            get { return selected_IN_TempiAttivazioneItems; }
            set
            {
                selected_IN_TempiAttivazioneItems = value;
                OnPropertyChanged("Selected_IN_TempiAttivazioneItems");
            }
        }
        #endregion

        #region -------------------IN_OpzioniItems-------------------

        /// <summary>
        /// The list of input options: Interna, Autoescludibile, Campanello and Rapina, in that
        /// order.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_OpzioniItems
        {
            get { return lst_IN_OpzioniItems; }
            set
            {
                lst_IN_OpzioniItems = value;
                OnPropertyChanged("Lst_IN_OpzioniItems");
            }
        }
        /// <summary>
        /// Refills the options list with four entries, each setting IN_OpzioniTerminaleCablato to
        /// one TerminaleCablatoOpzioni value.
        /// </summary>
        public void refreshLst_IN_OpzioniItems()
        {
            // This method uses the field while the other refresh methods use the property. Both
            // name the same object, because the getter returns the field.
            lst_IN_OpzioniItems.Clear();
            ProgrammazioneCheckboxItem item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.Interna_Text;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_OpzioniTerminaleCablato = TerminaleCablatoOpzioni.Interna;
            lst_IN_OpzioniItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.Autoescludibile_Text;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_OpzioniTerminaleCablato = TerminaleCablatoOpzioni.Autoescludibile;
            lst_IN_OpzioniItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.Campanello_Text;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_OpzioniTerminaleCablato = TerminaleCablatoOpzioni.Campanello;
            lst_IN_OpzioniItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.Rapina_Text;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_OpzioniTerminaleCablato = TerminaleCablatoOpzioni.Rapina;
            lst_IN_OpzioniItems.Add(item);
        }
        /// <summary>
        /// Holds one chosen option item. Being a single reference, it can hold at most one of the
        /// four options at a time.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_IN_OpzioniItems
        {
            get { return selected_IN_OpzioniItems; }
            set
            {
                selected_IN_OpzioniItems = value;
                OnPropertyChanged("Selected_IN_OpzioniItems");
            }
        }
        #endregion

        #region -------------------OUT_TipoUscitaItems-------------------

        /// <summary>
        /// The two output kinds: Bistabile at index 0 and Monostabile at index 1.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_TipoUscitaItems
        {
            get { return lst_OUT_TipoUscitaItems; }
            set
            {
                lst_OUT_TipoUscitaItems = value;
                OnPropertyChanged("Lst_OUT_TipoUscitaItems");
            }
        }
        /// <summary>
        /// Clears and refills the output-kind list. Only OUT_TipoStabileTerminaleCablato is set on
        /// each entry's Info_CT.
        /// </summary>
        public void refreshLst_OUT_TipoUscitaItems()
        {
            Lst_OUT_TipoUscitaItems.Clear();
            
            ProgrammazioneCheckboxItem item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.BistabileText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Bistabile;
            Lst_OUT_TipoUscitaItems.Add(item);
            
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.MonostabileText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Monostabile;
            Lst_OUT_TipoUscitaItems.Add(item);
        }
        /// <summary>
        /// The chosen output kind, kept by reference. It starts null and is not reset when the list
        /// is refreshed.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_OUT_TipoUscitaItems
        {
            get { return selected_OUT_TipoUscitaItems; }
            set
            {
                selected_OUT_TipoUscitaItems = value;
                OnPropertyChanged("Selected_OUT_TipoUscitaItems");
            }
        }
        #endregion

        #region -------------------OUT_UnitaMisuraItems-------------------

        /// <summary>
        /// Time units for the output: Secondi at index 0 and Minuti at index 1.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_UnitaMisuraItems
        {
            get { return lst_OUT_UnitaMisuraItems; }
            set
            {
                lst_OUT_UnitaMisuraItems = value;
                OnPropertyChanged("Lst_OUT_UnitaMisuraItems");
            }
        }
        /// <summary>
        /// Rebuilds the unit list with the same two entries every time. Only OUT_UnitaMisura is set
        /// on each new Info_CT.
        /// </summary>
        public void refreshLst_OUT_UnitaMisuraItems()
        {
            Lst_OUT_UnitaMisuraItems.Clear();

            ProgrammazioneCheckboxItem item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.SecondiText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.OUT_UnitaMisura = UnitaMisuraType.Secondi;
            Lst_OUT_UnitaMisuraItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.MinutiText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.OUT_UnitaMisura = UnitaMisuraType.Minuti;
            Lst_OUT_UnitaMisuraItems.Add(item);
        }
        /// <summary>
        /// The chosen time unit. It starts null, so code that reads it before a selection is made
        /// must allow for null.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_OUT_UnitaMisuraItems
        {
            get { return selected_OUT_UnitaMisuraItems; }
            set
            {
                selected_OUT_UnitaMisuraItems = value;
                OnPropertyChanged("Selected_OUT_UnitaMisuraItems");
            }
        }
        #endregion

        #region -------------------OUT_EventiItems-------------------

        /// <summary>
        /// Output events list. It is one of three event collections here, and each is stored and
        /// notified on its own; nothing in this class copies items between them.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_EventiItems
        {
            get { return lst_OUT_EventiItems; }
            set
            {
                lst_OUT_EventiItems = value;
                OnPropertyChanged("Lst_OUT_EventiItems");
            }
        }

        /// <summary>
        /// A separate collection for display. Replacing it through this setter does not change
        /// Lst_OUT_EventiItems or Lst_OUT_AvailableEventiItems.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Display_Lst_OUT_EventiItems
        {
            get { return display_Lst_OUT_EventiItems; }
            set
            {
                display_Lst_OUT_EventiItems = value;
                OnPropertyChanged("Display_Lst_OUT_EventiItems");
            }
        }

        /// <summary>
        /// Available events, kept apart from the other two event lists. It starts empty.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_AvailableEventiItems
        {
            get { return lst_OUT_AvailableEventiItems; }
            set
            {
                lst_OUT_AvailableEventiItems = value;
                OnPropertyChanged("Lst_OUT_AvailableEventiItems");
            }
        }
        /// <summary>
        /// The chosen event item. Nothing here checks which of the three event lists, if any,
        /// contains it.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_OUT_EventiItems
        {
            get { return selected_OUT_EventiItems; }
            set
            {
                selected_OUT_EventiItems = value;
                OnPropertyChanged("Selected_OUT_EventiItems");
            }
        }

        #endregion

        #region ------------------- IN_AreeItems -------------------

        /// <summary>
        /// Area items for the input side. There is no refresh method and no selected-item property
        /// for this list in this class.
        /// </summary>
        public ObservableCollection<AreeItem> Lst_IN_AreeItems
        {
            get { return lst_IN_AreeItems; }
            set
            {
                lst_IN_AreeItems = value;
                OnPropertyChanged("Lst_IN_AreeItems");
            }
        }

        #endregion

        #region ------------------- IN_BilanciamentoItems -------------------

        /// <summary>
        /// The list of balancing types, filled with four entries by
        /// refreshLst_IN_BilanciamentoItems.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_BilanciamentoItems
        {
            get { return lst_IN_BilanciamentoItems; }
            set
            {
                lst_IN_BilanciamentoItems = value;
                OnPropertyChanged("Lst_IN_BilanciamentoItems");
            }
        }

        /// <summary>
        /// The chosen balancing item. The property name is spelled Bilaciamento, and the
        /// notification string matches that spelling, so bindings must use it as written.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_IN_BilaciamentoItems
        {
            get { return selected_IN_BilaciamentoItems; }
            set
            {
                selected_IN_BilaciamentoItems = value;
                OnPropertyChanged("Selected_IN_BilaciamentoItems");
            }
        }
        /// <summary>
        /// Refills the balancing list in this order: Normalmente_Aperto, Normalmente_Chiuso,
        /// Bilanciato, Doppio_Bilanciamento. Each entry sets only IN_TipoBilanciamento.
        /// </summary>
        public void refreshLst_IN_BilanciamentoItems()
        {
            // Clearing first keeps the list at exactly four entries across repeated calls. It also
            // cuts the link between any earlier selection and the list's current items.
            Lst_IN_BilanciamentoItems.Clear();

            ProgrammazioneCheckboxItem item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.NormApertoText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Normalmente_Aperto;
            Lst_IN_BilanciamentoItems.Add(item);
           
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.NormChiusoText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Normalmente_Chiuso;
            Lst_IN_BilanciamentoItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.BilanciatoText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Bilanciato;
            Lst_IN_BilanciamentoItems.Add(item);

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.BilanciatoDoppioText;
            item.Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato();
            item.Info_CT.IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Doppio_Bilanciamento;
            Lst_IN_BilanciamentoItems.Add(item);

        }
        #endregion
    }
}
