/*
 * Shows a swipeable introduction: seven tutorial items are built with localized titles,
 * descriptions and images, and each is shown in the carousel as a TutorialPage starting from the
 * first. The items live in the view model's collection, which the ViewModel property reads back
 * from BindingContext. OnAdd then sends the user either to login or to the root page.
 */
using System;


using Xamarin.Forms;
using CarouselView.FormsPlugin.Abstractions;


using PrilaZa.Resx;

namespace PrilaZa
{
    public partial class StarterCarouselPage : ContentPage
    {
        public StarterCarouselPage()
        {
            InitializeComponent();

            // This must come before any Add, because ViewModel casts BindingContext back and would
            // otherwise be null, making Add throw.
            BindingContext = new TutorialViewModel();
            // Only this first item turns the shadow off, and its title puts the app's display name
            // on a second line ending with "!".
            var t = new TutorialItem {Title= $"{PrilaZa.Resx.AppResources.Intro1_Titolo}{Environment.NewLine}{PrilaZa.Resx.AppResources.CFBundleDisplayName}!", Image = "TUT00.png", HasShadow = false, Descrizione = PrilaZa.Resx.AppResources.Intro1_DescrizioneA};
            ViewModel.PagineTutorial.Add(t);
            t = new TutorialItem {Title=PrilaZa.Resx.AppResources.Intro2_Titolo, Image = "TUT01.png", Descrizione = PrilaZa.Resx.AppResources.Intro2_Descrizione};
            ViewModel.PagineTutorial.Add(t);
            t = new TutorialItem {Title=PrilaZa.Resx.AppResources.Intro3_Titolo, Descrizione = PrilaZa.Resx.AppResources.Intro3_Descrizione, Image = "TUT02.png"};
            ViewModel.PagineTutorial.Add(t);

            t = new TutorialItem {Title=PrilaZa.Resx.AppResources.Intro4_Titolo, Descrizione = PrilaZa.Resx.AppResources.Intro4_Descrizione, Image = "TUT03.png"};
            ViewModel.PagineTutorial.Add(t);

            t = new TutorialItem {Title=PrilaZa.Resx.AppResources.Intro5_Titolo, Descrizione = PrilaZa.Resx.AppResources.Intro5_Descrizione, Image = "TUT04.png"};
            ViewModel.PagineTutorial.Add(t);

            t = new TutorialItem {Title=PrilaZa.Resx.AppResources.Intro6_Titolo, Descrizione = PrilaZa.Resx.AppResources.Intro6_Descrizione, Image = "TUT05.png"};
            ViewModel.PagineTutorial.Add(t);

            t = new TutorialItem {Title=PrilaZa.Resx.AppResources.Intro7_Titolo, Descrizione = PrilaZa.Resx.AppResources.Intro7_Descrizione, Image = "TUT06.png"};
            ViewModel.PagineTutorial.Add(t);

            //Binding xamarin forms carousel library
            myCarousel.ItemsSource = ViewModel.PagineTutorial;
            // Each tutorial item is displayed by a TutorialPage created from this template.
            myCarousel.ItemTemplate = new DataTemplate(typeof(TutorialPage));
            myCarousel.Position = 0;
        }

        /// <summary>
        /// Because of the `as` cast, this gives null when BindingContext holds any other type.
        /// </summary>
        private TutorialViewModel ViewModel
        {
            get { return BindingContext as TutorialViewModel; }
        }

        public void PositionSelected(object sender, EventArgs e)
        {

        }


        async void OnAdd(System.Object sender, System.EventArgs e)
        {
            // A null, empty or whitespace-only client id counts as not signed in, so login is
            // pushed modally above the carousel.
            if (string.IsNullOrWhiteSpace(Settings.ClientId))
            {
                await Navigation.PushModalAsync(new LoginPage());
            }
            else
            {
                // Replacing MainPage drops this page and its navigation stack.
                Application.Current.MainPage = new PrilaZa.Views.RootPage(true);
            }
        }
    }
}
