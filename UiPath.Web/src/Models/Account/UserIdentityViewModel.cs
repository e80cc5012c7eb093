/*
 * Holds the form models for account identification, email confirmation and password reset.
 */
using System.ComponentModel.DataAnnotations;
using Abp.AutoMapper;

namespace UiPath.Web.Models.Account
{
    public class UserIdentityViewModel
    {
        public string TenancyName { get; set; }

        [Required]
        public string UsernameOrEmailAddress { get; set; }
    }

    public class ConfirmEmailViewModel
    {
        public long? UserId { get; set; }

        public string Code { get; set; }
    }

    public class ResetPasswordViewModel
    {
        public long? UserId { get; set; }

        [Required]
        [StringLength(32)]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// The value must match Password, with the mismatch message taken from the ErrorMessages
        /// resources; both fields are capped at 32 characters.
        /// </summary>
        [Required]
        [DataType(DataType.Password)]
        [StringLength(32)]
        [Compare("Password", ErrorMessageResourceName = "Auth_PasswordsDontMatch", ErrorMessageResourceType = typeof(UiPath.Core.Resources.ErrorMessages))]
        public string ConfirmPassword { get; set; }

        public string Code { get; set; }
    }
}
