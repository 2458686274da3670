/*
 * Keeps a WebSocket link to the server alive from a timer and passes selected pushed events on to
 * the app. Each timer tick, 2 seconds after construction and then every 60 seconds, goes through
 * SendMessageAsync, which sends "@" over an open socket or otherwise calls ConnectToServerAsync to
 * open a new ClientWebSocket and start a background receive loop. StopSocketAsync halts the timer
 * and cancels the link, and RestoreSocketAsync re-arms the timer so a later tick reconnects.
 * Connect, send and stop errors are caught and reported through Crashes.TrackError.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;


namespace PrilaZa.Data
{
	public class WebSocketAsyncClient
	{
		 ClientWebSocket client;
		  /// <summary>
		  /// The token sources are recreated just before the client on each connect, so a non-null
		  /// client means they are all set.
		  /// </summary>
		  CancellationTokenSource ctsClose;
		  CancellationTokenSource ctsClient;
		  CancellationTokenSource ctsClientReceive;
		  CancellationTokenSource ctsClientSend;
		  Timer timer;
		public WebSocketAsyncClient()
		{
			// The first tick, 2 seconds in, connects; later ticks send the "@" keepalive or
			// reconnect.
			this.timer = new Timer(async e => { await SendMessageAsync("@"); }, null, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(60));
		}

		public void RestoreSocketAsync()
		{
			// Connects nothing itself; the tick 2 seconds later does.
			this.timer.Change(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(60));
		}

		public async Task StopSocketAsync()
		{
			try
			{
				// -1 disables the timer so no tick reconnects after the stop.
				this.timer.Change(-1, -1);
				if (this.client != null && this.ctsClient != null)
				{
					if (this.ctsClientReceive != null)
					{
						this.ctsClientReceive.Cancel();
					}
					this.ctsClient.Cancel();
					if (this.client.State == WebSocketState.Open)
					{
						await this.client.CloseAsync(WebSocketCloseStatus.NormalClosure, "Chiusura client", this.ctsClose.Token);
					}
				}
			}
			catch (Exception eii)
			{
				Crashes.TrackError(eii, new System.Collections.Generic.Dictionary<string, string>{ { "metodo", "StopSocketAsync" } });
			}
		}

		public bool IsConnected
		{
			get
			{
				if (this.client != null && this.client.State == WebSocketState.Open)
				{
					return true;
				}
				return false;
			}
		}

		public WebSocketState GetState
		{
			get
			{
				if (this.client != null)
				{
					return this.client.State;
				}
				return WebSocketState.Aborted;
			}
		}

		private async Task ConnectToServerAsync()
		{
			try
			{
				// The ReqWebSocketStart constructor already creates Params, so this nested
				// initializer only sets Brand on it.
				var pp = new ReqWebSocketStart
				{
					Node = "",
					Name = Resx.AppResources.CFBundleDisplayName,
					ClientIP = string.Empty,
					Method = "WebSocketStart",
					ClientId = Settings.ClientId,
					Context = "intrusion",
					Token = Settings.Token,
					Params = { Brand = 0 }
				};

				var data = System.Net.WebUtility.UrlEncode(JsonConvert.SerializeObject(pp));

				// The URL-encoded request JSON, including the token and client id, goes into
				// App.WSUrl through string.Format.
				var uri = new Uri(string.Format(App.WSUrl, data));
				try
				{
					if (this.client != null)
					{
						this.client.Abort();
						this.client.Dispose();
					}
				}
				catch (Exception abortError)
				{
					Crashes.TrackError(abortError, new System.Collections.Generic.Dictionary<string, string>{ { "metodo", "client abort" } });
				}
				this.ctsClose = new CancellationTokenSource();
				this.ctsClient = new CancellationTokenSource();
				this.ctsClientReceive = new CancellationTokenSource();
				this.ctsClientSend = new CancellationTokenSource();
				this.client = new ClientWebSocket();
			
				await this.client.ConnectAsync(uri, this.ctsClient.Token);
				
				// A change of IsConnected is signalled only here, after a successful connect; no
				// event is raised when the socket drops.
				this.OnPropertyChanged("IsConnected");
				// StartNew with an async lambda completes when the lambda first awaits, so this
				// await returns while the loop keeps running.
				await Task.Factory.StartNew(async () =>
				{
					while (true)
					{
						// A closed socket ends the loop: while a token is stored the timer
						// reconnects it; with no token it stops the socket first.
						if (!this.IsConnected)
						{
							if (!string.IsNullOrWhiteSpace(Settings.Token))
							{
								break;
							}
							await this.StopSocketAsync();
							break;
						}
						// Frames of any size are read in 4096-byte chunks; the chunks are
						// gathered until the end of the message, then decoded and parsed together.
						var buffer = new ArraySegment<byte>(new byte[4096]);
						var messageData = new System.Collections.Generic.List<byte>();
						WebSocketReceiveResult result;
						do
						{
							result = await this.client.ReceiveAsync(buffer, this.ctsClientReceive.Token);
							// Offset is 0 here, so this copies the bytes just read; reads of 4096,
							// 4096 and 1808 bytes, for example, build one 10000-byte message.
							var messageBytes = buffer.Skip(buffer.Offset).Take(result.Count).ToArray();
							messageData.AddRange(messageBytes);
							if (!result.EndOfMessage)
							{
								continue;
							}
							string messageText = System.Text.Encoding.UTF8.GetString(messageData.ToArray());
							// continue jumps to the do-while condition, which exits once
							// EndOfMessage is true, so the outer loop starts over with a fresh
							// list.
							if (string.IsNullOrWhiteSpace(messageText) || messageText == "@")
							{
								continue;
							}
							try
							{
								var message = JsonConvert.DeserializeObject<RespWebSocket>(messageText);
								if (message.Data == null)
								{
									continue;
								}

								// Only STD events of category VIRT_PULSANTE reach subscribers;
								// other messages are dropped.
								if (message.Data.Type == "STD" && message.Data.Category == "VIRT_PULSANTE")
								{
									Xamarin.Forms.MessagingCenter.Send("UPDATE", "ReceiveWSMessage", message.Data);
								}
							}
							catch (Exception exx)
							{
								// The raw text goes with the report, and reading carries on with
								// the next message.
								Crashes.TrackError(exx, new System.Collections.Generic.Dictionary<string, string>{ { "metodo", "deserialize" } },
									ErrorAttachmentLog.AttachmentWithText(messageText, "webscoket.txt"));
							}
						} while (!result.EndOfMessage);
					}
				}, this.ctsClientReceive.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
			}
			catch (Exception exx)
			{
				// A failed connect leaves the socket not Open, so the next tick tries again.
				Crashes.TrackError(exx, new System.Collections.Generic.Dictionary<string, string>{ { "metodo", "ConnectToServerAsync" } });
			}
		}

		private async Task SendMessageAsync(string message)
		{
			try
			{
				if (this.IsConnected)
				{
					if (this.client.State == WebSocketState.Open ||
					    this.client.State == WebSocketState.CloseReceived)
					{
						var messageBytes = System.Text.Encoding.UTF8.GetBytes(message);
						var buffer = new ArraySegment<byte>(messageBytes);
						await this.client.SendAsync(buffer, WebSocketMessageType.Text, true, this.ctsClientSend.Token);
						return;
					}
				}
				// Reached when the socket is not open, so a keepalive tick doubles as a reconnect.
				await this.ConnectToServerAsync();
			}
			catch (Exception sendError)
			{
				Crashes.TrackError(sendError, new System.Collections.Generic.Dictionary<string, string>{ { "metodo", "SendMessageAsync" } });
			}
		}

		#region INotifyPropertyChanged
    
		public event PropertyChangedEventHandler PropertyChanged;

		void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}

	public class IpResult
	{
		public string Ip { get; set; }
	}

    public class ReqWebSocketStart : ReqBase
    {
        public ParamsWebSocketStart Params { get; set; }

		public ReqWebSocketStart()
        {
            this.Params = new ParamsWebSocketStart();
        }
	}

    public class ParamsWebSocketStart
    {
        public int Brand { get; set; }
    }
}
