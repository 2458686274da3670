/*
 * Backs the app's side menu and the user header shown with it. The constructor fills a fixed list
 * of menu entries. The two commands close the flyout on the RootPage and pass navigation to it.
 * ExecuteGetUserInfoCommand loads the current user's details and profile picture into bindable
 * properties. Its AvatarTimestamp then decides whether the picture is read from the file at
 * Settings.ProfileFolder, downloaded again or deleted. A local avatar record for user 0 in App.db
 * holds the timestamp the saved file matches.
 */
namespace PrilaZa
{
	using System.Collections.ObjectModel;
	using System.Threading.Tasks;
	using PrilaZa.Resx;
	using PrilaZa.Views;
	using Microsoft.AppCenter.Crashes;
	using MvvmHelpers;
	using Xamarin.Essentials;
	using Xamarin.Forms;

	public class MenuModel : BaseViewModel
	{
		Command profileCommand;
		Command<MenuType> selectCommand;
		bool isIdentificato;
		bool detailUtenteCaricati;
		ObservableCollection<MenuItem> feedItems = new ObservableCollection<MenuItem>();
		/// <summary>
		/// Shows "ID" until a successful user-info call replaces it with "ID " followed by the
		/// installer id.
		/// </summary>
		string installerID = "ID";
		System.DateTime? avatarTimestamp;
		string nominativo = "";
		ImageSource image;
		public MenuModel() : base()
		{
			Title = " ";

			// Icon is set only on phones; other idioms keep no icon.
			if (Device.Idiom == TargetIdiom.Phone)
				Icon = "slideout.png";

			// Entries appear in the menu in the order they are added here.
			var item = new MenuItem { MenuType = MenuType.Home, Title = AppResources.HomeButton, Icon = "\U0000E88A" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Alerts, Title = AppResources.AlertButton, Icon = "\U0000E001" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Broadcast, Title = AppResources.BroadcastsLabel, Icon = "\U0000EF49" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Clienti, Title = AppResources.ClientiButton, Icon = "\U0000E7FB" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Programmazione, Title = AppResources.ProgrammazioneText, Icon = "\U0000F0CF" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Maps, Title = AppResources.MappaButton, Icon = "\U0000E55B" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Scan, Title = AppResources.ScanButton, Icon = "\U0000F206" };
			FeedItems.Add(item);

			item = new MenuItem { MenuType = MenuType.Servizi, Title = AppResources.Service_Title, Icon = "\U0000E32B" };
			FeedItems.Add(item);

		}

		public ObservableCollection<MenuItem> FeedItems
		{
			get => feedItems;
			set
			{
				feedItems = value;
				OnPropertyChanged("FeedItems");
			}
		}
		#region Commands
		/// <summary>
		/// Each command is created on first read and cached in its field, so every binding gets the
		/// same instance.
		/// </summary>
		public Command ProfileCommand => profileCommand ?? (profileCommand = new Command(async () => await NavigateToProfileAsync()));

		public Command<MenuType> SelectCommand => selectCommand ?? (selectCommand = new Command<MenuType>(async (type) => await NavigateAsync(type)));
		#endregion

		#region Methods
		/// <summary>
		/// Closes the flyout before navigating; the cast needs MainPage to be a RootPage, otherwise
		/// it throws InvalidCastException.
		/// </summary>
		async Task NavigateToProfileAsync()
		{
			((RootPage)Application.Current.MainPage).IsPresented = false;

			await ((RootPage)Application.Current.MainPage).NavigateAsync(MenuType.Profilo);
		}

		async Task NavigateAsync(MenuType type)
		{
			((RootPage)Application.Current.MainPage).IsPresented = false;

			await ((RootPage)Application.Current.MainPage).NavigateAsync(type);
		}
		#endregion
		public bool IsIdentificato
		{
			get => isIdentificato;
			set
			{
				// An equal value returns early, so bindings are notified only on a real change.
				if (isIdentificato == value)
					return;

				isIdentificato = value;
				OnPropertyChanged();
			}
		}

