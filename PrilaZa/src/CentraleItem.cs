/*
 * Holds one alarm panel's data for a list view, together with the commands its row can run. The
 * constructor sets default flags and coordinates and builds four commands once. Three of these
 * commands only post MessagingCenter messages for other code to handle. SendCommand runs a whole
 * user-binding dialog: it asks for confirmation, prompts for an email, sends a BindUserBegin
 * request through App.talmenexManager and shows the outcome. SizeImage is recomputed from App.dpi
 * on every read. Most other members are plain auto-properties that never notify.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using PrilaZa;
using MvvmHelpers;
using PrilaZa.Resx;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;


namespace PrilaZa
{
    public class CentraleItem : BaseViewModel, INotifyPropertyChanged
    {
        private int sizeImage;
        private bool canBindUsers;
        private string _name;
        public ICommand CentraleCommand { private set; get; }
        public ICommand CentraleAreeZone { private set; get; }
        public ICommand InfoCentrale { private set; get; }
        public ICommand SendCommand { private set; get; }


        /// <summary>
        /// Starts with no map pin, no alarm, maintenance or fault flags, and coordinates 0,0.
        /// </summary>
        public CentraleItem()
        {
            centralePin = null;
            IsAllarmePresente = false;
            IsManutenzionePresente = false;
            IsGuastoPresente = false;
            CentraleScomparsa = false;
            Lng = 0;
            Lat = 0;




            // The first three commands ignore their parameter and send a message whose sender is a
            // string. CentraleCommand and CentraleAreeZone share the message name
            // MessageCentraleSelect, so subscribers tell them apart by the sender value.
            CentraleCommand = new Command<CentraleItem>(
                (parameter) =>
                {
                    MessagingCenter.Send<string>("CentraleCommand", "MessageCentraleSelect");
                });

            CentraleAreeZone = new Command<CentraleItem>(
                (parameter) =>
                {
                    MessagingCenter.Send<string>("CentraleAreeZone", "MessageCentraleSelect");
                });

            InfoCentrale = new Command<CentraleItem>(
                (parameter) =>
                {
                    MessagingCenter.Send<string>("InfoCentrale", "InfoCentrale");
                });

            // Binding flow: confirm, ask for the user's email, then send BindUserBegin for the
            // CentraleItem passed as the command parameter. Answering no to the confirmation ends
            // the command without a request.
            SendCommand = new Command<CentraleItem>(async (parameter) =>
            {
                try
                {
                    if (await UserDialogs.Instance.ConfirmAsync(
                       new ConfirmConfig()
                       {
                           Title = AppResources.AttenzioneText,
                           CancelText = AppResources.BindNoText,
                           OkText = AppResources.SiText,
                           Message = AppResources.Bind_AskBind1 + Environment.NewLine + AppResources.Bind_AskBind2,
                       }))

                    {
                        PromptResult result2 = await UserDialogs.Instance.PromptAsync(new PromptConfig()
                        .SetTitle(AppResources.BindTitleUtenteText)
                        .SetMessage(AppResources.BindAccountUtenteText)
                        .SetInputMode(InputType.Email));
                        // Cancelling the prompt or submitting empty text stops here with no
                        // message shown.
                        if (result2.Ok && result2.Text.Length > 0)
                        {
                            // The request carries the client id and token stored in Settings; Node
                            // and ClientIP are sent empty.
                            ReqGenerico req = new ReqGenerico();
                            req.Node = "";
                            req.Name = AppResources.CFBundleDisplayName;
                            req.ClientIP = "";
                            req.ClientId = Settings.ClientId;
                            req.Token = Settings.Token;
                            req.Method = "BindUserBegin";
                            req.Params = new Params();
                            // The device id comes from the command parameter, not from this
                            // instance; a null parameter throws here and is handled by the catch
                            // below.
                            req.Params.DeviceId = parameter.IdCentrale;
                            req.Params.Username = result2.Text;

                            RespBindUserBegin resp = await App.talmenexManager.SendRequestBindUserBegin(req);

                            // Status 0 means success; any other value shows the response's ErrMsg
                            // to the user.
                            if (resp.Status==0)
                            {
                                await UserDialogs.Instance.AlertAsync(
                                AppResources.OperazioneCompletataText,
                                AppResources.AttenzioneText,
                                AppResources.ContinuaText);
                            }
                            else
                            {
                                await UserDialogs.Instance.AlertAsync(
                                resp.ErrMsg,
                                AppResources.AttenzioneText,
                                AppResources.ContinuaText);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any failure in the flow, including one raised by the request, is reported to
                    // App Center and then shown with its message.
                    Crashes.TrackError(exc);
                    await UserDialogs.Instance.AlertAsync(
                    exc.Message,
                    AppResources.AttenzioneText,
                    AppResources.ContinuaText);
                }
            });
        }

        /// <summary>
        /// Picks an icon size from App.dpi using thresholds raised by 20: a dpi of 0.1 or less
        /// gives 20, below 260 gives 12, below 340 gives 18, and anything else gives 20. For
        /// example, dpi 300 fails the first two tests and returns 18, while dpi 400 returns 20.
        /// </summary>
        public int SizeImage
        {

            get
            {
                 
                int DefaultSizeImage = 20;
                if (App.dpi <= 0.1)
                    sizeImage = 20;
               else  if (App.dpi < (240 + DefaultSizeImage))
                    sizeImage = 12;
                else if (App.dpi < (320 + DefaultSizeImage))
                    sizeImage = 18;
                else sizeImage = 20;
                return sizeImage;
            }
        }

        public int IdCentrale { get; set; }

        public String SerialeCentrale { get; set; }

        public bool CanBindUsers
        {
            get { return canBindUsers; }
            // Raises a notification on every set, even when the value does not change.
            set
            {
                canBindUsers = value;
                OnPropertyChanged("CanBindUsers");
            }
        }

        public string Name
        {
            
            get => _name;
            set
            {
                // SetProperty stores the value and notifies when it changes; the explicit call
                // after it raises Name again on every set.
                SetProperty(ref _name, value);
                OnPropertyChanged("Name");
            }
        }

        public string _indirizzoCentrale;
        public string IndirizzoCentrale
        {
            
            get => _indirizzoCentrale;
            set
            {
                // Same pattern as Name: a notification is raised on every set, whether or not the
                // value changed.
                SetProperty(ref _indirizzoCentrale, value);
                OnPropertyChanged("IndirizzoCentrale");
            }
        }

        public String ModelFamily { get; set; }

        public string PrimaryChannel { get; set; }

        public string PrimaryIPAddress { get; set; }

        public String ModelNumber { get; set; }

        public int NetworkStatus { get; set; }

        public DateTime? LastCommunicationDate { get; set; }

        public string FirmwareVersionMajor { get; set; }

        public string FirmwareVersionMinor { get; set; }

        public string MaintEventDescription { get; set; }

        public string FillColorInfo { get; set; }
        public string FillColorGuasti { get; set; }
        public string FillColorAllarme { get; set; }
        public string FillColorManutenzione { get; set; }
        public string MessageInfo { get; set; }
        public string MessageGuasti { get; set; }
        public string MessageAllarme { get; set; }
        public string MessageManutenzione { get; set; }
        public Boolean IsGuastoPresente { get; set; }
        public Boolean IsAllarmePresente { get; set; }
        public Boolean IsManutenzionePresente { get; set; }
        public Pin centralePin { get; set; }

        public float Lat { get; set; }

        public float Lng { get; set; }

        public String Description { get; set; }

        public String DescSerCentrale { get; set; }

        public Boolean CentraleScomparsa { get; set; }

        public ModelloCentraleType ModelloCentrale { get; set; }
    }
}
