/*
 * Builds the scenario cards of a wizard summary from a list of scenario records and lets the user
 * remove and re-add them without shrinking the list. AddScenariosAsync must run first: it keeps
 * the full record list, and each later add takes the record at the position equal to the current
 * card count. Removal only flags a card IsBeingDeleted and resets its texts, and the next add
 * revives the first flagged card instead of creating one. LstIcone must be set before cards are
 * built, and LstAreeItems supplies the area rows that each card copies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using PrilaZa.Resx;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace PrilaZa
{
    public class WizardScenariRiassuntoViewModel : ViewModel.ViewModelBaseWizard
    {
        #region [Variables, Properties]
        /// <summary>
        /// Stays 0 until set; with 0 the add checks compare Count + 1 against 0, so the add button
        /// is hidden as soon as any card is added.
        /// </summary>
        int _maxScenariConfigurabili = 0;
        bool _isAddVisible = false;
        bool _isRemoveVisible = false;
        bool _showAnimation = false;
        ObservableCollection<ScenarioItem> wizardSectionScenariItems = new ObservableCollection<ScenarioItem>();
        public ObservableCollection<ScenarioItem> WizardSectionScenariItems
        {
            get { return wizardSectionScenariItems; }
            set { wizardSectionScenariItems = value; OnPropertyChanged("WizardSectionScenariItems"); }
        }

        /// <summary>
        /// Empties the existing collection in place, so bound views see a reset rather than a new
        /// instance.
        /// </summary>
        public void refreshListButtons()
        {
            wizardSectionScenariItems.Clear();
        }

        public int MaxScenariConfigurabili
        {
            get { return _maxScenariConfigurabili; }
            set
            {
                _maxScenariConfigurabili = value;
            }
        }

        /// <summary>
        /// Shared by reference with every card built while it holds any icons; an empty list leaves
        /// cards without icons or an icon id.
        /// </summary>
        List<byte[]> _lstIcone = null;
        public List<byte[]> LstIcone
        {
            get { return _lstIcone; }
            set
            {
                _lstIcone = value;
            }
        }

        List<byte> _idicona = null;
        public List<byte> Idicona
        {
            get { return _idicona; }
            set
            {
                _idicona = value;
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

        public bool IsRemoveVisible
        {
            get { return _isRemoveVisible; }
            set
            {
                _isRemoveVisible = value;
                RaisePropertyChanged(() => IsRemoveVisible);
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

        /// <summary>
        /// Fields are set directly, so no notifications fire; remove starts hidden until the first
        /// card is added.
        /// </summary>
        public WizardScenariRiassuntoViewModel() : base()
        {
            refreshListButtons();
            _maxScenariConfigurabili = 0;
            _isAddVisible = true;
            _isRemoveVisible = false;
            _showAnimation = false;
        }

        Command addItemListaCommand;
        public Command AddItemListaCommand => addItemListaCommand ?? (addItemListaCommand = new Command(async () => await ExecuteAddItemListaCommand()));

        /// <summary>
        /// Template rows for the areas: each new card gets fresh ScenarioAreeItem objects copied
        /// from these, so editing one card's rows touches neither the template nor other cards.
        /// </summary>
        List<ScenarioAreeItem> lstAreeItems = new List<ScenarioAreeItem>();
        public List<ScenarioAreeItem> LstAreeItems
        {
            get { return lstAreeItems; }
            set { lstAreeItems = value; }
        }

        #endregion
        #region [Public Methods]
        /// <summary>
        /// Holds the record list passed to AddScenariosAsync; ExecuteAddItemListaCommand indexes
        /// into it by card count.
        /// </summary>
        List<ProgrammazioneScenari.Scenari> scenarios = new List<ProgrammazioneScenari.Scenari>();
        /// <summary>
        /// Builds cards for every record up to and including the last visible one, so hidden
        /// records before it also get cards and card positions line up with the record list. With
        /// visibility true, false, true, false the last visible index is 2 and three cards are
        /// built; with none visible, FindLastIndex gives -1 and no card is built.
        /// </summary>
        public async Task AddScenariosAsync(List<ProgrammazioneScenari.Scenari> scenarios)
        {
            this.scenarios = scenarios;
            int lastVisibleIndex = scenarios.FindLastIndex(s => s.IsVisible);
            for (int i = 0; i <= lastVisibleIndex; i++)
            {
                await AddScenarioAsync(scenarios[i], false);
            }
        }
        /// <summary>
        /// Builds one card from a record; isNew marks cards added by the user, which get the error
        /// outline colour instead of the title colour.
        /// </summary>
        async Task AddScenarioAsync(ProgrammazioneScenari.Scenari scenario, bool isNew)
        {
            try
            {
                // Counts the new card in advance: with a max of 5 and 4 cards, 4 + 1 >= 5 hides
                // the add button and the list ends at 5. Flagged cards still count, since they
                // stay in the collection.
                if (WizardSectionScenariItems.Count + 1 >= _maxScenariConfigurabili)
                    IsAddVisible = false;
                else
                    IsAddVisible = true;

                IsRemoveVisible = true;

                var s = new ScenarioItem();
                s.Descrizione = scenario.Descrizione;
                s.PlaceHolder = AppResources.EtichettaText + " " + s.Etichetta;
                if (LstIcone.Count > 0)
                {
                    s.LstIcone = LstIcone;
                    // A record without an icon id gets icon 0.
                    if (scenario.IdIcona != null)
                    {
                        s.IdIcona = scenario.IdIcona.Value;
                    }
                    else
                    {
                        s.IdIcona = 0;
                    }
                }

                s.LstAreeItems.Clear();
                ScenarioAreeItem parItem = null;
                foreach (var p in LstAreeItems)
                {
                    parItem = new ScenarioAreeItem(p.Etichetta);
                    parItem.Descrizione = p.Descrizione;
                    s.LstAreeItems.Add(parItem);
                }

                // Area row i takes its insertion type from LstAreeAssociate[i], so the record's
                // list must be at least as long as LstAreeItems; a shorter one throws, and the
                // catch below reports it with no card added.
                for (int i = 0; i < s.LstAreeItems.Count; i++)
                {
                    var itemArea = new ProgrammazioneCheckboxItem();

                    itemArea.Info_Scena = new ProgrammazioneCheckboxItem.Info_Scenario();
                    itemArea.Info_Scena.TipoInserimento = scenario.LstAreeAssociate[i].TipoInserimento;
                    // Maps the insertion type to a localized caption, with a dash for Sconosciuto;
                    // any other value leaves the caption unset.
                    switch (itemArea.Info_Scena.TipoInserimento)
                    {
                        case ScenarioAreaStatoType.Sconosciuto:
                            itemArea.Descrizione = "-";
                            break;
                        case ScenarioAreaStatoType.Istantaneo:
                            itemArea.Descrizione = AppResources.WizScenarioAreaIstantaneo;
                            break;
                        case ScenarioAreaStatoType.Inserita_Totale:
                            itemArea.Descrizione = AppResources.WizScenarioAreaInserita;
                            break;
                        case ScenarioAreaStatoType.Inserita_Parziale:
                            itemArea.Descrizione = AppResources.WizScenarioAreaParziale;
                            break;
                        case ScenarioAreaStatoType.Disinserito:
                            itemArea.Descrizione = AppResources.WizScenarioAreaDisinserito;
                            break;
                    }
                    // The same ProgrammazioneCheckboxItem instance goes into both the selection
                    // and its backup, so the two start identical.
                    s.LstAreeItems[i].SelectedTipoInserimentoItems.Add(itemArea);
                    s.LstAreeItems[i].BackupSelectedTipoInserimentoItems.Add(itemArea);
                }

                s.Etichetta = scenario.Descrizione;

                if (isNew)
                    s.OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
                else
                    s.OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];

                WizardSectionScenariItems.Add(s);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "AddScenarioAsync ex: " + ex.Message, AppResources.ContinuaText);
            }
            // Cleared after success and after a reported exception alike.
            IsBusy = false;
        }
        /// <summary>
        /// Revives the first flagged card if there is one, otherwise appends a new card for the
        /// next record. The visibility check runs before either path, on the current count
        /// including flagged cards.
        /// </summary>
        async Task ExecuteAddItemListaCommand()
        {
            try
            {
                if (WizardSectionScenariItems.Count + 1 >= _maxScenariConfigurabili)
                    IsAddVisible = false;
                else
                    IsAddVisible = true;

                var firstSheduledForDelete = WizardSectionScenariItems.FirstOrDefault(s => s.IsBeingDeleted == true);
                if (firstSheduledForDelete != null)
                {
                    int index = this.WizardSectionScenariItems.IndexOf(firstSheduledForDelete);
                    WizardSectionScenariItems[index].IsBeingDeleted = false;
                    // A revived card keeps the label, description and placeholder set by the
                    // removal and gets the warning outline.
                    WizardSectionScenariItems[index].OutlineColor = (Color)Application.Current.Resources["RedWarningBoxColor"];
                }
                else
                {
                    // The record index equals the card count: with 3 cards, scenarios[3] is used.
                    // If no record exists at that position the index throws and the catch reports
                    // it.
                    await AddScenarioAsync(scenarios[WizardSectionScenariItems.Count], true);

                }
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
            }
            IsBusy = false;
        }

        Command removeItemListaCommand;
        /// <summary>
        /// Created on first access; the command parameter is the ScenarioItem to remove.
        /// </summary>
        public Command RemoveItemListaCommand => removeItemListaCommand ?? (removeItemListaCommand = new Command<ScenarioItem>(async (s) => await ExecuteRemoveItemListaCommand(s)));
        /// <summary>
        /// Asks for confirmation and, on Yes, flags the card IsBeingDeleted and resets its texts
        /// instead of removing it, so later cards keep their positions and the card count that add
        /// uses as a record index does not drop.
        /// </summary>
        public async Task ExecuteRemoveItemListaCommand(ScenarioItem scenario)
        {
            if (WizardSectionScenariItems.Count == 0)
                return;

            // Captured before the dialog; the callback uses this position when the user answers.
            var index = WizardSectionScenariItems.IndexOf(scenario);
            var label = this.WizardSectionScenariItems[index].Etichetta;
            await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.ConfermaRimozioneText + " '" + label + "'?",
                                                              AppResources.SiText, AppResources.NoText, async (obj) =>
                                                              {
                                                                  if (obj)
                                                                  {
                                                                      try
                                                                      {
                                                                          if (this.WizardSectionScenariItems.Count > 0)
                                                                          {
                                                                              WizardSectionScenariItems[index].IsBeingDeleted = true;
                                                                              WizardSectionScenariItems[index].OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
                                                                              // The default label uses the one-based position
                                                                              // padded to three digits: index 0 gets the scenario
                                                                              // text followed by 001.
                                                                              WizardSectionScenariItems[index].Etichetta = AppResources.ScenarioText + " " + Convert.ToString(index + 1).PadLeft(3, '0');
                                                                              WizardSectionScenariItems[index].Descrizione = AppResources.DescrizioneText;
                                                                              WizardSectionScenariItems[index].PlaceHolder = AppResources.EtichettaText + " " + WizardSectionScenariItems[index].Etichetta;
                                                                              // IsRemoveVisible is left as it was; a No answer
                                                                              // changes nothing, including IsBusy.
                                                                              IsAddVisible = true;
                                                                          }
                                                                      }
                                                                      catch (Exception ex)
                                                                      {
                                                                          Crashes.TrackError(ex);
                                                                          await App.dialog.ShowMessage(AppResources.EccezioneText, "ExecuteAddItemListaCommand ex: " + ex.Message, AppResources.ContinuaText);
                                                                      }

                                                                      IsBusy = false;
                                                                  }
                                                              });
        }
        #endregion
    }
}
