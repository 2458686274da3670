/*
 * Describes one scanned Wi-Fi network for a bindable list. The constructor stores SSID, encryption
 * method, signal level and MAC address. From the method it derives whether the network is
 * encrypted or is WEPNotSupported. It maps the RSSI onto five bars and picks a font glyph for that
 * bar count as ImageSource. Every property setter raises PropertyChanged.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WifiNetworkItem : INotifyPropertyChanged
    {
        private string _ssid;
        private bool _isEncrypted;
        private bool _isNotSupported;
        private TelleVia.WifiEncryptionMethod _method;
        private string _macAddress;
        private long _level;

        public WifiNetworkItem(string ssid, TelleVia.WifiEncryptionMethod method, long level, string macAddress)
        {
            Ssid = ssid;
            Method = method;
            Level = level;
            MacAddress = macAddress;
            // Any method other than None counts as encrypted, including WEPNotSupported.
            IsEncrypted = Method != TelleVia.WifiEncryptionMethod.None;
            IsNotSupported = Method == TelleVia.WifiEncryptionMethod.WEPNotSupported;
            // The icon is computed only here from the constructor argument, so later changes to
            // Level do not update ImageSource.
            ImageSource = GetImageForWifi(CalculateSignalLevel(level, 5));
        }

        public string Ssid
        {
            get => _ssid;
            set
            {
                _ssid = value;
                OnPropertyChanged(nameof(Ssid));
            }
        }

        public bool IsEncrypted
        {
            get => _isEncrypted;
            set
            {
                _isEncrypted = value;
                OnPropertyChanged(nameof(IsEncrypted));
            }
        }

        public bool IsNotSupported
        {
            get => _isNotSupported;
            set
            {
                _isNotSupported = value;
                OnPropertyChanged(nameof(IsNotSupported));
            }
        }

        public TelleVia.WifiEncryptionMethod Method
        {
            get => _method;
            set
            {
                _method = value;
                OnPropertyChanged(nameof(Method));
            }
        }

        public string MacAddress
        {
            get => _macAddress;
            set
            {
                _macAddress = value;
                OnPropertyChanged(nameof(MacAddress));
            }
        }

        public long Level
        {
            get => _level;
            set
            {
                _level = value;
                OnPropertyChanged(nameof(Level));
            }
        }

        /// <summary>
        /// Mutuo codice di android.net.wifi.RSSI
        /// </summary>
        private static int CalculateSignalLevel(long rssi, int numLevels)
        {
            // RSSI bounds in dBm: at or below -100 gives the lowest level, at or above -55 gives
            // the highest.
            int MIN_RSSI = -100;
            int MAX_RSSI = -55;
            if (rssi <= MIN_RSSI)
            {
                return 0;
            }
            if (rssi >= MAX_RSSI)
            {
                return numLevels - 1;
            }

            // Example with numLevels 5 and rssi -70: inputRange is 45 and outputRange is 4, so 30
            // * 4 / 45 = 2.67, which truncates to level 2.
            var inputRange = MAX_RSSI - MIN_RSSI;
            float outputRange = numLevels - 1;
            // Float arithmetic, truncated by the int cast, so results fall between 0 and numLevels
            // - 2. Only the early return above yields numLevels - 1.
            return (int) ((rssi - MIN_RSSI) * outputRange / inputRange);
        }

        /// <summary>
        /// Get immagine a seconda del livello
        /// </summary>
        private static FontImageSource GetImageForWifi(int level)
        {
            string s_level;
            // Levels 0 to 4 each get their own glyph; any other level falls back to the level-0
            // glyph.
            switch (level)
            {
                case 0:
                    s_level = "\uF067";
                    break;
                case 1:
                    s_level = "\uEBE4";
                    break;
                case 2:
                    s_level = "\uEBD6";
                    break;
                case 3:
                    s_level = "\uEBE1";
                    break;
                case 4:
                    s_level = "\uF065";
                    break;
                default:
                    s_level = "\uF067";
                    break;
            }

            // Each call creates a new FontImageSource using the MaterialOutlined font family, a
            // fixed colour and size 24.
            return new FontImageSource
            {
                Glyph = s_level,
                FontFamily = "MaterialOutlined",
                Color = Color.FromHex("#505050"),
                Size = 24
            };
        }

        private FontImageSource _imageSource;
        public FontImageSource ImageSource
        {
            get => _imageSource;
            set
            {
                _imageSource = value;
                OnPropertyChanged(nameof(ImageSource));
            }
        }

        #region NotifyPropery
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }

}
