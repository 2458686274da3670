/*
 * Shows a WizardSectionTelefoniViewModel as its BindingContext and leaves through a toolbar item
 * or the OnClose handler, both popping this page off the navigation stack with animation.
 */
using System;

using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardSectionTelefoniPage : ContentPage
    {
        /// <summary>
        /// Is null when BindingContext is unset or holds another type, because "as" gives null
        /// instead of throwing.
        /// </summary>
        private WizardSectionTelefoniViewModel ViewModel => BindingContext as WizardSectionTelefoniViewModel;

        /// <summary>
        /// Sets no BindingContext, so ViewModel stays null until one is assigned.
        /// </summary>
        public WizardSectionTelefoniPage()
        {
            InitializeComponent();

            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", async () =>
            {
                await Navigation.PopAsync(true);
            }, ToolbarItemOrder.Default));
        }

        public WizardSectionTelefoniPage(WizardSectionTelefoniViewModel wizSectionTelefoniVM)
        {
            InitializeComponent();

            BindingContext = wizSectionTelefoniVM;

            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", async () =>
            {
                await Navigation.PopAsync(true);
            }, ToolbarItemOrder.Default));
        }

        void OnClose(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
