/*
 * Asks for the stored illustration request XML of several policies, read from the chosen database
 * schema.
 */
using System.Collections.Generic;
using ShortBus;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
  public class IllustrationsXmlRequestQuery : IAsyncRequest<IllustrationsXmlRequestQueryResponse>
  {
    public List<int> PolicyIds { get; set; }
    public SchemaName Schema { get; set; }
  }
}
