/*
 * A Xamarin.Forms page that lists log entries for one panel id, with a search bar that fades in
 * and out, paging as the list is scrolled, and a choice between entry categories. The constructor
 * builds a new EventiViewModel and binds to it. It then wires the view model's category events so
 * each one detaches every ItemSelected handler, resets the expanded-row index, sets TipoCella,
 * refreshes, and attaches the matching handler. Selecting a row collapses the previously expanded
 * entry and expands the new one, writing both back into EventiItems and, through
 * ReplaceInFilteredList, into any filtered copy on screen. FilterLocations switches
 * listView.ItemsSource between EventiItems and a filtered snapshot.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventiPage : ContentPage
    {
        /// <summary>
        /// Read through BindingContext on every access, so it is null until the constructor assigns
        /// the view model, and null again if BindingContext is later set to another type.
        /// </summary>
        EventiViewModel ViewModel => BindingContext as EventiViewModel;
        /// <summary>
        /// Index in EventiItems of the row currently expanded, or -1 when none is. It is reset
        /// whenever the category changes, because the refreshed list no longer lines up with the
        /// old index.
        /// </summary>
        int _indexRowAllarme = -1;

        public EventiPage(int idCentrale, AlertCellaType tipoCella)
        {
            InitializeComponent();

            // Margin added to each density threshold. For example, dpi 250 is below 260 and gets
            // the small style, 300 is below 340 and gets the medium style, and 340 falls to the
            // large style.
            int tmp = 20;

            // Densities at or below 0.1, including zero or negative values, get the large style,
            // the same as the highest densities.
            if (App.dpi <= 0.1f)
            {
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
            }
            else if (App.dpi < 240 + tmp)
            {
                searchbar.Style = (Style)App.current.Resources["SmallSearchBarStyleText"];
            }
            else if (App.dpi < 320 + tmp)
            {
                searchbar.Style = (Style)App.current.Resources["MediumSearchBarStyleText"];
            }
            else
            {
                searchbar.Style = (Style)App.current.Resources["LargeSearchBarStyleText"];
            }

            // The view model is stored in the static App.vmEventi as well as bound here, and it
            // must be assigned before any ViewModel access below, since the property reads
            // BindingContext.
            App.vmEventi = new EventiViewModel(idCentrale);
            BindingContext = App.vmEventi;
            // This runs before the constructor argument is mapped onto TipoCella further down, so
            // it uses whatever category EventiViewModel's own constructor chose.
            ViewModel.ShowNumber = ViewModel.TipoCella == EventiCellaType.CentraleCell ? true : false;
            ViewModel.ShowSearchBar = false;
            ViewModel.StartId = 0;

            var searchIcon = new ToolbarItem
            {
                IconImageSource = new FontImageSource { FontFamily = "MaterialOutlined", Size = 24, Color = Color.Black, Glyph = "\uE8B6" },
                Text = "",
                Priority = 0,
                Command = new Command(async () =>
                {
                    // Hiding fades out before clearing ShowSearchBar, and showing sets it before
                    // fading in, so the bar stays visible for the whole animation in both
                    // directions.
                    if (ViewModel.ShowSearchBar)
                    {
                        await searchbar.FadeTo(0, 300);
                        ViewModel.ShowSearchBar = false;
                    }
                    else
                    {
                        ViewModel.ShowSearchBar = true;
                        await searchbar.FadeTo(1, 300);
                    }
                })
            };

            this.ToolbarItems.Add(searchIcon);

            // Only the alarm and fault kinds are mapped; any other AlertCellaType leaves TipoCella
            // as the view model set it.
            if (tipoCella == AlertCellaType.AllarmeCell)
            {
                ViewModel.TipoCella = EventiCellaType.AllarmeCell;
            }
            else if (tipoCella == AlertCellaType.GuastiCell)
            {
                ViewModel.TipoCella = EventiCellaType.GuastiCell;
            }

            listView.HasUnevenRows = true;
            ViewModel.NumEventi = 10;
            listView.ItemTemplate = new DataTemplate(typeof(EventiExpandedCell));

            // Paging trigger, used for every category except the panel one. It is skipped while a
            // load is running, when the list is empty, or once IsFiniti is set. It loads more only
            // when the appearing item is the same object as the last entry in EventiItems.
            listView.ItemAppearing += (object sender, ItemVisibilityEventArgs e) =>
            {
                if (ViewModel.TipoCella != EventiCellaType.CentraleCell)
                {
                    if (ViewModel.IsBusy == true || ViewModel.EventiItems.Count == 0 || ViewModel.IsFiniti)
                    {
                        return;
                    }

                    var itemIndex = ViewModel.EventiItems.Count - 1;

                    if (e.Item == ViewModel.EventiItems[itemIndex])
                        ViewModel.LoadItemsCommand.Execute(null);
                }
            };

            // Ignored while busy. All five handlers are removed because removing one that isn't
            // attached does nothing, so exactly one handler is attached afterwards. The other four
            // category events below follow the same steps.
            ViewModel.OnAllClicked += () =>
            {
                if (ViewModel.IsBusy == true)
                {
                    return;
                }

                listView.ItemSelected -= OnItemClickTutti;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickCloud;
                listView.ItemSelected -= OnItemClickCentrale;

                // Cleared before the refresh so a later selection doesn't collapse a row by an
                // index from the previous list.
                _indexRowAllarme = -1;
                ViewModel.TipoCella = EventiCellaType.TuttiCell;
                ViewModel.RefreshItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickTutti;
            };

            ViewModel.OnFaultsClicked += () =>
            {
                if (ViewModel.IsBusy)
                {
                    return;
                }

                listView.ItemSelected -= OnItemClickTutti;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickCloud;
                listView.ItemSelected -= OnItemClickCentrale;

                _indexRowAllarme = -1;
                ViewModel.TipoCella = EventiCellaType.GuastiCell;
                ViewModel.RefreshItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickGuasti;
            };

            ViewModel.OnAlarmsClicked += () =>
            {
                if (ViewModel.IsBusy == true)
                {
                    return;
                }

                listView.ItemSelected -= OnItemClickTutti;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickCloud;
                listView.ItemSelected -= OnItemClickCentrale;

                _indexRowAllarme = -1;
                ViewModel.TipoCella = EventiCellaType.AllarmeCell;
                ViewModel.RefreshItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickAlert;
            };

            ViewModel.OnCloudClicked += () =>
            {
                if (ViewModel.IsBusy == true)
                {
                    return;
                }

                listView.ItemSelected -= OnItemClickTutti;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickCloud;
                listView.ItemSelected -= OnItemClickCentrale;

                _indexRowAllarme = -1;
                ViewModel.TipoCella = EventiCellaType.CloudCell;
                ViewModel.RefreshItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickCloud;
            };

            ViewModel.OnPanelClicked += () =>
            {
                if (ViewModel.IsBusy)
                {
                    return;
                }

                listView.ItemSelected -= OnItemClickTutti;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickCloud;
                listView.ItemSelected -= OnItemClickCentrale;

                _indexRowAllarme = -1;
                ViewModel.TipoCella = EventiCellaType.CentraleCell;
                ViewModel.RefreshItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickCentrale;
            };

            // Attaches the initial selection handler for the category chosen above; an unlisted
            // category attaches none, and selection does nothing until a category event fires.
            switch (ViewModel.TipoCella)
            {
                case EventiCellaType.TuttiCell:
                    listView.ItemSelected += OnItemClickTutti;
                    break;
                case EventiCellaType.GuastiCell:
                    listView.ItemSelected += OnItemClickGuasti;
                    break;
                case EventiCellaType.AllarmeCell:
                    listView.ItemSelected += OnItemClickAlert;
                    break;
                case EventiCellaType.CloudCell:
                    listView.ItemSelected += OnItemClickCloud;
                    break;
                case EventiCellaType.CentraleCell:
                    listView.ItemSelected += OnItemClickCentrale;
                    break;
                default:
                    break;
            }

            // Typing and the search button both re-run the filter over the current EventiItems.
            searchbar.TextChanged += (object sender, TextChangedEventArgs e) =>
            {
                FilterLocations(searchbar.Text);
            };

            searchbar.SearchButtonPressed += (object sender, EventArgs e) =>
            {
                FilterLocations(searchbar.Text);
            };
        }

        /// <summary>
        /// Collapses the previously expanded entry, then expands the selected one. Writing an entry
        /// back at its own index makes the ObservableCollection raise a replace notification, so
        /// the ListView rebuilds that row with its new height. The Count check guards against an
        /// index left over from a list that has since shrunk.
        /// </summary>
        private void OnItemClickTutti(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var old = ViewModel.EventiItems[_indexRowAllarme];
                    old.IsExpanded = false;
                    ViewModel.EventiItems[_indexRowAllarme] = old;
                    ReplaceInFilteredList(old);
                }

                // When the selected object isn't found in EventiItems, IndexOf gives -1 and no row
                // is left expanded.
                _indexRowAllarme = ViewModel.EventiItems.IndexOf(e.SelectedItem as DataReadLogEntries);

                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var tmp = ViewModel.EventiItems[_indexRowAllarme];
                    tmp.IsExpanded = true;
                    ViewModel.EventiItems[_indexRowAllarme] = tmp;
                    ReplaceInFilteredList(tmp);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                Console.Out.WriteLineAsync(" Exx nel richiudere la cella eliminata dato che non esiste piu. _indexRowAllarme: " + _indexRowAllarme + "  ex: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same steps as OnItemClickTutti. It is kept as its own method so the alarm category can
        /// attach and detach it by reference.
        /// </summary>
        private void OnItemClickAlert(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var old = ViewModel.EventiItems[_indexRowAllarme];
                    old.IsExpanded = false;
                    ViewModel.EventiItems[_indexRowAllarme] = old;
                    ReplaceInFilteredList(old);
                }

                _indexRowAllarme = ViewModel.EventiItems.IndexOf(e.SelectedItem as DataReadLogEntries);

                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var tmp = ViewModel.EventiItems[_indexRowAllarme];
                    tmp.IsExpanded = true;
                    ViewModel.EventiItems[_indexRowAllarme] = tmp;
                    ReplaceInFilteredList(tmp);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                Console.Out.WriteLineAsync(" Exx nel richiudere la cella eliminata dato che non esiste piu. _indexRowAllarme: " + _indexRowAllarme + "  ex: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same steps as OnItemClickTutti, attached only while the fault category is active.
        /// </summary>
        private void OnItemClickGuasti(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var old = ViewModel.EventiItems[_indexRowAllarme];
                    old.IsExpanded = false;
                    ViewModel.EventiItems[_indexRowAllarme] = old;
                    ReplaceInFilteredList(old);
                }

                _indexRowAllarme = ViewModel.EventiItems.IndexOf(e.SelectedItem as DataReadLogEntries);

                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var tmp = ViewModel.EventiItems[_indexRowAllarme];
                    tmp.IsExpanded = true;
                    ViewModel.EventiItems[_indexRowAllarme] = tmp;
                    ReplaceInFilteredList(tmp);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                Console.Out.WriteLineAsync(" Exx nel richiudere la cella eliminata dato che non esiste piu. _indexRowAllarme: " + _indexRowAllarme + "  ex: " + ex.ToString());
            }
        }

        /// <summary>
        /// Same steps as OnItemClickTutti, attached only while the cloud category is active.
        /// </summary>
        private void OnItemClickCloud(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var old = ViewModel.EventiItems[_indexRowAllarme];
                    old.IsExpanded = false;
                    ViewModel.EventiItems[_indexRowAllarme] = old;
                    ReplaceInFilteredList(old);
                }

                _indexRowAllarme = ViewModel.EventiItems.IndexOf(e.SelectedItem as DataReadLogEntries);

                if (_indexRowAllarme != -1 && ViewModel.EventiItems.Count > _indexRowAllarme)
                {
                    var tmp = ViewModel.EventiItems[_indexRowAllarme];
                    tmp.IsExpanded = true;
                    ViewModel.EventiItems[_indexRowAllarme] = tmp;
                    ReplaceInFilteredList(tmp);
                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                Console.Out.WriteLineAsync(" Exx nel richiudere la cella eliminata dato che non esiste piu. _indexRowAllarme: " + _indexRowAllarme + "  ex: " + ex.ToString());
            }
        }

        /// <summary>
        /// Attached for the panel category; selecting a row there expands nothing and leaves
        /// _indexRowAllarme unchanged.
        /// </summary>
        private void OnItemClickCentrale(object sender, SelectedItemChangedEventArgs e)
        {
        }

        /// <summary>
        /// When a filtered copy is shown, the item is written back to it too, so that row is rebuilt.
        /// </summary>
        private void ReplaceInFilteredList(DataReadLogEntries item)
        {
            // The reference check skips the case where the full EventiItems is on screen, since
            // the caller has already written the entry back there. The item is found in the copy
            // with IndexOf, so an entry filtered out is left alone.
            if (listView.ItemsSource is ObservableCollection<DataReadLogEntries> shown && shown != ViewModel.EventiItems)
            {
                int i = shown.IndexOf(item);
                if (i != -1)
                    shown[i] = item;
            }
        }

        /// <summary>
        /// Triggers the first load only when a view model exists, more can be loaded, no load is
        /// running and the list is still empty, so returning to the page keeps entries already
        /// fetched.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (ViewModel == null || (ViewModel.CanLoadMore == false || ViewModel.IsBusy || ViewModel.EventiItems.Count > 0))
                return;

            ViewModel.RefreshItemsCommand.Execute(null);
        }

        public void FilterLocations(String filter)
        {
            if (ViewModel.EventiItems == null)
                return;

            // Blank or whitespace-only text restores the full collection, so later loads show up
            // in the list again.
            if (string.IsNullOrWhiteSpace(filter))
            {
                listView.ItemsSource = ViewModel.EventiItems;
            }
            else
            {
                // Case-insensitive substring match on Description: a filter of "Zona" keeps an
                // entry described as "ingresso zona 2". The result is a new snapshot, so entries
                // loaded afterwards don't appear until the filter runs again.
                ObservableCollection<DataReadLogEntries> filteredItems = new ObservableCollection<DataReadLogEntries>(ViewModel.EventiItems.Where(x => x.Description.ToLower().Contains(filter.ToLower())));
                listView.ItemsSource = filteredItems;
            }
        }

        private async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // DisplayActionSheet returns the chosen button's text. Cancelling or dismissing the
            // sheet yields text that doesn't parse, so nothing changes.
            var selectedItem = await DisplayActionSheet(AppResources.RecuperaUltimiText, AppResources.AnnullaText, null, AppResources.Numero10, AppResources.Numero25, AppResources.Numero50, AppResources.Numero100);

            int numItem = 0;

            // When the choice parses as an integer, for example "25", the label shows it and
            // NumEventi becomes 25 before the load.
            if (int.TryParse(selectedItem, out numItem))
            {
                lbNumeroRisultati.Text = selectedItem;
                // Clearing text that the bar still holds fires TextChanged, which puts the full
                // EventiItems back on screen before the load appends to it.
                searchbar.Text = "";
                searchbar.Unfocus();
                ViewModel.NumEventi = numItem;
                ViewModel.LoadItemsCommand.Execute(null);
            }
        }
    }
}
