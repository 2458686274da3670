/*
 * Modal page for picking output events on a TerminaleCablatoItem view model. Dismissing, by button
 * or hardware back, replaces the display list's entries with fresh checkbox items built from the
 * source event list. Confirming copies the checked display items into the backup selection. Both
 * paths pop the modal.
 */
using System;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardTCEventsListPage : ContentPage
	{
        /// <summary>
        /// Null when BindingContext is not a TerminaleCablatoItem, such as after the parameterless
        /// constructor, so both handlers would then throw.
        /// </summary>
        TerminaleCablatoItem ViewModel => BindingContext as TerminaleCablatoItem;
        
        public WizardTCEventsListPage(TerminaleCablatoItem vm)
        {
            InitializeComponent();
            
            BindingContext = vm;
        }

        public WizardTCEventsListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true cancels the default back navigation, so the hardware back button takes
        /// the same path as dismiss.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Handle_Dismiss(null, null);
            return true;
        }

        void Handle_Dismiss(object sender, EventArgs e)
        {
            // Cleared first so the rebuild does not append duplicates of the existing entries.
            ViewModel.Display_Lst_OUT_EventiItems.Clear();

            foreach (var item in ViewModel.Lst_OUT_EventiItems)
            {
                ViewModel.Display_Lst_OUT_EventiItems.Add(new ProgrammazioneCheckboxItem(item));
            }

            Navigation.PopModalAsync();
        }

        void Handle_Confirm(object sender, EventArgs e)
        {
            // Cleared so the backup holds only the items checked at this confirmation.
            ViewModel.BackupSelected_OUT_EventiItems.Clear();

            foreach (var item in ViewModel.Display_Lst_OUT_EventiItems)
            {
                if (item.IsSelected)
                {
                    ViewModel.BackupSelected_OUT_EventiItems.Add(item);
                }
            }    

            Navigation.PopModalAsync();
        }
    }
}
