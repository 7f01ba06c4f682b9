using System.Globalization;
using Xunit;

namespace LiveTrace.Tests
{
    public class LiveTrackingTests
    {
        [Fact]
        public void LiveTracking_FollowsTheVehicleAndOpensTheLatestSwipe()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Expect("0: Early pickup (KA-01-1234): Finished");
            app.Expect("1: Day shuttle (KA-01-5678): On its way");
            app.Expect("pin \"KA-01-5678\" at 12.9716,77.5946");
            app.Expect("centre 12.9716,77.5946 radius 0.2 km");
            app.Expect("label Swipe \"Latest swipe: ");
            // Only the server's stored latitude is changed. Expect waits, so the pin must move
            // once the app fetches the location again.
            lock (app.Server) app.Server.Data.Institutions[0].InMemory["vehicleLoc_8"]["lat"] = "13.0000";
            app.Expect("pin \"KA-01-5678\" at 13.0000,77.5946");
            // Three zoom-ins take the radius from 0.2 km to 0.05 km.
            app.Do("tap ZoomIn", "tap ZoomIn", "tap ZoomIn");
            app.Expect("radius 0.05 km");
            // Twenty zoom-outs are more than enough to reach the largest radius, which must stop
            // at 3000 km.
            for (var i = 0; i < 20; i++) app.Do("tap ZoomOut");
            app.Expect("radius 3000 km");
            app.Do("tap Swipe");
            app.Expect("popup ViewOnMapPage");
            app.Expect("centre 12.9720,77.5950 radius 0.15 km");
            app.Do("tap Close");
            app.Expect("page LiveTrackingPage");
        }

        [Fact]
        public void LiveTracking_PlacesThePinUnderACommaDecimalCulture()
        {
            // German formats 12.9716 as "12,9716", so the pin must still land at the same place.
            // The default is reset in finally so later tests, which run one at a time, start from
            // the machine's culture.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                using var app = new AppSession();
                app.SignIn();
                app.Expect("pin \"KA-01-5678\" at 12.9716,77.5946");
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
        }

        [Fact]
        public void LiveTracking_SaysWhenNoTripIsOnItsWay()
        {
            using var app = new AppSession();
            // Index 1 is the Day shuttle, the trip on its way, so only a finished trip is left.
            lock (app.Server) app.Server.Data.Institutions[0].Trips.RemoveAt(1);
            app.SignIn();
            app.Expect("label TripStatus \"No trip is on its way\"");
            app.Expect("label SwipePlace \"Main gate");
            Assert.DoesNotContain("pin \"", app.Host.Screen);
        }
    }
}
