/*
 * List cell for a SistemaItem that shows a default layout and, when the bound item has IsExpanded
 * set, replaces it with a grid built in code. The grid's first row holds the item's icon, its
 * title and three status icons, each shown according to AbilitatoVisible, ScomparsoVisible or
 * SabotaggioVisible. Each entry of LstDettaglioSistema then adds a row with its Chiave and Valore.
 * Label styles are picked from the app resources according to App.dpi.
 */
using System;
using Xamarin.Forms;

namespace PrilaZa
{
    [Preserve(Conditional = true)]
    public class SistemaTrimCell : ViewCell
    {
        /// <summary>
        /// Starts with the default layout; OnBindingContextChanged swaps it out only for expanded
        /// items.
        /// </summary>
        public SistemaTrimCell() : base()
        {
            this.View = new SistemaTrimCellXaml();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is null)
                return;

            // The cast throws if the cell is bound to anything other than a SistemaItem; a
            // collapsed item leaves the current View in place.
            var data = (SistemaItem)BindingContext;
            if (data.IsExpanded)
            {
                SetExpandedView(data);
            }
        }

        private void SetExpandedView(SistemaItem data)
        {
            // Row 0 is 48 high. The columns are a 40-wide icon, the title taking the remaining
            // width, and three 40-wide status icons in columns 2 to 4.
            Grid grid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, Padding = 8 };
            grid.RowDefinitions.Add(new RowDefinition { Height = 48 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 40 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 40 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 40 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 40 });

            Image image = new Image
            {
                Source = new FontImageSource
                {
                    Glyph = data.Image,
                    FontFamily = data.FontFamily,
                    Color = Color.Black,
                    Size = 24
                },
                Aspect = Aspect.AspectFit,
                WidthRequest = 24,
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            Label lb = new Label
            {
                Text = data.Title,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };

            // The tolerance moves the style thresholds to 260 and 340: a dpi of 250 gives the
            // small style, 300 gives the medium one, and 340 or more gives the large one. Values
            // at or below 0.1 also take the large style.
            int spaceTolerance = 20;
            if (App.dpi <= 0.1f)
            {
                lb.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
            }
            else if (App.dpi < 240 + spaceTolerance)
            {
                lb.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
            }
            else if (App.dpi < 320 + spaceTolerance)
            {
                lb.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
            }
            else
            {
                lb.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
            }

            grid.Children.Add(image, 0, 0);
            grid.Children.Add(lb, 1, 0);

            // Each status icon keeps its own fixed 40-wide column, so hidden icons leave an empty
            // slot and the title width does not change.
            var exclamationIconAbilitato = new Image
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 20,
                WidthRequest = 20,
                Source = new FontImageSource
                {
                    Glyph = "\ue876",
                    Color = Color.FromHex("#616161"),
                    Size = 20,
                    FontFamily = "MaterialOutlined"
                },
                IsVisible = data.AbilitatoVisible
            };

            var exclamationIconScomparso = new Image
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 20,
                WidthRequest = 20,
                Source = new FontImageSource
                {
                    Glyph = "\ue8f5",
                    Color = Color.FromHex("#fbc108"),
                    Size = 20,
                    FontFamily = "MaterialOutlined"
                },
                IsVisible = data.ScomparsoVisible
            };

            var exclamationIconSabotaggio = new Image
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 20,
                WidthRequest = 20,
                Source = new FontImageSource
                {
                    Glyph = "\ue16f",
                    Color = Color.FromHex("#bc181d"),
                    Size = 20,
                    FontFamily = "MaterialOutlined"
                },
                IsVisible = data.SabotaggioVisible
            };

            grid.Children.Add(exclamationIconAbilitato, 2, 0);
            grid.Children.Add(exclamationIconScomparso, 3, 0);
            grid.Children.Add(exclamationIconSabotaggio, 4, 0);

            // index starts at 1 and is incremented before use, so the first detail goes in row 1
            // (index - 1), just under the header row, and the nth detail goes in row n.
            int index = 1;
            foreach (var item in data.LstDettaglioSistema)
            {
                index++;

                // Rows are 20 high per line of Valore: a value with one line break splits into 2
                // parts and gets a 40-high row, while a null or empty value still gives one part
                // and 20.
                var linesCount = (item.Valore ?? string.Empty).Split('\n').Length;
                float rowHeight = 20 * linesCount;
                grid.RowDefinitions.Add(new RowDefinition { Height = rowHeight });

                Label lblValueKey = new Label
                {
                    Text = item.Chiave,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black
                };

                Label lblValue = new Label
                {
                    Text = item.Valore,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Gray
                };

                // Uses the same dpi thresholds as the title, applied to both labels of the row.
                if (App.dpi <= 0.1f)
                {
                    lblValueKey.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                    lblValue.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                }
                else if (App.dpi < 240 + spaceTolerance)
                {
                    lblValueKey.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
                    lblValue.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
                }
                else if (App.dpi < 320 + spaceTolerance)
                {
                    lblValueKey.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
                    lblValue.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
                }
                else
                {
                    lblValueKey.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                    lblValue.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
                }

                // Keys go in column 1, under the title, leaving column 0 empty below the icon.
                grid.Children.Add(lblValueKey, 1, index - 1);
                // With no value, the key spans columns 1 to 4 and lblValue is never added.
                // Otherwise the value fills columns 2 to 4, under the status icons.
                if (String.IsNullOrEmpty(item.Valore))
                {
                    Grid.SetColumnSpan(lblValueKey, 4);
                }
                else
                {
                    grid.Children.Add(lblValue, 2, index - 1);
                    Grid.SetColumnSpan(lblValue, 3);
                }
            }

            // Replacing View drops the default layout that the constructor set for this cell.
            View = grid;
        }
    }
}
