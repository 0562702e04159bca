/*
 * Registers the persistence layer. Entity and policy persistence bindings go into a child kernel
 * built over this module's kernel. The child kernel itself, IPortfolioPersistence, the two IPA
 * persistence services and IPersistenceFactory are bound in the parent. Load must create the child
 * kernel before any helper runs, since every helper binds through that field. Talberio bindings
 * are added under a name, beside unnamed defaults for the same interfaces, so two implementations
 * each of IPolicyPersistence and IEntityPersistence<Insured> coexist. Outside code reaches the
 * child kernel by asking the parent for IChildKernel named "PersistenceChildKernel".
 */
using Ninject.Extensions.ChildKernel;
using Ninject.Modules;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Persistence;
using FendeVan.Core.Engines.Persistence.Entity;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Engines.Persistence.Factory;
using FendeVan.Core.Engines.Persistence.Entity.TalbeRio;


namespace VALVIVIO.IPA.Desktop.Ninject
{
    /// <summary>
    /// Class defining the DI bindings for the components related to persistence.
    /// </summary>
    public class PersistenceModule : NinjectModule
    {
        /// <summary>
        /// The persistence child container/kernel.
        /// </summary>
        private IChildKernel _persistenceChildKernel;

        /// <summary>
        /// Loads the module into the kernel.
        /// </summary>
        public override void Load()
        {
            // Built over Kernel, the kernel this module is loading into; the Ninject child-kernel
            // extension looks up its own bindings first and falls back to this parent for the
            // rest. It must exist before the helper calls below, or they would dereference a null
            // field.
            _persistenceChildKernel = new ChildKernel(Kernel);
            // Wealth bindings are registered first, each named with the Talberio code, next to
            // the unnamed defaults that follow for the same interfaces.
            TalbeRioPersistenceModuleBindings();
            // Unnamed default IPolicyPersistence, registered beside the named Talberio one added
            // just before.
            BindPolicyPersistenceEntities<FendeVan.Clients.Quanedor.Core.Engines.Persistence.PolicyPersistence>();
            BindPersistenceEntities<BinaryDocumentDef, BinaryDocumentDefEntity>();
            BindPersistenceEntities<Portfolio, PortfolioEntity>();
            BindPersistenceEntities<CaseTransaction, CaseTransactionEntity>();
            BindPersistenceEntities<Coverage, CoverageEntity>();
            BindPersistenceEntities<InsuredCoverage, VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity.InsuredCoverageEntity>();
            // Insured ends up with two bindings in the child kernel: this unnamed one and the
            // Talberio-named InsuredEntity from TalbeRioPersistenceModuleBindings.
            BindPersistenceEntities<Insured, VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Entity.InsuredEntity>();
            BindPersistenceEntities<Policy, PolicyEntity>();
            BindPersistenceEntities<Graph, GraphEntity>();
            BindPersistenceEntities<GraphGraphOption, GraphGraphOptionEntity>();
            BindPersistenceEntities<Report, ReportEntity>();
            BindPersistenceEntities<ReportFile, ReportFileEntity>();
            BindPersistenceEntities<ReportReportOption, ReportReportOptionEntity>();
            BindPersistenceEntities<XmlDocumentDef, XmlDocumentDefEntity>();
            BindPersistenceEntities<Participant, ParticipantEntity>();
            BindPersistenceEntities<PortfolioEApp, PortfolioEAppEntity>();
            BindPersistenceEntities<IPAEntreprise, IPAPersonneMoraleEntity>();
            BindPersistenceEntities<IPAEpargne, IPAEpargneEntity>();
            BindPersistenceEntities<IPAPlacement, IPAPlacementEntity>();
            BindPersistenceEntities<IPAVersementRetrait, IPAVersementRetraitEntity>();
            BindPersistenceEntities<IPAParticipation, IPAParticipationEntity>();
            BindPersistenceEntities<IPAProjectionPerso, IPAProjectionPersoEntity>();
            BindPersistenceEntities<RenseignementProfessionnel, RenseignementProfessionnelEntity>();
            BindPersistenceEntities<IPAReferenceAppariement, IPAReferenceAppariementEntity>();
            BindPersistenceEntities<IPADocumentProposition, IPADocumentPropositionEntity>();


            // ToMethod returns the same field on every request, so this name always yields the one
            // child kernel built in Load and never a new one.
            Bind<IChildKernel>().ToMethod(ctx => _persistenceChildKernel).InSingletonScope()
                .Named("PersistenceChildKernel");
            // From here on, bindings use this module's Bind and go to the parent kernel, not the
            // child; requests made through the child can still reach them by its parent fallback.
            Bind<IPortfolioPersistence>().To<FendeVan.Clients.Quanedor.Core.Engines.Persistence.PortfolioPersistence>().InSingletonScope();
            //IPA Quanedor

            Bind<IIPAEpargnePersistence>().To<IPAEpargnePersistence>().InSingletonScope();
            Bind<IIPAParticipationPersistence>().To<IPAParticipationPersistence>().InSingletonScope();

            //Factories
            Bind<IPersistenceFactory>().To<PersistenceFactory>().InSingletonScope();

        }

