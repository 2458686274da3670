/*
 * Base item for a programmed phone number: label, description, number type, SMS flag, outline
 * colour, and the selected number types and call types, with notifying setters. Working selections
 * live in the SelectedTipo collections and saved ones in the Backup collections. Every change to
 * BackupSelectedTipoChiamataItems rebuilds Selected_EventsLabel as a comma-separated summary.
 * OpenEventsCommand sends an OpenEventsPage message through MessagingCenter, and
 * EventItemTappedCommand cycles the selection and matching flags of a tapped event item.
 * ContactIDItem derives from it, overrides Clear and calls the public OnPropertyChanged.
 */
using PrilaZa.Resx;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class PhoneItem : INotifyPropertyChanged
    {
        private string selected_EventsLabel;

        // Backup selezioni numeri telefonici
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedTipoNumeroTelefonicoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        /// <summary>
        /// The constructor attaches a handler to this collection, so adding or removing items here
        /// updates Selected_EventsLabel.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedTipoChiamataItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        // Selezioni numeri telefonici
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedTipoNumeroTelefonicoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        /// <summary>
        /// These collection instances are never replaced; subclasses clear and refill them.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedTipoChiamataItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>() ;


        private Xamarin.Forms.Color _outlineColor;
        private Xamarin.Forms.Color _androidOutlineColor;

        // Memorizza gli indici precedenti nella lista di eventi
        public List<int> OriginalEventIndexes = new List<int>();

        public PhoneItem()
        {
            // Writes fields rather than properties, so no change events fire during construction.
            _isBeingDeleted = false;
            _receivesSMS = false;
            _numberType = NumeroTelefonicoTipoType.Sconosciuto;

            // The three lists start empty and can be replaced through their setters, which raise
            // change events.
            _lstTipoChiamataItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
            _lstTipoNumeroTelefonicoItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
            _displayTipoChiamataItems = new ObservableCollection<ProgrammazioneCheckboxItem>();

            // Creiamo un handler per gestire la lista
            BackupSelectedTipoChiamataItems.CollectionChanged += backupSelectedEventsChanged;
        }

        /// <summary>
        /// Rebuilds the label from scratch on each change, joining the Descrizione values with ", "
        /// and no trailing separator. Items A, B and C give "A, B, C", a single item gives just its
        /// own text, and an empty collection gives "". Only the backup call-type list is watched,
        /// so changes to SelectedTipoChiamataItems do not update the label.
        /// </summary>
        void backupSelectedEventsChanged(object sender, NotifyCollectionChangedEventArgs e) {
            string newString = "";

            // Concatena in una stringa tutti gli eventi selezionati
            for (int i = 0; i < BackupSelectedTipoChiamataItems.Count; i++) {
                ProgrammazioneCheckboxItem item = BackupSelectedTipoChiamataItems[i];
                if (i == BackupSelectedTipoChiamataItems.Count - 1) {
                    newString += item.Descrizione;
                }
                else {
                    newString = newString + item.Descrizione + ", ";
                }
            }
            Selected_EventsLabel = newString;
        }

        public Command OpenEventsCommand
        {
            get
            {                
                // A new Command is built on each read. The message carries this item as its
                // sender, so a subscriber can tell which number asked for the events page.
                return new Command((object obj) => {
                    MessagingCenter.Send(this, "OpenEventsPage");
                });
            }
        }

        /// <summary>
        /// Three-way tap handling. An unselected item becomes selected. A selected item whose
        /// AreEventsMatching is false becomes matching and stays selected. A selected matching item
        /// is deselected, with AreEventsMatching left true. Info_Tel must be set on an item by the
        /// time it is tapped while selected.
        /// </summary>
        public Command EventItemTappedCommand {
            get {
                return new Command<ProgrammazioneCheckboxItem>((ProgrammazioneCheckboxItem item) => {
                    if (item.IsSelected) {
                        if (item.Info_Tel.AreEventsMatching) { 
                            item.IsSelected = false;
                        }
                        else {
                            item.Info_Tel.AreEventsMatching = true;
                        }
                    }
                    else
                    {
                        item.IsSelected = true;
                    }
                });
            }
        }

        public string Selected_EventsLabel {
            get {
                return selected_EventsLabel;
            }
            set {
                selected_EventsLabel = value;
                OnPropertyChanged("Selected_EventsLabel");
            }
        }

        /// <summary>
        /// Empty in this class; ContactIDItem overrides it.
        /// </summary>
        public virtual void Clear() {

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
                OnPropertyChanged("OutlineColor");

                // On Android the value is also copied to _androidOutlineColor and
                // AndroidOutlineColor is announced.
                if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                {
                    _androidOutlineColor = value;
                    OnPropertyChanged("AndroidOutlineColor");
                }
            }
        }

        public Color AndroidOutlineColor
        {
            get
            {
                if (Xamarin.Forms.Device.RuntimePlatform == "Android")
                {
                    // Returns _outlineColor, which the OutlineColor setter keeps equal to
                    // _androidOutlineColor on Android; on every other platform the result is
                    // Transparent.
                    return _outlineColor;
                }

                return Color.Transparent;
            }
        }

        /// <summary>
        /// Set to an empty collection in the constructor; nothing in this class fills it.
        /// </summary>
        private ObservableCollection<ProgrammazioneCheckboxItem> _displayTipoChiamataItems;
        public ObservableCollection<ProgrammazioneCheckboxItem> DisplayTipoChiamataItems
        {
            get { return _displayTipoChiamataItems; }
            set
            {
                _displayTipoChiamataItems = value;
                OnPropertyChanged("DisplayTipoChiamataItems");
            }
        }

        private ObservableCollection<ProgrammazioneCheckboxItem> _lstTipoNumeroTelefonicoItems;
        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoNumeroTelefonicoItems
        {
            get { return _lstTipoNumeroTelefonicoItems; }
            set
            {
                _lstTipoNumeroTelefonicoItems = value;
                OnPropertyChanged("LstTipoNumeroTelefonicoItems");
            }
        }

        private ObservableCollection<ProgrammazioneCheckboxItem> _lstTipoChiamataItems;
        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoChiamataItems
        {
            get { return _lstTipoChiamataItems; }
            set
            {
                _lstTipoChiamataItems = value;
                OnPropertyChanged("LstTipoChiamataItems");
            }
        }

        #region ANTIRAPINA VIDEOREGISTRAZIONE Fields
        private bool _isBeingDeleted;
        private bool _receivesSMS;
        /// <summary>
        /// Backup twin of ReceivesSMS. The constructor sets only _receivesSMS, so this starts at
        /// the bool default, false.
        /// </summary>
        private bool _backupReceivesSMS;
        private NumeroTelefonicoTipoType _numberType;

        private string _placeHolderNumero;
        private string _placeHolderEtichetta;

        private int _maxLenght;

        private string _backupEtichetta;
        private string _etichetta;

        private string _descrizione;
        #endregion

        public NumeroTelefonicoTipoType NumberType
        {
            get
            {
                return _numberType;
            }
            set
            {
                _numberType = value;
                OnPropertyChanged("NumberType");
            }
        }

        public string PlaceHolderNumero
        {
            get
            {
                return _placeHolderNumero;
            }
            set
            {
                _placeHolderNumero = value;
                OnPropertyChanged("PlaceHolderNumero");
            }
        }

        public string PlaceHolderEtichetta
        {
            get
            {
                return _placeHolderEtichetta;
            }
            set
            {
                _placeHolderEtichetta = value;
                OnPropertyChanged("PlaceHolderEtichetta");
            }
        }

        public int MaxLenght
        {
            get
            {
                return _maxLenght;
            }
            set
            {
                _maxLenght = value;
                OnPropertyChanged("MaxLenght");
            }
        }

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

        public bool IsBeingDeleted
        {
            get
            {
                return _isBeingDeleted;
            }
            set
            {
                _isBeingDeleted = value;
                OnPropertyChanged("IsBeingDeleted");
            }
        }

        public bool ReceivesSMS
        {
            get
            {
                return _receivesSMS;
            }
            set
            {
                _receivesSMS = value;
                OnPropertyChanged("ReceivesSMS");
            }
        }

        public bool BackupReceivesSMS
        {
            get
            {
                return _backupReceivesSMS;
            }
            set
            {
                _backupReceivesSMS = value;
                OnPropertyChanged("BackupReceivesSMS");
            }
        }

        /// <summary>
        /// Public so that subclasses can raise notifications for their own properties; it does
        /// nothing when no handler is subscribed.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
