/*
 * Signs a public user in. It checks the fields and asks the central server for the app's version
 * limits, and stops if the running version is below the minimum. It then signs in and keeps the
 * token. If a newer current version exists, the optional update prompt is raised and the flow
 * stops there. Otherwise, and whenever ProceedToAccessCheck is called, the account's allowed
 * students are loaded into LiveData and the main page is shown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        string email;
        string password;

        public string Email { get => email; set => SetProperty(ref email, value); }
        public string Password { get => password; set => SetProperty(ref password, value); }

        public ICommand SubmitCommand { get; }

        public event Action DisplayInvalidLoginPrompt;
        public event Action DisplayOptionalUpdateAvailablePrompt;
        public event Action DisplayMandatoryUpdateAvailablePrompt;
        public event Action ShowMainPage;
        public event Action AuthSucceeded;

        /// <summary>
        /// Starts with the user and password the app last signed in or confirmed with.
        /// </summary>
        public LoginViewModel()
        {
            Email = LiveData.getInstance().User;
            Password = LiveData.getInstance().Pass;
            SubmitCommand = new Command(async () => await Submit());
        }

        async Task Submit()
        {
            if (string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(Password))
            {
                showError("Please enter your e-mail or mobile and your password");
                return;
            }

            var runningVersion = DependencyService.Get<IAppVersionAndBuild>().GetVersionNumber();
            var versionResp = await call(authManager.FetchAppVersionInfo(new AppVersionReq
            {
                Header = Header.getDefault(true),
                Request = new AppVersionReq.AppVersionReqBody { AppName = "LiveTrace", Platform = Device.RuntimePlatform }
            }));
            var versionInfo = versionResp?.Response;
            // A failed version call gives null and blocks nothing; sign-in goes on without any
            // update check.
            if (versionInfo != null && isOlder(runningVersion, versionInfo.MinimumVersion))
            {
                DisplayMandatoryUpdateAvailablePrompt?.Invoke();
                return;
            }

            var authResp = await call(authManager.AuthPublicUser(new AuthReq
            {
                Header = Header.getDefault(true),
                Request = new AuthReq.AuthReqBody { User = Email, Pass = Password }
            }));
            // No reply or any non-zero status is shown as an invalid sign-in. isSuccess is not
            // used, so the server's description is not shown.
            if (authResp?.Status == null || authResp.Status.Code != 0)
            {
                DisplayInvalidLoginPrompt?.Invoke();
                return;
            }
            LiveData.getInstance().TokenLiveTrace = authResp.Response.Token;
            AuthSucceeded?.Invoke();

            // The optional prompt replaces the access check here, so moving on needs a separate
            // call to ProceedToAccessCheck.
            if (versionInfo != null && isOlder(runningVersion, versionInfo.CurrentVersion))
                DisplayOptionalUpdateAvailablePrompt?.Invoke();
            else
                await ProceedToAccessCheck();
        }

        static bool isOlder(string runningVersion, string version)
        {
            // False whenever either string is not a version, so a bad value never blocks. For
            // example, 1.2 against 1.10 counts as older, because the parts compare as numbers, 2
            // against 10.
            return Version.TryParse(runningVersion, out var running) && Version.TryParse(version, out var other) && running < other;
        }

        /// <summary>
        /// Loads the students the account may access, then shows the main page.
        /// </summary>
        public async Task ProceedToAccessCheck()
        {
            var students = await fetchStudents();
            if (students == null) return;

            // Only students whose access is allowed are kept. The first search value becomes the
            // shown UID, and each student keeps its own server address and token for
            // selectStudent.
            LiveData.getInstance().StudentAccessList = students
                .Where(s => s.ExtAccess.ExtEntityAccessData.AccessAllowed)
                .Select(s => new StudentAccess
                {
                    StudentBioCoreUid = s.ExtAccess.ExtEntityAccessData.CoreUid,
                    StudentUid = s.ExtAccess.ExtEntityAccessInfo.SearchKeyVals?.FirstOrDefault()?.Value,
                    StudentName = s.StudentModel.BioData?.Name,
                    ServerCode = s.ExtAccess.ExtEntityAccessInfo.ServerCode,
                    ServerUrl = s.ExtAccess.ExtEntityAccessData.ServerUrl,
                    AccessAllowed = true,
                    RemoteToken = s.ExtAccess.ExtEntityAccessData.RemoteToken
                }).ToList();
            ShowMainPage?.Invoke();
        }
    }
}
