/*
 * Binds a list of CentraleLingua entries and the selected index into it, raising PropertyChanged
 * whenever either is set.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PrilaZa
{
    public class LanguagesItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until assigned, while SelectedIndex starts at 0.
        /// </summary>
        private List<CentraleLingua> _availableLanguages;
        private int _selectedIndex;

        public LanguagesItem()
        {

        }

        public List<CentraleLingua> AvailableLanguages
        {
            get
            {
                return _availableLanguages;
            }
            set
            {
                _availableLanguages = value;
                OnPropertyChanged("AvailableLanguages");
            }
        }

        /// <summary>
        /// Stores any integer without a range check, so callers must keep it valid for
        /// AvailableLanguages.
        /// </summary>
        public int SelectedIndex {
            get
            {
                return _selectedIndex;
            }
            set {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
