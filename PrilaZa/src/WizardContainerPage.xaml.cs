/*
 * Runs a multi-step setup wizard in a carousel whose pages are built on demand from DataTemplates,
 * each given a sub-view-model of one shared WizardContainerViewModel held as the BindingContext.
 * The wizard moves between steps through the view model's Next and Prev commands. These fire from
 * a tap, or from MessagingCenter messages that child pages and view models send. The page
 * subscribes to those messages in OnAppearing and unsubscribes in OnDisappearing. It also shows
 * action sheets on request and returns the choice by message, and it dispatches the programming
 * button by programming type.
 */
using PrilaZa.Resx;
using PrilaZa.Views;
using CarouselView.FormsPlugin.Abstractions;
using Microsoft.AppCenter.Crashes;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardContainerPage : ContentPage
    {
        /// <summary>
        /// Set once the MessagingCenter handlers are registered. It stops a second OnAppearing,
        /// such as after returning from a pushed scan page, from registering every handler twice.
        /// OnDisappearing clears it.
        /// </summary>
        private bool isSottoscritto = false;
        /// <summary>
        /// Lets only one action sheet be open at a time. A request that arrives while a sheet is
        /// showing is dropped, not queued.
        /// </summary>
        private bool isShowingPopup = false;

        public WizardContainerPage()
        {
            InitializeComponent();

            // Created once per page. Every step page receives a child of this same instance, so
            // data entered on one step is visible to the others.
            WizardContainerViewModel viewModel = new WizardContainerViewModel();
            BindingContext = viewModel;

            // List order fixes each step's index. Index 0 is intro step 1, 14 is the areas
            // confirmation, 15 the areas summary, 24 the programming summary, and 25–30 the
            // P2P/access-point steps.
            myCarousel.ItemsSource = new List<DataTemplate>()
            {
				// INTRO
                new DataTemplate(() =>
                {
                    // Each lambda reads ViewModel when the carousel builds the page, not now. It
                    // works because BindingContext was assigned above, before ItemsSource.
                    return new WizardIntroStep1Page(ViewModel.WizardIntroStep1ViewModel);
                }),
                new DataTemplate(() =>
                {
					return new WizardScansioneRisultatoPage(ViewModel.WizardScansioneRisultatoViewModel);
                }),
                new DataTemplate(() =>
                {
                    return new WizardIntroStep2Page(ViewModel.WizardIntroStep2ViewModel);
                }),
				new DataTemplate(() =>
				{
					return new WizardIntroStep3Page(ViewModel.WizardIntroStep3ViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardIntroStep4Page(ViewModel.WizardIntroStep4ViewModel);
				}),

				// PIN
				new DataTemplate(() =>
				{
					// The PIN page comes before its confirmation. From here on, each confirmation
					// page sits before the section it names.
					return new WizardPINPage(ViewModel.WizardPINViewModel);
				}),
                new DataTemplate(() =>
                {
                    // The same confirmation page type is reused for every section. It is told
                    // apart only by the view model passed in.
                    return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazionePINViewModel);
                }),

				// PIN MODIFICATO
				new DataTemplate(() =>
				{
					return new WizardModificaPINPage(ViewModel.WizardModificaPINViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneDescrizioneViewModel);
				}),

				// DESCRIZIONE CENTRALE
				new DataTemplate(() =>
				{
					return new WizardDescrizioneCentralePage(ViewModel.WizardDescrizioneCentraleViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneLinguaViewModel);
				}),

				// LINGUA GESTIONE
				new DataTemplate(() =>
				{
					return new WizardLanguagePage(ViewModel.WizardLanguageViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneWifiViewModel);
				}),

				// WIFI
				new DataTemplate(() =>
				{
					return new WizardWifiPage(ViewModel.WizardWifiViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneAreeViewModel);
				}),

				// MODIFICA AREE
				new DataTemplate(() =>
				{
					WizardResocontoAreePage wizardResocontoAreePage = new WizardResocontoAreePage(ViewModel.WizardResocontoAreeViewModel);
					// This is the only template that sets ClassId on its page.
					wizardResocontoAreePage.ClassId = "1";
					return wizardResocontoAreePage;
				}),

				// SCENARI
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneScenariViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardScenariRiassuntoPage(ViewModel.WizardScenariRiassuntoViewModel);
				}),

				// TERMINALI
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneTCViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardTCRiassuntoPage(ViewModel.WizardTCRiassuntoViewModel);
				}),

				// NUMERI TELEFONICI
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneTelefoniViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardNumeriTelefoniciRiassuntoPage(ViewModel.WizardNumeriTelefoniciRiassuntoViewModel);
				}),

				// SENSORI
				new DataTemplate(() =>
				{
					return new WizardAskConfermaProgrammarePage(ViewModel.WizardConfermaProgrammazioneSensoriViewModel);
				}),
				new DataTemplate(() =>
				{
					return new WizardSensoreRiassuntoPage(ViewModel.WizardSensoreRiassuntoViewModel);
				}),

				// PROGRAMMAZIONE
				new DataTemplate(() =>
				{
					return new WizardResocontoProgrammazionePage(ViewModel.WizardResocontoProgrammazioneViewModel);
				}),

                // P2P
                new DataTemplate(() =>
                {
                    return new WizardSerialInputPage(ViewModel.WizardSerialInputViewModel);
                }),
                new DataTemplate(() =>
                {
                    return new WizardAccessPointInstructionsPage(ViewModel.WizardAccessPointInstructionsViewModel);
                }),
                new DataTemplate(() =>
                {
                    return new WizardP2PConnectionTestPage(ViewModel.WizardP2PConnectionTestViewModel);
                }),
                new DataTemplate(() =>
                {
                    return new WizardAccessPointWifiListPage(ViewModel.WizardAccessPointWifiListViewModel);
                }),
                new DataTemplate(() =>
                {
                    return new WizardAccessPointWifiPassword(ViewModel.WizardAccessPointWifiPasswordViewModel);
                }),
                new DataTemplate(() =>
                {
                    return new WizardConfermaProgrammaAPPage(ViewModel.WizardConfermaProgrammaAPViewModel);
                }),
            };

            // Adding footerHeight makes the upper bound 260. For example, dpi 250 takes the small
            // styles, while 260, or any value below 0.1 such as 0, takes the else branch.
            int footerHeight = 20;
            // Restyling buttoni se dpi basso
            if(App.dpi >= 0.1f && App.dpi < 240 + footerHeight)
            {
                lbButtonLeft.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                lbButtonRight.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                lbButtonProgramma.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];

                lbMainMessage.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
                lbOnProgrammazione.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
            }
            else
            {
                lbMainMessage.Style = (Style)App.current.Resources["SmallLabelStyleHeader"];
            }
        }

        /// <summary>
        /// Uses `as`, so this is null if BindingContext is replaced by another type. Every handler
        /// below dereferences it without a check.
        /// </summary>
        WizardContainerViewModel ViewModel => BindingContext as WizardContainerViewModel;

        /// <summary>
        /// Opens the scanner for the control-unit QR code, handing over the whole container view
        /// model.
        /// </summary>
        private async void OnClick(object sender, EventArgs e)
        {
            // Clears the previous answer and result state first, so a new scan does not start with
            // the last scan's data.
            ViewModel.WizardScansioneViewModel.Risposta = string.Empty;
            ViewModel.WizardScansioneRisultatoViewModel.InitVar();

            WizardScansionePage vs = new WizardScansionePage(ViewModel, TipoScansioneQRCodeType.TIPO_CENTRALE);

            // Pushes on the Detail navigation of the main page. This assumes MainPage is a
            // RootPage; otherwise the cast throws.
            await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(vs);
		}

		private async void OnClickSearch(object sender, EventArgs e)
		{
			// Unlike OnClick, only the sensor summary view model is passed, in wireless-search
			// mode, and no previous state is cleared.
			WizardScansionePage vs = new WizardScansionePage(ViewModel.WizardSensoreRiassuntoViewModel, 
			                                                 TipoScansioneQRCodeType.WIRELESS_RICERCA);

			await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(vs);
		}

		/// <summary>
		/// Always returns true, so the system back action is suppressed on every platform. Only
		/// Android gets custom handling; elsewhere the press does nothing.
		/// </summary>
		protected override bool OnBackButtonPressed()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // At the root of the stack, a back press asks to close the app instead of popping.
                if (Navigation.NavigationStack.Count == 1)
                {
                    // The override must return synchronously, so the awaited dialog is posted to
                    // the main thread and the method returns without waiting for it.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (await this.DisplayAlert(AppResources.AttenzioneText, AppResources.ChiudiAppText, AppResources.SiText, AppResources.NoText))
                        {
                            DependencyService.Get<IAndroidMethods>().CloseApp();
                        }
                    });
                }
                else
                {
                    // Not awaited, so the method returns true while the pop animation is still
                    // running.
                    Navigation.PopAsync(true);
                }
            }

            return true;
        }

        void OnPanUpdated(object sender, PanUpdatedEventArgs e)
		{
        }

        /// <summary>
        /// Returns true only if the camera permission ends up Granted.
        /// </summary>
        private async Task<bool> CheckPermission()
        {
            try
            {
                // If the current status is not Granted, the permission is requested and the result
                // is used only when it contains a Camera entry. Otherwise status keeps its first
                // non-granted value and the method returns false.
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
                if (status != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(new[] { Permission.Camera });
                    //Best practice to always check that the key exists
                    if (results.ContainsKey(Permission.Camera))
                        status = results[Permission.Camera];
                }

                if (status == PermissionStatus.Granted)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is sent to App Center, shown in an alert with its full text, and
                // turned into false.
                Crashes.TrackError(ex);
                await DisplayAlert("Exception", "Error: " + ex.ToString(), "OK");
                return false;
            }
        }

		#region Action Sheet

		/// <summary>
		/// Handlers are registered with this page as subscriber. Each one uses the sender and
		/// argument types it is registered with, and OnDisappearing must repeat those types exactly
		/// to remove it.
		/// </summary>
		protected override void OnAppearing()
		{
            base.OnAppearing();

            if (!isSottoscritto)
            {
                isSottoscritto = true;
			    // Action sheet
			    // Punto nella prog: WizardPhoneTypeSelected
			    MessagingCenter.Subscribe<WizardNumeriTelefoniciRiassuntoPage>(this, "WizardOpenPhonesSheet", async (sender) =>
			    {
				    if (isShowingPopup == false)
				    {
					    isShowingPopup = true;
					    // A dismissed sheet can return null. It is replaced with the cancel text,
					    // so receivers of WizardPhoneTypeSelected always get a string, sent with
					    // string as the sender type.
					    MessagingCenter.Send<string>(await DisplayActionSheet("Number type:", 
                                AppResources.AnnullaText, null, 
					                                                      AppResources.ProgOnlySMS_Text,
					                                                      AppResources.VocaleText,
					                                                      AppResources.ContactIDText,
					                                                      AppResources.SIAIPText) ?? AppResources.AnnullaText, 
                                                     "WizardPhoneTypeSelected");
					    // The flag is reset only after the sheet closes and the reply has been
					    // sent.
					    isShowingPopup = false;
				    }
			    });

			    // Punto nella prog: WizardPhoneTypeEditedSelected
			    MessagingCenter.Subscribe<WizardNumeriTelefoniciRiassuntoViewModel, int>(this, "WizardOpenPhonesSheetEdit", async (sender, arg) =>
			    {
				    if (isShowingPopup == false)
				    {
					    isShowingPopup = true;
					    string selected = await DisplayActionSheet("Number type:", 
					                                           AppResources.AnnullaText, null,
					                                           AppResources.ProgOnlySMS_Text,
					                                           AppResources.VocaleText,
					                                           AppResources.ContactIDText,
					                                           AppResources.SIAIPText);
					    // Unlike the add case, a null selection is forwarded as is, inside a (int,
					    // string) tuple with this page as sender.
					    MessagingCenter.Send<WizardContainerPage, (int, string)>(this, "WizardPhoneTypeEditedSelected", (arg, selected) );
					    isShowingPopup = false;
				    }
			    });

			    // WizardOpenTerminalTypeSheet
			    MessagingCenter.Subscribe<WizardTCRiassuntoViewModel, int>(this, "WizardOpenTerminalTypeSheet", async (sender, arg) =>
			    {
				    if (isShowingPopup == false)
				    {
					    isShowingPopup = true;
					    // Same pattern for terminals. The options include delete, and the int
					    // argument comes back unchanged next to the choice.
					    string selected = await DisplayActionSheet("Terminal type:", 
                                                                     AppResources.AnnullaText, null,
					                                                 AppResources.TerminalZoneText,
					                                                 AppResources.TerminalOutputText,
					                                                 AppResources.TerminalIOText,
					                                                 AppResources.EliminaText);
					    MessagingCenter.Send<WizardContainerPage, (int, string)>(this, "WizardTerminalTypeSelected", (arg, selected));
					    isShowingPopup = false;
				    }
			    });

			    MessagingCenter.Subscribe<string, ListView>(this, "WizardStep4RefreshList", (sender, listView) =>
			    {
				    // The ListView argument is ignored; only the step-4 view model reloads its
				    // items.
				    ViewModel.WizardIntroStep4ViewModel.LoadItemsCommand.Execute(null);
			    });

			    // Move to next command
			    MessagingCenter.Subscribe<string>(this, "WizardMoveToNextCommand", (sender) =>
			    {
				    // After the next command runs, StartAnimazione shakes the carousel if the view
				    // model then reports IsValid false.
				    ViewModel.NextWizardCommand.Execute(null);
				    StartAnimazione();
			    });

			    // Prev command
			    MessagingCenter.Subscribe<string>(this, "WizardMoveToPrevCommand", (sender) =>
			    {
				    ViewModel.PrevWizardCommand.Execute(null);
			    });

			    // Go To page
			    MessagingCenter.Subscribe<string>(this, "WizardGoToPageCommand", (sender) =>
			    {
				    // Here the sender is the string the message was sent with. Only
				    // "RiassuntoAree" is handled; any other value does nothing.
				    if (sender == "RiassuntoAree")
                    {
                        int lastPos = 14;
                        // StackViste is copied because it is changed while being scanned. The scan
                        // goes from the end and drops values above 15 until it meets 15 (target
                        // 15) or a smaller value (target 14).
                        List<int> copy = ViewModel.StackViste.GetRange(0, ViewModel.StackViste.Count);
                        for (int i = copy.Count; i > 0; i--)
                        {
                            // Example: [..., 14, 15, 17, 19] removes 19 and 17, stops at 15, and
                            // goes to 15. [..., 13, 14, 18] removes 18, stops at 14, and goes to
                            // 14.
                            if (copy[i - 1] > 15)
                            {
                                // Remove deletes the first matching value in StackViste, which is
                                // the same element only if that value is not repeated earlier.
                                ViewModel.StackViste.Remove(copy[i - 1]);
                            }
                            else if (copy[i - 1] == 15)
                            {
                                lastPos = 15;
                                break;
                            }
                            else
                                break;
                        }

                        ViewModel.CurrentPosition = lastPos;
					    // Called only after CurrentPosition has been changed.
					    ViewModel.AggiornaNumerazione(true);
				    }
			    });
            }
		}
        
        /// <summary>
        /// Removes the seven subscriptions made in OnAppearing. The generic types must match the
        /// Subscribe calls, or the handler stays registered.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (isSottoscritto)
            {
                MessagingCenter.Unsubscribe<string, ListView>(this, "WizardStep4RefreshList");
                MessagingCenter.Unsubscribe<string>(this, "WizardMoveToNextCommand");
                MessagingCenter.Unsubscribe<string>(this, "WizardMoveToPrevCommand");
                MessagingCenter.Unsubscribe<string>(this, "WizardGoToPageCommand");
                MessagingCenter.Unsubscribe<WizardNumeriTelefoniciRiassuntoPage>(this, "WizardOpenPhonesSheet");
                MessagingCenter.Unsubscribe<WizardNumeriTelefoniciRiassuntoViewModel, int>(this, "WizardOpenPhonesSheetEdit");
                MessagingCenter.Unsubscribe<WizardTCRiassuntoViewModel, int>(this, "WizardOpenTerminalTypeSheet");
                isSottoscritto = false;
            }

            base.OnDisappearing();
        }

        #endregion

        private async void OnProgrammaClick(object sender, EventArgs e)
		{
            // Ways other than the three listed fall through and do nothing.
            switch (ViewModel.GetProgContainer().progType)
            {
                case ProgrammingType.Cloud:
                    // Only the cloud path checks IsValid afterwards and may shake the carousel.
                    ViewModel.EseguiComandoProgrammazioneCommand.Execute(null);
			        StartAnimazione();
                    break;
                case ProgrammingType.QRCode:
                    // In QR code mode the programming data is shown as a pushed page rather than
                    // sent.
                    WizardShowQRCode vs = new WizardShowQRCode(ViewModel.GetProgContainer());
			        await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(vs);
			        break;
                case ProgrammingType.AccessPoint:
                    ViewModel.EseguiProgrammazioneAccessPointCommand.Execute(null);
                    break;
            }
            
        }

        private void Handle_Tapped(object sender, EventArgs e)
		{
			// A tap moves forward the same way as the WizardMoveToNextCommand message.
			ViewModel.NextWizardCommand.Execute(null);
			StartAnimazione();
		}

		/// <summary>
		/// Runs after a command has already executed. It does not block navigation itself; it only
		/// shakes the carousel when the view model reports IsValid false.
		/// </summary>
		void StartAnimazione()
		{
			if (!ViewModel.IsValid)
			{
				myCarousel.Animate(new Xamanimation.ShakeAnimation());
			}
		}
	}
}
