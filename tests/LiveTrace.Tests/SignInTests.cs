/*
 * Checks the sign-in page: the busy state, refused input, optional and mandatory update prompts
 * driven by the server's version data, the links to sign-up and forgot password, and the return to
 * sign-in when a server restart drops the session's token.
 */
using Xunit;

namespace LiveTrace.Tests
{
    public class SignInTests
    {
        [Fact]
        public void SignIn_ShowsBusyThenTheMainPageWithTheAccountsStudent()
        {
            using var app = new AppSession();
            app.Expect("page LoginPage: Sign In");
            app.Do("type Email parent@example.com", "complete Email", "type Password secret123", "complete Password");
            // The busy text is shown while sign-in waits on the server. The loading popup must be
            // gone once the main page appears.
            app.Expect("busy...");
            app.Expect("picker picker [Aarav Sharma]");
            Assert.DoesNotContain("LoadingPopupPage", app.Host.Screen);
        }

        [Fact]
        public void SignIn_RefusesAnEmptyFieldAndAWrongPassword()
        {
            using var app = new AppSession();
            // "type Password" with no text leaves the field empty, which alone brings the alert.
            app.Do("type Email parent@example.com", "type Password", "tap Submit");
            app.Expect("ALERT Error: Please enter your e-mail or mobile and your password");
            app.Do("type Password wrong", "tap Submit");
            app.Expect("ALERT Error: Invalid Login, try again");
            Assert.Contains("page LoginPage", app.Host.Screen);
        }

        [Fact]
        public void SignIn_OptionalUpdateGoesOn()
        {
            using var app = new AppSession();
            // A current version above the app's own only offers the update. Accepting it opens the
            // store and sign-in still goes on.
            app.Server.Data.AppVersion.CurrentVersion = "1.1.0";
            app.Do("type Email parent@example.com", "type Password secret123", "tap Submit");
            app.Expect("ALERT Update Available !!");
            app.Do("answer accept");
            app.Expect("store: the app's page in the store would open here");
            app.Expect("tabs: [Live tracking]");
        }

        [Fact]
        public void SignIn_MandatoryUpdateStops()
        {
            using var app = new AppSession();
            // A minimum version above the app's own makes the update mandatory. After cancel, the
            // half-second wait shows the app stays on the login page.
            app.Server.Data.AppVersion.MinimumVersion = "2.0";
            app.Do("type Email parent@example.com", "type Password secret123", "tap Submit");
            app.Expect("ALERT Mandatory Update Available");
            app.Do("answer cancel", "sleep 500");
            Assert.Contains("page LoginPage", app.Host.Screen);
        }

        [Fact]
        public void SignUpAndForgotPasswordLinks_OpenTheirPagesAndComeBack()
        {
            using var app = new AppSession();
            app.Do("tap SignUpLabel");
            app.Expect("page SignUpPage");
            app.Do("tap BackToSignIn", "tap ForgotPassLabel");
            app.Expect("page ForgotPasswordPage");
            app.Do("tap BackToSignIn");
            app.Expect("page LoginPage");
        }

        [Fact]
        public void SessionEnd_ReturnsToTheLoginPageAndTheNextSignInWorks()
        {
            using var app = new AppSession();
            app.SignIn();
            // The restarted server at the same address knows none of the old tokens, so the app's
            // next call finds the session expired.
            app.RestartServer();
            app.Expect("ALERT Session Expired");
            app.Expect("page LoginPage");
            app.SignIn();
            app.Expect("picker picker [Aarav Sharma]");
            app.Expect("pin \"KA-01-5678\" at 12.9716,77.5946");
            Assert.DoesNotContain("Session Expired", app.Host.Shown);
        }
    }
}
