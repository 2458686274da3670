/*
 * Supplies a list cell whose displayed content is a new WizardCellXaml view per cell.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardCell : ViewCell
    {
        public WizardCell()
        {
            View = new WizardCellXaml();
        }
    }
}
