/*
 * Login screen code-behind that binds a new LoginViewModel and turns its events into alerts,
 * navigation and busy indicators. Handlers are attached before InitializeComponent, while the
 * Entry and label wiring comes after, because those named controls exist only once the XAML is
 * loaded. When autoLogin is set, the same submit command runs on appearing without any user input.
 */
using System;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.Models;
using LiveTrace.ViewModels;

namespace LiveTrace.Views
{
	public partial class LoginPage : ContentPage
	{

        Credential credential;
        bool autoLogin;
        /// <summary>
        /// The parameterless form chains here with autoLogin false, so login waits for the user.
        /// </summary>
        public LoginPage():this(false)
        {
        }

        LoginViewModel vm = new LoginViewModel();

        public LoginPage(bool autoLogin)
        {
            BindingContext = vm;

            this.autoLogin = autoLogin;
            vm.DisplayInvalidLoginPrompt += () => DisplayAlert("Error", "Invalid Login, try again", "OK");
            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };

       

            // Either answer goes on to the access check; YES first opens the platform store.
            vm.DisplayOptionalUpdateAvailablePrompt += async () =>
            {
                if (await DisplayAlert("Update Available !!", "A new version of this App is available, would you like to update to latest version?", "YES", "Remind me Later"))
                {  
                  DependencyService.Get<IAppVersionAndBuild>().GoToAppStoreOrPlayStore();
                    await vm.ProceedToAccessCheck();
                }
                else
                {
                    await vm.ProceedToAccessCheck();
                }
            };

            // Neither button goes on to the access check, so login stops at this prompt.
            vm.DisplayMandatoryUpdateAvailablePrompt += async () =>
            {
                if(await DisplayAlert("Mandatory Update Available", "You are using a version of LiveTrace that's no longer supported. Please update the App to the latest version to use LiveTrace. Thanks! ", "Okay", "No, Thanks"))
                {
                    DependencyService.Get<IAppVersionAndBuild>().GoToAppStoreOrPlayStore();
                }

            };


            InitializeComponent();

            // Enter in the email field moves focus to the password field.
            Email.Completed += (sender, e) => Password.Focus();
            // Enter in the password field runs the same submit command as the button, with a null
            // parameter.
            Password.Completed += (sender, e) => vm.SubmitCommand.Execute(null);

            // Navigation goes through the App singleton, not this page's Navigation stack.
            vm.ShowMainPage += () => { App.getInstance().NavigateToMainPage(); };

            // Each tap builds a fresh SignUpPage.
            SignUpLabel.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => {App.getInstance().NavigateToPage(new SignUpPage());})
            });

            ForgotPassLabel.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() => { App.getInstance().NavigateToPage(new ForgotPasswordPage()); })
            });

            vm.AuthSucceeded += () => {
            };



            // ShowBusy and HideBusy are async lambdas, so the view model does not wait for the
            // busy indicator to show or hide.
            vm.ShowBusy += async () =>
            {
                await App.getInstance().ShowBusyAsync();
            };

            vm.HideBusy += async () =>
            {
                await App.getInstance().HideBusyAsync();
            };



        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance while autoLogin is true, not only the first.
            if (autoLogin) vm.SubmitCommand.Execute(null);
        }

        private async void MapBgClicked(System.Object sender, System.EventArgs e)
        {
        }
    }

}
