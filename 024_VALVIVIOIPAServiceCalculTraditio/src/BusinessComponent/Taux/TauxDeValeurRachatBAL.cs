/*
 * Reads the PUV rate values of a coverage for an insured person's age, sex and smoker status. It
 * uses a data-access object from CalculFactory, chosen by platform, protection family, product,
 * version and detail type. It returns the single result row as decimals.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System.Collections.Generic;
using System.Data;
using AL = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDeValeurRachatBAL : ITauxDeValeurRachatBAL
    {
        private CalculFactory _factory;

        public TauxDeValeurRachatBAL()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirValeurs(int plateformeProduit, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure)
        {
            List<decimal> ret = new List<decimal>();

            // The smoker status is sent on every platform here.
            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = "PUV",
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur,
            };

            DataTable taux = _factory.Resolve<AL.IValeursTauxBd>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit).ObtenirValeursTaux(elementsVariations);

            // Only an exact single-row result is read; a null table or any other row count gives
            // an empty list. Each cell is unboxed as decimal, so a non-decimal or DBNull cell
            // throws.
            if (taux != null && taux.Rows.Count == 1)
            {
                foreach (decimal valeur in taux.Rows[0].ItemArray)
                {
                    ret.Add(valeur);
                }
            }

            return ret;
        }
    }
}
