using VALVIVIO.IPA.Service.Protection.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using System;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using System.Data.Entity;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Service.Protection.BusinessWorkflow
{
    /// <summary>
    /// Classe workflow permettant la détermination du code plan pour une protection IPA.
    /// Le code plan est utilisé pour le calcul de la protection.
    /// </summary>
    public class DeterminationCodePlan : VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow.IDeterminationCodePlan
    {
        /// <summary>
        /// Composant BusinessComponent
        /// </summary>
        private readonly VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IDeterminationCodePlan _determinationCodePlan;
        /// <summary>
        /// Sub-table codes are worked out by this component; this class only forwards to it.
        /// </summary>
        private readonly IDeterminationCodeSousTable _determinationCodeSousTable;
        private readonly IDeterminationCodeGarantieOscar _determinationCodeGarantieOscar;
        /// <summary>
        /// A context is opened from this factory only for the overload that starts from a coverage
        /// id.
        /// </summary>
        private readonly IFendeVanDbContextFactory _contexteBdFactory;

        /// <summary>
        /// Constructeur de la classe DeterminationCodePlan
        /// </summary>
        /// <param name="determinationCodePlan">Composant BusinessComponent</param>
        public DeterminationCodePlan(VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent.IDeterminationCodePlan determinationCodePlan,
            IDeterminationCodeSousTable determinationCodeSousTable,
            IDeterminationCodeGarantieOscar determinationCodeGarantieOscar, IFendeVanDbContextFactory contexteBdFactory)
        {
            _determinationCodeSousTable = determinationCodeSousTable;
            _determinationCodeGarantieOscar = determinationCodeGarantieOscar;
            _determinationCodePlan = determinationCodePlan;
            _contexteBdFactory = contexteBdFactory;
        }

        /// <summary>
        /// Permet de recupérer le code plan selon une protection
        /// </summary>
        /// <param name="requete">Requête contenant la protection et la date</param>
        /// <returns>Code plan de la protection</returns>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(DeterminerCodePlanRequete requete)
        {
            return _determinationCodePlan.DeterminerCodePlan(requete);
        }

        /// <summary>
        /// Permet de recupérer le code plan selon une couverture
        /// </summary>
        /// <param name="protectionId">Id de la protection</param>
        /// <returns>Code plan de la protection</returns>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(int protectionId, DateTime? date)
        {
            // The context is cast to the concrete IPA type, so the factory must return an
            // IPAFendeVanDbContext for this schema.
            using (var contexte = (IPAFendeVanDbContext)_contexteBdFactory.Get(SchemaName.VALVIVIO_MAIN))
            {
                // Coverages with their insured links, and insureds with their participants, are
                // loaded now because the plan code is worked out after the query. First throws if
                // no policy holds this coverage id.
                var police = contexte.IPAPolicyEx.Include(p => p.Coverages.Select(co => co.InsuredCoverages))
                    .Include(p => p.Insureds.Select(s => s.Participant))
                    .Where(p => p.Coverages.Any(a => a.CoverageId == protectionId)).First();
                // The request is handled while the context is still open, so any lazy loads made
                // while working out the plan code still have a context.
                return DeterminerCodePlan(
                    new DeterminerCodePlanRequete
                    {
                        Protection = (IPACoverageEx)police.Coverages.FirstOrDefault(f => f.CoverageId == protectionId),
                        Date = date
                    });
            }
        }

        /// <summary>
        /// Permet de recupérer le code plan pour EXO selon une protection
        /// </summary>
        /// <param name="requete">Requête contenant la protection et la date</param>
        /// <returns>Code plan de la protection</returns>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanEXO(DeterminerCodePlanRequete requete)
        {
            // EXO plan codes are worked out by the business component; this call passes the
            // request through unchanged.
            return _determinationCodePlan.DeterminerCodePlanEXO(requete);
        }

        /// <summary>
        /// Permet de recupérer le code plan pour MG selon une protection
        /// </summary>
        /// <param name="requete">Requête contenant la protection et la date</param>
        /// <returns>Code plan de la protection</returns>
        public ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanMG(DeterminerCodePlanRequete requete)
        {
            // MG plan codes are worked out by the business component; this call passes the request
            // through unchanged.
            return _determinationCodePlan.DeterminerCodePlanMG(requete);
        }

        /// <summary>
        /// Forwards to the sub-table component with no change to the request.
        /// </summary>
        public ReponseService<DeterminerCodeSousTableReponse> DeterminerCodesSousTable(DeterminerCodeSousTableRequete requete)
        {
            return _determinationCodeSousTable.DeterminerCodesSousTable(requete);
        }

        public ReponseService<DeterminerCodeGarantieOscarReponse> DeterminerCodeGarantieOscar(
            DeterminerCodeGarantieOscarRequete requete)
        {
            // Forwards to the Oscar guarantee component with no change to the request.
            return _determinationCodeGarantieOscar.DeterminerCodeGarantieOscar(requete);
        }
    }
}
