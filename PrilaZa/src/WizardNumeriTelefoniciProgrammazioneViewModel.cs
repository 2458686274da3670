/*
 * Builds the fixed list of sixteen call-type checkboxes that a wizard page shows for one
 * TelefoniItem. There are eight event kinds (alarm, sabotage, fault, arming, disarming, exclusion,
 * periodic, emergency), and each is followed by its restore variant. The constructor stores the
 * phone and at once runs refreshLstTipoChiamataItems, which empties the phone's two lists and
 * refills them in that fixed order. For each call type it reuses the first matching entry from the
 * phone's BackupSelectedTipoChiamataItems; only when there is none does it use a new default entry
 * labelled from AppResources. The two lists stay paired by position.
 */
using PrilaZa.Resx;
using PrilaZa.ViewModel;
using System.Linq;

namespace PrilaZa
{
    /// <summary>
    /// Wizard step view model whose only state is the phone it edits; every list it fills lives on
    /// that phone object, not in this class.
    /// </summary>
    public class WizardNumeriTelefoniciProgrammazioneViewModel : ViewModelBaseWizard
    {
        /// <summary>
        /// Backing field for Phone; the refresh reads it through the property, never directly.
        /// </summary>
        TelefoniItem _phone;

        /// <summary>
        /// phone must be non-null, and its LstTipoChiamataItems, DisplayTipoChiamataItems and
        /// BackupSelectedTipoChiamataItems must already exist, because the refresh below runs
        /// straight away and dereferences all three.
        /// </summary>
        public WizardNumeriTelefoniciProgrammazioneViewModel(TelefoniItem phone)
        {
            // Assigned through the property rather than the field, so the Phone change
            // notification fires here too.
            Phone = phone;
            // Must come after Phone is assigned, since the refresh reaches every list through
            // Phone; running it first would dereference a null field.
            refreshLstTipoChiamataItems();
        }

        public TelefoniItem Phone
        {
            get { return _phone; }
            // Raises the change notification on every assignment, even when the same object is set
            // again. Assigning a different phone does not rebuild its lists;
            // refreshLstTipoChiamataItems has to be called afterwards for that.
            set { _phone = value; OnPropertyChanged("Phone"); }
        }


        /// <summary>
        /// Can be called again at any time: each call starts by clearing both lists, so repeated
        /// calls never pile up entries and always leave exactly sixteen in each. Order is fixed,
        /// with each event kind immediately followed by its restore kind, so index 0 is alarms, 1
        /// alarm restore, 2 sabotage, and so on up to 15 for emergency restore.
        /// </summary>
        public void refreshLstTipoChiamataItems()
        {
            // Both lists are cleared, not just one, so they start equal in length and index i of
            // the display list keeps matching index i of LstTipoChiamataItems. The backup list is
            // left untouched, which is what the lookups below depend on.
            Phone.LstTipoChiamataItems.Clear();
            // After this line both lists are empty until the first alarm entry is added; anything
            // bound to them sees the intermediate states.
            Phone.DisplayTipoChiamataItems.Clear();

            //Event area alarm
            ProgrammazioneCheckboxItem o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoAllarmiText,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Allarmi
                }
            };

            // Inside the lambda, o names each backup item being tested and hides the default item
            // built just above; the predicate compares call types only. If the backup list holds
            // several alarm entries only the first counts, and a backup entry with a null Info_Tel
            // would throw here.
            ProgrammazioneCheckboxItem x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Allarmi);
            // A match means the default item o built above is discarded, so the backup entry's own
            // description and settings win over the resource text.
            if (x != null)
            {
                // Adds the very object held in the backup list, so changes made through
                // LstTipoChiamataItems also show up in BackupSelectedTipoChiamataItems.
                Phone.LstTipoChiamataItems.Add(x);
                // The display list gets a separate object built from the same item through the
                // single-item constructor, so the two lists never hold the same instance.
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                // No saved alarm entry: the new default goes in, with only its description and
                // call type set.
                Phone.LstTipoChiamataItems.Add(o);
                // The display copy is built from the default in the same way as from a saved
                // entry, so both branches leave the lists with the same shape.
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event area alarm Restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoAllarmiText+" "+AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.AllarmiRestore
                }
            };

            // Same lookup for the restore kind. Its default label is the alarm text, a space, then
            // the restore text, so both labels share a prefix.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.AllarmiRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event sabotage
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoSabotaggiText,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Sabotaggi
                }
            };

            // The pattern repeats for each remaining call type. A new type has to be handled in
            // both branches and in the same position in both lists, or the pairing by index
            // breaks.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Sabotaggi);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event sabotage Restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoSabotaggiText+" "+AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.SabotaggiRestore
                }
            };

            // Sabotage restore lands at index 3 regardless of where it sits in the backup list.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.SabotaggiRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event faults
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoGuastiText,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Guasti
                }
            };

            // Faults take index 4 and their restore index 5; only the fixed order here decides
            // positions, never the order of the backup list.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Guasti);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event faults Restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoGuastiText + " " + AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.GuastiRestore
                }
            };

            // A saved fault-restore entry is matched on GuastiRestore alone, so a saved Guasti
            // entry never fills this slot.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.GuastiRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event arming
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoInserimentiText,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Inserimenti
                }
            };

            // Arming takes index 6; its label comes straight from EventoInserimentiText when no
            // saved entry exists.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Inserimenti);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event arming restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoInserimentiText + " " + AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.InserimentiRestore
                }
            };

            // Arming restore, index 7.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.InserimentiRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event disarming
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoDisinserimentiText,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Disinserimenti
                }
            };

            // Disarming takes index 8 and its restore index 9.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Disinserimenti);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event disarming Restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoDisinserimentiText + " " + AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore
                }
            };

            // As with every restore slot, the default label is built by joining two resource
            // strings with a single space.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.DisinserimentiRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event exclusions
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoEsclusioniText,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Esclusioni
                }
            };

            // Exclusions take index 10 and their restore index 11.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Esclusioni);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event exclusions restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventoEsclusioniText + " " + AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.EsclusioniRestore
                }
            };

            // Exclusion restore reuses the backup object itself when found, as every other slot
            // does.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.EsclusioniRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event periodic
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventiPeriodici_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Periodici
                }
            };

            // Periodic events take index 12; the label comes from EventiPeriodici_Text.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Periodici);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event periodic restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventiPeriodici_Text + " " + AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.PeriodiciRestore
                }
            };

            // Periodic restore, index 13.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.PeriodiciRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }


            //Event emergency
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventiEmergenza_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.Emergenza
                }
            };

            // Emergency takes index 14.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.Emergenza);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

            //Event emergency restore
            o = new ProgrammazioneCheckboxItem
            {
                Descrizione = AppResources.EventiEmergenza_Text + " " + AppResources.Restore_Text,
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    TipoChiamata = NumeroTelefonicoTipologieChiamateType.EmergenzaRestore
                }
            };

            // Last slot, index 15. Backup entries whose call type is none of these sixteen are
            // never added to either list, and a second entry with an already used type is ignored.
            x = Phone.BackupSelectedTipoChiamataItems.FirstOrDefault(o => o.Info_Tel.TipoChiamata == NumeroTelefonicoTipologieChiamateType.EmergenzaRestore);
            if (x != null)
            {
                Phone.LstTipoChiamataItems.Add(x);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(x));
            }
            else
            {
                // When this branch or the one above finishes, both lists hold sixteen entries,
                // paired by position.
                Phone.LstTipoChiamataItems.Add(o);
                Phone.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(o));
            }

        }
    }
}
