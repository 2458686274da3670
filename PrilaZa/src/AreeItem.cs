/*
 * Holds one area's editable programming values for binding: entry and exit times, the unit of
 * measure for each, a label and an outline colour, with every setter raising PropertyChanged. Each
 * working value has a Backup twin. The area constructor fills both from ProgrammazioneAree.Aree.
 * The parameterless constructor and Clear set the working values to 30, with a single Secondi unit
 * item per list. The unit lists are ObservableCollections that are never replaced, only cleared
 * and refilled, so bindings to them stay attached. LstUnitaMisuraItems reads through
 * AreaProgrammazioneVM, so it follows whichever view model instance is current.
 */
using System.Collections.ObjectModel;

namespace PrilaZa
{
    using PrilaZa.Resx;
    using System.ComponentModel;
    using Xamarin.Forms;

    public class AreeItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for OutlineColor; on Android the setter also copies the value into
        /// _androidOutlineColor.
        /// </summary>
        private Xamarin.Forms.Color _outlineColor;
        private Xamarin.Forms.Color _androidOutlineColor;
        private string _placeHolder;
        private string _descrizione;
        private string _image;
        private bool _isBeingDeleted;
        private int _backupValueIngresso;
        private int _backupValueUscita;
        private int _valueIngresso;
        private int _valueUscita;
        private int _maxLenght;
        private string _backupEtichetta;
        private string _etichetta;

        /// <summary>
        /// Recreated by each constructor and by Clear; LstUnitaMisuraItems reads its list from
        /// whichever instance is stored here.
        /// </summary>
        public WizardAreeProgrammazioneViewModel AreaProgrammazioneVM { get; set; }

        /// <summary>
        /// The backup lists hold separate ProgrammazioneCheckboxItem instances built in the area
        /// constructor, so changes to the selected items do not reach them. The parameterless
        /// constructor leaves them empty, and Clear does not touch them.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedUnitaMisuraIngressoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        /// <summary>
        /// Get-only property: the collection instance is fixed for the object's lifetime and only
        /// its contents change.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedUnitaMisuraIngressoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedUnitaMisuraUscitaItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedUnitaMisuraUscitaItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        // Viene creata nel caso in cui l'area sia nuova e non abbia info precedenti dalla centrale
        public AreeItem()
        {
            // Set to empty rather than null, unlike Etichetta, PlaceHolder and Image, which stay
            // null until assigned.
            _descrizione = string.Empty;
            MaxLenght = 16;

            // Se non sono state selezionate unità di misura o è stato inserito un campo non valido questi vengono evidenziati in rosso
            if (SelectedUnitaMisuraIngressoItems.Count == 0 || SelectedUnitaMisuraUscitaItems.Count == 0
            || ValueIngresso != 0 || ValueUscita != 0 || string.IsNullOrEmpty(Etichetta)) {
                OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            } else {
                OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }

            // Each area gets its own view model instance, and with it its own LstUnitaMisuraItems.
            AreaProgrammazioneVM = new WizardAreeProgrammazioneViewModel();
            // init SelectedUnitaMisuraIngressoItems
            ProgrammazioneCheckboxItem ingressoSecondi = new ProgrammazioneCheckboxItem()
            {
                Descrizione = AppResources.SecondiText,
                Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree()
                {
                    UnitaMisura = UnitaMisuraType.Secondi
                }
            };
            // Exactly one Secondi item goes into each selected list here; the backup unit lists
            // stay empty.
            SelectedUnitaMisuraIngressoItems.Add(ingressoSecondi);

            // init SelectedUnitaMisuraUscitaItems
            ProgrammazioneCheckboxItem uscitaSecondi = new ProgrammazioneCheckboxItem()
            {
                Descrizione = AppResources.SecondiText,
                Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree()
                {
                    UnitaMisura = UnitaMisuraType.Secondi
                }
            };
            SelectedUnitaMisuraUscitaItems.Add(uscitaSecondi);

            // Default Values
            ValueIngresso = 30;
            ValueUscita = 30;
            BackupValueIngresso = 30;
            // Working and backup times start equal, both at 30.
            BackupValueUscita = 30;
        }

