/*
 * Builds the option lists a wizard step shows for one SIAIP phone entry: call types, encryption
 * types and channel types. Every list lives on the SIAIPItem passed in, and the constructor fills
 * all three straight away, so those collections must already exist when the view model is created.
 * Each refresh method clears its target list and then walks a fixed sequence of options. For each
 * option it looks for an entry with the same key in the phone's matching Backup collection and
 * adds that existing object if one is found, otherwise a freshly built default entry. Only the
 * call-type refresh also fills a second display list, adding one item built from each chosen entry
 * through the single-argument constructor.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PrilaZa.Resx;
using PrilaZa.ViewModel;

namespace PrilaZa
{
    /// <summary>
    /// Holds no list state of its own; everything it builds is written into the SIAIPItem behind
    /// Phone, so the same phone object carries the results to whatever reads it later.
    /// </summary>
    public class WizardNumeriSIAIPProgrammazioneViewModel : ViewModelBaseWizard
    {
        /// <summary>
        /// Backing store for Phone; the refresh methods read through the property, so they always
        /// act on whichever item is currently assigned.
        /// </summary>
        private SIAIPItem _phone;

        /// <summary>
        /// The phone must be non-null, because each refresh call dereferences Phone's collections
        /// at once. The three refreshes write to separate collections (call-type and display lists,
        /// encryption list, channel list), so their order does not change the outcome.
        /// </summary>
        public WizardNumeriSIAIPProgrammazioneViewModel(SIAIPItem phone)
        {
            _phone = phone;
            refreshLstTipoChiamataItems();
            refreshLstEncryptionItems();
            refreshLstCanaleItems();
        }

        public SIAIPItem Phone
        {
            get => _phone;
            // Assigning a new item raises the change notification but does not rebuild any list;
            // call the refresh methods after the assignment if the lists must reflect the new
            // item's backups.
            set
            {
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }

        /// <summary>
        /// Rebuilds sixteen call-type entries: eight event categories, each followed at once by its
        /// restore variant. The order is alarms, tampers, faults, arming, disarming, exclusions,
        /// periodic and emergency, so index 0 is always Allarmi and index 15 is always
        /// EmergenzaRestore.
        /// </summary>
        public void refreshLstTipoChiamataItems()
        {
            // Clearing both lists first keeps repeated calls from piling up entries; after any
            // call each list holds exactly sixteen items, in matching positions.
            Phone.LstTipoChiamataItems.Clear();
            Phone.DisplayTipoChiamataItems.Clear();

            // A default entry carries only a description and a call type; every other field keeps
            // whatever the parameterless constructor sets.
            var item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoAllarmiText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Allarmi;
            // Matching uses TipoChiamata alone, so if the backup holds two entries of the same
            // type the first one wins and the second is never shown. Every backup entry needs a
            // non-null Info_Tel, because the lambda reads it without a check.
            var c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                // The backup object itself goes into the list, so LstTipoChiamataItems and
                // BackupSelectedTipoChiamataItems share that instance, and anything set on it
                // through one collection is visible through the other.
                Phone.LstTipoChiamataItems.Add(c);
                // The display entry is a separate object built from c, so position i in the
                // display list always comes from position i in LstTipoChiamataItems.
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                // With no backup match, the new default item is added. Its display counterpart on
                // the next line is built from this same item, which keeps the two lists aligned.
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            // A restore label is the base text, one space, then Restore_Text. For example, base
            // text "X" and restore text "Y" give "X Y". Only the call type, not this label, is
            // used for matching.
            item.Descrizione = AppResources.EventoAllarmiText + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.AllarmiRestore;
            // c is reassigned for each option; a result left over from the previous lookup never
            // carries into this branch, because every block repeats the lookup before testing c.
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoSabotaggiText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Sabotaggi;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoSabotaggiText + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.SabotaggiRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // The fault entries follow the same lookup-or-default pattern as the alarm and tamper
            // entries above; only the resource text and the call type change.
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoGuastiText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Guasti;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoGuastiText + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.GuastiRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Arming and disarming entries come next, again as a base entry followed by its
            // restore variant.
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoInserimentiText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Inserimenti;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoInserimentiText + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.InserimentiRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoDisinserimentiText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Disinserimenti;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoDisinserimentiText + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Exclusion entries keep the pair pattern, so the even indexes hold the base types and
            // the odd indexes hold their restore types.
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoEsclusioniText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Esclusioni;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventoEsclusioniText + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.EsclusioniRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // The periodic pair takes its label from EventiPeriodici_Text rather than an
            // Evento…Text resource, but it is built and matched the same way.
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventiPeriodici_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Periodici;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventiPeriodici_Text + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.PeriodiciRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // The emergency pair is the last in the sequence. Adding a new call type means
            // repeating this block, and every consumer that relies on the sixteen-entry order must
            // then be checked.
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventiEmergenza_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Emergenza;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = AppResources.EventiEmergenza_Text + " " + AppResources.Restore_Text;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.EmergenzaRestore;
            c = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (c != null)
            {
                Phone.LstTipoChiamataItems.Add(c);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(c));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }
        }

        /// <summary>
        /// Rebuilds the two channel entries, Lan then Nexus. Unlike the call-type method, it fills
        /// only LstCanaleItems and has no display list.
        /// </summary>
        public void refreshLstCanaleItems()
        {
            // The clear runs outside the try block, so an exception here reaches the caller. An
            // exception raised later while building entries stops the method instead, and the list
            // keeps only the entries added before it.
            Phone.LstCanaleItems.Clear();

            try
            {
                var item = new ProgrammazioneCheckboxItem();
                // Channel descriptions are literal strings, not localized resources, so they read
                // the same in every language.
                item.Descrizione = "Lan";
                item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                item.Info_Tel.CanaleTipo = CanaleTipoType.Lan;
                // Matching uses CanaleTipo only. A backup entry found here is added as the same
                // object, so it is shared between BackupSelectedCanaleItems and LstCanaleItems.
                var c = Phone.BackupSelectedCanaleItems.FirstOrDefault(o =>
                    o.Info_Tel.CanaleTipo == item.Info_Tel.CanaleTipo);
                if (c != null)
                {
                    Phone.LstCanaleItems.Add(c);
                }
                else
                {
                    Phone.LstCanaleItems.Add(item);
                }

                item = new ProgrammazioneCheckboxItem();
                // The Nexus entry is always second, after Lan, whether each of them came from the
                // backup or was newly built.
                item.Descrizione = "Nexus";
                item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
                item.Info_Tel.CanaleTipo = CanaleTipoType.Nexus;
                c = Phone.BackupSelectedCanaleItems.FirstOrDefault(o =>
                    o.Info_Tel.CanaleTipo == item.Info_Tel.CanaleTipo);
                if (c != null)
                {
                    Phone.LstCanaleItems.Add(c);
                }
                else
                {
                    Phone.LstCanaleItems.Add(item);
                }
            }
            catch (Exception e)
            {
                var errorMessage = e.StackTrace;
            }
        }

        /// <summary>
        /// Rebuilds four encryption entries in a fixed order: none, AES 128, AES 192, AES 256. No
        /// try block surrounds this method, so any exception, including one from a backup entry
        /// with a null Info_Tel, reaches the caller.
        /// </summary>
        public void refreshLstEncryptionItems()
        {
            Phone.LstEncryptionItems.Clear();

            var item = new ProgrammazioneCheckboxItem();
            // Only the "none" option uses a localized resource; the three AES labels are literal
            // strings.
            item.Descrizione = AppResources.NessunaText;
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.CriptazioneTipo = CriptazioneTipoType.Nessuna;
            // Matching uses CriptazioneTipo alone, so a backup entry keeps its own description and
            // other fields even if they differ from the defaults built here.
            var c = Phone.BackupSelectedEncryptionItems.FirstOrDefault(o =>
                o.Info_Tel.CriptazioneTipo == item.Info_Tel.CriptazioneTipo);
            if (c != null)
            {
                // As with the other lists, the backup instance is added as it is, so it is shared
                // with BackupSelectedEncryptionItems.
                Phone.LstEncryptionItems.Add(c);
            }
            else
            {
                Phone.LstEncryptionItems.Add(item);
            }

            item = new ProgrammazioneCheckboxItem();
            // Each AES entry differs from its neighbours only in its label and its CriptazioneTipo
            // value; the lookup-or-default logic is the same for all four.
            item.Descrizione = "AES 128";
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.CriptazioneTipo = CriptazioneTipoType.AES_128;
            c = Phone.BackupSelectedEncryptionItems.FirstOrDefault(o =>
                o.Info_Tel.CriptazioneTipo == item.Info_Tel.CriptazioneTipo);
            if (c != null)
            {
                Phone.LstEncryptionItems.Add(c);
            }
            else
            {
                Phone.LstEncryptionItems.Add(item);
            }

            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = "AES 192";
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.CriptazioneTipo = CriptazioneTipoType.AES_192;
            c = Phone.BackupSelectedEncryptionItems.FirstOrDefault(o =>
                o.Info_Tel.CriptazioneTipo == item.Info_Tel.CriptazioneTipo);
            if (c != null)
            {
                Phone.LstEncryptionItems.Add(c);
            }
            else
            {
                Phone.LstEncryptionItems.Add(item);
            }

            // The last entry is AES 256; after any call the list holds exactly four items, one per
            // encryption type.
            item = new ProgrammazioneCheckboxItem();
            item.Descrizione = "AES 256";
            item.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            item.Info_Tel.CriptazioneTipo = CriptazioneTipoType.AES_256;
            c = Phone.BackupSelectedEncryptionItems.FirstOrDefault(o =>
                o.Info_Tel.CriptazioneTipo == item.Info_Tel.CriptazioneTipo);
            if (c != null)
            {
                Phone.LstEncryptionItems.Add(c);
            }
            else
            {
                Phone.LstEncryptionItems.Add(item);
            }
        }
    }
}
