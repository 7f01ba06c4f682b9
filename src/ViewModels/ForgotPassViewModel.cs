/*
 * Starts a password reset. It checks that the user and both password fields are filled and match,
 * then asks the server to send a code. Once the server accepts, it keeps the request for the code
 * page, which confirms with the same user and new password.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.ViewModels
{
    public class ForgotPassViewModel : BaseViewModel
    {
        string user;
        string pass;
        string passConfirm;

        public string User { get => user; set => SetProperty(ref user, value); }
        public string Pass { get => pass; set => SetProperty(ref pass, value); }
        public string PassConfirm { get => passConfirm; set => SetProperty(ref passConfirm, value); }

        public ICommand SubmitCommand { get; }

        public event Action ShowOtpPage;
        public event Action AuthSucceeded;

        public ForgotPassViewModel()
        {
            SubmitCommand = new Command(async () => await Submit());
        }

        async Task Submit()
        {
            // Pass and PassConfirm are both checked for emptiness and compared. For example, "abc"
            // against "abd" shows the mismatch message and nothing is sent.
            if (!checkFields(Pass, PassConfirm, User, Pass, PassConfirm)) return;

            var forgotPassReq = new ForgotPassReq
            {
                Header = Header.getDefault(true),
                Request = new ForgotPassReq.ForgotPassReqBody { User = User, Pass = Pass }
            };
            var resp = await call(authManager.InitiateForgotPass(forgotPassReq));
            if (!isSuccess(resp?.Status)) return;
            TempData.getInstance().LatestForgotPassReq = forgotPassReq;
            ShowOtpPage?.Invoke();
        }
    }
}
