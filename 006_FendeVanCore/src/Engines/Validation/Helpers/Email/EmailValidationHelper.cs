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

            // The pattern is not anchored, so any string that contains a valid-looking address
            // passes, including one with text around it. The top-level domain must be 2 to 63
            // letters.
            var regex = new Regex("[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-zA-Z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]*[a-zA-Z0-9])?\\.)+(?:[a-zA-Z]{2,63})\\b");
            return regex.Match(email).Success;
        }
    }
}
