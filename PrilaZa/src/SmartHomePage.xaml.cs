/*
 * Shows a list of items for a given central ID, where selecting an item expands it and collapses
 * the previously expanded one. The selection handler tracks the expanded row in _index and arms
 * firstClick. The tap handler uses firstClick to ignore the tap that comes with a new selection,
 * so only a later tap on the same row clears the selection. Items load on appearing, but only when
 * the list is still empty.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PrilaZa
{
    public partial class SmartHomePage : ContentPage
    {
        private SmartHomeViewModel ViewModel => BindingContext as SmartHomeViewModel;
        /// <summary>
        /// While true, the next tap is swallowed rather than treated as a repeat tap.
        /// </summary>
        private bool firstClick;

        /// <summary>
        /// Position of the expanded item, or -1 when none is expanded.
        /// </summary>
        private int _index = -1;

        public SmartHomePage(int idCentrale)
        {
            InitializeComponent();
            firstClick = true;

            BindingContext = new SmartHomeViewModel(idCentrale);
            listView.HasUnevenRows = true;
            listView.ItemTemplate = new DataTemplate(typeof(SmartHomeCell));
            listView.ItemSelected += OnItemClickSmartHome;

            listView.ItemTapped += (sender, args) =>
            {
                if (firstClick)
                {
                    firstClick = false;
                    return;
                }
                else
                {
                    // A repeat tap on the expanded row clears the selection, which re-enters the
                    // selection handler and collapses that row.
                    if (ViewModel.SmartHomeItems.IndexOf(args.Item as SmartHomeItem) == _index)
                    {
                        listView.SelectedItem = null;
                    }
                }
            };
        }

        private void OnItemClickSmartHome(object sender, SelectedItemChangedEventArgs e)
        {
            firstClick = true;

            SmartHomeItem changedElement;

            // Collapses the previous row first, so at most one item stays expanded.
            if (_index != -1)
            {
                changedElement = ViewModel.SmartHomeItems[_index];
                changedElement.IsExpanded = false;
                ViewModel.SmartHomeItems[_index] = changedElement;
            }
            // For example, selecting the third item sets _index to 2.
            _index = ViewModel.SmartHomeItems.IndexOf(e.SelectedItem as SmartHomeItem);
            if (_index != -1)
            {
                changedElement = ViewModel.SmartHomeItems[_index];
                changedElement.IsExpanded = true;
                ViewModel.SmartHomeItems[_index] = changedElement;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Loading only an empty list keeps items from being fetched again when the page
            // reappears.
            if (ViewModel != null && ViewModel.CanLoadMore && !ViewModel.IsBusy && ViewModel.SmartHomeItems.Count == 0)
            {
                ViewModel.LoadItemsCommand.Execute(null);
            }
        }
    }
}
