/*
 * Code-behind for a content page that only loads its XAML layout.
 */
using Xamarin.Forms;

namespace LiveTrace.Views
{
	public partial class HistoryPage : ContentPage
	{
		public HistoryPage ()
		{
			InitializeComponent ();
		}
	}
}
