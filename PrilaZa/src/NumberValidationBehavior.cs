/*
 * Colors an Entry's text with the RedErrorBoxColor resource while it does not parse as an int. The
 * TextChanged handler is hooked on attach and removed on detach.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public class NumberValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += OnEntryTextChanged;

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnEntryTextChanged;

            base.OnDetachingFrom(bindable);
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // Empty or null text fails int.TryParse, so an empty box also shows the error color;
            // "12a" fails, while "-5" passes and restores Color.Default.
            bool isValid = int.TryParse(args.NewTextValue, out _);
            ((Entry)sender).TextColor = isValid ? Color.Default : (Color)Application.Current.Resources["RedErrorBoxColor"];
        }
    }
}
