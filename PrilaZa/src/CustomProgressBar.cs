/*
 * Subclasses the Xamarin.Forms ProgressBar without adding anything; its empty constructor only
 * runs ProgressBar's default constructor.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public class CustomProgressBar : ProgressBar
    {
        public CustomProgressBar()
        {
        }
    }
}
