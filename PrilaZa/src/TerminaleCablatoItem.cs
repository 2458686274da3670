/*
 * Holds the editable state of one wired terminal for a bindable view. That state covers the label,
 * physical index, input/output type and per-section selections, most of them paired with a Backup
 * counterpart. Option lists are not stored here: they are read through from the
 * WizardTCProgrammazioneViewModel that the constructor creates, so TCProgrammazioneVM must be
 * non-null before those list properties or IsInputOutput are used. Commands reset picker colours
 * to the DeepTextColor resource, step an event item through its selection states, enable timing
 * from the first backup output type, or send an OpenEventsPage message. Any change to
 * BackupSelected_OUT_EventiItems rebuilds Selected_EventsLabel through a CollectionChanged
 * handler.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class TerminaleCablatoItem : INotifyPropertyChanged
    {
        #region BackUpSelected

        /// <summary>
        /// Backing field for BackupSelected_IN_BilanciamentoItems. Unlike the get-only collections
        /// below, this reference can be replaced through the property setter, which raises
        /// PropertyChanged.
        /// </summary>
        private ObservableCollection<ProgrammazioneCheckboxItem> _backupSelected_IN_BilanciamentoItems = new ObservableCollection<ProgrammazioneCheckboxItem>();

        /// <summary>
        /// Backing field for BackupSelected_OUT_TipoUscitaItems. SetColoreValueTextCommandPickOut1
        /// reads this field directly, so a collection assigned through the property is the one it
        /// inspects.
        /// </summary>
        private ObservableCollection<ProgrammazioneCheckboxItem> _backupSelected_OUT_TipoUscitaItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        #endregion

        #region Properties

        private Color _defaultColorPickIn1;
        private Color _defaultColorPickIn2;
        private Color _defaultColorPickIn3;
        private Color _defaultColorPickIn4;
        private Color _defaultColorPickOut1;
        private Color _defaultColorPickOut2;
        private Color _defaultColorPickOut3;
        private Color _outlineColor;
        private Color _androidOutlineColor;
        /// <summary>
        /// Set to 16 by the constructor, so a new item starts with that limit.
        /// </summary>
        private int _maxLenght;
        private string _backupEtichetta;
        private string _etichetta;
        private bool _isInputOutput;
        private int _physicalIndex;
        /// <summary>
        /// Both output values start at 0 until they are assigned.
        /// </summary>
        private int _value_OUT_Uscita = 0;
        private int _backupValue_OUT_Uscita = 0;
        private bool _selectedTipoTerminaleUscita;
        private bool _selectedTipoTerminaleIngresso;
        private bool _backupSelectedTipoTerminaleUscita;
        private bool _backupSelectedTipoTerminaleIngresso;
        /// <summary>
        /// Set false by the constructor and recomputed only by SetColoreValueTextCommandPickOut1,
        /// or by a direct set.
        /// </summary>
        private bool _tempoAbilitato;

        /// <summary>
        /// il wizard programmazioneVM dei terminali cablati
        /// </summary>
        public WizardTCProgrammazioneViewModel TCProgrammazioneVM { get; set; }

        /// <summary>
        /// gli originali indici di eventi selezionati 
        /// </summary>
        public List<int> OriginalEventIndexes = new List<int>();

        /// <summary>
        /// These collections are get-only, so the reference never changes after construction. Only
        /// their contents change, and bindings follow those changes through the collections' own
        /// change events.
        /// </summary>
        public ObservableCollection<AreeItem> Selected_IN_AreeItems {get;} = new ObservableCollection<AreeItem>();
        public ObservableCollection<AreeItem> BackupSelected_IN_AreeItems { get; } = new ObservableCollection<AreeItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedTipoTerminale { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_IN_BilanciamentoItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_IN_TempiAttivazioneItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_IN_OpzioniItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_OUT_TipoUscitaItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_OUT_UnitaMisuraItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> Selected_OUT_EventiItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedTipoTerminale { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_IN_TempiAttivazioneItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_IN_OpzioniItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_OUT_UnitaMisuraItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        /// <summary>
        /// The constructor attaches backupSelectedEventsChanged to this collection. Because the
        /// reference can never be replaced, that handler stays attached for the object's lifetime.
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_OUT_EventiItems {get;} = new ObservableCollection<ProgrammazioneCheckboxItem>();

        /// <summary>
        /// oggetti del color picker che indicano quando è selezionata l'opzione
        /// </summary>
        #region ColorPicker Definizione
        public Color DefaultColorPickIn1
        {
            get => _defaultColorPickIn1;
            set
            {
                // Every colour setter here raises PropertyChanged even when the new value equals
                // the old one.
                _defaultColorPickIn1 = value;
                OnPropertyChanged(nameof(DefaultColorPickIn1));
            }
        }

        public Color DefaultColorPickIn2
        {
            get => _defaultColorPickIn2;
            set
            {
                _defaultColorPickIn2 = value;
                OnPropertyChanged(nameof(DefaultColorPickIn2));
            }
        }

        public Color DefaultColorPickIn3
        {
            get => _defaultColorPickIn3;
            set
            {
                _defaultColorPickIn3 = value;
                OnPropertyChanged(nameof(DefaultColorPickIn3));
            }
        }

        public Color DefaultColorPickIn4
        {
            get => _defaultColorPickIn4;
            set
            {
                _defaultColorPickIn4 = value;
                OnPropertyChanged(nameof(DefaultColorPickIn4));
            }
        }

        public Color DefaultColorPickOut1
        {
            get => _defaultColorPickOut1;
            set
            {
                _defaultColorPickOut1 = value;
                OnPropertyChanged(nameof(DefaultColorPickOut1));
            }
        }

        public Color DefaultColorPickOut2
        {
            get => _defaultColorPickOut2;
            set
            {
                _defaultColorPickOut2 = value;
                OnPropertyChanged(nameof(DefaultColorPickOut2));
            }
        }

        public Color DefaultColorPickOut3
        {
            get => _defaultColorPickOut3;
            set
            {
                _defaultColorPickOut3 = value;
                OnPropertyChanged(nameof(DefaultColorPickOut3));
            }
        }
        #endregion

        #region Comandi Aree

        /// <summary>
        /// Each read of a command property builds a new Command instance. The command ignores its
        /// parameter and assigns the DeepTextColor resource, the same value SetDefaultColorPickers
        /// gives every picker.
        /// </summary>
        public Command SetColoreValueTextCommandPickIn1 { get => new Command((obj) =>
        {
            // The unboxing cast requires the DeepTextColor resource to hold a Color.
            DefaultColorPickIn1 = (Color)Application.Current.Resources["DeepTextColor"]; });
        }

        public Command SetColoreValueTextCommandPickIn2 { get => new Command((obj) =>
        {
            DefaultColorPickIn2 = (Color)Application.Current.Resources["DeepTextColor"]; });
        }

        public Command SetColoreValueTextCommandPickIn3 { get => new Command((obj) =>
        {
            DefaultColorPickIn3 = (Color)Application.Current.Resources["DeepTextColor"]; });
        }

        public Command SetColoreValueTextCommandPickIn4 { get => new Command((obj) =>
        {
            DefaultColorPickIn4 = (Color)Application.Current.Resources["DeepTextColor"];
        });
        }
        #endregion

        #region Comandi Eventi
        /// <summary>
        /// Sent with this item as sender. A subscriber must therefore register with
        /// TerminaleCablatoItem, or a base type of it, as the sender type to receive the message.
        /// </summary>
        public Command OpenEventsCommand { get => new Command((obj) =>
        {
            MessagingCenter.Send(this, "OpenEventsPage");
        });
        }

        /// <summary>
        /// Each tap moves the item one step: unselected becomes selected; selected but not matching
        /// sets AreEventsMatching; selected and matching deselects it. Example starting unselected
        /// with AreEventsMatching false: tap 1 selects, tap 2 sets matching, tap 3 deselects. Tap 4
        /// selects again, but matching is still true, so tap 5 deselects at once. The item must be
        /// non-null, and Info_CT must be non-null whenever the item is selected.
        /// </summary>
        public Command EventItemTappedCommand { get => new Command<ProgrammazioneCheckboxItem>((item)=>
        {
            if (item.IsSelected)
            {
                if (item.Info_CT.AreEventsMatching)
                {
                    item.IsSelected = false;
                }else
                {
                    item.Info_CT.AreEventsMatching = true;
                }
            }else
            {
                // Selecting does not touch AreEventsMatching, so a value left from an earlier
                // cycle is kept.
                item.IsSelected = true;
            }
        });}
        #endregion

        #region Comandi Uscita

        public Command SetColoreValueTextCommandPickOut1
        {
            get => new Command(obj =>
            {
                // Only element 0 is consulted. With an empty collection, TempoAbilitato keeps its
                // current value and only the colour is reset.
                if (_backupSelected_OUT_TipoUscitaItems.Count > 0) //non è null
                {
                    // Timing is enabled only for a Monostabile output; every other stable type
                    // disables it.
                    if (_backupSelected_OUT_TipoUscitaItems[0].Info_CT.OUT_TipoStabileTerminaleCablato == TerminaleCablatoStabileType.Monostabile)
                    {
                        TempoAbilitato = true;
                    }
                    else
                    {
                        TempoAbilitato = false;
                    }
                }
                DefaultColorPickOut1 = (Color) Application.Current.Resources["DeepTextColor"];
            });
        }

        public Command SetColoreValueTextCommandPickOut2
        {
            get => new Command(obj =>
            {
                DefaultColorPickOut2 = (Color) Application.Current.Resources["DeepTextColor"];
            });
        }

        public Command SetColoreValueTextCommandPickOut3
        {
            get => new Command(obj =>
            {
                DefaultColorPickOut3 = (Color) Application.Current.Resources["DeepTextColor"];
            });
        }
        #endregion

        /// <summary>
        /// colore del contorno
        /// </summary>
        public Color OutlineColor
        {
            get => _outlineColor;
            set
            {
                _outlineColor = value;
                OnPropertyChanged(nameof(OutlineColor));    
                // Only on Android are bindings to AndroidOutlineColor told to re-read. On other
                // platforms that property always yields Transparent, so no notification is needed.
                if (Device.RuntimePlatform == Device.Android)
                {
                    _androidOutlineColor = value;
                    OnPropertyChanged(nameof(AndroidOutlineColor));
                }

            }
        }
        /// <summary>
        /// colore del contorno android
        /// </summary>
        public Color AndroidOutlineColor
        {
            get
            {
                // Returns _outlineColor, so it follows OutlineColor on Android and is Transparent
                // elsewhere.
                if (Device.RuntimePlatform == Device.Android)
                {
                    return _outlineColor;
                }

                return Color.Transparent;
            }
        }


        /// <summary>
        /// lunghezza massima del lunghezza da inserimento
        /// </summary>
        public int MaxLenght
        {
            get => _maxLenght;
            set
            {
                _maxLenght = value;
                OnPropertyChanged(nameof(MaxLenght));
            }
        }


        /// <summary>
        /// valore di backup da confrontare nella programmazione
        /// </summary>
        public string BackupEtichetta { 
            get => _backupEtichetta;
            set
            {
                _backupEtichetta = value;
                OnPropertyChanged(nameof(BackupEtichetta));
            }
        }


        /// <summary>
        /// etichetta
        /// </summary>
        public string Etichetta
        {
            get => _etichetta;
            set
            {
                _etichetta = value;
                OnPropertyChanged(nameof(Etichetta));
            }
        }


        /// <summary>
        /// se il terminale cablato è ingresso/Uscita fisico o no
        /// </summary>
        public bool IsInputOutput
        {
            get => _isInputOutput;
            set
            {
                _isInputOutput = value;
                // Forwarded to the view model before notifying, so listeners already see the view
                // model updated. This throws if TCProgrammazioneVM has been set to null.
                TCProgrammazioneVM.IsInputOutput = value;
                OnPropertyChanged(nameof(IsInputOutput));
            }
        }


        /// <summary>
        /// indice fisico del terminale cablato
        /// </summary>
        public int PhysicalIndex
        {
            get => _physicalIndex;
            set
            {
                _physicalIndex = value;
                OnPropertyChanged(nameof(PhysicalIndex));
            }
        }


        /// <summary>
        /// valore in ingresso dell'uscita
        /// </summary>
        public int Value_OUT_Uscita
        {
            get => _value_OUT_Uscita;
            set
            {
                _value_OUT_Uscita = value;
                OnPropertyChanged(nameof(Value_OUT_Uscita));
            }
        }

        /// <summary>
        /// valore di backup dell'uscita
        /// </summary>
        public int BackupValue_OUT_Uscita
        {
            get => _backupValue_OUT_Uscita;
            set
            {
                _backupValue_OUT_Uscita = value;
                OnPropertyChanged(nameof(BackupValue_OUT_Uscita));
            }
        }

        /// <summary>
        /// se il tipo di terminale selezionato é un uscita
        /// </summary>
        public bool SelectedTipoTerminaleUscita
        {
            get => _selectedTipoTerminaleUscita;
            set
            {
                _selectedTipoTerminaleUscita = value;
                OnPropertyChanged(nameof(SelectedTipoTerminaleUscita));
            }
        }


        /// <summary>
        /// se il tipo di terminale selezionato é un ingresso
        /// </summary>
        public bool SelectedTipoTerminaleIngresso
        {
            get => _selectedTipoTerminaleIngresso;
            set
            {
                _selectedTipoTerminaleIngresso = value;
                OnPropertyChanged(nameof(SelectedTipoTerminaleIngresso));
            }
        }


        /// <summary>
        /// se il tipo di terminale di backup selezionato é un uscita
        /// </summary>
        public bool BackupSelectedTipoTerminaleUscita
        {
            get => _backupSelectedTipoTerminaleUscita;
            set
            {
                _backupSelectedTipoTerminaleUscita = value;
                OnPropertyChanged(nameof(BackupSelectedTipoTerminaleUscita));
            }
        }


        /// <summary>
        /// se il tipo di terminale di backup selezionato é un ingresso
        /// </summary>
        public bool BackupSelectedTipoTerminaleIngresso
        {
            get => _backupSelectedTipoTerminaleIngresso;
            set
            {
                _backupSelectedTipoTerminaleIngresso = value;
                OnPropertyChanged(nameof(BackupSelectedTipoTerminaleIngresso));
            }
        }


        /// <summary>
        /// il tempo è abilitato
        /// </summary>
        public bool TempoAbilitato
        {
            get => _tempoAbilitato;
            set
            {
                _tempoAbilitato = value;
                OnPropertyChanged(nameof(TempoAbilitato));
            }
        }


        /// <summary>
        /// ottiene la lista dei tipo di terminale del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoTerminale => TCProgrammazioneVM.LstTipoTerminale;

        /// <summary>
        /// ottiene la lista delle aree in ingresso del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<AreeItem> Lst_IN_AreeItems => TCProgrammazioneVM.Lst_IN_AreeItems;

        /// <summary>
        /// ottiene la lista dei bilanciamenti del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_BilanciamentoItems => TCProgrammazioneVM.Lst_IN_BilanciamentoItems;

        /// <summary>
        /// ottiene la lista dei tempi di attivazione del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_TempiAttivazioneItems => TCProgrammazioneVM.Lst_IN_TempiAttivazioneItems;

        /// <summary>
        /// ottiene la lista delle opzioni del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_IN_OpzioniItems => TCProgrammazioneVM.Lst_IN_OpzioniItems;

        /// <summary>
        /// ottiene la lista dei tipo di uscita del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_TipoUscitaItems => TCProgrammazioneVM.Lst_OUT_TipoUscitaItems;

        /// <summary>
        /// ottiene la lista delle unità di misura in uscita del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_UnitaMisuraItems => TCProgrammazioneVM.Lst_OUT_UnitaMisuraItems;

        /// <summary>
        /// ottiene la lista supporto per la visualizzazione degli eventi in uscita del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_EventiItems => TCProgrammazioneVM.Lst_OUT_EventiItems;

        /// <summary>
        /// ottiene la lista dei visualizzazione degli eventi in uscita del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Display_Lst_OUT_EventiItems => TCProgrammazioneVM.Display_Lst_OUT_EventiItems;

        /// <summary>
        /// gestisce l'evento del cambio BackupSelected_OUT_EventiItems bindato alla string OUT_SelectedEventsDescription
        /// della pagina della matrice
        /// </summary>
        private void backupSelectedEventsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Rebuilds the whole label on every change, whatever e reports. Example: descriptions
            // "A", "B", "C" give "A, B, C"; an empty collection gives "". A null Descrizione
            // concatenates as an empty string.
            string stringa = "";
            for (int i = 0; i < BackupSelected_OUT_EventiItems.Count; i++)
            {
                var item = BackupSelected_OUT_EventiItems[i];
                // Only the last item is written without the ", " separator, so the label never
                // ends with one.
                if (i == BackupSelected_OUT_EventiItems.Count - 1)
                {
                   stringa += item.Descrizione;
                }else
                {
                    stringa = stringa + item.Descrizione + ", ";
                }
            }
            // Assigning through the property raises PropertyChanged for Selected_EventsLabel.
            Selected_EventsLabel = stringa;
        }

        /// <summary>
        /// Null until BackupSelected_OUT_EventiItems first changes or the property is set directly.
        /// </summary>
        private string selected_EventsLabel;

        /// <summary>
        /// ottiene o imposta la stringa contenitrice delle descrizioni degli eventi selezionati
        /// </summary>
        public string Selected_EventsLabel
        {
            get => selected_EventsLabel;
            set
            {
                selected_EventsLabel = value;
                OnPropertyChanged(nameof(Selected_EventsLabel));
            }
        }

        /// <summary>
        /// ottiene la lista Lst_OUT_AvailableEventiItems dagli eventi precedentemente selezionati del WizardTCProgrammazioneVM
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> Lst_OUT_AvailableEventiItems => TCProgrammazioneVM.Lst_OUT_AvailableEventiItems;

        /// <summary>
        /// ottiene o imposta la lista dei bilanciamenti selezionati di backup
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_IN_BilanciamentoItems
        {
            get => _backupSelected_IN_BilanciamentoItems;
            set
            {
                _backupSelected_IN_BilanciamentoItems = value;
                OnPropertyChanged(nameof(BackupSelected_IN_BilanciamentoItems));
            }
        }

        /// <summary>
        /// ottiene o imposta la lista del tipo di uscita di backup
        /// </summary>
        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelected_OUT_TipoUscitaItems
        {
            get => _backupSelected_OUT_TipoUscitaItems;
            set
            {
                // Replacing the collection changes what SetColoreValueTextCommandPickOut1 inspects
                // from its next execution on.
                _backupSelected_OUT_TipoUscitaItems = value;
                OnPropertyChanged(nameof(BackupSelected_OUT_TipoUscitaItems));
            }
        }

        /// <summary>
        /// stringa del placeholder
        /// </summary>
        public string PlaceHolder
        {
            get => _placeHolder;
            set
            {
                _placeHolder = value;
                OnPropertyChanged(nameof(PlaceHolder));
            }
        }

        /// <summary>
        /// la descrizione
        /// </summary>
        public string Descrizione
        {
            get => _descrizione;
            set
            {
                _descrizione = value;
                OnPropertyChanged(nameof(Descrizione));
            }
        }


        private string _placeHolder;
        /// <summary>
        /// _placeHolder stays null until assigned; _descrizione is set to empty by the constructor.
        /// </summary>
        private string _descrizione;

        #endregion

        /// <summary>
        /// costruttore 
        /// </summary>
        public TerminaleCablatoItem()
        {
            _descrizione = string.Empty; //non null

            MaxLenght = 16; //ci possono essere al massimo 16 caratteri

            //le selezioni di base
            SelectedTipoTerminaleUscita = false; 
            SelectedTipoTerminaleIngresso = false;
            // No handler can be attached yet inside the constructor, so these setters'
            // notifications return early without firing.
            TempoAbilitato = false;

            //setta i colori di default dei color picker
            SetDefaultColorPickers();

            //se non ha selezioni è rosso
            //se ha gli elementi default è bianco
            var tipo = TerminaleCablatoTipoType.Sconosciuto;
            // Outline rule: white (TitleTextColor) only when a type is selected, Etichetta is
            // empty and the sections for that type are filled. For In, areas, balancing and
            // activation times must be filled; for Out, events, output type and unit of measure
            // must be filled. Otherwise the outline is RedErrorBoxColor.
            if (SelectedTipoTerminale.Count != 0 && string.IsNullOrEmpty(Etichetta))
            {
                if (SelectedTipoTerminale[0].Info_CT != null)
                {
                    tipo = SelectedTipoTerminale[0].Info_CT.TipoTeminaleCablato;
                    if (tipo == TerminaleCablatoTipoType.In)
                    {
                        if (this.Selected_IN_AreeItems.Count == 0 || this.Selected_IN_BilanciamentoItems.Count == 0 ||
                            this.Selected_IN_TempiAttivazioneItems.Count == 0)
                        {
                            OutlineColor = (Color) Application.Current.Resources["RedErrorBoxColor"];
                        }
                        else
                        {
                            OutlineColor = (Color) Application.Current.Resources["TitleTextColor"];
                        }
                    }
                    else if (tipo == TerminaleCablatoTipoType.Out)
                    {
                        if (Selected_OUT_EventiItems.Count == 0 || Selected_OUT_TipoUscitaItems.Count == 0 ||
                            Selected_OUT_UnitaMisuraItems.Count == 0)
                        {
                            OutlineColor = (Color) Application.Current.Resources["RedErrorBoxColor"];
                        }
                        else
                        {
                            OutlineColor = (Color) Application.Current.Resources["TitleTextColor"];
                        }
                    }
                    else
                    {
                        // A type that is neither In nor Out, for example Sconosciuto, is shown as
                        // an error.
                        OutlineColor = (Color) Application.Current.Resources["RedErrorBoxColor"];
                    }
                }
                else
                {
                    OutlineColor = (Color) Application.Current.Resources["RedErrorBoxColor"];
                }
                
            }
            else
            {
                // This is the path taken during construction: SelectedTipoTerminale is still empty
                // here because the defaults are only added near the end of the constructor.
                OutlineColor = (Color) Application.Current.Resources["RedErrorBoxColor"];
            }

            //creo il wizard view model in quanto deve ancora ricevere info
            TCProgrammazioneVM = new WizardTCProgrammazioneViewModel();

            //selezioni di default
            var tipoTerminale = new ProgrammazioneCheckboxItem
            {
                Descrizione = Resx.AppResources.InText,
                Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato
                {
                    TipoTeminaleCablato = TerminaleCablatoTipoType.In
                },
                IsSelected = true
            };

            // Defaults for a new terminal: type In, balancing Normalmente_Aperto and insertion
            // Ritardata, each already marked selected.
            var bilanciamento = new ProgrammazioneCheckboxItem
            {
                Descrizione = Resx.AppResources.NormApertoText,
                Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato
                {
                    IN_TipoBilanciamento = TerminaleCablatoTipoBilanciamento.Normalmente_Aperto
                },
                IsSelected = true
            };
            var ritardata = new ProgrammazioneCheckboxItem
            {
                Descrizione = Resx.AppResources.RitardataText,
                Info_CT = new ProgrammazioneCheckboxItem.Info_TerminaleCablato
                {
                    IN_TipoInserimentoTerminaleCablato = TerminaleCablatoTipoInserimentoType.Ritardata
                },
                IsSelected = true
            };

            // Matches the default In type; SelectedTipoTerminaleUscita stays false.
            // Selected_IN_AreeItems stays empty, so the In rule above would still mark this item
            // red.
            this.SelectedTipoTerminaleIngresso = true;
            SelectedTipoTerminale.Add(tipoTerminale);
            Selected_IN_TempiAttivazioneItems.Add(ritardata);
            Selected_IN_BilanciamentoItems.Add(bilanciamento);
            // Subscribed last, so the handler only runs for changes made after construction, and
            // Selected_EventsLabel stays null until then.
            BackupSelected_OUT_EventiItems.CollectionChanged += backupSelectedEventsChanged;
        }

        /// <summary>
        /// setta il colordeffault dei colorpicker
        /// </summary>
        public void SetDefaultColorPickers()
        {
            // The resource is looked up once and copied to the other six pickers, which all end up
            // with the same Color value.
            DefaultColorPickIn1 = (Color)Application.Current.Resources["DeepTextColor"];
            DefaultColorPickIn2 = DefaultColorPickIn1;
            DefaultColorPickIn3 = DefaultColorPickIn1;
            DefaultColorPickIn4 = DefaultColorPickIn1;

            DefaultColorPickOut1 = DefaultColorPickIn1;
            DefaultColorPickOut2 = DefaultColorPickIn1;
            DefaultColorPickOut3 = DefaultColorPickIn1;

        }

        #region NotifyPropery

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            // With no subscriber attached, the notification is skipped.
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion

    }

}
