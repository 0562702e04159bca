/*
 * Registers the AutoMapper map that turns one changed UI field, a FieldChangeInputModel, into an
 * UpdateReportCommand. Member mapping runs first, and AfterMap then rebuilds the report-specific
 * parts. AfterMap always replaces ReportInformation and sets ModelFieldName, choosing by field
 * name among the language setting, the bonus commission, the two note fields and a boolean
 * fallback. Configure must run on AutoMapperConfiguration.Store before this map is used.
 */
#region Usings

using System;
using System.Collections.Generic;
using AutoMapper;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Web.Models;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models.Constants;

#endregion

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.MicroTransactions
{
    public static class UpdateReportConfig
    {
        public static void Configure()
        {
            // ModelFieldName and ReportInformation are skipped during member mapping because
            // AfterMap assigns both for every field name.
            AutoMapperConfiguration.Store.CreateMap<FieldChangeInputModel, UpdateReportCommand>()
                .ForMember(dest => dest.ModelFieldName, opt => opt.Ignore())
                .ForMember(dest => dest.ReportInformation, opt => opt.Ignore())
                .AfterMap((src, dest) =>
                {
                    dest.ReportInformation = new ReportInformation();

                    switch (src.FieldName)
                    {
                        // The language field is renamed to Language in both name properties, and
                        // its value is sent as a numeric code. French "1" is the default, and
                        // English "2" applies only when the input equals
                        // Langue.Anglais.ToString(). Any other input, or null, stays French.
                        case "LangueRapport":
                            dest.FieldName = nameof(ReportInformation.Language);
                            dest.ModelFieldName = nameof(ReportInformation.Language);

                            dest.ReportInformation.Language = Language.French;
                            var frenchValue = 1;
                            dest.FieldValue = frenchValue.ToString();

                            if (src.FieldValue == Langue.Anglais.ToString())
                            {
                                dest.ReportInformation.Language = Language.English;
                                var englishValue = 2;
                                dest.FieldValue = englishValue.ToString();
                            }
                            break;
                            
                        // The bonus commission travels as a string option. A null value becomes
                        // "0", but an empty string is kept as is.
                        case "CommissionBoni":

                            dest.ModelFieldName = src.FieldName;
                            dest.FieldValue = src.FieldValue ?? "0";
                            dest.ReportInformation.ReportOptions = new List<ReportOptionInformation>
                            {
                                new ReportOptionInformationValue<string>
                                {
                                    ReportOptionKey = src.FieldName,
                                    Value = src.FieldValue ?? "0"
                                }
                            };
                            break;

                        // Both note fields are string options in which null, empty or
                        // whitespace-only text becomes an empty string, so the command never
                        // carries null for them.
                        case "NoteSommaireProtection":
                        case "NoteRequisSiegeSocial":

                            dest.ModelFieldName = src.FieldName;
                            dest.FieldValue = string.IsNullOrWhiteSpace(src.FieldValue) ? string.Empty : src.FieldValue;
                            dest.ReportInformation.ReportOptions = new List<ReportOptionInformation>
                            {
                                new ReportOptionInformationValue<string>
                                {
                                    ReportOptionKey = src.FieldName,
                                    Value = string.IsNullOrWhiteSpace(src.FieldValue)? string.Empty : src.FieldValue
                                }
                            };
                            break;

                        // Every other field name is treated as a boolean option: "true" in any
                        // letter case gives true, and anything else, including null, gives false.
                        // FieldValue is not touched here, so it keeps whatever value it had after
                        // member mapping.
                        default:
                            
                            dest.ModelFieldName = src.FieldName;
                            dest.ReportInformation.ReportOptions = new List<ReportOptionInformation>
                            {
                                new ReportOptionInformationValue<bool>
                                {
                                    ReportOptionKey = src.FieldName,
                                    Value = string.Equals(src.FieldValue, bool.TrueString, StringComparison.OrdinalIgnoreCase)
                                }
                            };
                            break;
                    }
                });
        }
    }
}
