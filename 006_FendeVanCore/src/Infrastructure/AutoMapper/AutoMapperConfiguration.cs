/*
 * Builds the AutoMapper maps the core uses and installs them on the static Mapper. Some maps copy
 * an entity onto another of the same type, while ignoring its parent and child navigation members.
 * Others turn entities into workflow information objects, or the reverse, by renaming, flattening
 * or computing members. Configure adds every map to the shared Store expression and then calls
 * Initialize, which clears the static Mapper and rebuilds it from all of Store. A nested converter
 * picks its destination type at run time by looking up a registered map for the source object's
 * actual type.
 */
using System;
using AutoMapper;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.CaseAuthorities.Common;
using FendeVan.Core.Workflows.DividendOptions.Common;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Graphs.Common;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Navigations.Commands;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;

namespace FendeVan.Core.Infrastructure.AutoMapper
{
    /// <summary>
    /// Holds no instance state: the registered maps live in the static Store, and the built
    /// configuration lives in AutoMapper's static Mapper.
    /// </summary>
    public class AutoMapperConfiguration
    {
        /// <summary>
        /// Registers every map on the static Mapper, so this runs once before any Mapper.Map call
        /// that relies on these maps. Members left unignored on map targets are filled by name
        /// convention.
        /// </summary>
        /// <summary>
        /// The maps of every assembly, registered by their Configure methods.
        /// </summary>
        public static global::AutoMapper.Configuration.MapperConfigurationExpression Store { get; } = new global::AutoMapper.Configuration.MapperConfigurationExpression();

        /// <summary>
        /// Hands the maps registered so far to the static Mapper (AutoMapper 8 takes them at once).
        /// </summary>
        public static void Initialize()
        {
            // Clears the static configuration first, so Initialize can run again after more maps
            // are added to Store and rebuild from the whole set.
            Mapper.Reset();
            // Builds the configuration from every map in Store at this moment; maps added to Store
            // afterwards stay invisible to Mapper.Map until Initialize runs again.
            Mapper.Initialize(Store);
        }

        /// <summary>
        /// Adds this assembly's maps to Store before rebuilding, so code that calls Mapper.Map for
        /// these types needs Configure to have run first.
        /// </summary>
        public static void Configure()
        {
            // AutoMapper 8 takes the maps through Initialize: they are added to Store, which the
            // other assemblies' mappers share; the parameter takes the name Mapper so the CreateMap
            // calls below read as before.
            Action<IMapperConfigurationExpression> maps = Mapper => {
            // A plain self map with no ignores, so every member with a matching name is copied.
            Mapper.CreateMap<PortfolioStatusHistory, PortfolioStatusHistory>();

            // Copying a Policy keeps its own values but leaves the portfolio, reports, insureds,
            // coverages and document collections on the destination untouched; mapping onto an
            // existing Policy therefore never replaces those related graphs.
            Mapper.CreateMap<Policy, Policy>()
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore())
                .ForMember(dest => dest.Reports, opt => opt.Ignore())
                .ForMember(dest => dest.Insureds, opt => opt.Ignore())
                .ForMember(dest => dest.Coverages, opt => opt.Ignore())
                .ForMember(dest => dest.BinaryDocumentDefs, opt => opt.Ignore())
                .ForMember(dest => dest.XmlDocumentDefs, opt => opt.Ignore());

            // Only the owning Portfolio is skipped, so a copied Participant keeps its own fields
            // but not the parent link.
            Mapper.CreateMap<Participant, Participant>()
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore());

            // The coverage links, both relation directions and the owning Policy are skipped;
            // these are the members that lead from one insured to other entities.
            Mapper.CreateMap<Insured, Insured>()
                .ForMember(dest => dest.InsuredCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.InsuredChildRelations, opt => opt.Ignore())
                .ForMember(dest => dest.InsuredParentRelations, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore());

            // Skips the Policy and InvestmentOption references, so only the rate's own members are
            // copied.
            Mapper.CreateMap<Rate, Rate>()
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.InvestmentOption, opt => opt.Ignore());

