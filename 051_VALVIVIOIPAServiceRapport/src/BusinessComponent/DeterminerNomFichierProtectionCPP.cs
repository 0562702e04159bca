/*
 * For CPP contexts, appends "_cpp" to the suffix of every description whose coverage is an option,
 * at Sequence 500.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class DeterminerNomFichierProtectionCPP : ITraitementListeDescription
    {
        public int Sequence => 500;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            if (contexte.EstCPP)
            {
                // Option coverage ids go into a HashSet for constant-time lookup. Appending keeps
                // earlier suffixes, so "_OA" becomes "_OA_cpp".
                var optionIds = new HashSet<string>(contexte.Protections.Values.Where(x => x.EstOption).Select(x => x.CoverageId));
                var descriptionsAvecSuffixe = listeDescriptions.Where(x => optionIds.Contains(x.CouvertureId));
                foreach (var desc in descriptionsAvecSuffixe)
                {
                    desc.SuffixeVariationDescription += "_cpp";
                }
            }
        }
    }
}
