/*
 * Trigger action for a password visibility button. Each firing sets the ImageButton's icon from
 * the current state, then flips HidePassword and raises PropertyChanged so bound views can follow.
 * Both icons are built once in the constructor, and the glyph properties only change their Glyph.
 */
using Xamarin.Forms;
using System.ComponentModel;

namespace PrilaZa
{
    public class ShowPasswordTriggerAction : TriggerAction<ImageButton>, INotifyPropertyChanged
    {
        string _showGlyph;
        string _hideGlyph;

        FontImageSource ShowIcon { get; set; }
        FontImageSource HideIcon { get; set; }

        public string ShowGlyph
        {
            get => _showGlyph;
            set
            {
                _showGlyph = value;
                // ShowIcon already exists from the constructor, so a glyph set from XAML updates
                // that same FontImageSource.
                ShowIcon.Glyph = value;
            }
        }

        public string HideGlyph
        {
            get => _hideGlyph;
            set
            {
                _hideGlyph = value;
                HideIcon.Glyph = value;
            }
        }

        public ShowPasswordTriggerAction()
        {
            ShowIcon = new FontImageSource();
            ShowIcon.FontFamily = "MaterialOutlined";
            ShowIcon.Color = Color.Black;

            HideIcon = new FontImageSource();
            HideIcon.FontFamily = "MaterialOutlined";
            HideIcon.Color = Color.Black;
        }

        /// <summary>
        /// Starts true: the first Invoke shows HideIcon and then sets this to false.
        /// </summary>
        bool _hidePassword = true;

        public bool HidePassword
        {
            get
            {
                return _hidePassword;
            }
            set
            {
                // Notifies only on an actual change, so assigning the current value raises
                // nothing.
                if (_hidePassword != value)
                {
                    _hidePassword = value;

                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HidePassword)));
                }
            }
        }

        protected override void Invoke(ImageButton sender)
        {
            // The icon is picked before the flip, so the button's Source reflects the state that
            // is being left.
            sender.Source = HidePassword ? HideIcon : ShowIcon;
            HidePassword = !HidePassword;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
