using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PrilaZa
{
    [Preserve(Conditional = true)]
    public class EventiExpandedCell : ViewCell
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext == null)
                return;
            
            // Only an expanded entry swaps the view. A collapsed one keeps whatever view the cell
            // already has, so once it is expanded it stays expanded.
            if(((DataReadLogEntries)BindingContext).IsExpanded)
                View = new EventiExpandedCellXaml();
        }

        public EventiExpandedCell()
        {
            // Every cell starts with the simple layout until a binding context says otherwise.
            View = new EventiSimpleCellXaml();
        }
    }
}
