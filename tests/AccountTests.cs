/*
 * Drives the account pages over HTTP through Browser, checking registration, log-on with its
 * return address, log-off and password change by the messages, redirects and status codes the site
 * answers with. Each test starts from Browser.Admin, a newly registered user whose password is
 * secret1, and reuses that name to bring about the duplicate-name and wrong-password cases.
 */
using System.Net;
using Xunit;

namespace telvoFen.Tests
{
    public class AccountTests
    {
        [Fact]
        public void RegisterCreatesAUserAndLogsOn()
        {
            var admin = Browser.Admin();
            Assert.Contains("Log off", admin.Get("/").Html);
            Assert.Equal(HttpStatusCode.OK, admin.Get("/Category").Status);

            // Registering the admin's own name again must fail, and the visitor is a new Browser,
            // so it holds no log-on cookie.
            var visitor = new Browser().Post("/Account/Register", "UserName", admin.UserName, "Email", "x@telvofen.test", "Password", "secret2", "ConfirmPassword", "secret2");
            Assert.Contains("User name already exists.", visitor.Html);
            // Prefixing "new" gives a name not yet taken, so only the five-character password is
            // left to be refused.
            visitor.Post("/Account/Register", "UserName", "new" + admin.UserName, "Email", "x@telvofen.test", "Password", "short", "ConfirmPassword", "short");
            Assert.Contains("The Password must be at least 6 characters long.", visitor.Html);
            // One post raises two errors at once: the mismatched confirmation and the empty email
            // are both reported on the returned page.
            visitor.Post("/Account/Register", "UserName", "new" + admin.UserName, "Email", "", "Password", "secret2", "ConfirmPassword", "secret3");
            Assert.Contains("The password and confirmation password do not match.", visitor.Html);
            Assert.Contains("The Email address field is required.", visitor.Html);
            // None of the three posts logged the visitor on, so a protected page still redirects
            // to LogOn with the asked-for path in ReturnUrl, %2f being the encoded slash.
            Assert.Equal("/Account/LogOn?ReturnUrl=%2fCategory", visitor.Get("/Category").Location);
        }

        [Fact]
        public void LogOnReturnsToThePageAskedForAndLogOffEndsIt()
        {
            var user = Browser.Admin().UserName;
            var visitor = new Browser().Get("/Product");
            Assert.Equal("/Account/LogOn?ReturnUrl=%2fProduct", visitor.Location);

            // Posting to the Location just received keeps ReturnUrl in the query, as a browser
            // following the redirect would.
            visitor.Post(visitor.Location, "UserName", user, "Password", "secret9", "RememberMe", "false");
            Assert.Contains("The user name or password provided is incorrect.", visitor.Html);
            // With the right password the log-on redirects to the ReturnUrl path rather than the
            // root.
            visitor.Post("/Account/LogOn?ReturnUrl=%2fProduct", "UserName", user, "Password", "secret1", "RememberMe", "true");
            Assert.Equal("/Product", visitor.Location);
            Assert.Equal(HttpStatusCode.OK, visitor.Get("/Product").Status);

            visitor.Get("/Account/LogOff");
            // After LogOff the same cookies no longer open /Product.
            Assert.Equal("/Account/LogOn?ReturnUrl=%2fProduct", visitor.Get("/Product").Location);
        }

        [Fact]
        public void ChangePasswordKeepsOnlyTheNewPassword()
        {
            var admin = Browser.Admin();
            admin.Post("/Account/ChangePassword", "OldPassword", "wrong1", "NewPassword", "secret2", "ConfirmPassword", "secret2");
            Assert.Contains("The current password is incorrect or the new password is invalid.", admin.Html);
            admin.Post("/Account/ChangePassword", "OldPassword", "secret1", "NewPassword", "secret2", "ConfirmPassword", "other2");
            Assert.Contains("The new password and confirmation password do not match.", admin.Html);
            admin.Post("/Account/ChangePassword", "OldPassword", "secret1", "NewPassword", "secret2", "ConfirmPassword", "secret2");
            Assert.Equal("/Account/ChangePasswordSuccess", admin.Location);

            // A separate Browser checks the stored password: the old one is refused and the new
            // one logs on, redirecting to the root since no ReturnUrl is given.
            var visitor = new Browser().Post("/Account/LogOn", "UserName", admin.UserName, "Password", "secret1");
            Assert.Contains("The user name or password provided is incorrect.", visitor.Html);
            Assert.Equal("/", visitor.Post("/Account/LogOn", "UserName", admin.UserName, "Password", "secret2").Location);
        }
    }
}
