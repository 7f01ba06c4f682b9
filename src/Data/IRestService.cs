/*
 * Defines the asynchronous client contract that AuthManager forwards to and RestService
 * implements. Every Task-returning member takes one request model and yields the matching response
 * model, while processRespGeneral handles the raw text of a reply.
 */
using System;
using System.Threading.Tasks;
using LiveTrace.Models;

namespace LiveTrace.Data
{
    public partial interface IRestService
    {
        Task<AuthResp> AuthPublicUser(AuthReq authRequest);
        Task<AuthGenericEntityResp> TempAuthGeneric(AuthGenericEntityReq tempAuthRequest);
        Task<CreateAuthGenericResp> CreateAuthGeneric(CreateAuthGenericReq createAuthGenericReq);
        Task<SignUpResp> InitiateSignUp(SignUpReq signUpReq);
        Task<ApproveSignUpResp> ApproveSignUp(ApproveSignUpReq approveSignUpReq);
        Task<AddExtEntityAccessToProfileResp> AddExtEntityAccessInfoToProfile(AddExtEntityAccessToProfileReq addStudToProfileReq);
        Task<RemoteInstiInfoResp> FetchRemoteInstitutionInfo(RemoteInstiInfoReq remoteInstiInfoReq);
        Task<FetchProfileResp> FetchProfile(FetchProfileReq fetchProfileReq);
        Task<FetchExtEntityAccessResp> FetchEntityAccess(FetchExtEntityAccessReq fetchExtEntityAccessReq);
        Task<ForgotPassResp> InitiateForgotPass(ForgotPassReq forgotPassReq);
        Task<ApproveForgotPassResp> ApproveForgotPass(ApproveForgotPassReq approveForgotPassReq);
        Task<ValidateExtAccessResp> InitiateExtAccess(ValidateExtAccessReq validateExtAccessReq);
        Task<ApproveValidateExtAccessResp> ApproveExtAccess(ApproveValidateExtAccessReq approveValidateExtAccessReq);
        /// <summary>
        /// Takes the raw JSON of a reply rather than a model, so it can read the common server and
        /// status fields from any response type; RestService calls it after each successful parse.
        /// </summary>
        void processRespGeneral(String respJson);
        /// <summary>
        /// RestService serves the core-info, core-data, in-memory and trip-sync members from its
        /// WsClientUrls address group.
        /// </summary>
        Task<CoreInfoResp> FetchCoreInfoCustom(CoreInfoReq coreInfoReq);
        Task<FetchCoreDataResp> FetchCoreData(FetchCoreDataReq fetchCoreDataReq);
        Task<InMemoryResp> FetchInMemoryData(InMemoryReq inMemoryReq);
        Task<SyncActiveTripsResp> SyncActiveTrips(SyncActiveTripsReq syncActiveTripsReq);
        Task<AppVersionResp> FetchAppVersionInfo(AppVersionReq appVersionReq);
    }
}
