using System;
using Xamarin.Forms;

namespace PrilaZa
{
    [Preserve(Conditional = true)]
    public class AlertExpandedCell : ViewCell
    {

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext == null) return;

            // An expanded item gets the expanded view and a collapsed one the short form, so a
            // recycled cell does not keep the expanded layout.
            if (((AlertItem)BindingContext).IsExpanded)
            {
                View = new AlertExpandedCellXaml();
            }
            else
            {
                View = new AlertTrimCellXaml();
            }
        }

        private async void OnDelete(object sender, EventArgs eventArgs)
        {
            await App.dialog.ShowMessage("More Context Action", eventArgs?.ToString() + " more context action", Resx.AppResources.ContinuaText, null);
        }

        public AlertExpandedCell()
        {
            // Every cell starts in the short form until a binding context says otherwise.
            View = new AlertTrimCellXaml();
        }
    }
}
