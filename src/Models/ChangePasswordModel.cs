/*
 * Carries a password change form; its annotations make validation require both passwords and a
 * confirmation equal to the new one.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace telvoFen.Models
{
    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Current password")]
        public string OldPassword { get; set; }

        /// <summary>
        /// {0} becomes the display name and {2} the minimum, so a 5-character entry reads "The New
        /// password must be at least 6 characters long."
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "The {0} must be at least {2} characters long.", MinimumLength = 6)]
        [DataType(DataType.Password)]
        [Display(Name = "New password")]
        public string NewPassword { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Confirm new password")]
        [Compare("NewPassword", ErrorMessage = "The new password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }
    }
