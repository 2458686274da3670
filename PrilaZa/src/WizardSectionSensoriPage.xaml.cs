/*
 * Shows a wizard section page for a WizardSectionSensoriViewModel, where both the toolbar button
 * and the close handler pop the page with animation.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardSectionSensoriPage : ContentPage
    {
        /// <summary>
        /// Null when no view model was passed, since the as-cast fails on a missing BindingContext.
        /// </summary>
        private WizardSectionSensoriViewModel ViewModel { get { return BindingContext as WizardSectionSensoriViewModel; } }

        public WizardSectionSensoriPage()
        {
            InitializeComponent();

            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", async () => { await Navigation.PopAsync(true); }));
        }
        /// <summary>
        /// Assigned after InitializeComponent; the context propagates to the elements the XAML
        /// built.
        /// </summary>
        public WizardSectionSensoriPage(WizardSectionSensoriViewModel wizSectionSensoriVM)
        {
            InitializeComponent();
            BindingContext = wizSectionSensoriVM;

            ToolbarItems.Add(new ToolbarItem(FontAwesome.FAPlus, "", async () => { await Navigation.PopAsync(true); }));
        }
        /// <summary>
        /// Returns to the previous page, like the toolbar item.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
