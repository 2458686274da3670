/*
 * Keeps the live state of one alarm panel for binding and runs one-off operations against it
 * through an IP2PService. Every operation reads the panel's model, credentials, LAN type, host and
 * port from centraleP2P, so that must be set first. For Prime and Sol, an operation creates a
 * PrimeService on first use, configures it, opens the connection and then makes its request; Ovvio
 * and any other model fail without contacting the panel. When asked to close on exit, an operation
 * sets IsRefreshing while it runs and closes the connection in finally; otherwise the connection
 * stays open. A separate start/stop pair creates and cancels a cancellation source.
 */
using System;

using System.Threading.Tasks;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using MvvmHelpers;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;


namespace PrilaZa
{
    public class StatoCentraleLive : BaseViewModel
    {
        /// <summary>
        /// Created by the first operation that needs it and then reused, so later calls configure
        /// the same service instance.
        /// </summary>
        public IP2PService sDK { get; set; }

        public bool SmartHomeCategorieCentrale { get; set; }

        public string Indirizzo { get; set; }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public bool IsShowing { get; set; }

        public bool ForceExit { get; set; }

        public int IdCentrale { get; set; }

        public int IdCentraleSort { get; set; }

        public bool IsAuthenticateDone { get; set; }

        public bool IsTempoRealeEnabled { get; set; }

        private bool ShowAlwaysSmartHome = false;

        public bool NeedsToRefresh = false;

        /// <summary>
        /// Holds the dispose request from the last DeInitializeTimerP2P call; InitializeTimer
        /// clears it.
        /// </summary>
        private volatile bool _isToDispose = false;

        /// <summary>
        /// Set to Sconosciuta by the constructor; the operations here do not read it.
        /// </summary>
        public ConnessioneCentraleType TipoConnesioneCentrale
        {

            get => _tipoConnesioneCentrale;
            set => SetProperty(ref _tipoConnesioneCentrale, value);
        }
        /// <summary>
        /// Guards InitializeTimer so a second start does not replace cts; DeInitializeTimerP2P
        /// clears it so a new start can run.
        /// </summary>
        bool IsThreadCreato = false;

        private ConnessioneCentraleType _tipoConnesioneCentrale;

        /// <summary>
        /// Starts as Sconosciuta. The operations branch on centraleP2P.Modello, not on this
        /// property.
        /// </summary>
        public ModelloCentraleTypeP2P Modello { get; set; }

        public string SerialNumber { get; set; }

        public string PrimaryChannel { get; set; }

        public string PrimaryIpAddress { get; set; }

        public long? ModelNumber { get; set; }
        /// <summary>
        /// Source of the connection data for every operation. When it is null, each operation
        /// throws inside its try block and reports failure (false, or Status 1).
        /// </summary>
        public Centrale centraleP2P { get; set; }
        bool _showComandiMemoriaAlalrme = false;

        public bool ShowComandiMemoriaAlalrme

        {

            get => _showComandiMemoriaAlalrme;
            set => SetProperty(ref _showComandiMemoriaAlalrme, value);
        }

        bool _isAllarmePresente = false;

        public bool IsAllarmePresente
        {

            get => _isAllarmePresente;
            set => SetProperty(ref _isAllarmePresente, value);
        }


        bool _isRefreshing = false;

