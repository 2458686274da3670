using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// The search bar of the customer, event and SIM lists.
    /// </summary>
    public class CustomSearchBar : SearchBar
    {
    }
}
