/*
 * Sets the title label's style from the app's screen density as the view is built, picking small,
 * medium or large from the application's resource styles.
 */
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SistemaTrimCellXaml : ContentView
    {
     
        public SistemaTrimCellXaml()
        {
            InitializeComponent();

            var padding = 20;

            // Densities of 0.1 or less skip the thresholds and take the large style.
            if(App.dpi <= 0.1)
            {

                lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];

                return;
            }

            // The padding raises each threshold by 20, so a density of 250 (below 260) gets the
            // small style.
            if (App.dpi < 240 + padding)
            {

                lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];

                return;
            }

            // Densities from 260 up to 339 get medium, and 340 or more fall through to large.
            if (App.dpi < 320 + padding)
            {
                lbTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];

                return;
            }

            lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];

        }

    }
}
