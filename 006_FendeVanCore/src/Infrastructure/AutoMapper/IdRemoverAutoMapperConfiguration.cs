/*
 * Builds AutoMapper maps from each model type to itself that copy an object's values but leave its
 * listed id and link members unmapped, so a copy does not carry the source's identifiers. The
 * constructor registers all of these maps on the base class's Store, then calls SetMappingEngine.
 * The Policy map also forces CalcResultsAreUpToDate to false on the copy. The Portfolio map skips
 * its Agent and BusinessCard members as well as their ids.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Infrastructure.AutoMapper;
using NinjectBinding = FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.AutoMapper
{
    [NinjectBinding.Bind(BindToSelf = true)]
    public class IdRemoverAutoMapperConfiguration : BaseMapper
    {
        public IdRemoverAutoMapperConfiguration()
        {
            // The maps are registered first, so they are already in Store when SetMappingEngine
            // runs.
            Configure();
            SetMappingEngine();
        }

        /// <summary>
        /// Each CreateMap call adds one same-type map. A member marked Ignore is never written, so
        /// it keeps the value the destination already has. For example, a newly constructed
        /// destination keeps its default id instead of the source's.
        /// </summary>
        protected void Configure()
        {
            Store.CreateMap<PortfolioStatusHistory, PortfolioStatusHistory>()
                .ForMember(d => d.PortfolioId, o => o.Ignore())
                .ForMember(d => d.PortfolioStatusHistoryId, o => o.Ignore());

            // The copied policy is marked as not having up-to-date calculation results whatever
            // the source says. A source with CalcResultsAreUpToDate true still yields false on the
            // copy.
            Store.CreateMap<Policy, Policy>()
                .ForMember(d => d.CalcResultsAreUpToDate, o => o.MapFrom(s => false))
                .ForMember(d => d.PortfolioId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            Store.CreateMap<Participant, Participant>()
                .ForMember(dest => dest.PortfolioId, opt => opt.Ignore());

            // An insured copy drops its own id and both of its link ids, so it is tied to neither
            // the source's participant nor its policy.
            Store.CreateMap<Insured, Insured>()
                .ForMember(d => d.InsuredId, o => o.Ignore())
                .ForMember(d => d.ParticipantId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            Store.CreateMap<Rate, Rate>()
                .ForMember(d => d.InterestRateId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            Store.CreateMap<InsuredCoverage, InsuredCoverage>()
                .ForMember(d => d.CoverageId, o => o.Ignore())
                .ForMember(d => d.InsuredId, o => o.Ignore());

            // Both ends of the relation are skipped, so a copied relation keeps whatever parent
            // and child ids the destination already holds.
            Store.CreateMap<InsuredRelation, InsuredRelation>()
                .ForMember(d => d.ParentInsuredId, o => o.Ignore())
                .ForMember(d => d.ChildInsuredId, o => o.Ignore());

            Store.CreateMap<InsuredAnnuity, InsuredAnnuity>()
                .ForMember(d => d.AnnuityId, o => o.Ignore())
                .ForMember(d => d.InsuredId, o => o.Ignore());

            Store.CreateMap<ReportFile, ReportFile>()
                .ForMember(d => d.ReportId, o => o.Ignore());

            Store.CreateMap<ReportReportOption, ReportReportOption>()
                .ForMember(d => d.ReportOption, o => o.Ignore())
                .ForMember(d => d.ReportId, o => o.Ignore());

            Store.CreateMap<Report, Report>()
                .ForMember(d => d.ReportId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            Store.CreateMap<ReportMetadata, ReportMetadata>()
                .ForMember(d => d.ReportMetadataId, o => o.Ignore())
                .ForMember(d => d.ReportId, o => o.Ignore());

            Store.CreateMap<PolicyMetadata, PolicyMetadata>()
                .ForMember(d => d.PolicyMetadataId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            // All four id members are skipped, so the copy keeps the destination's values for
            // GraphId, PolicyId, AnnuityId and CoverageId.
            Store.CreateMap<Graph, Graph>()
                .ForMember(d => d.GraphId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore())
                .ForMember(d => d.AnnuityId, o => o.Ignore())
                .ForMember(d => d.CoverageId, o => o.Ignore());

            Store.CreateMap<GraphGraphOption, GraphGraphOption>()
                .ForMember(d => d.GraphId, o => o.Ignore())
                .ForMember(d => d.GraphOption, o => o.Ignore());

            // ParentCoverageId is skipped along with the other ids, so a copied coverage does not
            // point at the source's parent coverage.
            Store.CreateMap<Coverage, Coverage>()
                .ForMember(d => d.CoverageId, o => o.Ignore())
                .ForMember(d => d.ParentCoverageId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            Store.CreateMap<Annuity, Annuity>()
                .ForMember(d => d.AnnuityId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            // Three members are skipped: the transaction's own CaseTransactionId and both its
            // AnnuityId and CoverageId links.
            Store.CreateMap<Transaction, Transaction>()
                .ForMember(d => d.CaseTransactionId, o => o.Ignore())
                .ForMember(d => d.AnnuityId, o => o.Ignore())
                .ForMember(d => d.CoverageId, o => o.Ignore());

            Store.CreateMap<BinaryDocumentDef, BinaryDocumentDef>()
                .ForMember(d => d.DocumentId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            // Only DocumentId is skipped here, the same-named member also skipped on
            // BinaryDocumentDef, so both the definition copy and the data copy keep the
            // destination's DocumentId.
            Store.CreateMap<BinaryDocumentData, BinaryDocumentData>()
                .ForMember(d => d.DocumentId, o => o.Ignore());

            Store.CreateMap<XmlDocumentDef, XmlDocumentDef>()
                .ForMember(d => d.DocumentId, o => o.Ignore())
                .ForMember(d => d.PolicyId, o => o.Ignore());

            Store.CreateMap<XmlDocumentData, XmlDocumentData>()
                .ForMember(d => d.DocumentId, o => o.Ignore());

            Store.CreateMap<FundClass, FundClass>()
                .ForMember(d => d.AnnuityId, o => o.Ignore())
                .ForMember(d => d.FundClassId, o => o.Ignore());

            Store.CreateMap<FundClassAssetAllocation, FundClassAssetAllocation>()
                .ForMember(d => d.FundClassId, o => o.Ignore());

            // Besides the ids, the Agent and BusinessCard members themselves are skipped, so a
            // copied portfolio takes neither reference from its source.
            Store.CreateMap<Portfolio, Portfolio>()
                .ForMember(d => d.PortfolioId, o => o.Ignore())
                .ForMember(d => d.PortfolioServerId, o => o.Ignore())
                .ForMember(d => d.Agent, o => o.Ignore())
                .ForMember(d => d.BusinessCard, o => o.Ignore())
                .ForMember(d => d.BusinessCardId, o => o.Ignore());

            // The metadata copy drops both its own id and PortfolioId, matching the PortfolioId
            // skipped on the portfolio map above.
            Store.CreateMap<PortfolioMetadata, PortfolioMetadata>()
                .ForMember(d => d.PortfolioMetadataId, o => o.Ignore())
                .ForMember(d => d.PortfolioId, o => o.Ignore());

            Store.CreateMap<Participant, Participant>()
                .ForMember(d => d.ParticipantId, o => o.Ignore());
        }
    }
}
