/*
 * Wraps Xamarin.Essentials Preferences in typed static properties. Each getter reads its key and
 * falls back to a fixed default when nothing is stored, and each setter writes straight through,
 * so values persist across restarts with no caching here. No call order is needed, and
 * ClearSettings resets most values through the same setters.
 */
using Xamarin.Essentials;

namespace PrilaZa
{
	public static class Settings
	{
		/// <summary>
		/// Storage keys; editing any key string points reads at a different entry, so previously
		/// saved values would read as their defaults.
		/// </summary>
		private const string TokenKey = "token_key";
		private const string LanguageKey = "language_key";
		private const string FirstnameKey = "firstname_key";
		private const string LastnameKey = "lastname_key";
		private const string ProfileFolderKey = "profilefolder_key";
		private const string IDCloudKey = "idcloud_key";
		private const string EmailKey = "email_key";
		private const string CompanyKey = "company_key";
		private const string ClientNameKey = "clientname_key";
		private const string ClientIdKey = "clientid_key";
		private const string ClientInfoKey = "clientinfo_key";

		/// <summary>
		/// These keys keep their own mixed casing, unlike the lowercase ones above, and must stay
		/// exactly as written to find stored values.
		/// </summary>
		private const string IsDebugKey = "IsDebug_key";
		private const string UseTalmenexCloudKey = "UseTalmenexCloud_key";
		private const string IsInternetRequiredKey = "IsInternetRequired_Key";

		private const string PushTokenKey = "pushtoken_key";

		private const string IsProduzioneKey = "IsProduzione_key";
		private const string IsProduzioneCanaryKey = "IsProduzioneCanary_key";

		private const string PushTokenSyncKey = "pushtokensync_key";

		/// <summary>
		/// Values returned when a key was never written; most strings default to empty, so an unset
		/// value cannot be told apart from one saved as empty.
		/// </summary>
		static readonly string TokenDefault = string.Empty;
		static readonly string LanguageDefault = string.Empty;
		static readonly string FirstnameDefault = string.Empty;
		static readonly string LastnameDefault = string.Empty;
		static readonly string ProfileFolderDefault = string.Empty;
		/// <summary>
		/// Read and written through the int overloads of Preferences, and 0 is also what
		/// ClearSettings writes.
		/// </summary>
		static readonly int IDCloudDefault = 0;
		static readonly string EmailDefault = string.Empty;
		static readonly string CompanyDefault = string.Empty;
		static readonly string ClientNameDefault = string.Empty;
		static readonly string ClientIdDefault = string.Empty;
		static readonly string ClientInfoDefault = string.Empty;
		static readonly bool IsDebugDefault = false;
		static readonly bool UseTalmenexCloudDefault = false;
		/// <summary>
		/// Unlike the other flags, this one reads true until it is explicitly set to false.
		/// </summary>
		static readonly bool IsInternetRequiredDefault = true;

		static readonly string PushTokenDefault = string.Empty;

		/// <summary>
		/// Both production flags read true on a fresh install until something sets them otherwise.
		/// </summary>
		static readonly bool IsProduzioneDefault = true;

		static readonly bool IsProduzioneCanaryDefault = true;

		static readonly bool PushTokenSyncDefault = false;

		public static bool IsDebug
		{
			get
			{
				// Every get goes to Preferences, so a value written by any setter is seen on the
				// next read.
				return Preferences.Get(IsDebugKey, IsDebugDefault);
			}

			set
			{
				Preferences.Set(IsDebugKey, value);
			}
		}

		public static bool UseTalmenexCloud
		{
			get
			{
				return Preferences.Get(UseTalmenexCloudKey, UseTalmenexCloudDefault);
			}
			set
			{
				Preferences.Set(UseTalmenexCloudKey, value);
			}
		}

		public static bool IsInternetRequired
		{
			get
			{
				return Preferences.Get(IsInternetRequiredKey, IsInternetRequiredDefault);
			}

			set
			{
				Preferences.Set(IsInternetRequiredKey, value);
			}
		}

		public static string Language
		{
			get
			{
				return Preferences.Get(LanguageKey, LanguageDefault);
			}
			set
			{
				Preferences.Set(LanguageKey, value);
			}
		}

