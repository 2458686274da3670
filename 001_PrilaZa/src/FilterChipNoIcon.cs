using System.Windows.Input;

using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace PrilaZa
{
    /// <summary>
    /// FilterChip without the icon: the label alone on the chip, which takes ChipColor and its
    /// label ChipSelectedTextColor while IsSelected; a tap runs TapCommand.
    /// </summary>
    public class FilterChipNoIcon : ContentView
    {
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(FilterChipNoIcon), false, BindingMode.OneWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterChipNoIcon), "", BindingMode.OneWay);
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create("ChipSelectedTextColor", typeof(Color), typeof(FilterChipNoIcon), Color.White, BindingMode.OneWay);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("ChipColor", typeof(Color), typeof(FilterChipNoIcon), Color.Red, BindingMode.OneWay);
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(FilterChipNoIcon), default(ICommand), BindingMode.OneWay);

        public FilterChipNoIcon()
        {
            var label = new Label { FontSize = 16, TextColor = Color.Black, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center };
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            var labelTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding(nameof(IsSelected), source: this), Value = true };
            labelTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new Binding(nameof(ChipSelectedTextColor), source: this) });
            label.Triggers.Add(labelTrigger);

            var chip = new Frame { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, Padding = 8, HasShadow = false, CornerRadius = 8, Content = label };
            chip.SetDynamicResource(BackgroundColorProperty, "MaterialSurface1");
            var chipTrigger = new DataTrigger(typeof(Frame)) { Binding = new Binding(nameof(IsSelected), source: this), Value = true };
            chipTrigger.Setters.Add(new Setter { Property = BackgroundColorProperty, Value = new Binding(nameof(ChipColor), source: this) });
            chip.Triggers.Add(chipTrigger);
            chip.SetValue(TouchEffect.NativeAnimationProperty, true);
            chip.SetBinding(TouchEffect.CommandProperty, new Binding(nameof(TapCommand), source: this));
            Content = chip;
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
