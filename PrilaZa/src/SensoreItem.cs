/*
 * Holds one sensor's editable programming values as a bindable Xamarin.Forms model. Every property
 * setter stores its value and raises PropertyChanged with a literal name. Many settings have a
 * Backup-prefixed twin that is stored and notified on its own; nothing in this class copies values
 * between the twins. The option lists (Lst…) come from a WizardSensoreProgrammazioneViewModel
 * built in the constructor. Each item owns its Selected… and BackupSelected… collections. The
 * constructor picks the starting outline colour from application resources. The
 * BackupSelectedMC200Type setter is the only property here that also drives other properties: it
 * sets the two MC200 flags.
 */
namespace PrilaZa
{
    using Newtonsoft.Json;
    using SQLite;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Xamarin.Forms;
    
    /// <summary>
    /// Raises change notifications itself through OnPropertyChanged, so a bound view refreshes only
    /// for values written through the properties, not through the public fields.
    /// </summary>
    public class SensoreItem : INotifyPropertyChanged
    {
        private string _seriale;
        private string _placeHolder;
        /// <summary>
        /// Backing stores for the integer settings. Sensitivity, Antimask, Inclination, Microwave
        /// and DurationSensitivity have Backup twins. Sabotaggio, Impulsi, Cicli, CicliDouble,
        /// Tempo and Duration have none. No setter checks ranges, so any int, negative included, is
        /// accepted.
        /// </summary>
        private int _sensitivity, _backupSensitivity, _antimask, _backupAntimask,
            _inclination, _backupInclination, _microwave, _backupMicrowave, _sabotaggio,
            _impulsi, _cicli, _cicliDouble, _tempo, _duration, _durationSensitivity, _backupDurationSensitivity;
        /// <summary>
        /// The two MC200 flags are written by their own setters and also by the
        /// BackupSelectedMC200Type setter. The unit flags only mark the unit of Tempo and Duration
        /// and do not change the stored numbers.
        /// </summary>
        private bool _isMC200Vibration, _isMC200Inclination, _tempoUnitIsSeconds, _durationUnitIsMs;
        private MC200Type _selectedMC200Type, _backupSelectedMC200Type;
        private int _maxLenght;
        /// <summary>
        /// Public field with no wrapping property, so changing it never raises PropertyChanged and
        /// bindings will not see it.
        /// </summary>
        public byte Bilanciamento;
        /// <summary>
        /// Public even though Codifica wraps it; writing the field directly skips the Codifica
        /// notification.
        /// </summary>
        public string _codifica;
        /// <summary>
        /// Public even though CodiceInterno wraps it; direct writes skip the CodiceInterno
        /// notification.
        /// </summary>
        public int _codiceInterno;
        private Color _androidOutlineColor;
        private Color _outlineColor;
        private string _descrizione;
        private string _versioneFirmwareMajor;
        private string _versioneFirmwareMinor;
        private string _brand;
        private string _modello;
        private string _image;
        private string _backupEtichetta, _etichetta;
        private SensorDetectorType _backupDetectorType, _detectorType;
        private bool _isBeingUpdated;
        /// <summary>
        /// Option flags defaulting to false. The …Double flags are stored separately from the
        /// same-named single flags, and no setter links a flag to its Double counterpart.
        /// </summary>
        private bool _usaLEDSensore, _disabilitaAdAreaInserita, _broadcastRF, _isProva, _isAutoEscNoReinc, _isNonEscludibile,
            _isUltimaDiUscita, _isNoInsSeNonPronta, _isReincAlDisins, _isZonaGuasto,

            _isCampanelloDouble, _isInternaDouble, _isAutoescludibileDouble,
            _isRapinaDouble, _isProvaDouble, _isAutoEscNoReincDouble, _isNonEscludibileDouble, _isUltimaDiUscitaDouble,
            _isNoInsSeNonProntaDouble, _isReincAlDisinsDouble, _isZonaGuastoDouble,
            _bypassTamper, _bypassSupervision, _backupBypassTamper, _backupBypassSupervision, _isBeingDeleted, _isExtraMC300, _isNewCode;
        /// <summary>
        /// A byte, so IndiceOggetto only holds 0 to 255; wider values must be cast by the caller
        /// before assignment.
        /// </summary>
        private byte _indiceOggetto;
        
