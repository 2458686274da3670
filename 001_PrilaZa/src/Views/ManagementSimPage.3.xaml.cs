#pragma warning disable CA1416 // Validar la compatibilidad de la plataforma
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PrilaZa.Views;
public partial class ManagementSimPage : ContentPage
{
    void __InitComponentRuntime()
    {
        // The XAML must be loaded before the FindByName lookups, because the named elements do not
        // exist until then.
        this.LoadFromXaml(typeof(ManagementSimPage));
        SimPage = this.FindByName<ContentPage>("SimPage");
        searchbar = this.FindByName<CustomSearchBar>("searchbar");
        SimListL = this.FindByName<CollectionView>("SimListL");
    }

    private static DataTemplate CreateGroupHeaderTemplate()
    {
        // The factory runs once for each group header, so every header gets its own pair of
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
            // NameGroup is read from the group object bound to this header.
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
            // Binds the group's Count through the format "({0})", so a group holding 5 cards shows
            // "(5)" after its name.
            countSim.SetBinding(Label.TextProperty, "Count", stringFormat: "({0})");

            return new StackLayout
            {
                Padding = new Thickness(16),
                Orientation = StackOrientation.Horizontal,
                Children = { nameGroup, countSim }
            };
        });
    }
}
