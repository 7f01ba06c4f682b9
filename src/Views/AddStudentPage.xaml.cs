/*
 * Hosts the add-student form. It builds an AddStudentViewModel and routes its error, busy and OTP
 * events to alerts, the app-wide busy indicator and navigation. It also feeds keyboard and tap
 * input back into the view model. When the view model raises ShowOtpPage, verification continues
 * on EnterOtpPage with source type 13.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using LiveTrace.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;

namespace LiveTrace.Views
{
    public partial class AddStudentPage : ContentPage
    {
        public AddStudentPage()
        {
            AddStudentViewModel vm = new AddStudentViewModel();
            BindingContext = vm;

            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };

            InitializeComponent();

            // Named entries exist only after InitializeComponent, so these handlers are attached
            // after it. The Return key moves from server code to student id, then submits.
            EntryServerCode.Completed += (sender, e) =>
            {
                EntryStudentUid.Focus();
            };
            EntryStudentUid.Completed += (sender, e) =>
            {
                vm.SubmitCommand.Execute(null);
            };

            var TapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    ReturnToMainPage();
                })
            };
            BackTo.GestureRecognizers.Add(TapGestureRecognizer);

            vm.ShowOtpPage += () =>
            {
                App.getInstance().NavigateToPage(new EnterOtpPage(13));
            };

            vm.ShowBusy += async () => { await App.getInstance().ShowBusyAsync(); };
            vm.HideBusy += async () => { await App.getInstance().HideBusyAsync(); };
        }

        internal static void ReturnToMainPage()
        {
            App.getInstance().NavigateToMainPage();
        }
    }
}
