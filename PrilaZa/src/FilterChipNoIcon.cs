using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// FilterChip without the icon: the label alone on the chip.
    /// </summary>
    public class FilterChipNoIcon : FilterChip
    {
        public FilterChipNoIcon()
        {
            // The chip's frame holds the icon, then the label.
            ((StackLayout)((Frame)Content).Content).Children.RemoveAt(0);
        }
    }
}
