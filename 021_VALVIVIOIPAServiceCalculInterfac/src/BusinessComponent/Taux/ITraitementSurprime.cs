/*
 * Tests whether a product gets the lightened surcharge, either by product code only or by platform
 * int, protection family, product code and version.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux
{
    public interface ITraitementSurprime
    {
        bool EstProduitSurprimeAllege(
            int plateformeProduit,
            Produits.FamilleProtection familleProtection,
            string codeProduit, string codeVersionProduit);

        bool EstProduitSurprimeAllege(string codeProduit);
    }
}
