using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Text.RegularExpressions;

namespace FendeVan.Core.Engines.Validation.Helpers.Email
{
    [Bind]
    public class EmailValidationHelper : IEmailValidationHelper
    {
        public bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            // The pattern is anchored, so the whole string must be a valid-looking address,
            // with no text around it. The top-level domain must be 2 to 63
            // letters.
            var regex = new Regex("^[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\\.)+(?:[a-zA-Z]{2,63})\\z");
            return regex.Match(email).Success;
        }
    }
}
