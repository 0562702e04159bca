using System.Collections.Generic;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Workflows.Tools.Commands.Common
{
    /// <summary>
    /// The stored results of the source and the target request of a comparison; both lists are
    /// empty until they are read.
    /// </summary>
    public class CalcToolCompareResult
    {
        public List<DataItem> SourceResults { get; set; } = new List<DataItem>();
        public List<DataItem> TargetResults { get; set; } = new List<DataItem>();
    }
}
