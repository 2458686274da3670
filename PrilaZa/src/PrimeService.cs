/*
 * Wraps one SDK object that talks to an alarm panel and turns its results into the app's response
 * objects. InstanziaSDK must run first, because it creates the object that every other method
 * calls. Each public method runs its SDK work on a pool task behind one shared single-slot
 * semaphore, so no two calls reach the SDK at once. Most methods use the same openConn pattern:
 * they open a connection when asked to or when none is open, and close it afterwards only if asked
 * to. Any exception is reported to App Center Crashes and turned into an error message or a null
 * response.
 */
namespace PrilaZa
{
	public class PrimeService : IP2PService
	{
		/// <summary>
		/// Modello impianto connesso
		/// </summary>
		public PanelsCentrali modelloCorrente { get; set; }

		/// <summary>
		/// Null until InstanziaSDK runs; any other method called before that throws on this field
		/// inside its try, and that path leaves a failed or null response.
		/// </summary>
		TelleVia.TalmenexPrime sdk { get; set; } = null;

		/// <summary>
		/// One permit, so it acts as a lock around every SDK call; each method takes it inside its
		/// task and gives it back in finally.
		/// </summary>
		System.Threading.Semaphore sem = new System.Threading.Semaphore(1, 1);

		public PrimeService()
		{
		}

		#region metodi p2p

		/// <summary>
		/// apre la connessione
		/// </summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespBase> OpenConnection()
		{
			// Status starts at -1, so it stays -1 if the SDK throws, and the caller gets the
			// exception message in ErrMsg.
			RespBase resp = new RespBase();
			resp.Status = -1;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					// Opens the connection every time and does not check IsConnectionOpen first,
					// unlike the openConn pattern in the methods below.
					if (sdk.OpenConnection().result == TelleVia.Result.SUCCESS)
					{
						resp.Status = 0;
						resp.ErrMsg = "Connection open";
					}
					else
					{
						resp.Status = -1;
						resp.ErrMsg = "Connection not open";
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp.ErrMsg = ex.Message;
				}
				finally
				{
					sem.Release();
				}
			});

