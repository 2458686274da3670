/*
 * Builds the fixed list of time units a wizard page offers, seconds first and then minutes, and
 * holds the item the user picks from it. The constructor fills the list through
 * refreshLstUnitaMisuraItems, which reuses the same collection so bound views get Clear and Add
 * notifications instead of a new instance.
 */
using System.Collections.ObjectModel;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardAreeProgrammazioneViewModel : ViewModel.ViewModelBaseWizard
    {
        ProgrammazioneCheckboxItem selectedUnitaMisuraItem;
        public ProgrammazioneCheckboxItem SelectedUnitaMisuraItems
        {
            get { return selectedUnitaMisuraItem; }
            set
            {
                selectedUnitaMisuraItem = value;
                OnPropertyChanged("SelectedUnitaMisuraItems");
            }
        }

        public ObservableCollection<ProgrammazioneCheckboxItem> LstUnitaMisuraItems
        {
            get { return lstUnitaMisuraItems; }
            set
            {
                lstUnitaMisuraItems = value;
                OnPropertyChanged("LstUnitaMisuraItems");
            }
        }

        /// <summary>
        /// Rebuilds the list in place, so however often it is called the list ends with exactly two
        /// items: seconds, then minutes.
        /// </summary>
        public void refreshLstUnitaMisuraItems()
        {
            LstUnitaMisuraItems.Clear();

            var unitaMisuraItem = new ProgrammazioneCheckboxItem();
            unitaMisuraItem.Descrizione = AppResources.SecondiText;
            unitaMisuraItem.Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree();
            unitaMisuraItem.Info_AREE.UnitaMisura = UnitaMisuraType.Secondi;
            LstUnitaMisuraItems.Add(unitaMisuraItem);

            unitaMisuraItem = new ProgrammazioneCheckboxItem();
            unitaMisuraItem.Descrizione = AppResources.MinutiText;
            unitaMisuraItem.Info_AREE = new ProgrammazioneCheckboxItem.Info_Aree();
            unitaMisuraItem.Info_AREE.UnitaMisura = UnitaMisuraType.Minuti;
            LstUnitaMisuraItems.Add(unitaMisuraItem);
        }
        /// <summary>
        /// Initialized at declaration, which runs before the constructor body, so the list already
        /// exists when the constructor calls the refresh.
        /// </summary>
        ObservableCollection<ProgrammazioneCheckboxItem> lstUnitaMisuraItems = new ObservableCollection<ProgrammazioneCheckboxItem>();

        public WizardAreeProgrammazioneViewModel() : base()
        {
            refreshLstUnitaMisuraItems();
        }
    }
}
