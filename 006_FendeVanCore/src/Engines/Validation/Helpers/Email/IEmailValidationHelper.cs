using System.Net.Mail;

namespace FendeVan.Core.Engines.Validation.Helpers.Email
{
    /// <summary>
    /// Tells whether a string is a usable email address. Both email rule sets rely on it.
    /// </summary>
    public interface IEmailValidationHelper
    {
        /// <summary>
        /// Checks if email address is valid
        /// </summary>
        /// <param name="email">Email as string</param>
        bool IsValidEmail(string email);
    }
}
