/*
 * Subclasses the Xamarin.Forms Label without adding anything; its empty constructor only runs
 * Label's default constructor.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public class AutoSizeLabel : Label
    {
        public AutoSizeLabel()
        {
        }
    }
}
