/*
 * Abstract base for wizard-style view models, separate from ViewModelBase. It derives from
 * ExtendedBindableObject and raises notifications through the expression-based
 * RaisePropertyChanged. It carries an IsBusy flag, a CountPage text, dialog and navigation service
 * fields, and an InitializeAsync hook for navigation data.
 */
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

using PrilaZa;

namespace PrilaZa.ViewModel
{
    public abstract class ViewModelBaseWizard : ExtendedBindableObject
    {

        protected readonly IDialogService DialogService;
        protected readonly INavigationService NavigationService;

        private bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {                
                // Notifies on every set, even when the value is unchanged.
                _isBusy = value;
                
                RaisePropertyChanged(() => IsBusy);
            }
        }

        private string _countPage;
        public string CountPage
        {
            get { return _countPage; }
            set
            {
                _countPage = value;
                
                RaisePropertyChanged(() => CountPage);
            }
        }

        public ViewModelBaseWizard()
        {
        }

        /// <summary>
        /// By default completes at once with a boolean false result. Derived wizards override it to
        /// use navigationData.
        /// </summary>
        public virtual Task InitializeAsync(object navigationData)
        {
            return Task.FromResult(false);
        }
    }
}
