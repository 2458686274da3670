/*
 * Lists the Wi-Fi networks that a panel reachable over a P2P link reports, and lets the user pick
 * one. GetNetworks clears the list and the selection, and fills a reused Centrale with the
 * IPAddress, Password and Port values. It wraps that Centrale in a new StatoCentraleLive and
 * copies the networks from a zero-status reply into WifiList. IsBusy is raised while the request
 * runs, and IsEmpty is recomputed when it ends. SelectWifi stores the chosen network and publishes
 * the wizard's move-to-next message, ignoring networks flagged as not supported.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using SkiaSharp;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardAccessPointWifiListViewModel : ViewModelBaseWizard
    {
        #region Fields
        /// <summary>
        /// Created on the first GetNetworks call and reused afterwards; each call overwrites its
        /// connection settings.
        /// </summary>
        Centrale centrale;

        WifiNetworkItem _selectedNetwork;
        /// <summary>
        /// GetNetworks clears and refills this instance instead of replacing it, so a refresh
        /// raises collection-change events rather than a WifiList property change.
        /// </summary>
        ObservableCollection<WifiNetworkItem> _wifiList = new ObservableCollection<WifiNetworkItem>();
        #endregion

        #region Properties

        public ObservableCollection<WifiNetworkItem> WifiList
        {
            get { return _wifiList; }
            set { _wifiList = value; OnPropertyChanged("WifiList"); }
        }

        public WifiNetworkItem SelectedNetwork
        {
            get { return _selectedNetwork; }
            set
            {
                _selectedNetwork = value;
                this.RaisePropertyChanged(() => SelectedNetwork);
            }
        }

        /// <summary>
        /// Starts from WizardP2PConnectionTestViewModel.DefaultIPAddress, read once when this view
        /// model is constructed.
        /// </summary>
        string _ipAddress = WizardP2PConnectionTestViewModel.DefaultIPAddress;
        public string IPAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                this.RaisePropertyChanged(() => IPAddress);
            }
        }

        string _port = "6004";
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                this.RaisePropertyChanged(() => Port);
            }
        }

        string _password = "pass";
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                this.RaisePropertyChanged(() => Password);
            }
        }

        string _pin = "9999";
        public string Pin
        {
            get { return _pin; }
            set
            {
                _pin = value;
                this.RaisePropertyChanged(() => Pin);
            }
        }

        /// <summary>
        /// Set false while a request runs, then true only if no network ended up in the list.
        /// </summary>
        bool _isEmpty;
        public bool IsEmpty
        {
            get
            {
                return _isEmpty;
            }
            set
            {
                _isEmpty = value;
                this.RaisePropertyChanged(() => IsEmpty);
            }
        }

        #endregion


        #region Commands

        Command getNetworksCommand;
        /// <summary>
        /// Builds the command on first read and returns the same instance afterwards; the async
        /// lambda is not awaited by anyone, so GetNetworks catches its own exceptions.
        /// </summary>
        public Command GetNetworksCommand => getNetworksCommand ?? (getNetworksCommand = new Command(async () => await GetNetworks()));
        public async Task GetNetworks()
        {
            if (centrale == null)
                centrale = new Centrale();

            // Cleared before the request, so a failed call leaves an empty list rather than
            // networks from an earlier scan.
            WifiList.Clear();
            SelectedNetwork = null;

            IsBusy = true;
            IsEmpty = false;
            try
            {
                centrale.Host = IPAddress;
                centrale.Password = Password;
                centrale.TipoLan = TipoLanType.PrimeOnBoard;
                centrale.Modello = ModelloCentraleTypeP2P.Sol;
                centrale.Porta = Port;
                centrale.TipoConnesioneCentrale = ConnessioneCentraleType.P2P;

                // A fresh StatoCentraleLive is made per call; its centraleP2P points at the shared
                // centrale carrying the settings just assigned.
                StatoCentraleLive cLive = new StatoCentraleLive(false);
                cLive.TipoConnesioneCentrale = ConnessioneCentraleType.P2P;
                cLive.Name = centrale.Name;
                cLive.IdCentrale = centrale.IdCentrale;
                cLive.centraleP2P = centrale;
                
                RespGetWifiNetworks resp = await cLive.GetWifiNetworks(true);
                // Only status 0 fills the list; any other status leaves it empty, and IsEmpty then
                // reports that.
                if (resp.Status == 0)
                {
                    foreach (WifiNetworkItem network in resp.Data)
                    {
                        WifiList.Add(network);
                    }
                    System.Console.WriteLine("Get wifi nets successful");
                }
                else
                {
                    System.Console.WriteLine("Get wifi nets unsuccessful");
                }
            }
            catch (Exception e) { Crashes.TrackError(e); System.Diagnostics.Debug.WriteLine(e.Message); }
            finally
            {
                IsBusy = false;
                // Evaluated in finally, so success, a non-zero status and an exception all end
                // with IsEmpty matching the list: 3 networks give false, 0 give true.
                IsEmpty = WifiList.Count <= 0;
            }
        }

        Command<WifiNetworkItem> selectWifiCommand;
        public Command<WifiNetworkItem> SelectWifiCommand => selectWifiCommand ?? (selectWifiCommand = new Command<WifiNetworkItem>((network) => SelectWifi(network)));
        public void SelectWifi(WifiNetworkItem network)
        {
            // The network must be non-null; one marked IsNotSupported causes neither a selection
            // nor a navigation.
            if (network.IsNotSupported)
                return;
            SelectedNetwork = network;
            // Sent after SelectedNetwork is set, so any subscriber to WizardMoveToNextCommand sees
            // the new selection; the sender argument is the string "Ok".
            Xamarin.Forms.MessagingCenter.Send<String>("Ok", "WizardMoveToNextCommand");
        }
        #endregion
    }
}
