using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// An Entry drawn with a border of BorderColor.
    /// </summary>
    public class TalmenexEntry : Entry
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(TalmenexEntry), Color.Default);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
    }
}
