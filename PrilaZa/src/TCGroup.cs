/*
 * A list of TerminaleCablatoItem entries that also carries a name, an index, a group type and a
 * display label. Only Type and TypeLabel raise change events; Name and Index are plain properties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace PrilaZa
{
    public class TCGroup : ObservableCollection<TerminaleCablatoItem>, INotifyPropertyChanged
    {
        public string Name { get; set; }
        private string _typeLabel { get; set; }
        public string TypeLabel 
        { 
            get
            {
                return _typeLabel;
            }
            set 
            {
                _typeLabel = value;
                OnPropertyChanged("TypeLabel");
            }
        }

        private TerminaleCablatoTipoGruppo _type { get; set; }

        public TerminaleCablatoTipoGruppo Type
        {
            get { return _type; }
            set
            {

                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public int Index { get; set; }

        /// <summary>
        /// The constructor writes the backing fields directly, so no change events fire while the
        /// object is built. The base constructor copies the items of terminals into this
        /// collection.
        /// </summary>
        public TCGroup(string name, int index, TerminaleCablatoTipoGruppo type, string typeLabel, List<TerminaleCablatoItem> terminals) : base(terminals)
        {
            Name = name;
            Index = index;
            _type = type;
            _typeLabel = typeLabel;
        }

        /// <summary>
        /// Hides the base collection's event. Because the class restates INotifyPropertyChanged,
        /// code that subscribes through the interface gets this event, which is raised only for
        /// Type and TypeLabel.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
