/*
 * Supplies the base class with non-joint protections, grouped by insured in AssureXMLIds order, at
 * Sequence 200. Solo policies use ObtenirProtectionsInvalidite, which lists the main coverages and
 * then the riders named in the XML summary list. Every other platform uses
 * ObtenirProtectionsGenerique, which keeps all coverages except benefit riders and child
 * coverages. In both paths, a coverage shared by several insured appears once for each insured.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using Constants = FendeVan.Clients.Quanedor.Core.Constants;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class ObtenirTrierProtectionsNonConjointes : ObtenirTrierProtectionsBase
    {
        const string CouvertureTypePrincipale = "1";
        const string CouvertureTypeEnfant = "3";
        const string CouvertureTypeGarantie = "2";
        const string CouvertureTypeOption = "4";
        private readonly IProduitGarantie _serviceProduitGarantie;

        public ObtenirTrierProtectionsNonConjointes(IProduitProtection serviceProduitProtection, IProduitGarantie serviceProduitGarantie) 
            : base(serviceProduitProtection, serviceProduitGarantie)
        {
            _serviceProduitGarantie = serviceProduitGarantie;
        }

        public override int Sequence => 200;

        protected override IEnumerable<ContexteProtection> ObtenirProtections(XDocument xml111, ContexteTextesSensibilisation contexte)
        {
            var protections = contexte.Plateforme == PolicyProductCode.Solo ?
                ObtenirProtectionsInvalidite(xml111, contexte) :
                ObtenirProtectionsGenerique(xml111, contexte);

            return protections;
        }

        protected IEnumerable<ContexteProtection> ObtenirProtectionsGenerique(XDocument xml111, ContexteTextesSensibilisation contexte)
        {
            // Iterator method: nothing is filtered until the caller enumerates, and each
            // enumeration rebuilds the query from the current context.
            foreach (var assureId in contexte.AssureXMLIds)
            {
                var protections =
                    contexte.Protections.Values
                        .Where(x => x.AssureIds.Contains(assureId) && !x.EstConjointe 
                                    && x.ProductCode != Constants.CoverageProductCode.AvenantBenefice
                                    && x.CoverageType != CouvertureTypeEnfant)
                        .OrderBy(x => x.OrdreTri);

                foreach (var protection in protections)
                {
                    yield return protection;
                }
            }
        }

        protected IEnumerable<ContexteProtection> ObtenirProtectionsInvalidite(XDocument xml111, ContexteTextesSensibilisation contexte)
        {
            // Each Avenant element must carry CoverageId and Sequence attributes. A missing
            // attribute throws NullReferenceException, and a repeated CoverageId makes
            // ToDictionary throw. With no elements, only main coverages are returned.
            var avenantsAInclure = xml111.XPathSelectElements("/TXLife/TXLifeRequest/OLifE/Holding/Policy/OLifEExtension/AvenantsAInclureDansSommaire/Avenant");
            var avenantsIdSequence = avenantsAInclure.ToDictionary(x => x.Attribute("CoverageId").Value, x => x.Attribute("Sequence").Value);
            var protections = new List<ContexteProtection>();            
            foreach (var assureId in contexte.AssureXMLIds)
            {
                // Coverages of type "1" for this insured, excluding the Courier product code,
                // sorted by OrdreTri.
                protections.AddRange(contexte.Protections.Values
                    .Where(x => x.AssureIds.Contains(assureId) && !x.EstConjointe 
                                      && x.CoverageType == CouvertureTypePrincipale && x.ProductCode != Constants.CoverageProductCode.Courier)
                    .OrderBy(x => x.OrdreTri));
                // Riders come after the same insured's main coverages and are sorted by their
                // numeric Sequence: "2" comes before "10", where a string sort would reverse them.
                // A non-numeric value makes int.Parse throw.
                protections.AddRange(contexte.Protections.Values
                    .Where(x => x.AssureIds.Contains(assureId) && !x.EstConjointe && avenantsIdSequence.ContainsKey(x.CoverageXMLId) )
                    .OrderBy(x => int.Parse(avenantsIdSequence[x.CoverageXMLId]))
                    );
            }
            // The result is built eagerly into a List, unlike the generic path, so the XML is
            // queried once per call.
            return protections;
        }

    }
}
