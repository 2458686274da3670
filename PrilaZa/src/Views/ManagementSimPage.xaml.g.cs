using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using Acr.UserDialogs;
using PrilaZa.Helpers.Converters;

namespace PrilaZa.Views
{
    public partial class ManagementSimPage : ContentPage
    {
        private ManagementSimPage SimPage;
        private CustomSearchBar searchbar;
        private CollectionView SimListL;

        private void InitializeComponent()
        {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("SimPage", this);
            if (StyleId == null)
                StyleId = "SimPage";

            var resources = new ResourceDictionary();
            resources.Add("NullOrEmptyConverter", new IsNullOrEmptyConverter());
            resources.Add("NotNullOrEmptyConverter", new IsNotNullOrEmptyConverter());
            Resources = resources;
            Title = Translate("SimButton");

            var enumToIntConverter = (IValueConverter)Application.Current.Resources["EnumToIntConverter"];

            // Search bar
            searchbar = new CustomSearchBar
            {
                FontSize = 18,
                Placeholder = Translate("CercaText"),
                PlaceholderColor = Color.FromHex("#44464E"),
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(12, 12, 12, 12) : new Thickness(0, 0, 0, 0)
            };
            searchbar.SetBinding(SearchBar.TextProperty, new Binding("SearchText", BindingMode.TwoWay));
            searchbar.TextChanged += SearchBarEvent;
            nameScope.RegisterName("searchbar", searchbar);
            if (searchbar.StyleId == null)
                searchbar.StyleId = "searchbar";

            // Filter chips
            var allChip = new FilterChipNoIcon
            {
                Padding = new Thickness(16, 0, 4, 0),
                ChipColor = ResourceColor("MaterialInversePrimary"),
                ChipSelectedTextColor = Color.Black
            };
            allChip.SetBinding(FilterChipNoIcon.TapCommandProperty, new Binding("FilterAllCommand"));
            allChip.Text = Translate("FilterName_Sim_1");
            var allTrigger = new DataTrigger(typeof(FilterChipNoIcon))
            {
                Binding = new Binding("TipoFiltro", converter: enumToIntConverter),
                Value = "0"
            };
            allTrigger.Setters.Add(new Setter { Property = FilterChipNoIcon.IsSelectedProperty, Value = true });
            allChip.Triggers.Add(allTrigger);

            var installerChip = new FilterChip
            {
                Padding = new Thickness(4, 0, 4, 0),
                ChipColor = ResourceColor("MaterialInversePrimary"),
                ChipSelectedTextColor = Color.Black
            };
            installerChip.SetValue(FilterChip.GlyphProperty, '\uF02E');
            installerChip.IconColor = ResourceColor("MaterialPrimary");
            installerChip.SetBinding(FilterChip.TapCommandProperty, new Binding("FilterInstallerCommand"));
            installerChip.Text = Translate("FilterName_Sim_2");
            var installerTrigger = new DataTrigger(typeof(FilterChip))
            {
                Binding = new Binding("TipoFiltro", converter: enumToIntConverter),
                Value = "1"
            };
            installerTrigger.Setters.Add(new Setter { Property = FilterChip.IsSelectedProperty, Value = true });
            installerChip.Triggers.Add(installerTrigger);

            var customerChip = new FilterChip
            {
                Padding = new Thickness(4, 0, 4, 0),
                ChipColor = ResourceColor("MaterialInversePrimary"),
                ChipSelectedTextColor = Color.Black
            };
            customerChip.SetValue(FilterChip.GlyphProperty, '\uE7FB');
            customerChip.IconColor = ResourceColor("MaterialPrimary");
            customerChip.SetBinding(FilterChip.TapCommandProperty, new Binding("FilterCustomerCommand"));
            customerChip.Text = Translate("FilterName_Sim_3");
            var customerTrigger = new DataTrigger(typeof(FilterChip))
            {
                Binding = new Binding("TipoFiltro", converter: enumToIntConverter),
                Value = "2"
            };
            customerTrigger.Setters.Add(new Setter { Property = FilterChip.IsSelectedProperty, Value = true });
            customerChip.Triggers.Add(customerTrigger);

            var chipsLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            chipsLayout.Children.Add(allChip);
            chipsLayout.Children.Add(installerChip);
            chipsLayout.Children.Add(customerChip);

            var chipsScroll = new ScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                Content = chipsLayout
            };