        public bool IsRefreshing
        {

            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        bool _isVisibile = false;

        public bool Visibile
        {

            get => _isVisibile;
            set => SetProperty(ref _isVisibile, value);
        }


        string _zoneAllarmate;

        public string ZoneAllarmate
        {

            get => _zoneAllarmate;
            set => SetProperty(ref _zoneAllarmate, value);
        }


        string _firmwareVersion;

        public string FirmwareVersion
        {

            get => _firmwareVersion;
            set => SetProperty(ref _firmwareVersion, value);
        }

        string _codiceUtenteVerificato;

        public string CodiceUtenteVerificato
        {

            get => _codiceUtenteVerificato;
            set => SetProperty(ref _codiceUtenteVerificato, value);
        }

        string _codiceInstallatoreVerificato;

        public string CodiceInstallatoreVerificato
        {

            get => _codiceInstallatoreVerificato;
            set => SetProperty(ref _codiceInstallatoreVerificato, value);
        }

        string _numeroNotifiche = "0";

        public string NumeroNotifiche
        {

            get => _numeroNotifiche;
            set => SetProperty(ref _numeroNotifiche, value);
        }

        /// <summary>
        /// Starts at UNREACHABLE, so the panel shows as unreachable until something sets a better
        /// status.
        /// </summary>
        CentraleNetworkStatus _networkStatus = CentraleNetworkStatus.UNREACHABLE;

        public CentraleNetworkStatus NetworkStatus

        {

            get => _networkStatus;
            set => SetProperty(ref _networkStatus, value);
        }

        string _name;

        public string Name
        {
          
            get => _name;
            set => SetProperty(ref _name, value);
        }

        string _pinUtente;

        public string PinUtente
        {
          
            get => _pinUtente;
            set => SetProperty(ref _pinUtente, value);
        }


        private int Interval = 10;




        private Color backgroundSingoloColore = Color.White;

        /// <summary>
        /// Set to true once a Prime panel reports firmware starting with "3.", for example "3.2";
        /// nothing here sets it back to false.
        /// </summary>
        bool isPrime3;

        bool isFirstTime = true;
        /// <summary>
        /// True after OpenConnection succeeds and false after CloseConnectionAsync; the finally
        /// blocks use it to decide whether a close is needed.
        /// </summary>
        bool connectionOpen = false;
        object read_partitions_status = null;


        /// <summary>
        /// Puts every flag in its idle state. With inizialize true it also runs InitializeTimer;
        /// otherwise that can be done later through StartTimer.
        /// </summary>
        public StatoCentraleLive(bool inizialize)
        {
            SmartHomeCategorieCentrale = false;
            sDK = null;
            IsRefreshing = false;
            connectionOpen = false;
            ForceExit = false;
            isFirstTime = true;
            read_partitions_status = null;
            NumeroNotifiche = "0";

            IsAuthenticateDone = false;

            Modello = ModelloCentraleTypeP2P.Sconosciuta;
            TipoConnesioneCentrale = ConnessioneCentraleType.Sconosciuta;

            _isToDispose = false;
            IsShowing = true;
            if(inizialize)
                InitializeTimer();
        }

        /// <summary>
        /// Same as passing true to the constructor; does nothing while IsThreadCreato is already
        /// set.
        /// </summary>
        public void StartTimer()
        {
            InitializeTimer();
        }

        /// <summary>
        /// Fire-and-forget wrapper that returns to the caller before the close finishes.
        /// CloseConnectionAsync catches its own exceptions, so none reach this async void method.
        /// </summary>
        public async void CloseConnection()
        {
            await CloseConnectionAsync();
            }

        private async Task CloseConnectionAsync()
        {
            try
            {
                if (sDK != null)
                    await sDK.CloseConnection();
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
            }
            // Cleared even when sDK is null or the close throws, so a close that fails still
            // counts as closed.
            connectionOpen = false;
        }

        /// <summary>
        /// Created by InitializeTimer and cancelled by DeInitializeTimerP2P, which does nothing
        /// while this is still null.
        /// </summary>
        System.Threading.CancellationTokenSource cts;
        
        
        /// <summary>
        /// Prepares a new run: it clears ForceExit and the dispose flag, resets the four temporary
        /// alarm flags and creates a new cancellation source. The IsThreadCreato check makes
        /// repeated calls return early until DeInitializeTimerP2P runs.
        /// </summary>
        void InitializeTimer()
        {
            try
            {
                if (IsThreadCreato)
                    return;
                ForceExit = false;
                _isToDispose = false;

                isAllarmeTemp = false;
                isMemoAllarmeTemp = false;
                isMemoSaboTemp = false;
                isSaboTemp = false;

                cts = new System.Threading.CancellationTokenSource();
                IsThreadCreato = true;
            }
            catch (TaskCanceledException exc)
            {

            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
            }

        }
        /// <summary>
        /// Stops a run started by InitializeTimer: it cancels the token, sets ForceExit and allows
        /// a new start. The connection is closed here only when dispose is true and IsRefreshing is
        /// false. While IsRefreshing is true, an operation that set it closes the connection in its
        /// own finally block.
        /// </summary>
        public void DeInitializeTimerP2P(bool dispose)
        {
            _isToDispose = dispose;
            if (cts != null)
            {
                cts.Cancel();
                ForceExit = true;
                if (!IsRefreshing && _isToDispose)
                {
                    CloseConnection();
                }
                IsThreadCreato = false;
            }
        }



        public bool IsConnectionOpen()
        {
            return connectionOpen;
        }



        /// <summary>
        /// Opens a connection with a user code and reads the panel info to confirm it. Returns true
        /// only when InstanziaSDK and OpenConnection both report Status 0 and GetPanelInfo returns
        /// a result; any exception becomes false.
        /// </summary>
        public async Task<bool> CheckPINP2PCorretto(string CodiceUtente, bool isCheckCentrale, bool closeConnectionOnExit)
        {

            // An empty code is accepted only when isCheckCentrale is true; otherwise the method
            // returns false before touching the panel or IsRefreshing.
            if (!isCheckCentrale && string.IsNullOrEmpty(CodiceUtente))
                return false;

            try
            {
                // IsRefreshing is set only for calls that close on exit, which lets
                // DeInitializeTimerP2P leave the close to this method's finally block.
                if (closeConnectionOnExit)
                    IsRefreshing = true;



                // Prime and Sol share the same service; Ovvio and any other model return false.
                switch (centraleP2P.Modello)
                {
                    case ModelloCentraleTypeP2P.Prime:
                    case ModelloCentraleTypeP2P.Sol:
                        // The SDK object is reused across calls; Sol panels use the same service
                        // as Prime.
                        if (sDK == null)
                            sDK = new PrimeService();
                        // The code is passed to InstanziaSDK together with the stored credentials.
                        // A Porta value that Convert.ToInt32 cannot convert throws, and the catch
                        // turns that into false.
                        RespBase ret1 = await sDK.InstanziaSDK(centraleP2P.Login, centraleP2P.Password, centraleP2P.TipoLan, centraleP2P.Host, Convert.ToInt32(centraleP2P.Porta), CodiceUtente);
                        if (ret1.Status != 0)
                            return false;
                        RespBase ret = await sDK.OpenConnection();
                        if (ret.Status != 0)
                            return false;
                        // Set before any later step, so the finally block closes the connection
                        // even if a later step fails.
                        connectionOpen = true;

                        if (sDK != null)
                        {
                            RespPanelInfo ret11 = null;
                            // Both branches make the same call, so the code matters only for
                            // InstanziaSDK and for what is stored as verified.
                            if (!string.IsNullOrEmpty(CodiceUtente))
                            {
                                ret11 = await sDK.GetPanelInfo(false);
                            }
                            else
                            {
                                ret11 = await sDK.GetPanelInfo(false);
                            }

                            if (ret11 == null)
                                return false;


                            // Reached only after a successful panel info read, so this holds the
                            // last code that worked.
                            CodiceUtenteVerificato = CodiceUtente;

                            FirmwareVersion = ret11.firmwareVer;
                            // FirmwareVersion is updated before this check. A null firmwareVer
                            // makes StartsWith throw, and the method then returns false even
                            // though the connection had opened.
                            if (centraleP2P.Modello == ModelloCentraleTypeP2P.Prime && FirmwareVersion.StartsWith("3."))
                            {
                                isPrime3 = true;
                            }
                            return true;
                        }
                        else
                            return false;
                    case ModelloCentraleTypeP2P.Ovvio:
                        return false;
                }
                return false;
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
                return false;
            }
            finally
            {
                // Runs after every return path, including the early false results. Without
                // closeConnectionOnExit the connection stays open, and the caller has to close it.
                if (closeConnectionOnExit)
                {
                    if (connectionOpen)
                        await CloseConnectionAsync();
                    IsRefreshing = false;
                }
            }

        }

        /// <summary>
        /// Same flow as CheckPINP2PCorretto but with an installer code; on success the code is
        /// stored in CodiceInstallatoreVerificato instead.
        /// </summary>
        public async Task<bool> CheckConnection(string CodiceInstallatore, bool isCheckCentrale, bool closeConnectionOnExit)
        {

            if (!isCheckCentrale && string.IsNullOrEmpty(CodiceInstallatore))
                return false;

            try
            {

                if (closeConnectionOnExit)
                {
                    IsRefreshing = true;
                }
                switch (centraleP2P.Modello)
                {
                    case ModelloCentraleTypeP2P.Prime:
                    case ModelloCentraleTypeP2P.Sol:
                        if (sDK == null)
                            sDK = new PrimeService();
                        RespBase ret1 = await sDK.InstanziaSDK(centraleP2P.Login, centraleP2P.Password, centraleP2P.TipoLan, centraleP2P.Host, Convert.ToInt32(centraleP2P.Porta), CodiceInstallatore);
                        if (ret1.Status != 0)
                            return false;
                        RespBase ret = await sDK.OpenConnection();
                        if (ret.Status != 0)
                            return false;
                        connectionOpen = true;

                        if (sDK != null)
                        {
                            RespPanelInfo ret11 = null;
                            if (!string.IsNullOrEmpty(CodiceInstallatore))
                            {
                                ret11 = await sDK.GetPanelInfo(false);
                            }
                            else
                            {
                                ret11 = await sDK.GetPanelInfo(false);
                            }
                            if (ret11 == null)
                                return false;

                            CodiceInstallatoreVerificato = CodiceInstallatore;

                            FirmwareVersion = ret11.firmwareVer;
                            if (centraleP2P.Modello == ModelloCentraleTypeP2P.Prime && FirmwareVersion.StartsWith("3."))
                            {
                                isPrime3 = true;
                            }
                            return true;
                        }
                        else
                            return false;
                    case ModelloCentraleTypeP2P.Ovvio:
                        return false;
                }
                return false;
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
                return false;
            }
            finally
            {
                if (closeConnectionOnExit)
                {
                    if (connectionOpen)
                        await CloseConnectionAsync();
                    IsRefreshing = false;
                }
            }

        }


        /// <summary>
        /// Opens a connection without a user code and lets the SDK check the installer PIN. If a
        /// setup step fails, its Status and ErrMsg are copied into a new RespBase; on success the
        /// SDK's own response is returned as is. Unsupported models and exceptions give Status 1,
        /// and exceptions also carry their message.
        /// </summary>
        public async Task<RespBase> CheckInstallerPin(string pin, bool closeConnectionOnExit)
        {
            RespBase ret = new RespBase();
            try
            {
                if (closeConnectionOnExit)
                    IsRefreshing = true;
                switch (centraleP2P.Modello)
                {
                    case ModelloCentraleTypeP2P.Prime:
                    case ModelloCentraleTypeP2P.Sol:
                        if (sDK == null)
                            sDK = new PrimeService();
                        // A null code is passed here; the PIN itself is checked by the later SDK
                        // call.
                        var ret1 = await sDK.InstanziaSDK(centraleP2P.Login, centraleP2P.Password, centraleP2P.TipoLan, centraleP2P.Host, Convert.ToInt32(centraleP2P.Porta), null);
                        if (ret1.Status != 0)
                        {
                            ret.Status = ret1.Status;
                            ret.ErrMsg = ret1.ErrMsg;
                            return ret;
                        }
                       
                        var ret2 = await sDK.OpenConnection();
                        if (ret2.Status != 0)
                        {
                            ret.Status = ret2.Status;
                            ret.ErrMsg = ret2.ErrMsg;
                            return ret;
                        }
                        connectionOpen = true;

                        if (sDK != null)
                            return await sDK.CheckInstallerPin(pin, false);
                        else
                        {
                            ret.Status = 1;
                            return ret;
                        }
                    case ModelloCentraleTypeP2P.Ovvio:
                        ret.Status = 1;
                        return ret;
                }
                ret.Status = 1;
                return ret;
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
                ret.Status = 1;
                ret.ErrMsg = exc.Message;
                return ret;
            }
            finally
            {
                if (closeConnectionOnExit)
                {
                    if (connectionOpen)
                        await CloseConnectionAsync();
                    IsRefreshing = false;
                }
            }

        }

        /// <summary>
        /// Same connect-then-request pattern as CheckInstallerPin. Returns the SDK's Wi-Fi network
        /// response, or a RespGetWifiNetworks carrying the failing step's Status and ErrMsg.
        /// </summary>
        public async Task<RespGetWifiNetworks> GetWifiNetworks(bool closeConnectionOnExit)
        {
            RespGetWifiNetworks ret = new RespGetWifiNetworks();
            try
            {
                if (closeConnectionOnExit)
                    IsRefreshing = true;
                switch (centraleP2P.Modello)
                {
                    case ModelloCentraleTypeP2P.Prime:
                    case ModelloCentraleTypeP2P.Sol:
                        if (sDK == null)
                            sDK = new PrimeService();
                        var ret1 = await sDK.InstanziaSDK(centraleP2P.Login, centraleP2P.Password, centraleP2P.TipoLan, centraleP2P.Host, Convert.ToInt32(centraleP2P.Porta), null);
                        if (ret1.Status != 0)
                        {
                            ret.Status = ret1.Status;
                            ret.ErrMsg = ret1.ErrMsg;
                            return ret;
                        }

                        var ret2 = await sDK.OpenConnection();
                        if (ret2.Status != 0)
                        {
                            ret.Status = ret2.Status;
                            ret.ErrMsg = ret2.ErrMsg;
                            return ret;
                        }
                        connectionOpen = true;

                        if (sDK != null)
                            return await sDK.GetWifiNetworks(false);
                        else
                        {
                            ret.Status = 1;
                            return ret;
                        }
                    case ModelloCentraleTypeP2P.Ovvio:
                        ret.Status = 1;
                        return ret;
                }
                ret.Status = 1;
                return ret;
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
                ret.Status = 1;
                ret.ErrMsg = exc.Message;
                return ret;
            }
            finally
            {
                if (closeConnectionOnExit)
                {
                    if (connectionOpen)
                        await CloseConnectionAsync();
                    IsRefreshing = false;
                }
            }

        }
        /// <summary>
        /// Same pattern again; the network name, password, BSSID and addressing settings are passed
        /// on unchanged. dhcp defaults to true with empty static address fields, so a call with
        /// only ssid, pass and bssid requests DHCP.
        /// </summary>
        public async Task<RespManageWifi> ManageWifi(bool closeConnectionOnExit,string ssid,string pass,string bssid, bool dhcp=true,string ip="", string subnet="",string  gateway="", string dns="")
        {
            RespManageWifi ret = new RespManageWifi();
            try
            {
                if (closeConnectionOnExit)
                    IsRefreshing = true;
                switch (centraleP2P.Modello)
                {
                    case ModelloCentraleTypeP2P.Prime:
                    case ModelloCentraleTypeP2P.Sol:
                        if (sDK == null)
                            sDK = new PrimeService();
                        var ret1 = await sDK.InstanziaSDK(centraleP2P.Login, centraleP2P.Password, centraleP2P.TipoLan, centraleP2P.Host, Convert.ToInt32(centraleP2P.Porta), null);
                        if (ret1.Status != 0)
                        {
                            ret.Status = ret1.Status;
                            ret.ErrMsg = ret1.ErrMsg;
                            return ret;
                        }

                        var ret2 = await sDK.OpenConnection();
                        if (ret2.Status != 0)
                        {
                            ret.Status = ret2.Status;
                            ret.ErrMsg = ret2.ErrMsg;
                            return ret;
                        }
                        connectionOpen = true;

                        if (sDK != null)
                            return await sDK.ManageWifi(false, ssid, pass, bssid, dhcp,ip,subnet,gateway,dns);
                        else
                        {
                            ret.Status = 1;
                            return ret;
                        }
                    case ModelloCentraleTypeP2P.Ovvio:
                        ret.Status = 1;
                        return ret;
                }
                ret.Status = 1;
                return ret;
            }
            catch (Exception exc)
            {
                Crashes.TrackError(exc);
                ret.Status = 1;
                ret.ErrMsg = exc.Message;
                return ret;
            }
            finally
            {
                if (closeConnectionOnExit)
                {
                    if (connectionOpen)
                        await CloseConnectionAsync();
                    IsRefreshing = false;
                }
            }

        }

        /// <summary>
        /// Reset to false by InitializeTimer at the start of each run.
        /// </summary>
        bool isAllarmeTemp = false, isMemoAllarmeTemp = false, isMemoSaboTemp = false, isSaboTemp = false;

    }
}
