/*
 * Result of CreateInsured: messages from a caught HelperException, and the re-queried insured with
 * its index, which stay null when creation failed or returned nothing.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class CreateInsuredInformationResponse
    {
        public CreateInsuredInformationResponse()
        {
            // Initialised here so failure paths can add messages without a null check.
            Messages = new List<Message>();
        }

        public List<Message> Messages { get; set; }
        public InsuredInformation Insured { get; set; }
        public int? InsuredIndex { get; set; }
    }
}
