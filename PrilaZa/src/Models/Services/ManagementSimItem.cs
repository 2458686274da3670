/*
 * Data shapes for SIM management. RespSimList wraps a status, an error message, an optional
 * timestamp and a list of Sim records, and SimListGroup is a Sim list with a group name. Sim holds
 * identifiers, owner, installer, signatory and operator references, contract and expiry fields,
 * and details of the linked device.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa.Models.Services
{
    public class ManagementSimItem
    {
        public ManagementSimItem()
        {
        }

        public class RespSimList
        {
            public int Status { get; set; }
            public string ErrMsg { get; set; }
            public DateTime ?ts { get; set; }
            public List<Sim> Data { get; set; }
        }
        public class Sim
        {
            public string Iccid { get; set; }
            public string Name { get; set; }
            public string State { get; set; }
            public string Imei { get; set; }
            /// <summary>
            /// Owner_Id, Signatory_Id, Operator_Id, Owner_Role and DeviceId are nullable, so a SIM
            /// can lack those links, while Installer_Id is a plain int that defaults to 0.
            /// </summary>
            public int ? Owner_Id { get; set; }
            public int Installer_Id { get; set; }
            public string ContractState { get; set; }
            public string Note { get; set; }
            public string MSISDN { get; set; }
            /// <summary>
            /// ExpirationDate, LastRenewalDate, StartDateContrat and DayToExpirationSim are
            /// strings, so the caller must do any parsing or comparison in whatever format the data
            /// uses.
            /// </summary>
            public string ExpirationDate { get; set; }
            public bool IsWaiting { get; set; }
            /// <summary>
            /// OwnerEmail and OwnerName are separate from Owner_Email, Owner_Firstname and
            /// Owner_Lastname, and nothing here keeps them in step.
            /// </summary>
            public string OwnerEmail { get; set; }
            public string InstallerEmail { get; set; }
            public bool InstallIsOwner { get; set; }
            public string OwnerName { get; set; }
            public bool SimExpiration { get; set; }
            public string DayToExpirationSim { get; set; }
            public string LastRenewalDate { get; set; }
            public int? DeviceId { get; set; }
            public string DeviceName { get; set; }
            public string SerialNumberDevice { get; set; }
            public string StartDateContrat { get; set; }
            public bool ImeiOk { get; set; }
            public int ? Signatory_Id { get; set; }
            public string SignatoryName { get; set; }
            public int? Operator_Id { get; set; }
            public string OperatorName { get; set; }
            public string Owner_Firstname { get; set; }
            public string Owner_Email { get; set; }
            public string Owner_Lastname { get; set; }
            public string Owner_Company { get; set; }
            public int? Owner_Role { get; set; }
            public bool ThereIsSignatory { get; set; }
            public bool InstallerIsOwnerButNotSignature { get; set; }

        }

        public class SimListGroup : List<ManagementSimItem.Sim>
        {
            public string NameGroup { get; private set; }

            /// <summary>
            /// The base constructor copies the given sims into the group, and a null list throws
            /// ArgumentNullException.
            /// </summary>
            public SimListGroup(string name, List<ManagementSimItem.Sim> sims) : base(sims)
            {
                NameGroup = name;
            }
        }
    }
}
