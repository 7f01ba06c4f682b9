/*
 * Sends every service call as a JSON POST over one shared HttpClient and turns each reply into a
 * typed response model, or null. Each call builds its address from a Constants format string and
 * serializes the request with Converter.Settings before posting it. On a 2xx status it reads the
 * body, deserializes it and passes the same text to processRespGeneral. processRespGeneral holds a
 * lock while it copies the reply's server info into the LiveData singleton and broadcasts
 * "InvalidToken" when the status code matches Status.STATUS_INVALID_TOKEN. Non-2xx replies and any
 * exception inside a call yield null, so callers cannot tell transport, HTTP and parse failures
 * apart.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using LiveTrace.Models;
using Xamarin.Forms;

namespace LiveTrace.Data {
	public class RestService : IRestService {
		/// <summary>
		/// Shared by all calls, since one HttpClient instance accepts concurrent PostAsync calls;
		/// it stays null if construction failed.
		/// </summary>
		HttpClient client;
		/// <summary>
		/// Guards processRespGeneral only. The posts themselves run without it, so several requests
		/// can be in flight while the global updates from their replies happen one at a time.
		/// </summary>
		private readonly object syncLock = new object();

		public RestService() {
			// If construction throws, the exception is dropped and client stays null; every call
			// then fails with NullReferenceException inside its own try and returns null.
			try {
				client = new HttpClient();
				// The cap is in bytes. A reply body over 256000 bytes makes PostAsync fail while
				// buffering, and the caller's catch turns that into a null result.
				client.MaxResponseContentBufferSize = 256000;
			} catch (Exception) {
			}
		}

		public void processRespGeneral(String respJson) {
			lock (syncLock) {
				try {
					// The body is parsed a second time as BaseResp so that this one method works
					// for every response type; only its Server and Status are read.
					BaseResp currentResp = JsonConvert.DeserializeObject<BaseResp>(respJson);

					// Runs before the status check, so the server info is stored even for an
					// invalid-token reply; a body without a server block overwrites the stored
					// value with null.
					LiveData.getInstance().Server = currentResp.Server;

					// A missing status throws here after Server is already set, and a null body
					// throws on the line above; the catch swallows both, so no message is sent and
					// the caller's typed result is unaffected.
					if (currentResp.Status.Code == Status.STATUS_INVALID_TOKEN.Code) {
						// Sent with IRestService as the sender type, so only subscribers
						// registered for IRestService and "InvalidToken" receive it; it goes out
						// while the lock is still held.
						MessagingCenter.Send<IRestService>(this, "InvalidToken");
					}
				} catch (Exception) {
				}
			}
		}

		public async Task<CoreInfoResp> FetchCoreInfoCustom(CoreInfoReq coreInfoReq) {
			CoreInfoResp coreInfoResp = null;
			// Formatting with string.Empty fills a {0} placeholder with nothing and leaves a
			// format without one unchanged. The Uri is built before the try, so a malformed
			// address faults the returned task instead of yielding null.
			var uri = new Uri(string.Format(Constants.WsClientUrls.FETCH_CORE_INFOS_CUSTOM, string.Empty));

			try {
				// Requests are serialized with Converter.Settings, while the reply below is read
				// with Json.NET's default settings.
				var content = new StringContent(JsonConvert.SerializeObject(coreInfoReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					// If this parse throws, processRespGeneral is skipped and the method returns
					// null. If it succeeds, processRespGeneral cannot undo it, because that method
					// catches its own errors.
					coreInfoResp = JsonConvert.DeserializeObject<CoreInfoResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			// Null here means the status was not 2xx or some step threw; a 2xx reply whose JSON is
			// the literal null also ends as null.
			return coreInfoResp;
		}

		public async Task<FetchCoreDataResp> FetchCoreData(FetchCoreDataReq fetchCoreDataReq) {
			FetchCoreDataResp fetchCoreDataResp = null;
			// Uses the WsClientUrls group, as do TempAuthGeneric, CreateAuthGeneric,
			// FetchInMemoryData and SyncActiveTrips; every other call uses WsUrls.
			var uri = new Uri(string.Format(Constants.WsClientUrls.FETCH_CORE_DATA, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(fetchCoreDataReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					fetchCoreDataResp = JsonConvert.DeserializeObject<FetchCoreDataResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return fetchCoreDataResp;
		}

		/// <summary>
		/// On a successful HTTP reply, the credentials are saved to LiveData when the auth
		/// status in the body is success.
		/// </summary>
		public async Task<AuthResp> AuthPublicUser(AuthReq authRequest) {
			AuthResp authResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.AUTH_PUBLIC, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(authRequest, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					authResp = JsonConvert.DeserializeObject<AuthResp>(jsonStr);
					processRespGeneral(jsonStr);
					// On success, a null Request throws here, and the catch turns that into a null
					// result even though authResp was already parsed.
					if (authResp?.Status?.Code == 0) {
						// Credentials come from the request, not the reply, and are stored only
						// when Status.Code is 0; a missing Status makes the comparison false, so
						// nothing is stored. processRespGeneral has already run, so Server is
						// updated whatever the outcome.
						LiveData.getInstance().User = authRequest.Request.User;
						LiveData.getInstance().Pass = authRequest.Request.Pass;
					}
				}
			} catch (Exception) {
			}
			return authResp;
		}

		public async Task<AuthGenericEntityResp> TempAuthGeneric(AuthGenericEntityReq tempAuthRequest) {
			AuthGenericEntityResp tempAuthResp = null;
			var uri = new Uri(string.Format(Constants.WsClientUrls.TEMP_AUTH_GENERIC, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(tempAuthRequest, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					tempAuthResp = JsonConvert.DeserializeObject<AuthGenericEntityResp>(jsonStr);
					// Called for every reply type alike, so a temporary-auth reply that carries
					// the invalid-token status also broadcasts InvalidToken.
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return tempAuthResp;
		}

		public async Task<SignUpResp> InitiateSignUp(SignUpReq signUpReq) {
			SignUpResp signUpResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.INITIATE_SIGN_UP, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(signUpReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				// Only the HTTP status is checked. A 2xx reply whose body status reports an error
				// still returns a populated object, so callers must read Status themselves.
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					signUpResp = JsonConvert.DeserializeObject<SignUpResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return signUpResp;
		}

		public async Task<ApproveSignUpResp> ApproveSignUp(ApproveSignUpReq approveSignUpReq) {
			ApproveSignUpResp approveSignUpResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.APPROVE_SIGN_UP, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(approveSignUpReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					approveSignUpResp = JsonConvert.DeserializeObject<ApproveSignUpResp>(jsonStr);
					// Unlike AuthPublicUser, this stores no credentials; LiveData changes here
					// only through processRespGeneral.
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return approveSignUpResp;
		}

		public async Task<RemoteInstiInfoResp> FetchRemoteInstitutionInfo(RemoteInstiInfoReq remoteInstiInfoReq) {
			RemoteInstiInfoResp remoteInstiInfoResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.FETCH_REMOTE_INSTITUTION_INFO, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(remoteInstiInfoReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					remoteInstiInfoResp = JsonConvert.DeserializeObject<RemoteInstiInfoResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return remoteInstiInfoResp;
		}

		public async Task<AddExtEntityAccessToProfileResp> AddExtEntityAccessInfoToProfile(AddExtEntityAccessToProfileReq addStudToProfileReq) {
			AddExtEntityAccessToProfileResp addStudToProfileResp = null;
			// Posts to ADD_STUDENT_TO_PROFILE, which is the only address this call uses even
			// though the method and types carry the ExtEntityAccess names.
			var uri = new Uri(string.Format(Constants.WsUrls.ADD_STUDENT_TO_PROFILE, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(addStudToProfileReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					addStudToProfileResp = JsonConvert.DeserializeObject<AddExtEntityAccessToProfileResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return addStudToProfileResp;
		}

		public async Task<CreateAuthGenericResp> CreateAuthGeneric(CreateAuthGenericReq createAuthGenericReq) {
			CreateAuthGenericResp createAuthGenericResp = null;
			var uri = new Uri(string.Format(Constants.WsClientUrls.CREATE_AUTH_GENERIC, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(createAuthGenericReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					createAuthGenericResp = JsonConvert.DeserializeObject<CreateAuthGenericResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return createAuthGenericResp;
		}

		public async Task<InMemoryResp> FetchInMemoryData(InMemoryReq inMemoryReq) {
			InMemoryResp inMemoryResp = null;
			var uri = new Uri(string.Format(Constants.WsClientUrls.FETCH_IN_MEM_DATA, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(inMemoryReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				// There is no retry and no per-call timeout, so the HttpClient timeout, left at
				// its default, bounds how long a call can take before a cancellation is caught and
				// null is returned.
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					inMemoryResp = JsonConvert.DeserializeObject<InMemoryResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return inMemoryResp;
		}

		public async Task<SyncActiveTripsResp> SyncActiveTrips(SyncActiveTripsReq syncActiveTripsReq) {
			SyncActiveTripsResp syncActiveTripsResp = null;
			var uri = new Uri(string.Format(Constants.WsClientUrls.SYNC_ACTIVE_TRIPS, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(syncActiveTripsReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					syncActiveTripsResp = JsonConvert.DeserializeObject<SyncActiveTripsResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return syncActiveTripsResp;
		}

		public async Task<FetchProfileResp> FetchProfile(FetchProfileReq fetchProfileReq) {
			FetchProfileResp fetchProfileResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.FETCH_PROFILE, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(fetchProfileReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					fetchProfileResp = JsonConvert.DeserializeObject<FetchProfileResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return fetchProfileResp;
		}

		public async Task<FetchExtEntityAccessResp> FetchEntityAccess(FetchExtEntityAccessReq fetchExtEntityAccessReq) {
			FetchExtEntityAccessResp fetchExtEntityAccessResp = null;
			// FETCH_STUDENT_ACCESS is the address this entity-access fetch posts to.
			var uri = new Uri(string.Format(Constants.WsUrls.FETCH_STUDENT_ACCESS, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(fetchExtEntityAccessReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					fetchExtEntityAccessResp = JsonConvert.DeserializeObject<FetchExtEntityAccessResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return fetchExtEntityAccessResp;
		}

		public async Task<ForgotPassResp> InitiateForgotPass(ForgotPassReq forgotPassReq) {
			ForgotPassResp forgotPassResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.INITIATE_FORGOT_PASS, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(forgotPassReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					forgotPassResp = JsonConvert.DeserializeObject<ForgotPassResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return forgotPassResp;
		}

		public async Task<ApproveForgotPassResp> ApproveForgotPass(ApproveForgotPassReq approveForgotPassReq) {
			ApproveForgotPassResp approveForgotPassResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.APPROVE_FORGOT_PASS, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(approveForgotPassReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					approveForgotPassResp = JsonConvert.DeserializeObject<ApproveForgotPassResp>(jsonStr);
					// As in every method here, the reply's Server is copied into LiveData before
					// this method returns, so a caller awaiting it already sees the updated value.
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return approveForgotPassResp;
		}

		public async Task<ValidateExtAccessResp> InitiateExtAccess(ValidateExtAccessReq validateExtAccessReq) {
			ValidateExtAccessResp validateExtAccessResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.INITIATE_VALIDATE_EXT_ACCESS, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(validateExtAccessReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					validateExtAccessResp = JsonConvert.DeserializeObject<ValidateExtAccessResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return validateExtAccessResp;
		}

		/// <summary>
		/// InitiateExtAccess and ApproveExtAccess post independently; nothing in this class links
		/// the two calls, so any pairing comes only from what the requests contain.
		/// </summary>
		public async Task<ApproveValidateExtAccessResp> ApproveExtAccess(ApproveValidateExtAccessReq approveValidateExtAccessReq) {
			ApproveValidateExtAccessResp approveValidateExtAccessResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.APPROVE_VALIDATE_EXT_ACCESS, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(approveValidateExtAccessReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					approveValidateExtAccessResp = JsonConvert.DeserializeObject<ApproveValidateExtAccessResp>(jsonStr);
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return approveValidateExtAccessResp;
		}

		public async Task<AppVersionResp> FetchAppVersionInfo(AppVersionReq appVersionReq) {
			AppVersionResp appVersionResp = null;
			var uri = new Uri(string.Format(Constants.WsUrls.FETCH_APP_VERSION_INFO, string.Empty));

			try {
				var content = new StringContent(JsonConvert.SerializeObject(appVersionReq, LiveTrace.Models.Converter.Settings), Encoding.UTF8, "application/json");
				HttpResponseMessage response = null;
				response = await client.PostAsync(uri, content);
				if (response.IsSuccessStatusCode) {
					String jsonStr = await response.Content.ReadAsStringAsync();
					appVersionResp = JsonConvert.DeserializeObject<AppVersionResp>(jsonStr);
					// The version fields come back as strings and are not compared here; a null
					// result on any failure means callers must handle a missing version reply.
					processRespGeneral(jsonStr);
				}
			} catch (Exception) {
			}
			return appVersionResp;
		}
	}
}
