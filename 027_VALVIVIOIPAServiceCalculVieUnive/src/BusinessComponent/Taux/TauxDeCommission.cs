/*
 * Gets a commission rate vector for one coverage and insured. It builds an ElementsVariationsBd
 * from the coverage's product, version and dates, the insured's age and the fixed rate type "COM",
 * and adds a detail code chosen by commission type. It then resolves the commission data access
 * for the platform and family and flattens the single returned row through ConvertirTaux.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public class TauxDeCommission : TauxBase, ITauxDeCommission
    {
        private const string TypeCommissionCarriere = "COMA";
        private const string TypeCommissionAccelere = "COML";

        private readonly CalculFactory _factory;

        public TauxDeCommission()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirCommission(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure, int typeCommission)
        {
            var elementsVariations = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                TypeDeTaux = "COM",
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture
            };

            // typeCommission 1 maps to "COMA" and 2 to "COML"; for any other value this method
            // leaves CodeTypeDetailVariationProduit unset.
            if (typeCommission == 1)
            {
                elementsVariations.CodeTypeDetailVariationProduit = TypeCommissionCarriere;
            }
            else if (typeCommission == 2)
            {
                elementsVariations.CodeTypeDetailVariationProduit = TypeCommissionAccelere;
            }

            var tauxCommission = _factory.Resolve<ICommissionBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit).ObtenirTauxDurees(elementsVariations);

            // The result is an empty list unless the query returns exactly one row.
            return ConvertirTaux(tauxCommission);
        }
    }
}
