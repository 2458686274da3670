/*
 * Holds the fixed menu of programming sections for this wizard step and one child view model for
 * each section. The constructor fills Wizard5Items through refreshListButtons and then creates the
 * four section view models. The properties expose these view models and can replace them, raising
 * a change notification. Each list item carries a tipoSezioneDaProgrammare value naming its
 * section, along with the title, description, image and opacity used by the bound cell.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using PrilaZa.Resx;
using MvvmHelpers;

namespace PrilaZa
{
    public class WizardIntroStep5ViewModel : ViewModel.ViewModelBaseWizard
    {
        #region Variabili

        public string Wiz5ProgDescrizioneCentrale { get; set; }

        private WizardSectionTelefoniViewModel _wizSectionTelefoniVM;
        private WizardSectionSensoriViewModel _wizSectionSensoriVM;
        private WizardSectionCentraleViewModel _wizSectionCentraleVM;
        private WizardSectionAreeViewModel _wizSectionAreeVM;
        private ProgrammazioneCellaItem selectedWizardItem;
        #endregion

        public WizardIntroStep5ViewModel()
        {
            // This call can come first because the wizard5Items field initializer has already run,
            // so the collection exists.
            refreshListButtons();

            _wizSectionTelefoniVM = new WizardSectionTelefoniViewModel();
            _wizSectionSensoriVM = new WizardSectionSensoriViewModel();
            _wizSectionCentraleVM = new WizardSectionCentraleViewModel();
            _wizSectionAreeVM = new WizardSectionAreeViewModel();
        }

        #region property
        public WizardSectionTelefoniViewModel WizardSectionTelefoniViewModel
        {
            get => _wizSectionTelefoniVM;
            set
            {
                _wizSectionTelefoniVM = value;
                RaisePropertyChanged(() => WizardSectionTelefoniViewModel);
            }
        }
        public WizardSectionSensoriViewModel WizardSectionSensoriViewModel
        {
            get => _wizSectionSensoriVM;
            set
            {
                _wizSectionSensoriVM = value;
                RaisePropertyChanged(() => WizardSectionSensoriViewModel);
            }
        }
        public WizardSectionCentraleViewModel WizardSectionCentraleViewModel
        {
            get => _wizSectionCentraleVM;
            set
            {
                _wizSectionCentraleVM = value;
                RaisePropertyChanged(() => WizardSectionCentraleViewModel);
            }
        }
        public WizardSectionAreeViewModel WizardSectionAreeViewModel
        {
            get => _wizSectionAreeVM;
            set
            {
                _wizSectionAreeVM = value;
                RaisePropertyChanged(() => WizardSectionAreeViewModel);
            }
        }


        /// <summary>
        /// refreshListButtons clears and refills this same instance, while assigning Wizard5Items
        /// replaces it and raises a notification.
        /// </summary>
        ObservableCollection<ProgrammazioneCentraleCellaItem> wizard5Items = new ObservableCollection<ProgrammazioneCentraleCellaItem>();

        public ObservableCollection<ProgrammazioneCentraleCellaItem> Wizard5Items
        {
            get { return wizard5Items; }
            set
            {
                wizard5Items = value;
                OnPropertyChanged("Wizard5Items");
            }
        }


        public ProgrammazioneCellaItem SelectedWizardItem
        {
            get => selectedWizardItem;
            set
            {
                selectedWizardItem = value;
                OnPropertyChanged("SelectedWizardItem");
            }
        }

        #endregion

        /// <summary>
        /// Clears first, so repeated calls rebuild the same four items instead of adding
        /// duplicates. The order is fixed: Centrale, Aree, Telefoni, Sensori. Only the Telefoni
        /// description comes from AppResources; the others are literal strings.
        /// </summary>
        public void refreshListButtons()
        {
            Wizard5Items.Clear();


            ProgrammazioneCentraleCellaItem item = new ProgrammazioneCentraleCellaItem();
            item.Image = "ic_centrale_dk.png";
            item.Title = "Centrale";
            item.Description = "Dai un nome alla centrale";
            item.tipoSezioneDaProgrammare = TipoSezioneCentraleType.Centrale;
            item.Opacita = "0.2";
            Wizard5Items.Add(item);
            // The local variable is reused, but each item is a new instance created before its
            // fields are set, so items already added are not changed.
            item = new ProgrammazioneCentraleCellaItem();
            item.Image = "ic_centrale_dk.png";
            item.Title = "Aree";
            item.tipoSezioneDaProgrammare = TipoSezioneCentraleType.Aree;
            item.Description = "Definisci il numero di aree";
            item.Opacita = "0.2";

            Wizard5Items.Add(item);
            item = new ProgrammazioneCentraleCellaItem();
            item.Image = "ic_centrale_dk.png";
            item.Title = "Numeri Telefonici";
            item.tipoSezioneDaProgrammare = TipoSezioneCentraleType.Telefoni;
            item.Description = AppResources.DescrizioneTelefoniText;
            item.Opacita = "0.2";

            Wizard5Items.Add(item);

            item = new ProgrammazioneCentraleCellaItem();
            item.Image = "ic_centrale_dk.png";
            item.tipoSezioneDaProgrammare = TipoSezioneCentraleType.Sensori;
            item.Title = "Sensori";
            item.Description = "Arruola i sensori";
            item.Opacita = "0.2";
            Wizard5Items.Add(item);
        }
    }
}
