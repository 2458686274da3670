/*
 * Builds the cell from its XAML, then sizes its text by screen density: App.dpi selects a Small,
 * Medium or Large set of styles from the app resources. The chosen set is applied to the title,
 * the subtitle, the call label and the call image.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class EventiExpandedCellXaml : ContentView
    {
        public EventiExpandedCellXaml()
        {
            // Must run first, because it creates lbTitle, lbSubTitle, lbCall and imgCall, which
            // the style assignments below use.
            InitializeComponent();

            // Shifts each tier boundary up by 20, so the cut-offs become 260 and 340.
            int diff = 20; // Differenza media di px tra le diverse risoluzioni dei display dei telefoni

            // A dpi of zero, a negative value or any value up to 0.1 uses the Large styles, not
            // Small.
            if (App.dpi <= 0.1f)
            {
                lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                lbCall.Style = (Style)App.current.Resources["LargeLabelStyleCellButton"];
                imgCall.Style = (Style)App.current.Resources["LargeLabelStyleCellButton"];
            }
            else if (App.dpi < 240 + diff)
            {
                // For example, dpi 250 is below 260, so it gets Small.
                lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
                lbCall.Style = (Style)App.current.Resources["SmallLabelStyleCellButton"];
                imgCall.Style = (Style)App.current.Resources["SmallLabelStyleCellButton"];
            }
            else if (App.dpi < 320 + diff)
            {
                // For example, dpi 300 fails the first test but is below 340, so it gets Medium.
                lbTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
                lbCall.Style = (Style)App.current.Resources["MediumLabelStyleCellButton"];
                imgCall.Style = (Style)App.current.Resources["MediumLabelStyleCellButton"];
            }
            else // misura abbastanza comune e media fra le diverse dimensioni resto
            {
                // For example, dpi 340 or 480 lands here.
                lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                lbCall.Style = (Style)App.current.Resources["LargeLabelStyleCellButton"];
                imgCall.Style = (Style)App.current.Resources["LargeLabelStyleCellButton"];
            }
        }
    }
}
