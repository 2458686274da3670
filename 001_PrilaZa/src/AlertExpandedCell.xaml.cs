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

            // Only swaps when expanded; a recycled cell whose new item is not expanded keeps
            // whatever view it last had.
            if (((AlertItem)BindingContext).IsExpanded)
            {
                View = new AlertExpandedCellXaml();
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
