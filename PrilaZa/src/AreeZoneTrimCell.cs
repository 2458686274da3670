/*
 * A list cell for an AreeZoneItem that starts with an AreeZoneTrimCellXaml view and, when an item
 * bound to it is expanded, replaces that view with a grid built in code. OnBindingContextChanged
 * casts the binding context and calls SetExpandedView only for expanded items; otherwise View is
 * not changed here. SetExpandedView builds a header row with the label, the value and the alarm
 * and fault icons, then adds one row per detail entry. Label styles come from App.current
 * resources, picked by App.dpi thresholds.
 */
using Xamarin.Forms;
using ImageCircle.Forms.Plugin.Abstractions;

namespace PrilaZa
{
    /// <summary>
    /// Conditional preservation keeps the type through linking as long as it is referenced
    /// elsewhere.
    /// </summary>
    [Preserve(Conditional = true)]
    public class AreeZoneTrimCell : ViewCell
    {
        protected override void OnBindingContextChanged()
        {
            // The base call runs first so the framework's own binding-context handling finishes
            // before the view is rebuilt.
            base.OnBindingContextChanged();

            // A null context leaves the current view in place; any non-null context must be an
            // AreeZoneItem, or the cast below throws.
            if (BindingContext == null)
                return;

            // Get data from binding context
            AreeZoneItem data = (AreeZoneItem)BindingContext;

            if (data.IsExpanded)
            {
                SetExpandedView(data);
            }
        }

        /// <summary>
        /// Builds the whole grid with every row in one pass, then sets it as View at the end, so
        /// nothing is added to a view already on screen.
        /// </summary>
        private void SetExpandedView(AreeZoneItem data)
        {
            #region elements

            Grid grid = new Grid
            {
                Padding = 10,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            // add rows
            grid.RowDefinitions.Add(new RowDefinition { Height = 40 });

            // add columns
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 30 });
            // Column 0 is 30 wide, columns 1 and 2 split the leftover width equally, column 3 (30)
            // holds the status dot and column 4 (60) holds the icons.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 30 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 60 });


            // desc.label
            var lbl = new Label
            {
                Text = data.Etichetta,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };

            // status_lbl
            var val = new Label
            {
                Text = data.Valore,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Color.Gray,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            // deltaDpi moves each threshold up by 20: below 260 gets small styles and below 340
            // medium. For example, 320 gives medium, while 0.1 or less falls into the large
            // styles.
            var deltaDpi = 20;
            if (App.dpi <= 0.1f)
            {
                lbl.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                val.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
            }
            else if (App.dpi < 240 + deltaDpi)
            {
                lbl.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
                val.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
            }
            else if (App.dpi < 320 + deltaDpi)
            {
                lbl.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
                val.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
            }
            else
            {
                lbl.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
                val.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
            }
            // aggingo le label alla griglia
            grid.Children.Add(lbl, 0, 0);
            // The header label spans columns 0–1 and the value spans columns 2–3, so the value
            // also covers the status-dot column.
            Grid.SetColumnSpan(lbl, 2);
            grid.Children.Add(val, 2, 0);
            Grid.SetColumnSpan(val, 2);

            // immagini allarmi e guasto
            var sl = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 0
            };

            // Calcolo la width delle due immagini.
            int larghezzaImmagini = 25;
            // Each image is 25 wide when both are set and 50 when only one is. With neither, no
            // image is added. The comparison is only against string.Empty, so a null counts as
            // present.
            if (data.ImageAlarm != string.Empty && data.ImageFault != string.Empty)
                larghezzaImmagini = 25;
            else if (data.ImageAlarm != string.Empty)
                larghezzaImmagini = 50;
            else if (data.ImageFault != string.Empty)
                larghezzaImmagini = 50;

            // Both images are always built, but each is added to the stack below only when its
            // source is not empty.
            var imageAlarm = new Image
            {
                Source = data.ImageAlarm,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = data.ColorSfondoArea,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = larghezzaImmagini,
                HeightRequest = 25
            };
            var imageFault = new Image
            {
                Source = data.ImageFault,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = data.ColorSfondoArea,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = larghezzaImmagini,
                HeightRequest = 25
            };

