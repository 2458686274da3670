/*
 * Menu entry view model whose MenuType defaults to Home.
 */
using MvvmHelpers;

namespace PrilaZa
{
    public class HomeMenuItem : BaseViewModel
    {
        public HomeMenuItem()
        {
            MenuType = MenuType.Home;
        }

        public MenuType MenuType { get; set; }
    }
}
