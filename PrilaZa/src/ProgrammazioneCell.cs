/*
 * Holds the row models that list pages bind to. ProgrammazioneCellaItem describes one panel in a
 * list of panels, with colours, opacity and identity fields. ProgrammazioneCentraleCellaItem
 * describes one plant entry, with customer, device and enrolment data plus display text built from
 * them. Both raise PropertyChanged through a private helper, but only from the setters that call
 * it, so only those properties refresh a bound view when they change after binding.
 * EnrollDateSort, Nominativo and NominativoUtenteImpianto are recomputed from the stored fields on
 * every read.
 */
using System;
using System.ComponentModel;
using PrilaZa.Resx;

namespace PrilaZa
{
    /// <summary>
    /// Classe che modella gli elementi visualizzati all'interno del GridViewContainer del
    /// ProgrammazioneCell e del ProgrammazioneTastiera
    /// </summary>
    public class ProgrammazioneCellaItem : INotifyPropertyChanged   //utilizzato nel xaml ListView 
    {
        /// <summary>
        /// Backing fields for the three notifying properties; the constructor fills each one
        /// through its setter, so none is null after construction.
        /// </summary>
        private string _opacita;
        private string _colColor;
        private string _fontColor;

        /// <summary>
        /// Starts at -1 in the constructor and keeps that value until a caller assigns a cloud
        /// terminal id.
        /// </summary>
        public int IdTerminaleCloud { get; set; }
        public string RedColor { get; set; }
        /// <summary>
        /// The constructor does not set GrayColor, so it reads null until it is assigned.
        /// </summary>
        public string GrayColor { get; set; }

        //Centrali
        public ModelloCentraleType TipoCentrale { get; set; }
        public NumeroTerminaliCentraleType NumeroTerminali { get; set; }
        public TerminaleNetworkStatus NetworkStatus { get; set; }

        public string NomeCentrale { get; set; }

        public string SottoDescrizione { get; set; }

        public string RowColor { get; set; }        //colore della GridViewContainer
        public string PathImage { get; set; }       //path per l'icona del terminale            

        public string SerialNumber { get; set; }
        public string ModelFamily { get; set; }
        public string ModelNumber { get; set; }
        public string FirmwareVersionMajor { get; set; }
        public string FirmwareVersionMinor { get; set; }

        public bool IsSelected { get; set; }  //Indica se l'elemento è stato selezionato

        /// <summary>
        /// Gives every member a defined start: enums at their unknown or DEAD values, strings
        /// empty, colours as hex strings and Opacita "0.4". The ColColor, FontColor and Opacita
        /// setters fire PropertyChanged here, but no handler can be attached yet, so the
        /// null-conditional call does nothing.
        /// </summary>
        public ProgrammazioneCellaItem()
        {
            IdTerminaleCloud = -1;
            NumeroTerminali = NumeroTerminaliCentraleType.Sconosciuto;
            TipoCentrale = ModelloCentraleType.Sconosciuta;
            NetworkStatus = TerminaleNetworkStatus.DEAD;
            NomeCentrale = String.Empty;
            RedColor = "#c41625";
            ColColor = "#005DD9";
            RowColor = "#FFFFFF";
            FontColor = "Black";
            SerialNumber = String.Empty;
            ModelFamily = String.Empty;
            ModelNumber = String.Empty;
            FirmwareVersionMajor = String.Empty;
            FirmwareVersionMinor = String.Empty;
            IsSelected = false;
            Opacita = "0.4";
        }

        //Trigger per la notifica INotifyPropertyChanged
        public string Opacita
        {
            set
            {
                // The value is stored before the event is raised, so a handler that reads Opacita
                // already gets the new value.
                _opacita = value;
                OnPropertyChanged("Opacita");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _opacita;
            }
        }

        public string ColColor
        {
            get
            {
                return _colColor;
            }
            set
            {
                _colColor = value;
                // The name string must match the property name exactly, or a binding on ColColor
                // will not see the change.
                OnPropertyChanged("ColColor");
            }
        }

