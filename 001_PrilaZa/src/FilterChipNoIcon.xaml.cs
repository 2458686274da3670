using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    /// <summary>
    /// FilterChip without the icon: the label alone on the chip.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterChipNoIcon : ContentView
    {
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(FilterChipNoIcon), false, BindingMode.OneWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterChipNoIcon), "", BindingMode.OneWay);
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create("ChipSelectedTextColor", typeof(Color), typeof(FilterChipNoIcon), Color.White, BindingMode.OneWay);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("ChipColor", typeof(Color), typeof(FilterChipNoIcon), Color.Red, BindingMode.OneWay);
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(FilterChipNoIcon), default(ICommand), BindingMode.OneWay);

        public FilterChipNoIcon()
        {
            InitializeComponent();
        }

        public bool IsSelected
        {
            set { SetValue(IsSelectedProperty, value); }
            get { return (bool)GetValue(IsSelectedProperty); }
        }

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public Color ChipColor
        {
            set { SetValue(ColorProperty, value); }
            get { return (Color)GetValue(ColorProperty); }
        }

        public Color ChipSelectedTextColor
        {
            set { SetValue(SelectedTextColorProperty, value); }
            get { return (Color)GetValue(SelectedTextColorProperty); }
        }

        public ICommand TapCommand
        {
            set { SetValue(TapCommandProperty, value); }
            get { return (ICommand)GetValue(TapCommandProperty); }
        }
    }
}