		public bool DetailUtenteCaricati
		{
			get => detailUtenteCaricati;
			set
			{
				if (detailUtenteCaricati == value)
					return;

				detailUtenteCaricati = value;
				OnPropertyChanged();
			}
		}

		public string InstallerID
		{
			get => installerID;
			set
			{
				installerID = value;
				OnPropertyChanged("InstallerID");
			}
		}

		public System.DateTime? AvatarTimestamp
		{
			get => avatarTimestamp;
			set
			{
				avatarTimestamp = value;
				OnPropertyChanged("AvatarTimestamp");
			}
		}

		public string Nominativo
		{
			get => nominativo;
			set
			{
				nominativo = value;
				OnPropertyChanged("Nominativo");
			}
		}

		public ImageSource Image
		{
			get => image;

			set
			{
				// SetProperty notifies only when the value changes; the next line raises "Image"
				// again even when it did not.
				SetProperty(ref image, value);
				OnPropertyChanged("Image");
			}

		}

		/// <summary>
		/// Returns normally on every path, because all exceptions are caught inside; callers cannot
		/// tell from the task whether the load succeeded.
		/// </summary>
		public async Task ExecuteGetUserInfoCommand()
		{
			// Without internet access it returns before any request and leaves every property
			// unchanged.
			if (Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet)
				return;

			try
			{
				ReqGenerico reqGenerico = new ReqGenerico();
				reqGenerico.Node = "";
				reqGenerico.Name = AppResources.CFBundleDisplayName;
				reqGenerico.ClientIP = "";
				reqGenerico.ClientId = Settings.ClientId;
				reqGenerico.Token = Settings.Token;
				reqGenerico.Method = "GetUserInfo";

				var result = await App.talmenexManager.SendRequestGetUserInfo(reqGenerico);
				// Status 999 gets exactly one retry, and the second result is used whatever its
				// status.
				if (result.Status == 999)
				{
					result = await App.talmenexManager.SendRequestGetUserInfo(reqGenerico);
				}
				if (result.Status == 0)
				{
					DetailUtenteCaricati = true;

					AvatarTimestamp = result.Data.AvatarTimestamp;

					if (result.Data.Verified)
					{
						IsIdentificato = true;
					}
					else
					{
						IsIdentificato = false;
					}

					// For InstallerId 42 this gives "ID 42"; Nominativo is first and last name
					// joined by one space.
					InstallerID = "ID " + result.Data.InstallerId;
					Nominativo = result.Data.Firstname + " " + result.Data.Lastname;

					if (System.IO.File.Exists(Settings.ProfileFolder))        //immagine già  scaricata
					{
						// A null server timestamp means there is no avatar, so the saved file and
						// the user 0 record are removed and Image is left as it was.
						if (AvatarTimestamp == null) {
							System.IO.File.Delete(Settings.ProfileFolder);
							App.db.DeleteAvatarSync(0);
							return;
						}

						var avatarinfo = await App.db.GetAsyncAvatarByIdUser(0);
						if (avatarinfo != null)
						{
							// A stored timestamp of 10:00 against a server 09:00 or 10:00 reuses
							// the file; a server 11:00 falls through to a fresh download.
							if ((avatarinfo.IncrementDateTimeUtc == AvatarTimestamp) || (avatarinfo.IncrementDateTimeUtc > AvatarTimestamp))
							{
								ImageSource img = ImageSource.FromFile(Settings.ProfileFolder);
								Image = img;
								return;
							}

							ReqAvatar reqAvatar = new ReqAvatar();
							reqAvatar.Node = "";
							reqAvatar.Name = AppResources.CFBundleDisplayName;
							reqAvatar.ClientIP = "";
							reqAvatar.ClientId = Settings.ClientId;
							reqAvatar.Token = Settings.Token;
							reqAvatar.Method = "GetAvatar";
							reqAvatar.Params.Type = "full";
							reqAvatar.Params.CustomerId = 0;

							var resAv = await App.talmenexManager.SendRequestGetAvatar(reqAvatar);
							if (resAv.Status == 999)
							{
								resAv = await App.talmenexManager.SendRequestGetAvatar(reqAvatar);
							}
							// Only a success with non-empty bytes updates the file and Image;
							// otherwise the method ends with Image unchanged.
							if ((resAv.Status == 0) && (resAv.ImageStream1.Length > 0))
							{
								// The factory makes a new MemoryStream on each call, so the image
								// can be read more than once.
								ImageSource img = ImageSource.FromStream(() => { return new System.IO.MemoryStream(resAv.ImageStream1); });
								System.IO.File.WriteAllBytes(Settings.ProfileFolder, resAv.ImageStream1);
								Image = img;
								return;
							}
						}
						else
						{
							// With a file but no record, the saved file is trusted as is.
							ImageSource img = ImageSource.FromFile(Settings.ProfileFolder);
							Image = img;
							return;
						}
					}
					else    //l'immagine non è ancora stata scaricata
					{
						// No file and no server timestamp: there is nothing to show or download.
						if (AvatarTimestamp != null)
						{
							ReqAvatar reqAvatar = new ReqAvatar();
							reqAvatar.Node = "";
							reqAvatar.Name = AppResources.CFBundleDisplayName;
							reqAvatar.ClientIP = "";
							reqAvatar.ClientId = Settings.ClientId;
							reqAvatar.Token = Settings.Token;
							reqAvatar.Method = "GetAvatar";
							reqAvatar.Params.Type = "full";
							reqAvatar.Params.CustomerId = 0;

							var resAv = await App.talmenexManager.SendRequestGetAvatar(reqAvatar);
							if (resAv.Status == 999)
							{
								resAv = await App.talmenexManager.SendRequestGetAvatar(reqAvatar);
							}
							if ((resAv.Status == 0) && (resAv.ImageStream1.Length > 0))
							{
								ImageSource img = ImageSource.FromStream(() => { return new System.IO.MemoryStream(resAv.ImageStream1); });

								// The file goes to Documents/Profiles/installatore.jpg, and its
								// path is stored in Settings.ProfileFolder so later calls find it.
								string f = System.IO.Path.Combine(System.IO.Path.Combine(
														System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), "Profiles"), "installatore.jpg");

								var bw = new System.IO.BinaryWriter(System.IO.File.OpenWrite(f));
								bw.Write(resAv.ImageStream1);
								bw.Flush();
								bw.Close();
								Settings.ProfileFolder = f;

								Image = img;

								AvatarInfo avatarinfo = new AvatarInfo();
								avatarinfo.IdUser = 0;
								// When the response has no ts, the current local time is stored,
								// and the next call compares the server AvatarTimestamp against
								// it.
								if (resAv.ts == null)
									resAv.ts = System.DateTime.Now;
								avatarinfo.IncrementDateTimeUtc = resAv.ts;
								// Updates the existing record or adds one, so user 0 keeps a
								// single avatar record.
								var avatarinfos = await App.db.GetAsyncAvatarByIdUser(0);
								if (avatarinfos != null)
								{
									await App.db.UpdateAvatarAsync(avatarinfo);
								}
								else
								{
									await App.db.AddAvatarAsync(avatarinfo);
								}
								return;
							}
						}
					}


				}
				else if (result.Status == 19)
				{

					// Status 19 changes no properties; instead it sends the
					// "MessageWShRefreshSetPrefsToResetToken" message with sender "AA", so any
					// subscriber to it can react.
					MessagingCenter.Send<string, string>("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
				}
			}
			catch (System.Exception ex)
			{
				// Exceptions go to App Center Crashes and none reach the caller.
				Crashes.TrackError(ex);
			}

		}
	}
}
