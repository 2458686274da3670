/*
 * Each DataReadLogEntries in the response list is both a log record and a bindable item with two
 * commands. ChiamaCommand dials the customer's mobile or landline number. DeleteCommand asks for
 * confirmation, sends a SetEventFlags request through App.talmenexManager to archive that single
 * entry, and removes it from App.vmEventi.EventiItems on success. Only IsExpanded raises
 * PropertyChanged; the other display properties store their values silently.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class RespReadLogEntries : RespBase
    {
        public List<DataReadLogEntries> Data { get; set; }

        public RespReadLogEntries()
        {
            // Data starts empty, so a new response can be enumerated without a null check.
            Data = new List<DataReadLogEntries>();
        }
    }

    public class DataReadLogEntries : System.ComponentModel.INotifyPropertyChanged
    {
        bool _isExpanded;
        /// <summary>
        /// The display-string backing fields start as empty strings rather than null.
        /// </summary>
        string image = "";
        string backgroundColor = "";
        string descrizioneEvento = "";
        string orarioDescrizioneEvento = "";
        /// <summary>
        /// Both commands have private setters and are assigned once in the constructor. Each acts
        /// on the entry passed as its command parameter, not on this instance, so the binding must
        /// pass the entry itself.
        /// </summary>
        public System.Windows.Input.ICommand ChiamaCommand { private set; get; }
        public System.Windows.Input.ICommand DeleteCommand { private set; get; }
        public bool IsExpanded
        {
            set
            {
                // Raises PropertyChanged on every set, even when the value is unchanged.
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
            get { return _isExpanded; }
        }

        public string Image
        {
            set
            {
                // Skips the store when the value is unchanged but raises no PropertyChanged either
                // way, so a change made after binding does not reach the view by itself.
                if (image != value)
                {
                    image = value;
                }
            }
            get { return image; }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string name)
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var changed = PropertyChanged;

            if (changed == null)
                return;

            changed.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        public string BackgroundColor
        {
            set
            {
                // Same pattern as Image: it only stores the value and sends no notification.
                if (backgroundColor != value)
                {
                    backgroundColor = value;
                }
            }
            get { return backgroundColor; }
        }
        public string DescrizioneEvento
        {
            set
            {
                if (descrizioneEvento != value)
                {
                    descrizioneEvento = value;
                }
            }
            get { return descrizioneEvento; }
        }
        public string OrarioDescrizioneEvento
        {
            set
            {
                if (orarioDescrizioneEvento != value)
                {
                    orarioDescrizioneEvento = value;
                }
            }
            get { return orarioDescrizioneEvento; }
        }
        public string Channel { get; set; }
        public DateTime EventDate { get; set; }
        public DateTime EventLocalDate { get; set; }
        public string Type { get; set; }
        public string Category { get; set; }
        public string Data { get; set; }
        public bool IsRestore { get; set; }
        public string Info { get; set; }
        /// <summary>
        /// Nullable, so an entry without an area mask or a standard event id keeps null.
        /// </summary>
        public Int64? AreaMask { get; set; }
        public String[] AreaNames { get; set; }
        public String Agent { get; set; }
        public String AgentName { get; set; }
        public String Location { get; set; }
        public String LocationName { get; set; }
        public String Description { get; set; }
        public int? StdEventId { get; set; }
        public int Class { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerMobile { get; set; }
        public int Id { get; set; }
        public int DeviceId { get; set; }

        public DataReadLogEntries()
        {
            ChiamaCommand = new Xamarin.Forms.Command<DataReadLogEntries>(async (DataReadLogEntries parameter) =>
            {
                try
                {
                    // Reports a missing phone only when both numbers are null, empty or
                    // whitespace.
                    if (string.IsNullOrWhiteSpace(parameter.CustomerMobile) && string.IsNullOrWhiteSpace(parameter.CustomerPhone))
                    {
                        await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.AttenzioneText,
                                                             PrilaZa.Resx.AppResources.TelefonoNonDisponibileText,
                                                     PrilaZa.Resx.AppResources.ContinuaText);
                    }
                    else
                    {
                        // The mobile number wins when present. For example, a blank mobile and a
                        // set phone dial the phone.
                        if (!string.IsNullOrWhiteSpace(parameter.CustomerMobile))
                        {
                            // IPhoneCall is resolved through DependencyService, so each platform
                            // supplies its own dialer.
                            DependencyService.Get<IPhoneCall>().MakeQuickCall(parameter.CustomerMobile);
                        }
                        else
                        {
                            DependencyService.Get<IPhoneCall>().MakeQuickCall(parameter.CustomerPhone);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the command, including a null parameter or an unresolved
                    // IPhoneCall, is only sent to App Center Crashes, and the user sees nothing.
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                }
            });

            DeleteCommand = new Xamarin.Forms.Command<DataReadLogEntries>(async (DataReadLogEntries parameter) =>
            {

                // Connectivity is checked before the confirmation dialog, so without Internet
                // access the user gets a message and no question.
                if (Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.AttenzioneText,
                                        PrilaZa.Resx.AppResources.NoConnessioneText,
                                         PrilaZa.Resx.AppResources.ContinuaText);
                    return;
                }

                await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.ArchiviaEventoText,
                                PrilaZa.Resx.AppResources.ArchiviaEventoMsgText,
                                         PrilaZa.Resx.AppResources.SiText,
                                         PrilaZa.Resx.AppResources.NoText, async obj =>
                {
                    // The callback receives the user's answer, and only a true answer sends the
                    // request.
                    if (obj == true)
                    {
                        var reqGuasti = new ReqGenerico();
                        // Node and ClientIP are sent empty, while ClientId and Token come from
                        // Settings.
                        reqGuasti.Node = "";
                        reqGuasti.Name = PrilaZa.Resx.AppResources.CFBundleDisplayName;
                        reqGuasti.ClientIP = "";
                        reqGuasti.ClientId = Settings.ClientId;
                        reqGuasti.Token = Settings.Token;
                        reqGuasti.Method = "SetEventFlags";
                        reqGuasti.Params = new Params();
                        reqGuasti.Params.DeviceId = parameter.DeviceId;
                        // StartId and EndId both equal the entry id, so the range covers just this
                        // one event.
                        reqGuasti.Params.StartId = parameter.Id;
                        reqGuasti.Params.EndId = parameter.Id;
                        reqGuasti.Params.ArchivedStatus = 1; //1 Archiviato
                        var resp = await App.talmenexManager.SendRequestSetEventFlags(reqGuasti);
                        // Status 999 triggers exactly one retry with the same request. A second
                        // 999 falls through to the last branch and shows ErrMsg.
                        if (resp.Status == 999) //Senza segnale
                        {
                            resp = await App.talmenexManager.SendRequestSetEventFlags(reqGuasti);
                        }
                        if (resp.Status == 0)
                        {
                            await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.OperazioneCompletataText,
                                        PrilaZa.Resx.AppResources.EventoArchiviatoText,
                                         PrilaZa.Resx.AppResources.ContinuaText,
                                          () =>
                                          {
                                              // The removal is passed as the success message's
                                              // callback rather than done right after the call.
                                              App.vmEventi.EventiItems.Remove(parameter);
                                          });
                        }
                        else if (resp.Status == 19)
                        {
                            // Status 19 shows no message here. Instead it sends the
                            // MessagingCenter notice MessageWShRefreshSetPrefsToResetToken for a
                            // subscriber to handle.
                            MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
                        }
                        else
                        {
                            await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.RispostaNegativaText,
                                         "SetEventFlags: " + resp.ErrMsg,
                                         PrilaZa.Resx.AppResources.ContinuaText);
                        }

                    }
                });
            });
        }
    }
}
