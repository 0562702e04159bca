using FendeVan.Clients.Quanedor.Core.Engines.Persistence;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Entity;
using FendeVan.Core.Engines.Persistence.Entity.TalbeRio;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Models.Constants;
using Ninject.Extensions.ChildKernel;
using Ninject;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    /// <summary>
    /// Class PersistenceModule. Spécifie les bind pour la couche Persistance
    /// </summary>
    public class PersistenceModule : NinjectModule
    {
        /// <summary>
        /// Holds every entity persistence binding, kept apart from the main kernel, which only
        /// exposes this child kernel by name.
        /// </summary>
        private IChildKernel _persistenceChildKernel;
        
        /// <summary>
        /// Spécifie les bind pour les Entités
        /// </summary>
        public override void Load()
        {
            // The child kernel must exist before any Bind helper runs, because they all bind into
            // it.
            _persistenceChildKernel = new ChildKernel(Kernel);

            // The talberio bindings are named, so they sit beside the default bindings of the
            // same types without conflict; Insured, for example, gets both a default and a
            // TalbeRio entity.
            TalbeRioPersistenceModuleBindings();
            
            // Default, unnamed policy persistence; the talberio variant is resolved only by
            // asking for the TalbeRio name.
            BindPolicyPersistenceEntities<FendeVan.Clients.Quanedor.Core.Engines.Persistence.PolicyPersistence>();

            BindPersistenceEntities<FendeVan.Core.Models.BinaryDocumentDef, FendeVan.Core.Engines.Persistence.Entity.BinaryDocumentDefEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.Portfolio, FendeVan.Core.Engines.Persistence.Entity.PortfolioEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.CaseTransaction, FendeVan.Core.Engines.Persistence.Entity.CaseTransactionEntity>();
            // These three entities come from another namespace than the others, while their models
            // stay in FendeVan.Core.Models.
            BindPersistenceEntities<FendeVan.Core.Models.Coverage, VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity.CoverageEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.InsuredCoverage, VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity.InsuredCoverageEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.Insured, VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity.InsuredEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.Policy, FendeVan.Core.Engines.Persistence.Entity.PolicyEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.Graph, FendeVan.Core.Engines.Persistence.Entity.GraphEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.GraphGraphOption, FendeVan.Core.Engines.Persistence.Entity.GraphGraphOptionEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.Report, FendeVan.Core.Engines.Persistence.Entity.ReportEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.ReportFile, FendeVan.Core.Engines.Persistence.Entity.ReportFileEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.ReportReportOption, FendeVan.Core.Engines.Persistence.Entity.ReportReportOptionEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.XmlDocumentDef, FendeVan.Core.Engines.Persistence.Entity.XmlDocumentDefEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.Participant, FendeVan.Core.Engines.Persistence.Entity.ParticipantEntity>();
            BindPersistenceEntities<FendeVan.Core.Models.PortfolioEApp, FendeVan.Core.Engines.Persistence.Entity.PortfolioEAppEntity>();
            // The model and entity names differ here: IPAEntreprise is stored through
            // IPAPersonneMoraleEntity.
            BindPersistenceEntities<IPAEntreprise, IPAPersonneMoraleEntity>();
            BindPersistenceEntities<IPAEpargne, IPAEpargneEntity>();
            BindPersistenceEntities<IPAPlacement, IPAPlacementEntity>();
            BindPersistenceEntities<IPAVersementRetrait, IPAVersementRetraitEntity>();
            BindPersistenceEntities<IPAParticipation, IPAParticipationEntity>();
            BindPersistenceEntities<IPAProjectionPerso, IPAProjectionPersoEntity>();
            BindPersistenceEntities<RenseignementProfessionnel, RenseignementProfessionnelEntity>();
            BindPersistenceEntities<IPAReferenceAppariement, IPAReferenceAppariementEntity>();
            BindPersistenceEntities<IPADocumentProposition, IPADocumentPropositionEntity>();

            // Other components obtain the persistence child kernel under this name, so the name
            // must match theirs. The lambda returns the one field instance, so every resolution
            // gets the same kernel.
            Bind<IChildKernel>()
                .ToMethod(ctx => _persistenceChildKernel)
                .InSingletonScope()
                .Named("PersistenceChildKernel");

            // These services are bound in the main kernel, not the child kernel.
            Bind<IPortfolioPersistence>()
                .To<FendeVan.Clients.Quanedor.Core.Engines.Persistence.PortfolioPersistence>()
                .InSingletonScope();

            Bind<IIPAEpargnePersistence>()
                .To<IPAEpargnePersistence>()
                .InSingletonScope();

            Bind<IIPAParticipationPersistence>()
                .To<IPAParticipationPersistence>()
                .InSingletonScope();

            Bind<IPersistenceFactory>()
                .To<PersistenceFactory>()
                .InSingletonScope();
        }

        /// <summary>
        /// Défini les bindings d'injections spécifiques à la Persistence du module TalbeRio
        /// </summary>
        private void TalbeRioPersistenceModuleBindings()
        {
            // The enum name is used as the binding name, so a resolution by name must use the same
            // string.
            BindPolicyPersistenceEntities<FendeVan.Core.Engines.Persistence.TalbeRio.PolicyPersistence>(PolicyProductGroupCode.TalbeRio.ToString());

            BindWealthPersistenceEntities<FendeVan.Core.Models.Annuity, AnnuityEntity>();
            BindWealthPersistenceEntities<FendeVan.Core.Models.FundClass, FundClassEntity>();
            BindWealthPersistenceEntities<FendeVan.Core.Models.FundClassAssetAllocation, FundClassAssetAllocationEntity>();
            BindWealthPersistenceEntities<FendeVan.Core.Models.InsuredAnnuity, InsuredAnnuityEntity>();
            BindWealthPersistenceEntities<FendeVan.Core.Models.Insured, FendeVan.Core.Engines.Persistence.Entity.TalbeRio.InsuredEntity>();
        }

        /// <summary>
        /// Bind the specified entity to the predefined entity class.
        /// </summary>
        /// <typeparam name="TClass">The type of the class.</typeparam>
        /// <param name="named"></param>
        /// <returns></returns>
        private void BindPolicyPersistenceEntities<TClass>(string named = null) where TClass : IPolicyPersistence
        {
            // A null, empty or whitespace name gives an unnamed binding, which acts as the default
            // for IPolicyPersistence.
            if (string.IsNullOrWhiteSpace(named))
            {
                _persistenceChildKernel.Bind<IPolicyPersistence>()
                    .To<TClass>()
                    .InSingletonScope();
            }
            else
            {
                _persistenceChildKernel.Bind<IPolicyPersistence>()
                    .To<TClass>()
                    .InSingletonScope()
                    .Named(named);
            }
        }

        /// <summary>
        /// BindPersistenceEntities function.  This function takes an <type>EntityType</type>
        /// and a <type>PersistenceEntity</type> and appends it to the Persistence child
        /// kernel for later resolution into an instance.
        /// </summary>
        /// <typeparam name="TEntityType">The entity type.</typeparam>
        /// <typeparam name="TClass">The persistence entity type.</typeparam>
        /// <param name="named"></param>
        private void BindPersistenceEntities<TEntityType, TClass>(string named = null) where TClass : IEntityPersistence<TEntityType>
        {
            // A null, empty or whitespace name gives the default binding; binding the same model
            // twice without a name would leave two matching bindings for one unnamed request.
            if (string.IsNullOrWhiteSpace(named))
            {
                _persistenceChildKernel.Bind<IEntityPersistence<TEntityType>>()
                    .To<TClass>()
                    .InSingletonScope();
            }
            else
            {
                _persistenceChildKernel.Bind<IEntityPersistence<TEntityType>>()
                    .To<TClass>()
                    .InSingletonScope()
                    .Named(named);
            }
        }

        /// <summary>
        /// Bind les entités propres au TalbeRio
        /// </summary>
        /// <typeparam name="TEntityType">le type d'entité</typeparam>
        /// <typeparam name="TClass">le type de persistence entité</typeparam>
        private void BindWealthPersistenceEntities<TEntityType, TClass>() where TClass : FendeVan.Core.Engines.Persistence.IEntityPersistence<TEntityType>
        {
            // Every wealth entity is named after the TalbeRio product group code, the same name
            // as the wealth policy persistence.
            BindPersistenceEntities<TEntityType, TClass>(PolicyProductGroupCode.TalbeRio.ToString());
        }
    }
}
