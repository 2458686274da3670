/*
 * A ViewCell whose displayed content is a new WizardTelefoniRiassuntoCellXaml view, created in
 * each cell's constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;

namespace PrilaZa {
    [Preserve(Conditional = true)]
    public class WizardTelefoniRiassuntoCell : ViewCell {

        /// <summary>
        /// Only defers to the base behaviour; keep the base call first if cell-specific logic is
        /// added.
        /// </summary>
        protected override void OnBindingContextChanged() {
            base.OnBindingContextChanged();
        }

        public WizardTelefoniRiassuntoCell() {
            View = new WizardTelefoniRiassuntoCellXaml();
        }
    }
}
