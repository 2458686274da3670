/*
 * Drives one wizard step for a wired terminal (TerminaleCablatoItem) against a shared summary view
 * model. The main constructor fills the terminal's output-event lists with the events that are
 * still free in the summary or were already chosen for this terminal. OnClick copies every Backup*
 * value and list back into the live properties, mirrors the label onto a paired terminal with the
 * same PhysicalIndex, and syncs the IsSelected flags of the summary's free events. It then sets
 * OutlineColor to an error or normal colour from a completeness check and pops the page. While the
 * page is visible, an "OpenEventsPage" message opens the multi-event selection page modally.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrilaZa.Models;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardTCProgrammazionePage : ContentPage
    {
        #region Proprietà

        /// <summary>
        /// Summary view model shared across the wizard; it holds the free-event list and the
        /// section items. Only the main constructor sets it, so OnClick needs that constructor to
        /// have been used.
        /// </summary>
        WizardTCRiassuntoViewModel _riassuntoVM;
        /// <summary>
        /// Null whenever BindingContext is not a TerminaleCablatoItem.
        /// </summary>
        TerminaleCablatoItem ViewModel => BindingContext as TerminaleCablatoItem;
        #endregion

        #region Costruttori
        public WizardTCProgrammazionePage(TerminaleCablatoItem vm, WizardTCRiassuntoViewModel riassuntoVM)
        {
            InitializeComponent();

            BindingContext = vm;

            //Imposto lo stile dello slider
            slUscita.Style = App.SliderStyle;

            _riassuntoVM = riassuntoVM;

            // Both lists are emptied before rebuilding, so building the page again for the same
            // item does not duplicate entries.
            ViewModel.Lst_OUT_EventiItems.Clear();
            ViewModel.Display_Lst_OUT_EventiItems.Clear();
            // An available event is kept if it is unselected in the summary's free list or appears
            // in this terminal's backup selection. For example, an event taken by another terminal
            // is dropped unless this terminal had it in its backup selection.
            foreach (var item in vm.Lst_OUT_AvailableEventiItems)
            {
                //Se è ancora disponibile nella lista degli eventi liberi, oppure 
                //se l'infopoint AVEVA precedentemente quell'evento selezionato
                var indisp = _riassuntoVM.Lst_OUT_EventiItemsLiberi.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato  == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato && a.IsSelected == false);
                var eventoPreSel = ViewModel.BackupSelected_OUT_EventiItems.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);
                // Both lists get the same items; the Display_ list is a separate collection.
                if(indisp != null || eventoPreSel != null)
                {
                    ViewModel.Lst_OUT_EventiItems.Add(item);
                    ViewModel.Display_Lst_OUT_EventiItems.Add(item);
                }
            }

            Title = Resx.AppResources.ProgrammazioneText;
        }
        /// <summary>
        /// Leaves BindingContext and _riassuntoVM unset, so OnAppearing returns early and OnClick
        /// cannot run its logic.
        /// </summary>
        public WizardTCProgrammazionePage()
        {
            InitializeComponent();
        }
        #endregion

        #region Gestione eventi interfaccia ViewModel

        async void OnClick(object sender, EventArgs e)
        {
            //Valorizzo il terminale a seconda del tipo
            ViewModel.Etichetta = ViewModel.BackupEtichetta;

            // An input/output terminal has a counterpart entry in the summary: the item with the
            // same PhysicalIndex that is not this object. Both must carry the same label.
            if (ViewModel.IsInputOutput)
            {
                var input = _riassuntoVM.WizardSectionTCItems.FirstOrDefault(s => s.PhysicalIndex == ViewModel.PhysicalIndex && s != ViewModel);
                if (input != null)
                {
                    //Imposto anche l'etichetta del corrispettivo
                    input.Etichetta = ViewModel.Etichetta;
                    input.BackupEtichetta = ViewModel.BackupEtichetta;
                }
            }

            // Each live value and Selected_ list is replaced by its Backup counterpart. Lists are
            // cleared and refilled in place rather than reassigned, so bindings to the existing
            // collections keep working.
            ViewModel.Value_OUT_Uscita = ViewModel.BackupValue_OUT_Uscita;

            ViewModel.SelectedTipoTerminaleIngresso = ViewModel.BackupSelectedTipoTerminaleIngresso;
            ViewModel.SelectedTipoTerminaleUscita = ViewModel.BackupSelectedTipoTerminaleUscita;
            ViewModel.SelectedTipoTerminale.Clear();
            foreach (var item in ViewModel.BackupSelectedTipoTerminale) ViewModel.SelectedTipoTerminale.Add(item);

            ViewModel.Selected_IN_AreeItems.Clear();
            foreach (var item in ViewModel.BackupSelected_IN_AreeItems) ViewModel.Selected_IN_AreeItems.Add(item);

            ViewModel.Selected_IN_BilanciamentoItems.Clear();
            foreach (var item in ViewModel.BackupSelected_IN_BilanciamentoItems) ViewModel.Selected_IN_BilanciamentoItems.Add(item);

            ViewModel.Selected_IN_TempiAttivazioneItems.Clear();
            foreach (var item in ViewModel.BackupSelected_IN_TempiAttivazioneItems) ViewModel.Selected_IN_TempiAttivazioneItems.Add(item);

            ViewModel.Selected_IN_OpzioniItems.Clear();
            foreach (var item in ViewModel.BackupSelected_IN_OpzioniItems) ViewModel.Selected_IN_OpzioniItems.Add(item);

            ViewModel.Selected_OUT_TipoUscitaItems.Clear();
            foreach (var item in ViewModel.BackupSelected_OUT_TipoUscitaItems) ViewModel.Selected_OUT_TipoUscitaItems.Add(item);

            ViewModel.Selected_OUT_UnitaMisuraItems.Clear();
            foreach (var item in ViewModel.BackupSelected_OUT_UnitaMisuraItems) ViewModel.Selected_OUT_UnitaMisuraItems.Add(item);

            ViewModel.Selected_OUT_EventiItems.Clear();
            foreach (var item in ViewModel.BackupSelected_OUT_EventiItems) ViewModel.Selected_OUT_EventiItems.Add(item);

            // Keeps the summary's shared free-event flags consistent: an event counts as taken
            // only if it is in this terminal's backup selection.
            foreach (var item in ViewModel.Lst_OUT_EventiItems)
            {
                var indexEvento = _riassuntoVM.Lst_OUT_EventiItemsLiberi.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);
                var eventoPreSel = ViewModel.BackupSelected_OUT_EventiItems.FirstOrDefault(a => a.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato == item.Info_CT.OUT_TipoEventoAttivazioneTerminaleCablato);

                if (eventoPreSel == null)
                {
                    // Significa che non ho preventivamente selezioanto questo evento
                    indexEvento.IsSelected = false;
                }
                else
                {
                    //Significa che ho preventivamente selezionato questo evento
                    indexEvento.IsSelected = true;
                }

                // Only sets the flag to true; items not in the selection keep their current
                // IsSelected value.
                if (ViewModel.Selected_OUT_EventiItems.Contains(item)) item.IsSelected = true;
            }

            //-----------------------------------------------------------
            TerminaleCablatoTipoType type = TerminaleCablatoTipoType.Sconosciuto;

            // An unset type or an empty label always gives the error colour. Otherwise the first
            // selected type decides which lists must be non-empty.
            if (ViewModel.SelectedTipoTerminale.Count != 0 && !string.IsNullOrEmpty(ViewModel.Etichetta))
            {
                type = ViewModel.SelectedTipoTerminale[0].Info_CT.TipoTeminaleCablato;

                if (type == TerminaleCablatoTipoType.In)
                {
                    // An input terminal needs at least one area, one balancing and one
                    // activation-time choice; options are not checked.
                    if (ViewModel.Selected_IN_AreeItems.Count == 0 || ViewModel.Selected_IN_BilanciamentoItems.Count == 0 ||
                        ViewModel.Selected_IN_TempiAttivazioneItems.Count == 0)
                    {
                        ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                    }
                    else
                    {
                        ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    }
                }
                else if (type == TerminaleCablatoTipoType.Out)
                {
                    // An output terminal needs an event and an output type. A Monostabile output
                    // also needs a unit of measure: Monostabile with no unit gives red, and with a
                    // unit gives TitleTextColor.
                    if (ViewModel.Selected_OUT_EventiItems.Count == 0 || ViewModel.Selected_OUT_TipoUscitaItems.Count == 0)
                    {
                        ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                    }
                    else if (ViewModel.Selected_OUT_TipoUscitaItems[0].Info_CT.OUT_TipoStabileTerminaleCablato == TerminaleCablatoStabileType.Monostabile)
                    {
                        if (ViewModel.Selected_OUT_UnitaMisuraItems.Count == 0)
                            ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                        else
                            ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    }
                    else
                    {
                        ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                    }
                }
                else
                {
                    // Any type other than In or Out is shown as an error.
                    ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                }
            }
            else
            {
                ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }

            // Requires Application.Current.MainPage to be a FlyoutPage, or the cast throws; the
            // page is popped from the flyout's Detail navigation stack.
            await ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.PopAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Without a bound item there is nothing to open the events page for.
            if (ViewModel == null) return;
            var vm = ViewModel;
            // Unsubscribing first keeps repeated OnAppearing calls from registering the handler
            // more than once.
            MessagingCenter.Unsubscribe<TerminaleCablatoItem>(this, "OpenEventsPage");
            // The sender is ignored: any TerminaleCablatoItem publishing "OpenEventsPage" opens
            // the list for the item captured in vm when the page appeared.
            MessagingCenter.Subscribe<TerminaleCablatoItem>(this, "OpenEventsPage", async (TerminaleCablatoItem sender) =>
            {
                //Faccio aprire la pagina di selezione eventi multipla
                await Navigation.PushModalAsync(new NavigationPage(new WizardTCEventsListPage(vm)));
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Stops the message from pushing pages while this page is not visible.
            MessagingCenter.Unsubscribe<TerminaleCablatoItem>(this, "OpenEventsPage");
        }

        void Handle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        #endregion
    }
}
