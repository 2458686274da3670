/*
 * Displays a WizardSectionCentraleViewModel held in BindingContext, and closes by popping itself
 * off the navigation stack, from a toolbar button or OnClose.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class WizardSectionCentralePage : ContentPage
    {
        /// <summary>
        /// Null when BindingContext is unset or holds another type.
        /// </summary>
        private WizardSectionCentraleViewModel ViewModel => BindingContext as WizardSectionCentraleViewModel;

        public WizardSectionCentralePage()
        {
            InitializeComponent();
            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", async () =>
            {
                await this.Navigation.PopAsync(true);
            }));
        }

        public WizardSectionCentralePage(WizardSectionCentraleViewModel wizSectionCentraleVM)
        {
            InitializeComponent();
            BindingContext = wizSectionCentraleVM;
            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", async () =>
            {
                await this.Navigation.PopAsync(true);
            }));
        }

        private void OnClose(object sender, EventArgs e)
        {
            // The task is not awaited, so the handler returns before the animated pop finishes.
            this.Navigation.PopAsync(true);
        }
    }
}
