/*
 * Wraps the XAML-defined content view in a ViewCell so list-style controls can display it as a
 * cell.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardCheckboxCellXaml : ContentView
    {
        public WizardCheckboxCellXaml()
        {
            // Loads the paired XAML markup into this view.
            InitializeComponent();
        }
    }

    [Preserve(Conditional = true)]
    public class WizardCheckboxCell : ViewCell
    {
        public WizardCheckboxCell()
        {
            var view = new WizardCheckboxCellXaml();
            // Each cell builds its own view instance.
            this.View = view;
        }
    }
}
