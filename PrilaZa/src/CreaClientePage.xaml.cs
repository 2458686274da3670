/*
 * Shows a customer form that creates a new customer, edits an existing one, or creates one to be
 * linked to the device described by an AlertItem, depending on the ClientiTipoOperazione passed
 * in. The constructor picks styles by screen density, chains focus from field to field and adds a
 * toolbar save button. That button copies the fields into a DataGetCustomers and runs a view-model
 * command. OnAppearing fills the fields from that customer and subscribes to four MessagingCenter
 * messages whose handlers refresh lists and navigate. OnDisappearing removes those subscriptions,
 * so they are active only while the page is shown.
 */
using PrilaZa.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrilaZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreaClientePage : ContentPage
    {
        /// <summary>
        /// True while the four MessagingCenter subscriptions made in OnAppearing are active; it
        /// keeps repeated OnAppearing calls from subscribing twice and tells OnDisappearing whether
        /// there is anything to remove.
        /// </summary>
        private bool isSottoscritto;
        /// <summary>
        /// Source of the DeviceId and Title used by the association message handlers; those
        /// handlers dereference it, so it must be non-null whenever those messages can arrive.
        /// </summary>
        private AlertItem _item;
        /// <summary>
        /// Customer shown and saved by the form; it may start null and is then created on the first
        /// save. Saving writes into this same instance, so a customer passed in by the caller is
        /// changed in place.
        /// </summary>
        private DataGetCustomers _cliente;

        /// <summary>
        /// Null if BindingContext is ever set to something other than a CreaClienteViewModel; every
        /// use below relies on the instance set in the constructor.
        /// </summary>
        private CreaClienteViewModel ViewModel => BindingContext as CreaClienteViewModel;

        /// <summary>
        /// InitializeComponent must run first because it creates the named controls used below, and
        /// BindingContext is set before ViewModel is read further down.
        /// </summary>
        public CreaClientePage(ClientiTipoOperazione tipoOperazione, AlertItem item, DataGetCustomers cliente)
        {
            InitializeComponent();
            _item = item;
            _cliente = cliente;

            BindingContext = new CreaClienteViewModel();

            // Shifts each density threshold up by 20: a dpi of 250 is below 240 + 20 and gets the
            // small styles, while 270 is not below 260 but is below 340 and gets the medium
            // styles.
            int dpiOffset = 20;

            // Values at or below 0.1 get the same large styles as the final branch. In every
            // branch obbligatoriEtichetta receives the large subheader style, and only the other
            // labels and entries change size. Each cast throws if its key is missing from the
            // application resources or holds something other than a Style.
            if (App.dpi <= 0.1F)
            {
                lbElimina.Style = (Style)App.current.Resources["LargeLabelStyleHeader"];
                obbligatoriEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                dettagliEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                entryFirstName.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryLastName.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryEmail.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryCompany.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryCity.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryZipCode.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryProvince.Style = (Style)App.current.Resources["LargeEntryStyleText"];               
                entryCountry.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryPhone.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryMobile.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryVat.Style = (Style)App.current.Resources["LargeEntryStyleText"];
            }
            else if (App.dpi < 240 + dpiOffset)
            {
                lbElimina.Style = (Style)App.current.Resources["SmallLabelStyleHeader"];
                obbligatoriEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                dettagliEtichetta.Style = (Style)App.current.Resources["SmallLabelStyleSubHeader"];
                entryFirstName.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryLastName.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryEmail.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryCompany.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryCity.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryZipCode.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryProvince.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryCountry.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryPhone.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryMobile.Style = (Style)App.current.Resources["SmallEntryStyleText"];
                entryVat.Style = (Style)App.current.Resources["SmallEntryStyleText"];
            }
            else if (App.dpi < 320 + dpiOffset)
            {
                lbElimina.Style = (Style)App.current.Resources["MediumLabelStyleHeader"];
                obbligatoriEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                dettagliEtichetta.Style = (Style)App.current.Resources["MediumLabelStyleSubHeader"];
                entryFirstName.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryLastName.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryEmail.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryCompany.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryCity.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryZipCode.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryProvince.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryCountry.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryPhone.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryMobile.Style = (Style)App.current.Resources["MediumEntryStyleText"];
                entryVat.Style = (Style)App.current.Resources["MediumEntryStyleText"];
            }
            else
            {
                // Densities of 340 and above.
                lbElimina.Style = (Style)App.current.Resources["LargeLabelStyleHeader"];
                obbligatoriEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                dettagliEtichetta.Style = (Style)App.current.Resources["LargeLabelStyleSubHeader"];
                entryFirstName.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryLastName.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryEmail.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryCompany.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryAddress.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryCity.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryZipCode.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryProvince.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryCountry.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryPhone.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryMobile.Style = (Style)App.current.Resources["LargeEntryStyleText"];
                entryVat.Style = (Style)App.current.Resources["LargeEntryStyleText"];
            }

            // Hands the caller's customer, possibly null, to the view model before any save
            // replaces it.
            ViewModel.ClienteItem = _cliente;


            // Associazioni default evento "Completed" Entry             
            entryFirstName.Completed += (s, e) => { entryLastName.Focus(); };
            entryLastName.Completed += (s, e) => { entryEmail.Focus(); };
            entryEmail.Completed += (s, e) => { entryCompany.Focus(); };
            entryCompany.Completed += (s, e) => { entryAddress.Focus(); };
            entryAddress.Completed += (s, e) => { entryCity.Focus(); };
            entryCity.Completed += (s, e) => { entryZipCode.Focus(); };
            entryZipCode.Completed += (s, e) => { entryProvince.Focus(); };
            entryProvince.Completed += (s, e) => { entryCountry.Focus(); };
            entryCountry.Completed += (s, e) => { entryPhone.Focus(); };
            entryPhone.Completed += (s, e) => { entryMobile.Focus(); };
            // entryVat has no Completed handler, so the focus chain ends on the last field and
            // pressing return there does not save.
            entryMobile.Completed += (s, e) => { entryVat.Focus(); };


            // Inserimento and AssociaCentrale share the new-customer title and hide the delete
            // button, while Modifica shows it. Any other value leaves the title and button as the
            // XAML defines them.
            switch (tipoOperazione)
            {
                case ClientiTipoOperazione.Inserimento:
                case ClientiTipoOperazione.AssociaCentrale:
                    Title = Resx.AppResources.NuovoClienteText;
                    btElimina.IsVisible = false;
                    break;
                case ClientiTipoOperazione.Modifica:
                    Title = Resx.AppResources.ModificaClienteText;
                    btElimina.IsVisible = true;
                    break;
            }

            // Text and icon arguments are empty because the icon comes from the IconImageSource
            // set below. The action captures tipoOperazione, so the branch it takes is fixed at
            // construction. Both branches copy each entry's Text, which may be null, into
            // _cliente, creating it if needed, then point ClienteItem at it. They differ only in
            // the command run: SavePerAssociazioneItemCommand for association, SaveItemCommand for
            // insert or edit.
            var toolbarItem = new ToolbarItem("", "", () =>
               {
                   // Save Clicked
                   if (tipoOperazione == ClientiTipoOperazione.AssociaCentrale)
                   {
                       if (_cliente == null)
                       {
                           _cliente = new DataGetCustomers();
                       }

                       _cliente.Firstname = entryFirstName.Text;
                       _cliente.Lastname = entryLastName.Text;
                       _cliente.Email = entryEmail.Text;
                       _cliente.Company = entryCompany.Text;
                       _cliente.Address = entryAddress.Text;
                       _cliente.City = entryCity.Text;
                       _cliente.ZipCode = entryZipCode.Text;
                       _cliente.Province = entryProvince.Text;
                       _cliente.Country = entryCountry.Text;
                       _cliente.Phone = entryPhone.Text;
                       _cliente.Mobile = entryMobile.Text;
                       _cliente.Vat = entryVat.Text;

                       // Reassigned because _cliente may have just been created and so differ from
                       // the object the view model held.
                       ViewModel.ClienteItem = _cliente;
                       ViewModel.SavePerAssociazioneItemCommand.Execute(null);
                   }
                   else if (tipoOperazione == ClientiTipoOperazione.Inserimento || tipoOperazione == ClientiTipoOperazione.Modifica)
                   {
                       if (_cliente == null)
                       {
                           _cliente = new DataGetCustomers();
                       }

                       _cliente.Firstname = entryFirstName.Text;
                       _cliente.Lastname = entryLastName.Text;
                       _cliente.Email = entryEmail.Text;
                       _cliente.Company = entryCompany.Text;
                       _cliente.Address = entryAddress.Text;
                       _cliente.City = entryCity.Text;
                       _cliente.ZipCode = entryZipCode.Text;
                       _cliente.Province = entryProvince.Text;
                       _cliente.Country = entryCountry.Text;
                       _cliente.Phone = entryPhone.Text;
                       _cliente.Mobile = entryMobile.Text;
                       _cliente.Vat = entryVat.Text;

                       ViewModel.ClienteItem = _cliente;
                       ViewModel.SaveItemCommand.Execute(null);
                   }
               })
            {
                // Draws the save icon from the MaterialOutlined font family at size 24 in black.
                IconImageSource = new FontImageSource
                {
                    Glyph = "\uE161",
                    Size = 24,
                    FontFamily = "MaterialOutlined",
                    Color = Color.Black
                }
            };
            ToolbarItems.Add(toolbarItem);
        }

        /// <summary>
        /// Runs on each appearance, not only the first, so the fields are refilled from _cliente
        /// every time and field text not yet saved into _cliente is replaced then. When _cliente is
        /// null the fields keep whatever they hold.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_cliente != null)
            {
                entryFirstName.Text = _cliente.Firstname;
                entryLastName.Text = _cliente.Lastname;
                entryEmail.Text = _cliente.Email;
                entryCompany.Text = _cliente.Company;
                entryAddress.Text = _cliente.Address;
                entryCity.Text = _cliente.City;
                entryZipCode.Text = _cliente.ZipCode;
                entryProvince.Text = _cliente.Province;
                entryCountry.Text = _cliente.Country;
                entryPhone.Text = _cliente.Phone;
                entryMobile.Text = _cliente.Mobile;
                entryVat.Text = _cliente.Vat;
            }

            // Subscribes only when no subscriptions are active; since OnDisappearing clears them,
            // a page that disappears and comes back subscribes again.
            if (!isSottoscritto)
            {
                isSottoscritto = true;

                // Handler for a saved insert or edit: flags the customer-list and home view models
                // to reload, skipping either when App holds none, then returns to the previous
                // page.
                MessagingCenter.Subscribe<string>(this, "MessageUtenteModificato", async (sender) =>
                {
                    //aggiorno la lista clienti che questa pagina è stata modificata
                    if (App.vmClienti != null)
                    {
                        App.vmClienti.RefreshList = true;
                    }

                    //aggiorno la lista anche nella schermata principale per aggiornare il numero dei clienti
                    if (App.vmHome != null)
                    {
                        App.vmHome.RefreshList = true;
                    }

                    // back alla lista
                    await Navigation.PopAsync();
                    return;
                });

                // After a deletion both lists are flagged for reload as in the handler above, then
                // the page navigates back past a DettaglioClientePage lying directly beneath it.
                MessagingCenter.Subscribe<string>(this, "MessageUtenteEliminato", async (sender) =>
                {
                    //aggiorno la lista clienti che questa pagina è stata modificata
                    if (App.vmClienti != null)
                    {
                        App.vmClienti.RefreshList = true;
                    }

                    //aggiorno la lista anche nella schermata principale per aggiornare il numero dei clienti
                    if (App.vmHome != null)
                    {
                        App.vmHome.RefreshList = true;
                    }

                    // Example: a stack of list, DettaglioClientePage and this page has count 3,
                    // and index 1 is the detail page, so that page is removed and the pop lands on
                    // the list. If the page beneath is of another type it is kept and only this
                    // page is popped. With a count below 2 the page returns to the root instead.
                    if (Navigation.NavigationStack.Count >= 2)
                    {
                        // Il metodo seguente RemovePage elimina la pagina dettaglio dalla visualizzazione, ma 
                        // elimina anche la pagina dal Canvas delle schermate dentro pagetabbedView, per questo
                        // l'evento Appearing di page si rompe, infatti non riceviamo MessageUtenteEliminato
                        // Quindi, usiamo NavigationStack perchè RemovePage non rompe l'evento Appering di PopAsync

                        if (Navigation.NavigationStack[Navigation.NavigationStack.Count - 2].GetType().Name == "DettaglioClientePage")
                        {
                            // The type is matched by its simple name as a string, so a detail page
                            // type with any other name is not removed.
                            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
                        }

                        await Navigation.PopAsync();
                    }
                    else
                    {
                        await Navigation.PopToRootAsync();
                    }
                });

                // Handler for a customer saved in association mode: flags only the customer list
                // for reload. It then asks whether to link the new customer to the device named by
                // _item.Title, quoting the names currently in the first-name and last-name fields.
                MessagingCenter.Subscribe<string>(this, "MessageUtenteCreatoPerAssociazione", async (sender) =>
                {
                    if (App.vmClienti != null)
                    {
                        App.vmClienti.RefreshList = true;
                    }

                    await App.dialog.ShowMessage(Resx.AppResources.CreatoClienteText, Resx.AppResources.MsgAssociaImpiantoParte1Text + " '" +
                       _item.Title + "' " + Resx.AppResources.MsgAssociaImpiantoParte2Text + " '" + entryFirstName.Text + " " + entryLastName.Text + "'. " +
                       Resx.AppResources.MsgAssociaImpiantoParte3Text, Resx.AppResources.OkText, Resx.AppResources.NoText, async (obj) =>
                   {
                       // Ok Action
                       if (obj)
                       {
                           // On confirm the device id is stored on the view model so it is set
                           // before the bind command executes.
                           ViewModel.IdCentrale = this._item.DeviceId;
                           ViewModel.BindUtenteCentraleNuovoCommand.Execute(null);
                       }
                       else
                       {
                           // On decline it pops from the navigation of the RootPage Detail rather
                           // than this page's own Navigation. This requires MainPage to be a
                           // RootPage whose Detail is a NavigationPage; otherwise the cast or the
                           // member access throws.
                           var rootPage = Application.Current.MainPage as RootPage;
                           await ((NavigationPage)rootPage.Detail).Navigation.PopAsync();
                       }
                   });
                });

                // Handler for a finished device link: opens the summary page with the device id,
                // ViewModel.IdUtente as read at that moment, the device title and the full name
                // taken from the fields. The summary is pushed before this page is removed, so
                // once the modal closes the stack shows the page that was beneath this one.
                MessagingCenter.Subscribe<string>(this, "MessageBindNuovoUtenteCentraleEffettuato", async (sender) =>
                {
                    var resocontoAssociazione = new ResocontoAssociazioneFullPage(this._item.DeviceId, ViewModel.IdUtente, _item.Title, entryFirstName.Text + " " + entryLastName.Text);
                    //aggiungiamo la pagina in modalità modale in testa alla pila di navigazione
                    await Navigation.PushModalAsync(resocontoAssociazione);

                    //elimino questa pagina dalla pila di navigazione
                    Navigation.RemovePage(this);            
                });
            }
        }

        /// <summary>
        /// Removes all four subscriptions whenever the page leaves view, so messages sent while it
        /// is hidden are not handled here. The flag is cleared so that the next OnAppearing
        /// subscribes again.
        /// </summary>
        protected override void OnDisappearing()
        {
            if (isSottoscritto)
            {
                MessagingCenter.Unsubscribe<string>(this, "MessageUtenteEliminato");
                MessagingCenter.Unsubscribe<string>(this, "MessageUtenteModificato");
                MessagingCenter.Unsubscribe<string>(this, "MessageUtenteCreatoPerAssociazione");
                MessagingCenter.Unsubscribe<string>(this, "MessageBindNuovoUtenteCentraleEffettuato");
                isSottoscritto = false;
            }
            base.OnDisappearing();
        }
    }
}
