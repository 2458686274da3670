/*
 * Picks the title and subtitle label styles from the application's shared resources by comparing
 * App.dpi against fixed thresholds when the view is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertSimpleCellXaml : ContentView
    {
        public AlertSimpleCellXaml()
        {
            // This must run first, because lbTitle and lbSubTitle exist only after the XAML loads.
            this.InitializeComponent();

            // Raises each upper bound by 20, so the breaks fall at 260 and 340: 250 picks Small
            // and 300 picks Medium.
            int aggiunta = 20;

            // Values at or below 0.1 get the Large styles, the same as 340 and above.
            if (App.dpi <= 0.1f)
            {

                this.lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                this.lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];

            }
            else if (App.dpi < (240 + aggiunta))
            {

                this.lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                this.lbSubTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];

            }
            else if (App.dpi < (320 + aggiunta))
            {

                this.lbTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
                this.lbSubTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];

            }
            else
            {

                this.lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                this.lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];

            }
        }
    }
}