        /// <summary>
        /// Assigned in the constructor. Every Lst… getter reads through this reference on each
        /// access, so replacing it changes what those getters return, but no PropertyChanged is
        /// raised for them. If it is set to null, those getters throw NullReferenceException.
        /// </summary>
        public WizardSensoreProgrammazioneViewModel SensoreProgrammazioneVM { get; set; }
        /// <summary>
        /// Delegates to the shared view model instead of holding its own copy; the same holds for
        /// the other Lst… properties below.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstDT200TSensoreTipo
        {
            get { return SensoreProgrammazioneVM.LstDT200TSensoreTipo; }
        }

        /// <summary>
        /// Getter-only and created once per item, so the collection reference never changes and
        /// bindings stay attached. Only its contents change, through ObservableCollection's own
        /// notifications.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedUnitaMisuraItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoZonaItems
        {
            get { return SensoreProgrammazioneVM.LstTipoZonaItems; }
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> LstTransreceiverItems
        {
            get { return SensoreProgrammazioneVM.LstTransreceiverItems; }
        }

        public ObservableCollection<AreeItem> LstAreaAppartenenzaItems
        {
            get { return SensoreProgrammazioneVM.LstAreaAppartenenzaItems; }
        }
        public ObservableCollection<ProgrammazioneCheckboxItem> LstMC300Tipo
        {
            get { return SensoreProgrammazioneVM.LstMC300Tipo; }
        }
        public ObservableCollection<ProgrammazioneCheckboxItem> LstUnitaMisuraItems
        {
            get { return SensoreProgrammazioneVM.LstUnitaMisuraItems; }
        }

        /// <summary>
        /// Starts empty for each new item; the constructor's cloud check reads this set of Selected
        /// collections.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedUnitaMisuraItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedTipoZonaItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedTransreceiverItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<AreeItem> BackupSelectedAreaAppartenenzaItems { get; } =
            new ObservableCollection<AreeItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedMC300TipoItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedDT200TSensoreTipoItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedTipoZonaItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedTransreceiverItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<AreeItem> SelectedAreaAppartenenzaItems { get; } =
            new ObservableCollection<AreeItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedMC300TipoItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedDT200TSensoreTipoItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        /// <summary>
        /// Per-item selection. Its matching option list is Lst_IN_OpzioniItems, and its Backup twin
        /// is below.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_IN_OpzioniItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_OpzioniItems
        {
            get { return SensoreProgrammazioneVM.Lst_IN_OpzioniItems; }
        }
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_IN_OpzioniItems { get; } =
            new ObservableCollection<ProgrammazioneCheckboxItem>();

        /// <summary>
        /// Requires a running Xamarin.Forms Application whose Resources contain TitleTextColor and,
        /// for cloud items, RedErrorBoxColor, stored as Color. A missing key makes the
        /// ResourceDictionary indexer throw KeyNotFoundException, and a value of another type makes
        /// the unboxing cast throw InvalidCastException.
        /// </summary>
        public SensoreItem(bool isCloud, bool hasExternalTransceiver = true)
        {
            // Built first because the Lst… getters dereference it. The hasExternalTransceiver flag
            // goes only to the view model; the item itself keeps no copy.
            SensoreProgrammazioneVM = new WizardSensoreProgrammazioneViewModel(hasExternalTransceiver);
            _isBeingUpdated = false;
            _isBeingDeleted = false;
            _isNewCode = false;
            // Written through the property, but no handler can be attached to PropertyChanged
            // while the constructor runs, so the notification reaches nobody. Only the stored
            // value of 16 matters here.
            MaxLenght = 16;
            // Only cloud items get the validation colour. Local items always start with
            // TitleTextColor.
            if (isCloud)
            {
                // All the Selected collections were created empty by their initializers, and
                // Etichetta is still null. So at this point the first test is true, and a cloud
                // item starts with RedErrorBoxColor. Nothing in this class re-evaluates the colour
                // when selections or Etichetta change later.
                if (SelectedTipoZonaItems.Count == 0 || SelectedTransreceiverItems.Count == 0 ||
                    SelectedAreaAppartenenzaItems.Count == 0 || String.IsNullOrEmpty(Etichetta))
                {
                    OutlineColor = (Color) Xamarin.Forms.Application.Current.Resources["RedErrorBoxColor"];
                }
                else
                {
                    OutlineColor = (Color) Xamarin.Forms.Application.Current.Resources["TitleTextColor"];
                }
            }
            else
            {
                OutlineColor = (Color) Xamarin.Forms.Application.Current.Resources["TitleTextColor"];
            }
        }

        #region Properties

        #region Sensore
        /// <summary>
        /// Plain string stored as given. Null and empty are accepted, like the other string
        /// properties.
        /// </summary>
        public string PlaceHolder
        {
            get{ return _placeHolder;}
            set { _placeHolder = value; OnPropertyChanged("PlaceHolder"); }
        }
        /// <summary>
        /// Each int property stores the value unchanged and notifies under its own literal name.
        /// Bounds belong to whoever assigns.
        /// </summary>
        public int Sensitivity
        {
            get { return _sensitivity; }
            set { _sensitivity = value; OnPropertyChanged("Sensitivity"); }
        }
        public int BackupSensitivity
        {
            get { return _backupSensitivity; }
            set { _backupSensitivity = value; OnPropertyChanged("BackupSensitivity"); }
        }
        public int Antimask
        {
            get { return _antimask; }
            set { _antimask = value; OnPropertyChanged("Antimask"); }
        }
        public int BackupAntimask
        {
            get { return _backupAntimask; }
            set { _backupAntimask = value; OnPropertyChanged("BackupAntimask"); }
        }
        public int Inclination
        {
            get { return _inclination; }
            set { _inclination = value; OnPropertyChanged("Inclination"); }
        }
        public int BackupInclination
        {
            get { return _backupInclination; }
            set { _backupInclination = value; OnPropertyChanged("BackupInclination"); }
        }
        public int Microwave
        {
            get { return _microwave; }
            set { _microwave = value; OnPropertyChanged("Microwave"); }
        }
        public int BackupMicrowave
        {
            get { return _backupMicrowave; }
            set { _backupMicrowave = value; OnPropertyChanged("BackupMicrowave"); }
        }
        public int Sabotaggio
        {
            get { return _sabotaggio; }
            set { _sabotaggio = value; OnPropertyChanged("Sabotaggio"); }
        }
        public int Impulsi
        {
            get { return _impulsi; }
            set { _impulsi = value; OnPropertyChanged("Impulsi"); }
        }
        public int Cicli
        {
            get { return _cicli; }
            set { _cicli = value; OnPropertyChanged("Cicli"); }
        }
        public int CicliDouble
        {
            get { return _cicliDouble; }
            set { _cicliDouble = value; OnPropertyChanged("CicliDouble"); }
        }
        /// <summary>
        /// Tempo is read together with TempoUnitIsSeconds. Flipping that flag leaves the number
        /// unchanged, so 5 stays 5 whether it is read as seconds or not.
        /// </summary>
        public int Tempo
        {
            get { return _tempo; }
            set { _tempo = value; OnPropertyChanged("Tempo"); }
        }

        /// <summary>
        /// Read together with DurationUnitIsMs, which likewise never converts the stored number.
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; OnPropertyChanged("Duration"); }
        }
        public int DurationSensitivity
        {
            get { return _durationSensitivity; }
            set { _durationSensitivity = value; OnPropertyChanged("DurationSensitivity"); }
        }
        public int BackupDurationSensitivity
        {
            get { return _backupDurationSensitivity; }
            set { _backupDurationSensitivity = value; OnPropertyChanged("BackupDurationSensitivity"); }
        }
        /// <summary>
        /// Can also be overwritten by the BackupSelectedMC200Type setter. Setting it here does not
        /// update either MC200 type property.
        /// </summary>
        public bool IsMC200Vibration
        {
            get { return _isMC200Vibration; }
            set { _isMC200Vibration = value; OnPropertyChanged("IsMC200Vibration"); }
        }
        public bool IsMC200Inclination
        {
            get { return _isMC200Inclination; }
            set { _isMC200Inclination = value; OnPropertyChanged("IsMC200Inclination"); }
        }
        public bool TempoUnitIsSeconds
        {
            get { return _tempoUnitIsSeconds; }
            set { _tempoUnitIsSeconds = value; OnPropertyChanged("TempoUnitIsSeconds"); }
        }
        public bool DurationUnitIsMs
        {
            get { return _durationUnitIsMs; }
            set { _durationUnitIsMs = value; OnPropertyChanged("DurationUnitIsMs"); }
        }
        /// <summary>
        /// Unlike its Backup twin, this setter does not touch IsMC200Vibration or
        /// IsMC200Inclination.
        /// </summary>
        public MC200Type SelectedMC200Type
        {
            get { return _selectedMC200Type; }
            set { _selectedMC200Type = value; OnPropertyChanged("SelectedMC200Type"); }
        }
        /// <summary>
        /// Derives the two mutually exclusive MC200 flags from the assigned type. Example:
        /// assigning Inclinazione gives IsMC200Vibration false and IsMC200Inclination true. Any
        /// value other than Vibrazione or Inclinazione clears both flags.
        /// </summary>
        public MC200Type BackupSelectedMC200Type
        {
            get { return _backupSelectedMC200Type; }
            set { _backupSelectedMC200Type = value;
                // The flag setters run, and notify, before BackupSelectedMC200Type is notified. A
                // listener on the type change therefore already sees the matching flags.
                if (value == MC200Type.Vibrazione)
                {
                    IsMC200Vibration = true;
                    IsMC200Inclination = false;
                }else if (value == MC200Type.Inclinazione)
                {
                    IsMC200Vibration = false;
                    IsMC200Inclination = true;
                }else
                {
                    IsMC200Inclination = false;
                    IsMC200Vibration = false;
                }
                // Raised even if the same value is assigned again; no setter in this class
                // compares the old and new values.
                OnPropertyChanged("BackupSelectedMC200Type"); }
        }

