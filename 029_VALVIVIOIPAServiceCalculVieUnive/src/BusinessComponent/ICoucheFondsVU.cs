namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent
{
    using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
    using System.Collections.Generic;

    public interface ICoucheFondsVU
    {
        /// <summary>
        /// L’objectif général est d’initialiser les variables nécessaires et d’obtenir un vecteur de la quote-part des couches dans le temps, le plus réaliste possible, de façon à pouvoir calculer le fonds accumulé correspondant pour chaque couche.
        /// Ce processus utilise des données de base du produit, soit les conditions de croissance (7 scénarios) et le taux de croissance garanti dans les conditions(un seul scénario). Le traitement propre à cette première étape est d’initialiser des variables, en vue du calcul du vecteur.
        /// Elle exécute aussi un premier rebalancement des pourcentages du fonds dans les couches primaires.Cela permet d’obtenir un premier profil de répartition des couches dans le fonds accumulé.
        /// </summary>
        /// <param name="colsCoucheFondsVU"> colsCoucheFondsVU : Composante du tableau CoucheFondsVU</param>
        /// <param name="iDuree">Compteur VU : Nombre de mois dans le temps</param>
        /// <param name="scenarioEnCours"> Nombre de scenario</param>
        /// <param name="nbrCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="dureeDepartIemeCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="colVariationFondsAccumuleFinVU">Variable temporaire : VariationFondsAccumuleFinVU</param>
        /// <param name="colEspace8PctDebutVU">Variable temporaire : Espace8PctDebutVU</param>
        void InitialisationCoucheFondsPrimaire(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU);

        /// <summary>
        /// Ajustement des couches primaires par rapport aux primes optionnelles et du versement forfaitaire
        /// </summary>
        /// <param name="colsCoucheFondsVU"> colsCoucheFondsVU : Composante du tableau CoucheFondsVU</param>
        /// <param name="iDuree">Compteur VU : Nombre de mois dans le temps</param>
        /// <param name="scenarioEnCours">Nombre de scenario</param>
        /// <param name="nbrCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        void AdapterVecteurCouches(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU);

        /// <summary>
        /// Fait bouger les couches pour illustrer le fonds en croissance
        /// </summary>
        /// <param name="colsCoucheFondsVU">colsCoucheFondsVU : Composante du tableau CoucheFondsVU</param>
        /// <param name="iDuree">Compteur VU : Nombre de mois dans le temps</param>
        /// <param name="scenarioEnCours">Nombre de scenario</param>
        /// <param name="nbrCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="dureeDepartIemeCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="colVariationFondsAccumuleFinVU">Variable temporaire : VariationFondsAccumuleFinVU</param>
        /// <param name="colEspace8PctDebutVU">Variable temporaire : Espace8PctDebutVU</param>
        void CroissanceDuFonds(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU);

        /// <summary>
        /// Fait bouger les couches pour illustrer le fonds en decroissance
        /// </summary>
        /// <param name="colsCoucheFondsVU">colsCoucheFondsVU : Composante du tableau CoucheFondsVU</param>
        /// <param name="iDuree">Compteur VU : Nombre de mois dans le temps</param>
        /// <param name="scenarioEnCours">Nombre de scenario</param>
        /// <param name="nbrCoucheFondsVU">Composante du tableau CoucheFondsVU</param>
        /// <param name="colVariationFondsAccumuleFinVU">colVariationFondsAccumuleFinVU</param>
        void DecroissanceDuFonds(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU);

        /// <summary>
        /// Mettre a jour l'age atteint des PTEs
        /// </summary>
        /// <param name="iDuree">Compteur VU : Nombre de mois dans le temps</param>
        /// <param name="scenarioEnCours">Nombre de scenario</param>
        /// <param name="colVariationFondsAccumuleFinVU">colVariationFondsAccumuleFinVU</param>
        /// <param name="colEspace8PctDebutVU">colEspace8PctDebutVU</param>
        /// <param name="ageAtteintReservePTEVU">age atteint sur la couche</param>
        /// <param name="nbrCoucheFondsVU">nombre de couches</param>
        /// <param name="finProjectionIllustrationVU">Variable de fin de projection</param>
        void MettreAJourAgeAtteint(int iDuree, int scenarioEnCours, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, List<List<decimal>> ageAtteintReservePTEVU, List<int> nbrCoucheFondsVU, int finProjectionIllustrationVU);
    }
}
