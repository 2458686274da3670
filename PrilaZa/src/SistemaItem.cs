/*
 * Expandable group for the system view: a title, a title colour, an icon, a font family and a list
 * of DettaglioSistemaItem rows, plus the Abilitato, Sabotaggio and Scomparso flag-and-icon pairs.
 * Only IsExpanded raises PropertyChanged, so it is the only property whose later changes reach a
 * bound view. The three flags start false, and the string fields start empty.
 */
using System.ComponentModel;
using PrilaZa.Resx;
using System.Collections.Generic;

namespace PrilaZa
{
    public class SistemaItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until assigned; the constructor does not create a list.
        /// </summary>
        private List<DettaglioSistemaItem> lstDettaglioSistema;
        private string title;
        private bool _isExpanded;
        /// <summary>
        /// The empty-string defaults keep these strings non-null until set; for example, Image
        /// stays "" for a group with no icon.
        /// </summary>
        private string colorTitle = "";

        private string image = "";

        private string fontFamily = "";


        // Icone da visualizzare relative ad eventuali Allarmi/Guasti della centrale
        private bool abilitatoVisible;
        private bool sabotaggioVisible;
        private bool scomparsoVisible;

        private string imageAbilitato = "";
        private string imageScomparso = "";
        private string imageSabotaggio = "";



        public SistemaItem()
        {
            // Each flag is set to false, so none of the three icons shows until a caller turns it
            // on.
            AbilitatoVisible = false;
            SabotaggioVisible = false;
            ScomparsoVisible = false;
        }

        public List<DettaglioSistemaItem> LstDettaglioSistema
        {
            get { return lstDettaglioSistema; }
            set { lstDettaglioSistema = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Auto-property that stays 0 until assigned; nothing in this class sets it.
        /// </summary>
        public int MarginImage { get; set; }

        public string ColorTitle
        {
            get { return colorTitle; }
            set { colorTitle = value; }
        }

        /// <summary>
        /// The only notifying property, so changing it at runtime expands or collapses a bound
        /// group.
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

        public string FontFamily
        {
            get { return fontFamily; }
            set { fontFamily = value; }
        }






        /// <summary>
        /// Plain setter: a change made after binding is not announced to the view.
        /// </summary>
        public bool AbilitatoVisible
        {
            get { return abilitatoVisible; }
            set { abilitatoVisible = value; }
        }

        public bool SabotaggioVisible
        {
            get { return sabotaggioVisible; }
            set { sabotaggioVisible = value; }
        }

        public bool ScomparsoVisible
        {
            get { return scomparsoVisible; }
            set { scomparsoVisible = value; }
        }



        public string ImageAbilitato
        {
            get { return imageAbilitato; }
            set { imageAbilitato = value; }
        }

        public string ImageScomparso
        {
            get { return imageScomparso; }
            set { imageScomparso = value; }
        }

        public string ImageSabotaggio
        {
            get { return imageSabotaggio; }
            set { imageSabotaggio = value; }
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