        /// <summary>
        /// Starts at 16 from the constructor. Nothing in this class enforces it against Etichetta
        /// or any other string.
        /// </summary>
        public int MaxLenght
        {
            get { return _maxLenght; }
            set { _maxLenght = value; OnPropertyChanged("MaxLenght"); }
        }

        public string Codifica
        {
            get { return _codifica; }
            set { _codifica = value; OnPropertyChanged("Codifica"); }
        }
        public int CodiceInterno
        {
            get { return _codiceInterno; }
            set { _codiceInterno = value; OnPropertyChanged("CodiceInterno"); }
        }
        /// <summary>
        /// Read-only and computed on each read. On Android it returns the same colour as
        /// OutlineColor; on any other platform it returns Color.Transparent, whatever OutlineColor
        /// holds. Example: after OutlineColor is set to red, iOS reads Transparent and Android
        /// reads red.
        /// </summary>
        public Color AndroidOutlineColor
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return _outlineColor;
                }

                return Color.Transparent;
            }
        }
        /// <summary>
        /// The constructor always assigns this, so it holds a resource colour from creation onward.
        /// </summary>
        public Color OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                _outlineColor = value;
                OnPropertyChanged("OutlineColor");
                // AndroidOutlineColor is notified only on Android, since on other platforms its
                // value is a constant Transparent and never changes.
                if (Device.RuntimePlatform == Device.Android)
                {
                    _androidOutlineColor = value;
                    OnPropertyChanged("AndroidOutlineColor");
                }
            }
        }
        
        public string Seriale
        {
            get { return _seriale; }
            set { _seriale = value; OnPropertyChanged("Seriale"); }
        }
        public string Descrizione
        {
            get { return _descrizione; }
            set { _descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        public string VersioneFirmwareMajor
        {
            get { return _versioneFirmwareMajor; }
            set { _versioneFirmwareMajor = value; OnPropertyChanged("VersioneFirmwareMajor"); }
        }
        public string VersioneFirmwareMinor
        {
            get { return _versioneFirmwareMinor; }
            set { _versioneFirmwareMinor = value; OnPropertyChanged("VersioneFirmwareMinor"); }
        }
        public string Brand
        {
            get { return _brand; }
            set { _brand = value; OnPropertyChanged("Brand"); }
        }
        public string Modello
        {
            get { return _modello; }
            set { _modello = value; OnPropertyChanged("Modello"); }
        }

        public string Image
        {
            get { return _image; }
            set { _image = value; OnPropertyChanged("Image"); }
        }

        /// <summary>
        /// Stored separately from Etichetta; assigning one never changes the other.
        /// </summary>
        public string BackupEtichetta
        {
            get { return _backupEtichetta; }
            set { _backupEtichetta = value; OnPropertyChanged("BackupEtichetta"); }
        }

        /// <summary>
        /// Read by the constructor's cloud check, but setting it later does not recompute
        /// OutlineColor.
        /// </summary>
        public string Etichetta
        {
            get { return _etichetta; }
            set { _etichetta = value; OnPropertyChanged("Etichetta"); }
        }

        /// <summary>
        /// Kept separate from DetectorType, with no link between the two in this class.
        /// </summary>
        public SensorDetectorType BackupDetectorType
        {
            get { return _backupDetectorType; }
            set { _backupDetectorType = value; OnPropertyChanged("BackupDetectorType"); }
        }

        public SensorDetectorType DetectorType
        {
            get { return _detectorType; }
            set { _detectorType = value; OnPropertyChanged("DetectorType"); }
        }

        /// <summary>
        /// Set to false in the constructor, and changed afterwards only through this setter.
        /// </summary>
        public bool IsBeingUpdated
        {
            get { return _isBeingUpdated; }
            set { _isBeingUpdated = value; OnPropertyChanged("IsBeingUpdated"); }
        }

        public bool UsaLEDSensore
        {
            get { return _usaLEDSensore; }
            set { _usaLEDSensore = value; OnPropertyChanged("UsaLEDSensore"); }
        }

        public bool DisabilitaAdAreaInserita
        {
            get { return _disabilitaAdAreaInserita; }
            set { _disabilitaAdAreaInserita = value; OnPropertyChanged("DisabilitaAdAreaInserita"); }
        }

        public bool BroadcastRF
        {
            get { return _broadcastRF; }
            set { _broadcastRF = value; OnPropertyChanged("BroadcastRF"); }
        }

        public bool IsProva
        {
            get { return _isProva; }
            set { _isProva = value; OnPropertyChanged("IsProva"); }
        }

        public bool IsAutoEscNoReinc
        {
            get { return _isAutoEscNoReinc; }
            set { _isAutoEscNoReinc = value; OnPropertyChanged("IsAutoEscNoReinc"); }
        }

        public bool IsNonEscludibile
        {
            get { return _isNonEscludibile; }
            set { _isNonEscludibile = value; OnPropertyChanged("IsNonEscludibile"); }
        }

        public bool IsUltimaDiUscita
        {
            get { return _isUltimaDiUscita; }
            set { _isUltimaDiUscita = value; OnPropertyChanged("IsUltimaDiUscita"); }
        }

        public bool IsNoInsSeNonPronta
        {
            get { return _isNoInsSeNonPronta; }
            set { _isNoInsSeNonPronta = value; OnPropertyChanged("IsNoInsSeNonPronta"); }
        }

        public bool IsReincAlDisins
        {
            get { return _isReincAlDisins; }
            set { _isReincAlDisins = value; OnPropertyChanged("IsReincAlDisins"); }
        }

        public bool IsZonaGuasto
        {
            get { return _isZonaGuasto; }
            set { _isZonaGuasto = value; OnPropertyChanged("IsZonaGuasto"); }
        }




        /// <summary>
        /// The Double flags mirror option names that also exist without the suffix. Each is
        /// independent storage, so setting IsProvaDouble leaves IsProva unchanged.
        /// </summary>
        public bool IsCampanelloDouble
        {
            get { return _isCampanelloDouble; }
            set { _isCampanelloDouble = value; OnPropertyChanged("IsCampanelloDouble"); }
        }

        public bool IsInternaDouble
        {
            get { return _isInternaDouble; }
            set { _isInternaDouble = value; OnPropertyChanged("IsInternaDouble"); }
        }

        public bool IsAutoescludibileDouble
        {
            get { return _isAutoescludibileDouble; }
            set { _isAutoescludibileDouble = value; OnPropertyChanged("IsAutoescludibileDouble"); }
        }

        public bool IsRapinaDouble
        {
            get { return _isRapinaDouble; }
            set { _isRapinaDouble = value; OnPropertyChanged("IsRapinaDouble"); }
        }

        public bool IsProvaDouble
        {
            get { return _isProvaDouble; }
            set { _isProvaDouble = value; OnPropertyChanged("IsProvaDouble"); }
        }

        public bool IsAutoEscNoReincDouble
        {
            get { return _isAutoEscNoReincDouble; }
            set { _isAutoEscNoReincDouble = value; OnPropertyChanged("IsAutoEscNoReincDouble"); }
        }

        public bool IsNonEscludibileDouble
        {
            get { return _isNonEscludibileDouble; }
            set { _isNonEscludibileDouble = value; OnPropertyChanged("IsNonEscludibileDouble"); }
        }

        public bool IsUltimaDiUscitaDouble
        {
            get { return _isUltimaDiUscitaDouble; }
            set { _isUltimaDiUscitaDouble = value; OnPropertyChanged("IsUltimaDiUscitaDouble"); }
        }

        public bool IsNoInsSeNonProntaDouble
        {
            get { return _isNoInsSeNonProntaDouble; }
            set { _isNoInsSeNonProntaDouble = value; OnPropertyChanged("IsNoInsSeNonProntaDouble"); }
        }

        public bool IsReincAlDisinsDouble
        {
            get { return _isReincAlDisinsDouble; }
            set { _isReincAlDisinsDouble = value; OnPropertyChanged("IsReincAlDisinsDouble"); }
        }

        public bool IsZonaGuastoDouble
        {
            get { return _isZonaGuastoDouble; }
            set { _isZonaGuastoDouble = value; OnPropertyChanged("IsZonaGuastoDouble"); }
        }

        /// <summary>
        /// Has a Backup twin stored apart from it, in the same way as the integer settings.
        /// </summary>
        public bool BypassTamper
        {
            get { return _bypassTamper; }
            set { _bypassTamper = value; OnPropertyChanged("BypassTamper"); }
        }

        public bool BypassSupervision
        {
            get { return _bypassSupervision; }
            set { _bypassSupervision = value; OnPropertyChanged("BypassSupervision"); }
        }

        public bool BackupBypassTamper
        {
            get { return _backupBypassTamper; }
            set { _backupBypassTamper = value; OnPropertyChanged("BackupBypassTamper"); }
        }

        public bool BackupBypassSupervision
        {
            get { return _backupBypassSupervision; }
            set { _backupBypassSupervision = value; OnPropertyChanged("BackupBypassSupervision"); }
        }

        /// <summary>
        /// Starts false in the constructor, like IsBeingUpdated and IsNewCode.
        /// </summary>
        public bool IsBeingDeleted
        {
            get { return _isBeingDeleted; }
            set { _isBeingDeleted = value; OnPropertyChanged("IsBeingDeleted"); }
        }

        /// <summary>
        /// Plain flag with no effect on other properties here.
        /// </summary>
        public bool IsExtraMC300
        {
            get { return _isExtraMC300; }
            set { _isExtraMC300 = value; OnPropertyChanged("IsExtraMC300"); }
        }

        public bool IsNewCode
        {
            get { return _isNewCode; }
            set { _isNewCode = value; OnPropertyChanged("IsNewCode"); }
        }

        /// <summary>
        /// Byte-typed, so its range is 0 to 255.
        /// </summary>
        public byte IndiceOggetto
        {
            get { return _indiceOggetto; }
            set { _indiceOggetto = value; OnPropertyChanged("IndiceOggetto"); }
        }
        #endregion
        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Listeners attach here. Every property setter in this class raises it through
        /// OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Names are passed as string literals, not derived from the caller. Renaming a property
        /// therefore also needs its string changed, or bindings stop updating. With no subscribers
        /// the call returns without allocating event args.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
            {
                return;
            }

            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
