/*
 * Builds the page's views in code. __InitComponentRuntime loads the page's XAML and caches three
 * named elements. Two nested loader classes make the views for the grouped SIM list. Group headers
 * show a group's name and its item count. Each SIM card shows name, ICCID and state, and a tap
 * runs the page's SelectCommand with that SIM.
 */
#pragma warning disable CA1416 // Validar la compatibilidad de la plataforma
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PrilaZa.Views;
public partial class ManagementSimPage : ContentPage
{
    void __InitComponentRuntime()
    {
        // Loading must come first: the named elements exist only once the XAML has been parsed, so
        // lookups placed above it would find nothing.
        this.LoadFromXaml(typeof(ManagementSimPage));
        SimPage = this.FindByName<ManagementSimPage>("SimPage");
        searchbar = this.FindByName<CustomSearchBar>("searchbar");
        SimListL = this.FindByName<CollectionView>("SimListL");
    }

    private static DataTemplate CreateGroupHeaderTemplate()
    {
        // The factory runs for each header the list creates, so every group gets its own pair of
        // labels.
        return new DataTemplate(() =>
        {
            var nameGroup = new Label
            {
                FontFamily = "ProximaNova-Regular",
                FontSize = 18,
                TextColor = Color.Black
            };
            Grid.SetColumn(nameGroup, 0);
            nameGroup.SetBinding(Label.TextProperty, "NameGroup");

            var countSim = new Label
            {
                StyleId = "countSim",
                FontFamily = "ProximaNova-Regular",
                FontSize = 18,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.Black
            };
            Grid.SetColumn(countSim, 1);
            // Wraps the bound count in parentheses, so a group holding 3 SIMs shows "(3)" beside
            // its name.
            countSim.SetBinding(Label.TextProperty, "Count", stringFormat: "({0})");

            return new StackLayout
            {
                Padding = new Thickness(16),
                Orientation = StackOrientation.Horizontal,
                Children = { nameGroup, countSim }
            };
        });
    }

    /// <summary>
    /// Loader of the group header template: one header made by CreateGroupHeaderTemplate.
    /// </summary>
    class SimGroupHeaderTemplate
    {
        public object[] parentValues;
        public ManagementSimPage root;

        public object LoadDataTemplate()
        {
            // Builds a fresh template on each call and returns only its content view.
            return CreateGroupHeaderTemplate().CreateContent();
        }
    }

    /// <summary>
    /// Loader of the SIM card template: name, ICCID and state of one SIM; a tap runs the page's
    /// SelectCommand with that SIM.
    /// </summary>
    class SimItemTemplate
    {
        public object[] parentValues;
        public ManagementSimPage root;

        public object LoadDataTemplate()
        {
            var name = new Label { FontSize = 18, TextColor = Color.Black };
            name.SetBinding(Label.TextProperty, "Name");
            var iccid = new Label { FontSize = 14 };
            iccid.SetBinding(Label.TextProperty, "Iccid");
            var state = new Label { FontSize = 14 };
            state.SetBinding(Label.TextProperty, "State");
            var card = new Frame { Margin = new Thickness(16, 4), HasShadow = false, Content = new StackLayout { Children = { name, iccid, state } } };
            var tap = new TapGestureRecognizer();
            // The page is the binding source, so the command resolves on the page rather than on
            // the SIM that is the card's binding context; root must be set before this runs.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectCommand", source: root));
            // The path "." passes the whole bound item, not one of its properties, as the command
            // parameter.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            card.GestureRecognizers.Add(tap);
            return card;
        }
    }
}
