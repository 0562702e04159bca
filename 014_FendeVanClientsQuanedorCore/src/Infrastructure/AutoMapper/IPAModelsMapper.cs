/*
 * Registers AutoMapper maps for the IPA policy models on the core's shared configuration
 * expression, then has the core build the configuration. Most maps copy an entity onto another of
 * the same type and ignore its navigation members, so a copy carries the row's own values without
 * pulling in related entities. Two maps convert between IPAPolicyEx and its query response.
 * Configure must run before any of these maps is used, and the steps inside it run in order: fetch
 * the expression, add every map to it, then call Initialize.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries;
using FendeVan.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Infrastructure.AutoMapper
{
    public class IPAModelsMapper
    {
        /// <summary>
        /// AutoMapper 8 takes the maps through Initialize: they are gathered on the core's shared expression,
        /// named Mapper so the CreateMap calls below read as before.
        /// </summary>
        private static global::AutoMapper.Configuration.MapperConfigurationExpression Mapper;

        public static void Configure()
        {
            // This assignment must come first. Every CreateMap helper below uses this field, and
            // the field stays null until it is set here.
            Mapper = FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Store;
            CreateMapIPAParticipantExIPAParticipantEx();
            CreateMapIPAPolicyExIPAPolicyEx();
            CreateMapIPACoverageExIPACoverageEx();
            CreateMapIPAEntrepriseIPAEntreprise();
            CreateMapIPAPolicyExQueryResponseIPAPolicyEx();
            CreateMapIPAPolicyExIPAPolicyExQueryResponse();
            CreateMapIPAPortfolioExIPAPortfolioEx();
            CreateMapIPAInsuredCoverageEx();
            CreateMapIPAProjectionPerso();
            CreateMapIPADocumentProposition();
            // This call comes after all the helpers, so each map above is already on the
            // expression when the core builds the configuration from it.
            FendeVan.Core.Infrastructure.AutoMapper.AutoMapperConfiguration.Initialize();
        }

        private static void CreateMapIPAParticipantExIPAParticipantEx()
        {
            // IncludeBase makes this map reuse the member configuration of the Participant map, so
            // only IPA-specific members would need settings here, and none do.
            Mapper.CreateMap<IPAParticipantEx, IPAParticipantEx>()
                .IncludeBase<Participant, Participant>();
        }

        private static void CreateMapIPAPortfolioExIPAPortfolioEx()
        {
            // It inherits the Portfolio map's configuration. The agent, policies, participants and
            // status history are ignored, so copying a portfolio does not copy the entities
            // attached to it.
            Mapper.CreateMap<IPAPortfolioEx, IPAPortfolioEx>()
                .IncludeBase<Portfolio, Portfolio>()
                .ForMember(dest => dest.Agent, opt => opt.Ignore())
                .ForMember(dest => dest.Policies, opt => opt.Ignore())
                .ForMember(dest => dest.Participants, opt => opt.Ignore())
                .ForMember(dest => dest.PortfolioStatusHistories, opt => opt.Ignore());
        }

        private static void CreateMapIPAPolicyExIPAPolicyEx()
        {
            // The inherited navigation members (portfolio, reports, insureds, coverages, document
            // definitions) are ignored, so a copy holds only the policy's own values. When mapping
            // onto an existing destination, ignored members keep the destination's current values.
            Mapper.CreateMap<IPAPolicyEx, IPAPolicyEx>()
                .IncludeBase<Policy, Policy>()
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore())
                .ForMember(dest => dest.Reports, opt => opt.Ignore())
                .ForMember(dest => dest.Insureds, opt => opt.Ignore())
                .ForMember(dest => dest.Coverages, opt => opt.Ignore())
                .ForMember(dest => dest.BinaryDocumentDefs, opt => opt.Ignore())
                .ForMember(dest => dest.XmlDocumentDefs, opt => opt.Ignore())
                // The IPA parents (savings, participation, professional information, matching
                // reference) and children are copied on their own by the policy persistence.
                .ForMember(dest => dest.IPAEpargne, opt => opt.Ignore())
                .ForMember(dest => dest.IPAParticipation, opt => opt.Ignore())
                .ForMember(dest => dest.RenseignementProfessionnel, opt => opt.Ignore())
                .ForMember(dest => dest.ReferenceAppariement, opt => opt.Ignore())
                .ForMember(dest => dest.IPA_PersonnesMorales, opt => opt.Ignore())
                .ForMember(dest => dest.IPAPlacements, opt => opt.Ignore())
                .ForMember(dest => dest.ProjectionsPersonnalisees, opt => opt.Ignore())
                .ForMember(dest => dest.IPA_DocumentProposition, opt => opt.Ignore());
        }

        /// <summary>
        /// This copies a coverage's own values only. The policy, the parent and child coverages,
        /// the insured links, the transactions and the graphs are left out, which avoids walking
        /// the coverage tree. IncludeBase makes the Coverage-to-Coverage map, which the persistence
        /// uses, copy an IPA coverage as one (its own columns too), as for policies and portfolios.
        /// </summary>
        private static void CreateMapIPACoverageExIPACoverageEx()
        {
            Mapper.CreateMap<IPACoverageEx, IPACoverageEx>()
                .IncludeBase<Coverage, Coverage>()
                .ForMember(dest => dest.InsuredCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.CaseTransactions, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.Graphs, opt => opt.Ignore())
                .ForMember(dest => dest.ChildCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.ParentCoverage, opt => opt.Ignore());
        }

        private static void CreateMapIPAEntrepriseIPAEntreprise()
        {
            // The back-reference to the owning policy is ignored, so copying a company does not
            // follow it back up into the policy and its graph.
            Mapper.CreateMap<IPAEntreprise, IPAEntreprise>()
                .ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore());
        }

        private static void CreateMapIPADocumentProposition()
        {
            // The back-reference to the owning policy is ignored here for the same reason as for
            // companies: only the document proposition's own values are copied.
            Mapper.CreateMap<IPADocumentProposition, IPADocumentProposition>()
                .ForMember(dest => dest.IPAPolicyEx, opt => opt.Ignore());
        }

        private static void CreateMapIPAInsuredCoverageEx()
        {
            // Only the link row's own values are copied. The insured and the coverage at either
            // end are left as they are on the destination.
            Mapper.CreateMap<IPAInsuredCoverageEx, IPAInsuredCoverageEx>()
                .ForMember(dest => dest.Insured, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.Ignore());
        }

        private static void CreateMapIPAPolicyExIPAPolicyExQueryResponse()
        {
            // Mapping Entity -> IPAPolicyExQueryResponse
            Mapper.CreateMap<IPAPolicyEx, IPAPolicyExQueryResponse>()
                .ForMember(dest => dest.Entreprises, opt => opt.MapFrom(src => src.IPA_PersonnesMorales))
                .ForMember(dest => dest.EstObsolete, opt => opt.MapFrom(src => src.EstObsolete))
                .ForMember(dest => dest.Messages, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.PortfolioId, opt => opt.MapFrom(src => src.PortfolioId))
                .ForMember(dest => dest.Province, opt => opt.MapFrom(src => src.IPA_CodeProvince))
                ;
        }

        private static void CreateMapIPAPolicyExQueryResponseIPAPolicyEx()
        {
            // Mapping IPAPolicyExQueryResponse --> IPAPolicyEx
            IMappingExpression<IPAPolicyExQueryResponse, IPAPolicyEx> mapping = Mapper.CreateMap<IPAPolicyExQueryResponse, IPAPolicyEx>()
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.PortfolioId, opt => opt.MapFrom(src => src.PortfolioId))
                .ForMember(dest => dest.IPA_CodeProvince, opt => opt.MapFrom(src => src.Province))
                .ForMember(dest => dest.EstObsolete, opt => opt.MapFrom(src => src.EstObsolete))
                .ForMember(dest => dest.IPA_PersonnesMorales, opt => opt.Ignore())
                .ForMember(dest => dest.IPA_DernierNoPersonneMorale, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyProductCode, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyProductType, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyProductGroupCode, opt => opt.Ignore())
                .ForMember(dest => dest.CalcResultsAreUpToDate, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyNumber, opt => opt.Ignore())
                .ForMember(dest => dest.PaymentMode, opt => opt.Ignore())
                .ForMember(dest => dest.PaymentMethod, opt => opt.Ignore())
                .ForMember(dest => dest.PremiumDiscount, opt => opt.Ignore())
                .ForMember(dest => dest.IsPremiumDiscountApproved, opt => opt.Ignore())
                .ForMember(dest => dest.DeathBenefitOption, opt => opt.Ignore())
                .ForMember(dest => dest.MarginalTaxRate, opt => opt.Ignore())
                .ForMember(dest => dest.TaxStrategy, opt => opt.Ignore())
                .ForMember(dest => dest.AllowBackDating, opt => opt.Ignore())
                .ForMember(dest => dest.EffectiveDate, opt => opt.Ignore())
                .ForMember(dest => dest.OverridePolicyFee, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyFeeAmount, opt => opt.Ignore())
                ;

            // This continues the same mapping expression. The counters, child collections,
            // portfolio, IPA parents and their ids are ignored too, so mapping a response never
            // replaces the entity's related data or the keys that point to it.
            mapping
                .ForMember(dest => dest.InsuredsCounter, opt => opt.Ignore())
                .ForMember(dest => dest.CoveragesCounter, opt => opt.Ignore())
                .ForMember(dest => dest.AnnuitiesCounter, opt => opt.Ignore())
                .ForMember(dest => dest.QuickCompareEnabled, opt => opt.Ignore())
                .ForMember(dest => dest.CaseTransactions, opt => opt.Ignore())
                .ForMember(dest => dest.Insureds, opt => opt.Ignore())
                .ForMember(dest => dest.Coverages, opt => opt.Ignore())
                .ForMember(dest => dest.BinaryDocumentDefs, opt => opt.Ignore())
                .ForMember(dest => dest.XmlDocumentDefs, opt => opt.Ignore())
                .ForMember(dest => dest.Reports, opt => opt.Ignore())
                .ForMember(dest => dest.Annuities, opt => opt.Ignore())
                .ForMember(dest => dest.Graphs, opt => opt.Ignore())
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore())

                .ForMember(dest => dest.EstCotationSpeciale, opt => opt.Ignore())
                .ForMember(dest => dest.AppliquerFraisPoliceSecondaire, opt => opt.Ignore())
                .ForMember(dest => dest.DesactiverCalculRabais, opt => opt.Ignore())
                .ForMember(dest => dest.IPAEpargne, opt => opt.Ignore())
                .ForMember(dest => dest.IdEpargne, opt => opt.Ignore())
                .ForMember(dest => dest.IPAParticipation, opt => opt.Ignore())
                .ForMember(dest => dest.IdParticipation, opt => opt.Ignore())
                .ForMember(dest => dest.IPA_DocumentProposition, opt => opt.Ignore())
                ;
        }

        private static void CreateMapIPAProjectionPerso()
        {
            // The linked policy and projection column are ignored, so only the personalised
            // projection's own values are copied.
            Mapper.CreateMap<IPAProjectionPerso, IPAProjectionPerso>()
                .ForMember(dest => dest.IPA_Police, opt => opt.Ignore())
                .ForMember(dest => dest.IPA_ColonneProjection, opt => opt.Ignore());
        }
    }
}
