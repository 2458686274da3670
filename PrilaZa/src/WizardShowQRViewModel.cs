/*
 * Holds two bindable collections, one of tutorial items and one of Xamarin.Forms images, and sets
 * the title from the localized DettaglioText resource.
 */
using PrilaZa.ViewModel;
using PrilaZa.Resx;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardShowQRViewModel : ViewModelBase
    {
        private ObservableCollection<TutorialItem> pagineTutorial = new ObservableCollection<TutorialItem>();
        private ObservableCollection<Image> pageImage = new ObservableCollection<Image>();
        /// <summary>
        /// Passes null to the base constructor and sets only the title.
        /// </summary>
        public WizardShowQRViewModel() : base(null)
        {
            Title = AppResources.DettaglioText;
        }

        public ObservableCollection<TutorialItem> PagineTutorial
        {
            get => pagineTutorial;
            set { pagineTutorial = value; }
        }

        public ObservableCollection<Image> PageImage
        {
            get => pageImage;
            set
            {
                pageImage = value;
                OnPropertyChanged("PageImage");
            }
        }
    }
}