        // Viene richiamata quando si vuole prender l'area della centrale
        public AreeItem(ProgrammazioneAree.Aree area)
        {            
            _descrizione = area.Descrizione;
            MaxLenght = 16;
            // Areas built from existing data start with the normal outline colour. The resource
            // key must exist in Application.Current.Resources and hold a Color, or the cast fails.
            OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];

            AreaProgrammazioneVM = new WizardAreeProgrammazioneViewModel();
            // Init SelectedUnitaMisuraIngressoItems
            ProgrammazioneCheckboxItem ingresso = new ProgrammazioneCheckboxItem();
            ingresso.Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree();
            // Any unit other than Secondi is mapped to Minuti, so only these two values can come
            // out of this step.
            if (area.UnitaMisuraIngresso == UnitaMisuraType.Secondi) {
                ingresso.Descrizione = AppResources.SecondiText;
                ingresso.Info_AREE.UnitaMisura = UnitaMisuraType.Secondi;
            }
            else {
                ingresso.Descrizione = AppResources.MinutiText;
                ingresso.Info_AREE.UnitaMisura = UnitaMisuraType.Minuti;
            }
            SelectedUnitaMisuraIngressoItems.Add(ingresso);
            // The backup is a new item with copies of Descrizione and UnitaMisura, not a reference
            // to ingresso, so later edits to the selected item leave the backup intact.
            BackupSelectedUnitaMisuraIngressoItems.Add(new ProgrammazioneCheckboxItem() {
                Descrizione = ingresso.Descrizione,
                Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree() {
                    UnitaMisura = ingresso.Info_AREE.UnitaMisura
                }
            });

            // Init SelectedUnitaMisuraUscitaItems
            ProgrammazioneCheckboxItem uscita = new ProgrammazioneCheckboxItem();
            uscita.Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree();
            // Same two-way mapping as the entry unit: Secondi stays Secondi, anything else becomes
            // Minuti.
            if (area.UnitaMisuraUscita == UnitaMisuraType.Secondi) {
                uscita.Descrizione = AppResources.SecondiText;
                uscita.Info_AREE.UnitaMisura = UnitaMisuraType.Secondi;
            }
            else {
                uscita.Descrizione = AppResources.MinutiText;
                uscita.Info_AREE.UnitaMisura = UnitaMisuraType.Minuti;
            }
            SelectedUnitaMisuraUscitaItems.Add(uscita);
            BackupSelectedUnitaMisuraUscitaItems.Add(new ProgrammazioneCheckboxItem() {
                Descrizione = uscita.Descrizione,
                Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree() {
                    UnitaMisura = uscita.Info_AREE.UnitaMisura
                }
            });

