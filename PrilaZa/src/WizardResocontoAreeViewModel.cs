/*
 * Keeps the area cards shown in a wizard summary. AddAreaAsync builds them one at a time from area
 * records, and a confirmed removal resets a card in place instead of taking it out of the list.
 * MaxAreeConfigurabili decides when the add button is hidden, and IsAreeAggiornate is raised
 * whenever the cards change. Both paths report exceptions to App Center and in a dialog, then
 * clear IsBusy.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardResocontoAreeViewModel : ViewModel.ViewModelBaseWizard
    {
        #region [Variables, Properties]
        /// <summary>
        /// Stays 0 until set; with 0 the check in AddAreaAsync compares against -1, so the add
        /// button is hidden from the first area on.
        /// </summary>
        int _maxAreeConfigurabili = 0;
        bool _isAddVisible = false;
        bool _isAreeAggiornate = false;
        bool _showAnimation = false;
        ObservableCollection<AreeItem> wizardSectionAreeItems = new ObservableCollection<AreeItem>();
        public ObservableCollection<AreeItem> WizardSectionAreeItems
        {
            get { return wizardSectionAreeItems; }
            set { wizardSectionAreeItems = value; OnPropertyChanged("WizardSectionAreeItems"); }
        }

        /// <summary>
        /// Only empties the existing collection; the same instance stays bound, so views get a
        /// reset notification rather than a property change.
        /// </summary>
        public void refreshListButtons()
        {
            WizardSectionAreeItems.Clear();
        }

        /// <summary>
        /// The setter raises no change notification; AddAreaAsync reads the field when an area is
        /// added.
        /// </summary>
        public int MaxAreeConfigurabili
        {
            get { return _maxAreeConfigurabili; }
            set
            {
                _maxAreeConfigurabili = value;
            }
        }

        public bool IsAddVisible
        {
            get { return _isAddVisible; }
            set
            {
                _isAddVisible = value;
                RaisePropertyChanged(() => IsAddVisible);
            }
        }

        public bool IsAreeAggiornate
        {
            get { return _isAreeAggiornate; }
            set
            {
                _isAreeAggiornate = value;
                RaisePropertyChanged(() => IsAreeAggiornate);
            }
        }


        public bool ShowAnimation
        {
            get { return _showAnimation; }
            set
            {
                _showAnimation = value;
                RaisePropertyChanged(() => ShowAnimation);
            }
        }

        /// <summary>
        /// Fields are set directly, so no change notifications fire here, and the collection starts
        /// empty.
        /// </summary>
        public WizardResocontoAreeViewModel() : base()
        {
            refreshListButtons();
            _maxAreeConfigurabili = 0;
            _isAddVisible = true;
            _isAreeAggiornate = false;
            _showAnimation = false;
        }        
        #endregion
        #region [Public Methods]

        /// <summary>
        /// Appends one card for the given area and first updates the add button, counting only
        /// cards not flagged IsBeingDeleted. The check uses max-1 because the new card is not yet
        /// in the list: with a max of 4 and 3 active cards, 3 &gt;= 3 hides the button, leaving 4
        /// after the Add.
        /// </summary>
        public async Task AddAreaAsync(ProgrammazioneAree.Aree area)
        {
            try
            {
                var calculatedWizSectionAreItemCount = 0;
                for (int i = 0; i<WizardSectionAreeItems.Count; i++)
                {
                    if (!WizardSectionAreeItems[i].IsBeingDeleted)
                        calculatedWizSectionAreItemCount++;
                }
                if (calculatedWizSectionAreItemCount >= _maxAreeConfigurabili-1)
                    IsAddVisible = false;
                else
                    IsAddVisible = true;

                var a = new AreeItem();
                a.Etichetta = area.Descrizione;
                a.Descrizione = area.Descrizione;
                a.ValueUscita = area.TempoUscita;
                a.ValueIngresso = area.TempoIngresso;
                // The selected and backup unit lists are emptied, then each gets the entry from
                // the card's own unit list whose unit matches the area, so both start out
                // identical; entry and exit units are handled the same way.
                a.SelectedUnitaMisuraIngressoItems.Clear();
                a.BackupSelectedUnitaMisuraIngressoItems.Clear();
                a.SelectedUnitaMisuraIngressoItems.Add(a.LstUnitaMisuraItems.FirstOrDefault(t => t.Info_AREE.UnitaMisura == area.UnitaMisuraIngresso));
                a.BackupSelectedUnitaMisuraIngressoItems.Add(a.LstUnitaMisuraItems.FirstOrDefault(t => t.Info_AREE.UnitaMisura == area.UnitaMisuraIngresso));
                a.SelectedUnitaMisuraUscitaItems.Clear();
                a.BackupSelectedUnitaMisuraUscitaItems.Clear();
                a.SelectedUnitaMisuraUscitaItems.Add(a.LstUnitaMisuraItems.FirstOrDefault(t => t.Info_AREE.UnitaMisura == area.UnitaMisuraUscita));
                a.BackupSelectedUnitaMisuraUscitaItems.Add(a.LstUnitaMisuraItems.FirstOrDefault(t => t.Info_AREE.UnitaMisura == area.UnitaMisuraUscita));
                a.PlaceHolder = AppResources.EtichettaText + " " + a.Etichetta;
                IsAreeAggiornate = true;
                // Throws if the resource is missing or is not a Color; the catch below then
                // reports it and the card is not added.
                a.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];

                WizardSectionAreeItems.Add(a);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AddAreaAsync ex: " + ex.Message, AppResources.ContinuaText);
            }
            // Reached after success and after a handled exception, so the busy state is cleared
            // unless the error dialog itself throws.
            IsBusy = false;
        }

        Command removeItemListaCommand;
        /// <summary>
        /// Created on first access and reused after that; the command parameter is the AreeItem to
        /// reset.
        /// </summary>
        public Command RemoveItemListaCommand => removeItemListaCommand ?? (removeItemListaCommand = new Command<AreeItem>(async (a) => await ExecuteRemoveItemListaCommand(a)));
        /// <summary>
        /// Asks for confirmation and, on Yes, resets the card in place instead of removing it, so
        /// card positions and their numbered default labels stay stable.
        /// </summary>
        public async Task ExecuteRemoveItemListaCommand(AreeItem area)
        {
            if (WizardSectionAreeItems.Count == 0)
                return;

            // The index is captured before the dialog, so the callback edits whatever card sits at
            // that position when the user answers.
            var index = WizardSectionAreeItems.IndexOf(area);
            var label = this.WizardSectionAreeItems[index].Etichetta;
            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.WizPartitionDefaultText + " '" + label + "'?",
                                                              AppResources.SiText, AppResources.NoText, async (obj) =>
                                                              {
                                                                  if (obj)
                                                                  {
                                                                      try
                                                                      {
                                                                          if (WizardSectionAreeItems.Count > 0)
                                                                          {
                                                                              WizardSectionAreeItems[index].Clear();
                                                                              WizardSectionAreeItems[index].OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                                                                              // The default label numbers cards from 1 and pads to
                                                                              // three digits: the card at index 4 gets the area
                                                                              // text followed by 005.
                                                                              WizardSectionAreeItems[index].Etichetta = AppResources.AreaText + " " + Convert.ToString(index + 1).PadLeft(3, '0');
                                                                              WizardSectionAreeItems[index].Descrizione = AppResources.DescrizioneText;
                                                                              WizardSectionAreeItems[index].PlaceHolder = AppResources.EtichettaText + " " + WizardSectionAreeItems[index].Etichetta;
                                                                              // A slot has been freed, so adding is offered again
                                                                              // whatever MaxAreeConfigurabili holds.
                                                                              IsAddVisible = true;
                                                                          }
                                                                      }
                                                                      catch (Exception ex)
                                                                      {
                                                                          Crashes.TrackError(ex);
                                                                          await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
                                                                      }

                                                                      // Runs only after a Yes, whether or not the reset
                                                                      // succeeded; a No leaves IsBusy and IsAreeAggiornate
                                                                      // unchanged.
                                                                      IsBusy = false;
                                                                      IsAreeAggiornate = true;
                                                                  }
                                                              });
        }
        #endregion
    }
}