        public string FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                _fontColor = value;
                OnPropertyChanged("FontColor");
            }
        }

        //Trigger per notificare i cambiamenti di INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The ?. skips the invocation when no handler is subscribed, so the setters can run before
        /// any binding exists without throwing.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }

    /// <summary>
    /// Classe contenente le informazioni riguardanti le singole schede di ProgrammazioneCentrale
    /// </summary>
    public class ProgrammazioneCentraleCellaItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Only _opacita and backgroundColor back notifying properties; the other fields back plain
        /// get/set pairs.
        /// </summary>
        private string _opacita;
        private string category;
        private string title;
        private string deviceName;
        private DateTime enrollDate;
        private string customerFirstname;
        private string customerName;
        /// <summary>
        /// Default background as a hex colour string, used until BackgroundColor is set.
        /// </summary>
        private string backgroundColor = "#5b99cb";
        /// <summary>
        /// Image starts as an empty string rather than null.
        /// </summary>
        private string image = "";

        public ProgrammazioneCentraleCellaItem()
        {
            // Only tipoSezioneDaProgrammare gets a value here; the other auto-properties keep
            // their type defaults (0, null, first enum value) until a caller sets them.
            tipoSezioneDaProgrammare = TipoSezioneCentraleType.Sconosciuta;
        }

        public TipoSezioneCentraleType tipoSezioneDaProgrammare { get; set; }
        public int Id { get; set; }
        public int DeviceId { get; set; }
        public string Description { get; set; }
        public string ModelNumber { get; set; }
        public string ModelFamily { get; set; }
        public ModelloCentraleType TipoCentrale { get; set; }
        public NumeroTerminaliCentraleType NumeroTerminali { get; set; }
        public string SerialNumber { get; set; }
        public int NetWorkStatus { get; set; }
        public string FirmwareVersionMajor { get; set; }
        public string FirmwareVersionMinor { get; set; }

        /// <summary>
        /// Questa proprietà non mi serve per la programmazione della centrale
        /// Ma per la visualizzazione nella pagina di Lista impianti cloud
        /// Indica SE l'impianto risulta offline
        /// </summary>
        public string Opacita
        {
            set
            {
                _opacita = value;
                OnPropertyChanged("Opacita");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return _opacita;
            }
        }

        // -------- Campi aggiunti per la visualizzazione della ListView della relativa pagina ---------
        
        public string BackgroundColor
        {
            set
            {
                backgroundColor = value;
                OnPropertyChanged("BackgroundColor");   //Notifica i cambiamenti a tutti i listner
            }
            get
            {
                return backgroundColor;
            }
        }

        public string Category
        {
            set
            {
                // A null value is stored as "-", so once the setter has run the getter never
                // returns null; before any assignment the field is still null.
                if (value == null)
                {
                    category = "-";
                }
                else
                {
                    category = value;
                }
            }
            get
            {
                return category;
            }
        }

        /// <summary>
        /// Title, DeviceName, EnrollDate, CustomerFirstname, CustomerName and Image raise no
        /// PropertyChanged, so a change after binding does not reach the view by itself.
        /// </summary>
        public string Title
        {
            set
            {
                title = value;
            }
            get
            {
                return title;
            }
        }

        public string DeviceName
        {
            set
            {
                deviceName = value;
            }
            get
            {
                return deviceName;
            }
        }

        public DateTime EnrollDate
        {
            set
            {
                enrollDate = value;
            }
            get
            {
                return enrollDate;
            }
        }

        /// <summary>
        /// Etichetta della data di registrazione (oggi, ieri oppure giorno e mese)
        /// </summary>
        public string EnrollDateSort
        {
            get
            {
                // Compares calendar dates only and drops the time, so an EnrollDate of today at
                // any hour gives OggiText.
                if (EnrollDate.Date == DateTime.Today)
                {
                    return AppResources.OggiText;
                }
                else if (EnrollDate.Date.AddDays(1) == DateTime.Today)
                {
                    // Matches when EnrollDate falls exactly one calendar day before today, because
                    // adding one day to it lands on today.
                    return AppResources.IeriText;
                }
                // Any other date, earlier or later, including an unset DateTime.MinValue, goes
                // through the "M" standard pattern, which prints month and day in the current
                // culture without the year.
                return EnrollDate.ToString("M");
            }
        }

        public string CustomerFirstname
        {
            set
            {
                customerFirstname = value;
            }
            get
            {
                return customerFirstname;
            }
        }

        public string CustomerName
        {
            set
            {
                customerName = value;
            }
            get
            {
                return customerName;
            }
        }

        public string Nominativo
        {
            get
            {
                // Joins first name and surname with a space and then trims, so a missing part
                // leaves no stray space. A null first name and the surname "B" give "B", because
                // null concatenates as empty; both missing give "".
                return (CustomerFirstname + " " + CustomerName).Trim();
            }
        }

        public string NominativoUtenteImpianto
        {
            get
            {
                // The result is not trimmed: with an empty Nominativo and DeviceName "D" it is " -
                // D".
                return Nominativo + " - " + DeviceName;
            }
        }

        public string Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        //Trigger per notificare i cambiamenti di INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same pattern as the helper in ProgrammazioneCellaItem: with no subscriber, nothing is
        /// invoked.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
