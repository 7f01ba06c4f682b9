/*
 * Hosts the password-reset form on a ForgotPassViewModel. The Return key walks through user,
 * password and confirmation, then runs the submit command. The view model's events drive error
 * alerts, the busy indicator and navigation. Verification continues in EnterOtpPage with source
 * type 12, which on success copies the reset request's user and password into LiveData.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using LiveTrace.ViewModels;

namespace LiveTrace.Views
{
    public partial class ForgotPasswordPage : ContentPage
    {
        public ForgotPasswordPage()
        {
            ForgotPassViewModel vm = new ForgotPassViewModel();
            BindingContext = vm;

            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };

            InitializeComponent();

            EntryUser.Completed += (sender,e) =>
            {
                EntryPass.Focus();
            };
            EntryPass.Completed += (sender, e) =>
            {
                EntryPassConfirm.Focus();
            };
            EntryPassConfirm.Completed += (sender, e) =>
            {
                vm.SubmitCommand.Execute(null);
            };

            var TapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    ReturnToSignIn();
                })
            };
            BackToSignIn.GestureRecognizers.Add(TapGestureRecognizer);

            vm.ShowOtpPage += () =>
            {
                App.getInstance().NavigateToPage(new EnterOtpPage(12));
            };
            // Subscribed with an empty body, so raising AuthSucceeded has no visible effect on
            // this page.
            vm.AuthSucceeded += () =>
            {
            };

            vm.ShowBusy += async () => { await App.getInstance().ShowBusyAsync(); };
            vm.HideBusy += async () => { await App.getInstance().HideBusyAsync(); };
        }

        internal static void ReturnToSignIn()
        {
            // The OTP success path opens LoginPage with true, but going back from here passes
            // false.
            App.getInstance().NavigateToPage(new LoginPage(false));
        }
    }
}
