/*
 * Models one row of the generic programming lists (areas, wired terminals, phone numbers, sensors,
 * scenarios) as ProgrammazioneCheckboxItem. Its id, selection, text and leading-image properties
 * all raise PropertyChanged, so a bound list updates as they change. Data for a specific page
 * hangs off five optional Info_* objects, each typed by one of the nested classes, and the default
 * constructor leaves all five null. The copy constructor builds new Info_TerminaleCablato and
 * Info_Telefono objects, using defaults when the source has none, but shares the area, sensor and
 * scenario info objects with the source.
 */
using System.ComponentModel;

namespace PrilaZa
{
    //Classe che modella gli elementi visualizzati all'interno della ListView
    //di ogni pagina generica di programmazione(aree, terminali cablati, scenari, ecc..)
    public class ProgrammazioneCheckboxItem : INotifyPropertyChanged   //utilizzato nel xaml ListView 
    {
        /// <summary>
        /// Backing fields of the notifying properties; each setter stores the value and then raises
        /// PropertyChanged with the property's name. _id is nullable, and the constructor leaves it
        /// null.
        /// </summary>
        private int? _id;
        private bool _isSelected;
        private string _descrizione;
        private string _sottoDescrizione;
        private bool _isMultiSelection;
        private int _sizeColumnWidth;

        /// <summary>
        /// State for the optional image at the start of the row: whether it shows, its source, its
        /// opacity as a string, its width and its fill colour.
        /// </summary>
        private bool _startImageShow;
        private string _startImage;
        private string _startImageOpacita;
        private int _startImageWidth;
        private string _startImageFillColor;

        /// <summary>
        /// Wired-terminal settings for one row; only AreEventsMatching raises PropertyChanged, and
        /// the other properties are plain.
        /// </summary>
        public class Info_TerminaleCablato : INotifyPropertyChanged
        {
            private bool _areEventsMatching;

            /// <summary>
            /// A new instance starts with every enum at unknown, except the options, which start at
            /// Interna, and the activation event, which starts at Allarmi; AreEventsMatching starts
            /// true.
            /// </summary>
            public Info_TerminaleCablato()
            {
                TipoTeminaleCablato = TerminaleCablatoTipoType.Sconosciuto;
                IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Sconosciuto;
                IN_TipoInserimentoTerminaleCablato = TerminaleCablatoTipoInserimentoType.Sconosciuto;
                IN_OpzioniTerminaleCablato = TerminaleCablatoOpzioni.Interna;
                OUT_TipoStabileTerminaleCablato = TerminaleCablatoStabileType.Sconosciuto;
                OUT_UnitaMisura = UnitaMisuraType.Sconosciuto;
                // Goes through the notifying setter, which has no listener yet at construction
                // time.
                AreEventsMatching = true;
                OUT_TipoEventoAttivazioneTerminaleCablato = TerminaleCablatoTipoEventi.Allarmi;
            }

            /// <summary>
            /// Field-by-field copy. Every member is an enum or a bool, so the copy shares nothing
            /// with item; item must not be null.
            /// </summary>
            public Info_TerminaleCablato(Info_TerminaleCablato item)
            {
                TipoTeminaleCablato = item.TipoTeminaleCablato;
                IN_TipoBilanciamento = item.IN_TipoBilanciamento;
                IN_TipoInserimentoTerminaleCablato = item.IN_TipoInserimentoTerminaleCablato;
                IN_OpzioniTerminaleCablato = item.IN_OpzioniTerminaleCablato;
                OUT_TipoStabileTerminaleCablato = item.OUT_TipoStabileTerminaleCablato;
                OUT_UnitaMisura = item.OUT_UnitaMisura;
                AreEventsMatching = item.AreEventsMatching;
                OUT_TipoEventoAttivazioneTerminaleCablato = item.OUT_TipoEventoAttivazioneTerminaleCablato;
            }

