/*
 * Supplies the base class with only the joint protections, ordered by OrdreTri, at Sequence 100;
 * the XML document is not read. OrderBy is stable, so protections with equal OrdreTri values keep
 * their order from contexte.Protections.Values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Rapport.BusinessComponent
{
    public class ObtenirTrierProtectionsConjointes : ObtenirTrierProtectionsBase
    {
        public ObtenirTrierProtectionsConjointes(IProduitProtection serviceProduitProtection, IProduitGarantie serviceProduitGarantie) : base(serviceProduitProtection, serviceProduitGarantie)
        {

        }

        public override int Sequence => 100;

        protected override IEnumerable<ContexteProtection> ObtenirProtections(XDocument xml111, ContexteTextesSensibilisation contexte)
        {
            return contexte.Protections.Values.Where(x => x.EstConjointe).OrderBy(x => x.OrdreTri);
        }
    }
}
