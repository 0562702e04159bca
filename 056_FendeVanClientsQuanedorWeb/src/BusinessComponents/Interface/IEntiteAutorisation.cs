namespace FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface
{
    /// <summary>
    /// Each method checks that the entity with the given id may be reached through the given
    /// policy.
    /// </summary>
    public interface IEntiteAutorisation
    {
        /// <summary>
        /// Permet de vérifier s'il se peut d'accéder à l'entité.
        /// </summary>
        /// <param name="policyId">Id de la police</param>
        /// <param name="entityId">Id de l'entity (participant, assuré, etc...)</param>
        void VerifierAccesInsured(int policyId, int entityId);
        /// <summary>
        /// These methods return nothing, so a refused access can only surface as an exception,
        /// never as a return value.
        /// </summary>
        void VerifierAccesParticipant(int policyId, int entityId);
        void VerifierAccesPolicy(int policyId, int entityId);
        /// <summary>
        /// Here the second id is an agent id rather than an entity id.
        /// </summary>
        void VerifierAccesAgent(int policyId, int agentId);
        void VerifierAccesIPAEntreprise(int policyId, int entityId);
        void VerifierAccesCoverage(int policyId, int entityId);
        void VerifierAccesPortfolio(int policyId, int entityId);
        void VerifierAccesPlacement(int policyId, int entityId);
        void VerifierAccesEpargne(int policyId, int entityId);
    }
}
