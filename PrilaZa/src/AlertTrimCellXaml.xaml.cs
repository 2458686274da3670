/*
 * Sets the title and subtitle label styles from the app's shared resources by screen density when
 * the view is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
	public partial class AlertTrimCellXaml : ContentView
	{
		public AlertTrimCellXaml ()
		{
			// Must run first so lbTitle and lbSubTitle exist before their styles are set.
			InitializeComponent();
			// Shifts each threshold up by 20, so density 250 gets the small styles and 330 the
			// medium ones.
			var delta = 20;
			// Densities at or below 0.1 get the large styles, as do densities of 340 and above.
			if (App.dpi <= 0.1f) {
				lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
				lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
			} else {
				if (App.dpi < (240 + delta)) {
					lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
					lbSubTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
				} else if (App.dpi < (320 + delta)) {
					lbTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
					lbSubTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
				} else {
					lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
					lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
				}

			}
		}
	}
}
