/*
 * Holds what the user enters to join a chosen Wi-Fi network from the access point wizard: SSID,
 * password, BSSID, a DHCP flag, and the static address, subnet mask, gateway and DNS used without
 * DHCP. Every property raises a change notification when set. Nothing here validates or sends the
 * values. TogglePassword flips PassInvisible and swaps PasswordIconSource between two glyphs of
 * the same font, size and color, so the icon follows whether the password is masked.
 */
using PrilaZa.ViewModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardAccessPointWifiPasswordViewModel : ViewModelBaseWizard
    {
        #region Fields
        /// <summary>
        /// No initial value; stays null until assigned from outside.
        /// </summary>
        private ImageSource _wifiImage;
        private string _wifiSsid = "";
        private string _wifiPass = "";
        private string _wifiBssid = "";
        private string _ipAddress = "";
        private string _subnetMask = "";
        private string _gateway = "";
        private string _dns = "";
        /// <summary>
        /// Starts true, with the four static address fields empty.
        /// </summary>
        private bool _useDHCP = true;
        /// <summary>
        /// True means the password is masked; TogglePassword keeps PasswordIconSource in step with
        /// this flag.
        /// </summary>
        private bool _passInvisible = true;
        /// <summary>
        /// The starting icon matches the masked state; it uses the same glyph that TogglePassword
        /// assigns whenever PassInvisible becomes true again.
        /// </summary>
        private FontImageSource _passwordIconSource = new FontImageSource() { Glyph = "\xE8F4", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
        #endregion

        #region Properties
        public ImageSource WifiImage
        {
            get { return _wifiImage; }
            set
            {
                _wifiImage = value;
                this.RaisePropertyChanged(() => WifiImage);
            }
        }
        public string WifiSsid
        {
            get { return _wifiSsid; }
            set
            {
                _wifiSsid = value;
                this.RaisePropertyChanged(() => WifiSsid);
            }
        }
        public string WifiPass
        {
            get { return _wifiPass; }
            set
            {
                _wifiPass = value;
                this.RaisePropertyChanged(() => WifiPass);
            }
        }
        public string WifiBssid
        {
            get { return _wifiBssid; }
            set
            {
                _wifiBssid = value;
                this.RaisePropertyChanged(() => WifiBssid);
            }
        }
        public string IpAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                this.RaisePropertyChanged(() => IpAddress);
            }
        }
        public string SubnetMask
        {
            get { return _subnetMask; }
            set
            {
                _subnetMask = value;
                this.RaisePropertyChanged(() => SubnetMask);
            }
        }
        public string Gateway
        {
            get { return _gateway; }
            set
            {
                _gateway = value;
                this.RaisePropertyChanged(() => Gateway);
            }
        }

        public string Dns
        {
            get { return _dns; }
            set
            {
                _dns = value;
                this.RaisePropertyChanged(() => Dns);
            }
        }

        public bool UseDHCP
        {
            get { return _useDHCP; }
            set
            {
                _useDHCP = value;
                this.RaisePropertyChanged(() => UseDHCP);
            }
        }
        public bool PassInvisible
        {
            get { return _passInvisible; }
            set
            {
                _passInvisible = value;
                this.RaisePropertyChanged(() => PassInvisible);
            }
        }
        public FontImageSource PasswordIconSource
        {
            get { return _passwordIconSource; }
            set
            {
                _passwordIconSource = value;
                this.RaisePropertyChanged(() => PasswordIconSource);
            }
        }

        #endregion

        #region Commands
        Command togglePasswordVisibilityCommand;
        /// <summary>
        /// Built on first read and reused; each execution runs TogglePassword synchronously.
        /// </summary>
        public Command TogglePasswordVisibilityCommand => togglePasswordVisibilityCommand ?? (togglePasswordVisibilityCommand = new Command(() => TogglePassword()));
        /// <summary>
        /// Flips the flag first and then picks the icon from the new value: masked gets the
        /// start-up glyph, visible gets the other one.
        /// </summary>
        public void TogglePassword()
        {
            PassInvisible = !PassInvisible;
            if (PassInvisible)
            {
                // A new FontImageSource is created on each toggle instead of reusing the initial
                // instance, so the setter receives a different object and raises a change every
                // time.
                PasswordIconSource = new FontImageSource() { Glyph = "\xE8F4", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
            }
            else
            {
                PasswordIconSource = new FontImageSource() { Glyph = "\xE8F5", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#3885eb") };
            }
        }
        #endregion
    }
}
