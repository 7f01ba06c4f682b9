/*
 * Lists students from a StudentsViewModel and offers a way to add one. Error, status and busy
 * handlers are attached before startServiceCall, so anything raised while loading is shown. Both
 * the add label and the add image open AddStudentPage. That page's OTP step later leads to
 * LoginPage rather than back here.
 */
using System;

using LiveTrace.ViewModels;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;

namespace LiveTrace.Views
{
    public partial class StudentsPage : ContentPage
    {
        StudentsViewModel vm = new StudentsViewModel();

        public StudentsPage()
        {
            InitializeComponent();
            BindingContext = vm;

            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };
            vm.displayStatusMessage += (msg) => { DisplayAlert("Alert", msg, "OK"); return null; };

            vm.ShowBusy += async () => { await App.getInstance().ShowBusyAsync(); };
            vm.HideBusy += async () => { await App.getInstance().HideBusyAsync(); };

            var TapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    OpenAddStudentPage();
                })
            };
            AddStudentLabel.GestureRecognizers.Add(TapGestureRecognizer);

            // The image gets a second recognizer with the same action, reusing the variable.
            TapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    OpenAddStudentPage();
                })
            };
            AddStudentImg.GestureRecognizers.Add(TapGestureRecognizer);

            lstView.SeparatorVisibility = SeparatorVisibility.None;
            lstView.ItemTapped += OnItemTapped;

            vm.startServiceCall();
        }

        /// <summary>
        /// A tapped student only loses its selection highlight; no page opens.
        /// </summary>
        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            lstView.SelectedItem = null;
        }

        /// <summary>
        /// Navigation goes through App.NavigateToPage rather than this page's own Navigation stack.
        /// </summary>
        internal static void OpenAddStudentPage()
        {
            App.getInstance().NavigateToPage(new AddStudentPage());
        }
    }
}
