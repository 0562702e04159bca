/*
 * Reads one row of cost rates for an insured from a rate table and returns its columns as a list
 * of decimals. ObtenirTaux builds a query keyed on product, version, the "CBAL" detail type, age,
 * sex and smoker status, and lets the inherited ActualiseElementsVariationsRequete adjust it. It
 * then resolves an ITauxBdCalcul through the factory with the adjusted product keys and asks it
 * for a table through ObtenirTauxDurees. Any result other than exactly one row yields an empty
 * list.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxCoutBAL : VarieParEVs, ITauxCoutBAL
    {
        #region -- Attributs --
        /// <summary>
        /// Created once per instance in the constructor and reused for every lookup that instance
        /// makes.
        /// </summary>
        private CalculFactory _factory;
        #endregion

        public TauxCoutBAL()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // Stays empty when the table is null, has no rows or has more than one row.
            List<decimal> retour = new List<decimal>();
            // Préparer les éléments de variation de la requête
            ElementsVariationsBd elementsVariationsPourRequete = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = "CBAL",
                TypeDeTaux = null,
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = 120
            };
            // Must run before the resolve below, because CodeProduit, VersionProduit and
            // CodeTypeDetailVariationProduit are read back from the query object afterwards, so
            // any change made here decides which data access is resolved.
            ActualiseElementsVariationsRequete(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete);
            ITauxBdCalcul tauxBdCalcul = _factory.Resolve<ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection,
                elementsVariationsPourRequete.CodeProduit, elementsVariationsPourRequete.VersionProduit, elementsVariationsPourRequete.CodeTypeDetailVariationProduit);
            DataTable dataTable = tauxBdCalcul.ObtenirTauxDurees(elementsVariationsPourRequete);
            //  Si on a une ligne, on parse toutes les colonnes
            if (dataTable != null && dataTable.Rows.Count == 1)
            {
                // Each column value is unboxed straight to decimal, so every column of the row
                // must hold a decimal, and a DBNull or any other type throws InvalidCastException.
                // Columns keep their table order: a row of three columns gives a list of three
                // rates in that order.
                foreach (decimal item in dataTable.Rows[0].ItemArray)
                {
                    retour.Add(item);
                }
            }
            return retour;
        }
    }
}
