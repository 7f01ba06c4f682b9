/*
 * Shows one message in a popup over the current page, bound through a MessagesPopupViewModel whose
 * Message is set before the XAML loads. MessagesPage opens it with the tapped item.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using LiveTrace.ViewModels;

namespace LiveTrace.Views
{
	public partial class MessagePopupPage : PopupPage
	{
        MessagesPopupViewModel vm = new MessagesPopupViewModel();

        /// <summary>
        /// Without an argument the popup shows a fixed sample title and description.
        /// </summary>
        public MessagePopupPage()
		{
            BindingContext = vm;
            vm.Message = new Message();
            vm.Message.Title = "Hello";
            vm.Message.Description = "This is a very long description for testing.";
			InitializeComponent();
		}

        public MessagePopupPage(Message message)
        {
            BindingContext = vm;
            vm.Message = message;
            InitializeComponent();
        }

        private void OnCloseButtonTapped(object sender, EventArgs e)
        {
            CloseAllPopup();
        }

        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            return false;
        }

        /// <summary>
        /// PopAllPopupAsync removes every popup on the stack, not only this one.
        /// </summary>
        private async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync();

        }
    }
}
