/*
 * Collects a one-time code for three flows, told apart by an integer source type: 11 from
 * SignUpPage, 12 from ForgotPasswordPage and 13 from AddStudentPage. The type is passed to
 * OtpViewModel and also kept in a field. That field picks the back target and decides whether
 * stored credentials are copied into LiveData on success. The code is submitted through the view
 * model's command, fired by the Return key on the code entry.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using LiveTrace.Data;
using LiveTrace.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;

namespace LiveTrace.Views
{
    public partial class EnterOtpPage : ContentPage
    {
        private int sourceScreenType;

        /// <summary>
        /// With no argument the page behaves as the sign-up flow (11).
        /// </summary>
        public EnterOtpPage(): this(11)
        {
        }

        public EnterOtpPage(int sourceScreenType)
        {
            OtpViewModel vm = new OtpViewModel(sourceScreenType);

            // The success handler reads this field rather than the constructor parameter, so it
            // must be set before any view model event can fire.
            this.sourceScreenType = sourceScreenType;
            BindingContext = vm;

            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };

            InitializeComponent();

            EntryOtp.Completed += (sender,e) =>
            {
                vm.SubmitCommand.Execute(null);
            };

            vm.ShowBusy += async () => { await App.getInstance().ShowBusyAsync(); };
            vm.HideBusy += async () => { await App.getInstance().HideBusyAsync(); };

            var TapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    NavigateBack();
                })
            };
            BackToSignUpInitPage.GestureRecognizers.Add(TapGestureRecognizer);

            // Every successful code leads to the login page with true, whatever the source screen,
            // including 13 (add student); it signs in with the user and password just confirmed.
            vm.OtpSucceeded += () =>
            {
                // Only the sign-up and forgot-password flows overwrite LiveData's user and
                // password, each from the request stored in TempData; for 13 the current values
                // stay.
                if (this.sourceScreenType == 11 || this.sourceScreenType == 12)
                {
                    if (this.sourceScreenType == 11)
                    {
                        LiveData.getInstance().User = TempData.getInstance().LatestSignUpReq.Request.User;
                        LiveData.getInstance().Pass = TempData.getInstance().LatestSignUpReq.Request.Pass;
                    }
                    else if (this.sourceScreenType == 12)
                    {
                        LiveData.getInstance().User = TempData.getInstance().LatestForgotPassReq.Request.User;
                        LiveData.getInstance().Pass = TempData.getInstance().LatestForgotPassReq.Request.Pass;
                    }
                }
                App.getInstance().NavigateToPage(new LoginPage(true));
            };
        }

        private void NavigateBack()
        {
            // A source type other than 11, 12 or 13 makes the back tap do nothing.
            if (sourceScreenType == 11)
            {
                App.getInstance().NavigateToPage(new SignUpPage());
            }
            else if (sourceScreenType == 12)
            {
                App.getInstance().NavigateToPage(new ForgotPasswordPage());
            }
            else if (sourceScreenType == 13)
            {
                App.getInstance().NavigateToPage(new AddStudentPage());
            }
        }
    }
}
