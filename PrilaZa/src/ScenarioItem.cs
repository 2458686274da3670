/*
 * A bindable scenario entry that owns its own WizardScenariProgrammazioneViewModel and exposes
 * that view model's area and insertion-type lists. It also holds label, description, placeholder,
 * icon and deletion state. Most setters raise PropertyChanged, and the outline colour is chosen
 * from the app resources.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class ScenarioItem : INotifyPropertyChanged
    {
        public WizardScenariProgrammazioneViewModel ScenarioProgrammazioneVM { get; set; }

        public ScenarioItem()
        {
            // Each item builds its own view model, so the two list properties below are not shared
            // between items unless this property is replaced.
            ScenarioProgrammazioneVM = new WizardScenariProgrammazioneViewModel();
            this._descrizione = string.Empty;
            this.MaxLenght = 16;

            // _descrizione was set to empty just above, so the constructor always picks
            // RedErrorBoxColor. The Descrizione setter never recomputes OutlineColor. The resource
            // lookup needs App.Current to exist and to hold the key.
            if (string.IsNullOrEmpty(this.Descrizione))
            {
                this.OutlineColor = (Color)App.Current.Resources["RedErrorBoxColor"];
            }
            else
            {
                this.OutlineColor = (Color)App.Current.Resources["TitleTextColor"];
            }
        }

        /// <summary>
        /// Reads through ScenarioProgrammazioneVM on every call, so replacing the view model
        /// changes the result but raises no change notification.
        /// </summary>
        public ObservableCollection<ScenarioAreeItem> LstAreeItems
        {
            get
            {
                return this.ScenarioProgrammazioneVM.LstAreeItems;
            }
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoInserimentoItems
        {
            get
            {
                return this.ScenarioProgrammazioneVM.LstTipoInserimentoItems;
            }
        }

        private Color _outlineColor;
        public Color OutlineColor
        {
            get
            {
                return this._outlineColor;
            }
            set
            {
                // On Android the setter also raises AndroidOutlineColor, because that getter
                // returns _outlineColor. On other platforms that getter always returns
                // Transparent, so no notification is needed there.
                this._outlineColor = value;
                this.OnPropertyChanged("OutlineColor");

                if (Device.RuntimePlatform == "Android")
                {
                    this._androidOutlineColor = value;
                    this.OnPropertyChanged("AndroidOutlineColor");
                }
            }
        }

        Color _androidOutlineColor;
        public Color AndroidOutlineColor
        {
            get
            {
                // For example, if OutlineColor is red, this returns red on Android and Transparent
                // on any other platform.
                if (Device.RuntimePlatform == "Android")
                    return this._outlineColor;
                else
                    return Color.Transparent;
            }
        }

        private List<byte[]> _lstIcone;
        public List<byte[]> LstIcone
        {
            get
            {
                return this._lstIcone;
            }
            set
            {
                // Neither LstIcone nor IdIcona raises PropertyChanged, so bindings don't refresh
                // when these change after binding.
                this._lstIcone = value;
            }
        }

        private bool _isBeingDeleted;
        public bool IsBeingDeleted
        {
            get
            {
                return this._isBeingDeleted;
            }
            set
            {
                this._isBeingDeleted = value;
                this.OnPropertyChanged("IsBeingDeleted");
            }
        }

        private int _idIcona;
        public int IdIcona
        {
            get
            {
                return this._idIcona;
            }
            set
            {
                this._idIcona = value;
            }
        }

        private string _placeHolderNumero;
        public string PlaceHolderNumero
        {
            get
            {
                return this._placeHolderNumero;
            }
            set
            {
                this._placeHolderNumero = value;
                this.OnPropertyChanged("PlaceHolderNumero");
            }
        }

        private string _placeHolder;
        public string PlaceHolder
        {
            get
            {
                return this._placeHolder;
            }
            set
            {
                this._placeHolder = value;
                this.OnPropertyChanged("PlaceHolder");
            }
        }

        private string _placeHolderEtichetta;
        public string PlaceHolderEtichetta
        {
            get
            {
                return this._placeHolderEtichetta;
            }
            set
            {
                this._placeHolderEtichetta = value;
                this.OnPropertyChanged("PlaceHolderEtichetta");
            }
        }

        private int _maxLenght;
        public int MaxLenght
        {
            get
            {
                return this._maxLenght;
            }
            set
            {
                this._maxLenght = value;
                // The constructor's call to this setter raises the event before anyone can have
                // subscribed.
                this.OnPropertyChanged("MaxLenght");
            }
        }

        private string _backupEtichetta;
        public string BackupEtichetta
        {
            get
            {
                return this._backupEtichetta;
            }
            set
            {
                this._backupEtichetta = value;
                this.OnPropertyChanged("BackupEtichetta");
            }
        }

        private string _etichetta;
        public string Etichetta
        {
            get
            {
                return this._etichetta;
            }
            set
            {
                this._etichetta = value;
                this.OnPropertyChanged("Etichetta");
            }
        }

        private string _descrizione;
        public string Descrizione
        {
            get
            {
                return this._descrizione;
            }
            set
            {
                this._descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local before the null check, so a handler removed between the
        /// check and the call can't cause a null invocation.
        /// </summary>
        void OnPropertyChanged(string name)
        {
            var ev = this.PropertyChanged;
            if (ev != null)
            {
                ev.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
