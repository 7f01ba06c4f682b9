/*
 * Sign-up screen code-behind that binds a fresh SignUpViewModel, sends its error, busy and OTP
 * events to alerts and App navigation, and chains the form's Enter keys field by field until the
 * last one submits.
 */
using System;
using Xamarin.Forms;
using LiveTrace.ViewModels;

namespace LiveTrace.Views
{
	public partial class SignUpPage : ContentPage
	{
		public SignUpPage ()
		{
            // Held only as a local; later access goes through BindingContext and the lambdas that
            // capture it.
            SignUpViewModel vm = new SignUpViewModel();
            BindingContext = vm;

            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };
            InitializeComponent ();
            // Enter moves focus through server code, student uid, user, password and confirmation,
            // and the last one submits.
            EntryServerCode.Completed += (sender, e) => EntryStudentUid.Focus();
            EntryStudentUid.Completed += (sender, e) => EntryUser.Focus();
            EntryUser.Completed += (sender, e) => EntryPass.Focus();
            EntryPass.Completed += (sender, e) => EntryPassConfirm.Focus();
            EntryPassConfirm.Completed += (sender, e) => vm.SubmitCommand.Execute(null);
            // Returns to a new LoginPage with autoLogin false, so nothing is submitted
            // automatically.
            BackToSignIn.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { App.getInstance().NavigateToPage(new LoginPage(false)); })
            });


            vm.ShowOtpPage += () => { App.getInstance().NavigateToPage(new EnterOtpPage(11)); };

            vm.AuthSucceeded += () => {
            };


            vm.ShowBusy += async () =>
            {
                await App.getInstance().ShowBusyAsync();
            };

            vm.HideBusy += async () =>
            {
                await App.getInstance().HideBusyAsync();
            };
            
              
        }
	}
}
