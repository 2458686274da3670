/*
 * Supplies a list cell whose whole content is a ClientiCellXaml view.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    [Preserve(Conditional = true)]
    public class ClientiCell : ViewCell
    {
        public ClientiCell()
        {
            // Each cell instance builds its own separate view.
            View = new ClientiCellXaml();
        }
    }
}
