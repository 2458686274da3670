/*
 * Subclass of the Xamarin.Forms NavigationPage; both constructors, with a root page or without,
 * end in the same Init call.
 */
using Xamarin.Forms;

namespace PrilaZa.Control
{
    public class TalmenexNavigationPage : NavigationPage
    {
        public TalmenexNavigationPage(Page root)
           : base(root)
        {
            Init();
        }

        public TalmenexNavigationPage()
        {
            Init();
        }

        void Init()
        {
        }
    }
}
