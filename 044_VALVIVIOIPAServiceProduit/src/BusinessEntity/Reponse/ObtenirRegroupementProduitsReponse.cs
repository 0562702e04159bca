/*
 * Response whose protection-type groupings are never null after construction, so a caller can
 * enumerate the result even when nothing was found.
 */
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Produit.BusinessEntity.Reponse
{
    public class ObtenirRegroupementProduitsReponse : IObtenirRegroupementProduitsReponse
    {
        public ObtenirRegroupementProduitsReponse()
        {
            // Starts empty rather than null; a caller that later assigns null removes this
            // guarantee.
            this.ListeRegroupementProduitsTypeProtection = Enumerable.Empty<IRegroupementProduitsTypeProtection>();
        }
        public IEnumerable<IRegroupementProduitsTypeProtection> ListeRegroupementProduitsTypeProtection { get; set; }
    }
}
