/*
 * Loads the areas of one alarm-panel device from the remote service and turns them into display
 * rows. Each row carries its arm state, its alarm and tamper colors and icons, and the zones that
 * belong to the area. The load command guards against concurrent runs with IsBusy and clears the
 * list before each request. Error handling is the same throughout: status 0 is success, status 19
 * broadcasts a token-reset message, any other status shows the returned error, and exceptions are
 * reported to AppCenter and then shown. Static bit-test helpers read single bits of 8-, 16- and
 * 32-bit values.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZa.ViewModel;
using Device = Xamarin.Forms.Device;
using PrilaZa.Helpers;
using PrilaZa.Resx;
using System.Windows.Input;

namespace PrilaZa
{
    public class AreeZoneViewModel : ViewModel.ViewModelBase
    {
        /// <summary>
        /// Device id used as the only DeviceIds entry in GetDevicesExtended and as DeviceId in
        /// AuthenticateCode.
        /// </summary>
        private int _idCentrale;

        private int _numeroAree;

        private string image;

        /// <summary>
        /// Only AutoCancel sets or clears this. While it is null, PromptCommand passes no cancel
        /// token, so a prompt never times out.
        /// </summary>
        private CancellationTokenSource cancelSrc;

        private bool autoCancel;

        protected IUserDialogs Dialogs { get; }

        /// <summary>
        /// The load method clears this collection in place and refills it, so a view bound to it
        /// sees every change without the property being reassigned.
        /// </summary>
        ObservableCollection<AreeZoneItem> areeZoneItems = new ObservableCollection<AreeZoneItem>();

        public AreeZoneViewModel(IUserDialogs dialogs, int idCentrale, int numeroAree)
            : base()
        {
            Title = AppResources.AreeZoneTitleText;

            this.Dialogs = dialogs;
            this._idCentrale = idCentrale;
            this._numeroAree = numeroAree;
        }

        public string Image
        {
            get { return image; }
            set
            {
                image = value;
                OnPropertyChanged("Image");
            }
        }

        /// <summary>
        /// Shows a prompt for the given input type, then an alert with the entered text or a cancel
        /// notice. The alert comes half a second after the prompt closes.
        /// </summary>
        async Task PromptCommand(InputType inputType)
        {
            string message = "Enter a " + inputType.ToString().ToUpper() + " value";
            // When AutoCancel is on, the token source cancels three seconds from now, so an
            // unanswered prompt is dismissed and result.Ok is false.
            cancelSrc?.CancelAfter(TimeSpan.FromSeconds(3));
            var result = await Dialogs.PromptAsync(
                message,
                inputType: inputType,
                cancelToken: cancelSrc?.Token
            );

            await Task.Delay(500);
            Dialogs.Alert(result.Ok ? "OK " + result.Text : "Prompt Cancelled");
        }

        public bool AutoCancel
        {
            get => this.autoCancel;
            set
            {
                // Setting the current value again returns early, so an existing token source is
                // kept and no change notification is raised.
                if (this.autoCancel == value)
                    return;
                this.autoCancel = value;
                this.OnPropertyChanged("AutoCancel");
                // A cancelled token source stays cancelled. Turning AutoCancel off and on again
                // creates a fresh source rather than reusing one that has already fired.
                if (value)
                    this.cancelSrc = new CancellationTokenSource();
                else
                    this.cancelSrc = null;
            }
        }

        

        public ObservableCollection<AreeZoneItem> AreeZoneItems
        {
            get { return areeZoneItems; }
            set { areeZoneItems = value; }
        }
        Command loadItemsCommand;
        public Command LoadItemsCommand
        {
            get
            {
                // The command is created on first access and cached, so every binding gets the
                // same instance.
                return loadItemsCommand ??
                    (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommandFull()));
            }
        }

        /// <summary>
        /// Fetches extended device data for _idCentrale and builds one AreeZoneItem per area that
        /// has at least one qualifying zone. Areas with no matching zones, and all areas of a
        /// device whose Zones is null, are left out.
        /// </summary>
        async Task ExecuteLoadItemsCommandFull()
        {
            // The connectivity check runs before the IsBusy check, so the no-connection message
            // appears even while a load is already running.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText,
                        AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }

            // IsBusy stops a second tap from starting an overlapping load. The finally block below
            // clears it on every exit from the try, including the status 19 return.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // The list is emptied before the request is sent, so after a failed or
                // non-zero-status response the list stays empty.
                AreeZoneItems.Clear();

                // Info and DeviceIds are sent exactly as written. The device id is the only entry
                // in the array.
                var req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "GetDevicesExtended",
                    Params = new Params
                    {
                        Info = 12,
                        DeviceIds = new[] { _idCentrale}
                    }
                };

                var respGetDevices = await App.talmenexManager.SendRequestGetDevicesExtended(req);

                if (respGetDevices.Status == 0)
                {
                    if (respGetDevices.Data != null)
                    {
                        // Data is iterated through its Values, so each returned device contributes
                        // its Areas and Zones independently.
                        foreach (var _ran in respGetDevices.Data.Values)
                        {
                            if (_ran.Areas != null)
                            {
                                // _isFirstRow marks whether the row already has an
                                // active-condition background. It is reset for each area, and the
                                // icon choices below depend on it.
                                var _isFirstRow = false;
                                foreach (var item in _ran.Areas)
                                {
                                    AreeZoneItem itm = new AreeZoneItem();
                                    itm.ColorSfondoArea = Color.Transparent;
                                    _isFirstRow = false;
                                    itm.Etichetta = item.Name;
                                    // Armed 0 gives an empty value and 1 to 4 map to four resource
                                    // texts. Any other value leaves Valore as the new item's
                                    // default.
                                    switch (item.Armed)
                                    {
                                        case 0: itm.Valore = "";
                                            break;
                                        case 1: itm.Valore = AppResources.AreeZoneTotaleText;
                                            break;
                                        case 2: itm.Valore = AppResources.AreeZoneParzialeText;
                                            break;
                                        case 3: itm.Valore = AppResources.AreeZoneIstantaneoText;
                                            break;
                                        case 4: itm.Valore = AppResources.AreeZoneDisinseritaText;
                                            break;
                                    }
                                    

                                    // An active alarm sets the background first. The tamper branch
                                    // only colors the row when no alarm has done so, so alarm
                                    // color wins when both are 1.
                                    if (item.Alarm == 1)
                                    {
                                        _isFirstRow = true;
                                        itm.ColorSfondoArea = Color.FromHex("#bc181d");
                                        itm.ImageAlarm = "ic_alarm_white.png";
                                    }
                                    if (item.Tamper == 1)
                                    {
                                        if (!_isFirstRow)
                                        {
                                            _isFirstRow = true;
                                            itm.ColorSfondoArea = Color.FromHex("#fbc108");
                                        }
                                        itm.ImageFault = "ic_guasti_white.png";
                                    }

                                    // On a highlighted row, memory flags use white icons and only
                                    // fill a slot whose live flag is 0. On a plain row, they use
                                    // the colored icons instead. Example: Alarm 0, Tamper 1,
                                    // AlarmMemory 1 gives the tamper background, the white fault
                                    // icon and the white alarm icon.
                                    if (_isFirstRow)
                                    {
                                        if (item.Alarm == 0 && item.AlarmMemory == 1)
                                        {
                                            itm.ImageAlarm = "ic_alarm_white.png";
                                        }
                                        if (item.Tamper == 0 && item.TamperMemory == 1)
                                        {
                                            itm.ImageFault = "ic_guasti_white.png";
                                        }
                                    }
                                    else
                                    {
                                        if (item.AlarmMemory == 1)
                                        {
                                            itm.ImageAlarm = "ic_alarm_red_centrale.png";
                                        }
                                        if (item.TamperMemory == 1)
                                        {
                                            itm.ImageFault = "ic_guasti_yel_centrale.png";
                                        }
                                    }

                                    // Two icons share the width at 25 each, and one icon alone
                                    // takes 50 while the other gets 0. With neither icon, both
                                    // widths keep their defaults. In the example above, both
                                    // widths become 25.
                                    if (itm.ImageAlarm != string.Empty && itm.ImageFault != string.Empty)
                                    {
                                        itm.SizeWImageAlarm = 25;
                                        itm.SizeWImageFault = 25;
                                    }
                                    else if (itm.ImageAlarm != string.Empty)
                                    {
                                        itm.SizeWImageAlarm = 50;
                                        itm.SizeWImageFault = 0;
                                    }
                                    else if (itm.ImageFault != string.Empty)
                                    {
                                        itm.SizeWImageFault = 50;
                                        itm.SizeWImageAlarm = 0;
                                    }


                                    // The detail list is created before the null check on Zones,
                                    // but the row is only added inside that check, and only when
                                    // the list is non-empty.
                                    itm.LstDettaglioAreeZone = new List<DettaglioAreeZoneItem>();
                                    DettaglioAreeZoneItem dtlTmp = null;
                                    if (_ran.Zones != null)
                                    {
                                        // A zone belongs to this area when Conf_Mask_ZoneArea
                                        // finds the area's id as a bit in the zone's Areas mask.
                                        // Both values are cast to int first.
                                        foreach (ZoneExtended dtl in _ran.Zones.Where(i => Conf_Mask_ZoneArea((int)i.Areas, (int)item.AreaId)).ToArray())
                                        {
                                            // Only zones of Type 1, 2 or 8 whose Special is not 1
                                            // become detail entries. Everything else is skipped
                                            // silently.
                                            if (dtl.Type == 1  || dtl.Type == 2 || dtl.Type == 8)
                                            {
                                                if(dtl.Special != 1)
                                                {
                                                    dtlTmp = new DettaglioAreeZoneItem();
                                                    if (dtl.AlarmMemory == 1)
                                                    {
                                                        dtlTmp.ImageDettaglioAllarme = "ic_alarm_red_centrale.png";
                                                    }
                                                    if (dtl.TamperMemory == 1)
                                                    {
                                                        dtlTmp.ImageDettaglioGuasto = "ic_guasti_yel_centrale.png";
                                                    }
                                                    // Any Status other than 1 gives the zone a gray
                                                    // background. Only 1 gives a transparent one.
                                                    if (dtl.Status != 1)
                                                    {
                                                        dtlTmp.BgStatusColor = Color.Gray;
                                                    }
                                                    else
                                                    {
                                                        dtlTmp.BgStatusColor = Color.Transparent;
                                                    }
                                                    dtlTmp.Chiave = dtl.Name;
                                                    
                                                    // Bypassed 0 and 1 map to the included and excluded
                                                    // texts. Any other value shows an empty string.
                                                    if (dtl.Bypassed == 0)
                                                    {
                                                        dtlTmp.Valore = AppResources.AreeZoneInclusaText;
                                                    }
                                                    else if (dtl.Bypassed == 1)
                                                    {
                                                        dtlTmp.Valore = AppResources.AreeZoneEsclusaText;
                                                    }
                                                    else
                                                    {
                                                        dtlTmp.Valore = "";
                                                    }
                                                    itm.LstDettaglioAreeZone.Add(dtlTmp);
                                                }
                                            }
                                        }

                                        if (itm.LstDettaglioAreeZone.Count > 0)
                                        {
                                            areeZoneItems.Add(itm);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (respGetDevices.Status == 19)
                {
                    // Status 19 sends the token-reset message and returns without an alert. The
                    // list stays cleared, and finally still resets IsBusy.
                    MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    return;
                }
                else
                {
                    // Other non-zero statuses show the server's ErrMsg through the UserDialogs
                    // singleton, not through the injected Dialogs instance.
                    await UserDialogs.Instance.AlertAsync(respGetDevices.ErrMsg,
                            AppResources.RispostaNegativaText, AppResources.ContinuaText);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request or from row building are reported to AppCenter and
                // then shown with the method name prefixed to the message.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText,
                                "ExecuteLoadItemsCommandFull: " + ex.Message, AppResources.ContinuaText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns exactly what Helpers.Utils.GetBit reports for the given mask and position. It is
        /// used as the zone filter predicate in the load method.
        /// </summary>
        public bool Conf_Mask_ZoneArea(int zone_mask, int areaCorrente)
        {
            if (Helpers.Utils.GetBit(zone_mask, areaCorrente))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A shared static switch: when true, all three IsBitSet helpers count bit positions from
        /// the other end of the value.
        /// </summary>
        public static bool BitPositionInverted = false;
        /// <summary>
        /// Tests the bit numbered by quale in thebyte, using a one-bit mask built from the position.
        /// </summary>
        public static bool IsBitSet(byte thebyte, byte quale)
        {
            // With inversion on, the position is mirrored against 8. For example, quale 3 becomes
            // 5 before the mask is built.
            if (BitPositionInverted)
            {
                quale = Convert.ToByte(8 - quale);
            }
            byte _sete = 0;
            // The mask has a single bit at position quale. For example, quale 3 gives 0x08, and
            // thebyte 0x0A contains it, so the method returns true.
            _sete = (byte)(0x01 << quale);
            if ((_sete & thebyte) == _sete)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Tests one bit of a 16-bit value. It selects the byte that holds the bit, rebases the
        /// position to that byte, and builds a one-bit mask with Program.general.SetBit.
        /// </summary>
        public static bool IsBitSet16(ushort theword, byte quale)
        {
            if (BitPositionInverted)
            {
                quale = Convert.ToByte(16 - quale);
            }
            byte thebyte;
            // Positions 0 to 7 read the low byte. Positions 8 to 15 read the high byte and
            // subtract 8. For example, theword 0x0100 with quale 8 tests bit 0 of byte 0x01.
            if (quale <= 7)
            {
                thebyte = (byte)theword;
            }
            else
            {
                thebyte = (byte)(theword >> 8);
                quale -= 8;
            }
            byte _sete = 0;
            _sete = PrilaZa.Program.general.SetBit(_sete, quale, true);
            if ((_sete & thebyte) == _sete)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The 32-bit variant follows the same scheme over four bytes, with inversion mirroring
        /// against 32.
        /// </summary>
        public static bool IsBitSet32(uint valore, byte quale)
        {
            if (BitPositionInverted)
            {
                quale = Convert.ToByte(32 - quale);
            }

            byte thebyte;

            // Each branch shifts the selected byte down and rebases the position. For example,
            // quale 17 reads valore >> 16 and tests bit 1 of that byte.
            if (quale < 8)
            {
                thebyte = (byte)valore;
            }
            else if (quale < 16)
            {
                thebyte = (byte)(valore >> 8);
                quale -= 8;
            }
            else if (quale < 24)
            {
                thebyte = (byte)(valore >> 16);
                quale -= 16;
            }
            else
            {
                thebyte = (byte)(valore >> 24);
                quale -= 24;
            }

            byte _sete = 0;
            _sete = PrilaZa.Program.general.SetBit(_sete, quale, true);
            if ((_sete & thebyte) == _sete)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Sends an AuthenticateCode request with Role 2 and the given code for _idCentrale. It
        /// shares the connectivity and IsBusy guards and the status handling with the load method.
        /// </summary>
        async Task ExecuteAuthenticateCodeCommand(string codInst)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText,
                        AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }

            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // The area list is cleared here too, so running this leaves the list empty until
                // the load command runs again.
                AreeZoneItems.Clear();

                var req = new ReqGenerico()
                {
                    Node = "",
                    Name = AppResources.CFBundleDisplayName,
                    ClientIP = "",
                    ClientId = Settings.ClientId,
                    Token = Settings.Token,
                    Method = "AuthenticateCode",
                    Params = new Params
                    {
                        DeviceId = _idCentrale,
                        Role = 2,
                        Code = codInst
                    }
                };

                var respGetDeviceCodeInfo = await App.talmenexManager.SendRequestGetDeviceCodeInfo(req);
                // A status of 999 triggers exactly one resend of the same request. Whatever the
                // second call returns is then handled like any other response.
                if (respGetDeviceCodeInfo.Status == 999)
                {
                    respGetDeviceCodeInfo = await App.talmenexManager.SendRequestGetDeviceCodeInfo(req);
                }

                if (respGetDeviceCodeInfo.Status == 0)
                {
                }
                else if (respGetDeviceCodeInfo.Status == 19)
                {
                    MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                    IsBusy = false;
                    return;
                }
                else
                {
                    await App.dialog.ShowMessage(AppResources.RispostaNegativaText,
                            "AuthenticateCode: " + respGetDeviceCodeInfo.ErrMsg, AppResources.ContinuaText);
                }
            }
            catch (Exception ex)
            {
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText,
                                "ExecuteAuthenticateCodeCommand: " + ex.Message, AppResources.ContinuaText);
            }

            // IsBusy is reset only when the try block is left normally or through its catch. The
            // status 19 return skips this line and resets IsBusy itself.
            IsBusy = false;
        }
    }
}
