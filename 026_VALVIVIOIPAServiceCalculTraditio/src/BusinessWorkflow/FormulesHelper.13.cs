using System.Collections.Generic;
using System.Linq;
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Formules.BusinessWorkflow;


namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.Formules.BusinessWorkflow
{
    public class FormulesHelper : IFormulesHelper
    {
        private static readonly decimal _tauxInteretPrescritReserveTheorique = 0.035m;

        #region Calcul TauxDeSurprimeNonAllegeBaseMG

        // Colonne de la Tentative selon le nombre d'assuré(s)
        /// <summary>
        /// Retourne la colonne de calcul du Taux De Surprime Non Allege du Base MG pour la tentative pour un assuré en cours selon le nombre d'assuré(s) dans le contexte de calcul
        /// </summary>
        /// <param name="colsTauxDePrimeBaseMG">Colonne de l'ensemble des assurés pour le calcul du Taux De Surprime.</param>
        /// <param name="context">Context de calcul.</param>
        /// <returns>La colonne du TauxDeSurprimeNonAllegeBaseMG pour le ou les assuré(s).</returns>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllegeBaseMG(IEnumerable<IColonne> colsTauxDePrimeBaseMG, Interfaces.Traditionnel.BusinessEntities.ICalculContext context)
        {
            // Each column holds exactly FinProjectionDesTaux elements, for years 1 to that value.
            // A value of zero or less gives empty columns, but they are still added to the table.
            int iFinProjectionDesTaux = context.Durees.FinProjectionDesTaux;
            List<IColonne> retour = new List<IColonne>();
            //Pour chaque assuré 
			foreach (var iAss in context.Assures)
			{
                // Création de la colonne dans le tableau
                IColonne prime = Colonne.Creer(iFinProjectionDesTaux, "TauxDeSurprimeNonAllegeBaseMG", iAss.IDInsured);
                // Recherche de l'assuré dans la colonnes des autres taux de résultat pour la récupérer
                List<decimal> tauxDePrimeBaseMG = colsTauxDePrimeBaseMG.First(x => x.IAss == iAss.IDInsured).Elements;
                // Pour chaque année de calcul
                for (int i = 1; i <= iFinProjectionDesTaux; i++)
                {
                    // Calcul du taux De Surprime Non Alleger de la primeBaseMG pour l'année i pour l'assuré iAss.IsInsured
                    decimal elem = GestionListeValeur.ObtenirElement(tauxDePrimeBaseMG, i); 
                    // Création d'un élement
                    prime.Elements.Add(elem);
                }
                // Stockage pour les besoins du résultat
                retour.Add(prime);
                ((Tableau)context.Tableau).ColonneElements.Add(prime);

            }
            // The returned list has one column per insured person, in the order of
            // context.Assures.
            return retour;
        }
        #endregion

        #region Calcul TauxDeSurprimeNonAllegeCie

        // Colonne de la Tentative selon le nombre d'assuré(s)
        /// <summary>
        /// Retourne la colonne de calcul du Taux De Surprime Non Alleger de Cie pour la tentative pour un assuré en cours selon le nombre d'assuré(s) dans le contexte de calcul
        /// </summary>
        /// <param name="colsTauxDePrimeCie">Colonne de l'ensemble des assurés pour le calcul de la prime Cie.</param>
        /// <param name="context">Context de calcul.</param>
        /// <returns>La colonne des TauxDeSurprimeNonAlleger Cie pour le ou les assuré(s).</returns>
        public IEnumerable<IColonne> TauxDeSurprimeNonAllegeCie(IEnumerable<IColonne> colsTauxDePrimeCie, Interfaces.Traditionnel.BusinessEntities.ICalculContext context)
        {
            int iFinProjectionDesTaux = context.Durees.FinProjectionDesTaux;
            List<IColonne> retour = new List<IColonne>();
            // Pour chaque assuré 
            foreach (var iAss in context.Assures)
            {
                // Création de la colonne dans le tableau
                IColonne prime = Colonne.Creer(iFinProjectionDesTaux, "TauxDeSurprimeNonAllegeCie", iAss.IDInsured);
                // Recherche de l'assuré iAss dans la colonnes de la prime cie pour la récupérer
                List<decimal> colTauxDePrimeCie = colsTauxDePrimeCie.First(x => x.IAss == iAss.IDInsured).Elements;
                // Pour chaque année de calcul
                for (int i = 1; i <= iFinProjectionDesTaux; i++)
                {
                    // Calcul du taux De Prime Non Alleger de la prime cie pour l'année i pour l'assuré iAss.IsInsured
                    decimal elem = GestionListeValeur.ObtenirElement(colTauxDePrimeCie, i); 
                    // Création d'un élement
                    prime.Elements.Add(elem);
                }
                // Stockage pour les besoins du résultat
                retour.Add(prime);
                ((Tableau)context.Tableau).ColonneElements.Add(prime);

            }
            // The result has one column per insured person, in the order of context.Assures.
            return retour;
        }
        #endregion
    }
}
