/*
 * Code-behind for a wizard view that lists phone entries and lets the user add or remove them
 * through its view model. Adding takes two steps: a tap sends a message asking for the phone-type
 * sheet, then a one-shot subscription turns the chosen type label into an add command. Deleting
 * removes the row's item and updates the add and remove visibility flags.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using PrilaZa.Resx;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;

namespace PrilaZa
{
    public partial class WizardNumeriTelefoniciRiassuntoPage : ContentView
    {
        /// <summary>
        /// Null when BindingContext is not this view model type, which is the case after the
        /// parameterless constructor.
        /// </summary>
        private WizardNumeriTelefoniciRiassuntoViewModel ViewModel => BindingContext as WizardNumeriTelefoniciRiassuntoViewModel;

        public WizardNumeriTelefoniciRiassuntoPage()
        {
            InitializeComponent();
        }

        public WizardNumeriTelefoniciRiassuntoPage(WizardNumeriTelefoniciRiassuntoViewModel vm)
        {
            InitializeComponent();
            BindingContext = vm;
            int cut = 20;
            // The threshold is 260, so a dpi of 200 gets the medium size, while 300, or 0 (below
            // the 0.1 floor), gets 1.4 times the large size.
            var phonePixel = (int) (240 + cut);
            if (App.dpi >= 0.1f && App.dpi < phonePixel)
            {
                lbButtonLeft.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            }
            else
            {
                lbButtonLeft.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)) * 1.4f;
            }
        }

        void SubscribeToTypeSelection()
        {
            // The handler unsubscribes after its first message, so each tap adds at most one item;
            // a label matching none of the four types adds nothing but still ends the
            // subscription.
            MessagingCenter.Subscribe<string>(this, "WizardPhoneTypeSelected", async (sender) =>
            {
                if (sender == AppResources.ProgOnlySMS_Text)
                {
                    await ViewModel.ExecuteAddItemListaCommand(NumeroTelefonicoTipoType.Sconosciuto);
                }
                else if (sender == AppResources.VocaleText)
                {
                    await ViewModel.ExecuteAddItemListaCommand(NumeroTelefonicoTipoType.Vocale);
                }
                else if (sender == AppResources.ContactIDText)
                {
                    await ViewModel.ExecuteAddItemListaCommand(NumeroTelefonicoTipoType.ContactID);
                }
                else if (sender == AppResources.SIAIPText)
                {
                    await ViewModel.ExecuteAddItemListaCommand(NumeroTelefonicoTipoType.SIAIP);
                }

                MessagingCenter.Unsubscribe<string>(this, "WizardPhoneTypeSelected");
            });
        }

        private async void Handle_DeleteRowClicked(object sender, EventArgs e)
        {
            // Removing a row always leaves room to add, so the add control is shown again.
            ViewModel.IsAddVisible = true;

            var item = (View) sender;
            // The tapped row's PhoneItem is its binding context.
            var phone = (PhoneItem) item.BindingContext;

            // Removal is awaited on the UI thread, so the count check below sees the updated list.
            await ViewModel.ExecuteRemoveItemListaCommand(phone);

            if (ViewModel.WizardSectionTelefoniItems.Count == 0)
            {
                ViewModel.IsRemoveVisible = false;
            }
        }

        public void AddElement_Tapped(object sender, EventArgs e)
        {
            MessagingCenter.Send(this, "WizardOpenPhonesSheet");
            // The subscription is made after the send, so it receives the sheet's later selection.
            SubscribeToTypeSelection();
        }
    }
}
