/*
 * Checks the main page's tabs, the empty-list alerts for an account with no students or messages,
 * and the messages list with its popup. Each tab is checked by the page name it shows and a piece
 * of text on that page.
 */
using Xunit;
using StubServer;

namespace LiveTrace.Tests
{
    public class MainPageTests
    {
        [Fact]
        public void MainPage_OpensEachOfItsPages()
        {
            using var app = new AppSession();
            app.SignIn();
            // Each tuple gives the tab to tap, the page it must show and a text on that page. Live
            // tracking comes last, so the loop ends back on the first tab.
            foreach (var (tab, page, text) in new[] { ("Students", "StudentsPage", "Add a student"), ("Messages", "MessagesPage", "list"),
                ("Alerts", "AlertsPage", "Alerts about"), ("History", "HistoryPage", "history"), ("My profile", "MyProfilePage", "account details"),
                ("Settings", "SettingsPage", "settings"), ("Help", "HelpPage", "contact your school"), ("Live tracking", "LiveTrackingPage", "picker") })
            {
                app.Do("tab " + tab);
                app.Expect("page " + page + ": " + tab);
                Assert.Contains(text, app.Host.Screen);
            }
        }

        [Fact]
        public void StudentsAndMessages_SayWhenThereAreNone()
        {
            using var app = new AppSession();
            // The new account has no student and no messages, which gives both alerts right after
            // sign-in.
            lock (app.Server) app.Server.Data.Accounts.Add(new Account { User = "empty@example.com", Pass = "pw" });
            app.SignIn("empty@example.com", "pw");
            app.Expect("ALERT Alert: No student is linked to this account yet");
            app.Expect("ALERT Alert: There are no messages");
        }

        [Fact]
        public void Messages_ShowsThePublishedNewestFirstAndOpensOne()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Do("tab Messages");
            app.Expect("0: Winter break - School is closed");
            app.Expect("1: Sports day");
            // A message that is not published, here the draft, must not be listed.
            Assert.DoesNotContain("Draft", app.Host.Screen);
            app.Do("pick lstView 1");
            app.Expect("popup MessagePopupPage");
            app.Expect("Sports day is on Friday");
            app.Do("tap Close");
            app.Expect("page MessagesPage");
            // Tapping outside the popup closes it just like Close does.
            app.Do("pick lstView 0", "tap background");
            app.Expect("page MessagesPage");
        }
    }
}
