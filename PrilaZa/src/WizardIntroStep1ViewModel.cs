/*
 * Builds the list of selectable control-panel models for the first wizard step and records the
 * user's pick. The constructor wires SelectCommand and then fills Wizard1Items through
 * refreshListButtons, which can also be called later to rebuild the list. Executing SelectCommand
 * stores the chosen ModelloCentraleType in ModelloCentrale and then sends the
 * "WizardMoveToNextCommand" message through MessagingCenter. When only one model is supported, it
 * is preselected without user input.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Xml.Serialization;
using Xamarin.Essentials;
using Xamarin.Forms;
using PrilaZa.ViewModel;

namespace PrilaZa
{
    /// <summary>
    /// Intro
    /// </summary>
    public class WizardIntroStep1ViewModel : ViewModelBaseWizard
    {
        #region --- Commands ---   
        public ICommand SelectCommand { get; private set; }
        #endregion --- Commands ---   

        #region --- Properties --- 
        /// <summary>
        /// Starts as ModelloCentraleType.Sconosciuta and changes only when a model is chosen or
        /// auto-selected.
        /// </summary>
        private ModelloCentraleType _modelloCentrale;

        private ObservableCollection<ProgrammazioneCellaItem> wizard1Items = new ObservableCollection<ProgrammazioneCellaItem>();

        private ProgrammazioneCellaItem selectedWizardItem;




        #endregion --- Properties --- 


        #region --- Constructors --- 

        public WizardIntroStep1ViewModel(List<ModelloCentraleType> lstCentraliSupportate)
        {
            this._modelloCentrale = ModelloCentraleType.Sconosciuta;

            // The command parameter is the model itself, not a list item. ModelloCentrale is
            // stored before the message goes out, so anything reacting to the message already sees
            // the new value.
            SelectCommand = new Command<ModelloCentraleType>((parameter) =>
            {
                this.ModelloCentrale = parameter;

                MessagingCenter.Send<string>("Ok", "WizardMoveToNextCommand");
            });

            // Runs last so that the single-model preselection can overwrite the Sconosciuta
            // default set above. With a null list, the foreach in refreshListButtons throws
            // NullReferenceException.
            refreshListButtons(lstCentraliSupportate);
        }
        public ModelloCentraleType ModelloCentrale
        {
            get { return _modelloCentrale; }
            set
            {
                _modelloCentrale = value;
                RaisePropertyChanged(() => ModelloCentrale);
            }
        }




        public  ObservableCollection<ProgrammazioneCellaItem> Wizard1Items
        {
            get
            {
                return wizard1Items;
            }
            set
            {
                wizard1Items = value;
                OnPropertyChanged("Wizard1Items");
            }
        }

        public ProgrammazioneCellaItem SelectedWizardItem
        {
            get
            {
                return this.selectedWizardItem;
            }
            set
            {
                this.selectedWizardItem = value;
                this.OnPropertyChanged("SelectedWizardItem");
            }
        }


        #endregion --- Constructors --- 


        #region --- Methods --- 

        public void refreshListButtons(List<ModelloCentraleType> lstCentraliSupportate)
        {
            
            // Clearing in place keeps the same collection instance bound to the view. Calling this
            // again with a new list fully replaces the items.
            Wizard1Items.Clear();

            ProgrammazioneCellaItem item = new ProgrammazioneCellaItem();

            foreach (var centrales in lstCentraliSupportate)
            {
                item = new ProgrammazioneCellaItem();
                // Only Prime, Sol and SmartLiving get a name and image, and only Prime sets
                // ColColor. Any other value yields an item with just TipoCentrale set.
                switch (centrales)
                {
                    case ModelloCentraleType.Prime:
                        item.NomeCentrale = Resx.AppResources.PrimeText;
                        item.PathImage = "prime_render.png";
                        item.SottoDescrizione = "";
                        item.ColColor = "#FFC136";

                        item.TipoCentrale = ModelloCentraleType.Prime;
                        break;

                    case ModelloCentraleType.Sol:

                        item.NomeCentrale = Resx.AppResources.SolText;
                        item.PathImage = "sol_render.png";
                        item.SottoDescrizione = "";
                        item.TipoCentrale = ModelloCentraleType.Sol;
                        break;

                    case ModelloCentraleType.SmartLiving:
                        item.NomeCentrale = Resx.AppResources.SmartLivingText;
                        item.PathImage = "ic_centrale_dk.png";
                        item.SottoDescrizione = "";

                        item.TipoCentrale = ModelloCentraleType.SmartLiving;
                        break;
                
                }



                // Assigned for every entry, including values the switch does not handle.
                item.TipoCentrale = centrales;
                Wizard1Items.Add(item);
            }
            // After the loop, item is the last one created, which with a count of one is the only
            // entry. For example, a list holding just Sol marks the Sol item selected, sets
            // ModelloCentrale to Sol and makes it fully opaque. An empty list, or several entries
            // (including duplicates of one model), leaves ModelloCentrale unchanged.
            if (Wizard1Items.Count == 1)
            {
                item.IsSelected = true;
                ModelloCentrale = item.TipoCentrale;
                item.Opacita = "1";
            }

        }


        #endregion --- Methods --- 

    }
}
