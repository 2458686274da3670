/*
 * Carries the data of an install license response: a list of Language id and label pairs and a
 * list of License entries with a type, a label and charged and missing counts. Data starts as an
 * empty object.
 */
using System.Collections.Generic;


namespace PrilaZa.Data.RemoteType.Response
{
	internal class RespGetInstallLicense : RespBase
	{
		public DataGetInstallLicense Data { get; set; }

		public RespGetInstallLicense()
		{
			this.Data = new DataGetInstallLicense();
		}

		public class DataGetInstallLicense
		{
			public List<Language> Languages { get; set; }
			public List<License> Licenses { get; set; }
		}

		public class Language
		{
			public int Id { get; set; }
			public string Label { get; set; }
		}

		public class License
		{
			public int Type { get; set; }
			public string Label { get; set; }
			public int Charged { get; set; }
			public int Missing { get; set; }
		}
	}
}
