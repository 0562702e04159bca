/*
 * Turns a stored report option (a ReportReportOption with its ReportOption definition) into a
 * display model, either as a generic ReportOptionInformationValue<T> or as a non-generic
 * IPAReportOptionInformation. Each public assembler first has its private generator parse the
 * stored value and default from strings into the type chosen by the option's FieldType. It then
 * copies the identifying and display fields onto the result. Both paths cast ReportOption to
 * IPAReportOptionEx, so the definition must be of that type.
 */
using Ninject.Planning.Targets;
using System;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Assembleur
{
    internal class ReportInformation : IReportInformation
    {
        /// <summary>
        /// The current value comes from the link row (options.Value), while the default comes from
        /// the option definition.
        /// </summary>
        public ReportOptionInformation AssemblerReportOptionInformation(ReportReportOption options)
        {
            var report = GenererReportInformation(options.ReportOption.ReportOptionType, options.Value, options.ReportOption.DefaultValue);
            report.ReportOptionId = options.ReportOptionId;
            report.IsEditable = options.ReportOption.IsEditable;
            report.ReportOptionKey = options.ReportOption.ReportOptionKey;
            report.ReportOptionType = options.ReportOption.ReportOptionType;
            report.SortOrder = options.ReportOption.SortOrder;
            // Each of these casts throws InvalidCastException if ReportOption is not an
            // IPAReportOptionEx.
            report.IPA_Groupe = ((IPAReportOptionEx)options.ReportOption).IPA_Groupe;
            report.IPA_Rapport = ((IPAReportOptionEx)options.ReportOption).IPA_Rapport;
            // A missing display rule becomes 0 and a missing user-preference flag becomes false,
            // so these two never come out null.
            report.IPA_RegleAffichage = ((IPAReportOptionEx)options.ReportOption).RegleAffichage ?? 0;
            report.IPA_EnregistreePrefUtil = ((IPAReportOptionEx)options.ReportOption).EnregistreeDansPreferenceUtilisateur ?? false;
            report.IPA_TypeGroupe = ((IPAReportOptionEx)options.ReportOption).IPA_TypeGroupe;
            return report;
        }

        /// <summary>
        /// Picks the closed generic type from fieldType and parses both strings with Convert, which
        /// reads numbers by the current culture; e.g. Int with "42" and "0" gives Value 42,
        /// DefaultValue 0. A null string yields false or 0, but an empty or malformed one throws
        /// FormatException, which includes the "" default of valeurDefaut for every non-string
        /// type.
        /// </summary>
        private ReportOptionInformation GenererReportInformation(FieldType fieldType,
                                                                string valeur, string valeurDefaut = "")
        {
            ReportOptionInformation info;
            switch (fieldType)
            {
                case FieldType.Boolean:
                    info = new ReportOptionInformationValue<bool>() { Value = Convert.ToBoolean(valeur),
                        DefaultValue = Convert.ToBoolean(valeurDefaut)};
                    break;

                // ByteField shares the int branch, so byte options are held as int.
                case FieldType.ByteField:
                case FieldType.Int:
                    info = new ReportOptionInformationValue<int> { Value = Convert.ToInt32(valeur), DefaultValue = Convert.ToInt32(valeurDefaut) };
                    break;
                // Currency and Percentage both become decimal; "12.5" parses as twelve and a half
                // only where the culture uses a period as decimal separator.
                case FieldType.Currency:
                case FieldType.Percentage:
                    info = new ReportOptionInformationValue<decimal> { Value = Convert.ToDecimal(valeur), DefaultValue = Convert.ToDecimal(valeurDefaut) };
                    break;
                case FieldType.ShortString:
                    info = new ReportOptionInformationValue<string> { Value = Convert.ToString(valeur), DefaultValue = Convert.ToString(valeurDefaut) };
                    break;
                // String and any FieldType not listed fall back to string, so an unknown type
                // never throws here; Convert.ToString hands the string back unchanged.
                case FieldType.String:
                default:
                    info = new ReportOptionInformationValue<string> { Value = Convert.ToString(valeur), DefaultValue = Convert.ToString(valeurDefaut) };
                    break;
            }
            
            return info;
        }

        /// <summary>
        /// Same mapping as AssemblerReportOptionInformation but producing
        /// IPAReportOptionInformation; a change to the copied fields has to be made in both methods
        /// to keep them alike.
        /// </summary>
        public IPAReportOptionInformation AssemblerIPAReportOptionInformation(ReportReportOption options)
        {
            var report = GenererIPAReportInformation(options.ReportOption.ReportOptionType, options.Value, options.ReportOption.DefaultValue);
            report.ReportOptionId = options.ReportOptionId;
            report.IsEditable = options.ReportOption.IsEditable;
            report.ReportOptionKey = options.ReportOption.ReportOptionKey;
            report.ReportOptionType = options.ReportOption.ReportOptionType;
            report.SortOrder = options.ReportOption.SortOrder;
            report.IPA_Groupe = ((IPAReportOptionEx)options.ReportOption).IPA_Groupe;
            report.IPA_Rapport = ((IPAReportOptionEx)options.ReportOption).IPA_Rapport;
            report.IPA_RegleAffichage = ((IPAReportOptionEx)options.ReportOption).RegleAffichage ?? 0;
            report.IPA_EnregistreePrefUtil = ((IPAReportOptionEx)options.ReportOption).EnregistreeDansPreferenceUtilisateur ?? false;
            report.IPA_TypeGroupe = ((IPAReportOptionEx)options.ReportOption).IPA_TypeGroupe;
            return report;
        }

        /// <summary>
        /// Mirrors GenererReportInformation branch by branch, with the same parsing and
        /// FormatException cases, but every branch builds the one non-generic type, so a bool, int,
        /// decimal or string all land in the same Value property.
        /// </summary>
        private IPAReportOptionInformation GenererIPAReportInformation(FieldType fieldType,
                                                                string valeur, string valeurDefaut = "")
        {
            IPAReportOptionInformation info;
            switch (fieldType)
            {
                case FieldType.Boolean:
                    info = new IPAReportOptionInformation()
                    {
                        Value = Convert.ToBoolean(valeur),
                        DefaultValue = Convert.ToBoolean(valeurDefaut)
                    };
                    break;

                case FieldType.ByteField:
                case FieldType.Int:
                    info = new IPAReportOptionInformation
                    {
                        Value = Convert.ToInt32(valeur),
                        DefaultValue = Convert.ToInt32(valeurDefaut)
                    };
                    break;
                case FieldType.Currency:
                case FieldType.Percentage:
                    info = new IPAReportOptionInformation
                    {
                        Value = Convert.ToDecimal(valeur),
                        DefaultValue = Convert.ToDecimal(valeurDefaut)
                    };
                    break;
                case FieldType.ShortString:
                    info = new IPAReportOptionInformation
                    {
                        Value = Convert.ToString(valeur),
                        DefaultValue = Convert.ToString(valeurDefaut)
                    };
                    break;
                case FieldType.String:
                default:
                    info = new IPAReportOptionInformation
                    {
                        Value = Convert.ToString(valeur),
                        DefaultValue = Convert.ToString(valeurDefaut)
                    };
                    break;
            }

            return info;
        }
    }
}
