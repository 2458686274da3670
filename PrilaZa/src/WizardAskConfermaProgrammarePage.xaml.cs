/*
 * Shows a yes/no choice view. The view-model constructor binds the view model and sizes both
 * labels by App.dpi. The tap handlers write the choice to the view model and mark the tapped side
 * active.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WizardAskConfermaProgrammarePage : ContentView
    {
        public WizardAskConfermaProgrammarePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when BindingContext is not this view-model type, as after the parameterless
        /// constructor, so the tap handlers depend on the other constructor.
        /// </summary>
        WizardAskConfermaProgrammareViewModel ViewModel => BindingContext as WizardAskConfermaProgrammareViewModel;
        public WizardAskConfermaProgrammarePage(WizardAskConfermaProgrammareViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;

            int margin = 20;
            // Medium applies from 0.1 up to below 260 (240 plus margin): dpi 250 gives Medium,
            // while 0 or 300 gives Large.
            if (App.dpi >= 0.1f && App.dpi < (240 + margin))
            {
                lbNo.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                lbSi.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }
            else
            {
                lbSi.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                lbNo.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            }
        }

        private void OnClickLeft(object sender, EventArgs e)
        {
            // Left means scheduling is requested.
            ViewModel.IsProgrammazioneRichiesta = true;
            ViewModel.SetLeftAttivo();
        }

        private void OnClickRight(object sender, EventArgs e)
        {
            // Right clears the request.
            ViewModel.IsProgrammazioneRichiesta = false;
            ViewModel.SetRightAttivo();
        }

    }
}
