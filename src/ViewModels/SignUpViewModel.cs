/*
 * Signs a new parent up against one student. It checks all five fields and that the passwords
 * match, then confirms the institution code with the central server. It then sends the sign-up
 * with the student's search key and the parent's match keys, and keeps the accepted request for
 * the code page. The two key builders are shared with adding a student.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class SignUpViewModel : BaseViewModel
    {
        /// <summary>
        /// The entity type sent for students; AddStudentViewModel and LiveTrackModel use it too.
        /// </summary>
        internal const string STUDENT_ENTITY = "student";

        string serverCode;
        string studentUid;
        string user;
        string pass;
        string passConfirm;

        public string ServerCode { get => serverCode; set => SetProperty(ref serverCode, value); }
        public string StudentUid { get => studentUid; set => SetProperty(ref studentUid, value); }
        public string User { get => user; set => SetProperty(ref user, value); }
        public string Pass { get => pass; set => SetProperty(ref pass, value); }
        public string PassConfirm { get => passConfirm; set => SetProperty(ref passConfirm, value); }

        public ICommand SubmitCommand { get; }

        public event Action ShowOtpPage;
        public event Action AuthSucceeded;

        public SignUpViewModel()
        {
            SubmitCommand = new Command(async () => await Submit());
        }

        async Task Submit()
        {
            if (!checkFields(Pass, PassConfirm, ServerCode, StudentUid, User, Pass, PassConfirm)) return;

            var instiResp = await call(authManager.FetchRemoteInstitutionInfo(new RemoteInstiInfoReq
            {
                Header = Header.getDefault(true),
                Request = new RemoteInstiInfoReq.RemoteInstiInfoReqBody { InstitutionCode = ServerCode }
            }));
            // An unknown institution code stops here, before any sign-up is sent.
            if (!isSuccess(instiResp?.Status)) return;

            // The single search key is joined with "and" and the six match keys with "or", so the
            // user may match any one of them.
            var signUpReq = new SignUpReq
            {
                Header = Header.getDefault(true),
                Request = new SignUpReq.SignUpReqBody
                {
                    EntityType = STUDENT_ENTITY,
                    SearchKeyVals = searchKeyVals(StudentUid),
                    SearchAndOr = "and",
                    MatchKeyVals = matchKeyVals(User),
                    MatchAndOr = "or",
                    InstitutionCode = ServerCode,
                    User = User,
                    Pass = Pass
                }
            };
            var resp = await call(authManager.InitiateSignUp(signUpReq));
            if (!isSuccess(resp?.Status)) return;
            // Kept only after the server accepts, so a failed attempt leaves the previous request
            // in place.
            TempData.getInstance().LatestSignUpReq = signUpReq;
            ShowOtpPage?.Invoke();
        }

        /// <summary>
        /// Finds the student by its UID in the institution's records.
        /// </summary>
        internal static List<KeyValue> searchKeyVals(string studentUid)
        {
            return new List<KeyValue> { new KeyValue { Key = "generic.registrationId", Value = studentUid } };
        }

        /// <summary>
        /// The user must be one of the student's registered parent or guardian e-mails or mobiles.
        /// </summary>
        internal static List<KeyValue> matchKeyVals(string user)
        {
            // The same user value goes under six keys, for example bioData.fatherEmail and
            // bioData.guardianMobile, so one list covers both e-mails and mobiles.
            return new[] { "fatherEmail", "motherEmail", "guardianEmail", "fatherMobile", "motherMobile", "guardianMobile" }
                .Select(key => new KeyValue { Key = "bioData." + key, Value = user }).ToList();
        }
    }
}
