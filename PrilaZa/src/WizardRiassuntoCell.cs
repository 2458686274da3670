/*
 * A Xamarin.Forms list cell whose displayed content is a WizardRiassuntoCellXaml view, built when
 * the cell is constructed.
 */
using static PrilaZa.App;
using System;
using Xamarin.Forms;

namespace PrilaZa
{
    [Preserve(Conditional = true)]
    public class WizardRiassuntoCell : ViewCell
    {

        public event EventHandler DeleteRowClicked;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        public WizardRiassuntoCell()
        {
            // Each cell instance creates its own separate view.
            View = new WizardRiassuntoCellXaml();
        }

    }

}
