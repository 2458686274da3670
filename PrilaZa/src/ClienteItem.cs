/*
 * Holds one customer as plain data: contact and company fields, the customer's panels as a list of
 * CentraleItem, an alarm, a fault and a maintenance event (each with id, device id, dates and
 * description), and an image name. No setter raises PropertyChanged, so bindings see only the
 * values present when they read them. Nominativo is the one computed member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PrilaZa
{
    public class ClienteItem : INotifyPropertyChanged
    {
        public ClienteItem()
        {
            // CustomerId is nullable but starts at 0, not null.
            CustomerId = 0;
        }


        private List<CentraleItem> lstCentrali;

        public List<CentraleItem> LstCentrali
        {
            get
            {
                return lstCentrali;
            }
            set
            {
                lstCentrali = value;
            }
        }

        /// <summary>
        /// Read-only and rebuilt on every read from Firstname and Lastname joined by one space. A
        /// null part counts as empty, so a missing Lastname leaves a trailing space.
        /// </summary>
        public string Nominativo
        {
            get
            {
                return Firstname + " " + Lastname;
            }
        }

        public int? CustomerId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Vat { get; set; }

        public Int32? AlarmEventId { get; set; }
        public Int32? AlarmEventDeviceId { get; set; }
        public DateTime? AlarmEventDate { get; set; }
        public DateTime? AlarmEventLocalDate { get; set; }
        public string AlarmEventDescription { get; set; }
        public Int32? FaultEventId { get; set; }
        public Int32? FaultEventDeviceId { get; set; }
        public DateTime? FaultEventDate { get; set; }
        public DateTime? FaultEventLocalDate { get; set; }
        public string FaultEventDescription { get; set; }
        public Int32? MaintEventId { get; set; }
        public Int32? MaintEventDeviceId { get; set; }
        public DateTime? MaintEventDate { get; set; }
        public DateTime? MaintEventLocalDate { get; set; }
        public string MaintEventDescription { get; set; }
       
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string image = "";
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

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
