/*
 * Shows a list of broadcast notifications and opens the selected one, either in the system browser
 * for "url" content or in a popup otherwise. The view model loads the list and, in pages, more
 * items. It also fetches images, marks items as read and refreshes. Selection reaches
 * NotificationDetailAsync through SelectCommand. TapNotification handles a notification that was
 * stored in the shared static App._notificationBroadcast, then clears it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using PrilaZa.ViewModel.MasterDetail;
using PrilaZa.Views.MasterDetail.Communication;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Broadcast = PrilaZa.Models.BroadcastNotificationModel.Broadcast;

namespace PrilaZa
{
    public partial class BroadcastNotificationPage : ContentPage
    {
        public ICommand SelectCommand { get; }

        private BroadcastNotificationViewModel ViewModel = new BroadcastNotificationViewModel();

        public BroadcastNotificationPage()
        {
            // Wraps the async detail handler so the bound list can pass the tapped Broadcast as
            // the command parameter.
            SelectCommand = new Command<Broadcast>(async notification => await NotificationDetailAsync(notification));
            InitializeComponent();
            // ViewModel is built by its field initializer before this constructor body runs, so it
            // already exists when it becomes the binding source.
            BindingContext = ViewModel;
        }

        private async Task NotificationDetailAsync(Broadcast notification)
        {
            bool reloadImage = false;

            if (notification.HasImage == 1)
            {
                // Fetches the image again when there is no expiry or the expiry has passed. For
                // example, expiry 10:00 and now 10:05 gives +5 minutes, which is at least 0, so it
                // reloads.
                if (!notification.ImageExpires.HasValue || (DateTime.Now - notification.ImageExpires.Value).TotalMilliseconds >= 0)
                {
                    string image = await ViewModel.GetImageAsync(notification.Id);
                    if (image != null)
                    {
                        notification.Image = image;
                        reloadImage = true;
                    }
                }
            }

            if (notification.Read == 0)
            {
                // Only opens the content if marking the item as read succeeds on the view model.
                if (await ViewModel.SetNotificationAsyn(notification.Id))
                {
                    if (notification.ContentType.Equals("url"))
                    {
                        try
                        {
                            // Any exception from opening the browser is swallowed, so a bad link
                            // leaves the page unchanged.
                            await Browser.OpenAsync(notification.Content);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        await Navigation.ShowPopupAsync(new PopUpBroadcastNotification(notification, false));
                        await ViewModel.Refresh();
                    }
                }
            }
            else if (notification.ContentType.Equals("url"))
            {
                try
                {
                    await Browser.OpenAsync(notification.Content);
                }
                catch
                {
                }
            }
            else
            {
                await Navigation.ShowPopupAsync(new PopUpBroadcastNotification(notification, false));
                // Read items refresh the list only when a new image was stored, while unread items
                // always refresh after the popup.
                if (reloadImage)
                {
                    await ViewModel.Refresh();
                }
            }
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ViewModel.GetNotificationAsyn();
        }

        private async void broadList_RemainingItemsThresholdReached(object sender, EventArgs e)
        {
            // Loads further notifications with the same call used when the page appears.
            await ViewModel.GetNotificationAsyn();
        }

        public async void TapNotification()
        {
            if (App._notificationBroadcast != null)
            {
                if (App._notificationBroadcast.ContentType == "NOT_URL")
                {
                    Uri uri = new Uri(App._notificationBroadcast.Content);
                    // The browser is opened on a task that is not awaited, so marking the item as
                    // read goes ahead without waiting for it.
                    _ = Task.Run(async () =>
                    {
                        await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
                    });
                    await ViewModel.SetNotificationAsyn(App._notificationBroadcast.Id);
                    App._notificationBroadcast = null;
                }
                else
                {
                    try
                    {
                        await Navigation.ShowPopupAsync(new PopUpBroadcastNotification(App._notificationBroadcast, true));
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                    // Clears the shared notification so the same tap is not handled twice.
                    App._notificationBroadcast = null;
                }
            }
        }
    }
}
