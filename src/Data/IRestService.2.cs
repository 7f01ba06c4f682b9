using System.Threading.Tasks;
using LiveTrace.Models;

namespace LiveTrace.Data
{
    /// <summary>
    /// Each call takes one request model and returns its matching response model asynchronously, so
    /// callers must await the result rather than block on it.
    /// </summary>
    public interface IRestService
    {

        Task<AuthResp> AuthPublicUser(AuthReq authRequest);

        Task<CoreInfoResp> FetchCoreInfoCustom(CoreInfoReq coreInfoReq);

        Task<FetchCoreDataResp> FetchCoreData(FetchCoreDataReq fetchCoreDataReq);

        Task<AuthGenericEntityResp> TempAuthGeneric(AuthGenericEntityReq tempAuthReq);

        Task<SignUpResp> InitiateSignUp(SignUpReq signUpReq);

        Task<RemoteInstiInfoResp> FetchRemoteInstitutionInfo(RemoteInstiInfoReq remoteInstiInfoReq);

        /// <summary>
        /// This is the approve step of the sign-up flow; the InitiateSignUp and ApproveSignUp
        /// request types are separate.
        /// </summary>
        Task<ApproveSignUpResp> ApproveSignUp(ApproveSignUpReq approveSignUpReq);

        Task<CreateAuthGenericResp> CreateAuthGeneric(CreateAuthGenericReq createAuthGenericReq);

        Task<InMemoryResp> FetchInMemoryData(InMemoryReq inMemoryReq);

        Task<SyncActiveTripsResp> SyncActiveTrips(SyncActiveTripsReq syncActiveTripsReq);

        Task<AddExtEntityAccessToProfileResp> AddExtEntityAccessInfoToProfile(AddExtEntityAccessToProfileReq addExtEntityAccessToProfileReq);

        Task<FetchProfileResp> FetchProfile(FetchProfileReq fetchProfileReq);

        Task<FetchExtEntityAccessResp> FetchEntityAccess(FetchExtEntityAccessReq fetchExtEntityAccessReq);

        Task<ForgotPassResp> InitiateForgotPass(ForgotPassReq forgotPassReq);

        /// <summary>
        /// This is the approve step of the password-reset flow; it has its own request type,
        /// separate from the one for InitiateForgotPass.
        /// </summary>
        Task<ApproveForgotPassResp> ApproveForgotPass(ApproveForgotPassReq approveForgotPassReq);

        Task<ValidateExtAccessResp> InitiateExtAccess(ValidateExtAccessReq validateExtAccessReq);

        /// <summary>
        /// This pairs with InitiateExtAccess through separate request and response types.
        /// </summary>
        Task<ApproveValidateExtAccessResp> ApproveExtAccess(ApproveValidateExtAccessReq approveValidateExtAccessReq);

        Task<AppVersionResp> FetchAppVersionInfo(AppVersionReq appVersionReq);
    }
}
