/*
 * Picks cell views for smart home items in a list. The XAML cell view sizes its title label from
 * App.dpi. The list cell switches between that view and a grid built in code whenever its binding
 * context changes. The grid shows the item's icon, title and status in a header row, plus one row
 * for each detail flagged to be shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BarcodeScanner.Mobile;
using System.Timers;

namespace PrilaZa
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SmartHomeCellXaml : ContentView
	{
		public SmartHomeCellXaml ()
		{
			InitializeComponent ();

			// The buckets are shifted up by this margin. A dpi below 260 gets small titles, below
			// 340 medium, and anything higher large. For example, dpi 300 gets the medium style.
			int iDiffDPI = 20;

			// A dpi at or near zero gets the large style instead of the small one.
			if (App.dpi <= 0.1f)
			{
				lbTitle1.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
			}
			else if (App.dpi < (240 + iDiffDPI))
			{
				lbTitle1.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
			}
			else if (App.dpi < (320 + iDiffDPI))
			{
				lbTitle1.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
			}
			else
			{
				lbTitle1.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
			}
		}
	}

	/// <summary>
	/// SMART HOME ITEM CELL
	/// </summary>
	[Preserve(Conditional = true)]
	public class SmartHomeCell : ViewCell
	{
		/// <summary>
		/// Runs each time the cell is given an item, including when the list reuses this cell for
		/// another row. The view therefore has to be chosen again every time.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// A cleared context keeps whatever view the cell already shows.
			if (BindingContext == null)
			{
				return;
			}

			// The cast expects every item bound to this cell to be a SmartHomeItem.
			SmartHomeItem data = (SmartHomeItem)BindingContext;

			// A collapsed item gets the XAML view back if the cell last showed an expanded grid.
			if (data.IsExpanded)
			{
				SetExpandedView(data);
			}
			else if (!(View is SmartHomeCellXaml))
			{
				// An existing XAML view is kept instead of being recreated.
				View = new SmartHomeCellXaml();
			}
		}

		/// <summary>
		/// A new cell starts with the collapsed view, until a binding context arrives.
		/// </summary>
		public SmartHomeCell()
		{
			View = new SmartHomeCellXaml();
		}

		/// <summary>
		/// Sets the open cell information
		/// </summary>
		/// <param name="data">SmartHomeItem for bindcontext</param>
		private void SetExpandedView(SmartHomeItem data)
		{
			// Starts with one 48-unit header row and three columns: 60 units for the icon, the
			// remaining width for the title, and 60 units for the status.
			Grid contentGrid = new Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = 8,
				RowDefinitions =
				{
					new RowDefinition{ Height = 48},
				},
				ColumnDefinitions =
				{
					new ColumnDefinition{Width = 60},
					new ColumnDefinition{Width = new GridLength(1,GridUnitType.Star)},
					new ColumnDefinition{Width = 60}
				}
			};

			// The icon is a font glyph drawn in the item's text color.
			Image img = new Image()
			{
				Source = new FontImageSource()
				{
					Glyph = data.Image,
					Color = data.TextColor,
					FontFamily = "TalmenexFont"
				},
				WidthRequest = 32,
				HeightRequest = 32,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Aspect = Aspect.AspectFit
			};

			// The texts are copied from data once, so they do not follow later changes to the
			// item's properties.
			Label lbTitle = new Label()
			{
				Text = data.Title,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				TextColor = Color.Black,
				VerticalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.WordWrap
			};

			Label lbStatus = new Label()
			{
				Text = data.Status,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				TextColor = Color.Black,
				VerticalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.WordWrap
			};

			// Uses the same dpi buckets as the XAML view, so collapsed and expanded titles match.
			int iDiffDPI = 20;

			if (App.dpi <= 0.1f)
			{
				lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
			}
			else if (App.dpi < (240 + iDiffDPI))
			{
				lbTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellTitle"];
			}
			else if (App.dpi < (320 + iDiffDPI))
			{
				lbTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellTitle"];
			}
			else
			{
				lbTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellTitle"];
			}

			contentGrid.Children.Add(img, 0, 0);
			contentGrid.Children.Add(lbTitle, 1, 0);
			contentGrid.Children.Add(lbStatus, 2, 0);

			// Counts rows as one-based. Each visible detail row is placed at iRiga - 1, just after
			// the header row at index 0.
			int iRiga = 1;

			//Dettaglio smart home
			foreach (DettaglioSmartHomeItem dettaglioItem in data.LstDettaglioSmartHome)
			{
				// Details with ShowInfo false get neither a row nor labels, so no gaps appear.
				if (dettaglioItem.ShowInfo)
				{
					iRiga++;

					// The row definition is added before the labels are placed, keeping the row
					// count equal to the rows in use. With two shown details, the rows are 0, 1
					// and 2.
					contentGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });

					Label lbSmartHomeDetailTitle = new Label()
					{
						Text = dettaglioItem.Chiave,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalOptions = LayoutOptions.StartAndExpand,
						TextColor = Color.Black
					};

					Label lbSmartHomeDetailValue = new Label()
					{
						Text = dettaglioItem.Valore,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						HorizontalTextAlignment = TextAlignment.Center,
						HorizontalOptions = LayoutOptions.Start,
						TextColor = Color.Gray
					};

					if (App.dpi <= 0.1f)
					{
						lbSmartHomeDetailTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
						lbSmartHomeDetailValue.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
					}
					else if (App.dpi < (240 + iDiffDPI))
					{
						lbSmartHomeDetailTitle.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
						lbSmartHomeDetailValue.Style = (Style)App.current.Resources["SmallLabelStyleCellSubTitle"];
					}
					else if (App.dpi < (320 + iDiffDPI))
					{
						lbSmartHomeDetailTitle.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
						lbSmartHomeDetailValue.Style = (Style)App.current.Resources["MediumLabelStyleCellSubTitle"];
					}
					else
					{
						lbSmartHomeDetailTitle.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
						lbSmartHomeDetailValue.Style = (Style)App.current.Resources["LargeLabelStyleCellSubTitle"];
					}

					// The detail key goes under the title column and its value under the status
					// column.
					contentGrid.Children.Add(lbSmartHomeDetailTitle, 1, iRiga - 1);
					contentGrid.Children.Add(lbSmartHomeDetailValue, 2, iRiga - 1);
				}
			}

			// A fresh grid replaces the current view on every expanded binding.
			View = contentGrid;
		}
	}
}
