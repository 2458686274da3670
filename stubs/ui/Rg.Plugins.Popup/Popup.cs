// Stands in for Rg.Plugins.Popup: a PopupPage is a ContentPage pushed and popped modally on the main
// page's navigation, with its Animation run around it; PopupNavigation and the INavigation extensions
// work on that modal stack.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        // The Android activity hook; modal pages need nothing from it.
        public static void Init(object activity) { }
    }
}

namespace Rg.Plugins.Popup.Interfaces.Animations
{
    public interface IPopupAnimation
    {
        void Preparing(View content, PopupPage page);
        void Disposing(View content, PopupPage page);
        Task Appearing(View content, PopupPage page);
        Task Disappearing(View content, PopupPage page);
    }
}

namespace Rg.Plugins.Popup.Animations
{
    // Scales the content in and out (PositionIn/Out are kept for the XAML that sets them).
    public class ScaleAnimation : IPopupAnimation
    {
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.Linear;
        public string PositionIn { get; set; }
        public string PositionOut { get; set; }
        public void Preparing(View content, PopupPage page) { if (content != null) content.Scale = ScaleIn; }
        public void Disposing(View content, PopupPage page) { }
        public Task Appearing(View content, PopupPage page) => content?.ScaleTo(1, DurationIn, EasingIn) ?? Task.CompletedTask;
        /// <summary>
        /// The exit always takes 200 ms with linear easing. The plugin's ScaleAnimation takes its
        /// exit duration and easing from properties of their own.
        /// </summary>
        public Task Disappearing(View content, PopupPage page) => content?.ScaleTo(ScaleOut, 200, Easing.Linear) ?? Task.CompletedTask;
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public IPopupAnimation Animation { get; set; }

        protected virtual Task OnAppearingAnimationEndAsync() => Task.CompletedTask;
        protected virtual Task OnDisappearingAnimationBeginAsync() => Task.CompletedTask;
        /// <summary>
        /// Nothing in this stub calls OnBackgroundClicked, so tapping the page's background never
        /// closes it. In the plugin, a tap on the popup's background calls it.
        /// </summary>
        protected virtual bool OnBackgroundClicked() => true;

        internal Task AppearedAsync() => OnAppearingAnimationEndAsync();
        internal Task DisappearingAsync() => OnDisappearingAnimationBeginAsync();
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new Navigation();

        public static Task PopAsync(bool animate = true) => Instance.PopAsync(animate);

        /// <summary>
        /// Here popups are ordinary modal pages, so they appear in Navigation.ModalStack and cover
        /// the page below them. The plugin keeps its popups on a stack of its own, apart from modal
        /// navigation.
        /// </summary>
        class Navigation : IPopupNavigation
        {
            static INavigation Nav => Application.Current.MainPage.Navigation;

            public Task PushAsync(PopupPage page, bool animate = true) => Device.InvokeOnMainThreadAsync(async () =>
            {
                page.Animation?.Preparing(page.Content, page);
                await Nav.PushModalAsync(page, animate);
                if (animate && page.Animation != null)
                    await page.Animation.Appearing(page.Content, page);
                await page.AppearedAsync();
            });

            public Task PopAsync(bool animate = true)
                => Nav.ModalStack.LastOrDefault() is PopupPage top ? RemovePageAsync(top, animate) : Task.CompletedTask;

            public async Task PopAllAsync(bool animate = true)
            {
                while (Nav.ModalStack.LastOrDefault() is PopupPage top)
                    await RemovePageAsync(top, animate);
            }

            public Task RemovePageAsync(PopupPage page, bool animate = true) => Device.InvokeOnMainThreadAsync(async () =>
            {
                await page.DisappearingAsync();
                if (animate && page.Animation != null)
                    await page.Animation.Disappearing(page.Content, page);
                if (Nav.ModalStack.LastOrDefault() == page)
                    await Nav.PopModalAsync(animate);
                page.Animation?.Disposing(page.Content, page);
            });
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) => PopupNavigation.Instance.PushAsync(page, animate);
        public static Task PopAllPopupAsync(this INavigation sender, bool animate = true) => PopupNavigation.Instance.PopAllAsync(animate);
    }
}
