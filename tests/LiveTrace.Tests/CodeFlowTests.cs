/*
 * Drives the flows that need a one-time code: sign-up, forgot password and adding a student. The
 * test reads the code from the server's pending entries through AppSession.Code, keyed by flow
 * name and user, and types it into the app. It checks the field checks and code checks shown as
 * alerts, and where each flow ends.
 */
using Xunit;

namespace LiveTrace.Tests
{
    public class CodeFlowTests
    {
        [Fact]
        public void SignUp_CreatesTheAccountAndSignsIn()
        {
            using var app = new AppSession();
            // "complete" on the last field submits the form as the Submit button would.
            app.Do("tap SignUpLabel", "type EntryServerCode SCH001", "type EntryStudentUid STU102", "type EntryUser mother@example.com",
                "type EntryPass pw123", "type EntryPassConfirm pw123", "complete EntryPassConfirm");
            app.Expect("page EnterOtpPage");
            app.Do("type EntryOtp " + app.Code("signup", "mother@example.com"), "complete EntryOtp");
            // The picker showing Diya Sharma, the student of STU102, proves the new account was
            // both linked and signed in.
            app.Expect("picker picker [Diya Sharma]");
        }

        [Fact]
        public void SignUp_RefusesBadFieldsAndCodes()
        {
            using var app = new AppSession();
            // Each later step repairs the field that caused the last alert and breaks another.
            // This walks the checks in turn: empty field, password mismatch, unknown school code,
            // a user not registered for the student, then a user that already has an account.
            app.Do("tap SignUpLabel", "type EntryServerCode SCH001", "type EntryStudentUid STU102", "type EntryUser mother@example.com",
                "type EntryPass pw123", "tap Submit");
            app.Expect("ALERT Error: Please fill in all the fields");
            app.Do("type EntryPassConfirm other", "tap Submit");
            app.Expect("ALERT Error: The passwords do not match");
            app.Do("type EntryPassConfirm pw123", "type EntryServerCode NOPE", "tap Submit");
            app.Expect("ALERT Error: Unknown school code");
            app.Do("type EntryServerCode SCH001", "type EntryUser stranger@example.com", "tap Submit");
            app.Expect("ALERT Error: This e-mail or mobile is not registered for the student");
            app.Do("type EntryUser parent@example.com", "tap Submit");
            app.Expect("ALERT Error: This e-mail or mobile is already registered, please sign in");
            app.Do("type EntryUser mother@example.com", "tap Submit");
            app.Expect("page EnterOtpPage");
            app.Do("tap Submit");
            app.Expect("ALERT Error: Please enter the code you received");
            app.Do("type EntryOtp 1", "tap Submit");
            app.Expect("ALERT Error: The code is not valid");
            // A wrong code leaves the app on the code page, so a new code can be typed.
            Assert.Contains("page EnterOtpPage", app.Host.Screen);
            app.Do("tap BackToSignUpInitPage");
            app.Expect("page SignUpPage");
        }

        [Fact]
        public void ForgotPassword_SignsInWithTheNewPassword()
        {
            using var app = new AppSession();
            app.Do("tap ForgotPassLabel", "type EntryUser parent@example.com", "type EntryPass newpass", "type EntryPassConfirm newpass",
                "complete EntryPassConfirm");
            app.Expect("page EnterOtpPage");
            app.Do("type EntryOtp " + app.Code("forgotpass", "parent@example.com"), "tap Submit");
            app.Expect("tabs: [Live tracking]");
            // The lock is held because the server's threads use the same data. The first account
            // is the one whose password was reset.
            lock (app.Server) Assert.Equal("newpass", app.Server.Data.Accounts[0].Pass);
        }

        [Fact]
        public void AddStudent_LinksTheStudentAfterTheCode()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Do("tab Students", "tap AddStudentImg");
            app.Expect("page AddStudentPage");
            app.Do("tap BackTo");
            app.Expect("tabs: [Live tracking]");
            app.Do("tab Students", "tap AddStudentLabel", "type EntryServerCode SCH001", "type EntryStudentUid STU102", "complete EntryStudentUid");
            app.Expect("page EnterOtpPage");
            // A wrong code is tried first, so the real code is still accepted after a failed try.
            app.Do("type EntryOtp 1", "tap Submit");
            app.Expect("ALERT Error: The code is not valid");
            app.Do("type EntryOtp " + app.Code("extaccess", "parent@example.com"), "tap Submit");
            app.Expect("tabs: [Live tracking]");
            app.Do("tab Students");
            // The new student shows up as the second row, at index 1, after the student already
            // linked.
            app.Expect("1: Diya Sharma - Class 2");
        }
    }
}
