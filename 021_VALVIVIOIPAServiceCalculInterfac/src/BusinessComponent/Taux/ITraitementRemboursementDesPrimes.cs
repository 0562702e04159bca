/*
 * Tells, from a product code alone, whether the product has premium refunds.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux
{
    public interface ITraitementRemboursementDesPrimes
    {
        bool EstProduitAvecRemboursementDesPrimes(string codeProduit);
    }
}
