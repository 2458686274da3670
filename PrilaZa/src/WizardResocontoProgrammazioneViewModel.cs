/*
 * Builds the rows of a programming recap screen from a ProgrammazioneContainer. LoadItemsCommand
 * runs ExecuteLoadItemsCommand, which checks connectivity and IsBusy, then clears
 * WizardResocontoItems and refills it. In cloud mode it adds one row per section that is flagged
 * as programmed; otherwise it adds a single QR-code row. ProgContainer must be assigned before the
 * command runs. Every row starts with the same faded opacity and fill color. Exceptions are
 * reported to App Center and shown in a dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrilaZa.Models;
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardResocontoProgrammazioneViewModel : ViewModelBaseWizard
    {
        /// <summary>
        /// This is null after construction and is dereferenced without a check by
        /// ExecuteLoadItemsCommand.
        /// </summary>
        ProgrammazioneContainer _progContainer;
        /// <summary>
        /// Loading clears and refills this instance in place. Replacing it through the setter
        /// raises no change notification.
        /// </summary>
        private ObservableCollection<ProgrammazioneCheckboxItem> _wizardResocontoItems = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public WizardResocontoProgrammazioneViewModel()
        {
        }

        public ProgrammazioneContainer ProgContainer
        {
            get { return _progContainer; }
            set { _progContainer = value; }
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> WizardResocontoItems
        {
            get { return _wizardResocontoItems; }
            set { _wizardResocontoItems = value; }
        }

        private Command loadItemsCommand;
        /// <summary>
        /// The command is created on first read and cached, so every later read returns the same
        /// instance.
        /// </summary>
        public Command LoadItemsCommand => loadItemsCommand ?? (loadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand()));

        private string[] _opacita;
        public string[] Opacita
        {
            get { return _opacita; }
            set
            {
                _opacita = value;
                // The notification is raised under the name "Opacita[]", so only listeners for
                // that exact name react.
                OnPropertyChanged("Opacita[]");
            }
        }

        /// <summary>
        /// Rows are added in a fixed order, and only for sections the container reports. Each row's
        /// Id identifies its section, not its position in the list.
        /// </summary>
        private async Task ExecuteLoadItemsCommand()
        {
            // Being offline stops the load only when Settings.IsInternetRequired is true. In that
            // case the dialog is shown and the list keeps its previous rows. This check runs
            // before the busy check, so the dialog appears even during a running load.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet && Settings.IsInternetRequired == true)
            {
                await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText);
                return;
            }

            // A second run that starts while the first is still awaiting returns here and leaves
            // the list untouched.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                // The list is cleared first so repeated loads do not duplicate rows.
                WizardResocontoItems.Clear();
                ProgrammazioneCheckboxItem itemEsito = null;
                // If isCloud is true, rows come from the section flags below. If it is false, only
                // the QR-code row is added.
                if (ProgContainer.isCloud) // Se C'è una connessione Internet possibile
                {
                    #region ITEM PIN E DESCRIZIONE
                    // The flag is a nullable comparison, so both null and false skip the row.
                    if (ProgContainer.IsAggiornaPIN != null && ProgContainer.IsAggiornaPIN == true)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 0;
                        itemEsito.Descrizione = AppResources.ProgPINInstallatoreText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }

                    if (ProgContainer.IsAggiornaDescrizione != null && ProgContainer.IsAggiornaDescrizione == true)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        // Ids do not follow the add order. Rows are added as PIN 0, description 2,
                        // language 1, Wi-Fi 4, areas 3, scenarios 5, wired terminals 6, numbers 7
                        // and wireless sensors 8.
                        itemEsito.Id = 2;
                        itemEsito.Descrizione = AppResources.ProgDescCentraleText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }

                    if (ProgContainer.ProgLingua != null && ProgContainer.ProgLingua.IsProgrammata != null && ProgContainer.ProgLingua.IsProgrammata == true)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 1;
                        itemEsito.Descrizione = AppResources.Wiz_ChangeLanguageItem_Text;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }

                    if (ProgContainer.ProgWifi != null && ProgContainer.ProgWifi.IsProgrammata != null && ProgContainer.ProgWifi.IsProgrammata == true)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 4;
                        itemEsito.Descrizione = AppResources.Wiz_Wifi_Text;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }

                    #endregion

                    #region AREE e SCENARI e TC
                    // Areas also need a non-empty LstAree. A section that is flagged as programmed
                    // but has no areas adds no row.
                    if (ProgContainer.ProgAree != null && ProgContainer.ProgAree.IsProgrammata != null && ProgContainer.ProgAree.IsProgrammata == true && ProgContainer.ProgAree.LstAree.Count > 0)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 3;
                        itemEsito.Descrizione = AppResources.ProgAreeText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }

                    if (ProgContainer.ProgScenari != null && ProgContainer.ProgScenari.IsProgrammata != null && ProgContainer.ProgScenari.IsProgrammata == true && ProgContainer.ProgScenari.LstScenari.Count > 0)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 5;
                        itemEsito.Descrizione = AppResources.ProgScenariText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }

                    // Unlike areas and scenarios, wired terminals need only the flag and no list
                    // count.
                    if (ProgContainer.ProgTerminaliCablati != null && ProgContainer.ProgTerminaliCablati.IsProgrammata != null && ProgContainer.ProgTerminaliCablati.IsProgrammata == true)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 6;
                        itemEsito.Descrizione = AppResources.ProgTCText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }
                    #endregion
                    #region NUMERI TELEFONICI E PUSHNOTIFICATIONS
                    // Three number sources share a single row with Id 7. The first source that is
                    // programmed and has entries sets the flag, and the later checks are skipped.
                    // For example, if the telephone list is empty but the SIA-IP list has 2
                    // entries, exactly one row is added.
                    bool hasToShowNumTel = false;
                    if (ProgContainer.ProgNumeriTelefonici != null && ProgContainer.ProgNumeriTelefonici.IsProgrammata != null && ProgContainer.ProgNumeriTelefonici.IsProgrammata == true && ProgContainer.ProgNumeriTelefonici.LstNumeriTelefonici.Count > 0)
                    {
                        hasToShowNumTel = true;
                    }
                    if (hasToShowNumTel == false && ProgContainer.ProgNumeriContactID != null && ProgContainer.ProgNumeriContactID.IsProgrammata != null && ProgContainer.ProgNumeriContactID.IsProgrammata == true && ProgContainer.ProgNumeriContactID.LstNumeriTelefonici.Count > 0)
                    {
                        hasToShowNumTel = true;
                    }
                    if (hasToShowNumTel == false && ProgContainer.ProgNumeriSIAIP != null && ProgContainer.ProgNumeriSIAIP.IsProgrammata != null && ProgContainer.ProgNumeriSIAIP.IsProgrammata == true && ProgContainer.ProgNumeriSIAIP.LstNumeriTelefonici.Count > 0)
                    {
                        hasToShowNumTel = true;
                    }

                    if (hasToShowNumTel == true)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 7;
                        itemEsito.Descrizione = AppResources.ProgNumTelText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }
                    #endregion

                    #region Sensori WIRELESS
                    // The wireless row needs a non-empty lstSensori in addition to the flag.
                    if (ProgContainer.ProgSensori != null && ProgContainer.ProgSensori.IsProgrammata != null && ProgContainer.ProgSensori.IsProgrammata == true && ProgContainer.ProgSensori.lstSensori.Count > 0)
                    {
                        itemEsito = new ProgrammazioneCheckboxItem();
                        itemEsito.Id = 8;
                        itemEsito.Descrizione = AppResources.ProgSensWirelessText;
                        itemEsito.StartImageOpacita = "0.3";
                        itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                        WizardResocontoItems.Add(itemEsito);
                    }
                    #endregion
                }
                else // Invece se non c'è una connessione a Internet possibile o è offline
                {
                    // The offline row reuses Id 0, the same Id the PIN row uses in cloud mode, but
                    // with QR-code text.
                    itemEsito = new ProgrammazioneCheckboxItem();
                    itemEsito.Id = 0;
                    itemEsito.Descrizione = AppResources.ProgGenQRCodeText;
                    itemEsito.StartImageOpacita = "0.3";
                    itemEsito.StartImageFillColor = "#5b99cb"; // Standard Color
                    WizardResocontoItems.Add(itemEsito);
                }
            }
            catch (Exception ex)
            {
                // The error is tracked and then shown with the method name and message. Because it
                // is swallowed here, execution continues to reset IsBusy.
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AlertVM ExecuteLoadItemsCommand: " + ex.Message, AppResources.ContinuaText);
            }

            // This runs after both success and a caught exception. It is not reached after the
            // connectivity return, which never set IsBusy.
            IsBusy = false;
        }
    }
}
