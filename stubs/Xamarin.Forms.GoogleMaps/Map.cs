// Stand-in for the Xamarin.Forms.GoogleMaps package (not served here): no tiles are drawn, the map
// only holds its pins and the region it shows.
using System;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.GoogleMaps
{
    /// <summary>
    /// Unlike the package, this Map draws no tiles and never raises MapClicked or MapLongClicked,
    /// so no tap on the map reaches a handler.
    /// </summary>
    public class Map : View
    {
        public static readonly BindableProperty VisibleRegionProperty =
            BindableProperty.Create(nameof(VisibleRegion), typeof(MapSpan), typeof(Map), null);

        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public UiSettings UiSettings { get; } = new UiSettings();

        public bool IsShowingUser { get; set; }

        public bool MyLocationEnabled { get; set; }

        public bool IsTrafficEnabled { get; set; }

        public MapSpan VisibleRegion
        {
            get { return (MapSpan)GetValue(VisibleRegionProperty); }
            private set { SetValue(VisibleRegionProperty, value); }
        }

        public event EventHandler<MapClickedEventArgs> MapClicked;

        public event EventHandler<MapLongClickedEventArgs> MapLongClicked;

        /// <summary>
        /// The animate argument is ignored and VisibleRegion changes at once, while in the package
        /// the region follows the camera move made by the platform renderer.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan, bool animate = true)
        {
            VisibleRegion = mapSpan;
        }
    }

    public class UiSettings
    {
        public bool CompassEnabled { get; set; }
        public bool RotateGesturesEnabled { get; set; }
        public bool MyLocationButtonEnabled { get; set; }
        public bool ZoomControlsEnabled { get; set; }
        public bool ZoomGesturesEnabled { get; set; }
    }

    public class MapClickedEventArgs : EventArgs
    {
    }

    public class MapLongClickedEventArgs : EventArgs
    {
    }

    public enum PinType
    {
        Place
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }
    }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }
        public double Kilometers => Meters / 1000;

        public static Distance FromMeters(double meters) => new Distance(meters);
        public static Distance FromKilometers(double kilometers) => new Distance(kilometers * 1000);
    }

    public class MapSpan
    {
        MapSpan(Position center, Distance radius)
        {
            Center = center;
            Radius = radius;
        }

        public Position Center { get; }
        public Distance Radius { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius) => new MapSpan(center, radius);
    }
}
