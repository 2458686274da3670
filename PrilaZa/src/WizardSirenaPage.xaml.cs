/*
 * Shows two yes/no labels for a siren option, sizing them by screen dpi, and on a tap sets the
 * view model's flag (true for left, false for right) before calling its matching activation
 * method.
 */
using System;


using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardSirenaPage : ContentView
    {
        /// <summary>
        /// Uses `as`, so this is null whenever BindingContext is not a WizardSirenaViewModel.
        /// </summary>
        private WizardSirenaViewModel ViewModel
        {
            get
            {
                return this.BindingContext as WizardSirenaViewModel;
            }
        }

        public WizardSirenaPage(WizardSirenaViewModel vm)
        {
            InitializeComponent();
            this.BindingContext = vm;

            int appDpiOffset = 20;
            // The upper bound works out to 260. A dpi from 0.1 up to just under 260 gets Medium
            // labels, while a dpi below 0.1 or at least 260 gets Large.
            if (App.dpi >= 0.1f && App.dpi < 240 + appDpiOffset)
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
            // The flag is assigned before SetLeftAttivo runs.
            this.ViewModel.IsSirenaSoloSuInserimentoTotale = true;
            this.ViewModel.SetLeftAttivo();
        }

        private void OnClickRight(object sender, EventArgs e)
        {
            this.ViewModel.IsSirenaSoloSuInserimentoTotale = false;
            this.ViewModel.SetRightAttivo();
        }
    }
}
