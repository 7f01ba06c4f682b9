/*
 * Exposes the sign-in, sign-up, password-reset, profile, access and app-version calls as a thin
 * facade over an IRestService. Each method hands its request straight to the service method of the
 * same name and returns that task unchanged, without awaiting it. Nothing is cached or checked
 * here, so results, null replies and side effects such as stored credentials all come from the
 * service implementation.
 */
using System.Threading.Tasks;
using LiveTrace.Models;

namespace LiveTrace.Data {
	public class AuthManager {
		/// <summary>
		/// Set only by the first constructor, and every method reads it.
		/// </summary>
		IRestService restService;

		public AuthManager(IRestService service) {
			restService = service;
		}

		/// <summary>
		/// Leaves restService null. Every method dereferences it without being async, so a call on
		/// an instance built this way throws NullReferenceException straight to the caller instead
		/// of returning a task.
		/// </summary>
		public AuthManager() { }

		public Task<AuthResp> AuthPublicUser(AuthReq authRequest) {
			return restService.AuthPublicUser(authRequest);
		}

		public Task<AuthGenericEntityResp> TempAuthGeneric(AuthGenericEntityReq tempAuthReq) {
			return restService.TempAuthGeneric(tempAuthReq);
		}

		public Task<CreateAuthGenericResp> CreateAuthGeneric(CreateAuthGenericReq createAuthGenericReq) {
			return restService.CreateAuthGeneric(createAuthGenericReq);
		}

		public Task<SignUpResp> InitiateSignUp(SignUpReq signUpReq) {
			return restService.InitiateSignUp(signUpReq);
		}

		public Task<ApproveSignUpResp> ApproveSignUp(ApproveSignUpReq approveSignUpReq) {
			return restService.ApproveSignUp(approveSignUpReq);
		}

		public Task<AddExtEntityAccessToProfileResp> AddExtEntityAccessInfoToProfile(AddExtEntityAccessToProfileReq addExtEntityAccessToProfileReq) {
			return restService.AddExtEntityAccessInfoToProfile(addExtEntityAccessToProfileReq);
		}

		public Task<FetchProfileResp> FetchProfile(FetchProfileReq fetchProfileReq) {
			return restService.FetchProfile(fetchProfileReq);
		}

		public Task<RemoteInstiInfoResp> FetchRemoteInstitutionInfo(RemoteInstiInfoReq remoteInstiInfoReq) {
			return restService.FetchRemoteInstitutionInfo(remoteInstiInfoReq);
		}

		public Task<FetchExtEntityAccessResp> FetchEntityAccess(FetchExtEntityAccessReq fetchExtEntityAccessReq) {
			return restService.FetchEntityAccess(fetchExtEntityAccessReq);
		}

		public Task<ForgotPassResp> InitiateForgotPass(ForgotPassReq forgotPassReq) {
			return restService.InitiateForgotPass(forgotPassReq);
		}

		public Task<ApproveForgotPassResp> ApproveForgotPass(ApproveForgotPassReq approveForgotPassReq) {
			return restService.ApproveForgotPass(approveForgotPassReq);
		}

		public Task<ValidateExtAccessResp> InitiateExtAccess(ValidateExtAccessReq validateExtAccessReq) {
			return restService.InitiateExtAccess(validateExtAccessReq);
		}

		public Task<ApproveValidateExtAccessResp> ApproveExtAccess(ApproveValidateExtAccessReq approveValidateExtAccessReq) {
			return restService.ApproveExtAccess(approveValidateExtAccessReq);
		}

		/// <summary>
		/// Only part of IRestService is forwarded: the core-info, core-data, in-memory, trip-sync
		/// and processRespGeneral members cannot be reached through this class.
		/// </summary>
		public Task<AppVersionResp> FetchAppVersionInfo(AppVersionReq appVersionReq) {
			return restService.FetchAppVersionInfo(appVersionReq);
		}
	}
}
