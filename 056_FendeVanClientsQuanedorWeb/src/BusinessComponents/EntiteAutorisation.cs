/*
 * Guards access to policy-related entities. Each VerifierAcces method checks that an entity id
 * belongs to a given policy. On failure it logs a warning and throws an HttpException with status
 * 401. Most checks delegate to the core authorization component; the policy check compares ids
 * directly and the agent check asks the mediator. Nothing is returned, so a normal return means
 * access is granted.
 */
using ICoreBcEntiteAutorisation = FendeVan.Clients.Quanedor.Core.BusinessComponent.IEntiteAutorisation;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Core.Models;
using ShortBus;
using System;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class EntiteAutorisation : IEntiteAutorisation
    {
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger<EntiteAutorisation>();

        private readonly ICoreBcEntiteAutorisation _bcEntiteAutorisation;
        private readonly IMediator _mediator;

        public EntiteAutorisation(ICoreBcEntiteAutorisation bcEntiteAutorisation, IMediator mediator)
        {
            _bcEntiteAutorisation = bcEntiteAutorisation;
            _mediator = mediator;
        }

        public void VerifierAccesInsured(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValideInsured(policyId, entityId))
                GenererException(policyId, entityId, typeof(Insured));
        }

        public void VerifierAccesParticipant(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValideParticipant(policyId, entityId))
                GenererException(policyId, entityId, typeof(Participant));
        }

        public void VerifierAccesPolicy(int policyId, int entityId)
        {
            // A policy is checked against itself, so access holds only when both ids are equal;
            // policy 10 with entity 10 passes, with entity 11 it throws.
            if (policyId != entityId)
                GenererException(policyId, entityId, typeof(Policy));
        }

        public void VerifierAccesAgent(int policyId, int agentId)
        {
            // An agent id of 0 is never queried and always falls through to the exception.
            if (agentId != 0)
            {
                // Request is synchronous here and blocks until the access query answers. Only a
                // true AAcces returns early; any other answer falls through to the exception.
                var policyAccessRes = _mediator.Request(new IPAPolicyAccessQuery
                {
                    PolicyId = policyId,
                    AgentId = agentId
                });
                if (policyAccessRes.Data.AAcces)
                {
                    return;
                }
            }
            GenererException(policyId, agentId, typeof(Agent));
        }

        public void VerifierAccesIPAEntreprise(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValideIPAEntreprise(policyId, entityId))
                GenererException(policyId, entityId, typeof(IPAEntreprise));
        }

        public void VerifierAccesCoverage(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValideCoverage(policyId, entityId))
                GenererException(policyId, entityId, typeof(Coverage));
        }

        public void VerifierAccesPortfolio(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValidePortfolio(policyId, entityId))
                GenererException(policyId, entityId, typeof(Portfolio));
        }

        public void VerifierAccesPlacement(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValidePlacement(policyId, entityId))
                GenererException(policyId, entityId, typeof(IPAPlacement));
        }

        public void VerifierAccesEpargne(int policyId, int entityId)
        {
            if (!_bcEntiteAutorisation.EstValideEpargne(policyId, entityId))
                GenererException(policyId, entityId, typeof(IPAEpargne));
        }

        /// <summary>
        /// Always throws, so every failed check ends here. The same text, naming the policy, entity
        /// id and entity type, is logged as a warning first and then used as the exception message.
        /// </summary>
        private void GenererException(int policyId, int entityId, Type entiteType)
        {
            _log.Warn($"Acces invalide Police={policyId} EntiteId={entityId} EntiteType={entiteType}");
            throw new HttpException(401, $"Acces invalide Police={policyId} EntiteId={entityId} EntiteType={entiteType}");
        }
    }
}
