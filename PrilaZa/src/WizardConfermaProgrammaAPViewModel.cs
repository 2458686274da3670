/*
 * Sends the collected Wi-Fi settings to the panel over the P2P link and shows the outcome through
 * StatusIcon. ManageWifi fills a reused Centrale from IPAddress, Password and Port, and wraps it
 * in a new StatoCentraleLive. It then passes the SSID, password, BSSID, DHCP flag and static
 * address settings to that object's ManageWifi call. Status 0 selects the success icon; a non-zero
 * status or an exception selects the error icon. The reply is returned to the caller, but the
 * command wrapper discards it.
 */
using System;
using System.Threading.Tasks;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using SkiaSharp;
using System.Net.Http;
using Xamarin.Forms.Xaml;
using PrilaZa.ViewModel;

namespace PrilaZa
{
    public class WizardConfermaProgrammaAPViewModel : ViewModelBaseWizard
    {
        #region Fields
        /// <summary>
        /// Connection defaults mirror WizardP2PConnectionTestViewModel: the address comes from its
        /// DefaultIPAddress, and the port and panel password start from fixed values.
        /// </summary>
        string _ipAddress = WizardP2PConnectionTestViewModel.DefaultIPAddress;
        string _port = "6004";
        string _password = "pass";
        /// <summary>
        /// Created on the first ManageWifi call and reused; every call rewrites its host, password,
        /// port and connection type.
        /// </summary>
        Centrale centrale;

        /// <summary>
        /// Starts as the neutral default icon. ManageWifi replaces it with successIcon or
        /// errorIcon, and nothing in this class sets it back.
        /// </summary>
        ImageSource _statusIcon = defaultIcon;

        private string _wifiSsid = "";
        private string _wifiPass = "";
        private string _wifiBssid = "";
        private string _wifiIpAddress = "";
        private string _subnetMask = "";
        private string _gateway = "";
        private string _dns = "";
        private bool _useDHCP = true;
        /// <summary>
        /// The three icons are static and shared by all instances; they differ only in glyph, so
        /// StatusIcon changes by swapping between these references.
        /// </summary>
        private static FontImageSource defaultIcon = new FontImageSource() { FontFamily = "MaterialOutlined", Size = 24, Color = Color.FromHex("#3885EB"), Glyph = "\xE40C" };
        private static FontImageSource successIcon = new FontImageSource() { FontFamily = "MaterialOutlined", Size = 24, Color = Color.FromHex("#3885EB"), Glyph = "\xE92D" };
        private static FontImageSource errorIcon = new FontImageSource() { FontFamily = "MaterialOutlined", Size = 24, Color = Color.FromHex("#3885EB"), Glyph = "\xE888" };
        #endregion

        #region Properties
        public string IPAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                this.RaisePropertyChanged(() => IPAddress);
            }
        }

        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                this.RaisePropertyChanged(() => Port);
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                this.RaisePropertyChanged(() => Password);
            }
        }

        public ImageSource StatusIcon
        {
            get { return _statusIcon; }
            set
            {
                _statusIcon = value;
                this.RaisePropertyChanged(() => StatusIcon);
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

        public string WifiIpAddress
        {
            get { return _wifiIpAddress; }
            set
            {
                _wifiIpAddress = value;
                this.RaisePropertyChanged(() => WifiIpAddress);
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

        #endregion

        #region Commands
        Command manageWifiCommand;
        /// <summary>
        /// Runs ManageWifi without awaiting it and drops the returned RespManageWifi; code that
        /// needs the panel's answer must call ManageWifi directly.
        /// </summary>
        public Command ManageWifiCommand => manageWifiCommand ?? (manageWifiCommand = new Command(async () => await ManageWifi()));
        /// <summary>
        /// Returns the panel's answer; on an exception it returns status 1 with the exception's
        /// message.
        /// </summary>
        public async Task<RespManageWifi> ManageWifi()
        {
            // Created up front so the catch block has an object to fill; when the call completes,
            // it is replaced by the panel's reply.
            RespManageWifi resp = new RespManageWifi();
            if (centrale == null)
                centrale = new Centrale();
            // Cleared in finally, so it goes back to false whether the call succeeds, returns an
            // error status or throws.
            IsBusy = true;

            try
            {
                centrale.Host = IPAddress;
                centrale.Password = Password;
                centrale.TipoLan = TipoLanType.PrimeOnBoard;
                centrale.Modello = ModelloCentraleTypeP2P.Sol;
                centrale.Porta = Port;
                centrale.TipoConnesioneCentrale = ConnessioneCentraleType.P2P;

                StatoCentraleLive cLive = new StatoCentraleLive(false);
                cLive.TipoConnesioneCentrale = ConnessioneCentraleType.P2P;
                cLive.Name = centrale.Name;
                cLive.IdCentrale = centrale.IdCentrale;
                cLive.centraleP2P = centrale;
                // Arguments go in this order: SSID, password, BSSID, DHCP flag, then IP, subnet
                // mask, gateway and DNS. With UseDHCP true, the static fields are still passed as
                // they stand, which is empty unless the user filled them.
                RespManageWifi result = await cLive.ManageWifi(true, WifiSsid, WifiPass, WifiBssid, UseDHCP, WifiIpAddress, SubnetMask, Gateway, Dns);
                // Only the icon depends on the status; a non-zero reply is still returned
                // unchanged to the caller.
                if (result.Status == 0)
                {
                    StatusIcon = successIcon;
                }
                else
                {
                    StatusIcon = errorIcon;
                }

                resp = result;
            }
            catch (Exception e) { Crashes.TrackError(e); System.Diagnostics.Debug.WriteLine(e.Message); StatusIcon = errorIcon; resp.Status = 1; resp.ErrMsg = e.Message; }
            finally
            {
                IsBusy = false;
            }
            // Either the panel's own reply or the pre-built response that the catch block set to
            // status 1 with the exception message.
            return resp;
        }

        #endregion
    }
}
