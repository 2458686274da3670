/*
 * Builds, for one ContactIDItem, the fixed list of sixteen call-type checkboxes for a wizard step,
 * pairing each event family with its restore variant. The constructor stores the phone through
 * Phone and then calls refreshLstTipoChiamataItems. That method clears the phone's
 * LstTipoChiamataItems and DisplayTipoChiamataItems and refills them in one fixed order. For each
 * call type it reuses the first matching entry from the phone's BackupSelectedTipoChiamataItems,
 * or a new default entry when none matches, so whatever state those backup entries hold carries
 * into the lists. The display list gets new items built from the chosen entries, never the entries
 * themselves.
 */
using System.Linq;
using static PrilaZa.ProgrammazioneCheckboxItem;

namespace PrilaZa
{
    public class WizardNumeriContactIDProgrammazioneViewModel : ViewModel.ViewModelBaseWizard
    {
        /// <summary>
        /// Backing field for Phone. The constructor assigns through the property, so the change
        /// event fires before the lists are built.
        /// </summary>
        private ContactIDItem _phone;

        public WizardNumeriContactIDProgrammazioneViewModel(ContactIDItem phone)
        {
            Phone = phone;
            // The lists are filled only after Phone is set, because the refresh reads every
            // collection from it.
            refreshLstTipoChiamataItems();
            
        }

        private ProgrammazioneCheckboxItem selectedTipoChiamataItems;

        public ContactIDItem Phone
        {
            get => _phone;
            set
            {
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }
        public ProgrammazioneCheckboxItem SelectedTipoChiamataItems
        {
            get => selectedTipoChiamataItems;
            set
            {
                selectedTipoChiamataItems = value;
                OnPropertyChanged("SelectedTipoChiamataItems");
            }
        }

        /// <summary>
        /// Every block follows one pattern. It builds a default item with a localized description
        /// and a TipoChiamata, searches the backup for that TipoChiamata, then adds one entry to
        /// each list. Phone and its three collections must be non-null. A backup entry's type
        /// decides only whether it is picked; its position comes from the order of the blocks here,
        /// so reordering the blocks moves every entry.
        /// </summary>
        public void refreshLstTipoChiamataItems()
        {
            // Clearing both lists first means repeated calls do not pile up entries: each call
            // leaves exactly sixteen in each. The backup collection is only read, never cleared or
            // changed.
            Phone.LstTipoChiamataItems.Clear();
            Phone.DisplayTipoChiamataItems.Clear();

            // First pair, Allarmi at position 0. The default item is used only when the backup has
            // no entry of this type.
            var item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoAllarmiText;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Allarmi;

            // FirstOrDefault returns the first backup entry with the same TipoChiamata. If the
            // backup holds duplicates of one type, the later ones are ignored.
            ProgrammazioneCheckboxItem cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
            if (cbTelTemp != null)
            {
                // The logic list receives the backup instance itself, while the display list gets
                // a separate object built from it. The two lists therefore never share an object
                // for this row.
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                // No backup match, so the freshly built default goes into the logic list, and
                // another object built from it goes into the display list.
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }
           
           // item is reused for each block. Restore entries join the base text, a space and
           // Restore_Text: base text A and restore text R give the description "A R".
           item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoAllarmiText + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.AllarmiRestore;

            // The lambda reads item when it runs. FirstOrDefault runs right away, so it compares
            // against AllarmiRestore, not the previous type.
            cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Sabotaggi at position 2. Base types take even positions and their restore variants
            // the odd position after them.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoSabotaggiText;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Sabotaggi;

             // If any backup entry has a null Info_Tel, this lambda throws a
             // NullReferenceException. The same holds for every lookup in this method.
             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // SabotaggiRestore at position 3.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoSabotaggiText + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.SabotaggiRestore;

             // When a backup entry matches, it keeps its own Descrizione. The joined text built
             // above appears only on the fallback item.
             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Guasti at position 4.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoGuastiText;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Guasti;

            cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // GuastiRestore at position 5.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoGuastiText + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.GuastiRestore;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }


            // Inserimenti at position 6.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoInserimentiText;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Inserimenti;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // InserimentiRestore at position 7.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoInserimentiText + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.InserimentiRestore;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Disinserimenti at position 8.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoDisinserimentiText;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Disinserimenti;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // DisinserimentiRestore at position 9.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoDisinserimentiText + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Esclusioni at position 10.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoEsclusioniText;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Esclusioni;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // EsclusioniRestore at position 11.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventoEsclusioniText + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.EsclusioniRestore;

            cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Periodici at position 12. Its description comes from EventiPeriodici_Text, not from
            // an Evento-prefixed resource like the earlier ones.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventiPeriodici_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Periodici;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // PeriodiciRestore at position 13. Its description is the same periodic text with
            // Restore_Text appended.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventiPeriodici_Text + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.PeriodiciRestore;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);
             
            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // Emergenza at position 14.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventiEmergenza_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.Emergenza;

             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            // EmergenzaRestore at position 15, the last entry. After this block each list holds
            // sixteen items.
            item = new ProgrammazioneCheckboxItem();

            item.Descrizione = Resx.AppResources.EventiEmergenza_Text + " " + Resx.AppResources.Restore_Text;
            item.Info_Tel = new Info_Telefono();
            item.Info_Tel.TipoChiamata = NumeroTelefonicoTipologieChiamateType.EmergenzaRestore;

             // Backup entries whose TipoChiamata is none of the sixteen searched here never reach
             // either list.
             cbTelTemp = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == item.Info_Tel.TipoChiamata);

            if (cbTelTemp != null)
            {
                Phone.LstTipoChiamataItems.Add(cbTelTemp);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(cbTelTemp));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(item);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
            }
        }
    }
}
