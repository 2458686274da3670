/*
 * Builds the content of a list cell whose title and subtitle label styles are picked from the
 * app's shared resources by screen density, and wraps that content in a ViewCell. Styling happens
 * once, in the constructor, right after the XAML is loaded.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageCircle.Forms.Plugin.Abstractions;

namespace PrilaZa
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardCentraleCellXaml : ContentView
	{
		public WizardCentraleCellXaml ()
		{
			InitializeComponent ();

            // Each density threshold is raised by delta, so dpi 250 still gets the small styles
            // (below 260) and dpi 330 the medium ones (below 340).
            int delta = 20;
            // A dpi of zero or near zero gets the large styles, the same as the highest densities.
            if (App.dpi <= 0.1f)
            {
                lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
            }
            else
            {
                if (App.dpi < 240 + delta)
                {
                    lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                    lbSubTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
                }
                else
                {
                    if (App.dpi < 320 + delta)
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
	}

    [Preserve(Conditional = true)]
    public class WizardCentraleCell : ViewCell
    {
        public WizardCentraleCell()
        {
            // Each cell builds its own view, so the density check runs once for every cell
            // created.
            View = new WizardCentraleCellXaml();
        }
    }
}