            // Working and backup times start equal to the area's TempoIngresso and TempoUscita;
            // for example, 45 and 60 land in both pairs.
            ValueIngresso = area.TempoIngresso;
            ValueUscita = area.TempoUscita;
            BackupValueIngresso = area.TempoIngresso;
            BackupValueUscita = area.TempoUscita;
        }

        /// <summary>
        /// Resets the working state to the defaults of a new area: a fresh view model, one Secondi
        /// unit in each selected list, and 30 for both working and backup times. Descrizione,
        /// Etichetta, BackupEtichetta, OutlineColor and the backup unit lists keep their current
        /// values.
        /// </summary>
        public void Clear()
        {
            // Per evitare conflitti con la programmazione precedente creo un nuovo ViewModel in modo tale che venga 'sbiancato' tutto
            AreaProgrammazioneVM = new WizardAreeProgrammazioneViewModel();

            // Each list is cleared before the add, so it ends with exactly one item whatever it
            // held before.
            SelectedUnitaMisuraIngressoItems.Clear();
            ProgrammazioneCheckboxItem ingressoSecondi = new ProgrammazioneCheckboxItem() {
                Descrizione = AppResources.SecondiText,
                Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree() {
                    UnitaMisura = UnitaMisuraType.Secondi
                }
            };
            SelectedUnitaMisuraIngressoItems.Add(ingressoSecondi);

            SelectedUnitaMisuraUscitaItems.Clear();
            ProgrammazioneCheckboxItem uscitaSecondi = new ProgrammazioneCheckboxItem() {
                Descrizione = AppResources.SecondiText,
                Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree() {
                    UnitaMisura = UnitaMisuraType.Secondi
                }
            };
            SelectedUnitaMisuraUscitaItems.Add(uscitaSecondi);

            ValueIngresso = 30;
            ValueUscita = 30;
            BackupValueIngresso = 30;
            BackupValueUscita = 30;
        }

        /// <summary>
        /// Delegates to the current AreaProgrammazioneVM; Clear replaces that instance without
        /// raising a change for this property.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstUnitaMisuraItems
        {
            get { return AreaProgrammazioneVM.LstUnitaMisuraItems; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Color OutlineColor
        {
            get
            {
                return _outlineColor;
            }
            set
            {
                _outlineColor = value;
                // On Android the same value also feeds AndroidOutlineColor, and both change events
                // fire; on other platforms only OutlineColor is announced.
                OnPropertyChanged("OutlineColor");

                if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                {
                    _androidOutlineColor = value;
                    OnPropertyChanged("AndroidOutlineColor");
                }
            }
        }

        /// <summary>
        /// Read-only: it returns the copied colour on Android and Transparent on any other
        /// platform, so a binding shows this outline only on Android.
        /// </summary>
        public Color AndroidOutlineColor
        {
            get
            {
                if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                {
                    return _androidOutlineColor;
                }
                return Color.Transparent;
            }
        }

        public string PlaceHolder
        {
            get
            {
                return _placeHolder;
            }
            set
            {
                _placeHolder = value;
                OnPropertyChanged("PlaceHolder");
            }
        }

        public string Descrizione
        {
            get
            {
                return _descrizione;
            }
            set
            {
                _descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                OnPropertyChanged("Image");
            }
        }

        public bool IsBeingDeleted
        {
            get { return _isBeingDeleted; }
            set
            {
                _isBeingDeleted = value;
                OnPropertyChanged("IsBeingDeleted");
            }
        }

        /// <summary>
        /// The backup times are stored next to the working ones; nothing in this class compares
        /// them or restores from them.
        /// </summary>
        public int BackupValueIngresso
        {
            get { return _backupValueIngresso; }
            set
            {
                _backupValueIngresso = value;
                OnPropertyChanged("BackupValueIngresso");
            }
        }

        public int BackupValueUscita
        {
            get { return _backupValueUscita; }
            set
            {
                _backupValueUscita = value;
                OnPropertyChanged("BackupValueUscita");
            }
        }

        public int ValueIngresso
        {
            get { return _valueIngresso; }
            set
            {
                _valueIngresso = value;
                OnPropertyChanged("ValueIngresso");
            }
        }

        public int ValueUscita
        {
            get { return _valueUscita; }
            set
            {
                _valueUscita = value;
                OnPropertyChanged("ValueUscita");
            }
        }

        public int MaxLenght
        {
            get { return _maxLenght; }
            set
            {
                _maxLenght = value;
                OnPropertyChanged("MaxLenght");
            }
        }

        /// <summary>
        /// No constructor and not Clear set either label, so both stay null until assigned.
        /// </summary>
        public string BackupEtichetta
        {
            get
            {
                return _backupEtichetta;
            }
            set
            {
                _backupEtichetta = value;
                OnPropertyChanged("BackupEtichetta");
            }
        }

        public string Etichetta
        {
            get
            {
                return _etichetta;
            }
            set
            {
                _etichetta = value;
                OnPropertyChanged("Etichetta");
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached. Property names are passed as literal strings,
        /// so renaming a property also means updating its string.
        /// </summary>
        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
