/*
 * Starts linking one more student to the signed-in account. It checks the two fields, then sends
 * an access request that must be confirmed with a one-time code. It keeps that request for the
 * code page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class AddStudentViewModel : BaseViewModel
    {
        string serverCode;
        string studentUid;

        public string ServerCode { get => serverCode; set => SetProperty(ref serverCode, value); }
        public string StudentUid { get => studentUid; set => SetProperty(ref studentUid, value); }

        public ICommand SubmitCommand { get; }

        public event Action ShowOtpPage;

        public AddStudentViewModel()
        {
            SubmitCommand = new Command(async () => await Submit());
        }

        async Task Submit()
        {
            // Pass and confirmation are both null here, so they compare equal and only the check
            // that the fields are filled applies.
            if (!checkFields(null, null, ServerCode, StudentUid)) return;

            var validateExtAccessReq = new ValidateExtAccessReq
            {
                Header = Header.getDefault(true),
                Request = new ValidateExtAccessReq.ValidateExtAccessReqBody
                {
                    EntityType = SignUpViewModel.STUDENT_ENTITY,
                    SearchKeyVals = SignUpViewModel.searchKeyVals(StudentUid),
                    SearchAndOr = "and",
                    MatchKeyVals = SignUpViewModel.matchKeyVals(LiveData.getInstance().User),
                    MatchAndOr = "or",
                    InstitutionCode = ServerCode,
                    User = LiveData.getInstance().User,
                    Pass = LiveData.getInstance().Pass
                }
            };
            // call shows the busy popup while the request runs. A null reply reaches isSuccess as
            // a null status and is reported as the server being unreachable.
            var resp = await call(authManager.InitiateExtAccess(validateExtAccessReq));
            if (!isSuccess(resp?.Status)) return;
            // Stored only after the server accepts, so the code page confirms this request and not
            // an earlier one.
            TempData.getInstance().LatestValidateExtAccessReq = validateExtAccessReq;
            ShowOtpPage?.Invoke();
        }
    }
}
