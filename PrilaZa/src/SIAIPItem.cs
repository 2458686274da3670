/*
 * Models an editable SIAIP phone entry. The constructor seeds one default number-type, encryption
 * and channel selection and picks an outline colour from whether the required fields are filled,
 * while the setters of the Backup-prefixed values filter input as it arrives. The encryption
 * command, SetMaxLenghtKey and the BackupShowHexValue setter all work from the first selected
 * Backup encryption item: its type fixes the key length limit, which doubles when the key is shown
 * as hex. Toggling the hex view converts the key text between ASCII and hex through ConvertKey,
 * and isFirstTime holds back that conversion until ConvertKey has run once. Every property raises
 * OnPropertyChanged with its own name so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class SIAIPItem : PhoneItem
    {
        public bool isScreenConfermato = false;

        public SIAIPItem()
        {
            _lstEncryptionItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
            _lstCanaleItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
            NumberType = NumeroTelefonicoTipoType.SIAIP;
            IsHidden = true;
            MaxLenght = 16;
            MaxLenghtCodice = 6;
            MaxLenghtIP = 100;
            MaxLenghtKey = 0;
            BackupMaxLenghtKey = 0;
            HintColor = Color.Gray;
            // MaxLenghtPort of 5 matches the five digits of the largest port, 65535, which the
            // port setters clamp to.
            MaxLenghtPort = 5;

            // An entry counts as complete only when each of the four selection lists has an item,
            // IsURL is exactly false, and IP, Port, Etichetta and CodiceCliente are non-empty; any
            // gap gives the red error outline. The check runs before the default selections below
            // are added, so it sees the collections as they are at this moment.
            if (SelectedTipoChiamataItems.Count == 0 || SelectedTipoNumeroTelefonicoItems.Count == 0 || SelectedEncryptionItems.Count == 0 || SelectedCanaleItems.Count == 0 || IsURL == null || (bool)IsURL || string.IsNullOrEmpty(IP) || string.IsNullOrEmpty(Port) || string.IsNullOrEmpty(Etichetta) || string.IsNullOrEmpty(CodiceCliente))
            {
                OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }
            else
            {
                OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }

            // Even when all required fields are present, an encryption type other than Nessuna
            // also needs a key, and an empty Key turns the outline red.
            if (OutlineColor != (Color)Application.Current.Resources["RedErrorBoxColor"] && SelectedEncryptionItems.Count > 0 && SelectedEncryptionItems[0].Info_Tel.CriptazioneTipo != CriptazioneTipoType.Nessuna && string.IsNullOrEmpty(Key))
            {
                OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }

            // isFirstTime is set before ShowHexValue and BackupShowHexValue are written, so the
            // BackupShowHexValue setter skips key conversion. Its SetMaxLenghtKey call returns at
            // once because BackupSelectedEncryptionItems is still empty at this point.
            isFirstTime = true;
            Key = "";
            BackupKey = "";
            IsCriptato = false;
            BackupIsCriptato = false;
            BackupShowHexValue = false;
            ShowHexValue = false;

            var tipoNumeroItem = new ProgrammazioneCheckboxItem();
            tipoNumeroItem.Descrizione = "SIAIP";
            tipoNumeroItem.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            tipoNumeroItem.Info_Tel.NumeroTipo = NumeroTelefonicoTipoType.SIAIP;
            // The same object goes into both the selected and the Backup collection, so a change
            // to its Info_Tel shows in both.
            SelectedTipoNumeroTelefonicoItems.Add(tipoNumeroItem);
            BackupSelectedTipoNumeroTelefonicoItems.Add(tipoNumeroItem);

            var criptazioneItem = new ProgrammazioneCheckboxItem();
            criptazioneItem.Descrizione = AppResources.NessunaText;
            criptazioneItem.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            criptazioneItem.Info_Tel.CriptazioneTipo = CriptazioneTipoType.Nessuna;
            // The default encryption is Nessuna, which agrees with the empty Key and the zero key
            // limits set above.
            SelectedEncryptionItems.Add(criptazioneItem);
            BackupSelectedEncryptionItems.Add(criptazioneItem);

            var canaleItem = new ProgrammazioneCheckboxItem();
            canaleItem.Descrizione = "Lan";
            canaleItem.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            canaleItem.Info_Tel.CanaleTipo = CanaleTipoType.Lan;
            // Lan is the default channel; like the items above, one shared instance sits in both
            // channel collections.
            SelectedCanaleItems.Add(canaleItem);
            BackupSelectedCanaleItems.Add(canaleItem);
        }

        /// <summary>
        /// Resets the number type to Sconosciuto and empties the key, IP, client code and port
        /// fields in both plain and Backup form, together with the plain selection lists. Unlike
        /// the constructor it adds no default selections, and the Backup selection collections keep
        /// their contents.
        /// </summary>
        public override void Clear()
        {
            NumberType = NumeroTelefonicoTipoType.Sconosciuto;
            Key = "";
            BackupKey = "";
            IsCriptato = false;
            BackupIsCriptato = false;
            BackupShowHexValue = false;
            ShowHexValue = false;
            SelectedTipoChiamataItems.Clear();
            SelectedTipoNumeroTelefonicoItems.Clear();
            IP = string.Empty;
            BackupIP = string.Empty;
            CodiceCliente = string.Empty;
            BackupCodiceCliente = string.Empty;
            SelectedEncryptionItems.Clear();
            SelectedCanaleItems.Clear();
            Port = string.Empty;
            BackupPort = string.Empty;
            PortNexus = string.Empty;
            BackupPortNexus = string.Empty;
        }

        bool _backupIsPollingEnabled;

        public bool BackupIsPollingEnabled
        {
            get { return _backupIsPollingEnabled; }
            set
            {
                _backupIsPollingEnabled = value;
                OnPropertyChanged("BackupIsPollingEnabled");
            }
        }

        bool _isPollingEnabled;

        public bool IsPollingEnabled
        {
            get { return _isPollingEnabled; }
            set
            {
                _isPollingEnabled = value;
                OnPropertyChanged("IsPollingEnabled");
            }
        }

        bool _backupAlternaCanaliEnabled;

        public bool BackupAlternaCanaliEnabled
        {
            get { return _backupAlternaCanaliEnabled; }
            set
            {
                _backupAlternaCanaliEnabled = value;
                OnPropertyChanged("BackupAlternaCanaliEnabled");
            }
        }

        bool _alternaCanaliEnabled;

        public bool AlternaCanaliEnabled
        {
            get { return _alternaCanaliEnabled; }
            set
            {
                _alternaCanaliEnabled = value;
                OnPropertyChanged("AlternaCanaliEnabled");
            }
        }


        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedEncryptionItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();


        bool _backupIsCriptato;

        public bool BackupIsCriptato
        {
            get { return _backupIsCriptato; }
            set
            {
                _backupIsCriptato = value;
                OnPropertyChanged("BackupIsCriptato");
            }
        }

        bool _isCriptato;

        public bool IsCriptato
        {
            get { return _isCriptato; }
            set
            {
                _isCriptato = value;
                OnPropertyChanged("IsCriptato");
            }
        }


        bool _isHidden;
        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                _isHidden = value;
                OnPropertyChanged("IsHidden");
            }
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> BackupSelectedCanaleItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();

        Command _selectHiddenCommand;

        public Command SelectHiddenCommand
        {
            // The command is created on first access and the same instance is returned afterwards.
            get { return _selectHiddenCommand ?? (_selectHiddenCommand = new Command(() => ExecuteSelectHiddenCommand())); }
        }

        void ExecuteSelectHiddenCommand()
        {
            IsHidden = !IsHidden;
        }

        Command _selectCriptazioneCommand;

        public Command SelectCriptazioneCommand
        {
            get { return _selectCriptazioneCommand ?? (_selectCriptazioneCommand = new Command(() => ExecuteSelectCriptazioneCommand())); }
        }

        /// <summary>
        /// Applies the first Backup encryption selection: it sets the encrypted flag, presets a
        /// default key with its length limit, and converts that key to hex when hex display is on.
        /// </summary>
        void ExecuteSelectCriptazioneCommand()
        {

            // With nothing selected the entry is marked unencrypted, and the key and its limit are
            // left as they were.
            if (BackupSelectedEncryptionItems.Count == 0)
            {
                BackupIsCriptato = false;
                return;
            }
            BackupIsCriptato = BackupSelectedEncryptionItems[0].Info_Tel.CriptazioneTipo == CriptazioneTipoType.Nessuna ? false : true;

            // Each AES type presets a fixed default key and a limit in characters of 16, 24 or 32
            // as text, doubled to 32, 48 or 64 in hex. For example, AES_192 with
            // BackupShowHexValue on gives a limit of 48. Nessuna clears the key and sets the limit
            // to 0.
            switch (BackupSelectedEncryptionItems[0].Info_Tel.CriptazioneTipo)
            {

                case CriptazioneTipoType.Nessuna:
                    BackupKey = string.Empty;
                    BackupMaxLenghtKey = 0;
                    break;
                case CriptazioneTipoType.AES_128:
                    BackupKey = "Talmenex SmartLi";
                    if (BackupShowHexValue)
                        BackupMaxLenghtKey = 32;
                    else
                        BackupMaxLenghtKey = 16;
                    break;
                case CriptazioneTipoType.AES_192:
                    BackupKey = "Talmenex SmartLiving Sma";
                    if (BackupShowHexValue)
                        BackupMaxLenghtKey = 48;
                    else
                        BackupMaxLenghtKey = 24;
                    break;
                case CriptazioneTipoType.AES_256:
                    BackupKey = "Talmenex SmartLiving SmartLiving";
                    if (BackupShowHexValue)
                        BackupMaxLenghtKey = 64;
                    else
                        BackupMaxLenghtKey = 32;
                    break;
            }

            // The preset keys are written as plain text, so in hex mode they are converted once
            // here, after the switch.
            if (BackupShowHexValue)
            {
                BackupKey = EntryHelper.AsciiToHex(BackupKey);
            }
        }

        /// <summary>
        /// Uses the same length table as the encryption command but leaves BackupKey untouched. The
        /// BackupShowHexValue setter calls it with the incoming flag, because the stored flag still
        /// holds the old value at that point. An empty selection leaves the limit unchanged.
        /// </summary>
        private void SetMaxLenghtKey(bool ishex)
        {
            if (BackupSelectedEncryptionItems.Count == 0)
            {
                return;
            }

            switch (BackupSelectedEncryptionItems[0].Info_Tel.CriptazioneTipo)
            {

                case CriptazioneTipoType.Nessuna:
                    BackupMaxLenghtKey = 0;
                    break;
                case CriptazioneTipoType.AES_128:
                    if (ishex)
                        BackupMaxLenghtKey = 32;
                    else
                        BackupMaxLenghtKey = 16;
                    break;
                case CriptazioneTipoType.AES_192:
                    if (ishex)
                        BackupMaxLenghtKey = 48;
                    else
                        BackupMaxLenghtKey = 24;
                    break;
                case CriptazioneTipoType.AES_256:
                    if (ishex)
                        BackupMaxLenghtKey = 64;
                    else
                        BackupMaxLenghtKey = 32;
                    break;
            }
        }


        ObservableCollection<ProgrammazioneCheckboxItem> _lstEncryptionItems;

        public ObservableCollection<ProgrammazioneCheckboxItem> LstEncryptionItems
        {
            get { return _lstEncryptionItems; }
            set
            {
                _lstEncryptionItems = value;
                OnPropertyChanged("LstEncryptionItems");
            }
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedEncryptionItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();
        public ObservableCollection<ProgrammazioneCheckboxItem> SelectedCanaleItems { get; } = new ObservableCollection<ProgrammazioneCheckboxItem>();


        ObservableCollection<ProgrammazioneCheckboxItem> _lstCanaleItems;

        public ObservableCollection<ProgrammazioneCheckboxItem> LstCanaleItems
        {
            get { return _lstCanaleItems; }
            set
            {
                _lstCanaleItems = value;
                OnPropertyChanged("LstCanaleItems");
            }
        }


        string _placeHolderIP;
        public string PlaceHolderIP
        {
            get { return _placeHolderIP; }
            set
            {
                _placeHolderIP = value;
                OnPropertyChanged("PlaceHolderIP");
            }

        }

        string _placeHolderKey;
        public string PlaceHolderKey
        {
            get { return _placeHolderKey; }
            set
            {
                _placeHolderKey = value;
                OnPropertyChanged("PlaceHolderKey");
            }

        }

        private int _maxLenghtPort;
        public int MaxLenghtPort
        {
            get { return _maxLenghtPort; }
            set
            {
                _maxLenghtPort = value;
                OnPropertyChanged("MaxLenghtPort");
            }
        }

        /// <summary>
        /// The port setters clamp to the integer, and the string form is assigned directly as the
        /// replacement text.
        /// </summary>
        const int maxPortValueInt = 65535;
        const string maxPortValueStr = "65535";

        private int _maxLenghtIP;
        public int MaxLenghtIP
        {
            get { return _maxLenghtIP; }
            set
            {
                _maxLenghtIP = value;
                OnPropertyChanged("MaxLenghtIP");
            }
        }

        int _backupMaxLenghtKey;
        public int BackupMaxLenghtKey
        {
            get { return _backupMaxLenghtKey; }
            set
            {
                _backupMaxLenghtKey = value;
                OnPropertyChanged("BackupMaxLenghtKey");
            }
        }

        int _maxLenghtKey;
        public int MaxLenghtKey
        {
            get { return _maxLenghtKey; }
            set
            {
                _maxLenghtKey = value;
                OnPropertyChanged("MaxLenghtKey");
            }
        }

        int _maxLenghtCodice;
        public int MaxLenghtCodice
        {
            get { return _maxLenghtCodice; }
            set
            {
                _maxLenghtCodice = value;
                OnPropertyChanged("MaxLenghtCodice");
            }
        }

        string _ip;

        public string IP
        {
            get { return _ip; }
            set
            {
                _ip = value;
                OnPropertyChanged("IP");
            }
        }

        string _backupIP;
        public string BackupIP
        {
            get { return _backupIP; }
            set
            {
                _backupIP = value;
                // IsHostOrIP gives a three-state result. Both null and true get the red colour and
                // the verify-data hint, and only false gets the grey IP hint. The constructor's
                // completeness check uses the same rule and requires IsURL to be false.
                IsURL = EntryHelper.IsHostOrIP(value);
                if (IsURL == null)
                {
                    HintColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                    HintKeyURLText = AppResources.VerificareDatoText;
                }
                else if ((bool)IsURL)
                {
                    HintColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                    HintKeyURLText = AppResources.VerificareDatoText;
                }
                else
                {
                    HintColor = Color.Gray;
                    HintKeyURLText = AppResources.HintIPText;
                }


                OnPropertyChanged("BackupIP");
            }
        }

        Color _hintColor;
        public Color HintColor
        {
            get { return _hintColor; }
            set
            {
                _hintColor = value;
                OnPropertyChanged("HintColor");
            }
        }

        string _port;

        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                OnPropertyChanged("Port");
            }
        }

        string _backupPort;
        public string BackupPort
        {
            get { return _backupPort; }
            set
            {

                // Empty or whitespace input is stored unchanged. Otherwise, input that IsNumber
                // rejects loses only its last character, and a number above 65535 is replaced by
                // 65535, so "70000" becomes "65535". If the shortened text still fails IsNumber,
                // it is stored as it is.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!EntryHelper.IsNumber(value))
                    {
                        value = value.Remove(value.Length - 1);
                    }
                    if (EntryHelper.IsNumber(value) && Convert.ToInt32(value) > maxPortValueInt)
                    {
                        value = maxPortValueStr;
                    }
                }
                _backupPort = value;
                OnPropertyChanged("BackupPort");
            }
        }

        string _portNexus;
        public string PortNexus
        {
            get { return _portNexus; }
            set
            {
                _portNexus = value;
                OnPropertyChanged("PortNexus");
            }
        }

        string _backupPortNexus;
        public string BackupPortNexus
        {
            get { return _backupPortNexus; }
            set
            {

                // Same last-character trim and 65535 clamp as BackupPort, applied to the second
                // port value.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!EntryHelper.IsNumber(value))
                    {
                        value = value.Remove(value.Length - 1);
                    }
                    if (EntryHelper.IsNumber(value) && Convert.ToInt32(value) > maxPortValueInt)
                    {
                        value = maxPortValueStr;
                    }


                }
                _backupPortNexus = value;
                OnPropertyChanged("BackupPortNexus");
            }
        }

        string _key;

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
                OnPropertyChanged("Key");
            }
        }

        string _codiceCliente;

        public string CodiceCliente
        {
            get
            {
                return _codiceCliente;
            }
            set
            {
                _codiceCliente = value;
                OnPropertyChanged("CodiceCliente");
            }
        }

        string _backupCodiceCliente;
        public string BackupCodiceCliente
        {
            get { return _backupCodiceCliente; }
            set
            {
                // Input that IsHEX rejects has its last character removed, and the shortened value
                // is stored without a second check.
                if (!EntryHelper.IsHEX(value))
                {
                    value = value.Remove(value.Length - 1);
                }
                _backupCodiceCliente = value;
                OnPropertyChanged("BackupCodiceCliente");
            }
        }


        string _backupKey;
        public string BackupKey
        {
            get { return _backupKey; }
            set
            {
                _backupKey = value;
                OnPropertyChanged("BackupKey");
            }
        }


        /// <summary>
        /// Starts true and is set to false only by ConvertKey. While it is true, the
        /// BackupShowHexValue setter skips key conversion and ConvertKey skips hex-to-ASCII.
        /// </summary>
        public bool isFirstTime = true;


        string _hintKeyURLText;

        public string HintKeyURLText
        {
            get { return _hintKeyURLText; }
            set
            {
                _hintKeyURLText = value;
                OnPropertyChanged("HintKeyURLText");
            }
        }

        /// <summary>
        /// Nullable result of IsHostOrIP, set from the BackupIP setter; only false counts as a
        /// valid IP in the completeness check.
        /// </summary>
        bool? _isURL;

        public bool? IsURL
        {
            get { return _isURL; }
            set
            {
                _isURL = value;
                OnPropertyChanged("IsURL");
            }
        }

        bool _showHexValue;
        public bool ShowHexValue
        {
            get { return _showHexValue; }
            set
            {
                _showHexValue = value;
                OnPropertyChanged("ShowHexValue");
            }
        }

        bool _backupShowHexValue;
        public bool BackupShowHexValue
        {
            get { return _backupShowHexValue; }
            set
            {
                // The key is converted only after ConvertKey has cleared isFirstTime, and only
                // when the flag actually changes, so assigning the same value twice does not
                // convert the key twice.
                if (!isFirstTime)
                {
                    if (value != BackupShowHexValue)
                    {
                        BackupKey = ConvertKey(value);
                    }
                }
                // The limit is recalculated on every assignment, even the first one. It uses the
                // incoming value because the backing field is updated only after this call.
                SetMaxLenghtKey(value);
                _backupShowHexValue = value;
                OnPropertyChanged("BackupShowHexValue");

            }
        }

        /// <summary>
        /// Returns BackupKey in the requested form without storing it. Conversion to hex always
        /// happens, but conversion back to ASCII happens only once isFirstTime is false, so a first
        /// call with showHex false returns the key unchanged. Every call clears isFirstTime.
        /// </summary>
        public string ConvertKey(bool showHex)
        {
            var strKey = BackupKey;
            if (showHex)
            {
                strKey = EntryHelper.AsciiToHex(BackupKey);
            }
            else
            {
                if (!isFirstTime)
                {
                    strKey = EntryHelper.HexToAscii(BackupKey);
                }
            }
            isFirstTime = false;

            return strKey;
        }
    }
}
