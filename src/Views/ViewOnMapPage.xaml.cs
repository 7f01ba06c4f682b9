/*
 * Shows one swipe location on a Google map inside a popup. The position is pinned as "Swipe
 * Location". The camera move is not made right away but handed to a SyncTimer with a 1000 ms
 * interval, whose callback centres the map on the position with a 150 m radius. Closing by button
 * or by a background tap pops every popup.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using Newtonsoft.Json.Linq;
using Xamarin.Forms.GoogleMaps;
using LiveTrace.Data;

namespace LiveTrace.Views
{
	public partial class ViewOnMapPage : PopupPage
	{
        private Position position;

        /// <summary>
        /// This constructor loads only the XAML: no pin, map settings or camera move.
        /// </summary>
        public ViewOnMapPage()
		{
			InitializeComponent();
		}

        public ViewOnMapPage(Position position)
        {
            this.position = position;

            InitializeComponent();

            map.MyLocationEnabled = false;
            map.IsTrafficEnabled = true;
            map.UiSettings.CompassEnabled = true;
            map.UiSettings.RotateGesturesEnabled = true;
            map.UiSettings.MyLocationButtonEnabled = false;
            map.UiSettings.ZoomControlsEnabled = true;
            map.UiSettings.ZoomGesturesEnabled = true;
            map.IsShowingUser = false;

            Pin swipePin = new Pin()
            {
                Type = PinType.Place,
                Position = position,
                Label = "Swipe Location",
                Address = " "
            };
            map.Pins.Add(swipePin);
            SyncTimer timer = new SyncTimer(TimeSpan.FromMilliseconds(1000), delegate
            {
                // The timer callback is marshalled to the main thread because map changes must run
                // on the UI thread.
                Device.BeginInvokeOnMainThread(delegate
                {
                    map.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMeters(150)), true);
                });
            });
            timer.Start(false);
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

        private async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync();
        }
    }
}
