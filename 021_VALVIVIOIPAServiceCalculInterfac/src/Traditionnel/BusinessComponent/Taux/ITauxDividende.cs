/*
 * Returns dividend rates as a decimal list from all coverages, the current coverage, an insured
 * and a detail-variation type code also carried by ElementsVariationsBd.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxDividende
    {
        List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs,
                                  IDonneesCouverture donneesCouvCourante, IAssure assure,
                                  string codeTypeDetailVariationProduit);
    }
}
