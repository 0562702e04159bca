/*
 * When the context is flagged EstMaladie, sets the suffix to "_MAL" on every description whose
 * product code is in ProtectionsAccident24h, at Sequence 300.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core;
using Constants = FendeVan.Clients.Quanedor.Core.Constants;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class DeterminerNomFichierProtectionMaladie : ITraitementListeDescription
    {
        public int Sequence => 300;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            if (contexte.EstMaladie)
            {
                foreach (var desc in listeDescriptions)
                {
                    if (Constants.CoverageProductCode.ProtectionsAccident24h.Contains(desc.ProductCode))
                    {
                        // Plain assignment discards any suffix set earlier; for example, "_OA"
                        // becomes "_MAL".
                        desc.SuffixeVariationDescription = "_MAL";
                    }
                }
            }
        }
    }
}
