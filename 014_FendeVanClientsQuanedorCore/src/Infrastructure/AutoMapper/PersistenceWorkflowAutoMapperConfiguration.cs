using AutoMapper;
using AutoMapper.Configuration;
using FendeVan.Core.Infrastructure.AutoMapper;
using IPAModels = FendeVan.Clients.Quanedor.Core.Models;
using SharedModels = FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper
{
	/// <summary>
	/// Holds its own configuration store and mapping engine, kept apart from any global mapper, so
	/// these copy-to-self maps only apply where this engine is requested. Each map clears
	/// identifiers, parent keys and back-references so a copy can be stored as new records.
	/// </summary>
	public class PersistenceWorkflowAutoMapperConfiguration : IAutoMapperConfiguration
	{
		private readonly MapperConfigurationExpression _store;
		private readonly IMapper _mappingEngine;

		/// <summary>
		/// The order matters here: the store must exist before Configure writes maps into it, and
		/// the engine is built last from the finished, sealed store.
		/// </summary>
		public PersistenceWorkflowAutoMapperConfiguration()
		{
			// Uses the standard mapper registry, so collections and nested objects without an
			// explicit map here are handled by AutoMapper's built-in mappers.
			_store = new MapperConfigurationExpression();

			Configure();

			// The engine reads the store as it stands now, so every map has to be registered
			// during Configure.
			_mappingEngine = new Mapper(new MapperConfiguration(_store));
		}

		/// <summary>
		/// Private so that a subclass cannot alter which members are skipped during a copy.
		/// </summary>
		private void Configure()
		{
			// Ignored members are not copied from the source, so on a freshly created destination
			// they keep their default values. That leaves server and local identifiers empty, and
			// agent and business card links unset on the copy.
			_store.CreateMap<SharedModels.Portfolio, SharedModels.Portfolio>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.PortfolioId, o => o.Ignore())
				.ForMember(d => d.PortfolioServerId, o => o.Ignore())
				.ForMember(d => d.CaseAuthority, o => o.Ignore())
				.ForMember(d => d.Agent, o => o.Ignore())
				.ForMember(d => d.BusinessCard, o => o.Ignore())
				.ForMember(d => d.BusinessCardId, o => o.Ignore())
            ;

			// Clearing both the history key and its portfolio key lets each history row attach to
			// whichever portfolio it is saved under.
			_store.CreateMap<SharedModels.PortfolioStatusHistory, SharedModels.PortfolioStatusHistory>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.PortfolioId, o => o.Ignore())
				.ForMember(d => d.PortfolioStatusHistoryId, o => o.Ignore())
            ;

			// Only the key is cleared; every other participant field is copied.
			_store.CreateMap<SharedModels.Participant, SharedModels.Participant>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.ParticipantId, o => o.Ignore())
            ;

            //Copy all the properties of policy except the ones listed below
			_store.CreateMap<SharedModels.Policy, SharedModels.Policy>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.CalcResultsAreUpToDate, o => o.MapFrom(s => false))
				.ForMember(d => d.PortfolioId, o => o.Ignore())
				.ForMember(d => d.Reports, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore()) //manually clear policyId for new policy
            ;

			// Insured links are skipped so the copy is not tied to the source's insured records;
			// those links have to be rebuilt separately.
			_store.CreateMap<SharedModels.Annuity, SharedModels.Annuity>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.AnnuityId, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
				.ForMember(d => d.InsuredAnnuities, o => o.Ignore())
            ;

            // Parent and child coverage references are skipped so the coverage tree is not copied
            // through this map. Any hierarchy on the copy has to be rebuilt by whoever performs
            // the copy.
            _store.CreateMap<SharedModels.Coverage, SharedModels.Coverage>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.CoverageId, o => o.Ignore())
				.ForMember(d => d.ParentCoverageId, o => o.Ignore())
				.ForMember(d => d.ParentCoverage, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
				.ForMember(d => d.ChildCoverages, o => o.Ignore())
				.ForMember(d => d.InsuredCoverages, o => o.Ignore())
            ;

            // Participant, policy and coverage or annuity links are all skipped, so an insured
            // copy starts detached and must be re-linked.
            _store.CreateMap<SharedModels.Insured, SharedModels.Insured>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.InsuredId, o => o.Ignore())
				.ForMember(d => d.ParticipantId, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
				.ForMember(d => d.InsuredCoverages, o => o.Ignore())
				.ForMember(d => d.InsuredAnnuities, o => o.Ignore())
            ;


			// Annuity and coverage are cleared both as keys and as navigations, so neither can
			// point back at the source records.
			_store.CreateMap<SharedModels.CaseTransaction, SharedModels.CaseTransaction>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.CaseTransactionId, o => o.Ignore())
				.ForMember(d => d.AnnuityId, o => o.Ignore())
				.ForMember(d => d.Annuity, o => o.Ignore())
				.ForMember(d => d.Coverage, o => o.Ignore())
				.ForMember(d => d.CoverageId, o => o.Ignore())
            ;

            // The fund class key and its annuity key are both cleared, so the copy reaches the
            // store as a new row under a new annuity.
            _store.CreateMap<SharedModels.FundClass, SharedModels.FundClass>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.AnnuityId, o => o.Ignore())
				.ForMember(d => d.FundClassId, o => o.Ignore())
            ;

            // Only the fund class key is cleared; the allocation is attached to the new fund class
            // when it is saved.
            _store.CreateMap<SharedModels.FundClassAssetAllocation, SharedModels.FundClassAssetAllocation>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.FundClassId, o => o.Ignore())
            ;

            // Policy reports are skipped in the policy map, so reports are only copied when this
            // map is applied to them directly.
            _store.CreateMap<SharedModels.Report, SharedModels.Report>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.ReportId, o => o.Ignore())
				.ForMember(d => d.Policy, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
            ;

			// All three possible owners are cleared, so a graph copy belongs to no policy, annuity
			// or coverage until it is assigned.
			_store.CreateMap<SharedModels.Graph, SharedModels.Graph>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.GraphId, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
				.ForMember(d => d.AnnuityId, o => o.Ignore())
				.ForMember(d => d.CoverageId, o => o.Ignore())
            ;

			_store.CreateMap<SharedModels.ReportFile, SharedModels.ReportFile>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.ReportId, o => o.Ignore())
            ;


			// Even the report option key is cleared, so the copied row carries neither of its two
			// links.
			_store.CreateMap<SharedModels.ReportReportOption, SharedModels.ReportReportOption>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.Report, o => o.Ignore())
				.ForMember(d => d.ReportOptionId, o => o.Ignore())
				.ForMember(d => d.ReportReportOptionId, o => o.Ignore())
				.ForMember(d => d.ReportId, o => o.Ignore())
            ;


            // The option navigation is dropped, so only the values held on the row itself are
            // carried over.
            _store.CreateMap<SharedModels.GraphGraphOption, SharedModels.GraphGraphOption>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.GraphOption, o => o.Ignore())
				.ForMember(d => d.GraphId, o => o.Ignore())
            ;

            // Document definitions lose both their key and their policy key, while their content
            // is copied as it stands.
            _store.CreateMap<SharedModels.BinaryDocumentDef, SharedModels.BinaryDocumentDef>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.DocumentId, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
            ;

            // Shares its DocumentId key with the definition, so clearing it lets the new
            // definition's key be used.
            _store.CreateMap<SharedModels.BinaryDocumentData, SharedModels.BinaryDocumentData>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.DocumentId, o => o.Ignore())
            ;

            _store.CreateMap<SharedModels.XmlDocumentDef, SharedModels.XmlDocumentDef>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.DocumentId, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
            ;

            // Same key rule as the binary document data.
            _store.CreateMap<SharedModels.XmlDocumentData, SharedModels.XmlDocumentData>()
				//Manually Ignore items that should not be copied
				.ForMember(d => d.DocumentId, o => o.Ignore())
            ;

			//specific IPA

			// POLICY:
			_store.CreateMap<IPAModels.IPAPolicyEx, IPAModels.IPAPolicyEx>()
				// reuse previous mapping
				.IncludeBase<SharedModels.Policy, SharedModels.Policy>()
				//Manually Ignore properties coming from parent and that should not be copied
				.ForMember(d => d.CalcResultsAreUpToDate, o => o.MapFrom(s => false))
				.ForMember(d => d.PortfolioId, o => o.Ignore())
				.ForMember(d => d.PolicyId, o => o.Ignore())
                // Manually Ignore everything that is specific to IPA
				.ForMember(d => d.IdEpargne, o => o.Ignore()) 
				.ForMember(d => d.IdParticipation, o => o.Ignore())
				.ForMember(d => d.IdRenseignementProfessionnel, o => o.Ignore())
				.ForMember(d => d.IdReferenceAppariement, o => o.Ignore())
            ;

			// COVERAGE:
			_store.CreateMap<IPAModels.IPACoverageEx, IPAModels.IPACoverageEx>()
				// reuse previous mapping
				.IncludeBase<SharedModels.Coverage, SharedModels.Coverage>() 
				// Manually Ignore properties coming from parent and that should not be copied
				.ForMember(dest => dest.InsuredCoverages, opt => opt.Ignore())
				.ForMember(dest => dest.Policy, opt => opt.Ignore())
				.ForMember(dest => dest.Graphs, opt => opt.Ignore())
				.ForMember(dest => dest.ChildCoverages, opt => opt.Ignore())
				.ForMember(dest => dest.ParentCoverage, opt => opt.Ignore())
				//There is no properties specific to IPA to be added to the Ignore list
            ;

			// PARTICIPANT:
			_store.CreateMap<IPAModels.IPAParticipantEx, IPAModels.IPAParticipantEx>()
				// reuse previous mapping
				.IncludeBase<SharedModels.Participant, SharedModels.Participant>()
				// Manually Ignore properties coming from parent and that should not be copied
				.ForMember(d => d.ParticipantId, o => o.Ignore())
                ;

            // Employer
            _store.CreateMap<IPAModels.IPAEntreprise, IPAModels.IPAEntreprise>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
				.ForMember(dest => dest.IPA_PolicyId, opt => opt.Ignore())
                ;

            // Portfolio
            _store.CreateMap<IPAModels.IPAPortfolioEx, IPAModels.IPAPortfolioEx>()
				// reuse previous mapping
				.IncludeBase<SharedModels.Portfolio, SharedModels.Portfolio>()
				// Manually Ignore properties coming from parent and that should not be copied
				//There is no property from the Parent that is not defined in IPA-specific override
				// Manually Ignore everything that is specific to IPA
				.ForMember(dest => dest.Agent, opt => opt.Ignore())
				.ForMember(dest => dest.Policies, opt => opt.Ignore())
				.ForMember(dest => dest.Participants, opt => opt.Ignore())
				.ForMember(dest => dest.PortfolioStatusHistories, opt => opt.Ignore())
                ;

            // Table meant to store user selected automatic monthly wise
            _store.CreateMap<IPAModels.IPAEpargne, IPAModels.IPAEpargne>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IdEpargne, opt => opt.Ignore())
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
                ;

            // Table storing Objectives
            _store.CreateMap<IPAModels.IPAPlacement, IPAModels.IPAPlacement>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IdPlacement, opt => opt.Ignore())
				.ForMember(dest => dest.IdPolice, opt => opt.Ignore())
				.ForMember(dest => dest.IPAFonds, opt => opt.Ignore())
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
                ;

            // Table storing cash withdrawals detail
            _store.CreateMap<IPAModels.IPAVersementRetrait, IPAModels.IPAVersementRetrait>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IPA_Epargne, opt => opt.Ignore())
				.ForMember(dest => dest.IdVersementRetrait, opt => opt.Ignore())
				.ForMember(dest => dest.IPA_EpargneId, opt => opt.Ignore())
                ;

            // IPA PArticipation Table 
            _store.CreateMap<IPAModels.IPAParticipation, IPAModels.IPAParticipation>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IdParticipation, opt => opt.Ignore())
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
                ;

			// Table storing about the Customized Projections
			_store.CreateMap<IPAModels.IPAProjectionPerso, IPAModels.IPAProjectionPerso>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IdProjectionPerso, opt => opt.Ignore())
				.ForMember(dest => dest.IPA_Police, opt => opt.Ignore())
				.ForMember(dest => dest.PoliceId, opt => opt.Ignore())
				.ForMember(dest => dest.IPA_ColonneProjection, opt => opt.Ignore())
                ;

            // The profession lookup is skipped, so the copy holds no profession reference from the
            // source.
            _store.CreateMap<IPAModels.RenseignementProfessionnel, IPAModels.RenseignementProfessionnel>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IdRenseignementProfessionnel, opt => opt.Ignore())
				.ForMember(dest => dest.Profession, opt => opt.Ignore())
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
                ;

            // The back-reference to the extended policy is cleared to avoid a cycle back to the
            // source policy.
            _store.CreateMap<IPAModels.IPAReferenceAppariement, IPAModels.IPAReferenceAppariement>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IdReferenceAppariement, opt => opt.Ignore())
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
                ;


            // The document key is not ignored here, so its value is copied unchanged.
            _store.CreateMap<IPAModels.IPADocumentProposition, IPAModels.IPADocumentProposition>()
				//Manually Ignore items that should not be copied
				.ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore())
				.ForMember(dest => dest.PolicyId, opt => opt.Ignore())
                ;

		}

		/// <summary>
		/// Returns the sealed store, for callers that need the raw configuration.
		/// </summary>
		public MapperConfigurationExpression GetConfigurationStore()
		{
			return _store;
		}

		/// <summary>
		/// This engine is built only from the maps above and shares nothing with the global mapper.
		/// </summary>
		public IMapper GetMappingEngine()
		{
			return _mappingEngine;
		}
	}
}