            // aggiungo le due immagini
            if (data.ImageAlarm != string.Empty)
                sl.Children.Add(imageAlarm);
            if (data.ImageFault != string.Empty)
                sl.Children.Add(imageFault);


            // The header icons go in column 4, next to the value.
            grid.Children.Add(sl, 4, 0);
            #endregion
            // rowInd is raised before it is used, so each detail is placed at rowInd - 1. The
            // first detail goes to row 1, directly under the header.
            var rowInd = 1;
            foreach (var dett in data.LstDettaglioAreeZone)
            {
                rowInd += 1;

                // Every pass adds a 40-high row, including the pass that ends with the ellipsis,
                // so the row count matches the last row used.
                grid.RowDefinitions.Add(new RowDefinition { Height = 40 });
                var ctrl = new Label
                {
                    Text = dett.Chiave,
                    TextColor = Color.Gray,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start
                };

                var valore = new Label
                {
                    Text = dett.Valore,
                    TextColor = Color.Gray,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                // These are the same dpi thresholds as the header, but they pick the subtitle
                // styles.
                if (App.dpi <= 0.1f)
                {
                    ctrl.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                    valore.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                }
                else if (App.dpi < 240 + deltaDpi)
                {
                    ctrl.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
                    valore.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
                }
                else if (App.dpi < 320 + deltaDpi)
                {
                    ctrl.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
                    valore.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
                }
                else
                {
                    ctrl.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                    valore.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                }
                // rowInd reaches 51 on the 50th detail. Details 1–49 fill rows 1–49, and row 50
                // shows only "..." in column 0 before the loop stops.
                if (rowInd > 50)
                {
                    ctrl.Text = "...";
                    valore.Text = "";
                    grid.Children.Add(ctrl, 0, rowInd - 1);
                    break;
                }
                // An empty source with a fill colour makes the circle act as a 15-pixel status dot
                // in column 3, coloured by the detail's BgStatusColor.
                grid.Children.Add(new CircleImage
                {
                    BorderColor = Color.Gray,
                    FillColor = dett.BgStatusColor,
                    BorderThickness = 2,
                    HeightRequest = 15,
                    WidthRequest = 15,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Source = ""
                }, 3, rowInd - 1);

                #region IMMAGINI

                // Unlike the header, both detail icons are added every time, whether or not their
                // sources are empty.
                var slList1 = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Spacing = 2
                };

                var imageAlarmL = new Image
                {
                    Source = dett.ImageDettaglioAllarme,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 20,
                    HeightRequest = 20
                };
                var imageFaultL = new Image
                {
                    Source = dett.ImageDettaglioGuasto,
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 20,
                    HeightRequest = 20
                };
                // aggiungo le due immagini
                slList1.Children.Add(imageAlarmL);
                slList1.Children.Add(imageFaultL);

                grid.Children.Add(slList1, 4, rowInd - 1);
                #endregion

                // The key turns red only when an alarm image is set and is not "fakeimg.png".
                // Otherwise it is black, which replaces the gray set when the label was built.
                if (!string.IsNullOrEmpty(dett.ImageDettaglioAllarme) && dett.ImageDettaglioAllarme != "fakeimg.png")
                {
                    ctrl.TextColor = Color.FromHex("#bc181d");
                }
                else
                {
                    ctrl.TextColor = Color.Black;
                }
                // Detail keys go in column 1 and values in column 2, so column 0 stays empty on
                // detail rows except for the ellipsis.
                grid.Children.Add(ctrl, 1, rowInd - 1);
                grid.Children.Add(valore, 2, rowInd - 1);
            }

            // Setting View here replaces the XAML view for this cell.
            View = grid;
        }

        /// <summary>
        /// Construttore classe.
        /// </summary>
        public AreeZoneTrimCell()
        {
            // The XAML view is the default content until an expanded item is bound to the cell.
            View = new AreeZoneTrimCellXaml();
        }
    }
}
