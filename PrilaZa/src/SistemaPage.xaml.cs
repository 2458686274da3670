/*
 * Shows the SistemaItem list of a CentraleItem and expands one row at a time. A selection change
 * collapses the last expanded item and expands the new one, writing each item back into AlertItems
 * at its index. A repeat tap on the selected row clears the selection, which collapses that row.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class SistemaPage : ContentPage
    {
        /// <summary>
        /// Index in AlertItems of the item this page last expanded, or -1 when none is.
        /// </summary>
        private int _index = -1;
        private bool firstClick;
        SistemaViewModel ViewModel
        {
            get { return BindingContext as SistemaViewModel; }
        }

        public SistemaPage(CentraleItem centrale)
        {
            InitializeComponent();

            BindingContext = new SistemaViewModel(centrale);

            listView.HasUnevenRows = true;

            firstClick = true;
            listView.ItemTemplate = new DataTemplate(typeof(SistemaTrimCell));
            listView.ItemSelected += OnItemClickSistema;
            listView.ItemTapped += (sender, args) =>
            {
                // OnItemClickSistema sets firstClick, so the tap that arrives with a new selection
                // is skipped; only a later tap on the already selected row gets past this check.
                if (firstClick)
                {
                    firstClick = false;
                    return;
                }

                if (ViewModel.AlertItems.IndexOf(args.Item as SistemaItem) == _index)
                {
                    // Clearing the selection raises ItemSelected with a null item, so the handler
                    // collapses this row and sets _index to -1.
                    listView.SelectedItem = null;
                }
            };
        }

        private void OnItemClickSistema(object sender, SelectedItemChangedEventArgs e)
        {
            firstClick = true;

            if (_index != -1)
            {
                var _lastElementClicked = ViewModel.AlertItems[_index];
                _lastElementClicked.IsExpanded = false;
                ViewModel.AlertItems[_index] = _lastElementClicked;
            }

            _index = ViewModel.AlertItems.IndexOf(e.SelectedItem as SistemaItem);

            if (_index != -1)
            {
                var _lastElementClicked = ViewModel.AlertItems[_index];
                _lastElementClicked.IsExpanded = true;
                ViewModel.AlertItems[_index] = _lastElementClicked;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Loads only when the list is empty and no load is running, so returning to the page
            // keeps the items already loaded.
            if (ViewModel is null || !ViewModel.CanLoadMore || ViewModel.IsBusy == true || ViewModel.AlertItems.Count > 0)
                return;

            ViewModel.LoadItemsCommand.Execute(null);
        }


    }
}
