/*
 * Builds a list cell view whose title and imgProgrammata font sizes follow screen density, and
 * wraps it in a ViewCell so a list can show it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WizardResocontoCellXaml : ContentView
	{
		public WizardResocontoCellXaml ()
		{
			InitializeComponent ();

            var tollerataAltezza = 20;
            // Small only for dpi from 0.1 up to just under 260 (240 plus 20), so 250 gets Small;
            // 320, or a dpi under 0.1 such as 0, gets Large.
            if ((App.dpi >= 0.1f) && (App.dpi < 240 + tollerataAltezza))
            {
                lbTitle.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                imgProgrammata.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            }
            else
            {
                lbTitle.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                imgProgrammata.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
            }
            
        }
	}

    [Preserve(Conditional = true)]
    public class WizardResocontoCell : ViewCell
    {
        public WizardResocontoCell()
        {
            // Each cell gets its own new view.
            this.View = new WizardResocontoCellXaml();
        }
    }

}
