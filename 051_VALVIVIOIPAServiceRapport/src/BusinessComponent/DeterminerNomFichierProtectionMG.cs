/*
 * Outside CPP contexts, appends "_SMG" to the suffix of a single description. That description is
 * the first in list order whose coverage is the main protection, has product category "CI" and has
 * a product code other than ProtectionCI. Runs at Sequence 400.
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
    public class DeterminerNomFichierProtectionMG : ITraitementListeDescription
    {
        public int Sequence => 400;

        public void Traiter(XDocument xml111, LinkedList<DescriptionInfo> listeDescriptions, ContexteTextesSensibilisation contexte)
        {
            if (!contexte.EstCPP)
            {
                // FirstOrDefault stops at the first match; when nothing matches, the
                // null-conditional yields null and the list is left unchanged.
                var descriptionProtectionMG = 
                    listeDescriptions
                        .Select(x => new {ElementListe = x, ElementXML111 = contexte.Protections[x.CouvertureId]})
                        .FirstOrDefault(x => x.ElementXML111.EstProtectionPrincipale && x.ElementXML111.CategorieProduit == "CI" && x.ElementXML111.ProductCode != Constants.Products.ProtectionCI)?.ElementListe;
                if (descriptionProtectionMG != null)
                {
                    descriptionProtectionMG.SuffixeVariationDescription += "_SMG";
                }
            }
        }
    }
}
