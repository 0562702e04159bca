/*
 * Registers three AutoMapper maps on the shared AutoMapperConfiguration.Store, turning a case
 * summary query response, coverage mini information and insured mini information into the summary
 * view model and its coverage and insured parts. Configure is the entry point and has to run
 * before any of these types are mapped. Members marked Ignore are not set by these maps and keep
 * their defaults.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Insureds.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using CoverageLivesType = FendeVan.Core.Models.Constants.CoverageLivesType;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    /// <summary>Mapper class for SommaireViewModel</summary>
    public static class SommaireMapper
    {
        /// <summary>
        /// Registers each of the three maps once, by calling each builder in turn.
        /// </summary>
        public static void Configure()
        {
            CreateMapCaseSummaryQueryResponseSommaireViewModel();
            CreateMapCoverageSummaryInformationSommaireProtectionViewModel();
            CreateMapInsuredSummaryInformationSommaireAssureViewModel();
        }

        private static void CreateMapCaseSummaryQueryResponseSommaireViewModel()
        {
            // The payment mode goes through GlobalMapping.ConvertirPeriodicitePrime instead of a
            // direct copy. VueTrad, Blocs and ValidationMessages are not set by this map.
            AutoMapperConfiguration.Store.CreateMap<CaseSummaryQueryResponse, SommaireViewModel>()
                .ForMember(dest => dest.PeriodicitePrime, opt => opt.MapFrom(src => GlobalMapping.ConvertirPeriodicitePrime(src.PaymentMode)))
                .ForMember(dest => dest.PrimeAJour, opt => opt.MapFrom(src => src.CalcResultsAreUpToDate))
                .ForMember(dest => dest.VueTrad, opt => opt.Ignore())
                .ForMember(dest => dest.IndicateurRMC, opt => opt.MapFrom(src => src.IndicateurRMC))
                .ForMember(dest => dest.RabaisModalTotal, opt => opt.MapFrom(src => src.RabaisModalTotal))
                .ForMember(dest => dest.Blocs, opt => opt.Ignore())
                .ForMember(dest => dest.ValidationMessages, opt => opt.Ignore())
                .ForMember(dest => dest.PolicyProductCode, opt => opt.MapFrom(src => src.PolicyProductCode))
                .ForMember(dest => dest.NoReferenceAppariement, opt => opt.MapFrom(src => src.NoReferenceAppariement));
        }

        private static void CreateMapInsuredSummaryInformationSommaireAssureViewModel()
        {
            // The Smoker value becomes Statut through GlobalMapping.ConvertirStatut, and Gender
            // becomes Sexe through GlobalMapping.ConvertirGenre. InsuredId is copied into
            // ClientId.
            AutoMapperConfiguration.Store.CreateMap<IPAInsuredMiniInformation, SommaireAssureViewModel>()
                .ForMember(dest => dest.Statut, opt => opt.MapFrom(src => GlobalMapping.ConvertirStatut(src.Smoker)))
                .ForMember(dest => dest.ClientId, opt => opt.MapFrom(src => src.InsuredId))
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dest => dest.Initiale, opt => opt.MapFrom(src => src.Initiale))
                .ForMember(dest => dest.Prenom, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dest => dest.Sexe, opt => opt.MapFrom(src => GlobalMapping.ConvertirGenre(src.Gender)))
                .ForMember(dest => dest.Age, opt => opt.MapFrom(src => src.Age));
        }

        private static void CreateMapCoverageSummaryInformationSommaireProtectionViewModel()
        {
            AutoMapperConfiguration.Store.CreateMap<IPACoverageMiniInformation, SommaireProtectionViewModel>()
                .ForMember(dest => dest.CoverageId, opt => opt.MapFrom(src => src.CoverageId))
                .ForMember(dest => dest.Assures, opt => opt.Ignore())
                .ForMember(dest => dest.Prime, opt => opt.Ignore())
                .ForMember(dest => dest.TypeCouverture, opt => opt.Ignore())
                .ForMember(dest => dest.Montant, opt => opt.MapFrom(src => src.SolvedAmount.HasValue? src.SolvedAmount.Value : 0))
                .ForMember(dest => dest.EstConjointe, opt => opt.MapFrom(src => src.CoverageLivesType != CoverageLivesType.Single))
                .ForMember(dest => dest.Nom, opt => opt.MapFrom(src => ResourceHelper.GetLabel($"produit.{src.CodeProtection}.abrg")))
                .ForMember(dest => dest.ProductCode, opt => opt.MapFrom(src => ((int)src.ProductCode).ToString()));
        }
    }
}
