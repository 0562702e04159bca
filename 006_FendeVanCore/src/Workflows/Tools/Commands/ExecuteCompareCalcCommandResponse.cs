/*
 * Result of a compare run: the individual calculation responses plus, when every run succeeded,
 * the validation outcome for the compared columns.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Tools.Commands
{
    public class ExecuteCompareCalcCommandResponse
    {
        public bool ValuesMatch { get; set; }
        public int NbOfColumnsThatMismatch { get; set; }
        public decimal ComparePrecision { get; set; }
        /// <summary>
        /// ErrorValues and MismatchedValues are filled from the same source by the compare handler.
        /// </summary>
        public List<DataItem> ErrorValues { get; set; }
        public Dictionary<string, string> NamesOfColumnsWithDifferentLengths { get; set; }
        public List<ProcessIllustrationResponse> ProcessIllustrationResponseList { get; set; }
        public bool AtLeastOneColumnSameSize { get; set; }
        public List<DataItem> MismatchedValues { get; set; }
    }
}
