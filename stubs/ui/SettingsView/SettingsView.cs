// Stands in for AiForms.SettingsView (namespace AiForms.Renderers): the SettingsView is a TableView,
// a Section a TableSection, each cell a ViewCell of Xamarin.Forms views (a title, its control, a hint);
// a PickerCell picks through the page's action sheet, a RadioCell sets its section's selected value.
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace AiForms.Renderers
{
    // The sections are kept in Root; the TableView shows a table section for each visible one.
    [ContentProperty(nameof(Sections))]
    public class SettingsView : TableView
    {
        public new SettingsRoot Root { get; } = new SettingsRoot();
        public SettingsRoot Sections => Root;

        public SettingsView() => Root.CollectionChanged += (s, e) => Rebuild();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetInheritedBindingContext(Root, BindingContext);
        }

        void Rebuild()
        {
            foreach (var section in Root)
                section.Changed = Rebuild;
            // Every change to a section's cells, title or visibility rebuilds the whole TableRoot,
            // wrapping each visible Section in a new TableSection. The library instead draws its
            // sections in a native list of its own.
            base.Root = new TableRoot { Root.Where(s => s.IsVisible).Select(s => new TableSection(s.Title) { s }) };
        }
    }

    public class SettingsRoot : TableSectionBase<Section> { }

    public class Section : TableSectionBase<Cell>
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(Section), true);

        internal System.Action Changed;

        public Section()
        {
            CollectionChanged += (s, e) =>
            {
                foreach (var radio in this.OfType<RadioCell>())
                {
                    radio.Section = this;
                    radio.Mark();
                }
                Changed?.Invoke();
            };
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(IsVisible) || e.PropertyName == nameof(Title))
                    Changed?.Invoke();
            };
        }

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
    }

    public abstract class CellBase : ViewCell
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(CellBase));
        public static readonly BindableProperty HintTextProperty = BindableProperty.Create(nameof(HintText), typeof(string), typeof(CellBase));
        public static readonly BindableProperty HintTextColorProperty = BindableProperty.Create(nameof(HintTextColor), typeof(Color), typeof(CellBase), Color.Default);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string HintText { get => (string)GetValue(HintTextProperty); set => SetValue(HintTextProperty, value); }
        public Color HintTextColor { get => (Color)GetValue(HintTextColorProperty); set => SetValue(HintTextColorProperty, value); }

        protected CellBase(View control)
        {
            var title = new Label();
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            var hint = new Label();
            hint.SetBinding(Label.TextProperty, new Binding(nameof(HintText), source: this));
            hint.SetBinding(Label.TextColorProperty, new Binding(nameof(HintTextColor), source: this));
            View = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { title, control, hint } };
        }

        protected void OnTap(System.Action tapped)
            => View.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { if (IsEnabled) tapped(); }) });
    }

    public class LabelCell : CellBase
    {
        public static readonly BindableProperty ValueTextProperty = BindableProperty.Create(nameof(ValueText), typeof(string), typeof(LabelCell));
        public static readonly BindableProperty ValueTextColorProperty = BindableProperty.Create(nameof(ValueTextColor), typeof(Color), typeof(LabelCell), Color.Default);

        public string ValueText { get => (string)GetValue(ValueTextProperty); set => SetValue(ValueTextProperty, value); }
        public Color ValueTextColor { get => (Color)GetValue(ValueTextColorProperty); set => SetValue(ValueTextColorProperty, value); }

        public LabelCell() : this(new Label()) { }

        LabelCell(Label value) : base(value)
        {
            value.SetBinding(Label.TextProperty, new Binding(nameof(ValueText), source: this));
            value.SetBinding(Label.TextColorProperty, new Binding(nameof(ValueTextColor), source: this));
        }
    }

    public class CommandCell : LabelCell
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CommandCell));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        /// <summary>
        /// The command always runs with a null parameter. The library's CommandCell passes its
        /// CommandParameter instead.
        /// </summary>
        public CommandCell() => OnTap(() => { if (Command?.CanExecute(null) == true) Command.Execute(null); });
    }

    public class EntryCell : CellBase
    {
        public static readonly BindableProperty ValueTextProperty = BindableProperty.Create(nameof(ValueText), typeof(string), typeof(EntryCell), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(EntryCell));
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(EntryCell), int.MaxValue);
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(EntryCell), Keyboard.Default);
        public static readonly BindableProperty TextAlignmentProperty = BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(EntryCell), TextAlignment.End);

        public string ValueText { get => (string)GetValue(ValueTextProperty); set => SetValue(ValueTextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        [TypeConverter(typeof(KeyboardTypeConverter))]
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }

        public EntryCell() : this(new Entry { HorizontalOptions = LayoutOptions.FillAndExpand }) { }

        EntryCell(Entry entry) : base(entry)
        {
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(ValueText), BindingMode.TwoWay, source: this));
            entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
            entry.SetBinding(InputView.MaxLengthProperty, new Binding(nameof(MaxLength), source: this));
            entry.SetBinding(InputView.KeyboardProperty, new Binding(nameof(Keyboard), source: this));
            entry.SetBinding(Entry.HorizontalTextAlignmentProperty, new Binding(nameof(TextAlignment), source: this));
        }
    }

    public class CheckboxCell : CellBase
    {
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(nameof(Checked), typeof(bool), typeof(CheckboxCell), false, BindingMode.TwoWay);

        public bool Checked { get => (bool)GetValue(CheckedProperty); set => SetValue(CheckedProperty, value); }

        public CheckboxCell() : this(new CheckBox()) { }

        CheckboxCell(CheckBox box) : base(box) => box.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(Checked), BindingMode.TwoWay, source: this));
    }

    public class RadioCell : CellBase
    {
        // Set on a Section: the value of the radio cell chosen in it.
        public static readonly BindableProperty SelectedValueProperty = BindableProperty.CreateAttached("SelectedValue", typeof(object), typeof(RadioCell), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => { foreach (var r in ((IEnumerable)b).OfType<RadioCell>()) r.Mark(); });

        public static object GetSelectedValue(BindableObject view) => view.GetValue(SelectedValueProperty);

        readonly Label mark;
        internal Section Section;

        public object Value { get; set; }

        public RadioCell() : this(new Label { Text = "( )" }) { }

        RadioCell(Label mark) : base(mark)
        {
            this.mark = mark;
            OnTap(() => Section?.SetValue(SelectedValueProperty, Value));
        }

        internal void Mark() => mark.Text = Section != null && Equals(GetSelectedValue(Section), Value) ? "(x)" : "( )";
    }

    public class PickerCell : LabelCell
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(PickerCell));
        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(IList), typeof(PickerCell), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((PickerCell)b).Watch(o, n));
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(PickerCell));
        public static readonly BindableProperty MaxSelectedNumberProperty = BindableProperty.Create(nameof(MaxSelectedNumber), typeof(int), typeof(PickerCell), 0);
        public static readonly BindableProperty PageTitleProperty = BindableProperty.Create(nameof(PageTitle), typeof(string), typeof(PickerCell));

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public IList SelectedItems { get => (IList)GetValue(SelectedItemsProperty); set => SetValue(SelectedItemsProperty, value); }
        public ICommand SelectedCommand { get => (ICommand)GetValue(SelectedCommandProperty); set => SetValue(SelectedCommandProperty, value); }
        public string DisplayMember { get; set; }
        // 0: no limit; 1: a pick replaces the selection.
        public int MaxSelectedNumber { get => (int)GetValue(MaxSelectedNumberProperty); set => SetValue(MaxSelectedNumberProperty, value); }
        public string PageTitle { get => (string)GetValue(PageTitleProperty); set => SetValue(PageTitleProperty, value); }
        public bool KeepSelectedUntilBack { get; set; }

        public PickerCell() => OnTap(Pick);

        string Show(object item) => (DisplayMember == null ? item : item?.GetType().GetProperty(DisplayMember)?.GetValue(item))?.ToString();

        void Watch(object oldList, object newList)
        {
            if (oldList is INotifyCollectionChanged o) o.CollectionChanged -= Changed;
            if (newList is INotifyCollectionChanged n) n.CollectionChanged += Changed;
            Changed(null, null);
        }

        void Changed(object sender, NotifyCollectionChangedEventArgs e)
            => ValueText = SelectedItems == null ? null : string.Join(", ", SelectedItems.Cast<object>().Select(Show));

        // Each pick toggles one item.
        async void Pick()
        {
            var items = ItemsSource?.Cast<object>().ToList();
            if (items == null || items.Count == 0 || SelectedItems == null)
                return;
            var chosen = await Application.Current.MainPage.DisplayActionSheet(PageTitle ?? Title, "Cancel", null, items.Select(Show).ToArray());
            var item = items.FirstOrDefault(i => Show(i) == chosen);
            if (item == null)
                return;
            if (SelectedItems.Contains(item))
                SelectedItems.Remove(item);
            else if (MaxSelectedNumber == 1)
            {
                SelectedItems.Clear();
                SelectedItems.Add(item);
            }
            else if (MaxSelectedNumber == 0 || SelectedItems.Count < MaxSelectedNumber)
                SelectedItems.Add(item);
            Changed(null, null);
            // Here SelectedCommand runs after every pick, even one that changed nothing. The
            // library runs it once, when its picker page is closed.
            if (SelectedCommand?.CanExecute(SelectedItems) == true)
                SelectedCommand.Execute(SelectedItems);
        }
    }
}
