using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using LiveTrace.Data;
using LiveTrace.Models;

namespace LiveTrace.Tests
{
    public class ClientTests
    {
        [Fact]
        public async Task AuthManager_CallsThatNoScreenMakesParseTheRepliesOrGiveNull()
        {
            using var app = new AppSession();
            app.SignIn();
            var authManager = new AuthManager(new RestService());
            var profileReq = new FetchProfileReq { Header = Header.getDefault(true), Request = new FetchProfileReq.FetchProfileReqBody { User = "parent@example.com" } };
            var profile = await authManager.FetchProfile(profileReq);
            // The profile's model arrives as base64-encoded UTF-8 JSON, so it is decoded before
            // looking for the linked student's code.
            Assert.Contains("STU101", Encoding.UTF8.GetString(Convert.FromBase64String(profile.Response.ModelJsonBase64)));

            var created = await authManager.CreateAuthGeneric(new CreateAuthGenericReq
            {
                Header = Header.getDefault(false),
                Request = new CreateAuthGenericReq.CreateAuthGenericReqBody { UserName = "gate1", Password = "pw", UserRefEntityType = "student", UserRefKeyUserIdSsv = "101" }
            });
            Assert.Equal("gate1", created.Response.CoreData.Str00);
            Assert.NotNull(created.Response.Token);

            var tempAuthReq = new AuthGenericEntityReq
            {
                Request = new AuthGenericEntityReq.AuthGenericEntityReqBody
                {
                    UserName = "gate1", EntityType = "student", KeyUserIdSsv = "101",
                    KeyValues = new List<KeyValue> { new KeyValue { Key = "password", Value = "pw" } }
                }
            };
            // One request object serves both calls: status 0 for the right password, then 1 once
            // its only key value is changed to a wrong one.
            Assert.Equal(0, (await authManager.TempAuthGeneric(tempAuthReq)).Status.Code);
            tempAuthReq.Request.KeyValues[0].Value = "wrong";
            Assert.Equal(1, (await authManager.TempAuthGeneric(tempAuthReq)).Status.Code);

            // With the server stopped the call cannot be answered, and FetchProfile is expected to
            // give null rather than throw.
            await app.Server.App.StopAsync();
            Assert.Null(await authManager.FetchProfile(profileReq));
        }

        [Fact]
        public void TripData_IsOnGoingFromItsStartUntilItsEnd()
        {
            var start = new DateTimeOffset(2026, 12, 14, 8, 0, 0, TimeSpan.Zero);
            var trip = new TripData { StartsAt = start, EndsAt = start.AddHours(1) };
            // Three cases show the window is half-open: one second before the start gives false,
            // the start itself gives true, and the end itself gives false.
            foreach (var (time, onGoing) in new[] { (start.AddSeconds(-1), false), (start, true), (trip.EndsAt, false) })
            {
                // The test sets the clock through the LiveData singleton before each check, so the
                // comparison uses this time and not the machine's.
                LiveData.getInstance().Server = new Server { DateTime = time };
                Assert.Equal(onGoing, trip.IsOnGoing());
            }
        }
    }
}
