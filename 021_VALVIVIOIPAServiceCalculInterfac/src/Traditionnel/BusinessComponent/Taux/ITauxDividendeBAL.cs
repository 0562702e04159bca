/*
 * Same parameters as ITauxDividende under the method name ObtenirValeursTaux; its string parameter
 * shares its name with ElementsVariationsBd.CodeTypeDetailVariationProduit.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux
{
    public interface ITauxDividendeBAL
    {
        List<decimal> ObtenirValeursTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs,
                               IDonneesCouverture donneesCouvCourante, IAssure assure,
                               string codeTypeDetailVariationProduit);
    }
}
