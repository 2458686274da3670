/*
 * Models a SIM list response whose Data is a list of SIM records, created empty so it is not null
 * before use.
 */
using System.Collections.Generic;

namespace PrilaZa.Data.RemoteType.Response
{
	public class RespGetSimList : RespBase
	{
		public List<DataGetSimList> Data { get; set; }

		public RespGetSimList()
		{
			this.Data = new List<DataGetSimList>();
		}

		public class DataGetSimList
		{
			public int Id { get; set; }
			/// <summary>
			/// Every date and timestamp field in this class is a string, so no date parsing happens
			/// here and callers must parse these values themselves.
			/// </summary>
			public string CreatedAt { get; set; }
			public string ModifiedAt { get; set; }
			public string Iccid { get; set; }
			public string MSISDN { get; set; }
			public string IMSI { get; set; }
			public string Name { get; set; }
			/// <summary>
			/// BypassCheck, ImeiOk, Reactivable and PendingRenewal are ints rather than bools, so
			/// they are compared as numbers.
			/// </summary>
			public int BypassCheck { get; set; }
			public string State { get; set; }
			public string PreviousState { get; set; }
			public string CreationDate { get; set; }
			public string ShippedDate { get; set; }
			public string ActivationDate { get; set; }
			public string ChangeTS { get; set; }
			public string Imei { get; set; }
			public string PreviousImei { get; set; }
			/// <summary>
			/// Nullable ids such as Device_Id, Owner_Id, Signatory_Id and Operator_Id allow a SIM
			/// with no such link, while Installer_Id is a plain int and holds 0 when unset.
			/// </summary>
			public int? Device_Id { get; set; }
			public string Context { get; set; }
			public int? Owner_Id { get; set; }
			public string Distributor { get; set; }
			public int Installer_Id { get; set; }
			public string ContractState { get; set; }
			public string ContractInfo { get; set; }
			public string PendingDisabled { get; set; }
			public string LastRenewalDate { get; set; }
			public string ExpirationDate { get; set; }
			public string CancellationDate { get; set; }
			/// <summary>
			/// LastOrder_Id is a string, unlike the other ids in this record.
			/// </summary>
			public string LastOrder_Id { get; set; }
			public int PendingRenewal { get; set; }
			public string Note { get; set; }
			public string Iccid_sort { get; set; }
			public string Owner_Username { get; set; }
			public string StartDate { get; set; }
			public int ImeiOk { get; set; }
			public string Reason { get; set; }
			public int Reactivable { get; set; }
			public int? Signatory_Id { get; set; }
			public string SignatoryName { get; set; }
			public int? Operator_Id { get; set; }
			public string OperatorName { get; set; }
			public string PendingReason { get; set; }
			public string PendingState { get; set; }
			public string Owner_Firstname { get; set; }
			public string Owner_Email { get; set; }
			public string Owner_Lastname { get; set; }
			public string Owner_Company { get; set; }
			public int? Owner_Role { get; set; }
		}
	}
}