            public UnitaMisuraType OUT_UnitaMisura { get; set; }
            public TerminaleCablatoTipoType TipoTeminaleCablato { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
            public bool AreEventsMatching
            {
                set
                {
                    _areEventsMatching = value;
                    OnPropertyChanged("AreEventsMatching");   //Notifica i cambiamenti a tutti i listner
                }
                get
                {
                    return _areEventsMatching;
                }
            }
            public TerminaleCablatoTipoBilanciamento IN_TipoBilanciamento { get; set; }
            public TerminaleCablatoTipoInserimentoType IN_TipoInserimentoTerminaleCablato { get; set; }
            public TerminaleCablatoOpzioni IN_OpzioniTerminaleCablato { get; set; }
            public TerminaleCablatoStabileType OUT_TipoStabileTerminaleCablato { get; set; }
            public TerminaleCablatoTipoEventi OUT_TipoEventoAttivazioneTerminaleCablato { get; set; }

            private void OnPropertyChanged(string name)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Wireless sensor settings for one row; none of its properties notify, so changes are not
        /// pushed to a bound view.
        /// </summary>
        public class Info_SensoreWireless
        {
            public Info_SensoreWireless()
            {
                // All enums start at unknown except OpzioniSensori, which starts at Interna as in
                // Info_TerminaleCablato.
                TipoRicevitoreSensore = SensoriRicevitoreType.Sconosciuto;
                TipoZonaSensore = SensoriTipoZonaType.Sconosciuto;
                MC300SensoreTipo = MC300TipoSensoreType.Sconosciuto;
                DT200TSensoreTipo = DT200TTipoSensoreType.Sconosciuto;
                MC200SensoreTipo = MC200Type.Sconosciuto;
                OpzioniSensori = TerminaleCablatoOpzioni.Interna;
                TimeUnit = DurationTimeUnit.Sconosciuto;
            }

            public SensoriRicevitoreType TipoRicevitoreSensore { get; set; }  //rado 300/100
            public SensoriTipoZonaType TipoZonaSensore { get; set; }

            public MC300TipoSensoreType MC300SensoreTipo { get; set; }
            public DT200TTipoSensoreType DT200TSensoreTipo { get; set; }
            public MC200Type MC200SensoreTipo { get; set; }

            public TerminaleCablatoOpzioni OpzioniSensori { get; set; }
            public DurationTimeUnit TimeUnit { get; set; }
        }

        /// <summary>
        /// Phone-number settings for one row; as in Info_TerminaleCablato, only AreEventsMatching
        /// notifies, and it starts true.
        /// </summary>
        public class Info_Telefono : INotifyPropertyChanged
        {
            private bool _areEventsMatching;

            public Info_Telefono()
            {
                TipoChiamata = NumeroTelefonicoTipologieChiamateType.Sconosciuto;
                NumeroTipo = NumeroTelefonicoTipoType.Sconosciuto;
                CriptazioneTipo = CriptazioneTipoType.Sconosciuto;
                CanaleTipo = CanaleTipoType.Sconosciuto;
                AreEventsMatching = true;
            }

            /// <summary>
            /// Copies the four enums and the flag, so the new object is independent of item; item
            /// must not be null.
            /// </summary>
            public Info_Telefono(Info_Telefono item)
            {
                TipoChiamata = item.TipoChiamata;
                NumeroTipo = item.NumeroTipo;
                CriptazioneTipo = item.CriptazioneTipo;
                CanaleTipo = item.CanaleTipo;
                AreEventsMatching = item.AreEventsMatching;
            }

            public NumeroTelefonicoTipologieChiamateType TipoChiamata { get; set; }
            public NumeroTelefonicoTipoType NumeroTipo { get; set; }
            public CriptazioneTipoType CriptazioneTipo { get; set; }
            public CanaleTipoType CanaleTipo { get; set; }
            public bool AreEventsMatching
            {
                set
                {
                    _areEventsMatching = value;
                    OnPropertyChanged("AreEventsMatching");   //Notifica i cambiamenti a tutti i listner
                }
                get
                {
                    return _areEventsMatching;
                }
            }
            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string name)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Holds only a unit of measure, starting at unknown. The class has no copy constructor, so
        /// copies of ProgrammazioneCheckboxItem share the same instance.
        /// </summary>
        public class Info_Aree
        {
            public Info_Aree()
            {
                UnitaMisura = UnitaMisuraType.Sconosciuto;
            }

            public UnitaMisuraType UnitaMisura { get; set; }
        }

        /// <summary>
        /// Holds a scenario arming state starting at unknown; it is shared by reference when the
        /// row is copied.
        /// </summary>
        public class Info_Scenario
        {
            public Info_Scenario()
            {
                TipoInserimento = ScenarioAreaStatoType.Sconosciuto;
            }

            public ScenarioAreaStatoType TipoInserimento { get; set; }
        }

        /// <summary>
        /// The setter notifies when the whole object is replaced, so bindings to Info_CT's members
        /// re-read from the new instance. Changes made inside an existing instance reach the view
        /// only through that instance's own events.
        /// </summary>
        public Info_TerminaleCablato Info_CT             //Utilizzato solo nella pagina di ProgrammazioneTerminaleCablato
        {
            set
            {
                _info_CT = value;
                OnPropertyChanged("Info_CT");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _info_CT;
            }
        }
        /// <summary>
        /// Plain auto-property: replacing Info_AREE raises no event.
        /// </summary>
        public Info_Aree Info_AREE { get; set; }         //Utilizzato solo nella pagina di ProgrammazioneAree
        private Info_TerminaleCablato _info_CT;

        /// <summary>
        /// Same notifying pattern as Info_CT: replacing the object raises
        /// PropertyChanged("Info_Tel").
        /// </summary>
        public Info_Telefono Info_Tel
        {
            set
            {
                _info_Tel = value;
                OnPropertyChanged("Info_Tel");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _info_Tel;
            }
        }

        /// <summary>
        /// Info_SenWls and Info_Scena are plain auto-properties, like Info_AREE, and do not notify
        /// when replaced.
        /// </summary>
        public Info_SensoreWireless Info_SenWls { get; set; }  //Utilizzato solo nella pagina di ProgrammazioneSensori
        public Info_Scenario Info_Scena { get; set; }          //Utilizzato solo nella pagina di ProgrammazioneScenari

        private Info_Telefono _info_Tel;                //Utilizzato solo nella pagina di ProgrammazioneDatiRete

        /// <summary>
        /// All five Info_* objects start null, so code that reads them must check for null or set
        /// them first. Strings start empty, flags false and sizes 0, StartImageOpacita starts as
        /// "0" and StartImageFillColor as a hex colour. Each assignment goes through a notifying
        /// setter that has no listener yet.
        /// </summary>
        public ProgrammazioneCheckboxItem()
        {
            Info_CT = null;
            Info_AREE = null;
            Info_Tel = null;
            Info_SenWls = null;
            Info_Scena = null;
            Id = null;
            Descrizione = string.Empty;
            SottoDescrizione = string.Empty;
            StartImage = string.Empty;
            IsMultiSelection = false;
            IsSelected = false;
            StartImageShow = false;
            SizeColumnWidth = 0;
            StartImageOpacita = "0";
            StartImageWidth = 0;
            StartImageFillColor = "#5b99cb";
        }

        /// <summary>
        /// item must not be null. Unlike the default constructor, this one always leaves Info_CT
        /// and Info_Tel non-null.
        /// </summary>
        public ProgrammazioneCheckboxItem(ProgrammazioneCheckboxItem item)
        {
            // Deep copy, so editing the copy's terminal settings does not change the source; a
            // source without them gives fresh defaults instead of null.
            if (item.Info_CT != null)
                Info_CT = new Info_TerminaleCablato(item.Info_CT);
            else
                Info_CT = new Info_TerminaleCablato();

            // Reference copy: source and copy point to the same Info_Aree, so a change to its
            // UnitaMisura shows in both.
            Info_AREE = item.Info_AREE;

            if (item.Info_Tel != null)
                Info_Tel = new Info_Telefono(item.Info_Tel);
            else
                Info_Tel = new Info_Telefono();

            // Shared by reference, as is Info_Scena on the next line; a null in the source stays
            // null in the copy.
            Info_SenWls = item.Info_SenWls;
            Info_Scena = item.Info_Scena;

            // The remaining values are copied directly; the strings are immutable, so the copy's
            // text changes only when it is reassigned.
            Id = item.Id;
            Descrizione = item.Descrizione;
            SottoDescrizione = item.SottoDescrizione;
            StartImage = item.StartImage;
            IsMultiSelection = item.IsMultiSelection;
            // IsSelected is carried over as it is, unlike the ProgrammazioneAree.Aree copy
            // constructor, which always resets its selection.
            IsSelected = item.IsSelected;
            StartImageShow = item.StartImageShow;
            SizeColumnWidth = item.SizeColumnWidth;
            StartImageOpacita = item.StartImageOpacita;
            StartImageWidth = item.StartImageWidth;
            StartImageFillColor = item.StartImageFillColor;
        }
        /// <summary>
        /// null is the constructor's value and is kept until a caller assigns an id.
        /// </summary>
        public int? Id
        {
            set
            {
                _id = value;
                OnPropertyChanged("Id");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _id;
            }
        }

        public bool IsSelected
        {
            set
            {
                // The event fires on every set, even when the value is unchanged, because no
                // setter in this class compares the old and new values.
                _isSelected = value;
                OnPropertyChanged("IsSelected");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _isSelected;
            }
        }

        public string Descrizione
        {
            set
            {
                _descrizione = value;
                OnPropertyChanged("Descrizione");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _descrizione;
            }
        }

        public string SottoDescrizione
        {
            set
            {
                _sottoDescrizione = value;
                OnPropertyChanged("SottoDescrizione");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _sottoDescrizione;
            }
        }

        public bool IsMultiSelection
        {
            set
            {
                _isMultiSelection = value;
                OnPropertyChanged("IsMultiSelection");  //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _isMultiSelection;
            }
        }

        /// <summary>
        /// SizeColumnWidth and StartImageWidth are plain ints that start at 0.
        /// </summary>
        public int SizeColumnWidth
        {
            set
            {
                _sizeColumnWidth = value;
                OnPropertyChanged("SizeColumnWidth");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _sizeColumnWidth;
            }
        }

        public bool StartImageShow
        {
            set
            {
                _startImageShow = value;
                OnPropertyChanged("StartImageShow");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _startImageShow;
            }
        }

        public string StartImage
        {
            set
            {
                _startImage = value;
                OnPropertyChanged("StartImage");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _startImage;
            }
        }

        /// <summary>
        /// Opacity is kept as a string ("0" by default), as is Opacita in the cell item models.
        /// </summary>
        public string StartImageOpacita
        {
            set
            {
                _startImageOpacita = value;
                OnPropertyChanged("StartImageOpacita");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _startImageOpacita;
            }
        }

        public int StartImageWidth
        {
            set
            {
                _startImageWidth = value;
                OnPropertyChanged("StartImageWidth");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _startImageWidth;
            }
        }

        public string StartImageFillColor
        {
            set
            {
                _startImageFillColor = value;
                OnPropertyChanged("StartImageFillColor");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _startImageFillColor;
            }
        }

        //Trigger per notificare i cambiamenti di INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by every notifying setter of the row; the ?. skips the call when nothing is
        /// subscribed.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
