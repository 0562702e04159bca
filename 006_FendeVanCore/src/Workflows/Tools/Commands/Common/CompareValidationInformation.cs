using System.Collections.Generic;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

namespace FendeVan.Core.Workflows.Tools.Commands.Common
{
    /// <summary>
    /// Result of comparing source and target calc results: the values that differ and the
    /// columns whose arrays differ in length.
    /// </summary>
    public class CompareValidationInformation
    {
        public bool ValuesMatch { get; set; }
        public int NumberOfArraysInError { get; set; }
        public bool AtLeastOneColumnSameSize { get; set; }
        public List<DataItem> MismatchedValues { get; set; } = new List<DataItem>();
        public Dictionary<string, string> NamesOfColumnsWithDifferentLengths { get; set; } = new Dictionary<string, string>();
    }
}
