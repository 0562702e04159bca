/*
 * Command response that adds a list of validation messages; the constructor creates it empty so
 * callers can add to it without a null check.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Common.Responses
{
    public class IPACommandResponseWithValidation : CommandResponse
    {
        public List<ValidationMessage> ValidationMessages { get; set; }
        public IPACommandResponseWithValidation()
        {
            this.ValidationMessages = new List<ValidationMessage>();
        }
    }
}
