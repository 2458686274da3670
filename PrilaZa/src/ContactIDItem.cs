/*
 * Specialises PhoneItem for a contact-ID number by adding a number, a customer code limited to 4
 * characters, and backup copies of both. The constructor sets NumberType to ContactID and
 * preselects a single CONTACTID item in the inherited SelectedTipoNumeroTelefonicoItems. Clear
 * empties the number and both inherited selection lists and sets the type back to Sconosciuto.
 * Change notifications go through the base class's public OnPropertyChanged.
 */
namespace PrilaZa
{
    using System.Collections.Generic;
    using Xamarin.Forms;

    public class ContactIDItem : PhoneItem
    {
        private int _maxLenghtCodice;
        private string _backupNumero;
        private string _numero;
        private string _placeHolderCodiceCliente;
        private string _codiceCliente;
        private string _backupCodiceCliente;

        public ContactIDItem()
        {
            Numero = string.Empty;
            NumberType = NumeroTelefonicoTipoType.ContactID;
            MaxLenght = 16;
            MaxLenghtCodice = 4;

            if (SelectedTipoChiamataItems.Count == 0 || SelectedTipoNumeroTelefonicoItems.Count == 0 || string.IsNullOrEmpty(Numero) || string.IsNullOrEmpty(Etichetta)) {
                OutlineColor = (Color)Application.Current.Resources["RedErrorBoxColor"]; 
            } else {
                OutlineColor = (Color)Application.Current.Resources["TitleTextColor"];
            }
            
            // Impostiamo automaticamente la tipologia del numero a ContactID
            ProgrammazioneCheckboxItem contactId = new ProgrammazioneCheckboxItem()
            {
                Descrizione = "CONTACTID",
                Info_Tel = new ProgrammazioneCheckboxItem.Info_Telefono()
                {
                    NumeroTipo = NumeroTelefonicoTipoType.ContactID
                }
            };
            // Preselects the ContactID number type; after construction this is the only entry in
            // SelectedTipoNumeroTelefonicoItems.
            SelectedTipoNumeroTelefonicoItems.Add(contactId);
        }

        /// <summary>
        /// Overrides the empty base Clear. It does not reset Etichetta, CodiceCliente, the backup
        /// values or OutlineColor.
        /// </summary>
        public override void Clear()
        {
            Numero = string.Empty;
            NumberType = NumeroTelefonicoTipoType.Sconosciuto;
            SelectedTipoChiamataItems.Clear();
            SelectedTipoNumeroTelefonicoItems.Clear();
        }

        public int MaxLenghtCodice
        {
            get { return _maxLenghtCodice; }
            set
            {
                _maxLenghtCodice = value;
                OnPropertyChanged("MaxLenghtCodice");
            }
        }

        public string BackupNumero
        {
            get
            {
                return _backupNumero;
            }
            set
            {
                _backupNumero = value;
                OnPropertyChanged("BackupNumero");
            }
        }

        public string Numero
        {
            get
            {
                return _numero;
            }
            set
            {
                _numero = value;
                OnPropertyChanged("Numero");
            }
        }

        public string PlaceHolderCodiceCliente
        {
            get
            {
                return _placeHolderCodiceCliente;
            }
            set
            {
                _placeHolderCodiceCliente = value;
                OnPropertyChanged("PlaceHolderCodiceCliente");
            }
        }

        public string CodiceCliente
        {
            get
            {
                return _codiceCliente;
            }
            set
            {
                _codiceCliente = value;
                OnPropertyChanged("CodiceCliente");
            }
        }

        public string BackupCodiceCliente
        {
            get
            {
                return _backupCodiceCliente;
            }
            set
            {
                // Parto dal presupposto che nel caso di recupero del codice dalla centrale non venga richiamato
                // il metodo relativo all'OnTextChanged ma direttamente la proprietà
                if (!EntryHelper.IsHEX(value))
                {
                    // When EntryHelper.IsHEX rejects the value, only its last character is
                    // dropped, and only once: "12G" becomes "12", while "1GG" is stored as "1G"
                    // without a second check.
                    value = value.Remove(value.Length - 1);
                }

                _backupCodiceCliente = value;
                OnPropertyChanged("BackupCodiceCliente");
            }
        }
    }
}
