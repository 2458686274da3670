/*
 * Lets the user choose how the control panel will be programmed (cloud, access point or QR code)
 * and records that choice. ItemList holds one ProgrammingTypeItem per offered method. The
 * constructor fills in all three without a model, and SetModel rebuilds the list for a given
 * ModelloCentraleType. Executing SelectCommand stores the ProgrammingType, updates IsOnCloud,
 * IsAccessPoint and the static App.isProgrammingAccessPoint, then sends "WizardMoveToNextCommand".
 * ProgrammingTypeItem turns a method and a model into the title, description, colour, icon and
 * firmware note the view shows.
 */
using System.Windows.Input;
using Xamarin.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using PrilaZa.ViewModel;

namespace PrilaZa
{
    /// <summary>
    /// Intro
    /// </summary>
    public class WizardIntroStep3ViewModel : ViewModelBaseWizard
    {

        #region --- Commands ---   
        public ICommand SelectCommand { get; private set; }
        #endregion --- Commands ---   


        #region --- Properties --- 
        /// <summary>
        /// These are nullable so that null means no method has been chosen yet. SelectCommand sets
        /// both to true or false.
        /// </summary>
        private bool? _isOnCloud;
        private bool? _isAccessPoint;
        private ProgrammingType _progType;
        ModelloCentraleType modello;
        #endregion --- Properties --- 

        /// <summary>
        /// Replacing the collection through this setter notifies the view, whereas SetModel and the
        /// constructor change the existing instance.
        /// </summary>
        public ObservableCollection<ProgrammingTypeItem> ItemList
        {
            get { return itemList; }
            set
            {
                itemList = value;
                OnPropertyChanged("ItemList");
            }
        }
        ObservableCollection<ProgrammingTypeItem> itemList = new ObservableCollection<ProgrammingTypeItem>();

        #region --- Constructors --- 
        public WizardIntroStep3ViewModel()
        {
            this._isOnCloud = null;
            this._isAccessPoint = null;
            this._progType = ProgrammingType.Sconosciuto;

            // Built with ModelloCentraleType.Sconosciuta, so the access-point entry shows an empty
            // firmware version until SetModel is called.
            itemList.Add(new ProgrammingTypeItem(ProgrammingType.Cloud, ModelloCentraleType.Sconosciuta));
            itemList.Add(new ProgrammingTypeItem(ProgrammingType.AccessPoint, ModelloCentraleType.Sconosciuta));
            itemList.Add(new ProgrammingTypeItem(ProgrammingType.QRCode, ModelloCentraleType.Sconosciuta));

            SelectCommand = new Command<ProgrammingType>((parameter) =>
            {
                ProgType = parameter;

                // The three flags are always set together so that they agree with ProgType, and QR
                // code clears both booleans. An unrecognised value leaves the previous flags in
                // place, but the message is still sent.
                switch (parameter)
                {
                    case ProgrammingType.Cloud:
                    // Stored as a static on App, so the choice is visible outside this view model.
                    App.isProgrammingAccessPoint = false;
                    IsOnCloud = true;
                    IsAccessPoint = false;
                        break;
                    case ProgrammingType.AccessPoint:
                    App.isProgrammingAccessPoint = true;
                    IsOnCloud = false;
                    IsAccessPoint = true;
                        break;
                    case ProgrammingType.QRCode:
                        App.isProgrammingAccessPoint = false;
                        IsOnCloud = false;
                        IsAccessPoint = false;
                        break;
                    default:
                        break;
                }
                MessagingCenter.Send<string>("Ok", "WizardMoveToNextCommand");

            });
        }
        
        public bool? IsOnCloud
        {
            get { return _isOnCloud; }
            set
            {
                _isOnCloud = value;
                
                RaisePropertyChanged(() => IsOnCloud);
            }
        }
        public bool? IsAccessPoint
        {
            get { return _isAccessPoint; }
            set
            {
                _isAccessPoint = value;
                
                RaisePropertyChanged(() => IsAccessPoint);
            }
        }

        public ProgrammingType ProgType
        {
            get { return _progType; }
            set
            {
                _progType = value;
                
                RaisePropertyChanged(() => ProgType);
            }
        }

        #endregion --- Constructors --- 

        #region --- Methods --- 
        /// <summary>
        /// Clears and refills the existing collection instead of assigning a new one, so the
        /// ItemList setter is not used and the view updates through the collection's own change
        /// events. Prime offers only the access-point method, while every other model, including
        /// Sconosciuta, gets all three. Items are rebuilt with the model so the access-point
        /// firmware note carries its version; for example, Prime gives 3.20.
        /// </summary>
        public void SetModel(ModelloCentraleType model)
        {
            if (model == ModelloCentraleType.Prime)
            {
                itemList.Clear();
                itemList.Add(new ProgrammingTypeItem(ProgrammingType.AccessPoint, model));
            }
            else
            {
                itemList.Clear();
                itemList.Add(new ProgrammingTypeItem(ProgrammingType.Cloud, model));
                itemList.Add(new ProgrammingTypeItem(ProgrammingType.AccessPoint, model));
                itemList.Add(new ProgrammingTypeItem(ProgrammingType.QRCode, model));
            }
        }
        #endregion --- Methods --- 

    }









