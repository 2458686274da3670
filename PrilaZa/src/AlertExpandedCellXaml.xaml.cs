/*
 * Builds an expanded alert cell view and, once its XAML loads, gives its labels Small, Medium or
 * Large styles from the application resources based on App.dpi. Every key named here must resolve
 * to a Style in App.current.Resources.
 */
using Xamarin.Forms;
using MvvmHelpers;


namespace PrilaZa
{
    public partial class AlertExpandedCellXaml : ContentView
    {
        public AlertExpandedCellXaml()
        {

            // Must run first, since it creates lbTitle and the other named elements that the
            // branches below restyle.
            InitializeComponent();
            // Margin added to each cutoff, putting the Small/Medium boundary at 260 and
            // Medium/Large at 340; dpi 250 picks Small, 300 Medium, 340 Large.
            int h = 20;
            // A density of 0.1 or below, including zero or a negative value, takes the Large
            // styles, as the final branch does.
            if (App.dpi <= 0.1f)
            {
                lbTitle.Style = (Style)(App.current.Resources["LargeLabelStyleCellTitle"]);
                lbSubTitle.Style = (Style)(App.current.Resources["LargeLabelStyleCellSubTitle"]);
                lbDettagli.Style = (Style)(App.current.Resources["LargeLabelStyleCellSubTitle"]);
                lbEventi.Style = (Style)(App.current.Resources["LargeLabelStyleCellButton"]);
                lbCall.Style = (Style)(App.current.Resources["LargeLabelStyleCellButton"]);
            }
            else if (App.dpi < 240 + h)
            {
                lbTitle.Style = (Style)(App.current.Resources["SmallLabelStyleCellTitle"]);
                lbSubTitle.Style = (Style)(App.current.Resources["SmallLabelStyleCellSubTitle"]);
                lbDettagli.Style = (Style)(App.current.Resources["SmallLabelStyleCellSubTitle"]);
                lbEventi.Style = (Style)(App.current.Resources["SmallLabelStyleCellButton"]);
                lbCall.Style = (Style)(App.current.Resources["SmallLabelStyleCellButton"]);
                // Only the Small branch restyles the two images, giving them the button label
                // style; elsewhere they keep their XAML styles.
                imgEventi.Style = (Style)(App.current.Resources["SmallLabelStyleCellButton"]);
                imgCall.Style = (Style)(App.current.Resources["SmallLabelStyleCellButton"]);
            }
            else if (App.dpi < 320 + h)
            {
                lbTitle.Style = (Style)(App.current.Resources["MediumLabelStyleCellTitle"]);
                lbSubTitle.Style = (Style)(App.current.Resources["MediumLabelStyleCellSubTitle"]);
                lbDettagli.Style = (Style)(App.current.Resources["MediumLabelStyleCellSubTitle"]);
                lbEventi.Style = (Style)(App.current.Resources["MediumLabelStyleCellButton"]);
                lbCall.Style = (Style)(App.current.Resources["MediumLabelStyleCellButton"]);
            }
            else
            {
                lbTitle.Style = (Style)(App.current.Resources["LargeLabelStyleCellTitle"]);
                lbSubTitle.Style = (Style)(App.current.Resources["LargeLabelStyleCellSubTitle"]);
                lbDettagli.Style = (Style)(App.current.Resources["LargeLabelStyleCellSubTitle"]);
                lbEventi.Style = (Style)(App.current.Resources["LargeLabelStyleCellButton"]);
                lbCall.Style = (Style)(App.current.Resources["LargeLabelStyleCellButton"]);
            }
        }
    }

}
