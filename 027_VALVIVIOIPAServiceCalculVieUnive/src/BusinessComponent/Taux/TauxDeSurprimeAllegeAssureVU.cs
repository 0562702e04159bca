/*
 * Works like TauxDePrimeAssureVU but passes "SURP" instead of "COI" as the second code to the
 * resolved ITauxBdCalcul.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public class TauxDeSurprimeAllegeAssureVU : TauxBase, ITauxDeSurprimeAllegeAssureVU
    {
        public List<decimal> ObtenirTaux(int plateformeProduit, FamilleProtection famille, string codeProduit, string codeVersionProduit, decimal? mntAssurance,
            int? finPmtDesPrimes, ElementsVariationsBd elementsVariations)

        {
            var tauxMensuelsPrimeAnnuelles =
                _factoryTaux.Resolve<ITauxBdCalcul>(plateformeProduit, famille, codeProduit, codeVersionProduit)
                    .ObtenirTauxDurees("CA",
                        "SURP", mntAssurance, finPmtDesPrimes, elementsVariations);

            // The result is an empty list unless exactly one row comes back, so callers must
            // handle an empty vector.
            return ConvertirTaux(tauxMensuelsPrimeAnnuelles);
        }


    }
}
