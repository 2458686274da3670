/*
 * Picks title and subtitle label styles for a list cell's view from App.dpi, then wraps that view
 * in a ViewCell.
 */
using Xamarin.Forms;

namespace PrilaZa
{
	public partial class WizardListaSettoreCellXaml : ContentView
	{
		public WizardListaSettoreCellXaml()
		{
			InitializeComponent();

			// Raises each breakpoint by 20, to 260 and 340: dpi 250 gets Small, 300 gets Medium,
			// 340 gets Large.
			int incremento = 20;

			// A dpi of 0.1 or less gets the same Large styles as dpi 340 and up.
			if (App.dpi <= 0.1f)
			{
				this.lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
				this.lbSubTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
			}
			else if (App.dpi < (240 + incremento))
			{
				this.lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
				this.lbSubTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
			}
			else if (App.dpi < (320 + incremento))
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


	[Preserve(Conditional = true)]
	public class WizardListaSettoreCell : ViewCell
	{

		public WizardListaSettoreCell()
		{
			// Each cell builds its own view, so styles are chosen when the cell is constructed.
			View = new WizardListaSettoreCellXaml();
		}
	}
}
