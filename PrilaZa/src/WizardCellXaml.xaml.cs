/*
 * Content view whose layout comes from its XAML, loaded by InitializeComponent in the constructor.
 */
using Xamarin.Forms;

namespace PrilaZa
{
	public partial class WizardCellXaml : ContentView
	{
		public WizardCellXaml()
		{
			InitializeComponent();
		}
	}
}
