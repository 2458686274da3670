/*
 * Shows the view model's grouped items in a list and turns taps into a wizard selection. The
 * constructor binds the list to the grouped source, builds the group header cells, and links
 * pull-to-refresh to the view model's load command and busy flag. A tap copies the item's device
 * fields into the view model, dims the previously chosen item and stores the new one. Tapping the
 * already chosen item again sends a "WizardMoveToNextCommand" message instead. A red-background
 * item also shows a warning dialog.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Cell;

namespace PrilaZa
{
   public partial class WizardIntroStep4Page : ContentView
   {
      /// <summary>
      /// Null whenever BindingContext is not a WizardIntroStep4ViewModel.
      /// </summary>
      WizardIntroStep4ViewModel ViewModel => BindingContext as WizardIntroStep4ViewModel;

      public WizardIntroStep4Page(WizardIntroStep4ViewModel vm4)
      {
         InitializeComponent();
         BindingContext = vm4;


         // Each group's Key supplies its header text, through GroupDisplayBinding and the label
         // template below.
         listView.ItemsSource = ViewModel.AlertGrouped;

         listView.GroupDisplayBinding = new Binding("Key");

         var groupTemplate = new DataTemplate(() =>
         {
            var label = new Label();
            label.SetBinding(Label.TextProperty, "Key");
            label.FontFamily = "ProximaNova";
            label.FontSize = 17;
            label.TextColor = Color.FromHex("#808080");
            label.VerticalTextAlignment = TextAlignment.Center;
            label.Margin = new Thickness(16, 8);
            var viewCell = new ViewCell
            {
               View = label
            };
            // Sets the header background on iOS only.
            viewCell.On<iOS>().SetDefaultBackgroundColor(Color.FromHex("#F3F8FE"));
            return viewCell;
         });

         listView.HasUnevenRows = true;
         listView.IsPullToRefreshEnabled = true;
         listView.GroupHeaderTemplate = groupTemplate;

         
         listView.RefreshCommand = ViewModel.LoadItemsCommand;
         listView.IsRefreshing = ViewModel.IsBusy;
         // After the initial copy, this one-way binding makes the spinner follow IsBusy, so it
         // stops when the load command clears that flag.
         listView.SetBinding(ListView.IsRefreshingProperty, "IsBusy", BindingMode.OneWay);
         listView.ItemSelected += async (sender, e) =>
         {
            await OnItemClickInstallazioniAsync(sender, e);
            return;
         };
         if (Device.RuntimePlatform == Device.iOS)
            ViewModel.ListView = listView;
      }

      void Handle_Refreshing(object sender, System.EventArgs e)
      {

      }

      async Task OnItemClickInstallazioniAsync(object sender, SelectedItemChangedEventArgs e)
      {
         // Clearing SelectedItem below raises ItemSelected again with null; this return ends that
         // second call.
         if (e.SelectedItem == null) return;

         ProgrammazioneCentraleCellaItem item = (sender as ListView).SelectedItem as ProgrammazioneCentraleCellaItem;

         (sender as ListView).SelectedItem = null;
         // The chosen item is shown at full opacity and the one it replaces is set to 0.2.
         item.Opacita = "1";
         
         ViewModel.IdTerminaleCloud = item.DeviceId;
         ViewModel.ModelNumberSelected = item.ModelNumber;
         ViewModel.ModelFamilySelected = item.ModelFamily;
         ViewModel.SerialNumberSelected = item.SerialNumber;
         ViewModel.NetWorkStatusSelected = item.NetWorkStatus;
         ViewModel.TipoCentraleSelected = item.TipoCentrale;
         ViewModel.NumeroTerminaliSelected = item.NumeroTerminali;
         ViewModel.FirmwareVersionMajorSelected = item.FirmwareVersionMajor;
         ViewModel.FirmwareVersionMinorSelected = item.FirmwareVersionMinor;


         // A second tap on the chosen item only advances the wizard, after its fields have been
         // copied again.
         if (ViewModel.SelectedWizardItem == item)
         {
            MessagingCenter.Send<string>("Ok", "WizardMoveToNextCommand");
            return;
         }
         else if (ViewModel.SelectedWizardItem != null && ViewModel.SelectedWizardItem != item)
         {
            ViewModel.SelectedWizardItem.Opacita = "0.2";
         }
         ViewModel.SelectedWizardItem = item;
         if (ViewModel.SelectedWizardItem.BackgroundColor == App.colBgRed)
         {
            await App.dialog.ShowMessage(Resx.AppResources.AttenzioneText,Resx.AppResources.ProgrammazioneNotInCloudText, Resx.AppResources.ContinuaText, null);

         }

      }

      /// <summary>
      /// No BindingContext is set here, so ViewModel stays null.
      /// </summary>
      public WizardIntroStep4Page()
      {
         InitializeComponent();
      }

   }
}
