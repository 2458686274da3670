/*
 * A reusable chip view whose selection state, glyph, text, colours and tap command are bindable
 * properties. Each CLR property only wraps GetValue and SetValue on its static BindableProperty.
 * Bindings, styles and direct assignments therefore share one stored value per property.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterChip : ContentView
    {
        /// <summary>
        /// Every property is registered OneWay, so values flow from a binding source into the chip
        /// and are not pushed back. IsSelected starts false.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(FilterChip), false, BindingMode.OneWay);
        /// <summary>
        /// The default char is '\0', which stands for no glyph having been assigned.
        /// </summary>
        public static readonly BindableProperty GlyphProperty = BindableProperty.Create(nameof(Glyph), typeof(char), typeof(FilterChip), default(char), BindingMode.OneWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterChip), "", BindingMode.OneWay);
        /// <summary>
        /// The registered name is a literal matching the wrapper property ChipSelectedTextColor,
        /// not nameof. Renaming the wrapper means editing this string too.
        /// </summary>
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create("ChipSelectedTextColor", typeof(Color), typeof(FilterChip), Color.White, BindingMode.OneWay);
        /// <summary>
        /// Registered under the wrapper's name ChipColor rather than the field's name, with red as
        /// the default.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("ChipColor", typeof(Color), typeof(FilterChip), Color.Red, BindingMode.OneWay);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create("IconColor", typeof(Color), typeof(FilterChip), null, BindingMode.OneWay);
        /// <summary>
        /// The default is null, so TapCommand reads null until a command is bound or assigned.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(FilterChip), default(ICommand), BindingMode.OneWay);


        public FilterChip()
        {
            // Loads the compiled XAML for this view, so it must run before any element it declares
            // is used.
            InitializeComponent();
        }

        /// <summary>
        /// Setting this through SetValue raises the property-change notification that bindings
        /// depend on.
        /// </summary>
        public bool IsSelected
        {
            set
            {
                SetValue(IsSelectedProperty, value);
            }
            get
            {
                return (bool)GetValue(IsSelectedProperty);
            }
        }

        public char Glyph
        {
            set
            {
                SetValue(GlyphProperty, value);
            }
            get
            {
                return (char)GetValue(GlyphProperty);
            }
        }

        public string Text
        {
            set
            {
                SetValue(TextProperty, value);
            }
            get
            {
                return (string)GetValue(TextProperty);
            }
        }

        public Color ChipColor
        {
            set
            {
                SetValue(ColorProperty, value);
            }
            get
            {
                return (Color)GetValue(ColorProperty);
            }
        }

        public Color ChipSelectedTextColor
        {
            set
            {
                SetValue(SelectedTextColorProperty, value);
            }
            get
            {
                return (Color)GetValue(SelectedTextColorProperty);
            }
        }

        public Color IconColor
        {
            set
            {
                SetValue(IconColorProperty, value);
            }
            get
            {
                return (Color)GetValue(IconColorProperty);
            }
        }

        /// <summary>
        /// Callers must allow for a null result when no command has been set.
        /// </summary>
        public ICommand TapCommand
        {
            set
            {
                SetValue(TapCommandProperty, value);
            }
            get
            {
                return (ICommand)GetValue(TapCommandProperty);
            }
        }
    }
}
