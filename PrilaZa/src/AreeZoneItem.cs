/*
 * Bindable data for one area or zone row: a label, a value, a list of detail items, a background
 * colour, alarm and fault image names with their widths, and an expanded flag. Only IsExpanded
 * raises PropertyChanged. The other setters just store the value, so a bound view sees a later
 * change to them only if it reads the property again. Widths start at 25, image names start empty,
 * and the background starts Transparent.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PrilaZa
{
    public class AreeZoneItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Default widths of 25 for the alarm and fault images; the setters below replace them
        /// without raising PropertyChanged.
        /// </summary>
        private int sizeWImageAlarm = 25;
        private int sizeWImageFault = 25;

        public AreeZoneItem()
        {
        }


        private List<DettaglioAreeZoneItem> lstDettaglioAreeZone;
        private Xamarin.Forms.Color colorSfondoArea = Xamarin.Forms.Color.Transparent;

        public List<DettaglioAreeZoneItem> LstDettaglioAreeZone
        {
            get
            {
                return lstDettaglioAreeZone;
            }
            set
            {
                lstDettaglioAreeZone = value;
            }
        }


        private string etichetta;
        public string Etichetta
        {
            get
            {
                return etichetta;
            }
            set
            {
                etichetta = value;
            }
        }

        private string valore;
        public string Valore
        {
            get
            {
                return valore;
            }
            set
            {
                valore = value;
            }
        }


        /// <summary>
        /// Only IsExpanded notifies bindings. Its setter raises PropertyChanged on every set, even
        /// when the value does not change.
        /// </summary>
        private bool _isExpanded;
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        public int SizeWImageAlarm
        {
            get { return sizeWImageAlarm; }
            set
            {
                sizeWImageAlarm = value;
            }
        }

        public int SizeWImageFault
        {
            
            get { return sizeWImageFault; }
            set
            {
                
                sizeWImageFault = value;
            }
        }

        public Xamarin.Forms.Color ColorSfondoArea
        {
            get
            {
                return colorSfondoArea;
            }
            set
            {
                colorSfondoArea = value;
            }
        }

        /// <summary>
        /// Image names start as empty strings rather than null.
        /// </summary>
        private string imageAlarm="";
        public string ImageAlarm
        {
            get
            {
                return imageAlarm;
            }
            set
            {
                imageAlarm = value;
            }
        }

        private string imageFault = "";
        public string ImageFault
        {
            get
            {
                return imageFault;
            }
            set
            {
                imageFault = value;
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached; with none, the call
        /// does nothing.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
