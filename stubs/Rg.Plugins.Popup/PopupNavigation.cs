// Stand-in for the Rg.Plugins.Popup package (not served here): the stack of shown popups.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        readonly List<PopupPage> popupStack = new List<PopupPage>();

        /// <summary>
        /// The shown popups, the top one last.
        /// </summary>
        public IReadOnlyList<PopupPage> PopupStack => popupStack;

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            popupStack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (popupStack.Remove(page))
                page.SendDisappearing();
            return Task.CompletedTask;
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (popupStack.Count > 0)
                await RemovePageAsync(popupStack[popupStack.Count - 1], animate);
        }
    }
}
