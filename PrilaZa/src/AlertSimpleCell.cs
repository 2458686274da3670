/*
 * A list cell that shows a new AlertSimpleCellXaml as its view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
	[Preserve(Conditional = true)]
	public class AlertSimpleCell : ViewCell
	{
		public AlertSimpleCell()
		{
			View = new AlertSimpleCellXaml();
		}
	}
}
