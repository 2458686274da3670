/*
 * Holds view models for several wizard pages. The language page turns a list of panel language
 * values into LanguageCellItem cells and keeps the chosen one flagged through a select command.
 * LanguageCellItem reports each change of name or flag to its binding. The areas page keeps a
 * collection that it empties on construction, and the other pages add nothing to their base class.
 */
using PrilaZa.ViewModel;
using MvvmHelpers;
using MvvmHelpers.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PrilaZa
{
    // Command<T> in this file is Xamarin.Forms' (MvvmHelpers.Commands has one of the same name).
    using Xamarin.Forms;

    /// <summary>
    /// WIZARD PAGINA 1
    /// VIEW MODEL DELLA IMPOSTAZIONE DELLA LINGUA E LA CENTRALE
    /// </summary>
    public class WizardLanguageViewModel : ViewModelBaseWizard
    {

        /// <summary>
        /// Created up front so SetLanguages can clear and refill this instance in place. The
        /// LanguageItems setter raises no change notification, so bindings follow this collection
        /// and not a later replacement.
        /// </summary>
        private ObservableCollection<LanguageCellItem> languageItems = new ObservableCollection<LanguageCellItem>();
        /// <summary>
        /// Minus one stands for no selection. SetLanguages can store values outside the list's
        /// range, and in that case no cell is flagged.
        /// </summary>
        int selectedIndex = -1;

        public WizardLanguageViewModel()
        {
            CountPage = "";

            // Keeps at most one cell flagged: the tapped item's position is stored, every flag is
            // cleared, and then that one position is set. With three cells, tapping the second
            // gives SelectedIndex 1 and only cell 1 flagged.
            SelectCommand = new Command<LanguageCellItem>((item) =>
            {
                // An item that is not in the collection gives -1, and the indexer below then
                // throws ArgumentOutOfRangeException.
                SelectedIndex = LanguageItems.IndexOf(item);

                foreach (LanguageCellItem l in LanguageItems)
                {
                    l.IsSelected = false;
                }

                // Must follow the clearing loop, because running it first would have the loop
                // reset this flag as well.
                LanguageItems[SelectedIndex].IsSelected = true;
            });
        }

        // *** COMMANDS ***

        /// <summary>
        /// Select command
        /// </summary>
        public System.Windows.Input.ICommand SelectCommand { get; private set; }

        /// <summary>
        /// Language item ~ ---(i)--- types list
        /// </summary>
        public ObservableCollection<LanguageCellItem> LanguageItems
        {
            get
            {
                return languageItems;
            }
            set
            {
                languageItems = value;
            }
        }

        /// <summary>
        /// The selected index / item of the ~ ---(i)--- types list
        /// </summary>
        public int SelectedIndex
        {
            // Like LanguageItems, this property raises no change notification, so the view does
            // not learn of new values on its own.
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
            }
        }


        /// <summary>
        /// Set languages
        /// </summary>
        /// <param name="listaLingue"></param>
        public void SetLanguages(List<CentraleLingua> listaLingue, int index)
        {

            // clear collection first
            if (LanguageItems == null)
                LanguageItems = new ObservableCollection<LanguageCellItem>();
            else
                LanguageItems.Clear();

            // insert values
            foreach (CentraleLingua cl in listaLingue)
            {
                // Each panel language becomes one cell, in list order, named in its own spelling.
                // Values without a case add no cell, which shifts the later positions. For
                // example, an unlisted second value moves the third language to position 1. Some
                // enum members share a name, such as LANG_RUS and LANG_RUS_STIM, so a list
                // holding both shows the same name twice.
                switch (cl)
                {
                    case CentraleLingua.LANG_ITA: LanguageItems.Add(new LanguageCellItem("Italiano")); break;
                    case CentraleLingua.LANG_ENG: LanguageItems.Add(new LanguageCellItem("English")); break;
                    case CentraleLingua.LANG_GRE: LanguageItems.Add(new LanguageCellItem("Ελληνικά")); break;
                    case CentraleLingua.LANG_TED: LanguageItems.Add(new LanguageCellItem("Deutsch")); break;
                    case CentraleLingua.LANG_SPA: LanguageItems.Add(new LanguageCellItem("Español")); break;
                    case CentraleLingua.LANG_POR: LanguageItems.Add(new LanguageCellItem("Português")); break;
                    case CentraleLingua.LANG_OLA: LanguageItems.Add(new LanguageCellItem("Nederlands")); break;
                    case CentraleLingua.LANG_FRA: LanguageItems.Add(new LanguageCellItem("Français")); break;
                    case CentraleLingua.LANG_POL: LanguageItems.Add(new LanguageCellItem("Polski")); break;
                    case CentraleLingua.LANG_RUS: LanguageItems.Add(new LanguageCellItem("Русский")); break;
                    case CentraleLingua.LANG_UNG: LanguageItems.Add(new LanguageCellItem("Magyar")); break;
                    case CentraleLingua.LANG_CEC: LanguageItems.Add(new LanguageCellItem("Čeština")); break;
                    case CentraleLingua.LANG_CRO: LanguageItems.Add(new LanguageCellItem("Hrvatski")); break;
                    case CentraleLingua.LANG_LIT: LanguageItems.Add(new LanguageCellItem("Lietuvių")); break;
                    case CentraleLingua.LANG_AFR: LanguageItems.Add(new LanguageCellItem("Afrikaans")); break;
                    case CentraleLingua.LANG_RUM: LanguageItems.Add(new LanguageCellItem("Română")); break;
                    case CentraleLingua.LANG_BUL: LanguageItems.Add(new LanguageCellItem("Български")); break;
                    case CentraleLingua.LANG_CEC_STIM: LanguageItems.Add(new LanguageCellItem("Čeština")); break;
                    case CentraleLingua.LANG_EST: LanguageItems.Add(new LanguageCellItem("Eesti")); break;
                    case CentraleLingua.LANG_LET: LanguageItems.Add(new LanguageCellItem("Latviešu")); break;
                    case CentraleLingua.LANG_LIT_STIM: LanguageItems.Add(new LanguageCellItem("Lietuvių")); break;
                    case CentraleLingua.LANG_RUS_STIM: LanguageItems.Add(new LanguageCellItem("Русский")); break;
                    case CentraleLingua.LANG_SLK: LanguageItems.Add(new LanguageCellItem("Slovenčina")); break;
                    case CentraleLingua.LANG_UCR: LanguageItems.Add(new LanguageCellItem("Українська")); break;
                    case CentraleLingua.LANG_UNG_STIM: LanguageItems.Add(new LanguageCellItem("Magyar")); break;
                    case CentraleLingua.LANG_SLO: LanguageItems.Add(new LanguageCellItem("Slovenščina")); break;
                    case CentraleLingua.LANG_CRO_STIM: LanguageItems.Add(new LanguageCellItem("Hrvatski")); break;
                    case CentraleLingua.LANG_SER: LanguageItems.Add(new LanguageCellItem("Српски")); break;
                    case CentraleLingua.LANG_FIN: LanguageItems.Add(new LanguageCellItem("Suomi")); break;
                }
            }

            // The index is stored as given, and a cell is flagged only when the index lies within
            // 0 to Count-1. With four cells, an index of 4 or -1 is stored but flags nothing.
            // Every cell was just created unflagged, so at most one cell ends up flagged.
            SelectedIndex = index;
            if(index >= 0 && index <= LanguageItems.Count-1)
                LanguageItems[index].IsSelected = true;

        }

    }

    /// <summary>
    /// The language cell item
    /// </summary>
    public class LanguageCellItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the two bound properties, each set only through its property so that
        /// a notification follows.
        /// </summary>
        private string _name;
        private bool _isSelected;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Sets values through the properties, which raise PropertyChanged. No handler can be
        /// attached yet, so those calls notify no one.
        /// </summary>
        public LanguageCellItem(string name)
        {
            Name = name;
            IsSelected = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Callers pass literal property names, so a property rename must update the matching
        /// string or its binding stops refreshing.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// WIZARD PAGINA 2
    /// VIEW MODEL DELLA CONFIGURAZIONE DELLE SEZIONI
    /// </summary>
    public class WizardSectionAreeViewModel : ViewModelBaseWizard
    {
        /// <summary>
        /// Created with the instance, so refreshListButtons can clear it from the constructor
        /// without a null check.
        /// </summary>
        private ObservableCollection<PrilaZa.AreeItem> wizardSectionAreeItems = new ObservableCollection<PrilaZa.AreeItem>();

        public WizardSectionAreeViewModel()
        {
            // Leaves the list empty at construction. The collection is new at this point, so
            // clearing it has no visible effect.
            refreshListButtons();
        }

        public ObservableCollection<PrilaZa.AreeItem> WizardSectionAreeItems
        {
            get
            {
                return wizardSectionAreeItems;
            }
            set
            {
                wizardSectionAreeItems = value;
                // Unlike the language page's LanguageItems setter, this one announces a replaced
                // collection to the view.
                OnPropertyChanged();
            }
        }

        public void refreshListButtons()
        {
            // Empties the current collection in place, so bindings to it stay attached and receive
            // the collection's Reset change.
            WizardSectionAreeItems.Clear();
        }

    }

    /// <summary>
    /// WIZARD PAGINA 3
    /// VIEW MODEL DELLA CONFIGURAZIONE DELLE SEZIONI
    /// </summary>
    public class WizardSectionCentraleViewModel : ViewModelBaseWizard
    {

        /// <summary>
        /// Adds no state or behaviour. Everything comes from ViewModelBaseWizard.
        /// </summary>
        public WizardSectionCentraleViewModel()
        {

        }

     }


    /// <summary>
    /// WIZARD PAGINA 4
    /// VIEW MODEL DELLA CONFIGURAZIONE DELLE SEZIONI
    /// </summary>
    public class WizardSectionSensoriViewModel : ViewModelBaseWizard
    {

        /// <summary>
        /// Adds nothing to ViewModelBaseWizard.
        /// </summary>
        public WizardSectionSensoriViewModel()
        {

        }

    }

    /// <summary>
    /// WIZARD PAGINA 5
    /// VIEW MODEL DELLA CONFIGURAZIONE DELLE SEZIONI
    /// </summary>
    public class WizardSectionTelefoniViewModel : ViewModelBaseWizard
    {

        /// <summary>
        /// Adds nothing to ViewModelBaseWizard.
        /// </summary>
        public WizardSectionTelefoniViewModel()
        {

        }

    }
}