    //Elementi per il wizard di scelta del metodo di programmazione
    public class ProgrammingTypeItem : INotifyPropertyChanged
    {
        #region --- Properties ---

        /// <summary>
        /// Raised by OnPropertyChanged. The event is null while nothing is subscribed, which
        /// OnPropertyChanged checks before raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Metodi e proprietà per l'aggiornamento delle proprietà sensibili
        /// </summary>

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }


        /// <summary>
        /// A plain auto-property, so changing it raises no PropertyChanged.
        /// </summary>
        public ProgrammingType TipoProgrammazione { get; set; }


        /// <summary>
        /// Stays at this default when the constructor receives a ProgrammingType it does not
        /// handle.
        /// </summary>
        string accentColor = "#000000";
        public string AccentColor {
            get { return accentColor; }
            set {
                accentColor = value;
                OnPropertyChanged("AccentColor");
            }
        }

        bool isAccessPoint;
        public bool IsAccessPoint
        {
            get { return isAccessPoint; }
            set { isAccessPoint = value; OnPropertyChanged("IsAccessPoint"); }
        }

        string title;
        public string Title
        {
            get { return title; }
            set { title = value; OnPropertyChanged("Title"); }
        }

        string description;
        public string Description
        {
            get { return description; }
            set { description = value; OnPropertyChanged("Description"); }
        }

        /// <summary>
        /// Only the access-point case fills this in; the other methods keep the empty string.
        /// </summary>
        string requiredFirmwareText = "";
        public string RequiredFirmwareText
        {
            get { return requiredFirmwareText; }
            set 
            { 
                requiredFirmwareText = value; 
                OnPropertyChanged("RequiredFirmwareText"); 
            }
        }

        /// <summary>
        /// Remains null for unhandled method types.
        /// </summary>
        FontImageSource icon;
        public FontImageSource Icon
        {
            get { return icon; }
            set { icon = value; OnPropertyChanged("Icon"); }
        }

        #endregion --- Properties ---

        #region --- Constructors ---

        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged fires while the item is being
        /// built. The model matters only for the firmware version shown in the access-point case.
        /// </summary>
        public ProgrammingTypeItem(ProgrammingType tipo, ModelloCentraleType model)
        {

            TipoProgrammazione = tipo;

            string requiredFW = "";

            // Sol requires 2.04 and Prime 3.20; any other model leaves the version empty.
            if (model == ModelloCentraleType.Sol)
            {
                requiredFW = "2.04";
            }
            else if(model == ModelloCentraleType.Prime)
            {
                requiredFW = "3.20";
            }


            switch (tipo)
            {
                case ProgrammingType.Cloud:
                    accentColor = "#3885EB";
                    isAccessPoint = false;
                    title = Resx.AppResources.Wiz_ProgMethodCloud_Title;
                    description = Resx.AppResources.Wiz_ProgMethodCloud_Desc;
                    // The icon's colour is read from accentColor once, here. Setting AccentColor
                    // later does not recolour Icon.
                    icon = new FontImageSource
                    {
                        FontFamily = "MaterialOutlined",
                        Color = Color.FromHex(accentColor),
                        Size = 48,
                        Glyph = "\uE2C3"
                    };
                    break;

                case ProgrammingType.AccessPoint:
                    accentColor = "#9234E6";
                    isAccessPoint = true;
                    title = Resx.AppResources.Wiz_ProgMethodAP_Title;
                    description = Resx.AppResources.Wiz_ProgMethodAP_Desc;
                    // For Prime, this yields the localized required-firmware label, a space,
                    // "3.20", a space and the localized or-greater label. With an empty version,
                    // the two spaces end up adjacent.
                    requiredFirmwareText = Resx.AppResources.Wiz_AP_RequiredFW + " " + requiredFW + " " + Resx.AppResources.Wiz_AP_FWOrGreater;
                    icon = new FontImageSource
                    {
                        FontFamily = "MaterialOutlined",
                        Color = Color.FromHex(accentColor),
                        Size = 48,
                        Glyph = "\uE1E2"
                    };
                    break;

                case ProgrammingType.QRCode:
                    accentColor = "#FFC136";
                    isAccessPoint = false;
                    title = Resx.AppResources.Wiz_ProgMethodQR_Title;
                    description = Resx.AppResources.Wiz_ProgMethodQR_Desc;
                    icon = new FontImageSource
                    {
                        FontFamily = "MaterialOutlined",
                        Color = Color.FromHex(accentColor),
                        Size = 48,
                        Glyph = "\uEF6B"
                    };
                    break;

                default:
                    break;
            }
        }

        #endregion --- Constructors ---
    }
}
