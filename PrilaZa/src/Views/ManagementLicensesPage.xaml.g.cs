using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace PrilaZa.Views {
    public partial class ManagementLicensesPage : global::Xamarin.Forms.ContentPage {
        private global::PrilaZa.Views.ManagementLicensesPage LicensePage;
        private global::Xamarin.Forms.StackLayout DataLicense;

        private void InitializeComponent() {
            var darkBlue = new Color(0.10588235408067703, 0.29411765933036804, 0.48235294222831726, 1D);
            var lightBlue = new Color(0.4117647111415863, 0.6117647290229797, 0.7764706015586853, 1D);
            var grey = new Color(0.4470588266849518, 0.47058823704719543, 0.4941176474094391, 1D);
            var cardBackground = new Color(0.9058823585510254, 0.9490196108818054, 1D, 1D);

            FontImageSource Glyph(string glyph, Color color, double size) =>
                new FontImageSource { Glyph = glyph, Color = color, Size = size, FontFamily = "MaterialOutlined" };

            Binding FromPage(string path, string stringFormat = null) =>
                new Binding(path, stringFormat: stringFormat, source: this);

            var refreshView = new RefreshView();
            var scrollView = new ScrollView();
            var outerStack = new StackLayout();
            var dataLicense = new StackLayout();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("LicensePage", this);
            if (StyleId == null) StyleId = "LicensePage";
            nameScope.RegisterName("DataLicense", dataLicense);
            if (dataLicense.StyleId == null) dataLicense.StyleId = "DataLicense";
            this.LicensePage = this;
            this.DataLicense = dataLicense;

            Title = Translate("License_Title_1");

            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsBusy", BindingMode.OneWay));
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));

            outerStack.BackgroundColor = (Color)Application.Current.Resources["MaterialBackground"];
            outerStack.Padding = new Thickness(0.0, 8.0, 0.0, 8.0);

            dataLicense.HorizontalOptions = LayoutOptions.FillAndExpand;
            dataLicense.VerticalOptions = LayoutOptions.FillAndExpand;

            // Header: panel icon, name, model and serial number
            var header = new Grid { Margin = new Thickness(0.0, 8.0, 0.0, 24.0), ColumnSpacing = 0.0 };
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var panelImage = new Image {
                Margin = new Thickness(16.0, 0.0, 16.0, 0.0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = Glyph("\uE8D8", darkBlue, 40)
            };
            Grid.SetColumn(panelImage, 0);
            var panelImageTrigger = new DataTrigger(typeof(Image)) { Binding = FromPage("BindingContext.IsMyPanel"), Value = "False" };
            panelImageTrigger.Setters.Add(new Setter {
                Property = Image.SourceProperty,
                Value = Glyph("\uE16F", (Color)Application.Current.Resources["BlackColor"], 40)
            });
            panelImage.Triggers.Add(panelImageTrigger);
            header.Children.Add(panelImage);

            var panelInfo = new StackLayout {
                Spacing = 4.0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetColumn(panelInfo, 1);

            var panelTitle = new StackLayout { Orientation = StackOrientation.Horizontal };

            var panelName = new Label { TextColor = darkBlue, FontSize = 16 };
            panelName.SetBinding(Label.TextProperty, FromPage("BindingContext.NamePanel"));
            var panelNameTrigger = new DataTrigger(typeof(Label)) { Binding = FromPage("BindingContext.IsMyPanel"), Value = "False" };
            panelNameTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = Translate("Alert_PopUp_Scan_Text_10") });
            panelName.Triggers.Add(panelNameTrigger);
            panelTitle.Children.Add(panelName);

            var panelModel = new Label { TextColor = darkBlue, FontSize = 16 };
            panelModel.SetBinding(Label.TextProperty, FromPage("BindingContext.ModelPanel", "( {0} )"));
            var panelModelTrigger = new DataTrigger(typeof(Label)) { Binding = FromPage("BindingContext.IsMyPanel"), Value = "False" };
            panelModelTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            panelModel.Triggers.Add(panelModelTrigger);
            panelTitle.Children.Add(panelModel);
            panelInfo.Children.Add(panelTitle);

            var serialNumber = new Label { TextColor = Color.Black, FontSize = 16 };
            serialNumber.SetBinding(Label.TextProperty, FromPage("BindingContext.SerialNumber"));
            panelInfo.Children.Add(serialNumber);
            header.Children.Add(panelInfo);
            dataLicense.Children.Add(header);

            dataLicense.Children.Add(new Label {
                Text = Translate("Service_Text_4"),
                FontSize = 16,
                TextColor = Color.Black,
                Padding = new Thickness(16.0, 0.0, 0.0, 0.0)
            });

            // Voice licence card
            var voxFrame = new Frame {
                BackgroundColor = (Color)Application.Current.Resources["MaterialSurface1"],
                CornerRadius = 8f,
                Padding = new Thickness(16.0),
                HasShadow = false,
                Margin = new Thickness(16.0, 0.0, 8.0, 8.0)
            };
            voxFrame.SetBinding(TouchEffect.CommandProperty, FromPage("LicenseVoxDetailCommand"));
            voxFrame.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
            voxFrame.SetValue(TouchEffect.NativeAnimationProperty, true);

            var voxRow = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0.0, 0.0, 0.0, 4.0) };
            voxRow.Children.Add(new Image {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = Glyph("\uE02A", lightBlue, 20)
            });
            var voxTexts = new StackLayout();
            voxTexts.Children.Add(new Label {
                Text = Translate("License_Text_3"),
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            });
            var voxState = new Label { Text = Translate("License_Text_4") };
            var voxStateTrigger = new DataTrigger(typeof(Label)) { Binding = FromPage("BindingContext.CheckVoxInstalled"), Value = "false" };
            voxStateTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = Translate("License_Text_5") });
            voxState.Triggers.Add(voxStateTrigger);
            voxTexts.Children.Add(voxState);
            voxRow.Children.Add(voxTexts);
            var voxContent = new StackLayout { Spacing = 2.0 };
            voxContent.Children.Add(voxRow);
            voxFrame.Content = voxContent;
            dataLicense.Children.Add(voxFrame);

            // Zone licence card
            var zoneFrame = new Frame {
                BackgroundColor = (Color)Application.Current.Resources["MaterialSurface1"],
                CornerRadius = 8f,
                Padding = new Thickness(16.0),
                HasShadow = false,
                Margin = new Thickness(16.0, 0.0, 8.0, 8.0)
            };
            zoneFrame.SetBinding(TouchEffect.CommandProperty, FromPage("LicenseZoneDetailCommand"));
            zoneFrame.SetBinding(TouchEffect.CommandParameterProperty, new Binding("."));
            zoneFrame.SetValue(TouchEffect.NativeAnimationProperty, true);

            var zoneRow = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0.0, 0.0, 0.0, 4.0) };
            zoneRow.Children.Add(new Image {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = Glyph("\uE32B", lightBlue, 20)
            });
            var zoneTexts = new StackLayout();
            zoneTexts.Children.Add(new Label {
                Text = Translate("License_Text_6"),
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            });
            var zoneCounts = new StackLayout { Orientation = StackOrientation.Horizontal };
            var zoneInstalled = new Label();
            zoneInstalled.SetBinding(Label.TextProperty, FromPage("BindingContext.CountZoneInstalled"));
            zoneCounts.Children.Add(zoneInstalled);
            var zonePanel = new Label();
            zonePanel.SetBinding(Label.TextProperty, FromPage("BindingContext.NumberOfZonePanel", "({0})"));
            zoneCounts.Children.Add(zonePanel);
            zoneTexts.Children.Add(zoneCounts);
            zoneRow.Children.Add(zoneTexts);
            var zoneContent = new StackLayout { Spacing = 2.0 };
            zoneContent.Children.Add(zoneRow);
            zoneFrame.Content = zoneContent;
            dataLicense.Children.Add(zoneFrame);

            dataLicense.Children.Add(new Label {
                Text = Translate("License_Text_9"),
                FontSize = 16,
                TextColor = Color.Black,
                Padding = new Thickness(16.0, 0.0, 0.0, 0.0),
                Margin = new Thickness(0.0, 16.0, 0.0, 0.0)
            });

            // Add voice licence card
            var addVoxFrame = new Frame {
                BackgroundColor = cardBackground,
                CornerRadius = 8f,
                Padding = new Thickness(16.0),
                HasShadow = false,
                Margin = new Thickness(16.0, 0.0, 8.0, 8.0),
                IsVisible = true
            };
            addVoxFrame.SetValue(TouchEffect.NativeAnimationProperty, true);
            addVoxFrame.SetBinding(TouchEffect.CommandProperty, FromPage("AddVoxLicenseCommand"));
            var addVoxTrigger = new DataTrigger(typeof(Frame)) { Binding = FromPage("BindingContext.CheckVoxInstalled"), Value = "true" };
            addVoxTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            addVoxFrame.Triggers.Add(addVoxTrigger);

            var addVoxRow = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0.0, 0.0, 0.0, 4.0) };
            var addVoxTexts = new StackLayout();
            addVoxTexts.Children.Add(new Label {
                Text = Translate("License_Text_10"),
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            });
            var voxFree = new Label();
            voxFree.SetBinding(Label.TextProperty, FromPage("BindingContext.LicenseVoxFree"));
            addVoxTexts.Children.Add(voxFree);
            addVoxRow.Children.Add(addVoxTexts);
            addVoxRow.Children.Add(new Image {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Source = Glyph("\uE5CC", grey, 20)
            });
            var addVoxContent = new StackLayout { Spacing = 2.0 };
            addVoxContent.Children.Add(addVoxRow);
            addVoxFrame.Content = addVoxContent;
            dataLicense.Children.Add(addVoxFrame);

            // Extend zone licence card
            var extendZoneFrame = new Frame {
                BackgroundColor = cardBackground,
                CornerRadius = 8f,
                Padding = new Thickness(16.0),
                HasShadow = false,
                Margin = new Thickness(16.0, 0.0, 8.0, 8.0)
            };
            extendZoneFrame.SetValue(TouchEffect.NativeAnimationProperty, true);
            extendZoneFrame.SetBinding(TouchEffect.CommandProperty, FromPage("ExtendZoneLicenseCommand"));

            var extendZoneRow = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(0.0, 0.0, 0.0, 4.0) };
            var extendZoneTexts = new StackLayout();
            extendZoneTexts.Children.Add(new Label {
                Text = Translate("License_Text_15"),
                FontSize = 16,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.Black
            });
            var zoneUnused = new Label();
            zoneUnused.SetBinding(Label.TextProperty, FromPage("BindingContext.LicZoneListUnused"));
            extendZoneTexts.Children.Add(zoneUnused);
            extendZoneRow.Children.Add(extendZoneTexts);
            extendZoneRow.Children.Add(new Image {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Source = Glyph("\uE148", lightBlue, 20)
            });
            var extendZoneContent = new StackLayout { Spacing = 2.0 };
            extendZoneContent.Children.Add(extendZoneRow);
            extendZoneFrame.Content = extendZoneContent;
            dataLicense.Children.Add(extendZoneFrame);

            // Delete used licences button
            var deleteFrame = new Frame {
                BackgroundColor = Color.Blue,
                Margin = new Thickness(10.0, 0.0, 0.0, 0.0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.EndAndExpand,
                CornerRadius = 16f,
                Content = new Label { Text = "CANCELLA LICENZE USATE", TextColor = Color.White }
            };
            deleteFrame.SetBinding(VisualElement.IsVisibleProperty, FromPage("DeleteButtonDebug"));
            deleteFrame.SetValue(TouchEffect.NativeAnimationProperty, true);
            deleteFrame.SetBinding(TouchEffect.CommandProperty, FromPage("DeleteLicensesInstalled"));
            dataLicense.Children.Add(deleteFrame);

            outerStack.Children.Add(dataLicense);
            scrollView.Content = outerStack;
            refreshView.Content = scrollView;
            this.SetValue(ContentPage.ContentProperty, refreshView);
        }

        private static string Translate(string key) {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(new XamlServiceProvider());
        }
    }
}
