/*
 * Sets up a page for a CSS string passed in by the caller, with label font sizes chosen from the
 * screen density in App.dpi. The three-argument constructor builds nine font-size styles and
 * assigns one set of them to lbCSS, lbCSSTitle, lbCollega, lbInfo and imgSblocco according to the
 * density band. It then adds a toolbar button that shares lbCSS.Text, and passes IdCentraleCloud,
 * the CSS text and an unlock flag to an EsitoCSSViewModel set as BindingContext.
 * OnCompletaOperazione ends the flow by popping back to the root page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EsitoCSSPage : ContentPage
    {
        public EsitoCSSPage()
        {
            InitializeComponent();
            // The parameterless constructor only clears the label and sets no BindingContext, so
            // ViewModel is null on pages built this way.
            lbCSS.Text = "";
        }

      
        private EsitoCSSViewModel ViewModel
        {
            // The as-cast yields null instead of throwing when BindingContext is unset or of
            // another type, so callers rely on the constructor having assigned it.
            get { return BindingContext as EsitoCSSViewModel; }
        }


        public EsitoCSSPage(string CSS, int IdCentraleCloud, ModelloCentraleType modelloCentrale)
        {
            InitializeComponent();
            // This must come before the ViewModel assignments at the end of the constructor,
            // because ViewModel reads BindingContext and would otherwise be null.
            BindingContext = new EsitoCSSViewModel();

            var LabelStyle25 = new Style(typeof(Label))
            {
                Setters =
                    {
                        new Setter { Property = Label.FontSizeProperty, Value = 50},
                    }
            };

            var LabelStyle20 = new Style(typeof(Label))
            {
                Setters =
                    {
                        new Setter { Property = Label.FontSizeProperty, Value = 30},
                    }
            };

            var LabelStyle18s = new Style(typeof(Label))
            {
                Setters =
                    {
                        new Setter { Property = Label.FontSizeProperty, Value = 20},
                    }
            };


            var LabelStyle17 = new Style(typeof(Label))
            {
                Setters = {
                new Setter { Property = Label.FontSizeProperty, Value = 40}   
                }
            };


            var LabelStyle16 = new Style(typeof(Label))
            {
                Setters = {
                new Setter { Property = Label.FontSizeProperty, Value = 25}   
                }
            };


            var LabelStyle15 = new Style(typeof(Label))
            {
                Setters = {
                new Setter { Property = Label.FontSizeProperty, Value = 20}   
                }
            };

            var LabelStyle14 = new Style(typeof(Label))
            {
                Setters = {
                new Setter { Property = Label.FontSizeProperty, Value = 20}   
                }
            };


            var LabelStyle13 = new Style(typeof(Label))
            {
                Setters = {
                new Setter { Property = Label.FontSizeProperty, Value = 15}   
                }
            };


            var LabelStyle12 = new Style(typeof(Label))
            {
                Setters = {
                new Setter { Property = Label.FontSizeProperty, Value = 12}   
                }
            };


            // DensityDiff widens each band. At dpi 250 the value is below 260, giving sizes
            // 20/15/12. At dpi 300 it is below 340, giving 40/25/20. From 340 up the sizes are
            // 50/30/20.
            int DensityDiff = 20;

            // Values at or below 0.100 get the same largest styles as the final branch.
            if (App.dpi <= 0.100f)
            {
                lbCSS.Style = LabelStyle25;
                lbCSSTitle.Style = LabelStyle20;
                lbCollega.Style = LabelStyle18s;
                lbInfo.Style = LabelStyle18s;
                imgSblocco.Style = LabelStyle25;
            }
            else if (App.dpi < 240 + DensityDiff)
            {
                lbCSS.Style = LabelStyle14;
                lbCSSTitle.Style = LabelStyle13;
                lbCollega.Style = LabelStyle12;
                lbInfo.Style = LabelStyle12;
                imgSblocco.Style = LabelStyle14;
            }
            else if (App.dpi < 320 + DensityDiff)
            {
                lbCSS.Style = LabelStyle17;
                lbCSSTitle.Style = LabelStyle16;
                lbCollega.Style = LabelStyle15;
                lbInfo.Style = LabelStyle15;
                imgSblocco.Style = LabelStyle17;
            }
            else
            {
                lbCSS.Style = LabelStyle25;
                lbCSSTitle.Style = LabelStyle20;
                lbCollega.Style = LabelStyle18s;
                lbInfo.Style = LabelStyle18s;
                imgSblocco.Style = LabelStyle25;
            }

            ToolbarItem item2 = new ToolbarItem("","",
                                async () =>
                                {
                                    // Sharing goes to whatever IShare implementation is registered
                                    // with DependencyService, and it sends the label's text as it
                                    // stands when tapped.
                                    IShare share = DependencyService.Get<IShare>();
                                    share.ShareText("sec", lbCSS.Text);
                                }
                                );

            // The font reference differs by platform: iOS takes the family name, while other
            // platforms take the file name with a family suffix.
            item2.IconImageSource = new FontImageSource() { Glyph = "\uF1E0", Size = 24, FontFamily = (Device.RuntimePlatform == "iOS" ? "FontAwesome" : "FontAwesome.ttf#FontAwesome") };
            this.ToolbarItems.Add(item2);

            ViewModel.IdCentraleCloud = IdCentraleCloud;
            ViewModel.CSS = CSS;
            // ShowUnlock is true only for the Sol model.
            ViewModel.ShowUnlock = modelloCentrale == ModelloCentraleType.Sol;
         

        }

        private async void OnCompletaOperazione(object sender, EventArgs e)
        {
            // Completing returns to the navigation root with animation and drops every page
            // stacked above it.
            await Navigation.PopToRootAsync(true);
        }
    }
}
