using System.Threading.Tasks;
using Rg.Plugins.Popup.Interfaces.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// The popups' animation: the content fades in when the popup opens and out when it closes.
    /// </summary>
    public class UserAnimation : IPopupAnimation
    {
        public void Preparing(View content, PopupPage page)
        {
            if (content != null)
                content.Opacity = 0;
        }

        public void Disposing(View content, PopupPage page)
        {
        }

        public Task Appearing(View content, PopupPage page)
        {
            return content?.FadeTo(1, 200) ?? Task.CompletedTask;
        }

        public Task Disappearing(View content, PopupPage page)
        {
            return content?.FadeTo(0, 200) ?? Task.CompletedTask;
        }
    }
}
