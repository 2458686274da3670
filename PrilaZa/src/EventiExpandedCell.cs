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
            
            // An expanded entry gets the expanded view. A collapsed one gets the simple view,
            // so a reused or collapsed cell does not keep the expanded layout.
            if(((DataReadLogEntries)BindingContext).IsExpanded)
                View = new EventiExpandedCellXaml();
            else
                View = new EventiSimpleCellXaml();
        }

        public EventiExpandedCell()
        {
            // Every cell starts with the simple layout until a binding context says otherwise.
            View = new EventiSimpleCellXaml();
        }
    }
}
