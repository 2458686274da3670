/*
 * Shows an editing page bound to an AreeItem and gives both named sliders the app-wide slider
 * style. On click it copies each backup value and selection back into the item, recolours the
 * item's outline for validity, then pops the page off the root page's detail navigation stack.
 */
using AiForms.Renderers;
using System;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;
using PrilaZa.Resx;
using PrilaZa.Views;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardAreeProgrammazionePage : ContentPage
    {
        /// <summary>
        /// Null when BindingContext is not an AreeItem; OnClick relies on it being set.
        /// </summary>
        AreeItem ViewModel
        {
            get { return BindingContext as AreeItem; }
        }

        public WizardAreeProgrammazionePage(AreeItem vm)
        {
            InitializeComponent();

            this.BindingContext = vm;

            Title = AppResources.ProgrammazioneText;

            Slider Slider = this.FindByName<Slider>("slIngresso") as Slider;
            Slider.Style = App.SliderStyle;
            

            Slider = this.FindByName<Slider>("slUscita") as Slider;
            Slider.Style = App.SliderStyle;

        
        }

        async void OnClick(object sender, EventArgs e)
        {
            ViewModel.Etichetta = ViewModel.BackupEtichetta;
            ViewModel.ValueIngresso = ViewModel.BackupValueIngresso;
            ViewModel.ValueUscita = ViewModel.BackupValueUscita;
            // Clearing and refilling keeps the same collection instance, so holders of it see the
            // restored items.
            ViewModel.SelectedUnitaMisuraIngressoItems.Clear();
            foreach (var programmazioneCheckboxItem in ViewModel.BackupSelectedUnitaMisuraIngressoItems)
            {
                ViewModel.SelectedUnitaMisuraIngressoItems.Add(programmazioneCheckboxItem);
            }
            ViewModel.SelectedUnitaMisuraUscitaItems.Clear();
            foreach (var programmazioneCheckboxItem in ViewModel.BackupSelectedUnitaMisuraUscitaItems)
            {
                ViewModel.SelectedUnitaMisuraUscitaItems.Add(programmazioneCheckboxItem);
            }
            // The outline turns red if either selection is empty or the label is null or empty,
            // e.g. two input units but no output units.
            if (ViewModel.SelectedUnitaMisuraIngressoItems.Count == 0 || ViewModel.SelectedUnitaMisuraUscitaItems.Count == 0 || string.IsNullOrEmpty(ViewModel.Etichetta))
                ViewModel.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            else
                ViewModel.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];

            // Requires MainPage to be a RootPage and this page to be on its Detail stack.
            await ((Application.Current.MainPage as RootPage).Detail.Navigation.PopAsync(true));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Leaves BindingContext unset, so ViewModel stays null.
        /// </summary>
        public WizardAreeProgrammazionePage()
        {
            InitializeComponent();
        }
    }
}
