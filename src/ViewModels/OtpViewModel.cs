/*
 * Confirms the one-time code for whichever flow opened the page, chosen by the number given to the
 * constructor. It uses the request that flow kept in TempData. Sign-up and forgotten password each
 * make one approve call with the kept user and password. Any other number approves the code and
 * then adds the student's search and match keys to the profile. Every result goes through
 * isSuccess, and only success raises OtpSucceeded.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    /// <summary>
    /// Confirms the flow that sent the code: 11 sign-up, 12 forgot password, 13 add student.
    /// </summary>
    public class OtpViewModel : BaseViewModel
    {
        readonly int sourceScreenType;
        string otp;

        public string Otp { get => otp; set => SetProperty(ref otp, value); }

        public ICommand SubmitCommand { get; }

        public event Action OtpSucceeded;

        public OtpViewModel(int sourceScreenType)
        {
            this.sourceScreenType = sourceScreenType;
            SubmitCommand = new Command(async () => await Submit());
        }

        async Task Submit()
        {
            if (string.IsNullOrEmpty(Otp))
            {
                showError("Please enter the code you received");
                return;
            }

            var tempData = TempData.getInstance();
            Status status;
            // Any number other than 11 or 12 goes to the add-student branch.
            if (sourceScreenType == 11)
            {
                // Reads the kept request. That flow must have stored it before this page opens,
                // which the view models do only after their first call succeeds.
                var signUp = tempData.LatestSignUpReq.Request;
                status = (await call(authManager.ApproveSignUp(new ApproveSignUpReq
                {
                    Header = Header.getDefault(true),
                    Request = new ApproveSignUpReq.ApproveSignUpReqBody { Otp = Otp, User = signUp.User, Pass = signUp.Pass }
                })))?.Status;
            }
            else if (sourceScreenType == 12)
            {
                var forgotPass = tempData.LatestForgotPassReq.Request;
                status = (await call(authManager.ApproveForgotPass(new ApproveForgotPassReq
                {
                    Header = Header.getDefault(true),
                    Request = new ApproveForgotPassReq.ApproveForgotPassReqBody { Otp = Otp, User = forgotPass.User, Pass = forgotPass.Pass }
                })))?.Status;
            }
            else
            {
                status = await approveExtAccess(tempData.LatestValidateExtAccessReq.Request);
            }
            if (!isSuccess(status)) return;
            OtpSucceeded?.Invoke();
        }

        /// <summary>
        /// Confirms the code, then links the confirmed student to the account.
        /// </summary>
        async Task<Status> approveExtAccess(ValidateExtAccessReq.ValidateExtAccessReqBody extAccess)
        {
            var status = (await call(authManager.ApproveExtAccess(new ApproveValidateExtAccessReq
            {
                Header = Header.getDefault(true),
                Request = new ApproveValidateExtAccessReq.ApproveValidateExtAccessReqBody { Otp = Otp, User = extAccess.User, Pass = extAccess.Pass }
            })))?.Status;
            // A failed or missing approval is returned unchanged, so the add call is not made.
            if (status == null || status.Code != 0) return status;

            var addResp = await call(authManager.AddExtEntityAccessInfoToProfile(new AddExtEntityAccessToProfileReq
            {
                Header = Header.getDefault(true),
                Request = new AddExtEntityAccessToProfileReq.AddExtEntityAccessToProfileReqBody
                {
                    User = extAccess.User,
                    ExtEntityAccessInfo = new ExtEntityAccessInfo
                    {
                        ServerCode = extAccess.InstitutionCode,
                        EntityType = extAccess.EntityType,
                        SearchAndOr = extAccess.SearchAndOr,
                        MatchAndOr = extAccess.MatchAndOr,
                        SearchKeyVals = extAccess.SearchKeyVals,
                        MatchKeyVals = extAccess.MatchKeyVals
                    }
                }
            }));
            // The server can answer with status 0 and still not report success. That case becomes
            // a code-1 status with its own message, so isSuccess shows it and the page does not
            // move on.
            if (addResp?.Status != null && addResp.Status.Code == 0 && addResp.Response?.Success != true)
                return new Status { Code = 1, Description = "The student could not be added, try again" };
            // A null here, from no reply, makes isSuccess show the unreachable message.
            return addResp?.Status;
        }
    }
}
