/*
 * Platform sharing contract: text with an array of images, or text only.
 */
using Xamarin.Forms;

namespace PrilaZa
{
    public interface IShare
    {
        void Share(string subject, string message, ImageSource[] imageSource);
        void ShareText(string subject, string message);
    }
}
