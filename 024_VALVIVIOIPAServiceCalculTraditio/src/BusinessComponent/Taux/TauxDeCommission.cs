/*
 * Looks up the commission rates of one coverage for one insured person. It builds a query from the
 * coverage's product, version and dates and the insured's age, with rate type COM and a detail
 * type chosen from the commission kind. It passes that query to the inherited
 * ActualiseElementsVariationsRequete, then asks a data-access object obtained from CalculFactory
 * for the rates. The single returned row becomes a list of decimals.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System;
using System.Collections.Generic;
using System.Data;
using AL = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using CPT = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDeCommission : VarieParEVs, ITauxDeCommission
    {
        const string TypeCommissionCarriere = "COMA";
        const string TypeCommissionAccelere = "COML";
        const string TypeTaux = "COM";

        private readonly CalculFactory _factory;

        public TauxDeCommission()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirCommission(int plateformeProduit, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure, int typeCommission)
        {
            List<decimal> ret = new List<decimal>();

            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                TypeDeTaux = TypeTaux,
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture
            };

            // A typeCommission of 1 selects COMA and 2 selects COML; any other value leaves
            // CodeTypeDetailVariationProduit unset on the query.
            if (typeCommission == 1)
            {
                elementsVariations.CodeTypeDetailVariationProduit = TypeCommissionCarriere;
            }
            else if (typeCommission == 2)
            {
                elementsVariations.CodeTypeDetailVariationProduit = TypeCommissionAccelere;
            }

            // This runs on the fully built query, detail type included, so any change it makes
            // reaches the lookup below.
            ActualiseElementsVariationsRequete(plateformeProduit, donneesCouvCourante, elementsVariations);

            // The data-access object is chosen by platform, protection family, product code and
            // version. Code and version are read from elementsVariations after the update call,
            // not from the coverage.
            DataTable taux = _factory.Resolve<AL.ICommissionBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit).ObtenirTauxDurees(elementsVariations);

            // Only an exact single-row result is used; a null table, zero rows or several rows
            // give an empty list. Each cell is unboxed as decimal, so a cell of another type or a
            // DBNull throws InvalidCastException.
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
