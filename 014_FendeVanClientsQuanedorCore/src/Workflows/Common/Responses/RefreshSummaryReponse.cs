/*
 * Summary returned after a refresh, with three flags on the state of calculation results plus any
 * validation messages.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Common.Responses
{
    public class RefreshSummaryReponse
    {
        public bool CalcFailed { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
        public bool CalcValuesAvailable { get; set; }
        public List<ValidationMessage> ValidationMessages { get; set; }

        public RefreshSummaryReponse()
        {
            // The message list starts empty, so a response with no problems holds zero messages
            // rather than null.
            ValidationMessages = new List<ValidationMessage>();
        }
    }
}
