/*
 * A list cell that shows a new MenuCellXaml view, built for each cell.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace PrilaZa
{
	public class MenuCell : ViewCell
	{
		public MenuCell ()
		{
            View = new MenuCellXaml()
            {

            };
        }
    }
}
