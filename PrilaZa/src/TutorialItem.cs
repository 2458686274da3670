/*
 * Carries the title, description, image name and shadow flag for one tutorial entry. The
 * constructor sets title and description to empty strings, and the field initialisers start the
 * image empty and the shadow on. The setters store values without calling OnPropertyChanged.
 */
using System;
using System.ComponentModel;

namespace PrilaZa
{
    public class TutorialItem : INotifyPropertyChanged
    {
        private string title;
        private string descrizione;
        private string image = "";
        private bool hasShadow = true;

        public TutorialItem()
        {
            Title = "";
            Descrizione = "";
        }

        public String Title
        {
            get => title;
            set
            {
                title = value;
            }
        }

        public string Descrizione
        {
            get => descrizione;
            set { descrizione = value; }
        }

        public string Image
        {
            get => image;
            set { image = value; }
        }

        public bool HasShadow
        {
            get => hasShadow;
            set { hasShadow = value; }
        }


        #region NotifyPropery

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion

    }
}
