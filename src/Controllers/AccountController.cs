/*
 * Handles sign-in, sign-out, registration and password change through the configured ASP.NET
 * membership provider and forms authentication. Each GET action only shows its view. Each POST
 * action acts only when model validation passed: it calls the provider, and on success sets or
 * clears the forms-auth cookie and redirects. On failure it adds a form-wide error and redisplays
 * the posted model, so the form keeps the user's input.
 */
using System;
using System.Web.Mvc;
using System.Web.Security;
using telvoFen.Models;

namespace telvoFen.Controllers
{
    public class AccountController : Controller
    {
        //
        // GET: /Account/LogOn
        public ActionResult LogOn()
        {
            return View();
        }

        [HttpPost]
        public ActionResult LogOn(LogOnModel model, string returnUrl)
        {
            if (ModelState.IsValid)
            {
                if (Membership.ValidateUser(model.UserName, model.Password))
                {
                    // RememberMe decides whether the auth cookie is persistent or lasts only for
                    // the browser session.
                    FormsAuthentication.SetAuthCookie(model.UserName, model.RememberMe);
                    // Only a local path is followed, so returnUrl cannot send the user off-site; a
                    // null or empty value fails this check and the user lands on Home.
                    if (Url.IsLocalUrl(returnUrl))
                    {
                        return Redirect(returnUrl);
                    }
                    return RedirectToAction("Index", "Home");
                }
                ModelState.AddModelError("", "The user name or password provided is incorrect.");
            }
            return View(model);
        }

        //
        // GET: /Account/LogOff
        public ActionResult LogOff()
        {
            FormsAuthentication.SignOut();
            return RedirectToAction("Index", "Home");
        }

        //
        // GET: /Account/Register
        public ActionResult Register()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Register(RegisterModel model)
        {
            if (ModelState.IsValid)
            {
                MembershipCreateStatus createStatus;
                // The nulls and the true mean no password question, no answer, no provider key and
                // an approved user; the result comes back only through createStatus.
                Membership.CreateUser(model.UserName, model.Password, model.Email, null, null, true, null, out createStatus);
                if (createStatus == MembershipCreateStatus.Success)
                {
                    FormsAuthentication.SetAuthCookie(model.UserName, false);
                    return RedirectToAction("Index", "Home");
                }
                // A duplicate name gets its own message; any other status is shown by its enum
                // name, for example "(InvalidPassword)".
                ModelState.AddModelError("", createStatus == MembershipCreateStatus.DuplicateUserName
                    ? "User name already exists. Please enter a different user name."
                    : "The user could not be created (" + createStatus + ").");
            }
            return View(model);
        }

        //
        // GET: /Account/ChangePassword
        [Authorize]
        public ActionResult ChangePassword()
        {
            return View();
        }

        [Authorize]
        [HttpPost]
        public ActionResult ChangePassword(ChangePasswordModel model)
        {
            if (ModelState.IsValid)
            {
                bool changePasswordSucceeded;
                try
                {
                    // GetUser gives null if the signed-in name no longer exists, and the
                    // ChangePassword call then throws; the catch turns that, like any provider
                    // exception, into a plain failure.
                    changePasswordSucceeded = Membership.GetUser(User.Identity.Name, true).ChangePassword(model.OldPassword, model.NewPassword);
                }
                catch (Exception)
                {
                    changePasswordSucceeded = false;
                }
                if (changePasswordSucceeded)
                {
                    return RedirectToAction("ChangePasswordSuccess");
                }
                ModelState.AddModelError("", "The current password is incorrect or the new password is invalid.");
            }
            return View(model);
        }

        //
        // GET: /Account/ChangePasswordSuccess
        public ActionResult ChangePasswordSuccess()
        {
            return View();
        }
    }
}
