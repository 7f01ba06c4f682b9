/*
 * Tracks the chosen student while the tracking page is shown; the page's appear and disappear
 * messages start and stop a three-second timer. Each tick, and each change of student, runs one
 * poll of three chained institution calls: the student's record, to learn its travel group; that
 * group's trips for one day, to label them and find the one on its way; and the in-memory values
 * for the swipe and that trip's vehicle. Results go to bound properties and to the map events.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using LiveTrace.Data;
using LiveTrace.Models;
using LiveTrace.Views;

namespace LiveTrace.ViewModels
{
    /// <summary>
    /// Follows the chosen student: polls its institution for the trips of its travel group, the
    /// position of the vehicle on its way and the student's latest card swipe.
    /// </summary>
    public class LiveTrackModel : BaseViewModel
    {
        const int POLL_SECONDS = 3;
        /// <summary>
        /// The constructor is private, so getInstance is the only way to get the model and the page
        /// subscriptions are made once.
        /// </summary>
        static LiveTrackModel instance;

        SyncTimer timer;
        List<StudentAccess> students;
        StudentAccess selectedStudent;
        List<string> trips;
        string tripStatus;
        string swipeTime;
        string swipePlace;
        /// <summary>
        /// The last parsed swipe, kept so the map command can open its place between polls.
        /// </summary>
        SwipeData swipeData;

        public static LiveTrackModel getInstance()
        {
            if (instance == null) instance = new LiveTrackModel();
            return instance;
        }

        public event Func<Position, bool> showViewOnMap;
        public event Func<VehicleLocData, bool> showPinOnMap;

        public List<StudentAccess> Students { get => students; set => SetProperty(ref students, value); }
        public List<string> Trips { get => trips; set => SetProperty(ref trips, value); }
        public string TripStatus { get => tripStatus; set => SetProperty(ref tripStatus, value); }
        public string SwipeTime { get => swipeTime; set => SetProperty(ref swipeTime, value); }
        public string SwipePlace { get => swipePlace; set => SetProperty(ref swipePlace, value); }

        public StudentAccess SelectedStudent
        {
            get => selectedStudent;
            set
            {
                // Polls at once only when the student really changes to a non-null one, so setting
                // the same student again sends no extra request.
                if (SetProperty(ref selectedStudent, value) && value != null) poll();
            }
        }

        /// <summary>
        /// Opens the place of the latest swipe on a map.
        /// </summary>
        public ICommand ViewSwipeOnMapCommand { get; }

        LiveTrackModel()
        {
            ViewSwipeOnMapCommand = new Command(() =>
            {
                if (swipeData != null)
                    showViewOnMap?.Invoke(new Position(double.Parse(swipeData.Lat, CultureInfo.InvariantCulture), double.Parse(swipeData.Lng, CultureInfo.InvariantCulture)));
            });
            MessagingCenter.Subscribe<LiveTrackingPage>(this, "OnAppearing", (page) => resumeServerComm());
            MessagingCenter.Subscribe<LiveTrackingPage>(this, "OnDisappearing", (page) => pauseServerComm());
        }

        /// <summary>
        /// Lists the students of the account and polls for the chosen one until paused.
        /// </summary>
        public void resumeServerComm()
        {
            Students = LiveData.getInstance().StudentAccessList;
            // Stops any running timer first, so two appearances in a row leave only one timer
            // ticking.
            pauseServerComm();
            timer = new SyncTimer(TimeSpan.FromSeconds(POLL_SECONDS), poll);
            timer.Start(true);
            // Keeps the chosen student if it is still in the list; otherwise it picks the first,
            // and the setter runs the poll. When the student stays, the setter would not fire, so
            // poll is called directly. With an empty list nothing is polled.
            if (SelectedStudent == null || !Students.Contains(SelectedStudent))
                SelectedStudent = Students.FirstOrDefault();
            else
                poll();
        }

        public void pauseServerComm()
        {
            timer?.Stop();
            timer = null;
        }

        /// <summary>
        /// async void, so each tick starts a poll without waiting for the last one. The checks
        /// against SelectedStudent after each await drop replies for a student who is no longer
        /// chosen.
        /// </summary>
        async void poll()
        {
            var student = SelectedStudent;
            if (student == null) return;

            // selectStudent is repeated before each call because another poll or view model may
            // point the shared institution address elsewhere during an await.
            LiveData.getInstance().selectStudent(student);
            var coreDataResp = await restService.FetchCoreData(new FetchCoreDataReq
            {
                Header = Header.getDefault(false),
                Request = new FetchCoreDataReq.FetchCoreDataReqBody { CoreUid = student.StudentBioCoreUid, Type = SignUpViewModel.STUDENT_ENTITY }
            });
            var studentRecord = coreDataResp?.Response?.CoreData;
            // A null record ends this poll quietly; the next tick tries again.
            if (studentRecord == null || student != SelectedStudent) return;

            // The student's record holds its travel group in long00.
            LiveData.getInstance().selectStudent(student);
            var tripsResp = await restService.SyncActiveTrips(new SyncActiveTripsReq
            {
                Header = Header.getDefault(false),
                Request = new SyncActiveTripsReq.SyncActiveTripsReqBody { TravelGroupIds = new List<long> { studentRecord.Long00 }, NumOfDays = 1 }
            });
            var tripList = tripsResp?.Response?.TripDataList;
            if (tripList == null || student != SelectedStudent) return;
            foreach (var trip in tripList)
                trip.Status = trip.IsOnGoing() ? "On its way" : trip.IsFinished() ? "Finished" : "Not started";
            Trips = tripList.Select(trip => trip.TripName + " (" + trip.VehicleNum + "): " + trip.Status).ToList();
            // Only the first trip on its way is followed, and its vehicle id forms the location
            // key.
            var onGoingTrip = tripList.FirstOrDefault(trip => trip.IsOnGoing());
            TripStatus = onGoingTrip == null ? "No trip is on its way" : onGoingTrip.TripName + " is on its way";

            var swipeKey = "swipe_" + student.StudentBioCoreUid;
            var vehicleKey = onGoingTrip == null ? null : "vehicleLoc_" + onGoingTrip.VehicleId;
            LiveData.getInstance().selectStudent(student);
            var inMemoryResp = await restService.FetchInMemoryData(new InMemoryReq
            {
                Header = Header.getDefault(false),
                Request = new InMemoryReq.InMemoryReqBody { Keys = new[] { swipeKey, vehicleKey }.Where(key => key != null).ToArray() }
            });
            var keyValues = inMemoryResp?.Response?.KeyValues;
            if (keyValues == null || student != SelectedStudent) return;
            var swipe = keyValues.FirstOrDefault(keyValue => keyValue.Key == swipeKey);
            // A missing swipe clears the stored swipe and both shown fields, so an earlier
            // student's swipe is not left on screen.
            swipeData = swipe == null ? null : JsonConvert.DeserializeObject<SwipeData>(swipe.Value);
            SwipeTime = swipeData?.LatestSwipeTime.ToLocalTime().ToString("dd MMM yyyy HH:mm", CultureInfo.InvariantCulture);
            SwipePlace = swipeData?.GeoAddress;
            var vehicle = keyValues.FirstOrDefault(keyValue => keyValue.Key == vehicleKey);
            // The pin is shown only when the vehicle's location key came back.
            if (vehicle != null) showPinOnMap?.Invoke(JsonConvert.DeserializeObject<VehicleLocData>(vehicle.Value));
        }
    }
}
