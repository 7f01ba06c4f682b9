using Xamarin.Forms;

namespace LiveTrace.Views
{
	public partial class SettingsPage : ContentPage
	{
		/// <summary>
		/// Only builds the XAML layout; no other behaviour lives here.
		/// </summary>
		public SettingsPage ()
		{
			InitializeComponent ();
		}
	}
}
