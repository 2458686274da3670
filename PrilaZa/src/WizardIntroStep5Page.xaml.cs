/*
 * Lists the sections of a central unit to program and, when a row is tapped, opens the page for
 * that row's section. The constructor that takes a view model builds one page per section from its
 * child view models, binds the view model and sets the row template. It also attaches the tap
 * handler, which reads the tapped row, clears the selection and pushes the matching page. The
 * parameterless constructor only loads the layout: it creates no section pages and attaches no tap
 * handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardIntroStep5Page : ContentView
    {
        /// <summary>
        /// Each section page is created once and reused, so every tap on a section pushes the same
        /// instance.
        /// </summary>
        WizardSectionCentralePage secCentrale;
        WizardSectionAreePage secAree;
        WizardSectionTelefoniPage secTel;
        WizardSectionSensoriPage secSens;

        /// <summary>
        /// Null when the BindingContext is not a WizardIntroStep5ViewModel.
        /// </summary>
        WizardIntroStep5ViewModel ViewModel => BindingContext as WizardIntroStep5ViewModel;

        public WizardIntroStep5Page()
        {
            InitializeComponent();
        }

        public WizardIntroStep5Page(WizardIntroStep5ViewModel vm5)
        {
            InitializeComponent();

            secCentrale = new WizardSectionCentralePage(vm5.WizardSectionCentraleViewModel);
            secAree = new WizardSectionAreePage(vm5.WizardSectionAreeViewModel);
            secSens = new WizardSectionSensoriPage(vm5.WizardSectionSensoriViewModel);
            secTel = new WizardSectionTelefoniPage(vm5.WizardSectionTelefoniViewModel);

            BindingContext = vm5;

            this.listView.ItemTemplate = new DataTemplate(typeof(WizardListaSettoreCell));

            this.listView.ItemTapped += async (sender, args) =>
            {
                if (this.listView.SelectedItem == null)
                    return;

                // The selection is read first and then cleared, so the row does not stay
                // highlighted after the tap.
                ProgrammazioneCentraleCellaItem item = this.listView.SelectedItem as ProgrammazioneCentraleCellaItem;
                ((ListView)sender).SelectedItem = null;

                // Section types with no case here push nothing.
                switch (item.tipoSezioneDaProgrammare)
                {
                    case TipoSezioneCentraleType.Centrale:
                        {
                            await Navigation.PushAsync(secCentrale);
                        }
                        break;
                    case TipoSezioneCentraleType.Aree:
                        {
                            await Navigation.PushAsync(secAree);
                        }
                        break;
                    case TipoSezioneCentraleType.Sensori:
                        {
                            await Navigation.PushAsync(secSens);
                        }
                        break;
                    case TipoSezioneCentraleType.Telefoni:
                        {
                            await Navigation.PushAsync(secTel);
                        }
                        break;
                }
            };
        }
    }
}