		public static string Token
		{
			get
			{
				return Preferences.Get(TokenKey, TokenDefault);
			}
			set
			{
				Preferences.Set(TokenKey, value);
			}
		}

		public static string Firstname
		{
			get
			{
				return Preferences.Get(FirstnameKey, FirstnameDefault);
			}
			set
			{
				Preferences.Set(FirstnameKey, value);
			}
		}

		public static string ProfileFolder
		{
			get
			{
				return Preferences.Get(ProfileFolderKey, ProfileFolderDefault);
			}
			set
			{
				Preferences.Set(ProfileFolderKey, value);
			}
		}

		public static int IDCloud
		{
			get
			{
				return Preferences.Get(IDCloudKey, IDCloudDefault);
			}
			set
			{
				Preferences.Set(IDCloudKey, value);
			}
		}

		public static string Lastname
		{
			get
			{
				return Preferences.Get(LastnameKey, LastnameDefault);
			}
			set
			{
				Preferences.Set(LastnameKey, value);
			}
		}

		public static string Email
		{
			get
			{
				return Preferences.Get(EmailKey, EmailDefault);
			}
			set
			{
				Preferences.Set(EmailKey, value);
			}
		}

		public static string Company
		{
			get
			{
				return Preferences.Get(CompanyKey, CompanyDefault);
			}
			set
			{
				Preferences.Set(CompanyKey, value);
			}
		}

		public static string ClientName
		{
			get
			{
				return Preferences.Get(ClientNameKey, ClientNameDefault);
			}
			set
			{
				Preferences.Set(ClientNameKey, value);
			}
		}

		public static string ClientId
		{
			get
			{
				return Preferences.Get(ClientIdKey, ClientIdDefault);
			}
			set
			{
				Preferences.Set(ClientIdKey, value);
			}
		}

		public static string ClientInfo
		{
			get
			{
				return Preferences.Get(ClientInfoKey, ClientInfoDefault);
			}
			set
			{
				Preferences.Set(ClientInfoKey, value);
			}
		}

		public static bool IsProduzione
		{
			get
			{
				return Preferences.Get(IsProduzioneKey, IsProduzioneDefault);
			}
			set
			{
				Preferences.Set(IsProduzioneKey, value);
			}
		}

		public static bool IsProduzioneCanary
		{
			get
			{
				return Preferences.Get(IsProduzioneCanaryKey, IsProduzioneCanaryDefault);
			}
			set
			{
				Preferences.Set(IsProduzioneCanaryKey, value);
			}
		}

		/// <summary>
		/// A clear resets this flag to false but keeps PushToken, so the retained token reads as
		/// not synced afterwards.
		/// </summary>
		public static bool PushTokenSync
		{
			get
			{
				return Preferences.Get(PushTokenSyncKey, PushTokenSyncDefault);
			}
			set
			{
				Preferences.Set(PushTokenSyncKey, value);
			}
		}

		public static string PushToken
		{
			get
			{
				return Preferences.Get(PushTokenKey, PushTokenDefault);
			}
			set
			{
				Preferences.Set(PushTokenKey, value);
			}
		}

		/// <summary>
		/// Writes each listed setting back to its default, so it reads the same as on a fresh
		/// install. UseTalmenexCloud, IsProduzione, IsProduzioneCanary and PushToken are not
		/// touched and keep their stored values.
		/// </summary>
		public static void ClearSettings()
		{
			// Literal values are written here rather than the *Default fields. They match today,
			// but changing a default field would not change what a clear writes.
			Token = string.Empty;
			Language = string.Empty;
			Company = string.Empty;
			Email = string.Empty;
			Firstname = string.Empty;
			Lastname = string.Empty;
			ClientName = string.Empty;
			ClientId = string.Empty;
			ClientInfo = string.Empty;
			ProfileFolder = string.Empty;
			IsDebug = false;
			// Reset to true, matching its default, rather than to false like the other flags.
			IsInternetRequired = true;
			IDCloud = 0;
			// A clear does not write UseTalmenexCloud, so it keeps whatever was stored rather than
			// returning to its false default.
			PushTokenSync = false;
		}
	}
}
