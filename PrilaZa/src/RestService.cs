/*
 * Sends the app's requests to its remote services and reports failures as status codes on the
 * returned object instead of as thrown exceptions. Most methods serialize a request object to
 * JSON. They either place it in the query of App.RestUrl with a GET or post it as the form field
 * req to a POST URL, then deserialize the body into the matching response type and let
 * GetErrorByCode replace known error codes with localized text. An HttpRequestException becomes
 * Status 999, other exceptions become -1, and the HttpResponseMessage is disposed in finally.
 * Methods with a tryRenew flag answer Status 27 by calling SendRenewToken, storing the new token
 * in the request and in Settings.Token, and resending once with tryRenew false. Most calls share
 * one HttpClient, while the push, preference, upload, activation and geocoding calls each create
 * their own.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using PrilaZa.Resx;
using PrilaZa.Data.RemoteType.Response;
using PrilaZa.Data.RemoteType.Request;
using Microsoft.AppCenter.Crashes;
using System.Threading;
using Microsoft.AppCenter.Analytics;

namespace PrilaZa
{
	/// <summary>
	/// Implements IRestService with one method per remote operation. Each method builds a fresh
	/// response object, so results are not shared between calls. The shared state is the client
	/// field and Settings.Token, which renewals overwrite.
	/// </summary>
	public class RestService : IRestService
	{
		/// <summary>
		/// Used by every method that does not create its own HttpClient, so its timeout and
		/// CancelRequests reach only those calls.
		/// </summary>
		HttpClient client;
		public RestService()
		{
			client = new HttpClient();
			// A request with no answer within 90 seconds is cancelled with a
			// TaskCanceledException, which derives from OperationCanceledException. Most methods
			// report it through their general catch as Status -1; the few with a dedicated
			// OperationCanceledException catch show a localized cancelled message instead.
			client.Timeout = TimeSpan.FromSeconds(90);
		}
		/// <summary>
		/// Aborts every request still in flight on the shared client, and the awaiting methods then
		/// see an OperationCanceledException. Posts made on the per-call clients of SendSubscribe,
		/// SendResetBadge, SendSetPrefs, SendLocationFromCords, UploadImageAsync and SendActivate
		/// are not affected.
		/// </summary>
		public void CancelRequests()
		{
			client.CancelPendingRequests();
			Console.WriteLine("Requests canceled");
		}
		/// <summary>
		/// Posts the request as JSON in the form field req, always to App.DataRestUrlPost, and
		/// parses the reply as a RespReadRaw held in a RespBase variable. With tryRenew true, a
		/// Status of 27 leads to one token renewal and one resend with false. Example: the first
		/// reply is 27, renewal answers 0 with a new token, the resend answers 0, and the caller
		/// receives that second response.
		/// </summary>
		public async Task<RespBase> SendDirectOpen(ReqDirectOpen richiesta, bool tryRenew)
		{
			// Starts as an empty response so the error branches below have an object to fill even
			// when no body was parsed.
			var resp = new RespBase();
			// Declared outside the try so that finally can dispose it whether the request, the
			// read or the parsing throws.
			HttpResponseMessage response = null;
			try
			{
				// NullValueHandling.Ignore leaves null properties out of the JSON instead of
				// writing them as null.
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// The body is form-encoded with a single field named req. FormUrlEncodedContent
				// percent-encodes the JSON, so quotes and braces reach the server intact.
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "req", serialRequest )
				});
				response = await client.PostAsync(App.DataRestUrlPost, content);
				if (response.IsSuccessStatusCode)
				{
					// Only a 2xx reply is parsed. The deserialized object replaces the empty one,
					// so Status and ErrMsg now come from the server.
					resp = JsonConvert.DeserializeObject<RespReadRaw>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						// GetErrorByCode swaps the server text for a localized message when the
						// code is a listed ResultCode; for any other code it returns the server's
						// ErrMsg unchanged.
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					// A non-2xx reply has no parsed body, so Status still holds the empty
					// response's value. If that is 0 it is forced to -1 so the failure cannot be
					// read as success.
					if (resp.Status == 0)
						resp.Status = -1;

					// The HTTP reason phrase is preferred, for example Not Found on a 404. The
					// localized fallback covers replies that carry no phrase.
					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				// Connection, DNS and similar transport failures are reported to App Center
				// Crashes and mapped to 999, which callers can tell apart from server error codes.
				// This catch has to stay before catch (Exception); the compiler rejects a more
				// specific catch placed after a general one.
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				// Everything else ends up here as Status -1 with the exception text, including a
				// body that is not valid JSON and a cancellation by timeout or by CancelRequests.
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				// Disposing the message frees its connection for the shared client. By this point
				// any body that was needed has already been read into a string.
				if (response != null)
					response.Dispose();
			}
			// The renewal check runs after finally, so the first response is disposed before the
			// second request goes out.
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					// SendRenewToken builds its own request from Settings.Token and
					// Settings.ClientId; nothing from richiesta is sent with it.
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						// The new token is written to both places. The request needs it so the
						// resend carries it, and Settings needs it so later calls and later
						// renewals start from it.
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// Passing false ends the recursion. If the resend also answers 27, that
						// second response is returned as it is.
						return await SendDirectOpen(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Same flow as SendDirectOpen, applied to a close request: the JSON goes in the form field
		/// req to App.DataRestUrlPost, the reply is parsed as RespReadRaw, and known codes are
		/// localized. A Status of 27 leads to at most one renewal and one resend.
		/// </summary>
		public async Task<RespBase> SendDirectClose(ReqDirectClose richiesta, bool tryRenew)
		{
			var resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "req", serialRequest )
				});
				// The URL does not depend on the request's content, unlike the Prime methods that
				// choose between two POST URLs.
				response = await client.PostAsync(App.DataRestUrlPost, content);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespReadRaw>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}

			// The request is resent only when Status is exactly 27 and tryRenew is true. For any
			// other code, including 999 and -1, the response is returned without a second attempt.
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						// Settings.Token changes here, so other calls built afterwards from
						// Settings already use the renewed token.
						Settings.Token = respRenew.Data.Token;
						return await SendDirectClose(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Overload that allows one token renewal. Callers that must not start a renewal use the
		/// two-argument form with false.
		/// </summary>
		public async Task<RespReadRaw> SendPrimeWrite(ReqPrimeWrite richiesta)
		{

			return await SendPrimeWrite(richiesta, true);
		}
		/// <summary>
		/// Same pipeline as SendDirectOpen, except that the URL is chosen per request.
		/// App.RestUrlPost is the default, and App.DataRestUrlPost is used when Params.Handle holds
		/// non-blank text. Example: a Handle that is null, empty or only spaces posts to
		/// RestUrlPost, while a Handle with a value posts to DataRestUrlPost. A resend after
		/// renewal makes the same choice from the same Handle.
		/// </summary>
		public async Task<RespReadRaw> SendPrimeWrite(ReqPrimeWrite richiesta, bool tryRenew)
		{
			var resp = new RespReadRaw();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "req", serialRequest )
				});
				string sUrl = App.RestUrlPost;
				// Requires richiesta.Params to be set. If it is null, the NullReferenceException
				// is caught below and returned as Status -1 before anything is sent.
				if (!string.IsNullOrWhiteSpace(richiesta.Params.Handle))
				{
					sUrl = App.DataRestUrlPost;
				}
				// The shared client is used, so the 90 second timeout and CancelRequests apply to
				// this write.
				response = await client.PostAsync(sUrl, content);
				if (response.IsSuccessStatusCode)
				{
					// Only the JSON envelope is parsed here. Unlike SendPrimeRead and
					// SendPrimeCommand, no Base64 payload is decoded.
					resp = JsonConvert.DeserializeObject<RespReadRaw>(await response.Content.ReadAsStringAsync());
					//errore?
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// The resend carries the renewed token in richiesta, and the URL is chosen
						// again from the unchanged Handle.
						return await SendPrimeWrite(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Overload that allows one token renewal; Punt is passed through as the output buffer.
		/// </summary>
		public async Task<RespReadRaw> SendPrimeRead(ReqPrimeRead richiesta, byte[] Punt)
		{
			return await SendPrimeRead(richiesta, Punt, true);
		}
		/// <summary>
		/// On Status 0, decodes the Base64 text in Data into resp.PuntApp and copies it into the
		/// caller's buffer Punt, so Punt is an output filled in place. Only min(PuntApp.Length,
		/// Punt.Length) bytes are written, starting at index 0, and the rest of Punt keeps its old
		/// contents. URL choice by Params.Handle and the single renewal work as in SendPrimeWrite.
		/// </summary>
		public async Task<RespReadRaw> SendPrimeRead(ReqPrimeRead reqRead, byte[] Punt, bool tryRenew)
		{
			RespReadRaw resp = new RespReadRaw();
			HttpResponseMessage response = null;
			try
			{
				// Serialized with default settings, so null properties are written as explicit
				// nulls instead of being omitted as in the other methods.
				var serialRequest = JsonConvert.SerializeObject(reqRead);
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "req", serialRequest )
				});
				string sUrl = App.RestUrlPost;
				// The URL choice here also requires reqRead.Params to be non-null; a null Params
				// ends as Status -1.
				if (!string.IsNullOrWhiteSpace(reqRead.Params.Handle))
				{
					sUrl = App.DataRestUrlPost;
				}
				response = await client.PostAsync(sUrl, content);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespReadRaw>(await response.Content.ReadAsStringAsync());
					if (resp.Status == 0)
					{
						// FromBase64String throws FormatException on malformed text and
						// ArgumentNullException on a null Data. Both land in the general catch as
						// Status -1, with Punt untouched.
						resp.PuntApp = System.Convert.FromBase64String(resp.Data);
						// Example with a 4-byte Punt: a 6-byte payload fills Punt[0..3] and drops
						// the last 2 bytes, while a 2-byte payload fills Punt[0..1] and leaves
						// Punt[2..3] as they were.
						if (resp.PuntApp.Length >= Punt.Length)
						{
							for (int k = 0; k < Punt.Length; k++)
							{
								Punt[k] = resp.PuntApp[k];
							}
						}
						else
						{
							if (resp.PuntApp.Length < Punt.Length)
							{
								// Copying up to PuntApp.Length keeps the index inside the shorter
								// payload, so the loop cannot run past it.
								for (int k = 0; k < resp.PuntApp.Length; k++)
								{
									Punt[k] = resp.PuntApp[k];
								}
							}
						}
					}
					else
					{
						// Punt is not written when Status is non-zero; only the message is
						// translated.
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						reqRead.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// Punt is passed on, so a successful resend writes into the same caller
						// buffer.
						return await SendPrimeRead(reqRead, Punt, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Overload that allows one token renewal; bAnswer receives the decoded answer.
		/// </summary>
		public async Task<RespBase> SendPrimeCommand(ReqPrimeCommand richiesta, byte[] bAnswer)
		{
			return await SendPrimeCommand(richiesta, bAnswer, true);
		}
		/// <summary>
		/// Sends a command and, on Status 0, copies the decoded Base64 answer into bAnswer from
		/// index 0. The reply is parsed as RespBase, whose Data string carries the payload. URL
		/// choice by Params.Handle and the single renewal follow SendPrimeWrite.
		/// </summary>
		public async Task<RespBase> SendPrimeCommand(ReqPrimeCommand richiesta, byte[] bAnswer, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "req", serialRequest )
				});
				string sUrl = App.RestUrlPost;
				if (!string.IsNullOrWhiteSpace(richiesta.Params.Handle))
				{
					sUrl = App.DataRestUrlPost;
				}
				response = await client.PostAsync(sUrl, content);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status == 0)
					{
						// An empty Data decodes to an empty array, and the copy then writes
						// nothing.
						var dataArr = System.Convert.FromBase64String(resp.Data);
						// Array.CopyTo needs bAnswer to be at least as long as the decoded answer.
						// A longer answer throws ArgumentException, which ends as Status -1. Bytes
						// past the decoded length keep their old values; for example, an 8-byte
						// bAnswer with a 5-byte answer leaves bAnswer[5..7] unchanged.
						dataArr.CopyTo(bAnswer, 0);
					}
					else
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				// This general catch only sets the message and -1. It sends no App Center crash
				// report, unlike the HttpRequestException catch above it.
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// Both bAnswer and the renewed request are passed to the resend, so its
						// answer lands in the same buffer.
						return await SendPrimeCommand(richiesta, bAnswer, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Registers a push token by posting appid, the trimmed token and class as separate form
		/// fields to App.SubscribeUrl; no JSON req field is used. There is no tryRenew flag and no
		/// GetErrorByCode call, so the server's Status and ErrMsg reach the caller unchanged.
		/// </summary>
		public async Task<RespBase> SendSubscribe(ReqSubscribe richiesta)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				// Trim removes surrounding whitespace from the push token. A null PushToken throws
				// before any request and comes back as Status -1.
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "appid", richiesta.AppId ),
					new KeyValuePair<string, string>( "token", richiesta.PushToken.Trim() ),
					new KeyValuePair<string, string>( "class", richiesta.Classe ),
				});

				// A separate HttpClient used only for this call, so the shared 90 second timeout
				// and CancelRequests do not apply to it; it runs on the library's default timeout.
				var hc = new HttpClient();
				response = await hc.PostAsync(App.SubscribeUrl, content);
				if (response.IsSuccessStatusCode)
				{
					// On success the parsed object is returned without translating its codes.
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}

			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}

		/// <summary>
		/// Posts appid and the trimmed push token to App.SetBadgeUrl on its own HttpClient. Like
		/// SendSubscribe, it neither translates error codes nor renews the token.
		/// </summary>
		public async Task<RespBase> SendResetBadge(ReqResetBadge richiesta)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{

				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "appid", richiesta.AppId ),
					new KeyValuePair<string, string>( "token", richiesta.PushToken.Trim() )
				});

				// The per-call client is separate from the shared client, so CancelRequests cannot
				// abort this post.
				var hc = new HttpClient();
				response = await hc.PostAsync(App.SetBadgeUrl, content);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}

			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}

		/// <summary>
		/// Posts push preferences as form fields: the client id goes in username and the session
		/// token in password. Codes are not translated, but a Status of 27 with tryRenew true
		/// triggers one renewal, after which richiesta.Token holds the new value.
		/// </summary>
		public async Task<RespBase> SendSetPrefs(ReqSetPrefs richiesta, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{

				// The password field is filled from richiesta.Token, which is the field the
				// renewal below overwrites.
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "appid", richiesta.AppId ),
					new KeyValuePair<string, string>( "token", richiesta.PushToken.Trim() ),
					new KeyValuePair<string, string>( "username", richiesta.ClientId ),
					new KeyValuePair<string, string>( "password", richiesta.Token )
				});

				var hc = new HttpClient();
				response = await hc.PostAsync(App.SetPrefsUrl, content);
				if (response.IsSuccessStatusCode)
				{
					// The server's own ErrMsg is kept as it is, since this method does not call
					// GetErrorByCode.
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}

			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// The resend rebuilds the form, so the password field now carries the
						// renewed token.
						return await SendSetPrefs(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Registers this client with a GET that carries the JSON request in the query of
		/// App.RestUrl. Around the call it sends App Center Analytics events: the request identity,
		/// the parsed result, and the reason phrase of a failed HTTP reply. Each event is wrapped
		/// in its own empty catch, so a failure while logging cannot stop the registration.
		/// </summary>
		public async Task<RespRegisterClient> SendRegisterClient(ReqGenerico richiesta, bool tryRenew)
		{
			RespRegisterClient resp = new RespRegisterClient();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				try
				{
					// Reading richiesta.Params.ClientName throws if Params is null. The empty
					// catch keeps that from aborting the call at this point.
					Analytics.TrackEvent("SendRegisterClient Req", new Dictionary<string, string>
					{
						{ "ClientId", richiesta.ClientId},
						{ "ClientName", richiesta.Params.ClientName },
						{ "Username", richiesta.Params.Username }
					});
				}
				catch (Exception)
				{

				}

				// string.Format puts the JSON at the placeholder in App.RestUrl. Braces inside the
				// JSON cause no format error because only the format string is scanned for them.
				// This method does not percent-encode the JSON before Uri parses it.
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespRegisterClient>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
					try
					{
						// Logged after GetErrorByCode, so for a known code ErrMsg is already the
						// localized text.
						Analytics.TrackEvent("SendRegisterClient Resp", new Dictionary<string, string>
						{
							{ "Status", resp.Status.ToString() },
							{ "ErrMsg", resp.ErrMsg }
						});
					}
					catch (Exception)
					{
					}

				}
				else
				{
					try
					{
						// Sent before Status and ErrMsg are filled, so it records the raw reason
						// phrase, which may be null.
						Analytics.TrackEvent("SendRegisterClient", new Dictionary<string, string>
						{
							{ "Response Fallita", response.ReasonPhrase },
						});
					}
					catch (Exception)
					{

					}

					// As in the other methods, an unparsed failure is forced away from 0 so it is
					// not read as success.
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// The resend uses the renewed token and is reported to Analytics again as
						// a new request.
						return await SendRegisterClient(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Generic GET call. The Method argument overwrites richiesta.Method before serialization,
		/// so one ReqGenerico can call any server method whose reply fits RespBase. Example: Method
		/// set to a server method name replaces whatever name the request held before.
		/// </summary>
		public async Task<RespBase> SendMetodoGenerico(string Method, ReqGenerico richiesta, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				// Assigned inside the try, so a null richiesta fails here and is returned as
				// Status -1 instead of throwing to the caller.
				richiesta.Method = Method;
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						// Method is passed again on the resend, which rewrites the same value
						// before serializing.
						return await SendMetodoGenerico(Method, richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Authenticates through a GET with the JSON request in the query and parses a
		/// RespAuthenticate. Error mapping and the single renewal on Status 27 follow the pattern
		/// described for SendDirectOpen.
		/// </summary>
		public async Task<RespAuthenticate> SendAuthenticate(ReqGenerico richiesta, bool tryRenew)
		{
			RespAuthenticate resp = new RespAuthenticate();
			HttpResponseMessage response = null;
			try
			{

				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// The parsed RespAuthenticate replaces the empty one; a non-zero Status then
					// receives the localized text if GetErrorByCode knows the code.
					resp = JsonConvert.DeserializeObject<RespAuthenticate>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendAuthenticate(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches user information through a GET and parses RespGetUserInfo. Failed HTTP replies
		/// become -1 with the reason phrase, and a 27 triggers one renewal when tryRenew is true.
		/// </summary>
		public async Task<RespGetUserInfo> SendGetUserInfo(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetUserInfo resp = new RespGetUserInfo();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// A body that is not valid JSON throws here and is returned as Status -1 with
					// the Json.NET message.
					resp = JsonConvert.DeserializeObject<RespGetUserInfo>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetUserInfo(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches a count of new events through a GET and parses RespCountNewEvents, with the
		/// shared error mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespCountNewEvents> SendCountNewEvents(ReqGenerico richiesta, bool tryRenew)
		{
			RespCountNewEvents resp = new RespCountNewEvents();
			String serialRequest = null;
			Uri uri = null;
			HttpResponseMessage response = null;
			try
			{
				serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// Only a 2xx reply reaches this parse; other replies keep the empty object
					// with Status -1.
					resp = JsonConvert.DeserializeObject<RespCountNewEvents>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendCountNewEvents(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches event counts per device through a GET and parses RespCountDeviceEvents. Failures
		/// and renewal behave as in SendCountNewEvents.
		/// </summary>
		public async Task<RespCountDeviceEvents> SendCountDeviceEvents(ReqGenerico richiesta, bool tryRenew)
		{
			RespCountDeviceEvents resp = new RespCountDeviceEvents();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespCountDeviceEvents>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendCountDeviceEvents(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches the customer list through a GET and parses RespGetCustomers, with the shared
		/// error mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespGetCustomers> SendGetCustomers(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetCustomers resp = new RespGetCustomers();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetCustomers>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetCustomers(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Same call shape as SendGetCustomers, but the reply is parsed as RespGetCustomersCopia.
		/// The server method comes from richiesta.Method as set by the caller.
		/// </summary>
		public async Task<RespGetCustomersCopia> SendGetCustomersCopia(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetCustomersCopia resp = new RespGetCustomersCopia();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetCustomersCopia>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetCustomersCopia(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches information for a device code through a GET and parses RespGetDeviceCodeInfo,
		/// with the shared error mapping and one renewal.
		/// </summary>
		public async Task<RespGetDeviceCodeInfo> SendGetDeviceCodeInfo(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDeviceCodeInfo resp = new RespGetDeviceCodeInfo();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDeviceCodeInfo>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDeviceCodeInfo(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches the device list through a GET and parses RespGetDevices. Unlike
		/// SendGetDevicesExtended, the JSON is put into the URL without percent-encoding, and an
		/// empty list gets no special handling.
		/// </summary>
		public async Task<RespGetDevices> SendGetDevices(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDevices resp = new RespGetDevices();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDevices>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDevices(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches the zones of a device through a GET and parses RespGetDeviceZones, with the
		/// shared error mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespGetDeviceZones> SendGetDeviceZones(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDeviceZones resp = new RespGetDeviceZones();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDeviceZones>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDeviceZones(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Lists devices with extra detail and differs from the plain GET calls in four ways. The
		/// JSON is percent-encoded. A body with an empty Data array is read field by field, leaving
		/// Data null. Only the low 16 bits of Status decide whether GetErrorByCode runs. A
		/// cancellation gets its own localized message and no crash report.
		/// </summary>
		public async Task<RespGetDevicesExtended> SendGetDevicesExtended(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDevicesExtended resp = new RespGetDevicesExtended();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// UrlEncode turns quotes, braces and spaces into percent escapes, so the whole
				// JSON arrives as a single query value.
				var urlCodified = WebUtility.UrlEncode(serialRequest);

				var uri = new Uri(string.Format(App.RestUrl, urlCodified));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// Read once into a string, because the body is checked as text before it is
					// parsed.
					var sJson = await response.Content.ReadAsStringAsync();
					// A plain substring test: it matches the exact sequence "Data":[] with no
					// spaces anywhere in the body, including inside a nested object.
					if(sJson.Contains("\"Data\":[]"))
					{
						resp = new RespGetDevicesExtended();
						// Only Status and ErrMsg are taken from the parsed object; the empty array
						// itself is never mapped onto the response.
						JObject jsonObj = JObject.Parse(sJson);
						if (jsonObj.GetValue("Status") != null)
						{
							// The int cast of a JToken throws when Status is not a number. The
							// general catch turns that into -1.
							resp.Status = (int)jsonObj.GetValue("Status");
							// ErrMsg is copied only for a non-zero Status, so a successful empty
							// list leaves ErrMsg unset.
							if (resp.Status != 0 && jsonObj.GetValue("ErrMsg") != null)
							{
								resp.ErrMsg = jsonObj.GetValue("ErrMsg").ToString();
							}
						}
						else
						{
							// A body that has an empty Data but no Status field counts as a
							// failure with the generic error text.
							resp.Status = -1;
							resp.ErrMsg = AppResources.ErroreText;
						}
						// Callers must treat a null Data as an empty device list; they never
						// receive an empty collection from this branch.
						resp.Data = null;
					}
					else
					{
						// A non-empty Data takes the normal typed deserialization.
						resp = JsonConvert.DeserializeObject<RespGetDevicesExtended>(sJson);
					}
					// Masking with 0xFFFF keeps only the low 16 bits. Example: Status 65536
					// (0x10000) masks to 0 and is not translated, while 0x1001B masks to 27 and is
					// translated, although GetErrorByCode still receives the full value. The
					// renewal check below compares the full Status, so only an exact 27 triggers
					// it.
					if ((resp.Status & 0xFFFF) != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (OperationCanceledException)
			{
				// A timeout or CancelRequests raises a TaskCanceledException, which this catch
				// takes before the general one. The user sees a localized cancelled message, and
				// nothing is sent to Crashes.
				resp.ErrMsg = AppResources.OperazioneAnnullataText;
				resp.Status = -1;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDevicesExtended(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches the items of a device through a GET and parses RespGetDeviceItems, with the
		/// shared error mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespGetDeviceItems> SendGetDeviceItems(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDeviceItems resp = new RespGetDeviceItems();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDeviceItems>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDeviceItems(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Reads one item through a GET and parses RespReadItem. The raw body is kept in
		/// contentStr, so a parse failure reports both the exception text and the body that could
		/// not be parsed.
		/// </summary>
		public async Task<RespReadItem> SendReadItem(ReqGenerico richiesta, bool tryRenew)
		{
			// Declared outside the try so the general catch can read it. It stays empty when the
			// failure happens before the body is read.
			String contentStr = "";
			RespReadItem resp = new RespReadItem();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					var str = await response.Content.ReadAsStringAsync();
					// Saved before parsing, which is the step most likely to throw on an
					// unexpected body.
					contentStr = str;
					resp = JsonConvert.DeserializeObject<RespReadItem>(str);
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				// Example: an HTML error page that fails to parse gives ErrMsg as the Json.NET
				// message, then ": ", then the HTML. If nothing was read, the message ends with a
				// bare colon and space.
				resp.ErrMsg = ex.Message + ": " + contentStr;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendReadItem(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches the areas of a device through a GET and parses RespGetDeviceAreas, with the
		/// shared error mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespGetDeviceAreas> SendGetDeviceAreas(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDeviceAreas resp = new RespGetDeviceAreas();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDeviceAreas>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDeviceAreas(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Fetches the events of a device through a GET and parses RespGetDeviceEvents, with the
		/// shared error mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespGetDeviceEvents> SendGetDeviceEvents(ReqGenerico richiesta, bool tryRenew)
		{
			RespGetDeviceEvents resp = new RespGetDeviceEvents();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDeviceEvents>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetDeviceEvents(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Sends customer data in a ReqSetCustomer through a GET, so the data travels in the query
		/// string; the reply is a RespSetCustomer. A 27 triggers one renewal when tryRenew is true.
		/// </summary>
		public async Task<RespSetCustomer> SendSetCustomer(ReqSetCustomer richiesta, bool tryRenew)
		{
			RespSetCustomer resp = new RespSetCustomer();
			HttpResponseMessage response = null;
			try
			{
				// Only non-null fields of the customer request are serialized, which keeps the
				// query string shorter.
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespSetCustomer>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendSetCustomer(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Sends a ReqDeleteCustomer through a GET and parses a plain RespBase. Error mapping and
		/// renewal follow the shared pattern.
		/// </summary>
		public async Task<RespBase> SendDeleteCustomer(ReqDeleteCustomer richiesta, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendDeleteCustomer(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Maps a server status to a localized message. The int is cast to ResultCode and matched
		/// against the listed cases, each with its own AppResources string. A code with no case
		/// leaves msg exactly as the server sent it. Example: a code equal to
		/// ResultCode.ERR_PASSWORD returns AppResources.FaultText57, and the server's text is
		/// dropped.
		/// </summary>
		private string GetErrorByCode(int ErrorCode, string msg)
		{
			// Defaults to the server's message, so unknown codes still show something meaningful
			// instead of an empty string.
			String ret = msg;
			// Casting an int to an enum never throws; numbers that are not defined in ResultCode
			// simply fall through the switch.
			switch ((ResultCode)ErrorCode)
			{
				case ResultCode.SECURITY_ERROR:
					ret = AppResources.Error_SEC_Text;
					break;
				case ResultCode.NOT_UPLOADED:
					ret = AppResources.Error_0X08_Text;
					break;
				case ResultCode.ERR_WRITE:
					ret = AppResources.Error_0X10_Text;
					break;
				case ResultCode.ERR_UPLOAD:
					ret = AppResources.Error_0X11_Text;
					break;
				case ResultCode.NOT_VALID:
					ret = AppResources.Error_0X12_Text;
					break;
				case ResultCode.ERR_NODE_SIZE:
					ret = AppResources.Error_0X30_Text;
					break;
				case ResultCode.ERR_DATABASE:
					ret = AppResources.Error_0X31_Text;
					break;
				case ResultCode.NOT_VALID_JSON:
					ret = AppResources.Error_0X32_Text;
					break;
				case ResultCode.ERR_NOT_FOUND_CLIENT:
					ret = AppResources.Error_0X33_Text;
					break;
				case ResultCode.ERR_CK_USERNAME:
					ret = AppResources.Error_0X35_Text;
					break;
				case ResultCode.ERR_DEVICE_ADDRESS:
					ret = AppResources.Error_0X36_Text;
					break;
				case ResultCode.ERR_USER_NOT_PRESENT:
					ret = AppResources.Error_0X37_Text;
					break;
				case ResultCode.ERR_CK_ADDRESS:
					ret = AppResources.Error_0X38_Text;
					break;
				case ResultCode.ERR_PASSWORD:
					ret = AppResources.FaultText57;
					break;
				case ResultCode.ERR_USER_EXIST:
					ret = AppResources.Error_0X3A_Text;
					break;
				case ResultCode.ERR_CLIENT_ID:
					ret = AppResources.Error_0X3B_Text;
					break;
				case ResultCode.ERR_NEW_USER:
					ret = AppResources.FaultText60;
					break;
				case ResultCode.LICENSE_NOT_FOUND:
					ret = AppResources.FaultText72;
					break;
				case ResultCode.CANNOT_UNLOCK_REGION:
					ret = AppResources.FaultText73;
					break;
				case ResultCode.PANEL_NOT_RAGG:
					ret = AppResources.PanelNotRagg;
					break;
				case ResultCode.DEV_NOBINDREQ:
					ret = AppResources.FaultText75_DEVNOBINDREQ;
					break;
				case ResultCode.DEV_DEFAULTPIN:
					ret = AppResources.FaultText76_DEVDEFAULTPIN;
					break;
				case ResultCode.DEV_MASTEREXISTS:
					ret = AppResources.FaultText77_DEVMASTEREXISTS;
					break;
				case ResultCode.DEV_NOMASTER:
					ret = AppResources.FaultText78_DEVNOMASTER;
					break;
				case ResultCode.DEV_NOPINS:
					ret = AppResources.FaultText79_DEVNOPINS;
					break;
				case ResultCode.DISTRIBUTORE:
					ret = AppResources.FaultText114_Distributore;
					break;
				case ResultCode.TEAM:
					ret = AppResources.FaultText31_Team;
					break;
			}
			// Returns a localized string for listed codes and the unchanged msg otherwise,
			// possibly null if the server sent none.
			return ret;
		}

		/// <summary>
		/// Reads log entries through a GET and parses RespReadLogEntries. It differs from the other
		/// GET calls only in how the response is fetched.
		/// </summary>
		public async Task<RespReadLogEntries> SendReadLogEntries(ReqGenerico richiesta, bool tryRenew)
		{
			RespReadLogEntries resp = new RespReadLogEntries();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				// ResponseHeadersRead lets GetAsync return as soon as the headers arrive, and the
				// body is then pulled by ReadAsStringAsync. The finally block releases the
				// connection whether or not the body was read.
				response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespReadLogEntries>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendReadLogEntries(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Sets event flags through a GET and parses RespSetEventFlags, with the shared error
		/// mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespSetEventFlags> SendSetEventFlags(ReqGenerico richiesta, bool tryRenew)
		{
			RespSetEventFlags resp = new RespSetEventFlags();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespSetEventFlags>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendSetEventFlags(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Sends device information in a ReqSetDeviceInfo through a GET and parses
		/// RespSetDeviceInfo, with the shared error mapping and one renewal.
		/// </summary>
		public async Task<RespSetDeviceInfo> SendSetDeviceInfo(ReqSetDeviceInfo richiesta, bool tryRenew)
		{
			RespSetDeviceInfo resp = new RespSetDeviceInfo();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespSetDeviceInfo>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendSetDeviceInfo(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Reverse geocoding in the Google Geocoding API form at GOOGLE_GEOCODING_URL, on its own
		/// HttpClient. Errors are carried in the string field status instead of the numeric Status.
		/// </summary>
		public async Task<RespLocation> SendLocationFromCords(ReqLocationFromCords richiesta)
		{
			// The numeric Status used by the other methods is not set anywhere in this method;
			// callers check the string status or ErrMsg.
			RespLocation resp = new RespLocation();
			HttpResponseMessage response = null;
			try
			{
				// A separate HttpClient, so this external lookup is not cut by CancelRequests or
				// the shared 90 second timeout.
				var hc = new HttpClient();
				// Commas become dots so a coordinate written with a decimal comma fits the latlng
				// value. Example: 45,46 becomes 45.46, and the comma placed between the two
				// numbers then remains the only separator.
				var lat = richiesta.latitudine.Replace(",", ".");
				var longi = richiesta.longitudine.Replace(",", ".");
				// The key comes from CustomizationSettings.GOOGLE_GEOCODING_KEY(). The coordinate
				// strings are appended without URL encoding.
				String url = CustomizationSettings.GOOGLE_GEOCODING_URL() + "?latlng=" + lat + "," + longi + "&key=" + CustomizationSettings.GOOGLE_GEOCODING_KEY();
				// A POST with no body; every parameter travels in the query string.
				response = await hc.PostAsync(url, null);
				if (response.IsSuccessStatusCode)
				{
					// The whole JSON reply is mapped onto RespLocation, replacing the empty
					// response.
					resp = JsonConvert.DeserializeObject<RespLocation>(await response.Content.ReadAsStringAsync());
					// OK leaves ErrMsg untouched. Every other status string, listed or not, sets a
					// localized message.
					switch (resp.status)
					{
						case "OK":
							break;
						case "ZERO_RESULTS":
							resp.ErrMsg = AppResources.ZERO_RESULTS_Text;
							break;
						case "OVER_QUERY_LIMIT":
							resp.ErrMsg = AppResources.OVER_QUERY_LIMIT_Text;
							break;
						case "REQUEST_DENIED":
							resp.ErrMsg = AppResources.REQUEST_DENIED_Text;
							break;
						case "UNKNOWN_ERROR":
							resp.ErrMsg = AppResources.UNKNOWN_ERROR_Text; // errore del server (riprova)
							break;
						default:
							resp.ErrMsg = AppResources.DEFAULT_ERROR_Text; // Errore generico
							break;
					}
				}
				else
				{
					// Only an empty-string status is replaced with UNKNOWN_ERROR; on a failed HTTP
					// reply the body is not read at all.
					if (resp.status == "")
						resp.status = "UNKNOWN_ERROR";

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}

			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				// The transport failure code is written as the string 999, because this response
				// type keeps its status as a string.
				resp.status = "999";
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				// KO marks any other exception, the string counterpart of -1 in the numeric
				// methods.
				resp.status = "KO";
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}

		/// <summary>
		/// Copies a stream from its current position to the end into a new array. The input stays
		/// open and ends positioned at its end. Example: a 10 kB stream with 4 kB already read
		/// yields a 6 kB array.
		/// </summary>
		public static byte[] ReadFully(Stream input)
		{
			using (var ms = new MemoryStream())
			{
				// CopyTo reads in chunks until the end of the stream, so input of unknown length
				// works.
				input.CopyTo(ms);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Sends a ReqAvatar through a GET and parses a RespBase. Error mapping and the single
		/// renewal on Status 27 follow the shared pattern.
		/// </summary>
		public async Task<RespBase> SendSetAvatar(ReqAvatar richiesta, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendSetAvatar(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Fetches an avatar. The server may answer with a JSON envelope or with the raw image, and
		/// the media type decides which. application/json is parsed as RespAvatar with its codes
		/// mapped; any other type, such as image/jpeg, is read as bytes into ImageStream1 with
		/// Status 0.
		/// </summary>
		public async Task<RespAvatar> SendGetAvatar(ReqAvatar richiesta, bool tryRenew)
		{
			RespAvatar resp = new RespAvatar();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// MediaType holds the type without its parameters, so application/json;
					// charset=utf-8 still matches.
					if (response.Content.Headers.ContentType.MediaType == "application/json")
					{
						resp = JsonConvert.DeserializeObject<RespAvatar>(await response.Content.ReadAsStringAsync());
						if (resp.Status != 0)
						{
							resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
						}
					}
					else
					{
						// The image is read fully into memory before the response is disposed in
						// finally.
						var bytes = await response.Content.ReadAsByteArrayAsync();
						// Set explicitly because no envelope was parsed; in this branch a binary
						// body counts as success.
						resp.Status = 0;
						resp.ImageStream1 = bytes;
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception exc)
			{
				Crashes.TrackError(exc);
				resp.ErrMsg = exc.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendGetAvatar(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Sends a ReqAvatar through a GET and parses a RespBase, with the shared error mapping and
		/// one renewal on Status 27.
		/// </summary>
		public async Task<RespBase> SendDeleteAvatar(ReqAvatar richiesta, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception exc)
			{
				Crashes.TrackError(exc);
				resp.ErrMsg = exc.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendDeleteAvatar(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Uploads an image as multipart/form-data. The bytes form one part named file, the request
		/// JSON goes in the query of App.RestUrl, and the post uses its own HttpClient. Error
		/// mapping and renewal follow the shared pattern.
		/// </summary>
		public async Task<RespBase> UploadImageAsync(ReqAvatar richiesta, Stream ImageStream, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				byte[] buffer;
				// A MemoryStream is copied whole with ToArray, whatever its Position; any other
				// stream is read by ReadFully from its current position. Example: a MemoryStream
				// already read to its end still yields all its bytes, while a file stream at its
				// end yields none.
				if (ImageStream is MemoryStream)
				{
					buffer = ((MemoryStream)ImageStream).ToArray();
				}
				else
				{
					buffer = ReadFully(ImageStream);
				}
				var fileContent = new ByteArrayContent(buffer);
				// The part is labelled multipart/form-data and carries a form-data disposition
				// with the name file and the filename the server receives.
				fileContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse("multipart/form-data");
				fileContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
				{
					Name = "file",
					FileName = "myavatar.jpg"
				};

				// The fixed boundary string separates the parts of the body, so it must not appear
				// inside the image bytes.
				var formData = new MultipartFormDataContent("---8d0f01e6b3b5dafaaadaad");
				formData.Add(fileContent);

				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// The JSON request travels in the query string, while the image travels in the
				// body.
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));

				// A new client for this upload, so the shared 90 second timeout and CancelRequests
				// do not reach it.
				var hc = new HttpClient();
				response = await hc.PostAsync(uri, formData);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await UploadImageAsync(richiesta, ImageStream, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}

		/// <summary>
		/// Takes a ReqBase instead of a ReqGenerico; otherwise the same GET pattern with error
		/// mapping and one renewal on Status 27.
		/// </summary>
		public async Task<RespBase> SendAcknowledgeAllAlerts(ReqBase richiesta, bool tryRenew)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendAcknowledgeAllAlerts(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Ritorna la lista delle centrali e delle espansioni di sicurezza per il bind inst
		/// </summary>
		public async Task<RespBindInstallerBegin> SendBindInstallerBegin(ReqGenerico richiesta, bool tryRenew)
		{
			RespBindInstallerBegin resp = new RespBindInstallerBegin();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// The JSON is percent-encoded before it goes into App.RestUrl, as in
				// SendGetDevicesExtended, so it arrives as a single query value.
				var serialRequestCodified = WebUtility.UrlEncode(serialRequest);

				var uri = new Uri(string.Format(App.RestUrl, serialRequestCodified));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// The parsed RespBindInstallerBegin replaces the empty response, and a
					// non-zero Status gets the localized text when the code is known.
					resp = JsonConvert.DeserializeObject<RespBindInstallerBegin>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (OperationCanceledException)
			{
				// A cancellation by timeout or CancelRequests gets a localized message here, with
				// no crash report.
				resp.ErrMsg = AppResources.OperazioneAnnullataText;
				resp.Status = -1;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendBindInstallerBegin(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Usare SOLO SEC e SMX per completare il bind installer
		/// </summary>
		public async Task<RespBindInstallerComplete> SendBindInstallerComplete(ReqGenerico richiesta, bool tryRenew)
		{
			RespBindInstallerComplete resp = new RespBindInstallerComplete();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// Encoded as in SendBindInstallerBegin, so both steps of the installer bind build
				// their URLs the same way.
				var serialRequestCodified = WebUtility.UrlEncode(serialRequest);

				var uri = new Uri(string.Format(App.RestUrl, serialRequestCodified));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// Parsed as RespBindInstallerComplete; failures and renewal follow
					// SendBindInstallerBegin.
					resp = JsonConvert.DeserializeObject<RespBindInstallerComplete>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (OperationCanceledException)
			{
				// A cancelled request becomes -1 with the localized cancelled text and is not
				// reported to Crashes.
				resp.ErrMsg = AppResources.OperazioneAnnullataText;
				resp.Status = -1;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendBindInstallerComplete(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Usare SOLO per Manager lato App per il bind utente
		/// </summary>
		public async Task<RespBindUserBegin> SendBindUserBegin(ReqGenerico richiesta, bool tryRenew)
		{
			RespBindUserBegin resp = new RespBindUserBegin();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// Percent-encoded like the installer bind calls before it is placed in
				// App.RestUrl.
				var serialRequestCodified = WebUtility.UrlEncode(serialRequest);

				var uri = new Uri(string.Format(App.RestUrl, serialRequestCodified));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// Parsed as RespBindUserBegin; a known non-zero code gets its localized
					// message.
					resp = JsonConvert.DeserializeObject<RespBindUserBegin>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (OperationCanceledException)
			{
				// A cancellation is reported as -1 with the localized cancelled text, without a
				// crash report.
				resp.ErrMsg = AppResources.OperazioneAnnullataText;
				resp.Status = -1;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			if (resp.Status == 27)
			{
				if (tryRenew)
				{
					RespRegisterClient respRenew = await SendRenewToken();
					if (respRenew.Status == 0)
					{
						richiesta.Token = respRenew.Data.Token;
						Settings.Token = respRenew.Data.Token;
						return await SendBindUserBegin(richiesta, false);
					}
					else
						return resp;
				}
				else
					return resp;
			}
			return resp;
		}
		/// <summary>
		/// Rinnova il token negli applicativi installer
		/// </summary>
		public async Task<RespRegisterClient> SendRenewToken()
		{
			// Built from stored settings, not from the caller's request, so every renewing method
			// triggers the same RenewToken call whatever it was sending.
			var richiesta = new ReqGenerico();
			// The current, possibly expired token is sent; the server answers with the replacement
			// in Data.Token.
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "RenewToken";
			// Node and ClientIP are set to empty strings so they appear in the JSON; left null,
			// NullValueHandling.Ignore would drop them.
			richiesta.Node = "";
			richiesta.ClientIP = "";

			RespRegisterClient resp = new RespRegisterClient();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				// The JSON is placed in the URL without percent-encoding, like most GET calls
				// here.
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// Callers use the result only when Status is 0, reading Data.Token from it.
					resp = JsonConvert.DeserializeObject<RespRegisterClient>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			// Nothing here renews: a 27 from RenewToken itself is returned, and the callers' test
			// for Status 0 treats it as a failed renewal, so no loop can form.
			return resp;
		}
		public async Task<RespBase> SendTestPush()
		{
			// Built from Settings like SendRenewToken, and calls the server method TestPush with a
			// fixed title and body in Params.
			var richiesta = new ReqGenerico();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "TestPush";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			// The title and body are fixed texts set here; callers cannot change them.
			richiesta.Params.Title = "Test";
			richiesta.Params.Body = "Notifica di prova";

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					// Parsed as RespReadRaw and stored in a RespBase variable; the object returned
					// is still a RespReadRaw.
					resp = JsonConvert.DeserializeObject<RespReadRaw>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			// No renewal: an expired token comes back to the caller as Status 27.
			return resp;
		}
		public async Task<RespGetSimList> GetSimList()
		{
			// Calls SimList with a ReqBase built from Settings. This method and the SIM, license
			// and notification methods after it take plain arguments, build the request
			// themselves, and return a 27 without renewing the token.
			var richiesta = new ReqBase();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SimList";
			richiesta.Node = "";
			richiesta.ClientIP = "";

			RespGetSimList resp = new RespGetSimList();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetSimList>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SendSimBindInstaller(string iccid)
		{
			// Calls SimBindInstaller with the ICCID in Params; the reply is a RespBase with known
			// codes localized.
			var richiesta = new ReqSimBindInstaller();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SimBindInstaller";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Iccid = iccid;

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SendSimBindOwner(string iccid, string username, int flag)
		{
			// Calls SimBindOwner with the ICCID, the username and flag in Params.
			var richiesta = new ReqSimBindOwner();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SimBindOwner";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Iccid = iccid;
			richiesta.Params.Username = username;
			// flag is copied unchanged into Params.Self.
			richiesta.Params.Self = flag;
			
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SendSimAcceptContract(string iccid)
		{
			// Calls SimAcceptContract with the ICCID in Params; failures follow the shared mapping
			// and no renewal is attempted.
			var richiesta = new ReqSimAcceptContract();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SimAcceptContract";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Iccid = iccid;

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SendResetOwner(string iccid)
		{
			// Although the method is named SendResetOwner, the server method it calls is
			// SimCancelBindOwner, sent with the ICCID.
			var richiesta = new ReqCancelBindOwner();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SimCancelBindOwner";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Iccid = iccid;

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SendCancelContract(string iccid)
		{
			// Calls SimCancelContract with the ICCID in Params; the reply is a RespBase with known
			// codes localized.
			var richiesta = new ReqSimCancelContract();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SimCancelContract";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Iccid = iccid;

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SendNameSim(string iccid, string nameSim)
		{
			// Calls SimSetInfo with the ICCID and the new name. Setting Method before the other
			// fields makes no difference, since nothing is sent until serialization.
			var richiesta = new ReqSimSetInfo();
			richiesta.Method = "SimSetInfo";
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Iccid = iccid;
			richiesta.Params.Name = nameSim;
			
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}

		public async Task<RespGetLicenses> GetLicenses()
		{
			// Calls GetLicenses with a ReqBase built from Settings and parses RespGetLicenses;
			// there is no renewal.
			var richiesta = new ReqBase();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "GetLicenses";
			richiesta.Node = "";
			richiesta.ClientIP = "";

			RespGetLicenses resp = new RespGetLicenses();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetLicenses>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespSetInstallLicense> SetLicenses(String serial, LicenseType? tipo, int? LanguageId)
		{
			// Calls InstallLicense with the serial, license type and language in Params, and
			// parses RespSetInstallLicense.
			var richiesta = new ReqSetInstallLicense();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "InstallLicense";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Serial = serial;
			// LanguageId and the license type are nullable. When null they are omitted from the
			// JSON, so the server receives no field at all instead of a null.
			richiesta.Params.LanguageId = LanguageId;
			richiesta.Params.LicenseType = tipo;

			RespSetInstallLicense resp = new RespSetInstallLicense();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespSetInstallLicense>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespGetDeviceUnlockInfo> GetDeviceInfo(String serial)
		{
			// Calls GetDeviceUnlockInfo with the serial in Params and parses
			// RespGetDeviceUnlockInfo; there is no renewal.
			var richiesta = new ReqGetDeviceUnlockInfo();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "GetDeviceUnlockInfo";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Serial = serial;
			
			RespGetDeviceUnlockInfo resp = new RespGetDeviceUnlockInfo();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetDeviceUnlockInfo>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespUnlockRegion> SetUnlockRegion(String serial, int? regionId)
		{
			// Calls UnlockRegion with the serial in Params and parses RespUnlockRegion. A 27 is
			// returned to the caller without renewing the token.
			var richiesta = new ReqUnlockRegion();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "UnlockRegion";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Serial = serial;

			RespUnlockRegion resp = new RespUnlockRegion();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespUnlockRegion>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> DeleteLicensesInstalled(int idCloud)
		{
			// Calls ResetLicenseUsage for one device, identified in Params.DeviceId by the cloud
			// id given by the caller.
			var richiesta = new ReqDeleteLicenses();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "ResetLicenseUsage";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			// idCloud is a plain int, so it is always serialized, even when it is 0.
			richiesta.Params.DeviceId = idCloud;

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> DeleteSECLicensesInstalled(int idCloud)
		{
			// Same request type and flow as DeleteLicensesInstalled; only the server method name,
			// ResetSECUsage, differs.
			var richiesta = new ReqDeleteLicenses();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "ResetSECUsage";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.DeviceId = idCloud;

			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		
		public async Task<RespGetUserNotification> GetNotificationBroad(String platform, int? startId, DateTime? startDate, DateTime? endDate, int? reverse, int? read, int? limit)
		{
			// Calls GetUserNotifications. Every filter except the platform is nullable, and a null
			// filter is left out of the JSON. Example: platform set, limit 20 and all others null
			// sends Platform and Limit and none of the null filters.
			var richiesta = new ReqGetUserNotification();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "GetUserNotifications";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			// All seven arguments are copied into Params before serialization, and the null ones
			// are dropped there.
			richiesta.Params.Platform = platform;
			richiesta.Params.StartId = startId;
			richiesta.Params.StartDate = startDate;
			richiesta.Params.EndDate = endDate;
			richiesta.Params.Reverse = reverse;
			richiesta.Params.Read = read;
			richiesta.Params.Limit = limit;

			RespGetUserNotification resp = new RespGetUserNotification();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetUserNotification>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespBase> SetReadNotificationBroad(String platform, int? startId, int? endId, DateTime? startDate, DateTime? endDate)
		{
			// Calls SetUserNotificationRead over a range given by ids and dates. Null bounds are
			// omitted from the JSON, so the server receives only the bounds that were given.
			var richiesta = new ReqSetReadUserNotification();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "SetUserNotificationRead";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.Platform = platform;
			richiesta.Params.StartId = startId;
			richiesta.Params.EndId = endId;
			richiesta.Params.StartDate = startDate;
			richiesta.Params.EndDate = endDate;
			
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}
		public async Task<RespGetUserNotificationImage> GetNotificationBroadImage(int id)
		{
			// Calls GetUserNotificationImage for one notification id. The reply is always parsed
			// as JSON; this method never reads raw bytes the way SendGetAvatar can.
			var richiesta = new ReqGetUserNotificationImage();
			richiesta.Token = Settings.Token;
			richiesta.Name = AppResources.CFBundleDisplayName;
			richiesta.ClientId = Settings.ClientId;
			richiesta.Method = "GetUserNotificationImage";
			richiesta.Node = "";
			richiesta.ClientIP = "";
			richiesta.Params.NotificationId = id;

			RespGetUserNotificationImage resp = new RespGetUserNotificationImage();
			HttpResponseMessage response = null;
			try
			{
				var serialRequest = JsonConvert.SerializeObject(richiesta, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
				var uri = new Uri(string.Format(App.RestUrl, serialRequest));
				response = await client.GetAsync(uri);
				if (response.IsSuccessStatusCode)
				{
					resp = JsonConvert.DeserializeObject<RespGetUserNotificationImage>(await response.Content.ReadAsStringAsync());
					if (resp.Status != 0)
					{
						resp.ErrMsg = GetErrorByCode(resp.Status, resp.ErrMsg);
					}
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}
			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
 				if (response != null)
					response.Dispose();
			}
			return resp;
		}

		/// <summary>
		/// Posts form fields like SendSubscribe, adding username and password taken from
		/// Settings.ClientId and Settings.Token instead of from the request. It runs on its own
		/// HttpClient, with no error mapping and no renewal.
		/// </summary>
		public async Task<RespBase> SendActivate(ReqActivate richiesta)
		{
			RespBase resp = new RespBase();
			HttpResponseMessage response = null;
			try
			{
				// The credentials come from Settings at call time, so a token renewed earlier by
				// another call is already included.
				var content = new FormUrlEncodedContent(new[]
				{
					new KeyValuePair<string, string>( "appid", richiesta.AppId ),
					new KeyValuePair<string, string>( "token", richiesta.PushToken.Trim() ),
					new KeyValuePair<string, string>( "class", richiesta.Classe ),
					new KeyValuePair<string, string>( "username", Settings.ClientId ),
					new KeyValuePair<string, string>( "password", Settings.Token )
				});

				// A separate client, so CancelRequests and the shared timeout do not apply to
				// activation.
				var hc = new HttpClient();
				response = await hc.PostAsync(App.ActivateUrl, content);
				if (response.IsSuccessStatusCode)
				{
					// The server's Status and ErrMsg are returned as sent, since GetErrorByCode is
					// not called here.
					resp = JsonConvert.DeserializeObject<RespBase>(await response.Content.ReadAsStringAsync());
				}
				else
				{
					if (resp.Status == 0)
						resp.Status = -1;

					if (!String.IsNullOrEmpty(response.ReasonPhrase))
						resp.ErrMsg = response.ReasonPhrase;
					else
						resp.ErrMsg = AppResources.WSEsitoNegativoText;
				}

			}
			catch (HttpRequestException exc)
			{
				Crashes.TrackError(exc);
				resp.Status = 999;
				resp.ErrMsg = exc.Message;
			}
			catch (Exception ex)
			{
				Crashes.TrackError(ex);
				resp.ErrMsg = ex.Message;
				resp.Status = -1;
			}
			finally
			{
				if (response != null)
					response.Dispose();
			}
			return resp;
		}
	}
}
