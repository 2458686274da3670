/*
 * Models a voice phone entry. The constructor sets the voice number type, an empty number and a
 * 16-character limit, colours the outline by whether the required selections and fields are
 * present, and adds one voice selection; Clear undoes that state. Numero and BackupNumero are
 * plain bound strings with change notification.
 */
using Xamarin.Forms;
using PrilaZa.Resx;

namespace PrilaZa
{
    public class TelefoniItem : PhoneItem
    {
        public TelefoniItem()
        {
            NumberType = NumeroTelefonicoTipoType.Vocale;
            Numero = string.Empty;
            MaxLenght = 16;

            // Numero was set to empty just above, so at construction this check takes the red
            // branch.
            if (SelectedTipoChiamataItems.Count == 0 || SelectedTipoNumeroTelefonicoItems.Count == 0 || string.IsNullOrEmpty(Numero) || string.IsNullOrEmpty(Etichetta))
            {
                OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"];
            }
            else
            {
                OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }

            var tipoNumeroItem = new ProgrammazioneCheckboxItem();
            tipoNumeroItem.Descrizione = AppResources.VocaleText;
            tipoNumeroItem.Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono();
            tipoNumeroItem.Info_Tel.NumeroTipo = NumeroTelefonicoTipoType.Vocale;
            SelectedTipoNumeroTelefonicoItems.Add(tipoNumeroItem);
        }

        /// <summary>
        /// Resets the type to Sconosciuto and empties Numero and both selection lists; BackupNumero
        /// keeps its value.
        /// </summary>
        public override void Clear()
        {
            NumberType = NumeroTelefonicoTipoType.Sconosciuto;
            Numero = string.Empty;
            SelectedTipoChiamataItems.Clear();
            SelectedTipoNumeroTelefonicoItems.Clear();
        }

        string _backupNumero;
        public string BackupNumero
        {
            get { return _backupNumero; }
            set
            {
                _backupNumero = value;
                OnPropertyChanged("BackupNumero");

            }
        }
        string _numero;
        public string Numero
        {
            get { return _numero; }
            set
            {
                _numero = value;
                OnPropertyChanged("Numero");

            }
        }
    }
}