			return resp;
		}

		/// <summary>
		/// chiude la connessione
		/// </summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespBase> CloseConnection()
		{
			RespBase resp = new RespBase();
			resp.Status = -1;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					// Both 100 ms pauses happen while the semaphore is held, so no other call can
					// reach the SDK during the close or just after it.
					System.Threading.Thread.Sleep(100);
					sdk.CloseConnection();
					System.Threading.Thread.Sleep(100);

					// Reports success whenever the SDK call does not throw, because the outcome of
					// CloseConnection is not read.
					resp.Status = 0;
					resp.ErrMsg = "Connection closed";
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp.ErrMsg = ex.Message;
				}
				finally
				{
					sem.Release();
				}
			});

			return resp;
		}

		/// <summary>
		/// istanzia SDK per la connessione (da PR500 in su anche wifi)
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="tipoLan"></param>
		/// <param name="ipAddress"></param>
		/// <param name="port"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespBase> InstanziaSDK(string user, string password, TipoLanType tipoLan, string ipAddress, int port, string code)
		{
			RespBase resp = new RespBase();
			resp.Status = -1;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					// GPRS is the fallback for any TipoLanType not matched below. PrimeOnBoard and
					// SolLan both map to ONBOARD_LAN.
					TelleVia.ConnectionType conType = TelleVia.ConnectionType.GPRS;
					if (tipoLan == TipoLanType.PrimeLan)
					{
						conType = TelleVia.ConnectionType.LAN;
					}
					else if (tipoLan == TipoLanType.PrimeOnBoard)
					{
						conType = TelleVia.ConnectionType.ONBOARD_LAN;
					}
					else if (tipoLan == TipoLanType.SolLan)
					{
						conType = TelleVia.ConnectionType.ONBOARD_LAN;
					}

					// Replaces any earlier SDK object without closing it. Only password,
					// connection type, address and port reach the constructor.
					sdk = new TelleVia.TalmenexPrime(password, conType, ipAddress, port);

					if (sdk != null)
					{
						resp.Status = 0;
					}
					else
					{
						resp.Status = -1;
						resp.ErrMsg = "Check entered data";
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp.ErrMsg = ex.Message;
				}
				finally
				{
					sem.Release();
				}
			});

			return resp;
		}

		/// <summary>
		/// metodo per verificare il codice utente
		/// </summary>
		/// <param name="openConn"></param>
		/// <param name="Codutente"></param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespBase> CheckCodicePin(bool openConn, string Codutente)
		{
			RespBase resp = new RespBase();
			resp.Status = -1;

			bool connAperta = false;

			// The lambda here is async, so StartNew returns a Task that wraps the lambda's own
			// task. The await waits on that outer task.
			await System.Threading.Tasks.Task.Factory.StartNew(async () =>
			{
				try
				{
					sem.WaitOne();

					TelleVia.Outcome outcome = null;
					// Example: with openConn false and a connection already open, a SUCCESS
					// outcome is built locally, no open takes place, and the finally block does
					// not close. With openConn false and no connection, one is opened and left
					// open for later calls.
					if (openConn || !sdk.IsConnectionOpen())
						outcome = sdk.OpenConnection();
					else
					{
						outcome = new TelleVia.Outcome();
						outcome.result = TelleVia.Result.SUCCESS;
					}

					if (outcome.result == TelleVia.Result.SUCCESS)
					{
						// Marks that a connection is in use, so the finally block closes it only
						// when openConn also asked for that.
						connAperta = true;
						// Verifica codice: the panel looks it up among the user codes (isInstaller 0); element 0 = found
						var confirmresultBase = sdk.Change_Pin(Codutente, Codutente, 0, false);
						if (confirmresultBase.outcome.result == TelleVia.Result.SUCCESS && (int)confirmresultBase.element == 0)
						{
							resp.Status = 0;
							resp.ErrMsg = "Code correct";
						}
						else
						{
							// Falls back to "Wrong code" when the SDK gives no error description,
							// for example when the call succeeded but element was not 0.
							resp.ErrMsg = confirmresultBase.outcome.error.errorDescription ?? "Wrong code";
						}
					}
					else
					{
						resp.Status = -1;
						resp.ErrMsg = "Connection not open";
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					// On an exception the caller gets null instead of a response with an error
					// message.
					resp = null;
				}
				finally
				{
					if (openConn && sdk != null && connAperta)
					{
						sdk.CloseConnection();
					}
					sem.Release();
				}
			});
			return resp;
		}


		/// <summary>
		/// recupera informazioni sul pannello
		/// </summary>
		/// <param name="openConn"></param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespPanelInfo> GetPanelInfo(bool openConn)
		{
			// Stays null unless both the connection and Panel_Info succeed, so callers get null
			// for a failed open, a failed query or an exception alike.
			RespPanelInfo resp = null;

			bool connAperta = false;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					TelleVia.Outcome outcome = null;
					if (openConn || !sdk.IsConnectionOpen())
						outcome = sdk.OpenConnection();
					else
					{
						outcome = new TelleVia.Outcome();
						outcome.result = TelleVia.Result.SUCCESS;
					}

					if (outcome.result == TelleVia.Result.SUCCESS)
					{
						connAperta = true;

						TelleVia.PanelInfo resultPanel = sdk.Panel_Info(false);
						if (resultPanel.outcome.result == TelleVia.Result.SUCCESS)
						{
							resp = new RespPanelInfo();
							// Defaults to Sconosciuta, so any model outside the five cases below
							// is stored as unknown, both here and in modelloCorrente.
							resp.modelEnum = PanelsCentrali.Sconosciuta;
							switch (resultPanel.modelEnum)
							{
								case TelleVia.Panels.PR060:
									resp.modelEnum = PanelsCentrali.PR060;
									break;
								case TelleVia.Panels.PR120:
									resp.modelEnum = PanelsCentrali.PR120;
									break;
								case TelleVia.Panels.PR240:
									resp.modelEnum = PanelsCentrali.PR240;
									break;
								case TelleVia.Panels.PR500:
									resp.modelEnum = PanelsCentrali.PR500;
									break;
								case TelleVia.Panels.SOL30:
									resp.modelEnum = PanelsCentrali.SOL30;
									break;
								default:
									break;
							}
							// Updates the shared modelloCorrente on every successful read, so the
							// latest call wins.
							modelloCorrente = resp.modelEnum;

							resp.serialNumber = resultPanel.serialNumber;
							resp.firmwareVer = resultPanel.firmwareVer;
						}
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp = null;
				}
				finally
				{
					if (openConn && sdk != null && connAperta)
					{
						sdk.CloseConnection();
					}
					sem.Release();
				}
			});

			return resp;
		}

		/// <summary>
		/// metodo per verificare il codice pin installatore
		/// </summary>
		/// <param name="pin"></param>
		/// <param name="openConn"></param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespBase> CheckInstallerPin(string pin, bool openConn)
		{
			RespBase resp = new RespBase();

			bool connAperta = false;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					TelleVia.Outcome outcome = null;
					if (openConn || !sdk.IsConnectionOpen())
						outcome = sdk.OpenConnection();
					else
					{
						outcome = new TelleVia.Outcome();
						outcome.result = TelleVia.Result.SUCCESS;
					}

					if (outcome.result == TelleVia.Result.SUCCESS)
					{
						// Status becomes 0 as soon as the connection opens, even if Change_Pin
						// then fails. A caller must look at Data or ErrMsg to see the PIN result.
						// If the open fails, Status keeps whatever value RespBase starts with.
						resp.Status = 0;
						connAperta = true;
						// Cambio pin
						var confirmresultBase = sdk.Change_Pin(pin, pin, 3, false);
						if (confirmresultBase.outcome.result == TelleVia.Result.SUCCESS)
						{
							// Returns the SDK's element as text and does not judge it here. This
							// differs from CheckCodicePin, which requires element 0.
							resp.Data = confirmresultBase.element.ToString();
						}
						else
						{
							resp.ErrMsg = confirmresultBase.outcome.error.errorDescription;
						}
					}
					else
					{
						resp.ErrMsg = outcome.error.errorDescription;
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp = null;
				}
				finally
				{
					if (openConn && sdk != null && connAperta)
					{
						sdk.CloseConnection();
					}
					sem.Release();
				}
			});
			return resp;
		}

		/// <summary>
		/// avvia la ricerca delle reti wifi
		/// </summary>
		/// <param name="openConn"></param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespGetWifiNetworks> GetWifiNetworks(bool openConn)
		{
			RespGetWifiNetworks resp = new RespGetWifiNetworks();

			bool connAperta = false;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					TelleVia.Outcome outcome = null;
					if (openConn || !sdk.IsConnectionOpen())
						outcome = sdk.OpenConnection();
					else
					{
						outcome = new TelleVia.Outcome();
						outcome.result = TelleVia.Result.SUCCESS;
					}

					if (outcome.result == TelleVia.Result.SUCCESS)
					{
						resp.Status = 0;
						connAperta = true;

						// The 10000 goes straight to the SDK as its first argument. On success
						// each network from the result is copied into resp.Data in the SDK's
						// order.
						var networks = sdk.Get_Wifi_Networks(10000, false);
						if (networks.outcome.result == TelleVia.Result.SUCCESS)
						{
							// The result is enumerated directly, so its items are what fill the
							// list. A successful call with no items leaves Data empty.
							foreach (var item in networks)
							{
								resp.Data.Add(new WifiNetworkItem(item.ssid, item.encryptionMethod, item.strength, item.macAddress));
							}
						}
						else
						{
							resp.ErrMsg = networks.outcome.error.errorDescription;
						}
					}
					else
					{
						resp.ErrMsg = outcome.error.errorDescription;
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp = null;
				}
				finally
				{
					if (openConn && sdk != null && connAperta)
					{
						sdk.CloseConnection();
					}
					sem.Release();
				}
			});

			return resp;
		}

		/// <summary>
		/// imposta credenziali rete wifi pannello
		/// </summary>
		/// <param name="openConn"></param>
		/// <param name="ssid"></param>
		/// <param name="password"></param>
		/// <param name="bssid"></param>
		/// <param name="dhcp"></param>
		/// <param name="ip"></param>
		/// <param name="subnet"></param>
		/// <param name="gateway"></param>
		/// <param name="dns"></param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<RespManageWifi> ManageWifi(bool openConn, string ssid, string password, string bssid, bool dhcp = true, string ip = "", string subnet = "", string gateway = "", string dns = "")
		{
			RespManageWifi resp = new RespManageWifi();

			bool connAperta = false;

			await System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					sem.WaitOne();

					TelleVia.Outcome outcome = null;
					if (openConn || !sdk.IsConnectionOpen())
						outcome = sdk.OpenConnection();
					else
					{
						outcome = new TelleVia.Outcome();
						outcome.result = TelleVia.Result.SUCCESS;
					}

					if (outcome.result == TelleVia.Result.SUCCESS)
					{
						// Status is set to 0 once connected and is changed back to -1 only if
						// Manage_Wifi itself fails. A failed open leaves Status as constructed and
						// only fills ErrMsg.
						resp.Status = 0;
						connAperta = true;

						// Passes the static IP fields on together with dhcp; their defaults are
						// empty strings.
						var result = sdk.Manage_Wifi(0x0002, 0x0052, ssid, password, bssid, false, dhcp, ip, subnet, gateway, dns);
						if (result.outcome.result == TelleVia.Result.SUCCESS)
						{
							// On success Data holds the SDK's element cast to int.
							resp.Data = (int)result.element;
						}
						else
						{
							resp.Status = -1;
							resp.ErrMsg = result.outcome.error.errorDescription;
						}
					}
					else
					{
						resp.ErrMsg = outcome.error.errorDescription;
					}
				}
				catch (System.Exception ex)
				{
					Microsoft.AppCenter.Crashes.Crashes.TrackError(ex);
					resp = null;
				}
				finally
				{
					// Closes only a connection this call asked to manage. A connection opened here
					// with openConn false stays open for later calls.
					if (openConn && sdk != null && connAperta)
					{
						sdk.CloseConnection();
					}
					sem.Release();
				}
			});

			return resp;
		}

		#endregion
	}
}
