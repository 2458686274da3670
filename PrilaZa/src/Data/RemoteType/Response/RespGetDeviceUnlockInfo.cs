/*
 * Holds the data of a device unlock info response: a Functionalities string, capability flags, the
 * current Region and a list of License entries. The constructor creates an empty Data object, so
 * Data is not null before anything fills it.
 */
using System;
using System.Collections.Generic;

// ReSharper disable InconsistentNaming

namespace PrilaZa.Data.RemoteType.Response
{
	public class RespGetDeviceUnlockInfo : RespBase
	{
		public DataGetDeviceUnlockInfo Data { get; set; }

		public RespGetDeviceUnlockInfo()
		{
			this.Data = new DataGetDeviceUnlockInfo();
		}

		public class DataGetDeviceUnlockInfo
		{
			public string Functionalities { get; set; }
			public bool CanUnlockSEC { get; set; }
			/// <summary>
			/// CanDoNewBind, CanUnlockRegions and CanApplyLicenses are ints while CanUnlockSEC is a
			/// bool, so code must compare these three against numbers rather than test them as
			/// booleans.
			/// </summary>
			public int CanDoNewBind { get; set; }
			public int CanUnlockRegions { get; set; }
			public int CanApplyLicenses { get; set; }
			public Region Region { get; set; }
			public List<License> Licenses { get; set; }
		}

		public class Region
		{
			public int Id { get; set; }
			public string Label { get; set; }
		}

		public class License
		{
			public LicenseType Type { get; set; }
			public int Charged { get; set; }
			public int Missing { get; set; }
			public string Label { get; set; }
		}
	}
}
