// Stands in for CarouselView.FormsPlugin: CarouselViewControl shows the item at Position (a view, a
// template, or built from ItemTemplate with the item as binding context); a new position runs
// PositionSelectedCommand.
using System.Collections;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public enum CarouselViewOrientation { Horizontal }

    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), propertyChanged: (b, o, n) => ((CarouselViewControl)b).Show());
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), propertyChanged: (b, o, n) => ((CarouselViewControl)b).Show());
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((CarouselViewControl)b).Selected());
        public static readonly BindableProperty PositionSelectedCommandProperty = BindableProperty.Create(nameof(PositionSelectedCommand), typeof(ICommand), typeof(CarouselViewControl));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public int Position { get => (int)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
        public ICommand PositionSelectedCommand { get => (ICommand)GetValue(PositionSelectedCommandProperty); set => SetValue(PositionSelectedCommandProperty, value); }
        /// <summary>
        /// These properties are only stored and nothing here reads them. The plugin uses them for
        /// swiping, paging direction, page spacing, indicator dots and arrows.
        /// </summary>
        public bool IsSwipeEnabled { get; set; } = true;
        public CarouselViewOrientation Orientation { get; set; }
        public int InterPageSpacing { get; set; }
        public bool ShowIndicators { get; set; }
        public bool ShowArrows { get; set; }
        public Color CurrentPageIndicatorTintColor { get; set; }

        void Selected()
        {
            Show();
            if (PositionSelectedCommand?.CanExecute(null) == true)
                PositionSelectedCommand.Execute(null);
        }

        void Show()
        {
            var items = ItemsSource?.Cast<object>().ToList();
            var item = items != null && Position >= 0 && Position < items.Count ? items[Position] : null;
            var view = item as View ?? (View)(item as DataTemplate)?.CreateContent();
            if (view == null && item != null && ItemTemplate != null)
            {
                view = (View)ItemTemplate.CreateContent();
                view.BindingContext = item;
            }
            // Only the item at Position is shown, and Position changes only when it is set. The
            // plugin lays its items out as pages that the user swipes between.
            Content = view;
        }
    }
}

namespace CarouselView.FormsPlugin.Droid
{
    public static class CarouselViewRenderer
    {
        // The Android renderer hook; the control is made of Xamarin.Forms views.
        public static void Init() { }
    }
}
