/*
 * Registers one AutoMapper map, from PolicyQueryResponse to IllustrationViewModel, on the shared
 * AutoMapperConfiguration.Store. Configure must run before any PolicyQueryResponse is mapped to an
 * IllustrationViewModel, or the map is unknown. The map copies identity, product, save-state and
 * creation fields from the query response. The remaining view-model members are left for other
 * code to fill.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Workflows.Policies.Queries;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public static class IllustrationMapper
    {
        /// <summary>
        /// Configure
        /// </summary>
        public static void Configure()
        {
            CreateMapPolicyQueryResponseIllustrationViewModel();
        }

        #region Map Details
        /// <summary>
        /// Create Map Policy Query Response Illustration View Model
        /// </summary>
        private static void CreateMapPolicyQueryResponseIllustrationViewModel()
        {
            // The product code feeds two members, ProduitId and PolicyProductCode. AlreadySaved
            // comes from ExistsInSnapshotContext, NomIllustration from Description, and
            // DateCreation from DateCreated.
            AutoMapperConfiguration.Store.CreateMap<PolicyQueryResponse, IllustrationViewModel>()
                .ForMember(dest => dest.PolicyId, m => m.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.ProduitId, m => m.MapFrom(src => src.PolicyProductCode))
                .ForMember(dest => dest.AlreadySaved, m => m.MapFrom(src => src.ExistsInSnapshotContext))
                .ForMember(dest => dest.NomIllustration, m => m.MapFrom(src => src.Description))
                .ForMember(dest => dest.DateCreation, m => m.MapFrom(src => src.DateCreated))
                .ForMember(dest => dest.PolicyProductCode, m => m.MapFrom(src => src.PolicyProductCode))
                .ForMember(dest => dest.AgentId, m => m.MapFrom(src => src.AgentId))
                .ForMember(dest => dest.InfoSommaire, opt => opt.Ignore())
                .ForMember(dest => dest.Messages, opt => opt.Ignore())
                .ForMember(dest => dest.PrimeAJour, opt => opt.Ignore())
                .ForMember(dest => dest.Produit, opt => opt.Ignore())
                .ForMember(dest => dest.RapportId, opt => opt.Ignore())
                .ForMember(dest => dest.ResultatId, opt => opt.Ignore())
                .ForMember(dest => dest.InfoClients, opt => opt.Ignore())
                .ForMember(dest => dest.IsDirty, opt => opt.Ignore());
        }
        #endregion
    }
}
