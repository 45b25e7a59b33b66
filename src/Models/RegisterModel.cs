/*
 * Carries the registration form; validation requires a user name, an email and a password of 6 to
 * 100 characters, and rejects a confirmation that differs from the password.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace telvoFen.Models
{
    public class RegisterModel
    {
        [Display(Name = "User name")]
        [Required]
        public string UserName { get; set; }

        /// <summary>
        /// DataType only hints how to render the field; it does not check the address format.
        /// </summary>
        [Display(Name = "Email address")]
        [Required]
        [DataType(DataType.EmailAddress)]
        public string Email { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        public string Password { get; set; }

        /// <summary>
        /// Not marked required, yet Compare still fails when this is left empty while Password is
        /// filled.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Confirm password")]
        [Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }
}
