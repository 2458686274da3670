/*
 * Holds the option lists and current selections for a wizard step that programs a wireless sensor,
 * in a form a data-bound view can show and edit. The constructor fills six collections with fixed
 * entries. Most entries pair a label with an Info_SenWls payload holding one enum value, so the
 * view shows the label and code reads the setting from the same selected item. Each filled list
 * has a refresh method that clears and refills it in place. Every public property raises a change
 * notification when set.
 */
using System.Collections.ObjectModel;
using PrilaZa.Resx;
using PrilaZa.ViewModel;

namespace PrilaZa {
    public class WizardSensoreProgrammazioneViewModel : ViewModelBaseWizard {

        /// <summary>
        /// Collections are created here so they exist before the constructor body runs; every
        /// refresh method calls Clear on them and needs them non-null.
        /// </summary>
        ObservableCollection<ProgrammazioneCheckboxItem> lstUnitaMisuraItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        ObservableCollection<ProgrammazioneCheckboxItem> lst_IN_OpzioniItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        ObservableCollection<AreeItem> lstAreaAppartenenzaItems = new ObservableCollection<AreeItem>();
        ObservableCollection<ProgrammazioneCheckboxItem> lstTipoZonaItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        ObservableCollection<ProgrammazioneCheckboxItem> lstTransreceiverItems = new ObservableCollection<ProgrammazioneCheckboxItem>();


        ObservableCollection<ProgrammazioneCheckboxItem> lstDT200TSensoreTipo = new ObservableCollection<ProgrammazioneCheckboxItem>();
        ObservableCollection<ProgrammazioneCheckboxItem> lstMC300Tipo = new ObservableCollection<ProgrammazioneCheckboxItem>();

        /// <summary>
        /// The refresh calls are independent of each other, so their order does not matter. With
        /// the default argument the transceiver list gets both entries; passing false leaves only
        /// the INT entry.
        /// </summary>
        public WizardSensoreProgrammazioneViewModel(bool hasExternalTransceiver = true) {
            refreshLstTipoZonaItems();
            // Only this list depends on a constructor argument; calling the same method again
            // later rebuilds it for a different transceiver setup.
            refreshLstTransreceiverItems(hasExternalTransceiver);
            refreshLstAreaAppartenenzaItems();
            refreshLstMC300TipoItems();
            refreshLst_IN_OpzioniItems();
            refreshLstUnitaMisuraItems();
        }

        /// <summary>
        /// The int properties notify through the base class's lambda form, which follows a property
        /// rename automatically. The string-named notifications below must be edited by hand when a
        /// property is renamed, or bound views stop updating.
        /// </summary>
        int _indexTransreceiver;
        /// <summary>
        /// The setter accepts any int without checking it against the transceiver list's count.
        /// With hasExternalTransceiver false that list holds one entry, so only 0 matches an item;
        /// with true, 0 is INT and 1 is EXT.
        /// </summary>
        public int IndexTransreceiver {
            set {
                _indexTransreceiver = value;
                RaisePropertyChanged(() => IndexTransreceiver);
            }
            get { return _indexTransreceiver; }
        }

        int _indexTipoZona;
        public int IndexTipoZona {
            set {
                _indexTipoZona = value;
                RaisePropertyChanged(() => IndexTipoZona);
            }
            get { return _indexTipoZona; }
        }

        int _indexAreaAppartenenza;
        public int IndexAreaAppartenenza {
            set {
                _indexAreaAppartenenza = value;
                RaisePropertyChanged(() => IndexAreaAppartenenza);
            }
            get { return _indexAreaAppartenenza; }
        }

        int _sensibilita;
        /// <summary>
        /// Stored as given with no range check, so any bounds on sensitivity must be enforced by
        /// the caller or the view.
        /// </summary>
        public int Sensibilita {
            set {
                _sensibilita = value;
                RaisePropertyChanged(() => Sensibilita);
            }
            get { return _sensibilita; }
        }

        int _indexMC300Tipo;
        public int IndexMC300Tipo {
            set {
                _indexMC300Tipo = value;
                RaisePropertyChanged(() => IndexMC300Tipo);
            }
            get { return _indexMC300Tipo; }
        }


        /// <summary>
        /// Holds the item the view reports as chosen from LstUnitaMisuraItems; it stays null until
        /// something sets it.
        /// </summary>
        ProgrammazioneCheckboxItem selectedUnitaMisuraItem;
        public ProgrammazioneCheckboxItem SelectedUnitaMisuraItems {
            get { return selectedUnitaMisuraItem; }
            set {
                selectedUnitaMisuraItem = value;
                OnPropertyChanged("SelectedUnitaMisuraItems");
            }
        }

        /// <summary>
        /// Replacing the whole collection raises a property change so bindings pick up the new
        /// instance. The refresh methods change the existing instance in place, and the
        /// collection's own change events update the view.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstUnitaMisuraItems {
            set {
                lstUnitaMisuraItems = value;
                OnPropertyChanged("LstUnitaMisuraItems");
            }
            get { return lstUnitaMisuraItems; }
        }
        
