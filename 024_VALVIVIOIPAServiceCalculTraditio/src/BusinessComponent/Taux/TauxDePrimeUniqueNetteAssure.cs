/*
 * Reads the NSP rate values for an insured person by age, sex and, on the Collective platform
 * only, smoker status. It uses a data-access object from CalculFactory, chosen by platform,
 * protection family, product, version and detail type. It returns the single result row without
 * its first column.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System.Collections.Generic;
using System.Data;
using AL = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using CPT = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDePrimeUniqueNetteAssure : ITauxDePrimeUniqueNetteAssure
    {
        private CalculFactory _factory;
        private const string TypeDetailVariationProduit = "NSP";
        /// <summary>
        /// Index of the first column returned; column 0 is read but dropped.
        /// </summary>
        private const int DebutLectureTaux = 1;

        public TauxDePrimeUniqueNetteAssure()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirValeurTaux(int plateformeProduit, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure)
        {
            List<decimal> ret = new List<decimal>();

            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = TypeDetailVariationProduit,
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur,
            };

            // On any platform other than Collective, the smoker status is set to null before the
            // query is sent.
            if (plateformeProduit != CPT.PlateformeProduit.Collective)
            {
                elementsVariations.StatutFumeur = null;
            }

            DataTable taux = _factory.Resolve<AL.IValeursTauxBd>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit).ObtenirValeursTaux(elementsVariations);

            // Only a single-row result is read; any other outcome gives an empty list. Every cell,
            // the dropped first one included, is unboxed as decimal.
            if (taux != null && taux.Rows.Count == 1)
            {
                // Counts columns so that those before DebutLectureTaux are skipped; a row {5,
                // 1.20, 3.40} gives {1.20, 3.40}.
                int iCompteur = 0;

                foreach (decimal valeur in taux.Rows[0].ItemArray)
                {
                    //Lecture à la 1ère position pour valeur (décimal)
                    if (iCompteur >= DebutLectureTaux)
                    {
                        ret.Add(valeur);
                    }
                    iCompteur++;
                }
            }

            return ret;
        }
    }
}