        /// <summary>
        /// Each binding here is named with the Talberio code, so it only answers requests made
        /// under that name and never replaces the unnamed default.
        /// </summary>
        private void TalbeRioPersistenceModuleBindings()
        {
            // Passing the Talberio code takes the named branch of BindPolicyPersistenceEntities;
            // without it this would add a second unnamed IPolicyPersistence.
            BindPolicyPersistenceEntities<FendeVan.Core.Engines.Persistence.TalbeRio.PolicyPersistence>(PolicyProductGroupCode.TalbeRio.ToString());
            BindWealthPersistenceEntities<Annuity, AnnuityEntity>();
            BindWealthPersistenceEntities<FundClass, FundClassEntity>();
            BindWealthPersistenceEntities<FundClassAssetAllocation, FundClassAssetAllocationEntity>();
            BindWealthPersistenceEntities<InsuredAnnuity, InsuredAnnuityEntity>();
            BindWealthPersistenceEntities<Insured, FendeVan.Core.Engines.Persistence.Entity.TalbeRio.InsuredEntity>();

        }

        /// <summary>
        /// Binds the IPolicyPersistence-TClass.
        /// </summary>
        /// <typeparam name="TClass">The type of the class.</typeparam>
        private void BindPolicyPersistenceEntities<TClass>(string named = null) where TClass : IPolicyPersistence
        {
            // Null, empty and whitespace-only names all count as no name, so named = " " still
            // produces an unnamed binding.
            if (string.IsNullOrWhiteSpace(named))
            {
                _persistenceChildKernel.Bind<IPolicyPersistence>().To<TClass>().InSingletonScope();
            }
            else
            {
                _persistenceChildKernel.Bind<IPolicyPersistence>().To<TClass>().InSingletonScope()
                .Named(named);
            }
        }

        /// <summary>
        /// Binds the IEntityPersistence-TEntityType-TClass.
        /// </summary>
        /// <typeparam name="TClass">The type of the class.</typeparam>
        /// <typeparam name="TEntityType">The type of the entity.</typeparam>
        private void BindPersistenceEntities<TEntityType, TClass>(string named = null) where TClass : IEntityPersistence<TEntityType>
        {
            // TEntityType selects the interface IEntityPersistence<TEntityType>, and the
            // constraint checks at compile time that TClass implements it. For example,
            // <Portfolio, PortfolioEntity> with no name binds IEntityPersistence<Portfolio> to
            // PortfolioEntity, unnamed, as a singleton.
            if (string.IsNullOrWhiteSpace(named))
            {
                _persistenceChildKernel.Bind<IEntityPersistence<TEntityType>>().To<TClass>().InSingletonScope();
            }
            else
            {
                _persistenceChildKernel.Bind<IEntityPersistence<TEntityType>>().To<TClass>().InSingletonScope()
                    .Named(named);
            }
        }

        /// <summary>
        /// Shortcut that binds one entity persistence under the Talberio name.
        /// </summary>
        private void BindWealthPersistenceEntities<TEntityType, TClass>() where TClass : IEntityPersistence<TEntityType>
        {
            // Example: <Annuity, AnnuityEntity> becomes IEntityPersistence<Annuity> bound to
            // AnnuityEntity in the child kernel, as a singleton named
            // PolicyProductGroupCode.TalbeRio.ToString().
            BindPersistenceEntities<TEntityType, TClass>(PolicyProductGroupCode.TalbeRio.ToString());
        }
    }
}
