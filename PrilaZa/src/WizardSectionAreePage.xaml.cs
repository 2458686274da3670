/*
 * Shows a view model's list of area items and lets toolbar buttons grow or shrink it. The list
 * uses a custom cell with rows of varying height. Tapping a row clears the selection, and closing
 * pops the page off the navigation stack.
 */
using System;
using Xamarin.Forms;
using PrilaZa.Resx;

namespace PrilaZa
{
    public partial class WizardSectionAreePage : ContentPage
    {

        /// <summary>
        /// This is null unless BindingContext is that view model, and the toolbar actions
        /// dereference it without checking.
        /// </summary>
        WizardSectionAreeViewModel ViewModel => BindingContext as WizardSectionAreeViewModel;

        public WizardSectionAreePage()
        {
            InitializeComponent();
            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", () =>
            {
                var areeItem = new AreeItem();
                // The suffix is the count before adding, so the first item is numbered 0.
                areeItem.Descrizione = AppResources.AreaText + " " + ViewModel.WizardSectionAreeItems.Count;
                ViewModel.WizardSectionAreeItems.Add(areeItem);

            }, ToolbarItemOrder.Default, 0));
            listView.HasUnevenRows = true;
            listView.ItemTemplate = new DataTemplate(typeof(WizardRiassuntoCell));
        }

        public WizardSectionAreePage(WizardSectionAreeViewModel wizSectionAreeVM)
        {
            InitializeComponent();
            BindingContext = wizSectionAreeVM;
            listView.HasUnevenRows = true;
            listView.ItemTemplate = new DataTemplate(typeof(WizardRiassuntoCell));


            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAMinus, "", () =>
            {
                // Only the last item is removed, and an empty list is left untouched.
                if (ViewModel.WizardSectionAreeItems.Count > 0)
                {
                    ViewModel.WizardSectionAreeItems.RemoveAt(ViewModel.WizardSectionAreeItems.Count - 1);
                }

            }, ToolbarItemOrder.Default, 0));

            ToolbarItems.Add(new ToolbarItem());

            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", () =>
            {
                var areeItem = new AreeItem();
                // The count is taken after adding, so with 2 items present the new one is numbered
                // 3; the placeholder appends it without a space.
                int count = ViewModel.WizardSectionAreeItems.Count + 1;
                areeItem.Etichetta = AppResources.AreaText + " " + count;
                areeItem.PlaceHolder = AppResources.DescrizioneAreaText + count; 
                ViewModel.WizardSectionAreeItems.Add(areeItem);

            }, ToolbarItemOrder.Default, 0));


            // Resetting SelectedItem on every tap leaves no row selected.
            listView.ItemTapped += (sender, args) =>
            {
                ((ListView)sender).SelectedItem = null;
            };



        }

        void OnClose(object sender, EventArgs e)
        {
            // The returned task is not awaited.
            Navigation.PopAsync(true);

       }

    }
}
