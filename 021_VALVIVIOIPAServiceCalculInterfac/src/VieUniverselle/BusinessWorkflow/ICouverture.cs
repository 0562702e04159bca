using System;

using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;



namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessWorkflow
{
    /// <summary>
    /// One coverage and its calculation steps.
    /// </summary>
    public interface ICouverture
    {
        IDonneesCouverture DonneesCouvCourante  { get; set; }
        ///<summary>
        ///Initialiser les infos d'une couverture
        ///</summary>
        ///<param name="xml111">len111</param>
        ///<param name="plateformeProduit">Enumeration Code 9980005,VU=1,UL=2</param>
        ///<param name="familleProtection">Enumeration Code FAMPRO Protection= 1,Placement= 2,Protection-Incaible = 3</param>
        ///<param name="idCouverture">Identifiant de la couverture</param>
        ///<param name="codeProduit">Code du produit</param>
        ///<param name="codeVersionProduit">Version du produit</param>
        ///<param name="premiereCouverture">Indicateur première couverture</param>
        void InitialiserInfosCouverture(
            string xml111,
            int plateformeProduit,
            FamilleProtection familleProtection,
            string idCouverture,
            string codeProduit,
            string codeVersionProduit,
            bool premiereCouverture);

        /// <summary>
        /// Each Initialiser step must run before its matching Calculer step, since it prepares the
        /// data that step reads.
        /// </summary>
        void InitialiserSommaire(IDonneesCouvertures donneesCouvs);

        void CalculerSommaire(IDonneesCouvertures donneesCouvs);

        void InitialiserProjections(IDonneesCouvertures donneesCouvs);

        void CalculerProjections(IDonneesCouvertures donneesCouvs);

        void InitialiserCommission(IDonneesCouvertures donneesCouvs);
        
        void CalculerCommission(IDonneesCouvertures donneesCouvs);
    }
}
