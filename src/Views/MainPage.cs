using Xamarin.Forms;

namespace LiveTrace.Views
{
	/// <summary>
	/// The signed-in home: one tab for each page of the app.
	/// </summary>
	public class MainPage : TabbedPage
	{
		public MainPage()
		{
			Children.Add(new LiveTrackingPage());
			Children.Add(new StudentsPage());
			Children.Add(new MessagesPage());
			Children.Add(new AlertsPage());
			Children.Add(new HistoryPage());
			Children.Add(new MyProfilePage());
			Children.Add(new SettingsPage());
			Children.Add(new HelpPage());
		}
	}
}
