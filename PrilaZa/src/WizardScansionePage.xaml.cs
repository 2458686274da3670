/*
 * A QR-code scanning page that sends the decoded text into one of three wizard view models, chosen
 * by the binding context and by the scan type passed to the constructor. Each constructor sets the
 * binding context, and the three typed properties cast it, so only the property matching the
 * constructor's argument is non-null. On each detection the handler stops the camera and then does
 * one of four things: fills a serial, identifies the central unit, reports an already-known
 * sensor, or adds a new wireless sensor and prompts for its label. It then either restarts
 * scanning or pops the RootPage Detail navigation stack to leave. OnAppearing resets per-visit
 * flags, and CheckPermission handles camera permission and the external-receiver flag.
 */
using System;
using PrilaZa.Resx;
using Rg.Plugins.Popup.Extensions;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BarcodeScanner.Mobile.Core;
using PrilaZa.Views;
using System.Collections.Generic;
using System.Linq;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Microsoft.AppCenter.Crashes;
using System.Threading.Tasks;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardScansionePage : ContentPage
    {
        /// <summary>
        /// The cast yields null whenever the binding context is one of the other two view model
        /// types, so callers must pick the property that matches the constructor used.
        /// </summary>
        private WizardContainerViewModel ViewModelCentrale
        {
            get => BindingContext as WizardContainerViewModel;
        }

        private WizardSensoreRiassuntoViewModel ViewModelSensore
        {
            get => BindingContext as WizardSensoreRiassuntoViewModel;
        }

        private WizardSerialInputViewModel ViewModelSeriale
        {
            get => BindingContext as WizardSerialInputViewModel;
        }

        /// <summary>
        /// Reset to false by OnAppearing and whenever a scan is rejected or the user chooses to
        /// keep scanning.
        /// </summary>
        private bool alreadyScanned;
        /// <summary>
        /// Fixed at construction; it selects the branch taken in CameraView_OnDetected.
        /// </summary>
        TipoScansioneQRCodeType _tipoScansione;

        /// <summary>
        /// Set to true by OnAppearing; once true, CheckPermission returns at once without checking
        /// anything.
        /// </summary>
        private bool initFatto;

        #region Costruttori

        /// <summary>
        /// Starts as true and is overwritten from the central or sensor view model; with the
        /// serial-input view model neither cast succeeds, so it keeps its current value. It is
        /// passed to GetProdottoWireless to decode sensors.
        /// </summary>
        bool hasExternalReceiver = true;

        public WizardScansionePage(WizardSensoreRiassuntoViewModel vmScanSensore, TipoScansioneQRCodeType tipoScansione)
        {
            InitializeComponent();
            initFatto = false;
            BindingContext = vmScanSensore;
            _tipoScansione = tipoScansione;
        }

        public WizardScansionePage(WizardContainerViewModel vmScan, TipoScansioneQRCodeType tipoScansione)
        {
            InitializeComponent();
            initFatto = false;
            BindingContext = vmScan;
            _tipoScansione = tipoScansione;
        }

        public WizardScansionePage(WizardSerialInputViewModel vmScan, TipoScansioneQRCodeType tipoScansione)
        {
            InitializeComponent();
            initFatto = false;
            BindingContext = vmScan;
            _tipoScansione = tipoScansione;
        }

        #endregion

        #region Metodi privati

        /// <summary>
        /// Reads the camera permission status and, if it is not granted, requests it. A status of
        /// Granted copies the receiver flag, Unknown does nothing, and any other status shows a
        /// denial alert. Any exception is reported to App Center and shown in an alert.
        /// </summary>
        async Task CheckPermission()
        {
            try
            {
                if (initFatto)
                    return;   // L'inizializzazione è già stata fatta una volta, ma la richiamo dopo Navigation.PopAsync()

                // VERIFICO I PERMESSI
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);

                if (status != PermissionStatus.Granted)
                {
                    // The requested result replaces the status only when the returned dictionary
                    // contains the camera key; otherwise the earlier status is kept.
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                    //Best practice to always check that the key exists
                    if (results.ContainsKey(Permission.Camera))
                        status = results[Permission.Camera];
                }

                if (status == PermissionStatus.Granted)
                {
                    fillCameraMode();
                }
                else if (status != PermissionStatus.Unknown)
                {
                    await DisplayAlert("Camera Denied", "Can not continue, try again.", "OK");
                    initFatto = false;
                }
            }
            catch (Exception ex)
            {
                // Reports the exception to App Center before showing it, so it is recorded even if
                // the user dismisses the alert.
                Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                await DisplayAlert("Exception", "Error: " + ex, "OK");
            }
        }

        /// <summary>
        /// The central view model is checked first; the sensor view model is used only when the
        /// context is not a central one.
        /// </summary>
        private void fillCameraMode()
        {
            if (ViewModelCentrale != null)
                hasExternalReceiver = ViewModelCentrale.hasExternalTransceiver;
            else if (ViewModelSensore != null)
                hasExternalReceiver = ViewModelSensore.hasExternalReceiver;
        }

        // Codice per la lettura del qrcode.
        async void CameraView_OnDetected(object sender, OnDetectedEventArg arg)
        {
            // The flag is refreshed on every detection, so the lookup below does not depend on
            // CheckPermission having run.
            if (ViewModelCentrale != null)
                hasExternalReceiver = ViewModelCentrale.hasExternalTransceiver;
            else if (ViewModelSensore != null)
                hasExternalReceiver = ViewModelSensore.hasExternalReceiver;

            // Only the first decoded barcode is used; any others detected in the same frame are
            // ignored.
            BarcodeResult results = arg.BarcodeResults.FirstOrDefault();
            string result = string.Empty;
            result = results.DisplayValue;

            // Scanning is paused while dialogs and awaits run, so new detections don't re-enter
            // the handler; each path either sets it back to true or leaves the page.
            Camera.IsScanning = false;

            // In serial mode only a 16-character text is accepted. For example, a 15-character
            // code shows the error message and scanning resumes.
            if (_tipoScansione == TipoScansioneQRCodeType.SERIALE)
            {
                if (result.Length == 16)
                {
                    ViewModelSeriale.Serial = result;
                    // Returns to the page beneath the scanner on the RootPage Detail stack.
                    await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
                }
                else
                {
                    await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.EccezioneText, PrilaZa.Resx.AppResources.ErroreCSS1Text,
                     PrilaZa.Resx.AppResources.ContinuaText, null);
                    Camera.IsScanning = true;
                }
            }
            else if (_tipoScansione == TipoScansioneQRCodeType.TIPO_CENTRALE || _tipoScansione == TipoScansioneQRCodeType.SENSWIRELESS_CENTRALE)
            {
                // A 16-character code read while the wizard is still on its first page is taken as
                // the central unit's serial; anything else goes through the wireless sensor lookup
                // below.
                if (result.Length == 16 && ViewModelCentrale.IsFirstPage)
                {
                    ViewModelCentrale.WizardScansioneViewModel.Risposta = result;
                    ViewModelCentrale.WizardScansioneRisultatoViewModel.SerialeScansionato = result;
                    ViewModelCentrale.MainMessage = PrilaZa.Resx.AppResources.CentraleIdentificataText;
                    ViewModelCentrale.IsFirstPage = false; ;
                    // Pushes view 1 onto the wizard's view stack and moves CurrentPosition to it,
                    // after which the result view model loads its items.
                    ViewModelCentrale.StackViste.Add(1);
                    ViewModelCentrale.CurrentPosition = 1;
                    ViewModelCentrale.WizardScansioneRisultatoViewModel.LoadItemsCommand.Execute(null);
                    await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
                }
                else
                {
                    // In central mode this branch only reports sensors that are already known; an
                    // unknown sensor is not added anywhere, and scanning simply resumes.
                    bool errore = false;

					// Verifico singoli sensori
					SensoreItem resultSensore = App.talmenexManager.GetProdottoWireless(result, ViewModelCentrale.WizardSensoreRiassuntoViewModel.IsOnCloud, hasExternalReceiver);
					// An empty serial from GetProdottoWireless means the code was not recognised
					// as a wireless product.
					if (string.IsNullOrEmpty(resultSensore.Seriale))
                        errore = true;

					IEnumerable<SensoreItem> lstPreEsistenti = null;

                    if (!errore)
                    {
                        //   CONTROLLO SE IL QR CODE LETTO APPARTIENE AD UN SENSORE ANCORA NON INSERITO SULLA CENTRALE
                        string info = string.Empty;
                        // A magnetic sensor with input can appear up to three times with the same
                        // serial; the labels of up to three matches are joined by line breaks. For
                        // example, two matches give "A\nB".
                        lstPreEsistenti = ViewModelCentrale.WizardSensoreRiassuntoViewModel.WizardSectionSensoriWirelessItems.Where(c => c.Seriale == resultSensore.Seriale);
						if (lstPreEsistenti.Count() > 0)
						{
							info = lstPreEsistenti.ElementAt(0).Etichetta;
							if (resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Sensore_Magnetico_con_ingresso)
							{
								if (lstPreEsistenti.Count() > 1)
									info += Environment.NewLine + lstPreEsistenti.ElementAt(1).Etichetta;
								if (lstPreEsistenti.Count() > 2)
									info += Environment.NewLine + lstPreEsistenti.ElementAt(2).Etichetta;
							}
						}
                        else // Non è fra gli inseriti...
						{
						    // When no listed item matches, the sensor is looked up by serial in
						    // the local database, and its label is used if it is found.
						    WirelessInfo lstPreEsistentiInDb = await App.db.GetAsyncSensoreBySeriale(resultSensore.Seriale);
						    if (lstPreEsistentiInDb != null)
						        info = lstPreEsistentiInDb.Etichetta;
                        }

					    if (!string.IsNullOrEmpty(info))
						{
							// The callback runs when the user answers: Annulla pops the scanner
							// and Continua resumes scanning. The method returns right away, so the
							// camera stays paused until the user chooses.
							await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.SensoreIdentificatoText, info + Environment.NewLine + " " + PrilaZa.Resx.AppResources.ContinuareScansioneText,
							 PrilaZa.Resx.AppResources.ContinuaText, PrilaZa.Resx.AppResources.AnnullaText, delegate (bool obj)
							 {
								 if (!obj) // Esci dalla scansione
									 ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
								 else // Continua a scansionare
                                     Camera.IsScanning = true;
							 });

                            errore = true;
                            return;
                        }
                        else
                            Camera.IsScanning = true;
					}
                    else
                    {
                        // An unrecognised code just resumes scanning.
                        Camera.IsScanning = true;
                        return;
                    }
                }
            }
            else if (_tipoScansione == TipoScansioneQRCodeType.SENSWIRELESS || _tipoScansione == TipoScansioneQRCodeType.WIRELESS_RICERCA)
            {
                // Sensor mode adds the sensor to the list, while WIRELESS_RICERCA only checks it;
                // both reject unknown serials and any Brand other than "0".
                bool errore = false;
                // Verifico singoli sensori
                SensoreItem resultSensore = App.talmenexManager.GetProdottoWireless(result, ViewModelSensore.IsOnCloud, hasExternalReceiver);

                if (String.IsNullOrEmpty(resultSensore.Seriale))
                    errore = true;

                if (resultSensore.Brand != "0")
                    errore = true;

                IEnumerable<SensoreItem> lstPreEsistenti;
                bool isMaxSirenaIntFwVer = false;

                if (!errore)
                {
                    // Builds a label that is unique in the list. For example, if "Door" and "Door
                    // (1)" exist, the count is 1, so numbering starts at 0, "Door (1)" is tried
                    // and found taken, and "Door (2)" is used. If no "Door" exists, the loop never
                    // runs and the label is unchanged. The query is lazy, so Count() re-evaluates
                    // it against newName on each pass.
                    if (resultSensore.CodiceInterno != (int)eProdottoPrimeStandard.Sensore_Magnetico_con_ingresso)
                    {
						string newName = resultSensore.Etichetta;
						var lstPreEsistentiBase = ViewModelSensore.WizardSectionSensoriWirelessItems.Where(e => e.Etichetta == resultSensore.Etichetta);
						int number = (lstPreEsistentiBase.Count() - 1);
						while (lstPreEsistentiBase.Count() > 0)
						{
							number++;
							newName = resultSensore.Etichetta + " (" + number + ")";
							lstPreEsistentiBase = ViewModelSensore.WizardSectionSensoriWirelessItems.Where(f => f.Etichetta == newName);
						}
						resultSensore.Etichetta = newName;
					}

					//  CONTROLLO SE IL QR CODE LETTO APPARTIENE AD UN SENSORE ANCORA NON INSERITO SULLA CENTRALE
					lstPreEsistenti = ViewModelSensore.WizardSectionSensoriWirelessItems.Where(o => o.Seriale == resultSensore.Seriale);
					// A serial already in the list normally means the sensor is known. Only a
					// magnetic sensor with input that has fewer than three entries may be added
					// again.
					if (lstPreEsistenti.Count() > 0)
					{
						string info = String.Empty;
						info = lstPreEsistenti.ElementAt(0).Etichetta;
						if (resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Sensore_Magnetico_con_ingresso)
						{
							if (lstPreEsistenti.Count() > 1)
								info += Environment.NewLine + lstPreEsistenti.ElementAt(1).Etichetta;
							if (lstPreEsistenti.Count() > 2)
								info += Environment.NewLine + lstPreEsistenti.ElementAt(2).Etichetta;
							// For example, two existing entries set the flag and lead to the
							// add-again prompt, while three entries lead to the plain "identified"
							// message.
							if (lstPreEsistenti.Count() < 3)
								isMaxSirenaIntFwVer = true;
						}

						// Items with the same Codifica give the new label a count suffix; for
						// example, one match turns "Label" into "Label (1)".
						lstPreEsistenti = ViewModelSensore.WizardSectionSensoriWirelessItems.Where(p => p.Codifica == resultSensore.Codifica); // CASO IN CUI CODIFICA SIA UGUALE
						if (lstPreEsistenti.Count() > 0)
						{
							resultSensore.Etichetta = resultSensore.Etichetta + " (" + lstPreEsistenti.Count() + ")";
						}

						string info1 = PrilaZa.Resx.AppResources.SensoreIdentificatoText;
						string info2 = "'" + info + "'" + Environment.NewLine;
						string info3 = String.Empty;
						if (isMaxSirenaIntFwVer)
						{
							info3 = String.Empty;
							string atteText = PrilaZa.Resx.AppResources.AttenzioneText;
							var maxLenght = resultSensore.MaxLenght;
							// These three product codes cap the label length at 14 characters;
							// other products use the sensor's own MaxLenght.
							if (resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Termometro || resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Sensore_Guasto_Tecnico || resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Sensore_Antincendio)
								maxLenght = 14;
							// Asks whether to add the device again and lets the user edit its
							// label in the same prompt.
							var res2 = await UserDialogs.Instance.PromptAsync(new Acr.UserDialogs.PromptConfig
							{
								InputType = InputType.Default,
								Message = PrilaZa.Resx.AppResources.DispositivoText + " " + PrilaZa.Resx.AppResources.MC300Text + " " + "'" + info + "'" + " " + PrilaZa.Resx.AppResources.ScansionatoText + Environment.NewLine + PrilaZa.Resx.AppResources.AggiungiNuovamenteText + " " + PrilaZa.Resx.AppResources.MC300Text + "?",
								OkText = PrilaZa.Resx.AppResources.SiText,
								CancelText = PrilaZa.Resx.AppResources.NoText,
								MaxLength = maxLenght,
								Text = resultSensore.Etichetta,
								Title = PrilaZa.Resx.AppResources.AttenzioneText
							});

							// On Sì the sensor is added with the typed label. Reaching
							// MaxWirelessConfigurabili hides the add button and leaves the
							// scanner; otherwise scanning resumes and the method returns below
							// without a further message.
							if (res2.Ok)
							{
								resultSensore.Etichetta = res2.Text;
								ViewModelSensore.AddItemSensoreListaCommand.Execute(resultSensore);
								if (ViewModelSensore.WizardSectionSensoriWirelessItems.Count >= ViewModelSensore.MaxWirelessConfigurabili)
								{
									Camera.IsScanning = true;
									ViewModelSensore.IsAddVisible = false;
									await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
									return;
								}
								else
									Camera.IsScanning = true;
							}
							else
							{
								// On No nothing is added and scanning resumes.
								Camera.IsScanning = true;
								return;
							}
						}

						// Shown only when the sensor cannot be added again; the answer callback
						// either pops the page or resumes scanning.
						if (!isMaxSirenaIntFwVer)
							await App.dialog.ShowMessage(info1, info2 + " " + PrilaZa.Resx.AppResources.ContinuareScansioneText,
							 PrilaZa.Resx.AppResources.ContinuaText, PrilaZa.Resx.AppResources.AnnullaText, delegate (bool obj)
							 {
								 if (!obj) // Esci dalla scansione
									 ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
								 else // Continua a scansionare
									 Camera.IsScanning = true;
							 });
						errore = true;
						return;
					}
					else
						errore = false;
				}
				else
				{
					alreadyScanned = false;
					Camera.IsScanning = true;
					return;
				}

                // Search mode stops after validation: a new sensor is not added, and scanning
                // resumes.
                if (_tipoScansione == TipoScansioneQRCodeType.WIRELESS_RICERCA)
                {
                    Camera.IsScanning = true;
                    return;
                }

				// The sensor is added before the rename prompt, so the list limit is checked first
				// and the page may close without asking for a label.
				ViewModelSensore.AddItemSensoreListaCommand.Execute(resultSensore);
				if (ViewModelSensore.WizardSectionSensoriWirelessItems.Count >= ViewModelSensore.MaxWirelessConfigurabili)
				{
					Camera.IsScanning = true;
					ViewModelSensore.IsAddVisible = false;
					await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
					return;
				}

				var maxLenght1 = resultSensore.MaxLenght;
				if (resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Termometro || resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Sensore_Guasto_Tecnico || resultSensore.CodiceInterno == (int)eProdottoPrimeStandard.Sensore_Antincendio)
					maxLenght1 = 14;

				// Offers the new sensor's label for editing; any change is written to the list's
				// last item.
				var res = await UserDialogs.Instance.PromptAsync(new Acr.UserDialogs.PromptConfig
				{
					InputType = InputType.Default,
					Message = PrilaZa.Resx.AppResources.DispositivoText + " " + "'" + resultSensore.Etichetta + "'" + " " + PrilaZa.Resx.AppResources.ScansionatoText + Environment.NewLine + PrilaZa.Resx.AppResources.ContinuareScansioneText,
					OkText = PrilaZa.Resx.AppResources.SiText,
					CancelText = PrilaZa.Resx.AppResources.NoText,
					MaxLength = maxLenght1,
					Text = resultSensore.Etichetta,
					Title = PrilaZa.Resx.AppResources.AttenzioneText
				});

				// Both answers apply an edited label; Sì keeps scanning, and No also pops the
				// scanner page.
				if (res.Ok)
				{
					if (resultSensore.Etichetta != res.Text)
						ViewModelSensore.WizardSectionSensoriWirelessItems[ViewModelSensore.WizardSectionSensoriWirelessItems.Count - 1].Etichetta = res.Text;
					Camera.IsScanning = true;
				}
				else
				{
					if (resultSensore.Etichetta != res.Text)
						ViewModelSensore.WizardSectionSensoriWirelessItems[ViewModelSensore.WizardSectionSensoriWirelessItems.Count - 1].Etichetta = res.Text;

					Camera.IsScanning = true;
					await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
				}
			}
        }

        /// <summary>
        /// Uses a fixed external-receiver value of true when decoding. Returns true only for a
        /// recognised serial that is not already in the sensor list. A duplicate shows the
        /// "identified" dialog, whose Continua answer resets alreadyScanned, and then returns
        /// false.
        /// </summary>
        private async Task<bool> getInfoSensoreScansionato(string result)
        {
            bool errore = false;
            // Verifico singoli sensori
            SensoreItem resultSensore = App.talmenexManager.GetProdottoWireless(result, ViewModelSensore.IsOnCloud, true);

            if (String.IsNullOrEmpty(resultSensore.Seriale))
                errore = true;

            if (!errore)
            {
                //  CONTROLLO SE IL QR CODE LETTO APPARTIENE AD UN SENSORE ANCORA NON INSERITO SULLA CENTRALE, SOLO QUANDO SONO ASSOCIATI SENSORI...
                var lstPreEsistenti = ViewModelSensore.WizardSectionSensoriWirelessItems.Where(arg => arg.Seriale == resultSensore.Seriale);
                if (lstPreEsistenti.Count() > 0)
                {
                    string info = String.Empty;
                    info = lstPreEsistenti.ElementAt(0).Etichetta;

                    await App.dialog.ShowMessage(PrilaZa.Resx.AppResources.SensoreIdentificatoText, "'" + info + "'" + Environment.NewLine + " " + PrilaZa.Resx.AppResources.ContinuareScansioneText,
                                                 PrilaZa.Resx.AppResources.ContinuaText, PrilaZa.Resx.AppResources.AnnullaText, delegate (bool obj)
                    {
                        if (!obj) // Esci dalla scansione                                        
                            ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
                        else // Continua a scansionare
                            alreadyScanned = false;
                    });

                    errore = true;
                    return false;
                }
            }
            else
            {
                alreadyScanned = false;
                return false;
            }


            return true;
        }

        /// <summary>
        /// In central mode, clears any previous scan answer so that a stale serial isn't reused. It
        /// also sets initFatto, which makes CheckPermission a no-op from then on.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (_tipoScansione == TipoScansioneQRCodeType.TIPO_CENTRALE)
                ViewModelCentrale.WizardScansioneViewModel.Risposta = String.Empty;

            initFatto = true;
            alreadyScanned = false;
        }

        /// <summary>
        /// Only calls the base implementation; scanning state is not changed when the page leaves.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        #endregion
    }
}
