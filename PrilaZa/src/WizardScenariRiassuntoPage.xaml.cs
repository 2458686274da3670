/*
 * Shows a scenario summary bound to a WizardScenariRiassuntoViewModel and sizes the left button
 * label by screen density. Tapping a scenario copies its label and each area's selected types into
 * backup collections, then pushes the programming page onto the root page's detail navigation.
 * Deleting passes the row's scenario to the view model's removal command.
 */
using PrilaZa.Views;
using Microsoft.AppCenter.Crashes;
using System;
using Xamarin.Forms;
using Xamanimation;

namespace PrilaZa {
    public partial class WizardScenariRiassuntoPage : ContentView {
        private WizardScenariRiassuntoViewModel ViewModel {
            get { return this.BindingContext as WizardScenariRiassuntoViewModel; }
        }
        public WizardScenariRiassuntoPage(WizardScenariRiassuntoViewModel vm) {
            InitializeComponent();
            this.BindingContext = vm;
            int limiteInferiore = 20;
            // A density from 0.1 up to just under 260 (240 plus the 20 margin) gets Small. Values
            // such as 0 or 300 get Micro scaled by 1.4.
            if (App.dpi >= 0.1f && App.dpi < 240 + limiteInferiore)
                this.lbButtonLeft.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            else
                this.lbButtonLeft.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) * 1.4f;
        }
        private async void Handle_ItemTappedAsync(object sender, EventArgs e) {
            ScenarioItem item = (sender as View).BindingContext as ScenarioItem;
            // A scenario already being deleted is not opened.
            if (item.IsBeingDeleted) return;
            item.BackupEtichetta = item.Etichetta;
            foreach (var item2 in ViewModel.LstAreeItems) {
                // Clearing first keeps repeated taps from piling up duplicate backup entries.
                item2.BackupSelectedTipoInserimentoItems.Clear();
                foreach (var item3 in item2.SelectedTipoInserimentoItems) {
                    item2.BackupSelectedTipoInserimentoItems.Add(item3);
                }
            }
            WizardScenariProgrammazionePage page = new WizardScenariProgrammazionePage(item);
            await (Application.Current.MainPage as RootPage).Detail.Navigation.PushAsync(page);
        }
        private async void Handle_DeleteRowClicked(object sender, EventArgs e) {
            View cella = (View)sender;
            // The removal runs on the UI thread and is awaited.
            await this.ViewModel.ExecuteRemoveItemListaCommand((ScenarioItem)cella.BindingContext);
        }
    }
}
