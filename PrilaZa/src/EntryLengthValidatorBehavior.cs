/*
 * Caps an Entry's text at MaxLength by handling TextChanged after attach; any edit that makes the
 * text too long is reverted to the previous text.
 */
using Xamarin.Forms;

namespace PrilaZa
{
	public class EntryLengthValidatorBehavior : Behavior<Entry>
	{
		public int MaxLength { get; set; }

		protected override void OnAttachedTo(Entry bindable)
		{
			base.OnAttachedTo(bindable);
			bindable.TextChanged += OnEntryTextChanged;
		}

		protected override void OnDetachingFrom(Entry bindable)
		{
			base.OnDetachingFrom(bindable);
			bindable.TextChanged -= OnEntryTextChanged;
		}

		void OnEntryTextChanged(object sender, TextChangedEventArgs e)
		{
			var entry = (Entry)sender;
			if (entry.Text?.Length > MaxLength)
			{
				// The handler unhooks itself before restoring the old text so that the assignment
				// does not re-enter it, then hooks back on.
				entry.TextChanged -= OnEntryTextChanged;
				entry.Text = e.OldTextValue;
				entry.TextChanged += OnEntryTextChanged;
			}
		}
	}
}
