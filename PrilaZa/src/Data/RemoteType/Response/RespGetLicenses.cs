/*
 * Describes a licenses listing: unused licenses, installed licenses grouped in a dictionary under
 * Installed.I keyed by string, and intrusion regions. Each dictionary value pairs a serial number
 * and an int Bound with its installed and SEC licenses.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa.Data.RemoteType.Response
{
	public class RespGetLicenses : RespBase
	{
		public DataGetLicensesList Data { get; set; }

		public RespGetLicenses()
		{
			this.Data = new DataGetLicensesList();
		}

		public class DataGetLicensesList
		{
			public List<LicensesUnused> Unused;
			public ContextLicenses Installed;
			public List<Regions> IntrusionRegions;
		}

		public class ContextLicenses
		{
			public Dictionary<string, Licenze> I;
		}

		public class Licenze
		{
			public List<LicensesInstalled> Licenses;
			public string SerialNumber;
			public int Bound;
			public List<SECLicensesInstalled> SECLicenses;
		}

		public class LicensesUnused
		{
			public int Id;
			public string Type;
			public string Description;
			public string Code;
			public string Distibutor;
			public DateTime? AssignedDate;
		}

		public class LicensesInstalled
		{
			/// <summary>
			/// Id is nullable here but a plain int in LicensesUnused, so an installed entry may
			/// carry no id.
			/// </summary>
			public int? Id;
			public string Type;
			public string Description;
			public string Code;
			public string Distibutor;
			public DateTime? AssignedDate;
			public DateTime? InstalledDate;
		}

		public class SECLicensesInstalled
		{
			public string SEC;
			public int? InstallerId;
			/// <summary>
			/// Unlike the other dates in this response, RequestDate is not nullable, so a new
			/// instance holds DateTime.MinValue until it is set.
			/// </summary>
			public DateTime RequestDate;
			public LicensesType Type;
		}

		public class Regions
		{
			public int Id;
			public string Label;
		}
	}
}
