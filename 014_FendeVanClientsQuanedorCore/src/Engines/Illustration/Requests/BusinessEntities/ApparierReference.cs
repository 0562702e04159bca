/*
 * Carries reference values as strings plus a NoMessage list. Every property, including the list,
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities
{
    public class ApparierReference
    {
        public string NoReference { get; set; }

        public string TransitReference { get; set; }

        public string TransitRemunere { get; set; }

        public string ClientRefere { get; set; }
        public string CodeOrigineCapsil { get; set; }
        public List<string> NoMessage { set; get; }
    }
}
