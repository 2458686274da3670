/*
 * Represents one alert or event row as a bindable item that holds customer, device and event data,
 * builds display strings from that data, and carries the commands its row invokes. Only IsExpanded
 * and CanBindUsers raise PropertyChanged, so later changes to the other properties do not refresh
 * a bound view. DeleteCommand archives the event through a SetEventFlags request and then removes
 * the item from App.vmAlert and lowers the App.vmHome counters. ChiamaCommand dials the customer,
 * SendCommand starts a BindUserBegin request, and EventiCommand and AssociaCommand only post
 * MessagingCenter messages carrying the item.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using Rg.Plugins.Popup.Services;

using Xamarin.Forms;

using PrilaZa.Resx;

namespace PrilaZa
{
	public class AlertItem : INotifyPropertyChanged
	{
		private bool _isExpanded;

		private bool canBindUsers;

		/// <summary>
		/// Each command is a Command&lt;AlertItem&gt; that works on the item passed as its
		/// parameter, not on this instance, so the binding must supply the item as
		/// CommandParameter.
		/// </summary>
		public ICommand SendCommand { get; private set; }

		public ICommand AssociaCommand { get; private set; }

		public ICommand DeleteCommand { get; private set; }

		public ICommand ChiamaCommand { get; private set; }

		public ICommand EventiCommand { get; private set; }

		/// <summary>
		/// Id and DeviceId go into the SetEventFlags and BindUserBegin requests built by the
		/// commands below.
		/// </summary>
		public int Id { get; set; }
		public int DeviceId { get; set; }
		public bool IsExpanded
		{
			get { return _isExpanded; }
			set
			{
				_isExpanded = value;
				OnPropertyChanged("IsExpanded");
			}
		}
		public bool CanBindUsers
		{
			get { return canBindUsers; }
			set {
				canBindUsers = value;
				OnPropertyChanged("CanBindUsers");
			}
		}

		private AlertCellaType tipoCella;
		/// <summary>
		/// DeleteCommand switches on this value to choose which App.vmHome counter to decrement.
		/// </summary>
		public AlertCellaType TipoCella
		{
			get
			{
				return tipoCella;
			}

			set
			{
				tipoCella = value;
			}
		}
		public string Description { get; set; }
		private string category;
		public string Category {
			get
			{
				return category;
			}

			// A null value is stored as "-", so once set the getter never returns null; before any
			// set it is still null.
			set
			{
				if (value == null)
					category = "-";
				else
					category = value;
			}
		}

		private int largeFont;
		public int LargeFont
		{
			get
			{
				return largeFont;
			}

			set
			{
				largeFont = value;
			}
		}

		private string backgroundColor = "";
		public string BackgroundColor
		{
			get
			{
				return backgroundColor;
			}

			set
			{
				backgroundColor = value;
			}
		}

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

		private string customerFirstname;
		public string CustomerFirstname
		{
			get
			{
				return customerFirstname;
			}

			set
			{
				customerFirstname = value;
			}
		}

		private string customerName;
		public string CustomerName
		{
			get
			{
				return customerName;
			}

			set
			{
				customerName = value;
			}
		}
		/// <summary>
		/// Trimming drops the joining space when either part is missing: a null first name and null
		/// name give "", and a first name alone gives that name with no trailing space.
		/// </summary>
		public string Nominativo
		{
			get
            {
				return (CustomerFirstname + " " + customerName).Trim();
			}
		}
		private string title;
		public string Title
		{
			get
			{
				return title;
			}

			set
			{
				title = value;
			}
		}

		private NetWorkStatusType networkStatus;
		public NetWorkStatusType NetworkStatus
		{
			get
			{
				return networkStatus;
			}

			set
			{
				networkStatus = value;
			}
		}

		private string deviceName;
		public string DeviceName
		{
			get
			{
				return deviceName;
			}

			set
			{
				deviceName = value;
			}
		}

		private string customerMobile;
		public string CustomerMobile
		{
			get
			{
				return customerMobile;
			}

			set
			{
				customerMobile = value;
			}
		}

		private string customerPhone;
		public string CustomerPhone
		{
			get
			{
				return customerPhone;
			}

			set
			{
				customerPhone = value;
			}
		}

		/// <summary>
		/// Uses the same whitespace test that ChiamaCommand applies before dialling, so the icon
		/// shows exactly when a call can be attempted.
		/// </summary>
		public bool ShowPhoneIcon
        {
			get
            {
				return (!String.IsNullOrWhiteSpace(this.CustomerMobile) || !String.IsNullOrWhiteSpace(this.CustomerPhone));
			}
        }

		private DateTime eventLocalDate;
		public DateTime EventLocalDate
		{
			get
			{
				return eventLocalDate;
			}

			set
			{
				eventLocalDate = value;
			}
		}

		private DateTime eventDate;
		public DateTime EventDate
		{
			get
			{
				return eventDate;
			}

			set
			{
				eventDate = value;
			}
		}

		private DateTime enrollDate;
		public DateTime EnrollDate
		{
			get
			{
				return enrollDate;
			}

			set
			{
				enrollDate = value;
			}
		}

		private bool showAdd;
		public bool ShowAdd
		{
			get
			{
				return showAdd;
			}

			set
			{
				showAdd = value;
			}
		}

		private DateTime? lastCommDate;
		public DateTime? LastCommDate
		{
			get
			{
				return lastCommDate;
			}

			set
			{
				lastCommDate = value;
			} 
		}

		/// <summary>
		/// Null parts concatenate as empty, so a missing DeviceName leaves a trailing " - ".
		/// </summary>
		public string NominativoUtenteImpianto
        {
			get
            {
				return Nominativo + " - " + DeviceName;
            }
        }
		public string OrarioDescrizioneEvento
        {
			get
            {
				return EventTime + " " + Description;
            }
        }
		/// <summary>
		/// Takes the first character of the trimmed Title, uppercased in the current culture: "
		/// alpha" gives "A", and a null or blank Title gives "?".
		/// </summary>
		public string NameSort
		{
			get
			{
				if (String.IsNullOrWhiteSpace(this.Title) || this.Title.Length == 0)
					return "?";
				return this.Title.Trim()[0].ToString().ToUpper();
			}
		}

		private int? customerId;
		public int? CustomerId {
			get
			{
				return customerId;
			}
			set
			{
				customerId = value;
			}
		}

		/// <summary>
		/// "t" is the current culture's short time pattern, so the text changes with the device
		/// locale.
		/// </summary>
		public string EventTime
		{
			get
			{
				return this.EventLocalDate.ToString("t");
			}
		}

		/// <summary>
		/// Builds a group header by comparing the event's calendar day with the local
		/// DateTime.Today: the same day gives OggiText, and a day that plus one equals today gives
		/// IeriText. Anything else, including two days ago or a future date, gives the culture's
		/// "M" month-and-day text.
		/// </summary>
		public string EventDateSort
		{
			get
			{
				// Today.
				if (this.EventLocalDate != null && this.EventLocalDate.Date == DateTime.Today)
					return AppResources.OggiText;

				// Yesterday.
				if (this.EventLocalDate != null && this.EventLocalDate.Date.AddDays(1) == DateTime.Today)
					return AppResources.IeriText;

				// Other.
				return this.EventLocalDate.ToString("M");
			}
		}

		/// <summary>
		/// Applies the same today, yesterday or month-and-day rule as EventDateSort, using
		/// EnrollDate.
		/// </summary>
		public string EnrollDateSort
		{
			get
			{
				// Today.
				if (this.EnrollDate != null && this.EnrollDate.Date == DateTime.Today)
					return AppResources.OggiText;

				// Yesterday.
				if (this.EnrollDate != null && this.EnrollDate.Date.AddDays(1) == DateTime.Today)
					return AppResources.IeriText;

				// Other.
				return this.EnrollDate.ToString("M");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string name)
		{
			// Copying the delegate to a local means a subscriber that detaches between the null
			// check and the call cannot cause a null invoke.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}
		public AlertItem()
		{
			this.DeleteCommand = new Command<AlertItem>(async (AlertItem parameter) => {
				// Without internet access it shows a warning and stops before the archive
				// confirmation is ever asked.
				if (Xamarin.Essentials.Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
                {
					await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.NoConnessioneText, AppResources.ContinuaText, null);
					return;
				}

				await App.dialog.ShowMessage(AppResources.ArchiviaEventoText, AppResources.ArchiviaEventoMsgText, AppResources.SiText, AppResources.NoText, async (bool obj) =>
                {
					// The request is built and sent only when the confirmation callback receives
					// true.
					if (obj)
					{
						var reqGuasti = new ReqGenerico();
						reqGuasti.Node = "";
						reqGuasti.Name = AppResources.CFBundleDisplayName;
						reqGuasti.ClientIP = "";
						reqGuasti.ClientId = Settings.ClientId;
						reqGuasti.Token = Settings.Token;
						reqGuasti.Method = "SetEventFlags";
						reqGuasti.Params = new Params();
						reqGuasti.Params.DeviceId = parameter.DeviceId;
						// StartId and EndId both equal this event's Id, so the range covers
						// exactly one event, which ArchivedStatus 1 marks archived.
						reqGuasti.Params.StartId = parameter.Id;
						reqGuasti.Params.EndId = parameter.Id;
						reqGuasti.Params.ArchivedStatus = 1;

						var resp = await App.talmenexManager.SendRequestSetEventFlags(reqGuasti);

						// A status of 999 causes exactly one resend, and the second response is
						// used whatever its status.
						if (resp.Status == 999)
						{
							resp = await App.talmenexManager.SendRequestSetEventFlags(reqGuasti);
						}
						if (resp.Status == 0)
						{
							await App.dialog.ShowMessage(AppResources.OperazioneCompletataText, AppResources.EventoArchiviatoText, AppResources.ContinuaText, () => {
								// The loop breaks right after Remove because changing the group
								// while enumerating it would invalidate the enumerator, so only
								// the first group holding the item is changed.
								foreach (var group in App.vmAlert.AlertGrouped)
								{
									if (group.Contains(parameter))
									{
										group.Remove(parameter);
										break;
									}
								}

								App.vmAlert.AlertItems.Remove(parameter);

								// Only GuastiCell and AllarmeCell lower a total; other cell types
								// leave both counters unchanged.
								switch (parameter.TipoCella)
								{
									case AlertCellaType.GuastiCell:
										App.vmHome.TotGuasti--;
										break;
									case AlertCellaType.AllarmeCell:
										App.vmHome.TotAllarmi--;
										break;
									default:
										break;
								}

								App.vmHome.refreshNumberButtons(parameter.TipoCella);
							});
						}
						else
						{
							// Status 19 posts MessageWShRefreshSetPrefsToResetToken and returns
							// without showing any error dialog.
							if (resp.Status == 19)
							{
								MessagingCenter.Send("AA", "MessageWShRefreshSetPrefsToResetToken", "whatever you want");
								return;
							}

							// Any other nonzero status shows the server's ErrMsg prefixed with the
							// method name.
							await App.dialog.ShowMessage(AppResources.RispostaNegativaText, "SetEventFlags: " + resp.ErrMsg, AppResources.ContinuaText, null);
						}
					}
				});
			});

			this.ChiamaCommand = new Command<AlertItem>(async (AlertItem parameter) => {
				try
				{
					// With neither number present the user is told no phone is available, and no
					// call is attempted.
					if (String.IsNullOrWhiteSpace(parameter.CustomerMobile) && String.IsNullOrWhiteSpace(parameter.customerPhone))
                    {
						await App.dialog.ShowMessage(AppResources.AttenzioneText, AppResources.TelefonoNonDisponibileText, AppResources.ContinuaText, null);
						return;
                    }

					try
					{
						// The mobile number takes priority, and the landline is dialled only when
						// the mobile is blank.
						if (!String.IsNullOrWhiteSpace(parameter.CustomerMobile))
							DependencyService.Get<IPhoneCall>().MakeQuickCall(parameter.CustomerMobile);
						else
							DependencyService.Get<IPhoneCall>().MakeQuickCall(parameter.customerPhone);
						return;
					}
					catch (Exception)
					{
						return;
					}
				}
				catch (Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(ex.Message, AppResources.AttenzioneText, AppResources.ContinuaText);
				}
			});

			// Sends the item as the message argument with its Title as sender, and the subscriber
			// decides what to open.
			this.EventiCommand = new Command<AlertItem>(parameter => {
				MessagingCenter.Send(parameter.Title, "MessageGoEventi", parameter);
			});

			this.AssociaCommand = new Command<AlertItem>(parameter => {
				MessagingCenter.Send(parameter.Title, "MessageAssociaCentrale", parameter);
			});

			// After a yes to the confirmation it prompts for an email-style username and sends
			// BindUserBegin for this item's DeviceId.
			this.SendCommand = new Command<AlertItem>(async parameter => {
				try
				{
					var resp = await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(new Acr.UserDialogs.ConfirmConfig()
					{
						Title = AppResources.AttenzioneText,
						CancelText = AppResources.BindNoText,
						OkText = AppResources.SiText,
						Message = AppResources.Bind_AskBind1 + Environment.NewLine + AppResources.Bind_AskBind2
					});

					if (resp)
					{
						// Show prompt for username
						var res = await Acr.UserDialogs.UserDialogs.Instance.PromptAsync(new Acr.UserDialogs.PromptConfig()
							.SetTitle(AppResources.BindTitleUtenteText)
							.SetMessage(AppResources.BindAccountUtenteText)
							.SetInputMode(Acr.UserDialogs.InputType.Email)
						);

						// A cancelled prompt or empty text ends the command with no request sent.
						if (res.Ok && res.Text.Length > 0)
						{
							var reqGen = new ReqGenerico();
							reqGen.Node = "";
							reqGen.Name = AppResources.CFBundleDisplayName;
							reqGen.ClientIP = "";
							reqGen.ClientId = Settings.ClientId;
							reqGen.Token = Settings.Token;
							reqGen.Method = "BindUserBegin";
							reqGen.Params = new Params();
							reqGen.Params.DeviceId = parameter.DeviceId;
							reqGen.Params.Username = res.Text;

							var bindUSer = await App.talmenexManager.SendRequestBindUserBegin(reqGen);

							// Unlike DeleteCommand there is no resend on 999, and any nonzero
							// status simply shows ErrMsg.
							if (bindUSer.Status == 0)
							{
								await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(AppResources.OperazioneCompletataText, AppResources.AttenzioneText, AppResources.ContinuaText);
								return;
							}

							await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(bindUSer.ErrMsg, AppResources.AttenzioneText, AppResources.ContinuaText);
						}
					}


				}
				catch (Exception ex)
				{
					// Unexpected exceptions are reported to App Center Crashes and their message
					// is shown in an alert.
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(ex.Message, AppResources.AttenzioneText, AppResources.ContinuaText);
				}
			});
		}
	}
}
