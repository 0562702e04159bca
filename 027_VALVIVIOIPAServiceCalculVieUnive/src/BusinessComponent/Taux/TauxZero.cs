/*
 * Returns a vector of zeros whatever arguments it receives, so it can serve wherever
 * ITauxDePrimeAssureVU or ITauxDeSurprimeAllegeAssureVU is expected.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public class TauxZero : ITauxDePrimeAssureVU, ITauxDeSurprimeAllegeAssureVU
    {
        public List<decimal> ObtenirTaux(int plateformeProduit,FamilleProtection famille, string codeProduit, string codeVersionProduit, decimal? mntAssurance,
            int? finPmtDesPrimes, ElementsVariationsBd elementsVariations)
        {
            return ListeTauxZero();
        }
        private List<decimal> ListeTauxZero()
        {
            var listeTauxZero = new List<decimal>();
            // The bound is inclusive, so with MaxFinProjectionDesTauxFiscalite at 120 the list
            // holds 121 zeros; a new list is built on every call.
            for (int i = 0; i <= DonneesCouverture.MaxFinProjectionDesTauxFiscalite; i++)
            {
                listeTauxZero.Add(decimal.Zero);
            }

            return listeTauxZero;
        }
    }
}