        /// <summary>
        /// Clear followed by Add leaves the same two entries on every call, so refreshing twice
        /// does not duplicate them. Position 0 is HundredMs and position 1 is Seconds.
        /// </summary>
        public void refreshLstUnitaMisuraItems() {
            LstUnitaMisuraItems.Clear();
            ProgrammazioneCheckboxItem Info = new ProgrammazioneCheckboxItem();
            // This label is a literal in the code, unlike the second entry, whose label comes from
            // the localized resources.
            Info.Descrizione = "100 ms";
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TimeUnit = DurationTimeUnit.HundredMs
            };
            LstUnitaMisuraItems.Add(Info);

            // The variable is reused, but a new object is created first, so the entry already
            // added is not modified.
            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.SecondiText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TimeUnit = DurationTimeUnit.Seconds
            };
            LstUnitaMisuraItems.Add(Info);
        }

        string _descrizione;
        public string Descrizione {
            get {
                return _descrizione;
            }
            set {
                _descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        string _etichetta;
        public string Etichetta {
            get {
                return _etichetta;
            }
            set {
                _etichetta = value;
                OnPropertyChanged("Etichetta");
            }
        }

        /// <summary>
        /// Exposes the four wired-terminal options that refreshLst_IN_OpzioniItems builds; a setter
        /// call swaps the instance and notifies bindings.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_OpzioniItems {
            set {
                lst_IN_OpzioniItems = value;
                OnPropertyChanged("Lst_IN_OpzioniItems");
            }
            get { return lst_IN_OpzioniItems; }
        }

        /// <summary>
        /// Works on the backing field directly, which gives the same result as going through the
        /// property because the getter returns that field. Entries land in the order Interna,
        /// Autoescludibile, Campanello, Rapina at positions 0 to 3.
        /// </summary>
        public void refreshLst_IN_OpzioniItems() {
            lst_IN_OpzioniItems.Clear();
            ProgrammazioneCheckboxItem Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.Interna_Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                OpzioniSensori = TerminaleCablatoOpzioni.Interna
            };
            lst_IN_OpzioniItems.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.Autoescludibile_Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                OpzioniSensori = TerminaleCablatoOpzioni.Autoescludibile
            };
            lst_IN_OpzioniItems.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.Campanello_Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                OpzioniSensori = TerminaleCablatoOpzioni.Campanello
            };
            lst_IN_OpzioniItems.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.Rapina_Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                OpzioniSensori = TerminaleCablatoOpzioni.Rapina
            };
            lst_IN_OpzioniItems.Add(Info);
        }

        ProgrammazioneCheckboxItem selected_IN_OpzioniItems;
        /// <summary>
        /// Selection for the options list; no code here keeps it in sync with the list contents, so
        /// it can still point at an item removed by a refresh.
        /// </summary>
        public ProgrammazioneCheckboxItem Selected_IN_OpzioniItems {
            get { return selected_IN_OpzioniItems; }
            set {
                selected_IN_OpzioniItems = value;
                OnPropertyChanged("Selected_IN_OpzioniItems");
            }
        }

        /// <summary>
        /// The entries are AreeItem objects with only Descrizione and Etichetta, and no Info_SenWls
        /// payload.
        /// </summary>
        public ObservableCollection<AreeItem> LstAreaAppartenenzaItems {
            set {
                lstAreaAppartenenzaItems = value;
                OnPropertyChanged("LstAreaAppartenenzaItems");
            }
            get { return lstAreaAppartenenzaItems; }
        }

        ProgrammazioneCheckboxItem selectedAreaAppartenenzaItem;
        public ProgrammazioneCheckboxItem SelectedAreaAppartenenzaItems {
            get { return selectedAreaAppartenenzaItem; }
            set {
                selectedAreaAppartenenzaItem = value;
                OnPropertyChanged("SelectedAreaAppartenenzaItems");
            }
        }

        /// <summary>
        /// Builds two area entries whose description and label are identical: the localized area
        /// word followed by a space and the number. For example, the second entry gets the resource
        /// text plus " 2".
        /// </summary>
        public void refreshLstAreaAppartenenzaItems() {
            LstAreaAppartenenzaItems.Clear();
            AreeItem Info = new AreeItem();
            Info.Descrizione = AppResources.AreaText + " 1";
            Info .Etichetta = AppResources.AreaText + " 1";
            LstAreaAppartenenzaItems.Add(Info);

            Info = new AreeItem();
            Info.Descrizione = AppResources.AreaText + " 2";
            Info.Etichetta = AppResources.AreaText + " 2";
            LstAreaAppartenenzaItems.Add(Info);
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoZonaItems {
            set {
                lstTipoZonaItems = value;
                OnPropertyChanged("LstTipoZonaItems");
            }
            get { return lstTipoZonaItems; }
        }


        ProgrammazioneCheckboxItem selectedTipoZonaItem;
        public ProgrammazioneCheckboxItem SelectedTipoZonaItems {
            get { return selectedTipoZonaItem; }
            set {
                selectedTipoZonaItem = value;
                OnPropertyChanged("SelectedTipoZonaItems");
            }
        }

        /// <summary>
        /// Three zone types go in at fixed positions: the immediate entry at 0, Ritardata at 1,
        /// Ore24 at 2. Anything that maps a list position to a zone type depends on this order.
        /// </summary>
        public void refreshLstTipoZonaItems() {
            LstTipoZonaItems.Clear();
            ProgrammazioneCheckboxItem Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.ImmediataText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TipoZonaSensore = SensoriTipoZonaType.Sconosciuto // "Immediata"
            };
            LstTipoZonaItems.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.RitardataText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TipoZonaSensore = SensoriTipoZonaType.Ritardata// "Ritardata"
            };
            LstTipoZonaItems.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.H24Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TipoZonaSensore = SensoriTipoZonaType.Ore24
            };
            LstTipoZonaItems.Add(Info);
        }

        /// <summary>
        /// Holds one or two receiver choices depending on the flag last passed to
        /// refreshLstTransreceiverItems.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstTransreceiverItems {
            set {
                lstTransreceiverItems = value;
                OnPropertyChanged("LstTransreceiverItems");
            }
            get { return lstTransreceiverItems; }
        }

        ProgrammazioneCheckboxItem selectedTransreceiverItem;
        public ProgrammazioneCheckboxItem SelectedTransreceiverItems {
            get { return selectedTransreceiverItem; }
            set {
                selectedTransreceiverItem = value;
                OnPropertyChanged("SelectedTransreceiverItems");
            }
        }

        /// <summary>
        /// The INT entry is always added first, so index 0 means INT whatever the flag is.
        /// </summary>
        public void refreshLstTransreceiverItems(bool hasExternalTransceiver) {
            LstTransreceiverItems.Clear();
            ProgrammazioneCheckboxItem Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.INTText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TipoRicevitoreSensore = SensoriRicevitoreType.INT
            };
            LstTransreceiverItems.Add(Info);

            // Returning early after the INT entry leaves a one-item list. Otherwise EXT is
            // appended at index 1.
            if (!hasExternalTransceiver)
                return;

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.EXTText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                TipoRicevitoreSensore = SensoriRicevitoreType.EXT
            };
            LstTransreceiverItems.Add(Info);
        }

        /// <summary>
        /// Bound like the other lists, and replacing it notifies the view; no refresh method in
        /// this class fills it.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstDT200TSensoreTipo {
            set {
                lstDT200TSensoreTipo = value;
                OnPropertyChanged("LstDT200TSensoreTipo");
            }
            get { return lstDT200TSensoreTipo; }
        }

        ProgrammazioneCheckboxItem selectedDT200Tipo;
        /// <summary>
        /// Plain notifying selection for the DT200 list; it stays null until set.
        /// </summary>
        public ProgrammazioneCheckboxItem SelectedDT200Tipo {
            get { return selectedDT200Tipo; }
            set {
                selectedDT200Tipo = value;
                OnPropertyChanged("SelectedDT200Tipo");
            }
        }

        /// <summary>
        /// Filled by refreshLstMC300TipoItems, both at construction and on later calls.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstMC300Tipo {
            set {
                lstMC300Tipo = value;
                OnPropertyChanged("LstMC300Tipo");
            }
            get { return lstMC300Tipo; }
        }

        ProgrammazioneCheckboxItem selectedLstMC300Tipo;
        /// <summary>
        /// The selected item's Info_SenWls.MC300SensoreTipo carries the chosen type back to whoever
        /// reads this property.
        /// </summary>
        public ProgrammazioneCheckboxItem SelectedLstMC300Tipo {
            get { return selectedLstMC300Tipo; }
            set {
                selectedLstMC300Tipo = value;
                OnPropertyChanged("SelectedLstMC300Tipo");
            }
        }

        /// <summary>
        /// Four entries at fixed positions: short-side magnetic contact 0, long-side magnetic
        /// contact 1, terminal T1 2, terminal T2 3. IndexMC300Tipo is stored separately and is not
        /// checked against these positions in this class.
        /// </summary>
        public void refreshLstMC300TipoItems() {
            LstMC300Tipo.Clear();
            ProgrammazioneCheckboxItem Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.CMLatoCortoText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoCorto // "Contatto magnetico lato corto"
            };
            LstMC300Tipo.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.CMLatoLungoText;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                MC300SensoreTipo = MC300TipoSensoreType.ContattoMagneticoLatoLungo // "Contatto magnetico lato lungo"
            };
            LstMC300Tipo.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.TerminaleT1Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                MC300SensoreTipo = MC300TipoSensoreType.Terminale1
            };
            LstMC300Tipo.Add(Info);

            Info = new ProgrammazioneCheckboxItem();
            Info.Descrizione = AppResources.TerminaleT2Text;
            Info.Info_SenWls = new ProgrammazioneCheckboxItem.Info_SensoreWireless() {
                MC300SensoreTipo = MC300TipoSensoreType.Terminale2
            };
            LstMC300Tipo.Add(Info);
        }
    }
}
