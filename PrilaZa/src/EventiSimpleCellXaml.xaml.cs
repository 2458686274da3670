/*
 * Builds the simple cell view and sets its title and subtitle label styles from the app resources,
 * picking small, medium or large pairs by screen density.
 */
using PrilaZa;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    public partial class EventiSimpleCellXaml : ContentView
    {
        public EventiSimpleCellXaml()
        {
            InitializeComponent();
            // Raises each band edge by 20, so small covers densities below 260 and medium below
            // 340; for example, 300 gets medium.
            int dpiOffset = 20;

            // A density of 0.1 or less gets the large styles, the same as densities of 340 and up.
            if (App.dpi <= 0.1f)
            {
                lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
            }
            else if (App.dpi < 240 + dpiOffset)
            {
                lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
            }
            else if (App.dpi < 320 + dpiOffset)
            {
                lbTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
            }
            else
            {
                lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
            }

        }
    }
}
