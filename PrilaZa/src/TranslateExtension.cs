using System;
using PrilaZa.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    /// <summary>
    /// {local:Translate Key}: the AppResources text of Key in the current culture.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture);
        }
    }
}
