/*
 * Offers the terminal-count variants for the model chosen earlier and records which one is picked.
 * The constructor builds three fixed catalogues, one each for Prime, SmartLiving and Sol, and
 * wires SelectCommand. ModelloCentrale must be set before LoadItemsCommand runs, because
 * ExecuteLoadTerminaliCommand reads _modelloCentrale to decide which catalogue to copy into
 * Wizard2Items. Selecting an item stores its NumeroTerminali and sends "WizardMoveToNextCommand"
 * through MessagingCenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using PrilaZa.ViewModel;

namespace PrilaZa
{
    /// <summary>
    /// Intro
    /// </summary>
    public class WizardIntroStep2ViewModel : ViewModelBaseWizard
    {
        #region --- Commands ---   
        public ICommand SelectCommand { get; private set; }
        Command loadItemsCommand;
        #endregion --- Commands ---   

        /// <summary>
        /// These fixed catalogues are filled once in the constructor. Each load copies one of them
        /// into a new collection, so the same ProgrammazioneCellaItem objects are reused across
        /// loads and any state set on them carries over.
        /// </summary>
        List<ProgrammazioneCellaItem> lstPrime = new List<ProgrammazioneCellaItem>();

        List<ProgrammazioneCellaItem> lstSL = new List<ProgrammazioneCellaItem>();

        List<ProgrammazioneCellaItem> lstAir = new List<ProgrammazioneCellaItem>();


        #region --- Properties --- 


        /// <summary>
        /// Starts as Sconosciuto and changes only when an item is selected.
        /// </summary>
        private NumeroTerminaliCentraleType _numeroTerminali;

        /// <summary>
        /// Not initialized in the constructor, so it holds the enum's default value until the
        /// ModelloCentrale setter is called.
        /// </summary>
        private ModelloCentraleType _modelloCentrale;

        private ObservableCollection<ProgrammazioneCellaItem> wizard2Items = new ObservableCollection<ProgrammazioneCellaItem>();





        #endregion --- Properties --- 


        #region --- Constructors --- 

        public WizardIntroStep2ViewModel()
        {
            
            this._numeroTerminali = NumeroTerminaliCentraleType.Sconosciuto;

            // Unlike the first step, the parameter here is the whole list item. Only its
            // NumeroTerminali is kept, and a null parameter throws NullReferenceException before
            // the message is sent.
            SelectCommand = new Command<ProgrammazioneCellaItem>((parameter) =>
            {
                this.NumeroTerminali = parameter.NumeroTerminali;

                MessagingCenter.Send<string>("Ok", "WizardMoveToNextCommand");
            });

            //Prime
            var item = new ProgrammazioneCellaItem();
            item.PathImage = "prime_render.png";
            item.NomeCentrale = "Prime 60";
            // The leading empty string makes the + chain a string concatenation, giving "60"
            // followed by a space and the localized terminals label.
            item.SottoDescrizione = "" + 60 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.Prime;
            item.NumeroTerminali = NumeroTerminaliCentraleType.Sessanta;
            lstPrime.Add(item);


            item = new ProgrammazioneCellaItem();
            item.PathImage = "prime_render.png";
            item.NomeCentrale = "Prime 120";
            item.SottoDescrizione = "" + 120 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.Prime;
            item.NumeroTerminali = NumeroTerminaliCentraleType.CentoVenti;
            lstPrime.Add(item);

            item = new ProgrammazioneCellaItem();
            item.PathImage = "prime_render.png";
            item.NomeCentrale = "Prime 240";
            item.SottoDescrizione = "" + 240 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.Prime;
            item.NumeroTerminali = NumeroTerminaliCentraleType.DuecentoQuaranta;
            lstPrime.Add(item);

            item = new ProgrammazioneCellaItem();
            item.PathImage = "ic_centrale_dk.png";
            item.NomeCentrale = "SmartLiving 5";
            item.SottoDescrizione = "" + 5 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.SmartLiving;
            item.NumeroTerminali = NumeroTerminaliCentraleType.Cinque;
            lstSL.Add(item);

            item = new ProgrammazioneCellaItem();
            item.PathImage = "ic_centrale_dk.png";
            item.NomeCentrale = "SmartLiving 15";
            item.SottoDescrizione = "" + 15 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.SmartLiving;
            item.NumeroTerminali = NumeroTerminaliCentraleType.Quindici; ;
            lstSL.Add(item);
            item = new ProgrammazioneCellaItem();
            item.PathImage = "ic_centrale_dk.png";
            item.NomeCentrale = "SmartLiving 50";
            item.SottoDescrizione = "" + 50 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.SmartLiving;
            item.NumeroTerminali = NumeroTerminaliCentraleType.Cinquanta; ;
            lstSL.Add(item);
            item = new ProgrammazioneCellaItem();
            item.PathImage = "ic_centrale_dk.png";
            item.NomeCentrale = "SmartLiving 100";
            item.SottoDescrizione = "" + 100 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.SmartLiving;
            item.NumeroTerminali = NumeroTerminaliCentraleType.Cento; ;
            lstSL.Add(item);
            // The Sol entry goes into lstAir, which is the list ExecuteLoadTerminaliCommand uses
            // for ModelloCentraleType.Sol.
            item = new ProgrammazioneCellaItem();
            item.PathImage = "sol_render.png";
            item.NomeCentrale = "Sol 30";
            item.SottoDescrizione = "" + 30 + " " + Resx.AppResources.TerminaliText;
            item.TipoCentrale = ModelloCentraleType.Sol;
            item.NumeroTerminali = NumeroTerminaliCentraleType.Trenta;
            lstAir.Add(item);
        
        }
        public NumeroTerminaliCentraleType NumeroTerminali
        {
            get { return _numeroTerminali; }
            set
            {
                _numeroTerminali = value;
                RaisePropertyChanged(() => NumeroTerminali);
            }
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



        public ObservableCollection<ProgrammazioneCellaItem> Wizard2Items
        {
            get
            {
                return wizard2Items;
            }
            set
            {
                wizard2Items = value;
                OnPropertyChanged("Wizard2Items");
            }
        }


        #endregion --- Constructors --- 

        public Command LoadItemsCommand
        {
            get
            {
                // Created on first access with ??= and reused afterwards, so bindings always get
                // the same Command instance.
                return loadItemsCommand ??= new Command(async () => await ExecuteLoadTerminaliCommand());
            }
        }


        #region --- Methods --- 


        async Task ExecuteLoadTerminaliCommand()
        {
            // While a load is running, IsBusy makes any further call return without doing
            // anything. The flag is reset at the end of the method.
            if (IsBusy)
                return;

            IsBusy = true;

            

            Wizard2Items.Clear();
            // Each case assigns a fresh collection through the Wizard2Items setter, which raises
            // the property change so the bound view switches to it. For Sconosciuta or any other
            // value, no case matches and Wizard2Items stays as the just-cleared, empty collection.
            // For example, with ModelloCentrale set to SmartLiving the view gets four items: 5,
            // 15, 50 and 100 terminals.
            switch (_modelloCentrale)
            {
                case ModelloCentraleType.Prime:
                    Wizard2Items = new ObservableCollection<ProgrammazioneCellaItem>(lstPrime);
                    break;
                case ModelloCentraleType.SmartLiving:
                    Wizard2Items = new ObservableCollection<ProgrammazioneCellaItem>(lstSL);
                    break;
                case ModelloCentraleType.Sol:
                    Wizard2Items = new ObservableCollection<ProgrammazioneCellaItem>(lstAir);
                    break;
                
            }
            IsBusy = false;

        }
        #endregion --- Methods --- 

    }
}
