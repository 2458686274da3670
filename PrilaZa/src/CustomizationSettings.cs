using System;

namespace PrilaZa
{
	/// <summary>
	/// Cloud addresses, each built from one setting: the server's base address, read from the
	/// environment variable PRILAZA_SERVER (http://127.0.0.1:5080 when unset). GET addresses carry
	/// the request JSON in {0}; the WebSocket address is the same server over ws. Production,
	/// canary and test all point at that one server.
	/// </summary>
	public static class CustomizationSettings
	{
		static string Server()
		{
			string s = Environment.GetEnvironmentVariable("PRILAZA_SERVER");
			return (string.IsNullOrWhiteSpace(s) ? "http://127.0.0.1:5080" : s).TrimEnd('/');
		}

		public static string API_PROD() => Server() + "/api?req={0}";
		public static string API_PROD_POST() => Server() + "/api";
		public static string API_PROD_CANARY() => API_PROD();
		public static string API_PROD_POST_CANARY() => API_PROD_POST();
		public static string API_TEST() => API_PROD();
		public static string API_TEST_POST() => API_PROD_POST();

		public static string DATA_PROD() => Server() + "/data?req={0}";
		public static string DATA_PROD_POST() => Server() + "/data";
		public static string DATA_TEST() => DATA_PROD();
		public static string DATA_TEST_POST() => DATA_PROD_POST();

		public static string PUSH_PROD_SUBSCRIBE() => Server() + "/push/subscribe";
		public static string PUSH_PROD_ACTIVATE() => Server() + "/push/activate";
		public static string PUSH_PROD_SET_PREFS() => Server() + "/push/setprefs";
		public static string PUSH_PROD_SET_BADGE() => Server() + "/push/setbadge";
		public static string PUSH_TEST_SUBSCRIBE() => PUSH_PROD_SUBSCRIBE();
		public static string PUSH_TEST_ACTIVATE() => PUSH_PROD_ACTIVATE();
		public static string PUSH_TEST_SET_PREFS() => PUSH_PROD_SET_PREFS();
		public static string PUSH_TEST_SET_BADGE() => PUSH_PROD_SET_BADGE();

		public static string WS_PROD() => "ws" + Server().Substring(4) + "/ws?req={0}";
		public static string WS_TEST() => WS_PROD();

		/// <summary>
		/// Reverse geocoding, answered by the same server.
		/// </summary>
		public static string GOOGLE_GEOCODING_URL() => Server() + "/maps/api/geocode/json";

		/// <summary>
		/// No key: that server asks for none.
		/// </summary>
		public static string GOOGLE_GEOCODING_KEY() => string.Empty;
	}
}
