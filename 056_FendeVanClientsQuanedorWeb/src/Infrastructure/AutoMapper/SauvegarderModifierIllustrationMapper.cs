/*
 * Registers two maps on the shared AutoMapper store, both from SavePortfolioQueryResponse: one to
 * SauvegarderIllustrationViewModel and one to RenommerIllustrationViewModel. Configure must run
 * before either mapping is requested.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Core.Quanedor.Workflows.Portfolios.Queries;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public class SauvegarderModifierIllustrationMapper
	{
        public static void Configure()
		{
            CreateMapSavePortfolioQueryResponseSauvegarderIllustrationViewModel();
            CreateMapRenamePortfolioQueryResponseSauvegarderIllustrationViewModel();
        }
		private static void CreateMapSavePortfolioQueryResponseSauvegarderIllustrationViewModel()
		{
			// The portfolio id is copied explicitly into PortFolioId. Preneurs and ActionUrl are
			// ignored, so the mapper leaves them at their default values.
			AutoMapperConfiguration.Store.CreateMap<SavePortfolioQueryResponse, SauvegarderIllustrationViewModel>()
				.ForMember(dest => dest.PortFolioId, m => m.MapFrom(src => src.PortfolioId))
				.ForMember(dest => dest.Preneurs, opt => opt.Ignore())
				.ForMember(dest => dest.ActionUrl, opt => opt.Ignore());
		}
		private static void CreateMapRenamePortfolioQueryResponseSauvegarderIllustrationViewModel()
		{
			AutoMapperConfiguration.Store.CreateMap<SavePortfolioQueryResponse, RenommerIllustrationViewModel>()
				.ForMember(dest => dest.PortFolioId, m => m.MapFrom(src => src.PortfolioId))
				.ForMember(dest => dest.NomIllustration, m => m.MapFrom(src => src.Description))
				.ForMember(dest => dest.Preneurs, opt => opt.Ignore())
				.ForMember(dest => dest.ActionUrl, opt => opt.Ignore());
		}
	}
}
