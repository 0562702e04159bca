namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    using System.Collections.Generic;
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    /// <summary>
    /// Workflow entry point with the same name as the business-component interface but in another
    /// namespace, so a file that imports both namespaces must qualify the one it uses. Calculer
    /// takes the union of the arguments of the component steps and returns the CoucheFondsVU
    /// columns for the month, so callers read the result through the returned list rather than from
    /// colsCoucheFondsVU.
    /// </summary>
    public interface ICoucheFondsVU
    {
        /// <summary>
        /// Variation de la repartition des fonds accumule du produit
        /// NOTE IMPORTANTE:
        /// Il ne faut pas oublier que le fonds accumulé lui-même n’est pas réaffecté selon la formule.  
        /// Il est toujours réparti, dans chacune des couches primaires, selon le pourcentage prévu au projet. 
        /// C’est le pourcentage des réserves qui varie en croissance ou en décroissance selon le ‘vecteur de rééquilibrage’
        /// </summary>
        /// <param name="colsCoucheFondsVU">colsCoucheFondsVU : Composante du tableau CoucheFondsVU</param>
        /// <param name="iDuree">Compteur VU : Nombre de mois dans le temps</param>
        /// <param name="scenarioEnCours">Nombre de scenario</param>
        /// <param name="nbrCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="dureeDepartIemeCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="colVariationFondsAccumuleFinVU">Variable temporaire : VariationFondsAccumuleFinVU</param>
        /// <param name="colEspace8PctDebutVU">Variable temporaire : Espace8PctDebutVU</param>
        /// <param name="ageAtteintReservePTEVU">Composante du tableau ReservePTEVU : Age Atteint</param>
        /// <param name="finProjectionIllustrationVU">Variable temporaire : FinProjectionIllustrationVU</param>
        /// <returns>Colonnes du tableau CoucheFondsVU</returns>
        List<IColonne> Calculer(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, List<List<decimal>> ageAtteintReservePTEVU, int finProjectionIllustrationVU);
    }
}
