/*
 * A content view whose layout is loaded from its markup by InitializeComponent when it is built.
 */
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace PrilaZa
{
	public partial class MenuCellXaml : ContentView
	{
		public MenuCellXaml ()
		{
			InitializeComponent ();
		}
	}
}
