/*
 * Holds the title and page collection for the tutorial screen.
 */
namespace PrilaZa
{
    using PrilaZa.Resx;
    using PrilaZa.ViewModel;
    using MvvmHelpers;
    using System.Collections.ObjectModel;
    using PrilaZa.Models;

    public class TutorialViewModel : ViewModelBase
    {
        ObservableCollection<TutorialItem> pagineTutorial = new ObservableCollection<TutorialItem>();

        public TutorialViewModel() : base()
        {
            Title = AppResources.DettaglioText;
        }

        /// <summary>
        /// The setter raises no notification, so bindings follow changes to the collection but not
        /// a replacement.
        /// </summary>
        public ObservableCollection<TutorialItem> PagineTutorial { get => pagineTutorial; set => pagineTutorial = value; }
    }
}
