using MvvmHelpers;
using MvvmHelpers.Commands;
using System;
using System.Threading.Tasks;

namespace PrilaZa
{

    /// <summary>
    /// The starting wizard view model.
    /// VIEW MODEL DEL WIZARD INIZIALE
    /// </summary>
    public class StartWizardViewModel : PrilaZa.ViewModel.ViewModelBaseWizard
    {

        /// <summary>
        /// This flag makes the first-time setup in InitializeAsync run once per instance, even if
        /// navigation initializes the page again.
        /// </summary>
        bool _isInitialized;

        private WizardIntroStep1ViewModel _wizardIntroStep1ViewModel;
        private WizardIntroStep2ViewModel _wizardIntroStep2ViewModel;
        private WizardIntroStep3ViewModel _wizardIntroStep3ViewModel;

        public event EventHandler OnCardChanged;

        public StartWizardViewModel()
        {
            // The parameterless constructor builds its own step view models, and step 1 gets a
            // null argument.
            _wizardIntroStep1ViewModel = new WizardIntroStep1ViewModel(null);
            _wizardIntroStep2ViewModel = new WizardIntroStep2ViewModel();
            _wizardIntroStep3ViewModel = new WizardIntroStep3ViewModel();
        }

        public StartWizardViewModel(WizardIntroStep1ViewModel wizardIntroStep1ViewModel, WizardIntroStep2ViewModel wizardIntroStep2ViewModel, WizardIntroStep3ViewModel wizardIntroStep3ViewModel)
        {
            _wizardIntroStep1ViewModel = wizardIntroStep1ViewModel;
            _wizardIntroStep2ViewModel = wizardIntroStep2ViewModel;
            _wizardIntroStep3ViewModel = wizardIntroStep3ViewModel;
        }

        /// <summary>
        /// The view model of the wizard step 1
        /// </summary>
        /// <value>The wizard step 1 view model.</value>
        public WizardIntroStep1ViewModel WizardIntroStep1ViewModel
        {
            get
            {
                return _wizardIntroStep1ViewModel;
            }
            set
            {
                _wizardIntroStep1ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep1ViewModel);
            }
        }

        /// <summary>
        /// The view model of the wizard step 2
        /// </summary>
        /// <value>The wizard step 2 view model.</value>
        public WizardIntroStep2ViewModel WizardIntroStep2ViewModel
        {
            get
            {
                return _wizardIntroStep2ViewModel;
            }
            set
            {
                _wizardIntroStep2ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep2ViewModel);
            }
        }

        /// <summary>
        /// The view model of the wizard step 3
        /// </summary>
        /// <value>The wizard step 3 view model.</value>
        public WizardIntroStep3ViewModel WizardIntroStep3ViewModel
        {
            get
            {
                return _wizardIntroStep3ViewModel;
            }
            set
            {
                _wizardIntroStep3ViewModel = value;
                RaisePropertyChanged(() => WizardIntroStep3ViewModel);
            }
        }


        /// <summary>
        /// Swipe card command
        /// </summary>
        public System.Windows.Input.ICommand SwipeCardCommand
        {
            get
            {
                // Each read of this property returns a new Command, so every binding gets its own
                // instance. CloseCommand and NextCommand behave the same way.
                return new Xamarin.Forms.Command<int>((i) => SwipeCard(i));
            }
        }

        /// <summary>
        /// Close command
        /// </summary>
        public System.Windows.Input.ICommand CloseCommand
        {
            get
            {
                return new Xamarin.Forms.Command(() => Close());
            }
        }

        /// <summary>
        /// Next command
        /// </summary>
        public System.Windows.Input.ICommand NextCommand
        {
            get
            {
                return new Xamarin.Forms.Command(() => Next());
            }
        }

        /// <summary>
        /// Initial initialization
        /// </summary>
        /// <returns>The async.</returns>
        public override Task InitializeAsync(object navigationData)
        {
            if (!_isInitialized)
            {
                // The flag is set before the setup calls, so a repeated call made during setup
                // does not run it twice.
                _isInitialized = true;
                // The wizard always opens on the first card, index 0.
                SwipeCard(0);
                InitializeMessaging();
            }
            // The base initialization runs on every call, including calls after the first.
            return base.InitializeAsync(navigationData);
        }

        private void InitializeMessaging()
        {
        }

        private void SwipeCard(int cardIndex = 0)
        {
        }

        private async void Close()
        {
            await this.NavigationService.NavigateBackAsync();
        }

        private void Next()
        {
            // Moving on only raises the event. The subscriber decides which card comes next, and
            // Validate is not consulted here.
            OnCardChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Check if the current page can be change with the other.
        /// </summary>
        /// <param name="cardIndex"></param>
        /// <returns>true if it is possible to change page.</returns>
        public bool Validate(int cardIndex = 0)
        {
            // Only cards 0, 1 and 3 allow moving on. Cards 2 and 4 and any other index, including
            // negative ones, return false.
            switch (cardIndex)
            {
                case 0: return true;
                case 1: return true;
                case 2: return false;
                case 3: return true;
                case 4: return false;
                default:return false;
            }
            
        }
    }
}
