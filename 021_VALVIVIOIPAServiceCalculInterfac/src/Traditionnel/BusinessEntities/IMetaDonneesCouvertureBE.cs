/*
 * Carries a coverage's identifying fields, named as in IDonneesCouverture, plus an int
 * SequenceCalcul. FamilleProtection resolves through the using static Produits directive.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface IMetaDonneesCouvertureBE
    {
        string IDCouverture { get; set; }

        FamilleProtection FamilleProtection { get; set; }
        string CodeProduit { get; set; }
        string CodeVersionProduit { get; set; }
        int SequenceCalcul { get; set; }
    }
}
