/*
 * Sets the style of two title labels from the application's resources, choosing small, medium or
 * large by comparing App.dpi against density thresholds when the view is built. Both labels always
 * receive the same style.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreeZoneTrimCellXaml : ContentView
    {
        public AreeZoneTrimCellXaml()
        {
            // This must run before the style assignments, because it creates lbTitle1 and lbTitle2
            // from the XAML.
            InitializeComponent();
            // Raises each threshold by 20, so 250 dpi gets small (below 260) and 330 dpi gets
            // medium (below 340).
            double adj = 20;
            // Values at or below 0.1 take the large style, the same as the highest densities.
            if (App.dpi <= 0.1f)
            {
                lbTitle1.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbTitle2.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
            }
            else if (App.dpi < 240 + adj)
            {
                lbTitle1.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                lbTitle2.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
            }
            else if (App.dpi < 320 + adj)
            {
                lbTitle1.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
                lbTitle2.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
            }
            else
            {
                lbTitle1.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbTitle2.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
            }
        }
    }
}
