/*
 * Request listing template entries, each naming a portfolio and how many copies to create from it.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.TestPerformanceTemplates.Commands
{
    public class CreateTestPerformanceTemplateCommand : IAsyncRequest<CreateTestPerformanceTemplateCommandResponse>
    {
        public List<TestPerformanceTemplateCommand> ListCreateTestPerformanceTemplate { get; set; }
    }
}
