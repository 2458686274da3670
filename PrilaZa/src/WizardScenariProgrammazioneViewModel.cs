/*
 * Supplies the lists for a scenario programming wizard step: a collection of area items, plus a
 * fixed five-entry list of insertion choices built in the constructor. Each choice pairs a display
 * text with a ScenarioAreaStatoType value, and SelectedTipoInserimentoItems holds the one
 * currently picked.
 */
using PrilaZa.ViewModel;
using System.Collections.ObjectModel;
using PrilaZa.Resx;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardScenariProgrammazioneViewModel : ViewModelBaseWizard
    {
        #region Costruttore

        public WizardScenariProgrammazioneViewModel()
        {
            // Field initializers run before this body, so the collection already exists when it is
            // filled.
            refreshLstTipoInserimentoItems();
        }
        #endregion Costruttore

        #region Metodi
        #endregion Metodi


        #region VAR
        /// <summary>
        /// This class never adds items to it; it starts empty.
        /// </summary>
        private ObservableCollection<ScenarioAreeItem> lstAreeItems = new ObservableCollection<ScenarioAreeItem>();
        private ObservableCollection<ProgrammazioneCheckboxItem> lstTipoInserimentoItems = new ObservableCollection<ProgrammazioneCheckboxItem>();
        /// <summary>
        /// Not set by refreshLstTipoInserimentoItems, so it stays null until a binding or caller
        /// assigns it.
        /// </summary>
        ProgrammazioneCheckboxItem selectedTipoInserimentoItems;

        #endregion VAR


        #region Property
        public ObservableCollection<ScenarioAreeItem> LstAreeItems
        {
            get { return lstAreeItems; }
            set
            {
                lstAreeItems = value;
                OnPropertyChanged("LstAreeItems");
            }
        }
        public ObservableCollection<ProgrammazioneCheckboxItem> LstTipoInserimentoItems
        {
            get { return lstTipoInserimentoItems; }
            set
            {
                lstTipoInserimentoItems = value;
                OnPropertyChanged("LstTipoInserimentoItems");
            }
        }
        public ProgrammazioneCheckboxItem SelectedTipoInserimentoItems
        {
            get { return selectedTipoInserimentoItems; }
            set { selectedTipoInserimentoItems = value; OnPropertyChanged("SelectedTipoInserimentoItems"); }
        }

        public void refreshLstTipoInserimentoItems()
        {
            // Clears and refills the same collection instead of replacing it, so views bound to it
            // see the change and repeated calls never duplicate entries.
            LstTipoInserimentoItems.Clear();

            // The placeholder comes first, shown as "-" and mapped to Sconosciuto;
            // Inserita_Totale, Inserita_Parziale, Istantaneo and Disinserito follow in that fixed
            // order.
            ProgrammazioneCheckboxItem c = new ProgrammazioneCheckboxItem();
            c.Descrizione = "-";
            c.Info_Scena = new ProgrammazioneCheckboxItem.Info_Scenario();
            c.Info_Scena.TipoInserimento = ScenarioAreaStatoType.Sconosciuto;
            LstTipoInserimentoItems.Add(c);

            c = new ProgrammazioneCheckboxItem();
            c.Descrizione = AppResources.WizScenarioAreaInserita;
            c.Info_Scena = new ProgrammazioneCheckboxItem.Info_Scenario();
            c.Info_Scena.TipoInserimento = ScenarioAreaStatoType.Inserita_Totale;
            LstTipoInserimentoItems.Add(c);

            c = new ProgrammazioneCheckboxItem();
            c.Descrizione = AppResources.WizScenarioAreaParziale;
            c.Info_Scena = new ProgrammazioneCheckboxItem.Info_Scenario();
            c.Info_Scena.TipoInserimento = ScenarioAreaStatoType.Inserita_Parziale;
            LstTipoInserimentoItems.Add(c);

            c = new ProgrammazioneCheckboxItem();
            c.Descrizione = AppResources.WizScenarioAreaIstantaneo;
            c.Info_Scena = new ProgrammazioneCheckboxItem.Info_Scenario();
            c.Info_Scena.TipoInserimento = ScenarioAreaStatoType.Istantaneo;
            LstTipoInserimentoItems.Add(c);

            c = new ProgrammazioneCheckboxItem();
            c.Descrizione = AppResources.WizScenarioAreaDisinserito;
            c.Info_Scena = new ProgrammazioneCheckboxItem.Info_Scenario();
            c.Info_Scena.TipoInserimento = ScenarioAreaStatoType.Disinserito;
            LstTipoInserimentoItems.Add(c);
        }
        #endregion Property

    }
}
