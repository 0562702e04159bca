/*
 * Registers the AutoMapper maps that turn a report query response into the report view model,
 * including its list of report options. Configure creates the option-level map first and the
 * response-level map second. The response map converts the options by calling Mapper.Map on them
 * when a mapping runs, so the option map has to be available at that point. Two view-model fields
 * come from helper lookups in ReportMapping and GlobalMapping instead of direct copies.
 */
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries;
using FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping;
using FendeVan.Clients.Quanedor.Web.Models;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public class RapportMapper
    {
        /// <summary>
        /// Adds both maps to AutoMapperConfiguration.Store and keeps no state of its own, so it has
        /// to run during mapping setup, before any ReportQueryResponse is mapped.
        /// </summary>
        public static void Configure()
        {
            CreateMapReportOptionInformationReportOption();
            CreateMapReportQueryResponseRapportViewModel();
        }

        private static void CreateMapReportQueryResponseRapportViewModel()
        {
            // ConnectionId is always the literal "connection1" and RapportGenere is always false,
            // whatever the source holds. ReportOptions keeps only the entries that are
            // ReportOptionInformation, because OfType drops entries of other types and nulls.
            // Those entries are left out of the view model instead of causing an error.
            AutoMapperConfiguration.Store.CreateMap<ReportQueryResponse, RapportViewModel>()
                .ForMember(dest => dest.ReportId, opt => opt.MapFrom(src => src.Report.ReportId))
                .ForMember(dest => dest.PolicyId, opt => opt.MapFrom(src => src.PolicyId))
                .ForMember(dest => dest.ConnectionId, opt => opt.MapFrom(src => "connection1"))
                .ForMember(dest => dest.RapportGenere, opt => opt.MapFrom(src => false))
                .ForMember(dest => dest.LangueRapport, opt => opt.MapFrom(src => GlobalMapping.ConvertirUILanguage(src.Report.Language)))
                .ForMember(dest => dest.ReportOptions, opt =>
                    opt.MapFrom(src => Mapper.Map<List<ReportOptionInformation>, List<ReportOption>>(src.Report.ReportOptions.OfType<ReportOptionInformation>().ToList())));
        }

        private static void CreateMapReportOptionInformationReportOption()
        {
            // ReportOptionField is worked out by ReportMapping from the option key, and Value from
            // the whole source option. The other members are straight copies, with IsEditable
            // renamed to Editable and ReportOptionType to Type.
            AutoMapperConfiguration.Store.CreateMap<ReportOptionInformation, ReportOption>()
                .ForMember(dest => dest.ReportOptionField, opt => opt.MapFrom(src => ReportMapping.GetReportOptionFieldValue(src.ReportOptionKey)))
                .ForMember(dest => dest.Editable, opt => opt.MapFrom(src => src.IsEditable))
                .ForMember(dest => dest.ReportOptionID, opt => opt.MapFrom(src => src.ReportOptionId))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.ReportOptionType))
                .ForMember(dest => dest.Value, opt => opt.MapFrom(src => ReportMapping.GetReportOptionValue(src)))
                .ForMember(dest => dest.IPA_Groupe, opt => opt.MapFrom(src => src.IPA_Groupe))
                .ForMember(dest => dest.IPA_Rapport, opt => opt.MapFrom(src => src.IPA_Rapport))
                .ForMember(dest => dest.IPA_TypeGroupe, opt => opt.MapFrom(src => src.IPA_TypeGroupe));
        }
    }
}
