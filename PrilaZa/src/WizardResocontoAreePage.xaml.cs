/*
 * Shows a list of area items bound to a WizardResocontoAreeViewModel passed in at construction.
 * Tapping an item copies its label, values and selected unit lists into the item's backup fields,
 * flags the view model's IsAreeAggiornate, then pushes a WizardAreeProgrammazionePage for that
 * item onto the root page's detail navigation. A delete button hands its row's item to the view
 * model for removal.
 */
using System;
using PrilaZa.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageCircle.Forms.Plugin.Abstractions;

namespace PrilaZa
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardResocontoAreePage : ContentView
	{
		/// <summary>
		/// Null when BindingContext is not this view model type.
		/// </summary>
		WizardResocontoAreeViewModel ViewModel => BindingContext as WizardResocontoAreeViewModel;

		public WizardResocontoAreePage(WizardResocontoAreeViewModel vm)
		{
			InitializeComponent();
			BindingContext = vm;
		}

		async void Handle_ItemTappedAsync(object sender, EventArgs e)
		{
			try
			{
				// A non-AreeItem context yields null, so the next line throws and lands in the
				// catch.
				var item = ((View)sender).BindingContext as AreeItem;

				item.BackupEtichetta = item.Etichetta;
				item.BackupValueUscita = item.ValueUscita;
				item.BackupValueIngresso = item.ValueIngresso;

				// Clearing first keeps only the current selection, not entries from earlier taps.
				item.BackupSelectedUnitaMisuraIngressoItems.Clear();
				foreach(var x in item.SelectedUnitaMisuraIngressoItems)
				{
					item.BackupSelectedUnitaMisuraIngressoItems.Add(x);
				}

				item.BackupSelectedUnitaMisuraUscitaItems.Clear();
				foreach (var x in item.SelectedUnitaMisuraUscitaItems)
				{
					item.BackupSelectedUnitaMisuraUscitaItems.Add(x);
				}

				var page = new WizardAreeProgrammazionePage(item);

				ViewModel.IsAreeAggiornate = true;

				// Requires MainPage to be a RootPage; otherwise the cast throws into the catch.
				await ((RootPage)Application.Current.MainPage).Detail.Navigation.PushAsync(page);
				if (sender is ListView list)
					list.SelectedItem = null;
			}
			catch (Exception ex)
			{
				// Errors go to App Center instead of escaping the async void handler.
				Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
			}
		}

		async void Handle_DeleteRowClicked(object sender, EventArgs e)
		{
			var cella = (View)sender;
			// The removal runs on the UI thread and is awaited.
			await ViewModel.ExecuteRemoveItemListaCommand((AreeItem)cella.BindingContext);
		}
	}
}
