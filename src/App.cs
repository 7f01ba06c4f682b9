using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using LiveTrace.Data;
using LiveTrace.Views;

namespace LiveTrace
{
	/// <summary>
	/// The application: starts on the login page, swaps the shown page and the busy popup, and
	/// returns to the login page when the server no longer holds the session's token.
	/// </summary>
	public class App : Application
	{
		static App instance;
		LoadingPopupPage busyPage;

		public static App getInstance()
		{
			return instance;
		}

		public App()
		{
			instance = this;
			MainPage = new LoginPage();

			MessagingCenter.Subscribe<IRestService>(this, "InvalidToken", async (sender) =>
			{
				if (instance != this || MainPage is LoginPage) return;
				NavigateToPage(new LoginPage());
				await MainPage.DisplayAlert("Session Expired", "Your session has ended, please sign in again.", "OK");
			});
		}

		public void NavigateToPage(Page page)
		{
			MainPage = page;
		}

		public void NavigateToMainPage()
		{
			MainPage = new Views.MainPage();
		}

		public async Task ShowBusyAsync()
		{
			if (busyPage != null) return;
			busyPage = new LoadingPopupPage();
			await PopupNavigation.Instance.PushAsync(busyPage);
		}

		public async Task HideBusyAsync()
		{
			if (busyPage == null) return;
			var page = busyPage;
			busyPage = null;
			await PopupNavigation.Instance.RemovePageAsync(page);
		}
	}
}
