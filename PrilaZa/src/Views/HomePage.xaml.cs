/*
 * Builds the home dashboard page. The constructor creates a fresh HomeViewModel, stores it in
 * App.vmHome and binds it, creates the shared App.webSocket client if there is none, adds a
 * camera-gated scan button on non-tablet devices, and sizes the four counter labels and icons by
 * App.dpi. OnAppearing starts item loading only when the view model calls for it. On Android it
 * then asks for notification permission and handles any pending broadcast held in
 * App._notificationBroadcast. The Android back button asks before closing the app.
 */
using Acr.UserDialogs;
using PrilaZa.Data;
using PrilaZa.Resx;
using PrilaZa.Views.MasterDetail.Communication;
using MvvmHelpers;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa.Views
{
	public partial class HomePage : ContentPage
	{
		public HomePage(bool fromLogin)
		{
			InitializeComponent();

			// Each HomePage built replaces the shared App.vmHome with a new instance, which then
			// becomes this page's binding context.
			App.vmHome = new HomeViewModel();
			BindingContext = App.vmHome;

			// The socket client lives on App and is created only once, so later HomePage instances
			// reuse it.
			if (App.webSocket == null)
			{
				App.webSocket = new WebSocketAsyncClient();
			}

			// Tablets get no scan button, and the else branch empties the toolbar.
			if (Device.Idiom != TargetIdiom.Tablet)
			{
				var item = new ToolbarItem("Scan", "ic_scan.png", async () =>
				{
					var permissionGranted = await Helpers.Utils.CheckCameraPermission();

					// The scan page is pushed only after camera permission is granted; otherwise
					// the tap does nothing. MainPage must be a RootPage, or the cast throws.
					if (permissionGranted)
					{
						var customScanPage = new CustomScanPage();

						await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(customScanPage);
					}
				})
				{
					Order = ToolbarItemOrder.Default,
					IconImageSource = new FontImageSource
					{
						FontFamily = "MaterialOutlined",
						Glyph = "\uE3C2",
						Size = 24,
						Color = Color.Black
					},
				};

				ToolbarItems.Add(item); //ScanQrCode

			}
			else
				ToolbarItems.Clear();

			// dpiSum raises each bucket edge by 20. Below 340 gives 16/36, 340 up to but not
			// including 500 gives 18/48, and 500 or more gives 21/64. For example, a dpi of 330
			// lands in the smallest bucket.
			var dpiSum = 20;

			// A dpi of 0.1 or less, zero included, is tested first. Without this check it would
			// fall into the under-340 branch; instead it gets the largest sizes.
			if (App.dpi <= 0.1f)
			{
				lbDescrizioneAllarmi.FontSize = 21;
				lbOccorrenzeAllarmi.FontSize = 64;

				lbDescrizioneGuasti.FontSize = 21;
				lbOccorrenzeGuasti.FontSize = 64;

				lbDescrizioneInstallazioni.FontSize = 21;
				lbOccorrenzeInstallazioni.FontSize = 64;

				lbDescrizioneClienti.FontSize = 21;
				lbOccorrenzeClienti.FontSize = 64;

				iconAllarmi.HeightRequest = 64;
				iconAllarmi.WidthRequest = 64;
				iconGuasti.HeightRequest = 64;
				iconGuasti.WidthRequest = 64;
				iconInstallazioni.HeightRequest = 64;
				iconInstallazioni.WidthRequest = 64;
				iconClienti.HeightRequest = 64;
				iconClienti.WidthRequest = 64;
			}
			else if (App.dpi < 320 + dpiSum)
			{
				lbDescrizioneAllarmi.FontSize = 16;
				lbOccorrenzeAllarmi.FontSize = 36;

				lbDescrizioneGuasti.FontSize = 16;
				lbOccorrenzeGuasti.FontSize = 36;

				lbDescrizioneInstallazioni.FontSize = 16;
				lbOccorrenzeInstallazioni.FontSize = 36;

				lbDescrizioneClienti.FontSize = 16;
				lbOccorrenzeClienti.FontSize = 36;

				iconAllarmi.HeightRequest = 36;
				iconAllarmi.WidthRequest = 36;
				iconGuasti.HeightRequest = 36;
				iconGuasti.WidthRequest = 36;
				iconInstallazioni.HeightRequest = 36;
				iconInstallazioni.WidthRequest = 36;
				iconClienti.HeightRequest = 36;
				iconClienti.WidthRequest = 36;
			}
			else if (App.dpi >= 320 + dpiSum && App.dpi < 480 + dpiSum)
			{
				lbDescrizioneAllarmi.FontSize = 18;
				lbOccorrenzeAllarmi.FontSize = 48;

				lbDescrizioneGuasti.FontSize = 18;
				lbOccorrenzeGuasti.FontSize = 48;

				lbDescrizioneInstallazioni.FontSize = 18;
				lbOccorrenzeInstallazioni.FontSize = 48;

				lbDescrizioneClienti.FontSize = 18;
				lbOccorrenzeClienti.FontSize = 48;

				iconAllarmi.HeightRequest = 48;
				iconAllarmi.WidthRequest = 48;
				iconGuasti.HeightRequest = 48;
				iconGuasti.WidthRequest = 48;
				iconInstallazioni.HeightRequest = 48;
				iconInstallazioni.WidthRequest = 48;
				iconClienti.HeightRequest = 48;
				iconClienti.WidthRequest = 48;
			}
			else
			{
				lbDescrizioneAllarmi.FontSize = 21;
				lbOccorrenzeAllarmi.FontSize = 64;

				lbDescrizioneGuasti.FontSize = 21;
				lbOccorrenzeGuasti.FontSize = 64;

				lbDescrizioneInstallazioni.FontSize = 21;
				lbOccorrenzeInstallazioni.FontSize = 64;

				lbDescrizioneClienti.FontSize = 21;
				lbOccorrenzeClienti.FontSize = 64;

				iconAllarmi.HeightRequest = 64;
				iconAllarmi.WidthRequest = 64;
				iconGuasti.HeightRequest = 64;
				iconGuasti.WidthRequest = 64;
				iconInstallazioni.HeightRequest = 64;
				iconInstallazioni.WidthRequest = 64;
				iconClienti.HeightRequest = 64;
				iconClienti.WidthRequest = 64;
			}

			// Pages opened from login skip this step. Otherwise a background task sleeps 30
			// seconds, and the continuation sends the message on the UI synchronization context
			// captured here in the constructor.
			if (!fromLogin)
			{
				Task.Factory.StartNew(() =>
				{
					System.Threading.Thread.Sleep(30000); // ms
				}).ContinueWith(t =>
				{
					MessagingCenter.Send("AA", "MessageWShRefreshAuthenticate", "whatever you want");
				}, TaskScheduler.FromCurrentSynchronizationContext());
			}
		}

		/// <summary>
		/// Returning true consumes the back press on every platform. On Android the confirmation
		/// runs on the main thread and closes the app only if the user answers yes.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			if (Device.RuntimePlatform == Device.Android)
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					bool result = await DisplayAlert(AppResources.AttenzioneText, AppResources.ChiudiAppText,
					 AppResources.SiText, AppResources.NoText);
					if (result)
					{
						DependencyService.Get<IAndroidMethods>().CloseApp();
					}
				});
			}

			return true;
		}

		HomeViewModel ViewModel => BindingContext as HomeViewModel;

		protected async override void OnAppearing()
		{
			base.OnAppearing();

			App.isProgrammingAccessPoint = false;

			// && binds tighter than ||. Loading runs if RefreshList is set, or if more items can
			// load, the view model is idle and the last load did not succeed. Any other case
			// returns early and also skips the notification handling below.
			if (ViewModel.RefreshList || ViewModel != null && ViewModel.CanLoadMore && !ViewModel.IsBusy && !ViewModel.LoadSuccess)
			{
				ViewModel.LoadItemsCommand.Execute(null);
			}
			else
			{
				return;
			}

			if (Device.RuntimePlatform == Device.Android)
			{
				await DependencyService.Get<INotificationManager>().RequestPermission();

				#region **********QUESTO BLOCCO DI CODICE CONTROLLA SE LA APP È STATA APERTA DA PUSH NOTIFICATION GENERATA DAL PORTALE**********

				try
				{
					if (App._notificationBroadcast != null)
					{
						// Content of type "NOT_URL" is parsed as a URI, opened in the browser and
						// marked read through the view model. Any other type is shown in a popup.
						// Both paths clear the pending notification so it is handled once.
						if (App._notificationBroadcast.ContentType == "NOT_URL")
						{
							var uri = new Uri(App._notificationBroadcast.Content);
#pragma warning disable
							Task.Run(async () => await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred));
							await ViewModel.SetReadNotification(App._notificationBroadcast.Id);
							App._notificationBroadcast = null;
						}
						else
						{
							PopUpBroadcastNotification contentView = new PopUpBroadcastNotification(App._notificationBroadcast, true);
							await Navigation.ShowPopupAsync(contentView);
							App._notificationBroadcast = null;
						}
					}
				}
				catch (Exception ex)
				{

				}


				#endregion
			}
		}

		/// <summary>
		/// Adds nothing beyond the base behaviour.
		/// </summary>
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}
	}
}
