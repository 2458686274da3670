/*
 * Shows one broadcast notification in a popup and opens its content in the browser when the
 * content is a URL. When the popup is opened from a push, it also reports the notification as read
 * through App.talmenexManager in the background, tagged with the device platform. The constructor
 * builds the tap command, starts that report, then sets the image flag according to where the
 * notification came from. Last, it binds the view to the notification.
 */
using PrilaZa.Models;
using static PrilaZa.Models.BroadcastNotificationModel;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa.Views.MasterDetail.Communication
{
    public partial class PopUpBroadcastNotification : Popup
    {
        Broadcast notification = new Broadcast();
        public System.Windows.Input.ICommand ContentTapCommand { get; }

        public Broadcast Notification
        {
            get => notification;
            set
            {
                notification = value;
                OnPropertyChanged(nameof(Notification));
            }
        }

        bool isImage = false;
        public bool IsImage
        {
            get => isImage;
            set
            {
                isImage = value;
                OnPropertyChanged(nameof(IsImage));
            }
        }
        public PopUpBroadcastNotification(Broadcast notification, bool isPush)
        {
            // Only content whose type equals "url" exactly (case-sensitive) is opened; any
            // exception from the browser is swallowed, so a tap never throws.
            ContentTapCommand = new Command(async () =>
            {
                if (notification.ContentType.Equals("url") )
                {
                    try
                    {
                        await Browser.OpenAsync(notification.Content);
                    }
                    catch
                    {
                    }
                }
            });


            if(isPush)
            {
                // The read report is not awaited, so the popup is built and shown without waiting
                // for it.
                Task.Run(async () =>
                {
                    await SetReadNotification(notification.Id);
                });
            }

            InitializeComponent();

            // Push notifications mark an image with a non-null Image, and other notifications use
            // HasImage; for example, HasImage values of 0 or 2 leave IsImage false.
            if (isPush)
            {
                if (notification.Image != null)
                {
                    IsImage = true;
                }
                else
                {
                    IsImage = false;
                }
            }
            else
            {
                if (notification.HasImage == 1)
                    IsImage = true;
                else
                    IsImage = false;
            }

            Notification = notification;

            // The binding context is the notification itself, not the popup, so bindings in the
            // XAML resolve against Broadcast members.
            BindingContext = notification;
        }

        public async Task SetReadNotification(int id)
        {
            string SO;

            // Platforms other than Android and iOS send an empty platform string.
            switch (Device.RuntimePlatform)
            {
                
                case Device.Android:
                    SO = "android";
                    break;
                case Device.iOS:
                    SO = "ios";
                    break;
                default:
                    SO = "";
                    break;
            }

            // Errors are written to the console and not rethrown, so the background task ends
            // quietly.
            try
            {
                var Result = await App.talmenexManager.SetReadNotificationBroad(SO, id);
            }
            catch (Exception x)
            {
                System.Console.Write(x.Message);
            }
        }
    }
}
