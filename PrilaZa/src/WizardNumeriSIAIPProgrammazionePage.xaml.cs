/*
 * Snapshots a phone entry's programming settings when the page is built, and later writes that
 * snapshot back, recolours the entry's outline by validity and pops the page. The constructor
 * copies each editable value and the three selection lists of ViewModel.Phone into its Backup
 * fields. OnClick copies them back the other way, discarding edits made through the bound page
 * since construction. OnAppearing and OnDisappearing pair a MessagingCenter subscription that
 * opens the events list for the same phone only while the page is visible.
 */
using AiForms.Renderers;
using PrilaZa.Resx;
using PrilaZa.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardNumeriSIAIPProgrammazionePage : ContentPage
    {
        /// <summary>
        /// Same object as BindingContext, kept typed so the handlers reach Phone without casting.
        /// </summary>
        WizardNumeriSIAIPProgrammazioneViewModel ViewModel;

        public WizardNumeriSIAIPProgrammazionePage(WizardNumeriSIAIPProgrammazioneViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
            this.ViewModel = vm;
            Title = AppResources.ProgrammazioneText;

            //Per eventuale annullamento
            this.ViewModel.Phone.BackupAlternaCanaliEnabled = this.ViewModel.Phone.AlternaCanaliEnabled;
            ViewModel.Phone.BackupIsPollingEnabled = ViewModel.Phone.IsPollingEnabled;
            ViewModel.Phone.BackupEtichetta = ViewModel.Phone.Etichetta;
            ViewModel.Phone.BackupIP = ViewModel.Phone.IP;
            ViewModel.Phone.BackupCodiceCliente = ViewModel.Phone.CodiceCliente;
            ViewModel.Phone.BackupShowHexValue = ViewModel.Phone.ShowHexValue;
            ViewModel.Phone.BackupKey = ViewModel.Phone.Key;
            ViewModel.Phone.BackupIsCriptato = ViewModel.Phone.IsCriptato;
            ViewModel.Phone.BackupMaxLenghtKey = ViewModel.Phone.MaxLenghtKey;

            ViewModel.Phone.BackupPort = this.ViewModel.Phone.Port;
            this.ViewModel.Phone.BackupPortNexus = this.ViewModel.Phone.PortNexus;

            // Each backup list is cleared before refilling, so items left by an earlier page over
            // the same Phone are not mixed in; only list membership is copied.
            ViewModel.Phone.BackupSelectedTipoChiamataItems.Clear();
            foreach (ProgrammazioneCheckboxItem item in ViewModel.Phone.SelectedTipoChiamataItems)
            {
                ViewModel.Phone.BackupSelectedTipoChiamataItems.Add(item);
            }
            ViewModel.Phone.BackupSelectedEncryptionItems.Clear();
            foreach (ProgrammazioneCheckboxItem item in ViewModel.Phone.SelectedEncryptionItems)
            {
                ViewModel.Phone.BackupSelectedEncryptionItems.Add(item);
            }
            ViewModel.Phone.BackupSelectedCanaleItems.Clear();
            foreach(ProgrammazioneCheckboxItem item in ViewModel.Phone.SelectedCanaleItems)
            {
                ViewModel.Phone.BackupSelectedCanaleItems.Add(item);
            }

        }

        async void OnClick(object sender, EventArgs e)
        {
            this.ViewModel.Phone.isScreenConfermato = true;
            this.ViewModel.Phone.isFirstTime = true;

            // Values are restored before the validity checks below, so the outline colour reflects
            // the restored state rather than the edits.
            ViewModel.Phone.Etichetta = ViewModel.Phone.BackupEtichetta;
            ViewModel.Phone.IP = ViewModel.Phone.BackupIP;
            ViewModel.Phone.Port = ViewModel.Phone.BackupPort;
            ViewModel.Phone.PortNexus = ViewModel.Phone.BackupPortNexus;
            ViewModel.Phone.CodiceCliente = ViewModel.Phone.BackupCodiceCliente;
            ViewModel.Phone.MaxLenghtKey = ViewModel.Phone.BackupMaxLenghtKey;
            ViewModel.Phone.IsCriptato = ViewModel.Phone.BackupIsCriptato;
            ViewModel.Phone.IsPollingEnabled = ViewModel.Phone.BackupIsPollingEnabled;
            ViewModel.Phone.AlternaCanaliEnabled = ViewModel.Phone.BackupAlternaCanaliEnabled;
            ViewModel.Phone.ShowHexValue = ViewModel.Phone.BackupShowHexValue;
            if (ViewModel.Phone.ShowHexValue)
            {
                // When the restored ShowHexValue is true, the backed-up key goes through
                // EntryHelper.HexToAscii and the result overwrites BackupKey itself before being
                // copied into Key.
                ViewModel.Phone.BackupKey = EntryHelper.HexToAscii(ViewModel.Phone.BackupKey);
            }
            ViewModel.Phone.Key = ViewModel.Phone.BackupKey;

            // Lists are cleared and refilled from the backups; the Count checks below read these
            // restored lists.
            ViewModel.Phone.SelectedTipoChiamataItems.Clear();
            foreach (ProgrammazioneCheckboxItem item in ViewModel.Phone.BackupSelectedTipoChiamataItems)
            {
                ViewModel.Phone.SelectedTipoChiamataItems.Add(item);
            }
            ViewModel.Phone.SelectedEncryptionItems.Clear();
            foreach (ProgrammazioneCheckboxItem item in ViewModel.Phone.BackupSelectedEncryptionItems)
            {
                ViewModel.Phone.SelectedEncryptionItems.Add(item);
            }
            ViewModel.Phone.SelectedCanaleItems.Clear();
            foreach(ProgrammazioneCheckboxItem item in ViewModel.Phone.BackupSelectedCanaleItems)
            {
                ViewModel.Phone.SelectedCanaleItems.Add(item);
            }

            if (ViewModel.Phone.IsBeingDeleted)
            { 
                // A phone being deleted gets the normal colour and skips the required-field check.
                ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            } 
            else
            {
                //Gestisco l'errore di telefono con valori mancanti
                if (ViewModel.Phone.SelectedTipoChiamataItems.Count == 0
                    || ViewModel.Phone.SelectedTipoNumeroTelefonicoItems.Count == 0
                    || ViewModel.Phone.SelectedEncryptionItems.Count == 0
                    || ViewModel.Phone.SelectedCanaleItems.Count == 0
                    || String.IsNullOrEmpty(ViewModel.Phone.IP)
                    || String.IsNullOrEmpty(ViewModel.Phone.Port)
                    || ViewModel.Phone.IsURL == null
                    || ViewModel.Phone.IsURL.Value
                    || String.IsNullOrEmpty(ViewModel.Phone.CodiceCliente)
                    || String.IsNullOrEmpty(ViewModel.Phone.Etichetta))
                {
                    // Red marks the entry as incomplete: any empty selection list, an empty IP,
                    // Port, CodiceCliente or Etichetta, or IsURL null or true.
                    // SelectedTipoNumeroTelefonicoItems is checked but never backed up or restored
                    // here, so its current contents count.
                    ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                }
                else
                {
                    ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                }
            }

            //Gestisco l'errore di telefono criptato senza chiave
            if (ViewModel.Phone.OutlineColor != (Color)Application.Current.Resources["RedErrorBoxColor"]
                && !ViewModel.Phone.IsBeingDeleted
                && ViewModel.Phone.SelectedEncryptionItems.Count > 0
                && ViewModel.Phone.SelectedEncryptionItems[0].Info_Tel.CriptazioneTipo != 0
                && string.IsNullOrEmpty(ViewModel.Phone.Key))
            {
                // Runs only when the entry is not already red and not being deleted, and reads
                // only the first encryption item: for example, all fields filled, first item
                // CriptazioneTipo 1 and an empty Key turns the outline red.
                ViewModel.Phone.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }

            // Pops through the Detail navigation of the RootPage, which the cast requires MainPage
            // to be.
            await ((RootPage)Application.Current.MainPage).Detail.Navigation.PopAsync(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            //Inoltro a pagina eventi associati a questo numero telefonico
            MessagingCenter.Unsubscribe<PhoneItem>(this, "OpenEventsPage");
            // Unsubscribing first keeps a single handler when the page appears more than once; the
            // handler ignores the sender and opens the events list modally for this page's phone.
            MessagingCenter.Subscribe<PhoneItem>(this, "OpenEventsPage", async (sender) =>
            {
                await this.Navigation.PushModalAsync(new NavigationPage(new WizardNumeriTelefoniciEventsListPage(ViewModel.Phone)));
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Removing the subscription stops a hidden page from pushing the events list.
            MessagingCenter.Unsubscribe<PhoneItem>(this, "OpenEventsPage");
        }
    }
}
