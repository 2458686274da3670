/*
 * Modal page over a PhoneItem for choosing call types: dismissing rebuilds the displayed checkbox
 * items from LstTipoChiamataItems, dropping unsaved ticks, while confirming saves the ticked ones.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;

namespace PrilaZa {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardNumeriTelefoniciEventsListPage : ContentPage {


		PhoneItem ViewModel => BindingContext as PhoneItem;

		public WizardNumeriTelefoniciEventsListPage(PhoneItem vm) {
			InitializeComponent();
			BindingContext = vm;
		}
		public WizardNumeriTelefoniciEventsListPage() {
			InitializeComponent();
		}


		/// <summary>
		/// Returning true cancels default back navigation, so the hardware back button discards
		/// edits exactly like Dismiss.
		/// </summary>
		protected override bool OnBackButtonPressed() {
			Handle_Dismiss(null, null);
			return true;
		}


		void Handle_Dismiss(object sender, EventArgs e) {
			ViewModel.DisplayTipoChiamataItems.Clear();
			foreach (var item in ViewModel.LstTipoChiamataItems) {
				ViewModel.DisplayTipoChiamataItems.Add(new ProgrammazioneCheckboxItem(item));
			}
			Navigation.PopModalAsync();
		}

		void Handle_Confirm(object sender, EventArgs e) {
			// Cleared first so items unticked since the last confirm leave the saved selection.
			ViewModel.BackupSelectedTipoChiamataItems.Clear();
			foreach (var item in ViewModel.DisplayTipoChiamataItems) {
				if(item.IsSelected) ViewModel.BackupSelectedTipoChiamataItems.Add(item);
			}
			Navigation.PopModalAsync();
		}
	}
}
