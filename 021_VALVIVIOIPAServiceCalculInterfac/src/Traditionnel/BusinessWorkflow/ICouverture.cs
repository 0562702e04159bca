/*
 * Defines one coverage's calculation steps around its DonneesCouvCourante data.
 * InitialiserInfosCouverture takes identity values whose names match fields of IDonneesCouverture
 * and IDonneesCouvertures. The summary, projection and commission stages each come as an
 * Initialiser/Calculer pair taking the shared IDonneesCouvertures, and the contract itself
 * enforces no call order.
 */
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessWorkflow
{
    public interface ICouverture
    {
        IDonneesCouverture DonneesCouvCourante { get; set; }

        void InitialiserInfosCouverture(string xml111, int plateformeProduit, 
            FamilleProtection familleProtection, string idCouverture, string codeProduit, 
            string codeVersionProduit, bool premiereCouverture);

        void InitialiserSommaire(IDonneesCouvertures donneesCouvs);

        void CalculerSommaire(IDonneesCouvertures donneesCouvs);

        void InitialiserProjections(IDonneesCouvertures donneesCouvs);

        void CalculerProjections(IDonneesCouvertures donneesCouvs);

        void InitialiserCommission(IDonneesCouvertures donneesCouvs);

        void CalculerCommission(IDonneesCouvertures donneesCouvs);
    }
}
