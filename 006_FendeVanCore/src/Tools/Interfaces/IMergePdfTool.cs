/*
 * Contract for merging a list of PDF streams into one returned stream.
 */
using System.Collections.Generic;
using System.IO;

namespace FendeVan.Core.Tools.Interfaces
{
    public interface IMergePdfTool
    {
        Stream MergePdf(List<Stream> documents);
    }
}