            // Content area
            var contentLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill
            };

            var refreshView = new RefreshView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RefreshColor = ResourceColor("MaterialPrimary30"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing", BindingMode.TwoWay));
            AbsoluteLayout.SetLayoutBounds(refreshView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(refreshView, AbsoluteLayoutFlags.All);

            SimListL = new CollectionView
            {
                IsGrouped = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SelectionMode = SelectionMode.None
            };
            SimListL.SetBinding(ItemsView.ItemsSourceProperty, new Binding("SimList"));
            nameScope.RegisterName("SimListL", SimListL);
            if (SimListL.StyleId == null)
                SimListL.StyleId = "SimListL";

            var mainLayout = new StackLayout { BackgroundColor = ResourceColor("MaterialBackground") };

            var groupHeaderLoader = new SimGroupHeaderTemplate();
            var groupHeaderTemplate = new DataTemplate(groupHeaderLoader.LoadDataTemplate);
            groupHeaderLoader.parentValues = new object[] { groupHeaderTemplate, SimListL, refreshView, contentLayout, mainLayout, this };
            groupHeaderLoader.root = this;
            SimListL.GroupHeaderTemplate = groupHeaderTemplate;

            var itemLoader = new SimItemTemplate();
            var itemTemplate = new DataTemplate(itemLoader.LoadDataTemplate);
            itemLoader.parentValues = new object[] { itemTemplate, SimListL, refreshView, contentLayout, mainLayout, this };
            itemLoader.root = this;
            SimListL.ItemTemplate = itemTemplate;

            SimListL.Footer = new BoxView { HeightRequest = 80 };
            refreshView.Content = SimListL;
            contentLayout.Children.Add(refreshView);

            // Empty list message
            var emptyLayout = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(emptyLayout, new Rectangle(0, 0, 1, 1));
            emptyLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmpty"));
            AbsoluteLayout.SetLayoutFlags(emptyLayout, AbsoluteLayoutFlags.All);

            var emptyLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = Translate("Status_Sim_15"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 18
            };
            emptyLayout.Children.Add(emptyLabel);
            contentLayout.Children.Add(emptyLayout);

            // New SIM button
            var newSimButton = new MaterialFrame
            {
                Margin = new Thickness(0, 0, 16, 16),
                Padding = new Thickness(0)
            };
            newSimButton.SetBinding(TouchEffect.CommandProperty, new Binding("TapNewSimCommand", source: this));
            newSimButton.SetValue(TouchEffect.NativeAnimationProperty, true);
            AbsoluteLayout.SetLayoutBounds(newSimButton, new Rectangle(1, 1, -1, -1));
            AbsoluteLayout.SetLayoutFlags(newSimButton, AbsoluteLayoutFlags.PositionProportional);
            newSimButton.BackgroundColor = ResourceColor("MaterialInversePrimary");
            newSimButton.SetValue(Frame.CornerRadiusProperty, 16f);
            newSimButton.SetValue(MaterialFrame.ElevationProperty, 4f);
            newSimButton.HasShadow = false;
            newSimButton.HeightRequest = 56;
            newSimButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            newSimButton.VerticalOptions = LayoutOptions.CenterAndExpand;
            newSimButton.WidthRequest = 56;

            var buttonLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            var addIcon = new FontImageSource
            {
                FontFamily = "MaterialOutlined",
                Glyph = "\uE145",
                Size = 24,
                Color = ResourceColor("MaterialPrimary30")
            };
            buttonLayout.Children.Add(new Image { Source = addIcon });
            newSimButton.Content = buttonLayout;
            contentLayout.Children.Add(newSimButton);

            mainLayout.Children.Add(searchbar);
            mainLayout.Children.Add(chipsScroll);
            mainLayout.Children.Add(contentLayout);

            SimPage = this;
            Content = mainLayout;
        }

        private static string Translate(string key)
        {
            // Passing a null service provider means the extension resolves the text from the key
            // alone, with no XAML context.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// Throws if the key is missing from the application resources or holds something other
        /// than a Color, so every key used here must be defined app-wide.
        /// </summary>
        private static Color ResourceColor(string key)
        {
            return (Color)Application.Current.Resources[key];
        }
    }
}
