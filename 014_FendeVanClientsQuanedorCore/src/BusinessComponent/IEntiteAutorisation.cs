/*
 * Declares eight checks, one per kind of entity, each answering true or false for an entity id
 * given together with a policy id.
 */
namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    public interface IEntiteAutorisation
    {
        bool EstValideInsured(int policyId, int entityId);
        bool EstValideParticipant(int policyId, int entityId);
        bool EstValidePolicy(int policyId, int entityId);
        bool EstValideIPAEntreprise(int policyId, int entityId);
        bool EstValideCoverage(int policyId, int entityId);
        bool EstValidePortfolio(int policyId, int entityId);
        bool EstValidePlacement(int policyId, int entityId);
        bool EstValideEpargne(int policyId, int entityId);
    }
}
