/*
 * Reads the surrender-value rates for an insured from a single-row table keyed by product,
 * version, age, sex and, on the Vulcain platform only, smoker status. The first column of that row
 * is skipped and every later column is returned as a decimal, in order. A missing table or a row
 * count other than one gives an empty list.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDeValeurRachatAssure : ITauxDeValeurRachatAssure
    {
        private CalculFactory _factory;
        /// <summary>
        /// Passed both in the query and as the last key when resolving the data accessor.
        /// </summary>
        private const string TypeDetailVariationProduit = "CSV";
        /// <summary>
        /// Index of the first column read as a rate, so column 0 is skipped. Example: a row [x,
        /// 0.12, 0.15] returns [0.12, 0.15].
        /// </summary>
        private const int DebutLectureTaux = 1;

        public TauxDeValeurRachatAssure()
        {
            _factory = new CalculFactory();
        }
        public List<decimal> ObtenirValeurTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            List<decimal> retour = new List<decimal>();

            ElementsVariationsBd elementsVariations = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = TypeDetailVariationProduit,
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur
            };

            // Outside Vulcain the smoker status is cleared to null, so the query carries no smoker
            // status.
            if (plateformeProduit != (int)EnPlateForme.Vulcain)
            {
                elementsVariations.StatutFumeur = null;
            }

            DataTable tauxTable = _factory.Resolve<IValeursTauxBd>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit)
                                          .ObtenirValeursTaux(elementsVariations);

            if (tauxTable != null && tauxTable.Rows.Count == 1)
            {
                int indexRow = 0;
                foreach (var row in tauxTable.Rows[0].ItemArray)
                {
                    // The cast unboxes, so any non-decimal column after the first throws.
                    if (indexRow >= DebutLectureTaux)
                    {
                        retour.Add((decimal)row);
                    }
                    indexRow++;
                }
            }

            return retour;
        }
    }
}
