/*
 * Checks that the panel can be reached over the P2P link with the entered address, port and
 * password, then checks the installer PIN. It exposes each stage's progress text, result icon and
 * flags for binding. ExecuteTestConnessioneCommand runs both checks in order on one
 * StatoCentraleLive, and the PIN check starts only after a successful connection check. Assigning
 * IPAddress, Port, Password or Pin through their setters clears the launched and success flags, so
 * those flags do not carry over to edited settings. OnTestStarted is invoked as each stage begins.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using System;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardP2PConnectionTestViewModel : ViewModelBaseWizard
    {
        #region Fields
        /// <summary>
        /// The panel's address with "use defaults" ticked: the PRILAZA_PANEL setting, 127.0.0.1 when unset.
        /// </summary>
        public static string DefaultIPAddress => Environment.GetEnvironmentVariable("PRILAZA_PANEL") ?? "127.0.0.1";
        string _ipAddress = DefaultIPAddress;
        /// <summary>
        /// Empty by default so Invoke needs no null check; it is called once when the connection
        /// check starts and again when the PIN check starts.
        /// </summary>
        public Action OnTestStarted = () => { };



        /// <summary>
        /// Both texts start as the "testing" resource strings; the command later swaps in success,
        /// failure or error texts.
        /// </summary>
        string _testingText = AppResources.Wiz_APWifi_Testing_Connection;
        string _pinCheckingText = AppResources.Wiz_APWifi_Testing_Pin;
        string _port = "6004";
        string _password = "pass";
        string _pin = "";
        /// <summary>
        /// Kept by this class only for binding; nothing here reads it, and ResetParameters is
        /// separate from it.
        /// </summary>
        private bool _useCustomParameters;
        private bool _isTesting = false;
        private bool _isCheckingPin = false;
        private bool _isPinCorrect = false;
        private bool _isTestSuccessful = false;
        private ImageSource _resultIcon;
        private ImageSource _pinResultIcon;
        /// <summary>
        /// Mark that a stage has been started since the last settings change; ResetResults sets
        /// both back to false.
        /// </summary>
        private bool _pinCheckLaunched = false;
        private bool _testLaunched = false;
        #endregion

        #region Properties

        public bool UseCustomParameters
        {
            get { return _useCustomParameters; }
            set
            {
                _useCustomParameters = value;
                this.RaisePropertyChanged(() => UseCustomParameters);
            }
        }

        public bool IsTesting
        {
            get { return _isTesting; }
            set
            {
                _isTesting = value;
                this.RaisePropertyChanged(() => IsTesting);
            }
        }

        public bool IsCheckingPin
        {
            get { return _isCheckingPin; }
            set
            {
                _isCheckingPin = value;
                this.RaisePropertyChanged(() => IsCheckingPin);
            }
        }

        public bool IsPinCorrect
        {
            get { return _isPinCorrect; }
            set
            {
                _isPinCorrect = value;
                this.RaisePropertyChanged(() => IsPinCorrect);
            }
        }

        public bool IsTestSuccessful
        {
            get { return _isTestSuccessful; }
            set
            {
                _isTestSuccessful = value;
                this.RaisePropertyChanged(() => IsTestSuccessful);
            }
        }

        public ImageSource ResultIcon
        {
            get { return _resultIcon; }
            set
            {
                _resultIcon = value;
                this.RaisePropertyChanged(() => ResultIcon);
            }
        }

        public ImageSource PinResultIcon
        {
            get { return _pinResultIcon; }
            set
            {
                _pinResultIcon = value;
                this.RaisePropertyChanged(() => PinResultIcon);
            }
        }

        public bool PinCheckLaunched
        {
            get { return _pinCheckLaunched; }
            set
            {
                _pinCheckLaunched = value;
                this.RaisePropertyChanged(() => PinCheckLaunched);
            }
        }

        public bool TestLaunched
        {
            get { return _testLaunched; }
            set
            {
                _testLaunched = value;
                this.RaisePropertyChanged(() => TestLaunched);
            }
        }

        public string IPAddress
        {
            get { return _ipAddress; }
            set
            {
                _ipAddress = value;
                // ResetResults runs before this property's own notification, so the cleared flags
                // are announced first.
                ResetResults();
                this.RaisePropertyChanged(() => IPAddress);
            }
        }

        public string TestingText
        {
            get { return _testingText; }
            set
            {
                _testingText = value;
                this.RaisePropertyChanged(() => TestingText);
            }
        }

        public string PinCheckingText
        {
            get { return _pinCheckingText; }
            set
            {
                _pinCheckingText = value;
                this.RaisePropertyChanged(() => PinCheckingText);
            }
        }
        
        public string Port
        {
            get { return _port; }
            set
            {
                _port = value;
                ResetResults();
                this.RaisePropertyChanged(() => Port);
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                ResetResults();
                this.RaisePropertyChanged(() => Password);
            }
        }

        public string Pin
        {
            get { return _pin; }
            set
            {
                _pin = value;
                ResetResults();
                this.RaisePropertyChanged(() => Pin);
            }
        }
        #endregion

        #region Commands

        Command testConnectionCommand;
        /// <summary>
        /// Built on first read and reused; the async lambda is not awaited, so the method catches
        /// its own exceptions.
        /// </summary>
        public Command TestConnectionCommand => testConnectionCommand ?? (testConnectionCommand = new Command(async () => await ExecuteTestConnessioneCommand()));

        #endregion

        #region Methods

        /// <summary>
        /// Goes through the setters, so each of the three assignments also calls ResetResults; Pin
        /// is left unchanged.
        /// </summary>
        public void ResetParameters()
        {
            IPAddress = DefaultIPAddress;
            Port = "6004";
            Password = "pass";
        }

        /// <summary>
        /// Only the four flags go back to false; ResultIcon, PinResultIcon and both texts keep
        /// their last values.
        /// </summary>
        private void ResetResults()
        {
            TestLaunched = false;
            PinCheckLaunched = false;
            IsPinCorrect = false;
            IsTestSuccessful = false;
        }
        /// <summary>
        /// Handles the connection check, sets visibilities.
        /// </summary>
        async Task ExecuteTestConnessioneCommand()
        {
            // Any run in progress blocks a new one: IsBusy covers the whole try block, while
            // IsTesting and IsCheckingPin cover the two stages.
            if (IsBusy)
                return;
            if (IsTesting)
                return;
            if (IsCheckingPin)
                return;

            // Text and flags are reset before any await, so bindings show the new run straight
            // away; PinCheckLaunched is cleared because a PIN result from an earlier run no longer
            // applies.
            TestingText = AppResources.Wiz_APWifi_Testing_Connection;
            TestLaunched = true;
            OnTestStarted.Invoke();
            PinCheckLaunched = false;
            IsTesting = true;

            StringBuilder messageBuilder = new StringBuilder();
            if (String.IsNullOrEmpty(IPAddress))
                messageBuilder.Append("IP").Append(", ");
            if (String.IsNullOrEmpty(Port))
                messageBuilder.Append("Port").Append(", ");
            // A new Centrale is made for each run rather than kept in a field.
            Centrale centrale = new Centrale();

            try
            {
                IsBusy = true;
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
                // A false result takes the failure branch and skips the PIN check entirely.
                if (await cLive.CheckConnection(null, true, true))
                {
                    Console.WriteLine("Connect to panel successful");
                    TestingText = AppResources.Wiz_APWifi_Test_Success;
                    ResultIcon = new FontImageSource { Glyph = "\xE876", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#0C9B00") };
                    // IsTesting is cleared before IsCheckingPin is set, so the two stage flags are
                    // not true at the same time.
                    IsTesting = false;
                    IsTestSuccessful = true;

                    IsCheckingPin = true;
                    PinCheckLaunched = true;
                    OnTestStarted.Invoke();
                    PinCheckingText = AppResources.Wiz_APWifi_Testing_Pin;
                    // Uses the same cLive as the connection check, so the PIN is checked with the
                    // same connection settings.
                    RespBase pinResponse = await cLive.CheckInstallerPin(Pin, true);
                    if (pinResponse.Status == 0)
                    {
                        // Data is parsed as an integer: 0 means the PIN is correct and any other
                        // number means it is wrong. Non-numeric or null Data throws and lands in
                        // the catch, leaving IsPinCorrect false and the PIN text at its "testing"
                        // value.
                        if (Int32.Parse(pinResponse.Data) == 0)
                        {
                            Console.WriteLine("Installer PIN is correct");
                            PinResultIcon = new FontImageSource { Glyph = "\xE876", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#0C9B00") };
                            PinCheckingText = AppResources.Wiz_APWifi_PIN_Success;
                            IsPinCorrect = true;
                        }
                        else
                        {
                            Console.WriteLine("Installer PIN is wrong");
                            PinResultIcon = new FontImageSource { Glyph = "\xE5CD", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#C41625") };
                            PinCheckingText = AppResources.Wiz_APWifi_PIN_Wrong;
                            IsPinCorrect = false;
                        }
                    }
                    else
                    {
                        // A non-zero status means the check itself failed; this is told apart from
                        // a wrong PIN by the error text, though both set IsPinCorrect false.
                        Console.WriteLine("PIN check failed");
                        PinResultIcon = new FontImageSource { Glyph = "\xE5CD", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#C41625") };
                        PinCheckingText = AppResources.Error_0X31_Text;
                        IsPinCorrect = false;
                    }
                    IsCheckingPin = false;
                }
                else
                {
                    Console.WriteLine("Connect to panel unsuccessful");
                    TestingText = AppResources.Wiz_APWifi_Test_Failed;
                    ResultIcon = new FontImageSource { Glyph = "\xE5CD", Size = 24, FontFamily = "MaterialOutlined", Color = Color.FromHex("#C41625") };
                    IsTesting = false;
                    IsTestSuccessful = false;
                }
            }
            catch (Exception e) { Crashes.TrackError(e); System.Diagnostics.Debug.WriteLine(e.Message); }
            finally
            {
                // All three flags are cleared on every path, including an exception between the
                // two stages, so the guard at the top does not block later runs.
                IsTesting = false;
                IsCheckingPin = false;
                IsBusy = false;
            }
        }

        #endregion
    }
}
