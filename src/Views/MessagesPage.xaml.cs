/*
 * Lists messages from a MessagesViewModel and opens each tapped one in a MessagePopupPage. Error,
 * status and busy handlers are attached before startServiceCall, so anything the view model raises
 * while loading reaches an alert or the busy indicator.
 */
using System;

using Xamarin.Forms;
using LiveTrace.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;

namespace LiveTrace.Views
{
    public partial class MessagesPage : ContentPage
    {
        MessagesViewModel vm = new MessagesViewModel();

        public MessagesPage()
        {
            InitializeComponent();

            BindingContext = vm;

            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };
            vm.displayStatusMessage += (msg) => { DisplayAlert("Alert", msg, "OK"); return null; };

            vm.ShowBusy += async () => { await App.getInstance().ShowBusyAsync(); };
            vm.HideBusy += async () => { await App.getInstance().HideBusyAsync(); };

            lstView.SeparatorVisibility = SeparatorVisibility.None;
            lstView.ItemTapped += OnItemTapped;

            vm.startServiceCall();
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            // Clearing the selection removes the highlight left by the tap.
            lstView.SelectedItem = null;
            // The item is cast to Message, so the list's items must be of that type; the push is
            // not awaited.
            Navigation.PushPopupAsync(new MessagePopupPage((Message) e.Item));
        }
    }
}
