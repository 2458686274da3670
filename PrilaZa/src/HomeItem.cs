/*
 * Row data for the home list: a cell type, an occurrence count, a subtitle, column and row colours
 * and an image path. The class implements INotifyPropertyChanged, but no setter calls
 * OnPropertyChanged, so edits made after binding do not reach the view.
 */
using System.ComponentModel;
using Xamarin.Forms;
using System.Windows.Input;

namespace PrilaZa
{
    public class HomeItem : INotifyPropertyChanged   //tipi (status img) (descrizione) (valore) (ssvalore)
    {
        public AlertCellaType tipoCella {get; set;}
        public string CountOccorrenze { get; set; }
        public string SottoDescrizione { get; set; }
        public string ColColor { get; set; }        //serve sia come colonna colore alert che come colore dropdown img stato
        public string RowColor { get; set; }
        /// <summary>
        /// Public field behind PathImage, so it can be written directly as well as through the
        /// property.
        /// </summary>
        public string pathImage;

        public string PathImage
        {
            get { return pathImage; }
            set { pathImage = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    
        public ICommand DeleteCommand { get; private set; }
    }
}
