/*
 * Builds an AutoMapper mapper that copies each of seven model types onto another instance of the
 * same type. Key, foreign-key and navigation members are ignored, so the other values are copied
 * from the source while the destination keeps its own identity and links. Each call registers all
 * the maps and only then builds the configuration and a new Mapper, so calls share no state.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Engines.ProductChange
{
    [Bind]
    public class ProductChangeMapper : IProductChangeMapper
    {
        /// <summary>
        ///     Skip casting an UniqueId to an Int on the ProductChange Mapper
        /// </summary>
        public IMapper GetProductChangeAutoMapper()
        {
            var autoMapperProfile = new AutoMapper.Configuration.MapperConfigurationExpression();
            new MapperConfiguration(autoMapperProfile).AssertConfigurationIsValid();

            // Insured keeps its own id, its Participant and Policy links and its annuity, coverage
            // and relation collections; the other members are copied.
            autoMapperProfile.CreateMap<Insured, Insured>()
                .ForMember(d => d.InsuredId, opt => opt.Ignore())
                .ForMember(d => d.InsuredAnnuities, opt => opt.Ignore())
                .ForMember(d => d.InsuredChildRelations, opt => opt.Ignore())
                .ForMember(d => d.InsuredCoverages, opt => opt.Ignore())
                .ForMember(d => d.InsuredParentRelations, opt => opt.Ignore())
                .ForMember(d => d.Participant, opt => opt.Ignore())
                .ForMember(d => d.ParticipantId, opt => opt.Ignore())
                .ForMember(d => d.Policy, opt => opt.Ignore())
                .ForMember(d => d.PolicyId, opt => opt.Ignore());

            // Participant keeps its id and the Portfolio it belongs to.
            autoMapperProfile.CreateMap<Participant, Participant>()
                .ForMember(d => d.ParticipantId, opt => opt.Ignore())
                .ForMember(d => d.Portfolio, opt => opt.Ignore())
                .ForMember(d => d.PortfolioId, opt => opt.Ignore());

            // Coverage keeps its id, its parent and child coverage hierarchy, its transactions,
            // its insured links and its Policy link.
            autoMapperProfile.CreateMap<Coverage, Coverage>()
                .ForMember(d => d.CoverageId, opt => opt.Ignore())
                .ForMember(d => d.ParentCoverageId, opt => opt.Ignore())
                .ForMember(d => d.Transactions, opt => opt.Ignore())
                .ForMember(d => d.ChildCoverages, opt => opt.Ignore())
                .ForMember(d => d.InsuredCoverages, opt => opt.Ignore())
                .ForMember(d => d.ParentCoverage, opt => opt.Ignore())
                .ForMember(d => d.ParentCoverageId, opt => opt.Ignore())
                .ForMember(d => d.Policy, opt => opt.Ignore())
                .ForMember(d => d.PolicyId, opt => opt.Ignore());

            // Both halves of the link key are ignored, so a copied InsuredCoverage still points at
            // the destination's insured and coverage.
            autoMapperProfile.CreateMap<InsuredCoverage, InsuredCoverage>()
                .ForMember(d => d.CoverageId, opt => opt.Ignore())
                .ForMember(d => d.InsuredId, opt => opt.Ignore());

            // Both parent and child insured ids stay as they are on the destination relation.
            autoMapperProfile.CreateMap<InsuredRelation, InsuredRelation>()
                .ForMember(d => d.ParentInsuredId, opt => opt.Ignore())
                .ForMember(d => d.ChildInsuredId, opt => opt.Ignore());
            // Transaction keeps its own id and its links to policy, annuity and coverage.
            autoMapperProfile.CreateMap<Transaction, Transaction>()
                .ForMember(d => d.CaseTransactionId, opt => opt.Ignore())
                .ForMember(d => d.Policy, opt => opt.Ignore())
                .ForMember(d => d.PolicyId, opt => opt.Ignore())
                .ForMember(d => d.Annuity, opt => opt.Ignore())
                .ForMember(d => d.AnnuityId, opt => opt.Ignore())
                .ForMember(d => d.Coverage, opt => opt.Ignore())
                .ForMember(d => d.CoverageId, opt => opt.Ignore());

            // Rate keeps its own id and its Policy link.
            autoMapperProfile.CreateMap<Rate, Rate>()
                .ForMember(d => d.InterestRateId, opt => opt.Ignore())
                .ForMember(d => d.Policy, opt => opt.Ignore())
                .ForMember(d => d.PolicyId, opt => opt.Ignore());

            // The configuration is built after every CreateMap call above, so it holds all seven
            // maps.
            return new Mapper(new MapperConfiguration(autoMapperProfile));
        }
    }
}
