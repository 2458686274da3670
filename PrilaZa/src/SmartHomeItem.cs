/*
 * Expandable entry for the smart-home view: a type, a title, a status text and colour, a detail
 * text, two icon names and a list of DettaglioSmartHomeItem rows, plus TipoUscitaDomotica and
 * SpecialTappa values. Only IsExpanded raises PropertyChanged. Every other property simply wraps a
 * field or is an auto-property, so a bound view sees its value only if it is set before binding.
 */
using System.ComponentModel;
using PrilaZa.Resx;
using System.Collections.Generic;
using Xamarin.Forms;

namespace PrilaZa
{
    public class SmartHomeItem : INotifyPropertyChanged
    {
        private int type;
        private string title;
        private string status;
        private Xamarin.Forms.Color textColor;
        /// <summary>
        /// Null until assigned; the empty constructor creates no list.
        /// </summary>
        private List<DettaglioSmartHomeItem> lstDettaglioSmartHome;
        private string detail;
        private bool _isExpanded;

        /// <summary>
        /// Both image names default to empty strings rather than null.
        /// </summary>
        private string image = "";
        private string imageAlarmMemory = "";


        public SmartHomeItem()
        {
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public TipoUscitaDomotica TipoUscitaDomotica { get; set; }
        public int SpecialTappa { get; set; }

        public List<DettaglioSmartHomeItem> LstDettaglioSmartHome
        {
            get { return lstDettaglioSmartHome; }
            set { lstDettaglioSmartHome = value; }
        }

        public string Detail
        {
            get { return detail; }
            set { detail = value; }
        }
        /// <summary>
        /// Raises a notification, so a bound list can expand or collapse this entry at runtime.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }

        public string Image
        {
            get { return image; }
            set { image = value; }
        }
        public string ImageAlarmMemory
        {
            get { return imageAlarmMemory; }
            set { imageAlarmMemory = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
