/*
 * Coverage metadata: coverage id, product code and version, protection family and an int
 * SequenceCalcul; IExtracteur.ObtenirMetaDonneesCouvertures returns a list of these.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    public interface IMetaDonneesCouvertureBE
    {
        string IDCouverture { get; set; }
        string CodeProduit { get; set; }
        string CodeVersionProduit { get; set; }
        int SequenceCalcul { get; set; }
        FamilleProtection FamilleProtection { get; set; }
    }
}