            // Flattens the person details from Participant and renames the rating fields. For
            // example, UwClass fills UnderwritingRiskClass, TobaccoUse fills Smoker, and
            // TempFlatExtraDuration fills TemporaryRatingYears. The ignored members, such as
            // SmokerIsEnabled, IsJuvenile and the product lists, keep their default or existing
            // values after the map.
            Mapper.CreateMap<Insured, InsuredInformation>()
               .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.Participant.FirstName))
               .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.Participant.LastName))
               .ForMember(dest => dest.Gender, opt => opt.MapFrom(src => src.Participant.Gender))
               .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Participant.Age))
               .ForMember(dest => dest.BirthDate, opt => opt.MapFrom(src => src.Participant.DateOfBirth))

               .ForMember(dest => dest.UnderwritingRiskClass, opt => opt.MapFrom(src => src.UwClass))
               .ForMember(dest => dest.UnderwritingClassProductInfo, opt => opt.Ignore())
               .ForMember(dest => dest.IncludeRiskRatings, opt => opt.Ignore())
               .ForMember(dest => dest.Smoker, opt => opt.MapFrom(src => src.TobaccoUse))
               .ForMember(dest => dest.SmokerIsEnabled, opt => opt.Ignore())
               .ForMember(dest => dest.OwnerWaiverPremiumExceeded, opt => opt.Ignore())
               .ForMember(dest => dest.TemporaryRatingYears, opt => opt.MapFrom(src => src.TempFlatExtraDuration))
               .ForMember(dest => dest.TemporaryRatingAmount, opt => opt.MapFrom(src => src.TempFlatExtra))
               .ForMember(dest => dest.PermanentRatingAmount, opt => opt.MapFrom(src => src.PermFlatExtra))
               .ForMember(dest => dest.PermanentRatingPourc, opt => opt.MapFrom(src => src.PermTableRating))
               .ForMember(dest => dest.UnderwritingClassProducts, opt => opt.Ignore())
               .ForMember(dest => dest.PermanentRatings, opt => opt.Ignore())
               .ForMember(dest => dest.PlanType, opt => opt.Ignore())
               .ForMember(dest => dest.CoverageLivesType, opt => opt.Ignore())
               .ForMember(dest => dest.AnnuityLivesType, opt => opt.Ignore())
               .ForMember(dest => dest.Retained, opt => opt.Ignore())
               .ForMember(dest => dest.IsJuvenile, opt => opt.Ignore());

            // Join entities skip both ends of the link, so only their own members, such as keys,
            // are copied.
            Mapper.CreateMap<InsuredCoverage, InsuredCoverage>()
                .ForMember(dest => dest.Insured, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.Ignore());

            Mapper.CreateMap<InsuredRelation, InsuredRelation>()
                .ForMember(dest => dest.ParentInsured, opt => opt.Ignore())
                .ForMember(dest => dest.ChildInsured, opt => opt.Ignore());

            Mapper.CreateMap<InsuredAnnuity, InsuredAnnuity>()
                .ForMember(dest => dest.Insured, opt => opt.Ignore())
                .ForMember(dest => dest.Annuity, opt => opt.Ignore());

            // Coverage refers both to its ParentCoverage and to its ChildCoverages, so ignoring
            // both ends, with transactions, graphs, dividend options and the policy, keeps a copy
            // from walking that tree.
            Mapper.CreateMap<Coverage, Coverage>()
                .ForMember(dest => dest.InsuredCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.Transactions, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.Graphs, opt => opt.Ignore())
                .ForMember(dest => dest.ChildCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.ParentCoverage, opt => opt.Ignore())
                .ForMember(dest => dest.DividendOptions, opt => opt.Ignore());

            Mapper.CreateMap<DividendOption, DividendOption>()
                .ForMember(dest => dest.Coverage, opt => opt.Ignore());

            // Skips the links to insureds, transactions, fund classes, graphs and the policy, so
            // only the annuity's own members are copied.
            Mapper.CreateMap<Annuity, Annuity>()
                .ForMember(dest => dest.InsuredAnnuities, opt => opt.Ignore())
                .ForMember(dest => dest.Transactions, opt => opt.Ignore())
                .ForMember(dest => dest.FundClasses, opt => opt.Ignore())
                .ForMember(dest => dest.Graphs, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore());

            Mapper.CreateMap<FundClass, FundClass>()
                .ForMember(dest => dest.Annuity, opt => opt.Ignore())
                .ForMember(dest => dest.FundClassAssetAllocations, opt => opt.Ignore());

            Mapper.CreateMap<FundClassAssetAllocation, FundClassAssetAllocation>()
                .ForMember(dest => dest.FundClass, opt => opt.Ignore());        

            // Transaction copies skip their three possible parents: policy, coverage and annuity.
            Mapper.CreateMap<Transaction, Transaction>()
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.Ignore())
                .ForMember(dest => dest.Annuity, opt => opt.Ignore());

            // A saved case transaction (a coverage's face amount) is copied without its parents,
            // as the transactions are.
            Mapper.CreateMap<CaseTransaction, CaseTransaction>()
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.Ignore())
                .ForMember(dest => dest.Annuity, opt => opt.Ignore());

            // The definition and its data point at each other, and each self map ignores the other
            // side. The same holds for the XML pair below.
            Mapper.CreateMap<BinaryDocumentDef, BinaryDocumentDef>()
                .ForMember(dest => dest.BinaryDocumentData, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore());

            Mapper.CreateMap<BinaryDocumentData, BinaryDocumentData>()
                .ForMember(dest => dest.BinaryDocumentDef, opt => opt.Ignore());

            Mapper.CreateMap<XmlDocumentDef, XmlDocumentDef>()
                .ForMember(dest => dest.XmlDocumentData, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore());

            Mapper.CreateMap<XmlDocumentData, XmlDocumentData>()
                .ForMember(dest => dest.XmlDocumentDef, opt => opt.Ignore());

            // Skips the report options and the owning policy, so a report copy carries none of the
            // related entities.
            Mapper.CreateMap<Report, Report>()
                .ForMember(dest => dest.ReportOptions, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore());

            Mapper.CreateMap<ReportMetadata, ReportMetadata>()
                .ForMember(dest => dest.Report, opt => opt.Ignore());

            Mapper.CreateMap<PolicyMetadata, PolicyMetadata>()
                .ForMember(dest => dest.Policy, opt => opt.Ignore());

            Mapper.CreateMap<Graph, Graph>()
                .ForMember(dest => dest.GraphGraphOptions, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.Annuity, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.Ignore());

            Mapper.CreateMap<ReportFile, ReportFile>()
                .ForMember(dest => dest.Report, opt => opt.Ignore());

            Mapper.CreateMap<ReportReportOption, ReportReportOption>()
                .ForMember(dest => dest.ReportOption, opt => opt.Ignore())
                .ForMember(dest => dest.Report, opt => opt.Ignore());

            // Portfolio is the widest parent here: its agent, policies, reports, participants,
            // status histories and e-apps are all skipped, so a copy carries only the portfolio's
            // own members.
            Mapper.CreateMap<Portfolio, Portfolio>()
                .ForMember(dest => dest.Agent, opt => opt.Ignore())
                .ForMember(dest => dest.Policies, opt => opt.Ignore())
                .ForMember(dest => dest.Reports, opt => opt.Ignore())
                .ForMember(dest => dest.Participants, opt => opt.Ignore())
                .ForMember(dest => dest.PortfolioStatusHistories, opt => opt.Ignore())
                .ForMember(dest => dest.PortfolioEApps, opt => opt.Ignore());


            // Skips the owning Portfolio so only the metadata's own members are copied.
            Mapper.CreateMap<PortfolioMetadata, PortfolioMetadata>()
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore());

            Mapper.CreateMap<PortfolioEApp, PortfolioEApp>()
                .ForMember(dest => dest.Policy, opt => opt.Ignore())
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore());

            Mapper.CreateMap<PortfolioMetadata, PortfolioMetadata>()
                .ForMember(dest => dest.Portfolio, opt => opt.Ignore());

            // Both configuration types copy every member by name, with nothing ignored.
            Mapper.CreateMap<CoverageConfiguration, CoverageConfiguration>();
            Mapper.CreateMap<TransactionConfiguration, TransactionConfiguration>();

            // Turns business card input into the entity. Agent is skipped, so it keeps its
            // existing or default value, and Jurisdiction is set from the source's member of the
            // same name.
            Mapper.CreateMap<Core.Workflows.BusinessCards.Common.BusinessCardInformation, Core.Models.BusinessCard>()
                .ForMember(dest => dest.Agent, opt => opt.Ignore())
                .ForMember(dest => dest.Jurisdiction, opt => opt.MapFrom(src => src.Jurisdiction));

            // Builds or updates a Transaction from its information object. The parents and the
            // listed computed or solve fields are ignored, so when mapping onto an existing
            // Transaction they keep the values it already had. The Transaction-to-information map
            // further down works the other way: StartAge, StartYear, EndAge, EndYear and OrderCode
            // come from the Get extension methods rather than from members, and
            // DisplayTransactionClass is set to true for every mapped transaction.
            Mapper.CreateMap<TransactionInformation, Transaction>()
                .ForMember(dest => dest.Coverage, opt => opt.Ignore())
                .ForMember(dest => dest.Annuity, opt => opt.Ignore())
                .ForMember(dest => dest.Policy, opt => opt.Ignore())                
                .ForMember(dest => dest.EntryType, opt => opt.Ignore())
                .ForMember(dest => dest.MnemonicStartAge, opt => opt.Ignore())
                .ForMember(dest => dest.MnemonicEndAge, opt => opt.Ignore())
                .ForMember(dest => dest.IncreasePercent, opt => opt.Ignore())
                .ForMember(dest => dest.IncreaseAmount, opt => opt.Ignore())
                .ForMember(dest => dest.SolveType, opt => opt.Ignore())
                .ForMember(dest => dest.IncreaseMode, opt => opt.Ignore())
                .ForMember(dest => dest.CalcUniqueIdentifier, opt => opt.Ignore());


            // PolicyId is set from the response. HasWithdrawals, HasLoans and NumberOfTransactions
            // are left at their defaults by this map.
            Mapper.CreateMap<PolicyQueryResponse, PlanDesignNavigationCommandInformation>()
            .ForMember(dest => dest.HasWithdrawals, opt => opt.Ignore())
            .ForMember(dest => dest.HasLoans, opt => opt.Ignore())
            .ForMember(dest => dest.NumberOfTransactions, opt => opt.Ignore())
            .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId));

            // All matching members are copied by name except PolicyId and TaxStrategy, which this
            // map leaves unset.
            Mapper.CreateMap<Workflows.Validation.Queries.PolicyLimitQueryResponse, Workflows.Policies.Common.PolicyLimitInformation>()
                .ForMember(dest => dest.PolicyId, opt => opt.Ignore())
                .ForMember(dest => dest.TaxStrategy, opt => opt.Ignore());

            // GraphOptionKey is read through the GraphOption navigation member, so that member
            // must be loaded for the key to be filled; ProductCode is left unset.
            Mapper.CreateMap<GraphGraphOption, GraphGraphOptionInformation>()
               .ForMember(dest => dest.ProductCode, opt => opt.Ignore())
               .ForMember(dest => dest.GraphOptionKey, opt => opt.MapFrom(src => src.GraphOption.GraphOptionKey));

            // Skips both ends of the graph-to-option link.
            Mapper.CreateMap<GraphGraphOption, GraphGraphOption>()
                .ForMember(dest => dest.Graph, opt => opt.Ignore())
                .ForMember(dest => dest.GraphOption, opt => opt.Ignore());

            // Relies only on name matching, so only members present on both types are filled.
            Mapper.CreateMap<ReportFile, AttachedFileInformation>();

            // Flattens the agent: its Code fills AgentUserName, and its first and last names fill
            // the matching fields. The client address is renamed to HostAddress.
            Mapper.CreateMap<Core.Models.CaseAuthority, CaseAuthorityInformation>()
                .ForMember(dest => dest.AgentUserName, opt => opt.MapFrom(src => src.Agent.Code))
                .ForMember(dest => dest.AgentFirstName, opt => opt.MapFrom(src => src.Agent.FirstName))
                .ForMember(dest => dest.AgentLastName, opt => opt.MapFrom(src => src.Agent.LastName))
                .ForMember(dest => dest.HostAddress, opt => opt.MapFrom(src => src.ClientAddress));

            // The four ignored members are not on the entity by those names and stay at their
            // defaults here. This map is also used element by element for the DividendOptions
            // collection in the coverage map below.
            Mapper.CreateMap<DividendOption, DividendOptionInformation>()
                .ForMember(dest => dest.ApplicableDividendOptionTypes, opt => opt.Ignore())
                .ForMember(dest => dest.MaxEnhancedAmount, opt => opt.Ignore())
                .ForMember(dest => dest.MinEnhancedAmount, opt => opt.Ignore())
                .ForMember(dest => dest.TotalAmount, opt => opt.Ignore());

            // Renames several members. ProductCode fills both CoverageProductCode and Coverage,
            // and CoverageLivesType fills CoverageType. HasChildCoverages is the result of Any()
            // on ChildCoverages: two children give true, and an empty collection gives false.
            // DividendOptions is converted through the DividendOption map above. The solve,
            // payment, limit and list members are ignored and stay at their defaults.
            Mapper.CreateMap<Coverage, CoverageInformation>()
                .ForMember(dest => dest.Index, opt => opt.Ignore())
                .ForMember(dest => dest.CoverageId, opt => opt.MapFrom(src => src.CoverageId))
                .ForMember(dest => dest.ParentCoverageId, opt => opt.MapFrom(src => src.ParentCoverageId))
                .ForMember(dest => dest.CoverageProductCode, opt => opt.MapFrom(src => src.ProductCode))
                .ForMember(dest => dest.CoverageType, opt => opt.MapFrom(src => src.CoverageLivesType))
                .ForMember(dest => dest.SingleLifeInsuredId, opt => opt.Ignore())
                .ForMember(dest => dest.JointFirstToDieInsuredId, opt => opt.Ignore())
                .ForMember(dest => dest.Coverage, opt => opt.MapFrom(src => src.ProductCode))
                .ForMember(dest => dest.RenewalProtectionBenefit, opt => opt.MapFrom(src => src.RenewalProtectionBenefit))
                .ForMember(dest => dest.ShortName, opt => opt.MapFrom(src => src.ShortName))
                .ForMember(dest => dest.SolvedAmount, opt => opt.Ignore())
                .ForMember(dest => dest.SolveByPayment, opt => opt.Ignore())
                .ForMember(dest => dest.SpecifyPayment, opt => opt.Ignore())
                .ForMember(dest => dest.MinCoverageAmount, opt => opt.Ignore())
                .ForMember(dest => dest.MaxCoverageAmount, opt => opt.Ignore())
                .ForMember(dest => dest.PaymentMode, opt => opt.Ignore())
                .ForMember(dest => dest.PremiumFrequency, opt => opt.Ignore())
                .ForMember(dest => dest.EarlyCoverageTermination, opt => opt.MapFrom(src => src.EarlyCoverageTermination))
                .ForMember(dest => dest.CoverageDuration, opt => opt.MapFrom(src => src.CoverageDuration))
                .ForMember(dest => dest.PremiumOptionDuration, opt => opt.MapFrom(src => src.PremiumOptionDuration))
                .ForMember(dest => dest.PremiumOptionToAge, opt => opt.MapFrom(src => src.PremiumOptionToAge))
                .ForMember(dest => dest.MaturityBenefitOption, opt => opt.MapFrom(src => src.MaturityBenefitOption))
                .ForMember(dest => dest.PremiumIncrease, opt => opt.MapFrom(src => src.PremiumIncrease))
                .ForMember(dest => dest.TotalCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.CaseHasJointCoverage, opt => opt.Ignore())
                .ForMember(dest => dest.CaseTransactions, opt => opt.Ignore())
                .ForMember(dest => dest.ChildCoverages, opt => opt.Ignore())
                .ForMember(dest => dest.CostOfInsuranceType, opt => opt.MapFrom(src => src.CostOfInsuranceType))
                .ForMember(dest => dest.CostOfInsuranceTypes, opt => opt.Ignore())
                .ForMember(dest => dest.ApplicableTransactionSubTypes, opt => opt.Ignore())
                .ForMember(dest => dest.ApplicableCoverageLivesTypes, opt => opt.Ignore())
                .ForMember(dest => dest.HasChildCoverages, opt => opt.MapFrom(src => src.ChildCoverages.Any()))
                .ForMember(dest => dest.DividendOptions, opt => opt.MapFrom(src => src.DividendOptions))
                .ForMember(dest => dest.PlusPremium, opt => opt.Ignore())
                .ForMember(dest => dest.PremiumOffset, opt => opt.Ignore());

            //Transactions   
            Mapper.CreateMap<Transaction, TransactionInformation>()
                .ForMember(dest => dest.CoverageId, opt => opt.MapFrom(src => src.CoverageId))
                .ForMember(dest => dest.AnnuityId, opt => opt.MapFrom(src => src.AnnuityId))
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.CaseTransactionId, opt => opt.MapFrom(src => src.CaseTransactionId))
                .ForMember(dest => dest.TransactionParent, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionType, opt => opt.MapFrom(src => src.TransactionType))
                .ForMember(dest => dest.SubType, opt => opt.MapFrom(src => src.SubType))
                .ForMember(dest => dest.TertiaryType, opt => opt.MapFrom(src => src.TertiaryType))
                .ForMember(dest => dest.Source, opt => opt.MapFrom(src => src.Source))
                .ForMember(dest => dest.Destination, opt => opt.MapFrom(src => src.Destination))
                .ForMember(dest => dest.Mode, opt => opt.MapFrom(src => src.Mode))
                .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => src.Unit))
                .ForMember(dest => dest.Frequency, opt => opt.MapFrom(src => src.Frequency))
                .ForMember(dest => dest.StartAge, opt => opt.MapFrom(src => src.GetStartAge()))
                .ForMember(dest => dest.StartYear, opt => opt.MapFrom(src => src.GetStartYear()))
                .ForMember(dest => dest.EndAge, opt => opt.MapFrom(src => src.GetEndAge()))
                .ForMember(dest => dest.EndYear, opt => opt.MapFrom(src => src.GetEndYear()))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.Amount))
                .ForMember(dest => dest.TransitionRemainingBalanceInLastYear, opt => opt.MapFrom(src => src.TransitionRemainingBalanceInLastYear))
                .ForMember(dest => dest.OrderCode, opt => opt.MapFrom(src => src.GetOrderCode()))
                .ForMember(dest => dest.CalcUniqueIdentifier, opt => opt.MapFrom(src => src.CalcUniqueIdentifier))
                .ForMember(dest => dest.DisplayTransactionClass, opt => opt.MapFrom(src => true))
                .ForMember(dest => dest.IsValid, opt => opt.Ignore())
                .ForMember(dest => dest.MnemonicStartAge, opt => opt.MapFrom(src => src.MnemonicStartAge))
                .ForMember(dest => dest.MnemonicEndAge, opt => opt.MapFrom(src => src.MnemonicEndAge))
                .ForMember(dest => dest.SolveType, opt => opt.MapFrom(src => src.SolveType))
                .ForMember(dest => dest.EndUnitMode, opt => opt.MapFrom(src => src.EndUnitMode));
            };
            // Passes Store to the lambda, so each CreateMap call above adds to the shared
            // expression rather than to a local one.
            maps(Store);
            // Must follow the registration: building the Mapper before the maps were added to
            // Store would leave these maps unregistered.
            Initialize();
        }

        /// <summary>
        /// Converts using the map registered for the source object's actual runtime type, not for
        /// TSource. Both type arguments are limited to classes so that the as cast in Convert can
        /// be used.
        /// </summary>
        class ProxyConverter<TSource, TDestination> : ITypeConverter<TSource, TDestination>
            where TSource : class
            where TDestination : class
        {
            /// <summary>
            /// Works only from source, so it expects a non-null source value.
            /// </summary>
            public TDestination Convert(TSource source, TDestination destination, ResolutionContext context)
            {
                // Starts from the type one level above the runtime type. For a runtime type P that
                // derives from D, which derives from TSource, this gives D.
                var sourceType = source.GetType().BaseType;

                // When the level above is TSource itself, the object's own type is the one that
                // has the specific map.
                if (sourceType == typeof(TSource))
                {
                    // For example, a runtime type D that derives directly from TSource is looked
                    // up as D.
                    sourceType = source.GetType();
                }

                // Reads the built static configuration, so Initialize must have run. There must be
                // a registered map whose source type is the resolved type; the first one returned
                // decides the destination type.
                var destinationType = Mapper.Configuration.GetAllTypeMaps().Where(maps => maps.SourceType == sourceType)
                    .FirstOrDefault().DestinationType;

                // Maps with the resolved types instead of the generic ones. The as cast gives null
                // when the result is not a TDestination.
                return Mapper.Map(source, sourceType, destinationType) as TDestination;

            }
        }
    }
}
