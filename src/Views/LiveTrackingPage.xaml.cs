/*
 * Shows one vehicle's position as a single map pin, following updates pushed by a shared
 * LiveTrackModel. The constructor binds the model, wires its callbacks and then resumes server
 * communication, so every pushed location reaches updateLocOnMap on the main thread. The zoom
 * buttons step an index through a table of radii in kilometres and redraw from the last received
 * data. Appearing and disappearing are broadcast through MessagingCenter.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Rg.Plugins.Popup.Extensions;
using LiveTrace.Models;
using LiveTrace.ViewModels;

namespace LiveTrace.Views
{
    public partial class LiveTrackingPage : ContentPage
    {
        /// <summary>
        /// Created on the first drawn update and then moved in place, so this page puts at most one
        /// pin on the map.
        /// </summary>
        Pin pin;
        /// <summary>
        /// Last location pushed by the model, kept so zoom taps can redraw without new data; null
        /// until the first push.
        /// </summary>
        VehicleLocData vehicleLocData;
        /// <summary>
        /// Shared instance from getInstance, so its state outlives any one instance of this page.
        /// </summary>
        LiveTrackModel vm = LiveTrackModel.getInstance();
        /// <summary>
        /// Starts at index 2, a 0.2 km radius.
        /// </summary>
        int zoomLevelIndex = 2;
        /// <summary>
        /// Radii in kilometres, ascending, so a lower index gives a closer view.
        /// </summary>
        double[] zoomLevels = new double[] { 0.05, 0.1, 0.2, 0.4, 0.8, 1.6, 3.2, 6.4, 12.8, 25.6, 51.2, 102.4, 204.8, 409.6, 1000, 2000, 3000 };

        public LiveTrackingPage()
        {
            InitializeComponent();
            BindingContext = vm;
            // Model errors become an alert that is not awaited, so the handler returns at once.
            vm.displayErrorMessage += (msg) => { DisplayAlert("Error", msg, "OK"); return null; };
    
            picker.SelectedIndexChanged += myPickerSelectedIndexChanged;

            map.IsShowingUser = false;
            map.MyLocationEnabled = false;
            map.IsTrafficEnabled = true;


            map.UiSettings.CompassEnabled = true;
            map.UiSettings.RotateGesturesEnabled = false;
            map.UiSettings.MyLocationButtonEnabled = false;
            map.UiSettings.ZoomControlsEnabled = false;
            map.UiSettings.ZoomGesturesEnabled =true;

            map.MapClicked += (sender, e) =>
            {
            };

            map.MapLongClicked += (sender, e) =>
            {
            };

            map.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(map.VisibleRegion))
                {
                }
             };

            // Opens ViewOnMapPage as an animated popup for the position the model supplies.
            vm.showViewOnMap += (position) => {
                Navigation.PushPopupAsync(new ViewOnMapPage(position), true); 
                return true;
            };

            vm.showPinOnMap += (vehicleLocDataIn) => {
                vehicleLocData = vehicleLocDataIn;
                // Whichever thread raises the callback, the pin and map are touched only on the
                // main thread.
                Device.BeginInvokeOnMainThread(()=> updateLocOnMap());
                return true;
            };

            // Comes last so the callbacks above are attached before any data can arrive.
            vm.resumeServerComm();
        }

        private void zoomLevelIn()
        {
            // Clamped at index 0 (0.05 km); further zoom-in taps only redraw.
            if (zoomLevelIndex > 0) zoomLevelIndex--;
        }

        private void zoomLevelOut()
        {
            // Clamped at the last index (3000 km).
            if (zoomLevelIndex < zoomLevels.Length - 1) zoomLevelIndex++;
        }

        private void updateLocOnMap()
        {
            // Before the first push nothing is drawn, so zoom taps only move the index.
            if (vehicleLocData == null) return;

            var lat = vehicleLocData.lat;
            var ln = vehicleLocData.lng;
            var label = vehicleLocData.vehicleNum;
            var      addr = "";
            // double.Parse throws if lat or lng is not dot-decimal numeric text.
            var pos = new Position(double.Parse(lat, CultureInfo.InvariantCulture), double.Parse(ln, CultureInfo.InvariantCulture));
            if (pin == null)
            {
                pin = new Pin()
                {
                    Type = PinType.Place,
                    Position = pos,
                    Label = label,
                    Address = addr
                };
                map.Pins.Add(pin);
            }
            else
            {
                pin.Position = pos;
                pin.Label = label;
                pin.Address = addr ;
            }

            // Re-centres on the vehicle after each update or zoom; at index 2 the region radius is
            // 0.2 km, and one zoom-in makes it 0.1 km.
            map.MoveToRegion(MapSpan.FromCenterAndRadius(pos, Distance.FromKilometers(zoomLevels[zoomLevelIndex])), true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Sends no payload; only subscribers registered for this page type and the
            // "OnAppearing" message react.
            MessagingCenter.Send(this, "OnAppearing");
        }

        public void myPickerSelectedIndexChanged(Object sender, EventArgs e)
        {

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MessagingCenter.Send(this, "OnDisappearing");
        }

        /// <summary>
        /// The new zoom takes effect at once by redrawing from the stored location.
        /// </summary>
        private void OnTapZoomIn(Object sender, EventArgs args)
        {
            zoomLevelIn();
            updateLocOnMap();
        }

        private void OnTapZoomOut(Object sender, EventArgs args)
        {
            zoomLevelOut();
            updateLocOnMap();
        }
    }
}
