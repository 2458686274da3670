/*
 * Shows a grouped, pull-to-refresh list of alert items for one of five categories (alarms, faults,
 * new installations, offline panels, share) and lets the view model switch between them at
 * runtime. The constructor creates a new AlertViewModel, stores it in App.vmAlert and in
 * BindingContext, then sets up the header and cell templates, paging, the mute-all toolbar item
 * and one ItemSelected handler per category. Each category switch detaches every selection
 * handler, picks the simple or expanded template, resets StartId, reloads and then attaches the
 * matching handler. Alarm and fault rows expand in place, with their position tracked in index
 * fields. OnAppearing subscribes to MessagingCenter messages that drive panel association and
 * navigation, and OnDisappearing removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using MvvmHelpers;
using Rg.Plugins.Popup.Extensions;
using PrilaZa.Views;

namespace PrilaZa {
    public partial class AlertPage : ContentPage {
        /// <summary>
        /// Returns null when BindingContext is not an AlertViewModel; the constructor assigns it
        /// before any member reads this property.
        /// </summary>
        private AlertViewModel ViewModel => BindingContext as AlertViewModel;

        /// <summary>
        /// Simple cells are used for installations, offline panels and share; expanded cells are
        /// used for alarms and faults.
        /// </summary>
        readonly DataTemplate simpleDataTemplate = new DataTemplate(typeof(AlertSimpleCell));
        readonly DataTemplate expandedDataTemplate = new DataTemplate(typeof(AlertExpandedCell));

        /// <summary>
        /// Mute-all toolbar item, shown only for alarms and faults. Callers remove it before adding
        /// it, so it never appears twice.
        /// </summary>
        ToolbarItem tbiSilenzia;
 
        /// <summary>
        /// Set to true by the expand handlers after each selection change. When ItemSelected is
        /// raised before ItemTapped, the tap that made the selection consumes the flag and does
        /// nothing. Only a second tap on the already selected row reaches the deselect logic.
        /// </summary>
        bool firstClick = true;
        /// <summary>
        /// Item most recently expanded or collapsed. ItemTapped compares the current selection with
        /// it to detect a tap on the row that is already open.
        /// </summary>
        AlertItem tmpAlert;
        /// <summary>
        /// Guards the MessagingCenter subscriptions so OnAppearing adds them only once until
        /// OnDisappearing removes them.
        /// </summary>
        bool isSottoscritto = false;

        /// <summary>
        /// Group and row of the open fault row, and below the same for alarms; -1 means nothing is
        /// open. These values stay set after a reload, so the collapse code checks the count and
        /// catches errors for a row that no longer exists.
        /// </summary>
        int _indexRowGuasti = -1;
        int _indexGruppoGuasti = -1;
        int _indexRowAlert = -1;
        int _indexGruppoAlert = -1;

        /// <summary>
        /// Optional customer. When it is set, an association request binds the panel straight to
        /// this customer instead of opening the chooser popup.
        /// </summary>
        DataGetCustomers _cliente;
        /// <summary>
        /// Title of the panel being bound. It is saved when the user confirms the association and
        /// later passed to the summary page.
        /// </summary>
        string nomeCentrale;

        /// <summary>
        /// tipoCella picks the category shown first; cliente is null unless the page was opened for
        /// a specific customer.
        /// </summary>
        public AlertPage(AlertCellaType tipoCella, DataGetCustomers cliente = null) {
            InitializeComponent();

            switch(tipoCella) {
                case AlertCellaType.AllarmeCell:
                    Title = Resx.AppResources.AllarmiText;
                    break;
                case AlertCellaType.GuastiCell:
                    Title = Resx.AppResources.GuastiScomparseText;
                    break;
                case AlertCellaType.InstallazioneCell:
                    Title = Resx.AppResources.NuoveInstallazioniText;
                    break;
                case AlertCellaType.OffLineCell:
                    Title = Resx.AppResources.Panel_Status;
                    break;
                case AlertCellaType.ShareCell:
                    Title = Resx.AppResources.Bind_Title;
                    break;
            }

            // Ensures the first tap after the page is built is consumed by ItemTapped, as
            // described on the field.
            firstClick = true;
            _cliente = cliente;

            // Set the BindingContext of the page to a new AlertViewModel.
            App.vmAlert = new AlertViewModel();
            BindingContext = App.vmAlert;

            // Paging starts from the first item; every category switch resets this value again.
            ViewModel.StartId = 0;

            // AlertGrouped is indexed below as [group][row]. Each group exposes a Key, which the
            // header template binds to.
            listView.ItemsSource = ViewModel.AlertGrouped;
            listView.IsGroupingEnabled = true;
            

            // LAYOUT HEADER GROUP/SEZIONE
            DataTemplate listViewGroupHeaderTemplate = new DataTemplate(() => {
                Label label = new Label();
                label.SetBinding(Label.TextProperty, "Key");
                label.FontFamily = "ProximaNova";
                label.FontSize = 17;
                label.TextColor = Color.FromHex("#808080");
                label.VerticalTextAlignment = TextAlignment.Center;
                label.Margin = new Thickness(16, 8);
                
                var teimCell = new ViewCell {
                    View = label
                };

                // iOS-only background for the header cell, so headers stand out from the list
                // background set below.
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.Cell.SetDefaultBackgroundColor(teimCell.On<Xamarin.Forms.PlatformConfiguration.iOS>(), Color.FromHex("#F3F8FE"));

                return teimCell;
            });
            listView.BackgroundColor = Color.FromHex("#FDFCFE");
            listView.HasUnevenRows = true;
            listView.GroupHeaderTemplate = listViewGroupHeaderTemplate;
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.ListView.SetGroupHeaderStyle(listView.On<Xamarin.Forms.PlatformConfiguration.iOS>(), Xamarin.Forms.PlatformConfiguration.iOSSpecific.GroupHeaderStyle.Grouped);
            // LAYOUT HEADER GROUPS

            listView.IsPullToRefreshEnabled = true;
            // Pull-to-refresh runs RefreshItemsCommand. On iOS the Refreshing handler below also
            // executes LoadItemsCommand on the same pull.
            listView.RefreshCommand = ViewModel.RefreshItemsCommand;

            // Sets the initial value only; the one-way binding further down keeps IsRefreshing in
            // step with IsBusy afterwards.
            listView.IsRefreshing = ViewModel.IsBusy;

            if(Device.RuntimePlatform == "iOS") {
                listView.Refreshing += (sender, e) => { 
                    ViewModel.LoadItemsCommand.Execute(null);
                };
            }

            // Loads the next page when the very last row of the last group scrolls into view.
            // Example: with 3 groups and 4 rows in the last one, only AlertGrouped[2][3] triggers
            // a load. Paging is skipped for installations, while a load is running, on an empty
            // list, or once IsFiniti is set.
            listView.ItemAppearing += (sender, e) => {
                if(tipoCella == AlertCellaType.InstallazioneCell || ViewModel.IsBusy || ViewModel.AlertGrouped.Count == 0 || ViewModel.IsFiniti)
                    return;

                //stack + 1 == ultimo elemento 
                if (e.Item == ViewModel.AlertGrouped[ViewModel.AlertGrouped.Count - 1][ViewModel.AlertGrouped[ViewModel.AlertGrouped.Count - 1].Count - 1]) {
                   ViewModel.LoadItemsCommand.Execute(null);
                }
            };

            // Keeps the refresh spinner tied to IsBusy, so it stops on its own when a load
            // finishes.
            listView.SetBinding(ListView.IsRefreshingProperty, "IsBusy", BindingMode.OneWay);

            // Must be set before the switch at the end of the constructor, which reads TipoCella
            // to pick the template and handler.
            ViewModel.TipoCella = tipoCella;
            var imgAccessoSilenzia = FontAwesome.FABellSlash;
            // Asks for confirmation and runs SetAllAck only when the user answers yes.
            tbiSilenzia = new ToolbarItem("", "", async () => {
                await App.dialog.ShowMessage(Resx.AppResources.AttenzioneText, Resx.AppResources.SilenziareTuttoText, Resx.AppResources.SiText, Resx.AppResources.NoText, (obj) => {
                    if (obj) ViewModel.SetAllAck.Execute(null);
                });
            }, ToolbarItemOrder.Default, 0);

            // Icon glyph from the MaterialOutlined font, blue on iOS and black elsewhere.
            tbiSilenzia.IconImageSource = new FontImageSource {
                Glyph= "\uE7F6",
                Size = 24,
                Color = Device.RuntimePlatform == "iOS" ? Color.FromHex("#0D77D0") : Color.Black,
                FontFamily = "MaterialOutlined"
            };

            // Together with firstClick, a second tap on the open alarm or fault row clears the
            // selection. The resulting ItemSelected with a null item collapses the row through the
            // stored indices and expands nothing.
            listView.ItemTapped += (sender, args) => {
                if(firstClick) {
                    firstClick = false;
                    return;
                }

                // Only alarms and faults deselect on a repeated tap; the other handlers clear the
                // selection themselves.
                switch(ViewModel.TipoCella) {
                    case AlertCellaType.GuastiCell: {
                            AlertItem oAlertItem = listView.SelectedItem as AlertItem;
                            if(tmpAlert == oAlertItem) {
                                listView.SelectedItem = null;
                            }
                        }
                        break;
                    case AlertCellaType.AllarmeCell: {
                            AlertItem oAlertItem = listView.SelectedItem as AlertItem;
                            if(tmpAlert == oAlertItem) {
                                listView.SelectedItem = null;
                            }
                        }
                        break;
                }
            };

            // Ignored while a load is running. Removing every handler first (removing one that is
            // not attached does nothing) ensures exactly one selection handler is active after the
            // switch.
            ViewModel.OnTampersClicked += () => {
                if(ViewModel.IsBusy == true) return;

                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickNuoveInstallazioni;
                listView.ItemSelected -= OnItemClickOffilinePanels;
                listView.ItemSelected -= OnItemClickSharePanels;

                // Removing before adding keeps a single mute item when it is already on the
                // toolbar.
                ToolbarItems.Remove(tbiSilenzia);
                ToolbarItems.Add(tbiSilenzia);

                listView.ItemTemplate = expandedDataTemplate;
                ViewModel.StartId = 0;
                ViewModel.TipoCella = AlertCellaType.AllarmeCell;
                Title = Resx.AppResources.AllarmiText;
                ViewModel.LoadItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickAlert;
            };

            // Switches to faults the same way: expanded template, mute item shown, and
            // OnItemClickGuasti as the selection handler.
            ViewModel.OnFaultsClicked += () => {
                if(ViewModel.IsBusy == true) return;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickNuoveInstallazioni;
                listView.ItemSelected -= OnItemClickOffilinePanels;
                listView.ItemSelected -= OnItemClickSharePanels;

                ToolbarItems.Remove(tbiSilenzia);
                ToolbarItems.Add(tbiSilenzia);

                listView.ItemTemplate = expandedDataTemplate;
                ViewModel.TipoCella = AlertCellaType.GuastiCell;
                ViewModel.StartId = 0;
                Title = Resx.AppResources.GuastiScomparseText;
                ViewModel.LoadItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickGuasti;
            };

            // Switches to new installations: simple template, no mute item, and a handler that
            // only clears the selection.
            ViewModel.OnInstallationsClicked += () => {
                if(ViewModel.IsBusy == true) return;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickNuoveInstallazioni;
                listView.ItemSelected -= OnItemClickOffilinePanels;
                listView.ItemSelected -= OnItemClickSharePanels;

                ToolbarItems.Remove(tbiSilenzia);

                listView.ItemTemplate = simpleDataTemplate;
                ViewModel.TipoCella = AlertCellaType.InstallazioneCell;
                ViewModel.StartId = 0;
                Title = Resx.AppResources.NuoveInstallazioniText;
                ViewModel.LoadItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickNuoveInstallazioni;
            };

            // Switches to offline panels. Its handler opens the panel's customer or explains that
            // no customer is linked.
            ViewModel.OnOfflineClicked += () => {
                if(ViewModel.IsBusy == true) return;
                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickNuoveInstallazioni;
                listView.ItemSelected -= OnItemClickOffilinePanels;
                listView.ItemSelected -= OnItemClickSharePanels;

                ToolbarItems.Remove(tbiSilenzia);

                listView.ItemTemplate = simpleDataTemplate;
                ViewModel.TipoCella = AlertCellaType.OffLineCell;
                ViewModel.StartId = 0;
                Title = Resx.AppResources.Panel_Status;
                ViewModel.LoadItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickOffilinePanels;
            };

            // Switches to share: simple template, no mute item, and a handler that only clears the
            // selection.
            ViewModel.OnShareClicked += () => {
                if(ViewModel.IsBusy == true) return;

                listView.ItemSelected -= OnItemClickAlert;
                listView.ItemSelected -= OnItemClickGuasti;
                listView.ItemSelected -= OnItemClickNuoveInstallazioni;
                listView.ItemSelected -= OnItemClickOffilinePanels;
                listView.ItemSelected -= OnItemClickSharePanels;

                ToolbarItems.Remove(tbiSilenzia);

                listView.ItemTemplate = simpleDataTemplate;
                ViewModel.TipoCella = AlertCellaType.ShareCell;
                ViewModel.StartId = 0;
                Title = Resx.AppResources.Bind_Title;
                ViewModel.LoadItemsCommand.Execute(null);
                listView.ItemSelected += OnItemClickSharePanels;
            };

            // Applies the starting category's template, title, toolbar and selection handler;
            // later switches repeat these steps in the event handlers above.
            switch(ViewModel.TipoCella) {
                case AlertCellaType.GuastiCell:
                    listView.ItemTemplate = expandedDataTemplate;
                    Title = Resx.AppResources.GuastiScomparseText;
                    ToolbarItems.Remove(tbiSilenzia);
                    ToolbarItems.Add(tbiSilenzia);
                    listView.ItemSelected += OnItemClickGuasti;
                    break;
                case AlertCellaType.AllarmeCell:
                    listView.ItemTemplate = expandedDataTemplate;
                    Title = Resx.AppResources.AllarmiText;
                    ToolbarItems.Remove(tbiSilenzia);
                    ToolbarItems.Add(tbiSilenzia);
                    listView.ItemSelected += OnItemClickAlert;
                    break;
                case AlertCellaType.InstallazioneCell:
                    listView.ItemTemplate = simpleDataTemplate;
                    Title = Resx.AppResources.NuoveInstallazioniText;
                    ToolbarItems.Remove(tbiSilenzia);
                    listView.ItemSelected += OnItemClickNuoveInstallazioni;
                    break;
                case AlertCellaType.OffLineCell:
                    listView.ItemTemplate = simpleDataTemplate;
                    Title = Resx.AppResources.Panel_Status;
                    ToolbarItems.Remove(tbiSilenzia);
                    listView.ItemSelected += OnItemClickOffilinePanels;
                    break;
                case AlertCellaType.ShareCell:
                    listView.ItemTemplate = simpleDataTemplate;
                    Title = Resx.AppResources.Bind_Title;
                    ToolbarItems.Remove(tbiSilenzia);
                    listView.ItemSelected += OnItemClickSharePanels;
                    break;
            }
        }

        /// <summary>
        /// Always returns true, so the default back action never runs. On Android the root page
        /// asks before closing the app, and any other page is popped. On other platforms the press
        /// is absorbed.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            switch(Device.RuntimePlatform) {
                case "Android":
                    if(Navigation.NavigationStack.Count == 1) {
                        // show default alert message
                        Device.BeginInvokeOnMainThread(async () => {
                            bool confirmExit = await DisplayAlert(Resx.AppResources.AttenzioneText, Resx.AppResources.ChiudiAppText, Resx.AppResources.SiText, Resx.AppResources.NoText);
                            if(confirmExit)
                                DependencyService.Get<IAndroidMethods>().CloseApp();
                        });
                    } else
                        Navigation.PopAsync(true);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Collapses the previously open alarm row, then expands the newly selected one and records
        /// its position. When the selection is cleared, e.SelectedItem is null, so the old row is
        /// only collapsed.
        /// </summary>
        void OnItemClickAlert(object sender, SelectedItemChangedEventArgs e) {
            firstClick = true;

            //srotolo quello 
            if(_indexRowAlert != -1) {
                try {
                    // The list may have been reloaded since the row was opened, so the group must
                    // still hold that row index.
                    if(ViewModel.AlertGrouped[_indexGruppoAlert].Count > _indexRowAlert) {
                        tmpAlert = ViewModel.AlertGrouped[_indexGruppoAlert][_indexRowAlert];
                        tmpAlert.IsExpanded = false;
                        // Writes the item back into the same slot so the group reports the row as
                        // replaced and the cell is rebuilt.
                        ViewModel.AlertGrouped[_indexGruppoAlert][_indexRowAlert] = tmpAlert;
                    }
                } catch(Exception ex) {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    Console.Out.WriteLineAsync(" Exx nel richiudere la cella eliminata dato che non esiste piu. _indexRowGuasti: " + _indexRowGuasti + "  _indexGruppoGuasti"  + _indexGruppoGuasti+"   ex: " + ex);
                }
            }
            // fai srotolare quello che hai cliccato
            Title = Resx.AppResources.AllarmiText;
            AlertItem oAlertItem = e.SelectedItem as AlertItem;

            if(oAlertItem != null) {
                // Linear search over the groups. Example: an item at position 2 of the second
                // group ends with _indexGruppoAlert = 1 and _indexRowAlert = 2.
                _indexGruppoAlert = 0;
                foreach(var item in ViewModel.AlertGrouped) {
                    if(item.Contains(oAlertItem)) {
                        _indexRowAlert = item.IndexOf(oAlertItem);
                        tmpAlert = oAlertItem;
                        tmpAlert.IsExpanded = true;
                        ViewModel.AlertGrouped[_indexGruppoAlert][_indexRowAlert] = tmpAlert;
                        break;
                    }
                    _indexGruppoAlert++;
                }
            }
        }

        /// <summary>
        /// Same collapse-then-expand logic as the alarm handler, using the fault index pair.
        /// </summary>
        void OnItemClickGuasti(object sender, SelectedItemChangedEventArgs e) {
            firstClick = true;

            //srotolo quello 
            if(_indexRowGuasti != -1) {
                try {
                    if(ViewModel.AlertGrouped[_indexGruppoGuasti].Count > _indexRowGuasti) {
                        tmpAlert = ViewModel.AlertGrouped[_indexGruppoGuasti][_indexRowGuasti];
                        tmpAlert.IsExpanded = false;
                        ViewModel.AlertGrouped[_indexGruppoGuasti][_indexRowGuasti] = tmpAlert;
                    }
                } catch(Exception ex) {
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
                    Console.Out.WriteLineAsync(" Exx nel richiudere la cella eliminata dato che non esiste piu. _indexRowGuasti: " + _indexRowGuasti + "  _indexGruppoGuasti"+_indexGruppoGuasti+"   ex: " + ex);
                }
            }
            // fai srotolare quello che hai cliccato
            Title = Resx.AppResources.GuastiScomparseText;
            AlertItem oAlertItem = e.SelectedItem as AlertItem;

            if(oAlertItem != null) {
                _indexGruppoGuasti = 0;
                foreach(var item in ViewModel.AlertGrouped) {
                    if(item.Contains(oAlertItem)) {
                        _indexRowGuasti = item.IndexOf(oAlertItem);
                        tmpAlert = oAlertItem;
                        tmpAlert.IsExpanded = true;
                        ViewModel.AlertGrouped[_indexGruppoGuasti][_indexRowGuasti] = tmpAlert;
                        break;
                    }
                    _indexGruppoGuasti++;
                }
            }
        }

        /// <summary>
        /// The null check ends the second call raised when the selection is cleared at the end of
        /// this handler.
        /// </summary>
        void OnItemClickNuoveInstallazioni(object sender, SelectedItemChangedEventArgs e) {
            if(e.SelectedItem == null)
                return;
            Title = Resx.AppResources.NuoveInstallazioniText;
            
            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Opens the customer linked to the tapped panel through LoadClienteCommand when CustomerId
        /// is positive. Otherwise it shows a "not associated" dialog on the main thread. Clearing
        /// the selection afterwards lets the same row be tapped again.
        /// </summary>
        void OnItemClickOffilinePanels(object sender, SelectedItemChangedEventArgs e) {
            if(e.SelectedItem == null)
                return;
            Title = Resx.AppResources.Panel_Status;
            AlertItem oAlertItem = e.SelectedItem as AlertItem;
            if(oAlertItem.CustomerId != null && oAlertItem.CustomerId > 0) {
                ViewModel.LoadClienteCommand.Execute(oAlertItem.CustomerId);
            } else {
                Device.BeginInvokeOnMainThread(ShowDialog);
            }

            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Only resets the title and clears the selection, so the row can be selected again.
        /// </summary>
        void OnItemClickSharePanels(object sender, SelectedItemChangedEventArgs e) {
            if(e.SelectedItem == null)
                return;
            Title = Resx.AppResources.Bind_Title;

            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// Any exception from the dialog is discarded, so a failing dialog never ends this async
        /// void method with an unhandled error.
        /// </summary>
        async void ShowDialog() {
            try {
                await App.dialog.ShowMessage(Resx.AppResources.AttenzioneText, Resx.AppResources.Panel_Not_Associated, Resx.AppResources.ContinuaText);
            } catch(Exception) {
            }
        }

        protected async override void OnAppearing() {          
            base.OnAppearing();

            // Resets the global access-point programming flag each time this page becomes visible.
            App.isProgrammingAccessPoint = false;

            if(isSottoscritto == false) {

                isSottoscritto = true;
                // After a bind, it opens the summary modal and removes this page from the stack.
                // It relies on DeviceId, _cliente and nomeCentrale having been set by the
                // association confirmation below.
                MessagingCenter.Subscribe<string>(this, "MessageBindUtenteCentraleEffettuato", async (sender) => {
                    ResocontoAssociazioneFullPage page = new ResocontoAssociazioneFullPage(ViewModel.DeviceId.Value, _cliente.Id.Value, nomeCentrale, _cliente.Nominativo);
                    await Navigation.PushModalAsync(page);
                    Navigation.RemovePage(this);
                });

                // Opens the customer detail page only when a customer is included with the
                // message.
                MessagingCenter.Subscribe<string, DataGetCustomers>(this, "MessageOpenUtenteCentrale", async (sender, args) => {
                    if(args != null) {
                        DettaglioClientePage page = new DettaglioClientePage(args);
                        await Navigation.PushAsync(page);
                    }
                });

                // Without a customer, a popup lets the user choose how to associate the panel.
                // With a customer, a confirmation names both the panel and the customer; on OK it
                // stores the ids and the panel title and runs BindUtenteCentraleCommand.
                MessagingCenter.Subscribe<string, AlertItem>(this, "MessageAssociaCentrale", async (sender, args) => {
                    if(_cliente == null) {
                        AssociaEsistenteNuovoAnnullaPage page = new AssociaEsistenteNuovoAnnullaPage(args);
                        await Navigation.PushPopupAsync(page);
                    }
                    else {
                        await App.dialog.ShowMessage(Resx.AppResources.AssociaImpiantoTitoloText, Resx.AppResources.MsgAssociaImpiantoParte1Text + " '" + args.Title + "' " + Resx.AppResources.MsgAssociaImpiantoParte2Text + " '" + _cliente.Nominativo + "'. " + Resx.AppResources.MsgAssociaImpiantoParte3Text, Resx.AppResources.OkText, Resx.AppResources.NoText, (obj)=> {
                            if(obj) {
                                ViewModel.DeviceId = args.DeviceId;
                                nomeCentrale = args.Title;
                                ViewModel.CustomerId = _cliente.Id;
                                ViewModel.BindUtenteCentraleCommand.Execute(null);
                            }
                        });
                    }
                });

                // Asks before opening the event list for the tapped item's device and category.
                MessagingCenter.Subscribe<string, AlertItem>(this, "MessageGoEventi", async (sender, args) => {
                    await App.dialog.ShowMessage(Resx.AppResources.GoEventiTitoloText, Resx.AppResources.GoEventiMessaggioText, Resx.AppResources.SiText, Resx.AppResources.NoText, async (obj) => {
                        if(obj) {
                            EventiPage page = new EventiPage(args.DeviceId, args.TipoCella);
                            await Navigation.PushAsync(page);
                        }
                    });
                });
            }
            // RefreshList forces a reload. Otherwise the page loads only when the list is empty,
            // more items can be loaded and no load is running, so returning from another page
            // keeps the loaded items.
            if(ViewModel.RefreshList == true) {
                ViewModel.LoadItemsCommand.Execute(null);
            }
            else {
                if(ViewModel != null && ViewModel.CanLoadMore == true && !ViewModel.IsBusy && ViewModel.AlertGrouped.Count <= 0) {
                    ViewModel.LoadItemsCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Removes all four subscriptions added in OnAppearing. While another page covers this one,
        /// the messages are not handled here until the page appears again and subscribes once more.
        /// </summary>
        protected override void OnDisappearing() {
            if(isSottoscritto) {
                MessagingCenter.Unsubscribe<string>(this, "MessageBindUtenteCentraleEffettuato");
                MessagingCenter.Unsubscribe<string, AlertItem>(this, "MessageAssociaCentrale");
                MessagingCenter.Unsubscribe<string, AlertItem>(this, "MessageGoEventi");
                MessagingCenter.Unsubscribe<string, DataGetCustomers>(this, "MessageOpenUtenteCentrale");

                this.isSottoscritto = false;
            }
            base.OnDisappearing();
        }
    }
}
