/*
 * Reads dividend rate values for the detail type given by the caller, filtered by the insured's
 * age, sex and smoker status. It uses a data-access object from CalculFactory and returns the
 * single result row as decimals.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AL = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDividende : ITauxDividende
    {
        private readonly CalculFactory _factory;

        public TauxDividende()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirTaux(int plateformeProduit, DTO.IDonneesCouvertures donneesCouvs, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure, string codeTypeDetailVariationProduit)
        {
            List<decimal> ret = new List<decimal>();

            // The pricing date comes from the first coverage in donneesCouvs, not from the current
            // one; First() throws InvalidOperationException when ListeCouvertures is empty.
            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = codeTypeDetailVariationProduit,
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur,
                DateTarificationCouverture = donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.DateTarificationCouverture
            };

            // The caller's detail type also takes part in choosing the data-access object.
            DataTable taux = _factory.Resolve<AL.IValeursTauxBd>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit).ObtenirValeursTaux(elementsVariations);

            // Only an exact single-row result is read; otherwise the list is empty. Every cell
            // must unbox as decimal, or the loop throws.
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
