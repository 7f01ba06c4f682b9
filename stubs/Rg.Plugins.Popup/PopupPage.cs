// Stand-in for the Rg.Plugins.Popup package (not served here): a page shown over the current page.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        /// <summary>
        /// Called when the area around the popup is tapped; true lets the popup close itself.
        /// </summary>
        protected virtual bool OnBackgroundClicked()
        {
            return CloseWhenBackgroundIsClicked;
        }

        /// <summary>
        /// What the platform calls on a tap on the background.
        /// </summary>
        public void SendBackgroundClick()
        {
            if (OnBackgroundClicked())
                Services.PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}
