/*
 * Loads a device's events into EventiItems for display, with the kind of list chosen by TipoCella.
 * ExecuteLoadItemsCommand sends one of two request types. CentraleCell reads NumEventi log entries
 * through ReadLogEntries. The other kinds page through GetDeviceEvents 20 at a time, using StartId
 * as a cursor and IsFiniti to mark the last page. RefreshItemsCommand restarts from the first page
 * and LoadItemsCommand continues from StartId, while IsBusy stops a second load from starting
 * during one already running. The five selection commands only invoke Action fields that the owner
 * of this view model assigns.
 */
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace PrilaZa
{
    public class EventiViewModel :  ViewModel.ViewModelBase
    {

		/// <summary>
		/// Device id passed to every request as Params.DeviceId; fixed at construction.
		/// </summary>
		private int _idCentrale = 0;

		#region command selections

		/// <summary>
		/// Each Action defaults to an empty lambda so the matching command can run safely before a
		/// handler is assigned.
		/// </summary>
		public Action OnAllClicked = () => { };
		public Action OnAlarmsClicked = () => { };
		public Action OnFaultsClicked = () => { };
		public Action OnCloudClicked = () => { };
		public Action OnPanelClicked = () => { };

		
		private Command selectAllCommand;
		public Command SelectAllCommand
		{
			get
			{
				// Created once on first access and cached, so every binding gets the same Command
				// instance.
				return selectAllCommand = selectAllCommand ?? new Command(() => { OnAllClicked(); });
			}

		}
		private Command selectAlarmsCommand;
		public Command SelectAlarmsCommand
		{
			get
			{
				return selectAlarmsCommand = selectAlarmsCommand ?? new Command(() => { OnAlarmsClicked(); });
			}

		}
		private Command selectFaultsCommand;
		public Command SelectFaultsCommand
		{
			get
			{
				return selectFaultsCommand = selectFaultsCommand ?? new Command(() => { OnFaultsClicked(); });
			}

		}
		private Command selectCloudCommand;
		public Command SelectCloudCommand
		{
			get
			{
				return selectCloudCommand = selectCloudCommand ?? new Command(() => { OnCloudClicked(); });
			}

		}
		private Command selectPanelCommand;
		public Command SelectPanelCommand
		{
			get
			{
				return selectPanelCommand = selectPanelCommand ?? new Command(() => { OnPanelClicked(); });
			}

		}
		#endregion

		private string image;
		/// <summary>
		/// Starts as GuastiCell, so a load before TipoCella is set requests class code 2.
		/// </summary>
		private EventiCellaType tipoCella = EventiCellaType.GuastiCell;
		private bool showNumber = false;
		private bool showSearchBar = false;
		/// <summary>
		/// Used only as the Limit of the ReadLogEntries request in the CentraleCell branch.
		/// </summary>
		private int numEventi;
		private ObservableCollection<DataReadLogEntries> eventiItems = new ObservableCollection<DataReadLogEntries>();
		public string Image
		{
			get { return image; }
			set
			{
				image = value;
				OnPropertyChanged("Image");
			}
		}

		public bool ShowNumber
		{
			get
			{
				return showNumber;
			}
			set
			{
				SetProperty(ref showNumber, value);
			}
		}

		public bool ShowSearchBar
		{
			get
			{
				return showSearchBar;
			}
			set
			{
				SetProperty(ref showSearchBar, value);
			}
		}

		public EventiCellaType TipoCella
		{
			get
			{
				return tipoCella;
			}
			set
			{
				tipoCella = value;
				// The count is shown only for the CentraleCell list, and ShowNumber is updated on
				// every assignment of TipoCella.
				ShowNumber = value == EventiCellaType.CentraleCell;
				OnPropertyChanged("TipoCella");
			}
		}

		public int NumEventi
		{
			get
			{ 
				return numEventi; 
			}
			set
			{
				numEventi = value;
				OnPropertyChanged("NumEventi");
			}
		}

		public ObservableCollection<DataReadLogEntries> EventiItems 
		{ 
			get { return eventiItems; }
			set
			{
				eventiItems = value;
				OnPropertyChanged("EventiItems");
			}
		}
		
		
		private Command refreshItemsCommand;
		public Command RefreshItemsCommand
		{
			get
			{
				// Passing 0 makes ExecuteLoadItemsCommand reset StartId and clear the list, so the
				// load starts from the first page.
				return refreshItemsCommand = refreshItemsCommand ?? new Command(async () => await ExecuteLoadItemsCommand(0));
			}
		}

		private Command loadItemsCommand;
		public Command LoadItemsCommand 
		{ 
			
			get
			{
				// Any id other than 0 keeps the current StartId, so the next page is appended; the
				// value 100 itself is not otherwise read.
				return loadItemsCommand = loadItemsCommand ?? new Command(async () => await ExecuteLoadItemsCommand(100));
			}
		}

		/// <summary>
		/// Becomes true once a GetDeviceEvents page comes back short or empty, meaning no more
		/// pages remain.
		/// </summary>
		private bool isFiniti = false;
		public bool IsFiniti 
		{
			get
			{
				return isFiniti;
			}
			set
			{
				isFiniti = value;
				OnPropertyChanged("IsFiniti");
			}
		}

		/// <summary>
		/// Paging cursor sent as Params.StartId; 0 means start from the newest events.
		/// </summary>
		private int startId = 0;
		public int StartId 
		{
			get
			{
				return startId;
			}
			set
			{
				startId = value;
				OnPropertyChanged("StartId");
			}
		}

		/// <summary>
		/// Passes null to the base constructor and sets the localized page title.
		/// </summary>
		public EventiViewModel(int idCentrale) : base(null)
		{
			Title = Resx.AppResources.EventiTitleText;
			_idCentrale= idCentrale;
			isFiniti = false;

		}


		async Task ExecuteLoadItemsCommand(int id)
		{
			// With no internet access the user is told and nothing is loaded; IsBusy is not
			// touched.
			if (Connectivity.NetworkAccess != NetworkAccess.Internet)
			{
				await App.dialog.ShowMessage(Resx.AppResources.AttenzioneText, Resx.AppResources.NoConnessioneText, Resx.AppResources.ContinuaText);
				return;
			}

			// Returns at once if a load is already running, so overlapping refresh and scroll
			// requests cannot interleave additions to EventiItems.
			if (IsBusy)
				return;

			IsBusy = true;

			try
			{
				// non è il caricamento di scheda eventi ma di home page breve
				if (tipoCella == EventiCellaType.CentraleCell)
				{
					// The CentraleCell list is always rebuilt from scratch, because it is not
					// paged.
					EventiItems.Clear();
				}
				else //eventi
				{
					if (id == 0)
					{
						StartId = 0;
					}
						
					// A first page, whether from a refresh or an initial load, empties the list
					// and clears the end-of-list flag before new items are added.
					if (StartId == 0)
					{
						if (Xamarin.Forms.Device.RuntimePlatform == Device.iOS)
							IsBusy = true;

						EventiItems.Clear();
						isFiniti = false;
					}
				}

				// Maps the cell type to the server's event class: TuttiCell -1, AllarmeCell 1,
				// GuastiCell 2, CloudCell 4. -100 is an internal marker that sends CentraleCell to
				// the ReadLogEntries branch.
				int classCode = -1;
				switch (tipoCella)
				{
					case EventiCellaType.TuttiCell:
						classCode = -1;
						break;
					case EventiCellaType.GuastiCell:
						classCode = 2;
						break;
					case EventiCellaType.AllarmeCell:
						classCode = 1;
						break;
					case EventiCellaType.CloudCell:
						classCode = 4;
						break;
					case EventiCellaType.CentraleCell:
						classCode = -100;
						break;
				}
				if (classCode != -100)
				{
					ReqGenerico req = new ReqGenerico();
					req.Node = "";
					req.Name = Resx.AppResources.CFBundleDisplayName;
					req.ClientIP = "";
					req.ClientId = Settings.ClientId;
					req.Token = Settings.Token;
					req.Method = "GetDeviceEvents";
					req.Params = new Params();
					req.Params.DeviceId = _idCentrale;
					req.Params.Class = classCode;
					req.Params.StartId = StartId;
					req.Params.Limit = 20;
					// With Reverse set to 1 and Limit set to 20, each call asks for at most 20
					// events starting from StartId.
					req.Params.Reverse = 1;

					RespGetDeviceEvents resp = await App.talmenexManager.SendRequestGetDeviceEvents(req);
					// A status of 999 causes the same request to be resent once; the second
					// response is used whatever its status.
					if(resp.Status == 999)
					{
						resp = await App.talmenexManager.SendRequestGetDeviceEvents(req);
					}
					if (resp.Status == 0)
					{
						DataReadLogEntries item = null;
						foreach (RespGetDeviceEvents.DataGetDeviceEvents resItem in resp.Data)
						{
							item = new DataReadLogEntries();
							// The class of each returned event chooses its icon glyph and
							// background colour, and unknown classes fall back to blue.
							switch (resItem.Class)
							{
								case 4:
									item.Image = "\uE2BD";
									item.BackgroundColor = App.colBgCloud;
									break;
								case 1:
									item.BackgroundColor = App.colBgRed;
									item.Image = "\uE7F4";
									break;
								case 2:
									item.BackgroundColor = App.colBgYellow;
									item.Image = "\uE869";
									break;
								default:
									item.Image = "\uE001";
									item.BackgroundColor = App.colBgBlu;
									break;
							}
							item.DeviceId = resItem.DeviceId;
							item.Id = resItem.DeviceId;
							item.Description = resItem.Description;
							// A non-zero IsRestore appends the localized restore text to the
							// description.
							if(resItem.IsRestore != 0)
							{
								item.Description = item.Description + " " + Resx.AppResources.Restore_Text;
							}
							item.EventLocalDate = resItem.EventLocalDate;
							item.EventDate = resItem.EventDate;
							item.DescrizioneEvento = item.Description;
							// The "G" format is the general date and long time in the current
							// culture.
							item.OrarioDescrizioneEvento = resItem.EventLocalDate.ToString("G");
							item.CustomerPhone = resItem.CustomerPhone;
							item.CustomerMobile = resItem.CustomerMobile;

							EventiItems.Add(item);
						}
						if(resp.Data.Count > 0)
						{
							// A page of fewer than 20 items is the last one. For example, 12 items
							// set IsFiniti and keep the new cursor.
							if(resp.Data.Count < req.Params.Limit)
							{
								isFiniti = true;
							}

							// The next cursor is one below the Id of the last returned event. For
							// example, if the last Id is 5041, the next page is requested with
							// StartId 5040.
							startId = resp.Data.ElementAt(resp.Data.Count - 1).Id - 1;
						}
						else
						{ 
							isFiniti = true;
						}

					}
					else
					{
						// Status 19 broadcasts a token-reset message through MessagingCenter and
						// returns without a dialog, clearing IsBusy first.
						if(resp.Status == 19)
						{
							MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
							IsBusy = false;
							return;
						}
						else
						{ 
							await App.dialog.ShowMessage(Resx.AppResources.RispostaNegativaText, "GetDeviceEvents: " + resp.ErrMsg, Resx.AppResources.ContinuaText);
						}
					}
				}
				else
				{ 
                
	                ReqGenerico req = new ReqGenerico();
	                req.Node = "";
	                req.Name = Resx.AppResources.CFBundleDisplayName;
	                req.ClientIP = "";
	                req.ClientId = Settings.ClientId;
	                req.Token = Settings.Token;
	                req.Method = "ReadLogEntries";
	                req.Params = new Params();
	                req.Params.DeviceId = _idCentrale;
	                // NumEventi sets how many log entries are read, and this branch sends no class
	                // code, StartId or Reverse.
	                req.Params.Limit = numEventi;

	             	RespReadLogEntries resReadLogEntries = await App.talmenexManager.SendRequestReadLogEntries(req);
					if(resReadLogEntries.Status == 999)
					{
						resReadLogEntries = await App.talmenexManager.SendRequestReadLogEntries(req);
					}

					if (resReadLogEntries != null && resReadLogEntries.Status == 0)
					{
						
						foreach (DataReadLogEntries logEntry in resReadLogEntries.Data)
						{ 
							logEntry.DescrizioneEvento = logEntry.Description;
							// Here IsRestore is a bool, unlike the int field on GetDeviceEvents
							// items, so each source adds the restore suffix in its own way.
							if(logEntry.IsRestore)
							{ 
								logEntry.DescrizioneEvento = logEntry.DescrizioneEvento + " " + Resx.AppResources.Restore_Text;
							}
							logEntry.OrarioDescrizioneEvento = logEntry.EventLocalDate.ToString("G");
	                        // Log entries are all given the same blue background and the same
	                        // icon.
	                        logEntry.BackgroundColor = App.colBgBlu;
	                        logEntry.Image = "\uF1BF";
	                        EventiItems.Add(logEntry);

						}
	                
					}
					else
					{
						if(resReadLogEntries.Status == 19)
						{
							MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
							IsBusy = false;
							return;
						}
						else
						{ 
						
							await App.dialog.ShowMessage(Resx.AppResources.RispostaNegativaText, "ReadLogEntries: " + resReadLogEntries.ErrMsg, Resx.AppResources.ContinuaText);
							
						}
					
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are reported to App Center Crashes and shown to the user, and control
				// then falls through so IsBusy is still reset.
				Crashes.TrackError(ex);
				await App.dialog.ShowMessage(Resx.AppResources.EccezioneText, "EventiVM ExecuteLoadItemsCommand: " + ex.Message, Resx.AppResources.ContinuaText);

			}

			// Clears the busy flag after a successful load, an error dialog or a caught exception,
			// allowing the next load to run.
			IsBusy = false;
		}

	}
}
