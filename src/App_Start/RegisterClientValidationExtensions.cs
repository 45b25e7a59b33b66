/*
 * Registers the DataAnnotationsExtensions client-side validation adapters once, after application
 * startup, through the WebActivator post-start hook.
 */
using System.Web.Mvc;
using DataAnnotationsExtensions.ClientValidation;
[assembly: WebActivator.PostApplicationStartMethod(typeof(telvoFen.App_Start.RegisterClientValidationExtensions), "Start")]
namespace telvoFen.App_Start {
    public static class RegisterClientValidationExtensions {
        public static void Start() {
            DataAnnotationsModelValidatorProviderExtensions.RegisterValidationExtensions();
        }
    }
}
